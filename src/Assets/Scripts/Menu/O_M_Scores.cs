/*
 * Keeps a top-ten score table in parallel static arrays using slots 1 to 10. Start finds the row
 * text objects, seeds default rows and calls L_Scores. L_Scores loads Scores.plist from
 * O_Menu.pathConfig, or writes the defaults when the file is absent. U_M_Scores merges the current
 * player's arcade and adventure scores through DimCompare and then writes every row. S_Scores
 * saves the rows through PListSerializer under keys such as "player3".
 */
using System.IO;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class O_M_Scores : MonoBehaviour {
	public const string 	bCloseName			= "bClose";
	public GameObject bClose;
	public GameObject bOk;

	public static GameObject[] textN        = new GameObject[11];
	public static GameObject[] textPlayer   = new GameObject[11];
	public static GameObject[] textGameMode = new GameObject[11];
	public static GameObject[] textMaxScore = new GameObject[11];

	public static string[] player     = new string[11];
	public static string[] gameMode   = new string[11];
	public static int[] maxScore      = new int[11];

	void Update () {
		UMenu.ButtonLight(bClose 						, 1);

		if(O_Cursor.globalClickedObject) {
			O_Clicked(O_Cursor.globalClickedObject.name);
		}
	}
	void O_Clicked(string name) {
		switch(name) {
		case bCloseName:
			UMenu.MenuOb(O_Menu.M_Scores, O_Menu.M_Menu, "Left", 1);
			O_Cursor.globalClickedObject = null;
			break;
		}
	}
	/// <summary>
	/// Bubble sort by descending score. All three arrays are swapped together so each row stays
	/// aligned. A strict &lt; leaves tied rows in their order. Example: scores 500 and 900 at j=1
	/// and j=2 swap to give 900, 500.
	/// </summary>
	public static void DimTransformation() {
		int sMaxScore		= 0;
		string sgameMode	= string.Empty;
		string sPlayer		= string.Empty;
		for(int i=1; i<=10; i++) {
			for(int j=1; j<=10-i; j++) {
				if( maxScore[j] < maxScore[j+1] ) {
					sMaxScore     = maxScore[j];
					sgameMode     = gameMode[j];
					sPlayer     = player[j];
					maxScore[j]     = maxScore[j+1];
					gameMode[j]     = gameMode[j+1];
					player[j]     = player[j+1];
					maxScore[j+1] = sMaxScore;
					gameMode[j+1] = sgameMode;
					player[j+1] = sPlayer;
				}
			}
		}
	}
	public static void DimCompare() {
		// Mode labels come from the localised text table. Matching rows by these strings ties the
		// table to the current language's text.
		string tPlayer1	  = (string)text.tips["textTopScoresGameMode1"];
		string tPlayer2	  = (string)text.tips["textTopScoresGameMode2"];
		string dPlayer    = O_Menu.playerName[O_Menu.currentPlayer];
		bool modeN1		  = true;
		bool modeN2		  = true;
		// Sorting first puts the lowest score in slot 10, which the insert checks below compare
		// against.
		DimTransformation();
		for(int i=1; i<=10; i++) {
			if(dPlayer == player[i] && tPlayer1 == gameMode[i]) {
				modeN1 = false;
				// An existing row for this player and mode is only raised, never lowered.
				if(Player.arcadeScore > maxScore[i]) {
					maxScore[i] = Player.arcadeScore;
				}
			}
			if(dPlayer == player[i] && tPlayer2 == gameMode[i]) {
				modeN2 = false;
				if(Player.adventureScore > maxScore[i]) {
					maxScore[i] = Player.adventureScore;
				}
			}
		}
		// A new entry replaces slot 10 only if it is at least the lowest score. Example: slot 10
		// holds 500 and arcadeScore is 800, so slot 10 becomes 800 and the next sort moves it up.
		if(Player.arcadeScore >= maxScore[10] && modeN1 == true) {
			maxScore[10] = Player.arcadeScore;
			gameMode[10] = tPlayer1;
			player[10]   = O_Menu.playerName[O_Menu.currentPlayer];
		}
		// Re-sorting before the adventure check makes slot 10 the lowest again, so the arcade row
		// just added is not overwritten unless it is still last.
		DimTransformation();
		if(Player.adventureScore >= maxScore[10] && modeN2 == true) {
			maxScore[10] = Player.adventureScore;
			gameMode[10] = tPlayer2;
			player[10]   = O_Menu.playerName[O_Menu.currentPlayer];
		}
		DimTransformation();

	}
	public static void U_M_Scores() {
		DimCompare();
		for(int i=1; i<=10; i++) {
			Utilites.U_Text(textN[i]			, "" + i);
			Utilites.U_Text(textPlayer[i]		, player[i]);
			Utilites.U_Text(textGameMode[i]		, gameMode[i]);
			Utilites.U_Text(textMaxScore[i]		, "" + maxScore[i]);
		}
	}
	void AllText() {
		Utilites.SetText(bCloseName										, gameObject						, "buttonClose");
		Utilites.SetText("textTitle"									, gameObject						, "textTopScores");
		Utilites.SetText("textPlayer"									, gameObject						, "textPlayer");
		Utilites.SetText("textGameMode"									, gameObject						, "textGameMode");
		Utilites.SetText("textMaxScore"									, gameObject						, "textMaxScore");
	}

	void Start() {
		transform.localPosition				   = new Vector3(0f, 0f, 0f);
		Utilites.SetAnimDiam(gameObject);
		AllText();
		bClose										= UMenu.SetButton(gameObject, string.Empty 			, bCloseName);
		for(int i=1; i<=10; i++) {
			textN[i]							= gameObject.transform.Find("text"  + i).gameObject;
			textPlayer[i]						= gameObject.transform.Find("textPlayer"  + i).gameObject;
			textGameMode[i]						= gameObject.transform.Find("textGameMode"  + i).gameObject;
			textMaxScore[i]						= gameObject.transform.Find("textMaxScore"  + i).gameObject;
		}
		InitScores();
	}

	/// <summary>
	/// One hashtable is reused for every save and load, and its keys are overwritten row by row.
	/// </summary>
	public static Hashtable scoresHash   = new Hashtable();
	public static string pathToFile;
	public static void S_Scores() {
		for(int i=1; i<=10; i++) {
			Utilites.HashSet(scoresHash, "player" 	+ i, player[i]);
			Utilites.HashSet(scoresHash, "gameMode" + i, gameMode[i]);
			Utilites.HashSet(scoresHash, "maxScore" + i, maxScore[i]);
		}
		PListSerializer.SavePlistToFile(pathToFile, scoresHash);
	}
	public static void L_Scores() {
		if(File.Exists(pathToFile)) {
			PListSerializer.LoadPlistFromFile(pathToFile, scoresHash);
			for(int i=1; i<=10; i++) {
				player[i]   = (string)scoresHash["player"  + i];
				gameMode[i] = (string)scoresHash["gameMode"  + i];
				maxScore[i] = (int)scoresHash["maxScore"  + i];
			}
		} else {
			S_Scores();
		}
	}
	void InitScores() {
		for(int i=1; i<=10; i++) {
			player[i]   = (string)text.tips["textTopScoresPlayer" + i];
			gameMode[i] = (string)text.tips["textTopScoresGameMode2"];
			// Defaults run from 10000 in slot 1 down to 5500 in slot 10, so they are already in
			// descending order.
			maxScore[i] = 10500 - i * 500;
		}
		// The path must be set before L_Scores, which reads it and may save to it.
		pathToFile = O_Menu.pathConfig + "/Scores.plist";
		L_Scores();
	}
}
