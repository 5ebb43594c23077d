// Stand-in for the ad service (ads are not rebuilt here): it shows nothing and writes what it was
// asked to the console.
using UnityEngine;

public class AdsSystem_Manager : MonoBehaviour
{
    public enum EnumPlaceInterstitial { WinBonusGame, WinFreeGame }

    public static AdsSystem_Manager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void ShowInterstitial(EnumPlaceInterstitial place)
    {
        Debug.Log("Ads: interstitial, " + place);
    }

    public void ShowNextCrossGameBanner()
    {
        Debug.Log("Ads: next cross-game banner");
    }
}
