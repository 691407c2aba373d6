/*
 * Drives the arcade level-select screen. Each frame it lights the buttons, turns a click on a
 * season tab into the current episode, turns a click on a level into the current level, and turns
 * Play or Back into a screen change. It then redraws the whole screen from Player's arcade arrays.
 * Level status lives in Player.arcadeLevelStatus as global slots, 21 per episode, addressed as
 * (episode-1)*21+level, and O_Arcade also opens the next level and records castle unlocks there.
 * U_M_Arcade is the entry call that derives the episode from the current month, and it and
 * O_Arcade read static object arrays that only Start fills, so Start must run first.
 */
#pragma warning disable 219,618

using UnityEngine;

public class O_M_Arcade : MonoBehaviour
{
		public const string bCloseName = "bClose";
		public const string bPrevName = "bPrev";
		public const string bNextName = "bNext";
		public const string bPlayName = "bPlay";	
		public const string bUnlockAllName = "bUnlockAll";			
		private string menuChildName = "M_Arcade/";
		public static int curLevel;

		public static GameObject bUnlockAll;
		public static GameObject bClose;
		public static GameObject bPlay;
		/// <summary>
		/// Object arrays are indexed from 1, so slot 0 stays empty: sizes 5 and 22 hold episodes
		/// 1–4 and levels 1–21, and the size-4 arrays hold the three characters 1–3.
		/// </summary>
		public static GameObject[] episodeUnlock = new GameObject[5];
		public static GameObject[] episodeLock = new GameObject[5];
		public static GameObject[] bSeason = new GameObject[5];
		public static GameObject[] bLevel = new GameObject[22];
		public static GameObject[] pers = new GameObject[4];
		public static GameObject[] castle = new GameObject[4];
		public static GameObject[] castleLock = new GameObject[4];
		public static GameObject[] textPers = new GameObject[4];
		public static GameObject textLevels;
		public static GameObject textRelax;
		public static GameObject textAction;
		public static string clickedName;
		public static Transform selectedObjectTr;

		void Update () 
			{
				// Reset every frame while this screen is active, so arcade mode and background
				// episode 15 hold whatever another screen set before.
				Player.arcadeDifficulty = 0;
				
				BG.episode = 15;					
				
				if(O_Menu.cheats){O_Cheats() ;}
				
				O_Gameplay.gameMode = "Arcade";
				UMenu.ButtonLight(bClose, 1);
				UMenu.ButtonLight(bPlay, 1);
				for (int n=1; n<=4;n++){UMenu.ButtonLight(bSeason[n], 1);}
										
				// Clicks come from the shared O_Cursor.globalClickedObject; the Play, Back and
				// unlock branches null it afterwards so the same click is not handled again next
				// frame.
				if (O_Cursor.globalClickedObject)
								{O_Clicked(O_Cursor.globalClickedObject.name);}
				
				FX ();
				
				O_Arcade();
				
				
			}		
		
		void O_Cheats()	
		{
			UMenu.ButtonLight(bUnlockAll, 10);			 			
			
			if (Input.GetMouseButtonDown(1))
			{ 
				O_Audio.soundSource.PlayOneShot(O_Audio.menu_MC);
				for (int level = 1; level <= 21; level ++) 
					{ 
					// A right-click on the level button under the cursor steps its status up by
					// one, and above 4 it wraps to -1, so a level at 4 goes to -1, then 0, 1 and
					// on.
					if (bLevel[level].name == O_Cursor.globalPicketObject.name) 
						{ 			
						Player.arcadeLevelStatus[(Player.arcadeCurrentEpisode-1)*21+level]++;								
						if (Player.arcadeLevelStatus[(Player.arcadeCurrentEpisode-1)*21+level]>4)
							{
							Player.arcadeLevelStatus[(Player.arcadeCurrentEpisode-1)*21+level] = -1;
							}							
						}						
					}
			}
		}		
										
