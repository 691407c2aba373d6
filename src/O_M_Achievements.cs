/*
 * Runs an achievements menu screen. Start finds its child objects, builds a dimmed copy of a
 * shared material and adds colliders. After that, Update polls the cursor's clicked object each
 * frame. A click on an achievement icon asks C_Tips for a tip, and the tipsBeh state machine in
 * O_Tips animates the tip panel. A click on a named button closes the menu or resends results, or,
 * when cheats are on, overwrites player progress. U_M_Achievements rebuilds everything from
 * Player's unlock arrays and scores, and all state is static, so any instance and outside code
 * share it.
 */
using UnityEngine;

public class O_M_Achievements : MonoBehaviour
{
	/// <summary>
	/// Sized 14, but Start fills only indices 1 to 12 and every loop here reads only that range.
	/// Index 0 and index 13 stay null.
	/// </summary>
	public static GameObject[] pers = new GameObject[14];
	public static GameObject[] castle = new GameObject[14];

	/// <summary>
	/// O_Clicked's switch compares the clicked object's name against these names. Start passes the
	/// same constants to UMenu.SetButton and SetCheatsButton.
	/// </summary>
	public const string bCloseName="bClose";
	public const string bSendAchName="bSendAch";

	public const string bCheatsGet500Name="bCheatsGet500";
	public const string bCheatsGet1000Name="bCheatsGet1000";
	public const string bCheatsGet2000Name="bCheatsGet2000";
	public const string bCheatsGet5000Name="bCheatsGet5000";
	public const string bCheatsGetCastlesName="bCheatsGetCastles";
	public const string bCheatsGetPersName="bCheatsGetPers";

	public const string bSetWallName="bSetWall";

	/// <summary>
	/// Arrow objects beside the wallpaper button. FX sways them each frame, and O_WallButton scales
	/// them together with the button.
	/// </summary>
	static public GameObject bRight;
	static public GameObject bLeft;
	static public GameObject borderWall;
	static public GameObject bSendAch;

	static public GameObject bCheatsGet500;
	static public GameObject bCheatsGet1000;
	static public GameObject bCheatsGet2000;
	static public GameObject bCheatsGet5000;
	static public GameObject bCheatsGetCastles;
	static public GameObject bCheatsGetPers;

	static public GameObject bClose;
	static public GameObject bSetWall;

	static public Transform bRightTr;
	static public Transform bLeftTr;

	// Tips
	static public float scaleTips=0;
	/// <summary>
	/// scaleTips is the tip panel's current scale and scaleTipsD its target. O_Tips eases the
	/// current value toward the target each frame, and its waiting states compare the two exactly.
	/// </summary>
	static public float scaleTipsD=0;
	
	// Wallpapers
	static public float scaleWallButton=0;
	/// <summary>
	/// SetWallButton sets this target to 1, and O_WallButton eases scaleWallButton toward it.
	/// </summary>
	static public float scaleWallButtonD=0;
	
	/// <summary>
	/// Holds the last scale written to the wallpaper transforms, so they are rewritten only when
	/// the eased value changes. Start seeds it with 99999, so the first frame writes them.
	/// </summary>
	static public float scaleWallButtonOLD=0;
	/// <summary>
	/// States of O_Tips. -10 waits for the panel to close, then goes to 0. State 0 loads the text
	/// and starts growing. 10 waits for full size, and 20 waits for a mouse press. 999 shrinks the
	/// panel and forgets the last tip.
	/// </summary>
	static public int tipsBeh=0;

	/// <summary>
	/// Number of the tip last requested. C_Tips ignores a repeat of it until O_Tips resets it to
	/// 99999 in state 999.
	/// </summary>
	static public int tipsTipTextOLD=0;
	static public string tipsString;

	/// <summary>
	/// Set when the wallpaper button is pressed. While it is true, Update dispatches no clicks, and
	/// nothing in this class sets it back to false.
	/// </summary>
	public static bool isLock=false;
	static public GameObject go;
	static public GameObject textTips;
	static public GameObject borderTips;

