/*
 * Lose-screen panel with one button. Start sets its texts and builds the button, and Update
 * highlights the button and passes any global click to O_Clicked.
 */
using UnityEngine;

public class O_M_YouLoseTable : MonoBehaviour
{
    public const string bCloseName = "bClose";
    public GameObject bClose;
    string clickedName;
    void Update()
    {
        UMenu.ButtonLight(bClose, 1);
        if (O_Cursor.globalClickedObject)
        {
            O_Clicked(O_Cursor.globalClickedObject.name);
        }
    }
    void O_Clicked(string name)
    {
        switch (name)
        {
            case bCloseName:
                // Closing leaves the level: a screen change, removal of the level, and the menu
                // back at level 100. The global click is cleared so it isn't handled again on the
                // next frame.
                O_Level.timeCr = Time.time;
                Create.ScreenChange();
                Delete.Level();
                O_Menu.menuLevel2 = 0;
                O_Menu.menu.SendMessage("MenuLevel", 100);
                O_Cursor.globalClickedObject = null;
                break;
        }
    }
    public static void U_M_YouLoseTable()
    {
    }
    void AllText()
    {
        Utilites.SetText(bCloseName, gameObject, "buttonTryAgain");
        Utilites.SetText("textYouLose", gameObject, "textYouLose");
    }
    void Start()
    {
        transform.localPosition = new Vector3(0, 0, 0);
        Utilites.SetAnimDiam(gameObject);
        AllText();
        bClose = UMenu.SetButton(gameObject, "Empty", bCloseName);
    }
}
