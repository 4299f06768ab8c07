// Stand-in of Google's mobile ads SDK, holding only what GoogleAdsScript calls. No ad network
// stands behind it: like the SDK it answers on a later frame, never inside the call, loading an
// ad unless Application.internetReachability is NotReachable; a shown interstitial closes on a
// later frame, as a user who closes it, and Tap() stands for a user tapping the shown ad.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds
{
    /// <summary>Kept in the SDK's root namespace, which the game imports.</summary>
    public enum Gender { Unknown, Male, Female }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        public List<string> TestDevices { get; } = new List<string>();
        public List<string> Keywords { get; } = new List<string>();
        public Gender? Gender { get; private set; }
        public DateTime? Birthday { get; private set; }
        public bool? TagForChildDirectedTreatment { get; private set; }
        public Dictionary<string, string> Extras { get; } = new Dictionary<string, string>();

        public class Builder
        {
            readonly AdRequest request = new AdRequest();

            public Builder AddTestDevice(string deviceId) { request.TestDevices.Add(deviceId); return this; }
            public Builder AddKeyword(string keyword) { request.Keywords.Add(keyword); return this; }
            public Builder SetGender(Gender gender) { request.Gender = gender; return this; }
            public Builder SetBirthday(DateTime birthday) { request.Birthday = birthday; return this; }
            public Builder TagForChildDirectedTreatment(bool tag) { request.TagForChildDirectedTreatment = tag; return this; }
            public Builder AddExtra(string key, string value) { request.Extras[key] = value; return this; }
            public AdRequest Build() { return request; }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public abstract class Ad
    {
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public string AdUnitId { get; }
        protected bool loaded, destroyed;

        protected Ad(string adUnitId)
        {
            AdUnitId = adUnitId;
        }

        /// <summary>
        /// The request's contents are ignored here, and a load succeeds or fails only on
        /// Application.internetReachability, whereas the SDK sends the request when it asks for an
        /// ad.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            Engine.Later(() =>
            {
                if (destroyed)
                {
                    return;
                }
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No network" });
                    return;
                }
                loaded = true;
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            });
        }

        protected void Raise(string name)
        {
            if (destroyed)
            {
                return;
            }
            (name == "Opening" ? OnAdOpening : name == "Closed" ? OnAdClosed : OnAdLeavingApplication)?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Destroy()
        {
            destroyed = true;
        }
    }

    public class BannerView : Ad
    {
        /// <summary>The banner on screen now, or null.</summary>
        public static BannerView Shown { get; private set; }

        public AdPosition Position { get; }

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId)
        {
            Position = position;
        }

        public void Show()
        {
            Shown = this;
        }

        public override void Destroy()
        {
            base.Destroy();
            if (Shown == this)
            {
                Shown = null;
            }
        }
    }

    public class InterstitialAd : Ad
    {
        public bool IsShowing { get; private set; }

        public InterstitialAd(string adUnitId) : base(adUnitId) { }

        public bool IsLoaded()
        {
            return loaded && !destroyed;
        }

        /// <summary>
        /// Show runs the open-and-close sequence even when no ad has loaded, whereas the SDK shows
        /// nothing for an interstitial that is not loaded.
        /// </summary>
        public void Show()
        {
            loaded = false;
            IsShowing = true;
            Engine.Later(() =>
            {
                Raise("Opening");
                Engine.Later(() =>
                {
                    IsShowing = false;
                    Raise("Closed");
                });
            });
        }

        /// <summary>A user taps the shown ad, which leaves the application.</summary>
        public void Tap()
        {
            if (IsShowing)
            {
                Raise("LeavingApplication");
            }
        }
    }
}
