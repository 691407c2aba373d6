/*
 * Runs the main menu screen. Start finds the buttons and decorations among its children, keeps
 * them in static fields, and destroys the ones not used for the current O_Menu.ourPlatform value
 * (5, 2 or 1) or when O_Menu.moreGames is off. Each frame, Update lights the buttons that remain
 * and animates the buy-now button and the tips panel. It then passes the name of whatever O_Cursor
 * reports as clicked to O_Clicked, which opens another menu through UMenu.MenuOb or switches
 * screens, and clears the click. Other menus call the static U_M_Menu before returning here, as
 * O_M_NewPlayer does, and Enable switches the button colliders on or off. Both read fields that
 * Start fills, so Start must have run first.
 */
using UnityEngine;
using System;

public class O_M_Menu : MonoBehaviour
{
	
	/// <summary>
	/// These names are compared with the clicked object's name in O_Clicked and passed to
	/// UMenu.SetButton and Utilites.SetText, so they must match the child object names.
	/// </summary>
	public const string bOptionsName = "bOptions";
	public const string bArcadeName = "bArcade";
	public const string bAdventureName = "bAdventure";
	public const string bQuitName = "bQuit";
	public const string bScoresName = "bScores";
	public const string bProfilesName = "bProfiles";
	public const string bExtrasName = "bExtras";
	public const string bHelpName = "bHelp";
	public const string bAchievementsName = "bAchievements";
	public const string bStumpName = "bStump";
	public const string bFreeGamesName = "bFreeGames";
	public const string bRateItNowName = "bRateItNow";
	public const string bBuyNowName = "bBuyNow";
	public const string biSplashName = "biSplash";
	public const string bElvinexGamesName = "bElvinexGames";
	public const string bMoreGamesName = "bMoreGames";
	public const string bArcadeUnlockName = "bArcadeUnlock";
	
	public static GameObject bAdventure;
	public static GameObject bAchievements;
	public static GameObject bOptions;
	public static GameObject bQuit;
	public static GameObject bProfiles;
	public static GameObject bExtras;
	public static GameObject bHelp;
	public static GameObject bStump;
	public static GameObject bRateItNow;
	public static GameObject bScores;
	public static GameObject bBuyNow;
	public static GameObject biSplash;
	public static GameObject buyNowSparks;
	public static GameObject arcadeLock;
	public static GameObject bArcadeUnlock;
	public static GameObject bFreeGames;
	public static GameObject bElvinexGamesLight;
	public static GameObject bElvinexGames;
	public static GameObject bMoreGames;
	
	/// <summary>
	/// On platform 5, U_M_Menu sets this to the negation of CallNativeCode.AppAlreadyPurchased(),
	/// and O_BuyNow reads it to decide on the highlight and sparks.
	/// </summary>
	public static bool	permitAlreadyPurch;
	public static bool	permitAlreadyRated;
	public static bool disable;
	public static string stringWelcome;
	
	/// <summary>
	/// Path prefix for children nested under an M_Menu child, used with transform.Find and
	/// UMenu.SetButton.
	/// </summary>
	private string menuChildName="M_Menu/";

	public string clickedName;
	
	public static GameObject playerNameM;
	public static GameObject bArcade;
	
	public string hisName;
	
	/// <summary>
	/// flashTime is when the last flash was chosen, flashTime2 is the wait before the next one, and
	/// flashCountOLD is the previous pick.
	/// </summary>
	float flashTime;		
	float flashTime2;
	int flashCount;
	int flashCountOLD;
	
	public static Material diffuse;
	public static Material font;
	public static Material water;
	public static Material flash;
	public static Material matElvinex;
	
	/// <summary>
	/// speedBuyNow eases toward speedBuyNowD and sets how far FX bobs the buy-now button.
	/// </summary>
	float speedBuyNow;
	float speedBuyNowD;
	
