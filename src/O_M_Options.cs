/*
 * Runs the Options table of the menu: sound and music sliders, three on/off switches, and buttons
 * to close, reset the game or open the credits. Start sets the texts, finds the buttons and the
 * marker objects, then places the sliders from the stored volumes. Each frame, Update lights the
 * buttons, moves a slider while it is held, reacts to a click by the clicked object's name, and
 * redraws the switch markers from the O_Menu flags. The marker objects are static, so Start must
 * have run before the static U_M_Options or HS_Markers are called.
 */
using UnityEngine;

public class O_M_Options : MonoBehaviour 
{	public GameObject bClose;
	public const string bCloseName = "bClose";

	public GameObject bsoundVolume;
	public const string bSoundVolumeName = "bSoundVolume";

	public GameObject bmusicVolume;
	public const string bMusicVolumeName = "bMusicVolume";

	public GameObject bFullScreen;
	public const string bFullScreenName = "bFullScreen";

	public GameObject bCustomCursor;
	public const string bCustomCursorName = "bCustomCursor";

	public GameObject bShowTips;
	public const string bShowTipsName = "bShowTips";

	public GameObject bResetGame;
	public const string bResetGameName = "bResetGame";

	public GameObject bCredits;
	public const string bCreditsName = "bCredits";

	/// <summary>
	/// Static so the static U_M_Options and HS_Markers can reach them; Start fills them.
	/// </summary>
	public static GameObject msoundVolume;
	public static GameObject mmusicVolume;
	public static GameObject mFullScreen;
	public static GameObject mCustomCursor;
	public static GameObject mShowTips;

	/// <summary>
	/// When the test sound last played, so dragging the sound slider plays it at most once per 0.2
	/// s.
	/// </summary>
	private float testSoundTime;

	/// <summary>
	/// Prefix of the nested child that holds the sliders, switches and markers; close, reset and
	/// credits are found directly under this object.
	/// </summary>
	private string menuChildName = "M_Options/";

	/// <summary>
	/// Markers are redrawn after the click is handled, so a switch that was just toggled shows its
	/// new state in the same frame.
	/// </summary>
	void Update() 
	{	
		UMenu.ButtonLight(bClose, 1);
		UMenu.ButtonLight(bResetGame, 1);
		UMenu.ButtonLight(bCredits, 1);
		UMenu.ButtonLight(bFullScreen, 0);
		UMenu.ButtonLight(bCustomCursor, 0);
		UMenu.ButtonLight(bShowTips, 0);

		O_ClickedCrawler();

		// Each handled case clears the global clicked object, so one click acts once and not again
		// on the next frame.
		if (O_Cursor.globalClickedObject) O_Clicked(O_Cursor.globalClickedObject.name);

		HS_Markers();
	}

	public static void HS_Markers() 
	{	SetMarker(mFullScreen, O_Menu.fullScreen);
		SetMarker(mCustomCursor, O_Menu.customCursor);
		SetMarker(mShowTips, O_Menu.showTips);
	}

	/// <summary>
	/// A marker is shown or hidden by scaling it to 1 or to 0.
	/// </summary>
	static void SetMarker(GameObject marker, bool on)
	{	float scale = 0;
		if (on) scale = 1;
		marker.transform.localScale = new Vector3(scale, scale, scale);
	}

	/// <summary>
	/// A slider moves only while the left button is held and the cursor picks that slider; its x
	/// follows the cursor, clamped to ±limitXCrawler.
	/// </summary>
	void O_ClickedCrawler() 
	{	float value;float y,z;
		string clickedCrawlerName = string.Empty;
		float limitCrawler = O_M_GamePause.limitXCrawler;
		GameObject clickedCrawlerObject = null;
		
		if (Input.GetMouseButton(0))
			clickedCrawlerObject = O_Cursor.globalPicketObject;
		if (clickedCrawlerObject) 
			clickedCrawlerName = clickedCrawlerObject.name;
	
		switch (clickedCrawlerName)
		{	case bSoundVolumeName:
			{	value = O_Menu.cursor.transform.localPosition.x;
				y = msoundVolume.transform.localPosition.y; 
				z = msoundVolume.transform.localPosition.z;
				value = Utilites.FixValue(value, -limitCrawler, limitCrawler);
			
				msoundVolume.transform.localPosition = new Vector3(value, y, z);
				// Left end is full volume: x = -limit gives 1 - (0 * .5) = 1, x = 0 gives 0.5, x =
				// +limit gives 0.
				O_Menu.soundVolume = Utilites.FixValue(1 - (((value / limitCrawler) + 1) * .5f), 0, 1);	
				// Only the sound slider plays a test sound, so the new level can be heard.
				TestSound();
				break;
			}

			case bMusicVolumeName:
			{	value = O_Menu.cursor.transform.localPosition.x;
				y = mmusicVolume.transform.localPosition.y; 
				z = mmusicVolume.transform.localPosition.z;
				value = Utilites.FixValue(value, -limitCrawler, limitCrawler);
			
				mmusicVolume.transform.localPosition = new Vector3(value, y, z);
				O_Menu.musicVolume = Utilites.FixValue(1 - (((value / limitCrawler) + 1) * .5f), 0, 1);
				break;
			}
		}
	}

