/*
 * Fades a full-screen image in or out by stepping its alpha on each frame while a flag is set. It
 * passes scene changes on to AnimationHandler, or loads GamePlay directly. Start publishes this
 * instance through a static field and to GameController.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class ScreenFaderSB : MonoBehaviour
{

    public bool IsFadeIn, IsFadeOut;
    public Image FaderImage;
    public static ScreenFaderSB SF_Instance;
    public AnimationHandler animationHandler;
    public float speed = 1f;
    public GameObject loadingObj;

    void Start()
    {
        SF_Instance = this;
        GameController.Instance.ScreenFasder_RA = this;
    }


    void Update()
    {
        if (IsFadeIn)
        {
            FadeIn();
        }
        if (IsFadeOut)
        {
            FadeOut();
        }
    }

    public void FadeIn()
    {

        // A single call sets the flag, and Update keeps stepping. Alpha grows by 0.01 plus speed
        // times frame time; at speed 1 and 60 fps that is about 0.027 a frame, near 38 frames from
        // 0 to 1.
        IsFadeIn = true;
        FaderImage.color = new Color(FaderImage.color.r, FaderImage.color.g, FaderImage.color.b, FaderImage.color.a + 0.01f + speed * Time.deltaTime);
        if (FaderImage.color.a >= 1)
        {
            IsFadeIn = false;
        }
    }

    public void FadeOut()
    {
        IsFadeOut = true;
        FaderImage.color = new Color(FaderImage.color.r, FaderImage.color.g, FaderImage.color.b, FaderImage.color.a - 0.01f - speed * Time.deltaTime);
        if (FaderImage.color.a <= 0)
        {
            IsFadeOut = false;
        }
    }

    public void OpenNextScene(int index)
    {
        animationHandler.OpenNextScene(index);
    }

    public void OpenGamePlay()
    {
        Debug.Log("Got it man");
        // The loading object is shown before the blocking scene load.
        loadingObj.SetActive(true);
        Application.LoadLevel("GamePlay");
    }

}
