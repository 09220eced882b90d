using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public List<SubLevels> subLevels = new List<SubLevels>();

    public void RemoveEnemyFromSubLevel(GameObject enemy)
    {
        for (int i = 0; i < subLevels.Count; i++)
        {
            subLevels[i].enemies.Remove(enemy);
        }
    }
}
