/*
 * Checks the game's cross-promotion through the GameTest harness: the interstitial panel, the
 * promo icon and the server ads flag. Each test starts the game, sends scene commands with Run,
 * and then reads scene objects and the host log. Some tests first point the WWW_SERVER environment
 * variable at a temporary feed folder or an unreachable path, so that StartGame reads its feeds
 * from there. Whether a store page opened is seen only in the log.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PromoTests : GameTest
{
	/// <summary>
	/// Each OpenURL log line starts with this prefix, so a test can compare just the game id that
	/// follows it.
	/// </summary>
	const string Store = "OpenURL: https://play.google.com/store/apps/details?id=com.example.";

	// The games' turns are static, as in the game, so each test starts them afresh.
	public PromoTests() => CrossPromo.pickGame = PromoIcon2.pickGame = ZalrefenServerAds.pickGame = 0;

	[Fact]
	public void CrossPromo_ShowsThePickedGameGoesToItAndTurnsSkippingTheOwnGame()
	{
		StartGame();
		Assert.Equal("City Racer", Get<Text>("_t8t_title").text);
		Assert.Equal(0, Get<CanvasGroup>("CrossPromo").alpha);
		// ShowSequence 2 is what brings up the interstitial; before it, the panel is loaded but
		// hidden at alpha 0.
		Run("send ZalrefenSdk ShowSequence 2");
		Assert.Equal(1, Get<CanvasGroup>("CrossPromo").alpha);
		Assert.True(Get<Canvas>("ZalrefenCrossPromo").enabled);
		Assert.Equal(69, Get<RawImage>("_promo512").texture.bytes.Length);
		// The 0.1 s wait gives the click's handler time to hide the panel before the checks run.
		Run("click goPromoGame", "wait 0.1");
		Assert.Contains(Store + "cityracer", Host.log);
		Assert.Equal(0, Get<CanvasGroup>("CrossPromo").alpha);
		Assert.False(Get<Canvas>("ZalrefenCrossPromo").enabled);
		// Opening the store also moves the turn on, so the next show offers the other title.
		Assert.Equal("Farm Tractor", Get<Text>("_t8t_title").text);
		// Closing moves the turn on as well, so it comes back round to City Racer.
		Run("send ZalrefenSdk ShowSequence 2", "click closePromoGame", "wait 0.1");
		Assert.Equal("City Racer", Get<Text>("_t8t_title").text);
	}

	[Fact]
	public void PromoIcon_ShowsOnceItsPictureLoadsAndTurnsOnTap()
	{
		StartGame();
		Assert.Equal(1, Get<CanvasGroup>("PromoIcon").alpha);
		Assert.Equal(69, Get<RawImage>("PromoIcon").texture.bytes.Length);
		// The icon stays up between taps, and each tap opens one game and then moves to the next:
		// cargotruck, cityracer, cargotruck.
		Run("click goPromoGame", "wait 0.1", "click goPromoGame", "wait 0.1", "click goPromoGame");
		Assert.Equal(new[] { "cargotruck", "cityracer", "cargotruck" },
			Host.log.Where(l => l.StartsWith(Store)).Select(l => l.Substring(Store.Length)));
	}

	[Fact]
	public void ServerAds_TakeAdsEnablingFromTheAppsEntry()
	{
		StartGame();
		Assert.Contains("Bundle Identifier matched", Host.log);
		// Once the app's own entry is found, its setting turns adsEnabling off.
		Assert.False(ZalrefenServerAds.Instance.adsEnabling);
	}

	[Fact]
	public void CrossPromo_WithNoGameForThePickShowsNothing()
	{
		var feeds = Directory.CreateTempSubdirectory().FullName;
		Directory.CreateDirectory(Path.Combine(feeds, "ads"));
		// The feed has a count entry but no game entries, so the pick finds nothing to show.
		File.WriteAllText(Path.Combine(feeds, "ads", "android_interstitial.xml"), "<games><count id=\"1\"/></games>");
		// A file URI lets the game read this folder as its server.
		Environment.SetEnvironmentVariable("WWW_SERVER", new Uri(feeds).AbsoluteUri);
		StartGame();
		Run("send ZalrefenSdk ShowSequence 2");
		Assert.Contains("no ads available", Host.log);
		Assert.Equal(0, Get<CanvasGroup>("CrossPromo").alpha);
	}

	[Fact]
	public void UnreadableFeeds_LogTheirErrorsAndShowNothing()
	{
		Environment.SetEnvironmentVariable("WWW_SERVER", "file:///nonexistent");
		StartGame();
		Run("send ZalrefenSdk ShowSequence 2");
		// Each of the three loaders logs its failure under its own prefix, and the panel and the
		// icon both stay hidden.
		Assert.Contains(Host.log, l => l.StartsWith("Zalrefen Interstitial ERROR: "));
		Assert.Contains(Host.log, l => l.StartsWith("Promo icon ERROR: "));
		Assert.Contains(Host.log, l => l.StartsWith("Zalrefen icon ERROR: "));
		Assert.Equal(0, Get<CanvasGroup>("CrossPromo").alpha);
		Assert.Equal(0, Get<CanvasGroup>("PromoIcon").alpha);
		// With no feed read, the app's entry is never matched and the flag keeps its false value.
		Assert.DoesNotContain("Bundle Identifier matched", Host.log);
		Assert.False(ZalrefenServerAds.Instance.adsEnabling);
	}
}
