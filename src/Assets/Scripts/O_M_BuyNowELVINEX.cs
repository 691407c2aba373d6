/*
 * Runs a key-entry unlock screen. OnGUI draws a text field bound to the static key string, and
 * U_M_BuyNowELVINEX fills it with a prompt. The buttons clear the field, open the O_Menu.monoUok
 * link, or compare the field with O_Menu.monoKok. A match sets O_Menu.resolutionValue and returns
 * to the main menu, while a mismatch writes an error message into the same field. The crow bob and
 * timed flashes work as on the purchase prompt, here over 31 points.
 */
#pragma warning disable 219,618

using UnityEngine;

public class O_M_BuyNowELVINEX : MonoBehaviour
{
		public const string bCloseName = "bClose";
		public const string bBuyName = "bBuy";
		public const string bOkName = "bOk";
		public const string bKeyName = "bKey";
		private string menuChildName = "M_BuyNowELVINEX/";
		public GameObject bClose;
		public GameObject bBuy;
		public GameObject bOk;
		public GameObject bKey;

		public GameObject crow;
		private float flashTime;
		private int flashCount;
		/// <summary>
		/// Shared between OnGUI, which edits it, and O_Clicked, which clears or checks it; it holds
		/// typed text, the prompt, or the error message.
		/// </summary>
		public static string key="";
		public GUIStyle style;
		private float yCrow;

		void Update () 
			{
				UMenu.ButtonLight(bClose, 1);
				UMenu.ButtonLight(bBuy, 1);					
				UMenu.ButtonLight(bOk, 1);					

				if (O_Cursor.globalClickedObject)
								{O_Clicked(O_Cursor.globalClickedObject.name);}
								
				FX ();
				Flash();
			}		

		void Flash ()
		{
			if ((Time.time-flashTime)>0.6f)
				{
				flashTime = Time.time;
				flashCount++;
				// The counter wraps at 32 to 0, which spawns nothing, so the 31 flashes repeat
				// every 32 steps of 0.6 s, about 19 seconds.
				if (flashCount>=32){flashCount=0;}
				switch (flashCount)
					{
					case 1: Create.Flash(4.49f, -0.68f, 1, 0, gameObject);	break;
					case 2: Create.Flash(0.56f, -0.65f, 1, 0, gameObject);	break;
					case 3: Create.Flash(0.13f, -0.69f, 1, 0, gameObject);	break;
					case 4: Create.Flash(0.31f, -1.15f, 1, 0, gameObject);	break;
					case 5: Create.Flash(0.68f, -1.17f, 1, 0, gameObject);	break;
					case 6: Create.Flash(4.18f, -1.21f, 1, 0, gameObject);	break;
					case 7: Create.Flash(4.5f, -1.48f, 1, 0, gameObject);	break;
					case 8: Create.Flash(4.09f, -1.98f, 1, 0, gameObject);	break;
					case 9: Create.Flash(1.32f, -1.36f, 1, 0, gameObject);	break;
					
					case 10: Create.Flash(0.59f, -1.48f, 1, 0, gameObject);	break;
					case 11: Create.Flash(1f, -1.72f, 1, 0, gameObject);	break;
					case 12: Create.Flash(4.53f, -2.27f, 1, 0, gameObject);	break;
					case 13: Create.Flash(3.82f, -2.78f, 1, 0, gameObject);	break;
					case 14: Create.Flash(1.61f, -2.24f, 1, 0, gameObject);	break;
					case 15: Create.Flash(1.21f, -2.27f, 1, 0, gameObject);	break;
					case 16: Create.Flash(-1.26f, -2.09f, 1, 0, gameObject);	break;
					case 17: Create.Flash(-1.76f, -0.88f, 1, 0, gameObject);	break;
					case 18: Create.Flash(-3.4f, -1.01f, 1, 0, gameObject);	break;
					case 19: Create.Flash(-3.39f, -0.75f, 1, 0, gameObject);	break;
					
					case 20: Create.Flash(-5.03f, -0.84f, 1, 0, gameObject);	break;
					case 21: Create.Flash(-4.9f, -2.3f, 1, 0, gameObject);	break;
					case 22: Create.Flash(-4.36f, -2.01f, 1, 0, gameObject);	break;
					case 23: Create.Flash(-4.1f, -3.44f, 1, 0, gameObject);	break;
					case 24: Create.Flash(-2.18f, -3.12f, 1, 0, gameObject);	break;
					case 25: Create.Flash(-2.59f, -1.81f, 1, 0, gameObject);	break;
					case 26: Create.Flash(-1.29f, -2.11f, 1, 0, gameObject);	break;
					case 27: Create.Flash(-1.44f, 0.09f, 1, 0, gameObject);	break;
					case 28: Create.Flash(1.49f, -0.29f, 1, 0, gameObject);	break;
					case 29: Create.Flash(4.49f, 0.12f, 1, 0, gameObject);	break;
					
					case 30: Create.Flash(4.44f, 1.67f, 1, 0, gameObject);	break;
					case 31: Create.Flash(-1.37f, 1.63f, 1, 0, gameObject);	break;
					}
				}
		}
		
