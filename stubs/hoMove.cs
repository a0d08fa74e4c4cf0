// Stand-in for the Simple Waypoint System mover hoMove: moves its object forward while not paused.
using UnityEngine;

public class hoMove : MonoBehaviour
{
    public float speed = 5f;
    bool paused;

    public void Pause() { paused = true; }

    public void Resume() { paused = false; }

    void Update()
    {
        if (!paused)
            transform.Translate(Vector3.forward * speed * Time.deltaTime);
    }
}
