/*
 * Drives the help panel, a six-page book the player leafs through with left and right arrows.
 * Pages live at indexes 1 to 6 of the page, alpha, matImage and matFont arrays, and index 0 is
 * left unused. Each frame ShowHidePages fades the current page in and the others out, AnimBonus
 * plays sprite loops on page 4, and FX bobs the arrows. Start loads the materials, fills in every
 * page's text and shows page 1 at full opacity straight away.
 */
using UnityEngine;

public class O_M_Help : MonoBehaviour 
{	public GameObject[] bonus = new GameObject[7];
	public static GameObject mainMenu;
	public static GameObject bClose;
	public static GameObject bLeft;
	public static GameObject bRight;

	public Material[] matImage = new Material[7];
	public Material[] matFont = new Material[7];

	public const string bCloseName = "bClose";
	public const string bLeftName = "bLeft";
	public const string bRightName = "bRight";

	public BoxCollider bCloseBC;
	public BoxCollider bLeftBC;
	public BoxCollider bRightBC;

	public string clickedName;

	public static bool closed;

	private string menuChildName = "M_Help/";

	public static int mHelpLevel = 0;
	public static GameObject[] page = new GameObject[7];
	public static float[] alpha = new float[7];
	public static float[] alphaD = new float[7];

	private float cadrTime;
	public int cadr;

	private Transform bRightTr,  bLeftTr;

	void Update() 
	{	
		ShowHidePages();
		
		UMenu.ButtonLight(bClose, 1);
		UMenu.ButtonLight(bLeft, 0);
		UMenu.ButtonLight(bRight, 0);

		closed = false;
		switch (O_Menu.menuLevel)
		{	case 95:
			{
				// At menu level 95, F1 closes the panel as well as Escape. At any other level only
				// Escape does.
				if ((Input.GetKeyDown(KeyCode.Escape)) || (Input.GetKeyDown(KeyCode.F1)))
					closed = true;
				break;
			}

			default:
			{	if (Input.GetKeyDown(KeyCode.Escape))
					closed = true;
				break;
			}
		}
		
		// A key close overrides any pointer click in the same frame.
		if (closed) clickedName = bCloseName;
		else if (O_Cursor.globalClickedObject) clickedName = O_Cursor.globalClickedObject.name;
		else clickedName = string.Empty;

		O_Clicked(clickedName);
		AnimBonus();
		FX();
	}

	void O_Clicked(string name) 
	{	switch (name)
		{	case bCloseName:
			{	
				switch(O_Menu.menuLevel)
				{	case 95:
					{	UMenu.MenuOb(O_Menu.M_Help, null,"Up", 100);

						break;
					}

					default:
					{	UMenu.MenuOb(O_Menu.M_Help, O_Menu.M_Menu,"Up", 1);
						break;
					}
				}

				O_Cursor.globalClickedObject = null;
				break;
			}

			case bRightName:
			{	Set_mHelpLevel(1);
				O_Cursor.globalClickedObject = null;
				break;
			}

			case bLeftName:
			{	Set_mHelpLevel(-1);
				O_Cursor.globalClickedObject = null;
				break;
			}
		}
	}

	/// <summary>
	/// Steps the page by i and wraps around: 6 + 1 = 7 becomes 1, and 1 - 1 = 0 becomes 6.
	/// </summary>
	void Set_mHelpLevel(int i)
	{	mHelpLevel = mHelpLevel + i;
		if(mHelpLevel < 1) mHelpLevel = 6;
		if(mHelpLevel > 6) mHelpLevel = 1;
	}

	void FX() 
	{	float addX = Mathf.Sin(Time.time * 8) / 22f;
		bRightTr.localPosition = new Vector3(-1.74f - addX, -3.1f, 0);
		bLeftTr.localPosition = new Vector3(1.74f + addX, -3.1f, 0);
	}

	void ShowHidePages()
	{	for (int i = 1; i <= 6; i++)
		{	alphaD[i] = 0;
			if (i == mHelpLevel) alphaD[i] = 1;
			
			// Eases each page's alpha toward its target through Utilites.CurveValue3 with a factor
			// of 5. The target is 1 for the current page and 0 for the others.
			alpha[i] = Utilites.CurveValue3(alpha[i], alphaD[i], 5);
			matImage[i].color = new Color(1, 1, 1, alpha[i]);
			matFont[i].color = new Color(1, 1, 1, alpha[i]);
			
			// A page is switched off only when its alpha reaches exactly 0, and back on as soon as
			// it is non-zero. A fading page therefore stays visible until its fade ends.
			if (alpha[i] == 0 && page[i].active) page[i].SetActiveRecursively(false);
			if (alpha[i] != 0 && page[i].active == false) page[i].SetActiveRecursively(true);
		}
	}

