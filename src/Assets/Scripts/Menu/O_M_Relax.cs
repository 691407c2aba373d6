/*
 * Shows a "click anywhere" screen; any left mouse press passes this menu to
 * O_M_LevelResult.GoNext.
 */
using UnityEngine;

public class O_M_Relax : MonoBehaviour {
	void Update () {
		if(Input.GetMouseButtonDown(0)) {
			O_M_LevelResult.GoNext(O_Menu.M_Relax);
		}
	}
	void AllText() {
		Utilites.SetText("textClickAnywhere"							, gameObject						, "textClickAnywhere");
	}
	void Start() {
		transform.localPosition				   = new Vector3(0f, 0f, 0f);
		AllText();
	}
}
