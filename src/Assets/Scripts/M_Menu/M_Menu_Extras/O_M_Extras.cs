/*
 * Runs the extras menu, whose buttons hand off to CallNativeCode for sharing, achievements, the
 * leaderboard and three web pages. Each frame the visible buttons are lit and the clicked object's
 * name is matched against the button names in O_Clicked. Every handled case clears the shared
 * click so that it acts once. A reset-achievements button is made with SetCheatsButton and lit
 * only while O_Menu.cheats is set. U_M_Extras is static and relies on Start having assigned that
 * button.
 */
using UnityEngine;

public class O_M_Extras : MonoBehaviour 
{	public GameObject bClose;
	public const string bCloseName = "bClose";

	public GameObject bTellaFriend;
	public const string bTellaFriendName = "bTellaFriend";

	public GameObject bAchievements;
	public const string bAchievementsName = "bAchievements";

	public GameObject bLeaderBoard;
	public const string bLeaderBoardName = "bLeaderBoard";

	public GameObject bPrivacyPolicy;
	public const string bPrivacyPolicyName = "bPrivacyPolicy";

	public GameObject bTermsOfUse;
	public const string bTermsOfUseName = "bTermsOfUse";
	
	public GameObject bForum;
	public const string bForumName = "bForum";

	public static GameObject bAchievementsReset;
	public const string bAchievementsResetName = "bAchievementsReset";

	
	void Update() 
	{		
		UMenu.ButtonLight(bClose, 1);
		UMenu.ButtonLight(bTellaFriend, 1);
		UMenu.ButtonLight(bAchievements, 1);
		UMenu.ButtonLight(bLeaderBoard, 1);
		UMenu.ButtonLight(bTermsOfUse, 1);
		UMenu.ButtonLight(bPrivacyPolicy, 1);
		UMenu.ButtonLight(bForum, 1);

		if (O_Cursor.globalClickedObject) O_Clicked(O_Cursor.globalClickedObject.name);

		if (O_Menu.cheats) O_Cheats();
	}

	void O_Clicked(string name) 
	{	switch (name)
		{	case bCloseName:
			{
				// Refreshes the main menu before sliding this panel out to the left.
				O_M_Menu.U_M_Menu();
				UMenu.MenuOb(O_Menu.M_Extras, O_Menu.M_Menu,"Left", 1);
				O_Cursor.globalClickedObject = null;
		
				break;
			}
			
			case bTellaFriendName:
			{	
				CallNativeCode.bTellaFriend();
				O_Cursor.globalClickedObject = null;
				break;
			}

			case bAchievementsName:
			{	
				CallNativeCode.GC_ShowAchievements();
				O_Cursor.globalClickedObject = null;
				break;
			}

			case bLeaderBoardName:
			{	
				// Shows the leaderboard for the current O_Gameplay.gameMode.
				CallNativeCode.GC_ShowLeaderboard(O_Gameplay.gameMode);
				O_Cursor.globalClickedObject = null;
				break;
			}

			case bTermsOfUseName:
			{	
				// Passes a page key, not an address, to CallNativeCode.OpenURL.
				CallNativeCode.OpenURL("Terms");
				O_Cursor.globalClickedObject = null;
				break;
			}	

			case bPrivacyPolicyName:
			{	
				CallNativeCode.OpenURL("Privacy");
				O_Cursor.globalClickedObject = null;
				break;
			}	

			case bForumName:
			{	
				CallNativeCode.OpenURL("Support");
				O_Cursor.globalClickedObject = null;
				break;
			}	

			case bAchievementsResetName:
			{	
				// Reachable only through the button built by SetCheatsButton in Start.
				CallNativeCode.GC_ResetAchievements();
				O_Cursor.globalClickedObject = null;
				break;
			}			
		}
	}	

	void O_Cheats()	
	{	UMenu.ButtonLight(bAchievementsReset, 10);
	}

	public static void U_M_Extras()
	{	O_M_Achievements.SendRetrievedAchievements();
		Utilites.HS_CheatsButton(bAchievementsReset);
	}

	void AllText()
	{
			Utilites.SetText(bCloseName, gameObject, "buttonClose");

			Utilites.SetText("textTitle", gameObject, "textExtras");
			Utilites.SetText(bAchievementsName, gameObject, "buttonExtAchiev");
			Utilites.SetText(bLeaderBoardName, gameObject, "buttonLeaderBoard");

			Utilites.SetText(bTellaFriendName, gameObject, "buttonTellaFriend");
			Utilites.SetText(bForumName, gameObject, "buttonSupport");
			Utilites.SetText(bPrivacyPolicyName, gameObject, "buttonPrivacyPolicy");
			Utilites.SetText(bTermsOfUseName, gameObject, "buttonTermsOfUse");
		}

	void Start() 
	{	transform.localPosition = new Vector3(0,0,0);
		Utilites.SetAnimDiam(gameObject);
		AllText();

		bClose = UMenu.SetButton(gameObject, string.Empty, bCloseName);
		
	    bTellaFriend = UMenu.SetButton(gameObject, string.Empty, bTellaFriendName);

	    bAchievements = UMenu.SetButton(gameObject, string.Empty, bAchievementsName);

	    bLeaderBoard = UMenu.SetButton(gameObject, string.Empty, bLeaderBoardName);

		bTermsOfUse = UMenu.SetButton(gameObject, string.Empty, bTermsOfUseName);

	    bPrivacyPolicy = UMenu.SetButton(gameObject, string.Empty, bPrivacyPolicyName);

	    bForum = UMenu.SetButton(gameObject, string.Empty, bForumName);

		// Built with SetCheatsButton, unlike the other buttons, and stored in a static field so
		// that U_M_Extras can reach it.
		bAchievementsReset = UMenu.SetCheatsButton(gameObject, string.Empty, bAchievementsResetName);
	}
}
