/*
 * Tears down the level objects under the "_Gameplay" object at runtime. Level walks that object's
 * direct children and, depending on each child's name, destroys the materials and textures held in
 * static fields of the matching level class and then the child itself. For "Level" it first clears
 * that object's children through LevelChild, which hands pieces and field planes to Piece and
 * FieldPlane. Afterwards it unloads unused assets and forces a garbage collection.
 */
using UnityEngine;

public class Delete : MonoBehaviour {
	
	
	void Update () {
	
	}
	
	void Start () {
		
	}
	
	public static void Level(){
		GameObject gameplay = GameObject.Find("_Gameplay");
		O_Menu.Flurry(2);
		// Destroy is deferred to the end of the frame, so destroying children here does not
		// disturb this enumeration; children with any other name are left alone.
		foreach (Transform child  in gameplay.transform) {
			GameObject obj = child.gameObject;
			
			switch(obj.name){
			
				case"Level":
				Destroy(O_Level.artefTexture);			
				LevelChild(obj);
				
				Destroy(obj);
				break;
				case"LevelHO":
				
				Destroy(O_LevelHO.matBase);
				Destroy(O_LevelHO.texBase);
				
				Destroy(obj);
				break;
				
				case"LevelSP":
				
				Destroy(O_LevelSP.matCard);
				Destroy(O_LevelSP.texCard);
				Destroy(O_LevelSP.matBase);
				Destroy(O_LevelSP.texBase);
				
				Destroy(obj);
				break;
				
				case"LevelPuzzle":
				
				Destroy(O_LevelPuzzle.matBase);
				Destroy(O_LevelPuzzle.texBase);
				
				Destroy(obj);
				break;
				
			}
		
		}
		
		// Runs only after every Destroy has been queued, so assets that the removed objects
		// referenced can be freed; the GC pass then reclaims managed memory.
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	
	}//Level
	
	
	
	
	public static void LevelChild(GameObject obj){
		foreach (Transform child in obj.transform) {
			GameObject childGo = child.gameObject;
			string sChild = childGo.name;
			
			if(sChild == "piece"){
				Piece(childGo);
			}//piece
			
			if(sChild == "fieldPlane"){
				FieldPlane(childGo);
			}//fieldPlane
			
			// Objects whose name starts with "HO" also lose their material and texture, because
			// renderer.material is a per-renderer instance that destroying the object does not
			// release.
			string sPref = sChild.Substring(0,2);
			if(sPref == "HO"){
			
				Material mat = childGo.renderer.material;
				Texture tex = mat.mainTexture;
				
				Destroy(tex);
				Destroy(mat);
				Destroy(childGo);
			}
			
		}
	}//LevelChild
	
	/// <summary>
	/// Destroys the texture before the material because the texture is reached through the
	/// material; a null material does nothing.
	/// </summary>
	public static void MatAndTex(Material mater){
		if(mater != null && mater.mainTexture != null){
			Destroy(mater.mainTexture);		
		}
		
		if(mater != null){
			Destroy(mater);
		}
	}//MatAndTex
	
	public static void Piece(GameObject obj){
		Destroy(obj);
	}//Piece
	
	public static void FieldPlane(GameObject obj){
	
		// The collider is removed at once with assets allowed, while the script and the object go
		// through the deferred Destroy.
		if(obj.GetComponent("BoxCollider") != null){
			DestroyImmediate(obj.GetComponent("BoxCollider"),true);
		}
		
		O_FieldPlane script = (obj.GetComponent("O_FieldPlane")) as O_FieldPlane;
		Destroy(script);
		
		Destroy(obj);
	}//FieldPlane
	
}//class
