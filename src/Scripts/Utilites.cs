using UnityEngine;
using System.Collections;

public class Utilites : MonoBehaviour {
	
	const int maxNameLength = 9; // "textUpTo9Characters"
	const int cadrColumns = 16; // frame sheets: 16 x 16, frame 1 = top left
	const int cadrRows = 16;
	
	
	// Smoothing: one step towards the target, scaled by the frame time
	public static float CurveValue(float current, float target, float speed){
		float k = speed * Time.deltaTime * 5f;
		if(k > 1f){k = 1f;}
		return current + (target - current) * k;
	}//CurveValue
	
	// As CurveValue, but lands exactly on the target (callers test ==)
	public static float CurveValue3(float current, float target, float speed){
		float delta = target - current;
		float k = speed * Time.deltaTime * 5f;
		if(k >= 1f || Mathf.Abs(delta) <= 0.002f){
			return target;
		}
		return current + delta * k;
	}//CurveValue3
	
	public static float FixValue(float value, float min, float max){
		if(value < min){value = min;}
		if(value > max){value = max;}
		return value;
	}//FixValue
	
	public static void HashSet(Hashtable hash, string key, object value){
		hash[key] = value; // set or replace
	}//HashSet
	
	public static string CutName(string name, int length){
		if(name.Length <= length){return name;}
		return name.Substring(0, length);
	}//CutName
	
	// Distance in X and Y only: pieces, blocks and ice of one cell lie at different Z
	public static float DistanceZ(GameObject a, GameObject b){
		Vector3 pa = a.transform.position;
		Vector3 pb = b.transform.position;
		float dx = pa.x - pb.x;
		float dy = pa.y - pb.y;
		return Mathf.Sqrt(dx * dx + dy * dy);
	}//DistanceZ
	
	
	//======================== Text
	
	public static void U_Text(GameObject textObject, string text){
		TextMesh tm = textObject.GetComponent<TextMesh>();
		if(tm == null){
			tm = textObject.AddComponent<TextMesh>();
		}
		tm.text = text;
	}//U_Text
	
	public static void U_Text(GameObject textObject, string text, Material font){
		U_Text(textObject, text);
		if(font != null){
			textObject.renderer.sharedMaterial = font;
		}
	}//U_Text
	
	public static void SetText(string childName, GameObject parent, string textKey){
		GameObject go = parent.transform.Find(childName).gameObject;
		U_Text(go, (string)text.tips[textKey]);
	}//SetText
	
	public static void SetText(string childName, GameObject parent, string textKey, Material font){
		GameObject go = parent.transform.Find(childName).gameObject;
		U_Text(go, (string)text.tips[textKey], font);
	}//SetText
	
	// Player name from the typed keys: letters, digits, space (not first), - and _, up to 9; '\b' deletes
	public static string InputPlayerName(string currentName){
		string name = currentName;
		if(name == null){name = string.Empty;}
		string typed = Input.inputString;
		if(typed == null){return name;}
		
		foreach(char c in typed){
			if(c == '\b'){
				if(name.Length > 0){
					name = name.Substring(0, name.Length - 1);
				}
			}
			else if(name.Length < maxNameLength){
				if(char.IsLetterOrDigit(c) || c == '-' || c == '_' || (c == ' ' && name.Length > 0)){
					name = name + c;
				}
			}
		}
		return name;
	}//InputPlayerName
	
	
	//======================== Menus
	
	// Show a menu table; the clone that slid in to its place (O_MenuObClones sets O_Menu.menuClone) goes
	public static void ShowMenu(GameObject menu){
		if(O_Menu.menuClone != null){
			Destroy(O_Menu.menuClone);
			O_Menu.menuClone = null;
		}
		menu.SetActiveRecursively(true);
	}//ShowMenu
	
	public static void HideEntity(GameObject go){
		go.SetActiveRecursively(false);
	}//HideEntity
	
	public static void ShowEntity(GameObject go){
		go.SetActiveRecursively(true);
	}//ShowEntity
	
	// Spin the diamonds of a menu (children named "diam...")
	public static void SetAnimDiam(GameObject go){
		foreach(Transform child in go.transform){
			GameObject g = child.gameObject;
			if(CutName(g.name, 4) == "diam" && g.GetComponent("FX_MenuDiam") == null){
				g.AddComponent("FX_MenuDiam");
				FX_MenuDiam fx = g.GetComponent("FX_MenuDiam") as FX_MenuDiam;
				fx.tip = 1;
			}
			SetAnimDiam(g);
		}
	}//SetAnimDiam
	