	/// <summary>
	/// Built in Start as a dim, partly transparent material and swapped onto locked icons.
	/// </summary>
	static public Material darkMat;
	static public GameObject story;

	static public GameObject game;

	static public GameObject arcade;

	static public GameObject sc500;

	static public GameObject sc1000;

	static public GameObject sc2000;

	static public GameObject sc5000;

	static public ParticleEmitter particlesSetWall;

	/// <summary>
	/// Each frame this highlights buttons, dispatches the clicked object unless isLock is set, and
	/// then advances the arrow sway, the tip panel and the wallpaper button scale, in that order.
	/// </summary>
	private void Update ()
	{
		UMenu.ButtonLight(bClose,1);

		if(O_Menu.cheats)
		{
		UMenu.ButtonLight(bSendAch,10);
		UMenu.ButtonLight(bCheatsGet500,10);
		UMenu.ButtonLight(bCheatsGet1000,10);
		UMenu.ButtonLight(bCheatsGet2000,10);
		UMenu.ButtonLight(bCheatsGet5000,10);
		UMenu.ButtonLight(bCheatsGetCastles,10);
		UMenu.ButtonLight(bCheatsGetPers,10);
		}

		if(!isLock)
		{
		// Handlers set O_Cursor.globalClickedObject back to null once they act, and C_Tips does
		// the same when it opens a new tip. This keeps the next frame from handling the same click
		// again.
		if(O_Cursor.globalClickedObject)
		{
		O_Clicked(O_Cursor.globalClickedObject.name);
		}
		}

		FX();
		O_Tips();
		O_WallButton();

	}


	/// <summary>
	/// Checks icons first and named buttons second. Tip numbers: story 1, arcade 2, game 3, score
	/// icons 4 to 7, character c gives 7+c (8 to 19) and castle c gives 19+c (20 to 31). For
	/// example, castle 3 opens tip 22.
	/// </summary>
	void O_Clicked (string name)
	{

	for(int c=1;c<=12;c++)
	{
		if(pers[c].name==name)
		{
		C_Tips(7+c);
		// Blanking the local name means no later icon check or switch case can match this same
		// click.
		name="";
		O_Cursor.globalClickedObject=null;
		
		}
		if(castle[c].name==name)
		{
		C_Tips(19+c);
		name="";
		O_Cursor.globalClickedObject=null;
		
		}
	}

		if(story.name==name)
		{
		C_Tips(1);
		name="";
		}
		if(game.name==name)
		{
		C_Tips(3);
		name="";
		}
		if(arcade.name==name)
		{
		C_Tips(2);
		name="";
		}
		if(sc500.name==name)
		{
		C_Tips(4);
		name="";
		}
		if(sc1000.name==name)
		{
		C_Tips(5);
		name="";
		}
		if(sc2000.name==name)
		{
		C_Tips(6);
		name="";
		}
		if(sc5000.name==name)
		{
		C_Tips(7);
		name="";
		}
		// After an icon match, name is empty, so no case runs.
		switch (name)
		{
		case bCloseName:
			UMenu.MenuOb(O_Menu.M_Achievements,O_Menu.M_Menu,"Right",1);
			O_Cursor.globalClickedObject=null;
			break;
		case bSendAchName:
			SendRetrievedAchievements();
			O_Cursor.globalClickedObject=null;
			break;
		case bSetWallName:
			// Runs the wallpaper pass in apply mode, which marks and sets every earned wallpaper
			// not yet marked, and then blocks further click handling.
			CallNativeCode.ShowIndicatorView();
			SendRetrievedWallPapers(true);
			isLock=true;
			O_Cursor.globalClickedObject=null;
			break;
		case bCheatsGet500Name:
			// Each cheat case overwrites progress and then calls U_M_Achievements. This resends
			// results and redraws the wallpaper button and icon shading from the new values.
			Player.arcadeScore=500000;
			U_M_Achievements();
			O_Cursor.globalClickedObject=null;
			break;
		case bCheatsGet1000Name:
			Player.arcadeScore=1000000;
			U_M_Achievements();
			O_Cursor.globalClickedObject=null;
			break;
		case bCheatsGet2000Name:
			Player.arcadeScore=2000000;
			U_M_Achievements();
			O_Cursor.globalClickedObject=null;
			break;
		case bCheatsGet5000Name:
			Player.arcadeScore=5000000;
			U_M_Achievements();
			O_Cursor.globalClickedObject=null;
			break;
		case bCheatsGetCastlesName:
			// Value 1 is the only value the rest of this class treats as unlocked.
			for(int c=1;c<=12;c++)
			{
				Player.arcadeCastleLock[c]=1;
			}
			U_M_Achievements();
			O_Cursor.globalClickedObject=null;
			break;
		case bCheatsGetPersName:
			for(int c=1;c<=12;c++)
			{
				Player.storyPersLock[c]=1;
			}
			U_M_Achievements();
			O_Cursor.globalClickedObject=null;
			break;
		}
}

