/*
 * Drops the barks when triggered and, after a delay, ragdolls everything in nearByEnemies. Enemies
 * are first removed from the GameManager's sub-level, and the player ragdoll ends the level as
 * failed.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class RollBarks : MonoBehaviour
{
    public static RollBarks instance;
    public List<GameObject> nearByEnemies = new List<GameObject>();
    GameManager gm;

    public GameObject rope;
    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        gm = FindObjectOfType<GameManager>();
    }

    public void RollTheBarks()
    {
        print("ss");
        rope.SetActive(false);
        // Invoke finds the method by name, so the string must match ActivateRagDoll; the 0.85 s
        // delay gives the drop time to play.
        Invoke("ActivateRagDoll", 0.85f);
    }

    void ActivateRagDoll()
    {
        
        for (int i = 0; i < nearByEnemies.Count; i++)
        {
            if(nearByEnemies[i].tag == "Enemy")
            {
                gm.RemoveEnemyFromSubLevel(nearByEnemies[i]);
                nearByEnemies[i].GetComponent<EnemyCharacterController>().ea.ActivateRagDoll();
            }
            else if(nearByEnemies[i].tag == "Player")
            {
                nearByEnemies[i].GetComponent<CharacterController>().playerAnimation.ActivateRagDoll();
            }
        }

    }
}
