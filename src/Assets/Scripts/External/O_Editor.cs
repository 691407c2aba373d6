/*
 * Runs an in-game level editor. Each frame it keeps a preview object under the cursor and lets the
 * mouse wheel cycle through the type numbers of the current mode. It also draws a draggable window
 * whose fields and toggles write directly into static level settings on O_Level and O_Gameplay.
 * The chosen type goes out through the static currentGTip and the mode through editorMode, which
 * O_FieldPlane reads when painting cells. Mode buttons reset gtip to 1 and gtipOLD to -9999, so
 * the next FieldEditor pass rebuilds the preview. S saves the level and R deletes and recreates
 * it.
 */
using UnityEngine;
using System;

public class O_Editor : MonoBehaviour
{

	public GameObject editorHelper;
	/// <summary>
	/// Base added to gtip in mode 3, so one wheel range of 1..400 maps onto several type bands. The
	/// Blocks x1/x2/x3 and Cell buttons set it to 100, 200, 300 or 500; for example, base 200 with
	/// gtip 5 gives type 205.
	/// </summary>
	private int blocksTip = 0;
	private int gtip = 0;
	/// <summary>
	/// The type the current preview was built for. FieldEditor rebuilds only when gtip differs from
	/// it, and -9999 forces a rebuild after a mode switch.
	/// </summary>
	private int gtipOLD = 0;

	/// <summary>
	/// The type number that painting uses, refreshed every frame by FieldEditor; in mode 3 it
	/// already includes the blocksTip base.
	/// </summary>
	public static int currentGTip = 0;
	/// <summary>
	/// Picks the wheel range and preview kind in FieldEditor. Mode 0 and any value without its own
	/// case fall to the default branch.
	/// </summary>
	public static int editorMode = 0;
	public Rect windowRect = new Rect(0, 50, 180, 540);

	void Update()
	{
		// Builds a field-kind preview whenever none exists, because M_EditorHelper at the start of
		// FieldEditor moves editorHelper every frame.
		if (editorHelper == null)
		{
			C_EditorHelper(1, gtip);
		}

		FieldEditor();
		
		if (Input.GetKeyDown(KeyCode.S))
		{
			O_Level.S_Level();
		}
		
		if (Input.GetKeyDown(KeyCode.R))
		{
			ReloadLevel();
		}
		
	} // void Update

	//--------------------------------------------------O_Editor----------------------------------------------------

	private void FieldEditor()
	{
		M_EditorHelper();

		// Each case wraps the wheel in its own range and passes its own first argument to
		// C_FieldObject through C_EditorHelper. The preview is rebuilt only when the type changed.
		switch (editorMode)
		{
			default:
				{
					gtip = GetGTip(gtip, 0, 31);
					if (gtip != gtipOLD)
					{
						gtipOLD = gtip;
						// Destroy is deferred to the end of the frame, and C_EditorHelper
						// overwrites editorHelper straight away with the new preview.
						Destroy(editorHelper);
						C_EditorHelper(1, gtip);
					}
					currentGTip = gtip;
					break;
				}
			case 1:
				{
					gtip = GetGTip(gtip, 101, 112);

					if (gtip != gtipOLD)
					{
						gtipOLD = gtip;
						Destroy(editorHelper);
						C_EditorHelper(3, gtip);
					}
					currentGTip = gtip;
					break;
				}

			case 3:
				{
					gtip = GetGTip(gtip, 1, 400);
					if (gtip != gtipOLD)
					{
						gtipOLD = gtip;
						Destroy(editorHelper);
						// Mode 3 previews the offset type, so base 300 with a wheel value of 2
						// previews type 302.
						C_EditorHelper(4, blocksTip + gtip);
					}
					currentGTip = blocksTip + gtip;
					break;
				}
			case 4:
				{
					gtip = GetGTip(gtip, 1, 19);
					if (gtip != gtipOLD)
					{
						gtipOLD = gtip;
						Destroy(editorHelper);
						C_EditorHelper(2, gtip);
					}
					currentGTip = gtip;
					break;
				}
		} // switch (editorMode)
	} // private void FieldEditor

	/// <summary>
	/// Creates the preview through O_Level.C_FieldObject at grid 0,0, parents it to the editor at
	/// half scale and moves it to the cursor. Removing its BoxCollider keeps it from catching mouse
	/// rays meant for the cells behind it.
	/// </summary>
	private void C_EditorHelper(int gtipOb, int gtip)
	{
		editorHelper = O_Level.C_FieldObject(0, 0, gtipOb, gtip);
		editorHelper.gameObject.name = "editorHelper";
		editorHelper.transform.parent = gameObject.transform;
		editorHelper.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		M_EditorHelper();
		if (editorHelper.GetComponent("BoxCollider") != null)
		{
			Destroy(editorHelper.GetComponent("BoxCollider"));
		}
	}

