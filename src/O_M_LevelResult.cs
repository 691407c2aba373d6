/*
 * Drives the end-of-level results screen. ZeroVariable runs before a level to clear the stats and
 * record the starting score. U_M_LevelResult runs when the level ends to add the time bonus, work
 * out the level and total scores and pick which artefact image to show. Each frame, Update turns a
 * click or the Escape key into a button name, handles it in O_Clicked, then advances the step
 * counter `level` in O_Steps, which reveals one stat at a time, and animates the artefact in FX.
 * All the text objects are static and are looked up in Start, so the static methods need Start to
 * have run first.
 */
using UnityEngine;

public class O_M_LevelResult : MonoBehaviour
{
    public const string bCloseName  = "bClose";
    public const string bRelaxName  = "bRelax";
    /// <summary>
    /// Path prefix for children that sit under the M_LevelResult node; Start and the bRelax button
    /// lookup use it.
    /// </summary>
    private string menuChildName    = "M_LevelResult/";

    /// <summary>
    /// Step counter for the reveal sequence: 0 starts, 1 to 9 each reveal one stat, 10 jumps to 20,
    /// 20 writes every value at once, and 21 is idle with everything shown.
    /// </summary>
    public static int level;
    /// <summary>
    /// Time.time of the last reveal step; the step methods compare against it so reveals are spaced
    /// out over frames.
    /// </summary>
    private float levelTime;
    /// <summary>
    /// Running value for the score count-up in O_StepVar; it is set back to 0 when a count finishes
    /// so the next stat starts from zero.
    /// </summary>
    private float tempFloat;
    public GameObject bClose;
    public GameObject bRelax;
    private string clickedName;

    public static GameObject textTimeAward, textArtifact;

    public static GameObject textTopCollapse, textPiecesDestroyed, textBlocksDestroyed,
        textTimeSpent, textTimeBonus, textCoinsFound, textTotalCoins, textLevelScore, textTotalScore;

    public static GameObject[] princess = new GameObject[8];

    public static GameObject
        artefactTA, artefact,
        artifactPivot1, artifactPivot2;

    private float artRoll, artRollD, artYD;
    private float artScale;
    public static Material artefactMat;

    public static float topCollapse, piecesDestroyed, cellsDestroyed, blocksDestroyed,
        timeSpent, timeBonus, coinsFound, totalCoins, levelScore, totalScore;

    void Update ()
    {
        UMenu.ButtonLight(bClose, 1);
        UMenu.ButtonLight(bRelax, 0);

        // Escape counts as a press of the close button. When nothing is clicked the name is empty,
        // which matches no case in O_Clicked.
        if (Input.GetKeyDown(KeyCode.Escape)) // This is BACK in Android
            clickedName = bCloseName;
        else if (O_Cursor.globalClickedObject)
            clickedName = O_Cursor.globalClickedObject.name;
        else
            clickedName = string.Empty;

        O_Clicked(clickedName);
        O_Steps();
        FX();
    }

    /// <summary>
    /// The first close press during the reveal jumps straight to step 20, which fills in every
    /// stat; a press once the stats are shown leaves the screen. Both branches clear
    /// globalClickedObject so a click is handled only once.
    /// </summary>
    public static void O_Clicked(string name)
    {
        switch (name)
        {
            case bCloseName:
                // Only reached at step 20 or later; at that point the results are fully shown, so
                // the press moves on.
                if (level < 20)
                    level = 20;
                else
                    GoNext(O_Menu.M_LevelResult);
                O_Cursor.globalClickedObject = null;
            break;
            case bRelaxName:
                // The level is deleted before the screen moves to the relax menu.
                Delete.Level();
                UMenu.MenuOb(O_Menu.M_LevelResult, O_Menu.M_Relax, "Up", 93);
                O_Cursor.globalClickedObject = null;
            break;
        }
    }

    /// <summary>
    /// Leaves the results screen by game mode; for any other mode, such as TrophyWay, only
    /// Delete.Level runs.
    /// </summary>
    public static void GoNext(GameObject menuGo)
    {
        switch (O_Gameplay.gameMode)
        {
            case "Adventure":
                Create.ScreenChange();
                O_M_Adventure.U_M_Adventure(); // Hard code
                O_Menu.menu.SendMessage("MenuLevel", 12);
            break;
            case "Arcade":
                GoNextArcade();
            break;
        }
        
        Delete.Level();
    }

