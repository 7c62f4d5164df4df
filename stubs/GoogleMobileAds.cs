// Stand-in for the mobile ad service's API (GoogleMobileAds.Api): no ads are fetched or shown; each
// show or hide prints one line, such as "[ad] banner Top shown" or "[ad] interstitial shown".
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, BottomLeft, BottomRight }
    public enum Gender { Male, Female }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);
        public static readonly AdSize MediumRectangle = new AdSize(300, 250);
        public static readonly AdSize SmartBanner = new AdSize(-1, -2);
        /// <summary>
        /// Width and height are dropped here, while the ad SDK's AdSize keeps them.
        /// </summary>
        public AdSize(int width, int height) { }
    }

    public class AdRequest
    {
        public List<string> Keywords { get; } = new List<string>();
        public Gender Gender { get; private set; }
        public DateTime? Birthday { get; private set; }

        public class Builder
        {
            readonly AdRequest request = new AdRequest();
            public Builder AddKeyword(string keyword) { request.Keywords.Add(keyword); return this; }
            public Builder SetGender(Gender gender) { request.Gender = gender; return this; }
            public Builder SetBirthday(DateTime birthday) { request.Birthday = birthday; return this; }
            public AdRequest Build() => request;
        }
    }

    public class BannerView
    {
        readonly AdPosition position;
        AdRequest loaded;
        public BannerView(string adUnitId, AdSize size, AdPosition position) { this.position = position; }
        /// <summary>
        /// This only keeps the request; in the ad SDK a loaded banner shows without a call to Show.
        /// </summary>
        public void LoadAd(AdRequest request) => loaded = request;
        public void Show() => PlayerLoop.Out.WriteLine($"[ad] banner {position} {(loaded == null ? "not loaded" : "shown")}");
        public void Hide() => PlayerLoop.Out.WriteLine($"[ad] banner {position} hidden");
    }

    /// <summary>Used once: after it has shown an ad it loads no other.</summary>
    public class InterstitialAd
    {
        AdRequest loaded;
        bool shown;
        public InterstitialAd(string adUnitId) { }
        public void LoadAd(AdRequest request) { if (!shown) loaded = request; }
        public bool IsLoaded() => loaded != null;

        public void Show()
        {
            PlayerLoop.Out.WriteLine(loaded == null ? "[ad] interstitial not loaded" : "[ad] interstitial shown");
            shown |= loaded != null;
            loaded = null;
        }
    }
}
