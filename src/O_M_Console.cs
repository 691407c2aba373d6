/*
 * Runs the in-game HUD: the menu, help, magic-device, coin, hint and skip buttons, the time bar
 * with its face icon, the task icons, the score, the coins and the adventure coffer. Start looks
 * up every child object once and stores it in a static field, so other classes and the static
 * methods here can reach the HUD without an instance. U_M_Console must then run at the start of
 * each level: it shows or hides element groups for the current O_Gameplay.gameType and resets the
 * cached values. Each frame, Update turns the Escape key, lost window focus or the clicked object
 * into a button name for O_Clicked, runs the per-game-type animations, and then refreshes the
 * score and coins.
 */
using UnityEngine;

public class O_M_Console : MonoBehaviour 
{
	/// <summary>
	/// Path prefix for children under the "M_Console" child; Start passes it to transform.Find and
	/// UMenu.SetButton.
	/// </summary>
	const string menuChildName = "M_Console/";
	
	//Buttons names
	public const string bMenuName = "bMenu";
    public const string bMagic1Name = "bMagic1";
	public const string bMagic2Name = "bMagic2";
	public const string bMagic3Name = "bMagic3";
	public const string bCofferName = "bCoffer";
	public const string bCofferCloseName = "bCoffClose";
	public const string bCoinName = "bCoin";
	public const string bHelpName = "bHelp";
	/// <summary>
	/// Used both as the click name in O_Clicked and as the child name that Start looks up under
	/// menuChildName.
	/// </summary>
	public const string bHintName = "bHintBody";
	public const string bSkipName = "bSkipBody";
	public const string bTimeBarName = "bTimeBar";
	public const string bLevelNextName = "bLevelNext";
	public const string bLevelPrevName = "bLevelPrev";
	public const string bTimePlusName = "bTimePlus";
	public const string bTimeMinusName = "bTimeMinus";
	public const string bFinishLevelName = "bFinishLevel";
	public const string bFullAmmoName = "bFullAmmo";
	////Buttons
	public static Material timeBarMat;
	public static GameObject bCoffer;
	public static GameObject bCofferClose;
	
	//Borders
	public static GameObject borderHO;
	public static GameObject borderMatch3;
	public static GameObject borderPuzzle;
	public static GameObject borderSkip;
	
	//Buttons
	public static GameObject bSkip;
	public static GameObject bSkipBody;
	//Billboards
	public static GameObject pers1;
	public static GameObject pers2;
	public static GameObject pers3;
	public static GameObject magicBorder1;
	public static GameObject magicBorder2;
	public static GameObject magicBorder3;
	
	public static GameObject bMenu;
    public static GameObject bHelp;
	public static GameObject bMagic1;
    public static GameObject bMagic2;
    public static GameObject bMagic3;
	public static GameObject bCoin;
	public static GameObject textHOTask;
    public static GameObject timeBar;
	public static GameObject timeBarD;
	public static GameObject taskIcon1;
	public static GameObject taskIcon1_Text;
	public static GameObject scorePivot;
	public static GameObject bTimeBar;
	public static GameObject demon;
	//Borders
    public static GameObject borderTL1;
	public static GameObject borderTL2;
	public static GameObject borderTL3;
	public static GameObject borderTL4;
	
	//Digits
    public static GameObject timeBarDigits;
	
	//Cheats
	public static GameObject bFinishLevel;
	public static GameObject bTimeMinus;
	public static GameObject bTimePlus;
	public static GameObject bLevelNext;
	public static GameObject bLevelPrev;
	public static GameObject bFullAmmo;
	
	//Text
	public static GameObject textCoins;
	public static GameObject textTime;
	public static GameObject textScore;
	public static GameObject textLevelNumber;
	public static GameObject taskIcon3_1;
	public static GameObject taskIcon3_2;
	public static GameObject taskIcon3_3;
	public static GameObject taskIcon3_1_Text;
	public static GameObject taskIcon3_2_Text;
	public static GameObject taskIcon3_3_Text;
	//Text
	public static GameObject borderSDtask;
	
	//Billboards
	public static GameObject coffer;
	/// <summary>
	/// Start and HS_SD_Elements only use indices 1 to 6, so slot 0 is never assigned here.
	/// </summary>
	public static GameObject[] taskSD = new GameObject[7];
	public static GameObject[] cofferArtef = new GameObject[14];
	public static Transform cofferTr;
	public static float cofferY;
	public static float cofferYD;
	/// <summary>
	/// True while the coffer is open. Update skips O_Clicked while it is set, and O_Coffer then
	/// only checks for the close button.
	/// </summary>
	public static bool cofferEn;
	
	//HO
	public static GameObject bHintBody;
	public static GameObject bHint;
	/// <summary>
	/// Hint charge runs from 0 to 100 and grows by 0.8 on each tick of at least 0.1 s. From empty
	/// that takes 125 ticks, so at least 12.5 s.
	/// </summary>
	public static float hintTime;
	public static float hintCharge;
	
	//SP
	public static float skipTime;
	public static float skipCharge;

	//Vars
	string clickedName;//Имя нажатого объекта
	string stringScore;
	public bool findMenuObClone;
	/// <summary>
	/// Fade factor in the range 0 to 1, read as alpha and as a scale multiplier by the button
	/// animations and O_Coins.
	/// </summary>
	public static float globalAlpha;
	public static float globalAlphaD;
	public static float demonY;
	float timeBarDiamCadrTime;
	float timeBarTime2;
	float timeBarTime3;
	/// <summary>
	/// Smoothed sway angle in degrees for fully charged magic devices; mdRollD is the raw sine
	/// target it eases toward.
	/// </summary>
	float mdRoll;
	float mdRollD;
	/// <summary>
	/// Face state in survival mode: 2 above 60 % time left, 1 below 60 %, 0 below 30 %.
	/// timeBarStatusOLD is set to 999 by U_M_Console to force a silent redraw.
	/// </summary>
	public static int timeBarStatus;
	public static int timeBarStatusOLD = 0;
	bool timeBarDiamBlink;
	public float amountCadrColumn;
	public float amountCadrString;
	public float uuu = 0;
	public float vvv = 0;
	public float texWidth;//Width на одну ячейку
	public float texHeight;//Height на одну ячейку
	
	
	/// <summary>
	/// Set by Focus when the window loses focus; on the next active frame Update treats it like a
	/// menu-button press, which opens the pause menu.
	/// </summary>
	bool localFocus = false;//Переменная присвоения фокуса (и снятия с паузы) для определенной кнопки
	public float uuu2;
	public float vvv2;
	
	//Тайм-бар в игре:
	public static float	timeGameplay;
	public static float timeLevel;
	public static float timeDelta;//Разница между реальным и идеальным состояниями таймера
	public static float scaleTimeBar;
	