		public static void O_Arcade()
		{
			// Only the tab of the current episode shows its unlocked sprite; the other three show
			// the locked one.
			for (int episode = 1; episode <= 4; episode ++) 
				{
				if (Player.arcadeCurrentEpisode == episode)
					{
					(episodeUnlock[episode]).renderer.enabled = true;
					(episodeLock[episode]).renderer.enabled = false;
					}
				else
					{
					(episodeUnlock[episode]).renderer.enabled = false;
					(episodeLock[episode]).renderer.enabled = true;
					}
				}
			
			for (int persCad = 1; persCad <= 3; persCad ++) 
				{
				// Each episode has three characters, so frames move on by three per episode: in
				// episode 2, character 1 uses portrait frame 4, castle frame 16 and text key
				// arcadePers4.
				Utilites.SetTextureCadr(pers[persCad], (Player.arcadeCurrentEpisode-1)*3+persCad);
				Utilites.SetTextureCadr(castle[persCad], (Player.arcadeCurrentEpisode-1)*3+12+persCad);
				Utilites.U_Text(textPers[persCad], (string)text.tips["arcadePers"+(persCad+(Player.arcadeCurrentEpisode-1)*3)]);
				// openLevel sums the statuses of the character's seven levels (1–7, 8–14 or
				// 15–21); the lock is rewritten after each level, so only the full sum decides,
				// and 28, e.g. seven levels all at 4, removes the lock and stores 1 in
				// arcadeCastleLock slot 1–12.
				int openLevel = 0;
				for (int level = 1+(persCad-1)*7; level <= 7+(persCad-1)*7; level ++) 
					{ openLevel = openLevel + Player.arcadeLevelStatus[(Player.arcadeCurrentEpisode-1)*21+level]; 
					if (openLevel == 7*4) 
						{ castleLock[persCad].renderer.enabled = false;
						Player.arcadeCastleLock[persCad+(Player.arcadeCurrentEpisode-1)*3] = 1;
						}
					else
						{
						castleLock[persCad].renderer.enabled = true;
						Player.arcadeCastleLock[persCad+(Player.arcadeCurrentEpisode-1)*3] = 0;
						}					
					}
				}
			
			// Marker position used when the current level belongs to another episode.
			float selectedObjectX = 0;
			float selectedObjectY = 5;
			for (int level = 1; level <= 21; level ++) 
			{ int level1 = (Player.arcadeCurrentEpisode-1)*21+level;
				// A level still at -1 opens as status 1 and becomes current once the level before
				// it, counted globally, reaches 2 or more; level 1 of episode 2 (slot 22) thus
				// waits on slot 21, and slot 1 waits on slot 0.
				if (Player.arcadeLevelStatus[level1-1]>=2 && Player.arcadeLevelStatus[level1]==-1)
					{
					Player.arcadeLevelStatus[level1] = 1;
					curLevel = level1;
					Player.arcadeCurrentLevel = curLevel;
					}
			int levelCadr = Player.arcadeLevelStatus[level1];
			// Status -1 and 0 share frame 28, so statuses 0 to 4 map to frames 28 to 32.
			if (levelCadr == -1) {levelCadr = 0;}
			Utilites.SetTextureCadr(bLevel[level], 28+levelCadr);
			// Turns the global curLevel back into a button index, e.g. level 30 in episode 2 is
			// button 9, and the marker takes that button's position.
			if (level == (curLevel-(Player.arcadeCurrentEpisode-1)*21))
				{ selectedObjectY = bLevel[level].transform.localPosition.y;
				selectedObjectX = bLevel[level].transform.localPosition.x;}
			}			
			
			selectedObjectTr.localPosition = new Vector3(selectedObjectX, selectedObjectY, -1);
			
			// Each month covers seven levels, and the -0.01 keeps a multiple of 7 in the lower
			// month: level 7 gives floor(0.99)+1 = 1, level 8 gives 2, level 84 gives 12.
			Player.arcadeCurrentMonth = (int)(Mathf.Floor((float)Player.arcadeCurrentLevel/7-0.01f))+1;
			
		}
		
		void SetArcadeBG()
		{
			// Month 1 and any month outside 1–12 use background 12; months 2–12 use month-1, e.g.
			// month 5 uses 4.
			switch (Player.arcadeCurrentMonth)
        		{
        		case  1: BG.episode = 12;
        		break;
        		case  2: 
        		case  3: 
        		case  4: 
        		case  5: 
        		case  6: 
        		case  7: 
        		case  8: 
        		case  9: 
        		case 10: 
        		case 11:
        		case 12: BG.episode = Player.arcadeCurrentMonth-1;
        		break;
        		default: BG.episode = 12;
        		break;
        		}
        				
			BG.episodeNEW = BG.episode;
		}
		
		void O_Clicked(string name) 
		{
			for (int episode = 1; episode <= 4; episode ++) 
			{ 
			if (bSeason[episode].name == name){Player.arcadeCurrentEpisode = episode;}
			}
			
			for (int level = 1; level <= 21; level ++) 
				{ 
					// A level button only becomes current when its status is above 0, so levels at
					// -1 or 0 ignore clicks.
					if (bLevel[level].name == name) 
						{ if (Player.arcadeLevelStatus[(Player.arcadeCurrentEpisode-1)*21+level]>0)  
							{curLevel = (Player.arcadeCurrentEpisode-1)*21+level;
							Player.arcadeCurrentLevel = curLevel;}								
						}						
				}
			
			switch (name)
			{
				// Sets all 84 global slots, across four episodes, to the top status 4 and the
				// progress count to 84.
				case bUnlockAllName: for (int level = 1; level <= 84; level ++) {Player.arcadeLevelStatus[level] = 4;}	
						Player.arcadeProgressLevels = 84;	
						O_Cursor.globalClickedObject = null;																							
						break;			
				// Stamps the time that O_M_ArcadeM.ShowCastle measures its one-second delay from,
				// before sliding that menu in.
				case bCloseName: O_M_ArcadeM.U_M_ArcadeM();
						UMenu.MenuOb(O_Menu.M_Arcade, O_Menu.M_ArcadeM, "Right", 15);
						O_Cursor.globalClickedObject = null;
						break;
				// SetArcadeBG reads arcadeCurrentMonth, which the last O_Arcade call derived from
				// arcadeCurrentLevel, and the gameplay level is copied before MenuLevel 100 is
				// sent to the menu object.
				case bPlayName: Create.ScreenChange();
						SetArcadeBG();
						O_Gameplay.currentLevel = Player.arcadeCurrentLevel;
						O_Menu.menu.SendMessage("MenuLevel", 100);
						O_Cursor.globalClickedObject = null;
						break;
				
			}
		}
		
