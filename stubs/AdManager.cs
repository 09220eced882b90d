// Stand-in for the ad service, which is not rebuilt here: it shows no ad, it prints that one would show.
using UnityEngine;

public class AdManager : MonoBehaviour
{
    public static AdManager instance;

    private void Awake()
    {
        instance = this;
    }

    public void ShowAd()
    {
        print("An ad would show now.");
    }
}