	void FX()
	{
	// v = sin(8t)/22 stays within about ±0.045. The right arrow's x therefore moves between about
	// 2.159 and 2.250, and the left arrow mirrors it. Every call resets y and z as well.
	float v=Mathf.Sin(Time.time*8f)/22f;
	bRightTr.localPosition=new Vector3(2.204658f-v,-2.64f,0f);
	bLeftTr.localPosition=new Vector3(-2.204658f+v,-2.64f,0f);
	}

	/// <summary>
	/// Sends both scores under the names Story and Arcade. It then sends one achievement at
	/// progress 100 for each unlocked castle and character, counting them in ach1 and ach2. A full
	/// set of 12 sends that set's achievement, and both full sets plus at least 5,000,000 in either
	/// mode send lordOfTheSeasons_HD. Each call resends everything that qualifies.
	/// </summary>
	static public void SendRetrievedAchievements ()
	{
	int need=0;
	int ach1=0;
	int ach2=0;

		CallNativeCode.GC_SendLeaderboard("Story",(ulong)Player.adventureScore);
		CallNativeCode.GC_SendLeaderboard("Arcade",(ulong)Player.arcadeScore);

		for(int c=1;c<=12;c++)
		{
			// Only the value 1 counts as unlocked. Any other value, 0 included, is skipped.
			if(Player.arcadeCastleLock[c]==1)
			{
				switch (c)
				{
					case 1:
						CallNativeCode.GC_SendAchievements("castleOfSnowQueen_HD",100);
						break;

					case 2:
						CallNativeCode.GC_SendAchievements("castleOfJanuary_HD",100);
						break;

					case 3:
						CallNativeCode.GC_SendAchievements("castleOfFebruary_HD",100);
						break;

					case 4:
						CallNativeCode.GC_SendAchievements("castleOfMarch_HD",100);
						break;

					case 5:
						CallNativeCode.GC_SendAchievements("castleOfApril_HD",100);
						break;

					case 6:
						CallNativeCode.GC_SendAchievements("castleOfMay_HD",100);
						break;

					case 7:
						CallNativeCode.GC_SendAchievements("castleOfJune_HD",100);
						break;

					case 8:
						CallNativeCode.GC_SendAchievements("castleOfJuly_HD",100);
						break;

					case 9:
						CallNativeCode.GC_SendAchievements("castleOfAugust_HD",100);
						break;

					case 10:
						CallNativeCode.GC_SendAchievements("castleOfSeptember_HD",100);
						break;

					case 11:
						CallNativeCode.GC_SendAchievements("castleOfOctober_HD",100);
						break;

					case 12:
						CallNativeCode.GC_SendAchievements("castleOfNovember_HD",100);
						break;
				}
				ach1++;

			}
			if(Player.storyPersLock[c]==1)
			{
				switch (c)
				{
					case 1:
						CallNativeCode.GC_SendAchievements("saviorOfJanuary_HD",100);
						break;
					
					case 2:
						CallNativeCode.GC_SendAchievements("saviorOfFebruary_HD",100);
						break;
					
					case 3:
						CallNativeCode.GC_SendAchievements("saviorOfMarch_HD",100);
						break;
					
					case 4:
						CallNativeCode.GC_SendAchievements("saviorOfApril_HD",100);
						break;
					
					case 5:
						CallNativeCode.GC_SendAchievements("saviorOfMay_HD",100);
						break;
					
					case 6:
						CallNativeCode.GC_SendAchievements("saviorOfJune_HD",100);
						break;
					
					case 7:
						CallNativeCode.GC_SendAchievements("saviorOfJuly_HD",100);
						break;
					
					case 8:
						CallNativeCode.GC_SendAchievements("saviorOfAugust_HD",100);
						break;
					
					case 9:
						CallNativeCode.GC_SendAchievements("saviorOfSeptember_HD",100);
						break;
					
					case 10:
						CallNativeCode.GC_SendAchievements("saviorOfOctober_HD",100);
						break;
					
					case 11:
						CallNativeCode.GC_SendAchievements("saviorOfNovember_HD",100);
						break;
					
					case 12:
						CallNativeCode.GC_SendAchievements("saviorOfDecember_HD",100);
						break;
				}
				ach2++;
			}
		}
		if(ach1==12)
		{
		CallNativeCode.GC_SendAchievements("masterOfTheArcade_HD",100);
		}
		if(ach2==12)
		{
		CallNativeCode.GC_SendAchievements("theSecretOfTheWitchCrow_HD",100);
		}
		if(ach2==12&&ach1==12)
		{
			if(Player.arcadeScore>=5000000||Player.adventureScore>=5000000)
			{
			CallNativeCode.GC_SendAchievements("lordOfTheSeasons_HD",100);
			}
		}
		// need is reused as each tier's threshold, and the tiers are checked separately. A score
		// of 2,000,000 in either mode sends the 500,000, 1,000,000 and 2,000,000 achievements in
		// one call.
		need=500000;
		if(Player.arcadeScore>=need||Player.adventureScore>=need)
		{
		CallNativeCode.GC_SendAchievements("score500000_HD",100);
		}
		need=1000000;
		if(Player.arcadeScore>=need||Player.adventureScore>=need)
		{
		CallNativeCode.GC_SendAchievements("score1000000_HD",100);
		}
		need=2000000;
		if(Player.arcadeScore>=need||Player.adventureScore>=need)
		{
		CallNativeCode.GC_SendAchievements("score2000000_HD",100);
		}
		need=5000000;
		if(Player.arcadeScore>=need||Player.adventureScore>=need)
		{
		CallNativeCode.GC_SendAchievements("score5000000_HD",100);
		}
	}

