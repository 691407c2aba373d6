/*
 * Holds the shared gameplay state as statics and drives the per-frame flow of a level. Update
 * decides from the menu flags whether gameplay is active and fades the console materials toward
 * that state. It also shows tips once a delay for each game type has passed since timeCrLevel.
 * Once endLevel is set, a second has passed and O_Menu.menuLevel is 100, Update calls NextLevel.
 * NextLevel calls Player.GameplayToPlayer, moves the adventure or arcade counter, picks the next
 * menu, then calls Player.PlayerToGameplay and O_Menu.S_Config. Start resets flags and builds a
 * pool of 256 planes under the Temporary child.
 */
using UnityEngine;

public class O_Gameplay : MonoBehaviour {

				public static bool endLevel = false;
				public static bool timeFreeze = false;
				public static bool endAdventure = false;
				public static int itsEditor = 0;
				public static int cursorMagicDeviceTip = 0; //the current tip of spell on the cursor
				public static GameObject editor;
				public static GameObject temp; //for temporary objects
				public static GameObject level; //the current layout
				public static int accuracyAmateurTrophy7=0; //for trophy 7, accuracy amateur
				public static bool gameplayIsActive = false; //gameplay is active or not
				//CHEATS
				public bool levelSAR; //show and hide the level
				public bool levelActive; //remove or replace your level with the same level
				public bool consoleActive; //remove or replace the console
				//OTHER>>>>>>>>>>>>>>>>>
				public static float playerScoreTemp=0; //collected scores
				public static float playerScoreOLD=0; //the score at the start of the level
				/// <summary>
				/// Indexed directly by the O_Level.consMagic values; the full-ammo cheat fills
				/// those three slots to 100.
				/// </summary>
				public static int[] amountMD = new int[14]; //magic device capacity
				public static float timeFreezeTime=0; //braking time
				public static float timeCrLevel=0; //the time of game level load, to measure the game level duration.
				public static int levelNumber = 0; //sequence number of the game level from 1 to 125
				/// <summary>
				/// Compared throughout against GameType.MATCH3, HO, SD and PUZZLE, which select tip
				/// delays, cheat endings and end-of-level menus.
				/// </summary>
				public static int gameType = 0; //0-adventure, 1-arcade, 2-game for 2 player
				public static string unfinishedLevel = ""; //for unfinished games
				//Witchcraft
				public static GameObject bonusPatron;
				public static GameObject bonusAll; //links for the bonuses +10 and +1
				public static int currentTips = 0; //current tip
				public static string gameMode; //arcade or adventure
				/// <summary>
				/// Stored as a float but truncated to int when copied into currentTips and passed
				/// to Create.Tips.
				/// </summary>
				public static float tipTipsOnThisLevel = 0;
				/// <summary>
				/// Slot 0 is never filled; Start populates indices 1 to 256 to match the names and
				/// the index passed to Create.PlaneU.
				/// </summary>
				public static GameObject[] stockFieldPlane = new GameObject[257];
				public static GameObject[] stockBonus = new GameObject[10];

				//GLOBAL//
				//PLAYER//
				public static int playerDifficulty; //difficulty
				public static int progressLevels = 0; //levels passed today
				public static int currentEpisode; //the current game episode (X + ...)
				public static int currentLevel; //the current game level (... + X)
				public static float playerScore = 0; //player score
				public static int amountCouns = 0; //amount of coins for witchcraft
				/// <summary>
				/// Update checks the tip delay only while this is false, and sets it when tips are
				/// shown.
				/// </summary>
				public static bool wasTips = false; //tips were shown on this level
				public static bool shortMessages = false; //one short message is active at the moment

