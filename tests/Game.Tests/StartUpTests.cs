/*
 * Builds the _Menu object by hand, adding Player and then O_Menu. Each test checks what the menu
 * reads at start: with no player it asks for a name and writes Config.plist, and with one it opens
 * the main menu.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartUpTests : GameTest
{
	static void StartMenu()
	{
		GameObject menu = new GameObject("_Menu");
		menu.AddComponent<Player>();
		menu.AddComponent<O_Menu>();
	}

	[Fact]
	public void FirstStartReadsSettingsAndTextAndAsksForANewPlayer()
	{
		StartMenu();

		Assert.Equal("English", O_Menu.language);
		Assert.Equal("1.0.0", O_Menu.version);
		Assert.Equal("Magic Adventure", text.tips["Title"]);
		Assert.Equal(8, O_Menu.menuLevel);
		Assert.True(File.Exists(config + "/Config.plist"));
	}

	[Fact]
	public void StartWithAPlayerLoadsThePlayerAndShowsTheMainMenu()
	{
		StartMenu();
		Player.CreateNew(1, "Anna");
		// The asserted values come from the second start, after FreshStart, with the player made
		// by CreateNew.
		FreshStart();

		StartMenu();

		Assert.Equal(1, O_Menu.menuLevel);
		Assert.Equal(1, O_Menu.currentPlayer);
		Assert.Equal("Anna", O_Menu.playerName[1]);
		Assert.Equal(1, Player.arcadeLevelStatus[1]);
		// A new player has arcade level 1 open (1) and level 2 locked (-1).
		Assert.Equal(-1, Player.arcadeLevelStatus[2]);
	}
}
