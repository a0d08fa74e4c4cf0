/*
 * Quit dialog: yes plays the click sound and quits the application, and no plays the click and
 * unloads unused assets.
 */
using UnityEngine;

public class QuitUIController : MonoBehaviour {
    public AudioClip clickClip;
    private SoundController soundController;
    void  OnEnable (){}
    void  Start (){
        soundController = FindObjectOfType<SoundController>();
    }
    public  void  YesPressed (){
        soundController.ButtonSoundPlay();
        Application.Quit();
    }
    public  void  NoPressed (){
        soundController.ButtonSoundPlay();
        Resources.UnloadUnusedAssets();
    }
}
