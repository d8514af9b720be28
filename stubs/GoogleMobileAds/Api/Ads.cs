// Stand-in for the Google Mobile Ads service (not its code): no ad is fetched or shown.
// LoadAd loads at once, Show closes at once, and each says so.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        readonly string adUnitId;
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
        }

        public void LoadAd(AdRequest request) => Debug.Log("Ad stand-in: banner " + adUnitId + " loaded at the " + position + ", none shown");
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;
        public event EventHandler<EventArgs> AdClosed;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Debug.Log("Ad stand-in: interstitial " + adUnitId + " loaded, none fetched");
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            Debug.Log("Ad stand-in: interstitial " + adUnitId + " shown and closed");
            AdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy() => loaded = false;
    }
}
