/*
 * Switches between the in-game, level-complete and level-fail panels, and disables the scene's
 * CharacterController when a level ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI : MonoBehaviour
{
    public static UI instance;
    public GameObject menu;
    public GameObject ingame;
    public GameObject levelcomplete;
    public GameObject levelfail;
    public GameObject specialEffect;
  
    private void Awake()
    {
        instance = this;
    }

    public void LevelCompleted()
    {
        ingame.SetActive(false);
        levelfail.SetActive(false);
        levelcomplete.SetActive(true);
        // Disabling the CharacterController stops the player script from updating after the level
        // is won or lost.
        FindObjectOfType<CharacterController>().enabled = false;
    }

    public void LevelFail()
    {
        ingame.SetActive(false);
        levelcomplete.SetActive(false);
        levelfail.SetActive(true);
        FindObjectOfType<CharacterController>().enabled = false;
        
    }
}