	public static Transform textArcadeTipsTr;
	public static Transform tableTipsTr;
	/// <summary>
	/// These hold the current scales of the tips text and panel and the targets they ease toward.
	/// O_Clicked sets the targets to 1 when Arcade is clicked while locked, and O_TableTips sets
	/// them back to 0 on the next click.
	/// </summary>
	public static float textArcadeTipsScale=0;
	public static float tableTipsScale=0;
	public static float textArcadeTipsScaleD=0;
	public static float tableTipsScaleD=0;
	
	
	void Update()
	{		
		BG.episode=0;
		
		if(O_Menu.cheats)
		{	
			O_Cheats();
		}
		
		UMenu.ButtonLight(bAdventure, 1);	
		UMenu.ButtonLight(bOptions, 1);	
		UMenu.ButtonLight(bHelp, 1);
		UMenu.ButtonLight(bAchievements, 1);		
		if(O_Menu.moreGames)
		{	
			UMenu.ButtonLight(bMoreGames, 1);
		}
		
		// Each case only lights buttons that Start kept for that platform. On platform 1, bBuyNow
		// is handled only when resolutionValue is false, because U_M_Menu destroys it otherwise.
		switch(O_Menu.ourPlatform)
		{
			case 5:
				if (CallNativeCode.AppAlreadySubscription())
				{
		           Utilites.HS_Diam(biSplash, false);
				}
				O_BuyNow();
				FX();				
				UMenu.ButtonLight(bExtras, 1);	
				UMenu.ButtonLight(bFreeGames, 1);
				break;
			case 2:
				UMenu.ButtonLight(bProfiles, 1);		
				UMenu.ButtonLight(bQuit, 1);
				UMenu.ButtonLight(bScores, 1);
				break;
			case 1:
				UMenu.ButtonLight(bProfiles, 1);		
				UMenu.ButtonLight(bQuit, 1);
				UMenu.ButtonLight(bScores, 1);
				if(!O_Menu.resolutionValue)
				{
					UMenu.ButtonLight(bBuyNow, 1);
					FX();
				}
				// The light sprite shows only while the cursor's picked object is this button.
				if(bElvinexGames==O_Cursor.globalPicketObject)bElvinexGamesLight.renderer.enabled=true;
				else bElvinexGamesLight.renderer.enabled=false;
			break;
		}
		
		// The click is handled after lighting. Each handled case sets globalClickedObject to null
		// so it acts once, while names with no case leave it set.
		if(O_Cursor.globalClickedObject) O_Clicked(O_Cursor.globalClickedObject.name);
		
		// In this code arcadeLock == 1 means unlocked: the lock overlay and the unlock button are
		// hidden and Arcade is lit.
		if(Player.arcadeLock==1)
		{
			arcadeLock.active=false;
			bArcadeUnlock.active=false;
			UMenu.ButtonLight(bArcade, 1);
		}
		else
		{
			arcadeLock.active=true;
			bArcadeUnlock.active=true;
		}
		
		// This repeats the platform 5 check for every platform value.
		if(CallNativeCode.AppAlreadySubscription())
			Utilites.HS_Diam(biSplash, false);
		
		O_TableTips();
	}
	
	void O_BuyNow()
	{
		if(permitAlreadyPurch)
		{
			UMenu.ButtonLight(bBuyNow, 1);		
			// Sparks are toggled only when their state differs from the wanted one.
			if(buyNowSparks.active==false)buyNowSparks.active=true;
		}
		else if(buyNowSparks.active==true) buyNowSparks.active=false;
	}
	void O_Cheats()
	{	
		UMenu.ButtonLight(bArcadeUnlock, 10);
	}
	
