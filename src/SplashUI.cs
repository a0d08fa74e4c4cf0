using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// This deals with the Splash of this game Added

public class SplashUI : MonoBehaviour
{

    private SoundController soundController;

    public GameObject[] hideObj;
    public Text Loading_txt;
    private bool isSceneClicked;



    void Start()
    {
        // for sound controller
        if (FindObjectOfType<SoundController>() != null)
        {
            soundController = FindObjectOfType<SoundController>();
            soundController.MenuMusicPlay();
        }
        isSceneClicked = false;

        // do not sleep mobile screen
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    public void SceneChange()
    {
        // The flag ignores repeat taps so the scene is not loaded more than once. The text is set
        // after LoadScene, which does not unload this scene until the next frame.
        if (!isSceneClicked)
        {
            SceneManager.LoadScene("MainMenu");
            Loading_txt.text = "Loading...";
            isSceneClicked = true;
        }
    }


}
