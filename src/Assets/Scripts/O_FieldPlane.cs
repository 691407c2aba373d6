/*
 * Controls one cell of the field grid, identified by ix, iy and its type number tip. In play,
 * spawning types fill the cell below with random pieces or bonuses. Cursor clicks turn into piece
 * selection or magic-device effects, and damage removes blocks or steps them to their next type.
 * In the editor, cells are painted from O_Editor's mode and type while a mouse button is held.
 * Changing a cell's type is done by creating a new plane with O_Level.C_FieldPlane and deleting
 * this one.
 */
using UnityEngine;

public class O_FieldPlane : MonoBehaviour
{
	public int tip;
	public int ix;
	public int iy;

	float timeCr = 0;
	public int whichPieceTip;

	float cadrTime = 0;
	int cadr = 0;
	int cadrOffset = 0;

	void Update()
	{
		// Types 316, 337, 358 and 379 animate. Every 0.06 s the frame cycles 0..3, and the texture
		// frame is 33 plus the type's offset plus the frame; for example, 337 at frame 2 shows 83.
		switch (tip)
		{
			case 316:
			case 337:
			case 358:
			case 379:
				if (Time.time - cadrTime > 0.06)
				{
					cadrTime = Time.time;
					cadr = cadr + 1;
					if (cadr == 4)
						cadr = 0;
					Utilites.SetTextureCadr(gameObject, 33 + cadrOffset + cadr);
				}
				break;
		}

		switch(O_Gameplay.itsEditor)
		{
			case 0:
				O_Play();
				Butterfly_Hint();
				break;
			case 1:
				// In the editor, type-0 cells are made visible and each cell gets a BoxCollider,
				// which OnMouseOver needs to receive the pointer.
				if (tip == 0)
				{
					renderer.enabled = true;
				}
				if (GetComponent("BoxCollider") == null)
				{
					gameObject.AddComponent("BoxCollider");
				}
				break;
		}
		// Checked in both play and editor; OnCursorClick itself does nothing in the editor.
		O_Clicked();
	} // void Update

	//--------------------------------------------------O_FieldPlane----------------------------------------------------

	private void O_Play()
	{
		int tip2;
		bool attach = false;
		// Types 3, 4, 17, 24–26 and 29–30 spawn into the cell below (iy + 1). They act only when
		// that cell has field type 1 or 501–599 and nothing in fieldDim2. A drawn value below 100
		// becomes a piece, otherwise a bonus.
		switch (tip)
		{
			case 3:
				{ 
					tip2 = O_Level.fieldDim[ix, iy + 1];
					if (tip2 == 1) attach = true;
					if ((tip2 > 500) && (tip2 < 600)) attach = true;
                    if (attach && (O_Level.fieldDim2[ix, iy + 1] == 0))
					{
                        whichPieceTip = SetRandomPieceTip();
						if (whichPieceTip < 100)
						{
							Create.Piece(ix, iy + 1, whichPieceTip);
						}
						else
						{
							O_Level.C_Bonus(ix, iy + 1, whichPieceTip);
						}
					}
					break;
				}
			case 4:
				{
					tip2 = O_Level.fieldDim[ix, iy + 1];
					if (tip2 == 1) attach = true;
					if ((tip2 > 500) && (tip2 < 600)) attach = true;
					if (attach && (O_Level.fieldDim2[ix, iy + 1] == 0))
					{
						whichPieceTip = SetRandomPieceTip();
						if (whichPieceTip < 100)
						{
							Create.Piece(ix, iy + 1,whichPieceTip);
						}
						else
						{
							O_Level.C_Bonus(ix, iy + 1, whichPieceTip);
						}
					}
					break;
				}
			case 17:
				{
					tip2 = O_Level.fieldDim[ix, iy + 1];
					if (tip2 == 1) attach = true;
					if ((tip2 > 500) && (tip2 < 600)) attach = true;
					if (attach && (O_Level.fieldDim2[ix, iy + 1] == 0))
					{
						whichPieceTip = SetRandomPieceTip();
						if (whichPieceTip < 100)
						{
							Create.Piece(ix, iy + 1,whichPieceTip);
						}
						else
						{
							O_Level.C_Bonus(ix, iy + 1, whichPieceTip);
						}
					}
					break;
				}
			case 24:
			case 25:
			case 26:
				{
					tip2 = O_Level.fieldDim[ix, iy + 1];
					if (tip2 == 1) attach = true;
					if ((tip2 > 500) && (tip2 < 600)) attach = true;
                    if (attach && (O_Level.fieldDim2[ix, iy + 1] == 0))
					{
                        whichPieceTip = SetRandomPieceTip();
						if (whichPieceTip < 100)
						{
							Create.Piece(ix, iy + 1, whichPieceTip);
						}
						else
						{
							O_Level.C_Bonus(ix, iy + 1, whichPieceTip);
						}
					}
					break;
				}
			case 29:
			case 30:
				{
					tip2 = O_Level.fieldDim[ix, iy + 1];
					if (tip2 == 1) attach = true;
					if ((tip2 > 500) && (tip2 < 600)) attach = true;
                    if (attach && (O_Level.fieldDim2[ix, iy + 1] == 0))
					{
                        whichPieceTip = SetRandomPieceTip();
						if (whichPieceTip < 100)
						{
							Create.Piece(ix, iy + 1, whichPieceTip);
						}
						else
						{
							O_Level.C_Bonus(ix, iy + 1, whichPieceTip);
						}
					}
					break;
				}
		}

	} // private void O_Play

