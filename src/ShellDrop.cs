/*
 * Plays a random impact sound and spawns a short-lived hit effect when the object collides, with
 * the sound's pitch tracking the time scale.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class ShellDrop : MonoBehaviour
{
    AudioSource audiosource;
    public GameObject ParticleHit;
    public AudioClip[] Sounds;

    // Use this for initialization
    void Start()
    {
        // audiosource stays null when no clips are assigned, which turns off both the pitch
        // updates and the collision sound.
        if (GetComponent<AudioSource>() != null && Sounds != null && Sounds.Length > 0)
        {
            audiosource = GetComponent<AudioSource>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (audiosource != null && Sounds != null && Sounds.Length > 0)
        {
            audiosource.pitch = Time.timeScale;
            // Pitch follows slow motion but is floored at 0.5; for example, a timeScale of 0.2
            // gives a pitch of 0.5.
            if (audiosource.pitch < 0.5f)
            {
                audiosource.pitch = 0.5f;
            }
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (audiosource != null && Sounds != null && Sounds.Length > 0 && PlayerPrefs.GetString("Sounds").Equals("True"))
        {
            audiosource.PlayOneShot(Sounds[Random.Range(0, Sounds.Length)]);
        }
        if (ParticleHit)
        {
            GameObject Go = Instantiate(ParticleHit, transform.position, transform.rotation);
            Destroy(Go, 3f);
        }
    }
}
