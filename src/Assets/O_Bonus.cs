/*
 * Runs one bonus on the grid board: it picks an animation frame block from its type, falls through
 * free cells, and when hit runs a timed chain of states that ends in an effect and removal. Update
 * branches on levelBehaviour. In state 0 the bonus scales, falls and animates. ApplyDamage moves
 * it to 91, which waits, then 99 runs C_Effect, and 98 and 100 clear its cell and destroy it,
 * while some types switch to 81 and travel instead. The shared state is the O_Level grid arrays:
 * fieldDim2 holds the type per cell, and fieldDim3 marks cells given field ice. The static Effect_
 * methods damage children of O_Level.levelTransform, chosen by name and distance, by sending them
 * ApplyDamage codes.
 */
using UnityEngine;

public class O_Bonus : MonoBehaviour {

	/// <summary>
	/// Type code that selects the frame block, the trail, the movement in state 81 and the effect
	/// run by C_Effect.
	/// </summary>
	public int 		tip;
	
	/// <summary>
	/// Grid column; the local x position is derived as -(ix - 1).
	/// </summary>
	public int 		ix;
	/// <summary>
	/// Grid row; the local y position is derived as -(iy - 1), so rows grow downward.
	/// </summary>
	public int 		iy;	
	
	/// <summary>
	/// Set by MoveDown only while the bonus rests exactly on its target cell; FoundCell moves it to
	/// a new cell only when this is 1.
	/// </summary>
	public 	int permitMoving; // разрешить конуса падать
	/// <summary>
	/// Latched while settled, so that MoveDown plays the movement sound once on the first frame the
	/// bonus is no longer settled.
	/// </summary>
	public	int endOfMoving; // конец движения
	/// <summary>
	/// Set after each successful step; a diagonal slide is tried only when this is 1, and it is
	/// cleared on that try so a blocked bonus does not keep sliding.
	/// </summary>
	public	int endOfMoving2;  // конец движения
	
	/// <summary>
	/// Damage code stored by ApplyDamage and later passed to Effect_Rainbow for type 106.
	/// </summary>
	public int applyDamageNtip;
	
	
	 //увеличители куда падает объект
	public	float 	x;
	/// <summary>
	/// Target x for the current column; x eases toward it in MoveDown.
	/// </summary>
	public float	xD;
	public float	y;
	public float	yD;
	/// <summary>
	/// Extra vertical offset that MoveDown eases back to 0.
	/// </summary>
	public float	yDown;
	public float	yDownD;
	
	public float	z;	

	// вспомогательные величины
	public float	timeCr;	// время 

	// параметры кадра для анимации 
	private float	cadrTime;	// время изменения кадра 
	
	/// <summary>
	/// Current scale, eased toward scaleD.
	/// </summary>
	public float	scale;
	public float	scaleD;
	
	/// <summary>
	/// Scale multiplied by O_Level.globalAlpha; scaleOLD holds the last value written, so
	/// localScale is only set when it changes.
	/// </summary>
	public float	scaleReal;
	public float	scaleOLD;
	
	public float	scaleDSpeed;
	
	/// <summary>
	/// Row index, used to make the vertical easing rate depend on the row.
	/// </summary>
	public float	visota;
	public float	queue;
	
	public float	startBlastAnalizTime;
	
	/// <summary>
	/// Set to +1, or to -1 for types 121, 131 and 141, so the "Left" movers translate toward
	/// negative x.
	/// </summary>
	private float	petardDirection;
	
	/// <summary>
	/// Idle wobble values from cosine and sine; only ySin affects the position.
	/// </summary>
	public float	xSin;
	public float	ySin;
	
	/// <summary>
	/// Random phases and speeds give each bonus its own wobble; xSinS drives both the x and y
	/// terms.
	/// </summary>
	public float	xSinFaza;
	public float	ySinFaza;
	public float	ySinS;
	public float	xSinS;

	/// <summary>
	/// Turn about the y axis; 180 for type 103, so it shares the frame block of 104 but faces the
	/// other way.
	/// </summary>
	private float	yawOffset;
	
	/// <summary>
	/// Frame counter in the range 0 to 31; cadrOffset selects the 32-frame block for the type.
	/// </summary>
	private int 	cadr;
	private int		cadrOffset;
	
	// поведение бонуса: 
	// 0 - ожидание и падение, 
	// 81 - движение после срабатывания 
	// 91, 99, 98 - срабатывание 
	// 100 - удаление 
	public int	levelBehaviour;
	
	private	GameObject child;	
	/// <summary>
	/// Child object named "plane" that is animated for types 131 to 134.
	/// </summary>
	private	GameObject plane;
	
	private	Transform goTransform = null;

	/// <summary>
	/// Static reference that each Start overwrites, so it holds the most recently started bonus.
	/// </summary>
	public	static GameObject go;

