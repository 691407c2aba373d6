using System.Collections;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void FirstPlayerIsCreatedFromATypedNameButNotFromAnEmptyOne()
	{
		StartToMenu();

		// An empty name keeps the new-player screen open and creates no "Player_1_" folder.
		Do("key Return");
		Assert.Equal(8, O_Menu.menuLevel);
		Assert.False(Directory.Exists(config + "/Player_1_"));

		Do("type Anna", "click bOk");

		Assert.Equal(1, O_Menu.menuLevel);
		Assert.Equal(0, Plist("Player_1_Anna/Player.plist")["adventureCurrentLevel"]);
		Assert.Equal("Anna", Plist("Config.plist")["Player_1"]);
		Assert.Equal("Welcome, Anna", Shown("M_Menu", "playerName"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void SwitchingProfilesSavesTheCurrentPlayerAndLoadsTheOther()
	{
		StartWithPlayer("Anna");
		// This value is saved before the switch. The 990 is set only in memory, so it reaches the
		// file only through the switch.
		Player.arcadeLock = 1; // arcade opened earlier and autosaved
		Player.Save(1);
		Player.adventureScore = 990; // a result's total, not saved yet

		Do("click bProfiles", "click playerName_2", "type Bob", "key Return");
		Assert.Equal(2, O_Menu.currentPlayer);
		// Switching away from Anna writes her unsaved score to disk.
		Assert.Equal(990, Plist("Player_1_Anna/Player.plist")["adventureScore"]);
		// The new profile does not take over the previous player's arcade lock.
		Assert.Equal(0, Plist("Player_2_Bob/Player.plist")["arcadeLock"]);
		Do("click bAdventure", "click bRelax", "click bClose", "click bNext", "key Escape");

		Do("click bProfiles", "click playerName_1");
		Assert.Equal(1, Plist("Player_2_Bob/Player.plist")["adventureCurrentLevel"]);
		Assert.Equal(1, O_Menu.currentPlayer);
		// Switching back loads Anna's file, so her saved level 0 and arcadeLock 1 return.
		Assert.Equal(0, Player.adventureCurrentLevel);
		Assert.Equal(1, Player.arcadeLock);

		Do("click bClose");
		Assert.Equal(1, O_Menu.menuLevel);
		Assert.Equal("Welcome, Anna", Shown("M_Menu", "playerName"));
		Do("click bQuit", "click bOk");
		// Quitting saves Anna again without losing the score written at the switch.
		Assert.Equal(0, Plist("Player_1_Anna/Player.plist")["adventureCurrentLevel"]);
		Assert.Equal(990, Plist("Player_1_Anna/Player.plist")["adventureScore"]);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ANewProfileNeedsANameNoOtherPlayerHas()
	{
		StartWithPlayer("Anna");

		Do("click bProfiles", "click playerName_2", "key Return");
		Assert.Equal(4, O_Menu.menuLevel);

		// A name another player already has keeps the screen open and shows textAlreadyExist. No
		// folder is made, and the current player stays 1.
		Do("type Anna", "key Return");
		Assert.Equal(4, O_Menu.menuLevel);
		Assert.Equal(new Vector3(0.5f, 1, 1), Table("M_ProfNew").transform.Find("textAlreadyExist").localScale);
		Assert.False(Directory.Exists(config + "/Player_2_Anna"));
		Assert.Equal(1, O_Menu.currentPlayer);
	}

	[Fact]
	public void DeletingRemovesTheProfileAndTheLastOneLeadsToTheNewPlayerScreen()
	{
		StartWithPlayer("Anna");
		Do("click bAdventure", "click bRelax", "click bClose", "click bNext", "key Escape");
		Do("click bProfiles", "click playerName_2", "type Bob", "key Return");

		// Deleting Bob leaves Anna as the current player on the profiles screen.
		Do("click bProfiles", "click bDelete", "click bOk");
		Assert.False(Directory.Exists(config + "/Player_2_Bob"));
		Assert.Equal(2, O_Menu.menuLevel);
		Assert.Equal(1, O_Menu.currentPlayer);
		Do("click playerName_1");
		Assert.Equal(1, Plist("Player_1_Anna/Player.plist")["adventureCurrentLevel"]);

		// Deleting the last profile leads to the new-player screen.
		Do("click bDelete", "click bOk");
		Assert.False(Directory.Exists(config + "/Player_1_Anna"));
		Assert.Equal(8, O_Menu.menuLevel);
		Assert.True(Table("M_NewPlayer").active);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void OptionsSetVolumesScreenCursorAndTipsAndKeepThemInConfig()
	{
		StartWithPlayer("Anna");

		Do("click bOptions");
		Assert.Equal(5, O_Menu.menuLevel);
		Assert.Equal("Options", Shown("M_Options", "textTitle"));
		Assert.Equal("Full screen", Shown("M_Options", "textFullScreen"));

		// This click happens before the mouse is moved, and the slider reads 0.5. The music click
		// at (1024, 384) reads 1.
		Do("click bSoundVolume");
		Input.mousePosition = new Vector3(1024, 384, 0);
		Do("click bMusicVolume", "click bFullScreen", "click bCustomCursor", "click bShowTips");
		Assert.False(Screen.fullScreen);
		// Turning the tips off hides their checkmark by scaling it to zero.
		Assert.Equal(Vector3.zero, Table("M_Options").transform.Find("M_Options/mShowTips").localScale);

		Do("click bClose");
		Assert.Equal(1, O_Menu.menuLevel);
		Hashtable cfg = Plist("Config.plist");
		Assert.Equal(0.5f, cfg["SoundVolume"]);
		Assert.Equal(1f, cfg["MusicVolume"]);
		Assert.Equal(false, cfg["FullScreen"]);
		Assert.Equal(false, cfg["CustomCursor"]);
		Assert.Equal(false, cfg["ShowTips"]);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ResetGameResetsAndSavesTheProgressAndCancelKeepsIt()
	{
		StartWithPlayer("Anna");
		Player.adventureCurrentLevel = 14;
		Player.adventureScore = 5000;
		Player.arcadeLock = 1;

		// bClose here cancels the confirmation, so the progress stays at level 14.
		Do("click bOptions", "click bResetGame", "click bClose");
		Assert.Equal(5, O_Menu.menuLevel);
		Assert.Equal(14, Player.adventureCurrentLevel);

		Do("click bResetGame", "click bOk");
		Assert.Equal(1, O_Menu.menuLevel);
		Hashtable player = Plist("Player_1_Anna/Player.plist");
		Assert.Equal(0, player["adventureCurrentLevel"]);
		Assert.Equal(0, player["adventureScore"]);
		Assert.Equal(0, player["arcadeLock"]);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void CreditsShowTheirTextAndGoBackToOptions()
	{
		StartWithPlayer("Anna");

		Do("click bOptions", "click bCredits");
		Assert.Equal(21, O_Menu.menuLevel);
		Assert.Equal("Credits, line 0", Shown("M_Credits", "page0/text0"));
		Assert.Equal("(c) The studio. All rights reserved.", Shown("M_Credits", "page0/textCopyright"));

		Do("click bClose");
		Assert.Equal(5, O_Menu.menuLevel);
		Assert.True(Table("M_Options").active);
	}

	[Fact]
	public void ScoresShowTheDefaultTableWithThePlayerMergedAndAreSavedOnQuit()
	{
		StartWithPlayer("Zoe");
		Player.adventureScore = 7777;

		Do("click bScores");
		Assert.Equal(6, O_Menu.menuLevel);
		// Zoe's 7777 is merged into the default table at row 6, and the default row at 10 holds
		// 6000.
		Assert.Equal("Zoe", Shown("M_Scores", "textPlayer6"));
		Assert.Equal("7777", Shown("M_Scores", "textMaxScore6"));
		Assert.Equal("6000", Shown("M_Scores", "textMaxScore10"));

		Do("click bClose", "click bQuit", "click bOk");
		Hashtable scores = Plist("Scores.plist");
		Assert.Equal("Zoe", scores["player6"]);
		Assert.Equal("Adventure", scores["gameMode6"]);
	}

	[Fact]
	public void ScoresFromTheFileKeepOneRowPerPlayerAndModeAndRaiseIt()
	{
		Directory.CreateDirectory(config);
		Hashtable file = new Hashtable();
		for (int i = 1; i <= 10; i++) {
			file["player" + i] = "P" + i;
			file["gameMode" + i] = "Arcade";
			// The rows score 1000, 900, …, 200 for P1 to P9, and row 10 (Zoe) scores 100.
			file["maxScore" + i] = 1100 - i * 100;
		}
		file["player10"] = "Zoe";
		file["gameMode10"] = "Arcade";
		PListSerializer.SavePlistToFile(config + "/Scores.plist", file);
		StartWithPlayer("Zoe");
		Player.arcadeScore = 750;

		Do("click bScores");

		// Zoe's 750 replaces her own row of 100 rather than adding a second one, so she ranks
		// fourth after 1000, 900 and 800. P9's 200 moves down to row 10.
		Assert.Equal("Zoe", Shown("M_Scores", "textPlayer4"));
		Assert.Equal("750", Shown("M_Scores", "textMaxScore4"));
		Assert.Equal("P9", Shown("M_Scores", "textPlayer10"));
	}

	[Fact]
	public void HelpPagesStepBothWaysAndCloseBackToTheMenu()
	{
		StartWithPlayer("Anna");

		Do("click bHelp");
		Assert.Equal(7, O_Menu.menuLevel);
		Assert.Equal("Help page 1, line 0", Shown("M_Help", "page1/text0"));

		Do("click bRight");
		Assert.Equal(2, O_M_Help.mHelpLevel);
		Assert.True(Table("M_Help").transform.Find("page2").gameObject.active);
		Assert.False(Table("M_Help").transform.Find("page1").gameObject.active);

		// The pages wrap: going left from page 2 reaches 1 and then 6.
		Do("click bLeft", "click bLeft");
		Assert.Equal(6, O_M_Help.mHelpLevel);

		Do("click bClose");
		Assert.Equal(1, O_Menu.menuLevel);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void F1DuringALevelOpensHelpAndCloseGoesBackToTheLevel()
	{
		StartWithPlayer("Anna");
		Do("click bAdventure", "click bRelax", "click bClose", "click bNext", "click bPlay", "wait 8");

		// F1 opens help over a running level, and closing it goes back to that level, which is
		// still loaded.
		Do("key F1");
		Assert.Equal(95, O_Menu.menuLevel);
		Assert.True(Table("M_Help").active);
		Do("click bClose");

		Assert.Equal(100, O_Menu.menuLevel);
		Assert.True(O_Gameplay.level);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void MoreGamesAndTheStudioLinkOpenTheirAddresses()
	{
		StartWithPlayer("Anna");

		Do("click bElvinexGames", "click bMoreGames", "click bSM", "click bSM2");
		Assert.Equal(24, O_Menu.menuLevel);
		string log = output.ToString();
		// The trailing newline makes the check match the bare studio address alone, not the
		// moregames links.
		Assert.Contains("Application.OpenURL http://www.studio.example/\n", log);
		Assert.Contains("Application.OpenURL http://www.studio.example/moregames1", log);
		Assert.Contains("Application.OpenURL http://www.studio.example/moregames2", log);

		Do("click bClose");
		Assert.Equal(1, O_Menu.menuLevel);
	}
}