	private void AnimBonus()
	{	if (Time.time - cadrTime > 0.04f && mHelpLevel == 4)
		{	cadrTime = Time.time;
			cadr = cadr + 1;
			if (cadr > 31) cadr = 0;

			// cadr runs from 0 to 31, so each bonus gets its own block of 32 frames. For example,
			// bonus[4] shows frames 65 to 96, bonus[6] shows 97 to 128, and bonus[3] shows 225 to
			// 256.
			Utilites.SetTextureCadr(bonus[4], cadr + 1 + 64, true);
			Utilites.SetTextureCadr(bonus[6], cadr + 1 + 96, true);
			Utilites.SetTextureCadr(bonus[5], cadr + 1 + 128, true);
			Utilites.SetTextureCadr(bonus[1], cadr + 1 + 160, true);
			Utilites.SetTextureCadr(bonus[2], cadr + 1 + 192, true);
			Utilites.SetTextureCadr(bonus[3], cadr + 1 + 224, true);
		}
	}

	public static void U_M_Help()
	{

	}

	void AllTextPage1()
	{	for(int i = 0; i <= 6; i++)
			Utilites.SetText("text" + i, page[1], "textHelpPage1_" + i, matFont[1]);
	}

	void AllTextPage2()
	{	for(int i = 0; i <= 7; i++)
			Utilites.SetText("text" + i, page[2], "textHelpPage2_" + i, matFont[2]);
	}

	void AllTextPage3()
	{	for(int i = 0; i <= 6; i++)
			Utilites.SetText("text" + i, page[3], "textHelpPage3_" + i, matFont[3]);
	}

	void AllTextPage4()
	{	for(int i = 0; i <= 8; i++)
			Utilites.SetText("text" + i, page[4], "textHelpPage4_" + i, matFont[4]);
	}

	void AllTextPage5()
	{	for(int i = 0; i <= 4; i++)
			Utilites.SetText("text" + i, page[5], "textHelpPage5_" + i, matFont[5]);
	}

	void AllTextPage6()
	{	for(int i = 0; i <= 4; i++)
			Utilites.SetText("text" + i, page[6], "textHelpPage6_" + i, matFont[6]);
	}

	void AllText()
	{	Utilites.SetText(bCloseName, gameObject, "buttonClose");
	}

	void Start() 
	{	
		transform.localPosition = new Vector3(0,0,0);
		Utilites.SetAnimDiam(gameObject);

		mHelpLevel = 1;

		bClose = UMenu.SetButton(gameObject, string.Empty, bCloseName);
		bLeft = UMenu.SetButton(gameObject, menuChildName, bLeftName);
		bRight = UMenu.SetButton(gameObject, menuChildName, bRightName);

		bLeftTr = bLeft.transform;
		bRightTr = bRight.transform;

		// Cleared so that pages are looked up directly under this object rather than under
		// M_Help/.
		menuChildName = string.Empty;
		for (int i = 1; i <= 6; i++)
		{	page[i] = gameObject.transform.Find(menuChildName + "page" + i).gameObject;

			matImage[i] = Resources.Load("Texture/Help/page" + i + "images", 
										typeof(Material)) as Material;
			// Each page gets its own font material, so ShowHidePages can fade one page's text
			// without touching the others.
			matFont[i] = new Material (Shader.Find ("Transparent/Diffuse"));
			matFont[i].mainTexture = mat.fontTexture;			
		}

		for(int i = 1; i <= 6; i++)
			bonus[i] = page[4].transform.Find("M_Help_Page4/bonus0" + i).gameObject;

		AllText();
		AllTextPage1();
		AllTextPage2();
		AllTextPage3();
		AllTextPage4();
		AllTextPage5();
		AllTextPage6();

		for (int i = 1; i <= 6; i++)
		{	alphaD[i] = 0;
			if (i == mHelpLevel)
			{	alpha[i] = 1;
				alphaD[i] = 1;
			}
			matImage[i].color = new Color(1, 1, 1, alpha[i]);
			matFont[i].color = new Color(1, 1, 1, alpha[i]);
		}
	}
}
