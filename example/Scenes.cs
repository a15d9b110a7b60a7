// The scenes that Unity's scene files hold, created in code: each object with its components and
// inspector fields filled. Art is left blank.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the objects of the game's four scenes in code and registers each builder with Host under
/// its scene name. Obj makes every object as a scene root and then parents and tags it. The other
/// helpers add a Text, a collider, a renderer or numbered copies on top of Obj. Each builder adds a
/// handler component first and fills its fields afterwards. AddComponent runs Awake at once on an
/// active object, so Awake sees those fields empty, while Start, on the next frame step, sees them
/// filled. Playarea keeps themes, levels, trucks and cargo under an inactive Prefabs object,
/// reachable through GameManager's arrays.
/// </summary>
public static class Scenes
{
	/// <summary>The GameManager's isTesting box in the inspector: the play area then spawns the
	/// first theme, level, truck and cargo.</summary>
	public static bool isTesting;

	/// <summary>Registers the four scenes in build order.</summary>
	public static void Register()
	{
		// Scenes are indexed 0 to 3 in the order registered here; Host.Step runs a scene's builder
		// at the start of a frame step, after unloading the previous scene's objects.
		Host.Register("MenuScene", Menu);
		// LoadingScene holds only the loader; its Start, on the first frame step after this build,
		// loads whatever GameEnums._SceneToLoad names, so that value must be set before that step.
		Host.Register("LoadingScene", () => Obj("LoadingScreen").AddComponent<LoadingSceneHandler>());
		Host.Register("LevelsSelection", LevelsSelection);
		Host.Register("Playarea", Playarea);
	}

	static GameObject Obj(string name, GameObject parent = null, string tag = null)
	{
		var g = new GameObject(name);
		// Setting transform.parent keeps the world pose and takes the object off the root list;
		// positions set after this line are local to the parent.
		if (parent) g.transform.parent = parent.transform;
		// A null tag leaves the default "Untagged".
		if (tag != null) g.tag = tag;
		return g;
	}

	static GameObject Label(string name, GameObject parent)
	{
		var g = Obj(name, parent);
		g.AddComponent<Text>();
		return g;
	}

	static GameObject[] Many(int count, string name, GameObject parent)
	{
		var all = new GameObject[count];
		// Names are 1-based: Many(10, "Level", p) gives Level1 to Level10 at indices 0 to 9.
		for (int i = 0; i < count; i++) all[i] = Obj(name + (i + 1), parent);
		return all;
	}

	/// <summary>The main camera with its sound, and the publisher's config object.</summary>
	static void Common()
	{
		Obj("Main Camera", null, "MainCamera").AddComponent<AudioSource>();
		Obj("gameConfigs").AddComponent<gameConfigs>();
	}

	static void Menu()
	{
		Common();
		// This object is active, so Awake runs here, before the fields below are set; Start, on
		// the first frame step, sees them filled.
		var m = Obj("MenuPageHandler").AddComponent<MenuPageHandler>();
		m.MenuPage = Obj("MenuPage");
		m.SettingsPage = Obj("SettingsPage");
		// Deactivated before its buttons are added, so they stay inactive in the hierarchy until
		// the settings page is shown.
		m.SettingsPage.SetActive(false);
		m.SoundONBtn = Obj("SoundOnBtn", m.SettingsPage);
		m.SoundOFFBtn = Obj("SoundOFFBtn", m.SettingsPage);
		m.UnlockAllLevelsBtn = Obj("UnlockAllLevelsBtn", m.MenuPage);
		m.UnlockAllLevelsBtn.AddComponent<PingPongEffect>();
		Obj("PushNotificator").AddComponent<PushNotificator>();
		m.TotalCoinsText = Label("TotalCoinsText", m.MenuPage);
	}

	static void LevelsSelection()
	{
		Common();
		Obj("InAppPurchaseManager").AddComponent<InAppPurchaseManager>();
		var l = Obj("LevelSelectionHandler").AddComponent<LevelSelectionHandler>();
		l.LevelSelectionPage = Obj("LevelSelectionPage");
		l.CarSelectionPage = Obj("CarSelectionPage");
		l.StorePage = Obj("StorePage");
		l.levelsContent = Obj("levelsContent", l.LevelSelectionPage);
		l.TotalCoinsText = Label("TotalCoinsText", l.LevelSelectionPage);
		l.UnlockAllLevelsBtn = Obj("UnlockAllLevelsBtn", l.LevelSelectionPage);
		l.Levels = Many(10, "Level", l.levelsContent);
		l.DummyLevelICons = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			l.Levels[i].AddComponent<Button>();
			l.DummyLevelICons[i] = Obj("Lock", l.Levels[i]);
		}

