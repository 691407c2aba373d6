/*
 * Static helpers for menu screen transitions and buttons. MenuOb passes the level number to the
 * menu object, plays the menu sound, and turns each given object into a stripped copy parented
 * under the menu object, with a clone script told the direction. The first copy sits at the menu
 * origin and its source is deactivated; the second copy is offset by the direction. SetButton and
 * SetCheatsButton give a named child a collider, and ButtonLight sets a button's scale and colour
 * from its state and from cursor hover.
 */
using UnityEngine;

public class UMenu : MonoBehaviour {
	
	

	public static void MenuOb(GameObject obj1, GameObject obj2, string direction, int mL){
		
		O_Menu.menu.SendMessage("MenuLevel",mL);
		O_Audio.soundSource.PlayOneShot(O_Audio.menu_go);
		
		string whDirect = direction;
		
		GameObject menuOb = O_Menu.menu; // родитель
		
		// An object named "M_Menu" is treated as absent, so no copy of it is made and it is not
		// deactivated.
		if(obj1 != null && obj1.name == "M_Menu"){obj1 = null;}
		if(obj2 != null && obj2.name == "M_Menu"){obj2 = null;}

		if(obj1 != null){
			
			O_Menu.findMenuObClones2Var = true;
			
			GameObject ob1 = (GameObject)Instantiate(obj1);
			Utilites.DestroyComponents(ob1,"TrailRenderer");
			Utilites.DestroyComponents(ob1,"BoxCollider");
			// For example, a copy of an object named "Shop" loses its "O_Shop" component.
			Destroy(ob1.GetComponent("O_"+obj1.name)); // удаляем коммандер (если он есть)
			
			ob1.AddComponent("O_MenuObClones");
			ob1.SendMessage("WhatDirection",whDirect);
			
			ob1.transform.parent = menuOb.transform; // appoint!
			ob1.transform.localPosition = new Vector3(0,0,0); // координаты
			
			// Only the first source is switched off here, together with all of its children; the
			// second source keeps its active state.
			obj1.SetActiveRecursively(false);
		}
		
		if(obj2 != null){
			
			O_Menu.findMenuObClonesVar = true;
			
			GameObject ob2 = (GameObject)Instantiate(obj2);
			Utilites.DestroyComponents(ob2,"TrailRenderer");
			Utilites.DestroyComponents(ob2,"BoxCollider");
			Destroy(ob2.GetComponent("O_"+obj2.name)); // удаляем коммандер (если он есть)

			ob2.AddComponent("O_MenuObClones");
			ob2.SendMessage("WhatDirection",whDirect);
			
			ob2.transform.parent = menuOb.transform;
			
			// Any other direction string leaves the copy at its source's world position, because
			// assigning a parent keeps world position.
			switch(direction){
				case"Left": ob2.transform.localPosition = new Vector3(-11,0,0); break;
				case"Right": ob2.transform.localPosition = new Vector3(11,0,0); break;
				case"Up": ob2.transform.localPosition = new Vector3(0,-7.25f,0); break;
				case"Down": ob2.transform.localPosition = new Vector3(0,7.25f,0); break;
			}
		
		}
	
	}//MenuOb
	
	
	public static void HideUnactiveChildren(GameObject obj, GameObject newObj){
		GameObject go;
		string s = string.Empty;
		// Remembers the name of the last child of obj whose renderer is disabled, or an empty
		// string if there is none.
		foreach (Transform child in obj.transform) {
			go = child.gameObject;
			if(!go.renderer.enabled){
				s = go.name;
			}
		}
		
		foreach (Transform child in newObj.transform) {
			go = child.gameObject;
			if(go.name == s){
			
			}
		}
		
	}
	
	
	public static GameObject SetCheatsButton(GameObject parent, string childName, string bName){
		// The child name is childName followed by bName, so "Btn" + "Play" looks up "BtnPlay";
		// that child must exist under parent.
		GameObject j = parent.transform.Find(childName+bName).gameObject;
		j.AddComponent("BoxCollider");
		Utilites.EntityColor(j, 1, 0, 0, 1);
		return j;
	}//SetCheatsButton
	
	public static GameObject SetButton(GameObject parent, string childName, string bName){
		GameObject j = parent.transform.Find(childName+bName).gameObject;
		j.AddComponent("BoxCollider");
		return j;
	}//SetButton
	
	/// <summary>
	/// tip -1 gives grey at half width; 1 gives white at half width; 10 gives red at half width; 2
	/// leaves the colour unchanged at full size; any other value gives white at full size. Scale is
	/// reset to 1 first so that a previous state does not linger.
	/// </summary>
	public static void ButtonLight(GameObject button, int tip = 0){
		Transform tt = button.transform;
		tt.localScale = new Vector3(1,1,1);
		switch(tip){
			case -1: Utilites.EntityColor(button, 0.5f, 0.5f, 0.5f ,1); tt.localScale = new Vector3(0.5f,1,1); break;
			case 1: tt.localScale = new Vector3(0.5f,1,1);  Utilites.EntityColor(button, 1, 1, 1 ,1);  break;
			case 2: break;
			case 10: tt.localScale = new Vector3(0.5f,1,1);  Utilites.EntityColor(button, 1, 0, 0 ,1);  break;
			default: Utilites.EntityColor(button, 1, 1, 1 ,1); break;
		}
		
		// Hover scaling overrides the scale set above: tip 1 becomes (0.51, 1.06, 1.03), and tip
		// 10 is also brightened slightly. Tip -1 gets no hover effect, and tip 2 falls to default
		// and becomes a uniform 1.03.
		if(O_Cursor.globalPicketObject == button){
			switch(tip){
				case -1: break;
			case 1: tt.localScale = new Vector3(0.51f,1.06f,1.03f); break;
			case 10: tt.localScale = new Vector3(0.518f,1.08f,1.03f);  Utilites.EntityColor(button, 1, 0.1f, 0.1f ,1);  break;
				default: tt.localScale = new Vector3(1.03f,1.03f,1.03f); break;
			}
		}
	}//ButtonLight
	
}//class