	void Start ()
	{
		goTransform = gameObject.transform;
		go = gameObject;	
		
		petardDirection = 1;
		yawOffset = 0;
		
		// The integer overload excludes the upper bound, so the start frame is 1 to 30; this keeps
		// bonuses from animating in step.
		cadr = Random.Range(1, 31);
		// Gives 32 frames per type counting from type 100. The switch below overrides some types:
		// 104 would get 128 here but is set to 96. Types not listed keep this value, for example
		// 121 gives 672.
		cadrOffset = (tip - 100) * 32;
		
		// работа cadrOffset 
		// cadrOffset = 0; .....  tip = 100 огнивч 
		// cadrOffset = 32; ..... tip = 101 дождь
		// cadrOffset = 64; ..... tip = 102 бомба
		
		switch(tip) 
		{
		case 100: cadrOffset = 0;  break;
		case 101: cadrOffset = 32; break;
		case 102: cadrOffset = 64; break;
		case 103: cadrOffset = 96; yawOffset=180; break;
		case 104: cadrOffset = 96; break;
		case 105: cadrOffset = 128; break;
		case 106: cadrOffset = 160; break;
		case 107: cadrOffset = 192; break;		
		case 108: cadrOffset = 224; break;		
		
		// Types 131 to 134 need a child named "plane", because the result of Find is dereferenced
		// at once.
		case 131: case 132: case 133: case 134: plane = gameObject.transform.Find("plane").gameObject; break;
		}

		// создать трал WIND
		switch (tip)
		{
		// Every listed type gets a trail created with argument 10; the "Left" variants also
		// reverse petardDirection.
		case 121: petardDirection=-1; Create.WindTrail(gameObject, 10); break; 
		case 122: Create.WindTrail(gameObject, 10); break; 
		
		case 141: petardDirection=-1; Create.WindTrail(gameObject, 10); break;
		case 142: Create.WindTrail(gameObject, 10); break; 
		
		case 131: petardDirection=-1; Create.WindTrail(gameObject, 10); break; 
		case 132: Create.WindTrail(gameObject, 10); break; 
		case 133: Create.WindTrail(gameObject, 10); break; 
		case 134: Create.WindTrail(gameObject, 10); break;			
		}		
		
		
		// Start places the bonus directly on its cell with no fall, for example iy = 5 gives y =
		// -4 and ix = 1 gives x = 0.
		yD = -(iy - 1);
		y = yD;

		xD = -(ix - 1);
		x = xD;			
		
		// Start time; MoveDown allows movement only after 0.3 seconds. ApplyDamage and
		// MoveBlizzardElement reuse it later.
		timeCr = Time.time;
		
		// Integer Range, so phases are whole numbers from -6 to 5.
		xSinFaza = Random.Range(-6,6);
		ySinFaza = Random.Range(-6,6);
		// x wobble speed ends up between 3.2 and 5.12.
		xSinS = Random.Range(2.0f,3.2f)*1.6f;
		ySinS = Random.Range(3.8f,6.2f);
		
		// In the editor the bonus starts smaller, at 0.9, so the growth to 1.1 in state 0 is
		// visible.
		if (O_Gameplay.itsEditor == 1) 
		  {
			scaleD = 0.9f; scale = scaleD;
		  }
		
		
		goTransform.localEulerAngles = new Vector3(0.0f, yawOffset, 0.0f);
	}  
	
	void Update ()
	{ 
		switch(levelBehaviour)
		{
		// нормальное состояние бонуса, готовность к обработке 
		// ===============================================================
		case 0: 
			
			// Target scale 1.1 is approached every frame and multiplied by the level alpha, so
			// fading the level also shrinks bonuses.
			scaleD = 1.1f; scaleDSpeed=3;
			scale=Utilites.CurveValue3(scale, scaleD, scaleDSpeed);
			scaleReal = scale * O_Level.globalAlpha;
			if (scaleOLD!=scaleReal)
			  {scaleOLD = scaleReal; goTransform.localScale = new Vector3(scaleReal, scaleReal, scaleReal);}
			
			// The order matters: FoundCell may change ix and iy in the grid, MoveDown then eases
			// toward the new cell, and FX reads the ice flag of that cell.
			FoundCell(); MoveDown(); FX();
		break;
		
		// ================================ 
		// фаза гибели бонуса  состояние 81 
		// ================================ 
		case 81:
		  // Only the listed moving types do anything in state 81; each of them destroys itself
		  // once past its bounds. Types with an empty case, or not listed, stay as they are.
		  switch(tip)
		   {
           case 101: break; // dagger
           case 108: break;
           case 106: break;
		   case 103: MovePetardLeft(); break; 
		   case 104: MovePetardRight(); break; 
		   case 105: MoveWeight(); break;	
           case 109: break;
           case 110: break;
           case 111: break;
           case 112: break;           		   
		            
		   case 150: MoveDaggerTrail(); break; 		   
           case 200: MoveBlizzardElement(); break;
		   
		   case 121: MovePetardLeft(); break; 
		   case 122: MovePetardRight(); break;		   
		   
		   case 141: MoveIceWindLeft(); break;		   
		   case 142: MoveIceWindRight(); break;
		   
		   case 131: MovePetardLeft(); break; 
		   case 132: MovePetardRight(); break; 
		   case 133: MoveUp(); break; 
		   case 134: MoveWeight(); break;		   
		   


		   }
		break;

		// запуск обработки бонуса обработка задержки перед блестками
		// ================================================================= 
		case 91:
		// Waits 0.1 seconds from timeCr; for type 102, ApplyDamage puts timeCr 0.3 seconds ahead,
		// so the wait is 0.4 seconds.
		if (Time.time-timeCr>0.1) levelBehaviour=99;
		break; 
		
		// запуск обработки бонуса обработка блесток 
		// ================================================================= 
		case 99:
		// State 98 is set before C_Effect, so types that switch to 81 inside C_Effect override it
		// and keep moving instead of being removed.
		levelBehaviour=98; C_Effect(gameObject);
		break; 
		
		// запуск обработки бонуса убрать с экрана 
		// ================================================================= 
		case 98:
		// Scale drops to zero at once, and the next frame removes the bonus.
		scaleD = 0; scaleDSpeed = 6; scale=0;
		levelBehaviour = 100;
		break; 		
		
		// удаление бонуса схлопывание 
		// ================================================================= 
		case 100:
		// убрать с поля 
		O_Level.fieldDim2[ix, iy] = 0;
		// Marks the removal time; FoundCell holds all falls for 0.2 seconds after it.
		O_Level.pieceBlastActivated= Time.time;
		Destroy(gameObject);
		break;
		
		}
	
	}

