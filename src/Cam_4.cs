/*
 * Plays a scripted pickup sequence: each Change_Movement step sets movement flags or fires an
 * Animator trigger, and Update moves Player by the set flags every frame. The steps run down, walk
 * to Target, pick it up, snap it to Body, then rise; OpenNext swaps in nextScene.
 */
using UnityEngine;

public class Cam_4 : MonoBehaviour
{
    public GameObject Player, Target;
    public GameObject Player_BodyPart ,Body;
    bool MoveDown, MoveForward, MoveUp;
    public GameObject nextScene;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if(MoveDown)
        {
            Player.transform.Translate(Vector3.down * 1f * Time.deltaTime);
        }

        if(MoveForward)
        {
            Player.transform.Translate(Vector3.forward * 0.5f * Time.deltaTime);
            // Calling LookAt after each step keeps the local forward walk aimed at Target.
            Player.transform.LookAt(Target.transform.position);
        }

        if(MoveUp)
        {
            Player.transform.Translate(Vector3.up * 2f * Time.deltaTime);
        }
    }

    public void Change_Movement(int N)
    {
        switch(N)
        {
            case 0:
                MoveDown = true;
            break;

            case 1:
                MoveDown = false;
                MoveForward = true;
                Player.GetComponent<Animator>().SetTrigger("Walk");
            break;

            case 2:
                MoveForward = false;
                Player.GetComponent<Animator>().SetTrigger("Pick");
            break;

            case 3:
                Player.GetComponent<Animator>().SetTrigger("PickUp");
                // Parenting lets Target follow the carrying body part from then on.
                Target.transform.parent = Player_BodyPart.transform;
            break;

            case 4:
                Target.transform.position = Body.transform.position;
                Target.transform.rotation = Body.transform.rotation;
            break;

            case 5:
                // Nothing clears MoveUp, so Player keeps rising at 2 units a second.
                MoveUp = true;           
            break;
        }
    }

    public void OpenNext()
    {
        nextScene.SetActive(true);
        gameObject.SetActive(false);
    }
}