	/// <summary>
	/// Time.time of the most recent frame on which Focus saw the window without focus.
	/// </summary>
	public static float gamePause;
	//-------------------------------------Task
	public static bool taskLevel1_Part;
	
	
	public static bool taskLevel2_Part;
	
	
	public static bool taskLevel3_1_Part;
	public static bool taskLevel3_2_Part;
	public static bool taskLevel3_3_Part;
	
	public static TextMesh taskIcon3_1_TextTM;
	
	public static TextMesh taskIcon3_2_TextTM;
	
	public static TextMesh taskIcon3_3_TextTM;

//=================================
//Update
//=================================
void Update () 
   	{
 		
   			
		// Button highlights and click handling only run while gameplay is active.
		if (O_Gameplay.gameplayIsActive)//Если игра в процессе
		{
	 		UMenu.ButtonLight(bMenu, 1);
		    UMenu.ButtonLight(bHelp, 1);
			UMenu.ButtonLight(bCoin, 2);
			// Escape and lost focus both go through the menu-button path, so they pause the game
			// under the same conditions as a click.
			if (Input.GetKeyDown(KeyCode.Escape) || localFocus == true)//Если нажат esc
			{
				clickedName = bMenuName;
				localFocus = false;
			}
		    else if (O_Cursor.globalClickedObject)//Если клик
			{
				clickedName = O_Cursor.globalClickedObject.name;
			}
			else
			{
				clickedName = string.Empty;
			}
			// While the coffer is open, HUD clicks are not dispatched; O_Coffer handles only its
			// close button.
			if (cofferEn==false)
			{
				O_Clicked(clickedName);
			}
		}
		// Recomputed after the click dispatch above, so O_Clicked reads the value left from the
		// previous frame.
		findMenuObClone = false;
		if (O_Menu.findMenuObClonesVar == true || O_Menu.findMenuObClones2Var == true)//Если открыто одно из системных окон
		{
			findMenuObClone = true;
		}
		Focus();
		
	// HO variants other than GameType.HO fall through with no per-frame work here. The score and
	// coins below still run for every type.
	switch(O_Gameplay.gameType)
	{
					case GameType.MATCH3: 	O_MD(); O_TaskIcon(); O_TimeBar(); O_MD_Texture();
					
										break;
					case GameType.HO: 		U_TaskHO();
											O_Hint();	
										break;
					
					case GameType.SD: 		O_Coffer();
											O_Skip();
										break;
					case GameType.PUZZLE:	O_Skip();
											break;
	}

	
	
	

	
		O_Score();
	
		O_Coins();
		
			
	

 	}
//=================================
//Endo Of Update
//=================================


void Focus()//Присвоение фокуса на кнопку
{
	// menuLevel 100 is the in-game screen, so focus is only tracked there.
	if (O_Menu.menuLevel == 100)//Если открыто главное меню (игры)
	{

		// Stays true on every frame without focus, which keeps refreshing gamePause until focus
		// returns.
		if (O_Audio.focus == false)//Если окно Юнити увело фокус
		{
			localFocus = true;//Переменная присвоения фокуса (и снятия с паузы) для определенной кнопки
			gamePause = Time.time;
		}
		else 
		{
			localFocus = false;
		}
	}
}


void O_Score()
{
	if (O_Menu.menuLevel == 100)//Если открыто главное меню (игры)
	{
		// Eases the shown score toward the real one with CurveValue, factor 5, so gains count up
		// over several frames instead of jumping.
		O_Gameplay.playerScore = Utilites.CurveValue(O_Gameplay.playerScore, O_Gameplay.playerScoreTemp, 5);
	// The text is rebuilt only when the eased value changed. U_M_Console sets playerScoreOLD to
	// -999 so the first frame of a level always redraws.
	if (O_Gameplay.playerScore != O_Gameplay.playerScoreOLD)
		{
		O_Gameplay.playerScoreOLD = O_Gameplay.playerScore;
		Utilites.U_Text(textScore, stringScore + Mathf.Ceil(O_Gameplay.playerScore), mat.fontConsole);
		}
	}
	else
	{
		// Outside the game screen the shown score snaps to the real value, so it does not count up
		// after a return.
		O_Gameplay.playerScore = O_Gameplay.playerScoreTemp;
	}
}




void O_Coffer()
{
	// While closed, the coffer acts as a button: hovering enlarges it, but only once the fade has
	// fully finished (globalAlpha exactly 1).
	if (cofferEn == false)
	{
		
	if (bCoffer == O_Cursor.globalPicketObject)
	{
		if (globalAlpha == 1)
		{
		cofferTr.localScale = new Vector3 (1.54f, 1.54f, 1.54f);
		}
	}
	else
	{
	// Scale follows the fade, so at globalAlpha 0.5 the coffer is drawn at 0.75.
	cofferTr.localScale = new Vector3 (globalAlpha*1.5f, globalAlpha*1.5f, globalAlpha*1.5f);//Анимация сундука адвентуры как кнопки
	}
	}
	else
	{
	O_ClickedCofferClose();
	}
	
	
	// The coffer appears from adventure level 13 upward. It is toggled only on a change, so
	// SetActiveRecursively does not run every frame.
	if (Player.adventureCurrentLevel > 12)//adventureCurrentLevel должно быть больше 12
	 	{
			if (coffer.active == false)
			{
			coffer.SetActiveRecursively(true);
			bCoffer.active = true;
			}
	 	}
	 	else
	 	{
			if (coffer.active == true)
			{
				coffer.SetActiveRecursively(false);//Отключить сундук
				bCoffer.active = false;
			}
	 	}
}


//Анимация подсказки или палочки, на заряд 100
void O_Hint ()
{
	// Charge is added in fixed 0.8 steps per tick of at least 0.1 s rather than per frame, so the
	// fill rate does not rise with frame rate.
	if (Time.time - hintTime > 0.1f ) 
		{
			hintTime = Time.time;
			hintCharge += 0.8f;
			
			if (hintCharge > 100)
			{
				hintCharge = 100;
			}
		}
		// The y offset maps charge 0..100 to 0..0.5. The sharedMaterial is changed, so every
		// object using that material shows the same fill.
		bHintBody.renderer.sharedMaterial.SetTextureOffset("_Clouds", new Vector2(1, (hintCharge/200)));
		Utilites.EntityAlpha(bHintBody, globalAlpha);
}

//Анимация кнопки срезала, на заряд 100
void O_Skip ()
{
	if (Time.time - skipTime > 0.1f ) 
		{
			skipTime = Time.time;
			skipCharge += 0.8f;
			
			if (skipCharge > 100)
			{
				skipCharge = 100;
			}
		}
		// Same mapping as the hint: skipCharge/200 gives an offset from 0 to 0.5 on the shared
		// material.
		bSkipBody.renderer.sharedMaterial.SetTextureOffset("_Clouds", new Vector2(1, (skipCharge/200)));
		Utilites.EntityAlpha(bSkipBody, globalAlpha);
}

void O_MD ()
{
}

//Анимирование текстур заряда маг. устройств
void O_MD_Texture()
{
	Utilites.EntityAlpha(bMagic1, globalAlpha);
	Utilites.EntityAlpha(bMagic2, globalAlpha);
	Utilites.EntityAlpha(bMagic3, globalAlpha);
	//Защита от выплывания за пределы
	O_Gameplay.amountMD[O_Level.consMagic1] = (int)Utilites.FixValue(O_Gameplay.amountMD[O_Level.consMagic1], -1, 100);
	O_Gameplay.amountMD[O_Level.consMagic2] = (int)Utilites.FixValue(O_Gameplay.amountMD[O_Level.consMagic2], -1, 100);
	O_Gameplay.amountMD[O_Level.consMagic3] = (int)Utilites.FixValue(O_Gameplay.amountMD[O_Level.consMagic3], -1, 100);


	// Charge/200 sets the fill offset, so a charge of 50 gives an offset of 0.25.
	bMagic1.renderer.material.SetTextureOffset ("_Clouds", new Vector2(1,O_Gameplay.amountMD[O_Level.consMagic1]/200f));
	bMagic2.renderer.material.SetTextureOffset ("_Clouds", new Vector2(1,O_Gameplay.amountMD[O_Level.consMagic2]/200f));
	bMagic3.renderer.material.SetTextureOffset ("_Clouds", new Vector2(1,O_Gameplay.amountMD[O_Level.consMagic3]/200f));	
	
	//Выключение в случае использования МУ
	if (O_Level.consMagic1==O_Gameplay.cursorMagicDeviceTip)
	{
		bMagic1.renderer.enabled = false;
	}
	else
	{
			if (O_Level.consMagic1!=0)
			{bMagic1.renderer.enabled = true;}
	}
	
	if (O_Level.consMagic2==O_Gameplay.cursorMagicDeviceTip)
	{
		bMagic2.renderer.enabled = false;
	}
	else
	{
			if (O_Level.consMagic2!=0)
			{bMagic2.renderer.enabled = true;}
	}
	
	if (O_Level.consMagic3==O_Gameplay.cursorMagicDeviceTip)
	{
		bMagic3.renderer.enabled = false;
	}
	else
	{
			if (O_Level.consMagic3!=0)
			{bMagic3.renderer.enabled = true;}
	}
	
	
	//Качание, когда заряд в норме
	mdRollD = 4*Mathf.Sin(Time.time*2.2f);
	mdRoll = Utilites.CurveValue(mdRoll, mdRollD, 2);
		
	// Only fully charged devices sway; the others are held upright.
	if (O_Gameplay.amountMD[O_Level.consMagic1] == 100)
	{
	bMagic1.transform.localEulerAngles = new Vector3(0,0,mdRoll);
	}
	else
	{
	bMagic1.transform.localEulerAngles = new Vector3(0,0,0);
	}
	
	if (O_Gameplay.amountMD[O_Level.consMagic2] == 100)
	{
	bMagic2.transform.localEulerAngles = new Vector3(0,0,mdRoll);
	}
	else
	{
	bMagic2.transform.localEulerAngles = new Vector3(0,0,0);
	}
	
	if (O_Gameplay.amountMD[O_Level.consMagic3] == 100)
	{
	bMagic3.transform.localEulerAngles = new Vector3(0,0,mdRoll);
	}
	else
	{
	bMagic3.transform.localEulerAngles = new Vector3(0,0,0);
	}
}


void O_TimeBar()
{
	// Level time advances in fixed 0.04 s steps, at most one per frame. Below 25 frames per
	// second, the counted time therefore runs slower than real time.
	if (Time.time - timeBarDiamCadrTime > 0.04f)
	{
		timeBarDiamCadrTime = Time.time;
		
		if (O_Gameplay.gameplayIsActive == true && O_Gameplay.timeFreeze == false)
		{
			// Only the level timer is limited to levelBeh 100..150; the spent time shown on the
			// result screen grows whenever gameplay is active and time is not frozen.
			if (O_Level.levelBeh >= 100 && O_Level.levelBeh <= 150)//Если мы находимся на уровне с исполняемым поведением
			{
			timeGameplay += 0.04f;//Тикает время
			}
			O_M_LevelResult.timeSpent += 0.04f;//Выводимое затраченное на уровень время
		}
	}
	
	// Target is the fraction of time left, e.g. timeLevel 120 and timeGameplay 30 give 0.75.
	// CurveValue eases toward it, then the value is clamped to 0..1.
	scaleTimeBar = Utilites.CurveValue(scaleTimeBar, (timeLevel - timeGameplay)/timeLevel, 10.001f);
	scaleTimeBar = Utilites.FixValue(scaleTimeBar, 0, 1);
	// Shifts the bar texture left by half the used fraction: 0.75 left gives an x offset of
	// -0.125.
	timeBarMat.SetTextureOffset("_MainTex", new Vector2(-(1-scaleTimeBar)/2, 0));
	
	//Мигание рамочек таймбара
	
	if ((scaleTimeBar < 0.1f) && O_Gameplay.gameplayIsActive == true && O_Gameplay.timeFreeze == false && O_Menu.menuLevel == 100 && O_Gameplay.playerDifficulty == 2)//Если состояние тревожности нарастает
	{
		if (Time.time - timeBarTime3 > 0.2f)
		{
		timeBarTime3 = Time.time;
		timeBarDiamBlink = !timeBarDiamBlink;
		}
		//диод
		if (Time.time - timeBarTime2 > 0.6f)
		{
		timeBarTime2 = Time.time;
		O_Audio.soundSource.PlayOneShot(O_Audio.TimeAlrm);
		}
	}
	
	
	switch(O_Gameplay.gameMode)
	{
		case "Adventure":
							// In Adventure mode the face is fixed to frame 25. It is only set
							// again after U_M_Console resets timeBarStatusOLD.
							if (timeBarStatus != timeBarStatusOLD)
							{
							timeBarStatusOLD = timeBarStatus;
							Utilites.SetTextureCadr(demon,25, false);
							}
							break;
		default://Если выживание, то меняется лицо персонажа
							// Example: scaleTimeBar 0.45 is under 0.6 but not under 0.3, so the
							// status is 1 and the face shows frame 31.
							timeBarStatus = 2;
							if (scaleTimeBar < 0.6f)
							{
							timeBarStatus = 1;
							}
							if (scaleTimeBar < 0.3f)
							{timeBarStatus = 0;}
							
							
							
							if (timeBarStatus != timeBarStatusOLD)
							{
							// 999 marks the first frame after U_M_Console, so the face updates
							// without the sound and sparks.
							if (timeBarStatusOLD != 999)
							{
							O_Audio.soundSource.PlayOneShot(O_Audio.Dev05_P);	
							Create.Sparks(demon, 100);
							}
							
							timeBarStatusOLD = timeBarStatus;
							Utilites.SetTextureCadr(demon,(30 + timeBarStatus), false);
							}
							break;
	}
}


//Анимация иконок заданий:
public static void O_TaskIcon()
{
	string a;
	// A count of zero shows "^" and triggers a one-time spark through C_TaskIconParticle;
	// otherwise the remaining count is shown.
	if (O_Level.taskLevel3_1 == 0)//Если набран заказ
	{
	a = "^";
	taskLevel3_1_Part = C_TaskIconParticle(taskLevel3_1_Part, taskIcon3_1_Text);
	}
	else
	{
	a = string.Empty + O_Level.taskLevel3_1;
	}
	
	
	string b;
	if (O_Level.taskLevel3_2 == 0)//Если набран заказ
	{
	b = "^";
	taskLevel3_2_Part = C_TaskIconParticle(taskLevel3_2_Part, taskIcon3_2_Text);
	}
	else
	{
	b = string.Empty + O_Level.taskLevel3_2;
	}

	string c;
	if (O_Level.taskLevel3_3 == 0)//Если набран заказ
	{
	c = "^";
	taskLevel3_3_Part = C_TaskIconParticle(taskLevel3_3_Part, taskIcon3_3_Text);
	}
	else
	{
	c = string.Empty + O_Level.taskLevel3_3;
	}

	string g;
	
	// The block task shows "^" when amountBlock reaches zero; otherwise it shows
	// amountBlock/createdBlock scaled to a percent and rounded up.
	if (O_Level.amountBlock == 0)
	{
	g = "^";
	taskLevel1_Part = C_TaskIconParticle(taskLevel1_Part, taskIcon1_Text);
	}
	else
	{
	g = Mathf.Ceil(100*(O_Level.amountBlock/O_Level.createdBlock)) + "%";
	}
	
	Utilites.U_Text(taskIcon1_Text, g, mat.fontConsole);
	Utilites.U_Text(taskIcon3_1_Text, a, mat.fontConsole);
	Utilites.U_Text(taskIcon3_2_Text, b, mat.fontConsole);
	Utilites.U_Text(taskIcon3_3_Text, c, mat.fontConsole);
}

//Частицы при зажигании задания
 public static bool C_TaskIconParticle(bool permit, GameObject obj)
 {
	// Sparks and sound fire once, and only after 2 s since O_Level.timeCr. The flag is a value
	// parameter, so callers must store the returned value for the one-shot to hold.
	if (Time.time - O_Level.timeCr > 2f)
	{
		if (permit == false)
		{
		permit = true;
		Create.Sparks(obj, 10);
		O_Audio.soundSource.PlayOneShot(O_Audio.Dev05_EN);
		}
	}
	return permit;
 }


public static void U_TaskIcon()
{
	// Counts the visible task icons; the count picks how many border frames show and where
	// taskIcon1 sits.
	int a = 0;
	taskLevel1_Part = false;
	taskLevel3_1_Part = false;
	taskLevel3_2_Part = false;
	taskLevel3_3_Part = false;
	
	if (O_Level.taskLevel3_1_Tip > 0)
	{
		taskIcon3_1.renderer.enabled = true;
		taskIcon3_1_Text.renderer.enabled = true;
		a++;
	}
	else
	{
		taskIcon3_1.renderer.enabled = false;
		taskIcon3_1_Text.renderer.enabled = false;
		// A missing task is marked as already sparked, so O_TaskIcon never plays an effect for it.
		taskLevel3_1_Part = true;
	}
	
	if (O_Level.taskLevel3_2_Tip > 0)
	{
		taskIcon3_2.renderer.enabled = true; 
		taskIcon3_2_Text.renderer.enabled = true;
		a++;
	}
	else
	{
		taskIcon3_2.renderer.enabled = false; 
		taskIcon3_2_Text.renderer.enabled = false;
		taskLevel3_2_Part = true;
	}

	if (O_Level.taskLevel3_3_Tip > 0)
	{
		taskIcon3_3.renderer.enabled = true; 
		taskIcon3_3_Text.renderer.enabled = true;
		a++;
	}
	else
	{
		taskIcon3_3.renderer.enabled = false; 
		taskIcon3_3_Text.renderer.enabled = false;
		taskLevel3_3_Part = true;
	}
	
	// Icon texture frames come from O_Level.SetTipPieces for each task type.
	Utilites.SetTextureCadr(taskIcon3_1, O_Level.SetTipPieces((int)O_Level.taskLevel3_1_Tip));
	Utilites.SetTextureCadr(taskIcon3_2, O_Level.SetTipPieces((int)O_Level.taskLevel3_2_Tip));
	Utilites.SetTextureCadr(taskIcon3_3, O_Level.SetTipPieces((int)O_Level.taskLevel3_3_Tip));
	
	Utilites.U_Text(taskIcon3_1_Text, string.Empty + O_Level.taskLevel3_1, mat.fontConsole);
	Utilites.U_Text(taskIcon3_2_Text, string.Empty + O_Level.taskLevel3_2, mat.fontConsole);
	Utilites.U_Text(taskIcon3_3_Text, string.Empty + O_Level.taskLevel3_3, mat.fontConsole);
	
	if (O_Level.taskLevel1 == 1)//Если есть задание собрать количество блоков (Режим М3)
	{
		taskIcon1.renderer.enabled = true;
		taskIcon1_Text.renderer.enabled = true;
		a++;
	}
	else
	{
		taskIcon1.renderer.enabled = false;
		taskIcon1_Text.renderer.enabled = false;
		taskLevel1_Part = true;
	}
	
	float number = 0;
	
	// With no visible task, no case matches: the borders keep their previous state and taskIcon1
	// goes to x 0.
	switch(a)
	{
		case 1: 
				borderTL1.renderer.enabled = true;
				borderTL2.renderer.enabled = false;
				borderTL3.renderer.enabled = false;
				borderTL4.renderer.enabled = false;
				number = -3.224f;
				break;
		case 2: borderTL1.renderer.enabled = true;
				borderTL2.renderer.enabled = true;
				borderTL3.renderer.enabled = false;
				borderTL4.renderer.enabled = false;
				number = -2.495f;
				break;
		case 3: borderTL1.renderer.enabled = true;
				borderTL2.renderer.enabled = true;
				borderTL3.renderer.enabled = true;
				borderTL4.renderer.enabled = false;
				number = -1.785f;
				break;
		case 4: borderTL1.renderer.enabled = true;
				borderTL2.renderer.enabled = true;
				borderTL3.renderer.enabled = true;
				borderTL4.renderer.enabled = true;
				number = -1.073193f;
				break;
	}
	
	// Places the block-task icon after the last visible border, with its text 0.07 to the left and
	// below it.
	taskIcon1.transform.localPosition = new Vector3(number, -3.1355f, 0);
	taskIcon1_Text.transform.localPosition = new Vector3(number - 0.07f, -3.667f, 0);
	
}


void O_ClickedCofferClose()
{
 	// Clearing globalClickedObject keeps the same click from also being read by Update on a later
 	// frame.
 	if (bCofferClose == O_Cursor.globalClickedObject)
 	{
		cofferEn = false;
		coffer.animation.Play("close");
		O_Audio.soundSource.PlayOneShot(O_Audio.cofferClose);
		O_Cursor.globalClickedObject = null;
 	}
}
	
	
	
void O_Clicked(string name)
{
	// Each handled button clears O_Cursor.globalClickedObject so a click is acted on only once.
	switch(name)
	{	
	
	
		case bMenuName:
			// On Match3 the pause menu opens only once the level is in its playable stage
			// (levelBeh 100 or more). Opening it also drops any active cursor device.
			if ((findMenuObClone == false) && (O_Gameplay.gameplayIsActive == true))//Если нет дополнительных окон и игра в процессе
			{
				switch(O_Gameplay.gameType)
				{
					case GameType.MATCH3: 	if (O_Level.levelBeh >= 100)//Если мы находимся на уровне с исполняемым поведением
										{
											O_M_GamePause.U_M_GamePause();
											UMenu.MenuOb(null, O_Menu.M_GamePause, "Down", 91);
											D_CursorMagicDevices();
										}
											break;
					default:			O_M_GamePause.U_M_GamePause();
										UMenu.MenuOb(null, O_Menu.M_GamePause, "Down", 91);
										D_CursorMagicDevices();
											break;
				}
			}
			O_Cursor.globalClickedObject = null;
			break;
		
		
		
		case bHelpName:
					switch(O_Gameplay.gameType)
					{
						// Match3 opens the help window only in the playable stage and marks a
						// system window as open, which blocks the menu button on later frames.
						// Other types show tips instead.
						case GameType.MATCH3: 	if (O_Level.levelBeh >= 100)//Если мы находимся на уровне с исполняемым поведением
											{
												O_Menu.findMenuObClonesVar = true;
												O_M_Help.U_M_Help();//Обновляем текст
												UMenu.MenuOb(null, O_Menu.M_Help , "Down", 95);
												 O_Menu.M_Help.SetActiveRecursively(false);
											}
										 
										 		break;
						default: 		Create.Tips( O_Gameplay.currentTips, true );
												break;
					}
					
					O_Cursor.globalClickedObject = null;
				
			break;
			
		//==============================================================================================
		//Skip
		//==============================================================================================
		 case bSkipName:
			// A skip needs a full charge. It resets the charge and moves the SD or puzzle level's
			// levelBeh to 220 or 1000.
			if (skipCharge == 100)
			{
				O_Menu.Flurry(6);
				skipCharge = 0;
				Create.Sparks(O_Menu.cursor, 100);
				O_Audio.soundSource.PlayOneShot(O_Audio.FX_Coin);
				switch(O_Gameplay.gameType)
				{
						case GameType.SD: 		O_LevelSP.levelBeh = 220;
												break;
						case GameType.PUZZLE:	O_LevelPuzzle.levelBeh = 1000;
												break;
				}
			}
			else
			{
			O_Audio.soundSource.PlayOneShot(O_Audio.menu_No);
			}
			O_Cursor.globalClickedObject = null;
			break;


		//==============================================================================================
		//Hint
		//==============================================================================================
		 case bHintName:
				// Cursor device 13 is the coin cursor (set by the coin button). With it, the hint
				// button buys a full charge instead of using one.
				switch(O_Gameplay.cursorMagicDeviceTip)
				{
						case 13: 	O_ClickCoin(20);
										break;
						default:	if (hintCharge == 100)
									{
										Create.HintHO();
										Create.Sparks(O_Menu.cursor, 100);
										hintCharge = 0;
									}
									else
									{
										O_Audio.soundSource.PlayOneShot(O_Audio.menu_No);
									}
										break;
				}
			
			O_Cursor.globalClickedObject = null;
			break;

			case bCofferName:
			if (cofferEn==false)
			{
			O_M_Tips.levelBeh = 99;
			coffer.SendMessage("U_M_Coffer");
			cofferEn = true;
			coffer.animation.Play("open");
			O_Audio.soundSource.PlayOneShot(O_Audio.cofferOpen);
			}
			O_Cursor.globalClickedObject = null;
			break;
			
		case bMagic1Name:
			// Device buttons work only while shortMessages is false. The coin cursor tops up the
			// device; otherwise a full device is toggled as the cursor device.
			if (O_Gameplay.shortMessages == false)//Если подсказки включены
			{
				switch(O_Gameplay.cursorMagicDeviceTip)
					{
						case 13: 	O_ClickCoin(1);
										break;
						default:		if (O_Gameplay.amountMD[O_Level.consMagic1] == 100)
										{
										EnableCursorMagicDevices(O_Level.consMagic1);
										}							
										break;
					}
			}
			O_Cursor.globalClickedObject = null;
			break;
			
		case bMagic2Name:
		if (O_Gameplay.shortMessages == false)//Если подсказки включены
			{
			switch(O_Gameplay.cursorMagicDeviceTip)
					{
						case 13: 	O_ClickCoin(2);
										break;
						default:		if (O_Gameplay.amountMD[O_Level.consMagic2] == 100)
										{
										EnableCursorMagicDevices(O_Level.consMagic2);
										}							
										break;
					}
			}
			O_Cursor.globalClickedObject = null;
			break;
	
		case bMagic3Name:
			if (O_Gameplay.shortMessages == false)//Если подсказки включены
			{
				switch(O_Gameplay.cursorMagicDeviceTip)
					{
						case 13: 	O_ClickCoin(3);
										break;
						default:		if (O_Gameplay.amountMD[O_Level.consMagic3] == 100)
										{
										EnableCursorMagicDevices(O_Level.consMagic3);
										}							
										break;
					}
			}
			O_Cursor.globalClickedObject = null;
			break;
			
		case bCoinName:
			// The coin cursor can only be picked up with at least 10 coins, the cost that
			// O_ClickCoin takes per purchase.
			if ((O_Gameplay.shortMessages == false) && (O_Gameplay.amountCouns >= 10))//Если подсказки включены и монет 10 и больше
			{
			EnableCursorMagicDevices(13);
			}
			O_Cursor.globalClickedObject = null;
			break;
			
			case bTimeBarName:
			// With the coin cursor active, clicking the time bar buys time.
			switch(O_Gameplay.cursorMagicDeviceTip)
					{
						case 13: 	O_ClickCoin(13);
										break;
					}
			break;
			
		default:
			
			break;
	}
}

private void O_ClickCoin(int tip)
{
	// Set only when a purchase succeeds; a null value means nothing is charged and the cursor
	// device stays active.
	GameObject b = null;
	switch (tip)
	{
		// Takes 15 s off the used time, so the bar shows 15 s more time left.
		case 13: 	timeGameplay -= 15f;
					b = demon;
									break;
		// Adds 10 charge to a device that is not full; the clamp in O_MD_Texture caps any
		// overshoot at 100.
		case 1:		if (O_Gameplay.amountMD[O_Level.consMagic1]!=100)
					{O_Gameplay.amountMD[O_Level.consMagic1]+=10; b=bMagic1;}
					else
					{O_Audio.soundSource.PlayOneShot(O_Audio.menu_No);}
									break;
		case 2:		if (O_Gameplay.amountMD[O_Level.consMagic2]!=100)
					{O_Gameplay.amountMD[O_Level.consMagic2]+=10; b=bMagic2;}
					else
					{O_Audio.soundSource.PlayOneShot(O_Audio.menu_No);}
									break;
		case 3:		if (O_Gameplay.amountMD[O_Level.consMagic3]!=100)
					{O_Gameplay.amountMD[O_Level.consMagic3]+=10; b=bMagic3;}
					else
					{O_Audio.soundSource.PlayOneShot(O_Audio.menu_No);}
									break;
		// Fills the hint charge to 100 at once if it is not already full.
		case 20: if (hintCharge < 100)
					{hintCharge = 100;
					b=bHint;}
					else
					{O_Audio.soundSource.PlayOneShot(O_Audio.menu_No);}
					
					break;
	}
	// A successful purchase costs 10 coins and clears the coin cursor.
	if (b != null)
	{
		Create.Sparks(O_Menu.cursor, 100);
		D_CursorMagicDevices();
		O_Audio.soundSource.PlayOneShot(O_Audio.FX_Coin);
		O_Gameplay.amountCouns-=10;//Отбросываем 10 монет
	}
}

void EnableCursorMagicDevices(int tip)
{
	
	// Clicking the device that is already active turns it off; any other device replaces the
	// current one.
	if (O_Gameplay.cursorMagicDeviceTip == tip)
	{
		O_Gameplay.cursorMagicDeviceTip = 0;
		D_CursorMagicDevices();
	}
	else
	{
		// Must come before the assignment, because D_CursorMagicDevices resets
		// cursorMagicDeviceTip to 0.
		D_CursorMagicDevices();
		O_Gameplay.cursorMagicDeviceTip = tip;
		
	Create.CursorMagicDevices(tip);
	}
}

public static void D_CursorMagicDevices()
{
		O_Gameplay.cursorMagicDeviceTip = 0;
	
		// Only direct children of O_Gameplay.level are checked; each one named "curMagicDevice" is
		// sent ApplyDamage.
		foreach (Transform ob in O_Gameplay.level.transform)
		{
			GameObject g = ob.gameObject;
			if (g.name=="curMagicDevice")
			{
				g.SendMessage("ApplyDamage");
			}
		}
	
}
public static void O_Coins()
{
	int a = 0;
	string b =  string.Empty;
	

	
	// Picks the coin sprite by amount: 0–3 gives 0, 4–6 gives 1, 7–9 gives 2, and 10 or more gives
	// 3. For example, 5 coins show frame 187.
	if (O_Gameplay.amountCouns <= 3)
	{
		a = 0;
	}
	else if (O_Gameplay.amountCouns <= 6)
	{
		a = 1;
	}
	else if (O_Gameplay.amountCouns <= 9)
	{
		a = 2;
	}
	else if (O_Gameplay.amountCouns > 9)
	{
		a = 3;
	}
	
	switch(O_Gameplay.amountCouns)
	{
	// With no coins, the icon and its text are hidden.
	case 0: 	b = string.Empty; 
				bCoin.renderer.enabled = false;
				break;
	default :	bCoin.renderer.enabled = true; 
				b = string.Empty + O_Gameplay.amountCouns; 
				Utilites.SetTextureCadr(bCoin, 186+a);
				break;
	}
	
	Utilites.U_Text(textCoins, b, mat.fontConsole);
	
	switch(O_Gameplay.gameType)
	{
		// On Match3 the count text scales with both fade factors, at half width.
		case GameType.MATCH3: 	float aa = globalAlpha * O_Level.globalAlpha;
							textCoins.transform.localScale = new Vector3(aa/2, aa, aa);
								break;
	case GameType.HO:
	case GameType.HO_A:
	case GameType.HO_AC:
	case GameType.HO_AG:
	case GameType.HO_AJ:
	case GameType.HO_AM:
	case GameType.HO_AB:
	case GameType.HO_AS: 		float ba = 1;
							textCoins.transform.localScale = new Vector3(ba/2, ba, ba);
							
							// mat.blocks is also bCoin's material (set in Start), so this fades
							// the coin icon in the HO modes.
							mat.blocks.color = new Color(1,1,1,globalAlpha);
								break;
	}
}


public static void U_TaskHO()
{
	// The HO task line is levelTask followed directly by amountNecHO.
	Utilites.U_Text(textHOTask, O_LevelHO.levelTask+O_LevelHO.amountNecHO, mat.fontConsole);
}




/// <summary>
/// Shows or hides all Match3-only HUD objects as one group; U_M_Console calls it for every game
/// type.
/// </summary>
public static void HS_Match3Elements(bool h)
{
	taskIcon1.active = h;
	taskIcon1_Text.active = h;
	taskIcon3_1.active = h;
	taskIcon3_2.active = h;
	taskIcon3_3.active = h;
	taskIcon3_1_Text.active = h;
	taskIcon3_2_Text.active = h;
	taskIcon3_3_Text.active = h;
	
	demon.active = h;
	borderMatch3.active = h;
	bMagic1.active = h;
	bMagic2.active = h;
	bMagic3.active = h;
	magicBorder1.active = h;
	magicBorder2.active = h;
	magicBorder3.active = h;
	pers1.active = h;
	pers2.active = h;
	pers3.active = h;
	timeBar.active = h;
    timeBarDigits.active = h;
	
	//Borders
	borderTL1.active = h;
	borderTL2.active = h;
	borderTL3.active = h;
	borderTL4.active = h;
}





public static void HS_HintElements(bool h)
{
	bHintBody.active =  h;
	bHint.active = h;
}

public static void HS_SkipElements(bool h)
{
	bSkip.active = h;
	borderSkip.active = h;
	bSkipBody.active = h;
	
}


public static void HS_SD_Elements(bool h)
{
	bCoffer.active = h;
	borderSDtask.active = h;
	// Uses only slots 1 to 6 of taskSD, the same range that Start fills.
	for (int i = 1; i <= 6; i++)
	{
	taskSD[i].active = h;
	}
}


/// <summary>
/// Resets the HUD for a new level; it needs the fields that Start assigns. It sets the shared
/// state, then enables the element groups for the current game type.
/// </summary>
public static void U_M_Console()
{
	O_Coins();
	// The 999 marker makes O_TimeBar redraw the face on the next frame without sound or sparks.
	timeBarStatusOLD = 999;
	
	// Snaps the bar to the new level's value so it does not ease over from the previous level.
	// This divides by timeLevel, which Start sets to 120.
	scaleTimeBar = (timeLevel - timeGameplay)/timeLevel;
	
	
	
	if (O_Menu.cheats == true)//Если включены чит-коды
	{
		bLevelNext.active = true;
		bLevelPrev.active = true;
		bFinishLevel.active = true;
		bFullAmmo.active = true;
	}
	else
	{
		bLevelNext.active = false;
		bLevelPrev.active = false;
		bFinishLevel.active = false;
		bFullAmmo.active = false;
	}
	
	// Time-cheat buttons and the time-bar button start hidden; only the Match3 branch turns them
	// back on.
	bTimePlus.active = false;
	bTimeMinus.active = false;
	coffer.SetActiveRecursively(false);
	bTimeBar.active = false;
	switch(O_Gameplay.gameType)
	{
		case GameType.MATCH3: 	textHOTask.active = false;
								HS_Match3Elements(true);
								HS_HintElements(false);
								
								HS_SkipElements(false);
								HS_SD_Elements(false);
								
								U_TaskIcon();
								
								borderHO.active = false;
								borderPuzzle.active = false;
								
								bTimeBar.active = true;
								
								
								// A persona slot with a non-zero value shows that value as its
								// texture frame; zero hides it.
								if (O_Level.consPers1 != 0)//Если включен первый маг. раб.
								{
									pers1.renderer.enabled = true;
									Utilites.SetTextureCadr(pers1, O_Level.consPers1,false);
								}
								else
								{
									pers1.renderer.enabled = false;
								}
								
								if (O_Level.consPers2 != 0)//Если включен второй маг. раб.
								{
									pers2.renderer.enabled = true;
									Utilites.SetTextureCadr(pers2, O_Level.consPers2,false);
								}
								else
								{
									pers2.renderer.enabled = false;
								}
								
								if (O_Level.consPers3 != 0)//Если включен третий маг. раб.
								{
									pers3.renderer.enabled = true;
									Utilites.SetTextureCadr(pers3, O_Level.consPers3,false);
								}
								else
								{
									pers3.renderer.enabled = false;
								}
								
								// Each magic-device slot in use shows its border and button, using
								// the slot value as the texture frame.
								if (O_Level.consMagic1 != 0)//Если включено первое маг. устр.
								{
									magicBorder1.renderer.enabled = true;
									bMagic1.renderer.enabled = true;
        							bMagic1.active = true;
									Utilites.SetTextureCadr(bMagic1, O_Level.consMagic1,false);
								}
								else
								{
									magicBorder1.renderer.enabled = false;
									bMagic1.renderer.enabled = false;
        							bMagic1.active = false;
								}
								
								if (O_Level.consMagic2 != 0)//Если включено второе маг. устр.
								{
									magicBorder2.renderer.enabled = true;
									bMagic2.renderer.enabled = true;
									bMagic2.active = true;
									Utilites.SetTextureCadr(bMagic2, O_Level.consMagic2,false);
								}
								else
								{
									magicBorder2.renderer.enabled = false;
									bMagic2.renderer.enabled = false;
									bMagic2.active = false;
								}
								
								if (O_Level.consMagic3 != 0)//Если включено третье маг. устр.
								{
									magicBorder3.renderer.enabled = true;
									bMagic3.renderer.enabled = true;
									bMagic3.active = true;
									Utilites.SetTextureCadr(bMagic3, O_Level.consMagic3,false);
								}
								else
								{
									magicBorder3.renderer.enabled = false;
									bMagic3.renderer.enabled = false;
									bMagic3.active = false;
								}
							if (O_Menu.cheats == true)//Если включены чит-коды
					{
						bTimePlus.active = true;
						bTimeMinus.active = true;
					}
					else
					{
						bTimePlus.active = false;
						bTimeMinus.active = false;
					}
								break;
	
		case GameType.HO: 		textHOTask.active = true;
								HS_Match3Elements(false);
								HS_HintElements(true);
								
								HS_SkipElements(false);
								HS_SD_Elements(false);
								
								U_TaskHO();
								
								borderHO.active = true;
								borderPuzzle.active = false;
								
								timeBar.active = false;
                				timeBarDigits.active = false;
								
								//Borders
								borderTL1.active = false;
								borderTL2.active = false;
								borderTL3.active = false;
								borderTL4.active = false;
								//Персы
								pers1.renderer.enabled = false;
								pers2.renderer.enabled = false;
								pers3.renderer.enabled = false;
								//ММ
								bMagic1.active = false;
								bMagic2.active = false;
								bMagic3.active = false;
								//рамки ММ
								magicBorder1.renderer.enabled = false;
								magicBorder2.renderer.enabled = false;
								magicBorder3.renderer.enabled = false;
								
								break;

								
		case GameType.SD: 		
											// The coffer is enabled for SD, but O_Coffer hides it
											// again on the next frame below adventure level 13.
											coffer.SetActiveRecursively(true);
											textHOTask.active = false;
											HS_Match3Elements(false);
											HS_HintElements(false);
											
											HS_SkipElements(true);
											HS_SD_Elements(true);
											
											borderHO.active = false;
											borderPuzzle.active = true;
											
											// SD task diamonds start hidden.
											for (int i = 1; i <= 6; i++)
											{
											taskSD[i].renderer.enabled = false;
											}
								break;
							   	case GameType.PUZZLE:		
									textHOTask.active = false;
									HS_Match3Elements(false);
									HS_HintElements(false);
									
									HS_SkipElements(true);
									HS_SD_Elements(false);
									
									borderHO.active = false;
									borderPuzzle.active = true;
								break;
	}
	
	 

	
				


	
	//Вывод уровня
	Utilites.U_Text(textLevelNumber, string.Empty + Mathf.Ceil(O_Gameplay.currentLevel), mat.fontConsole);
	
	// Forces O_Score to rewrite the score text on its next run.
	O_Gameplay.playerScoreOLD = -999;//Чтобы сработало обновление счета
	
}
 
	
	//Начало
	void AllText () //Все тексты, их начальные значения и их цвет
	{
		float a = 1;
		Utilites.SetText(bMenuName, gameObject, "buttonMenu",mat.fontConsole);
		Utilites.SetText(bHelpName, gameObject, "textbHelp", mat.fontConsole);
		Utilites.SetText("textScore", gameObject, "textScore", mat.fontConsole);
		
		Utilites.SetText("bHint", gameObject, "buttonHint", mat.fontConsole);
		// The scale is read from text.tips and applied at half width, like the other HUD text.
		a = (float)text.tips["buttonHintScale"];
		transform.Find("bHint").gameObject.transform.localScale = new Vector3(a/2,a,a);
		
		
		Utilites.SetText("bSkip", gameObject, "buttonSkip", mat.fontConsole);
		a = (float)text.tips["buttonSkipScale"];
		transform.Find("bSkip").gameObject.transform.localScale = new Vector3(a/2,a,a);
		
		Utilites.SetText("textLevel", gameObject, "textLevel", mat.fontConsole);
		// Prefix that O_Score puts before the rounded score.
		stringScore = (string)text.tips["textScore"];
	}