	/// <summary>
	/// Returns 1 when a slot not yet marked in Player.wallpaperSetV is checked with what=false.
	/// With what=true it marks the slot, passes "WallPaper" plus the slot number (slot 7 gives
	/// WallPaper7) to native code, and returns 0. A slot that is already marked returns 0 in both
	/// modes, so each slot is set at most once.
	/// </summary>
	static public int LoadWallPaper (int tip,bool what)
	{
	int need=0;
	
		if(Player.wallpaperSetV[tip]==0)
		{
		switch (what)
		{
		case false:
			need=1;
			break;
		case true:
			Player.wallpaperSetV[tip]=1;
			CallNativeCode.setWallpaper("WallPaper"+tip);
			print("Wallpaper was load, N "+tip);
			break;
		}

		}
	return need;
	}

	/// <summary>
	/// Follows SendRetrievedAchievements' unlock rules but maps them to wallpaper slots. Castle c
	/// uses slot c (1 to 12) and character c uses c+15 (16 to 27). All castles use slot 15, all
	/// characters slot 14, and both sets plus a 5,000,000 score slot 13. In check mode it returns
	/// true if any earned slot is still unmarked. In apply mode every LoadWallPaper call returns 0,
	/// so it returns false.
	/// </summary>
	static public bool SendRetrievedWallPapers (bool what)
	{
	int ach1=0;
	int ach2=0;

	int need=0;

	bool need2=false;

		for(int c=1;c<=12;c++)
		{
			if(Player.arcadeCastleLock[c]==1)
			{
				need=need+LoadWallPaper(c,what);
				ach1++;

			}
			if(Player.storyPersLock[c]==1)
			{
				need=need+LoadWallPaper(c+15,what);
				ach2++;
			}
		}
		if(ach1==12) need=need+LoadWallPaper(15,what);
		if(ach2==12) need=need+LoadWallPaper(14,what);
		
		if(ach2==12&&ach1==12)
		{
			if(Player.arcadeScore>=5000000||Player.adventureScore>=5000000)
			{
			need=need+LoadWallPaper(13,what);
			}
		}

		if(need>0) need2=true;

	print("needR "+need2);
	return need2;
	}

