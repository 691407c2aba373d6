/*
 * Runs the in-game pause panel. Each frame it lights the resume and main-menu buttons, lets the
 * player drag two slider markers to set sound and music volume, and acts on clicks or Escape.
 * Start wires up the buttons, finds the two markers and places them from the stored volumes with
 * U_M_GamePause, which reverses the mapping that dragging uses. The markers are static, so
 * U_M_GamePause works only after Start has assigned them.
 */
using UnityEngine;

public class O_M_GamePause : MonoBehaviour 
{	public GameObject bClose;
	public const string bCloseName = "bClose";

	public GameObject bsoundVolume;
	public const string bSoundVolumeName = "bSoundVolume";

	public GameObject bmusicVolume;
	public const string bMusicVolumeName = "bMusicVolume";

	public GameObject bLoadLastSave;

	public GameObject bMainMenu;
	public const string bMainMenuName = "bMainMenu";

	public static GameObject msoundVolume;
	public static GameObject mmusicVolume;
		
	public const string bResolutionPrevName = "bResolutionPrev";
	public const string bResolutionNextName = "bResolutionNext";

	private string clickedName;
	private float testSoundTime;

	private string menuChildName = "M_GamePause/";

	/// <summary>
	/// Half-width of each slider track in local units. Marker x is clamped to plus or minus this
	/// value, and both volume mappings divide by it.
	/// </summary>
	public static float limitXCrawler = 1.16f;

	void Update() 
	{	
		// Set again on every frame the panel runs, and cleared by the resume path in O_Clicked.
		O_Menu.otherMenu = true;
		UMenu.ButtonLight(bClose, 1);
		UMenu.ButtonLight(bMainMenu, 1);

		O_ClickedCrawler();
		
		// Escape counts as a click on the resume button, and it wins over any pointer click in the
		// same frame.
		if (Input.GetKeyDown(KeyCode.Escape))
			clickedName = bCloseName;
		else if (O_Cursor.globalClickedObject)
			clickedName = O_Cursor.globalClickedObject.name;
		else clickedName = string.Empty;

		O_Clicked(clickedName);
	
		Focus();
	}

	/// <summary>
	/// Returns at once while O_Audio.focus is true. Otherwise, once more than 0.8 s has passed
	/// since O_M_Console.gamePause, it pauses all audio through AudioListener.pause and turns off
	/// Application.runInBackground. Because it runs every frame, it keeps reapplying both settings
	/// while the panel is open.
	/// </summary>
	void Focus()
	{	if (O_Audio.focus==true) return;

		if (Time.time - O_M_Console.gamePause > 0.8f) 
		{	AudioListener.pause = true;
			Application.runInBackground = false;
		}		
	}

