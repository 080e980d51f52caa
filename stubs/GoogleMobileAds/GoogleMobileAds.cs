// Plain stand-in for the Google Mobile Ads package: no ad network here, an interstitial loads at
// once, is spent when shown and released when destroyed.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Console.WriteLine("Interstitial requested: " + adUnitId);
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            loaded = false;
            Console.WriteLine("Interstitial shown: " + adUnitId);
        }

        public void Destroy()
        {
            loaded = false;
            Console.WriteLine("Interstitial destroyed: " + adUnitId);
        }
    }
}
