/*
 * Each frame, drops destroyed entries from enemies and marks the sub-level finished once none
 * remain.
 */
using System.Collections.Generic;
using UnityEngine;

public class SubLevels : MonoBehaviour
{
    public static SubLevels instance;
    public List<GameObject> enemies = new List<GameObject>();
    public bool subLevelFinished;
   
    private void Awake()
    {
        instance = this;
    }
    private void Start()
    {
        
    }

    private void Update()
    {
        subLevelFinished = checkingSubLevelEnemies();
    }

    bool checkingSubLevelEnemies()
    {
        // Destroyed Unity objects compare equal to null, so killed enemies are pruned here; a list
        // that starts empty counts as finished at once.
        enemies.RemoveAll(item => item == null);
        if(enemies.Count == 0)
        {
            return true;
        }
        return false;
    }
}
