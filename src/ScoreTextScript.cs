/*
 * Floats a text mesh upward at one unit per second while its alpha falls linearly to zero over
 * fadeTime, then destroys it.
 */
using UnityEngine;

public class ScoreTextScript : MonoBehaviour
{
    public float fadeTime = 1.0f;

    private float startTime;

    void Start()
    {
        startTime = Time.time;
    }

    void Update()
    {
        transform.Translate(0, Time.deltaTime * 1f, 0);

        float fade = 1 - ((Time.time - startTime) / fadeTime);
        GetComponent<TextMesh>().color = new Color(1, 1, 1, fade);

        if (fade <= 0)
            Destroy(gameObject);
    }
}
