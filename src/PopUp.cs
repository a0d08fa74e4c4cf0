/*
 * Simple message pop-up: InitPopUp fills the title, message and button text, and BackBtn destroys
 * the pop-up's whole GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUp : MonoBehaviour
{
    public Text title_txt;
    public Text msg_txt;
    public Text btn_txt;

    public void InitPopUp(string title, string msg, string btnText, string backBtnAction)
    {
        title_txt.text = title;
        msg_txt.text = msg;
        btn_txt.text = btnText;
    }

    public void BackBtn()
    {
        Destroy(gameObject);
    }
}
