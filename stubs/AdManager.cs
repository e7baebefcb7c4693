// Stand-in for the ad service: no ad network, it only remembers whether the banner shows.
using UnityEngine;

public class AdManager : MonoBehaviour
{
    public static AdManager instance;

    public bool isBannerShown;

    private void Awake()
    {
        instance = this;
    }

    public void ShowBanner()
    {
        isBannerShown = true;
    }

    public void HideBanner()
    {
        isBannerShown = false;
    }
}
