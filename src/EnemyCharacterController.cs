/*
 * Holds an enemy's EnemyAnimation; Program and the tests read its animator through it to tell
 * whether the enemy fell.
 */
using UnityEngine;

public class EnemyCharacterController : MonoBehaviour
{
    public EnemyAnimation ea;
}