   	// проверка поля на заполненость 
	//==============================================================
	void FoundCell()
	{ 
	 // Checks the cells below, below-right and below-left for free space.
	 bool bFoundCell1 = O_Piece.WhatCell(ix, iy+1);
	 bool bFoundCell2 = O_Piece.WhatCell(ix+1, iy+1);
	 bool bFoundCell3 = O_Piece.WhatCell(ix-1, iy+1);

	// проверка на редактор 
	// ==================== 
	if (O_Gameplay.itsEditor==0)
	 {
        // Falls happen only in play mode, once settled, and at least 0.2 seconds after the last
        // removal and 0.5 seconds after the last bonus activation. WhatCell does no bounds check,
        // so the arrays must cover ix + 1 and iy + 1.
        if (permitMoving==1 && Time.time-O_Level.pieceBlastActivated>0.2 && Time.time-O_Level.bonusActivatedTime>0.5)
         {
          // A straight drop is preferred. The grid cell moves one row per call at once, while
          // MoveDown animates the object to catch up.
          if (bFoundCell1) 
           { 
			endOfMoving2 = 1;
           // очистить текущую ячейку 
		   O_Level.fieldDim2[ix, iy] = 0; 
            //перейти на нижнее поле
            iy = iy+1;  
			O_Level.fieldDim2[ix, iy] = tip; // записать тип бонуса
		
           }
       	  else
       	   {
		   	// A diagonal slide is tried only right after a step. A successful slide sets the flag
		   	// again, so sliding can continue down a slope.
		   	if (endOfMoving2==1)
		   	 {
		   	  endOfMoving2 = 0; 
			  if (bFoundCell2==true)
			  	{
           		 // очистить текущую ячейку 
		   		 O_Level.fieldDim2[ix, iy] = 0; 
            	 //перейти на нижнее поле
            	 iy = iy+1; ix=ix+1; 
				 O_Level.fieldDim2[ix, iy] = tip; // записать тип бонуса
				 endOfMoving2=1;
			  	}
			  else
			   if (bFoundCell3==true) 
			  	{
           		 // очистить текущую ячейку 
		   		 O_Level.fieldDim2[ix, iy] = 0; 
            	 //перейти на нижнее поле
            	 iy = iy+1; ix=ix-1; 
				 O_Level.fieldDim2[ix, iy] = tip; // записать тип бонуса		
				 endOfMoving2=1;
			  	}
		   	 }
		   }
	   }
	 }
	}
	
	// belongs
	// =======
	public static bool WhatCell(int iix, int iiy)
	{
	 // Returns true only for a cell whose fieldDim2 is 0 and whose fieldDim value is 1 or between
	 // 501 and 598. For example 550 gives true, while 599 or any occupied cell gives false.
	 bool isPiece = false;
	
	 int fieldPoint = O_Level.fieldDim[iix,iiy];
	 
	 if (O_Level.fieldDim2[iix,iiy]==0)
     {
      // разрешить движение только по этим блоках 
	  if (fieldPoint==1)  isPiece = true;
      if (fieldPoint>500 && fieldPoint<599)  isPiece = true; //обычные ксали
     }

    
	 return isPiece;
	}	
	
	// анимация кадров бонуса 
	// ==========================================================================================
	void FX()
	{
	    // Advances one frame every 0.034 seconds and loops from 31 back to 0. It draws frames 1 to
	    // 32 of the type's block, and stays on the first frame while the cell has ice.
	    if (Time.time - cadrTime > 0.034f)
	    {
	        cadrTime = Time.time; cadr++;
	        if (cadr > 31) cadr = 0; // Начинаем анимацию сначала.
	      
			if (O_Level.fieldDim3[ix, iy]== 1)
				cadr=0;
				
	        Utilites.SetTextureCadr(gameObject, cadr + 1 + cadrOffset, true);
	    }
	}	
	
