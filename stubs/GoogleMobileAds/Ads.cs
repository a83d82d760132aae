// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): no network. A load makes the ad
// ready, Show writes a line saying what the player would see, and a rewarded video that is shown
// pays its reward through OnAdRewarded.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class Reward : EventArgs
    {
    }

    public class BannerView
    {
        readonly AdPosition position;
        bool loaded;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.position = position;
        }

        /// <summary>
        /// LoadAd here succeeds at once for each ad type, where the SDK loads asynchronously and
        /// can fail.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public void Show()
        {
            if (loaded)
                Console.WriteLine("[ad] banner shown at " + position);
        }

        public void Hide()
        {
            Console.WriteLine("[ad] banner hidden");
        }
    }

    public class InterstitialAd
    {
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            Console.WriteLine("[ad] interstitial shown");
            loaded = false;
        }
    }

    public class RewardBasedVideoAd
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();
        bool loaded;

        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            Console.WriteLine("[ad] rewarded video shown");
            loaded = false;
            // The reward is paid at Show, where the SDK pays only after the video is watched.
            OnAdRewarded?.Invoke(this, new Reward());
        }
    }
}
