/*
 * Drives a congratulations table menu in Unity. Start caches the table, its close button, an
 * artifact and two pivots into static fields, sets the texts, and removes the wallpaper text on
 * platforms 1 and 2. Each frame, Update lights the close button, passes any globally clicked
 * object to O_Clicked, and animates the artifact. The static U_M_CongratulationsTable1 works
 * through the go and artif fields set in Start. Closing saves the player, deletes the level and
 * opens the outro, adventure or arcade menu depending on the game mode.
 */
using UnityEngine;

public class O_M_CongratulationsTable : MonoBehaviour
{
    public const string bCloseName = "bClose";

    public static GameObject bClose;
    public static GameObject artif;

    private string clickedName;

    /// <summary>
    /// Static so that U_M_CongratulationsTable1 can reach the table; each Start overwrites it with
    /// its own object.
    /// </summary>
    public static GameObject go;
    public static GameObject artifactPivot1;
    public static GameObject artifactPivot2;
    

    /// <summary>
    /// Each value and "D" pair holds a current value and the target it eases toward.
    /// </summary>
    private float artRoll;
    private float artRollD;
    private float artY;
    private float artYD;
    private float artScale;
    private float artScaleD;

    private string menuChildName = "M_CongratulationsTable/";


    void Update()
    {
        UMenu.ButtonLight(bClose, 1);

        if (O_Cursor.globalClickedObject)
        {
            O_Clicked(O_Cursor.globalClickedObject.name);
        }

        FX();
      
    }
    void FX()
    {
        // The roll target swings between -6 and +6 degrees.
        artRollD = 6f * Mathf.Sin(Time.time *2.2f);
        artRoll = Utilites.CurveValue(artRoll, artRollD, 1.6f);
        artif.transform.localEulerAngles = new Vector3(0,0,artRoll);
        // The scale target runs from about 1.017 to 1.183; at time 0, cos is 1, giving 1.1 - 1/12
        // ≈ 1.017.
        artScaleD = 1.1f - Mathf.Cos(Time.time * 1.8f)/12f;
        artScale = Utilites.CurveValue3(artScale, artScaleD, 1.6f);
        artif.transform.localScale = new Vector3(artScale,artScale,artScale);
        // This value is not eased: it ranges from 0.85 to 1.35, so the pivot's y position runs
        // from 0.51 to 0.81.
        artYD = 1.1f - Mathf.Cos(Time.time * 1.8f) / 4 ;
        artifactPivot2.transform.localPosition = new Vector3(0, artYD *0.6f,0);
        // Multiplying by deltaTime keeps the spin at 260 degrees per second whatever the frame
        // rate.
        artifactPivot1.transform.Rotate(0,0, 260 * Time.deltaTime); 
        artifactPivot1.transform.localScale = new Vector3(1, 1, 1);
    }
    void O_Clicked(string name)
    {
        // Only the close button is handled; any other name does nothing.
        switch (name)
        {
            case bCloseName:
                Player.GameplayToPlayer();
                Player.Save(O_Menu.currentPlayer);
       
                Create.ScreenChange();
                Delete.Level();
                switch(O_Gameplay.gameMode)
                {
                    case "Adventure":
                    if (O_Gameplay.endAdventure)
                    {
                        O_M_Outro.U_M_Outro();
                        O_Menu.menuLevel = 22;
                    }
                    else
                    {
                        O_M_Adventure.U_M_Adventure();
                        O_Menu.menuLevel = 12;
                    }
                       
                  

                    break;
    
                    case "Arcade":
                    O_M_Arcade.U_M_Arcade();
                    O_Menu.menuLevel = 14;
                    break;
                }
                     // Clearing the click stops it from being handled again on the next frame.
                     O_Cursor.globalClickedObject = null;
                break;
        }
    }
    public static void U_M_CongratulationsTable1(int tip)
    {
        int cadrIndex = 1;
        // Tip 12 picks frame 26; any other tip picks frame tip + 1, so tip 3 gives frame 4.
        switch (tip)
        {
            case 12:
        
                cadrIndex = 1 + 25;
                   break;
            
            default:
           cadrIndex = 1 + tip;
                break;
        }
        Utilites.SetTextureCadr(artif, cadrIndex);



        // Tip 12 also switches the table to the second congratulations text.
        switch (tip)
        {
            case 12:

                Utilites.SetText("textTable", go, "textCongratulations2");
                break;


            default:

                Utilites.SetText("textTable", go, "textCongratulations1");
                break;
        }


    }
    void AllText()
    {
        Utilites.SetText("textTable", gameObject, "textCongratulations1");
        Utilites.SetText(bCloseName, gameObject, "buttonDone");
        Utilites.SetText("textAchievementRetr", gameObject, "textAchievementRetr");
        Utilites.SetText("textWallPaperAvailable", gameObject, "textWallPaperAvailable");

    }
    void Start()
    {
        transform.localPosition = new Vector3(0, 0, 0f);
        Utilites.SetAnimDiam(gameObject);
        AllText();
        go = gameObject;    
        artScale = 1f;
        artScaleD = 1f;
        bClose = UMenu.SetButton(gameObject, string.Empty, bCloseName);
        artif = gameObject.transform.Find(menuChildName + "artifact").gameObject;
        // Frame 12 is shown until U_M_CongratulationsTable1 picks a frame.
        Utilites.SetTextureCadr(artif, 12);
        artifactPivot1 = gameObject.transform.Find("artifactPivot1").gameObject;
        artifactPivot2 = gameObject.transform.Find("artifactPivot1/artifactPivot2").gameObject;
    



        // Platforms 1 and 2 lose the wallpaper text; platform 5 and any other platform keep it.
        switch (O_Menu.ourPlatform)
        {
            case 5:
                break;
            case 1:
            case 2:

                Destroy(gameObject.transform.Find("textWallPaperAvailable").gameObject);
                break;
        }
      
    }


}
