/*
 * Turns an enemy into a ragdoll: it switches off the animator and hands every listed rigidbody to
 * physics.
 */
using UnityEngine;

public class EnemyAnimation : MonoBehaviour
{
    public Animator animator;
    public Rigidbody[] ragDoll;

    // Falls as the player does in PlayerAnimation.ActivateRagDoll.
    public void ActivateRagDoll()
    {
        animator.enabled = false;
        for (int i = 0; i < ragDoll.Length; i++)
        {
            // A non-kinematic body is moved by gravity and collisions instead of staying where the
            // animation put it.
            ragDoll[i].isKinematic = false;
        }
    }
}
