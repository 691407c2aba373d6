/*
 * Drives adventure levels 14 (hidden object), 16 (puzzle) and 23 (spot the difference) through
 * scripted clicks and waits, then checks static game state such as the level object's name, the
 * console widgets, the score, the menu level and the player's progress. Each test enters its level
 * through PlayAdventureLevel. Level reaches children of the loaded level object. NativeCalls
 * captures only the output written while its own commands run.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The adventure's mini-games: Adventure/14 hidden object, 16 puzzle, 23 spot the difference (the end of episode 1).
public class MiniGameTests : GameTest
{
	// The player's save already stands at that level (past the pay wall of level 11); Play on the map opens it.
	void PlayAdventureLevel(int level)
	{
		MapAtLevel(level, 1);
		// The one-second wait runs before any test reads O_Gameplay.level, so the level object is
		// in place when the assertions begin.
		Do("click bPlay", "wait 1");
	}

	/// <summary>
	/// A missing child makes Find return null and the .gameObject access throw, so the tests check
	/// absence through Engine.Objects instead.
	/// </summary>
	static GameObject Level(string child) { return O_Gameplay.level.transform.Find(child).gameObject; }

	string NativeCalls(params string[] lines)
	{
		// Clearing drops everything written before, so the returned text holds only what these
		// lines wrote. Without it, a Contains check could match a call made during loading.
		output.GetStringBuilder().Clear();
		Do(lines);
		return output.ToString();
	}

	[Fact]
	public void HiddenObjectLevelIsPlayedToTheRelaxScreenAndTheMap()
	{
		PlayAdventureLevel(14);
		Assert.Equal("LevelHO", O_Gameplay.level.name);
		Assert.Equal("Hidden-object task 6, left: 3", Text(O_M_Console.textHOTask));
		Assert.True(O_M_Console.borderHO.active && O_M_Console.bHint.active && !O_M_Console.bSkip.active);

		Do("click ho1");
		// Each found object adds 100 and lowers the left counter by one: 3 becomes 2 here, and
		// three objects give 300 further on.
		Assert.Equal(100, O_Gameplay.playerScoreTemp);
		Assert.Equal("Hidden-object task 6, left: 2", Text(O_M_Console.textHOTask));

		Do("click bHintBody");
		Assert.Equal(new Vector3(2, 0, 2), Level("_Butterfly_Hint").transform.localPosition);

		Do("click ho2", "click ho3", "wait 2");
		Assert.Equal(300, O_Gameplay.playerScoreTemp);
		// Menu level 93 is the relax screen, and winning moves the adventure from level 14 to 15.
		Assert.Equal(93, O_Menu.menuLevel);
		Assert.True(Table("M_Relax").active);
		Assert.Equal(15, Player.adventureCurrentLevel);

		Do("click textClickAnywhere", "wait 1");
		Assert.Equal(12, O_Menu.menuLevel);
		// Leaving the relax screen for the map (menu level 12) removes the level object.
		Assert.DoesNotContain(Engine.Objects, delegate(GameObject g) { return g.name == "LevelHO"; });
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void HintIsUsedUpAndRechargesOverTime()
	{
		PlayAdventureLevel(14);
		Do("click bHintBody", "wait 2");
		// A used hint is gone after two seconds.
		Assert.DoesNotContain(Engine.Objects, delegate(GameObject g) { return g.name == "_Butterfly_Hint"; });

		Do("click bHintBody");
		// An immediate second click shows nothing until the hint recharges.
		Assert.DoesNotContain(Engine.Objects, delegate(GameObject g) { return g.name == "_Butterfly_Hint"; });

		Do("wait 15", "click bHintBody");
		// With nothing found yet, the hint lands at (1,0,2). The first test saw (2,0,2) after ho1
		// had been found.
		Assert.Equal(new Vector3(1, 0, 2), Level("_Butterfly_Hint").transform.localPosition);
	}

	[Fact]
	public void SpotTheDifferenceLevelRescuesTheCharacterAndEndsInCongratulations()
	{
		PlayAdventureLevel(23);
		Assert.Equal("LevelSP", O_Gameplay.level.name);
		Transform bg = O_Menu.back.transform.Find("BG014");
		Assert.Same(bg.Find("pers1").renderer.material, bg.Find("pers12").renderer.material);
		Assert.True(O_M_Console.borderSDtask.active && O_M_Console.bSkip.active && !O_M_Console.textHOTask.active);
		// The differences become clickable after four seconds. The left copy of difference 01 is
		// still hidden at that point.
		Do("wait 4");
		Assert.False(Level("All_Left/Objects_Left/01_Left").renderer.enabled);

		Do("click 01_Right");
		Assert.True(Level("All_Left/Objects_Left/01_Left").renderer.enabled);
		// A found difference loses its collider, so it cannot be scored a second time.
		Assert.Null(Level("All_Left/Objects_Left/01_Left").GetComponent<Collider>());
		Assert.Equal(500, O_Gameplay.playerScoreTemp);

		Do("click 02_Left", "click 03_Left", "click 04_Right", "click 05_Right", "click 06_Left", "wait 1");
		// Six differences at 500 each give 3000.
		Assert.Equal(3000, O_Gameplay.playerScoreTemp);
		Do("wait 11");
		Assert.True(O_M_Console.taskSD[6].renderer.enabled);
		Assert.Equal(1, Player.storyPersLock[1]);
		Assert.Equal(98, O_Menu.menuLevel);
		Assert.True(Table("M_CongratulationsTable").active);

		Do("click bClose", "wait 1");
		Assert.Equal(12, O_Menu.menuLevel);
		Assert.Equal(24, Player.adventureCurrentLevel);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void SkipOfASpotTheDifferenceStillRescuesTheCharacter()
	{
		PlayAdventureLevel(23);
		// Skip acts only after this wait. The puzzle test shows an early click leaving menu level
		// 100 unchanged.
		Do("wait 16");
		string calls = NativeCalls("click bSkipBody");
		Assert.Contains("FA_SkipMiniGame(Adventure, 2, 14, 23)", calls);

		Do("wait 9");
		// A skip scores nothing but still sets the rescue flag.
		Assert.Equal(0, O_Gameplay.playerScoreTemp);
		Assert.Equal(1, Player.storyPersLock[1]);
		Assert.Equal(98, O_Menu.menuLevel);
	}

	[Fact]
	public void PuzzleLevelShowsItsPictureAndSkipEndsItToTheRelaxScreen()
	{
		PlayAdventureLevel(16);
		Assert.Equal("LevelPuzzle", O_Gameplay.level.name);
		Assert.Same(O_LevelPuzzle.matBase, Level("picture").renderer.material);
		Assert.Equal("1", O_LevelPuzzle.texBase.name);
		Assert.True(O_M_Console.borderPuzzle.active && O_M_Console.bSkip.active && !O_M_Console.bHint.active);

		Do("click bSkipBody");
		// This early skip leaves the game on menu level 100.
		Assert.Equal(100, O_Menu.menuLevel);

		Do("wait 16", "click bSkipBody", "wait 2");
		Assert.Equal(93, O_Menu.menuLevel);
		Assert.True(Table("M_Relax").active);
		Assert.Equal(17, Player.adventureCurrentLevel);

		Do("click textClickAnywhere", "wait 1");
		Assert.Equal(12, O_Menu.menuLevel);
		Assert.DoesNotContain(Engine.Objects, delegate(GameObject g) { return g.name == "LevelPuzzle"; });
		Assert.Empty(Engine.errors);
	}
}