	void MoveDown()
	{
      // конус укладывается в лунку 
      xD = -(ix - 1);      
      // Both axes ease toward the target. The y rate grows with the row, for example row 8 gives 8
      // / 2 + 4 = 8.
      x = Utilites.CurveValue3(x, xD, 4);
 
      visota = iy;      
      yD = -(iy - 1);
	  y = Utilites.CurveValue3 (y, yD, visota / 2 + 4);
 
	  z = goTransform.localPosition.z;
	  
	  // Both terms use xSinS as the speed; ySin divided by 50 gives at most 0.02 units of bob.
	  xSin=Mathf.Cos(Time.time*xSinS+xSinFaza);
	  ySin=Mathf.Sin(Time.time*xSinS+ySinFaza);

	  // Wobble stops on a cell with ice.
	  if (O_Level.fieldDim3[ix, iy]==1) {xSin=0;ySin=0;}
	  
	  yDown = Utilites.CurveValue3(yDown, 0, 4);
      // The z value is read back and kept, so only x and y are driven here.
      goTransform.localPosition = new Vector3(x, y+ySin/50+yDown, z);
      
      // The bonus counts as settled only when x and y exactly equal their targets, so the easing
      // must land on the target value. The 0.3-second delay after timeCr also holds new bonuses in
      // place.
      if (y == yD && x==xD && Time.time-timeCr>0.3) 
        {permitMoving=1; endOfMoving=1;}
       else
        {
		 permitMoving=0;
         // Plays the movement sound on the first frame after being settled, which happens when
         // FoundCell has just given it a new cell.
         if (endOfMoving==1) {endOfMoving=0; O_Audio.SoundEndOfMoving(); yDown=-0.0f;}       
        }
	}
   
   // проверяет объект: раскислить ячейку / немного убить фигуру 
   // ============================================================ 
	void CheckToOther()
	{
	 // Sends damage 1001 to every piece, bonus, fieldPlane or ice object within 0.4 by DistanceZ.
	 // A bonus that went through C_Effect was renamed, so it does not match "bonus" and does not
	 // hit itself.
	 GameObject other;
     string nameOther;
	 float dis;
	 
	 //учитывается разность координат Z  на компьютере
	 //возможно проблема с фигурами которые создаются алхимиком 	
	 
	 foreach (Transform t in O_Level.levelTransform)
     {
      other = t.gameObject;
	  dis = Utilites.DistanceZ(gameObject, other);
      
      
      if (dis < 0.4f)
       {
        nameOther = other.name; 
        if (nameOther=="piece" || nameOther=="bonus" || nameOther=="fieldPlane" ||  nameOther=="ice") 
         other.SendMessage ("ApplyDamage", 1001);
       }
	 }
	}
   
	// анимация петарды 
	// ============================================================ 
	void AnimPetard()
	{
     // Types 104 and 105 loop their 32-frame block at 0.04 seconds per frame. Types 131 to 134
     // alternate frames 252 and 253 on the plane child. Type 103 has no case, so it flies without
     // animation.
     switch (tip)
      {
      case 104:
      case 105:
       if (Time.time - cadrTime > 0.04f)
        {
         cadrTime = Time.time; cadr++;
         if (cadr > 31) cadr = 0; // Начинаем анимацию сначала.
         Utilites.SetTextureCadr(gameObject, cadr + 1 + cadrOffset, true);
        }
      break;
      case 131:
      case 132:
      case 133:
      case 134:
 
       if (Time.time - cadrTime > 0.04f)
        {
         cadrTime = Time.time; cadr++;
         if (cadr > 1) cadr = 0; // Начинаем анимацию сначала.
         Utilites.SetTextureCadr(plane, cadr + 252, true);
        }      
      break;
      }
	}
	
	
	// Создает айсвинд 
	// =====================
	void C_IceWind()
	{
         // Reverses the position mapping: x = -3.7 truncates to -3, which gives column 4. The
         // local ix and iy hide the fields, so the bonus's own cell is unchanged.
         float x = goTransform.localPosition.x;
         float y = goTransform.localPosition.y;
         
         int ix = -(int)x+1;
         int iy = -(int)y+1;
         
         // Only columns and rows from 0 to 20 are read. A cell holding a type from 1 to 199 that
         // has no ice yet is marked in fieldDim3 and gets field ice, so each cell is iced at most
         // once.
         if (ix>=0 && ix<=20 && iy>=0 && iy<=20) 
          {    
           // если текущая позиция в допустимом диапазоне 
           // то анализ на содержание ячейки и создание льда 
           if (O_Level.fieldDim2[ix,iy]>0 
               && O_Level.fieldDim2[ix,iy]<200 
               && O_Level.fieldDim3[ix,iy]==0)
              {O_Level.fieldDim3[ix,iy]=1; Create.FieldIce(1, ix, iy);}
          }
            
        
	}
	
	void MoveIceWindLeft()
	{
		// Moves along x by petardDirection, which is -1 for type 141, at 3 units per second, and
		// ices cells on the way.
		float speed = 3.0f; float fd = Time.deltaTime;
        goTransform.Translate(petardDirection * speed * fd, 0, 0);
        C_IceWind();

        float x = goTransform.localPosition.x;
        // Removed once past x = -28.
        if (x < -28) Destroy(gameObject);
		
	}
	
