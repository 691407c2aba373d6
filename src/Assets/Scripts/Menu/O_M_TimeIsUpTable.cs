/*
 * Shows the time-up table with a Try Again button and a bobbing crow. Update highlights the
 * button, handles clicks and runs FX. Try Again resets O_Level.timeCr, changes screen, deletes the
 * level, clears menuLevel2 and sends MenuLevel 100 to O_Menu.menu.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class O_M_TimeIsUpTable : MonoBehaviour {
	string menuChildName	= "M_TimeIsUpTable/";
	public const string 	bCloseName			= "bClose";
	public static GameObject go;
	public GameObject bClose;
	public GameObject crow;
	float yCrow;

	void Update () {
		UMenu.ButtonLight(bClose 						, 1);
		if(O_Cursor.globalClickedObject) {
			O_Clicked(O_Cursor.globalClickedObject.name);
		}
		FX();
	}
	void O_Clicked(string name) {
		switch(name) {
		case bCloseName:
			O_Level.timeCr = Time.time;
			Create.ScreenChange();
			Delete.Level();
			O_Menu.menuLevel2 = 0;
			O_Menu.menu.SendMessage("MenuLevel", 100);
			O_Cursor.globalClickedObject = null;
			break;
		}
	}
	void FX() {
		// The target swings between -0.15 and 0.15 (1.8 / 12), and CurveValue3 eases yCrow toward
		// it.
		float curveValue = 1.8f * Mathf.Sin(Time.time * 2f)/12;
		yCrow = Utilites.CurveValue3(yCrow, curveValue, 0.5f);
		crow.transform.localPosition = new Vector3(-3.6f, 0.8f + yCrow, 0);
	}
	public static void U_M_TimeIsUpTable() {
		// The integer Range excludes its upper bound, so the key is one of TimeIsUp1 to TimeIsUp5.
		int indexVariant    = Random.Range(1, 6);
		Utilites.SetText("textTimeIsOver" 								, go 								, "TimeIsUp" + indexVariant);
	}
	void AllText() {
		Utilites.SetText(bCloseName										, gameObject						, "buttonTryAgain");
		Utilites.SetText("textTimeIsOver" 								, gameObject 						, "TimeIsUp1");
	}
	void Start() {
		transform.localPosition				   		= new Vector3(0f, 0f, 0f);
		Utilites.SetAnimDiam(gameObject);
		AllText();
		// The static go is used by U_M_TimeIsUpTable, so that method needs Start to have run
		// first.
		go = gameObject;
		bClose										= UMenu.SetButton(gameObject, string.Empty 			, bCloseName);
		crow										= gameObject.transform.Find(menuChildName + "crow").gameObject;
	}
}
