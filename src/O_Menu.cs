/*
 * Drives the game's screen flow from one integer code and loads and saves the settings around it.
 * Awake resolves paths, platform, bundle extension, settings and config, then picks the first
 * screen code; Start then finds every menu object under /_Menu and leaves only M_Menu active. Each
 * frame Update passes menuLevel to HideShowMenuOb, which hides all screens once per change of
 * code, shows the matching screen, runs its refresh call once, sets the gameplay music state and
 * routes Escape to the shown screen. Screens change when menuLevel is written, directly or through
 * MenuLevel. Quit saves the config, scores and current player before exiting.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Unity component whose static fields hold the menu objects and screen state, shared across the
/// game's other classes.
/// </summary>
public class O_Menu : MonoBehaviour
{
	/// <summary>
	/// Set in Start from the child named Camera2d; the M_ fields below are each filled by
	/// SetMenuTable in Start, so they are null until Start has run.
	/// </summary>
	public static GameObject Camera2d;
	public static GameObject plane;
	public static GameObject menu;
	public static GameObject cursor;
	public static GameObject gameplay;
	public static GameObject back;
	public static GameObject backOLD;
	public static GameObject M_Menu;
	public static GameObject M_Options;
	public static GameObject M_Profiles;
	public static GameObject M_ProfDelete;
	public static GameObject M_ProfNew;
	public static GameObject M_Achievements;
	public static GameObject M_Scores;
	public static GameObject M_Help;
	public static GameObject M_NewPlayer;
	public static GameObject M_Console;
	public static GameObject M_GamePause;
	public static GameObject M_Quit;
	public static GameObject M_Adventure;
	public static GameObject M_Arcade;
	public static GameObject M_LevelResult;
	public static GameObject M_Relax;
	public static GameObject M_LevelComplete;
	public static GameObject M_Difficulty;
	public static GameObject M_TimeIsUpTable;
	public static GameObject M_TimeIsUp;
	public static GameObject M_ArcadeM;
	public static GameObject M_Congratulations;
	public static GameObject M_CongratulationsTable;
	public static GameObject M_Extras;
	public static GameObject M_BuyNow;
	public static GameObject M_RateItNow;
	public static GameObject M_Credits;
	public static GameObject M_ResetGame;
	public static GameObject M_YouLoseTable;
	public static GameObject M_YouLose;
	public static GameObject M_Stump;
	public static GameObject M_Outro;
	public static GameObject M_BuyNowELVINEX;
	public static GameObject M_MoreGames;
	/// <summary>
	/// Platform code, set to 1 by SetPlatform during Awake; Awake checks it for 5 when choosing the
	/// first screen for a new install.
	/// </summary>
	public static int ourPlatform = 1;
	public static int ourPlatformD = 1;
	public static GameObject menuClone;
	private GameObject menuMain;
	private GameObject menuOptions;
	/// <summary>
	/// Requested screen code: 1 to 24 are front-end menus, values above 80 are in-game overlays,
	/// and 100 is the running level with its console.
	/// </summary>
	public static int menuLevel;
	/// <summary>
	/// Code of the screen whose entry actions have already run; HideShowMenuOb compares it with
	/// menuLevel so those actions run once per change.
	/// </summary>
	public static int menuLevel2;
	/// <summary>
	/// Code for which the hide-everything pass last ran, so that pass happens once per new code,
	/// not every frame.
	/// </summary>
	public static int menuLevelOLD;
	/// <summary>
	/// Reset to false at the start of every HideShowMenuOb call and set true only while an overlay
	/// case such as 86, 91 or 92 is active.
	/// </summary>
	public static bool otherMenu;
	public static bool focus;
	public static bool cheats = false;
	public static bool cheatsPermit = false;
	public static bool payWallDisable = false;
	public static bool tipsHave;
	public static int showArcadeMCastle;
	/// <summary>
	/// When true, HideShowMenuOb skips its whole screen switch, so no screen is shown and Escape
	/// has no target.
	/// </summary>
	public static bool findMenuObClonesVar = false;
	public static bool findMenuObClones2Var = false;
	public static string bandleExtension;
	public static GameObject pivot;
	private bool showBFGbanner;
	/// <summary>
	/// Shared by L_Config and S_Config: loading fills it from Config.plist, and saving writes the
	/// current values back into the same table before serialising it.
	/// </summary>
	public static Hashtable configHash = new Hashtable();
	public static float soundVolume = 0.75f;
	public static float musicVolume = 0.75f;
	public static bool customCursor = true;
	public static bool customCursorOLD = false;
	public static bool fullScreen = true;
	public static bool showTips = true;
	/// <summary>
	/// Time.time at the last MusicStop call; together with timeMusicStopAmount it forces music off
	/// for that many seconds.
	/// </summary>
	public static float timeMusicStop;
	public static float timeMusicStopAmount;
	/// <summary>
	/// Only slots 1 to 4 are read and saved, as Player_1 to Player_4; slot 0 is never used. An
	/// empty string marks a free slot.
	/// </summary>
	public static string[] playerName = new string[] {
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty
	};
	public static bool resolutionValue = false;
	public static int resolutionIndex = 0;
	public static bool moreGames;
	public static string moreGamesURL1;
	public static string moreGamesURL2;

	public static string pathConfig;
	public static string pathApplicationData;

	public static string version;
	public static string language;
	public static int currentPlayer;
	public static string monoKok;
	public static string monoUok;

	/// <summary>
	/// Must run before L_Setting and L_Config, which build their file paths from these values;
	/// creating the config folder here lets S_Config write Config.plist on a first run.
	/// </summary>
	public static void SetPathes()
	{
		O_Menu.pathApplicationData = PathUtils.GetAppPath();
		O_Menu.pathConfig = PathUtils.GetPathConfig();
		if (!System.IO.Directory.Exists(O_Menu.pathConfig)) {
			System.IO.Directory.CreateDirectory(O_Menu.pathConfig);
		}
	}

	public static void SetPlatform()
	{
		O_Menu.ourPlatform = 1;
	}

	public static void SetUI()
	{
		O_Menu.monoKok = "XXXX-XXXX-XXXX-XXXX-XXXX-XXXX";
		O_Menu.monoUok = "http://www.regnow.com/softsell/nph-softsell.cgi?item=YOUR_ITEM_ID";
		if (O_Menu.ourPlatform == 1) {
		}
	}

	/// <summary>
	/// version must already hold a non-empty string, or Substring throws. A version starting with
	/// "0", such as "0.9", sets cheatsPermit; in that case cheats and payWallDisable are then set
	/// to false.
	/// </summary>
	public static void SetCheats()
	{
		O_Menu.cheatsPermit = false;
		if (O_Menu.version.Substring(0, 1) == "0") {
			O_Menu.cheatsPermit = true;
		}
		if (O_Menu.cheatsPermit) {
			O_Menu.cheats = false;
			O_Menu.payWallDisable = false;
		}
	}

	/// <summary>
	/// Chooses the bundle file suffix from the runtime: iOS, the Mac editor or player, and every
	/// other platform falls back to the PC suffix.
	/// </summary>
	public static void SetExtension()
	{
		switch (Application.platform) {
		case RuntimePlatform.IPhonePlayer:
			O_Menu.bandleExtension = ".unity3d_iOS";
			break;
		case RuntimePlatform.OSXEditor:
		case RuntimePlatform.OSXPlayer:
			O_Menu.bandleExtension = ".unity3d_Mac";
			break;
		default:
			O_Menu.bandleExtension = ".unity3d_PC";
			break;
		}
	}

	/// <summary>
	/// Maps a small code to a native analytics call: 0 starts the game, 1 and 2 start and end a
	/// level, 3 to 5 report rating actions, 6 reports a skipped mini game, and 999 ends the game.
	/// Code 7 and any unlisted code do nothing.
	/// </summary>
	public static void Flurry(int tip)
	{
		switch (tip) {
		case 0:

			CallNativeCode.FA_StartGame();
			break;
		case 1:

			CallNativeCode.FA_StartLevel(O_Gameplay.gameMode, O_Gameplay.gameType, (uint)BG.episode, (uint)O_Gameplay.currentLevel);
			break;
		case 2:

			// Reports currentLevel minus one, so a currentLevel of 5 is sent as level 4.
			CallNativeCode.FA_EndLevel(O_Gameplay.gameMode, O_Gameplay.gameType, (uint)BG.episode, (uint)(O_Gameplay.currentLevel - 1));
			break;
		case 3:

			CallNativeCode.FA_ReportingEvent("rate_btn_mainmenu_clicked", string.Empty, string.Empty);
			break;
		case 4:

			CallNativeCode.FA_ReportingEvent("ratePrompt_tapped", "button", "later");
			break;
		case 5:

			CallNativeCode.FA_ReportingEvent("ratePrompt_tapped", "button", "yes");
			break;
		case 6:

			CallNativeCode.FA_SkipMiniGame(O_Gameplay.gameMode, O_Gameplay.gameType, (uint)BG.episode, (uint)O_Gameplay.currentLevel);
			break;
		case 7:

			break;
		case 999:

			CallNativeCode.FA_EndGame();
			break;
		}
	}

	/// <summary>
	/// fullScreen is copied from the screen each frame so S_Config saves the mode the player is
	/// actually in.
	/// </summary>
	private void Update()
	{
		O_Menu.fullScreen = Screen.fullScreen;
		this.HideShowMenuOb(O_Menu.menuLevel);
		if (O_Menu.cheats) {
			O_Menu.O_Cheats();
		}
	}

	public static void O_Cheats()
	{
		if (Input.GetKeyDown(KeyCode.LeftControl)) {
			O_Audio.soundSource.PlayOneShot(O_Audio.FX_Coin);
		}
	}

	/// <summary>
	/// Forces gameplay music off for amount seconds from now; for example MusicStop(3) at time 10
	/// keeps it off until time 13, overriding the choice HideShowMenuOb makes from the screen code.
	/// </summary>
	public static void MusicStop(float amount)
	{
		O_Menu.timeMusicStopAmount = amount;
		O_Menu.timeMusicStop = Time.time;
	}

	/// <summary>
	/// Runs every frame with the current screen code. It handles Alt+F4, toggles ads, sets the
	/// music state, hides all screens once when the code changes, shows the matching screen with
	/// its one-time refresh, and sends the Escape close message to that screen.
	/// </summary>
	private void HideShowMenuOb(int menuLevel)
	{
		O_Menu.otherMenu = false;
		GameObject gameObject = null;
		if (Input.GetKey(KeyCode.LeftAlt) && Input.GetKeyDown(KeyCode.F4)) {
			O_Menu.Quit();
		}
		// The banner flag makes ShowAds and HideAds fire once on entering and once on leaving
		// screen 1, instead of every frame.
		if (menuLevel == 1) {
			if (!this.showBFGbanner) {
				this.showBFGbanner = true;
				CallNativeCode.ShowAds();
			}
		} else if (this.showBFGbanner) {
			this.showBFGbanner = false;
			CallNativeCode.HideAds();
		}
		// Music state: 1 for any overlay code above 80, 0 for menus, and -1 for the first 6
		// seconds after a result screen's timeCr for the pairs 92/94, 86/87 and 96/97.
		if (menuLevel > 80) {
			O_Audio.gameplayMusicEnable = 1;
			if (menuLevel == 94 || menuLevel == 92) {
				if (Time.time - O_M_LevelComplete.timeCr < 6f) {
					O_Audio.gameplayMusicEnable = -1;
				}
			}
			if (menuLevel == 86 || menuLevel == 87) {
				if (Time.time - O_M_YouLose.timeCr < 6f) {
					O_Audio.gameplayMusicEnable = -1;
				}
			}
			if (menuLevel == 96 || menuLevel == 97) {
				if (Time.time - O_M_TimeIsUp.timeCr < 6f) {
					O_Audio.gameplayMusicEnable = -1;
				}
			}
		} else {
			O_Audio.gameplayMusicEnable = 0;
		}
		// Checked after the screen rules so a pending MusicStop window always wins.
		if (Time.time - O_Menu.timeMusicStop < O_Menu.timeMusicStopAmount) {
			O_Audio.gameplayMusicEnable = -1;
		}
		// Runs once per new code. Example: going from 1 to 5, menuLevel2 and menuLevelOLD are both
		// 1, so this pass hides everything and sets menuLevelOLD to 5; the switch below then shows
		// Options and sets menuLevel2 to 5, and on later frames both match and the pass is
		// skipped.
		if (menuLevel != O_Menu.menuLevel2 && menuLevel != O_Menu.menuLevelOLD) {
			O_Menu.menuLevelOLD = menuLevel;
			Utilites.HideEntity(O_Menu.M_Options);
			Utilites.HideEntity(O_Menu.M_Profiles);
			Utilites.HideEntity(O_Menu.M_ProfDelete);
			Utilites.HideEntity(O_Menu.M_ProfNew);
			Utilites.HideEntity(O_Menu.M_Scores);
			Utilites.HideEntity(O_Menu.M_Help);
			Utilites.HideEntity(O_Menu.M_Quit);
			Utilites.HideEntity(O_Menu.M_Stump);
			Utilites.HideEntity(O_Menu.M_Outro);
			Utilites.HideEntity(O_Menu.M_Adventure);
			Utilites.HideEntity(O_Menu.M_Arcade);
			Utilites.HideEntity(O_Menu.M_ArcadeM);
			Utilites.HideEntity(O_Menu.M_GamePause);
			Utilites.HideEntity(O_Menu.M_NewPlayer);
			Utilites.HideEntity(O_Menu.M_LevelResult);
			Utilites.HideEntity(O_Menu.M_CongratulationsTable);
			Utilites.HideEntity(O_Menu.M_TimeIsUpTable);
			Utilites.HideEntity(O_Menu.M_YouLoseTable);
			Utilites.HideEntity(O_Menu.M_Relax);
			Utilites.HideEntity(O_Menu.M_Difficulty);
			Utilites.HideEntity(O_Menu.M_Extras);
			Utilites.HideEntity(O_Menu.M_BuyNow);
			Utilites.HideEntity(O_Menu.M_BuyNowELVINEX);
			Utilites.HideEntity(O_Menu.M_MoreGames);
			Utilites.HideEntity(O_Menu.M_RateItNow);
			Utilites.HideEntity(O_Menu.M_Achievements);
			Utilites.HideEntity(O_Menu.M_Credits);
			Utilites.HideEntity(O_Menu.M_ResetGame);
			// For overlays and screens 12, 14, 15, 19 and 22 the main menu is hidden outright; for
			// the other menu codes it is kept and only disabled.
			if (menuLevel >= 80 || menuLevel == 12 || menuLevel == 14 || menuLevel == 15 || menuLevel == 19 || menuLevel == 22) {
				Utilites.HideEntity(O_Menu.M_Menu);
			} else {
				O_M_Menu.Enable(false);
			}
			// The large result overlays are kept while moving between their paired codes, for
			// example from the 86 table to 87, so they are not hidden in the middle of that step;
			// LevelComplete is also kept at 81.
			if (menuLevel != 86 && menuLevel != 87) {
				Utilites.HideEntity(O_Menu.M_YouLose);
			}
			if (menuLevel != 94 && menuLevel != 92 && menuLevel != 81) {
				Utilites.HideEntity(O_Menu.M_LevelComplete);
			}
			if (menuLevel != 96 && menuLevel != 97) {
				Utilites.HideEntity(O_Menu.M_TimeIsUp);
			}
			if (menuLevel != 98 && menuLevel != 99) {
				Utilites.HideEntity(O_Menu.M_Congratulations);
			}
			// Codes above 80 activate the gameplay tree and run D_Particles; menu codes hide both
			// the console and the gameplay tree. The editor object is deactivated on every change.
			if (menuLevel > 80) {
				O_Menu.gameplay.SetActiveRecursively(true);
				Utilites.D_Particles();
			} else {
				Utilites.HideEntity(O_Menu.M_Console);
				Utilites.HideEntity(O_Menu.gameplay);
			}
			O_Gameplay.editor.SetActiveRecursively(false);
		}
		if (!O_Menu.findMenuObClonesVar) {
			// Each case runs its show and refresh calls only on the first frame of a new code,
			// guarded by menuLevel2, but assigns gameObject every frame so Escape can reach the
			// shown screen. Cases that leave gameObject null ignore Escape.
			switch (menuLevel) {
			case 88:

				break;
			case 89:

				break;
			case 90:
				break;
			case 1:
																	if (menuLevel != O_Menu.menuLevel2) {
																		O_Menu.menuLevel2 = 1;
        // U_M_Menu is called before the menu is shown and again after Enable(true).
        O_M_Menu.U_M_Menu();
																		Utilites.ShowMenu(O_Menu.M_Menu);
																		O_M_Menu.Enable(true);
																		O_M_Menu.U_M_Menu();
																	}
				gameObject = O_Menu.M_Menu;
				break;
			case 2:
																	if (menuLevel != O_Menu.menuLevel2) {
																		O_Menu.menuLevel2 = 2;
																		Utilites.ShowMenu(O_Menu.M_Profiles);
																	}
				gameObject = O_Menu.M_Profiles;
				break;
			case 3:
																	if (menuLevel != O_Menu.menuLevel2) {
																		O_Menu.menuLevel2 = 3;
																		Utilites.ShowMenu(O_Menu.M_ProfDelete);
																	}
				gameObject = O_Menu.M_ProfDelete;
				break;
			case 4:
																	if (menuLevel != O_Menu.menuLevel2) {
																		O_Menu.menuLevel2 = 4;
																		Utilites.ShowMenu(O_Menu.M_ProfNew);
																	}
				gameObject = O_Menu.M_ProfNew;
				break;
			case 5:
																	if (menuLevel != O_Menu.menuLevel2) {
																		O_Menu.menuLevel2 = 5;
																		Utilites.ShowMenu(O_Menu.M_Options);
																	}
				gameObject = O_Menu.M_Options;
				break;
			case 6:
																	if (menuLevel != O_Menu.menuLevel2) {
																		O_Menu.menuLevel2 = 6;
																		Utilites.ShowMenu(O_Menu.M_Scores);
																	}
				gameObject = O_Menu.M_Scores;
				break;
			case 7:
																	if (menuLevel != O_Menu.menuLevel2) {
																		O_Menu.menuLevel2 = 7;
																		Utilites.ShowMenu(O_Menu.M_Help);
																		O_M_Help.U_M_Help();
																	}
				gameObject = O_Menu.M_Help;
				break;
			case 8:
																	if (menuLevel != O_Menu.menuLevel2) {
																		O_Menu.menuLevel2 = 8;
																		Utilites.ShowMenu(O_Menu.M_NewPlayer);
																	}
				gameObject = O_Menu.M_NewPlayer;
				break;
			case 9:
																	if (menuLevel != O_Menu.menuLevel2) {
																		O_Menu.menuLevel2 = 9;
																		Utilites.ShowMenu(O_Menu.M_Difficulty);
																	}
				gameObject = O_Menu.M_Difficulty;
				break;
			case 10:
																	if (menuLevel != O_Menu.menuLevel2) {
																		O_Menu.menuLevel2 = 10;
																		Utilites.ShowMenu(O_Menu.M_Quit);
																	}
				gameObject = O_Menu.M_Quit;
				break;
			case 11:
																	if (menuLevel != O_Menu.menuLevel2) {
																		O_Menu.menuLevel2 = 11;
																		Utilites.ShowMenu(O_Menu.M_Achievements);
																	}
				gameObject = O_Menu.M_Achievements;
				break;
			case 12:
																	if (menuLevel != O_Menu.menuLevel2) {
																		O_Menu.menuLevel2 = 12;
																		Utilites.ShowMenu(O_Menu.M_Adventure);
																	}
				gameObject = O_Menu.M_Adventure;
				break;
			case 14:
																	if (menuLevel != O_Menu.menuLevel2) {
																		O_Menu.menuLevel2 = 14;
																		Utilites.ShowMenu(O_Menu.M_Arcade);
																		O_M_Arcade.U_M_Arcade();
																	}
				gameObject = O_Menu.M_Arcade;
				break;
			case 15:
																	if (menuLevel != O_Menu.menuLevel2) {
																		O_Menu.menuLevel2 = 15;
																		Utilites.ShowMenu(O_Menu.M_ArcadeM);
																		O_M_ArcadeM.U_M_ArcadeM();
																	}
				gameObject = O_Menu.M_ArcadeM;
				break;
			case 16:
																	if (menuLevel != O_Menu.menuLevel2) {
																		O_Menu.menuLevel2 = 16;
																		Utilites.ShowMenu(O_Menu.M_Extras);
																	}
				gameObject = O_Menu.M_Extras;
				break;
			case 17:
																	if (menuLevel != O_Menu.menuLevel2) {
																		O_Menu.menuLevel2 = 17;
																		Utilites.ShowMenu(O_Menu.M_BuyNow);
																	}
				gameObject = O_Menu.M_BuyNow;
				break;
			case 18:
																	if (menuLevel != O_Menu.menuLevel2) {
																		O_Menu.menuLevel2 = 18;
																		Utilites.ShowMenu(O_Menu.M_RateItNow);
																	}
				gameObject = O_Menu.M_RateItNow;
				break;
			case 19:
																	if (menuLevel != O_Menu.menuLevel2) {
																		O_Menu.menuLevel2 = 19;
																		Utilites.ShowMenu(O_Menu.M_Stump);
																	}
				gameObject = O_Menu.M_Stump;
				break;
			case 20:
																	if (menuLevel != O_Menu.menuLevel2) {
																		O_Menu.menuLevel2 = 20;
																		Utilites.ShowMenu(O_Menu.M_ResetGame);
																	}
				gameObject = O_Menu.M_ResetGame;
				break;
			case 21:
																	if (menuLevel != O_Menu.menuLevel2) {
																		O_Menu.menuLevel2 = 21;
																		Utilites.ShowMenu(O_Menu.M_Credits);
																	}
				gameObject = O_Menu.M_Credits;
				break;
			case 22:
																	if (menuLevel != O_Menu.menuLevel2) {
																		O_Menu.menuLevel2 = 22;
																		Utilites.ShowMenu(O_Menu.M_Outro);
																	}
				gameObject = O_Menu.M_Outro;
				break;
			case 23:
																	if (menuLevel != O_Menu.menuLevel2) {
																		O_Menu.menuLevel2 = 23;
																		Utilites.ShowMenu(O_Menu.M_BuyNowELVINEX);
																	}
				gameObject = O_Menu.M_BuyNowELVINEX;
				break;
			case 24:
																	if (menuLevel != O_Menu.menuLevel2) {
																		O_Menu.menuLevel2 = 24;
																		Utilites.ShowMenu(O_Menu.M_MoreGames);
																	}
				gameObject = O_Menu.M_MoreGames;
				break;
			case 86:
				// The lose overlay shows M_YouLose as a plain entity and the table as the menu;
				// code 87 then refreshes and shows M_YouLose itself.
				O_Menu.otherMenu = true;
																	if (menuLevel != O_Menu.menuLevel2) {
																		O_Menu.menuLevel2 = 86;
																		Utilites.HideEntity(O_Menu.M_Console);
																		Utilites.ShowEntity(O_Menu.M_YouLose);
																		Utilites.ShowMenu(O_Menu.M_YouLoseTable);
																	}
				gameObject = O_Menu.M_YouLoseTable;
				break;
			case 87:
																	if (menuLevel != O_Menu.menuLevel2) {
																		O_M_YouLose.U_M_YouLose();
																		O_Menu.menuLevel2 = 87;
																		Utilites.ShowMenu(O_Menu.M_YouLose);
																	}
				break;
			case 91:
				O_Menu.otherMenu = true;
																	if (menuLevel != O_Menu.menuLevel2) {
																		O_Menu.menuLevel2 = 91;
																		Utilites.HideEntity(O_Menu.M_Console);
																		Utilites.ShowMenu(O_Menu.M_GamePause);
																	}
				break;
			case 92:
				// shortMessages is set on every frame that code 92 or 94 is active, not only on
				// entry.
				O_Gameplay.shortMessages = true;
				O_Menu.otherMenu = true;
																	if (menuLevel != O_Menu.menuLevel2) {
																		O_Menu.menuLevel2 = 92;
																		Utilites.HideEntity(O_Menu.M_Console);
																		Utilites.ShowMenu(O_Menu.M_LevelResult);
																		Utilites.ShowEntity(O_Menu.M_LevelComplete);
																	}
				gameObject = O_Menu.M_LevelResult;
				break;
			case 93:
				O_Menu.otherMenu = true;
																	if (menuLevel != O_Menu.menuLevel2) {
																		O_Menu.menuLevel2 = 93;
																		Utilites.HideEntity(O_Menu.M_Console);
																		Utilites.ShowMenu(O_Menu.M_Relax);
																	}
				gameObject = O_Menu.M_Relax;
				break;
			case 94:
				O_Gameplay.shortMessages = true;
																	if (menuLevel != O_Menu.menuLevel2) {
																		O_M_LevelComplete.U_M_LevelCompleted();
																		O_Menu.menuLevel2 = 94;
																		Utilites.ShowMenu(O_Menu.M_LevelComplete);
																	}
				break;
			case 95:
				O_Menu.otherMenu = true;
																	if (menuLevel != O_Menu.menuLevel2) {
																		O_Menu.menuLevel2 = 95;
																		Utilites.HideEntity(O_Menu.M_Console);
																		Utilites.ShowMenu(O_Menu.M_Help);
																		O_M_Help.U_M_Help();
																		gameObject = O_Menu.M_Help;
																	}
				break;
			case 96:
				O_Menu.otherMenu = true;
																	if (menuLevel != O_Menu.menuLevel2) {
																		O_Menu.menuLevel2 = 96;
																		Utilites.HideEntity(O_Menu.M_Console);
																		Utilites.ShowEntity(O_Menu.M_TimeIsUp);
																		Utilites.ShowMenu(O_Menu.M_TimeIsUpTable);
																	}
				gameObject = O_Menu.M_TimeIsUpTable;
				break;
			case 97:
																	if (menuLevel != O_Menu.menuLevel2) {
																		O_M_TimeIsUp.U_M_TimeIsUp();
																		O_Menu.menuLevel2 = 97;
																		Utilites.ShowMenu(O_Menu.M_TimeIsUp);
																	}
				break;
			case 98:
				O_Menu.otherMenu = true;
																	if (menuLevel != O_Menu.menuLevel2) {
																		O_Menu.menuLevel2 = 98;
																		Utilites.HideEntity(O_Menu.M_Console);
																		Utilites.ShowEntity(O_Menu.M_Congratulations);
																		Utilites.ShowMenu(O_Menu.M_CongratulationsTable);
																	}
				gameObject = O_Menu.M_CongratulationsTable;
				break;
			case 99:
				O_Menu.otherMenu = true;
																	if (menuLevel != O_Menu.menuLevel2) {
																		O_M_Congratulations.U_M_Congratulations();
																		O_Menu.menuLevel2 = 99;
																		Utilites.ShowMenu(O_Menu.M_Congratulations);
																	}
				break;
			case 100:
																	// The level is built only when arriving from a menu
																	// code below 80, so going 12 to 100 creates a level
																	// while going from pause 91 back to 100 resumes the
																	// existing one.
																	if (menuLevel != O_Menu.menuLevel2 && O_Menu.menuLevel2 < 80) {
																		O_M_Console.globalAlpha = 1f;
																		Create.Level();
																	}
				O_Menu.menuLevel2 = 100;
				// Independent of the entry guard: whenever the console is inactive at code 100 it
				// is shown and refreshed.
				if (!O_Menu.M_Console.active) {
					Utilites.ShowEntity(O_Menu.M_Console);
					O_M_Console.U_M_Console();
				}
				break;
			}
		}
		// Escape stamps Button.timeCrMenuOb and asks the current screen to handle its close
		// button, the same as clicking bClose.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Button.timeCrMenuOb = Time.time;
			if (gameObject != null) {
				gameObject.SendMessage("O_Clicked", "bClose");
			}
		}
	}

	/// <summary>
	/// Cancels the engine's quit so Quit can save first; Quit then requests the quit itself.
	/// </summary>
	private void OnApplicationQuit()
	{
		Application.CancelQuit();
		O_Menu.Quit();
	}

	/// <summary>
	/// Order: report the game end, save config and current player, save scores, then exit.
	/// </summary>
	public static void Quit()
	{
        O_Menu.Flurry(999);
		O_Menu.S_Config();
		O_M_Scores.S_Scores();
		Application.Quit();
	}

	/// <summary>
	/// Sets the screen code; 101 is a special request that becomes the main menu code 1 and also
	/// shows the cursor.
	/// </summary>
	private void MenuLevel(int mL)
	{
		O_Menu.menuLevel = mL;
		if (O_Menu.menuLevel == 101) {
			O_Menu.menuLevel = 1;
			Utilites.ShowEntity(O_Menu.cursor);
		}
	}

	/// <summary>
	/// Runs after Awake, so menuLevel is already chosen. Every menu object is found by path and
	/// deactivated, except M_Menu, which is activated; the gameplay tree starts inactive until a
	/// code above 80 turns it on.
	/// </summary>
	private void Start()
	{
		O_Menu.pivot = new GameObject("pivot");
		base.useGUILayout = false;
		this.showBFGbanner = false;
		GC.Collect();
		O_Menu.Camera2d = base.gameObject.transform.Find("Camera2d").gameObject;
		// On iPhone the 2D camera is offset by a small amount on x and y; elsewhere it sits at the
		// origin, both at z 10.
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			O_Menu.Camera2d.transform.localPosition = new Vector3(-0.005f, -0.005f, 10f);
		} else {
			O_Menu.Camera2d.transform.localPosition = new Vector3(0f, 0f, 10f);
		}
		Player.SetCurrent();
		O_Menu.menu = base.gameObject;
		O_Menu.M_Menu = this.SetMenuTable("M_Menu", true);
		O_Menu.M_Options = this.SetMenuTable("M_Options", false);
		O_Menu.M_Profiles = this.SetMenuTable("M_Profiles", false);
		O_Menu.M_ProfDelete = this.SetMenuTable("M_ProfDelete", false);
		O_Menu.M_ProfNew = this.SetMenuTable("M_ProfNew", false);
		O_Menu.M_Scores = this.SetMenuTable("M_Scores", false);
		O_Menu.M_Help = this.SetMenuTable("M_Help", false);
		O_Menu.M_NewPlayer = this.SetMenuTable("M_NewPlayer", false);
		O_Menu.M_Console = this.SetMenuTable("M_Console", false);
		O_Menu.M_GamePause = this.SetMenuTable("M_GamePause", false);
		O_Menu.M_Quit = this.SetMenuTable("M_Quit", false);
		O_Menu.M_Stump = this.SetMenuTable("M_Stump", false);
		O_Menu.M_Outro = this.SetMenuTable("M_Outro", false);
		O_Menu.M_Adventure = this.SetMenuTable("M_Adventure", false);
		O_Menu.M_Arcade = this.SetMenuTable("M_Arcade", false);
		O_Menu.M_ArcadeM = this.SetMenuTable("M_ArcadeM", false);
		O_Menu.M_Relax = this.SetMenuTable("M_Relax", false);
		O_Menu.M_LevelResult = this.SetMenuTable("M_LevelResult", false);
		O_Menu.M_LevelComplete = this.SetMenuTable("M_LevelComplete", false);
		O_Menu.M_Difficulty = this.SetMenuTable("M_Difficulty", false);
		O_Menu.M_TimeIsUpTable = this.SetMenuTable("M_TimeIsUpTable", false);
		O_Menu.M_TimeIsUp = this.SetMenuTable("M_TimeIsUp", false);
		O_Menu.M_Congratulations = this.SetMenuTable("M_Congratulations", false);
		O_Menu.M_CongratulationsTable = this.SetMenuTable("M_CongratulationsTable", false);
		O_Menu.M_Extras = this.SetMenuTable("M_Extras", false);
		O_Menu.M_BuyNow = this.SetMenuTable("M_BuyNow", false);
		O_Menu.M_BuyNowELVINEX = this.SetMenuTable("M_BuyNowELVINEX", false);
		O_Menu.M_MoreGames = this.SetMenuTable("M_MoreGames", false);
		O_Menu.M_RateItNow = this.SetMenuTable("M_RateItNow", false);
		O_Menu.M_Achievements = this.SetMenuTable("M_Achievements", false);
		O_Menu.M_Credits = this.SetMenuTable("M_Credits", false);
		O_Menu.M_ResetGame = this.SetMenuTable("M_ResetGame", false);
		O_Menu.M_YouLoseTable = this.SetMenuTable("M_YouLoseTable", false);
		O_Menu.M_YouLose = this.SetMenuTable("M_YouLose", false);
		O_Menu.cursor = GameObject.Find("/_Menu/Cursor");
		O_Menu.plane = O_Menu.M_Console.transform.Find("M_Console/piece").gameObject;
		O_Menu.gameplay = GameObject.Find("/_Gameplay");
		O_Menu.gameplay.SetActiveRecursively(false);
	}

	/// <summary>
	/// Finds a direct child of /_Menu by name and sets its whole tree active when hide is true and
	/// inactive when it is false; a missing object makes the call throw.
	/// </summary>
	private GameObject SetMenuTable(string name, bool hide)
	{
		GameObject gameObject = GameObject.Find("/_Menu/" + name);
		gameObject.SetActiveRecursively(hide);
		return gameObject;
	}

	/// <summary>
	/// Order matters: paths first, then platform and extension, then settings (which sets version
	/// and runs SetCheats), then config (which loads player names), so AnyPlayerHome sees the saved
	/// names.
	/// </summary>
	private void Awake()
	{
		Application.backgroundLoadingPriority = ThreadPriority.Low;
		O_Menu.SetPathes();
		O_Menu.SetPlatform();
		O_Menu.SetExtension();
		O_Menu.L_Setting();
		O_Menu.L_Config();
		O_Menu.SetUI();
		text.Load();
		// With no saved player, platform 5 creates and selects a default player in slot 1 and
		// opens the main menu; any other platform, including the 1 set by SetPlatform, opens the
		// new-player screen 8.
		if (!O_Menu.AnyPlayerHome()) {
			if (O_Menu.ourPlatform == 5) {
				O_Menu.currentPlayer = 1;
				O_Menu.playerName[O_Menu.currentPlayer] = "Player";
				Player.CreateNew(1, "Player");
				Player.SetCurrent();
				O_Menu.menuLevel = 1;
			} else {
				O_Menu.menuLevel = 8;
			}
		} else {
			O_Menu.menuLevel = 1;
		}
	}

	/// <summary>
	/// True when any of slots 1 to 4 is not the empty string.
	/// </summary>
	public static bool AnyPlayerHome()
	{
		bool result;
		if (O_Menu.playerName[1] == string.Empty && O_Menu.playerName[2] == string.Empty && O_Menu.playerName[3] == string.Empty && O_Menu.playerName[4] == string.Empty) {
			result = false;
		} else {
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Copies the current settings into configHash, writes them to Config.plist in the config
	/// folder, then moves gameplay state into the player record and saves that player.
	/// </summary>
	public static void S_Config()
	{
		Utilites.HashSet(O_Menu.configHash, "Player_1", O_Menu.playerName[1]);
		Utilites.HashSet(O_Menu.configHash, "Player_2", O_Menu.playerName[2]);
		Utilites.HashSet(O_Menu.configHash, "Player_3", O_Menu.playerName[3]);
		Utilites.HashSet(O_Menu.configHash, "Player_4", O_Menu.playerName[4]);
		Utilites.HashSet(O_Menu.configHash, "SoundVolume", O_Menu.soundVolume);
		Utilites.HashSet(O_Menu.configHash, "MusicVolume", O_Menu.musicVolume);
		Utilites.HashSet(O_Menu.configHash, "FullScreen", O_Menu.fullScreen);
		Utilites.HashSet(O_Menu.configHash, "CustomCursor", O_Menu.customCursor);
		Utilites.HashSet(O_Menu.configHash, "ShowTips", O_Menu.showTips);
		Utilites.HashSet(O_Menu.configHash, "CurrentPlayerNumber", O_Menu.currentPlayer);
		Utilites.HashSet(O_Menu.configHash, "ResolutionValue", O_Menu.resolutionValue);
		Utilites.HashSet(O_Menu.configHash, "ResolutionIndex", O_Menu.resolutionIndex);
		string path = O_Menu.pathConfig + "/Config.plist";
		PListSerializer.SavePlistToFile(path, O_Menu.configHash);
		Player.GameplayToPlayer();
		Player.Save(O_Menu.currentPlayer);
	}

	/// <summary>
	/// Reads Config.plist when it exists; every key read here must be present with the type
	/// S_Config stored, or the cast throws. When the file is missing, S_Config writes one from the
	/// current defaults.
	/// </summary>
	public static void L_Config()
	{
		string path = O_Menu.pathConfig + "/Config.plist";
		if (System.IO.File.Exists(path)) {
			PListSerializer.LoadPlistFromFile(path, O_Menu.configHash);
			O_Menu.playerName[1] = (string)O_Menu.configHash["Player_1"];
			O_Menu.playerName[2] = (string)O_Menu.configHash["Player_2"];
			O_Menu.playerName[3] = (string)O_Menu.configHash["Player_3"];
			O_Menu.playerName[4] = (string)O_Menu.configHash["Player_4"];
			O_Menu.currentPlayer = (int)O_Menu.configHash["CurrentPlayerNumber"];
			O_Menu.soundVolume = (float)O_Menu.configHash["SoundVolume"];
			O_Menu.musicVolume = (float)O_Menu.configHash["MusicVolume"];
			O_Menu.fullScreen = (bool)O_Menu.configHash["FullScreen"];
			// Applies the saved full-screen mode to the screen right away.
			Screen.fullScreen = O_Menu.fullScreen;
			O_Menu.customCursor = (bool)O_Menu.configHash["CustomCursor"];
			O_Menu.showTips = (bool)O_Menu.configHash["ShowTips"];
			O_Menu.resolutionValue = (bool)O_Menu.configHash["ResolutionValue"];
			Player.Load(O_Menu.currentPlayer);
		} else {
			O_Menu.S_Config();
		}
	}

	/// <summary>
	/// Reads Settings.plist from the Load folder under the application path. Without the file,
	/// language falls back to English and the empty table leaves moreGames false and both URLs
	/// null.
	/// </summary>
	public static void L_Setting()
	{
		string path = O_Menu.pathApplicationData + "/Load/Settings.plist";
		Hashtable hashtable = new Hashtable();
		if (System.IO.File.Exists(path)) {
			PListSerializer.LoadPlistFromFile(path, hashtable);
			O_Menu.language = (string)hashtable["Language"];
			O_Menu.version = (string)hashtable["BuildVersion"];
			// Replaces the plist build version with the native one when that is available.
			O_Menu.version = O_Menu.L_Version();
		} else {
			O_Menu.language = "English";
		}
		O_Menu.moreGames = hashtable["MoreGames"] != null && (bool)hashtable["MoreGames"];
		O_Menu.moreGamesURL1 = (string)hashtable["MoreGamesUrl1"];
		O_Menu.moreGamesURL2 = (string)hashtable["MoreGamesUrl2"];
		// Runs after version is set, since SetCheats reads its first character.
		O_Menu.SetCheats();
	}

	/// <summary>
	/// Returns the native build version when it is a non-empty string, otherwise the version
	/// already loaded from the settings plist.
	/// </summary>
	public static string L_Version()
	{
		string result;
		if (CallNativeCode.GetBuildVersion() != string.Empty) {
			result = CallNativeCode.GetBuildVersion();
		} else {
			result = O_Menu.version;
		}
		return result;
	}
}
