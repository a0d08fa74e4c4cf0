/*
 * Downloads an XML list of games from URL, picks the Game nodes under the path for the chosen
 * StoreName, and fills the title, screenshot, icon and link arrays. For each entry that has a
 * panel button, a coroutine downloads its screenshot, shows it as the button's sprite and wires
 * the button to open the game's link. The count field is the shared index that ties XML order to
 * the arrays and buttons.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Xml;
using System;

public class ReadData : MonoBehaviour
{
    public enum Store
    {
        Galvelia,
        ElvoMex,
        ZennetoriOS
    }

    public Store StoreName;
    string StoreLinklocal;

    public string[] GameIcon;
    public string[] GameScreenshot;
    public string[] GameURL;
    public string[] Title;

    Texture2D[] MoreGameImages;
    public Button[] MoreGamesPanel;
    public GameObject[] LeftPanel;
    public GameObject[] PanelRect;
    public string URL;

    XmlDocument xmlDocLocal;
    XmlNodeList AllGames;

    DateTime currentDate;
    DateTime oldDate;
    double minutes;

    int count = 0;

    public Texture2D tex;
    void OnApplicationQuit()
    {

        // Stores the quit time under sysString as the text of DateTime.ToBinary.
        PlayerPrefs.SetString("sysString", System.DateTime.Now.ToBinary().ToString());

    }


    IEnumerator Start()
    {
        WWW www = new WWW(URL);
        yield return www;
        Debug.Log(www.text);
        xmlDocLocal = new XmlDocument();
        // A null XmlResolver stops LoadXml from resolving external DTDs or entities.
        xmlDocLocal.XmlResolver = null;
        xmlDocLocal.LoadXml(www.text);
        if (StoreName == Store.Galvelia)
        {
            AllGames = xmlDocLocal.SelectNodes("MoreGames/Android/GalveLiaStudios/AllGames/Game");
        }
        else if (StoreName == Store.ElvoMex)
        {
            AllGames = xmlDocLocal.SelectNodes("MoreGames/Android/ElvoMex/AllGames/Game");

        }
        else if (StoreName == Store.ZennetoriOS)
        {
            AllGames = xmlDocLocal.SelectNodes("MoreGames/iOS/ZennetoriOS/AllGames/Game");
        }
        // The arrays are sized to the node count, and the loop below stops at the smaller of that
        // and the panel count; with 8 nodes and 5 buttons only indices 0 to 4 are filled.
        GameIcon = new string[AllGames.Count];
        GameScreenshot = new string[AllGames.Count];
        GameURL = new string[AllGames.Count];
        Title = new string[AllGames.Count];

        MoreGameImages = new Texture2D[AllGames.Count];
        ProcessGames(AllGames, count);
    }
    void ProcessGames(XmlNodeList nodes, int index)
    {
        // A missing child element makes SelectSingleNode return null, and the exception that
        // follows ends the loop while entries already filled keep their downloads running.
        try
        {
            foreach (XmlNode node in nodes)
            {
                if (count < AllGames.Count && count < MoreGamesPanel.Length)
                {
                    Title[count] = node.SelectSingleNode("Title").InnerText;
                    GameScreenshot[count] = node.SelectSingleNode("GameScreenshot").InnerText;
                    GameIcon[count] = node.SelectSingleNode("GameIcon").InnerText;
                    GameURL[count] = node.SelectSingleNode("PlayStoreLink").InnerText;
                    StartCoroutine(GetGamesLinks(count, 0));
                    count++;
                }

            }
        }
        catch (Exception)
        {
            Debug.Log("Not Found");
        }
    }

    IEnumerator GetGamesLinks(int index, int panel)
    {
        string url = GameScreenshot[index];
        Texture2D texture = new Texture2D(1, 1);
        WWW www = new WWW(url);

        yield return www;
        www.LoadImageIntoTexture(texture);
        MoreGameImages[index] = texture;
        // The sprite covers the whole downloaded texture, with a bottom-left pivot at 100 pixels
        // per unit.
        MoreGamesPanel[index].GetComponent<Image>().overrideSprite = Sprite.Create(MoreGameImages[index], new Rect(0, 0, MoreGameImages[index].width, MoreGameImages[index].height), new Vector2(0, 0), 100f);
        // The lambda captures this call's index, so each button opens the link stored at its own
        // position.
        MoreGamesPanel[index].onClick.AddListener(() =>
        {
            OpenUrl(GameURL[index]);
        });
    }


    public void OpenUrl(string URL)
    {
        Application.OpenURL(URL);
    }
}
