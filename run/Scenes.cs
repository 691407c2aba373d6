// The game's three scenes and the prefabs that carry scripts, as the absent Unity scenes hold them: each object
// with the scripts that sit on it, worked out from the scripts' own Find calls. Art stays blank placeholders.
using UnityEngine;

public static class Scenes
{
	static readonly string[] tables = {
		"M_Menu", "M_Options", "M_Profiles", "M_ProfDelete", "M_ProfNew", "M_Scores", "M_Help", "M_NewPlayer",
		"M_Console", "M_GamePause", "M_Quit", "M_Stump", "M_Outro", "M_Adventure", "M_Arcade", "M_ArcadeM",
		"M_Relax", "M_LevelResult", "M_LevelComplete", "M_Difficulty", "M_TimeIsUpTable", "M_TimeIsUp",
		"M_Congratulations", "M_CongratulationsTable", "M_Extras", "M_BuyNow", "M_BuyNowELVINEX", "M_MoreGames",
		"M_RateItNow", "M_Achievements", "M_Credits", "M_ResetGame", "M_YouLoseTable", "M_YouLose"
	};

	public static void Register()
	{
		Engine.RegisterScene("_Loading", Loading);
		Engine.RegisterScene("_Intro", Intro);
		Engine.RegisterScene("_Gameplay", Gameplay);
		for (int i = 0; i <= 15; i++) Prefab("BG/BG0" + i + "p", "BGa");
		Prefab("Prefabs/witchcraft", "O_Witchcraft");
		Prefab("Prefabs/M_Page", "O_M_Page");
		Prefab("Prefabs/M_Tips", "O_M_Tips");
		Prefab("Prefabs/Butterfly_Hint", "O_Butterfly_Hint");
		Prefab("Bonuses/Prefabs/Bonus200", "O_Bonus1000");
		Prefab("Bonuses/Prefabs/Bonus1000", "O_Bonus1000");
		foreach (string m in new string[] { "ReadyGo", "ArtifactFound", "Perfect", "FlyTime", "AccuracyAmateur", "AllCoinsFound" })
			Prefab("Prefabs/sm_" + m, "O_ShortMessage");
		Prefab("Prefabs/Level", "O_Level");
		// The hidden-object picture of Adventure/14: the objects to find are its children named ho<n> (O_LevelHO.AllHONeed).
		Engine.RegisterPrefab("HO/6", delegate(GameObject g) { for (int i = 1; i <= 3; i++) g.transform.Find("ho" + i).localPosition = new Vector3(i, 0, 0); });
	}

	static void Prefab(string path, string script)
	{
		Engine.RegisterPrefab(path, delegate(GameObject g) { g.AddComponent(script); });
	}


	static void Loading()
	{
		new GameObject("_Loading").AddComponent("O_M_Loading");
	}

	static void Intro()
	{
		GameObject intro = new GameObject("_Intro");
		intro.AddComponent("O_Intro1");
		intro.transform.Find("Cursor").gameObject.AddComponent("O_Cursor");
	}

	// Scripts start and update in the order they are added: the level's O_Gameplay looks at a finished level
	// before a table starts the next one; the tables keep their references before O_Menu hides them.
	static void Gameplay()
	{
		GameObject gameplay = new GameObject("_Gameplay");
		gameplay.AddComponent("O_Gameplay");
		gameplay.transform.Find("Editor").gameObject.AddComponent("O_Editor");
		gameplay.transform.Find("Temporary");
		GameObject menu = new GameObject("_Menu");
		menu.AddComponent("Player");
		menu.AddComponent("mat");
		menu.AddComponent("res");
		menu.AddComponent("BG");
		menu.transform.Find("Camera2d").gameObject.AddComponent("O_Audio");
		menu.transform.Find("Cursor").gameObject.AddComponent("O_Cursor");
		foreach (string table in tables) menu.transform.Find(table).gameObject.AddComponent("O_" + table);
		menu.AddComponent("O_Menu");
	}
}
