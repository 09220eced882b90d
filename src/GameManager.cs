/*
 * Steps through the sub-levels in list order and checks only the current one each frame.
 * RemoveEnemyFromSubLevel takes an enemy out of every sub-level's list.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public List<SubLevels> subLevels = new List<SubLevels>();
    public int currentSubLevel;

    private void Update()
    {
        // A finished sub-level lights the next stage; the last one ends the level.
        if (currentSubLevel < subLevels.Count && subLevels[currentSubLevel].subLevelFinished)
        {
            currentSubLevel++;
            // With two sub-levels, finishing the first gives 1 and calls CompletedSubLevel, and
            // finishing the second gives 2 and calls LevelCompleted. From then on the outer check
            // is always false.
            if (currentSubLevel < subLevels.Count)
            {
                InGame.instance.CompletedSubLevel();
            }
            else
            {
                UI.instance.LevelCompleted();
            }
        }
    }

    public void RemoveEnemyFromSubLevel(GameObject enemy)
    {
        for (int i = 0; i < subLevels.Count; i++)
        {
            subLevels[i].enemies.Remove(enemy);
        }
    }
}