		void FX ()
		{}
		
		public static void U_M_Arcade()
		{
			// Months 1–3, 4–6, 7–9 and 10–12 map to episodes 1–4; any other month falls back to
			// episode 1.
			switch (Player.arcadeCurrentMonth)
        		{
        		case  1:
        		case  2: 
        		case  3: Player.arcadeCurrentEpisode = 1;
        		break;
        		case  4:
        		case  5: 
        		case  6: Player.arcadeCurrentEpisode = 2;
        		break;
        		case  7: 
        		case  8: 
        		case  9: Player.arcadeCurrentEpisode = 3;
        		break;
        		case 10: 
        		case 11:
        		case 12: Player.arcadeCurrentEpisode = 4;
        		break;
        		default: Player.arcadeCurrentEpisode = 1;
        		break;
        		}
			
        		curLevel = Player.arcadeCurrentLevel;
        		
			// Redraws from the restored episode and level; this reads the object arrays, so Start
			// must already have run.
			O_Arcade();
			
			// The unlock-all button is active and drawn at scale (0.6, 1, 1) only in cheat mode;
			// otherwise it is deactivated and shrunk to zero.
			if(O_Menu.cheats) 
				{bUnlockAll.SetActiveRecursively(true);
				bUnlockAll.transform.localScale = new Vector3(0.6f, 1f, 1f);}
			else 
				{bUnlockAll.SetActiveRecursively(false);
				bUnlockAll.transform.localScale = new Vector3(0f, 0f, 0f);}
		}		

void AllText()
{
Utilites.SetText("textPers1", gameObject, "arcadePers1");
Utilites.SetText("textPers2", gameObject, "arcadePers2");
Utilites.SetText("textPers3", gameObject, "arcadePers3");
Utilites.SetText("bSeason1", gameObject, "arcadeStage1");
Utilites.SetText("bSeason2", gameObject, "arcadeStage2");
Utilites.SetText("bSeason3", gameObject, "arcadeStage3");
Utilites.SetText("bSeason4", gameObject, "arcadeStage4");
Utilites.SetText(bCloseName, gameObject, "buttonBack");
Utilites.SetText(bPlayName, gameObject, "buttonPlay");
}

		void Start () 
			
		{
			transform.localPosition = new Vector3(0,0,0);
			Utilites.SetAnimDiam(gameObject);
			AllText();
			
			bClose = UMenu.SetButton(gameObject,"",bCloseName);
			bPlay = UMenu.SetButton(gameObject,"",bPlayName);
			bUnlockAll = UMenu.SetCheatsButton(gameObject,"",bUnlockAllName);
			for (int level = 1; level <= 21; level ++) 
				{ bLevel[level] = UMenu.SetButton(gameObject,menuChildName,"level"+level); 
				// Frame 28 is the status -1 or 0 frame, shown until O_Arcade draws the real
				// statuses.
				Utilites.SetTextureCadr(bLevel[level], 28);
				}
			for (int episode = 1; episode <= 4; episode ++) 
				{
				bSeason[episode] = UMenu.SetButton(gameObject,"","bSeason"+episode);			
				episodeUnlock[episode] = UMenu.SetButton(gameObject,menuChildName,"episodeUnlock"+episode);
				episodeLock[episode] = UMenu.SetButton(gameObject,menuChildName,"episodeLock"+episode);
				}
		curLevel = Player.arcadeCurrentLevel;
		
		// selectedObject is the marker that O_Arcade moves onto the current level.
		selectedObjectTr = gameObject.transform.Find("selectedObject").gameObject.transform;
		
		for (int persCad = 1; persCad <= 3; persCad ++) 
				{
				pers[persCad] = gameObject.transform.Find(menuChildName+"pers"+persCad).gameObject;
				// These starting frames match episode 1; O_Arcade recomputes them for the current
				// episode.
				Utilites.SetTextureCadr(pers[persCad], persCad);
				castle[persCad] = gameObject.transform.Find(menuChildName+"castle"+persCad).gameObject;
				Utilites.SetTextureCadr(castle[persCad], 12+persCad);
				textPers[persCad] = gameObject.transform.Find("textPers"+persCad).gameObject;
				castleLock[persCad] = gameObject.transform.Find(menuChildName+"castleLock"+persCad).gameObject;
				}
		}				
}