				void Update () {
								// Gameplay counts as active only when neither menu flag is set.
								// globalAlphaD is the console fade target that the smoothing step
								// below moves toward.
								if (!O_Menu.findMenuObClonesVar && !O_Menu.otherMenu) {
												gameplayIsActive = true;
												O_M_Console.globalAlphaD = 1;
								} else {
												gameplayIsActive = false;
												O_M_Console.globalAlphaD = 0;
								}


								// F1 opens help only in menu state 100 and only when neither
								// menu-clone flag is set. Setting findMenuObClonesVar first also
								// makes the next frame treat gameplay as inactive.
								if (Input.GetKeyDown (KeyCode.F1) && O_Menu.menuLevel == 100 && !O_Menu.findMenuObClonesVar && !O_Menu.findMenuObClones2Var) {
												O_Menu.findMenuObClonesVar = true;
												O_M_Help.U_M_Help ();
												UMenu.MenuOb (null, O_Menu.M_Help, "Down", 95);
								}

								//——————————TIPS
								if (!wasTips) {
												// currentTips is refreshed every frame until tips
												// are shown. The delay is 7 seconds for MATCH3 and 1
												// second for HO and PUZZLE. SD never shows tips and
												// leaves wasTips false, so this block runs again
												// every frame.
												currentTips = (int)tipTipsOnThisLevel;
												switch (gameType) {
												case GameType.MATCH3: 
																if (Time.time - timeCrLevel > 7) {
																				wasTips = true;
																				Create.Tips ((int)tipTipsOnThisLevel);
																}
																break;
												case GameType.HO: 
																if (Time.time - timeCrLevel > 1.0f) {
																				wasTips = true;
																				Create.Tips ((int)tipTipsOnThisLevel);
																}
																break;
												case GameType.SD: 
																break;
												case GameType.PUZZLE: 
																if (Time.time - timeCrLevel > 1.0f) {
																				wasTips = true;
																				Create.Tips ((int)tipTipsOnThisLevel);
																}
																break;
												}
								}

								if (gameType == GameType.MATCH3) {
												// In MATCH3 the level is hidden while the console
												// alpha is exactly 0 and shown again as soon as it
												// rises. levelSAR records the last state, so the
												// show call runs once per transition, while the
												// null-checked hide call repeats every frame.
												if (O_M_Console.globalAlpha == 0) {
																if (levelSAR) {
																				levelSAR = false;
																				level.SetActiveRecursively (false);
																}
																if (level != null)
																				level.SetActiveRecursively (false);
												} else {
												
																if (!levelSAR) {
																				levelSAR = true;
																				level.SetActiveRecursively (true);
																}
												}
								}
								
								
								// Smooths globalAlpha toward the 0 or 1 target at rate 2.2, then
								// clamps it to 0..1 so the material alphas below stay in range.
								O_M_Console.globalAlpha = Utilites.CurveValue3 (O_M_Console.globalAlpha, O_M_Console.globalAlphaD, 2.2f);
								O_M_Console.globalAlpha = Utilites.FixValue (O_M_Console.globalAlpha, 0, 1);
				
				mat.blocks.color=new Color(1, 1, 1, O_M_Console.globalAlpha);
				mat.diamBlueConsole.color=new Color(1, 1, 1, O_M_Console.globalAlpha);
				mat.M_ConsoleTex.color=new Color(1, 1, 1, O_M_Console.globalAlpha);
				mat.M_ConsolePers.color=new Color(1, 1, 1, O_M_Console.globalAlpha);
				// The artefact material follows O_Level.globalAlpha rather than the console fade.
				mat.M_ConsoleArtefact.color=new Color(1, 1, 1, O_Level.globalAlpha);
				mat.fontConsole.color=new Color(1, 1, 1, O_M_Console.globalAlpha);
				O_M_Console.timeBarMat.color=new Color(1, 1, 1, O_M_Console.globalAlpha);
				
				
				// On difficulty 2 the menu state switches to 97. This needs more than a second
				// since O_Level.timeCr, time not frozen, menu state 100 and a time bar scale of 0.
				if(Time.time-O_Level.timeCr>1 && playerDifficulty==2 && !timeFreeze && O_Menu.menuLevel==100 && O_M_Console.scaleTimeBar==0){	
			
												O_Menu.menuLevel=97;	
				}
				
								//CHEATS///////////////////////////////////////////////////////////////////////////////
								if (O_Menu.cheats)
												O_Cheats ();
								//CHEATS///////////////////////////////////////////////////////////////////////////////
								
								if (endLevel) {
												// The one-second wait counts from timeCrLevel, and
												// NextLevel runs only while the menu is in state
												// 100.
												if (Time.time - timeCrLevel > 1.0f) {
																if (O_Menu.menuLevel == 100) {
																				NextLevel ();
																}
												}
								}
		}





