using UnityEngine;

public class BulletTesting : MonoBehaviour
{
    public GameObject Bullet;

    public float delaytime;

    public float timeRate;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        timeRate =  timeRate + Time.deltaTime;
        // The timer resets to 0 instead of subtracting delaytime, so leftover time is dropped.
        // With delaytime 0.5, that gives about two bullets per second.
        if (timeRate > delaytime)
        {
            timeRate = 0;

            Instantiate(Bullet, transform.position, transform.rotation);
        }
    }
}