    /// <summary>
    /// Chooses the next arcade menu from the seven status entries of the current month and from
    /// which month the current level belongs to.
    /// </summary>
    public static void GoNextArcade()
    {
        Create.ScreenChange();
        int amount = 0;
        int nextMonth = 0;

        // Adds up the entries (month-1)*7+1 to (month-1)*7+7; for month 2 that is indices 8 to 14.
        for (int i = 1; i <= 7; i++)
            amount = amount + Player.arcadeLevelStatus[(Player.arcadeCurrentMonth - 1) * 7 + i];

        // Month of the current level, with levels counted from 1. The -0.01 keeps multiples of 7
        // in the month they end: level 7 gives floor(0.99)+1 = 1, level 8 gives floor(1.13)+1 = 2.
        // A level outside the current month becomes 0.
        nextMonth = (int)Mathf.Floor(Player.arcadeCurrentLevel / 7.0f - 0.01f) + 1;
        if (nextMonth != Player.arcadeCurrentMonth)
            nextMonth = 0;

        // A month total of 28 (for example seven entries of 4) with the castle lock at 0 opens the
        // castle view for this month. Otherwise a level in another month goes back to the arcade
        // map, and a level in the same month goes to menu level 100.
        if (amount == 28 && Player.arcadeCastleLock[Player.arcadeCurrentMonth] == 0)
        {
            O_Menu.showArcadeMCastle    = Player.arcadeCurrentMonth;
            O_Menu.menuLevel            = 15;
        }
        else if (nextMonth == 0)
        {
            O_M_Arcade.U_M_Arcade();
            O_Menu.menuLevel = 14;
        }
        else
        {
            O_Menu.menuLevel2    = 0;
            O_Menu.menu.SendMessage("MenuLevel", 100);
        }
    }

    /// <summary>
    /// Runs every frame to animate the artefact. The roll target swings ±6 degrees, and the scale
    /// moves between about 1.017 and 1.183 (1.1 minus cos/12).
    /// </summary>
    void FX()
    {
        artRollD = 6 * Mathf.Sin(Time.time * 2.2f);
        artRoll = Utilites.CurveValue(artRoll, artRollD, 2);
        artefact.transform.localEulerAngles = new Vector3(0, 0, artRoll);
        artefactTA.transform.localEulerAngles = new Vector3(0, 0, artRoll);
        artScale = 1.1f - Mathf.Cos(Time.time * 1.8f)/12;
        artefact.transform.localScale = new Vector3(artScale, artScale, artScale);
        artefactTA.transform.localScale = new Vector3(artScale, artScale, artScale);

        // Height runs from 0.85 to 1.35; times 0.6 this puts pivot 2 between 0.51 and 0.81.
        artYD =  1.1f - Mathf.Cos(Time.time * 1.8f)/4;
        artifactPivot2.transform.localPosition = new Vector3(0, artYD*0.6f, 0);
        artifactPivot1.transform.Rotate (0, 0, 260 * Time.deltaTime);
        // Sets the scale back to 1 on every frame, so the zero scale set in U_M_LevelResult only
        // hides the pivot until this Update next runs.
        artifactPivot1.transform.localScale = new Vector3(1, 1, 1);
    }