	private void M_EditorHelper()
	{
		// Follows the cursor in x and y with z offset by -2.
		editorHelper.transform.position = new Vector3(O_Cursor.cursor.transform.position.x, O_Cursor.cursor.transform.position.y, O_Cursor.cursor.transform.position.z - 2f);

		// In mode 1, only types 103 and 104 set a rotation (180 and 0 degrees about y); other
		// types in that mode keep their current rotation. Every other mode resets the rotation to
		// zero.
		switch (editorMode)
		{
			case 1:
				switch (gtip)
				{
					case 103:
						editorHelper.transform.localEulerAngles = new Vector3(0, 180, 0);
						break;
					case 104:
						editorHelper.transform.localEulerAngles = new Vector3(0, 0, 0);
						break;
				}
				break;
			default:
				editorHelper.transform.localEulerAngles = new Vector3(0, 0, 0);
				break;
		}
	} // private void M_EditorHelper

	private int GetGTip(int gtip, int low, int high)
	{

		float wheel = Input.GetAxis("Mouse ScrollWheel");
		// Adds ten times the scroll axis, truncated toward zero, so a value of 0.1 moves by 1 and
		// smaller movements move nothing. The range wraps: in 0..31 a step down from 0 gives 31,
		// and a step up from 31 gives 0.
		gtip += (int)(wheel * 10);
		if (gtip < low) gtip = high;
		if (gtip > high) gtip = low;

		return gtip;
	}

	void OnGUI()
	{
		// GUI.Window returns the possibly dragged rectangle, so storing it keeps the window where
		// the user left it.
		windowRect = GUI.Window(0, windowRect, DoMyWindow, "Level Options");

	}