		void FX ()
		{
			// The target height swings within ±0.15 around the base 0.8; yCrow is updated from
			// itself through Utilites.CurveValue3 each frame.
			float py = 1.8f*Mathf.Sin(Time.time*2)/12;
			yCrow = Utilites.CurveValue3(yCrow, py, 0.5f);
			
			crow.transform.localPosition = new Vector3(2.6f,0.8f+yCrow,0);
		}	
		
		void O_Clicked(string name) 
		{
			switch (name)
			{
				case bCloseName: GoToMainMenu();
					O_Cursor.globalClickedObject = null;
					break;
				// Clicking the field area empties it, so the prompt or error text is gone before
				// typing.
				case bKeyName: key = "";
						O_Cursor.globalClickedObject = null;
						break;
				case bBuyName: Application.OpenURL(O_Menu.monoUok);
						O_Cursor.globalClickedObject = null;
						break;
				// Exact, case-sensitive string comparison; any other text, the prompt included, is
				// replaced by the error message shown in the field.
				case bOkName: if (key == O_Menu.monoKok) 
							{
							O_Menu.resolutionValue = true; 
							GoToMainMenu();
							}
						else{key = "The key is wrong...";}
						O_Cursor.globalClickedObject = null;
						break;
			}
		}
		
		void GoToMainMenu()
		{
			// The screen change runs only when BG.episode is not 0.
			if (BG.episode != 0) {Create.ScreenChange();}
					O_M_Menu.U_M_Menu();
					UMenu.MenuOb(O_Menu.M_BuyNowELVINEX, O_Menu.M_Menu, "Right", 1);		
		}
		
		void OnGUI()
		{ 
		// The style is assigned to the skin and set up again on every OnGUI call, which Unity
		// makes several times per frame.
		GUI.skin.textField = style;
		style.fontSize = 20;
		style.normal.textColor = new Color(1, 1, 1, 1);
		style.alignment = TextAnchor.MiddleCenter;
		// A fixed pixel rectangle, not scaled to screen size; input is capped at 30 characters,
		// and concatenating with an empty string turns a null key into an empty one.
		key = GUI.TextField(new Rect(496,388,336,30), ""+key, 30);
		}
		
		public static void U_M_BuyNowELVINEX()
		{key = "Enter your key here";}

void AllText()
{
Utilites.SetText("text", gameObject, "textUnlockGame");

Utilites.SetText(bBuyName, gameObject, "buttonGetKey");
Utilites.SetText(bCloseName, gameObject, "buttonNotYet");
Utilites.SetText(bOkName, gameObject, "buttonApply");
}

		void Start () 
		{
			transform.localPosition = new Vector3(0,0,0);
			Utilites.SetAnimDiam(gameObject);	
			AllText();
			
			bClose = UMenu.SetButton(gameObject,"",bCloseName);
			bBuy = UMenu.SetButton(gameObject,"",bBuyName);
			bOk = UMenu.SetButton(gameObject,"",bOkName);
			bKey = UMenu.SetButton(gameObject,menuChildName,bKeyName);

			crow = gameObject.transform.Find(menuChildName+"crow").gameObject;
		}			
			
}