	void MoveIceWindRight()
	{
		float speed = 3.0f; float fd = Time.deltaTime;
        // Always moves toward positive x and is removed past x = 9.
        goTransform.Translate(speed * fd, 0, 0);
        C_IceWind();

        float x = goTransform.localPosition.x;
        if (x > 9) Destroy(gameObject);
		
	}	 
	
	
	/// <summary>
	/// Used by types 103, 121 and 131. Damage is checked every frame along the path, so every
	/// object it passes within 0.4 is hit.
	/// </summary>
	void MovePetardLeft()
	{
		float speed = 3.0f; float fd = Time.deltaTime;
        AnimPetard();
        goTransform.Translate(petardDirection * speed * fd, 0, 0);
        CheckToOther();

        float x = goTransform.localPosition.x;
        if (x < -28) Destroy(gameObject);
		
	}
	
	/// <summary>
	/// Used by types 104, 122 and 132; same as the left version but fixed toward positive x.
	/// </summary>
	void MovePetardRight()
	{
		float speed = 3.0f; float fd = Time.deltaTime;
        goTransform.Translate(speed * fd, 0, 0);
        AnimPetard();
        CheckToOther();
        
        float x = goTransform.localPosition.x;
        if (x > 9) Destroy(gameObject);
		
	}
	
	/// <summary>
	/// Used by types 105 and 134; falls at 3 units per second and is removed below y = -14.
	/// </summary>
	void MoveWeight()
	{
		float speed = 3.0f; float fd = Time.deltaTime;
        goTransform.Translate(0, -speed * fd, 0);
        AnimPetard();
        CheckToOther();

        float y = goTransform.localPosition.y;
        if (y < -14) Destroy(gameObject);
		
	}
	
	/// <summary>
	/// Used by type 133; rises and is removed above y = 2.
	/// </summary>
	void MoveUp()
	{
		float speed = 3.0f; float fd = Time.deltaTime;
        goTransform.Translate(0, speed * fd, 0);
        AnimPetard();
        CheckToOther();
        
        float y = goTransform.localPosition.y;
        if (y > 2) Destroy(gameObject);
		
	}
	
	// движение трала Dagger 
	// ========================
	void MoveDaggerTrail()
	{
		// Scale is forced to 2.2 every frame, and the fields match it so they agree with
		// localScale.
		goTransform.localScale = new Vector3(2.2f, 2.2f, 2.2f);
		scaleD=2.2f; scale=scaleD;
		
		float speed = 9.0f; float fd = Time.deltaTime;
        // Moves diagonally down-right at 9 units per second on each axis, damaging as it goes.
        goTransform.Translate(speed * fd, -speed * fd, 0);
        CheckToOther();
        
        float y = goTransform.localPosition.y;
        if (y < -14) Destroy(gameObject);
	}

	// движение элемента трала Blizzard 
	void MoveBlizzardElement()
	{
		goTransform.localScale = new Vector3(2.0f, 2.0f, 2.0f);
		scaleD=2.0f; scale=scaleD;
				
		float speed = 3.0f; float fd = Time.deltaTime;
		goTransform.Translate(speed*fd, -5.0f*fd, 0);
		
		// Lives 0.5 seconds from timeCr, then sparks, plays a sound, damages what is within 0.4
		// once and is destroyed.
		if (Time.time-timeCr>0.5f) 
		{
            Create.Sparks(gameObject,103); //Первая настройка огней;  1 - фиолетовый; 2 - оранжевый
            O_Audio.soundSource.PlayOneShot(O_Audio.MD1Shot);
            CheckToOther(); Destroy(gameObject);
        }
	}
	
	// выполнить действие бонуса
	// =============================================================
	void ApplyDamage(int ntip)
	{	
	 // Acts only below state 80, so hits that arrive while the bonus is already firing or moving
	 // are ignored; this keeps chains of bonuses from firing one bonus twice.
	 if (levelBehaviour<80) // выполнить блок операторов если бонус не включен 
      {
 	   // переменная будет использоваться в блестках чтобы определить эффект
 	   // 1001 - попадание молотка быстрого действия - полная дестракция бонуса 
       applyDamageNtip = ntip;
       // зафиксировать время срабатывания бонуса 
       // ===============================================================
       O_Level.bonusActivatedTime = Time.time;
       
	   // Обработка варианта взрыва 1001 - варианты уничтожения бонуса 
	   // ####################################################################
 	   switch(ntip)
        {
         // Code 1001 and all other codes both go to state 91. The only difference is the extra
         // 0.3-second delay for type 102 under 1001.
         case 1001: 
         	levelBehaviour = 91;
         	
         	if (tip==102) 
         	  timeCr = Time.time + 0.3f;
            else
         	  timeCr = Time.time;
            
            break;  // MoveHammerMany 
		               
		 default: 
		 levelBehaviour=91;
		 timeCr=Time.time;
		 break;
		
        } // Applydamage - контроль действий        
	  }
	 else
	  {
	   // оставить на экране до завершения обработки 
	   // такое возможно когда цепочка бонусов отрабатывается      
	  }
	}
	
