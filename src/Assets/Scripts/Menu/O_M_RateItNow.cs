/*
 * Shows a rate-the-game prompt with five animated stars. Start caches each star's transform and
 * resting position, and Update handles clicks and then runs FX every frame. The static reminder
 * decides where "later" leads: 1 starts gameplay, and any other value returns to the main menu.
 * Rate calls the native rating code and sets menuLevel to 1; both buttons report a Flurry event
 * first.
 */
using UnityEngine;

public class O_M_RateItNow : MonoBehaviour {
	string menuChildName	= "M_RateItNow/";
	public const string 	bCloseName			= "bClose";
	public const string 	bRateName			= "bRate";
	public GameObject bClose;
	public GameObject bRate;
	string clickedName;
	public static int reminder;
	public Transform[] star		 			= new Transform[6];
	public float[] starX					= new float[6];
	public float[] starY					= new float[6];
	public float[] starZ					= new float[6];
	public float[] starYD				    = new float[6];
	float starRoll;
	float starTime;
	float starNumber;

	void Update () {
		UMenu.ButtonLight(bClose 						, 1);
		UMenu.ButtonLight(bRate 						, 1);

		if(O_Cursor.globalClickedObject) {
			O_Clicked(O_Cursor.globalClickedObject.name);
		}
		FX();
	}
	void O_Clicked(string name) {
		switch(name) {
		case bCloseName:
			O_Menu.Flurry(4);
			switch(reminder) {
			case 1:
				O_M_Adventure.StartGameplay();
				break;
			default:
				UMenu.MenuOb(O_Menu.M_RateItNow, O_Menu.M_Menu, "Right", 1);
				break;
			}
			O_Cursor.globalClickedObject = null;
			break;
		case bRateName:
			O_Menu.Flurry(5);
			CallNativeCode.bRateItNow();
			O_Menu.menuLevel = 1;
			O_Cursor.globalClickedObject = null;
			break;
		}
	}

	void FX() {
		// Every 0.4 s the highlighted star moves on: 1, 2 … 5, then back to 1 when it reaches 6.
		// starNumber starts at 0, so no star rises before the first step.
		if(Time.time - starTime > 0.4f) {
			starTime = Time.time;
			starNumber++;
			if(starNumber == 6) {
				starNumber = 1;
			}
		}
		float dx = 1f;
		// The target roll swings between -40 and 40 degrees, and CurveValue3 eases starRoll toward
		// it.
		float starRollCR = 40f * Mathf.Sin(Time.time * 2.4f);
		starRoll = Utilites.CurveValue3(starRoll, starRollCR, 80);
		for(int i=1;i<=5;i++) {
			if(starNumber == i) {
				starYD[i] = Utilites.CurveValue3(starYD[i], 0.08f, 0.08f);
			} else {
				starYD[i] = Utilites.CurveValue3(starYD[i], 0f, 0.04f);
			}
			// Scale follows the lift: a full 0.08 lift gives scale 1.8, and zero lift gives 1.
			dx = 1f + starYD[i] * 10;
			star[i].localScale 	  = new Vector3(dx, dx, dx);
			star[i].localPosition = new Vector3(starX[i], starY[i] + starYD[i]	, starZ[i]);
			star[i].localEulerAngles = new Vector3(0, starRoll, 0);
		}
	}
	void AllText() {
		Utilites.SetText("textTitleRate"								, gameObject						, "textTitleRate");
		Utilites.SetText(bCloseName										, gameObject						, "buttonLater");
		Utilites.SetText(bRateName										, gameObject						, "buttonRate");
		Utilites.SetText("text"											, gameObject						, "textRateItNow");
	}
	void Start() {
		transform.localPosition				   = new Vector3(0f, 0f, 0f);
		Utilites.SetAnimDiam(gameObject);
		AllText();
		bClose										= UMenu.SetButton(gameObject, string.Empty 			, bCloseName);
		bRate										= UMenu.SetButton(gameObject, string.Empty 			, bRateName);
		for(int i=1; i<=5; i++) {
			star[i]								= gameObject.transform.Find(menuChildName + "star0"  + i).gameObject.transform;
			// Resting positions are stored once so FX can add the lift each frame without it
			// building up.
			starX[i]							= star[i].localPosition.x;
			starY[i]							= star[i].localPosition.y;
			starZ[i]							= star[i].localPosition.z;
		}		
	}
}
