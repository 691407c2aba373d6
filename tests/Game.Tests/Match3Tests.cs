using System;
using UnityEngine;
using Xunit;

// Match-3 levels played from the adventure map. Levels 1 and 3 start with these pieces (Load/Levels/Adventure);
// level 1 also has the block and the ice:
//   x:  1 2 3 4
//   y2: B A B B      A = piece 1 (the task: five of them), B = piece 2
//   y3: A B A A      # = block (the block task), B* = piece under ice
//   y4: A B A B
//   y5: A # A B*
public class Match3Tests : GameTest
{
	// A new player: the difficulty screen, the prologue's Next, then Play.
	static void PlayFirstLevel(string difficulty)
	{
		StartWithPlayer("Anna");
		Do("click bAdventure", "click " + difficulty, "click bClose", "click bNext", "click bPlay");
		// levelBeh holds 100 while the field takes clicks and moves to 110 once the tasks are
		// done. This waits up to 10 seconds for it.
		Assert.True(RunUntil(delegate { return O_Level.levelBeh == 100; }, 10));
	}

	// A player further on the map.
	static void PlayLevel(int level, int difficulty)
	{
		// MapAtLevel sets the save to this level and difficulty and opens the map. Difficulty 1 is
		// what bRelax picks and 2 is what bAction picks.
		MapAtLevel(level, difficulty);
		Do("click bPlay");
		Assert.True(RunUntil(delegate { return O_Level.levelBeh == 100; }, 10));
	}

	// The player clicks a cell of the field.
	static void ClickCell(int ix, int iy, float seconds)
	{
		Input.Click(O_Level.fieldPlane[ix, iy], 0);
		Engine.Run(seconds);
	}

	static int Count(string name) { return Array.FindAll(Engine.Objects, delegate(GameObject g) { return g.name == name; }).Length; }
	static int Pieces() { return Array.FindAll(Engine.Objects, delegate(GameObject g) { return g.GetComponent<O_Piece>() != null; }).Length; }

	/// <summary>
	/// Ticks in steps of Engine.step until done holds or the seconds run out. The final check also
	/// counts a condition that became true on the last tick.
	/// </summary>
	static bool RunUntil(Func<bool> done, float seconds)
	{
		for (float t = 0; t < seconds && !done(); t += Engine.step) Engine.Tick();
		return done();
	}

