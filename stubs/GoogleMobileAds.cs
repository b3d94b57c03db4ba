// Stand-in for the mobile ads service (GoogleMobileAds): no network; an ad loads at once, and loading, showing, hiding or destroying one prints a line.
using System;

namespace GoogleMobileAds.Common { }

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition
    {
        Top,
        Bottom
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

        public void LoadAd(AdRequest request) => Console.WriteLine($"banner {adUnitId} loaded at {position}");
        public void Show() => Console.WriteLine($"banner {adUnitId} shown at {position}");
        public void Hide() => Console.WriteLine($"banner {adUnitId} hidden at {position}");
        public void Destroy() => Console.WriteLine($"banner {adUnitId} destroyed at {position}");
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        /// <summary>
        /// Marks the ad loaded at once in this stub, so IsLoaded is true right after LoadAd; the
        /// real ad loads over the network and is ready only later.
        /// </summary>
        public void LoadAd(AdRequest request) => loaded = true;
        public bool IsLoaded() => loaded;
        public void Show() => Console.WriteLine($"interstitial {adUnitId} shown full screen");
    }
}
