/*
 * Debug overlay that shows how many loaded objects of each engine type exist, to show resources
 * that outlive a level. When showCounts is on, OnGUI draws a box in the lower-right corner with a
 * Resources.FindObjectsOfTypeAll count per type, the number of children under the level and the
 * queued-frames quality setting. Update finds the level object on every frame and recounts its
 * direct children into levelAmount, which OnGUI only reads.
 */
using UnityEngine;

public class DetectLeaks : MonoBehaviour {
	
	public bool	showCounts = false;
	
	public int	fpsCollect		= 30;
	
	GameObject level;
	float	dTime;
	
	int levelAmount;
	
	void OnGUI() {
		if(showCounts){
			int w = 140;
			int h = 400;
			// Anchors the 140x400 box to the bottom-right corner; for example, on a 1024x768
			// screen it starts at (884, 368).
			int x = Screen.width - w;
			int y = Screen.height - h;
			GUILayout.BeginArea(new Rect (x, y, w, h));
			GUI.Box (new Rect(0,0,w,h), string.Empty);
			// FindObjectsOfTypeAll also returns assets and hidden objects, not just scene objects,
			// so these counts include everything loaded of that type.
			GUILayout.Label("All: "+Resources.FindObjectsOfTypeAll(typeof(Object)).Length); // Счетчик объектов
			GUILayout.Label("Textures: "+Resources.FindObjectsOfTypeAll(typeof(Texture)).Length);
			GUILayout.Label("AudioClips: "+Resources.FindObjectsOfTypeAll(typeof(AudioClip)).Length);
			GUILayout.Label("Meshes: "+Resources.FindObjectsOfTypeAll(typeof(Mesh)).Length);
			GUILayout.Label("Materials: "+Resources.FindObjectsOfTypeAll(typeof(Material)).Length);
			GUILayout.Label("GameObjects: "+Resources.FindObjectsOfTypeAll(typeof(GameObject)).Length);
			GUILayout.Label("Components: "+Resources.FindObjectsOfTypeAll(typeof(Component)).Length);
			
			GUILayout.Label("Fonts: "+Resources.FindObjectsOfTypeAll(typeof(Font)).Length);
			GUILayout.Label("ScriptableObjects: "+Resources.FindObjectsOfTypeAll(typeof(ScriptableObject)).Length);
			GUILayout.Label("AnimationClips: "+Resources.FindObjectsOfTypeAll(typeof(AnimationClip)).Length);
			GUILayout.Label("AssetBundles: "+Resources.FindObjectsOfTypeAll(typeof(AssetBundle)).Length);
			GUILayout.Label("Flares: "+Resources.FindObjectsOfTypeAll(typeof(Flare)).Length);
			GUILayout.Label("PhysicMaterial: "+Resources.FindObjectsOfTypeAll(typeof(PhysicMaterial)).Length);
			GUILayout.Label("Shader: "+Resources.FindObjectsOfTypeAll(typeof(Shader)).Length);
			
			///// Custom count - - - - - - - - - - - - - - - - - - - -
			GUILayout.Label("levelAmount: "+levelAmount);
			
			GUILayout.Label("TextAsset: "+Resources.FindObjectsOfTypeAll(typeof(TextAsset)).Length);
			
			GUILayout.Label("maxQueuedFrames: "+QualitySettings.maxQueuedFrames);
			
			GUILayout.EndArea();
		}//</Counter>
		
	}//OnGUI
	
	
	void Update () {
		
		// The leading slash makes Find match only a root object named "_Gameplay" that has a child
		// named "Level".
		level = GameObject.Find("/_Gameplay/Level");
		if(level != null){
			// The count resets only when the level exists, so after the level is deleted the
			// overlay keeps showing the last count.
			levelAmount = 0;
			foreach (Transform child in level.transform) {
				levelAmount ++ ;
			}
		}
	
	}//Update
	
	void Start () {
		
	}//Start
}//End
