/*
 * Animates a menu object's local position every frame and, once the motion settles, hands the
 * object to O_Menu by setting O_Menu.menuClone and clearing O_Menu.findMenuObClonesVar. Start
 * records the starting point and, for objects not at the origin, targets the origin. Update picks
 * a movement routine by dir. Those routines step through phases numbered by levelBeh, each timed
 * from timeMove, and write x2 and y2 into the transform. WhatDirection sets the target and dir.
 */
using UnityEngine;

public class O_MenuObClones : MonoBehaviour {
	
	private float timeCreated;
	private float timeMove;
	private float timeLife;
	private float x;
	private float y;
	private float x2;
	private float y2;
	private float destX;
	private float destY;
	/// <summary>
	/// Frame step, Time.deltaTime times 80; at 60 fps that is about 0.0167 × 80 ≈ 1.33.
	/// </summary>
	private float dt;
	/// <summary>
	/// True when the object began away from the origin; Start sets it, and while it is false Update
	/// forces dir to 0.
	/// </summary>
	private bool key;
	private Transform gameObjectTransform;
	private int dir;
	/// <summary>
	/// Current phase of the Moved01 to Moved04 routines; each phase ends by clamping the
	/// coordinate, resetting timeMove and advancing this value.
	/// </summary>
	private int levelBeh;
	
	void Update() {
		dt = Time.deltaTime * 80f;
		timeLife = Time.time - timeCreated;
		
		// Objects that began at the origin always take the Moved00 path, whatever WhatDirection
		// set.
		if(!key){
		   dir = 0;			
		}
		
		switch (dir) {
			
			case 0 : Moved00(); break; //Üŕđ 0
			case 1 : Moved01(); break; //Üŕđ 1, íŕçŕä
			case 2 : Moved02(); break; //Üŕđ 2, âďĺđĺä
			case 3 : Moved03(); break;
			case 4 : Moved04(); break; //Üŕđ 4, âďđŕâî
			
		}
	}
	
	void Moved03(){
		switch (levelBeh) {
			
			// Speed grows with the time since the phase began, so y falls faster each frame until
			// it passes destY.
			case 0: y = y - (Time.time - timeMove)/2f * dt;
					if(y < destY){
						y = destY;
						timeMove = Time.time;
						levelBeh = 1;
						
					}
				break;
			
			case 1: y = y + (0.16f - (Time.time - timeMove)/1.2f) * dt;
					if(y < destY){
						y = destY;
						timeMove = Time.time;
						levelBeh = 2;
						
					}	
				break;
			
			case 2: y = y + (0.08f - (Time.time - timeMove)/1.2f) * dt;
					if(y < destY){
						y = destY;
						timeMove = Time.time;
						levelBeh = 3;
						
					}	
				break;	
				
			// Final phase: reports this object to O_Menu on every later frame.
			case 3:
				O_Menu.menuClone = gameObject;
				O_Menu.findMenuObClonesVar = false;
				break;	
		}
		
		x2 = x;
		y2 = y;
		
		gameObjectTransform.localPosition = new Vector3 (x2, y2, 0f);		
	}
	
	void Moved04(){
		
		var Normed = 0f;
		
		switch (levelBeh) {
			
			// Four-phase bounce on y: rise to 0.4, fall to -0.3, rise to 0.1, then settle to 0
			// through Utilites.CurveValue3 before reporting.
			case 0: y = y + (Time.time - timeMove)/0.4f * dt;
					Normed = 0.4f;
					if(y > Normed){
						y = Normed;
						timeMove = Time.time;
						levelBeh = 1;
						
					}
				break;
			
			// Starts moving up at 0.16 × dt, and the subtracted term grows with elapsed time,
			// which turns the motion downward.
			case 1: y = y + 0.16f * dt - (Time.time - timeMove)/(0.6f/dt);
					Normed = -0.3f;
					if(y < Normed){
						y = Normed;
						timeMove = Time.time;
						levelBeh = 2;
						
					}	
				break;
			
			case 2: y = y - 0.02f*dt + (Time.time - timeMove)/(0.9f/dt);
					Normed = 0.1f;
					if(y > Normed){
						y = Normed;
						timeMove = Time.time;
						levelBeh = 3;
						
					}	
				break;	
				
			case 3: y = Utilites.CurveValue3(y, 0f, 1f);
					// Exact comparison: phase 4 begins only once CurveValue3 returns exactly 0.
					if(y == 0f){
						levelBeh = 4;	
					}	
				break;
			case 4: 
				O_Menu.menuClone = gameObject;
				O_Menu.findMenuObClonesVar = false;
				break;	
			}
		
		x2 = x;
		// The displayed y2 trails y through Utilites.CurveValue, while the other routines copy y
		// directly.
		y2 = Utilites.CurveValue(y2, y, 0.4f);
		
		gameObjectTransform.localPosition = new Vector3 (x2, y2, 0f);		
	}
	
