/*
 * Spins the object about its Y axis, following a one-finger horizontal drag and otherwise turning
 * slowly on its own.
 */
using UnityEngine;

public class CharacterRotation : MonoBehaviour {

	public Transform target;

	public float speed = 2f;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Moved)
		{
			Vector2 touchDeltaPosition = Input.GetTouch (0).deltaPosition;
			// With speed 2, a 10-pixel move in a 0.02 s frame turns it by -10×2×0.8×0.02 = -0.32
			// degrees.
			transform.Rotate (new Vector3 (0, -1f * touchDeltaPosition.x * speed * 0.8f * Time.deltaTime, 0)); 
		}
		else
		{
			transform.Rotate (new Vector3 (0, -1f * speed * 0.1f * Time.deltaTime, 0)); 
		}
	}
}