    private void O_Steps()
    {
        switch(level)
        {
            // Waits one frame at step 0 before the first reveal.
            case 0: level = 1;
            break;

            // Steps 1 to 7 each show their final value at once, every 0.2 s; steps 8 and 9 count
            // their score up first.
            case 1: O_StepVar2(textTimeBonus, timeBonus); // Int
            break;
            case 2: O_StepVarTime2(textTimeSpent, timeSpent);
            break;
            case 3: O_StepVar2(textTopCollapse, topCollapse);
            break;
            case 4: O_StepVar2(textPiecesDestroyed, piecesDestroyed);
            break;
            case 5: O_StepVar2(textBlocksDestroyed, blocksDestroyed);
            break;
            case 6: O_StepVar2(textCoinsFound, coinsFound);
            break;
            case 7: O_StepVar2(textTotalCoins, totalCoins);
            break;
            case 8: O_StepVar(textLevelScore, levelScore);
            break;
            case 9: O_StepVar(textTotalScore, totalScore);
            break;

            // Step 20 is also the target of the close button, so it writes every stat whether or
            // not its reveal step was reached, then parks at 21.
            case 10: level = 20;
            break;
            case 20:
                Utilites.U_Text(textTopCollapse, string.Empty + topCollapse);
                Utilites.U_Text(textPiecesDestroyed, string.Empty + piecesDestroyed);
                Utilites.U_Text(textBlocksDestroyed, string.Empty + blocksDestroyed);
                Utilites.U_Text(textTimeSpent, TimeToHumanTime(timeSpent));
                Utilites.U_Text(textTimeBonus, string.Empty + timeBonus);
                Utilites.U_Text(textCoinsFound, string.Empty + coinsFound);
                Utilites.U_Text(textTotalCoins, string.Empty + totalCoins);
                Utilites.U_Text(textLevelScore, string.Empty + levelScore);
                // The total score is cast to int, while the other stats are written as floats.
                Utilites.U_Text(textTotalScore, string.Empty + (int)totalScore);
                level = 21;
            break;
        }
    }

    /// <summary>
    /// Shows the stat as a whole number once 0.2 s has passed since the last step, plays a sound,
    /// makes sparks and moves to the next step. Before that time it does nothing, so the same step
    /// is tried again next frame.
    /// </summary>
    void O_StepVar2(GameObject textObject, float destination)
    {
        if (Time.time - levelTime > 0.2f)
        {
            levelTime = Time.time;

            O_Audio.soundSource.PlayOneShot(O_Audio.Dev05_P);
            Create.Sparks(textObject, 10);
            level ++;
            Utilites.U_Text(textObject, string.Empty + Mathf.Floor(destination));
        }
    }

    void O_StepVarTime2(GameObject textObject, float destination)
    {
        if (Time.time - levelTime > 0.2f)
        {
            levelTime = Time.time;
            string humanTime = TimeToHumanTime(destination);

            O_Audio.soundSource.PlayOneShot(O_Audio.Dev05_P);
            Create.Sparks(textObject, 10);
            level ++;
            Utilites.U_Text(textObject, humanTime);
        }
    }

    /// <summary>
    /// Formats seconds as a zero-padded mm:ss string, for example 125.7 gives minutes 2 and seconds
    /// floor(5.7) = 5, so "02:05". Minutes of 100 or more come out with three digits.
    /// </summary>
    private string TimeToHumanTime(float destination)
    {
        float timeMinutes = Mathf.Floor(destination / 60);
        float timeSeconds = Mathf.Floor(destination - timeMinutes * 60);

        string tMinSt = string.Empty + timeMinutes;
        if (tMinSt.Length == 1)
            tMinSt = "0" + tMinSt;

        string tSecSt = string.Empty + timeSeconds;
        if (tSecSt.Length == 1)
            tSecSt = "0" + tSecSt;

        return tMinSt + ":" + tSecSt;
    }

    /// <summary>
    /// Counts tempFloat up to the destination in about ten ticks, one every 0.07 s. For 250 the
    /// step is 25, so it reaches 250 after 10 ticks. For 5 the step is raised to 1, so it takes 5
    /// ticks. For 0 the first tick clamps to 0 and finishes at once.
    /// </summary>
    void O_StepVar(GameObject textObject, float destination) // Int
    {
        if (Time.time - levelTime > 0.07f)
        {
            levelTime = Time.time;
            float step = destination/10;
            if (step < 1)
                step = 1;
            tempFloat = tempFloat + step;

            // The clamp makes tempFloat land exactly on the destination, so the equality test
            // below can end the count.
            if (tempFloat > destination)
                tempFloat = destination;

            int memTimer = (int)Mathf.Floor(tempFloat);

            string memTimerSt = string.Empty + memTimer;

            if (tempFloat == destination)
            {
                O_Audio.soundSource.PlayOneShot(O_Audio.Dev05_EN);
                Create.Sparks(textObject, 10);
                tempFloat = 0;
                level ++;
            }
            else
                O_Audio.soundSource.PlayOneShot(O_Audio.menu_MC);

            Utilites.U_Text(textObject, memTimerSt);
        }
    }