    // эффекты используемые для фазы 91: бонус сработал 
	// ==========================================================================================
	void C_Effect(GameObject creator)
	{
     // просигнализировать о том что бонус уже используется 
     // и поэтому не отвечать на запросы уничтожения   
     gameObject.name = "_enabledBonus";

	 switch (tip)
      {    
       // Types 100 and 101 play a coin sound and sparks, and send a flying coin toward a console
       // object.
       case 100: case 101:
       	O_Audio.soundSource.PlayOneShot(O_Audio.FX_Coin);
        Create.Sparks(gameObject, 0); //Первая настройка огней;  1 - фиолетовый; 2 - оранжевый 
        Create.FlyOb2(gameObject, gameObject, O_M_Console.bCoin, tip);
       break; 
       	
       case 107: Effect_Lighting(gameObject, ix, iy); break;
       case 102: Effect_Bomb(gameObject, "Bomb"); break;
       case 106: Effect_Rainbow(gameObject, applyDamageNtip, "Rainbow"); break;
       case 108: O_Audio.soundSource.PlayOneShot(O_Audio.bonusMana);
       		 	 Create.Sparks(gameObject, 100); Effect_IceCrystal(gameObject, ix, iy); break;   

	   // Types 103 and 104 free their grid cell at once and enter state 81, so they travel as
	   // petards instead of being removed.
	   case 103: 
	     	 	 	 	O_Audio.soundSource.PlayOneShot(O_Audio.Bonus3EN);
					levelBehaviour = 81;
					O_Level.fieldDim2[ix,iy]=0;
					Create.PetardTrail(gameObject, 1); // перезаписать левую секунду трала 
		   break;

	   case 104: 
	     	 	 	 	O_Audio.soundSource.PlayOneShot(O_Audio.Bonus3EN);
					levelBehaviour = 81;
					O_Level.fieldDim2[ix,iy]=0;
					Create.PetardTrail(gameObject, 0); // перезаписать правую секунду трала 
		   break;
	   case 105: 
	     	 	 	 	O_Audio.soundSource.PlayOneShot(O_Audio.Bonus4EN);
					Create.Sparks(gameObject, 100); //Первая настройка огней;  1 - фиолетовый; 2 - оранжевый 
					// Type 105 also resets its rotation before falling as a weight.
					levelBehaviour = 81; O_Level.fieldDim2[ix,iy]=0; gameObject.transform.localEulerAngles=new Vector3(0,0,0);
		   break;	   
      }
	}
	
	
	static public void Effect_Lighting(GameObject go, int ix, int iy)
	{
     string nameChild;
     
     O_Audio.Sound_Bonus6EN();
	 Create.Lighting(go, 0); //Первая настройка молний;
	   
     foreach (Transform t in O_Level.levelTransform)
      {
       GameObject allChild = t.gameObject;
       nameChild = allChild.name;
       
	   float xMinus;
       // Compares |ix - 1| with |x|. Grid objects sit at x = -(column - 1), so column 4 matches x
       // = -3. The 0.02 tolerance skips objects still moving between columns.
       xMinus = Mathf.Abs(Mathf.Abs(ix-1)-Mathf.Abs(allChild.transform.localPosition.x));
       if (xMinus < 0.02f)
        {
         if (nameChild=="piece" || nameChild=="bonus" || nameChild=="fieldPlane" ||  nameChild=="ice") 
         	allChild.SendMessage ("ApplyDamage", 1001);
        }
      }
    }
    
    
	/// <summary>
	/// Plays a sound, spawns the blizzard at the cell, then zeroes O_Gameplay.amountMD[1] and
	/// refreshes the device cursor.
	/// </summary>
	static public void Effect_Blizzard(int ix, int iy) 
	{
		O_Audio.soundSource.PlayOneShot(O_Audio.MD1Enable);
        Create.BonusBlizzardCreator(ix, iy);  
        O_Gameplay.amountMD[1]=0; O_M_Console.D_CursorMagicDevices();
	}
	
	static public void Effect_Dagger(int ix, int iy) 
	{
		O_Audio.soundSource.PlayOneShot(O_Audio.MD2Enable);
        Create.BonusDaggerTrail(ix, iy);
        O_Gameplay.amountMD[2]=0; O_M_Console.D_CursorMagicDevices();		
	}

	/// <summary>
	/// Hits pieces, bonuses, fieldPlanes and ice within 1.4 world units of the activator with code
	/// 1001, and consumes slot 3.
	/// </summary>
	static public void Effect_Alchemy(GameObject activator)
	{
		float rangeAction = 1.4f;
        string nameChild;

		O_Audio.soundSource.PlayOneShot(O_Audio.MD3Enable);

        Create.Sparks(activator, 203); //Первая настройка огней;  1 - фиолетовый; 2 - оранжевый .1 - цепная кисть от молотка 104-мех.руки 

        O_Gameplay.amountMD[3]=0; O_M_Console.D_CursorMagicDevices();
        
        foreach (Transform t in O_Level.levelTransform)
        {
         GameObject  allChild = t.gameObject;
         nameChild = allChild.name; float distance = Vector3.Distance(allChild.transform.position, activator.transform.position);
         
         if (distance < rangeAction)
           if (nameChild=="piece" || nameChild=="bonus" || nameChild=="fieldPlane" || nameChild=="ice") allChild.SendMessage ("ApplyDamage", 1001);
        }        		
	}

