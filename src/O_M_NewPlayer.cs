/*
 * The new-player name entry screen. Each frame, Update passes newName through
 * Utilites.InputPlayerName, blinks a text cursor, treats Return or keypad Enter as a click on OK,
 * and shows the name with the cursor. OK with a non-empty name creates and selects the player,
 * refreshes the main menu through O_M_Menu.U_M_Menu and slides to it. With an empty name it plays
 * the refusal sound instead. U_M_NewPlayer clears the name before the screen is reused.
 */
using UnityEngine;

public class O_M_NewPlayer : MonoBehaviour 
{	
	public const string bOkName = "bOk";
	
	public GameObject bOk;
	
	public bool namePermit=true;
	
	private string clickedName;
	
	public static string newName=string.Empty;	
	public static GameObject playerNameM;
	
	float timeName;
	public string textCursor;
	public bool cursNameC;
	
	
	void Update() 
	{
		bool b=true;
		newName=Utilites.InputPlayerName(newName);						
		// The cursor toggles every 0.15 s, so one full blink takes 0.3 s.
		if((Time.time-timeName)>0.15)
		{
			timeName=Time.time;			
			cursNameC=!cursNameC;
			if(cursNameC==b)textCursor= "|";
			else textCursor= " ";	
		}
		
		// A key press takes precedence over a cursor click in the same frame.
		if(Input.GetKeyDown(KeyCode.KeypadEnter)||Input.GetKeyDown(KeyCode.Return))clickedName=bOkName;
		else if(O_Cursor.globalClickedObject) clickedName=O_Cursor.globalClickedObject.name;
		else clickedName=string.Empty;	
		// O_Clicked reads namePermit as computed on the previous frame, because it is recomputed
		// only below; it starts as true.
		O_Clicked(clickedName);	

		namePermit=false;
		// OK is lit with 1 only for a non-empty name and with -1 otherwise.
		if(newName.Length>0)namePermit=true;
		if(namePermit==b)UMenu.ButtonLight(bOk, 1);
		else UMenu.ButtonLight(bOk, -1);
		
		Utilites.U_Text(playerNameM, newName+textCursor);
		
	}
	
	public static void U_M_NewPlayer() 
	{
		newName=string.Empty;
		Utilites.U_Text(playerNameM, newName);
	}
	
	void O_Clicked(string clickedName)
	{
		switch(clickedName)
		{
			case bOkName:
				if(namePermit)
				{
					Player.CreateNew(1,newName);
					Player.SetCurrent();
					// The main menu is refreshed before sliding to it, so it shows the new
					// player's state.
					O_M_Menu.U_M_Menu();			
					UMenu.MenuOb(O_Menu.M_NewPlayer, O_Menu.M_Menu, "Up", 1);
				}
				else
				{
					O_Audio.soundSource.PlayOneShot(O_Audio.menu_No);
				}
				// The click is cleared whether or not the name was accepted.
				O_Cursor.globalClickedObject=null;
      		break;
	
		}
	}
	void AllText() 
	{
		Utilites.SetText(bOkName, gameObject, "buttonOk", null);
		Utilites.SetText("textEnterName", gameObject, "textEnterName", null);
		Utilites.SetText("textUpTo9Characters", gameObject, "textUpTo9Characters", null);
	}
	void Start () 
	{
		transform.localPosition= new Vector3(0, 0, 0);

		Utilites.SetAnimDiam(gameObject);
		

		AllText();
		bOk = UMenu.SetButton(gameObject, string.Empty, bOkName);
		
		playerNameM= gameObject.transform.Find("playerName").gameObject;
		Utilites.U_Text(playerNameM, string.Empty);
		
		// Removes the Back object by its absolute scene path.
		Destroy(GameObject.Find("/_Menu/M_NewPlayer/M_NewPlayer/Back"));
	}
}
