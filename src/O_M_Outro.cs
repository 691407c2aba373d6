/*
 * Runs a scripted outro scene as a per-frame state machine whose step is held in the static
 * levelBeh. Each Update first passes any clicked object to O_Clicked, then eases the caption and
 * table alphas toward their targets, then runs one step of O_LevelBeh. U_M_Outro arms the sequence
 * at state 10 and clears the character materials, which Start has found and built beforehand.
 * State 10 starts five texture loads and waits for all five to finish. The sequence then fades in
 * characters, plays the chest animation, shows six caption pages that each wait for a mouse press,
 * and brings up clocks and a logo; its last state destroys the loaded textures and hands over to
 * the M_Stump menu.
 */
using UnityEngine;
using System.Collections;
using Random = UnityEngine.Random;
//======================================================================
// Class:       O_M_Outro
//======================================================================
public class O_M_Outro : MonoBehaviour 
{
    /// <summary>
    /// Path prefix for the children that Start looks up under the M_Outro sub-object.
    /// </summary>
    private               string menuChildName = "M_Outro/";
    public const          string  bCloseName = "bClose";
    public  GameObject         bClose;
             
    public  GameObject     textTable;

    public  GameObject     pers0;
    public  GameObject     pers12;
    public  GameObject     pers13;
    public  GameObject     pers14;
    public  GameObject     clock0;
    public  GameObject     clock1;
    public  GameObject     clock2;
    public  GameObject     logo1;
    public  GameObject     logo2;
    public  GameObject     body;
    public  GameObject     table;
    public  GameObject     coffer;
            
    public  GameObject     persIco;

    /// <summary>
    /// Instance copy of levelBeh, refreshed at the top of every O_LevelBeh call so the component
    /// shows the current step.
    /// </summary>
    public   int           levelBeh1;
    /// <summary>
    /// Current step of the outro state machine, static so U_M_Outro can set it without an instance.
    /// Start sets 0, which matches no case, so nothing runs until U_M_Outro sets 10.
    /// </summary>
    public static int   levelBeh;

    /// <summary>
    /// Indexed directly by the chest child number: Start fills only slots 2 through 12, so slots 0
    /// and 1 stay null.
    /// </summary>
    private GameObject[] cofferArt = new GameObject[15];

    /// <summary>
    /// Each finished LoadTexture coroutine adds one to this; state 110 waits for 5, the number of
    /// loads started in state 10.
    /// </summary>
    public static int countLoadedTex;
    /// <summary>
    /// These materials are static so U_M_Outro can reset their alpha without an instance; they stay
    /// null until Start has run.
    /// </summary>
    public static Material    matPers0;
    public static Material    matPers12;
    public static Material    matPers13;
    public static Material    matPers14;
    /// <summary>
    /// Start builds matFont and matFontTap on the font texture: matFont carries the caption alpha,
    /// and matFontTap belongs to the textTap object.
    /// </summary>
    public static Material    matFont;    
    public static Material    matFontTap;    
    public static Material    matLogo;    
    private ParticleEmitter   particlesTextEmit;
    private ParticleEmitter   particlesPersEmit;
    private ParticleEmitter   particlesStreamEmit;
    private Transform         particlesPersTr;
    private Transform         cofferTr;
                 /// <summary>
                 /// Caption page to show; O_Text reloads the text whenever this differs from
                 /// levelTextOLD. State 10 sets both to 99999, so no reload happens until state 150
                 /// picks page 1.
                 /// </summary>
                 int          levelText;
    private      int          levelTextOLD;
    /// <summary>
    /// Time.time stamp that the timed states 240, 260 and 550 measure against.
    /// </summary>
    private      float        levelBehTime;
    /// <summary>
    /// Local X of the character particle emitter, written to particlesPersTr at the end of every
    /// O_LevelBeh call.
    /// </summary>
    private      float        partPersX;
    /// <summary>
    /// In the table and caption pairs, the states set the D field as a target, the current value is
    /// eased toward it every frame, and the states wait for exactly 0 or 1.
    /// </summary>
    private      float        alphaTable;
    private      float        alphaTableD;
    private      float        alphaText;
    private      float        alphaTextD;
    /// <summary>
    /// alphaPers is eased inside the states themselves. alphaPersD is not a target: it is the alpha
    /// of the pers14 material during the crossfade in state 250.
    /// </summary>
    private      float        alphaPers;
    private      float        alphaPersD;
    /// <summary>
    /// Uniform chest scale, eased toward cofferScaleD at the end of O_LevelBeh: state 180 sets the
    /// target to 1.5 and state 250 sets it back to 0.
    /// </summary>
    private      float        cofferScale;
    private      float        cofferScaleD;
    /// <summary>
    /// Records whether the text particle burst is on, so the sound plays and emit changes only once
    /// per fade.
    /// </summary>
    private      bool         particlesTextEmitEn;
    

