// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api, the banner / interstitial / rewarded
// video API): ads always fill. A load succeeds a frame later; showing a rewarded video raises opening,
// started, rewarded and closed on the frames after; an interstitial closes a frame after it shows.
// Every call and event is recorded in SdkLog as "ads: <what> (<ad unit id>)".
using System;
using UnityEngine;

// Events the SDK raises only when a load fails or the player leaves the app; a filled ad does neither.
#pragma warning disable CS0067

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { SdkLog.Add("ads: initialized (" + appId + ")"); }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    /// <summary>Nothing is drawn, so a size only names itself.</summary>
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
        public static readonly AdSize MediumRectangle = new AdSize();

        AdSize() { }
    }

    public enum AdPosition { Top, Bottom }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class Reward : EventArgs { }

    /// <summary>One ad unit: what is recorded under its name and id, and the load that fills a frame later.</summary>
    public abstract class Ad
    {
        readonly string kind;
        protected string adUnitId;
        protected bool loaded;
        protected bool destroyed;

        protected Ad(string kind, string adUnitId)
        {
            this.kind = kind;
            this.adUnitId = adUnitId;
        }

        protected void Record(string what) { SdkLog.Add("ads: " + kind + " " + what + " (" + adUnitId + ")"); }

        /// <summary>Records the event and raises it on the next frame, unless the ad was destroyed by then.</summary>
        protected void RaiseLater<T>(string what, Func<EventHandler<T>> handler, T args, int frames = 1)
        {
            Engine.Later(() =>
            {
                if (destroyed) return;
                Record(what);
                handler()?.Invoke(this, args);
            }, frames);
        }

        protected void Load(Action loadedEvent)
        {
            Record("requested");
            Engine.Later(() =>
            {
                if (destroyed) return;
                loaded = true;
                Record("loaded");
                loadedEvent();
            });
        }

        public void Destroy()
        {
            destroyed = true;
            loaded = false;
            Record("destroyed");
        }
    }

    /// <summary>A banner shows itself when its ad loads, as the SDK's banners do.</summary>
    public class BannerView : Ad
    {
        public event EventHandler<EventArgs> OnAdLoaded;

        public BannerView(string adUnitId, AdSize size, AdPosition position) : base("banner", adUnitId) { }

        public void LoadAd(AdRequest request) { Load(() => OnAdLoaded?.Invoke(this, EventArgs.Empty)); }

        public void Show() { Record("shown"); }

        public void Hide() { Record("hidden"); }
    }

    public class InterstitialAd : Ad
    {
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public InterstitialAd(string adUnitId) : base("interstitial", adUnitId) { }

        public void LoadAd(AdRequest request) { Load(() => { }); }

        public bool IsLoaded() { return loaded; }

        /// <summary>Shows a loaded ad once; the player closes it on the next frame.</summary>
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Record("shown");
            RaiseLater("closed", () => OnAdClosed, EventArgs.Empty);
        }
    }

    /// <summary>The one rewarded-video ad the SDK shares; a fresh start gets a new one.</summary>
    public class RewardBasedVideoAd : Ad
    {
        static readonly PerStart<RewardBasedVideoAd> shared = new PerStart<RewardBasedVideoAd>(() => new RewardBasedVideoAd());

        public static RewardBasedVideoAd Instance { get { return shared.Value; } }

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        RewardBasedVideoAd() : base("rewarded video", null) { }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = adUnitId;
            Load(() => OnAdLoaded?.Invoke(this, EventArgs.Empty));
        }

        public bool IsLoaded() { return loaded; }

        /// <summary>Plays a loaded video to its end: opening, started, rewarded and closed, a frame apart.</summary>
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Record("shown");
            RaiseLater("opening", () => OnAdOpening, EventArgs.Empty, 1);
            RaiseLater("started", () => OnAdStarted, EventArgs.Empty, 2);
            RaiseLater("rewarded", () => OnAdRewarded, new Reward(), 3);
            RaiseLater("closed", () => OnAdClosed, EventArgs.Empty, 4);
        }
    }
}