	void FX()
	{	
		// Worked case: with menuLevel 1 the target amplitude is 1, and speedBuyNow eases toward it
		// at rate 1. The offset is amplitude·sin(5t)/22, so at full amplitude the button bobs
		// about ±0.045 around y -2.284. The sparks move with it, 0.116 lower and at z 1.
		float timing= 0;
	
		switch(O_Menu.menuLevel)
		{
			case 1:speedBuyNowD= 1;break;
			default:speedBuyNowD= 0.1f;break;			
		}	
		speedBuyNow=Utilites.CurveValue3(speedBuyNow, speedBuyNowD, 1);	
		timing=speedBuyNow*Mathf.Sin(Time.time*5)/22;		
		bBuyNow.transform.localPosition= new Vector3(0.258f, -2.284f+timing, 0);	
		buyNowSparks.transform.localPosition= new Vector3(0.258f, -2.4f+timing, 1);
	}
	void O_TableTips()
	{
        // Any click while the panel is visible (scale above 0.01) sends both targets back to 0.
        // The Arcade click that opens the panel runs earlier in the same Update while the scale is
        // still 0, so it does not close it at once.
        if(O_Cursor.wasClick)
		{
 			if(tableTipsScale>0.01f)
			{
				textArcadeTipsScaleD=0;
				tableTipsScaleD=0;
			}
		}
        // wasClick is cleared every frame, so one click is counted only once.
        O_Cursor.wasClick=false;

		textArcadeTipsScale=Utilites.CurveValue3(textArcadeTipsScale, textArcadeTipsScaleD, 5);			
		tableTipsScale=Utilites.CurveValue3(tableTipsScale, tableTipsScaleD, 5);

		// Both scales ease at rate 5, and the tips text is squeezed to half width.
		textArcadeTipsTr.localScale= new Vector3(textArcadeTipsScale*0.5f, textArcadeTipsScale, textArcadeTipsScale);		
		tableTipsTr.localScale= new Vector3(tableTipsScale, tableTipsScale, tableTipsScale);		
	}
	void Flash()
	{
		// Every 0.6–0.8 s this picks an int from 0 to 8, since the int Range excludes its maximum.
		// A pick equal to the previous one is bumped by one so the same spot does not repeat.
		// Values with no case, such as 1, create no flash that time.
		if((Time.time-flashTime)>flashTime2)
		{
			flashTime=Time.time;
			flashTime2=UnityEngine.Random.Range(0.6f,0.8f);
			flashCount=UnityEngine.Random.Range(0,9);
			if(flashCount==flashCountOLD)flashCount++;
			flashCountOLD=flashCount;
			switch (flashCount)
			{
				case 0:Create.Flash(0.361f, 2.243f, 1, 0, gameObject);break;				
				case 2:Create.Flash(4.355f, 0.761f, 1, 0, gameObject);break;
				case 3:Create.Flash(0.497f, 0.803f, 1, 0, gameObject);break;
				case 4:Create.Flash(4.108f, 2.268f, 1, 0, gameObject);break;
				case 5:Create.Flash(4.099f, -0.652f, 1, 0, gameObject);break;
				case 6:Create.Flash(1.928f, -1.436f, 1, 0, gameObject);break;
				case 7:Create.Flash(4.116f, -2.219f, 1, 0, gameObject);break;
				case 8:Create.Flash(1.51f, -2.228f, 1, 0, gameObject);break;

			}
		}
	}
	void O_Clicked(string name)
	{
		switch(name)
		{
			case bRateItNowName:
			O_Menu.Flurry(3);
			UMenu.MenuOb(O_Menu.M_Menu, O_Menu.M_RateItNow, "Left", 18);
			O_Cursor.globalClickedObject=null;
      		break;
			
			// The buy-now destination depends on the platform, and other platform values only
			// clear the click.
			case bBuyNowName:
			switch(O_Menu.ourPlatform)
			{
				 case 5:
					UMenu.MenuOb(O_Menu.M_Menu, O_Menu.M_BuyNow, "Left", 17);
				break;
				case 1:
					O_M_BuyNowELVINEX.U_M_BuyNowELVINEX();
					// Here, as with More Games below, the first MenuOb argument is null instead of
					// O_Menu.M_Menu.
					UMenu.MenuOb(null, O_Menu.M_BuyNowELVINEX, "Left", 23);
				break;
			}
			O_Cursor.globalClickedObject=null;
      		break;
			
			case bExtrasName:
      		O_M_Extras.U_M_Extras();
			UMenu.MenuOb(O_Menu.M_Menu, O_Menu.M_Extras, "Right", 16);
			O_Cursor.globalClickedObject=null;
      		break;
			
			case bMoreGamesName:
			UMenu.MenuOb(null, O_Menu.M_MoreGames, "Down", 24);
			O_Cursor.globalClickedObject=null;
      		break;
			
			case biSplashName:
			CallNativeCode.biSplash();
 			O_Cursor.globalClickedObject=null;
      		break;
			
			case bArcadeUnlockName:
			// This is the cheat button: it unlocks Arcade directly, and the next Update hides the
			// lock.
			Player.arcadeLock=1;
			O_Cursor.globalClickedObject=null;
      		break;
			
			case bFreeGamesName:
			CallNativeCode.bMoreGames();
			O_Cursor.globalClickedObject=null;
      		break;

			case bElvinexGamesName:
			Application.OpenURL("http://www.studio.example/");
			O_Cursor.globalClickedObject=null;
      		break;
			
			case bProfilesName:
      		O_M_Profiles.U_M_Profiles();
			UMenu.MenuOb(O_Menu.M_Menu, O_Menu.M_Profiles, "Down", 2);
			O_Cursor.globalClickedObject=null;
      		break;
			
			case bOptionsName:
      		O_M_Options.U_M_Options();
			UMenu.MenuOb(O_Menu.M_Menu, O_Menu.M_Options, "Down", 5);
			O_Cursor.globalClickedObject=null;
      		break;
			
			case bScoresName:
      		O_M_Scores.U_M_Scores();
			UMenu.MenuOb(O_Menu.M_Menu, O_Menu.M_Scores, "Right", 6);
			O_Cursor.globalClickedObject=null;
      		break;
			
			case bAchievementsName:
      		O_M_Achievements.U_M_Achievements();
			UMenu.MenuOb(O_Menu.M_Menu, O_Menu.M_Achievements, "Left", 11);
			O_Cursor.globalClickedObject=null;
      		break;

			case bHelpName:
			O_Menu.findMenuObClonesVar=true;
      		O_M_Help.U_M_Help();
			UMenu.MenuOb(O_Menu.M_Menu, O_Menu.M_Help, "Down", 7);
			O_Cursor.globalClickedObject=null;
      		break;
			
			case bArcadeName:
			// A locked Arcade click grows the tips panel instead of starting a game.
			if(Player.arcadeLock==1)
			{
				Player.PlayerToGameplay();
				O_M_ArcadeM.U_M_ArcadeM();
				Create.ScreenChange();	
		      	O_Menu.menuLevel=15;
			}
			else
			{
				tableTipsScaleD=1;
				textArcadeTipsScaleD=1; 
			}
			O_Cursor.globalClickedObject=null;
			break;
			
			case bAdventureName:
			Player.PlayerToGameplay();
			// A player at adventure level 0 goes through the difficulty menu first. Otherwise the
			// adventure screen starts straight away with menuLevel 12.
			if(Player.adventureCurrentLevel==0)
			{
      			O_M_Difficulty.U_M_Difficulty();
				UMenu.MenuOb(O_Menu.M_Menu, O_Menu.M_Difficulty, "Left", 9);
			}
			else
			{
      			O_M_Adventure.U_M_Adventure();
				Create.ScreenChange();
		      	O_Menu.menuLevel=12;
			}
			O_Cursor.globalClickedObject=null;
      		break;
		
			case bStumpName:
      		O_M_Stump.U_M_Stump();
			Create.ScreenChange();	
		   	O_Menu.menuLevel=19;
			O_Cursor.globalClickedObject=null;
      		break;

			case bQuitName:
			UMenu.MenuOb(O_Menu.M_Menu, O_Menu.M_Quit, "Up", 10);
			O_Cursor.globalClickedObject=null;
			break;	
		}
	}
	