    /// <summary>
    /// The alpha easers run before O_LevelBeh, so a target set by a state takes effect on the next
    /// frame, and the state polling it sees the eased value a frame after that.
    /// </summary>
    void Update()
    {
        // Any clicked object is passed by name; only bClose is acted on.
        if(O_Cursor.globalClickedObject)       O_Clicked(O_Cursor.globalClickedObject.name);

        O_Text();
        O_Table();
        O_LevelBeh();
    }

    //==================================================================
    // Texture Loading
    //==================================================================
    private IEnumerator LoadTexture(string texName, Material material)
    {
        string url = "file:///" + O_Menu.pathApplicationData 
                   + "/" + "Load" 
                   + "/" + texName;
        WWW www = new WWW(url);	
        // Suspends the coroutine until the file read finishes.
        yield return www;        
     
        // Each load creates a new texture; state 1000 destroys it again through the material's
        // mainTexture.
        Texture2D newTex = Create.Tex(1024, 1024, "RGBA"); 
        newTex.wrapMode = TextureWrapMode.Clamp;        
        www.LoadImageIntoTexture(newTex);  
        material.mainTexture = newTex;
        // The count rises only after the material holds its texture, so a count of 5 means all
        // five assignments are done.
        countLoadedTex++;
    }
    
    //==================================================================
    private void O_LevelBeh()
    {
        // The copy is taken first, so it shows the step that is about to run.
        levelBeh1 = levelBeh;
        switch(levelBeh)
        {
            // <------------------------------------------------
            // START 
            case 10:
                // Reset before the loads start, so a count left from an earlier run cannot satisfy
                // state 110.
                countLoadedTex = 0;
                StartCoroutine(LoadTexture("Texture/Story/PersAdventure0.png",  matPers0));
                StartCoroutine(LoadTexture("Texture/Story/PersAdventure12.png", matPers12));
                StartCoroutine(LoadTexture("Texture/Story/PersAdventure13.png", matPers13));
                StartCoroutine(LoadTexture("Texture/Story/PersAdventure14.png", matPers14));
                // The logo comes from a folder named by O_Menu.language.
                StartCoroutine(LoadTexture("Language/" + O_Menu.language
                                         + "/Logo.png",                         matLogo));
                
                // Alphas and targets are zeroed so the table, caption and chest start hidden and
                // grow from nothing once later states raise their targets.
                alphaTable        = 0;
                alphaTableD       = 0;
                alphaText         = 0;
                alphaTextD        = 0;
                levelText         = 99999;
                levelTextOLD      = levelText;
                cofferScale       = 0;
                cofferScaleD      = 0;
                
                //---------------------------
                levelBeh          = 110;  
                // The clocks and logos stay hidden until states 500 and 510 show them.
                clock0.renderer.enabled    = false;
                clock1.renderer.enabled    = false;
                clock2.renderer.enabled    = false;
                logo1 .renderer.enabled    = false;
                logo2 .renderer.enabled    = false;
            break;
            // -------------------------------------------------
            case 110: // пока текстуры грузятся
                if(countLoadedTex == 5)  {
                    levelBeh = 120;
                }
            break;
            // -------------------------------------------------
            // проявляется стол
            case 120:
                // This only sets the target; O_Table eases alphaTable, and this state polls until
                // it is exactly 1.
                alphaTableD = 1;
                if(alphaTable == 1)  {
                    levelBeh = 125;
                }
                break;
            // -------------------------------------------------
            // Начало
            case 125:
                O_Audio.soundSource.PlayOneShot(O_Audio.BonusSc);                
                // Particles are placed at X 0 while pers12 fades in and are stopped in state 140
                // once the picture is fully opaque.
                particlesPersEmit.emit = true;
                partPersX = 0f;
               
                levelBeh = 140; 
            break;
            // -------------------------------------------------
            // проявляется картинка
            case 140:
                // The fade advances one step per frame, and the state moves on only when
                // CurveValue3 returns exactly 1.
                alphaPers = Utilites.CurveValue3(alphaPers, 1, 1f);
                matPers12.color = new Color(1, 1, 1, alphaPers);
                if(alphaPers == 1)  {
                    particlesPersEmit.emit = false;
                    levelBeh = 150;
                }
            break;
            // -------------------------------------------------
            // проявляется текст
            case 150:
                // Setting page 1 makes O_Text load the Outro1 text on its next call; persIco stays
                // invisible on this page.
                levelText = 1;
                alphaTextD = 1;
                if(alphaText == 1)  {
                    levelBeh = 160;
                }
            break;
            // -------------------------------------------------
            // если нажато то текст обесцвечивается
            case 160:
                // GetMouseButton reports a held button, not a new press, so a button kept down
                // moves on as soon as the caption is fully shown; each later press state works the
                // same way.
                if(Input.GetMouseButton(0)) {
                    levelBeh = 180;
                }
            break;
            // -------------------------------------------------
            // картинка явно обесцвечивается
            case 180:
                // Setting both targets here starts the caption fading out and the chest growing
                // toward 1.5 while pers12 fades out below.
                alphaTextD   = 0;
                cofferScaleD = 1.5f;
                
                alphaPers = Utilites.CurveValue3(alphaPers, 0, 1f);
                matPers12.color = new Color(1, 1, 1, alphaPers);                
                if(alphaPers == 0)  {
                    levelBeh = 185;
                }                
            break;
            // -----------------------------------------------
            // Начало
            case 185:
                O_Audio.soundSource.PlayOneShot(O_Audio.BonusSc);                
                
                particlesPersEmit.emit = true;
                // The particle emitter moves to X -1.68 for the pers13 picture.
                partPersX = -1.68f;
                levelBeh  = 190; 
            break;
            // -----------------------------------------------
            // проявляется картинка
            case 190:
                alphaPers = Utilites.CurveValue3(alphaPers, 1, 1f);
                matPers13.color = new Color(1, 1, 1, alphaPers);
                if(alphaPers == 1)  {
                    particlesPersEmit.emit = false;
                    levelBeh = 200;
                }
            break;

            // -------------------------------------------------
            case 200:
                // Shows chest children 2 through 12, the same range Start filled, while the outro
                // clip plays.
                for(int i = 2; i <= 12; i++) {
                    cofferArt[i].renderer.enabled = true;
                }
                O_Audio.soundSource.PlayOneShot(O_Audio.BonusSc);
                // The clip runs at the 0.3 speed set in Start; state 220 polls isPlaying to find
                // its end.
                coffer.animation.Play("outro");
                levelBeh = 220;
            break;
            // -------------------------------------------------
            case 220:
                if(!coffer.animation.isPlaying)  {
                    for(int i = 2; i <= 12; i++) {
                        cofferArt[i].renderer.enabled = false;
                    }                    
                    // When the clip ends, the art objects are hidden again and Create.Sparks is
                    // called on child 12.
                    Create.Sparks(cofferArt[12], 104);
                    levelBeh = 230;
                }
            break;

            // -------------------------------------------------
            case 230:
                // Starts a stream burst that state 240 stops 0.6 seconds after this stamp.
                levelBehTime             = Time.time;
                particlesStreamEmit.emit = true;
                levelBeh                 = 240;
            break;
            // -------------------------------------------------
            case 240:
                if(Time.time - levelBehTime > 0.6f)     {
                    particlesStreamEmit.emit = false;
                    
                    // Sets up a crossfade: alphaPers runs from 1 down on pers13 while alphaPersD
                    // runs from 0 up on pers14, both at rate 0.5.
                    alphaPers = 1;
                    alphaPersD = 0;
                    levelBeh = 250;
                    
                    particlesPersEmit.emit = true;
                }
             break;
            // -------------------------------------------------
            case 250:
                // The chest target returns to 0, so the chest shrinks away at the end of each
                // O_LevelBeh call.
                cofferScaleD = 0;

                alphaPers = Utilites.CurveValue3(alphaPers, 0, 0.5f);
                matPers13.color = new Color(1, 1, 1, alphaPers);
                alphaPersD = Utilites.CurveValue3(alphaPersD, 1, 0.5f);
                matPers14.color = new Color(1, 1, 1, alphaPersD);
                // Only alphaPers is tested, so pers14 keeps whatever alpha alphaPersD has reached
                // at that moment.
                if(alphaPers == 0)  {
                    particlesPersEmit.emit = false;
                    levelBehTime = Time.time;
                    levelBeh = 260;
                }
             break;
            // -------------------------------------------------
            // Начало
            case 260:
                // Waits 0.6 seconds after the crossfade, then moves the particles to X 2.02 for
                // pers0.
                if(Time.time - levelBehTime > 0.6f)     {
                    particlesPersEmit.emit = true;
                    alphaPers = 0;
                    partPersX = 2.02f;
                    levelBeh  = 270; 
                }
            break;
            // -------------------------------------------------
            case 270:
                alphaPers = Utilites.CurveValue3(alphaPers, 1, 1f);
                matPers0.color = new Color(1, 1, 1, alphaPers);   
                
                if(alphaPers == 1)  {
                    particlesPersEmit.emit = false;
                    levelBeh = 280;
                }
             break;

            // -------------------------------------------------
            // проявляется текст
            case 280:
                // Page 2 uses icon frame 27 and, unlike page 1, shows persIco at the caption
                // alpha.
                levelText = 2;
                alphaTextD = 1;
                if(alphaText == 1)  {
                    levelBeh = 290;
                }
             break;
            // -------------------------------------------------
            // если нажато то текст обесцвечивается
            case 290:
                if(Input.GetMouseButton(0)) { 
                    levelBeh = 300;
                }
             break;
            // -------------------------------------------------
            // текст обесцвечивается
            case 300:
                // Pages 2 to 6 each run the same three steps across states 280 to 420: fade in and
                // wait for alpha 1, wait for a press, then fade out and wait for alpha 0.
                alphaTextD = 0;
                if(alphaText == 0)  {
                    levelBeh = 310;
                }
             break;
            // -------------------------------------------------
            // проявляется текст
            case 310:
                levelText = 3;
                alphaTextD = 1;
                if(alphaText == 1)  {
                    levelBeh = 320;
                }
             break;
            // -------------------------------------------------
            // если нажато то текст обесцвечивается
            case 320:
                if(Input.GetMouseButton(0)) { 
                    levelBeh = 330;
                }
            break;
            // -------------------------------------------------
            // текст обесцвечивается
            case 330:
                alphaTextD = 0;
                if(alphaText == 0)  {
                    levelBeh = 340;
                }
             break;
            // -------------------------------------------------
            // проявляется текст
            case 340:
                levelText = 4;
                alphaTextD = 1;
                if(alphaText == 1)  {
                    levelBeh = 350;
                }
             break;
            // -------------------------------------------------
            // если нажато то текст обесцвечивается
            case 350:
                if(Input.GetMouseButton(0)) { 
                    levelBeh = 360;
                }
            break;
            // -------------------------------------------------
            // текст обесцвечивается
            case 360:
                alphaTextD = 0;
                if(alphaText == 0)  {
                    levelBeh = 370;
                }
             break;
            // -------------------------------------------------
            // проявляется текст
            case 370:
                levelText = 5;
                alphaTextD = 1;
                if(alphaText == 1)  {
                    levelBeh = 380;
                }
             break;
            // -------------------------------------------------
            // если нажато то текст обесцвечивается
            case 380:
                if(Input.GetMouseButton(0)) { 
                    levelBeh = 390;
                }
            break;
            // -------------------------------------------------
            // текст обесцвечивается
            case 390:
                alphaTextD = 0;
                if(alphaText == 0)  {
                    levelBeh = 400;
                }
             break;
            // -------------------------------------------------
            // проявляется текст
            case 400:
                levelText = 6;
                alphaTextD = 1;
                if(alphaText == 1)  {
                    levelBeh = 410;
                }
            break;
            // -------------------------------------------------
            // если нажато то текст обесцвечивается
            case 410:
                if(Input.GetMouseButton(0)) { 
                    levelBeh = 420;
                }
            break;
            // -------------------------------------------------
            // текст обесцвечивается
            case 420:
                alphaTextD = 0;
                if(alphaText == 0)  {
                    // Reset to 1 so that state 430 fades pers0 and pers14 out together from fully
                    // visible.
                    alphaPers = 1;
                    levelBeh = 430;
                }
             break;

            // -------------------------------------------------
            // стол и перса обесцвечиваются
            case 430:
                // The table target drops to 0 at the same time, and O_Table eases it out.
                alphaTableD = 0;

                alphaPers = Utilites.CurveValue3(alphaPers, 0, 1f);
                matPers0 .color = new Color(1, 1, 1, alphaPers);
                matPers14.color = new Color(1, 1, 1, alphaPers);
                if(alphaPers == 0)  {
                    levelBeh = 500;
                }
            break;
            // -------------------------------------------------
            case 500:
                // The three clock objects were given matPers0 in Start, so hiding pers0 and
                // zeroing the material here lets state 510 fade the clocks in with the same
                // material.
                pers0.renderer.enabled = false;
                matPers0.color = new Color(1, 1, 1, 0);
                clock0.renderer.enabled = true;
                clock1.renderer.enabled = true;
                clock2.renderer.enabled = true;
                alphaPers = 0;
                levelBeh = 510;
            break;
            // -------------------------------------------------
            // проявляются Бумаги
            case 510:
                alphaPers = Utilites.CurveValue3(alphaPers, 1, 1f);
                matPers0.color = new Color(1, 1, 1, alphaPers); 
                if(alphaPers == 1) {
                    // Both logos share matLogo, so enabling them here and fading matLogo in state
                    // 520 brings them up together.
                    logo1.renderer.enabled = true;
                    logo2.renderer.enabled = true;
                    alphaPers = 0;
                    levelBeh = 520;
                }
            break;
            // -------------------------------------------------
            // проявляется Логотип
            case 520:
                alphaPers = Utilites.CurveValue3(alphaPers, 1, 1f);
                matLogo.color = new Color(1, 1, 1, alphaPers); 
                if(alphaPers == 1) {
                    levelBeh = 530;
                }
            break;
            // -------------------------------------------------
            case 530:
                // body plays its idle clip at the 0.3 speed set in Start; state 540 waits until
                // the clip stops.
                body.animation.Play("idle");
                levelBeh = 540;
            break;

            // -------------------------------------------------
            case 540: // до конца анимации
                if(!body.animation.isPlaying)  {
                    levelBehTime = Time.time;
                    // Sends MakeAction with 5000 to O_Menu.back, then state 550 waits 2 seconds
                    // from this stamp.
                    O_Menu.back.SendMessage("MakeAction", 5000);
                    levelBeh = 550;
                }
            break;
            // -------------------------------------------------
            case 550:
                if(Time.time - levelBehTime > 2) {
                    alphaPers = 0;
                    levelBeh = 560;
                }
            break;
            // -------------------------------------------------
            case 560:
                // From here on this state, not O_Text, drives matFontTap, because O_Text writes it
                // only while levelBeh is below 500.
                alphaPers = Utilites.CurveValue3(alphaPers, 1, 1f);
                matFontTap.color = new Color(1, 1, 1, alphaPers);
                if(alphaPers == 1) {
                    levelBeh = 600;
                }
            break;
            // -------------------------------------------------
            // если нажато то текст и перс обесцвечиваются
            case 600:
                if(Input.GetMouseButton(0)) {
                    // A press sends MakeAction with 5001 and starts the final fade of the logo and
                    // clocks at rate 2.
                    O_Menu.back.SendMessage("MakeAction", 5001);
                    levelBeh = 610;
                }
            break;
            // -------------------------------------------------
            case 610:
                alphaPers = Utilites.CurveValue3(alphaPers, 0, 2f);
                matLogo.color = new Color(1, 1, 1, alphaPers);                 
                matPers0.color = new Color(1, 1, 1, alphaPers);                 
                if(alphaPers == 0)  {
                    levelBeh = 1000;
                }
            break;
            // -------------------------------------------------
            // Destroy textures
            case 1000:
                // The counter is reset and the five textures created by the loads of state 10 are
                // destroyed.
                countLoadedTex = 0;
                Destroy(matPers0.mainTexture);
                Destroy(matPers12.mainTexture);
                Destroy(matPers13.mainTexture);
                Destroy(matPers14.mainTexture);
                Destroy(matLogo  .mainTexture);
                
                // Prepares the M_Stump menu and moves to it; levelBeh is left at 1000.
                O_M_Stump.U_M_Stump();
                UMenu.MenuOb(null, O_Menu.M_Stump, "Up", 19);
            break;
            // <------------------------------------------------
        }
        // Runs on every call whatever the state, so the particle emitter follows partPersX and the
        // chest follows its eased scale.
        particlesPersTr.localPosition = new Vector3(partPersX, 0, 1f);

        // With cofferScaleD at 1.5, the chest grows from 0 toward 1.5 from state 180 on, and it
        // shrinks back after state 250 sets the target to 0.
        cofferScale = Utilites.CurveValue3(cofferScale, cofferScaleD, 2f);
        cofferTr.localScale = new Vector3(cofferScale, cofferScale, cofferScale);
    }


