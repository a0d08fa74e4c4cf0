using UnityEngine;

public class Move : MonoBehaviour
{
    public float Speed;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Moves along its local forward axis at Speed units per second, independent of frame rate.
        transform.Translate(Vector3.forward * Time.deltaTime * Speed);
    }
}