	#region Butterfly_Hint

	/// <summary>
	/// Adds youNeedBonus2 to youNeedBonus on every call. Below 30, it redraws 1..19 until
	/// permitPiece allows the value. Otherwise it resets the counter, draws 1..12 against
	/// permitBonus and adds 100, so bonus 6 returns 106. The chosen table must permit at least one
	/// entry, or the loop keeps drawing.
	/// </summary>
	public static int SetRandomPieceTip()
	{
		int nTip;
		O_Level.youNeedBonus = O_Level.youNeedBonus + O_Level.youNeedBonus2;
		if (O_Level.youNeedBonus < 30)
		{
			do
				nTip = UnityEngine.Random.Range(1, 20);
			while (O_Level.permitPiece[nTip] == false);
		}
		else
		{
			O_Level.youNeedBonus = 0;
			do
				nTip = UnityEngine.Random.Range(1, 13);
			while (O_Level.permitBonus[nTip] == false);
			nTip = nTip + 100;
		}
		return nTip;
	}

	private void Butterfly_Hint()
	{
		// When one block is left, the first cell of type 101–699 to update creates the hint.
		// Setting createButterflyHint stops other cells while it stays true.
		if (O_Level.amountBlock == 1)
			if (O_Level.createButterflyHint == false)
				if ((tip > 100) && (tip < 700))
				{
					O_Level.createButterflyHint = true;
					Create.Butterfly_Hint(gameObject);
				}
	}

	#endregion

	#region ApplyDamage

	private void ApplyDamage(int ntip)
	{
		// Only cells with field type above 100 react. ntip of 1000 or more destroys the block at
		// once. Smaller hits are ignored within 0.3 s of timeCr. After that, types 101–198 and
		// 501–598 are destroyed. Types 201–298 and 301–398 are destroyed when SetTipBlocks gives 1
		// in y, otherwise they step to the next type.
		if (O_Level.fieldDim[ix, iy] > 100)
		{
			if (ntip < 1000)
			{
				if (Time.time - timeCr > 0.3)
				{
					//задержка от создаваемых из-за взрыва бомбы бомб
					
					if ((tip > 100) && (tip < 199))
					{
						D_Block();
					}
					if ((tip > 500) && (tip < 599))
					{
						D_Block();
					}
					if ((tip > 300) && (tip < 399))
					{
						int amSt = (int) O_Level.SetTipBlocks(tip).y;
						if (amSt == 1) { D_Block(); }
						else
						{
							// For example, a type 302 block whose y value is not 1 becomes 303
							// through M_Block, which replaces this plane.
							tip = tip + 1;
							M_Block(tip);
						}
					}
					if ((tip > 200) && (tip < 299))
					{
						int amSt = (int) O_Level.SetTipBlocks(tip).y;
						if (amSt == 1) { D_Block(); }
						else
						{
							tip = tip + 1;
							M_Block(tip);
						}
					}
				}
			}
			else
			{
				D_Block();
			}
		} // if (O_Level.fieldDim[ix, iy] > 100)
	} // private void ApplyDamage(int ntip)

	private void M_Block(int tip)
	{

		O_Audio.soundSource.PlayOneShot(O_Audio.Piets03D);
		for (int i = 1; i <= 3; i++)
		{
			Create.ParticlePieceSplinter(gameObject, 4, 0);
		}
		timeCr = Time.time;
		// Decrements amountBlock when the new type lies in 101–598; unlike D_Block, it does not
		// add to blocksDestroyed.
		if ((tip > 100) && (tip < 599))	O_Level.amountBlock--;
		O_Level.C_FieldPlane(ix, iy, tip);
		Delete.FieldPlane(gameObject);
	} // private void M_Block