	void O_ClickedCrawler() 
	{	float value;float y,z;
		string clickedCrawlerName = string.Empty;
		float limitCrawler = limitXCrawler;
		GameObject clickedCrawlerObject = null;
		
		// Only an object picked while the left button is held can be dragged, so releasing the
		// button stops the marker from following the cursor.
		if (Input.GetMouseButton(0))
			clickedCrawlerObject = O_Cursor.globalPicketObject;
		if (clickedCrawlerObject) 
			clickedCrawlerName = clickedCrawlerObject.name;
	
		switch (clickedCrawlerName)
		{	case bSoundVolumeName:
			{	value = O_Menu.cursor.transform.localPosition.x;
				y = msoundVolume.transform.localPosition.y; 
				z = msoundVolume.transform.localPosition.z;
				// The marker takes the cursor's local x, clamped to the track. Its y and z stay
				// where they were.
				value = Utilites.FixValue(value, -limitCrawler, limitCrawler);
			
				msoundVolume.transform.localPosition = new Vector3(value, y, z);
				// Maps marker x to volume with the left end loudest: x = -1.16 gives 1, x = 0
				// gives 0.5 and x = 1.16 gives 0. The outer clamp keeps rounding error inside 0 to
				// 1.
				O_Menu.soundVolume = Utilites.FixValue(1 - (((value / limitCrawler) + 1) * .5f), 0, 1);	
				// Plays a sample so the new level can be heard. TestSound limits this to once per
				// 0.2 s while the marker is dragged.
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

	void O_ClickedCrawlerOLD()		
	{	float value;float y,z;
		string clickedCrawlerName = string.Empty;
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
				value = Utilites.FixValue(value, -1, 1);
			
				msoundVolume.transform.localPosition = new Vector3(value, y, z);
				O_Menu.soundVolume = Utilites.FixValue(1.003f - ((value + 1) * .5f), 0, 1);	
				TestSound();
				break;
			}

			case bMusicVolumeName:
			{	value = O_Menu.cursor.transform.localPosition.x;
				y = mmusicVolume.transform.localPosition.y; 
				z = mmusicVolume.transform.localPosition.z;
				value = Utilites.FixValue(value, -1, 1);
			
				mmusicVolume.transform.localPosition = new Vector3(value, y, z);
				O_Menu.musicVolume = Utilites.FixValue(1.003f - ((value + 1) * .5f), 0, 1);
				break;
			}
		}
	}

	/// <summary>
	/// Throttles the preview sound by remembering in testSoundTime when it last played.
	/// </summary>
	void TestSound()
	{	if (Time.time - testSoundTime > 0.2f)
		{	testSoundTime = Time.time;
			O_Audio.soundSource.PlayOneShot (O_Audio.menu_MC);
		}	
	}

	public static void U_M_GamePause() 
	{	float value;float y,z;
		float limit = limitXCrawler;

		// Reverse of the drag mapping: x = ((1 - volume) / 0.5 - 1) * limit. Volume 1 puts the
		// marker at -1.16, 0.5 puts it at 0 and 0 puts it at 1.16.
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
	}

	void O_Clicked(string name) 
	{	switch (name)
		{	case bCloseName:
			{
				UMenu.MenuOb(O_Menu.M_GamePause, null, "Up", 1);
						
				// Hands control back by sending a MenuLevel message with 100, and clears
				// otherMenu, which Update would otherwise keep setting.
				O_Menu.menu.SendMessage("MenuLevel", 100);
				O_Menu.otherMenu = false;
				// Clearing the shared click stops the same click from acting again on the next
				// frame, since Update reads it anew each frame.
				O_Cursor.globalClickedObject = null;
					
				break;
			}
			
			case bMainMenuName:
			{	
				// Copies gameplay state into the player record and saves it. Only then is the
				// level torn down and the menu shown at level 1.
				Player.GameplayToPlayer();
				Player.Save(O_Menu.currentPlayer);
				Create.ScreenChange();
				Delete.Level();
				BG.episode = 0;
				O_Menu.menu.SendMessage("MenuLevel", 1);
				O_Cursor.globalClickedObject = null;				
				break;
			}
		}
	}		

	void AllText()
	{	
		Utilites.SetText("textPause", gameObject, "textPause");
		Utilites.SetText("textSoundVolume", gameObject, "textSoundVolume");
		Utilites.SetText("textMusicVolume", gameObject, "textMusicVolume");

		Utilites.SetText(bCloseName, gameObject, "buttonResume");
		Utilites.SetText(bMainMenuName, gameObject, "buttonMainMenu");

		Utilites.SetText("textLevel", gameObject, "textProgressLevel");
	}

	void Start() 
	{	transform.localPosition = new Vector3(0,0,0);
		Utilites.SetAnimDiam(gameObject);
		AllText();

		bClose  = UMenu.SetButton(gameObject, string.Empty, bCloseName);

		bsoundVolume = UMenu.SetButton(gameObject, menuChildName, bSoundVolumeName);
		bmusicVolume = UMenu.SetButton(gameObject, menuChildName, bMusicVolumeName);

		bMainMenu = UMenu.SetButton(gameObject, string.Empty, bMainMenuName);
	
		// Found after the buttons are set up and before U_M_GamePause, which dereferences both
		// markers.
		msoundVolume = gameObject.transform.Find(menuChildName + "mSoundVolume").gameObject;
		mmusicVolume = gameObject.transform.Find(menuChildName + "mMusicVolume").gameObject;
		U_M_GamePause();
	}
}
