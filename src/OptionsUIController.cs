/*
 * Options menu that shows and toggles the music, sound and vehicle-control settings, saved through
 * Constants and PlayerPrefs, and keeps the button sprites matching them. Start sets the sprites
 * from saved values and then finds the SoundController. The click handlers call it without a null
 * check, so one must exist.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsUIController : MonoBehaviour
{
    public Sprite btnOn_Img, btnOff_Img;
    public Image music_Img, sound_Img;
    private SoundController soundController;
    public Sprite checkboxOn, checkboxOff;
    public Image tilt_Img, button_Img;
   

    void Start()
    {
        setBtns();

        // for sound controller
        soundController = FindObjectOfType<SoundController>();

        //vehicle control
        VehicleControlsUpdateUI();
    }

    void setBtns()
    {
        // On first run 0 is written with the on sprite, so 0 is the enabled value, matching
        // setMusic(0) when music is turned on.
        if (!PlayerPrefs.HasKey("music"))
        {
            PlayerPrefs.SetInt("music", 0);
            music_Img.sprite = btnOn_Img;
        }
        else
        {
            
            if (!Constants.isMusicOn())
            {
                music_Img.sprite = btnOff_Img;
            }
            else
            {
                music_Img.sprite = btnOn_Img;
            }
        }

        if (!PlayerPrefs.HasKey("sound"))
        {
            PlayerPrefs.SetInt("sound", 0);
            sound_Img.sprite = btnOn_Img;
        }
        else
        {
            if (!Constants.isSoundOn())
            {
                sound_Img.sprite = btnOff_Img;
            }
            else
            {
                sound_Img.sprite = btnOn_Img;
            }
        }
    }




    /// <summary>
    /// Flips the setting from Constants' current state. Turning music off writes 1, and
    /// StopMusicCheck then stops the source; turning it on writes 0 and starts menu music.
    /// </summary>
    public void MusicClicked()
    {
        if (Constants.isMusicOn())
        {
            music_Img.sprite = btnOff_Img;
            Constants.setMusic(1);
            soundController.StopMusicCheck();
        }
        else
        {
            music_Img.sprite = btnOn_Img;
            Constants.setMusic(0);
          
            soundController.MenuMusicPlay();
        }
        soundController.ButtonSoundPlay();
    }

    public void SoundClicked()
    {
        if (Constants.isSoundOn())
        {
            sound_Img.sprite = btnOff_Img;
            // 1 goes with the off sprite and 0 with the on sprite, as for music.
            Constants.setSound(1);
        }
        else
        {
            sound_Img.sprite = btnOn_Img;
            Constants.setSound(0);
        }

        soundController.ButtonSoundPlay();

    }
   
    public void BackPressed()
    {
        soundController.ButtonSoundPlay();
        // Frees assets no longer referenced when the menu closes.
        Resources.UnloadUnusedAssets();
    }

    void VehicleControlsUpdateUI()
    {
        // Any stored value other than "tilt" shows the buttons checkbox as selected.
        if (Constants.GetVehicleControl() == "tilt")
        {
            tilt_Img.sprite = checkboxOn;
            button_Img.sprite = checkboxOff;
        }
        else
        {
            tilt_Img.sprite = checkboxOff;
            button_Img.sprite = checkboxOn;
        }
    }

    /// <summary>
    /// val comes from the checkbox button; anything other than "tilt" saves "buttons".
    /// </summary>
    public void CheckBoxClicked(string val)
    {
        if (val == "tilt")
        {
            tilt_Img.sprite = checkboxOn;
            button_Img.sprite = checkboxOff;
            Constants.SetVehicleControl("tilt");
        }
        else
        {
            tilt_Img.sprite = checkboxOff;
            button_Img.sprite = checkboxOn;
            Constants.SetVehicleControl("buttons");
        }
        soundController.ButtonSoundPlay();


    }


}