	void Moved02(){
		
		var Normed = 0f;
		
		switch (levelBeh) {
			
			// Mirror of Moved01 on x: out to -0.1, back to 0.1, then to 0.05, then settle to 0.
			case 0: x = x - (Time.time - timeMove)/0.8f * dt;
					Normed = -0.1f;
					if(x < Normed){
						x = Normed;
						timeMove = Time.time;
						levelBeh = 1;
						
					}
				break;
			
			case 1: x = x - 0.1f * dt + (Time.time - timeMove)/(0.6f/dt);
					Normed = 0.1f;
					if(x > Normed){
						x = Normed;
						timeMove = Time.time;
						levelBeh = 2;
						
					}	
				break;
			
			case 2: x = x + 0.02f * dt - (Time.time - timeMove)/(0.9f/dt);
					Normed = 0.05f;
					if(x < Normed){
						x = Normed;
						timeMove = Time.time;
						levelBeh = 3;
						
					}	
				break;	
				
			case 3: x = Utilites.CurveValue3(x, 0f, 1f);
					if(x == 0f){
						levelBeh = 4;	
					}	
				break;
			case 4: 
					O_Menu.menuClone = gameObject;
					O_Menu.findMenuObClonesVar = false;
					break;		
		}
		
		x2 = x;
		y2 = y;
		
		gameObjectTransform.localPosition = new Vector3 (x2, y2, 0f);		
	}
	
	void Moved01(){
		
		var Normed = 0f;
		
		switch (levelBeh) {
			
			// Example: 0.4 s into this phase with dt ≈ 1.33, the step is 0.4 / 0.8 × 1.33 ≈ 0.67.
			case 0: x = x + (Time.time - timeMove)/0.8f * dt;
					Normed = 0.1f;
					if(x > Normed){
						x = Normed;
						timeMove = Time.time;
						levelBeh = 1;
						
					}
				break;
			
			case 1: x = x + 0.1f * dt - (Time.time - timeMove)/(0.6f/dt);
					Normed = -0.1f;
					if(x < Normed){
						x = Normed;
						timeMove = Time.time;
						levelBeh = 2;
						
					}	
				break;
			
			case 2: x = x - 0.02f * dt + (Time.time - timeMove)/(0.9f/dt);
					Normed = 0.05f;
					if(x > Normed){
						x = Normed;
						timeMove = Time.time;
						levelBeh = 3;
						
					}	
				break;	
				
			case 3: x = Utilites.CurveValue3(x, 0f, 1f);
					if(x == 0f){
						levelBeh = 4;	
					}	
				break;
			case 4: 
					O_Menu.menuClone = gameObject;
					O_Menu.findMenuObClonesVar = false;
					break;	
			}
		
		x2 = x;
		y2 = y;
		
		gameObjectTransform.localPosition = new Vector3 (x2, y2, 0f);		
	}
	
	void Moved00(){		
	
		var x3 = Mathf.Abs(gameObjectTransform.localPosition.x);
		var y3 = Mathf.Abs(gameObjectTransform.localPosition.y);
		
		if(key){
			// Reports the object once both coordinates are within 0.018 of the origin.
			if(x3 < 0.018f && y3 < 0.018f){
				O_Menu.menuClone = gameObject;
				O_Menu.findMenuObClonesVar = false;
			}
		}
		
		else{					
			// Objects that began at the origin are removed after 0.9 s and clear
			// O_Menu.findMenuObClones2Var; Destroy takes effect at the end of the frame, so this
			// frame still positions the object.
			if(timeLife > 0.9){ 
			   Destroy(gameObject);
			   O_Menu.findMenuObClones2Var = false;
			}
		}
		
		// Both coordinates move toward destX and destY through Utilites.CurveValue with factor
		// 1.4.
		x = Utilites.CurveValue(x, destX, 1.4f);
		y = Utilites.CurveValue(y, destY, 1.4f);
		
		x2 = x;
		y2 = y;
		
		gameObjectTransform.localPosition = new Vector3 (x2, y2, 0f);		
	}
	
	void WhatDirection(string direction){
		
			// Unrecognized strings leave the destination and dir unchanged; of the movement
			// routines, only Moved00 and Moved03 read destX and destY.
			switch(direction){
				
				case "Left": destX = 12; destY = 0; dir = 1; break;
				case "Right": destX = -12; destY = 0; dir = 2; break;
				case "Up": destX = 0; destY = 10; dir = 4; break;
				case "Down": destX = 0f; destY = -10; dir = 3; break;
				
			}	
	}
	
	void Start () {

		timeCreated = Time.time;
		timeMove = Time.time;
		gameObjectTransform = gameObject.transform;
		dt = 0f;
		
		x = gameObjectTransform.localPosition.x;//Ęîîđäčíŕňűőîäíűĺ
		y = gameObjectTransform.localPosition.y;//Ęîîđäčíŕňűőîäíűĺ
		
		x2 = x;//Äąéńňâčňĺöė
		y2 = y;//Äąéńňâčňĺöė
		
		// An object starting exactly at the origin keeps key false and so ends in the timed
		// removal in Moved00.
		if(x == 0f && y == 0f){}
		else{
				key = true;
				destX = 0f;
				destY = 0f;
		}		
	}
}