	private void D_Block()
	{
		timeCr = Time.time;
		// Only types 101–598 count toward blocksDestroyed and amountBlock; the cell is then
		// rebuilt as a type-1 plane.
		if ((tip > 100) && (tip < 599))
		{
			O_M_LevelResult.blocksDestroyed = O_M_LevelResult.blocksDestroyed + 1;
			O_Level.amountBlock--;
		}
		//В текущий элемент записывается тип поля для удаления
		O_Level.fieldDim[ix, iy] = 1;
		C_BlockBlast(gameObject);
		O_Level.C_FieldPlane(ix, iy, 1);
		Delete.FieldPlane(gameObject);
	} // private void D_Block

	private void C_BlockBlast(GameObject creator)
	{
		O_Audio.SoundDestroyBlock3();
		Create.ParticlePieceSplinter(creator, 2, tip);
	} // private void C_BlockBlast

	#endregion

	#region Pieces & Bonuses
	
	private void O_Clicked()
	{
		// Cleared before handling, so each click is handled once.
		if (O_Cursor.globalClickedObject == gameObject)
		{
			O_Cursor.globalClickedObject = null;
			OnCursorClick();
		}
	}
	
	private void OnCursorClick()
	{
		
		if ((O_Gameplay.gameplayIsActive) && (O_Gameplay.itsEditor != 1))
		{
			// Clicks act only while the level state is 100–150. Devices 0, 4, 5, 8 and 11 need a
			// piece (fieldDim2 1–99) in the cell. The second switch runs for any cell.
			if (O_Level.levelBeh >= 100 && O_Level.levelBeh <= 150)
			{
				if ((O_Level.fieldDim2[ix, iy] > 0) && (O_Level.fieldDim2[ix, iy] < 100))
				{
					switch (O_Gameplay.cursorMagicDeviceTip)
					{
						case 0:
						{
							// Device 0 selects the piece only when the cell has no fieldDim3 entry
							// and no short message is showing.
							if (O_Level.fieldDim2[ix, iy] != 0)
								if (O_Level.fieldDim3[ix, iy] == 0)
									if (O_Gameplay.shortMessages == false)
										Click_Piece(ix, iy);
							break;
						}
						case 4:
						{
							if (O_Level.fieldDim2[ix, iy] != 0)
							{
								O_Bonus.Effect_Torch(gameObject, ix, iy);
								// Devices 4 and 12 zero their own amountMD entry here before the
								// console's device list is refreshed.
								O_Gameplay.amountMD[4] = 0;
								O_M_Console.D_CursorMagicDevices();
							}
							break;
						}
						case 5:
						{
							if (O_Level.fieldDim2[ix, iy] != 0)
								if (O_Level.fieldDim[ix, iy] != 0)
								{
									O_Bonus.Effect_MagicStick(gameObject, ix, iy);
									O_M_Console.D_CursorMagicDevices();
								}
							break;
						}
						case 8:
						{
							O_Bonus.Effect_Rainbow(gameObject, O_Level.fieldDim2[ix, iy], "Flower");
							break;
						}
						case 11:
						{
							O_Bonus.Effect_Switch(gameObject, O_Level.fieldDim2[ix, iy]);
							break;
						}
					} // switch (O_Gameplay.cursorMagicDeviceTip)
				} // if ((O_Level.fieldDim2[ix, iy] > 0) && (O_Level.fieldDim2[ix, iy] < 100))
				switch (O_Gameplay.cursorMagicDeviceTip)
				{
					case 1:
					{
						O_Bonus.Effect_Blizzard(ix, iy);
						break;
					}
					case 2:
					{
						O_Bonus.Effect_Dagger(ix, iy);
						break;
					}
					case 3:
					{
						O_Bonus.Effect_Alchemy(gameObject);
						break;
					}
					case 6:
					{
						O_Bonus.Effect_Clover(gameObject, ix, iy, "Clover");
						break;
					}
					case 7:
					{
						O_Bonus.Effect_VooDoo(gameObject);
						break;
					}
					case 9:
					{
						O_Bonus.Effect_Honey(ix, iy);
						break;
					}
					case 10:
					{
						O_Bonus.Effect_Bomb(gameObject, "Leaf");
						break;
					}
					case 12:
					{
						O_Bonus.Effect_Wind(ix, iy);
						O_Gameplay.amountMD[12] = 0;
						O_M_Console.D_CursorMagicDevices();
						break;
					}
				} // switch (O_Gameplay.cursorMagicDeviceTip)
			} // if (O_Level.levelBeh >= 100 && O_Level.levelBeh <= 150)
		} // if (gameplayIsActive)
	} // private void OnCursorClick
	
