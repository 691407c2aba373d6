/*
 * Holds one player's progress in static fields, in two parallel sets for the Arcade and Adventure
 * modes, plus wallpaper flags. Reset and CreateNew write starting values. PlayerToGameplay copies
 * the set for the current O_Gameplay.gameMode into O_Gameplay, and GameplayToPlayer copies it back
 * after play. Save writes every field under a fixed key into playerHash[n] and serialises it to a
 * plist under O_Menu.pathConfig. Load reads that file back and pushes the values into gameplay.
 * The per-episode arrays use indices 1..12 and the level statuses use 1..84, leaving slot 0
 * unused.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour {
	/// <summary>
	/// One Hashtable per player slot. Awake creates slots 1 to 4, and Load replaces slot n with a
	/// fresh table before reading into it.
	/// </summary>
	public static Hashtable[] playerHash = new Hashtable[5];
	
	public static int arcadeDifficulty = 0;
	public static int arcadeProgressLevels = 0;
	public static int arcadeCurrentEpisode = 0;
	public static int arcadeCurrentMonth = 0;
	public static float arcadeCurrentMonth2 = 0;
	public static int arcadeCurrentLevel = 0;
	public static int arcadeScore = 0;
	public static int arcadeAmountCouns = 0;
	public static string arcadeUnfinishedLevel = string.Empty;
	/// <summary>
	/// These arrays are sized 14 and 85, but every loop in this class touches only indices 1..12 or
	/// 1..84.
	/// </summary>
	public static int[] arcadeAmountMD = new int[14];
	public static int[] arcadeLevelStatus = new int[85];
	public static int[] arcadeCastleLock = new int[14];
	public static int arcadeLock = 0;
	
	public static int adventureDifficulty = 0;
	public static int adventureProgressLevels = 0;
	public static int adventureCurrentEpisode = 0;
	public static int adventureCurrentLevel = 0;
	public static int adventureScore = 0;
	public static int[] adventureAmountMD = new int[14];
	public static int adventureAmountCouns = 0;
	public static string adventureUnfinishedLevel = string.Empty;
	public static int[] storyPersLock = new int[14];
	
	/// <summary>
	/// Only indices 0..30 are cleared, saved or loaded.
	/// </summary>
	public static int[] wallpaperSetV = new int[40];
	
	void Update () {
		
	}
	
	/// <summary>
	/// Restores both modes to their starting progress. Unlike CreateNew, it leaves wallpaperSetV
	/// and the player directory alone, then pushes the values into O_Gameplay and calls
	/// O_Menu.S_Config.
	/// </summary>
	public static void Reset () {
		arcadeDifficulty = 1;
		arcadeProgressLevels = 1;
		arcadeCurrentEpisode = 1;
		arcadeCurrentLevel = 1;
		arcadeScore = 0;
		arcadeCurrentMonth = 1;
		arcadeAmountCouns = 0;
		arcadeUnfinishedLevel = string.Empty;
		arcadeLock = 0;
		for (int n = 1; n <= 12; n ++) {
			arcadeAmountMD[n] = -1;
		}
		for (int n = 1; n <= 84; n ++) {
			arcadeLevelStatus[n] = -1;
		}
		// Arcade level 1 starts with status 1 and every other level starts at -1.
		arcadeLevelStatus[1] = 1;
		for (int n = 1; n <= 12; n ++) {
			arcadeCastleLock[n] = 0;
		}
		
		adventureDifficulty = 1;
		adventureProgressLevels = 1;
		adventureCurrentEpisode = 1;
		// Adventure starts at level 0 while arcade starts at level 1.
		adventureCurrentLevel = 0;
		adventureScore = 0;
		for (int n = 1; n <= 12; n ++) {
			adventureAmountMD[n] = -1;
		}
		adventureAmountCouns = 0;
		adventureUnfinishedLevel = string.Empty;
		for (int n = 1; n <= 12; n ++) {
			storyPersLock[n] = 0;
		}
		
		PlayerToGameplay();
		O_Menu.S_Config();
	}
	
	/// <summary>
	/// The directory name Player_{number}_{name} must match the path Save and Load build from
	/// O_Menu.playerName, which is set just below. No plist is written here; the defaults exist
	/// only in memory until Save runs.
	/// </summary>
	public static void CreateNew (int number, string name) {
		System.IO.Directory.CreateDirectory (O_Menu.pathConfig + "/Player_" + number + "_" + name);
		
		O_Menu.playerName[number] = name;
		O_Menu.currentPlayer = number;
		
		arcadeDifficulty = 1;
		arcadeProgressLevels = 1;
		arcadeCurrentEpisode = 1;
		arcadeCurrentLevel = 1;
		arcadeScore = 0;
		arcadeCurrentMonth = 1;
		arcadeAmountCouns = 0;
		arcadeUnfinishedLevel = string.Empty;
		arcadeLock = 0;
		for (int n = 1; n <= 12; n ++) {
			arcadeAmountMD[n] = -1;
		}
		for (int n = 1; n <= 84; n ++) {
			arcadeLevelStatus[n] = -1;
		}
		arcadeLevelStatus[1] = 1;
		for (int n = 1; n <= 12; n ++) {
			arcadeCastleLock[n] = 0;
		}
		
		adventureDifficulty = 1;
		adventureProgressLevels = 1;
		adventureCurrentEpisode = 1;
		adventureCurrentLevel = 0;
		adventureScore = 0;
		for (int n = 1; n <= 12; n ++) {
			adventureAmountMD[n] = -1;
		}
		adventureAmountCouns = 0;
		adventureUnfinishedLevel = string.Empty;
		for (int n = 1; n <= 12; n ++) {
			storyPersLock[n] = 0;
		}
		
		for (int n = 0; n <= 30; n ++) {
			wallpaperSetV[n] = 0;
		}
		
		PlayerToGameplay();
		O_Menu.S_Config();
	}
	
	/// <summary>
	/// Shows the welcome text only when the menu label exists, then loads the data for
	/// O_Menu.currentPlayer.
	/// </summary>
	public static void SetCurrent () {
		if (O_M_Menu.playerNameM != null) {
			Utilites.U_Text (O_M_Menu.playerNameM, O_M_Menu.stringWelcome + O_Menu.playerName[O_Menu.currentPlayer]);
			O_M_Menu.playerNameM.renderer.material = O_M_Menu.font;
		}
		
		Load (O_Menu.currentPlayer);
	}
	
	/// <summary>
	/// Under TrophyWay, or any other mode name, O_Gameplay keeps its values. playerScoreTemp is
	/// still reset to playerScore in every case.
	/// </summary>
	public static void PlayerToGameplay () {
		switch (O_Gameplay.gameMode) {
		case "Adventure":
			O_Gameplay.playerDifficulty = adventureDifficulty;
			O_Gameplay.progressLevels = adventureProgressLevels;
			O_Gameplay.currentEpisode = adventureCurrentEpisode;
			O_Gameplay.currentLevel = adventureCurrentLevel;
			O_Gameplay.playerScore = adventureScore;
			for (int n = 1; n <= 12; n ++) {
				O_Gameplay.amountMD[n] = adventureAmountMD[n];
			}
			O_Gameplay.amountCouns = adventureAmountCouns;
			O_Gameplay.unfinishedLevel = adventureUnfinishedLevel;
			break;
		case "Arcade":
			O_Gameplay.playerDifficulty = arcadeDifficulty;
			O_Gameplay.progressLevels = arcadeProgressLevels;
			O_Gameplay.currentEpisode = arcadeCurrentEpisode;
			O_Gameplay.currentLevel = arcadeCurrentLevel;
			O_Gameplay.playerScore = arcadeScore;
			for (int n = 1; n <= 12; n ++) {
				O_Gameplay.amountMD[n] = arcadeAmountMD[n];
			}
			O_Gameplay.amountCouns = arcadeAmountCouns;
			O_Gameplay.unfinishedLevel = arcadeUnfinishedLevel;
			break;
		case "TrophyWay":
			break;
		}
		
		O_Gameplay.playerScoreTemp = O_Gameplay.playerScore;
	}
	
	/// <summary>
	/// Each branch is skipped when currentEpisode is 0, so the stored progress stays as it was. The
	/// arcade branch does not copy currentEpisode back.
	/// </summary>
	public static void GameplayToPlayer () {
		switch (O_Gameplay.gameMode) {
		case "Adventure":
			if (O_Gameplay.currentEpisode != 0) {
				adventureDifficulty = O_Gameplay.playerDifficulty;
				adventureProgressLevels = O_Gameplay.progressLevels;
				adventureCurrentEpisode = O_Gameplay.currentEpisode;
				adventureCurrentLevel = O_Gameplay.currentLevel;
				// The score is rounded up on storage, so 12.2 becomes 13.
				adventureScore = (int) Mathf.Ceil (O_Gameplay.playerScore);
				for (int n = 1; n <= 12; n ++) {
					adventureAmountMD[n] = O_Gameplay.amountMD[n];
				}
				adventureAmountCouns = O_Gameplay.amountCouns;
				adventureUnfinishedLevel = O_Gameplay.unfinishedLevel;
			}
			break;
		case "Arcade":
			if (O_Gameplay.currentEpisode != 0) {
				arcadeDifficulty = O_Gameplay.playerDifficulty;
				arcadeProgressLevels = O_Gameplay.progressLevels;
				arcadeCurrentLevel = O_Gameplay.currentLevel;
				arcadeScore = (int) Mathf.Ceil (O_Gameplay.playerScore);
				for (int n = 1; n <= 12; n ++) {
					arcadeAmountMD[n] = O_Gameplay.amountMD[n];
				}
				arcadeAmountCouns = O_Gameplay.amountCouns;
				arcadeUnfinishedLevel = O_Gameplay.unfinishedLevel;
			}
			break;
		case "TrophyWay":
			break;
		}
		
		// This runs in every mode, even when the copy above was skipped.
		O_M_Achievements.SendRetrievedAchievements();
	}
	
	/// <summary>
	/// The guard checks O_Menu.currentPlayer rather than n, so nothing is saved while player 0 is
	/// current or slot n has no name. Keys such as arcAMD, aLS, aCL, advAMD, sPL and wall are
	/// followed by the array index and must match the keys Load reads.
	/// </summary>
	public static void Save (int n) {
		if (O_Menu.currentPlayer != 0 && O_Menu.playerName[n] != string.Empty) {
			Utilites.HashSet (playerHash[n], "arcadeDifficulty", arcadeDifficulty);
			Utilites.HashSet (playerHash[n], "arcadeProgressLevels", arcadeProgressLevels);
			Utilites.HashSet (playerHash[n], "arcadeCurrentEpisode", arcadeCurrentEpisode);
			Utilites.HashSet (playerHash[n], "arcadeCurrentMonth", arcadeCurrentMonth);
			Utilites.HashSet (playerHash[n], "arcadeCurrentLevel", arcadeCurrentLevel);
			Utilites.HashSet (playerHash[n], "arcadeScore", arcadeScore);
			
			Utilites.HashSet (playerHash[n], "arcadeLock", arcadeLock);
			
			for (int i = 1; i <= 12; i ++) {
				Utilites.HashSet (playerHash[n], "arcAMD" + i, arcadeAmountMD[i]);
			}
			Utilites.HashSet (playerHash[n], "arcadeAmountCouns", arcadeAmountCouns);
			Utilites.HashSet (playerHash[n], "arcadeUnfinishedLevel", arcadeUnfinishedLevel);
			
			for (int i = 1; i <= 84; i ++) {
				Utilites.HashSet (playerHash[n], "aLS" + i, arcadeLevelStatus[i]);
			}
			for (int i = 1; i <= 12; i ++) {
				Utilites.HashSet (playerHash[n], "aCL" + i, arcadeCastleLock[i]);
			}
			
			Utilites.HashSet (playerHash[n], "adventureDifficulty", adventureDifficulty);
			Utilites.HashSet (playerHash[n], "adventureProgressLevels", adventureProgressLevels);
			Utilites.HashSet (playerHash[n], "adventureCurrentEpisode", adventureCurrentEpisode);
			Utilites.HashSet (playerHash[n], "adventureCurrentLevel", adventureCurrentLevel);
			Utilites.HashSet (playerHash[n], "adventureScore", adventureScore);
			for (int i = 1; i <= 12; i ++) {
				Utilites.HashSet (playerHash[n], "advAMD" + i, adventureAmountMD[i]);
			}
			for (int i = 1; i <= 12; i ++) {
				Utilites.HashSet (playerHash[n], "sPL" + i, storyPersLock[i]);
			}
			Utilites.HashSet (playerHash[n], "adventureAmountCouns", adventureAmountCouns);
			Utilites.HashSet (playerHash[n], "adventureUnfinishedLevel", adventureUnfinishedLevel);
			
				// This only prints to the console; the save goes ahead either way.
				if (adventureCurrentEpisode == 0) {
					print ("BLAAAAAAAAAAAAA!!!!!!!!!!!!!!");
				}
			
			for (int n1 = 0; n1 <= 30; n1 ++) {
				Utilites.HashSet (playerHash[n], "wall" + n1, wallpaperSetV[n1]);
			}
			
			// The path is the directory created by CreateNew plus the file Player.plist.
			string hPath = O_Menu.pathConfig + "/Player_" + n + "_" + O_Menu.playerName[n] + "/Player.plist";
			PListSerializer.SavePlistToFile (hPath, playerHash[n]);
		}
	}
	
	/// <summary>
	/// A slot with an empty name is ignored. Every key read here must be in the file, because
	/// unboxing a missing (null) entry with an (int) cast throws.
	/// </summary>
	public static void Load (int n) {
		if (O_Menu.playerName[n] != string.Empty) {
			string hPath = O_Menu.pathConfig + "/Player_" + n + "_" + O_Menu.playerName[n] + "/Player.plist";
			playerHash[n] = new Hashtable();
			PListSerializer.LoadPlistFromFile (hPath, playerHash[n]);
			
			arcadeDifficulty = (int) playerHash[n]["arcadeDifficulty"];
			arcadeProgressLevels = (int) playerHash[n]["arcadeProgressLevels"];
			arcadeCurrentEpisode = (int) playerHash[n]["arcadeCurrentEpisode"];
			arcadeCurrentMonth = (int) playerHash[n]["arcadeCurrentMonth"];
			arcadeCurrentLevel = (int) playerHash[n]["arcadeCurrentLevel"];
			arcadeScore = (int) playerHash[n]["arcadeScore"];
			
			arcadeLock = (int) playerHash[n]["arcadeLock"];
			
			for (int i = 1; i <= 12; i ++) {
				arcadeAmountMD[i] = (int) playerHash[n]["arcAMD" + i];
			}
			arcadeAmountCouns = (int) playerHash[n]["arcadeAmountCouns"];
			arcadeUnfinishedLevel = (string) playerHash[n]["arcadeUnfinishedLevel"];
			
			for (int i = 1; i <= 84; i ++) {
				arcadeLevelStatus[i] = (int) playerHash[n]["aLS" + i];
			}
			for (int i = 1; i <= 12; i ++) {
				arcadeCastleLock[i] = (int) playerHash[n]["aCL" + i];
			}
			
			adventureDifficulty = (int) playerHash[n]["adventureDifficulty"];
			adventureProgressLevels = (int) playerHash[n]["adventureProgressLevels"];
			adventureCurrentEpisode = (int) playerHash[n]["adventureCurrentEpisode"];
			adventureCurrentLevel = (int) playerHash[n]["adventureCurrentLevel"];
			adventureScore = (int) playerHash[n]["adventureScore"];
			for (int i = 1; i <= 12; i ++) {
				adventureAmountMD[i] = (int) playerHash[n]["advAMD" + i];
			}
			for (int i = 1; i <= 12; i ++) {
				storyPersLock[i] = (int) playerHash[n]["sPL" + i];
			}
			adventureAmountCouns = (int) playerHash[n]["adventureAmountCouns"];
			adventureUnfinishedLevel = (string) playerHash[n]["adventureUnfinishedLevel"];
			
			for (int n1 = 0; n1 <= 30; n1 ++) {
				wallpaperSetV[n1] = (int) playerHash[n]["wall" + n1];
			}
			// The freshly loaded values take effect in O_Gameplay for the current gameMode.
			PlayerToGameplay();
		}
	}
	
	/// <summary>
	/// Slot 0 gets no table here, so Save and Load work on slot 0 only after Load has created its
	/// table.
	/// </summary>
	void Awake () {
		for (int n = 1; n <= 4; n ++) {
			playerHash[n] = new Hashtable();
		}
	}

	void Start () {
	
	}
}