	/// <summary>
	/// Switches each button's BoxCollider, using the same per-platform button sets as Start.
	/// bBuyNow is skipped on platform 1 when resolutionValue is true, because U_M_Menu destroys it
	/// in that case.
	/// </summary>
	public static void Enable(bool en)
	{
		bArcade.GetComponent("BoxCollider").collider.enabled=en;
		bAdventure.GetComponent("BoxCollider").collider.enabled=en;
		bOptions.GetComponent("BoxCollider").collider.enabled=en;
		bHelp.GetComponent("BoxCollider").collider.enabled=en;
		bAchievements.GetComponent("BoxCollider").collider.enabled=en;
		switch(O_Menu.ourPlatform)
		{
			case 5:
			bExtras.GetComponent("BoxCollider").collider.enabled=en;
			bRateItNow.GetComponent("BoxCollider").collider.enabled=en;
			biSplash.GetComponent("BoxCollider").collider.enabled=en;
			bBuyNow.GetComponent("BoxCollider").collider.enabled=en;	
			break;
			case 2:
			bQuit.GetComponent("BoxCollider").collider.enabled=en;
			bProfiles.GetComponent("BoxCollider").collider.enabled=en;
			bScores.GetComponent("BoxCollider").collider.enabled=en;
			break;
			case 1:
			bQuit.GetComponent("BoxCollider").collider.enabled=en;
			bProfiles.GetComponent("BoxCollider").collider.enabled=en;
			bScores.GetComponent("BoxCollider").collider.enabled=en;
			bElvinexGames.GetComponent("BoxCollider").collider.enabled=en;
			if(!O_Menu.resolutionValue)
			{
				bBuyNow.GetComponent("BoxCollider").collider.enabled=en;	
			}
			break;
		}
		
		if(O_Menu.moreGames)	
		bMoreGames.GetComponent("BoxCollider").collider.enabled=en;
	}
	
