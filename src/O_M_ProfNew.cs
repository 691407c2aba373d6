/*
 * Name-entry screen for creating a new player profile. Update reads typed input except on platform
 * 5, blinks a cursor, and routes Enter, Escape and clicks. It also checks that the name is
 * non-empty and not used by slots 1 to 4, showing a warning and dimming Ok when that check fails.
 * Ok with an allowed name saves the current player, creates the new one in the slot chosen by
 * O_M_Profiles.newCurrentPlayer, makes it current and returns to the main menu. U_M_ProfNew clears
 * the entry and relies on the statics that Start fills.
 */
using UnityEngine;
using Random = UnityEngine.Random;
//======================================================================
// Class:       O_M_ProfNew
//======================================================================
public class O_M_ProfNew : MonoBehaviour 
{
    public const          string  bCloseName = "bClose"; 	
    public const          string  bOkName    = "bOk"; 
    public static GameObject     bClose;
    public static GameObject     bOk;
    public static GameObject     textAlreadyExist;
    
    public bool namePermit = true;
    private static GameObject playerNameM; 
    
    public  string        textCursor;
    public  bool          cursNameC;
    public  static bool          iPhoneKeyboardWasStart;
    public  static string     newName     = string.Empty;   
    public  static string     inputURL    = string.Empty;   
    private              string clickedName;  
    private              float        timeName;
    //==================================================================
    //------------------------------------------------------------------
    void OnGUI(){
    }
    //==================================================================
    void Update()
    {
        bool on = true;
        // On platform 5 this read is skipped, and newName keeps whatever it holds.
        if(O_Menu.ourPlatform != 5)  {
            newName = Utilites.InputPlayerName(newName);
        }     
        
        // Every 0.15 seconds the cursor toggles between a bar and a space, giving about 6.7
        // changes per second.
        if(Time.time - timeName > 0.15)
        {
            timeName     = Time.time;             
            cursNameC    = ! cursNameC;
            if(cursNameC == on)  { 	textCursor = "|";	}
            else                  {     textCursor = " ";   }
        }
        
        // Enter goes straight to the Ok handler, whatever is clicked.
        if(Input.GetKeyDown(KeyCode.Return)
        || Input.GetKeyDown(KeyCode.KeypadEnter)) {
            clickedName = bOkName; O_Clicked(clickedName);
        }
        UMenu.ButtonLight(bClose);
        
        // clickedName records which input this frame came from; the click handler below is called
        // with the clicked object's name directly.
        if(Input.GetKeyDown(KeyCode.Escape)) 
        {
            clickedName = bCloseName;            
        }
        else if(Input.GetKeyDown(KeyCode.Return)
        || Input.GetKeyDown(KeyCode.KeypadEnter)) {
            clickedName = bOkName;            
        }
        else
        {
            if(O_Cursor.globalClickedObject) 
            {  
                clickedName = O_Cursor.globalClickedObject.name;  
            }
            else {  
                clickedName = string.Empty;  
            } 
        }
        
        if(O_Cursor.globalClickedObject) 
            { O_Clicked(O_Cursor.globalClickedObject.name); }
        
        // namePermit is computed after the handlers above, so an Enter pressed this frame is
        // judged by the previous frame's result.
        namePermit = false;
        if(newName.Length > 0)
        {   
            // Exact, case-sensitive comparison against each of the four slots.
            if( O_Menu.playerName[1] != newName 
            &&  O_Menu.playerName[2] != newName 
            &&  O_Menu.playerName[3] != newName 
            &&  O_Menu.playerName[4] != newName)
            {
                namePermit = true;
                textAlreadyExist.transform.localScale = new Vector3(0, 0, 0);
            }
            else 
            {                
                // The warning is shown by giving it a nonzero scale and hidden with scale zero.
                textAlreadyExist.transform.localScale = new Vector3(0.5f, 1, 1);
            }
        }
        else  { textAlreadyExist.transform.localScale = new Vector3(0, 0, 0); }
        if(namePermit == on)  {
            UMenu.ButtonLight(bOk);
        }
        else {
            // Ok is drawn with the -1 ButtonLight variant while the name is not allowed.
            UMenu.ButtonLight(bOk, -1);
        }
        // The label shows the name followed by the current blink character.
        Utilites.U_Text(playerNameM, newName + textCursor);
    }
    //==================================================================
    // Create or update concreat menu
    //==================================================================
    public static void U_M_ProfNew()
    {
        newName = string.Empty;   
        Utilites.U_Text(playerNameM, newName);
        iPhoneKeyboardWasStart = false;
        textAlreadyExist.transform.localScale = new Vector3(0, 0, 0);
        // On platform 5 both buttons are collapsed to zero scale.
        if(O_Menu.ourPlatform == 5)
        {
            bClose.transform.localScale = new Vector3(0, 0, 0);
            bOk.transform.localScale    = new Vector3(0, 0, 0);   
        }
       
    }
    //==================================================================
    // Processing the menu click
    //==================================================================
    private void O_Clicked(string name)
    {
        switch(name)
        {
            case bCloseName:             
                UMenu.MenuOb(O_Menu.M_ProfNew, O_Menu.M_Profiles, "Right", 2);
                O_Cursor.globalClickedObject  = null;
            break;
            
            case bOkName:   
                if(namePermit)  {
                    // Saves the player that is still current, before currentPlayer is switched to
                    // the new slot.
                    Player.Save(O_Menu.currentPlayer);
                    Player.CreateNew(O_M_Profiles.newCurrentPlayer, newName);
                    O_Menu.currentPlayer = O_M_Profiles.newCurrentPlayer;
                    Player.SetCurrent();
                    O_M_Menu.U_M_Menu(); 
                    UMenu.MenuOb(O_Menu.M_ProfNew, O_Menu.M_Menu, "Up", 1);  
                }
                else {
                    // A refused Ok only plays the menu_No sound and stays on this screen.
                    O_Audio.soundSource.PlayOneShot(O_Audio.menu_No);
                }
                O_Cursor.globalClickedObject  = null;
            break;
        }
    }

    //==================================================================
    // Text
    //==================================================================
    private void AllText()
    {
        Utilites.SetText(bOkName, gameObject, "buttonOk");
        Utilites.SetText(bCloseName, gameObject, "buttonCancel");
        Utilites.SetText("textEnterName", gameObject, "textEnterName");
        Utilites.SetText("textUpTo9Characters", gameObject, "textUpTo9Characters");
        Utilites.SetText("textAlreadyExist", gameObject, "textAlreadyExist");
    }
    //==================================================================
    // Start()
    //==================================================================
    private void Start()
    {
        gameObject.transform.localPosition = new Vector3(0, 0, 0);
        Utilites.SetAnimDiam(gameObject);
        AllText();
        iPhoneKeyboardWasStart = false;
        
        bClose        = UMenu.SetButton(gameObject, string.Empty, bCloseName);       
        bOk           = UMenu.SetButton(gameObject, string.Empty, bOkName);
        playerNameM      = gameObject.transform.Find("playerName"   ).gameObject;
        Utilites.U_Text(playerNameM, string.Empty);
        textAlreadyExist = gameObject.transform.Find("textAlreadyExist").gameObject;
        textAlreadyExist.transform.localScale = new Vector3(0, 0, 0);
        // Removes the object at /_Menu/M_Options/M_Options/Back when this menu starts.
        Destroy(GameObject.Find("/_Menu/M_Options/M_Options/Back"));
    }

}