	// Hide / show: renderers (with children) and the collider
	public static void HS_Diam(GameObject go, bool show){
		go.renderer.enabled = show;
		Component box = go.GetComponent("BoxCollider");
		if(box != null){
			box.collider.enabled = show;
		}
		foreach(Transform child in go.transform){
			HS_Diam(child.gameObject, show);
		}
	}//HS_Diam
	
	public static void HS_Button(GameObject button, bool show){
		button.active = show;
	}//HS_Button
	
	// Cheat buttons are seen and clickable only with O_Menu.cheats
	public static void HS_CheatsButton(GameObject button){
		Component box = button.GetComponent("BoxCollider");
		if(O_Menu.cheats){
			if(box != null){box.collider.enabled = true;}
		}
		else{
			button.transform.localScale = new Vector3(0, 0, 0);
			if(box != null){box.collider.enabled = false;}
		}
	}//HS_CheatsButton
	
	// Remove the components of that type name from the object and its children
	public static void DestroyComponents(GameObject go, string componentTypeName){
		Component c = go.GetComponent(componentTypeName);
		if(c != null){
			Destroy(c);
		}
		foreach(Transform child in go.transform){
			DestroyComponents(child.gameObject, componentTypeName);
		}
	}//DestroyComponents
	
	// Remove the particles (tag "particle": Create.Flash)
	public static void D_Particles(){
		Object[] all = Resources.FindObjectsOfTypeAll(typeof(GameObject));
		for(int i = 0; i < all.Length; i++){
			GameObject go = all[i] as GameObject;
			if(go != null && go.tag == "particle"){
				Destroy(go);
			}
		}
	}//D_Particles
	
	
	//======================== Colour
	
	public static void EntityColor(GameObject go, float r, float g, float b, float a){
		Material m = go.renderer.material;
		if(m != null){
			m.color = new Color(r, g, b, a);
		}
		foreach(Transform child in go.transform){
			EntityColor(child.gameObject, r, g, b, a);
		}
	}//EntityColor
	
	public static void EntityAlpha(GameObject go, float alpha){
		EntityColor(go, 1, 1, 1, alpha);
	}//EntityAlpha
	
	// The object's own material only
	public static void EntityMatAlpha(GameObject go, float alpha){
		Material m = go.renderer.material;
		if(m != null){
			m.color = new Color(1, 1, 1, alpha);
		}
	}//EntityMatAlpha
	
	
	//======================== Frames of a sprite sheet
	
	public static void SetTextureCadr(GameObject go, int cadr){
		SetTextureCadr(go, cadr, true);
	}//SetTextureCadr
	
	// own: the object's own copy of its material (renderer.material); else the shared one
	public static void SetTextureCadr(GameObject go, int cadr, bool own){
		Material m;
		if(own){m = go.renderer.material;}
		else{m = go.renderer.sharedMaterial;}
		if(m == null){return;}
		
		int index = cadr - 1;
		float sizeX = 1f / cadrColumns;
		float sizeY = 1f / cadrRows;
		float column = index % cadrColumns;
		float row = index / cadrColumns;
		m.SetTextureOffset("_MainTex", new Vector2(column * sizeX, 1f - sizeY - row * sizeY));
		m.SetTextureScale("_MainTex", new Vector2(sizeX, sizeY));
	}//SetTextureCadr
	
	// Frame through the UVs of the mesh (shared material, mat.blocks); vertices as Create.PlaneU makes them
	public static void SetTextureCadrM(GameObject go, int cadr, Mesh mesh){
		int index = cadr - 1;
		float sizeX = 1f / cadrColumns;
		float sizeY = 1f / cadrRows;
		float u = (index % cadrColumns) * sizeX;
		float v = 1f - sizeY - (index / cadrColumns) * sizeY;
		Vector2[] uvs = new Vector2[4];
		uvs[0] = new Vector2(u, v);
		uvs[1] = new Vector2(u + sizeX, v);
		uvs[2] = new Vector2(u, v + sizeY);
		uvs[3] = new Vector2(u + sizeX, v + sizeY);
		mesh.uv = uvs;
	}//SetTextureCadrM
	
}//class
