using System.Collections;
using UnityEngine;
using Xunit;

public class ProgressTests : GameTest
{
	[Fact]
	public void FirstAdventureAsksTheDifficultyAndKeepsIt()
	{
		StartWithPlayer("Anna");

		Do("click bAdventure");
		// A first-time adventure asks for the difficulty. Escaping and returning asks again, and
		// the last choice (Relax, 1) is the one saved.
		Assert.Equal(9, O_Menu.menuLevel);
		Do("click bAction", "click bClose");

		Assert.Equal(2, Player.adventureDifficulty);
		Assert.Equal(12, O_Menu.menuLevel);
		Assert.True(Table("M_Adventure").active);

		Do("key Escape", "click bAdventure");
		Assert.Equal(9, O_Menu.menuLevel);
		Do("click bRelax", "click bClose", "key Escape", "click bQuit", "click bOk");
		Assert.Equal(1, Plist("Player_1_Anna/Player.plist")["adventureDifficulty"]);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void AdventureMapStepsThePrologueAndEscapesToTheMenu()
	{
		StartWithPlayer("Anna");
		Do("click bAdventure", "click bRelax", "click bClose");
		Assert.Equal("Adventure, level 0", Shown("M_Adventure", "textTable"));
		Do("key Escape", "click bAdventure", "click bClose");

		Do("click bNext");
		Assert.Equal(1, Player.adventureCurrentLevel);
		Assert.Equal("Adventure, level 1", Shown("M_Adventure", "textTable"));
		// The prologue levels 0 to 11 belong to episode 13.
		Assert.Equal(13, Player.adventureCurrentEpisode);

		Do("key Escape");
		Assert.Equal(1, O_Menu.menuLevel);
		Do("click bQuit", "click bOk");
		Assert.Equal(1, Plist("Player_1_Anna/Player.plist")["adventureCurrentLevel"]);
		Assert.Empty(Engine.errors);
	}

	// Past the wall by the test's own set-up: the chest of found artefacts shows from level 12.
	[Fact]
	public void AdventureMapPastTheWallShowsItsEpisodeAndOpensTheChest()
	{
		MapAtLevel(12, 1);
		Assert.Equal(1, Player.adventureCurrentEpisode);
		Assert.Equal("Adventure, level 12", Shown("M_Adventure", "textTable"));
		Do("click bCoff");

		Assert.True(O_M_Adventure.cofferEn);
		Assert.Empty(Engine.errors);
	}

	// Clicks a piece that has a same piece beside it until the match-3 level ends.
	static void WinMatch3Level()
	{
		for (int click = 0; click < 60 && O_Menu.menuLevel == 100; click++) {
			bool clicked = false;
			// x + 1 and y + 1 reach 39, so fieldDim2 must be at least 40 wide.
			for (int y = 1; y < 39 && !clicked; y++)
				for (int x = 1; x < 39 && !clicked; x++) {
					int t = O_Level.fieldDim2[x, y];
					if (t > 0 && t < 100 && (O_Level.fieldDim2[x + 1, y] == t || O_Level.fieldDim2[x, y + 1] == t)) {
						Do("cell " + x + " " + y);
						clicked = true;
					}
				}
			if (!clicked) Do("wait 1");
		}
	}

	[Fact]
	public void TheAdventureIsPlayedFromTheStartUpToThePayWall()
	{
		StartWithPlayer("Anna");
		Do("click bAdventure", "click bRelax", "click bClose", "click bNext");
		for (int level = 1; level <= 10; level++) {
			Do("click bPlay", "wait 8");
			WinMatch3Level();
			Do("wait 8", "click bClose", "click bClose", "wait 2");
			Assert.Equal(level + 1, Player.adventureCurrentLevel);
		}

		Do("click bPlay");
		// After level 10 is won, Play at level 11 opens the pay wall instead of a level.
		Assert.Equal(23, O_Menu.menuLevel);
		Assert.True(Table("M_BuyNowELVINEX").active);
		Assert.Empty(Engine.errors);
	}

	// Behind the pay wall: the test's own set-up puts the player at the level where the map puts the wall.
	[Fact]
	public void PayWallRefusesAWrongKeyAndOpensNothing()
	{
		MapAtLevel(11, 1);

		Do("click bPlay");
		Assert.Equal(23, O_Menu.menuLevel);
		Do("click bKey", "type 1234-5678-9012-3456-7890-1234", "click bOk");

		Assert.Equal("The key is wrong...", O_M_BuyNowELVINEX.key);
		// A wrong key leaves resolutionValue false and keeps the wall screen open. Closing it
		// loads no level.
		Assert.False(O_Menu.resolutionValue);
		Assert.Equal(23, O_Menu.menuLevel);
		Do("click bBuy");
		Assert.Contains("Application.OpenURL " + O_Menu.monoUok, output.ToString());
		Do("click bClose");
		Assert.Equal(1, O_Menu.menuLevel);
		Assert.Null(O_Gameplay.level);
	}

	[Fact]
	public void ArcadeStaysLockedWithItsTip()
	{
		StartWithPlayer("Anna");

		Do("click bArcade", "click bArcadeUnlock");

		Assert.Equal(1, O_Menu.menuLevel);
		Assert.Equal(0, Player.arcadeLock);
	}

	[Fact]
	public void EpisodeAndBackgroundTablesAtTheirEdges()
	{
		// Pairs of level and episode at the edges. Levels 0–11 give 13, 12–23 give 1, 24 gives 2,
		// 165 gives 10, and 166–181 give 11.
		int[,] episodes = { { 0, 13 }, { 11, 13 }, { 12, 1 }, { 23, 1 }, { 24, 2 }, { 165, 10 }, { 166, 11 }, { 181, 11 } };
		for (int i = 0; i < episodes.GetLength(0); i++) {
			Player.adventureCurrentLevel = episodes[i, 0];
			O_M_Adventure.SetEpisode();
			Assert.Equal(episodes[i, 1], Player.adventureCurrentEpisode);
		}
		Player.adventureCurrentLevel = 11;
		O_M_Adventure.SetGameplayBG();
		// The background for level 11 uses 14, not the episode number 13.
		Assert.Equal(14, BG.episode);
		Player.adventureCurrentLevel = 12;
		Player.adventureCurrentEpisode = 1;
		O_M_Adventure.SetGameplayBG();
		Assert.Equal(1, BG.episode);
	}

	// A won adventure level from level 12 on opens the arcade (O_Gameplay.NextLevel); the level is past the wall by set-up.
	[Fact]
	public void WinningPastLevelTwelveOpensTheArcade()
	{
		MapAtLevel(14, 1);
		Do("click bPlay", "wait 1", "click ho1", "click ho2", "click ho3", "wait 2", "click textClickAnywhere");
		Assert.Equal(1, Player.arcadeLock);

		Do("key Escape", "click bArcade");
		Assert.Equal(15, O_Menu.menuLevel);
		Assert.True(Table("M_ArcadeM").active);
	}

	// The arcade opened by the test's own set-up (the adventure opens it at level 12).
	[Fact]
	public void ArcadeMapOpensTheNextLevelAndMarksAFullCastle()
	{
		StartWithPlayer("Anna");
		Player.arcadeLock = 1;
		// With levels 1–7 all at status 4, level 8 opens (status 1), level 9 stays locked (-1),
		// and castle 1 is marked.
		for (int level = 1; level <= 7; level++) Player.arcadeLevelStatus[level] = 4;

		Do("click bArcade");
		Assert.Equal(15, O_Menu.menuLevel);
		Do("click bNext");

		Assert.Equal(14, O_Menu.menuLevel);
		Assert.Equal(1, Player.arcadeLevelStatus[8]);
		Assert.Equal(-1, Player.arcadeLevelStatus[9]);
		Assert.Equal(1, Player.arcadeCastleLock[1]);
		Assert.Equal(0, Player.arcadeCastleLock[2]);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void AchievementsShowTheEarnedAndEachSaveReportsThem()
	{
		StartWithPlayer("Anna");
		Player.arcadeCastleLock[1] = 1;
		Player.storyPersLock[2] = 1;

		Do("click bAchievements");

		Assert.Same(mat.M_ConsolePers, O_M_Achievements.castle[1].renderer.material);
		Assert.Same(O_M_Achievements.darkMat, O_M_Achievements.castle[2].renderer.material);
		Assert.Same(mat.M_ConsolePers, O_M_Achievements.pers[2].renderer.material);
		output.GetStringBuilder().Clear();
		Do("key Escape", "click bQuit", "click bOk");
		// Each save reports the earned castle and character achievements with 100.
		Assert.Contains("GC_SendAchievements(castleOfSnowQueen_HD, 100)", output.ToString());
		Assert.Contains("GC_SendAchievements(saviorOfFebruary_HD, 100)", output.ToString());
	}

	// The last level, reached by the test's own set-up: its win leads to the outro and the stump of rescued characters.
	[Fact]
	public void LastAdventureLevelEndsInTheOutroAndTheStump()
	{
		MapAtLevel(181, 1);
		Do("click bPlay", "wait 4");

		Do("click 01_Left", "click 02_Left", "click 03_Left", "click 04_Left", "click 05_Left", "click 06_Left", "wait 12");
		Assert.Equal(1, Player.storyPersLock[11]);
		Assert.True(O_Gameplay.endAdventure);
		Do("click bClose");
		// 22 is the outro. Escape here leaves it before its pages end.
		Assert.Equal(22, O_Menu.menuLevel);
		// Closed early, the last level won again (by set-up): the outro counts only its own five pictures.
		Do("key Escape");
		Player.adventureCurrentLevel = 181;
		Do("click bAdventure", "click bPlay", "wait 4");
		Do("click 01_Left", "click 02_Left", "click 03_Left", "click 04_Left", "click 05_Left", "click 06_Left", "wait 12", "click bClose");
		// On the second pass, only the outro's own five pictures count toward countLoadedTex.
		Assert.Equal(5, O_M_Outro.countLoadedTex);
		// Pages the outro through at most 12 clicks until it gives way to the stump.
		for (int page = 0; page < 12 && O_Menu.menuLevel == 22; page++) Do("wait 4", "click textTable");
		Do("wait 2");

		Assert.Equal(19, O_Menu.menuLevel);
		Assert.True(Table("M_Stump").active);
		// After the last level, the adventure level reads 1 again.
		Assert.Equal(1, Player.adventureCurrentLevel);
		Assert.Empty(Engine.errors);
	}

	// The arcade opened by set-up; its first level is won with two group clicks (its field as Adventure/1's).
	[Fact]
	public void ArcadeLevelIsPlayedAndItsResultGoesOnToTheNextLevel()
	{
		StartWithPlayer("Anna");
		Player.arcadeLock = 1;

		Do("click bArcade", "click bNext", "click level1", "click bPlay", "wait 8", "cell 1 4", "cell 3 4", "wait 8");
		Assert.Equal("Arcade", O_Gameplay.gameMode);
		Assert.Equal(92, O_Menu.menuLevel);
		Do("click bClose", "click bClose", "wait 8");

		Assert.Equal(100, O_Menu.menuLevel);
		Assert.Equal(2, O_Gameplay.currentLevel);
		// A win leaves the level's status at 2 or more and moves the arcade to level 2.
		Assert.True(Player.arcadeLevelStatus[1] >= 2);
		Assert.Empty(Engine.errors);
	}

	// After an arcade level: the castles when its month is complete, the map when the next level is in another month.
	[Fact]
	public void ArcadeResultShowsTheCastlesOrTheMapAtTheEndOfAMonth()
	{
		StartWithPlayer("Anna");
		Player.arcadeCurrentMonth = 1;
		Player.arcadeCurrentLevel = 8;
		for (int level = 1; level <= 7; level++) Player.arcadeLevelStatus[level] = 4;
		O_M_LevelResult.GoNextArcade();
		Assert.Equal(15, O_Menu.menuLevel);
		Assert.Equal(1, O_Menu.showArcadeMCastle);

		// With a single month level below 4, the result shows the map instead of the castles.
		Player.arcadeLevelStatus[7] = 3;
		O_M_LevelResult.GoNextArcade();
		Assert.Equal(14, O_Menu.menuLevel);
	}
}
