/*
 * Sets the velocity of every rigidbody on this object and its children to direction times
 * forceMultiplier at start, then destroys the object seven seconds later.
 */
using UnityEngine;

public class RagdollForce : MonoBehaviour 
{
    public Vector3 direction = Vector3.zero;

    private Transform GetDir;
    public float forceMultiplier;

    void Start()
    {
        foreach(Rigidbody rb in gameObject.GetComponentsInChildren<Rigidbody>())
        {
            rb.velocity = direction * forceMultiplier;
        }
        
        Destroy(gameObject, 7f);
    }
}
