using System;
using GoogleMobileAds.Api;

public static class AdManager
{
    // Google's published test ad units.
    private const string bannerId = "ca-app-pub-3940256099942544/6300978111";
    private const string interstitialId = "ca-app-pub-3940256099942544/1033173712";

    private static BannerView banner;
    private static InterstitialAd interstitial;

    public static bool interstitialReady
    {
        get
        {
            return interstitial != null && interstitial.IsLoaded();
        }
    }

    public static void RequestBanner()
    {
        banner = new BannerView(bannerId, AdSize.Banner, AdPosition.Bottom);
        banner.LoadAd(new AdRequest.Builder().Build());
    }

    public static void RequestInterstitial()
    {
        interstitial = new InterstitialAd(interstitialId);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public static void DisplayInterstitial(Action<bool> onClosed)
    {
        interstitial.AdClosed += (sender, args) =>
        {
            interstitial.Destroy();
            interstitial = null;
            onClosed(true);
        };
        interstitial.Show();
    }
}