    //==================================================================
    private void O_Text()
    {
        // The text and icon frame are reloaded only when the page changes, not every frame.
        if(levelTextOLD != levelText)
        {
            levelTextOLD = levelText;
            SetPersIcoTex();
            // Loads the text keyed Outro plus the page number (for example Outro3 for page 3) into
            // textTable with matFont.
            Utilites.SetText("textTable", gameObject, "Outro" + levelText, matFont);
        }
        
        // The caption alpha is eased at rate 1 and applied through matFont; states 150 to 420 poll
        // it for exactly 0 or 1.
        alphaText = Utilites.CurveValue3(alphaText, alphaTextD, 1);
        matFont.color = new Color(1, 1, 1, alphaText);

        // The icon is invisible on page 1 and follows the caption alpha on every other page value.
        switch(levelText) {
            case 1:
                persIco.renderer.material.color = new Color(1, 1, 1, 0);
            break;
            default:
                persIco.renderer.material.color = new Color(1, 1, 1, alphaText);
            break;
        }
        
        // The renderer is turned off only at exactly zero alpha.
        if(alphaText == 0)  {
            textTable.renderer.enabled = false;
        }
        else {
            textTable.renderer.enabled = true;
        }
        
        // Sound and particles start once when the alpha enters the band between 0.01 and 0.98,
        // which is partway through a fade in either direction, and stop once it leaves the band.
        if(alphaText > 0.01f && alphaText < 0.98f)  {
            if(!particlesTextEmitEn)  {
                O_Audio.soundSource.PlayOneShot(O_Audio.BonusSc);
                particlesTextEmit.emit = true;
                particlesTextEmitEn = true;
            }
        }
        else {
            if(particlesTextEmitEn)  {
                particlesTextEmit.emit = false;
                particlesTextEmitEn = false;
            }
        }
        
        // Before state 500 the tap line follows the caption at double slope, offset by one:
        // alphaText 0.5 gives 0, 0.75 gives 0.5 and 1 gives 1, so it appears only in the second
        // half of the fade.
        if(levelBeh < 500) {
            matFontTap.color = new Color(1, 1, 1, alphaText * 2 - 1);
        }
    }

