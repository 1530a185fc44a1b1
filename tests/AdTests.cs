using System;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using Xunit;

public class AdTests : GameTest
{
	/// <summary>
	/// A property, so it reads the static Instance on every use and follows whichever SDK the
	/// latest scene load left behind.
	/// </summary>
	static ZalrefenSdk Sdk => ZalrefenSdk.Instance;

	/// <summary>
	/// Counts only whole-line matches, so a test can tell one request from two; a longer line that
	/// merely contains the text is not counted.
	/// </summary>
	static int Logged(string line) => Host.log.Count(l => l == line);

	// The SDK starts in the splash; ad services answer on the next frame.
	static void StartSdk()
	{
		Host.Load(0);
		Host.Frame();
	}

	// The splash scene as another build of the game has it: an object of its own first, other inspector values.
	static void StartSplash(string name, Action<ZalrefenSdk> inspector, Action before = null)
	{
		// The builder first runs the optional before action, so any object it makes exists ahead
		// of the splash's own objects. It then builds the splash and passes its ZalrefenSdk to
		// inspector, so the fields are changed before "load name" runs.
		Host.Scene(name, () => { before?.Invoke(); Scenes.SplashScene(); inspector(UnityEngine.Object.FindObjectOfType<ZalrefenSdk>()); });
		Run("load " + name);
	}

	class SdkReader : MonoBehaviour
	{
		public string rateUs;
		/// <summary>
		/// Reads the address when this component wakes; its object is made by the before action,
		/// ahead of every splash object.
		/// </summary>
		void Awake() => rateUs = ZalrefenSdk.Instance.RateUsURL();
	}

	[Fact]
	public void Start_RequestsBannerBySizeAndEachNetworkOnce()
	{
		StartSdk();
		Assert.Equal(1, Logged("Ad request: banner SmartBanner at Bottom 'banner-unit'"));
		Assert.Equal(1, Logged("Ad request: InterstitialAd 'interstitial-unit'"));
		// The second interstitial request carries an empty unit id and must still be made exactly
		// once.
		Assert.Equal(1, Logged("Ad request: InterstitialAd ''"));
		Assert.Equal(1, Logged("Ad request: RewardBasedVideoAd 'rewarded-unit'"));
		Assert.Equal(1, Logged("Unity Ads initialized: 'unity-game'"));
		Assert.Equal(AdSize.SmartBanner, Sdk.adMob.bannerView.size);
		Assert.Equal("https://play.google.com/store/apps/details?id=" + Scenes.Identifier, Sdk.RateUsURL());
	}

	[Fact]
	public void Start_ReadBeforeTheSdksAwakeStillKnowsTheApp()
	{
		StartSplash("SplashReader", sdk => { }, () => new GameObject("Reader").AddComponent<SdkReader>());
		Assert.Equal("https://play.google.com/store/apps/details?id=" + Scenes.Identifier, Get<SdkReader>("Reader").rateUs);
	}

	[Fact]
	public void Start_OnIOSTakesTheAppleIdsAndAddresses()
	{
		// Set before the splash loads so the SDK sees iOS during startup; GameTest's constructor
		// puts Android back for the next test.
		Application.platform = RuntimePlatform.IPhonePlayer;
		StartSplash("SplashIOS", sdk => { sdk.aSRateUsURL = "https://apps.apple.com/app/id1"; sdk.aSAdmobBannerID = "ios-banner-unit"; });
		Assert.Equal("https://apps.apple.com/app/id1", Sdk.RateUsURL());
		Assert.Equal(1, Logged("Ad request: banner SmartBanner at Bottom 'ios-banner-unit'"));
	}

	[Fact]
	public void ShowSequence_PlaysNetworksInTurnAndWraps()
	{
		StartSdk();
		Run("send ZalrefenSdk ShowSequence 0", "send ZalrefenSdk ShowSequence 0", "send ZalrefenSdk ShowSequence 0");
		Assert.Equal(1, Logged("Ad shown: InterstitialAd 'interstitial-unit'"));
		Assert.Equal(1, Logged("Unity Ads plays: video"));
		Assert.Equal(1, Logged("Ad shown: RewardBasedVideoAd 'rewarded-unit'"));
		// Three shows bring Count back to 0, so the position wrapped round the three networks.
		Assert.Equal(0, Sdk.adSequences[0].Count);
		Run("send ZalrefenSdk ShowSequence 9");
		// An index with no matching sequence must leave sequence 0's position unchanged.
		Assert.Equal(0, Sdk.adSequences[0].Count);
	}

	[Fact]
	public void ShowSequence_SkipsTheFirstCallOnlyWhenAsked()
	{
		StartSdk();
		Sdk.ShowSequence(3);
		Assert.Equal(0, Sdk.adSequences[3].Count);
		Assert.Equal(0, Logged("Unity Ads plays: rewardedVideo"));
		// The first call shows nothing and leaves Count at 0; only the second plays rewardedVideo
		// and moves Count to 1.
		Sdk.ShowSequence(3);
		Assert.Equal(1, Sdk.adSequences[3].Count);
		Assert.Equal(1, Logged("Unity Ads plays: rewardedVideo"));
	}

