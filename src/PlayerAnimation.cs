/*
 * Switches the player from animation to physics ragdoll on death and reports the level as failed.
 */
using UnityEngine;

public class PlayerAnimation : MonoBehaviour
{
    public static PlayerAnimation instance;
    public Animator animator;
    public Rigidbody[] ragDoll;

    void Start()
    {
        animator = GetComponent<Animator>();
        
        // Moving every ragdoll body to layer 8 is done once, before any ragdoll activation.
        IgnoreLayerMaskRagDoll();
    }

    public void ActivateRagDoll()
    {
        animator.enabled = false;
        FindObjectOfType<CharacterController>().GetComponent<Collider>().enabled = false;
        for (int i = 0; i < ragDoll.Length; i++)
        {
            // Clearing isKinematic hands each limb to the physics engine now that the Animator no
            // longer drives it.
            ragDoll[i].isKinematic = false;
        }
        FindObjectOfType<LaserControl>().gunTransfrom.gameObject.SetActive(false);
        // Entering the ragdoll always ends the level through the UI's fail panel.
        FindObjectOfType<UI>().LevelFail();

    }

    public void IgnoreLayerMaskRagDoll()
    {
        for (int i = 0; i < ragDoll.Length; i++)
        {
            ragDoll[i].gameObject.layer = 8;
        }
    }


    
}