    //==================================================================
    private void SetPersIcoTex()
    {
        // The frame stays at 1 for any page not listed, such as the 99999 start value.
        int kadr = 1;
        switch(levelText) {
            case 1: kadr = 26; break;
            case 2:	kadr = 27; break;
            case 3:	kadr = 1;  break;
            case 4:	kadr = 27; break;
            case 5:	kadr = 1;  break;
            case 6:	kadr = 1;  break;
        }

        Utilites.SetTextureCadr(persIco, kadr, false);
    }
	
    //==================================================================
    private void O_Table()
    {
        // States 120 and 430 set the target; state 120 waits for exactly 1, and the renderer is
        // off whenever the alpha is exactly 0.
        alphaTable = Utilites.CurveValue3(alphaTable, alphaTableD, 1);
        table.renderer.material.color = new Color(1, 1, 1, alphaTable);
        
        if(alphaTable == 0)  {
            table.renderer.enabled = false;
        }
        else {
            table.renderer.enabled = true;
        }
    }

    
    //==================================================================
    // Processing the menu click
    //==================================================================
    private void O_Clicked(string name)
    {
        // Clearing globalClickedObject after acting keeps the same click from being handled again
        // on the next frame.
        switch(name)
        {
            case bCloseName:
                UMenu.MenuOb(O_Menu.M_Scores, O_Menu.M_Menu, "Left", 1);
                O_Cursor.globalClickedObject  = null;
            break;
        }
    }

