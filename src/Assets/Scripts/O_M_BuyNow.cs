/*
 * Runs the purchase prompt. Its buttons hand off to CallNativeCode. Once per second CheckBuy asks
 * CallNativeCode.AppAlreadyPurchased and, when it reports a purchase, takes the same path as the
 * Back button to the main menu. A crow bobs on a sine target and 14 fixed points flash in turn.
 */
#pragma warning disable 219,618

using UnityEngine;

public class O_M_BuyNow : MonoBehaviour
{
		public const string bCloseName = "bClose";
		public const string bBuyName = "bBuy";
		public const string bAlreadyPaidName = "bAlreadyPaid";
		private string menuChildName = "M_BuyNow/";
		public GameObject bClose;
		public GameObject bAlreadyPaid;
		public GameObject bBuy;
		public GameObject crow;
		private string clickedName;
		private float timeCheckBuy;
		private float flashTime;
		private int flashCount;
		private float yCrow;

		void Update () 
			{
				UMenu.ButtonLight(bClose, 1);
				UMenu.ButtonLight(bBuy, 1);					
				UMenu.ButtonLight(bAlreadyPaid, 1);					

				if (O_Cursor.globalClickedObject)
								{O_Clicked(O_Cursor.globalClickedObject.name);}
								
				CheckBuy ();
				FX ();
				Flash();
			}		
		
		void CheckBuy()
		{
			// Polls at most once a second rather than every frame; timeCheckBuy starts at 0, so
			// the first check runs once Time.time passes 1.
			if ((Time.time-timeCheckBuy)>1.0f) 
			{
			timeCheckBuy = Time.time;
			if (CallNativeCode.AppAlreadyPurchased())
				{ O_Clicked(bCloseName);}
			}
		}			
		
		void FX ()
		{
			// The target height swings between -0.15 and 0.15 (1.8/12) with a period of pi
			// seconds; yCrow is carried from frame to frame through Utilites.CurveValue3 and added
			// to the base height 0.8.
			float py = 1.8f*Mathf.Sin(Time.time*2)/12;
			yCrow = Utilites.CurveValue3(yCrow, py, 0.5f);
			
			crow.transform.localPosition = new Vector3(2.6f,0.8f+yCrow,0);
		}	
							
		void Flash ()
		{
			// Every 0.6 s the counter steps through 1 to 14 and wraps at 15 to 0, which spawns
			// nothing, so the fourteen flashes repeat every 15 steps, about 9 seconds.
			if ((Time.time-flashTime)>0.6f)
				{
				flashTime = Time.time;
				flashCount++;
				if (flashCount>=15){flashCount=0;}
				switch (flashCount)
					{
					case 1: Create.Flash(0.8475908f, 1.576312f, 1, 0, gameObject);	break;
					case 2: Create.Flash(-3.286999f, 1.596985f, 1, 0, gameObject);	break;
					case 3: Create.Flash(-3.814159f, -1.214536f, 1, 0, gameObject);	break;
					case 4: Create.Flash(-0.9819649f, -2.361884f, 1, 0, gameObject);	break;
					case 5: Create.Flash(1.012974f, -0.2532436f, 1, 0, gameObject);	break;
					case 6: Create.Flash(-3.886514f, -3.157793f, 1, 0, gameObject);	break;
					case 7: Create.Flash(-0.2997577f, 1.721023f, 1, 0, gameObject);	break;
					case 8: Create.Flash(-4.175935f, -0.2635801f, 1, 0, gameObject);	break;
					case 9: Create.Flash(-0.2480754f, -1.224872f, 1, 0, gameObject);	break;						
					case 10: Create.Flash(-4.196608f, -2.454912f, 1, 0, gameObject);	break;
					case 11: Create.Flash(0.8579273f, 1.638331f, 1, 0, gameObject);	break;
					case 12: Create.Flash(-3.979542f, 1.638331f, 1, 0, gameObject);	break;
					case 13: Create.Flash(-4.424011f, -2.134482f, 1, 0, gameObject);	break;
					case 14: Create.Flash(-3.989879f, -0.4599731f, 1, 0, gameObject);	break;
					}
				}
		}
							
		void RotateDiam(GameObject obj, float roll)
		{
		// Shows the shared diamond frame mat.timeDiamCadr and turns the object about z by roll
		// degrees per second.
		Utilites.SetTextureCadr(obj, mat.timeDiamCadr);
		obj.transform.Rotate(0, 0, roll*Time.deltaTime);
		}				

		void O_Clicked(string name) 
		{
			switch (name)
			{
				// The screen change runs only when BG.episode is not 0; then the main menu is
				// prepared and this menu slides out to the right.
				case bCloseName: if (BG.episode != 0) {Create.ScreenChange();}
						O_M_Menu.U_M_Menu();
						UMenu.MenuOb(O_Menu.M_BuyNow, O_Menu.M_Menu, "Right", 1);
						O_Cursor.globalClickedObject = null;
						break;
				case bBuyName: CallNativeCode.bBuyNow();
						O_Cursor.globalClickedObject = null;
						break;
				case bAlreadyPaidName: CallNativeCode.bAlreadyPaid();
						O_Cursor.globalClickedObject = null;
						break;
			}
		}

void AllText()
{
Utilites.SetText("textTitle", gameObject, "textUnlockNow");
Utilites.SetText("text", gameObject, "textUnlockGame");

Utilites.SetText(bBuyName, gameObject, "buttonUnlockGame");
Utilites.SetText(bAlreadyPaidName, gameObject, "buttonAlreadyPaid");
Utilites.SetText(bCloseName, gameObject, "buttonNotYet");
}

		void Start () 
		{
			transform.localPosition = new Vector3(0,0,0);
			Utilites.SetAnimDiam(gameObject);	
			AllText();

			bClose = UMenu.SetButton(gameObject,"",bCloseName);
			bBuy = UMenu.SetButton(gameObject,"",bBuyName);
			bAlreadyPaid = UMenu.SetButton(gameObject,"",bAlreadyPaidName);
			crow = gameObject.transform.Find(menuChildName+"crow").gameObject;
		}			
}
