/*
 * Tints the shared material p1 with a randomly chosen color when the scene starts.
 */
using UnityEngine;

public class PlatfromColor : MonoBehaviour
{
    public Color[] colors;
    public GameObject[] platfroms;
    public Material p1;

    void Start()
    {
        // With integers, Random.Range excludes its upper bound, so the index falls between 0 and
        // Length-1.
        p1.color = colors[Random.Range(0, colors.Length)];


    }
}
