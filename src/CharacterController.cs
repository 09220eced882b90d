/*
 * Holds the player's PlayerAnimation link, which Level sets and the tests read.
 */
using UnityEngine;

public class CharacterController : MonoBehaviour
{
    public PlayerAnimation playerAnimation;
}