	/// <summary>
	/// Shows or hides the borders, arrows, button, particles and button collider together. needV
	/// starts false, so only platform 5 can show them, and only if the check pass finds an unmarked
	/// earned wallpaper.
	/// </summary>
	static public void SetWallButton ()
	{
	bool needV=false;
// 1 - GP, 2 - FB, 3 - BB, 4 - WBS, 5 - IOS;
		switch (O_Menu.ourPlatform)
		{
		case 5:
			needV=SendRetrievedWallPapers(false);
			break;
		case 1:
		case 2:
			needV=false;
			break;
		}

	borderWall.renderer.enabled=needV;
	bLeftTr.renderer.enabled=needV;
	bRightTr.renderer.enabled=needV;
	bSetWall.renderer.enabled=needV;
		particlesSetWall.emit=needV;
	bSetWall.GetComponent("BoxCollider").collider.enabled=needV;

		// Setting both values to 1 gives the button full size at once, with no easing.
		scaleWallButtonD=1;
		scaleWallButton=1;
	}

	void O_WallButton()
	{
	// The button's x scale is halved when written. Particles are switched off only on a frame
	// where the scale changes and is below 1.
	scaleWallButton=Utilites.CurveValue3(scaleWallButton,scaleWallButtonD,2);

		if(scaleWallButtonOLD!=scaleWallButton)
	{
	scaleWallButtonOLD=scaleWallButton;
	bLeftTr.localScale=new Vector3(scaleWallButton,scaleWallButton,scaleWallButton);
	bRightTr.localScale=new Vector3(scaleWallButton,scaleWallButton,scaleWallButton);
	bSetWall.transform.localScale=new Vector3(scaleWallButton*0.5f,scaleWallButton,scaleWallButton);
	borderWall.transform.localScale=new Vector3(scaleWallButton,scaleWallButton,scaleWallButton);

			if(scaleWallButton<1)
			{
			particlesSetWall.emit=false;
			}
	}

	}

	/// <summary>
	/// Reads the tip text from text.tips under "tipsAchievement" plus the number and casts it to
	/// string. A new number clears the clicked object and enters state -10, so an open panel
	/// shrinks before the new text is shown.
	/// </summary>
	static public void C_Tips (int tipText)
	{
	print("C_Tips tipText "+tipText);
		if(tipsTipTextOLD!=tipText)
		{
		print("C_Tips tipText 2 "+tipText);
		O_Cursor.globalClickedObject=null;
		tipsTipTextOLD=tipText;

		tipsString=(string)text.tips["tipsAchievement"+tipText];

		tipsBeh=-10;
		}
	}