    /// <summary>
    /// Does the same count-up as O_StepVar but formats the value as mm:ss. It has no time gate, so
    /// it advances on every call.
    /// </summary>
    void O_StepVarTime(GameObject textObject, float destination)
    {
        string memTimerSt;
        float step = destination/10;
        if (step < 1)
            step = 1;
        tempFloat = tempFloat + step;

        if (tempFloat > destination)
            tempFloat = destination;

        float timeMinutes = Mathf.Floor(tempFloat / 60);
        float timeSeconds = Mathf.Floor(tempFloat - timeMinutes * 60);

        string tMinSt = string.Empty + timeMinutes;
        if (tMinSt.Length == 1)
            tMinSt = "0" + tMinSt;

        string tSecSt = string.Empty + timeSeconds;
        if (tSecSt.Length == 1)
            tSecSt = "0" + tSecSt;

        memTimerSt = tMinSt + ":" + tSecSt;

        if (tempFloat == destination)
        {
            O_Audio.soundSource.PlayOneShot(O_Audio.Dev05_EN);
            Create.Sparks(textObject, 10);
            tempFloat = 0;
            level ++;
        }
        else
            O_Audio.soundSource.PlayOneShot(O_Audio.Piets01P);

        Utilites.U_Text(textObject, memTimerSt);
    }

    /// <summary>
    /// Resets all stats and restarts the step counter. levelScore is set to the current rounded-up
    /// score so that U_M_LevelResult can later subtract it and get the points gained in this level.
    /// </summary>
    public static void ZeroVariable()
    {
        topCollapse     = 0;
        piecesDestroyed = 0;
        cellsDestroyed  = 0;
        blocksDestroyed = 0;
        timeSpent       = 0;
        timeBonus       = 0;
        coinsFound      = 0;
        totalCoins      = 0;
        levelScore      = Mathf.Ceil(O_Gameplay.playerScore);
        totalScore      = 0;
        level = 0;

        Utilites.U_Text(textTopCollapse, string.Empty);
        Utilites.U_Text(textPiecesDestroyed, string.Empty);
        Utilites.U_Text(textBlocksDestroyed, string.Empty);
        Utilites.U_Text(textTimeSpent, string.Empty);
        Utilites.U_Text(textTimeBonus, string.Empty);
        Utilites.U_Text(textCoinsFound, string.Empty);
        Utilites.U_Text(textTotalCoins, string.Empty);
        Utilites.U_Text(textLevelScore, string.Empty);
        Utilites.U_Text(textTotalScore, string.Empty);
    }

    /// <summary>
    /// Needs ZeroVariable to have run at the start of the level, because levelScore still holds the
    /// starting score here.
    /// </summary>
    public static void U_M_LevelResult()
    {
        // Turns the remaining time bar into a bonus in hundreds; a bar of 0.57 gives floor(5.7) *
        // 100 = 500.
        timeBonus = Mathf.Floor(O_M_Console.scaleTimeBar*10) * 100;
        O_Gameplay.playerScoreTemp = O_Gameplay.playerScore = O_Gameplay.playerScore + timeBonus;
        Player.GameplayToPlayer();

        // Points gained this level: a start of 1200 and an end of 1850.4 give 1851 - 1200 = 651.
        levelScore  = Mathf.Ceil(O_Gameplay.playerScore) - levelScore;
        totalScore  = Mathf.Ceil(O_Gameplay.playerScore);

        totalCoins  = O_Gameplay.amountCouns;

        // Hides the artefact pivot until FX sets its scale back on the next frame of this screen.
        artifactPivot1.transform.localScale = new Vector3(0, 0, 0);

        switch (O_Gameplay.gameMode)
        {
            case "Adventure":
                // With no artefact texture the renderers keep their previous state.
                if (O_Level.artefTexture != null)
                {
                    artefactMat.mainTexture    = O_Level.artefTexture;
                    artefact.renderer.enabled  = true;
                    textArtifact.renderer.enabled = true;
                    artefactTA.renderer.enabled  = false;
                    textTimeAward.renderer.enabled = false;
                }
            break;
            case "Arcade":
                // Shows a time-award image at frame 30 + timeBarStatus.
                Utilites.SetTextureCadr(artefactTA, 30 + O_M_Console.timeBarStatus, false);

                // Keeps the best result for this level; the status is only ever raised, never
                // lowered.
                if (Player.arcadeLevelStatus[Player.arcadeCurrentLevel - 1] < O_M_Console.timeBarStatus + 2)
                    Player.arcadeLevelStatus[Player.arcadeCurrentLevel - 1] = O_M_Console.timeBarStatus + 2;

                artefactMat.mainTexture        = O_Level.artefTexture;
                artefact.renderer.enabled      = false;
                textArtifact.renderer.enabled  = false;
                artefactTA.renderer.enabled    = true;
                textTimeAward.renderer.enabled = true;
            break;
            case "TrophyWay":
            break;
        }
    }

