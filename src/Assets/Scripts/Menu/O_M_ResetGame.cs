/*
 * Confirms a game reset. bClose refreshes the main menu and slides back to the options menu. bOk
 * calls Player.Reset, refreshes the main menu and slides to it. Start sets the localised texts and
 * finds both buttons.
 */
using UnityEngine;

public class O_M_ResetGame : MonoBehaviour {
	public const string 	bCloseName			= "bClose";
	public const string 	bOkName				= "bOk";
	public GameObject bClose;
	public GameObject bOk;

	void Update () {
		UMenu.ButtonLight(bClose 						, 1);
		UMenu.ButtonLight(bOk 						, 1);

		if(O_Cursor.globalClickedObject) {
			O_Clicked(O_Cursor.globalClickedObject.name);
		}
	}
	void O_Clicked(string name) {
		switch(name) {
		case bCloseName:
			O_M_Menu.U_M_Menu();
			UMenu.MenuOb(O_Menu.M_ResetGame, O_Menu.M_Options, "Down", 5);
			O_Cursor.globalClickedObject = null;
			break;
		case bOkName:
			// Reset runs before U_M_Menu, so the refresh reads the state after the reset.
			Player.Reset();
			O_M_Menu.U_M_Menu();
			UMenu.MenuOb(O_Menu.M_ResetGame, O_Menu.M_Menu, "Down", 1);
			O_Cursor.globalClickedObject = null;
			break;
		}
	}
	void AllText() {
		Utilites.SetText(bCloseName										, gameObject						, "buttonNo");
		Utilites.SetText(bOkName										, gameObject						, "buttonYes");
		Utilites.SetText("textReset"									, gameObject						, "textReset");
		Utilites.SetText("textResetGame"								, gameObject						, "textResetGame");
	}
	void Start() {
		transform.localPosition				   = new Vector3(0f, 0f, 0f);
		Utilites.SetAnimDiam(gameObject);
		AllText();
		bClose										= UMenu.SetButton(gameObject, string.Empty 			, bCloseName);
		bOk											= UMenu.SetButton(gameObject, string.Empty 			, bOkName);
	}
}