	/// <summary>
	/// Advances the state machine once per frame and then eases scaleTips with
	/// Utilites.CurveValue3. The result goes to the text at half width and to the border at full
	/// scale. The waiting states need the easing to reach the target exactly.
	/// </summary>
	void O_Tips()
	{
		switch (tipsBeh)
		{
		case 999:

			scaleTipsD=0;

			if(scaleTips==0)
			{
			// Forgetting the last tip after the panel closes lets the same icon open it again.
			tipsTipTextOLD=99999;
			}
			break;

		case -10:
			
			scaleTipsD=0;

			if(scaleTips==scaleTipsD)
			{
			tipsBeh=0;
			}
			break;


		case 0:

			scaleTipsD=1;
			Utilites.U_Text(textTips,tipsString);

			tipsBeh=10;
			break;

		case 10:
			if(scaleTips==scaleTipsD)
			{
			tipsBeh=20;
			}
			break;

		case 20:
			// Any left press closes the panel, including a press on another icon. That same click
			// can also request a new tip through O_Clicked.
			if(Input.GetMouseButtonDown(0))
			{
			tipsBeh=999;
			}
			break;
		}


	scaleTips=Utilites.CurveValue3(scaleTips,scaleTipsD,4);

	textTips.transform.localScale=new Vector3(scaleTips*0.5f,scaleTips,scaleTips);
	borderTips.transform.localScale=new Vector3(scaleTips,scaleTips,scaleTips);
	}

	/// <summary>
	/// Sends results, then decides whether the wallpaper button shows. It collapses the tip panel
	/// at once and parks its state machine in 999, then shades each icon. Unlocked icons get
	/// mat.M_ConsolePers and lose their collider. Locked icons get darkMat and keep a collider, so
	/// only locked icons can be clicked for a tip.
	/// </summary>
	static public void U_M_Achievements ()
	{

	SendRetrievedAchievements();
	SetWallButton();

	// Resets the shared material's tint to opaque white before it goes onto unlocked icons.
	mat.M_ConsolePers.color=new Color (1,1,1,1);

		// Tips
		scaleTips=0;
		scaleTipsD=0;

		textTips.transform.localScale=new Vector3(scaleTips*0.5f,scaleTips,scaleTips);
		borderTips.transform.localScale=new Vector3(scaleTips,scaleTips,scaleTips);
		// Because scaleTips is already 0, the next O_Tips call in state 999 resets tipsTipTextOLD.
		tipsBeh=999;

	// 1
	int ach1=0;
	// 2
	int ach2=0;

	int need=0;

		for(int c=1;c<=12;c++)
		{
			if(Player.arcadeCastleLock[c]==0)
			{
				castle[c].renderer.material=darkMat;
				castle[c].GetComponent("BoxCollider").collider.enabled=true;
			}else{
				ach1++;
				castle[c].renderer.material=mat.M_ConsolePers;
				castle[c].GetComponent("BoxCollider").collider.enabled=false;
			}
			if(Player.storyPersLock[c]==0)
			{
				pers[c].renderer.material=darkMat;
			pers[c].GetComponent("BoxCollider").collider.enabled=true;
			}else{
				pers[c].renderer.material=mat.M_ConsolePers;
				pers[c].GetComponent("BoxCollider").collider.enabled=false;
				ach2++;
			}
		}

		if(ach1!=12)
		{
		arcade.renderer.material=darkMat;
		arcade.GetComponent("BoxCollider").collider.enabled=true;
		}else{
		arcade.renderer.material=mat.M_ConsolePers;
		arcade.GetComponent("BoxCollider").collider.enabled=false;
		}

		if(ach2!=12)
		{
		story.renderer.material=darkMat;
		story.GetComponent("BoxCollider").collider.enabled=true;
		}else{
		story.renderer.material=mat.M_ConsolePers;
		story.GetComponent("BoxCollider").collider.enabled=false;
		}
		// Same rule as lordOfTheSeasons_HD: both full sets and at least 5,000,000 in either mode.
		if(ach2==12&&ach1==12)
		{
			if(Player.arcadeScore>=5000000||Player.adventureScore>=5000000)
			{
			game.renderer.material=mat.M_ConsolePers;
			game.GetComponent("BoxCollider").collider.enabled=false;
			}else{
			game.renderer.material=darkMat;
			game.GetComponent("BoxCollider").collider.enabled=true;
			}
		}else{
		game.renderer.material=darkMat;
		game.GetComponent("BoxCollider").collider.enabled=true;
		}
		
		need=500000;
		// A tier stays dark only while both scores are below it, which mirrors the send rule.
		if(Player.arcadeScore<need&&Player.adventureScore<need)
		{
		sc500.renderer.material=darkMat;
		sc500.GetComponent("BoxCollider").collider.enabled=true;
		}else{
		sc500.renderer.material=mat.M_ConsolePers;
		sc500.GetComponent("BoxCollider").collider.enabled=false;
		}
		need=1000000;
		if(Player.arcadeScore<need&&Player.adventureScore<need)
		{
		sc1000.renderer.material=darkMat;
		sc1000.GetComponent("BoxCollider").collider.enabled=true;
		}else{
		sc1000.renderer.material=mat.M_ConsolePers;
		sc1000.GetComponent("BoxCollider").collider.enabled=false;
		}
		need=2000000;
		if(Player.arcadeScore<need&&Player.adventureScore<need)
		{
		sc2000.renderer.material=darkMat;
		sc2000.GetComponent("BoxCollider").collider.enabled=true;
		}else{
		sc2000.renderer.material=mat.M_ConsolePers;
		sc2000.GetComponent("BoxCollider").collider.enabled=false;
		}
		need=5000000;
		if(Player.arcadeScore<need&&Player.adventureScore<need)
		{
		sc5000.renderer.material=darkMat;
		sc5000.GetComponent("BoxCollider").collider.enabled=true;
		}else{
		sc5000.renderer.material=mat.M_ConsolePers;
		sc5000.GetComponent("BoxCollider").collider.enabled=false;
		}
		// Cheats
		Utilites.HS_CheatsButton(bSendAch);
		Utilites.HS_CheatsButton(bCheatsGet500);
		Utilites.HS_CheatsButton(bCheatsGet1000);
		Utilites.HS_CheatsButton(bCheatsGet2000);
		Utilites.HS_CheatsButton(bCheatsGet5000);
		Utilites.HS_CheatsButton(bCheatsGetCastles);
		Utilites.HS_CheatsButton(bCheatsGetPers);

	}

