/*
 * Drives a level intro popup: on start it puts the scene into a camera intro state, makes the
 * popup flicker, and types a per-level title and two quoted messages one character at a time. Exit
 * sets timeScale back to 1, plays the popup's TweenPosition, and after one second swaps back to
 * the gameplay objects and sets startTimer. The typing coroutines share the character counters
 * m1_n and m2_n, and the second message starts only once the first is fully written.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Message_Popup : MonoBehaviour
{
    #region Variables

    private RectTransform RT;
    public Text Title;
    public Text Message1;
    public Text Message2;
    /// <summary>
    /// Index of the next character of message 1; it is only ever incremented, so its value carries
    /// over between DisplayMessage calls.
    /// </summary>
    private int m1_n = 0;
    /// <summary>
    /// Same counter for message 2.
    /// </summary>
    private int m2_n = 0;
    public Image Img;
    public GameObject POPUP;
    public GameObject GameObjectOff;
    public GameObject GameObjectOn;
    public GameObject GameplayUI;
    public GameObject StartCameraUI;
    public bool startTimer;
    public GameObject joySticke;

    /// <summary>
    /// Serializable so its public fields show in the inspector: the object the intro camera is
    /// placed against, the offset from it, and an object shown during the intro.
    /// </summary>
    [System.Serializable]
    public class StartCameraManager
    {
        public GameObject FollowObject;
        public Vector3 Offset;
        public GameObject ObjectToEnable;
        string Title, Message, Hint;
    }
    public StartCameraManager startManger;

    #endregion

    #region inBuilt Methods

    /// <summary>
    /// Awake runs before Start, so GameObjectOff is already hidden and GameObjectOn shown when
    /// Start positions GameObjectOn; startTimer stays false until Exit_Animation finishes.
    /// </summary>
    void Awake()
    {
        GameObjectOff.SetActive(false);

        GameObjectOn.SetActive(true);

        startTimer = false;
    }

    void Start()
    {
        // Set_Transform must run first because Pop_Animation writes to RT, which is only assigned
        // there.
        Set_Transform();
        StartCoroutine(Pop_Animation());
        GameplayUI.SetActive(false);
        StartCameraUI.SetActive(true);

        // GameObjectOn goes to the follow object's position plus Offset and copies its rotation; a
        // target at (10,0,5) with offset (0,3,-6) gives (10,3,-1).
        GameObjectOn.transform.position = startManger.FollowObject.transform.position + startManger.Offset;
        GameObjectOn.transform.eulerAngles = startManger.FollowObject.transform.eulerAngles;
        startManger.ObjectToEnable.SetActive(true);

        // UIController.SelectedLevel picks the text; a value outside 1 to 20 starts no message and
        // leaves the text fields as they were.
        if (UIController.SelectedLevel == 1)
        {
            DisplayMessage("Level # 1", "Some Civilians have Under Attack of terrorist, get injured, go and kill the terrorists and rescue Civiliains", "Follow the Arrow");
        }
        else if (UIController.SelectedLevel == 2)
        {
            DisplayMessage("Level # 2", "Police heli is under attack and Some of Civilain have Injured, Find where it take place and Rescue them", "To Find Follow the Arrow");
        }
        else if (UIController.SelectedLevel == 3)
        {
            DisplayMessage("Level # 3", "Some Civilians have Serious Attack of terrorists, get injured, go and rescue them", "Be Quick Time is Limited");
        }
        else if (UIController.SelectedLevel == 4)
        {
            DisplayMessage("Level # 4", "Heavy loaded Truck Get Attack under the, Find It out and Rescue the Injured Drive to Hospital", "Arrow Will Guied you to find the accident place");
        }
        else if (UIController.SelectedLevel == 5)
        {
            DisplayMessage("Level # 5", "Some Civilians Are Shooted by Terrorist find where they get shoot and make sure to provide Instant Rescue", "Time Is too short, civilian are in critical condition");
        }
        else if (UIController.SelectedLevel == 6)
        {
            DisplayMessage("Level # 6", "Private heli got Accident at toop roof And Some of Civilain have Injured, Find where it takeplace and Rescue them", "To Find Follow the Arrow");

        }
        else if (UIController.SelectedLevel == 7)
        {
            DisplayMessage("Level # 7", "oil tanker has accident with car and Some terrorists come to attack some injuries are happend so, go and Rescue to them to hospital", "Arrow will Address you to the place of accident");

        }
        else if (UIController.SelectedLevel == 8)
        {
            DisplayMessage("Level # 8", "School bus has Under attack of terrorist when going to drop the student, hurry up and go to rescue the student at the accident place", "Make Sure you r sharp at the accident place");

        }
        else if (UIController.SelectedLevel == 9)
        {
            DisplayMessage("Level # 9", "Private heli got Accident at toop roof And Some of Civilain have Injured, Find where it takeplace and Rescue them", "To Find Follow the Arrow");

        }
        else if (UIController.SelectedLevel == 10)
        {
            DisplayMessage("Level # 10", "Some Civilians Are Shooted by Terrorist find where they get shoot and make sure to provide Instant Rescue", "Time Is too short, civilian are in critical condition");
        }
        else if (UIController.SelectedLevel == 11)
        {
            DisplayMessage("Level # 11", "Some Civilians have Car Accident and heli Accident , get injured, go and rescue them", "Time Is too short, civilian are in critical condition");

        }
        else if (UIController.SelectedLevel == 12)
        {
            DisplayMessage("Level # 12", "Private heli got Accident And Some of Civilain have Injured, Find where it take place and Rescue them", "Time Is too short, civilian are in critical condition");

        }

        else if (UIController.SelectedLevel == 13)
        {
            DisplayMessage("Level # 13", "Some Civilians have Serious Accident, get injured, go and rescue them", "Time Is too short, civilian are in critical condition");

        }
        else if (UIController.SelectedLevel == 14)
        {
            DisplayMessage("Level # 14", "Heavy loaded Truck Get Accident, Find It out and Rescue the Injured Drive to Hospital", "Time Is too short, civilian are in critical condition");
        }

        else if (UIController.SelectedLevel == 15)
        {
            DisplayMessage("Level # 15", "Some Civilians Are Shooted by Terrorist find where they get shoot and make sure to provide Instant Rescue", "Time Is too short, civilian are in critical condition");

        }
        else if (UIController.SelectedLevel == 16)
        {
            DisplayMessage("Level # 16", "rivate heli got Accident at toop roof And Some of Civilain have Injured, Find where it takeplace and Rescue them", "Time Is too short, civilian are in critical condition");

        }
        else if (UIController.SelectedLevel == 17)
        {
            DisplayMessage("Level # 17", "Some Civilians Are Shooted by Terrorist find where they get shoot and make sure to provide Instant Rescue", "Time Is too short, civilian are in critical condition");

        }
        else if (UIController.SelectedLevel == 18)
        {
            DisplayMessage("Level # 18", "School bus has Accident when going to drop the student, hurry up and go to rescue the student at the accident place", "Time Is too short, civilian are in critical condition");

        }
        else if (UIController.SelectedLevel == 19)
        {
            DisplayMessage("Level # 19", "Private heli got Accident at toop roof And Some of Civilain have Injured, Find where it takeplace and Rescue them", "Time Is too short, civilian are in critical condition");

        }
        else if (UIController.SelectedLevel == 20)
        {
            DisplayMessage("Level # 20", "Some Civilians Are Shooted by Terrorist find where they get shoot and make sure to provide Instant Rescue", "Time Is too short, civilian are in critical condition");

        }
    }

    void Update()
    {
    }

    #endregion

    #region public Variables

    private void Set_Transform()
    {
        RT = gameObject.GetComponent<RectTransform>();

        // Zero offsets make the popup fill its anchor rectangle exactly.
        RT.offsetMin = new Vector2(0f, 0f);
        RT.offsetMax = new Vector2(0f, 0f);
    }

    public void DisplayMessage(string T, string M1, string M2)
    {
        // A null title keeps the current title text. A null first message skips both messages,
        // because the second is only started from the first message's coroutine.
        if (T != null)
        {
            Title.text = T;
        }
        if (M1 != null)
        {
            // Each message is wrapped in double quotes before typing starts.
            M1 = "\"" + M1 + "\"";
            StartCoroutine(DisplayMessage1_StepbyStep(M1, M2));
        }
    }

    /// <summary>
    /// Each run waits 0.02 s, appends one character, then starts a new coroutine for the next one,
    /// so a 50-character message takes about a second. When message 1 is done, message 2 is quoted
    /// and started.
    /// </summary>
    IEnumerator DisplayMessage1_StepbyStep(string m1, string m2)
    {
        yield return new WaitForSeconds(0.02f);

        // Characters are added to the text Message1 already holds rather than replacing it.
        Message1.text = Message1.text + m1[m1_n];

        if (m1_n < (m1.Length - 1))
        {
            m1_n++;
            StartCoroutine(DisplayMessage1_StepbyStep(m1, m2));
        }
        else if (m2 != null)
        {
            m2 = "\"" + m2 + "\"";
            StartCoroutine(DisplayMessage2_StepbyStep(m2));
        }
    }

    /// <summary>
    /// Types message 2 the same way and stops after its last character.
    /// </summary>
    IEnumerator DisplayMessage2_StepbyStep(string M)
    {
        yield return new WaitForSeconds(0.02f);

        Message2.text = Message2.text + M[m2_n];

        if (m2_n < (M.Length - 1))
        {
            m2_n++;
            StartCoroutine(DisplayMessage2_StepbyStep(M));
        }
    }

    public void Exit()
    {
        print("start");
        // timeScale goes back to 1 before the coroutine starts, because WaitForSeconds counts
        // scaled time and would never finish at a timeScale of 0.
        Time.timeScale = 1f;
        StartCoroutine(Exit_Animation());
    }

    IEnumerator Exit_Animation()
    {
        // Enabling the TweenPosition plays the slide-out, and the one-second wait lets it run
        // before the intro objects are swapped for the gameplay ones.
        POPUP.GetComponent<TweenPosition>().enabled = true;
        yield return new WaitForSeconds(1f);
        GameObjectOff.SetActive(true);
        GameObjectOn.SetActive(false);
        startManger.ObjectToEnable.SetActive(false);
        GameplayUI.SetActive(true);
        StartCameraUI.SetActive(false);
        // startTimer becomes true only here, after the intro closes.
        startTimer = true;
        joySticke.SetActive(true);
        StopCoroutine("Exit_Animation");
    }

    /// <summary>
    /// Flickers the popup in four steps, each after a random wait of 0.01 to 0.15 s: it sets a
    /// random alpha between 0.9 and 1 and moves one edge offset of RT by 0.25 in turn. The
    /// coroutine then restarts itself, so it keeps running until this object is disabled or
    /// destroyed.
    /// </summary>
    IEnumerator Pop_Animation()
    {
        yield return new WaitForSeconds(Random.Range(0.01f, 0.15f));
        POPUP.GetComponent<Image>().color = new Color(1f, 1f, 1f, Random.Range(0.9f, 1f));
        RT.offsetMax = new Vector2(0f, 0f);
        RT.offsetMin = new Vector2(0.25f, 0f);
        yield return new WaitForSeconds(Random.Range(0.01f, 0.15f));
        POPUP.GetComponent<Image>().color = new Color(1f, 1f, 1f, Random.Range(0.9f, 1f));
        RT.offsetMin = new Vector2(0f, 0.25f);
        yield return new WaitForSeconds(Random.Range(0.01f, 0.15f));
        POPUP.GetComponent<Image>().color = new Color(1f, 1f, 1f, Random.Range(0.9f, 1f));
        RT.offsetMin = new Vector2(0f, 0f);
        RT.offsetMax = new Vector2(0.25f, 0f);
        yield return new WaitForSeconds(Random.Range(0.01f, 0.15f));
        POPUP.GetComponent<Image>().color = new Color(1f, 1f, 1f, Random.Range(0.9f, 1f));
        RT.offsetMax = new Vector2(0f, 0.25f);

        StartCoroutine(Pop_Animation());
    }

    #endregion
}
