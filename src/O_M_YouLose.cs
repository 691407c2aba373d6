/*
 * Plays the lose animation. Once the animation has finished while the menu is at level 87, it
 * opens the lose table a single time; U_M_YouLose starts each round and resets that flag.
 */
using UnityEngine;

public class O_M_YouLose : MonoBehaviour {
    public static GameObject body;
    public static bool otherMenuInvite;
    public static float timeCr;
    void Update() {

        // otherMenuInvite stops the table from opening again on later frames.
        if (body.animation.isPlaying == false && otherMenuInvite == false && O_Menu.menuLevel == 87) {
            otherMenuInvite = true;
            O_M_YouLoseTable.U_M_YouLoseTable();
            UMenu.MenuOb(null, O_Menu.M_YouLoseTable, "Down", 86);
        }
    }
    public static void U_M_YouLose() {
        O_Audio.soundSource.PlayOneShot(O_Audio.TimeOut);
        timeCr = Time.time;
        body.animation.Play();
        otherMenuInvite = false;
    }
    void Start() {
        transform.localPosition = new Vector3(0, 0, 0);
        body = gameObject.transform.Find("M_YouLose").gameObject;
        body.animation["idle"].speed = 0.3f;
    }
}