		/// <summary>
		/// In adventure the counter wraps from past 181 back to 1 and sets endAdventure, and level
		/// 12 or above sets arcadeLock to 1. The next menu depends on gameType: MATCH3 goes to
		/// state 94, SD sends achievements and goes to state 99, and HO and PUZZLE open the relax
		/// menu.
		/// </summary>
		void NextLevel () {
				Player.GameplayToPlayer ();
				switch (gameMode) {
				case "Adventure": 
						Player.adventureCurrentLevel++;
						if (Player.adventureCurrentLevel > 181) {
								endAdventure = true;
								Player.adventureCurrentLevel = 1;
						
						} 
						if (Player.adventureCurrentLevel >= 12) Player.arcadeLock = 1;
					
						switch (gameType) { 
						case GameType.MATCH3: O_Menu.menuLevel = 94; break; //episode
						case GameType.HO: UMenu.MenuOb (null, O_Menu.M_Relax, "Up", 93); 
								break; //relax game over
						case GameType.SD: O_M_Achievements.SendRetrievedAchievements ();
								O_Menu.menuLevel = 99; break; //mini game over win
						case GameType.PUZZLE: UMenu.MenuOb (null, O_Menu.M_Relax, "Up", 93); 
								break; //relax game fell
						}
						
						break;
				case "Arcade": 
						// Raises the current level's status to at least 1 before advancing, so a
						// higher stored status is kept. The arcade counter then wraps from 85 back
						// to 1.
						if (Player.arcadeLevelStatus [Player.arcadeCurrentLevel] < 1)
								Player.arcadeLevelStatus [Player.arcadeCurrentLevel] = 1;
						switch (gameType) { 
						case GameType.MATCH3: O_Menu.menuLevel = 94; break;
						}
					
						Player.arcadeCurrentLevel++;
						if (Player.arcadeCurrentLevel > 84)
								Player.arcadeCurrentLevel = 1;
						break;
				} 
		
				Player.PlayerToGameplay ();
				
				O_Menu.S_Config ();
		}

		/// <summary>
		/// Ends the same way as the SD branch of NextLevel: achievements are sent and the menu
		/// moves to state 99.
		/// </summary>
		void MiniGameEnded (int tip) {
				O_M_Achievements.SendRetrievedAchievements ();
				
				O_Menu.menuLevel = 99; //mini game over win
		}