    /// <summary>
    /// Fills the fixed labels by key. The value objects that change are the children with the "2"
    /// suffix found in Start.
    /// </summary>
    private void AllText()
    {
        Utilites.SetText(bCloseName, base.gameObject, "buttonDone", null);

        Utilites.SetText("textTopCollapse", base.gameObject, "textTopCollapse", null);
        Utilites.SetText("textGemsDestroyed", base.gameObject, "textGemsDestroyed", null);
        Utilites.SetText("textBlocksDestroyed", base.gameObject, "textBlocksDestroyed", null);
        Utilites.SetText("textTimeSpent", base.gameObject, "textTimeSpent", null);
        Utilites.SetText("textTimeBonus", base.gameObject, "textTimeBonus", null);
        Utilites.SetText("textCoinsFound", base.gameObject, "textCoinsFound", null);
        Utilites.SetText("textTotalCoins", base.gameObject, "textTotalCoins", null);
        Utilites.SetText("textArtifact", base.gameObject, "textArtifact", null);
        Utilites.SetText("textTimeAward", base.gameObject, "textTimeAward", null);

        Utilites.SetText("textLevelScore", base.gameObject, "textLevelScore", null);
        Utilites.SetText("textTotalScore", base.gameObject, "textTotalScore", null);
    }

	/// <summary>
	/// Looks up every child by path. Find returns null for a missing path, and reading .gameObject
	/// from null throws, so these names must match the scene hierarchy.
	/// </summary>
	void Start ()
    {
        transform.localPosition   = new Vector3(0, 0, 0);
        Utilites.SetAnimDiam(gameObject);
	    AllText();
        bClose        = UMenu.SetButton(gameObject, string.Empty, bCloseName);
        bRelax        = UMenu.SetButton(gameObject, menuChildName, bRelaxName);

        textTimeAward       = gameObject.transform.Find("textTimeAward").gameObject;
        textArtifact        = gameObject.transform.Find("textArtifact").gameObject;

        textTopCollapse     = gameObject.transform.Find("textTopCollapse2").gameObject;
        textPiecesDestroyed = gameObject.transform.Find("textPiecesDestroyed2").gameObject;
        textBlocksDestroyed = gameObject.transform.Find("textBlocksDestroyed2").gameObject;
        textTimeSpent       = gameObject.transform.Find("textTimeSpent2").gameObject;
        textTimeBonus       = gameObject.transform.Find("textTimeBonus2").gameObject;
        textCoinsFound      = gameObject.transform.Find("textCoinsFound2").gameObject;
        textTotalCoins      = gameObject.transform.Find("textTotalCoins2").gameObject;
        textLevelScore      = gameObject.transform.Find("textLevelScore2").gameObject;
        textTotalScore      = gameObject.transform.Find("textTotalScore2").gameObject;

        artefactTA          = gameObject.transform.Find(menuChildName + "timeBonus").gameObject;
        artefact            = gameObject.transform.Find(menuChildName + "artefact").gameObject;
        // A new material is made for the artefact so that U_M_LevelResult can swap its texture.
        artefactMat         = new Material(Shader.Find("Transparent/Diffuse"));
        artefactMat.color   = new Color(1, 1, 1, 1);
        artefact.renderer.material = artefactMat;

        artifactPivot1 = gameObject.transform.Find("artifactPivot1").gameObject;
        artifactPivot2 = gameObject.transform.Find("artifactPivot1/artifactPivot2").gameObject;
    }
}