	/// <summary>
	/// Refreshes the menu before it is shown again: the rate and buy buttons, the tips panel and
	/// the lock state.
	/// </summary>
	public static void U_M_Menu()
	{				
		switch(O_Menu.ourPlatform)
		{
			case 5:
			O_M_Achievements.SendRetrievedAchievements();
			// The rate and buy buttons are shown only if the app is not already rated or
			// purchased.
			permitAlreadyRated=!CallNativeCode.AppAlreadyRated();
			Utilites.HS_Diam(bRateItNow, permitAlreadyRated);
			permitAlreadyPurch=!CallNativeCode.AppAlreadyPurchased();
			Utilites.HS_Button(bBuyNow, permitAlreadyPurch);
			break;
			case 2:
			break;
			case 1:
			if(O_Menu.resolutionValue)
			{
				// Under Unity's overloaded ==, a destroyed object compares equal to null, so later
				// calls skip this block.
				if(bBuyNow!=null)
				{
					Utilites.HS_Diam(bBuyNow, false);
					Utilites.HS_Diam(buyNowSparks, false);
					Destroy(bBuyNow);
					Destroy(buyNowSparks);
				}
			}
			break;
		}
		
		// Resets the tips panel to hidden with zero targets so it does not grow back when the menu
		// returns.
		textArcadeTipsTr.localScale= new Vector3(0, 0, 0);
		tableTipsTr.localScale= new Vector3(0, 0, 0);
		tableTipsScaleD=0;
		textArcadeTipsScaleD=0;
		tableTipsScale=0;
		textArcadeTipsScale=0;
		
		Utilites.HS_CheatsButton(bArcadeUnlock);
		if(Player.arcadeLock==1)
		{
			arcadeLock.active=false;
			bArcadeUnlock.active=false;
		}
		else
		{
			arcadeLock.active=true;
			bArcadeUnlock.active=true;
		}
	}
	
	/// <summary>
	/// Sets the localized button labels with the font material, which Start loads before calling
	/// this. It also caches the welcome string from the text.tips table.
	/// </summary>
	void AllText() 
	{
		Utilites.SetText(bArcadeName, gameObject, "buttonArcade", font);
		Utilites.SetText(bAdventureName, gameObject, "buttonAdventure", font);
		Utilites.SetText(bExtrasName, gameObject, "buttonExtras", font);
		Utilites.SetText(bOptionsName, gameObject, "buttonOptions", font);
		Utilites.SetText(bHelpName, gameObject, "buttonHelp", font);
		Utilites.SetText(bQuitName, gameObject, "buttonQuit", font);
		Utilites.SetText(bScoresName, gameObject, "buttonScores", font);
		Utilites.SetText(bProfilesName, gameObject, "buttonProfiles", font);
		Utilites.SetText(bAchievementsName, gameObject, "buttonAchievements", font);
		Utilites.SetText(bFreeGamesName, gameObject, "buttonFreeGames", font);
		Utilites.SetText(bBuyNowName, gameObject, "buttonBuyNow", font);
		Utilites.SetText(bMoreGamesName, gameObject, "buttonMoreGames", font);
		stringWelcome=(string)text.tips["textWelcome"];
		Utilites.SetText("textArcadeTips", gameObject, "arcadeLock", font);
	}
	
