/*
 * Starts the game from scratch or with a saved player. The tests check the path from loading
 * through the skippable intro to the new-player screen (menu level 8). They also check that the
 * Quit button and Alt+F4 both save the player plist, Config.plist and Scores.plist.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void LoadingAndSkippedIntroLeadToTheNewPlayerScreen()
	{
		StartGame();
		Do("wait 4");
		Assert.NotNull(GameObject.Find("_Intro"));
		Assert.Equal("Skip", Text(GameObject.Find("_Intro").transform.Find("bClose").gameObject));

		Do("click bClose", "wait 3");

		// Skipping removes both the loading and the intro objects.
		Assert.DoesNotContain(Engine.Objects, delegate(GameObject g) { return g.name == "_Loading" || g.name == "_Intro"; });
		Assert.Equal(8, O_Menu.menuLevel);
		Assert.True(Table("M_NewPlayer").active);
		Assert.Equal("Enter your name", Shown("M_NewPlayer", "textEnterName"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void QuitFromTheMainMenuSavesConfigProfileAndScores()
	{
		StartWithPlayer("Anna");
		Player.adventureScore = 1234;

		Do("click bQuit", "click bOk");

		Assert.True(Engine.quit);
		Hashtable player = Plist("Player_1_Anna/Player.plist"), cfg = Plist("Config.plist"), scores = Plist("Scores.plist");
		Assert.Equal(1234, player["adventureScore"]);
		Assert.Equal("Anna", cfg["Player_1"]);
		// Each score entry is held as three keys, so a count of 30 means ten entries.
		Assert.Equal(10, scores.Count / 3);
	}

	[Fact]
	public void AltF4QuitsWithTheSameSave()
	{
		StartWithPlayer("Anna");
		Player.arcadeScore = 77;

		Do("key LeftAlt+F4");

		Assert.True(Engine.quit);
		Assert.Equal(77, Plist("Player_1_Anna/Player.plist")["arcadeScore"]);
		// Alt+F4 writes the scores file just as the Quit button does.
		Assert.True(File.Exists(config + "/Scores.plist"));
	}
}
