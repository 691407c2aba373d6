/*
 * Plays a victory animation and sound; once the animation has stopped while menu level 99 is
 * active, it opens the congratulations table from above once per U_M_Congratulations call.
 */
using UnityEngine;

public class O_M_Congratulations : MonoBehaviour {
	

	public static GameObject body;
	public static bool otherMenuInvite;
	public static float timeCr;

	void Update () {
	if ((!body.animation.isPlaying)&&(!otherMenuInvite)&&(O_Menu.menuLevel == 99))
		{ otherMenuInvite = true;
		O_M_CongratulationsTable.U_M_CongratulationsTable1(O_LevelSP.tipCongr);
		UMenu.MenuOb(null, O_Menu.M_CongratulationsTable, "Down", 98);
		}
	}
	
	public static void U_M_Congratulations()
	{ O_Audio.soundSource.PlayOneShot(O_Audio.victory);
	timeCr = Time.time;
	body.animation.Play();
	// Cleared after the animation starts, so Update may hand off again once this new animation
	// ends.
	otherMenuInvite = false;
	O_Menu.MusicStop(7f);
	}
	
	
	void Start () {
		transform.localPosition = new Vector3(0,0,0);
		
		body = gameObject.transform.Find("M_Congratulations").gameObject;
		body.animation["idle"].speed = 0.3f;
	}
}