	void Start ()
	{		
		transform.localPosition= new Vector3(0, 0, -15);
		Utilites.SetAnimDiam(gameObject);

       	// The materials must be loaded before AllText, which uses font.
       	font =  Resources.Load("Texture/M_Menu/font", typeof(Material)) as Material;
		diffuse = Resources.Load("Texture/M_Menu/texture03", typeof(Material)) as Material;
		water = Resources.Load("Texture/M_Menu/water", typeof(Material)) as Material;
		flash = Resources.Load("Texture/M_Menu/flash", typeof(Material)) as Material;
		disable=false;	
		AllText();
		
		bArcade = UMenu.SetButton(gameObject, string.Empty, bArcadeName);
		bAdventure = UMenu.SetButton(gameObject, string.Empty, bAdventureName);
		bOptions = UMenu.SetButton(gameObject, string.Empty, bOptionsName);
		bQuit = UMenu.SetButton(gameObject, string.Empty, bQuitName);
		bScores = UMenu.SetButton(gameObject, string.Empty, bScoresName);
		bProfiles = UMenu.SetButton(gameObject, string.Empty, bProfilesName);
		bExtras = UMenu.SetButton(gameObject, string.Empty, bExtrasName);
		bHelp = UMenu.SetButton(gameObject, string.Empty, bHelpName);
		bAchievements = UMenu.SetButton(gameObject, string.Empty, bAchievementsName);		
		bBuyNow = UMenu.SetButton(gameObject, string.Empty, bBuyNowName);
		bFreeGames = UMenu.SetButton(gameObject, string.Empty, bFreeGamesName);
		bMoreGames = UMenu.SetButton(gameObject, string.Empty, bMoreGamesName);
		// These buttons sit under the M_Menu child and so use the prefix.
		bRateItNow = UMenu.SetButton(gameObject, menuChildName, bRateItNowName);
		biSplash = UMenu.SetButton(gameObject, menuChildName, biSplashName);
		bStump = UMenu.SetButton(gameObject, menuChildName, bStumpName);
		// Only the renderer of bStump is turned off here.
		bStump.renderer.enabled=false;
		bElvinexGames = UMenu.SetButton(gameObject, menuChildName, bElvinexGamesName);
		
		bArcadeUnlock = UMenu.SetCheatsButton(gameObject, string.Empty, bArcadeUnlockName);		

		bElvinexGamesLight = gameObject.transform.Find(menuChildName+"bElvinexGamesLight").gameObject;
		bElvinexGamesLight.renderer.enabled=false;
		matElvinex=bElvinexGamesLight.renderer.sharedMaterial;
		
		buyNowSparks = gameObject.transform.Find("buyNowSparks").gameObject;
		arcadeLock = gameObject.transform.Find(menuChildName+"arcadeLock").gameObject;
		textArcadeTipsTr = gameObject.transform.Find("textArcadeTips").gameObject.transform;
		tableTipsTr = gameObject.transform.Find(menuChildName+"borderTips").gameObject.transform;
		playerNameM= gameObject.transform.Find("playerName").gameObject;
		
		// The static fields keep referring to the destroyed objects, so Update, Enable and
		// U_M_Menu must only touch each platform's remaining set.
		switch(O_Menu.ourPlatform)
		{
			case 5:
			Destroy(bProfiles);Destroy(playerNameM);Destroy(bScores);Destroy(bQuit);Destroy(bElvinexGames);Destroy(bElvinexGamesLight);
			break;

			case 2:
			Destroy(biSplash);Destroy(bRateItNow);Destroy(bExtras);Destroy(bFreeGames);
			Destroy(bBuyNow);Destroy(buyNowSparks);Destroy(bElvinexGames);Destroy(bElvinexGamesLight);
			break;
			
			case 1:
			Destroy(biSplash);Destroy(bRateItNow);Destroy(bExtras);Destroy(bFreeGames);
			break;
		}
		
		// When moreGames is off, both the button and its border are removed.
		if(!O_Menu.moreGames)
		{
			Destroy(bMoreGames);
			Destroy(gameObject.transform.Find(menuChildName+"borderMoreGames").gameObject);
		}
	}
}
