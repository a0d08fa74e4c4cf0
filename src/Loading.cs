/*
 * Runs the loading screen: Update fills a progress image a step at a time each frame, then swaps
 * the bar for a continue button. Pressing continue shows an interstitial and, after a short delay,
 * loads either the first-run animation scene or the gameplay scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{
    public Image ProgressBarSlider;
    public GameObject ProgressBarPanel;
    private bool isProgBarStart;
    public GameObject continueBtn;
    SoundController soundController;
    public Text levelNo;

    // Use this for initialization
    void OnEnable()
    {
        // Restarts the fill each time the object is enabled; fillAmount itself is not reset here.
        isProgBarStart = true;
    }

    void Start()
    {
        soundController = FindObjectOfType<SoundController>();
        LevelNoHeadingUpdateUI();
    }

    // Update is called once per frame
    void Update()
    {
        if (ProgressBarSlider.fillAmount <= 1 && isProgBarStart)
        {
            // Adds 0.01 per frame, so going from empty to full takes about 100 frames, tied to
            // frame rate rather than time.
            ProgressBarSlider.fillAmount +=0.01f;
            if (ProgressBarSlider.fillAmount >= 1)
            {
                isProgBarStart = false;
                continueBtn.SetActive(true);
                ProgressBarPanel.SetActive(false);

            }

        }
    }

    void LevelNoHeadingUpdateUI()
    {
           
        levelNo.text = "level # " + UIController.SelectedLevel;
    }

    public void ContinueBtnClicked()
    {
        StartCoroutine(WaitForDelay(1));

        if (soundController != null)
            soundController.ButtonSoundPlay();

        AllAds allAds = FindObjectOfType<AllAds>();
        if (allAds != null)
        {
            allAds.HideBanner();
            allAds.ShowAdmobInterstetials();
        }
    }

    IEnumerator WaitForDelay(int val)
    {
        // The scene loads 0.1 seconds after the click.
        yield return new WaitForSeconds(0.1f);

        switch (val)
        {
             
            case 1:
                {
                    // The key is missing only on the first run; writing it sends every later run
                    // straight to GamePlay.
                    if (!PlayerPrefs.HasKey("PlayerFirstTime"))
                    {
                        PlayerPrefs.SetInt("PlayerFirstTime", 0);
                       
                        SceneManager.LoadScene("Animation");
                    }
                    else
                    {
                        SceneManager.LoadScene("GamePlay");
                    }
                    break;
                }
        }
    }
}
