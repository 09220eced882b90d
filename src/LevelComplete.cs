/*
 * On Start, shows an ad when an AdManager instance exists and raises the saved "Level" by one.
 * levelcompleted then loads the next scene by number.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class LevelComplete : MonoBehaviour
{
    public static LevelComplete instance;

    public int totalLevels;

    private void Awake()
    {
        instance = this;
    }
    private void Start()
    {
        totalLevels = 25;
        if (AdManager.instance)
        {
            AdManager.instance.ShowAd();
        }
        PlayerPrefs.SetInt("Level", (PlayerPrefs.GetInt("Level", 1) + 1));
    }

    public void levelcompleted()
    {
        int level = int.Parse(SceneManager.GetActiveScene().name);

        level = level + 1;

        // Scene names must parse as integers; for example, scene "24" gives 25, which reaches
        // totalLevels and loads scene "0".
        if (level >= totalLevels)
        {
            level = 0;
        }

        SceneManager.LoadScene(level.ToString());
    }
}