	void TestSound()
	{	if (Time.time - testSoundTime > 0.2f)
		{	testSoundTime = Time.time;
			O_Audio.soundSource.PlayOneShot (O_Audio.menu_MC);
		}	
	}

	/// <summary>
	/// Inverse of the slider mapping: volume 0.75 gives ((0.25 / .5) - 1) * limit = -0.5 * limit,
	/// which the drag code maps back to 0.75.
	/// </summary>
	public static void U_M_Options() 
	{	float value;float y,z;
		float limit = O_M_GamePause.limitXCrawler;

		value = ((1 - O_Menu.soundVolume) /.5f - 1) * limit;
		y = msoundVolume.transform.localPosition.y; 
		z = msoundVolume.transform.localPosition.z;
		value = Utilites.FixValue(value, -limit, limit);
		msoundVolume.transform.localPosition = new Vector3(value, y, z);

		value = ((1 - O_Menu.musicVolume) /.5f - 1) * limit;
		y = mmusicVolume.transform.localPosition.y; 
		z = mmusicVolume.transform.localPosition.z;
		value = Utilites.FixValue(value, -limit, limit);
		mmusicVolume.transform.localPosition = new Vector3(value, y, z);

		HS_Markers();
	}

	void O_Clicked(string name) 
	{	switch (name)
		{	case bCloseName:
			{	O_Menu.S_Config();
				O_M_Menu.U_M_Menu();
				UMenu.MenuOb(O_Menu.M_Options, O_Menu.M_Menu, "Up", 1);
				O_Cursor.globalClickedObject = null;
				break;
			}

			case bFullScreenName:
			{	O_Menu.fullScreen = !O_Menu.fullScreen;
				// Full screen is applied to Unity at once; custom cursor and tips only flip their
				// flags here.
				Screen.fullScreen = O_Menu.fullScreen;
				O_Cursor.globalClickedObject = null;
				break;
			}

			case bCustomCursorName:
			{	O_Menu.customCursor = !O_Menu.customCursor;
				O_Cursor.globalClickedObject = null;
				break;
			}

			case bShowTipsName:
			{	O_Menu.showTips = !O_Menu.showTips;
				O_Cursor.globalClickedObject = null;
				break;
			}

			case bResetGameName:
			{	UMenu.MenuOb(O_Menu.M_Options, O_Menu.M_ResetGame, "Up", 20);
				O_Cursor.globalClickedObject = null;
				break;
			}

			case bCreditsName:
			{	UMenu.MenuOb(O_Menu.M_Options, O_Menu.M_Credits, "Up", 21);
				O_Cursor.globalClickedObject = null;
				break;
			}
		}
	}		

	void AllText()
	{	
		Utilites.SetText("textTitle", gameObject, "textOptions");
		Utilites.SetText("textSoundVolume", gameObject, "textSoundVolume");
		Utilites.SetText("textMusicVolume", gameObject, "textMusicVolume");
		Utilites.SetText("textFullScreen", gameObject, "textFullScreen");
		Utilites.SetText("textCustomCursor", gameObject, "textCustomCursor");
		Utilites.SetText("textShowTips", gameObject, "textShowTips");

		Utilites.SetText(bCloseName, gameObject, "buttonDone");
		Utilites.SetText(bResetGameName, gameObject, "buttonResetGame");
		Utilites.SetText(bCreditsName, gameObject, "buttonCredits");
	}

	/// <summary>
	/// Texts and buttons are set first; U_M_Options comes last because it reads the slider and
	/// marker objects found just above.
	/// </summary>
	void Start() 
	{	transform.localPosition = new Vector3(0,0,0);
		Utilites.SetAnimDiam(gameObject);
		AllText();

		bClose = UMenu.SetButton(gameObject, string.Empty, bCloseName);
		bResetGame = UMenu.SetButton(gameObject, string.Empty, bResetGameName);
		bCredits = UMenu.SetButton(gameObject, string.Empty, bCreditsName);

		bsoundVolume = UMenu.SetButton(gameObject, menuChildName, bSoundVolumeName);
		bmusicVolume = UMenu.SetButton(gameObject, menuChildName, bMusicVolumeName);

		bFullScreen = UMenu.SetButton(gameObject, menuChildName, bFullScreenName);
		bCustomCursor = UMenu.SetButton(gameObject, menuChildName, bCustomCursorName);
		bShowTips = UMenu.SetButton(gameObject, menuChildName, bShowTipsName);

		// Transform.Find returns null for a missing child, so each of these children must exist
		// under the prefix.
		msoundVolume = gameObject.transform.Find(menuChildName + "mSoundVolume").gameObject;
		mmusicVolume = gameObject.transform.Find(menuChildName + "mMusicVolume").gameObject;
		mFullScreen = gameObject.transform.Find(menuChildName + "mFullScreen").gameObject;
		mCustomCursor = gameObject.transform.Find(menuChildName + "mCustomCursor").gameObject;
		mShowTips = gameObject.transform.Find(menuChildName + "mShowTips").gameObject;
		U_M_Options();
	}
}