	private void OnMouseOver()
	{
		// Painting repeats every frame a button is held over the cell: the right button clears and
		// the left writes currentGTip. Modes 1 and 4 change only fieldDim2 and the object on it.
		// Modes 0 and 3 rewrite fieldDim and replace this plane; mode 3 also clears the piece and
		// resets to type 1, while mode 0 resets to 0.
		if ((O_Gameplay.gameplayIsActive) && (O_Gameplay.itsEditor == 1)) 
		{
			switch (O_Editor.editorMode)
			{
				case 1:
					{
						if (Input.GetMouseButton(1))
						{
							O_Level.fieldDim2[ix, iy] = 0;
							D_CurrentPiece(ix, iy);
						}
						if (Input.GetMouseButton(0))
						{
							D_CurrentPiece(ix, iy);
							O_Level.fieldDim2[ix, iy] = O_Editor.currentGTip;
							O_Level.C_Bonus(ix, iy, O_Editor.currentGTip);
						}
						break;
					}
				case 3:
					{
						if (Input.GetMouseButton(1))
						{
							O_Level.fieldDim2[ix, iy] = 0;
							D_CurrentPiece(ix, iy);
							tip = 1;
							O_Level.fieldDim[ix, iy] = tip;
							O_Level.C_FieldPlane(ix, iy, tip);
							Delete.FieldPlane(gameObject);
						}
						if (Input.GetMouseButton(0))
						{
							O_Level.fieldDim2[ix, iy] = 0;
							D_CurrentPiece(ix, iy);
							tip = O_Editor.currentGTip;
							O_Level.fieldDim[ix, iy] = tip;
							O_Level.C_FieldPlane(ix, iy, tip);
							Delete.FieldPlane(gameObject);
						}
						break;
					}
				case 4:
					{
						if (Input.GetMouseButton(1))
						{
							O_Level.fieldDim2[ix, iy] = 0;
							D_CurrentPiece(ix, iy);
						}
						if (Input.GetMouseButton(0))
						{
							D_CurrentPiece(ix, iy);
							O_Level.fieldDim2[ix, iy] = O_Editor.currentGTip;
							Create.Piece(ix, iy, O_Editor.currentGTip);
						}
						break;
					}
				case 0:
					{
						if (Input.GetMouseButton(1))
						{
							tip = 0;
							O_Level.fieldDim[ix, iy] = tip;
							O_Level.C_FieldPlane(ix, iy,tip);
							Delete.FieldPlane(gameObject);
						}
						if (Input.GetMouseButton(0))
						{
							tip = O_Editor.currentGTip;
							O_Level.fieldDim[ix, iy] = tip;
							O_Level.C_FieldPlane(ix, iy, tip);
							Delete.FieldPlane(gameObject);
						}
						break;
					}
			} // switch (O_Editor.editorMode)
		}
	} // void OnMouseOver


	private void Click_Piece(int ix, int iy)
	{
		// Only sets the cell's fieldDim4 flag to 1; the piece object is not touched here.
		O_Level.fieldDim4[ix, iy] = 1;
	}


	private void D_CurrentPiece(int ix, int iy)
	{
		string oName;
		GameObject curO_piece;
		// Checks every child of levelTransform and destroys each object named "piece" or "bonus"
		// whose component holds the same ix and iy.
		foreach (Transform goTr in O_Level.levelTransform)
		{
			curO_piece = goTr.gameObject;
			oName = curO_piece.name;
			if (oName == "piece")
			{
				O_Piece o = curO_piece.GetComponent("O_Piece") as O_Piece;
				if ((ix == o.ix) && (iy == o.iy)) Destroy(curO_piece);
			}
			if (oName == "bonus")
			{
				O_Bonus o = curO_piece.GetComponent("O_Bonus") as O_Bonus;
				if ((ix == o.ix) && (iy == o.iy)) Destroy(curO_piece);
			}
		} // foreach
	} // private void D_CurrentPiece

	#endregion

	#region Start & Awake

	void Awake()
	{
		// A fresh plane, such as the replacement M_Block creates, ignores hits below 1000 for 0.3
		// s.
		timeCr = Time.time;
	} // void Awake

	void Start()
	{
		// A type-0 plane passes itself to Delete.FieldPlane on Start. The animated types then get
		// texture offsets 48 frames apart.
		if (tip == 0) Delete.FieldPlane(gameObject);

		switch (tip)
		{
			case 316:
				cadrOffset = 0;
				break;
			case 337:
				cadrOffset = 48;
				break;
			case 358:
				cadrOffset = 96;
				break;
			case 379:
				cadrOffset = 144;
				break;
		}
	} // void Start
	#endregion

} // public class O_FieldPlane : MonoBehaviour 
