/*
 * Confirmation screen for removing the current player profile. U_M_ProfDelete writes that player's
 * name into the label that Start finds, so Start must have run before it is called. Update
 * highlights both buttons and routes clicks. Ok deletes the profile folder, clears the name slot
 * and makes the first remaining player current, then moves to the profiles menu, or to new-player
 * entry when no player is left.
 */
using UnityEngine;
using System.IO;
using Random = UnityEngine.Random;
//======================================================================
// Class:       O_M_ProfDelete
//======================================================================
public class O_M_ProfDelete : MonoBehaviour 
{
    public const          string  bCloseName  = "bClose";   
    public const          string  bOkName     = "bOk";  
    public  GameObject         bClose;   
    public  GameObject         bOk;
    private              string clickedName;

    private static GameObject playerNameM;
    //==================================================================
    //------------------------------------------------------------------
    void Update()
    {    
        UMenu.ButtonLight(bClose);
        UMenu.ButtonLight(bOk);

        // Each handled click clears globalClickedObject, so a click acts once.
        if(O_Cursor.globalClickedObject)       O_Clicked(O_Cursor.globalClickedObject.name);
    }
    //==================================================================
    // Create or update concreat menu
    //==================================================================
    public static void U_M_ProfDelete()
    {
							Utilites.U_Text(playerNameM, O_Menu.playerName[O_Menu.currentPlayer]);
    }
    //==================================================================
    // Processing the menu click
    //==================================================================
    private void O_Clicked(string name)
    {
        switch(name)
        {
            case bCloseName:
                UMenu.MenuOb(O_Menu.M_ProfDelete, O_Menu.M_Profiles, "Left", 2);
                O_Cursor.globalClickedObject  = null;
            break;

            case bOkName:
                D_Player();
                O_Cursor.globalClickedObject  = null;
            break;
        }
    }
    //==================================================================
    // Delete Player
    //==================================================================
    private void D_Player()
    {
        bool have = false;
        // Deletes the folder recursively: for example, player 2 named X maps to
        // <pathConfig>/Player_2_X. The path is built from the name before the slot is cleared
        // below.
        Directory.Delete(@O_Menu.pathConfig
                        + "/Player_" + O_Menu.currentPlayer
                        + "_"        + O_Menu.playerName[O_Menu.currentPlayer], true);
        
        O_Menu.playerName[O_Menu.currentPlayer] = string.Empty;
        
        // Scans slots 1 to 4 in order and loads the first one with a name, so the lowest remaining
        // slot becomes current.
        for(int i = 1; i <= 4; i++)  {
            if(O_Menu.playerName[i] != string.Empty)  {
                have = true;
                O_Menu.currentPlayer = i;
                Player.Load(O_Menu.currentPlayer);
                break;
            }
        }
        
        // With no name left, the new-player screen is reset and shown instead of the profile list.
        if(have) { 
            O_M_Profiles.U_M_Profiles();
            UMenu.MenuOb(O_Menu.M_ProfDelete, O_Menu.M_Profiles, "Left", 2);
        }
        else {
            O_M_NewPlayer.U_M_NewPlayer();
            UMenu.MenuOb(O_Menu.M_ProfDelete, O_Menu.M_NewPlayer, "Left", 8);
        }
    }
    //==================================================================
    // Text
    //==================================================================
    private void AllText()
    {
        Utilites.SetText(bOkName, gameObject, "buttonDelete");
        Utilites.SetText(bCloseName, gameObject, "buttonNo");
        Utilites.SetText("textDeletePlayer", gameObject, "textDeletePlayer");
    }
    //==================================================================
    // Start()
    //==================================================================
    private void Start()
    {
        gameObject.transform.localPosition = new Vector3(0, 0, 0);
        Utilites.SetAnimDiam(gameObject);
        AllText();
        
        bClose     = UMenu.SetButton(gameObject, string.Empty, bCloseName);       
        bOk        = UMenu.SetButton(gameObject, string.Empty, bOkName); 
        playerNameM   = gameObject.transform.Find("playerName"  ).gameObject;
        // Removes the object at /_Menu/M_Options/M_Options/Back when this menu starts.
        Destroy(GameObject.Find("/_Menu/M_Options/M_Options/Back"));
    }
}