	[Fact]
	public void FirstLevelPlaysFromTheMapToItsResultAndTheNextLevel()
	{
		// A fixed seed makes the refilled pieces repeat from run to run, and so the score and the
		// result table below.
		UnityEngine.Random.seed = 1;
		PlayFirstLevel("bRelax");
		Assert.Equal(100, O_Menu.menuLevel);
		// Fifteen pieces: the 4 by 4 field is 16 cells, and the block takes one of them.
		Assert.Equal(15, Pieces());
		Assert.Equal("5", Text(GameObject.Find("text_TL3_1")));

		// Clicking A at (1,4) joins A at (1,3) and A at (1,5), so 3 pieces go. The task drops from
		// 5 to 2, and the score rises by 3 × 10 = 30.
		ClickCell(1, 4, 1.5f);
		Assert.Equal("2", Text(GameObject.Find("text_TL3_1")));
		Assert.Equal("Score: 30", Text(GameObject.Find("textScore")));
		Assert.True(O_M_Console.timeGameplay > 0);
		ClickCell(3, 4, 0.1f);
		Assert.True(RunUntil(delegate { return Array.Exists(Engine.Objects, delegate(GameObject g) { O_ShortMessage m = g.GetComponent<O_ShortMessage>(); return m != null && m.tip == 3; }); }, 10));
		Assert.True(RunUntil(delegate { return Table("M_LevelResult") != null; }, 10));
		Do("click bClose");

		// The total is 9 pieces × 10 = 90, plus a time bonus of 900, which gives 990.
		Assert.Equal("9", Shown("M_LevelResult", "textPiecesDestroyed2"));
		Assert.Equal("1", Shown("M_LevelResult", "textBlocksDestroyed2"));
		Assert.Equal("900", Shown("M_LevelResult", "textTimeBonus2"));
		Assert.Equal("990", Shown("M_LevelResult", "textTotalScore2"));
		Assert.Equal(2, Plist("Player_1_Anna/Player.plist")["adventureCurrentLevel"]);

		Do("click bClose", "wait 2");
		Assert.Equal(12, O_Menu.menuLevel);
		Assert.Equal("Adventure, level 2", Shown("M_Adventure", "textTable"));
		Do("click bPlay", "wait 2");
		Assert.Equal("2", Text(GameObject.Find("textLevelNumber")));
		// The adventure score carries over into the next level.
		Assert.Equal("Score: 990", Text(GameObject.Find("textScore")));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ClickedPieceBlastsWithItsSameNeighboursDamagesBlocksAndIceBesideAndTheTasksEndTheLevel()
	{
		PlayFirstLevel("bRelax");

		// A at (2,2) has no same piece beside it, so a lone click destroys nothing.
		ClickCell(2, 2, 0.1f);
		Assert.Equal(0, O_M_LevelResult.piecesDestroyed);
		// B at (4,4) has only the iced B* beside it, and a piece under ice does not join the
		// group.
		ClickCell(4, 4, 0.1f);
		Assert.Equal(0, O_M_LevelResult.piecesDestroyed);

		ClickCell(1, 4, 0.1f);
		Assert.Equal(3, O_M_LevelResult.piecesDestroyed);
		Assert.Equal(30, O_Gameplay.playerScoreTemp);
		Assert.Equal(2, O_Level.taskLevel3_1);
		// The block beside (1,5) is damaged down to 1. Its task already counts it, so amountBlock
		// is 0.
		Assert.Equal(1, O_Level.fieldDim[2, 5]);
		Assert.Equal(0, O_Level.amountBlock);
		// The ice at (4,5) is not beside the first group, so it stays.
		Assert.Equal(1, O_Level.fieldDim3[4, 5]);
		Assert.Equal(100, O_Level.levelBeh);

		Do("wait 1");
		// This group reaches (3,5), which is beside the ice. It also takes the last two pieces the
		// task needs.
		ClickCell(3, 4, 0.1f);
		Assert.Equal(0, O_Level.taskLevel3_1);
		Engine.Run(1);
		Assert.Equal(0, O_Level.fieldDim3[4, 5]);
		Assert.Equal(110, O_Level.levelBeh);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void PiecesAboveFallAndSpawnersRefillTheField()
	{
		PlayFirstLevel("bRelax");

		// After the blast, B from (1,2) falls to (1,5) and the spawners fill the top of column 1.
		// The cleared block leaves all 16 cells with pieces.
		ClickCell(1, 4, 3);

		Assert.Equal(2, O_Level.fieldDim2[1, 5]);
		Assert.Equal(16, Pieces());
		for (int ix = 1; ix <= 4; ix++)
			for (int iy = 2; iy <= 5; iy++) Assert.NotEqual(0, O_Level.fieldDim2[ix, iy]);

		// a left and a right petard set off by a blast beside them fly off the field and are gone
		O_Level.C_Bonus(1, 1, 103);
		O_Level.C_Bonus(4, 1, 104);
		foreach (GameObject b in Array.FindAll(Engine.Objects, delegate(GameObject g) { return g.name == "bonus"; })) b.SendMessage("ApplyDamage", 1);
		Engine.Run(12);
		Assert.Equal(0, Count("_enabledBonus"));
	}

	[Fact]
	public void CollectedPieceFliesToItsTaskIconAndIsGoneThere()
	{
		PlayFirstLevel("bRelax");

		ClickCell(1, 4, 0.1f);
		// Each of the three blasted pieces flies as its own object. All of them are gone within
		// 1.5 seconds.
		Assert.Equal(3, Count("_pieceFly"));
		Engine.Run(1.5f);
		Assert.Equal(0, Count("_pieceFly"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void WithActionTheTimeRunsOutAndRetryRebuildsTheLevel()
	{
		// Difficulty 2 (Action) ends the level when the time runs out.
		PlayLevel(2, 2);
		GameObject level = O_Level.level;

		Assert.True(RunUntil(delegate { return Table("M_TimeIsUpTable") != null; }, 30));
		Assert.Equal(96, O_Menu.menuLevel);
		Do("click bClose", "wait 1");

		Assert.Equal(100, O_Menu.menuLevel);
		// Retry destroys the old level object and builds a new one. The old reference then reads
		// false, and the timer starts again at 0.
		Assert.False(level);
		Assert.True(O_Level.level);
		Assert.Equal(0, O_M_Console.timeGameplay);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void WithRelaxTheTimeRunsOutAndPlayGoesOn()
	{
		// With Relax, the empty time bar does not end the level.
		PlayLevel(2, 1);

		Do("wait 30");

		Assert.Equal(0, O_M_Console.scaleTimeBar);
		Assert.Equal(100, O_Menu.menuLevel);
	}

	[Fact]
	public void PauseStopsTimeSetsVolumeResumesAndLeavesToTheMenuWithProgressSaved()
	{
		PlayFirstLevel("bRelax");

		Do("click bMenu");
		Assert.Equal(91, O_Menu.menuLevel);
		float time = O_M_Console.timeGameplay;
		// With the mouse held at (1024, 384) on the slider, the volume reads 1. Pause keeps the
		// level timer unchanged meanwhile.
		Input.mousePosition = new Vector3(1024, 384, 0);
		Input.HoldMouse(0, true);
		Input.pointed = Program.Button("bSoundVolume");
		Engine.Run(0.5f);
		Input.HoldMouse(0, false);
		Assert.Equal(1, O_Menu.soundVolume);
		Assert.Equal(time, O_M_Console.timeGameplay);

		Do("key Escape");
		Assert.Equal(100, O_Menu.menuLevel);
		// Leaving mid-level saves the progress as it was, so the level stays 1 because level 1 was
		// not won.
		Do("key Escape", "click bMainMenu", "wait 2");

		Assert.Equal(1, O_Menu.menuLevel);
		Assert.Equal(0, Count("Level"));
		Assert.Equal(1, Plist("Player_1_Anna/Player.plist")["adventureCurrentLevel"]);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ChargedMagicDeviceArmsTheCursorAndTheNextFieldClickRunsIt()
	{
		PlayLevel(3, 1);
		// Device 1 starts fully charged on level 3. Only a full charge arms the cursor.
		Assert.Equal(100, O_Gameplay.amountMD[1]);

		Do("click bMagic1");
		Assert.Equal(1, O_Gameplay.cursorMagicDeviceTip);
		Assert.Equal(1, Count("curMagicDevice"));
		Assert.True(GameObject.Find("curMagicDevice").GetComponent<AudioSource>().isPlaying);

		ClickCell(2, 3, 0.1f);
		Assert.Equal(0, O_Gameplay.amountMD[1]);
		Assert.Equal(0, O_Gameplay.cursorMagicDeviceTip);
		Assert.Equal(1, Count("blizzardCreator"));
		Engine.Run(3);
		Assert.Equal(0, Count("curMagicDevice"));
		Assert.True(O_M_LevelResult.piecesDestroyed > 0);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TenCoinsArmARefillOfADeviceOrTheTimerEachCostingTen()
	{
		StartWithPlayer("Anna");
		// 25 coins pay for two refills at 10 each. The 5 coins left cannot arm a third.
		Player.adventureAmountCouns = 25;
		Player.adventureCurrentLevel = 1;
		Do("click bAdventure", "click bPlay", "wait 4");

		Do("click bCoin");
		Assert.Equal(13, O_Gameplay.cursorMagicDeviceTip);
		Do("click bMagic1");
		Assert.Equal(9, O_Gameplay.amountMD[1]);
		Assert.Equal(15, O_Gameplay.amountCouns);

		float time = O_M_Console.timeGameplay;
		Do("click bCoin");
		Do("click bTimeBar");
		// The timer refill moves timeGameplay back by more than 10.
		Assert.True(O_M_Console.timeGameplay < time - 10);
		Assert.Equal(5, O_Gameplay.amountCouns);

		Do("click bCoin");
		// With 5 coins, bCoin leaves the cursor unarmed.
		Assert.Equal(0, O_Gameplay.cursorMagicDeviceTip);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TipPopupFreezesTimeUntilAClick()
	{
		PlayLevel(3, 1);

		Do("wait 3");
		Assert.Equal(1, Count("_Tips_Tip=7"));
		float time = O_M_Console.timeGameplay;
		Do("wait 2");
		// While the tip is shown, timeGameplay does not move.
		Assert.Equal(time, O_M_Console.timeGameplay);

		Input.Click(GameObject.Find("_Tips_Tip=7"), 0);
		Engine.Run(2);
		Assert.Equal(0, Count("_Tips_Tip=7"));
		Assert.True(O_M_Console.timeGameplay > time);
		Assert.Empty(Engine.errors);
	}
}
