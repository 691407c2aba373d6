/*
 * Runs the arcade screen between the main menu and level select. Back returns to the main menu.
 * Next calls Player.PlayerToGameplay, prepares the level-select screen with O_M_Arcade.U_M_Arcade
 * and slides it in. U_M_ArcadeM stamps timeUpdate, and ShowCastle waits until more than one second
 * after that stamp before passing a pending O_Menu.showArcadeMCastle value on.
 */
#pragma warning disable 219,618

using UnityEngine;

public class O_M_ArcadeM : MonoBehaviour
{
		public const string bCloseName = "bClose";
		public const string bNextName = "bNext";

		public static GameObject bClose;
		public static GameObject bNext;
		public static string clickedName;
		public static float timeUpdate;

		void Update () 
			{
				Player.arcadeDifficulty = 0;
				
				BG.episode = 15;					
				
				if(O_Menu.cheats){O_Cheats() ;}
				
				O_Gameplay.gameMode = "Arcade";
				UMenu.ButtonLight(bClose, 1);
				UMenu.ButtonLight(bNext, 1);																					
				if (O_Cursor.globalClickedObject)
								{O_Clicked(O_Cursor.globalClickedObject.name);}
				
				FX ();
				ShowCastle ();	
			}		
		
		void O_Cheats()	
		{
			
		}		
										
		public static void O_ArcadeM()
		{
			
		}
		
		void O_Clicked(string name) 
		{
			switch (name)
			{
				case bCloseName: O_M_Menu.U_M_Menu();
						Create.ScreenChange();
						O_Menu.menuLevel = 1;
						O_Cursor.globalClickedObject = null;
						break;
				case bNextName: Player.PlayerToGameplay();
						O_M_Arcade.U_M_Arcade();
						UMenu.MenuOb(O_Menu.M_ArcadeM, O_Menu.M_Arcade, "Left", 14);
						O_Cursor.globalClickedObject = null;
						break;

			}
		}
		
		void FX ()
		{
			
		}
		
		void ShowCastle ()
			{
			// A non-zero value is sent once as MakeAction 2000+value, e.g. 3 becomes 2003, then
			// cleared so later frames skip it.
			if((O_Menu.showArcadeMCastle != 0)&&((Time.time-timeUpdate)>1f))
				{
                	          O_Menu.back.SendMessage("MakeAction", 2000+O_Menu.showArcadeMCastle);
                	          O_Menu.showArcadeMCastle = 0;
                	          }
			}
		
		public static void U_M_ArcadeM()
		{
			timeUpdate = Time.time;
			}
			
void AllText()
{
Utilites.SetText(bNextName, gameObject, "buttonNext");
Utilites.SetText(bCloseName, gameObject, "buttonBack");
}

		void Start () 
		{
			transform.localPosition = new Vector3(0,0,0);
			Utilites.SetAnimDiam(gameObject);			
			AllText();		
			bClose = UMenu.SetButton(gameObject,"",bCloseName);
			bNext = UMenu.SetButton(gameObject,"",bNextName);		
		}				
}