	void DoMyWindow(int windowID)
	{
		GUI.Box(new Rect(0, 0, 180, 700), string.Empty);

		GUI.Label(new Rect(10, 220, 40, 20), "Pers1");
		// Each text field shows the current static value and writes the parsed text back on every
		// GUI pass; 25 is the maximum input length.
		O_Level.consPers1 = ToInt32(GUI.TextField(new Rect(50, 220, 34, 20), string.Empty + O_Level.consPers1, 25));
		GUI.Label(new Rect(10, 240, 40, 20), "Pers2");
		O_Level.consPers2 = ToInt32(GUI.TextField(new Rect(50, 240, 34, 20), string.Empty + O_Level.consPers2, 25));
		GUI.Label(new Rect(10, 260, 40, 20), "Pers3");
		O_Level.consPers3 = ToInt32(GUI.TextField(new Rect(50, 260, 34, 20), string.Empty + O_Level.consPers3, 25));

		GUI.Label(new Rect(90, 220, 40, 20), "MD 1");
		O_Level.consMagic1 = ToInt32(GUI.TextField(new Rect(130, 220, 34, 20), string.Empty + O_Level.consMagic1, 25));
		GUI.Label(new Rect(90, 240, 40, 20), "MD 2");
		O_Level.consMagic2 = ToInt32(GUI.TextField(new Rect(130, 240, 34, 20), string.Empty + O_Level.consMagic2, 25));
		GUI.Label(new Rect(90, 260, 40, 20), "MD 3");
		O_Level.consMagic3 = ToInt32(GUI.TextField(new Rect(130, 260, 34, 20), string.Empty + O_Level.consMagic3, 25));

		GUI.Label(new Rect(10, 300, 40, 20), "TimeL");
		O_Level.timeLevel = ToInt32(GUI.TextField(new Rect(50, 300, 34, 20), string.Empty + O_Level.timeLevel, 25));
		GUI.Label(new Rect(90, 300, 40, 20), "Tips");
		O_Gameplay.tipTipsOnThisLevel = ToInt32(GUI.TextField(new Rect(120, 300, 34, 20), string.Empty + O_Gameplay.tipTipsOnThisLevel, 25));

		int offset = 320;
		GUI.Label(new Rect(10, offset, 100, 20), "taskLevel1 Block");
		O_Level.taskLevel1 = ToInt32(GUI.TextField(new Rect(120, offset, 20, 20), string.Empty + O_Level.taskLevel1, 25));
		offset = 340;
		GUI.Label(new Rect(10, offset, 100, 20), "taskLevel2 Cell");
		O_Level.taskLevel2 = ToInt32(GUI.TextField(new Rect(120, offset, 20, 20), string.Empty + O_Level.taskLevel2, 25));
		offset = 360;
		GUI.Label(new Rect(10, offset, 100, 20), "taskLevel3_1_Tip");
		O_Level.taskLevel3_1_Tip = ToInt32(GUI.TextField(new Rect(110, offset, 20, 20), string.Empty + O_Level.taskLevel3_1_Tip, 25));
		O_Level.taskLevel3_1 = ToInt32(GUI.TextField(new Rect(130, offset, 40, 20), string.Empty + O_Level.taskLevel3_1, 25));
		offset = 380;
		GUI.Label(new Rect(10, offset, 100, 20), "taskLevel3_2_Tip");
		O_Level.taskLevel3_2_Tip = ToInt32(GUI.TextField(new Rect(110, offset, 20, 20), string.Empty + O_Level.taskLevel3_2_Tip, 25));
		O_Level.taskLevel3_2 = ToInt32(GUI.TextField(new Rect(130, offset, 40, 20), string.Empty + O_Level.taskLevel3_2, 25));
		offset = 400;
		GUI.Label(new Rect(10, offset, 100, 20), "taskLevel3_3_Tip");
		O_Level.taskLevel3_3_Tip = ToInt32(GUI.TextField(new Rect(110, offset, 20, 20), string.Empty + O_Level.taskLevel3_3_Tip, 25));
		O_Level.taskLevel3_3 = ToInt32(GUI.TextField(new Rect(130, offset, 40, 20), string.Empty + O_Level.taskLevel3_3, 25));

		offset = 400;
		// Pieces 1..19 and bonuses 1..12 match the ranges SetRandomPieceTip draws from. Both
		// columns start at y 416 and step down by 16.
		for (int i = 1; i <= 19; i++) 
		{
			offset += 16;
			O_Level.permitPiece[i] = GUI.Toggle(new Rect(10, offset, 100, 30), O_Level.permitPiece[i], "Piece" + i);
		}   

		
		string str = string.Empty;
		offset = 400;
		for (int i = 1; i <= 12; i++) 
		{
			offset += 16;
			switch (i)
			{
				case 1: str = "Coin"; break;
				case 2: str = "Bomb"; break;
				case 3: str = "Petard Left"; break;
				case 4: str = "Petard Right"; break;
				case 5: str = "Weight"; break;
				case 6: str = "Rainbow"; break;
				case 7: str = "Lighting"; break;
				case 8: str = "StopTime"; break;
				case 9: str = "Pat Clover"; break;
				case 10: str = "Pat Torch"; break;
				case 11: str = "Pat Dagger"; break;
				case 12: str = "Pat MStick"; break;
			}
			O_Level.permitBonus[i] = GUI.Toggle(new Rect(90, offset, 100, 30), O_Level.permitBonus[i], str);
		} 

		
		if (GUI.Button(new Rect(10, 35, 70, 30), "Save")) 
		{
			O_Audio.soundSource.PlayOneShot(O_Audio.menu_MC);
			O_Level.S_Level();
			ReloadLevel();
		}
		if (GUI.Button(new Rect(90, 35, 70, 30), "Reload")) 
		{
			ReloadLevel();
		}
		
		if (GUI.Button(new Rect(10, 130, 80, 20), "Field"))
		{
			editorMode = 0;
			// -9999 lies outside every wheel range, so the next FieldEditor call sees a change and
			// builds the preview for the new mode.
			gtipOLD = -9999;
			blocksTip = 0;
			gtip = 1;
		}
		if (GUI.Button(new Rect(90, 130, 80, 20), "Pieces"))
		{
			editorMode = 4;
			gtipOLD = -9999;
			blocksTip = 0;
			gtip = 1;
		}
		if (GUI.Button(new Rect(10, 150, 80, 20), "Bonuses"))
		{
			editorMode = 1;
			gtipOLD = -9999;
			blocksTip = 0;
			gtip = 1;
		}
		if (GUI.Button(new Rect(90, 150, 80, 20), "Blocks x1"))
		{
			editorMode = 3;
			gtipOLD = -9999;
			blocksTip = 100;
			gtip = 1;
		}
		if (GUI.Button(new Rect(10, 170, 80, 20), "Blocks x2"))
		{
			editorMode = 3;
			gtipOLD = -9999;
			blocksTip = 200;
			gtip = 1;
		}
		if (GUI.Button(new Rect(90, 170, 80, 20), "Blocks x3"))
		{
			editorMode = 3;
			gtipOLD = -9999;
			blocksTip = 300;
			gtip = 1;
		}

		if (GUI.Button(new Rect(10, 190, 80, 20), "Cell"))
		{
			editorMode = 3;
			gtipOLD = -9999;
			// Cell also uses mode 3, with base 500, so its types run from 501 to 900.
			blocksTip = 500;
			gtip = 1;
		}
		// Called after all controls, so any area of the window that no control claims drags the
		// window.
		GUI.DragWindow();
	}

	// a cleared field reads 0 and a typed non-digit is left out, so the window is still drawn
	private static int ToInt32(string text)
	{
		int value;
		// Removes every character except digits and minus, then parses. TryParse leaves 0 when the
		// rest is empty, a lone minus, a misplaced minus or out of int range. For example, '12a'
		// gives 12 and '1-2' gives 0.
		int.TryParse(System.Text.RegularExpressions.Regex.Replace(text, "[^-0-9]", string.Empty), out value);
		return value;
	}

	public static void ReloadLevel()
	{
		O_Audio.soundSource.PlayOneShot(O_Audio.menu_MC);
		Delete.Level();
		Create.Level();
	}

	void Start()
	{
		// Moves the window 200 px in from the right edge of the screen and makes it 740 tall
		// instead of 540.
		windowRect = new Rect(Screen.width-200, 10, 180, 740);
	}
}
