/*
 * Loads a match-3 level from a plist file into static grids, builds the field's child objects from
 * them, runs a per-frame intro and outro sequence, and can write the live board back to the same
 * file. Start resets the shared static state and sets level. It then calls L_Level to fill
 * fieldDim (planes and blocks), fieldDim2 (pieces, bonuses, artifacts) and fieldDim3 (ice), and
 * C_Field turns those codes into GameObjects. Each frame, Update runs the blast reset, bonus
 * awards, the no-moves check, the levelBeh sequence, the block fade and the end-level flag, in
 * that order. Because nearly all state is static, S_Level and the static creators depend on level
 * having been set by Start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class O_Level : MonoBehaviour
{
	/// <summary>
	/// Set in Start to "&lt;gameMode&gt;/&lt;currentLevel&gt;" and used to build pathToLevelFile;
	/// when a file loads, its "Level Name" entry replaces it.
	/// </summary>
	public static string levelName;
	/// <summary>
	/// Time.time when Start ran for this level.
	/// </summary>
	public static float timeCr;
	/// <summary>
	/// Built by the load methods from levelName; S_Level writes to whatever path the last load
	/// produced.
	/// </summary>
	public static string pathToLevelFile;
	/// <summary>
	/// Level time read from the file; the load methods also copy it into O_M_Console.timeLevel.
	/// </summary>
	public static float timeLevel;
	public static float timeLevelSave;
	public static float coinsTime;
	/// <summary>
	/// Nonzero marks a block-clearing task; L_Level forces it to 0 when createdBlock is 0, and
	/// levelBeh stage 60 skips that icon's reveal when it is 0.
	/// </summary>
	public static float taskLevel1;
	public static float taskLevel2;
	/// <summary>
	/// Piece type of the first collect task, with 0 meaning no task; stage 40 of O_LevelBeh skips
	/// its icon when it is 0.
	/// </summary>
	public static float taskLevel3_1_Tip;
	/// <summary>
	/// Remaining amount for the first collect task; stage 100 waits until this and the other two
	/// amounts all reach 0.
	/// </summary>
	public static float taskLevel3_1;
	public static float taskLevel3_2_Tip;
	public static float taskLevel3_2;
	/// <summary>
	/// Sum of the first two collect amounts, computed at load time only.
	/// </summary>
	public static float taskLevelWasPieces;
	public static float taskLevel3_3_Tip;
	public static float taskLevel3_3;
	/// <summary>
	/// Block target read from the file; in editor mode S_Level replaces it with amountBlock before
	/// saving.
	/// </summary>
	public static float createdBlock;
	public static int curLevel;
	public static Texture artefTexture;
	public static bool createButterflyHint;
	public static bool artifactHave;
	public static bool iceHave;
	public static Transform levelTransform;
	public static Transform pivotBonusTransform;
	/// <summary>
	/// Root table written by S_Level; it is reused across saves, while cubeHash and pieceHash are
	/// recreated on each save.
	/// </summary>
	public static Hashtable levelHash = new Hashtable ();
	public static Hashtable cubeHash = new Hashtable ();
	public static Hashtable pieceHash = new Hashtable ();
	/// <summary>
	/// Used at indices 1..19 (pieces) and 1..12 (bonuses) by load and save; index 0 is not written
	/// by L_Level.
	/// </summary>
	public static bool[] permitPiece = new bool[20];
	public static bool[] permitBonus = new bool[20];
	public int[] permitPieceView = new int[20];
	/// <summary>
	/// SetBonus awards bonuses only while this is 0, and sets it back to 0 once 0.2 s have passed
	/// since pieceBlastTime.
	/// </summary>
	public static int topCollapseLocal = 0;
	public static int youNeedBonus = 0;
	/// <summary>
	/// Set to 1 by the load methods when at least one bonus type is permitted.
	/// </summary>
	public static int youNeedBonus2 = 0;
	/// <summary>
	/// Empty child of level created in Start and passed to Create.Bonus1000 as the place to spawn
	/// big-combo bonuses.
	/// </summary>
	public static GameObject pivotBonus = null;

	public static GameObject level = null;
	public static GameObject plane = null;
	/// <summary>
	/// Sized 40x40, but C_Field fills only ix 1..20 and iy 1..14; index 0 stays empty.
	/// </summary>
	public static GameObject[,] fieldPlane = new GameObject[40, 40];
	/// <summary>
	/// Plane and block code per cell; a value above 100 makes C_FieldPlane build a block instead of
	/// a floor tile.
	/// </summary>
	public static int[,] fieldDim = new int[40, 40];
	/// <summary>
	/// Per-cell contents: below 100 a piece, 100..199 a bonus, 701..799 an artifact anchor, and
	/// exactly 700 a cell covered by an artifact.
	/// </summary>
	public static int[,] fieldDim2 = new int[40, 40];
	/// <summary>
	/// Nonzero means the cell gets ice of that type.
	/// </summary>
	public static int[,] fieldDim3 = new int[40, 40];
	public static int[,] fieldDim4 = new int[40, 40];
	/// <summary>
	/// CalcNoMoved scans this grid; a maximum of 1 or less counts as no available move.
	/// </summary>
	public static int[,] fieldDim5 = new int[40, 40];
	/// <summary>
	/// World distance below which a child of level counts as next to a blasting piece in PieceBlast
	/// and PieceBlastAnaliz.
	/// </summary>
	public static float distToNearPiece = 0.66f;
	/// <summary>
	/// Length in seconds of the window after startBlastAnalizTime in which PieceBlastAnaliz acts;
	/// after it, PieceBlastAnalizZero clears startBlastAnaliz.
	/// </summary>
	public static float startBlastAnalizTimeLimit = 0.1f;
	public static int startBlastAnaliz = 0;
	public GameObject current;
	public GameObject currentOLD;
	public GameObject player;
	public GameObject cursor;
	public float dx;
	public float dz;
	/// <summary>
	/// State code of the intro and outro sequence in O_LevelBeh; 0 starts it and 1000 is the end
	/// state that EndLevel waits for.
	/// </summary>
	public static int levelBeh;
	public static float levelBehTime;
	public static int consPers1;
	public static int consPers2;
	public static int consPers3;
	public static int consMagic1;
	public static int consMagic2;
	public static int consMagic3;
	/// <summary>
	/// Current and target alpha of the shared block material; AlphaLevel eases the first toward the
	/// second.
	/// </summary>
	public static float globalAlpha;
	public static float globalAlphaD;
	public static float pieceBlastActivated;
	public static float bonusActivatedTime;
	public static float startBlastAnalizTime;
	
	/// <summary>
	/// Blast count read by SetBonus for combo bonuses and sniper trophy slots.
	/// </summary>
	public static float pieceBlastAmount;
	public static float pieceBlastAmountSniper;
	public static float pieceBlastTime;
	public static int amountBlock;
	/// <summary>
	/// Time of the last scan that still found a move; CalcNoMoved fires only after more than 1 s
	/// without one.
	/// </summary>
	public static float calcNoMovedTime;
	public static float calcNoMovedTime2;
	public static float calcNoMovedMovePieceTime;
	/// <summary>
	/// CalcNoMoved does nothing until this is true; Start clears it.
	/// </summary>
	public static bool calcNoMovedStart;
	/// <summary>
	/// Latch that stops Create.NoMoved from being called again once it has fired; Start clears it.
	/// </summary>
	public static bool calcNoMovedLaunch;
	public int calcNoMovedAmount;
	public float ttime;
	public float ttime2;
	/// <summary>
	/// Demon scale and its target, eased in O_LevelBeh; stage 4 sets the target to 1.
	/// </summary>
	public float demonScale;
	public float demonScaleD;
	/// <summary>
	/// Three slots that SetBonus fills in order with pieceBlastAmount each time the sniper counter
	/// passes 9.
	/// </summary>
	public int[] trophySniperCount = new int[3];
	
	void Update ()
	{
		// The order matters: the blast window is cleared before anything else reads it, and
		// EndLevel runs last, so it sees the levelBeh value set in this same frame.
		PieceBlastAnalizZero ();
		SetBonus ();
		CalcNoMoved ();
		O_LevelBeh ();
		AlphaLevel ();
		EndLevel ();
	}
	
	void TestTime ()
	{
		foreach (Transform t in levelTransform) {
			GameObject block = t.gameObject;
			float dist = Vector3.Distance (block.transform.position, gameObject.transform.position);
			if (dist < distToNearPiece) {
				string tag = block.name;
				if (tag == "piece") {
				} else if (tag == "bonus") {
				} else if (tag == "fieldPlane") {
				} else if (tag == "ice") {
				}
			}
		}
	}
	
	void O_LevelBeh ()
	{
		// First pass only picks the alpha target: blocks stay transparent during states 0..3 and
		// then follow O_M_Console.globalAlphaD. State 0 also hides the task icons and the demon.
		switch (levelBeh) {
		case 0:
			globalAlphaD = 0;
			O_M_Console.taskIcon3_1.transform.localScale = new Vector3 (0, 0, 0);
			O_M_Console.taskIcon3_2.transform.localScale = new Vector3 (0, 0, 0);
			O_M_Console.taskIcon3_3.transform.localScale = new Vector3 (0, 0, 0);
			O_M_Console.taskIcon1.transform.localScale = new Vector3 (0, 0, 0);
			O_M_Console.taskIcon3_1_Text.transform.localScale = new Vector3 (0, 0, 0);
			O_M_Console.taskIcon3_2_Text.transform.localScale = new Vector3 (0, 0, 0);
			O_M_Console.taskIcon3_3_Text.transform.localScale = new Vector3 (0, 0, 0);
			O_M_Console.taskIcon1_Text.transform.localScale = new Vector3 (0, 0, 0);
			O_M_Console.demon.transform.localScale = new Vector3 (0, 0, 0);
			O_M_Console.demon.transform.localEulerAngles = new Vector3 (0, 0, 0);
			demonScale = 0;
			demonScaleD = 0;
			globalAlphaD = 0;
			break;

		case 1:
		case 2:
		case 3:
			globalAlphaD = 0;
			break;
			
		default:
			globalAlphaD = O_M_Console.globalAlphaD;
			break;
		}
		
		// Eases demonScale toward demonScaleD through Utilites.CurveValue3 with factor 1.6, then
		// applies it uniformly, so the demon grows from 0 once stage 4 sets the target to 1.
		demonScale = Utilites.CurveValue3 (demonScale, demonScaleD, 1.6f);
		O_M_Console.demon.transform.localScale = new Vector3 (demonScale, demonScale, demonScale);
		
		// Second pass moves through the timed stages. With no ice and no artifact: 0 goes to 1 at
		// once, 1 waits 0.7 s, 2 plays the ready sound, 3 waits 2.2 s, and 4 waits 0.6 s, so the
		// demon starts growing about 3.5 s after start.
		switch (levelBeh) {
		case 0:
			demonScaleD = 0;
			levelBehTime = Time.time;
			levelBeh = 1;
			break;
			
		case 1:
			if (Time.time - levelBehTime > 0.7f) {
				levelBehTime = Time.time;
				levelBeh = 2;
			}
			
			break;
			
		case 2:
			O_Audio.soundSource.PlayOneShot (O_Audio.ReadyGo);
			Create.ShortMessage (1, -9.52f, -6.66f, -9.52f, -6.66f);
			levelBehTime = Time.time;
			levelBeh = 3;
			break;
			
		case 3:
			if (Time.time - levelBehTime > 2.2f) {
				levelBehTime = Time.time;
				levelBeh = 4;
			}
			
			break;
			
		case 4:
			if (Time.time - levelBehTime > 0.6f) {
				levelBehTime = Time.time;
				demonScaleD = 1;
				
				// iceHave is set by C_Field when any cell has ice, so the ice wave plays only on
				// levels that contain ice.
				if (iceHave) {
					O_Audio.soundSource.PlayOneShot (O_Audio.IceWave);
					Create.Sparks (O_M_Console.demon, 103);
				}
				
				levelBeh = 5;
			}
			break;
			
		case 5:
			// With ice, the sequence lingers 2.2 s for the wave effect; without ice it moves to
			// stage 10 on the same frame.
			if (iceHave) {
				if (Time.time - levelBehTime > 2.2f) {
					levelBehTime = Time.time;
					levelBeh = 10;
				}
			} else {
				levelBehTime = Time.time;
				levelBeh = 10;
			}
			
			break;
		case 10:
			// An artifact texture adds a sound, sparks and a 1.2 s pause in stage 11; otherwise
			// the sequence jumps straight to 20.
			if (artefTexture != null) {
				O_Audio.soundSource.PlayOneShot (O_Audio.IceDefenseSet);
				Create.Sparks (O_M_Console.demon, 103);
				levelBehTime = Time.time;
				levelBeh = 11;
			} else {
				levelBeh = 20;
			}
			
			break;
			
		case 11:
			if (Time.time - levelBehTime > 1.2f) {
				levelBehTime = Time.time;
				levelBeh = 20;
			}
			
			break;
			
		case 20:
			levelBeh = 40;
			levelBehTime = Time.time;
			break;
			
		// Stages 40, 50, 55 and 60 each reveal one task icon 0.3 s after the previous stage. A
		// zero tip or amount moves on without waiting and leaves levelBehTime alone, so the next
		// stage's 0.3 s still counts from the earlier moment.
		case 40:
			if (Time.time - levelBehTime > 0.3f) {
				levelBehTime = Time.time;
				levelBeh = 50;
				O_M_Console.taskIcon3_1.transform.localScale = new Vector3 (1, 1, 1);
				O_M_Console.taskIcon3_1_Text.transform.localScale = new Vector3 (0.5f, 1, 1);
				O_Audio.soundSource.PlayOneShot (O_Audio.Dev05_P);
				Create.Sparks (O_M_Console.taskIcon3_1, 100);
			}
			
			if (taskLevel3_1_Tip == 0) {
				levelBeh = 50;
			}
			
			break;
			
		case 50:
			if (Time.time - levelBehTime > 0.3f) {
				levelBehTime = Time.time;
				levelBeh = 55;
				O_M_Console.taskIcon3_2.transform.localScale = new Vector3 (1, 1, 1);
				O_M_Console.taskIcon3_2_Text.transform.localScale = new Vector3 (0.5f, 1, 1);
				O_Audio.soundSource.PlayOneShot (O_Audio.Dev05_P);
				Create.Sparks (O_M_Console.taskIcon3_2, 100);
			}
			
			if (taskLevel3_2_Tip == 0) {
				levelBeh = 55;
			}
			
			break;
			
		case 55:
			if (Time.time - levelBehTime > 0.3f) {
				levelBehTime = Time.time;
				levelBeh = 60;
				O_M_Console.taskIcon3_3.transform.localScale = new Vector3 (1, 1, 1);
				O_M_Console.taskIcon3_3_Text.transform.localScale = new Vector3 (0.5f, 1, 1);
				O_Audio.soundSource.PlayOneShot (O_Audio.Dev05_P);
				Create.Sparks (O_M_Console.taskIcon3_3, 100);
			}
			
			if (taskLevel3_3_Tip == 0) {
				levelBeh = 60;
			}
			break;
			
		case 60:
			if (Time.time - levelBehTime > 0.3f) {
				levelBehTime = Time.time;
				levelBeh = 100;
				O_M_Console.taskIcon1.transform.localScale = new Vector3 (1, 1, 1);
				O_M_Console.taskIcon1_Text.transform.localScale = new Vector3 (0.5f, 1, 1);
				O_Audio.soundSource.PlayOneShot (O_Audio.Dev05_P);
				Create.Sparks (O_M_Console.taskIcon1, 100);
			}
			
			if (taskLevel1 == 0) {
				levelBeh = 100;
			}
			break;

		case 100:
			// Stage 100 waits until all three collect amounts reach 0 and
			// O_M_Console.taskLevel1_Part is true. Arcade goes straight to the finish message,
			// Adventure first starts the artifact-ice sequence, and any other mode stays here.
			if (taskLevel3_1 == 0 && taskLevel3_2 == 0 && taskLevel3_3 == 0 && O_M_Console.taskLevel1_Part) {
				switch (O_Gameplay.gameMode) {
				case "Arcade":
					levelBeh = 150;
					break;
					
				case "Adventure":
					O_ArtifactIce.levelBeh = 100;
					levelBeh = 110;
					break;
				}
				
				levelBehTime = Time.time;
			}
			
			break;
			
		case 110:
			// Waits 3 s after the tasks are done, then plays the sound once while moving to 120.
			if (Time.time - levelBehTime > 3f) {
				O_Audio.soundSource.PlayOneShot (O_Audio.wood);
				levelBeh = 120;
			}

			break;
			
		case 120:
			// Spins the demon at -120 degrees per second and drops it 2.2 units per second. From
			// Start's demonY of -3.101929, it passes -4.54 after about 1.438 / 2.2 ≈ 0.65 s.
			O_M_Console.demon.transform.Rotate (0, 0, -120 * Time.deltaTime);
			O_M_Console.demonY -= 2.2f * Time.deltaTime;
			O_M_Console.demon.transform.localPosition = new Vector3 (-4.37556f, O_M_Console.demonY, 0);
			if (O_M_Console.demonY < -4.54f) {
				levelBeh = 140;
			}
			
			break;
			
		case 140:
			// Adventure levels finish only once artifactHave is false and the block task part is
			// done.
			if (!artifactHave && O_M_Console.taskLevel1_Part) {
				levelBeh = 150;
			}
			
			break;
			
		// Shows message 3, then stage 160 waits 3.2 s before reaching the end state.
		case 150:
			levelBeh = 160;
			Create.ShortMessage (3, -9.52f, -6.66f, -9.52f, -6.66f);
			levelBehTime = Time.time;
			break;
			
		case 160:
			if (Time.time - levelBehTime > 3.2f) {
				levelBeh = 1000;
			}
			
			break;
			
		// Terminal state; EndLevel reports the level as over only here.
		case 1000:
			break;
		}
	}
	
	void AlphaLevel ()
	{
		// mat.blocks is a shared material, which Start also assigns to plane, so every renderer
		// using it fades together when its color alpha changes.
		globalAlpha = Utilites.CurveValue3 (globalAlpha, globalAlphaD, 2.2f);
		mat.blocks.color = new Color (1, 1, 1, globalAlpha);
	}
	
	void EndLevel ()
	{
		// Recomputed every frame: true only when levelBeh is 1000 and at least 2 s have passed
		// since O_Gameplay.timeCrLevel.
		O_Gameplay.endLevel = true;
		if ((Time.time - O_Gameplay.timeCrLevel) < 2)
			O_Gameplay.endLevel = false;
		if (levelBeh != 1000)
			O_Gameplay.endLevel = false;
	}
	
	
	void CalcNoMoved ()
	{
		int tFieldMax = 0;
		
		// Scans only after calcNoMovedStart is set, more than 2 s after the last piece move and
		// more than 5 s after the last no-moves launch.
		if ((Time.time - calcNoMovedMovePieceTime) > 2 && calcNoMovedStart && (Time.time - calcNoMovedTime2) > 5) {
			// Takes the largest fieldDim5 value over ix 1..18 and iy 1..14; cells outside that
			// range do not count.
			for (int i = 1; i <= 18; i++) {
				for (int j = 1; j <= 14; j++) {
					if (tFieldMax < fieldDim5 [i, j]) {
						tFieldMax = fieldDim5 [i, j];
					}
				}
			}
			
			calcNoMovedAmount = tFieldMax;
			
			// A maximum above 1 means a move exists and resets the timer. A maximum of 0 or 1 held
			// for more than 1 s calls Create.NoMoved once, and the latch blocks repeats.
			if (tFieldMax > 1) {
				calcNoMovedTime = Time.time;
			} else if ((Time.time - calcNoMovedTime) > 1 && !calcNoMovedLaunch) {
				calcNoMovedLaunch = true;
				calcNoMovedTime2 = Time.time;
				Create.NoMoved ();
			}
		}
	}
	
	void C_FieldArtifact (int tip, int ix, int iy)
	{
		// Claims a 2x2 block of cells with code 700. For an anchor at (3,5), cells (3,5), (3,6),
		// (4,5) and (4,6) become 700. C_Field reaches the other three later and skips them,
		// because it builds artifacts only for codes above 700.
		fieldDim2 [ix, iy] = 700;
		fieldDim2 [ix, iy + 1] = 700;
		fieldDim2 [ix + 1, iy] = 700;
		fieldDim2 [ix + 1, iy + 1] = 700;
		
		GameObject o_artifact = (GameObject)Instantiate (res.plane);
		o_artifact.transform.parent = level.transform;
		o_artifact.gameObject.name = "artifact";
		o_artifact.transform.localScale = new Vector3 (2, 2, 2);
		// Doubled scale plus the half-cell offset centre the object on its four cells: anchor
		// (3,5) gives (-2.5, -4.5), midway between the cell positions -2/-3 and -4/-5.
		o_artifact.transform.localPosition = new Vector3 (-(ix - 1) - 0.5f, -(iy - 1) - 0.5f, -0.4f);
		o_artifact.tag = "fieldObject";
		o_artifact.AddComponent ("O_Artifact");
		O_Artifact artCL = o_artifact.GetComponent ("O_Artifact") as O_Artifact;
		// The original 701..799 code is kept on the component, because the grid now holds 700;
		// S_Level saves this value.
		artCL.tip = tip;
		artCL.ix = ix;
		artCL.iy = iy;
		Create.ArtifactIce (ix, iy);
	}
	
	
	void C_Field ()
	{
		int fix;
		// Every cell in 1..20 x 1..14 gets a plane, even with fieldDim 0, which maps to the tip-0
		// floor. Pieces, bonuses, artifacts and ice are then layered on the same cell from
		// fieldDim2 and fieldDim3.
		for (int ix = 1; ix <= 20; ix++) {
			for (int iy = 1; iy <= 14; iy++) {
				
				C_FieldPlane (ix, iy, fieldDim [ix, iy]);
				
				fix = fieldDim2 [ix, iy];
				if (fix != 0) {
					// Range dispatch on fieldDim2. Exactly 700 and codes 200..700 or 800 and above
					// create nothing here; 700 is how covered artifact cells are skipped.
					if (fix < 100) {
						Create.Piece (ix, iy, fix);
					} else if (fix > 99 && fix < 200) {
						C_Bonus (ix, iy, fix);
					} else if (fix > 700 && fix < 800) {
						C_FieldArtifact (fix, ix, iy);
					}
				}
				
				fix = fieldDim3 [ix, iy];
				if (fix != 0) {
					Create.FieldIce (fix, ix, iy);
					// O_LevelBeh reads this flag to play the ice intro.
					iceHave = true;
				}
			}
		}
	}
	
	public static void C_FieldPlane (int ix, int iy, int tip)
	{
		int tipOb = 1;
		
		// Codes above 100 are blocks built through SetTipBlocks; everything else is a floor tile
		// looked up by tip 0..31.
		if (tip > 100) {
			tipOb = 4;
		}
		
		fieldPlane [ix, iy] = C_FieldObject (ix, iy, tipOb, tip);
		// The name "fieldPlane" is what S_Level, PieceBlast and TestTime match on, so renaming it
		// breaks saving and damage.
		fieldPlane [ix, iy].gameObject.name = "fieldPlane";
		fieldPlane [ix, iy].AddComponent ("O_FieldPlane");
		O_FieldPlane fieldPlaneCL = fieldPlane [ix, iy].GetComponent ("O_FieldPlane") as O_FieldPlane;
		// Storing tip, ix and iy on the component lets S_Level rebuild the file from live objects.
		fieldPlaneCL.tip = tip;
		fieldPlaneCL.ix = ix;
		fieldPlaneCL.iy = iy;
	}
	
	public static void C_Bonus (int ix, int iy, int tip)
	{
		// Bonus codes run from 100, and C_FieldObject indexes res.bonus with tip - 100, so code
		// 103 uses res.bonus[3].
		GameObject o_bonus = C_FieldObject (ix, iy, 3, tip);
		o_bonus.gameObject.name = "bonus";
		o_bonus.AddComponent ("O_Bonus");
		O_Bonus bonusCL = o_bonus.GetComponent ("O_Bonus") as O_Bonus;
		bonusCL.tip = tip;
		bonusCL.ix = ix;
		bonusCL.iy = iy;
		// Writes the code back into the grid so bonuses created during play are recorded the same
		// way as loaded ones.
		fieldDim2 [ix, iy] = tip;
		o_bonus.transform.parent = level.transform;
		float xx = 0.001f;
		
		// The bonus is created almost invisible rather than at full size.
		o_bonus.transform.localScale = new Vector3 (xx, xx, xx);
	}
	
	public static GameObject C_FieldObject (int ix, int iy, int tipOb, int tip)
	{
		float plZ = 0;
		GameObject fieldObject = null;
		int fixObj = 1;
		
		// tipOb selects the source: 1 is a floor tile by tip, 2 is a piece through SetTipPieces, 3
		// is a bonus from res.bonus, and 4 is a block through SetTipBlocks.
		switch (tipOb) {
		case 1:
			// Maps floor tips 0..31 to stockFieldPlane indices, for example tip 8 to 209; a tip
			// outside that range keeps fixObj 1.
			switch (tip) {
			case 0:
				fixObj = 193;
				break;
				
			case 1:
				fixObj = 194;
				break;
				
			case 2:
				fixObj = 195;
				break;
				
			case 3:
				fixObj = 196;
				break;
				
			case 4:
				fixObj = 197;
				break;
				
			case 5:
				fixObj = 198;
				break;
				
			case 6:
				fixObj = 199;
				break;
				
			case 7:
				fixObj = 200;
				break;
				
			case 8:
				fixObj = 209;
				break;
				
			case 9:
				fixObj = 210;
				break;
				
			case 10:
				fixObj = 211;
				break;
				
			case 11:
				fixObj = 212;
				break;
				
			case 12:
				fixObj = 213;
				break;
				
			case 13:
				fixObj = 214;
				break;
				
			case 14:
				fixObj = 215;
				break;
				
			case 15:
				fixObj = 216;
				break;
				
			case 16:
				fixObj = 225;
				break;
				
			case 17:
				fixObj = 226;
				break;
				
			case 18:
				fixObj = 227;
				break;
				
			case 19:
				fixObj = 228;
				break;
				
			case 20:
				fixObj = 229;
				break;
				
			case 21:
				fixObj = 230;
				break;
				
			case 22:
				fixObj = 231;
				break;
				
			case 23:
				fixObj = 232;
				break;
				
			case 24:
				fixObj = 241;
				break;
				
			case 25:
				fixObj = 242;
				break;
				
			case 26:
				fixObj = 243;
				break;
				
			case 27:
				fixObj = 244;
				break;
				
			case 28:
				fixObj = 245;
				break;
				
			case 29:
				fixObj = 246;
				break;
				
			case 30:
				fixObj = 247;
				break;
				
			case 31:
				fixObj = 248;
				break;
			}
			
			fieldObject = (GameObject)Instantiate (O_Gameplay.stockFieldPlane [fixObj]);
			fieldObject.AddComponent ("BoxCollider");
			plZ = -2f;
			break;
			
		case 2:
			fieldObject = (GameObject)Instantiate (O_Gameplay.stockFieldPlane [SetTipPieces (tip)]);
			break;
			
		case 3:
			fieldObject = (GameObject)Instantiate (res.bonus [tip - 100]);
			break;
			
		case 4:
			// Only the x component of SetTipBlocks is used; its y value is ignored here.
			fixObj = (int)SetTipBlocks (tip).x;
			fieldObject = (GameObject)Instantiate (O_Gameplay.stockFieldPlane [fixObj]);
			
			fieldObject.AddComponent ("BoxCollider");
			plZ = -0.3f;
			
			// Blocks coded 501..598 sit at z -1.2 instead of -0.3. Either way amountBlock counts
			// each block created, and S_Level saves that count in editor mode.
			if (tip > 500 && tip < 599) {
				plZ = -1.2f;
				amountBlock++;
			} else {
				amountBlock++;
			}
			

			break;
		}
		
		// Without level, no parent is set, so the position below is applied in world space instead
		// of relative to the level.
		if (level != null) {
			fieldObject.transform.parent = level.transform;
		}
		fieldObject.transform.localScale = new Vector3 (1, 1, 1);
		// Cell (1,1) maps to local (0,0) and cell (3,5) to (-2,-4). Columns and rows run in the
		// negative direction, one unit per cell.
		fieldObject.transform.localPosition = new Vector3 (-(ix - 1), -(iy - 1), plZ);
		fieldObject.tag = "fieldObject";
		return fieldObject;
	}
	
	
	public static int SetTipPieces (int tip)
	{
		// Maps piece types 1..19 to stockFieldPlane indices, for example type 7 to 222. Any other
		// value falls back to 201, the same as type 1.
		int fix = 201;
		
		switch (tip) {
		case 1:
			fix = 201;
			break;
			
		case 2:
			fix = 202;
			break;
			
		case 3:
			fix = 203;
			break;
			
		case 4:
			fix = 204;
			break;
			
		case 5:
			fix = 205;
			break;
			
		case 6:
			fix = 206;
			break;
			
		case 7:
			fix = 222;
			break;
			
		case 8:
			fix = 233;
			break;
			
		case 9:
			fix = 208;
			break;
			
		case 10:
			fix = 207;
			break;
			
		case 11:
			fix = 217;
			break;
			
		case 12:
			fix = 218;
			break;
			
		case 13:
			fix = 219;
			break;
			
		case 14:
			fix = 220;
			break;
			
		case 15:
			fix = 221;
			break;
			
		case 16:
			fix = 223;
			break;
			
		case 17:
			fix = 224;
			break;
			
		case 18:
			fix = 234;
			break;
			
		case 19:
			fix = 235;
			break;
		}
		
		return fix;
	}
	
	public static Vector2 SetTipBlocks (int tip)
	{
		// Returns x as a stockFieldPlane index and y as a material number 1..3. For example, 305
		// gives (21, 2), and an unknown code gives x 193, the same index C_FieldObject uses for
		// floor tip 0.
		Vector2 tipBlock;
		int blockIndex;
		int mat = 1;
		// Groups by code range: 101..116 keep material 1, 201..240 alternate 2 and 1, 301..384
		// cycle 3, 2, 1, and 501..512 keep material 1.
		switch (tip) {
		case 101:
			blockIndex = 1;
			break;
			
		case 102:
			blockIndex = 2;
			break;
			
		case 103:
			blockIndex = 3;
			break;
			
		case 104:
			blockIndex = 4;
			break;
			
		case 105:
			blockIndex = 49;
			break;
			
		case 106:
			blockIndex = 50;
			break;
			
		case 107:
			blockIndex = 51;
			break;
			
		case 108:
			blockIndex = 52;
			break;
			
		case 109:
			blockIndex = 97;
			break;
			
		case 110:
			blockIndex = 98;
			break;
			
		case 111:
			blockIndex = 99;
			break;
			
		case 112:
			blockIndex = 100;
			break;
			
		case 113:
			blockIndex = 145;
			break;
			
		case 114:
			blockIndex = 146;
			break;
			
		case 115:
			blockIndex = 147;
			break;
			
		case 116:
			blockIndex = 148;
			break;
			
		case 201:
			blockIndex = 5;
			mat = 2;
			break;
			
		case 202:
			blockIndex = 6;
			mat = 1;
			break;
			
		case 203:
			blockIndex = 7;
			mat = 2;
			break;
			
		case 204:
			blockIndex = 8;
			mat = 1;
			break;
			
		case 205:
			blockIndex = 9;
			mat = 2;
			break;
			
		case 206:
			blockIndex = 10;
			mat = 1;
			break;
			
		case 207:
			blockIndex = 53;
			mat = 2;
			break;
			
		case 208:
			blockIndex = 54;
			mat = 1;
			break;
			
		case 209:
			blockIndex = 55;
			mat = 2;
			break;
			
		case 210:
			blockIndex = 56;
			mat = 1;
			break;
			
		case 211:
			blockIndex = 57;
			mat = 2;
			break;
			
		case 212:
			blockIndex = 58;
			mat = 1;
			break;
			
		case 213:
			blockIndex = 101;
			mat = 2;
			break;
			
		case 214:
			blockIndex = 102;
			mat = 1;
			break;
			
		case 215:
			blockIndex = 103;
			mat = 2;
			break;
			
		case 216:
			blockIndex = 104;
			mat = 1;
			break;
			
		case 217:
			blockIndex = 105;
			mat = 2;
			break;
			
		case 218:
			blockIndex = 106;
			mat = 1;
			break;
			
		case 219:
			blockIndex = 149;
			mat = 2;
			break;
			
		case 220:
			blockIndex = 150;
			mat = 1;
			break;
			
		case 221:
			blockIndex = 151;
			mat = 2;
			break;
			
		case 222:
			blockIndex = 152;
			mat = 1;
			break;
			
		case 223:
			blockIndex = 153;
			mat = 2;
			break;
			
		case 224:
			blockIndex = 154;
			mat = 1;
			break;
			
		case 225:
			blockIndex = 11;
			mat = 2;
			break;
			
		case 226:
			blockIndex = 12;
			mat = 1;
			break;
			
		case 227:
			blockIndex = 13;
			mat = 2;
			break;
			
		case 228:
			blockIndex = 14;
			mat = 1;
			break;
			
		case 229:
			blockIndex = 59;
			mat = 2;
			break;
			
		case 230:
			blockIndex = 60;
			mat = 1;
			break;
			
		case 231:
			blockIndex = 61;
			mat = 2;
			break;
			
		case 232:
			blockIndex = 62;
			mat = 1;
			break;
			
		case 233:
			blockIndex = 107;
			mat = 2;
			break;
			
		case 234:
			blockIndex = 108;
			mat = 1;
			break;
			
		case 235:
			blockIndex = 109;
			mat = 2;
			break;
			
		case 236:
			blockIndex = 110;
			mat = 1;
			break;
			
		case 237:
			blockIndex = 155;
			mat = 2;
			break;
			
		case 238:
			blockIndex = 156;
			mat = 1;
			break;
			
		case 239:
			blockIndex = 157;
			mat = 2;
			break;
			
		case 240:
			blockIndex = 158;
			mat = 1;
			break;
			
		case 301:
			blockIndex = 17;
			mat = 3;
			break;
			
		case 302:
			blockIndex = 18;
			mat = 2;
			break;
			
		case 303:
			blockIndex = 19;
			mat = 1;
			break;
			
		case 304:
			blockIndex = 20;
			mat = 3;
			break;
			
		case 305:
			blockIndex = 21;
			mat = 2;
			break;
			
		case 306:
			blockIndex = 22;
			mat = 1;
			break;
			
		case 307:
			blockIndex = 23;
			mat = 3;
			break;
			
		case 308:
			blockIndex = 24;
			mat = 2;
			break;
			
		case 309:
			blockIndex = 25;
			mat = 1;
			break;
			
		case 310:
			blockIndex = 26;
			mat = 3;
			break;
			
		case 311:
			blockIndex = 27;
			mat = 2;
			break;
			
		case 312:
			blockIndex = 28;
			mat = 1;
			break;
			
		case 313:
			blockIndex = 29;
			mat = 3;
			break;
			
		case 314:
			blockIndex = 30;
			mat = 2;
			break;
			
		case 315:
			blockIndex = 31;
			mat = 1;
			break;
			
		case 316:
			blockIndex = 33;
			mat = 3;
			break;
			
		case 317:
			blockIndex = 37;
			mat = 2;
			break;
			
		case 318:
			blockIndex = 38;
			mat = 1;
			break;
			
		case 319:
			blockIndex = 39;
			mat = 3;
			break;
			
		case 320:
			blockIndex = 40;
			mat = 2;
			break;
			
		case 321:
			blockIndex = 41;
			mat = 1;
			break;
			
		case 322:
			blockIndex = 65;
			mat = 3;
			break;
			
		case 323:
			blockIndex = 66;
			mat = 2;
			break;
			
		case 324:
			blockIndex = 67;
			mat = 1;
			break;
			
		case 325:
			blockIndex = 68;
			mat = 3;
			break;
			
		case 326:
			blockIndex = 69;
			mat = 2;
			break;
			
		case 327:
			blockIndex = 70;
			mat = 1;
			break;
			
		case 328:
			blockIndex = 71;
			mat = 3;
			break;
			
		case 329:
			blockIndex = 72;
			mat = 2;
			break;
			
		case 330:
			blockIndex = 73;
			mat = 1;
			break;
			
		case 331:
			blockIndex = 74;
			mat = 3;
			break;
			
		case 332:
			blockIndex = 75;
			mat = 2;
			break;
			
		case 333:
			blockIndex = 76;
			mat = 1;
			break;
			
		case 334:
			blockIndex = 77;
			mat = 3;
			break;
			
		case 335:
			blockIndex = 78;
			mat = 2;
			break;
			
		case 336:
			blockIndex = 79;
			mat = 1;
			break;
			
		case 337:
			blockIndex = 81;
			mat = 3;
			break;
			
		case 338:
			blockIndex = 85;
			mat = 2;
			break;
			
		case 339:
			blockIndex = 86;
			mat = 1;
			break;
			
		case 340:
			blockIndex = 87;
			mat = 3;
			break;
			
		case 341:
			blockIndex = 88;
			mat = 2;
			break;
			
		case 342:
			blockIndex = 89;
			mat = 1;
			break;
			
		case 343:
			blockIndex = 113;
			mat = 3;
			break;
			
		case 344:
			blockIndex = 114;
			mat = 2;
			break;
			
		case 345:
			blockIndex = 115;
			mat = 1;
			break;
			
		case 346:
			blockIndex = 116;
			mat = 3;
			break;
			
		case 347:
			blockIndex = 117;
			mat = 2;
			break;
			
		case 348:
			blockIndex = 118;
			mat = 1;
			break;
			
		case 349:
			blockIndex = 119;
			mat = 3;
			break;
			
		case 350:
			blockIndex = 120;
			mat = 2;
			break;
			
		case 351:
			blockIndex = 121;
			mat = 1;
			break;
			
		case 352:
			blockIndex = 122;
			mat = 3;
			break;
			
		case 353:
			blockIndex = 123;
			mat = 2;
			break;
			
		case 354:
			blockIndex = 124;
			mat = 1;
			break;
			
		case 355:
			blockIndex = 125;
			mat = 3;
			break;
			
		case 356:
			blockIndex = 126;
			mat = 2;
			break;
			
		case 357:
			blockIndex = 127;
			mat = 1;
			break;
			
		case 358:
			blockIndex = 129;
			mat = 3;
			break;
			
		case 359:
			blockIndex = 133;
			mat = 2;
			break;
			
		case 360:
			blockIndex = 134;
			mat = 1;
			break;
			
		case 361:
			blockIndex = 135;
			mat = 3;
			break;
			
		case 362:
			blockIndex = 136;
			mat = 2;
			break;
			
		case 363:
			blockIndex = 137;
			mat = 1;
			break;
			
		case 364:
			blockIndex = 161;
			mat = 3;
			break;
			
		case 365:
			blockIndex = 162;
			mat = 2;
			break;
			
		case 366:
			blockIndex = 163;
			mat = 1;
			break;
			
		case 367:
			blockIndex = 164;
			mat = 3;
			break;
			
		case 368:
			blockIndex = 165;
			mat = 2;
			break;
			
		case 369:
			blockIndex = 166;
			mat = 1;
			break;
			
		case 370:
			blockIndex = 167;
			mat = 3;
			break;
			
		case 371:
			blockIndex = 168;
			mat = 2;
			break;
			
		case 372:
			blockIndex = 169;
			mat = 1;
			break;
			
		case 373:
			blockIndex = 170;
			mat = 3;
			break;
			
		case 374:
			blockIndex = 171;
			mat = 2;
			break;
			
		case 375:
			blockIndex = 172;
			mat = 1;
			break;
			
		case 376:
			blockIndex = 173;
			mat = 3;
			break;
			
		case 377:
			blockIndex = 174;
			mat = 2;
			break;
			
		case 378:
			blockIndex = 175;
			mat = 1;
			break;
			
		case 379:
			blockIndex = 177;
			mat = 3;
			break;
			
		case 380:
			blockIndex = 181;
			mat = 2;
			break;
			
		case 381:
			blockIndex = 182;
			mat = 1;
			break;
			
		case 382:
			blockIndex = 183;
			mat = 3;
			break;
			
		case 383:
			blockIndex = 184;
			mat = 2;
			break;
			
		case 384:
			blockIndex = 185;
			mat = 1;
			break;
			
		case 501:
			blockIndex = 15;
			break;
			
		case 502:
			blockIndex = 16;
			break;
			
		case 503:
			blockIndex = 32;
			break;
			
		case 504:
			blockIndex = 63;
			break;
			
		case 505:
			blockIndex = 64;
			break;
			
		case 506:
			blockIndex = 80;
			break;
			
		case 507:
			blockIndex = 111;
			break;
			
		case 508:
			blockIndex = 112;
			break;
			
		case 509:
			blockIndex = 128;
			break;
			
		case 510:
			blockIndex = 159;
			break;
			
		case 511:
			blockIndex = 160;
			break;
			
		case 512:
			blockIndex = 176;
			break;
			
		default:
			blockIndex = 193;
			break;
		}
		
		tipBlock.x = blockIndex;
		tipBlock.y = mat;
		return tipBlock;
	}
	
	public static void PieceBlast (GameObject piece, int tip)
	{
		Transform p = piece.transform;
		
		// Enumerating a Transform yields only its direct children, so only objects parented
		// straight under level are checked.
		foreach (Transform t in levelTransform) {
			GameObject block = t.gameObject;
			float dist = Vector3.Distance (block.transform.position, p.position);
			if (dist < distToNearPiece) {
				string tag = block.name;
				// Artifacts are named "artifact" and so are not in this list; they take no direct
				// damage. The blasting piece itself is within range at distance 0 when it is a
				// child of level.
				if (tag == "piece" || tag == "bonus" || tag == "fieldPlane" || tag == "ice") {
					block.SendMessage ("ApplyDamage", tip);
				}
			}
		}
	}
	
	public static void PieceBlastAnalizZero ()
	{
		// Called first in Update, so startBlastAnaliz is cleared once the window since
		// startBlastAnalizTime has passed.
		if ((Time.time - startBlastAnalizTime) > startBlastAnalizTimeLimit) {
			startBlastAnaliz = 0;
		}
	}
	
	public static void PieceBlastAnaliz (GameObject piece, int tip)
	{
		
		Transform p = piece.transform;
		
		// Acts only inside the window, 0.1 s by default, after startBlastAnalizTime; outside it
		// the call does nothing. Only nearby pieces receive "Analiz", not bonuses, planes or ice.
		if ((Time.time - startBlastAnalizTime) < startBlastAnalizTimeLimit) {
			foreach (Transform t in levelTransform) {
				GameObject block = t.gameObject;
				float dist = Vector3.Distance (block.transform.position, p.position);
				if (dist < distToNearPiece) {
					string tag = block.name;
					if (tag == "piece") {
						block.SendMessage ("Analiz", tip);
					}
				}
			}
		}
	}
	
	void SetBonus ()
	{
		// Создаем экстра-бонус за кучу уничтоженных фигур
		if (topCollapseLocal == 0) {
			
			// Once the sniper counter passes 9, the current pieceBlastAmount goes into the first
			// empty slot and the counter resets. With all three slots filled, nothing is recorded
			// and the counter keeps its value.
			if (pieceBlastAmountSniper > 9) {
				if (trophySniperCount [0] == 0) {
					trophySniperCount [0] = (int)pieceBlastAmount;
					pieceBlastAmountSniper = 0;
				} else {
					if (trophySniperCount [1] == 0) {
						trophySniperCount [1] = (int)pieceBlastAmount;
						pieceBlastAmountSniper = 0;
					} else {
						if (trophySniperCount [2] == 0) {
							trophySniperCount [2] = (int)pieceBlastAmount;
							pieceBlastAmountSniper = 0;
						}
					}
				}
			}
			
			// A small blast of 1..8 wipes all three slots; a blast of exactly 9 neither records
			// nor clears.
			if (pieceBlastAmount > 0 && pieceBlastAmount < 9) {
				trophySniperCount [0] = 0;
				trophySniperCount [1] = 0;
				trophySniperCount [2] = 0;
				pieceBlastAmountSniper = 0;
			}
			
			// Thresholds on the combo size: 21..30 gives Bonus1000 level 1, 31..49 gives level 2,
			// and above 49 only resets the count. For example, 25 creates a level-1 bonus and
			// zeroes pieceBlastAmount.
			if (pieceBlastAmount > 49) {
				
				pieceBlastAmount = 0;
				
			} else if (pieceBlastAmount > 30) {
				Create.Bonus1000 (pivotBonus, 2);
				pieceBlastAmount = 0;
				
			} else if (pieceBlastAmount > 20) {
				Create.Bonus1000 (pivotBonus, 1);
				pieceBlastAmount = 0;
			}
		}
		
		// After 0.2 s without a new blast time, awards are allowed again on the next frame.
		if ((Time.time - pieceBlastTime) >= 0.2) {
			topCollapseLocal = 0;
		}
	}
	
	void StartChargeMD ()
	{
		// On specific levels, fills one device slot to 100. Adventure uses levels 3, 14, 26 and
		// then every 16 levels from 40 to 168. Arcade uses every 7th level from 1 to 78, with slot
		// k for the k-th listed level. Other levels leave the slots untouched.
		switch (O_Gameplay.gameMode) {
		case "Adventure":
			switch (Player.adventureCurrentLevel) {
			case 3:
				Player.adventureAmountMD [1] = 100;
				break;
			case 14:
				Player.adventureAmountMD [2] = 100;
				break;
			case 26:
				Player.adventureAmountMD [3] = 100;
				break;
			case 40:
				Player.adventureAmountMD [4] = 100;
				break;
			case 56:
				Player.adventureAmountMD [5] = 100;
				break;
			case 72:
				Player.adventureAmountMD [6] = 100;
				break;
			case 88:
				Player.adventureAmountMD [7] = 100;
				break;
			case 104:
				Player.adventureAmountMD [8] = 100;
				break;
			case 120:
				Player.adventureAmountMD [9] = 100;
				break;
			case 136:
				Player.adventureAmountMD [10] = 100;
				break;
			case 152:
				Player.adventureAmountMD [11] = 100;
				break;
			case 168:
				Player.adventureAmountMD [12] = 100;
				break;
			}
				
			break;
			
		case "Arcade":
			switch (Player.arcadeCurrentLevel) {
			case 1:
				Player.arcadeAmountMD [1] = 100;
				break;
			case 8:
				Player.arcadeAmountMD [2] = 100;
				break;
			case 15:
				Player.arcadeAmountMD [3] = 100;
				break;
			case 22:
				Player.arcadeAmountMD [4] = 100;
				break;
			case 29:
				Player.arcadeAmountMD [5] = 100;
				break;
			case 36:
				Player.arcadeAmountMD [6] = 100;
				break;
			case 43:
				Player.arcadeAmountMD [7] = 100;
				break;
			case 50:
				Player.arcadeAmountMD [8] = 100;
				break;
			case 57:
				Player.arcadeAmountMD [9] = 100;
				break;
			case 64:
				Player.arcadeAmountMD [10] = 100;
				break;
			case 71:
				Player.arcadeAmountMD [11] = 100;
				break;
			case 78:
				Player.arcadeAmountMD [12] = 100;
				break;
			}
				
			break;
		}
	}
	
	void Start ()
	{
		gameObject.SetActiveRecursively (true);
		
		O_Audio.ChangeGPMusic (0);
		StartChargeMD ();
		
		
		// Static fields keep their values between levels, so each one the sequence depends on is
		// reset here before loading.
		iceHave = false;
		O_M_Console.demonY = -3.101929f;
		O_Gameplay.accuracyAmateurTrophy7 = 0;
		timeCr = Time.time;
		Player.PlayerToGameplay ();
		O_Gameplay.timeFreeze = false;
		O_M_LevelResult.ZeroVariable ();

		// Places and halves the level root; C_FieldObject positions are local to it, so this sets
		// where the whole grid appears.
		gameObject.transform.localPosition = new Vector3 (4.76f, 3.5f, -10);
		gameObject.transform.localScale = new Vector3 (.5f, .5f, .5f);
		
		O_Gameplay.cursorMagicDeviceTip = 0;
		startBlastAnaliz = 0;
		amountBlock = 0;
		

		calcNoMovedStart = false;
		calcNoMovedLaunch = false;

		levelBeh = 0;
		globalAlpha = 0;
		globalAlphaD = 0;
		createButterflyHint = false;
		pieceBlastAmount = 0;
		trophySniperCount [0] = 0;
		trophySniperCount [1] = 0;
		trophySniperCount [2] = 0;
		O_M_Console.timeGameplay = 0;
		artifactHave = false;
		youNeedBonus = 0;
		youNeedBonus2 = 0;
		curLevel = O_Gameplay.currentLevel;
		System.GC.Collect ();
		
		cursor = O_Menu.cursor;
		// level and levelTransform must be set before L_Level and C_Field, because every created
		// object is parented to level and PieceBlast walks levelTransform.
		level = gameObject;
		levelTransform = level.transform;
		
		pivotBonus = new GameObject ("pivotBonus");
		pivotBonusTransform = pivotBonus.transform;
		pivotBonus.transform.parent = level.transform;
		
		// Gives plane the shared block material, so AlphaLevel's fade also applies to it.
		plane = O_Menu.M_Console.transform.Find ("M_Console/piece").gameObject;
		plane.renderer.sharedMaterial = mat.blocks;
		// levelName has to be set here, before L_Level builds pathToLevelFile from it.
		levelName = O_Gameplay.gameMode + "/" + O_Gameplay.currentLevel;

		L_Level ();
		C_Field ();
	}


	public static void S_Level ()
	{
		O_Audio.soundSource.PlayOneShot (O_Audio.menu_MC);
        	
		#region Blocks&Pieces
		int amn = 0;
		int tip = 0;
		int sx = 0;
		int sy = 0;
		
		// Each category gets its own counter starting at 1, and every object writes three keys:
		// _tip, _ix and _iy. L_Level relies on that when it divides the table's Count by 3.
		cubeHash = new Hashtable ();

		foreach (Transform t in level.transform) {
			GameObject block = t.gameObject;
			string name = block.name;
			
			if (name == "fieldPlane") {
				amn++;
				O_FieldPlane plCL = block.GetComponent ("O_FieldPlane") as O_FieldPlane;
				tip = plCL.tip;
				sx = plCL.ix;
				sy = plCL.iy;
				
				Utilites.HashSet (cubeHash, "FieldPlane" + amn + "_tip", tip);
				Utilites.HashSet (cubeHash, "FieldPlane" + amn + "_ix", sx);
				Utilites.HashSet (cubeHash, "FieldPlane" + amn + "_iy", sy);
			}
		}
		
		amn = 0;
		pieceHash = new Hashtable ();
		
		foreach (Transform t in level.transform) {
			GameObject block = t.gameObject;
			string name = block.name;
			
			// Pieces, bonuses and artifacts share one counter and one table, so a piece then a
			// bonus become FieldPiece1_* and FieldPiece2_*. L_Level loads them all back into
			// fieldDim2, where the code ranges tell them apart.
			if (name == "piece") {
				amn++;
				O_Piece pieCL = block.GetComponent ("O_Piece") as O_Piece;
				tip = pieCL.tip;
				sx = pieCL.ix;
				sy = pieCL.iy;
				
				Utilites.HashSet (pieceHash, "FieldPiece" + amn + "_tip", tip);
				Utilites.HashSet (pieceHash, "FieldPiece" + amn + "_ix", sx);
				Utilites.HashSet (pieceHash, "FieldPiece" + amn + "_iy", sy);
			}
			
			if (name == "bonus") {
				amn++;
				O_Bonus pieCL = block.GetComponent ("O_Bonus") as O_Bonus;
				tip = pieCL.tip;
				sx = pieCL.ix;
				sy = pieCL.iy;
				
				Utilites.HashSet (pieceHash, "FieldPiece" + amn + "_tip", tip);
				Utilites.HashSet (pieceHash, "FieldPiece" + amn + "_ix", sx);
				Utilites.HashSet (pieceHash, "FieldPiece" + amn + "_iy", sy);
			}
			
			if (name == "artifact") {
				amn++;
				O_Artifact artL = block.GetComponent ("O_Artifact") as O_Artifact;
				tip = artL.tip;
				sx = artL.ix;
				sy = artL.iy;
				
				Utilites.HashSet (pieceHash, "FieldPiece" + amn + "_tip", tip);
				Utilites.HashSet (pieceHash, "FieldPiece" + amn + "_ix", sx);
				Utilites.HashSet (pieceHash, "FieldPiece" + amn + "_iy", sy);
			}
		}
		
		amn = 0;
		Hashtable ice = new Hashtable ();
		
		foreach (Transform t in level.transform) {
			GameObject block = t.gameObject;
			string name = block.name;
			
			if (name == "ice") {
				amn++;
				O_FieldIce cubeCL = block.GetComponent ("O_FieldIce") as O_FieldIce;
				tip = cubeCL.tip;
				sx = cubeCL.ix;
				sy = cubeCL.iy;
				
				Utilites.HashSet (ice, "FieldIce" + amn + "_tip", tip);
				Utilites.HashSet (ice, "FieldIce" + amn + "_ix", sx);
				Utilites.HashSet (ice, "FieldIce" + amn + "_iy", sy);
			}
		}
		#endregion
		
		// The three per-object tables are nested inside levelHash rather than flattened.
		Utilites.HashSet (levelHash, "FieldIce", ice);
		Utilites.HashSet (levelHash, "FieldPlane", cubeHash);
		Utilites.HashSet (levelHash, "FieldPiece", pieceHash);

		Utilites.HashSet (levelHash, "Level Name", levelName);

		Utilites.HashSet (levelHash, "tipTipsOnThisLevel", O_Gameplay.tipTipsOnThisLevel);

		// These ranges match L_Level's read loops, 1..19 and 1..12; a wider loop on one side would
		// look up keys the other never writes.
		for (int i = 1; i <= 19; i++) {
			Utilites.HashSet (levelHash, "permitPiece_" + i, permitPiece [i]);
		}
		
		for (int i = 1; i <= 12; i++) {
			Utilites.HashSet (levelHash, "permitBonus_" + i, permitBonus [i]);
		}
		
		if (O_Gameplay.itsEditor == 1) {
			createdBlock = amountBlock;
		}
		
		Utilites.HashSet (levelHash, "GameType", GameType.MATCH3);
		// L_Level unboxes these with (float) and the Pers/MD values with (int). A C# unboxing cast
		// fails when the boxed type differs, so the field types used here and there have to agree.
		Utilites.HashSet (levelHash, "timeLevel", timeLevel);
		Utilites.HashSet (levelHash, "timeLevelSave", timeLevelSave);
		Utilites.HashSet (levelHash, "coinsTime", coinsTime);
		Utilites.HashSet (levelHash, "taskLevel1", taskLevel1);
		Utilites.HashSet (levelHash, "taskLevel2", taskLevel2);
		Utilites.HashSet (levelHash, "taskLevel3_1_Tip", taskLevel3_1_Tip);
		Utilites.HashSet (levelHash, "taskLevel3_1", taskLevel3_1);
		Utilites.HashSet (levelHash, "taskLevel3_2_Tip", taskLevel3_2_Tip);
		Utilites.HashSet (levelHash, "taskLevel3_2", taskLevel3_2);
		Utilites.HashSet (levelHash, "taskLevel3_3_Tip", taskLevel3_3_Tip);
		Utilites.HashSet (levelHash, "taskLevel3_3", taskLevel3_3);
		Utilites.HashSet (levelHash, "createdBlock", createdBlock);

		Utilites.HashSet (levelHash, "Pers1", consPers1);
		Utilites.HashSet (levelHash, "Pers2", consPers2);
		Utilites.HashSet (levelHash, "Pers3", consPers3);
		Utilites.HashSet (levelHash, "MD1", consMagic1);
		Utilites.HashSet (levelHash, "MD2", consMagic2);
		Utilites.HashSet (levelHash, "MD3", consMagic3);

		print ("Level saved " + pathToLevelFile);
		PListSerializer.SavePlistToFile (pathToLevelFile, levelHash);
	}
	
	void ZeroVar ()
	{
		// Clears all five grids over the full 40x40 so nothing from the previous level survives in
		// the static arrays.
		for (int ix = 0; ix < 40; ix++) { 
			for (int iy = 0; iy < 40; iy++) {
				fieldDim [ix, iy] = 0;
				fieldDim2 [ix, iy] = 0;
				fieldDim3 [ix, iy] = 0;
				fieldDim4 [ix, iy] = 0;
				fieldDim5 [ix, iy] = 0;
			}
		}
		
		topCollapseLocal = 0;
	}
	
	static Vector2 GetXY (string key)
	{
		// The high byte of the numeric key is x, and y is (15 - key) masked to 8 bits. For
		// example, "513" gives x = 2 and y = (15 - 513) & 255 = 14.
		int yx = System.Convert.ToInt32 (key);
		return new Vector2 ((float)(yx >> 8), (float)((15 - yx) & 255));
	}
	
	void L_LevelOLDSM3 ()
	{
		// Reads a plist with Borders, Blocks, Pieces, MagicTable and PiecesOn tables, and converts
		// its codes through BorderElements, BlockElements and PieceElements into the same grids
		// L_Level fills.
		ZeroVar ();
		
		pathToLevelFile = O_Menu.pathApplicationData + "/Load/Levels/" + levelName + ".plist";
		int ix, iy;
		Hashtable lH = new Hashtable ();
		
		if (System.IO.File.Exists (pathToLevelFile)) {
			PListSerializer.LoadPlistFromFile (pathToLevelFile, lH);
		
		Vector2 vv;
		int blockTip;

		Hashtable block = (Hashtable)lH["Blocks"];
		int pieceTip;
		Hashtable borders = (Hashtable)lH["Borders"];
		// Each border key is one cell. A block on the cell takes priority; if there is no block, a
		// border value other than 99999 becomes the plane code.
		foreach (string key in borders.Keys) {
			pieceTip = (int)borders[key];
			if (block.Contains (key)) {
				blockTip = (int)block[key];

			} else {
				blockTip = 0;
			}

			vv = GetXY (key);

			ix = (int)vv.x;
			iy = (int)vv.y;

			if (blockTip != 0) {
				// Block codes above 300 become artifact codes by adding 400, so 305 becomes 705
				// (inside C_Field's 701..799 artifact range), and the cell also gets ice and plane
				// 1. Lower codes are translated by BlockElements.
				if (blockTip > 300) {
					fieldDim2 [ix, iy] = blockTip + 400;
					if (fieldDim2 [ix, iy] >= 700) {
						fieldDim3 [ix, iy] = 1;
						fieldDim [ix, iy] = 1;
					}
				} else {
					fieldDim [ix, iy] = BlockElements.GetNewNum (blockTip);
				}
			} else if (pieceTip != 99999) {
				// Border translation is done in two steps. For example, old -5 becomes 6 in
				// BorderElements, then 5 in SetNewBorder.
				fieldDim [ix, iy] = SetNewBorder (BorderElements.GetNewNum (pieceTip));
			}
		}
		
		Hashtable piece = (Hashtable)lH["Pieces"];
		foreach (string key in piece.Keys) {
			pieceTip = (int)piece[key];
			if (pieceTip != 0) {
				vv = GetXY (key);
				ix = (int)vv.x;
				iy = (int)vv.y;

				fieldDim2 [ix, iy] = PieceElements.GetNewNum (pieceTip);
			}
		}
		
		// Keys prefixed "add" carry extra layers: after the prefix is stripped, the rest is
		// decoded like any cell key and marks ice type 1 there.
		foreach (string key in block.Keys) {
			if (key.StartsWith ("add")) {
				string keyR = key.Replace ("add", string.Empty);
				blockTip = (int)block[key];
				if (blockTip != 0) {
					vv = GetXY (keyR);
					ix = (int)vv.x;
					iy = (int)vv.y;
					
					fieldDim3 [ix, iy] = 1;
				}
			}
		}
		
		Hashtable tableMagic = (Hashtable)lH["MagicTable"];
		consPers1 = (int)tableMagic["Person0"];
		consPers2 = (int)tableMagic["Person1"];
		consPers3 = (int)tableMagic["Person2"];
		consMagic1 = (int)tableMagic["Artifact0"];
		consMagic2 = (int)tableMagic["Artifact1"];
		consMagic3 = (int)tableMagic["Artifact2"];
		
		youNeedBonus2 = 0;
		Hashtable piecesOn = (Hashtable)lH["PiecesOn"];
		bool pieceOn;
		int keyN;

		foreach (string key in piecesOn.Keys) {
			pieceOn = (bool)piecesOn[key];
			keyN = System.Convert.ToInt32 (key);
			if (keyN != 0) {
				var newTip = PieceElements.GetNewNum (keyN);

				// Translated piece codes below 100 are pieces and 100..199 are bonuses, indexed
				// from 0 in permitBonus. For example, old 17 translates to 100 and sets
				// permitBonus[0].
				if (newTip < 100) {
					permitPiece [newTip] = pieceOn;
				} else if (newTip < 200) {
					permitBonus [newTip - 100] = pieceOn;
					if (pieceOn) {
						youNeedBonus2 = 1;
					}
				}
			}
		}
		
		timeLevel = (int)lH["LevelTime"];
		taskLevel1 = 0;
		
		if ((bool)lH["BlocksRequired"]) {
			taskLevel1 = 1;
		}

		var pieces = new List<int> ();
		var requiredPieces = new List<int> ();

		Hashtable piecesCollapseRequired = (Hashtable)lH["PiecesCollapseRequired"];
		// Only permitted pieces with a positive amount become collect tasks, and at most the first
		// three found are used.
		foreach (string key in piecesCollapseRequired.Keys) {
			keyN = System.Convert.ToInt32 (key);
			if (keyN != 0) {
				var newTip = PieceElements.GetNewNum (keyN);

				if (newTip < 100 && permitPiece [newTip]) {
					int amount = (int)piecesCollapseRequired [key];
					if (amount > 0) {
						pieces.Add (newTip);
						requiredPieces.Add (amount);
					}
				}
			}
		}

		// With two qualifying pieces, tasks 1 and 2 are filled and task 3 is zeroed; with one,
		// tasks 2 and 3 are zeroed.
		if (pieces.Count > 0) {
			taskLevel3_1_Tip = pieces[0];
			taskLevel3_1 = requiredPieces[0];

			if (pieces.Count > 1) {
				taskLevel3_2_Tip = pieces[1];
				taskLevel3_2 = requiredPieces[1];

				if (pieces.Count > 2) {
					taskLevel3_3_Tip = pieces[2];
					taskLevel3_3 = requiredPieces[2];
				} else {
					taskLevel3_3_Tip = 0;
					taskLevel3_3 = 0;
				}
			} else {
				taskLevel3_2_Tip = 0;
				taskLevel3_2 = 0;
				taskLevel3_3_Tip = 0;
				taskLevel3_3 = 0;
			}
		}
		
		createdBlock = (int)lH["BlocksCollapseRequired"];
		taskLevelWasPieces = taskLevel3_1 + taskLevel3_2;
		
		O_M_Console.timeLevel = timeLevel;
		}

		// Runs whether or not the file existed, so the console refreshes even when the grids are
		// left empty.
		O_M_Console.U_M_Console ();
	}

	int SetNewBorder (int tip)
	{
		int border = tip;
		
		// Maps 1 to 1, 2 to 0 and any other n to n - 1, so BorderElements output 6 becomes plane
		// 5.
		switch (tip) {
		case 1:
			border = 1;
			break;
			
		case 2:
			border = 0;
			break;
			
		default:
			border = tip - 1;
			break;
		}
		
		return border;
	}

	void L_Level ()
	{
		ZeroVar ();
		
		int ix, iy, tip, amount;
		Hashtable lH = new Hashtable ();
		pathToLevelFile = O_Menu.pathApplicationData + "/Load/Levels/" + levelName + ".plist";
		
		if (System.IO.File.Exists (pathToLevelFile)) {
			PListSerializer.LoadPlistFromFile (pathToLevelFile, lH);
			
			Hashtable planeHash = (Hashtable)lH["FieldPlane"];
			// Each entry is stored as three keys, so Count / 3 gives the entry count: 12 keys mean
			// entries 1..4, read as FieldPlane1_* through FieldPlane4_*.
			amount = planeHash.Count / 3;
			for (int i = 1; i <= amount; i++) {
				tip = (int)planeHash["FieldPlane" + i + "_tip"];
				ix = (int)planeHash["FieldPlane" + i + "_ix"];
				iy = (int)planeHash["FieldPlane" + i + "_iy"];
				fieldDim [ix, iy] = tip;
			}
			
			Hashtable pieceTable = (Hashtable)lH["FieldPiece"];
			amount = pieceTable.Count / 3;
			for (int i = 1; i <= amount; i++) {
				tip = (int)pieceTable["FieldPiece" + i + "_tip"];
				ix = (int)pieceTable["FieldPiece" + i + "_ix"];
				iy = (int)pieceTable["FieldPiece" + i + "_iy"];
				// Pieces, bonuses and artifacts all land in fieldDim2, and C_Field's range checks
				// decide what each code builds.
				fieldDim2 [ix, iy] = tip;
			}
			
			Hashtable iceTable = (Hashtable)lH["FieldIce"];
			amount = iceTable.Count / 3;
			for (int i = 1; i <= amount; i++) {
				tip = (int)iceTable["FieldIce" + i + "_tip"];
				ix = (int)iceTable["FieldIce" + i + "_ix"];
				iy = (int)iceTable["FieldIce" + i + "_iy"];
				fieldDim3 [ix, iy] = tip;
			}
			
			// Replaces the name built in Start with the one stored in the file.
			levelName = (string)lH["Level Name"];
			
			for (int i = 1; i <= 19; i++) {
				permitPiece [i] = (bool)lH["permitPiece_" + i];
			}
			
			youNeedBonus2 = 0;
			for (int i = 1; i <= 12; i++) {
				permitBonus [i] = (bool)lH["permitBonus_" + i];
				if (permitBonus [i]) {
					youNeedBonus2 = 1;
				}
			}
			
			// Values are unboxed as float and the Pers/MD values as int, matching the field types
			// S_Level writes.
			timeLevel = (float)lH["timeLevel"];
			timeLevelSave = (float)lH["timeLevelSave"];
			coinsTime = (float)lH["coinsTime"];
			taskLevel1 = (float)lH["taskLevel1"];
			taskLevel2 = (float)lH["taskLevel2"];
			taskLevel3_1_Tip = (float)lH["taskLevel3_1_Tip"];
			taskLevel3_1 = (float)lH["taskLevel3_1"];
			taskLevel3_2_Tip = (float)lH["taskLevel3_2_Tip"];
			taskLevel3_2 = (float)lH["taskLevel3_2"];
			taskLevel3_3_Tip = (float)lH["taskLevel3_3_Tip"];
			taskLevel3_3 = (float)lH["taskLevel3_3"];
			createdBlock = (float)lH["createdBlock"];
			
			consPers1 = (int)lH["Pers1"];
			consPers2 = (int)lH["Pers2"];
			consPers3 = (int)lH["Pers3"];
			consMagic1 = (int)lH["MD1"];
			consMagic2 = (int)lH["MD2"];
			consMagic3 = (int)lH["MD3"];
			
			taskLevelWasPieces = taskLevel3_1 + taskLevel3_2;
			
			// A zero block target switches the block task off even if the file says otherwise.
			if (createdBlock == 0) {
				taskLevel1 = 0;
			}
			
			O_M_Console.timeLevel = timeLevel;
		}
		
		// When the file is missing, the grids stay as ZeroVar left them, and C_Field then builds
		// only tip-0 floor tiles over the whole field.
		O_M_Console.U_M_Console ();
	}

	private class BorderElements
	{
		/// <summary>
		/// Built lazily on the first GetNewNum call; it maps each old code to its position in
		/// oldNums.
		/// </summary>
		private static Dictionary<int, int> _dict;

		/// <summary>
		/// Position i of oldNums pairs with position i of newNums, so old 0 maps to 1 and old -31
		/// maps to 32; both arrays need the same length.
		/// </summary>
		private static readonly int[] oldNums = new int[] {0, -1, -2, -3, -4, -5, -6, -7, -8, -9, -10, -11, -12, -13, -14, -15, -16, -17, -18, -19, -20, -21, -22, -23, -24, -25, -26, -27, -28, -29, -30, -31};
		private static readonly int[] newNums = new int[] {1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32};

		private static void CreateDict ()
		{
			if (_dict == null) {
				_dict = new Dictionary<int, int> ();
				for (int i = 0; i < oldNums.Length; i++) {
					// Dictionary.Add throws on a duplicate key, so every entry in oldNums must be
					// unique.
					_dict.Add (oldNums [i], i);
				}
			}
		}

		public static int GetNewNum (int oldNum)
		{
			CreateDict ();

			// An unknown code logs a warning and returns 0, which callers treat as nothing on the
			// cell.
			if (!_dict.ContainsKey (oldNum)) {
				Debug.LogWarning ("In dict not found num " + oldNum);
				return 0;
			}

			var index = _dict [oldNum];
			return newNums [index];
		}
	}

	private class PieceElements
	{
		private static Dictionary<int, int> _dict;
		
		/// <summary>
		/// Old codes 1..9 keep their number, old 30 becomes 10, old 31..39 become 11..19, and old
		/// 10..18 become bonus codes 100..108 in a scattered order, for example old 17 to 100.
		/// </summary>
		private static readonly int[] oldNums = new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 30, 10, 11, 12, 13, 14, 15, 16, 17, 18, 31, 32, 33, 34, 35, 36, 37, 38, 39 };
		private static readonly int[] newNums = new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 104, 103, 105, 107, 102, 106, 108, 100, 101, 11, 12, 13, 14, 15, 16, 17, 18, 19 };

		private static void CreateDict ()
		{
			if (_dict == null) {
				_dict = new Dictionary<int, int> ();
				for (int i = 0; i < oldNums.Length; i++) {
					_dict.Add (oldNums [i], i);
				}
			}
		}
		
		public static int GetNewNum (int oldNum)
		{
			CreateDict ();
			
			// Unknown codes log a warning and return 0.
			if (!_dict.ContainsKey (oldNum)) {
				Debug.LogWarning ("In dict not found num " + oldNum);
				return 0;
			}
			
			var index = _dict [oldNum];
			return newNums [index];
		}
	}
	
	private class BlockElements
	{
		private static Dictionary<int, int> _dict;

		/// <summary>
		/// Both arrays have 76 entries paired by position, for example old 1 to 101 and old 15 to
		/// 501; the results are block codes for SetTipBlocks.
		/// </summary>
		private static readonly int[] oldNums = new int[] {
			1, 2, 3, 4, 5, 7, 9, 11, 13, 
			15, 16, 17, 20, 23, 26, 29, 32, 33, 36, 39, 
			40, 41, 42, 43, 45, 47, 49, 51, 53, 54, 55, 
			58, 61, 64, 67, 70, 71, 74, 77, 78, 
			79, 80, 81, 83, 85, 87, 89, 91, 92, 93, 96, 99, 
			102, 105, 108, 109, 112, 115, 116, 
			117, 118, 119, 121, 123, 125, 127, 129, 130, 131, 134, 137, 140, 143, 
			146, 147, 150
		};

		private static readonly int[] newNums = new int[] {
			101, 102, 103, 104, 
			201, 203, 205, 225, 227, 
			501, 502, 301, 304, 307, 
			310, 313, 503, 316, 319, 
			105, 106, 107, 108, 
			207, 209, 211, 229, 231, 
			504, 505, 322, 325, 328, 
			331, 334, 506, 337, 340, 
			109, 110, 111, 112, 
			213, 215, 217, 233, 235, 
			507, 508, 343, 346, 349, 
			352, 355, 509, 358, 361, 
			113, 114, 115, 116, 
			219, 221, 223, 237, 239, 
			510, 511, 364, 367, 370, 
			373, 376, 512, 379, 382
		};
		
		private static void CreateDict ()
		{
			if (_dict == null) {
				_dict = new Dictionary<int, int> ();
				for (int i = 0; i < oldNums.Length; i++) {
					_dict.Add (oldNums [i], i);
				}
			}
		}
		
		public static int GetNewNum (int oldNum)
		{
			CreateDict ();

			// Unknown block codes return 0 without a warning, and L_LevelOLDSM3 stores that 0 as
			// the cell's plane code.
			if (!_dict.ContainsKey (oldNum)) {
				return 0;

			}

			var index = _dict [oldNum];
			return newNums [index]; 
		}
	}
}