    //==================================================================
    // Create concreat menu
    //==================================================================
    public static void U_M_Outro()
    {
        // Arms the sequence at state 10 for the next Update and hides the four character pictures.
        // It reads the static materials, so Start must have run on an instance first.
        levelBeh = 10;
        matPers0 .color = new Color(1, 1, 1, 0);
        matPers12.color = new Color(1, 1, 1, 0);
        matPers13.color = new Color(1, 1, 1, 0);
        matPers14.color = new Color(1, 1, 1, 0);
    }    
	
    //==================================================================
    // Start()
    //==================================================================
    private void Start()
    {
        gameObject.transform.localPosition = new Vector3(0, 0, 0);
        Utilites.SetAnimDiam(gameObject);     
        
        // Waits in state 0, which has no case, until U_M_Outro is called.
        levelBeh = 0;
        particlesTextEmitEn = false;
        
        pers0   = gameObject.transform.Find(menuChildName + "pers0" ).gameObject;
        pers12  = gameObject.transform.Find(menuChildName + "pers12").gameObject;
        pers13  = gameObject.transform.Find(menuChildName + "pers13").gameObject;
        pers14  = gameObject.transform.Find(menuChildName + "pers14").gameObject;
        // renderer.material gives each character object its own material, stored in the statics
        // that the states fade.
        matPers0  = pers0 .renderer.material;
        matPers12 = pers12.renderer.material;
        matPers13 = pers13.renderer.material;
        matPers14 = pers14.renderer.material;
        
        // matLogo is created here and receives a texture only when state 10 loads Logo.png into
        // it.
        matLogo = new Material(Shader.Find("Transparent/Diffuse"));
        matLogo.color = new Color(1, 1, 1, 0);

        persIco = gameObject.transform.Find(menuChildName + "persIco").gameObject;
        persIco.renderer.material.color = new Color(1, 1, 1, 0);
        table   = gameObject.transform.Find(menuChildName + "border").gameObject;
        
        textTable           = gameObject.transform.Find("textTable").gameObject;        
        particlesTextEmit   = gameObject.transform.Find("particlesText")  .gameObject.GetComponent("ParticleEmitter") as ParticleEmitter;
        particlesTextEmit.emit = false;
        
        particlesStreamEmit = gameObject.transform.Find("particlesStream").gameObject.GetComponent("ParticleEmitter") as ParticleEmitter; 
        particlesStreamEmit.emit = false;
        
        GameObject gO = gameObject.transform.Find("particlesPers").gameObject;
        particlesPersEmit   = gO.GetComponent("ParticleEmitter") as ParticleEmitter;
        particlesPersTr     = gO.transform;
        particlesPersEmit.emit = false;
        
        matFont = new Material(Shader.Find("Transparent/Diffuse"));
        // Both text materials use mat.fontTexture and start fully transparent.
        matFont.mainTexture = mat.fontTexture;
        matFont.color = new Color(1, 1, 1, 0);
        textTable.renderer.material = matFont;
        
        matFontTap = new Material(Shader.Find("Transparent/Diffuse"));
        matFontTap.mainTexture = mat.fontTexture;
        matFontTap.color = new Color(1, 1, 1, 0);
        gameObject.transform.Find("textTap").gameObject.renderer.material = matFontTap;
        
        coffer = gameObject.transform.Find("M_AdventureCoff").gameObject;
        cofferTr = coffer.transform;
        // The chest clip is slowed to 0.3 and stopped; the chest starts at scale 0 and grows only
        // when cofferScaleD is raised.
        coffer.animation["outro"].speed = 0.3f;
        coffer.animation.Stop();
        cofferTr.localScale = new Vector3(0f, 0f, 0f);
        
        // Fills cofferArt[2..12] from the children art2 to art12; they start visible but are at
        // scale 0 along with the chest.
        for(int i = 2; i <= 12; i++) {
            cofferArt[i] = coffer.transform.Find("art" + i).gameObject;
            cofferArt[i].renderer.enabled = true;
        }
        
        clock0  = gameObject.transform.Find(menuChildName + "Clock00").gameObject;
        // The clocks share matPers0 with pers0, which is why states 500 to 610 fade the clocks
        // through that material.
        clock0.renderer.material = matPers0;
        clock1  = gameObject.transform.Find(menuChildName + "Clock01").gameObject;
        clock1.renderer.material = matPers0;
        clock2  = gameObject.transform.Find(menuChildName + "Clock02").gameObject;
        clock2.renderer.material = matPers0;
        logo1   = gameObject.transform.Find(menuChildName + "Logo01").gameObject;
        logo1.renderer.material = matLogo;
        logo2   = gameObject.transform.Find(menuChildName + "Logo03").gameObject;
        logo2.renderer.material = matLogo;
        
        clock0.renderer.enabled = false;
        clock1.renderer.enabled = false;
        clock2.renderer.enabled = false;
        logo1 .renderer.enabled = false;
        logo2 .renderer.enabled = false;

        body    = gameObject.transform.Find("M_Outro").gameObject;
        body.animation["idle"].speed = 0.3f;
        body.animation.Stop();
    }
}
