using UnityEngine;

/// <summary>
/// This class deals with the traffic, traffic will enter or exit with player.
/// whenever enter so play traffic audio and stop the traffic when player exit the traffic 
/// and delay is added for better gameplay.
/// </summary>



public class TrafficController : MonoBehaviour
{
    public hoMove ho_move;
    private SoundController soundController;
   
    // Use this for initialization
    void Start()
    {
        soundController = FindObjectOfType<SoundController>();
        // hoMove is read from the parent, so this trigger must sit on a child of the moving
        // traffic object.
        ho_move = gameObject.transform.parent.GetComponent<hoMove>();
    }


    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag.Equals("Player") || coll.gameObject.tag.Equals("TrafficVehicle"))
        {
            print(" Traffic enter Collider with  Player");
            if (soundController != null)
            {
                soundController.TrafficSound();
            }
            // Contact with the player or another traffic car pauses the movement of this traffic
            // car and cancels a resume still pending from an earlier exit.
            CancelInvoke("Delay");
            ho_move.Pause();
        }
        print(" Traffic enter Collider with ....");

    }

    void OnTriggerExit(Collider coll)
    {
        if (coll.gameObject.tag.Equals("Player") || coll.gameObject.tag.Equals("TrafficVehicle"))
        {
            print(" Traffic exit collision with Player");
            // The car resumes 2 seconds after the other object leaves, unless something enters
            // again before then.
            Invoke("Delay", 2);
        }
    }

    void Delay()
    {
        ho_move.Resume();
    }

}
