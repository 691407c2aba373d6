/*
 * Lets the player pick Relax (1) or Action (2) as the adventure difficulty, stored in
 * Player.adventureDifficulty. Every frame HS_Markers shows the diamond beside the chosen option
 * and hides the other. Done refreshes the adventure menu and hands the player back to gameplay at
 * menu level 12. The static markers are assigned in Start, so HS_Markers and U_M_Difficulty need
 * Start to have run.
 */
using UnityEngine;

public class O_M_Difficulty : MonoBehaviour 
{	public GameObject bClose;
	public const string bCloseName = "bClose";

	public GameObject bAction;
	public const string bActionName = "bAction";

	public GameObject bRelax;
	public const string bRelaxName = "bRelax";

	public static GameObject diamAction;
	public static GameObject diamRelax;


	private string menuChildName = "M_Difficulty/";

	void Update() 
	{	
		UMenu.ButtonLight(bClose, 1);
		UMenu.ButtonLight(bRelax, 0);
		UMenu.ButtonLight(bAction, 0);

		if (O_Cursor.globalClickedObject) 	O_Clicked(O_Cursor.globalClickedObject.name);

		HS_Markers();
	}

	/// <summary>
	/// Scales the chosen option's marker to 1 and the other to 0. Any value other than 1 or 2
	/// leaves both markers at full size.
	/// </summary>
	public static void HS_Markers() 
	{	float diamRelaxScale = 1;
		float diamActionScale = 1;
		
		switch (Player.adventureDifficulty) 		
		{	case 1:	diamRelaxScale = 1; diamActionScale = 0; break;			
			case 2:	diamRelaxScale = 0;	diamActionScale = 1; break;
		}

		diamRelax.transform.localScale = new Vector3(diamRelaxScale, diamRelaxScale, diamRelaxScale);
		diamAction.transform.localScale = new Vector3(diamActionScale, diamActionScale, diamActionScale);		
	}

	void O_Clicked(string name) 
	{	switch (name)
		{	case bCloseName:
			{	O_M_Adventure.U_M_Adventure();
				Player.PlayerToGameplay();
				Create.ScreenChange();
				O_Menu.menuLevel = 12;
				O_Cursor.globalClickedObject = null;
				break;
			}
			case bRelaxName:
			{	Player.adventureDifficulty = 1;
				// Only the stored value changes here; the markers follow on the next call to
				// HS_Markers in Update.
				O_Cursor.globalClickedObject = null;
				break;
			}
			case bActionName:
			{	Player.adventureDifficulty = 2;
				O_Cursor.globalClickedObject = null;
				break;
			}
		}
	}

	public static void U_M_Difficulty() 
	{	HS_Markers();
	}

	void AllText()
	{	Utilites.SetText(bCloseName, gameObject, "buttonDone");
		Utilites.SetText(bActionName, gameObject, "textAction");
		Utilites.SetText(bRelaxName, gameObject, "textRelax");

		Utilites.SetText("textAction", gameObject, "describeAction");
		Utilites.SetText("textRelax", gameObject, "describeRelax");
		Utilites.SetText("textTitle", gameObject, "textTitleDifficulty");
		Utilites.SetText("textDifficulty", gameObject, "textDifficulty");
	}

	void Start() 
	{	transform.localPosition = new Vector3(0,0,0);
		Utilites.SetAnimDiam(gameObject);
		AllText();

		bClose  = UMenu.SetButton(gameObject, string.Empty, bCloseName);
		
		bRelax  = UMenu.SetButton(gameObject, menuChildName, bRelaxName);
		bAction  = UMenu.SetButton(gameObject, menuChildName, bActionName);

		diamAction = gameObject.transform.Find(menuChildName + "diamAction").gameObject;
		diamRelax = gameObject.transform.Find(menuChildName + "diamRelax").gameObject;
	}
}
