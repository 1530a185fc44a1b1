// The game's scenes as the host builds them: the objects the scripts reference, with their
// inspector values. Scenes themselves are Unity's and are not part of this project.
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builders for each scene, registered by name; Host runs one while it is building, so Awake waits
/// until the whole scene exists and all references below are already set.
/// </summary>
public static class Scenes
{
	public const string Identifier = "com.example.construction";

	public static void Setup()
	{
		Application.identifier = Identifier;
		Application.platform = RuntimePlatform.Android;
		// Registration order gives the scene indexes that Host.Load and SceneIndex use:
		// SplashScene is 0, the scene Main loads first, and Sample is 4.
		Host.Scene("SplashScene", SplashScene);
		Host.Scene("MainMenu", MainMenu);
		Host.Scene("LoadingScene", LoadingScene);
		Host.Scene("GamePlay", GamePlay);
		Host.Scene("Sample", Sample);
	}

	/// <summary>
	/// Parenting comes before positioning, so x, y, z are local to the parent, or world when parent
	/// is null; an object made inactive here is not awoken until it becomes active.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true, string tag = "Untagged")
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.SetParent(parent?.transform);
		g.transform.localPosition = new Vector3(x, y, z);
		g.SetActive(active);
		return g;
	}

	static T Add<T>(string name, GameObject parent = null) where T : Component, new() => Obj(name, parent).AddComponent<T>();

	/// <summary>
	/// The click calls the named method on target with args; Program's click command finds the
	/// button by its object name and invokes onClick.
	/// </summary>
	static Button Btn(string name, GameObject parent, UnityEngine.Object target, string method, params object[] args)
	{
		var button = Add<Button>(name, parent);
		button.onClick.AddListener(target, method, args);
		return button;
	}

	// A button per method, each named after it.
	static void Buttons(GameObject parent, UnityEngine.Object target, params string[] methods)
	{
		// Because each button bears its method's name, "click btn_resume" calls btn_resume; where
		// the same name appears in several panels, as btn_Replay does, the click goes to the one
		// that is active and shown.
		foreach (var method in methods) Btn(method, parent, target, method);
	}

	/// <summary>
	/// Sets only the local z angle, clearing x and y.
	/// </summary>
	static void Turn(GameObject g, float z) => g.transform.localEulerAngles = new Vector3(0, 0, z);

	public static void SplashScene()
	{
		Add<SplashScene>("SplashScene");
		var sdk = Add<ZalrefenSdk>("ZalrefenSdk");
		sdk.admobBanner = true;
		sdk.admobBannerPosition = AdPosition.Bottom;
		sdk.gpMoreFunURL = "https://play.google.com/store/apps/developer?id=Example+Games";
		sdk.gpAdmobBannerID = "banner-unit";
		sdk.gpAdmobInterstitialID = "interstitial-unit";
		// An empty id makes the GoogleMobileAds.Api load answer fail on the next frame, so the
		// house interstitial never fills here.
		sdk.gpAdmobHouseInterstitialID = "";
		sdk.gpAdmobRewardedID = "rewarded-unit";
		sdk.gpUnityAdsID = "unity-game";
		sdk.gpNativeAdvancedID = "native-unit";
		// Four sequences, each a list of networks with two fallbacks; only the last sets
		// skipFirst.
		sdk.adSequences = new[] {
			new AdSequence { adSequence = new[] { AdNetwork.ADMOBINTERSTITIAL, AdNetwork.UnityVideo, AdNetwork.ADMOBREWARDEDVIDEO },
				failOver = AdNetwork.UnityRewardedVideo, failOver2 = AdNetwork.UnityVideo },
			new AdSequence { adSequence = new[] { AdNetwork.ADMOBHOUSEINTERSTITIAL }, failOver = AdNetwork.ADMOBINTERSTITIAL, failOver2 = AdNetwork.UnityVideo },
			new AdSequence { adSequence = new[] { AdNetwork.SABLOINTERSTITIAL }, failOver = AdNetwork.UnityVideo, failOver2 = AdNetwork.UnityVideo },
			new AdSequence { adSequence = new[] { AdNetwork.UnityRewardedVideo, AdNetwork.ADMOBINTERSTITIAL }, skipFirst = true,
				failOver = AdNetwork.UnityVideo, failOver2 = AdNetwork.ADMOBINTERSTITIAL },
		};
		// The promo canvas is built like a scene object, then Host.Prefab takes it and its
		// children out of the scene, so none of it wakes until Instantiate copies it and points
		// txtTitle, imgPromo512 and the button targets at the copies.
		var canvas = Obj("ZalrefenCrossPromo");
		canvas.AddComponent<Canvas>();
		var promo = Add<CrossPromo>("CrossPromo", canvas);
		promo.gameObject.AddComponent<CanvasGroup>();
		promo.txtTitle = Add<Text>("_t8t_title", promo.gameObject);
		promo.imgPromo512 = Add<RawImage>("_promo512", promo.gameObject);
		Buttons(promo.gameObject, promo, "goPromoGame", "closePromoGame");
		sdk.ZalrefenCrossPromo = Host.Prefab(canvas);
		Add<ZalrefenServerAds>("ZalrefenServerAds");
	}

	static void MainMenu()
	{
		var ui = Add<MainMenuUI>("MainMenuUI");
		ui.Gameaudio = Add<AudioSource>("Gameaudio");
		ui.BtnClickClip = new AudioClip { name = "click" };
		ui.MainMenu = Obj("MainMenu");
		// Of the menu panels, only MainMenu and rate_Us_Panel start active.
		ui.panelLevel = Obj("panelLevel", active: false);
		ui.helpScreen = Obj("helpScreen", active: false);
		ui.exit_Panel = Obj("exit_Panel", active: false);
		ui.rate_Us_Panel = Obj("rate_Us_Panel");
		Buttons(ui.MainMenu, ui, "btn_Play", "btn_RemoveAds", "btn_help", "btn_More_Fun", "btn_Exit");
		// These buttons target the panel itself, so a click calls SetActive(true) on it and shows
		// it without a script method.
		Btn("Showexit_Panel", ui.MainMenu, ui.exit_Panel, "SetActive", true);
		Btn("Showrate_Us_Panel", ui.MainMenu, ui.rate_Us_Panel, "SetActive", true);
		Buttons(ui.helpScreen, ui, "btn_help_Back");
		Buttons(ui.exit_Panel, ui, "btn_Exit_Yes", "btn_Exit_No");
		Buttons(ui.rate_Us_Panel, ui, "btn_rate_Now", "btn_rate_Later");
		// The panel is inactive, so LevelSelection stays unawoken and its buttons unclickable
		// until panelLevel is shown.
		var levels = ui.panelLevel.AddComponent<LevelSelection>();
		// Each button passes its number; btnSelectLevel refuses any level above
		// Preferences.LevelUnlock, which is 1 when unset, so at first only Level1 loads
		// LoadingScene.
		for (int i = 1; i <= 3; i++) Btn("Level" + i, ui.panelLevel, levels, "btnSelectLevel", i);
		var icon = Obj("PromoIcon");
		icon.AddComponent<CanvasGroup>();
		var promo = icon.AddComponent<PromoIcon2>();
		promo.promoImage = icon.AddComponent<RawImage>();
		Buttons(icon, promo, "goPromoGame");
	}

	static void LoadingScene()
	{
		var loading = Add<LoadingScene>("LoadingScene");
		loading.LoadingBar = Add<Image>("LoadingBar");
		// The loading bar starts empty.
		loading.LoadingBar.fillAmount = 0;
		loading.BlackLoading = Add<Image>("BlackLoading");
		loading.BlackLoading.gameObject.SetActive(false);
	}

	static void GamePlay()
	{
		var game = Add<GameManager>("GameManager");
		game.GamesAudio = Add<AudioSource>("GamesAudio");
		game.Fade = Add<Image>("Fade");
		game.Fade.gameObject.AddComponent<Animator>();
		game.pnGamePlay = Obj("pnGamePlay");
		Buttons(game.pnGamePlay, game, "btn_pause", "btn_moreFun");
		game.pnPause = Obj("pnPause", active: false);
		Buttons(game.pnPause, game, "btn_resume", "btn_Replay", "btn_MainMenu");
		game.pnLevelComplete = Obj("pnLevelComplete", active: false);
		game.nextButton = Btn("btn_Next", game.pnLevelComplete, game, "btn_Next").gameObject;
		Buttons(game.pnLevelComplete, game, "btn_Replay", "btn_MainMenu");
		game.pnGameOver = Obj("pnGameOver", active: false);
		Buttons(game.pnGameOver, game, "btn_Replay", "btn_MainMenu");
		game.pnPleaseWait = Obj("pnPleaseWait");
		Add<TimeShow>("TimeShow").TimeText = Add<Text>("TimeText");
		var levels = Add<LevelManager>("LevelManager");
		game.levelManager = levels;
		// The array order matches LevelManager's index Level - 1: Level 2 activates Levels[1], the
		// crane.
		levels.Levels = new[] { BulldozerLevel(levels.gameObject), CraneLevel(levels.gameObject), ExcavatorLevel(levels.gameObject) };
	}

	// The blade location carries the sand goal; sand pieces lie on the bulldozer's way to Finish.
	static GameObject BulldozerLevel(GameObject parent)
	{
		// Each level is built inactive; LevelManager.Start activates only the chosen one.
		var level = Obj("Level1", parent, active: false);
		var bulldozer = Obj("Bulldozer", level);
		var control = bulldozer.AddComponent<BuldozerControll>();
		control.speed = 10;
		// The arm sits 0.5 up and 1 forward of the bulldozer, tilted 10 degrees about z, with the
		// blade 2 units along its local x.
		var arm = Obj("BuldozerArm", bulldozer, 0, 0.5f, 1);
		Turn(arm, 10);
		control.BuldozerArm = arm.transform;
		control.BuldozerBlade = Obj("BuldozerBlade", arm, 2).transform;
		var blade = Obj("BladeLocation", level);
		control.BladeLocation = blade.transform;
		blade.AddComponent<Collider>();
		var goal = blade.AddComponent<SandOnSc>();
		goal.Mud = Obj("Mud", level);
		goal.SandObj = Obj("SandObj", level);
		goal.Sand = new GameObject[4];
		for (int i = 0; i < goal.Sand.Length; i++)
		{
			// Sand i lies at x 2, y 0.5, z 3 + 2i: z is 3, 5, 7 and 9 for the four pieces, all
			// before Finish at z 12.
			goal.Sand[i] = Obj("Sand" + (i + 1), goal.SandObj, 2, 0.5f, 3 + 2 * i, tag: "Sand");
			goal.Sand[i].AddComponent<Collider>();
			goal.Sand[i].AddComponent<MeshRenderer>();
		}
		// With radius 1, Finish overlaps another collider when their centers are within 1 plus
		// that collider's radius.
		Obj("Finish", level, 2, 0.5f, 12, tag: "Finish").AddComponent<Collider>().radius = 1;
		goal.TopCam = Obj("TopCam", level, active: false);
		goal.TopCam.AddComponent<Animator>();
		goal.VehicleCam = Obj("VehicleCam", bulldozer);
		goal.Fillingimage = Add<Image>("Fillingimage", level);
		goal.Fillingimage.gameObject.SetActive(false);
		goal.InnerBar = Add<Image>("InnerBar", goal.Fillingimage.gameObject);
		goal.InnerBar.fillAmount = 0;
		return level;
	}

	// Cargo1 lies under the hook at the start; the Dummy zone is a quarter turn away at the same
	// reach. The other pieces lie on a wider ring on the other side.
	static GameObject CraneLevel(GameObject parent)
	{
		var level = Obj("Level2", parent, active: false);
		var crane = Obj("Crane", level);
		var control = crane.AddComponent<CranController>();
		control.minRotatePart = -90;
		control.maxRotatePart = 90;
		control.RotationSpeed = 5;
		control.minScroll = 0.4f;
		control.maxScroll = 5;
		control.minRopExtension = 1;
		control.maxRopExtension = 9;
		// The top is 10 up; the trolley rides 3 out along it, the rope hangs from the trolley at
		// double height, and hookPosition is 1 below the rope's origin.
		control.rotatPart = Obj("CraneTop", crane, 0, 10).transform;
		control.scrollPart = Obj("Trolley", control.rotatPart.gameObject, 0, 0, 3).transform;
		control.rope = Obj("Rope", control.scrollPart.gameObject);
		control.rope.transform.localScale = new Vector3(1, 2, 1);
		control.hookPosition = Obj("hookPosition", control.rope, 0, -1).transform;
		// The hook is a child of the level, not of the rope, starting at x 0, z 3, under the
		// trolley.
		control.hook = Obj("Hook", level, 0, 8, 3, tag: "Hook");
		control.hook.AddComponent<Collider>();
		Obj("Dummy", level, 3, 1, 0, tag: "Dummy").AddComponent<Collider>().radius = 1;
		var shift = Add<Button>("CraneShift", level);
		for (int i = 1; i <= 11; i++)
		{
			// Cargo1 sits at reach 3, angle 0: x 0, z 3. The rest use reach 4.5 and step 10
			// degrees toward negative x: Cargo2 at angle 0 is z 4.5; Cargo3 at -10 degrees is
			// about x -0.78, z 4.43; Cargo11 at -90 degrees is x -4.5, z 0, opposite the Dummy at
			// x 3.
			double angle = i == 1 ? 0 : -(i - 2) * 10 * Math.PI / 180, reach = i == 1 ? 3 : 4.5;
			var cargo = Obj("Cargo" + i, level, (float)(reach * Math.Sin(angle)), 1, (float)(reach * Math.Cos(angle)));
			cargo.AddComponent<Collider>();
			var piece = cargo.AddComponent<HookChildLev6>();
			piece.CraneShiftBtn = shift;
			// Every piece holds the same CraneShift button, but only Cargo1's CranBtnOff is wired
			// to its click.
			if (i == 1) shift.onClick.AddListener(piece, "CranBtnOff");
		}
		return level;
	}

	static GameObject ExcavatorLevel(GameObject parent)
	{
		var level = Obj("Level3", parent, active: false);
		var excavator = Obj("Excavator", level);
		excavator.AddComponent<Excavator_Controller>();
		// Each excavator part is tagged with its own name and nested cab, boom, dipper, bucket,
		// with local z angles 10, 330 and 260 on the last three.
		var cab = Obj("cab", excavator, tag: "cab");
		var boom = Obj("boom", cab, 0, 1, 1, tag: "boom");
		Turn(boom, 10);
		var dipper = Obj("dipper", boom, 3, tag: "dipper");
		Turn(dipper, 330);
		Turn(Obj("bucket", dipper, 2, tag: "bucket"), 260);
		return level;
	}

	static void Sample()
	{
		var sample = Add<Sample>("Sample");
		sample.text = Add<Text>("text");
		sample.txtRewarded = Add<Text>("txtRewarded");
		sample.pnDone = Obj("pnDone", active: false);
		// A null parent makes these buttons root objects.
		Buttons(null, sample, "ButtonClick", "btnReward", "btnShowNative", "btnHideNative", "btnOpenStore", "btnReloadScene", "btnLoadNextScene");
		// resetDone sits under the inactive pnDone, so it cannot be clicked until pnDone is shown.
		Buttons(sample.pnDone, sample, "resetDone");
	}
}
