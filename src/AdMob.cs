/*
 * Holds one banner, a regular and a house interstitial, one rewarded video and the latest native
 * ads. Each Request call replaces the matching object and starts a load, so the matching Show or
 * Hide only works after it. Both interstitials come from LoadInterstitial and raise the same four
 * events, so a listener cannot tell which of the two loaded, failed, opened or closed. Native ads
 * land in public fields whose flags are set by the loader's callbacks.
 */
using System;
using GoogleMobileAds.Api;

// The SDK's helper over Google Mobile Ads: banner, interstitials, rewarded video and native ads.
public class AdMob
{
	public event Action InterstitialLoaded, InterstitialFailed, InterstitialShown, InterstitialClosed;

	public BannerView bannerView;
	public RewardBasedVideoAd rewardBasedVideo = new RewardBasedVideoAd();
	public NativeAppInstallAd appInstallAd;
	public NativeContentAd contentAd;
	public bool appInstallAdLoaded, contentAdLoaded;

	InterstitialAd interstitial, houseInterstitial;

	public void RequestBanner(string adUnitId, AdSize size, AdPosition position)
	{
		bannerView = new BannerView(adUnitId, size, position);
		bannerView.LoadAd();
	}

	/// <summary>
	/// Needs RequestBanner first, since bannerView starts null; the same holds for HideAdmobBanner.
	/// </summary>
	public void ShowAdmobBanner()
	{
		bannerView.Show();
	}

	public void HideAdmobBanner()
	{
		bannerView.Hide();
	}

	public void RequestInterstitial(string adUnitId)
	{
		interstitial = LoadInterstitial(adUnitId);
	}

	public void RequestHouseInterstitial(string adUnitId)
	{
		houseInterstitial = LoadInterstitial(adUnitId);
	}

	// Both interstitials report through the same events.
	InterstitialAd LoadInterstitial(string adUnitId)
	{
		var ad = new InterstitialAd(adUnitId);
		ad.OnAdLoaded += () => InterstitialLoaded?.Invoke();
		ad.OnAdFailedToLoad += () => InterstitialFailed?.Invoke();
		ad.OnAdOpening += () => InterstitialShown?.Invoke();
		ad.OnAdClosed += () => InterstitialClosed?.Invoke();
		ad.LoadAd();
		return ad;
	}

	public bool ShowInterstitial()
	{
		return Show(interstitial);
	}

	public bool ShowHouseInterstitial()
	{
		return Show(houseInterstitial);
	}

	/// <summary>
	/// False when that interstitial was never requested or its load has not yet succeeded; true
	/// only once Show has been called on a loaded ad.
	/// </summary>
	static bool Show(InterstitialAd ad)
	{
		if (ad == null || !ad.IsLoaded())
		{
			return false;
		}
		ad.Show();
		return true;
	}

	public void RequestRewardBasedVideo(string adUnitId)
	{
		rewardBasedVideo.LoadAd(adUnitId);
	}

	public void RequestNativeAdvanced(string adUnitId)
	{
		var loader = new AdLoader(adUnitId);
		// The flags stay true once set, and a later request that fills replaces the stored ad.
		loader.OnAppInstallAdLoaded += ad => { appInstallAd = ad; appInstallAdLoaded = true; };
		loader.OnContentAdLoaded += ad => { contentAd = ad; contentAdLoaded = true; };
		loader.LoadAd();
	}
}
