using UnityEngine;

public class O_Piece : MonoBehaviour
{
	public int tip;
	public int ix;
	public int iy;

	public float timeCr;

	// behaviour: 0 - waiting and falling, 100 - blasted
	public int levelBehaviour;

	private int permitMoving; // the piece lies in its cell and may fall on
	private int endOfMoving; // it has come to rest
	private int endOfMoving2; // it has just fallen straight down: it may slide aside once
	private bool analiz; // the piece is in the group being counted

	private float x, y, scale;
	private Transform goTransform = null;

	void Start()
	{
		goTransform = gameObject.transform;
		x = -(ix - 1);
		y = -(iy - 1);
	}

	void Update()
	{
		if (levelBehaviour != 0) return;

		scale = Utilites.CurveValue3(scale, 1, 3);
		float scaleReal = scale * O_Level.globalAlpha;
		goTransform.localScale = new Vector3(scaleReal, scaleReal, scaleReal);

		FoundCell(); MoveDown();

		// its cell was clicked (O_FieldPlane.Click_Piece)
		if (O_Level.fieldDim4[ix, iy] == 1)
		{
			O_Level.fieldDim4[ix, iy] = 0;
			if (permitMoving == 1) Group(true);
		}
	}

	// falling, as the bonus falls (O_Bonus.FoundCell): down, or once aside after a fall
	//==============================================================
	void FoundCell()
	{
		if (O_Level.fieldDim3[ix, iy] != 0) return; // a piece under ice stays

		if (permitMoving == 1 && Time.time - O_Level.pieceBlastActivated > 0.2 && Time.time - O_Level.bonusActivatedTime > 0.5)
		{
			if (WhatCell(ix, iy + 1))
				MoveTo(ix, iy + 1);
			else if (endOfMoving2 == 1)
			{
				endOfMoving2 = 0;
				if (WhatCell(ix + 1, iy + 1)) MoveTo(ix + 1, iy + 1);
				else if (WhatCell(ix - 1, iy + 1)) MoveTo(ix - 1, iy + 1);
			}
		}
	}

	void MoveTo(int nx, int ny)
	{
		O_Level.fieldDim2[ix, iy] = 0;
		O_Level.fieldDim5[ix, iy] = 0;
		ix = nx; iy = ny;
		O_Level.fieldDim2[ix, iy] = tip;
		endOfMoving2 = 1;
	}

	public static bool WhatCell(int ix, int iy)
	{
		return O_Bonus.WhatCell(ix, iy);
	}

	void MoveDown()
	{
		float xD = -(ix - 1);
		float yD = -(iy - 1);
		x = Utilites.CurveValue3(x, xD, 4);
		y = Utilites.CurveValue3(y, yD, iy / 2 + 4);
		goTransform.localPosition = new Vector3(x, y, 0);

		if (y == yD && x == xD && Time.time - timeCr > 0.3)
		{
			permitMoving = 1;
			// at rest: its group size goes to fieldDim5, where O_Level.CalcNoMoved looks for moves
			if (endOfMoving == 0) { endOfMoving = 1; O_Audio.SoundEndOfMoving(); Group(false); O_Level.calcNoMovedStart = true; }
		}
		else
		{
			permitMoving = 0; endOfMoving = 0;
			O_Level.calcNoMovedMovePieceTime = Time.time;
		}
	}

	// the group of same pieces touching this one: its size into fieldDim5; clicked, two or more blast
	// ==========================================================================================
	void Group(bool blast)
	{
		O_Level.startBlastAnalizTime = Time.time;
		O_Level.startBlastAnaliz = 0;
		Analiz(tip);
		int amount = O_Level.startBlastAnaliz;

		foreach (Transform t in O_Level.levelTransform)
		{
			if (t.gameObject.name != "piece") continue;
			O_Piece p = t.gameObject.GetComponent("O_Piece") as O_Piece;
			if (!p.analiz) continue;
			p.analiz = false;
			O_Level.fieldDim5[p.ix, p.iy] = amount;
			if (blast && amount > 1) p.Blast();
		}
	}

	// asked by a neighbour (O_Level.PieceBlastAnaliz): the same piece, at rest, not under ice, joins
	void Analiz(int ntip)
	{
		if (ntip != tip || analiz || levelBehaviour != 0 || permitMoving != 1 || O_Level.fieldDim3[ix, iy] != 0) return;
		analiz = true;
		O_Level.startBlastAnaliz++;
		O_Level.PieceBlastAnaliz(gameObject, tip);
	}

	void ApplyDamage(int ntip)
	{
		if (levelBehaviour != 0) return;

		switch (ntip)
		{
		case 1001: Blast(); break; // bomb, lightning, alchemy, magic stick, blizzard
		case 5000: SetTip(O_Bonus.SetRandomPieceTipWO(0)); break; // clover: another piece
		case 6000: Create.BurningingPiece(ix, iy); Blast(); break; // torch
		default:
			if (ntip > 2000 && ntip < 2020) SetTip(ntip - 2000); // rainbow, flower, switch: that piece
			break;
		}
	}

	void SetTip(int ntip)
	{
		tip = ntip;
		O_Level.fieldDim2[ix, iy] = tip;
		MeshFilter filter = GetComponent(typeof(MeshFilter)) as MeshFilter;
		Utilites.SetTextureCadrM(gameObject, O_Level.SetTipPieces(tip), filter.mesh);
	}

	// blast: score, the piece task, splinters, damage to the blocks and ice beside, the cell freed
	// ==================================================================================
	void Blast()
	{
		levelBehaviour = 100;
		O_Level.fieldDim2[ix, iy] = 0;
		O_Level.fieldDim5[ix, iy] = 0;

		O_Level.pieceBlastActivated = Time.time;
		O_Level.pieceBlastTime = Time.time;
		O_Level.pieceBlastAmount++;
		O_Level.topCollapseLocal++;
		O_Level.pivotBonusTransform.localPosition = gameObject.transform.localPosition;

		O_M_LevelResult.piecesDestroyed++;
		if (O_M_LevelResult.topCollapse < O_Level.topCollapseLocal) O_M_LevelResult.topCollapse = O_Level.topCollapseLocal;

		O_Gameplay.playerScoreTemp += 10;
		Create.FlyScore(gameObject, 1);

		O_Audio.SoundDestroyPiece();
		Create.ParticlePieceSplinter(gameObject, 1, tip);
		Task();

		O_Level.PieceBlast(gameObject, tip);
		Destroy(gameObject);
	}

	void Task()
	{
		if (tip == O_Level.taskLevel3_1_Tip && O_Level.taskLevel3_1 > 0)
		{
			O_Level.taskLevel3_1--;
			Create.PieceFly(gameObject, O_M_Console.taskIcon3_1, tip, 1);
		}
		else if (tip == O_Level.taskLevel3_2_Tip && O_Level.taskLevel3_2 > 0)
		{
			O_Level.taskLevel3_2--;
			Create.PieceFly(gameObject, O_M_Console.taskIcon3_2, tip, 2);
		}
		else if (tip == O_Level.taskLevel3_3_Tip && O_Level.taskLevel3_3 > 0)
		{
			O_Level.taskLevel3_3--;
			Create.PieceFly(gameObject, O_M_Console.taskIcon3_3, tip, 3);
		}
	}
}