	/// <summary>
	/// Only pieces within 1.4 are hit, with code 6000. Slot 4 is consumed after the loop.
	/// </summary>
	static public void Effect_Torch(GameObject activator, int ix, int iy) 
	{
        O_Audio.soundSource.PlayOneShot(O_Audio.FX_CTLC);

        float rangeAction = 1.4f;
        string nameChild;

        foreach (Transform t in O_Level.levelTransform)
        {
         GameObject  allChild = t.gameObject;
         nameChild = allChild.name; 
         
         if (nameChild=="piece")
 		 { 
 		  float distance = Vector3.Distance(allChild.transform.position, activator.transform.position);
          if (distance < rangeAction)
            if (nameChild=="piece")
             allChild.SendMessage ("ApplyDamage", 6000);
         }
        }        

        O_Gameplay.amountMD[4]=0; O_M_Console.D_CursorMagicDevices();
	}
	
	
	/// <summary>
	/// Reads the type in the target cell and hits every piece on the board whose O_Piece.tip equals
	/// it, regardless of distance.
	/// </summary>
	static public void Effect_MagicStick(GameObject activator, int ix, int iy)	
	{
		O_Audio.soundSource.PlayOneShot(O_Audio.MD5Enable);
        Create.Sparks(activator, 0); //Первая настройка огней;  1 - фиолетовый; 2 - оранжевый 

        O_Gameplay.amountMD[5]=0; O_M_Console.D_CursorMagicDevices();
        
        // полностью идентичный цвет 
        int sIndex = O_Level.fieldDim2[ix, iy];
        
        string nameChild;
        
        foreach (Transform t in O_Level.levelTransform)
        {
         GameObject  allChild = t.gameObject;
         nameChild = allChild.name; 
         
         if (nameChild=="piece")
         {
          O_Piece sItem = allChild.GetComponent("O_Piece") as O_Piece;
          if (sIndex==sItem.tip)
            allChild.SendMessage ("ApplyDamage", 1001);
         }
        }        
	} 
	
	
	/// <summary>
	/// Sends 5000 to every piece not on an ice cell. The "NoMoved" mode keeps slot 6, and the
	/// activator may be null.
	/// </summary>
	static public void Effect_Clover(GameObject activator, int ix, int iy, string which) 
	{
		string nameChild;
		
		O_Audio.soundSource.PlayOneShot(O_Audio.MD6Enable);
		
        if (activator!=null) Create.Sparks(activator, 5); //Первая настройка огней;  1 - фиолетовый; 2 - оранжевый 

        foreach (Transform t in O_Level.levelTransform)
        {
         GameObject  allChild = t.gameObject;
         nameChild = allChild.name; 
 
         if (nameChild=="piece")
         {
          O_Piece sItem = allChild.GetComponent("O_Piece") as O_Piece;
          if (O_Level.fieldDim3[sItem.ix, sItem.iy] == 0)
	        allChild.SendMessage ("ApplyDamage", 5000);
          
         }
        }    
        
	 switch (which)
      {
      case "NoMoved": 
      
      break;
      
      case "Clover": O_Gameplay.amountMD[6]=0; O_M_Console.D_CursorMagicDevices(); break;
      }
	}
	
	
	/// <summary>
	/// Within 1.8 it affects only fieldPlane and ice objects, leaving pieces and bonuses untouched.
	/// </summary>
	static public void Effect_VooDoo(GameObject activator) 
	{
		float rangeAction = 1.8f; string nameChild;
		float distance;

		O_Audio.soundSource.PlayOneShot(O_Audio.MD7Enable);

        Create.Sparks(activator, 207); //Первая настройка огней;  1 - фиолетовый; 2 - оранжевый 

        O_Gameplay.amountMD[7]=0; O_M_Console.D_CursorMagicDevices();
       
        foreach (Transform t in O_Level.levelTransform)
        {
         GameObject  allChild = t.gameObject; nameChild = allChild.name; 
         distance = Vector3.Distance(allChild.transform.position, activator.transform.position);
         if (distance < rangeAction) if (nameChild=="fieldPlane" || nameChild=="ice") allChild.SendMessage ("ApplyDamage", 1001);
        }        

	}	
	
	
	
