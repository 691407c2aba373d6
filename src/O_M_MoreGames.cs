/*
 * A popup with a close button and two link buttons. Update lights bClose and passes the clicked
 * object's name to O_Clicked. bClose slides the popup up through UMenu.MenuOb, and bSM and bSM2
 * open O_Menu.moreGamesURL1 and O_Menu.moreGamesURL2 with Application.OpenURL. Each handled click
 * clears O_Cursor.globalClickedObject so it acts only once.
 */
using UnityEngine;

public class O_M_MoreGames : MonoBehaviour 
{
	public const string bCloseName = "bClose";
	public const string bSMName = "bSM";
	public const string bSM2Name = "bSM2";
	
	public GameObject bClose;
	public GameObject bSM;
	public GameObject bSM2;
	
	
	private string menuChildName="M_MoreGames/";
	

	void Update()
	{	
		UMenu.ButtonLight(bClose, 1);
		if(O_Cursor.globalClickedObject) 
		{
			O_Clicked(O_Cursor.globalClickedObject.name);
		}
	}
	
	void O_Clicked(string name)
	{
		switch(name)
		{
			case bCloseName:
			UMenu.MenuOb(O_Menu.M_MoreGames, null, "Up", 1);
			O_Cursor.globalClickedObject=null;
      		break;
			case bSMName:
			Application.OpenURL(O_Menu.moreGamesURL1);
			O_Cursor.globalClickedObject=null;
      		break;
			case bSM2Name:
			Application.OpenURL(O_Menu.moreGamesURL2);
			O_Cursor.globalClickedObject=null;
			break;

		}
	}
	void AllText() 
	{
		Utilites.SetText(bCloseName, gameObject, "buttonClose", null);
	}
	
	void Start () 
	{
		transform.localPosition= new Vector3(0, 0, 0);

		Utilites.SetAnimDiam(gameObject);

		AllText();		
		bClose = UMenu.SetButton(gameObject, string.Empty, bCloseName);
		// The two link buttons sit under the M_MoreGames child, unlike bClose.
		bSM = UMenu.SetButton(gameObject, menuChildName, bSMName);
		bSM2 = UMenu.SetButton(gameObject, menuChildName, bSM2Name);
	}
	
}
