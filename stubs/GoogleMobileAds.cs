// Stand-in for the Google Mobile Ads plug-in: a plain ad service, not the real one. A load with a
// non-empty ad unit id fills and an empty one fails; the answer arrives on the next frame. Each
// request and show is printed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds { }

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center }

	public class AdSize
	{
		readonly string name;
		AdSize(string name) { this.name = name; }
		public override string ToString() => name;
		public static readonly AdSize Banner = new AdSize("Banner 320x50"), MediumRectangle = new AdSize("MediumRectangle 300x250"),
			IABBanner = new AdSize("IABBanner 468x60"), Leaderboard = new AdSize("Leaderboard 728x90"), SmartBanner = new AdSize("SmartBanner");
	}

	static class AdService
	{
		public static void Load(string kind, string adUnitId, Action<bool> answer)
		{
			Host.Print("Ad request: " + kind + " '" + adUnitId + "'");
			Host.Later(() =>
			{
				bool filled = !string.IsNullOrEmpty(adUnitId);
				Host.Print("Ad " + (filled ? "loaded" : "failed to load") + ": " + kind + " '" + adUnitId + "'");
				answer(filled);
			});
		}
	}

	public class BannerView
	{
		public readonly string adUnitId;
		public readonly AdSize size;
		public readonly AdPosition position;
		public bool visible { get; private set; }
		public BannerView(string adUnitId, AdSize size, AdPosition position) { this.adUnitId = adUnitId; this.size = size; this.position = position; }
		public void LoadAd() => AdService.Load("banner " + size + " at " + position, adUnitId, filled => visible = filled);
		public void Show() { visible = true; Host.Print("Banner shown"); }
		public void Hide() { visible = false; Host.Print("Banner hidden"); }
	}

	// A full-screen ad: showing a loaded one opens it, and it is closed on the next frame.
	public class InterstitialAd
	{
		protected string adUnitId;
		bool loaded;
		public event Action OnAdLoaded, OnAdFailedToLoad, OnAdOpening, OnAdClosed;
		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		public bool IsLoaded() => loaded;
		/// <summary>
		/// LoadAd takes no AdRequest and the events are plain Actions, unlike the plugin, whose
		/// LoadAd takes an AdRequest and whose events are EventHandlers with event arguments.
		/// </summary>
		public void LoadAd() => AdService.Load(GetType().Name, adUnitId, filled =>
		{
			loaded = filled;
			(filled ? OnAdLoaded : OnAdFailedToLoad)?.Invoke();
		});
		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Host.Print("Ad shown: " + GetType().Name + " '" + adUnitId + "'");
			OnAdOpening?.Invoke();
			Host.Later(() => OnAdClosed?.Invoke());
		}
	}

	public class RewardBasedVideoAd : InterstitialAd
	{
		/// <summary>
		/// Created with new and raising only the interstitial events, unlike the plugin, which
		/// hands out one shared RewardBasedVideoAd.Instance and also raises OnAdRewarded.
		/// </summary>
		public RewardBasedVideoAd() : base(null) { }
		public void LoadAd(string adUnitId) { this.adUnitId = adUnitId; LoadAd(); }
	}

	// Loads native ads: one app-install and one content ad, whose texts name the ad unit id.
	public class AdLoader
	{
		readonly string adUnitId;
		public event Action<NativeAppInstallAd> OnAppInstallAdLoaded;
		public event Action<NativeContentAd> OnContentAdLoaded;
		public AdLoader(string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd() => AdService.Load("native", adUnitId, filled =>
		{
			if (!filled) return;
			OnAppInstallAdLoaded?.Invoke(new NativeAppInstallAd(adUnitId));
			OnContentAdLoaded?.Invoke(new NativeContentAd(adUnitId));
		});
	}

	public class NativeAd
	{
		protected readonly string adUnitId;
		protected NativeAd(string adUnitId) { this.adUnitId = adUnitId; }
		protected Texture2D Picture(string what) => new Texture2D { name = what + " of " + adUnitId };
		public Texture2D GetAdChoicesLogoTexture() => Picture("AdChoices logo");
		public List<Texture2D> GetImageTextures() => new List<Texture2D> { Picture("image") };
		public string GetHeadlineText() => "Headline of " + adUnitId;
		public string GetBodyText() => "Body of " + adUnitId;
		public string GetCallToActionText() => "Open";
	}

	public class NativeAppInstallAd : NativeAd
	{
		public NativeAppInstallAd(string adUnitId) : base(adUnitId) { }
		public Texture2D GetIconTexture() => Picture("icon");
		public string GetPrice() => "Free";
		public string GetStore() => "Store of " + adUnitId;
	}

	public class NativeContentAd : NativeAd
	{
		public NativeContentAd(string adUnitId) : base(adUnitId) { }
		public string GetAdvertiserText() => "Advertiser of " + adUnitId;
		public Texture2D GetLogoTexture() => Picture("logo");
	}
}
