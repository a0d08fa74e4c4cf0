/*
 * Holds the scene objects for one level and runs its countdown. These objects are the task
 * markers, cutscene cameras, soldiers, destination panels and start positions. PlayerController
 * reaches them through LevelManager.currlevel and switches them on and off during the rescue
 * sequence. Update counts time down only while the message popup's startTimer is set. When the
 * time runs out, it shows the same crash and video UI a hurdle crash does. The task methods make
 * sure only one entry of TaskList is active at a time.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level : MonoBehaviour
{
    public Text TimeText;
    /// <summary>
    /// Seconds remaining. It only decreases while the time is above zero and
    /// messagePopup.startTimer is true.
    /// </summary>
    public float time = 100;
    public int TotalNoTask;
    public GameObject[] TaskList;
    public GameObject sild;
    public GameObject FinalDestinationPanel;
    public GameObject FinalDestinationPanel2;
    public GameObject FinalDestinationLast;
    public GameObject Soldier_IN;
    public GameObject Soldier_IN2;
    public GameObject Camera_IstPoint;
    public GameObject Camera_IstPoint2;
    public GameObject Camera_LastPoint;
    public GameObject Soldier_Out;
    public GameObject Soldier_Out2;
    public GameObject[] ArmyManAsset;
    public UIManager ui_manager;
    public GameObject initialCivilian;
    public GameObject firstPoint;
    public GameObject lastPoint;
    public GameObject playerStartingPosition;
    public GameObject playerStartingPosition2;
    Message_Popup messagePopup;
    public GameObject tastFirstAccident;
    /// <summary>
    /// Makes the time-out branch in Update run once, even though time stays at or below zero on
    /// every later frame.
    /// </summary>
    bool onlyOnce;

    public GameObject groundedGun;
    public GameObject playerGun;
    public GameObject injuredScene;
    public GameObject stretchreObj;

    /// <summary>
    /// Starts at -1 so that the first AssignNextTask call selects task 0.
    /// </summary>
    int localActiveTaskNo = -1;
    void Start()
    {
        ui_manager = FindObjectOfType<UIManager>();
        messagePopup = FindObjectOfType<Message_Popup>();
    }

    // Update is called once per frame
    void Update()
    {
        // The label shows the rounded value before it is decremented. For example, 42.6 shows
        // "Time Left:43". On the final frame time can drop below zero, but the label keeps its
        // last value.
        if (time > 0 && messagePopup.startTimer)
        {

            TimeText.text = "Time Left:" + Mathf.Round(time);
            time -= Time.deltaTime;
        }

        // Runs once when the time reaches zero. It requests the video popup, shows the crashed
        // image and hides the vehicles button.
        if (time <= 0 && !onlyOnce)
        {
            ui_manager.VideoPopUpDelay();
            ui_manager.crashedImg.SetActive(true);
            ui_manager.vehiclesBtn.SetActive(false);
            onlyOnce = true;
        }

    }

    /// <summary>
    /// Once the index passes TotalNoTask, calls do nothing. TotalNoTask must not exceed
    /// TaskList.Length, or the index falls outside the array.
    /// </summary>
    public void AssignNextTask()
    {
        localActiveTaskNo++;
        if (localActiveTaskNo < TotalNoTask)
        { 
            TaskList[localActiveTaskNo].SetActive(true);
            // Clears every task and then switches the current one back on, so only the current
            // task is left active.
            DisableAllTask();
            print("localActiveTask =" + localActiveTaskNo);
            TaskList[localActiveTaskNo].SetActive(true);
        }
    }
    public void DisableAllTask()
    {
        for (int i = 0; i < TaskList.Length; i++)
        {
            TaskList[i].SetActive(false);

        }
    }
    /// <summary>
    /// Swaps the gun lying on the ground for the one in the player's hand, and hides the first task
    /// and the starting civilian.
    /// </summary>
    public void AttachGun()
    {
        groundedGun.SetActive(false);
        playerGun.SetActive(true);
        TaskList[0].SetActive(false);
        initialCivilian.SetActive(false);

    }
    /// <summary>
    /// Called from PlayerController.ShowSecondAnimation while the screen fades out, so the injured
    /// scene is replaced by the stretcher.
    /// </summary>
    public void EnableWalkingStretchre()
    {
        stretchreObj.SetActive(true);
        injuredScene.SetActive(false);
    }
    /// <summary>
    /// Called from ShowSecondAnimation between its fade in and fade out. Its body does nothing.
    /// </summary>
    public void EnableSecondOfFirstAnim()
    {
    }


}
