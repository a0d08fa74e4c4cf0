/*
 * Links a ragdoll part to a StairDismount and, on each collision, checks for contact with another
 * hierarchy at a relative speed above 4.
 */
using UnityEngine;

public class RagdollPartScript : MonoBehaviour
{
    public StairDismount mainScript;

    private void Start()
    {
    }

    void OnCollisionEnter(Collision collision)
    {
        if (transform.root != collision.transform.root)
        {
            if (collision.relativeVelocity.magnitude > 4.0f)
            {
            }
        }
    }

    void Update()
    {
    }
}
