/*
 * Runs as one persistent object that, on first use, picks the ad unit IDs and store URLs for the
 * current platform and store, creates a cross-promo child, and requests each ad type named by the
 * banner flag or the ad sequences. ShowSequence then steps through one sequence's networks with
 * showAdNetwork, and when that reports nothing shown, ShowFailover tries the sequence's two
 * backups. AdMob interstitial events update DoneWithAds. Update polls the AdMob helper's native-ad
 * flags and copies loaded assets into the storage fields. Small helpers wrap Unity Analytics and
 * return the chosen URLs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class ZalrefenSdk : MonoBehaviour {

	[Space(30)]
	[Header ("ZalrefenSDK Version 2.8.3 ")]
	[Header ("Uninstall SDK,   xml Ads Settings,    Zalrefen Interstitial,    Googel Mobile Ads 16-Feb-18,    Unity Ads v2.0 (17-Mar-18),    ")]
	public  AdSequence[] adSequences;

	//main banner

	public bool admobBanner;
	public AdPosition admobBannerPosition;
	/// <summary>
	/// Mapped to an AdSize in initializeAdmobBanner.
	/// </summary>
	public BannerSize admobBannerSize = BannerSize.SmartBanner;

	// we will wait to be sure that our ad is initialized

	bool initialized = false;

	// application identifier: usually you should write your real application bundle identifier, exactly as it's written in Android's manifest

	[Tooltip ("The application identifier. Example value: com.company.app.")]

	string bundleIdentifier;

	// android store: Google Play by default

	[Tooltip ("Android Store")]
	private AndroidStore androidStore;

	[Header ("Google Play")]
	[Tooltip ("Google Play: More Fun URL")]
	public string gpMoreFunURL;

	/// <summary>
	/// initialize appends the bundle identifier to this prefix.
	/// </summary>
	[Tooltip ("Google Play: Rate Us URL")]
	private string gpRateUsURL = "https://play.google.com/store/apps/details?id=";

	[Tooltip ("Google Play: Admob Banner ID")]
	public string gpAdmobBannerID;

	[Tooltip ("Google Play: Admob Interstitial ID")]
	public string gpAdmobInterstitialID;

	[Tooltip ("Google Play: Admob House Interstitial ID")]
	public string gpAdmobHouseInterstitialID;

	[Tooltip ("Google Play: Admob House Interstitial ID")]
	public string gpAdmobRewardedID;

	[Tooltip ("Google Play: Unity Ads ID")]
	public string gpUnityAdsID;

	[Tooltip ("Google Play: NativeAdvnced ID")]
	public string gpNativeAdvancedID;

	// application URL in Amazon: generated automatically from application identifier

	[Header ("Amazon Store")]
	[HideInInspector]
	public string amAdmobBannerID;

	[Tooltip ("Amazon Store: Admob Interstitial ID")]
	[HideInInspector]
	public string amAdmobInterstitialID;

	[HideInInspector]
	public string amAdmobHouseInterstitialID;

	[HideInInspector]
	public string amAdmobRewardedID;

	private string amRateUsURL = "http://www.amazon.com/gp/mas/dl/android?p=";

	// application URL in Apple Store: No default URL

	[Header ("Apple Store")]
	public string aSMoreFunURL;

	[Tooltip ("Apple Store: Rate Us URL")]
	public string aSRateUsURL;

	[Tooltip ("Apple IOS: Admob Banner ID")]
	public string aSAdmobBannerID;

	[Tooltip ("Apple IOS: Admob Interstitial ID")]
	public string aSAdmobInterstitialID;

	[Tooltip ("Apple IOS: Admob House Interstitial ID")]
	public string aSAdmobHouseInterstitialID;

	[Tooltip ("Apple IOS: Admob House Interstitial ID")]
	public string aSAdmobRewardedID;

	[Tooltip ("Apple IOS: Unity Ads ID")]
	public string aSUnityAdsID;

	[Tooltip ("Apple IOS: NativeAdvnced ID")]
	public string aSNativeAdvancedID;

	/// <summary>
	/// Holds the last AdMob interstitial event seen by the handlers added in OnEnable.
	/// </summary>
	[HideInInspector]
	public InterstitalState DoneWithAds;

	// application identifiers for AdMob and Unity Ads

	private string moreFunURL, rateUsURL, admobBannerID, admobInterstitialID, admobHouseInterstitialID, admobRewardedID, unityAdsID;

	// indicators for already initialized ad sources

	bool initAdmobBanner = false, initAdmobInterstitial = false, initAdmobHouseInterstitial = false, initAdmobRewarded = false;

	public Dictionary<string, string> revmobIds = null;


	/// <summary>
	/// Set to "amazon" or "google" in initialize; the iOS branch leaves it unset.
	/// </summary>
	string store;

	// singleton ( to prevent duplicates)

	private static ZalrefenSdk _instance;

	// reference to the helper object instance with app's ID being referred there.

	public AdMob adMob = new AdMob ();

	/// <summary>
	/// Hooks the AdMob helper's interstitial events so DoneWithAds follows load, show, failure and
	/// close. The handlers are anonymous and nothing here unsubscribes them, so each enable of the
	/// component adds another set.
	/// </summary>
	public void OnEnable(){
		adMob.InterstitialShown += delegate() {
			DoneWithAds = InterstitalState.Shown;
			Debug.Log("Interstial is showing sdk");
		};

		adMob.InterstitialFailed += delegate() {
			DoneWithAds = InterstitalState.NotLoaded;
			Debug.Log("Interstial is is Unknown Condition");
		};

		adMob.InterstitialLoaded += delegate() {
			DoneWithAds = InterstitalState.Loaded;
			Debug.Log("Sdk Interstitial Loaded");
		};
		adMob.InterstitialClosed += delegate() {
			DoneWithAds = InterstitalState.Closed;
			Debug.Log("Interstial is closed sdk");
		};
	}

	public void Start(){
	}

	/// <summary>
	/// The first instance claims the singleton, sets itself up and survives scene loads. Any later
	/// copy, such as one in a reloaded scene, destroys its whole GameObject.
	/// </summary>
	void Awake(){
		if (_instance == null){
			_instance = this;
			initialize ();
			DontDestroyOnLoad(this);
		}else if (this != _instance){
			Destroy(gameObject);
		}

	}

	/// <summary>
	/// Searches the scene when used before Awake has run, and calls initialize on every access.
	/// After one full run initialize returns at once, so repeated access costs only the flag check.
	/// </summary>
	public static ZalrefenSdk Instance{
		get{
			if (_instance == null){
				_instance = FindObjectOfType<ZalrefenSdk>();
				if (_instance && _instance.gameObject) {
					DontDestroyOnLoad (_instance.gameObject);
				}
			}
			if (_instance) {
				_instance.initialize ();
			}
			return _instance;
		}
	}

	//Zalrefen Statistics 

	public void LogScreen(string title){
		// The title becomes the custom event name and is sent with no parameters.
		Analytics.CustomEvent(title);
	}

	public void SetGenderAge(Gender gender, int age){
		Analytics.SetUserGender(gender);
		// The birth year is estimated as the current year minus age. With current year Y and age
		// 25 the reported year is Y − 25, whether or not the birthday has passed.
		Analytics.SetUserBirthYear(DateTime.Today.Year - age);
		Debug.Log("Gender set : " + gender + " Birth year: " + (DateTime.Today.Year - age));
	}

	/// <summary>
	/// Both URL getters return values chosen in initialize, so they are null until it has run.
	/// </summary>
	public string MoreFunURL(){
		return moreFunURL;
	}

	public string RateUsURL(){
		return rateUsURL;
	}

	// sets up app's store and ID parameters, triggers banner and first cross promo

	public GameObject ZalrefenCrossPromo;

	private CrossPromo crossPromo;

	/// <summary>
	/// bundleIdentifier is read first because the Amazon and Google branches build the rate URL
	/// from it. The Amazon store check comes before the platform check, so that store setting wins
	/// even on iPhone.
	/// </summary>
	private void initialize(){
		if (!initialized) {
			bundleIdentifier = Application.identifier;
			// On Amazon both URLs derive from the bundle id: com.a.b gives a rate URL ending
			// p=com.a.b, and the more-fun URL adds &showAll=1 to it. unityAdsID is set only in the
			// other branches.
			if (androidStore == AndroidStore.Amazon){

				store = "amazon";
				rateUsURL = amRateUsURL + bundleIdentifier;
				moreFunURL = rateUsURL + "&showAll=1";
				admobBannerID = amAdmobBannerID;
				admobInterstitialID = amAdmobInterstitialID;
				admobHouseInterstitialID = amAdmobHouseInterstitialID;
				admobRewardedID = amAdmobRewardedID;

			} else if (Application.platform == RuntimePlatform.IPhonePlayer) {

				// The iOS branch requests native ads with the Apple ID here, before its other IDs
				// are assigned.
				adMob.RequestNativeAdvanced (aSNativeAdvancedID);
				moreFunURL = aSMoreFunURL;
				rateUsURL = aSRateUsURL;
				admobBannerID = aSAdmobBannerID;
				admobInterstitialID = aSAdmobInterstitialID;
				admobHouseInterstitialID = aSAdmobHouseInterstitialID;
				admobRewardedID = aSAdmobRewardedID;
				unityAdsID = aSUnityAdsID;

			} else {

				// On Google Play native ads are requested here. The call reads gpNativeAdvancedID
				// directly, so it does not depend on the assignments below.
				RequestNativeAdvanced();

				store = "google";
				moreFunURL = gpMoreFunURL;
				rateUsURL = gpRateUsURL + bundleIdentifier;
				admobBannerID = gpAdmobBannerID;
				admobInterstitialID = gpAdmobInterstitialID;
				admobHouseInterstitialID = gpAdmobHouseInterstitialID;
				admobRewardedID = gpAdmobRewardedID;
				unityAdsID = gpUnityAdsID;
			}

			// ZalrefenCrossPromo
			GameObject crossPromoInit = Instantiate (ZalrefenCrossPromo, Vector3.zero, Quaternion.identity);
			// Parenting the clone under this object ties it to this object's lifetime.
			// ZalrefenCrossPromo must be assigned: a null prefab makes Instantiate throw before
			// initialized is set, and the next Instance access then runs initialize again.
			crossPromoInit.transform.SetParent(transform);
			crossPromo = crossPromoInit.GetComponentInChildren<CrossPromo>();

			// initialize Admob Banner if true
			if (admobBanner){
				initializeAdmobBanner ();
			}

			// A network named in several sequences or as a failover is requested only once,
			// because each AdMob initializer checks its own flag and Unity Ads checks
			// isInitialized. initialized is set last, so an exception anywhere above leaves it
			// false.
			foreach (AdSequence adSequence in adSequences) {
				foreach (AdNetwork adNetwork in adSequence.adSequence) {
					initAdNetwork (adNetwork);
				}
				initAdNetwork (adSequence.failOver);
				initAdNetwork (adSequence.failOver2);
			}
			initialized = true;
		}
	}

	/// <summary>
	/// Networks without a case here, such as SABLOINTERSTITIAL, get no setup. Both Unity video
	/// kinds share one Unity Ads initialization.
	/// </summary>
	void initAdNetwork(AdNetwork adNetwork) {
		switch (adNetwork) {
		case AdNetwork.ADMOBINTERSTITIAL:
			initializeAdmobInterstitial ();
			break;
		case AdNetwork.ADMOBHOUSEINTERSTITIAL:
			initializeAdmobHouseInterstitial ();
			break;
		case AdNetwork.ADMOBREWARDEDVIDEO:
			initializeAdmobRewardedVideo ();
			break;
		case AdNetwork.UnityVideo:
			initializeUnityAds ();
			break;
		case AdNetwork.UnityRewardedVideo:
			initializeUnityAds ();
			break;
		}
	}

	public void ShowSequence(int sequenceId) {
		// An id past the last sequence is ignored.
		if (adSequences.Length - 1 >= sequenceId) {
			AdSequence adSequence = adSequences [sequenceId];

			// The network is taken at the cursor before the cursor moves.
			AdNetwork adNetwork = adSequence.adSequence [adSequence.Count];
			// When skipFirst and IsFirst are both true, nothing is shown and Count stays where it
			// is.
			if (!adSequence.skipFirst || !adSequence.IsFirst) {
				// With three networks and Count 2, the network at index 2 is shown and Count wraps
				// to 0, so the next call starts over at index 0.
				adSequence.Count = (adSequence.Count + 1) % adSequence.adSequence.Length;
				Debug.Log (adSequence.Count);

				Debug.Log (adNetwork);

				// A false result passes the same network and the sequence's two backups to
				// ShowFailover.
				if (!showAdNetwork (adNetwork)) {
					ShowFailover (adNetwork, adSequence.failOver, adSequence.failOver2);
				}
			}
		}
	}

	/// <summary>
	/// isShown starts true, so a network with no case here counts as shown and never triggers
	/// failover. The same holds for SABLOINTERSTITIAL, whose helper returns true unconditionally.
	/// </summary>
	public bool showAdNetwork(AdNetwork currNetwork) {
		bool isShown = true;
		switch (currNetwork) {
		case AdNetwork.ADMOBINTERSTITIAL:
			isShown = ShowAdmobInterstitial ();
			break;
		case AdNetwork.ADMOBHOUSEINTERSTITIAL:
			isShown = ShowAdmobHouseInterstitial ();
			break;
		case AdNetwork.SABLOINTERSTITIAL:
			isShown = showZalrefenInterstitial();
			break;
		case AdNetwork.ADMOBREWARDEDVIDEO:
			isShown = ShowAdmobRewardedVideo ();
			break;
		case AdNetwork.UnityVideo:
			isShown = ShowUnityAd ();
			break;
		case AdNetwork.UnityRewardedVideo:
			isShown = ShowUnityRewardedAd ();
			break;
		}

		return isShown;
	}

	// function to initialize admob banner with set parameters.
	public void initializeAdmobBanner(){
		// The flag is set even when admobBannerSize matches no case, so later calls make no
		// request. ShowBanner relies on this guard when it calls this method on every show.
		if (!initAdmobBanner) {
			switch (admobBannerSize) {
			case BannerSize.Banner:
				adMob.RequestBanner (admobBannerID, AdSize.Banner, admobBannerPosition);
				break;
			case BannerSize.MediumRectangle:
				adMob.RequestBanner (admobBannerID, AdSize.MediumRectangle , admobBannerPosition);
				break;
			case BannerSize.IABBanner:
				adMob.RequestBanner (admobBannerID, AdSize.IABBanner, admobBannerPosition);
				break;
			case BannerSize.Leaderboard:
				adMob.RequestBanner (admobBannerID , AdSize.Leaderboard, admobBannerPosition);
				break;
			case BannerSize.SmartBanner:
				adMob.RequestBanner (admobBannerID, AdSize.SmartBanner , admobBannerPosition);
				break;
			}
			initAdmobBanner = true;
		}
	}

	// Showing Cross Promo from zalrefen's Server

	private bool showZalrefenInterstitial(){
		crossPromo.showZalrefenAds();
		return true;
	}


	// intialize admob interstitial

	private void initializeAdmobInterstitial(){
		// Each initializer makes the first request only. Later interstitial requests come from the
		// delayed reload methods.
		if(!initAdmobInterstitial){
			adMob.RequestInterstitial (admobInterstitialID);
			initAdmobInterstitial = true;
		}
	}

	// intialize admob house interstitial

	private void initializeAdmobHouseInterstitial(){
		if (!initAdmobHouseInterstitial) {
			adMob.RequestHouseInterstitial (admobHouseInterstitialID);
			initAdmobHouseInterstitial = true;
		}
	}

	// initialize admob video

	private void initializeAdmobRewardedVideo(){
		if (!initAdmobRewarded) {
			adMob.RequestRewardBasedVideo (admobRewardedID);
			initAdmobRewarded = true;
		}
	}

	private void initializeUnityAds(){
		if (UnityEngine.Advertisements.Advertisement.isSupported && !UnityEngine.Advertisements.Advertisement.isInitialized)
		{
			UnityEngine.Advertisements.Advertisement.Initialize (unityAdsID);
		}
	}

	// display admob interstitial

	bool ShowAdmobInterstitial(){
		// A reload is scheduled 5 s later whether or not the show succeeded, so a failed show also
		// leads to a fresh request. Invoke finds the method by name, so renaming
		// DelayedAdmobInterstitialReload means changing the string too.
		bool IntResult = adMob.ShowInterstitial ();
		// reaload after X time spent
		Invoke ("DelayedAdmobInterstitialReload", 5f);
		return IntResult;
	}

	void DelayedAdmobInterstitialReload(){
		adMob.RequestInterstitial (admobInterstitialID);
	}


	// display admob house interstitial

	bool ShowAdmobHouseInterstitial(){
		// Same pattern as the regular interstitial: the house ad is reloaded 5 s after any show
		// attempt.
		bool success = adMob.ShowHouseInterstitial ();
		// reaload after X time spent
		Invoke ("DelayedAdmobHouseInterstitialReload", 5f);
		return success;
	}

	void DelayedAdmobHouseInterstitialReload(){
		adMob.RequestHouseInterstitial (admobHouseInterstitialID);
	}

	// display admob video

	public bool ShowAdmobRewardedVideo(){
		// Returns false only when no video is loaded. A new request is made right after either
		// outcome, including just after Show.
		bool videoIsShown = true;
		if (adMob.rewardBasedVideo.IsLoaded ()) {
			adMob.rewardBasedVideo.Show ();
		} else {
			videoIsShown = false;
		}
		adMob.RequestRewardBasedVideo (admobRewardedID);
		return videoIsShown;
	}

	// hide admob banner

	public void HideBanner(){
		// Hiding is skipped while no banner view exists, for example before any banner request.
		if (adMob != null && adMob.bannerView != null) {
			adMob.HideAdmobBanner ();
		}
	}

	// show admob banner

	public void ShowBanner(){
		if (adMob != null) {
			// This requests the banner on the first show only; afterwards it just returns.
			initializeAdmobBanner();
			adMob.ShowAdmobBanner ();
		}
	}
		
	// display unity ad

	public bool ShowUnityAd(){
		bool adGotShown = true;
		// Uses the placement id "video". When that placement is not ready, the method returns
		// false, which sends ShowSequence to ShowFailover.
		if(UnityEngine.Advertisements.Advertisement.IsReady("video"))
		{
			UnityEngine.Advertisements.Advertisement.Show("video");
		} else {
			adGotShown = false;
		}
		Debug.Log("Unity ID: " + unityAdsID);
		return adGotShown;
	}

	/// <summary>
	/// Checks the same "rewardedVideo" placement that ShowUnityRewardedAd shows.
	/// </summary>
	public bool isUnityRewardedAvailable(){
		return UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo");
	}

	public bool ShowUnityRewardedAd(){
		bool adGotShown = true;
		if(UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo"))
		{
			// The result callback only logs the outcome, and nothing in this class grants a
			// reward.
			var options = new UnityEngine.Advertisements.ShowOptions { resultCallback = HandleShowResult };
			UnityEngine.Advertisements.Advertisement.Show("rewardedVideo", options);
		} else {
			adGotShown = false;
		}
		Debug.Log("Unity ID: " + unityAdsID);
		return adGotShown;
	}

	void HandleShowResult (UnityEngine.Advertisements.ShowResult result)
	{
		switch (result)
		{
		case UnityEngine.Advertisements.ShowResult.Finished:
			Debug.Log("The ad was successfully shown.");
			break;
		case UnityEngine.Advertisements.ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case UnityEngine.Advertisements.ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}
	}

	// sequence failover if the current ad not available for display

	void ShowFailover (AdNetwork current, AdNetwork failOver, AdNetwork failOver2) {
		Debug.Log ("Failed: " + current);
		// failOver is skipped when it equals the network that just failed. failOver2 is tried only
		// if failOver returned false and differs from failOver2. For example, if current
		// ADMOBINTERSTITIAL fails and failOver UnityVideo is not ready, failOver2
		// ADMOBHOUSEINTERSTITIAL is shown. failOver2 is not compared with current, and its result
		// is not logged.
		if (current != failOver) {
			bool Result = showAdNetwork(failOver);
			Debug.Log("fail over result " + Result);
			if (failOver != failOver2 && !Result) {
				showAdNetwork (failOver2);
				}
		}
	}
		
	// Native Advanced getting data from the AdMobs and processing
	// you can call it AppInstall, ContentAd and CustomAd

	public void RequestNativeAdvanced(){
		// Always uses the Google Play native ID, even when called on iOS.
		adMob.RequestNativeAdvanced (gpNativeAdvancedID);
	}

	public void RequestNativeAdvancedDelayed(){
		// Invoke finds RequestNativeAdvanced by name after 2 s, so the string must match the
		// method name.
		Invoke ("RequestNativeAdvanced", 2f);
	}

	/// <summary>
	/// Polls flags the AdMob helper raises when a native ad loads and copies the assets during
	/// Update. Each flag is cleared so one load is copied once. The app-install flag is cleared
	/// before copying and the content flag after, so if GetContentAdData throws, its flag stays set
	/// and the copy is tried again next frame.
	/// </summary>
	public void Update(){
		if (adMob.appInstallAdLoaded) {
			adMob.appInstallAdLoaded = false;
			GetAppInstallData ();
		}
		if (adMob.contentAdLoaded){
			GetContentAdData ();
			adMob.contentAdLoaded = false;
		}
	}

	/// <summary>
	/// Filled by GetAppInstallData; NativeAppInstallAdReady turns true once all its fields are
	/// written.
	/// </summary>
	[HideInInspector]
	public AppInstallThings appInstallAdStorage;

	[HideInInspector]
	public ContentAdThings contentAdStorage;

	[HideInInspector]
	public NativeAppInstallAd nativeappinstalltemp;

	[HideInInspector]
	public NativeContentAd nativecontentadtemp;

	/// <summary>
	/// Set true after a copy and not cleared anywhere in this class. It means at least one ad has
	/// been copied, not that the latest one is new.
	/// </summary>
	[HideInInspector]
	public bool NativeAppInstallAdReady = false;

	[HideInInspector]
	public bool NativeContentAdReady = false;

	/// <summary>
	/// Reads every asset from adMob.appInstallAd into appInstallAdStorage and logs timings in debug
	/// builds. The ready flag is set last, so it becomes true only after all fields are written.
	/// </summary>
	public void GetAppInstallData(){
		if (Debug.isDebugBuild) {
			Debug.Log ("Geting Data From The AppInstallAd Started:   " + Time.realtimeSinceStartup);
		}
		nativeappinstalltemp = adMob.appInstallAd;
		appInstallAdStorage.AdchoicesIcon = nativeappinstalltemp.GetAdChoicesLogoTexture ();
		appInstallAdStorage.AllTextures = nativeappinstalltemp.GetImageTextures ();
		appInstallAdStorage.AppInstallIcon = nativeappinstalltemp.GetIconTexture ();
		appInstallAdStorage.AppInstallHeadLineText = nativeappinstalltemp.GetHeadlineText ();
		appInstallAdStorage.AppInstallBodyText = nativeappinstalltemp.GetBodyText ();
		appInstallAdStorage.AppInstallCallToAction = nativeappinstalltemp.GetCallToActionText ();
		appInstallAdStorage.AppInstallPrice = nativeappinstalltemp.GetPrice ();
		appInstallAdStorage.AppInstallStore = nativeappinstalltemp.GetStore ();
		if (Debug.isDebugBuild) {
			Debug.Log ("Geting Data From The Ad Ended:   " + Time.realtimeSinceStartup);
			Debug.Log ("All Data Fetched and Loaded, Ready To Transfer. AppInstall Ad");
		}
		NativeAppInstallAdReady = true;
	}

	public void GetContentAdData(){
		// Same pattern for the content ad, reading from adMob.contentAd into contentAdStorage
		// before setting NativeContentAdReady.
		nativecontentadtemp = adMob.contentAd;
		if (Debug.isDebugBuild) {
			Debug.Log ("Geting Data From The ContentAd Started:   " + Time.realtimeSinceStartup);
		}
		contentAdStorage.AdChoicesLogo = nativecontentadtemp.GetAdChoicesLogoTexture ();
		contentAdStorage.AdvertiserText = nativecontentadtemp.GetAdvertiserText ();
		contentAdStorage.BodyText = nativecontentadtemp.GetBodyText ();
		contentAdStorage.CallToActionText = nativecontentadtemp.GetCallToActionText ();
		contentAdStorage.HeadlineText = nativecontentadtemp.GetHeadlineText ();
		contentAdStorage.ImageTextures = nativecontentadtemp.GetImageTextures ();
		contentAdStorage.LogoTexture = nativecontentadtemp.GetLogoTexture ();
		if (Debug.isDebugBuild) {
			Debug.Log ("Geting Data From The ContentAd Ended:   " + Time.realtimeSinceStartup);
			Debug.Log ("All Data Fetched and Loaded, Ready To Transfer. ContentAd");
		}
		NativeContentAdReady = true;
	}

}
