/*
 * U_M_TimeIsUp plays the timeout sound and the body animation. Update then waits until the
 * animation stops while menuLevel is 97, and opens the time-up table once.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class O_M_TimeIsUp : MonoBehaviour {
	public static GameObject body;
	public static bool otherMenuInvite;
	public static float timeCr;

	void Update () {
		if(body.animation.isPlaying == false && otherMenuInvite == false && O_Menu.menuLevel == 97) {
			// The flag stops the table being opened again on later frames; U_M_TimeIsUp clears it
			// for the next timeout.
			otherMenuInvite = true;
			O_M_TimeIsUpTable.U_M_TimeIsUpTable();
			UMenu.MenuOb(null, O_Menu.M_TimeIsUpTable, "Down", 96);
		}
	}
	public static void U_M_TimeIsUp() {
		O_Audio.soundSource.PlayOneShot(O_Audio.TimeOut);
		timeCr = Time.time;
		body.animation.Play();
		otherMenuInvite = false;
	}
	void Start() {
		transform.localPosition				   = new Vector3(0f, 0f, 0f);
		body 										= gameObject.transform.Find("M_TimeIsUp").gameObject;
		body.animation["idle"].speed				= 0.3f;
	}
}
