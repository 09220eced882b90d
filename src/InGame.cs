/*
 * Tracks sub-level progress on a row of images, coloring the image at index slCount red when the
 * scene starts and after each completed sub-level.
 */
using UnityEngine;
using UnityEngine.UI;

public class InGame : MonoBehaviour
{
    public static InGame instance;
    public Image[] sls;
    public int slCount;

    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        sls[slCount].color = Color.red;
    }

    public void CompletedSubLevel()
    {
        // The counter advances before coloring, so the next image turns red and earlier ones stay
        // red.
        slCount++;
        sls[slCount].color = Color.red;
    }
}
