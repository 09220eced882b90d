/*
 * Menu button handlers. GameStart loads the scene named after the saved "Level" number, which
 * defaults to 1, and PrivacyPolicy opens the policy URL.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
    public static Menu instance;

    void Start()
    {
    }

    public void GameStart()
    {
        int level = PlayerPrefs.GetInt("Level", 1);

        // A saved level of 25 or more restarts at scene "1".
        if (level >= 25)
        {
            level = 1;
        }
        SceneManager.LoadScene(level.ToString());
    }

    public void PrivacyPolicy()
    {
        Application.OpenURL("https://policies.example/privacy/policy.txt");
    }
}