	/// <summary>
	/// The mode sets the radius, 1.4 for "Rainbow" and 2.0 for "Flower". Only pieces are affected.
	/// </summary>
	static public void Effect_Rainbow(GameObject activator, int tip, string which) 
	{
	 float rangeAction = 1.2f;
	
	 switch(which) 
	  {
	  case "Rainbow": 
         O_Audio.Sound_Bonus5EN();
	     Create.Sparks(activator, 1); //Первая настройка огней;  1 - фиолетовый; 2 - оранжевый 
	     rangeAction = 1.4f; break;

      case "Flower": 
      	 O_Audio.soundSource.PlayOneShot(O_Audio.sparksFlower);
		 Create.Sparks(activator, 4); //Первая настройка огней;  1 - фиолетовый; 2 - оранжевый 		
	     rangeAction = 2.0f; O_Gameplay.amountMD[8]=0; O_M_Console.D_CursorMagicDevices();
	  break;
	  }

	 int piece=1; 
	 // A tip from 1 to 19 is used as the new piece type, otherwise a random one. Type 106 passes
	 // its damage code, for example 1001, which is out of range and gives a random type. Piece 7
	 // is sent as code 2007.
	 if (tip>0 && tip <=19)
	  piece = tip; 
	 else 
	  piece = O_FieldPlane.SetRandomPieceTip();


	 
	 
	 foreach (Transform t in O_Level.levelTransform)
      {
       GameObject allChild = t.gameObject;
	   string nameChild = allChild.name;
	   float distance = Vector3.Distance(allChild.transform.position, activator.transform.position);
       
       // влиять только на partPieces 
       if (distance<rangeAction && nameChild=="piece")  
       allChild.SendMessage ("ApplyDamage", 2000+piece);
      }    
	} 
	
	
	/// <summary>
	/// Spawns four bees from the cell, one per direction, and consumes slot 9.
	/// </summary>
	static public void Effect_Honey(int ix, int iy) {
		O_Audio.soundSource.PlayOneShot(O_Audio.MD9Enable);
	  
        Create.BonusBee(ix, iy, "Left"); 
        Create.BonusBee(ix, iy, "Right"); 
        Create.BonusBee(ix, iy, "Up"); 
        Create.BonusBee(ix, iy, "Down"); 
        O_Gameplay.amountMD[9]=0; O_M_Console.D_CursorMagicDevices();
	}
	
	/// <summary>
	/// A "Bomb" blast uses radius 1.2 and does not consume a slot; a "Leaf" uses 1.3 and consumes
	/// slot 10.
	/// </summary>
	static public void Effect_Bomb(GameObject activator, string which) 
	{
	 float rangeAction=1.2f;
	
	 switch(which) 
	  {
	  case "Bomb": 
	     O_Audio.Sound_Blast(); Create.Blast(activator, 0); rangeAction = 1.2f; break;
      case "Leaf": 
      		O_Audio.soundSource.PlayOneShot(O_Audio.sparksLeaf);
      		Create.Sparks(activator, 3); rangeAction = 1.3f; 
      		O_Gameplay.amountMD[10]=0; O_M_Console.D_CursorMagicDevices(); 
      break;
	  }	
	  
      // создать список фишек в радиусе действия 
      foreach (Transform t in O_Level.levelTransform)
      {
       GameObject allChild = t.gameObject;
	   string nameChild = allChild.name;
	   
	   float distance = Vector3.Distance(allChild.transform.position, activator.transform.position);
	   
	   if (distance<rangeAction && (nameChild=="piece" || nameChild=="bonus" || nameChild=="fieldPlane" || nameChild=="ice"))
        allChild.SendMessage ("ApplyDamage", 1001);
       
      }	  
	}
	
	
	
	/// <summary>
	/// Every piece of type tip is sent 2000 plus a different permitted type, for example type 3 to
	/// 5 sends code 2005.
	/// </summary>
	static public void Effect_Switch(GameObject activator, int tip) 
	{
      O_Audio.soundSource.PlayOneShot(O_Audio.sparksFlower);
      O_Audio.Sound_Bonus5EN();

      O_Gameplay.amountMD[11]=0; O_M_Console.D_CursorMagicDevices();
    
      Create.Sparks(activator, 211); //Первая настройка огней;  1 - фиолетовый; 2 - оранжевый 

      int targetFish = SetRandomPieceTipWO(tip);
      
      foreach (Transform t in O_Level.levelTransform)
      {
       GameObject allChild = t.gameObject;
	   string nameChild = allChild.name;
       if (nameChild=="piece")
       { 
        O_Piece sItem = allChild.GetComponent("O_Piece") as O_Piece; 
        if (sItem.tip == tip) allChild.SendMessage ("ApplyDamage", 2000+targetFish);         
       }
      }
	}
	
	
	// Создатель ветра 
	// =======================
	static public void Effect_Wind(int ix, int iy) 
	{ 
		O_Audio.soundSource.PlayOneShot(O_Audio.MD12Enable);
	  
        Create.BonusWind(ix, iy, "Left"); 
        Create.BonusWind(ix, iy, "Right"); 		
	}
	
	// Создатель Ice кристал 
	// =======================
	static public void Effect_IceCrystal(GameObject activator, int ix, int iy) 
	{ 
		O_Audio.soundSource.PlayOneShot(O_Audio.wind);
	  
        Create.BonusIceCrystal(ix, iy, "Left");
        Create.BonusIceCrystal(ix, iy, "Right");
	}	
	
	
	/// <summary>
	/// Draws types from 1 to 19 until one is permitted and differs from tipWO, where 0 means no
	/// exclusion. The loop ends only if such a type exists.
	/// </summary>
	static public int SetRandomPieceTipWO(int tipWO)
	{
	 int sTip;
	
     if (tipWO==0)
	   do 
         {
          sTip = Random.Range(1,20);
         } while (!O_Level.permitPiece[sTip]);
       else 
       do 
         {
          sTip = Random.Range(1,20);
         } while ( (!O_Level.permitPiece[sTip]) || sTip==tipWO);
     
     return sTip;    
	}
}