	/// <summary>
	/// Passes each child name, with a text key, to Utilites.SetText.
	/// </summary>
	void AllText()
	{
	Utilites.SetText(bCloseName,gameObject,"buttonClose");
	Utilites.SetText("textTitle",gameObject,"buttonAchievements");
	Utilites.SetText(bSetWallName,gameObject,"buttonSetWallpapers");

	Utilites.SetText("textStory",gameObject,"textAchievement1");
	Utilites.SetText("textArcade",gameObject,"textAchievement2");
	Utilites.SetText("textGame",gameObject,"textAchievement3");
	Utilites.SetText("textScore500",gameObject,"textAchievement4");
	Utilites.SetText("textScore1000",gameObject,"textAchievement5");
	Utilites.SetText("textScore2000",gameObject,"textAchievement6");
	Utilites.SetText("textScore5000",gameObject,"textAchievement7");
	}


	/// <summary>
	/// Finds and prepares every object that Update and U_M_Achievements use. Those methods use
	/// these statics directly, so Start must run before them.
	/// </summary>
	void Start ()
	{

	transform.localPosition=new Vector3 (0,0,-10);

	Utilites.SetAnimDiam(gameObject);

	AllText();

	// Tips

		tipsTipTextOLD=99999;
		// No tip number used here equals 99999, so the first C_Tips request is handled. The first
		// O_WallButton frame also writes its transforms.
		scaleWallButtonOLD=99999;

// Objects
	// Console
		go=gameObject;
	// Buttons
	bClose=UMenu.SetButton(gameObject,"",bCloseName);
	bSetWall=UMenu.SetButton(gameObject,"",bSetWallName);

		bSendAch=UMenu.SetCheatsButton(gameObject,"",bSendAchName);

		bCheatsGet500=UMenu.SetCheatsButton(gameObject,"",bCheatsGet500Name);
		bCheatsGet1000=UMenu.SetCheatsButton(gameObject,"",bCheatsGet1000Name);
		bCheatsGet2000=UMenu.SetCheatsButton(gameObject,"",bCheatsGet2000Name);
		bCheatsGet5000=UMenu.SetCheatsButton(gameObject,"",bCheatsGet5000Name);
		bCheatsGetCastles=UMenu.SetCheatsButton(gameObject,"",bCheatsGetCastlesName);
		bCheatsGetPers=UMenu.SetCheatsButton(gameObject,"",bCheatsGetPersName);

	bRight=gameObject.transform.Find("M_Achievements/bRight").gameObject;
	bLeft=gameObject.transform.Find("M_Achievements/bLeft").gameObject;
	borderWall=gameObject.transform.Find("M_Achievements/borderWall").gameObject;

	bLeftTr=bLeft.transform;
	bRightTr=bRight.transform;

	particlesSetWall=gameObject.transform.Find("particlesSetWall").gameObject.GetComponent("ParticleEmitter") as ParticleEmitter;

	// Uses the main texture of mat.M_ConsolePers with a 1/8 by 2/8 texture scale, tinted 0.2 grey
	// at 0.8 alpha. It must exist before the loop below assigns it.
	darkMat=new Material(Shader.Find("Transparent/Diffuse"));
	darkMat.mainTexture=mat.M_ConsolePers.mainTexture;
	darkMat.mainTextureScale=new Vector2(1.0f/8.0f,2.0f/8.0f);
	darkMat.color=new Color(0.2f,0.2f,0.2f,0.8f);

		for(int c=1;c<=12;c++)
		{
		// The name is "pers0" plus the index, so indices 10 to 12 look up pers010 to pers012.
		pers[c]=gameObject.transform.Find("M_Achievements/pers0"+c).gameObject;
		castle[c]=gameObject.transform.Find("M_Achievements/castle"+c).gameObject;

		// Character c gets frame 1+c (2 to 13) and castle c gets frame 12+c (13 to 24).
		Utilites.SetTextureCadr(pers[c],1+c);
		Utilites.SetTextureCadr(castle[c],12+c);

		pers[c].AddComponent("BoxCollider");
		castle[c].AddComponent("BoxCollider");

		pers[c].renderer.material=darkMat;
		castle[c].renderer.material=darkMat;
		}
	// This runs after the loop, so character 12 ends up with frame 26 instead of 13.
	Utilites.SetTextureCadr(pers[12],26);

	story=gameObject.transform.Find("M_Achievements/story").gameObject;
	game=gameObject.transform.Find("M_Achievements/game").gameObject;
	arcade=gameObject.transform.Find("M_Achievements/arcade").gameObject;
	sc500=gameObject.transform.Find("M_Achievements/score500").gameObject;
	sc1000=gameObject.transform.Find("M_Achievements/score1000").gameObject;
	sc2000=gameObject.transform.Find("M_Achievements/score2000").gameObject;
	sc5000=gameObject.transform.Find("M_Achievements/score5000").gameObject;

	Utilites.SetTextureCadr(story,25);
	Utilites.SetTextureCadr(arcade,1);
	Utilites.SetTextureCadr(game,27);
	Utilites.SetTextureCadr(sc500,29);
	Utilites.SetTextureCadr(sc1000,30);
	Utilites.SetTextureCadr(sc2000,31);
	Utilites.SetTextureCadr(sc5000,32);

	story.AddComponent("BoxCollider");
	game.AddComponent("BoxCollider");
	arcade.AddComponent("BoxCollider");
	sc500.AddComponent("BoxCollider");
	sc1000.AddComponent("BoxCollider");
	sc2000.AddComponent("BoxCollider");
	sc5000.AddComponent("BoxCollider");

	sc5000.renderer.material=darkMat;

	// textTips is looked up directly under this object, while borderTips is under M_Achievements.
	// O_Tips and U_M_Achievements scale both.
	textTips=gameObject.transform.Find("textTips").gameObject;
	borderTips=gameObject.transform.Find("M_Achievements/borderTips").gameObject;

	}

}
