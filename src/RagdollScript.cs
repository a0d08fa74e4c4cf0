/*
 * Holds a character's child rigidbodies kinematic so animation drives it, and on Space hands it to
 * physics by releasing them and disabling the Animator.
 */
using UnityEngine;

public class RagdollScript : MonoBehaviour
{
    void SetKinematic(bool newValue)
    {
        Rigidbody[] bodies = GetComponentsInChildren<Rigidbody>();

        foreach (Rigidbody rb in bodies)
        {
            rb.isKinematic = newValue;
        }
    }

    private void Start()
    {
        SetKinematic(true);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            SetKinematic(false);
            GetComponent<Animator>().enabled = false;
        }
    }
}
