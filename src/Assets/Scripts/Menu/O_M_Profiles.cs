/*
 * Runs the profile menu with four player slots, using indices 1 to 4 of each array. Start finds
 * the buttons and diamond objects by child name and fills the slot labels. Update highlights the
 * buttons each frame and handles the click stored in O_Cursor.globalClickedObject. Clicking a
 * named slot saves the current player, switches O_Menu.currentPlayer and loads the chosen player.
 * Clicking an empty slot stores its index in newCurrentPlayer and slides to the new-profile menu.
 * Static U_M_Profiles refreshes labels and diamonds for other menus; it relies on the arrays
 * filled in Start and the stringCreateNew value set in AllText.
 */
using UnityEngine;

public class O_M_Profiles : MonoBehaviour {
	string menuChildName	= "M_Profiles/";
	public const string 	bCloseName			= "bClose";
	public const string 	bDeleteName			= "bDelete";
	public GameObject bClose;
	public GameObject bDelete;
	public string clickedName;
	public GameObject[] bPlayer             = new GameObject[5];
	public static GameObject[] m1Player     = new GameObject[5];
	public static GameObject[] m2Player     = new GameObject[5];
	public static GameObject[] b1Player     = new GameObject[5];
	public static GameObject[] b2Player     = new GameObject[5];
	public static GameObject[] playerNameM  = new GameObject[5];
	/// <summary>
	/// Holds the empty slot index (1-4) that was clicked, set just before the new-profile menu is
	/// refreshed and shown.
	/// </summary>
	public static int newCurrentPlayer;

	void Update () {
		U_M_Profiles();
		UMenu.ButtonLight(bClose 						, 1);
		UMenu.ButtonLight(bDelete 						, 1);
		for(int i=1; i<=4; i++) {
			UMenu.ButtonLight(bPlayer[i] 				, 1);
		}

		if(O_Cursor.globalClickedObject) {
			O_Clicked(O_Cursor.globalClickedObject.name);
		}
	}
	void O_Clicked(string name) {
		for(int i=1; i<=4; i++) {
			if(bPlayer[i].name == name) {
				if(O_Menu.playerName[i] != string.Empty) {
					// The outgoing player is saved while currentPlayer still points at its slot;
					// switching first would save under the new slot.
					Player.Save(O_Menu.currentPlayer);
					O_Menu.currentPlayer = i;
					Player.Load(O_Menu.currentPlayer);
					// Clearing the global click consumes it so the next Update does not handle it
					// again.
					O_Cursor.globalClickedObject = null;
				} else {
					newCurrentPlayer = i;
					O_M_ProfNew.U_M_ProfNew();
					UMenu.MenuOb(O_Menu.M_Profiles, O_Menu.M_ProfNew, "Left", 4);
				}
			}	
		}
		switch(name) {
		case bCloseName:
			Player.SetCurrent();
			O_M_Menu.U_M_Menu();
			UMenu.MenuOb(O_Menu.M_Profiles, O_Menu.M_Menu, "Up", 1);
			O_Cursor.globalClickedObject = null;
			break;
		case bDeleteName:
			O_M_ProfDelete.U_M_ProfDelete();
			UMenu.MenuOb(O_Menu.M_Profiles, O_Menu.M_ProfDelete, "Right", 3);
			O_Cursor.globalClickedObject = null;
			break;
		}
	}
	public static void U_M_Profiles() {
		for(int i=1; i<=4; i++) {
			if(O_Menu.playerName[i] != string.Empty) {
				Utilites.U_Text(playerNameM[i], O_Menu.playerName[i]);
			} else {
				Utilites.U_Text(playerNameM[i], stringCreateNew);
			}
			// The current slot shows both m diamonds and b2 and hides b1; every other slot gets
			// the opposite set.
			if(i == O_Menu.currentPlayer) {
				Utilites.HS_Diam(m1Player[i], true);
				Utilites.HS_Diam(m2Player[i], true);
				Utilites.HS_Diam(b1Player[i], false);
				Utilites.HS_Diam(b2Player[i], true);
			} else {
				Utilites.HS_Diam(m1Player[i], false);
				Utilites.HS_Diam(m2Player[i], false);
				Utilites.HS_Diam(b1Player[i], true);
				Utilites.HS_Diam(b2Player[i], false);
			}
		}
	}
	public static string stringCreateNew;
	void AllText() {
		Utilites.SetText(bDeleteName									, gameObject						, "buttonDelete");
		Utilites.SetText(bCloseName										, gameObject						, "buttonDone");
		Utilites.SetText("textProfiles"									, gameObject						, "textProfiles");
		// Cached in a static field because the static U_M_Profiles cannot reach this instance's
		// text setup.
		stringCreateNew = (string)text.tips["buttonCreateNew"];
	}
	void Start() {
		transform.localPosition				   = new Vector3(0f, 0f, 0f);
		Utilites.SetAnimDiam(gameObject);
		AllText();
		// Buttons are found by child name, so these names must match the constants used in the
		// O_Clicked switch.
		bClose										= UMenu.SetButton(gameObject, string.Empty 			, bCloseName);
		bDelete										= UMenu.SetButton(gameObject, string.Empty 			, bDeleteName);
		for(int i=1; i<=4; i++) {
			bPlayer[i]								= UMenu.SetButton(gameObject, string.Empty 			, "playerName_" + i);
			m1Player[i]								= gameObject.transform.Find(menuChildName + "diamL_0"  + i).gameObject;
			m2Player[i]								= gameObject.transform.Find(menuChildName + "diamR_0"  + i).gameObject;
			b1Player[i]								= gameObject.transform.Find(menuChildName + "b1Player0"  + i).gameObject;
			b2Player[i]								= gameObject.transform.Find(menuChildName + "b2Player0"  + i).gameObject;
		}
		// The first labels use a literal placeholder; later calls to U_M_Profiles write the
		// localised stringCreateNew instead.
		for(int i=1; i<=4; i++) {
			playerNameM[i]							= gameObject.transform.Find("playerName_"  + i).gameObject;
			if(O_Menu.playerName[i] != string.Empty) {
				Utilites.U_Text(playerNameM[i], O_Menu.playerName[i]);
			} else {
				Utilites.U_Text(playerNameM[i], "...Create New...");
			}
		}		
	}
}
