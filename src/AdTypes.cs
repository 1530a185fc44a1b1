using System.Collections.Generic;
using UnityEngine;

public enum BannerSize { Banner, MediumRectangle, IABBanner, Leaderboard, SmartBanner }

// GooglePlay comes first, so it is the default.
public enum AndroidStore { GooglePlay, Amazon }

public enum InterstitalState { NotLoaded, Loaded, Shown, Closed, RequestFailed }

// What ZalrefenSdk keeps of a native app-install ad.
public struct AppInstallThings
{
	public Texture2D AdchoicesIcon;
	public List<Texture2D> AllTextures;
	public Texture2D AppInstallIcon;
	public string AppInstallHeadLineText;
	public string AppInstallBodyText;
	public string AppInstallCallToAction;
	public string AppInstallPrice;
	public string AppInstallStore;
}

// What ZalrefenSdk keeps of a native content ad.
public struct ContentAdThings
{
	public Texture2D AdChoicesLogo;
	public string AdvertiserText;
	public string BodyText;
	public string CallToActionText;
	public string HeadlineText;
	public List<Texture2D> ImageTextures;
	public Texture2D LogoTexture;
}
