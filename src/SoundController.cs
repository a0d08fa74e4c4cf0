/*
 * Plays the game's music and sound effects through one AudioSource on its own GameObject, keeping
 * a single instance alive across scene loads. Music methods check Constants.isMusicOn and replace
 * the source's clip. Effect methods check Constants.isSoundOn and use PlayOneShot, picking a
 * random clip when there is a list. Other scripts find it with FindObjectOfType and call it on UI
 * clicks and game events.
 */
using UnityEngine;

// Sound controller which playes all audios 
// audios like background, menu button , 
// car selection and all are controlled from here

public class SoundController : MonoBehaviour
{
    public AudioClip menu_music_clip;
    public AudioClip ingame_music_clip;
    public AudioClip btn_sound_clip;
    public AudioClip animationBgSound;
    public AudioClip level_complete;
    public AudioClip game_over;
    public AudioClip greenRing;
    public AudioClip carCrash;
    public AudioClip starsCollect;
    public AudioClip[] GreetingSoundsList;
    public AudioClip[] CrashSoundsList;
    public AudioClip[] TrafficSoundsList;
    public AudioClip[] DialogSoundsList;
    /// <summary>
    /// Static flag shared by all instances, set by the first one to wake.
    /// </summary>
    static bool objCreated = false;

    void Awake()
    {
        // The first instance survives scene loads; later copies destroy themselves so only one
        // plays.
        if (!objCreated)
        {
            DontDestroyOnLoad(gameObject);
            objCreated = true;

        }
        else
        {
            Destroy(gameObject);
        }

        // Global listener state is reset on every Awake, including in copies that are about to be
        // destroyed.
        AudioListener.pause = false;
        AudioListener.volume = 1;
    }

    public void GreetingSound()
    {
        if (Constants.isSoundOn())
        {
            // Random.Range with ints excludes the upper bound, so rand is a valid index for any
            // non-empty list.
            int rand = Random.Range(0, GreetingSoundsList.Length);
            GetComponent<AudioSource>().PlayOneShot(GreetingSoundsList[rand], 1);
        }
    }

    public void CrashSound()
    {
        if (Constants.isSoundOn())
        {
            int rand = Random.Range(0, CrashSoundsList.Length);
            GetComponent<AudioSource>().PlayOneShot(CrashSoundsList[rand], 1);
        }
    }

    public void TrafficSound()
    {
        if (Constants.isSoundOn())
        {
            int rand = Random.Range(0, TrafficSoundsList.Length);
            GetComponent<AudioSource>().PlayOneShot(TrafficSoundsList[rand], 1);
        }
    }

    /// <summary>
    /// Music methods replace the source's main clip. One-shot effects play over it and leave it
    /// running and looping.
    /// </summary>
    public void MenuMusicPlay()
    {
        if (Constants.isMusicOn())
        {
            gameObject.GetComponent<AudioSource>().clip = menu_music_clip;
            GetComponent<AudioSource>().loop = true;
            GetComponent<AudioSource>().Play();
            print("menu music");
        }
    }
	
    public void PlayAnimationSound()
    {
        if (Constants.isMusicOn())
        {
            // Loop is not set here, so the source keeps whatever loop value it last had.
            gameObject.GetComponent<AudioSource>().clip = animationBgSound;
            GetComponent<AudioSource>().Play();
            print("menu music");
        }
    }

    public void DialogSound()
    {
        if (Constants.isSoundOn())
        {
            int rand = Random.Range(0, DialogSoundsList.Length);
            GetComponent<AudioSource>().PlayOneShot(DialogSoundsList[rand], 1);
        }
    }

    public void IngameMusicPlay()
    {
        if (Constants.isMusicOn())
        {
            gameObject.GetComponent<AudioSource>().clip = ingame_music_clip;
            GetComponent<AudioSource>().loop = true;
            GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// Restarts menu music when music is on, and stops the source only when music is off.
    /// </summary>
    public void StopMusicCheck()
    {
        if (Constants.isMusicOn())
        {
            MenuMusicPlay();
        }
        else
        {
            GetComponent<AudioSource>().Stop();
        }
    }

    public void ButtonSoundPlay()
    {
        if (Constants.isSoundOn())
        {
            // PlayOneShot layers the click over the current clip without replacing it.
            GetComponent<AudioSource>().PlayOneShot(btn_sound_clip, 1);
        }
    }

    public void StarsSoundPlay()
    {
        if (Constants.isSoundOn())
        {
            GetComponent<AudioSource>().PlayOneShot(starsCollect, 1);
        }
    }

    public void GreenRingSoundPlay()
    {
        if (Constants.isSoundOn())
        {
            GetComponent<AudioSource>().PlayOneShot(greenRing, 1);
        }
    }
    public void CarCrashSoundPlay()
    {
        if (Constants.isSoundOn())
        {
            GetComponent<AudioSource>().PlayOneShot(carCrash, 1);
        }
    }

    public void LevelCompleteSound()
    {
        if (Constants.isMusicOn())
        {
            gameObject.GetComponent<AudioSource>().clip = level_complete;
            GetComponent<AudioSource>().Play();
            // loop is cleared after Play, so the jingle plays once; the menu and in-game music set
            // it again.
            gameObject.GetComponent<AudioSource>().loop = false;
        }
    }

    public void GameOverSound()
    {
        if (Constants.isMusicOn())
        {
            gameObject.GetComponent<AudioSource>().clip = game_over;
            GetComponent<AudioSource>().Play();
            GetComponent<AudioSource>().loop = false;
        }
    }




}