	// Use this for initialization
	void Start () 
    {
        // Places the HUD at z -5 under its parent.
        transform.localPosition = new Vector3(0, 0, -5);
		
		// Runs before the button setup below, so stringScore and the button captions exist before
		// any Update.
		AllText();//Задание и присвоение текста
		globalAlphaD = 1;
		
		timeGameplay = 0;//В секундах
		timeLevel = 120;
		scaleTimeBar = 0.5f;
        
		
		
		bMenu = UMenu.SetButton(gameObject, string.Empty, bMenuName);
		bHelp = UMenu.SetButton(gameObject, string.Empty, bHelpName);
        bMagic1 = UMenu.SetButton(gameObject, menuChildName, bMagic1Name);
        bMagic2 = UMenu.SetButton(gameObject, menuChildName, bMagic2Name);
        bMagic3 = UMenu.SetButton(gameObject, menuChildName, bMagic3Name);
		bCoffer = UMenu.SetButton(gameObject, menuChildName, bCofferName);
		bCoffer.renderer.enabled = false;
		bTimeBar = UMenu.SetButton(gameObject, menuChildName, bTimeBarName);
		bTimeBar.renderer.enabled = false;
	
		
		bCoin = UMenu.SetButton(gameObject, menuChildName, bCoinName);
		// The coin icon gets mat.blocks, the material whose alpha O_Coins changes in the HO modes.
		bCoin.renderer.sharedMaterial = mat.blocks;
		
		//Cheats
		bLevelNext = UMenu.SetCheatsButton(gameObject, string.Empty, bLevelNextName);
		bLevelPrev = UMenu.SetCheatsButton(gameObject, string.Empty, bLevelPrevName);
		bTimePlus = UMenu.SetCheatsButton(gameObject, string.Empty, bTimePlusName);
		bTimeMinus = UMenu.SetCheatsButton(gameObject, string.Empty, bTimeMinusName);
		bFinishLevel = UMenu.SetCheatsButton(gameObject, string.Empty, bFinishLevelName);
		bFullAmmo = UMenu.SetCheatsButton(gameObject, string.Empty, bFullAmmoName);
		
		timeBar = transform.Find(menuChildName + "timeBar").gameObject;
		// Reading renderer.material gives the time bar its own instance, so O_TimeBar's offset
		// changes affect only this bar.
		timeBarMat = timeBar.renderer.material;
		
		timeBarDigits = transform.Find(menuChildName + "timeBarDigits").gameObject;
		
		scorePivot = transform.Find(menuChildName + "scorePivot").gameObject;
		scorePivot.renderer.enabled = false;
		
		borderHO = transform.Find(menuChildName + "borderHO").gameObject;
		
		borderMatch3 = transform.Find(menuChildName + "borderMatch3").gameObject;
		
		borderPuzzle = transform.Find(menuChildName + "borderPuzzle").gameObject;
		
		demon = transform.Find(menuChildName + "demon").gameObject;
		Utilites.SetTextureCadr(demon, 25,false);
		
		coffer = transform.Find("M_AdventureCoff").gameObject;
 		cofferTr = coffer.transform;
		
		bCofferClose = UMenu.SetButton(coffer, string.Empty, bCofferCloseName);
		
		// The coffer gets an O_Coffer component and is told to find its artefacts. O_Clicked later
		// sends U_M_Coffer to it when the coffer opens.
		coffer.AddComponent("O_Coffer");
		coffer.SendMessage("FindArtefacts");
		
		
		
		bHintBody = transform.Find(menuChildName + bHintName).gameObject;
		// The hint and skip bodies get a BoxCollider at startup.
		bHintBody.AddComponent("BoxCollider");
		
		bHint = transform.Find("bHint").gameObject;
		
		bSkip = transform.Find("bSkip").gameObject;
		
		borderSkip = transform.Find(menuChildName + "borderSkip").gameObject;

		bSkipBody = transform.Find(menuChildName + bSkipName).gameObject;
		bSkipBody.AddComponent("BoxCollider");

		pers1 = transform.Find(menuChildName + "pers1").gameObject;
		pers2 = transform.Find(menuChildName + "pers2").gameObject;
		pers3 = transform.Find(menuChildName + "pers3").gameObject;
		magicBorder1 = transform.Find(menuChildName + "magicBorder1").gameObject;
		magicBorder2 = transform.Find(menuChildName + "magicBorder2").gameObject;
		magicBorder3 = transform.Find(menuChildName + "magicBorder3").gameObject;
		
		borderTL1 = transform.Find(menuChildName + "borderTL1").gameObject;
		borderTL2 = transform.Find(menuChildName + "borderTL2").gameObject;
		borderTL3 = transform.Find(menuChildName + "borderTL3").gameObject;
		borderTL4 = transform.Find(menuChildName + "borderTL4").gameObject;
		
		textCoins = transform.Find("textCoins").gameObject;
		textHOTask = transform.Find("textHOTask").gameObject;
		textScore = transform.Find("textScore").gameObject;
		textLevelNumber = transform.Find("textLevelNumber").gameObject;
		borderSDtask = transform.Find(menuChildName + "borderSDtask").gameObject;
		
		for (int i = 1; i <= 6; i++)//SD Задания
		{
		// Each SD task diamond gets mat.diamBlueConsole and an FX_MenuDiam component with tip 1.
		taskSD[i] = transform.Find(menuChildName + "taskSD" + i).gameObject;
		taskSD[i].renderer.material = mat.diamBlueConsole;
		taskSD[i].AddComponent("FX_MenuDiam");
		FX_MenuDiam here = taskSD[i].GetComponent("FX_MenuDiam") as FX_MenuDiam;
		here.tip = 1;
		}
		
		//Task
		//=====================================
		taskIcon1 = transform.Find(menuChildName + "TL1").gameObject;
		taskIcon1_Text = transform.Find("text_TL1").gameObject;
		
		taskIcon3_1 = transform.Find(menuChildName + "TL3_1").gameObject;
		taskIcon3_2 = transform.Find(menuChildName + "TL3_2").gameObject;
		taskIcon3_3 = transform.Find(menuChildName + "TL3_3").gameObject;
		taskIcon3_1_Text = transform.Find("text_TL3_1").gameObject;
		taskIcon3_2_Text = transform.Find("text_TL3_2").gameObject;
		taskIcon3_3_Text = transform.Find("text_TL3_3").gameObject;
		
		//Вытянуть текст
		//=====================================
		taskIcon3_1_TextTM = taskIcon3_1_Text.GetComponent<TextMesh>();
		taskIcon3_2_TextTM = taskIcon3_2_Text.GetComponent<TextMesh>();
		taskIcon3_3_TextTM = taskIcon3_3_Text.GetComponent<TextMesh>();
		
		// Initial texture frames for the task icons; U_TaskIcon replaces the Match3 ones when a
		// level starts.
		Utilites.SetTextureCadr(taskIcon3_1, 1);
		Utilites.SetTextureCadr(taskIcon3_2, 202);
		Utilites.SetTextureCadr(taskIcon3_3, 202);
		
		Utilites.SetTextureCadr(taskIcon1, 249);
	}
	

    
	
}
