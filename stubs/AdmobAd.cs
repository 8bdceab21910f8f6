// Stand-in for the AdMob ad plug-in: there is no real ad; it prints that an interstitial was
// loaded and shown.
using UnityEngine;

public class AdmobAd
{
    static AdmobAd instance;

    public static AdmobAd Instance()
    {
        return instance ?? (instance = new AdmobAd());
    }

    public void LoadInterstitialAd(bool load)
    {
        Engine.Print("ad: interstitial loaded");
    }

    public void ShowInterstitialAd()
    {
        Engine.Print("ad: interstitial shown");
    }
}
