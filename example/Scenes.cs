// The scenes that Unity's scene files hold, created in code: each object with its components and
// inspector fields filled. Art is left blank.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>Registers the four scenes in build order.</summary>
	public static void Register()
	{
		Host.Register("MenuScene", Menu);
		Host.Register("LoadingScene", () => Obj("LoadingScreen").AddComponent<LoadingSceneHandler>());
		Host.Register("LevelsSelection", LevelsSelection);
		Host.Register("Playarea", Playarea);
	}

	static GameObject Obj(string name, GameObject parent = null, string tag = null)
	{
		var g = new GameObject(name);
		if (parent) g.transform.parent = parent.transform;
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
		var m = Obj("MenuPageHandler").AddComponent<MenuPageHandler>();
		m.MenuPage = Obj("MenuPage");
		m.SettingsPage = Obj("SettingsPage");
		m.SettingsPage.SetActive(false);
		m.SoundONBtn = Obj("SoundOnBtn", m.SettingsPage);
		m.SoundOFFBtn = Obj("SoundOFFBtn", m.SettingsPage);
		m.UnlockAllLevelsBtn = Obj("UnlockAllLevelsBtn", m.MenuPage);
		m.TotalCoinsText = Label("TotalCoinsText", m.MenuPage);
	}

	static void LevelsSelection()
	{
		Common();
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

		var c = Obj("CarSelectionHandler").AddComponent<CarSelectionHandler>();
		c.CarSelectionPage = l.CarSelectionPage;
		c.StorePage = l.StorePage;
		c.coinsText = Label("CoinsText", l.CarSelectionPage);
		c.unlockAllCarsBtn = Obj("UnlockAllCarsBtn", l.CarSelectionPage);
		c.LockIcons = Many(5, "TruckLock", l.CarSelectionPage);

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

	static void Playarea()
	{
		Common();
	}
}
