using UnityEngine;

public class AnimationHandler : MonoBehaviour
{
    SoundController soundController;

    public GameObject[] totalScenes;

    // Use this for initialization
    void OnEnable()
    {
        // Runs on every enable, so the sound replays each time this object is reactivated.
        soundController = FindObjectOfType<SoundController>();
        if (soundController != null)
        {
            soundController.PlayAnimationSound();
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// index must be from 1 to totalScenes.Length - 1. An index of 0 reads element -1 and throws.
    /// </summary>
    public void OpenNextScene(int index)
    {
        totalScenes[index - 1].SetActive(false);
        totalScenes[index].SetActive(true);
    }
}