		/// <summary>
		/// Runs only while O_Menu.cheats is set. Button clicks are read by name from
		/// O_Cursor.globalClickedObject. The one-shot buttons clear it so they fire once. The time
		/// buttons do not clear it, so they act on every frame it stays set, scaled by deltaTime to
		/// 40.8 per second. bTimePlus lowers timeGameplay and bTimeMinus raises it.
		/// </summary>
		void O_Cheats () {
				UMenu.ButtonLight (O_M_Console.bLevelNext, 10);
				UMenu.ButtonLight (O_M_Console.bLevelPrev, 10);	
				UMenu.ButtonLight (O_M_Console.bTimePlus, 10);	
				UMenu.ButtonLight (O_M_Console.bTimeMinus, 10);	
				UMenu.ButtonLight (O_M_Console.bFinishLevel, 10);	
				UMenu.ButtonLight (O_M_Console.bFullAmmo, 10);	
		
				string objName = "";
				float realTime = Time.deltaTime;
		
				if (O_Cursor.globalClickedObject) {
						objName = O_Cursor.globalClickedObject.name;
						if (objName == "bLevelNext") {
								O_CheatsLevelChange (1);
								O_Cursor.globalClickedObject = null;
						}
						if (objName == "bLevelPrev") {
								O_CheatsLevelChange (-1);
								O_Cursor.globalClickedObject = null;
						}	
						if (objName == "bTimePlus") {
								O_M_Console.timeGameplay -= 40.8f * realTime;
						}	
						if (objName == "bTimeMinus") {
								O_M_Console.timeGameplay += 40.8f * realTime;
						
						}
						// SD ends through O_LevelSP.levelBeh = 220 instead of endLevel.
						if (objName == "bFinishLevel") {
								switch (gameType) { 
								case GameType.MATCH3: 
										endLevel = true;
										break;
								case GameType.HO: 
										endLevel = true; //end of gameplay
										break;
								case GameType.SD: 
										O_LevelSP.levelBeh = 220;
										break;
								case GameType.PUZZLE: 
										endLevel = true;
										break;
								}
								O_Cursor.globalClickedObject = null;
						}
						// Adds one coin, fills hintCharge and sets the three active amountMD slots
						// to 100.
						if (objName == "bFullAmmo") {
								amountCouns++;
								O_M_Console.hintCharge = 100;
								amountMD [O_Level.consMagic1] = 100;
								amountMD [O_Level.consMagic2] = 100;
								amountMD [O_Level.consMagic3] = 100;
								O_Cursor.globalClickedObject = null;
						}
				}
		
		
				// F5 and F6 only choose the editor state, which is applied to the editor object
				// again every frame.
				if (Input.GetKeyDown (KeyCode.F5))
						itsEditor = 0;
				if (Input.GetKeyDown (KeyCode.F6))
						itsEditor = 1;
				switch (itsEditor) {
				case 0: 
						editor.SetActiveRecursively (false);
						break;
				case 1: 
						editor.SetActiveRecursively (true);
						break;
				}
		
		
		
		
				// F3 and F4 each flip their stored flag and apply it to the level or console
				// object.
				if (Input.GetKeyDown (KeyCode.F3)) {
						levelActive = !levelActive;
						O_Level.level.SetActiveRecursively (levelActive);
				}
		
				if (Input.GetKeyDown (KeyCode.F4)) {
						consoleActive = !consoleActive;
						O_Menu.M_Console.SetActiveRecursively (consoleActive);
				}
		
		}







		/// <summary>
		/// After the step, adventure is clamped to 1..181 and arcade to 1..100, so stepping past
		/// either end stays at the limit. currentLevel is then copied from levelNumber before
		/// O_Editor.ReloadLevel and the console refresh.
		/// </summary>
		void O_CheatsLevelChange (int val) {
				switch (gameMode) {
				case "Adventure": 
						Player.adventureCurrentLevel += val;
						Player.adventureCurrentLevel = (int)Utilites.FixValue (Player.adventureCurrentLevel, 1, 181);
						break;
				case "Arcade": 
						Player.arcadeCurrentLevel += val;
						Player.arcadeCurrentLevel = (int)Utilites.FixValue (Player.arcadeCurrentLevel, 1, 100);
						break;
				} 
		
				currentLevel = levelNumber;
				O_Editor.ReloadLevel ();
				O_M_Console.U_M_Console ();
		}









		void EndLevel () {
		
		}


		/// <summary>
		/// Resets the editor, level-visibility and console fade state before the first Update reads
		/// them.
		/// </summary>
		void Start () {			
				itsEditor = 0;
							
				levelSAR = true;
				O_M_Console.globalAlpha = 1;
				endLevel = false;
				editor = GameObject.Find ("_Gameplay/Editor");
				editor.SetActiveRecursively (false);
				temp = gameObject.transform.Find ("Temporary").gameObject; //Т.к. объекты создаются и существуют не долго, они перемещаются в эту группу.
				// Each pooled plane is parented to Temporary at its local origin and named by its
				// index.
				for (int i = 1; i <= 256; i++) {
						stockFieldPlane [i] = Create.PlaneU (1, -1, i);
						stockFieldPlane [i].name = "stockFieldPlane" + i;
						stockFieldPlane [i].transform.parent = temp.transform;
						stockFieldPlane [i].transform.localPosition = new Vector3 (0, 0, 0);
				}
		}
}
