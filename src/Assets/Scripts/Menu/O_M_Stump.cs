/*
 * Shows a screen with only a Back button. Each frame Update sets BG.episode to 14, runs O_Cheats
 * when O_Menu.cheats is set, highlights the button and handles clicks. Back refreshes the main
 * menu, changes screen and sets menuLevel to 1. U_M_Stump resets levelBeh; FX switches on it.
 */
using UnityEngine;

public class O_M_Stump : MonoBehaviour {
	public const string 	bCloseName			= "bClose";
	public static GameObject bClose;
	public static string clickedName;

	public static int levelBeh;

	void Update () {
		// This is set on every frame, so the episode stays 14 for as long as this menu updates.
		BG.episode = 14;
		if(O_Menu.cheats) O_Cheats();

		UMenu.ButtonLight(bClose						, 1);

		if(O_Cursor.globalClickedObject) {
			O_Clicked(O_Cursor.globalClickedObject.name);
		}
		FX();
	}
	void O_Cheats() {
		
	}
	void O_Clicked(string name) {
		switch(name) {
		case bCloseName:
			O_M_Menu.U_M_Menu();
			Create.ScreenChange();
			O_Menu.menuLevel = 1;
			O_Cursor.globalClickedObject = null;
			break;
		}
	}

	void FX() {
		switch(levelBeh) {
		case 100:
			break;
		}
	}
	public static void U_M_Stump() {
		levelBeh = 0;
	}
	void AllText() {
		Utilites.SetText(bCloseName										, gameObject						, "buttonBack");
	}
	void Start() {
		transform.localPosition				   = new Vector3(0f, 0f, 0f);
		Utilites.SetAnimDiam(gameObject);
		AllText();
		bClose										= UMenu.SetButton(gameObject, string.Empty 			, bCloseName);
	}
}