		// Shares the level handler's CarSelectionPage and StorePage objects, so both handlers
		// toggle the same pages.
		var c = Obj("CarSelectionHandler").AddComponent<CarSelectionHandler>();
		c.CarSelectionPage = l.CarSelectionPage;
		c.StorePage = l.StorePage;
		c.coinsText = Label("CoinsText", l.CarSelectionPage);
		c.unlockAllCarsBtn = Obj("UnlockAllCarsBtn", l.CarSelectionPage);
		// CheckCarPurchase reads one character of the vehicleBought pref per icon, so that string
		// needs at least five characters; CarIconClicked maps truck numbers 1 to 5 onto characters
		// 0 to 4.
		c.LockIcons = Many(5, "TruckLock", l.CarSelectionPage);

		// Added while StorePage is still active, so Awake runs now; hiding the page at the end
		// holds back Start and Update until StoreBtn reactivates it.
		var s = l.StorePage.AddComponent<StoreHandler>();
		s.CarselectionPage = l.CarSelectionPage;
		s.StorePage = l.StorePage;
		s.LevelSelectionPage = l.LevelSelectionPage;
		s.TotalCoinsText = Label("TotalCoinsText", l.StorePage);
		s.NoadsBtn = Obj("NoadsBtn", l.StorePage);
		s.UnlockLevelsBtn = Obj("UnlockLevelsBtn", l.StorePage);
		s.UnlockcarsBtn = Obj("UnlockCarsBtn", l.StorePage);
		s.UnlockAllBtn = Obj("UnlockAllBtn", l.StorePage);
		l.StorePage.SetActive(false);
	}

	static GameObject Trigger(string name, GameObject parent, string tag, float z)
	{
		var g = Obj(name, parent, tag);
		// Set after parenting, so z is measured from the parent's origin.
		g.transform.localPosition = new Vector3(0, 0, z);
		g.AddComponent<Collider>();
		return g;
	}

	/// <summary>A level: start, cargo spot, intro cameras, ground, checkpoints and finish. The first
	/// checkpoint stands at the start; each other has a trigger in a holder of its own.</summary>
	static GameObject Level(int n, GameObject parent)
	{
		var level = Obj("Level" + n, parent);
		Obj("StartPos", level, "StartPos");
		// The cargo spot sits 3 up and 2 back from the start.
		Obj("GoodsSpawnPoint", level, "GoodsSpawnPoint").transform.localPosition = new Vector3(0, 3, -2);
		Obj("StartCamera", level, "StartCamera");
		Obj("SecondCamera", level, "SecondCamera");
		Trigger("Ground", level, "Ground", 0);
		var manager = Obj("CheckPoints", level).AddComponent<CheckPointManager>();
		// Index 0 is a plain marker with no collider. Indexes 1 and 2 hold the trigger objects
		// themselves, not their holders, at z 100 and 200, so GetComponent<Collider> on
		// checkPoints[1] finds the trigger, and that object becomes the car's RespawnPoint.
		manager.checkPoints = new GameObject[3];
		manager.checkPoints[0] = Obj("CheckPoint0", manager.gameObject);
		for (int i = 1; i < 3; i++) manager.checkPoints[i] = Trigger("Checkpoint", Obj("CheckPoint" + i, manager.gameObject), "Checkpoint", 100 * i);
		// Entering this "Finish" collider makes RCC_CarControllerV3 call
		// GameManager.LoadLevelComplete.
		Trigger("Finish", level, "Finish", 300);
		return level;
	}

	static GameObject Truck(int n, GameObject parent)
	{
		var truck = Obj("Truck" + n, parent);
		truck.AddComponent<Rigidbody>();
		truck.AddComponent<RCC_CarControllerV3>();
		truck.AddComponent<TruckCpTrigger>();
		truck.AddComponent<TruckLfTrigger>();
		// RCC_Camera.SetPlayerCar walks up from the followed object to the first RCC_CameraConfig,
		// so following PlayerFollow or DriverCam still uses this truck's config.
		truck.AddComponent<RCC_CameraConfig>();
		// Centre (0, 1.5, 0) and size (2.5, 3, 8) give a box 2.5 wide, 8 long and 3 tall, with its
		// bottom at y 0 (1.5 minus half of 3).
		Painted("CarTexture", truck, "CarTexture").GetComponent<MeshRenderer>().bounds = new Bounds(new Vector3(0, 1.5f, 0), new Vector3(2.5f, 3, 8));
		// MParent points into this truck's own hierarchy; Object.Instantiate repoints such fields
		// at the copy's DriverCam.
		truck.AddComponent<FirstPersonCamera>().MParent = Obj("DriverCam", truck, "DriverCam");
		Obj("PlayerFollow", truck, "PlayerFollow");
		return truck;
	}

	static GameObject Painted(string name, GameObject parent, string tag = null)
	{
		var g = Obj(name, parent, tag);
		g.AddComponent<MeshRenderer>();
		return g;
	}

	static Material Paint(string name) => new Material { name = name };

	/// <summary>A theme: terrain, road, hills and trees that ChangeTexture paints for summer, or for
	/// winter in the second theme; and an animal roaming by a dinosaur.</summary>
	static GameObject Theme(int n, GameObject parent)
	{
		var theme = Obj("Theme" + n, parent);
		var paint = theme.AddComponent<ChangeTexture>();
		// Gives 1 for the second theme and 0 for the first and third.
		paint.ThemeCount = n == 2 ? 1 : 0;
		paint.GroundObj = Painted("Terrain", theme);
		paint.RoadObj = Painted("Road", theme);
		// Two materials on the road, road first and wall second.
		paint.RoadObj.GetComponent<MeshRenderer>().materials = new[] { Paint("Road"), Paint("Wall") };
		Painted("Hill", theme, "Hills");
		Painted("Tree", theme, "Trees");
		paint.Ground_Summer = Paint("Ground_Summer");
		paint.Cliff_Summer = Paint("Cliff_Summer");
		paint.Road_Summer = Paint("Road_Summer");
		paint.Wall_Summer = Paint("Wall_Summer");
		paint.Trees_04_Summer = Paint("Trees_04_Summer");
		paint.Ground_Winter = Paint("Ground_Winter");
		paint.Cliff_Winter = Paint("Cliff_Winter");
		paint.Road_Winter = Paint("Road_Winter");
		paint.Wall_Winter = Paint("Wall_Winter");
		paint.Trees_04_Winter = Paint("Trees_04_Winter");
		paint.Snow_Skybox = Paint("Snow_Skybox");

		var dino = Obj("Dino", theme, "Dino");
		dino.transform.localPosition = new Vector3(20, 0, 40);
		// The trigger sits at the dino's origin and carries the "Dinos" tag; the "Dino" tag is on
		// the holder.
		Trigger("DinoBody", dino, "Dinos", 0);
		var deer = Obj("Deer", theme);
		// This puts the deer 20 units from the dino at (20, 0, 40), less than the DistanceToFind
		// of 30 set below.
		deer.transform.localPosition = new Vector3(20, 0, 20);
		deer.AddComponent<Animation>();
		deer.AddComponent<AudioSource>();
		var roam = deer.AddComponent<RoamAnim1>();
		// In a copy made by Instantiate, Animal1 points at the copied deer.
		roam.Animal1 = deer;
		roam.DistanceToFind = 30;
		roam.Animal1Speed = 1;
		return theme;
	}

	static Texture[] Paints(int truck)
	{
		var all = new Texture[3];
		// Names run Truck{n}Paint1 to Truck{n}Paint3, for example Truck2Paint3.
		for (int i = 0; i < 3; i++) all[i] = new Texture { name = "Truck" + truck + "Paint" + (i + 1) };
		return all;
	}

	static GameObject Popup(string name)
	{
		var g = Obj(name);
		// Deactivated at once, so components and children added later stay asleep until
		// SetActive(true) wakes them.
		g.SetActive(false);
		return g;
	}

	static void Playarea()
	{
		Common();
		// Inactive, so nothing under it gets Awake, Start or Update, and Find, FindObjectOfType
		// and the tag searches skip it; Instantiate copies of its active children join as roots
		// and are awoken.
		var prefabs = Popup("Prefabs");
		var gm = Obj("GameManager").AddComponent<GameManager>();
		// Copied when Playarea is built, so Scenes.isTesting must be set before that load.
		gm.isTesting = isTesting;
		gm.ThemeNumber = gm.LevelNum = gm.CarNum = gm.GoodsNum = 1;
		gm.Themes = new GameObject[3];
		for (int i = 0; i < 3; i++) gm.Themes[i] = Theme(i + 1, prefabs);
		gm.Levels = new GameObject[10];
		gm.GoodsObj = new GameObject[10];
		gm.LevelTime = new float[10];
		// Levels, cargo and level times share one index: level i+1 gets Cargo(i+1) and a LevelTime
		// of 120.
		for (int i = 0; i < 10; i++) {
			gm.Levels[i] = Level(i + 1, prefabs);
			gm.GoodsObj[i] = Obj("Cargo" + (i + 1), prefabs, "Goods");
			gm.GoodsObj[i].AddComponent<Rigidbody>();
			gm.LevelTime[i] = 120;
		}
		gm.playerCars = new GameObject[5];
		// Five trucks, matching the five lock icons on the selection page.
		for (int i = 0; i < 5; i++) gm.playerCars[i] = Truck(i + 1, prefabs);
		gm.Car1Texture = Paints(1);
		gm.Car2Texture = Paints(2);
		gm.Car3Texture = Paints(3);
		gm.Car4Texture = Paints(4);
		gm.Car5Texture = Paints(5);
		gm.ScoreArray = new[] { 500, 700, 900 };

		gm.WatchVideoPopup = Popup("WatchVideoPopup");
		gm.lfReasonText = Label("lfReasonText", gm.WatchVideoPopup).GetComponent<Text>();
		gm.WatchVideoBtn = Obj("WatchVideoBtn", gm.WatchVideoPopup);
		gm.UnlockResumesAlwaysBTn = Obj("UnlockResumesBtn", gm.WatchVideoPopup);
		gm.ContinueBtn = Obj("ContinueBtn", gm.WatchVideoPopup);
		// Hidden inside an already hidden popup, so both must be activated before it shows.
		gm.ContinueBtn.SetActive(false);
		gm.LevelCompletePopup = Popup("LevelCompletePopup");
		gm.LevelsScoreText = Label("LevelsScoreText", gm.LevelCompletePopup);
		gm.LevelRewardText = Label("LevelRewardText", gm.LevelCompletePopup);
		gm.TotalCoinsText = Label("TotalCoinsText", gm.LevelCompletePopup);
		gm.LC_TotalScoreText = Label("LC_TotalScoreText", gm.LevelCompletePopup);
		gm.LC_LevelRewardsText = Label("LC_LevelRewardsText", gm.LevelCompletePopup);
		gm.LC_CoinsText = Label("LC_CoinsText", gm.LevelCompletePopup);
		gm.LC_UnlockAllLevels = Obj("LC_UnlockAllLevelsBtn", gm.LevelCompletePopup);
		gm.LevelFailPopup = Popup("LevelFailPopup");
		gm.LF_TotalScoreText = Label("LF_TotalScoreText", gm.LevelFailPopup);
		gm.LF_UnlockAllevels = Obj("LF_UnlockAllLevelsBtn", gm.LevelFailPopup);
		gm.PausePopup = Popup("PausePopup");
		gm.Pause_TotalScoreText = Label("Pause_TotalScoreText", gm.PausePopup);
		// Made with no parent, so it is an active root, outside every popup.
		gm.TimerText = Label("TimerText", null);

		gm.RccCamera = Popup("RCCCamera");
		gm.RccCamera.AddComponent<RCC_Camera>();
		gm.TutorialObj = Popup("Tutorial");
		gm.TutorialObj.AddComponent<TutorialScript>();
		gm.Cockpit = Popup("Cockpit");
		// An active root, so LevelFailScript wakes at once and takes part in every frame step.
		Obj("LevelFail").AddComponent<LevelFailScript>();
	}
}
