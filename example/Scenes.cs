// The seven scenes in build order, laid out as the Unity scenes would be: each script on an object,
// its public fields wired, and the children that the scripts look up by index.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// A name's position here is its build index. Lay switches on the same numbers, Engine.Load
	/// prints the name at that index, and Player loads buildIndex + 1 after a level, so GameOver
	/// (5) must stay right after Gameplay (4).
	/// </summary>
	public static readonly string[] names = { "Intro", "MainMenu", "GunSelection", "LevelSelection", "Gameplay", "GameOver", "Store" };

	/// <summary>
	/// Engine.Load calls this while Wake is held back, so every object and field below is in place
	/// before any Awake runs. Afterwards Load wakes the active root objects. A number outside 0 to
	/// 6 lays out nothing.
	/// </summary>
	public static void Lay (int scene)
	{
		switch (scene)
		{
		case 0: Intro (); break;
		case 1: MainMenu (); break;
		case 2: GunSelection (); break;
		case 3: LevelSelection (); break;
		case 4: Gameplay (); break;
		case 5: GameOver (); break;
		case 6: Store (); break;
		}
	}

	static void Intro ()
	{
		Make ("AdsManager").AddComponent<AdsManagerKG> ();
		TelreDexScript intro = Make ("IntroScript").AddComponent<TelreDexScript> ();
		intro.menuSound = Sound ("MenuSound");
		intro.shg = Make ("Splash");
		intro.loading = Label ("Loading");
		intro.dsf = Make ("ScreenFader");
		intro.dsf.AddComponent<DefaultScreenFader> ();
		// PromoAd starts inactive, so it and its PromoText child get no Awake and are left out of
		// Show until something activates it.
		intro.localAd = Make ("PromoAd", null, false);
		Label ("PromoText", intro.localAd, "Our new game: install it now!");
		intro.gA = Analytics ();
	}

	static void MainMenu ()
	{
		MainMenu menu = Make ("MainMenu").AddComponent<MainMenu> ();
		menu.buttonClick = Sound ("ButtonClick");
		menu.cross = Make ("SoundCross");
		menu.settingsDetail = Make ("SettingsDetail", null, false);
		menu.sensitivityText = Label ("Sensitivity", menu.settingsDetail);
		menu.removeAds = Make ("RemoveAds");
		menu.restore = Make ("Restore");
		menu.gA = Analytics ();
		OtherGames other = Make ("OtherGames").AddComponent<OtherGames> ();
		// The menu and OtherGames share one click sound and one analytics object instead of each
		// making its own.
		other.buttonClick = menu.buttonClick;
		other.gA = menu.gA;
		other.otherGamesData = new GamesData[] {
			OtherGame ("Game One", "market://details?id=com.example.game.one"),
			OtherGame ("Game Two", "market://details?id=com.example.game.two"),
			OtherGame ("Game Three", "market://details?id=com.example.game.three")
		};
		// The Image lets Host.Show print this icon's scale.
		Make ("Icon", other.gameObject).AddComponent<Image> ();
	}

	static void GunSelection ()
	{
		GunSelection selection = Make ("GunSelection").AddComponent<GunSelection> ();
		selection.buttonClick = Sound ("ButtonClick");
		selection.prevButton = Make ("Previous");
		selection.nextButton = Make ("Next");
		// Each of the four gun models here carries a GunRotator, and all start inactive, so no gun
		// shows until one is activated.
		selection.Guns = Guns (true);
		selection.confirmationScreen = Make ("Confirmation", null, false);
		selection.insufficientCash = Make ("InsufficientCash", null, false);
		selection.loadingScreen = Make ("Loading", null, false);
		selection.buyButton = Make ("Buy");
		selection.lockImage = Make ("Lock");
		selection.priceDetail = Make ("PriceDetail");
		selection.gunPrice = Label ("Price", selection.priceDetail);
		selection.currentCash = Label ("Cash");
		selection.gA = Analytics ();
	}

	static void LevelSelection ()
	{
		LevelSelection selection = Make ("LevelSelection").AddComponent<LevelSelection> ();
		selection.buttonClick = Sound ("ButtonClick");
		selection.selectLevel = Make ("Levels");
		// Button N is child N - 1 of Levels, the same 0-based index that Player saves as Level.
		// Each button has a Number label with its level and a Lock child.
		for (int level = 1; level <= 30; level++)
		{
			GameObject button = Make ("Level" + level, selection.selectLevel);
			Label ("Number", button, level.ToString ());
			Make ("Lock", button);
		}
		selection.LoadingScreen = Make ("Loading", null, false);
		selection.gA = Analytics ();
	}

	/// <summary>
	/// The player stands at the origin; level N has 1 + (N - 1) / 10 zombies, 20 m away and more.
	/// </summary>
	static void Gameplay ()
	{
		GameObject player = Make ("Player");
		Player playerScript = player.AddComponent<Player> ();
		playerScript.levels = Make ("Levels");
		// Guns(false) gives the same four children in the same order as GunSelection, without
		// rotators. The index saved as GunSelected therefore names the same gun when
		// GunHanddle.Start activates that child.
		GunHanddle gun = Make ("Gun", player).AddComponent<GunHanddle> ();
		gun.Guns = Guns (false);
		// The bullet is a child of the player and carries the Gameplay script and the collider
		// that Host.Hit passes in both contacts. Its Bullet tag is how Host.Hit finds it.
		GameObject bullet = Make ("Bullet", player);
		bullet.tag = "Bullet";
		bullet.AddComponent<Collider> ();
		Gameplay gameplay = bullet.AddComponent<Gameplay> ();
		gameplay.bodyShootText = Label ("BodyShots");
		gameplay.headShootText = Label ("HeadShots");
		gameplay.headShotSound = Sound ("HeadShotSound");
		gameplay.bodyShotSound = Sound ("BodyShotSound");
		gameplay.headShotAnim = Make ("HeadShotOverlay", null, false);
		// One blood screen is shared by AttackedScript and every zombie's NavmeshTarget. Likewise,
		// one ShotChecker label and one kill sound serve all zombies.
		GameObject bloodScreen = Make ("BloodScreen", null, false);
		AttackedScript attacked = Make ("Life").AddComponent<AttackedScript> ();
		attacked.playerScript = playerScript;
		attacked.bloodScreen = bloodScreen;
		attacked.lifeImage = Make ("LifeBar", attacked.gameObject).AddComponent<Image> ();
		Text shotChecker = Label ("ShotChecker");
		AudioSource killSound = Sound ("KillSound");
		Texture[] skins = { new Texture { name = "SkinGreen" }, new Texture { name = "SkinOrange" }, new Texture { name = "SkinGrey" } };
		// A zombie's speed is speeds[(level + i) % 3]. On level 1 the first zombie gets index 1,
		// so 2 m/s. On level 12 the second zombie gets 13 % 3 = 1, also 2 m/s. On level 3 the
		// first gets index 0, so 1.5 m/s.
		float[] speeds = { 1.5f, 2, 3.5f };
		for (int level = 1; level <= 30; level++)
		{
			// Every level's group starts inactive, so its zombies neither wake nor move until
			// Player.Start activates child LevelSelected - 1.
			GameObject zombies = Make ("Level" + level, playerScript.levels, false);
			// With integer division the loop runs (level - 1) / 10 + 1 times: levels 1 to 10 get
			// one zombie, 11 to 20 get two, and 21 to 30 get three.
			for (int i = 0; i <= (level - 1) / 10; i++)
			{
				GameObject zombie = Make ("Zombie" + (i + 1), zombies);
				// Zombie i stands at x = 4i, z = 20 + 6i, so the third one is at (8, 0, 32), about
				// 33 m from the player at the origin.
				zombie.transform.position = new Vector3 (4 * i, 0, 20 + 6 * i);
				zombie.AddComponent<NavMeshAgent> ().speed = speeds[(level + i) % 3];
				zombie.AddComponent<Animation> ();
				zombie.AddComponent<ZombieDamageManager> ();
				NavmeshTarget walker = zombie.AddComponent<NavmeshTarget> ();
				walker.target = player.transform;
				walker.bloodScreen = bloodScreen;
				walker.killSound = killSound;
				// Head and Body sit under Model. Host.Hit takes the first active object with the
				// tag, which is on the first zombie of the selected level that is still active.
				GameObject model = Make ("Model", zombie);
				model.AddComponent<Animation> ();
				model.AddComponent<Renderer> ();
				model.AddComponent<RandomTexture> ().textures = skins;
				GameObject head = Make ("Head", model);
				head.tag = "Head";
				head.AddComponent<Collider> ();
				ZombieHeadScript headScript = head.AddComponent<ZombieHeadScript> ();
				headScript.zombie = zombie;
				headScript.gunHanddle = gun;
				headScript.shotChecker = shotChecker;
				// HeadBlood starts inactive under the head.
				Make ("HeadBlood", head, false);
				GameObject body = Make ("Body", model);
				body.tag = "Body";
				body.AddComponent<Collider> ();
			}
		}
	}

	static void GameOver ()
	{
		GameOver over = Make ("GameOver").AddComponent<GameOver> ();
		over.ButtonClick = Sound ("ButtonClick");
		over.gameOver = Make ("GameOverPanel", null, false);
		over.levelCleared = Make ("LevelCleared", null, false);
		// Next is a child of LevelCleared, so it is seen only while that panel is active.
		over.nextBtn = Make ("Next", over.levelCleared);
		over.allLevelsCleared = Make ("AllLevelsCleared", null, false);
		over.RateUsScreen = Make ("RateUs", null, false);
		over.LoadingScreen = Make ("Loading", null, false);
		over.missionSummaryScreen = Make ("MissionSummary", null, false);
		over.winText = Label ("Win", over.missionSummaryScreen);
		over.killsXText = Label ("KillsX", over.missionSummaryScreen);
		over.killsText = Label ("Kills", over.missionSummaryScreen);
		over.headshotXText = Label ("HeadshotsX", over.missionSummaryScreen);
		over.headshotText = Label ("Headshots", over.missionSummaryScreen);
		over.totalText = Label ("Total", over.missionSummaryScreen);
		over.currentCash = Label ("Cash");
		over.removeAds = Make ("RemoveAds");
		over.rewardedVideoButton = Make ("RewardedVideo");
		over.freeCashButtonText = Label ("FreeCash", over.rewardedVideoButton);
		over.reward = Make ("Reward", null, false);
		// The popup's Title and Message start with empty text.
		GameObject popup = Make ("Popup", over.reward);
		Label ("Title", popup);
		Label ("Message", popup);
		over.gA = Analytics ();
	}

	static void Store ()
	{
		Store store = Make ("Store").AddComponent<Store> ();
		store.buttonClick = Sound ("ButtonClick");
		store.currentCash = Label ("Cash");
	}

	/// <summary>
	/// The order Rifle, Carbine, Sniper, Barrett fixes each gun's child index in both scenes, and
	/// every model starts inactive.
	/// </summary>
	static GameObject Guns (bool rotating)
	{
		GameObject guns = Make ("Guns");
		foreach (string gun in new[] { "Rifle", "Carbine", "Sniper", "Barrett" })
		{
			GameObject model = Make (gun, guns, false);
			if (rotating)
				model.AddComponent<GunRotator> ();
		}
		return guns;
	}

	static GamesData OtherGame (string name, string link)
	{
		// Each icon sprite is named after its game, with " icon" added.
		return new GamesData { name = name, link = link, icon = new Sprite { name = name + " icon" } };
	}

	/// <summary>
	/// The new object joins Engine.objects at once. An inactive parent hides the child through
	/// activeInHierarchy even though the child's own flag is true. Since no Wake runs during Lay,
	/// SetActive here only sets the flag.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject (name);
		if (parent != null)
			go.transform.SetParent (parent.transform);
		go.SetActive (active);
		return go;
	}

	static Text Label (string name, GameObject parent = null, string text = "")
	{
		// A label's own flag is always active, so a label under an inactive panel shows only
		// together with that panel.
		Text label = Make (name, parent).AddComponent<Text> ();
		label.text = text;
		return label;
	}

	static AudioSource Sound (string name)
	{
		// Each call makes a new root object named after the sound.
		return Make (name).AddComponent<AudioSource> ();
	}

	static GoogleAnalyticsV4 Analytics ()
	{
		// Each scene that calls this gets its own GAv4 root object.
		return Make ("GAv4").AddComponent<GoogleAnalyticsV4> ();
	}
}
