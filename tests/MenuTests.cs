using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void Splash_ShowsIndicatorThenMainMenuAfterThreeSeconds()
	{
		Host.Load(0);
		// After 2.9 seconds the splash is still current and after 3.1 it is the main menu, so the
		// switch falls between the two.
		Host.Run(2.9f);
		Assert.Contains("Activity indicator started", Host.log);
		Assert.Equal("SplashScene", Host.SceneName);
		Host.Run(0.2f);
		Assert.Equal("MainMenu", Host.SceneName);
	}

	[Fact]
	public void MainMenu_PlaysMusicAndSwitchesPanels()
	{
		Run("load MainMenu", "click btn_Play");
		Assert.True(Get<AudioSource>("Gameaudio").isPlaying);
		Assert.True(Get<AudioSource>("MainMenuUI").isPlaying);
		Assert.True(Active("panelLevel"));
		Assert.False(Active("MainMenu"));
		// Escape on the level panel goes back to the main menu, and the check at the end confirms
		// it never quits.
		Run("key Escape");
		Assert.True(Active("MainMenu"));
		Assert.False(Active("panelLevel"));
		Run("click btn_help");
		Assert.True(Active("helpScreen"));
		Run("click btn_help_Back");
		Assert.False(Active("helpScreen"));
		Assert.True(Active("MainMenu"));
		Assert.False(Host.quit);
	}

	[Fact]
	public void LevelSelection_LoadsAnUnlockedLevelAndRefusesALockedOne()
	{
		Run("load MainMenu", "click btn_Play", "click Level3");
		// A locked level only logs a line and leaves the current scene as it is.
		Assert.Contains("Level 3 is locked", Host.log);
		Assert.Equal("MainMenu", Host.SceneName);
		Preferences.Instance.LevelUnlock = 2;
		Run("click Level2");
		Assert.Equal(2, Preferences.Instance.Level);
		Assert.Equal("LoadingScene", Host.SceneName);
	}

	[Fact]
	public void Loading_FillsTheBarThenActivatesGamePlay()
	{
		Run("load LoadingScene", "wait 0.5");
		var bar = Get<Image>("LoadingBar");
		Assert.Equal(1 / 9f, bar.fillAmount, 3);
		Host.Run(7);
		// Between 0.5 and 7.5 seconds the bar rises from 1/9 to 8/9, that is 1/9 per second, while
		// the scene still waits; GamePlay is active within the next 3 seconds.
		Assert.Equal(8 / 9f, bar.fillAmount, 3);
		Assert.Equal("LoadingScene", Host.SceneName);
		Host.Run(3);
		Assert.Equal("GamePlay", Host.SceneName);
	}

	[Fact]
	public void GamePlay_StartsMusicFadeChosenLevelAndTimer()
	{
		// Set before the load so that only the Level2 object is active in the scene.
		Preferences.Instance.Level = 2;
		Run("load GamePlay", "wait 0.1");
		Assert.True(Get<AudioSource>("GamesAudio").isPlaying);
		Assert.Equal("Start", Get<Animator>("Fade").trigger);
		Assert.True(Active("Fade"));
		Assert.True(Active("Level2"));
		Assert.False(Active("Level1"));
		Assert.False(Active("Level3"));
		Run("wait 3");
		Assert.False(Active("Fade"));
		// At 3.1 seconds of play the fade is hidden and TimeText shows "3".
		Assert.Equal("3", Get<Text>("TimeText").text);
	}

	[Fact]
	public void GamePlay_PausesAndResumesByButtonAndEscape()
	{
		Run("load GamePlay", "click btn_pause");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Active("pnPause"));
		Assert.False(Active("pnGamePlay"));
		Run("click btn_resume");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Active("pnPause"));
		Assert.True(Active("pnGamePlay"));
		// Escape while playing pauses the game, the same as the pause button.
		Run("key Escape");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Active("pnPause"));
	}

	[Fact]
	public void LevelComplete_UnlocksNextLevelAndNextLoadsIt()
	{
		// GameOver sent after LevelComplete must leave the level-complete panel showing.
		Run("load GamePlay", "send GameManager LevelComplete", "send GameManager GameOver");
		Assert.True(Active("pnLevelComplete"));
		Assert.False(Active("pnGameOver"));
		Assert.Equal(2, Preferences.Instance.LevelUnlock);
		Run("click btn_Next");
		Assert.Equal(2, Preferences.Instance.Level);
		Assert.Equal("LoadingScene", Host.SceneName);
	}

	[Fact]
	public void LevelComplete_OnTheLastLevelHidesNextAndOffersReplayAndMenu()
	{
		// On the last level with every level unlocked, completing it hides Next and the unlock
		// count stays at 3.
		Preferences.Instance.Level = Preferences.Instance.LevelUnlock = 3;
		Run("load GamePlay", "send GameManager LevelComplete");
		Assert.False(Active("btn_Next"));
		Assert.Equal(3, Preferences.Instance.LevelUnlock);
		// The return to the menu is delayed, and 0.6 seconds of waiting covers it.
		Run("click btn_MainMenu", "wait 0.6");
		Assert.Equal("MainMenu", Host.SceneName);
		Run("load GamePlay", "send GameManager LevelComplete", "click btn_Replay");
		Assert.Equal("LoadingScene", Host.SceneName);
		Assert.Equal(3, Preferences.Instance.Level);
	}

	[Fact]
	public void GameOver_ShowsItsPanel()
	{
		Run("load GamePlay", "send GameManager GameOver");
		Assert.True(Active("pnGameOver"));
		Assert.False(Active("pnGamePlay"));
	}

	[Fact]
	public void Exit_QuitsThroughTheActivityOrThePanel()
	{
		// The No button hides the panel without quitting; Escape on the main menu then quits.
		Run("load MainMenu", "click Showexit_Panel", "click btn_Exit_No");
		Assert.False(Active("exit_Panel"));
		Assert.False(Host.quit);
		Run("key Escape");
		Assert.True(Host.quit);
		// Cleared by hand so each following exit path is checked on its own.
		Host.quit = false;
		Run("click btn_Exit");
		Assert.True(Host.quit);
		Host.quit = false;
		Run("click Showexit_Panel", "click btn_Exit_Yes");
		Assert.True(Host.quit);
	}

	[Fact]
	public void MoreFunAndRateUs_OpenTheSdkAddresses()
	{
		// The addresses come from the SDK, so the test goes through the splash instead of loading
		// MainMenu directly.
		StartGame();
		Run("click btn_More_Fun", "click Showrate_Us_Panel", "click btn_rate_Later");
		Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=Example+Games", Host.log);
		Assert.False(Active("rate_Us_Panel"));
		Run("click Showrate_Us_Panel", "click btn_rate_Now");
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=" + Scenes.Identifier, Host.log);
		Assert.False(Active("rate_Us_Panel"));
		// Cleared so the next OpenURL check can only match the gameplay button's call.
		Host.log.Clear();
		Run("load GamePlay", "click btn_moreFun");
		Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=Example+Games", Host.log);
	}

	[Fact]
	public void Sample_CountsClicksResetsAndReloads()
	{
		Run("load Sample", "click ButtonClick", "click ButtonClick");
		// After two clicks the text ends in 1, not 2.
		Assert.Equal(" Button Clicked 1", Get<Text>("text").text);
		Assert.True(Active("pnDone"));
		Assert.Equal("0", Get<Text>("txtRewarded").text);
		Run("click resetDone");
		Assert.False(Active("pnDone"));
		// Escape in Sample reloads the scene, which logs a line and leaves the text empty.
		Run("key Escape");
		Assert.Contains("Reloading Level", Host.log);
		Assert.Equal("", Get<Text>("text").text);
		Run("click btnLoadNextScene");
		Assert.Equal("MainMenu", Host.SceneName);
		Run("load Sample", "click btnReloadScene");
		// The reload button lands on the splash scene, not on Sample.
		Assert.Equal("SplashScene", Host.SceneName);
	}
}