	[Fact]
	public void ShowSequence_FailsOverThenToTheSecondFailover()
	{
		StartSdk();
		Sdk.ShowSequence(1);
		Assert.Contains("Failed: ADMOBHOUSEINTERSTITIAL", Host.log);
		Assert.Equal(1, Logged("Ad shown: InterstitialAd 'interstitial-unit'"));
		Assert.Equal(0, Logged("Unity Ads plays: video"));
		// On the second call the interstitial count stays at 1, so the first failover is not shown
		// again and Unity's video, the second failover, plays instead.
		Sdk.ShowSequence(1);
		Assert.Equal(1, Logged("Ad shown: InterstitialAd 'interstitial-unit'"));
		Assert.Equal(1, Logged("Unity Ads plays: video"));
		// A failover that is the failed network itself is not tried, nor the second one after it.
		Sdk.adSequences[1].failOver = AdNetwork.ADMOBHOUSEINTERSTITIAL;
		Sdk.ShowSequence(1);
		Assert.Equal(1, Logged("Unity Ads plays: video"));
	}

	[Fact]
	public void InterstitialState_FollowsTheAdEventsAndGameManagerReadsIt()
	{
		StartSdk();
		Run("load GamePlay");
		var game = Get<GameManager>("GameManager");
		Sdk.adMob.RequestInterstitial("interstitial-unit");
		// The request is answered on the next frame, as at startup.
		Host.Frame();
		Assert.Equal(InterstitalState.Loaded, Sdk.DoneWithAds);
		Assert.False(game.AdFailed());
		Assert.True(Sdk.adMob.ShowInterstitial());
		Assert.Equal(InterstitalState.Shown, Sdk.DoneWithAds);
		// A second show returns false while the first interstitial is still open.
		Assert.False(Sdk.adMob.ShowInterstitial());
		// The close event arrives on the following frame.
		Host.Frame();
		Assert.Equal(InterstitalState.Closed, Sdk.DoneWithAds);
		Sdk.adMob.RequestInterstitial("");
		Host.Frame();
		// An empty unit id makes the request fail with NotLoaded rather than RequestFailed, and
		// AdFailed must treat both states as failure.
		Assert.Equal(InterstitalState.NotLoaded, Sdk.DoneWithAds);
		Assert.True(game.AdFailed());
		Sdk.DoneWithAds = InterstitalState.RequestFailed;
		Assert.True(game.AdFailed());
	}

	[Fact]
	public void BannerAndVideos_ShowOrReportFailure()
	{
		StartSdk();
		Run("send ZalrefenSdk HideBanner");
		Assert.False(Sdk.adMob.bannerView.visible);
		Run("send ZalrefenSdk ShowBanner");
		Assert.True(Sdk.adMob.bannerView.visible);
		Assert.True(Sdk.ShowAdmobRewardedVideo());
		Assert.False(Sdk.ShowAdmobRewardedVideo());
		// The rewarded video is ready again only on the frame after it was shown.
		Host.Frame();
		Assert.True(Sdk.ShowAdmobRewardedVideo());
		Assert.True(Sdk.ShowUnityAd());
		Assert.True(Sdk.isUnityRewardedAvailable());
		Assert.True(Sdk.ShowUnityRewardedAd());
		Assert.Contains("The ad was successfully shown.", Host.log);
	}

	[Fact]
	public void ShowBanner_RequestsTheBannerThatStartDidNot()
	{
		StartSplash("SplashNoBanner", sdk => sdk.admobBanner = false);
		Assert.Null(Sdk.adMob.bannerView);
		// With no banner made at start, ShowBanner must request the banner itself before showing
		// it.
		Run("send ZalrefenSdk ShowBanner");
		Assert.True(Sdk.adMob.bannerView.visible);
	}

	[Fact]
	public void NativeAds_AreCopiedIntoStorage()
	{
		Host.Load(0);
		// Checked before any frame runs, since native ads arrive only on the first frame.
		Assert.False(Sdk.NativeAppInstallAdReady);
		Host.Frame();
		Assert.True(Sdk.NativeAppInstallAdReady);
		Assert.True(Sdk.NativeContentAdReady);
		Assert.Equal("Headline of native-unit", Sdk.appInstallAdStorage.AppInstallHeadLineText);
		Assert.Equal("Store of native-unit", Sdk.appInstallAdStorage.AppInstallStore);
		Assert.Single(Sdk.appInstallAdStorage.AllTextures);
		Assert.Equal("Advertiser of native-unit", Sdk.contentAdStorage.AdvertiserText);
		Assert.NotNull(Sdk.contentAdStorage.LogoTexture);
		// Once the ads are copied into storage, both loaded flags on the AdMob side read false.
		Assert.False(Sdk.adMob.appInstallAdLoaded || Sdk.adMob.contentAdLoaded);
	}

	[Fact]
	public void Analytics_LogsScreenGenderAndBirthYear()
	{
		StartSdk();
		Run("send ZalrefenSdk LogScreen MainMenu");
		Sdk.SetGenderAge(Gender.Female, 30);
		Assert.Contains("Analytics event: MainMenu", Host.log);
		Assert.Contains("Analytics gender: Female", Host.log);
		// The expected year is built from DateTime.Today the same way, so the check holds in any
		// year.
		Assert.Contains("Analytics birth year: " + (DateTime.Today.Year - 30), Host.log);
	}

	[Fact]
	public void AutoType_ShowsOneMoreLetterEachPause()
	{
		Run("load Sample");
		var text = Get<Text>("text");
		text.gameObject.AddComponent<ZalrefenAutoType>().typeText(text, "Dig");
		Assert.Equal("D", text.text);
		// The pause between letters is over 0.2 and at most 0.24 seconds: after 0.2 seconds only
		// "D" shows, and after 0.24 in all "Di" shows.
		Host.Run(0.2f);
		Assert.Equal("D", text.text);
		Host.Run(0.04f);
		Assert.Equal("Di", text.text);
		// Another 0.5 seconds covers the last letter, and the text stays at the full word.
		Host.Run(0.5f);
		Assert.Equal("Dig", text.text);
	}
}
