/*
 * Holds the game's music and sound-effect sources and clips as static fields on one object, so
 * other code can play sounds without a reference to it. Start creates looping music sources and
 * three one-shot effect sources on this GameObject and loads each clip from Resources. Each frame,
 * Update copies the sound volume from O_Menu onto the effect sources and picks a target level of 0
 * or 1 for the menu music and for the current gameplay track from gameplayMusicEnable. It passes
 * both levels through Utilites.CurveValue3 and starts or stops each track around a volume of 0.02.
 * ChangeGPMusic changes which source musicGPReal points at, and Update then drives that one. Focus
 * handling drops the frame rate and pauses the AudioListener when the application is judged
 * unfocused, combining OnApplicationFocus with a fullscreen heartbeat stamped by OnGUI.
 */
using UnityEngine;

/// <summary>
/// Written for a single instance: a second instance's Start would overwrite every static field and
/// add another set of sources to its own object.
/// </summary>
public class O_Audio : MonoBehaviour
{
/// <summary>
/// Set to this component's GameObject at the top of Start, and every AudioSource is added to it, so
/// it must be assigned before L_Music or the effect sources are created.
/// </summary>
public static GameObject M_Camera;

public static AudioSource           musicMenu;

/// <summary>
/// The gameplay track that Update raises, lowers, starts and stops; it aliases one of musicGP1 to
/// musicGP4 or musicPuzzle and is musicGP1 after Start.
/// </summary>
public static AudioSource           musicGPReal;

public static AudioSource           musicGP1;
public static AudioSource           musicGP2;
public static AudioSource           musicGP3;
public static AudioSource           musicGP4;

public static AudioSource           musicPuzzle;


/// <summary>
/// Three one-shot sources for effects, each given O_Menu.soundVolume every frame; they differ only
/// in the priority set in Start.
/// </summary>
public static AudioSource           soundSource;
public static AudioSource           soundSourceLow;
public static AudioSource           soundSourceLow2;

public static AudioClip             menu_go;
public static AudioClip             menu_MC;
public static AudioClip             menu_MM;
public static AudioClip             menu_No;
public static AudioClip             Piets01D;
public static AudioClip             Piets01P;
public static AudioClip             BonusSc;
public static AudioClip             FX_Coff;
public static AudioClip             FX_Coin;

public static AudioClip             demonsIceFalling;
public static AudioClip             wood;
public static AudioClip             fire;
public static AudioClip             wind;
public static AudioClip             sparksLeaf;
public static AudioClip             sparksFlower;

public static AudioClip             Bonus3EN;
public static AudioClip             Bonus4EN;
public static AudioClip             Bonus5EN;
public static AudioClip             Bonus6EN;
public static AudioClip             Dev01_EN;
public static AudioClip             Dev01_P;
public static AudioClip             Dev02_EN;
public static AudioClip             Dev02_P;
public static AudioClip             dev03_P_loop;
public static AudioClip             Dev04_EN;
public static AudioClip             Dev04_P;
public static AudioClip             Dev05_EN;
public static AudioClip             Dev05_P;
public static AudioClip             FX_Blast;
public static AudioClip             FX_CTLC;
public static AudioClip             FX_PNM;
public static AudioClip             bonusMana;
public static AudioClip             bonusMana2;
public static AudioClip             MENU_OV;
public static AudioClip             Piets02D;
public static AudioClip             Piets03D;
public static AudioClip             Piets05D;


public static AudioClip             TimeAlrm;
public static AudioClip             TimeOut;



public static AudioClip             victory; 
public static AudioClip             ladybug;
public static AudioClip             bee;   

public static AudioClip             cofferClose; 
public static AudioClip             cofferOpen;

public static AudioClip             gong; 
public static AudioClip             levelCompleted; 

public static AudioClip             flyObj;

public static AudioClip             firework1;
public static AudioClip             firework2;

public static AudioClip ho_01_Crow;             
public static AudioClip ho_02_Card;
public static AudioClip ho_03_Mirror;
public static AudioClip ho_04_Light;
public static AudioClip ho_04_Mirror;
public static AudioClip ho_04_Ring;
public static AudioClip ho_06_Broom;
public static AudioClip ho_07_Bat;
public static AudioClip ho_09_Fire;
public static AudioClip ho_10_Bottle;
public static AudioClip ho_12_Cat;
public static AudioClip ho_14_Book;
public static AudioClip ho_17_Tomahawk;
public static AudioClip ho_19_Rune;
public static AudioClip ho_20_Daemons;
public static AudioClip ho_22_Snake;
public static AudioClip ho_23_Parrot;
public static AudioClip ho_28_Owl;
public static AudioClip ho_34_Gold;
public static AudioClip ho_38_Boomerang;
public static AudioClip ho_39_Flower;
public static AudioClip ho_40_Chameleon;
public static AudioClip ho_43_Note1;
public static AudioClip ho_43_Note2;
public static AudioClip ho_43_Note3;
public static AudioClip ho_43_Note4;
public static AudioClip ho_45_Bee;
public static AudioClip ho_52_Ladybug;
public static AudioClip ho_58_Frog;
public static AudioClip ho_68_Key;

public static AudioClip herb1;
public static AudioClip herb2;

public static AudioClip MD10Enable;
public static AudioClip MD10Take;
public static AudioClip MD11Take;
public static AudioClip MD12Enable;
public static AudioClip MD12Take;
public static AudioClip MD1Enable;
public static AudioClip MD1Fon;
public static AudioClip MD1Shot;
public static AudioClip MD1Take;
public static AudioClip MD2Enable;
public static AudioClip MD2Take;
public static AudioClip MD3Enable;
public static AudioClip MD3Fon;
public static AudioClip MD3Take;
public static AudioClip MD4Fon;
public static AudioClip MD4Take;
public static AudioClip MD5Enable;
public static AudioClip MD5Take;
public static AudioClip MD6Enable;
public static AudioClip MD6Take;
public static AudioClip MD7Enable;
public static AudioClip MD7Take;
public static AudioClip MD8Take;
public static AudioClip MD9Enable;
public static AudioClip MD9Fon;
public static AudioClip MD9Take;
public static AudioClip MDCharge;
public static AudioClip MDFly;
public static AudioClip MDMax;
public static AudioClip CrowMagic;
public static AudioClip IceDefenseExplode;
public static AudioClip IceDefenseSet;
public static AudioClip IceWave;
public static AudioClip ReadyGo;



    /// <summary>
    /// Selects the music in Update: -1 sends both menu and gameplay targets to 0, 1 raises gameplay
    /// and lowers menu, and any other value, including the default 0, raises the menu music once
    /// the start delay has passed.
    /// </summary>
    public static int                   gameplayMusicEnable;
    /// <summary>
    /// Position in the 1 to 4 gameplay track rotation used by ChangeGPMusic(0); at 0 no step has
    /// happened yet, so the first step gives 1.
    /// </summary>
    public static int                   changeGPMusicTip = 0;


/// <summary>
/// Rate handed to Utilites.CurveValue3; Update sets it to 1 every frame.
/// </summary>
private float speed;

/// <summary>
/// Menu music level before scaling by O_Menu.musicVolume; the D field is the target Update chooses
/// each frame, either 0 or 1. The GP1 pair below works the same way for musicGPReal.
/// </summary>
private float musicMenuVolume;
private float musicMenuVolumeD;

private float musicGP1Volume;
private float musicGP1VolumeD;


/// <summary>
/// Time.time of the last accepted play for each throttled sound helper; since these start at 0, a
/// call made before Time.time exceeds the helper's interval is dropped.
/// </summary>
public static float sound_MDFly_Time;
public static float sound_MDCharge_Time;
public static float sound_Bonus5EN_Time;
public static float sound_Blast_Time;
public static float sound_Bonus6EN_Time;
public static float soundBonusScTime;
public static float soundDestroyIceTime;
public static float soundDestroyPieceTime;
public static float SoundDestroyBlock3Time;
public static float soundEndOfMovingTime;
public static float soundFlyObjectScoreTime;


    /// <summary>
    /// Whether the application counts as focused; true from Start, written by OnApplicationFocus
    /// and FocusFullScreen, read by Focus every frame.
    /// </summary>
    public static bool focus;

    /// <summary>
    /// Time.time at Awake; the menu music target stays 0 until 0.6 seconds after it.
    /// </summary>
    private float timeHave;


/// <summary>
/// This frame's final menu and gameplay volumes, plus the values recorded when they last changed;
/// Play and Stop are only issued when the new value differs from the OLD one.
/// </summary>
private float volMenu;
private float volMenuOLD;
private float volGP;
private float volGPOLD;



/// <summary>
/// Time.time of the latest OnGUI call, used as a heartbeat by FocusFullScreen.
/// </summary>
private float frameCountTime;


void Update()
    {
        soundSource.volume = O_Menu.soundVolume;
        soundSourceLow.volume = O_Menu.soundVolume;
        soundSourceLow2.volume = O_Menu.soundVolume;


        speed = 1; 

        // Targets are reset to 0 every frame, so only the switch below can raise one; a track
        // whose case is not chosen heads toward silence.
        musicMenuVolumeD = 0;
       
        musicGP1VolumeD = 0;
       
       
       



        // With -1 neither target is raised, so both tracks fall toward silence and are stopped
        // once their volume drops under the threshold.
        switch (gameplayMusicEnable)
       {
           case -1:
               break;

           case 1:
               #region music Game Play
               // Menu target stays 0 here, so the menu track goes down while the gameplay track
               // goes up.
               musicGP1VolumeD = 1;
               #endregion
               break;

           default:
               // timeHave is only set in Awake, so this holds the menu target at 0 only during the
               // first 0.6 seconds after the object wakes; later frames pass at once.
               if(Time.time - timeHave > 0.6f)
               {
                  musicMenuVolumeD = 1;
               }

               break;
       }
       
        Focus();

        // The previous level, the target and speed go to Utilites.CurveValue3 and the result is
        // stored back, so each level carries over from frame to frame.
        musicMenuVolume = Utilites.CurveValue3(musicMenuVolume, musicMenuVolumeD, speed);

        musicGP1Volume = Utilites.CurveValue3(musicGP1Volume, musicGP1VolumeD, speed);


        // Scaled by the menu's music setting; e.g. musicVolume 0.5 with level 0.6 gives 0.3.
        volMenu = O_Menu.musicVolume * musicMenuVolume;

        volGP = O_Menu.musicVolume * musicGP1Volume;


        // Play and Stop are only considered when the volume changes, so a steady volume issues no
        // calls.
        if (volMenu != volMenuOLD)
        {
            volMenuOLD = volMenu;

            // Below 0.02 the track is stopped instead of left playing silently; e.g. musicVolume
            // 0.5 times level 0.03 is 0.015, which stops it, and a later Play starts the clip from
            // its beginning.
            if (volMenu < 0.02f)
            {
                if (musicMenu.isPlaying)
                {
                    musicMenu.Stop();
                }
            }
            else
            {

                if (!musicMenu.isPlaying)
                {
                    musicMenu.Play();
                }
            }
        }

        // The volume is only written while above the threshold, so a stopped menu track keeps its
        // last written volume.
        if (volMenu > 0.02f)
        {
            musicMenu.volume = volMenu;
        }



        // Same start and stop rule, applied to whichever source musicGPReal currently points at.
        if (volGP != volGPOLD)
        {
            volGPOLD = volGP;

            if (volGP < 0.02f)
            {
                if (musicGPReal.isPlaying)
                {
                    musicGPReal.Stop();
                }
            }
            else
            {
              
                if (!musicGPReal.isPlaying)
                {
                    musicGPReal.Play();
                }
            }
        }

        if (volGP > 0.02f)
        {
            musicGPReal.volume = volGP;
        }

        // musicGPReal gets volGP every frame, values under 0.02 included, so a source just
        // assigned by ChangeGPMusic, which L_Music created at volume 0, picks up the current level
        // here.
        musicGPReal.volume = volGP;

    }

	
 /// <summary>
 /// Refreshes focus from the fullscreen heartbeat first, then switches between full-speed settings
 /// and a slowed, muted mode.
 /// </summary>
 void Focus()
    {
        FocusFullScreen();

        if (focus)
        {
             // Focused: frame cap 600, keep running in the background, audio unpaused.
             Application.targetFrameRate = 600;
             Application.runInBackground = true;
             AudioListener.pause = false;
        }
        else
        {
            // Unfocused while O_Menu.menuLevel is above 80: no setting is changed here, so
            // whatever was last applied stays in force.
            if (O_Menu.menuLevel > 80)
            {
                if (O_Menu.menuLevel2 == 91 && (Time.time - O_M_Console.gamePause) > 0.8)
                {
                }
            }
            else
            {
                // Unfocused otherwise: cap at 10 frames per second, pause all audio through
                // AudioListener.pause, and stop running in the background.
                Application.targetFrameRate = 10;
                AudioListener.pause = true;
                Application.runInBackground = false;
            }
        }


    }






    /// <summary>
    /// Unity calls this when the application gains or loses focus. In the Windows editor the call
    /// is ignored and focus keeps its value; on every other platform focus ends up equal to state.
    /// </summary>
    void OnApplicationFocus(bool state)
    {
        
        if (Application.platform != RuntimePlatform.WindowsEditor)
        {
            if(O_Menu.ourPlatform == (int)OurPlatform.WebPlayer)
            {
                focus = true;
            }

            else
            {
                focus = state;
            }

            focus = state;
        }

    }

    
    
    /// <summary>
    /// Only in fullscreen and not on WebPlayer: if OnGUI has not stamped frameCountTime within the
    /// last second, focus becomes false, otherwise true, replacing what OnApplicationFocus set.
    /// E.g. last OnGUI at 10.0 and Time.time 11.2 gives 1.2 &gt; 1, so focus is false. Elsewhere
    /// focus is left as it is.
    /// </summary>
    void FocusFullScreen()
    {

        if (O_Menu.fullScreen && O_Menu.ourPlatform != (int)OurPlatform.WebPlayer)
        {
         

            if (Time.time - frameCountTime > 1)  
            {
                focus = false;

            }
            else
            {
                focus = true;
            }
        }
    }

    /// <summary>
    /// Stamps the heartbeat; if Unity calls OnGUI several times in one frame, it just rewrites the
    /// same time.
    /// </summary>
    void OnGUI()
    {
        frameCountTime = Time.time;
    }


#region SOUND

#region Sound Timer

    /// <summary>
    /// Each Sound_ helper below is a rate limiter: the clip plays only if more than its interval
    /// has passed since the last accepted play, and only then does the stamp move. E.g. with 0.1 s,
    /// calls at 2.00, 2.05 and 2.12 play at 2.00 and 2.12; the 2.05 call is dropped without moving
    /// the stamp.
    /// </summary>
    public static void Sound_MDFly()
    {
        if (Time.time - sound_MDFly_Time > 0.1f)
        {
            sound_MDFly_Time = Time.time;
            soundSource.PlayOneShot(MDFly);
        }
    }

    public static void Sound_MDCharge()
    {
        // Shortest interval here, 0.05 s, so this sound can repeat at most about 20 times a
        // second.
        if (Time.time - sound_MDCharge_Time > 0.05f)
        {
            sound_MDCharge_Time = Time.time;
            soundSource.PlayOneShot(MDCharge);
        }
    }

    public static void Sound_Blast()
    {
        if (Time.time - sound_Blast_Time > 0.15f)
        {
            sound_Blast_Time = Time.time;
            soundSource.PlayOneShot(FX_Blast);
        }
    }


    public static void Sound_Bonus6EN()
    {
        if (Time.time - sound_Bonus6EN_Time > 0.15f)
        {
            sound_Bonus6EN_Time = Time.time;
            soundSource.PlayOneShot(Bonus6EN);
        }
    }

    public static void Sound_Bonus5EN()
    {
        if (Time.time - sound_Bonus5EN_Time > 0.15f)
        {
            sound_Bonus5EN_Time = Time.time;
            soundSource.PlayOneShot(Bonus5EN);
        }
    }


    /// <summary>
    /// Plays Piets05D on the main source, at least 0.08 s apart.
    /// </summary>
    public static void SoundDestroyIce()
    {
        if (Time.time - soundDestroyIceTime > 0.08f)
        {
            soundDestroyIceTime = Time.time;
            soundSource.PlayOneShot(Piets05D);
        }
    }

    /// <summary>
    /// Routed to soundSourceLow, whose priority of 200 makes it less important to Unity than
    /// soundSource when too many voices play at once.
    /// </summary>
    public static void SoundFlyObjectScore()
    {
        if (Time.time - soundFlyObjectScoreTime > 0.15f)
        {
            soundFlyObjectScoreTime = Time.time;
            soundSourceLow.PlayOneShot(FX_Coin);
        }
    }

    public static void SoundBonusSc() 
    {
        if (Time.time - soundBonusScTime > 0.2f)
        {
            soundBonusScTime = Time.time;
            soundSource.PlayOneShot(BonusSc);
        }
    }
    

    /// <summary>
    /// Uses soundSourceLow2, priority 256, the least important of the three effect sources.
    /// </summary>
    public static void SoundEndOfMoving()
    {
        if (Time.time - soundEndOfMovingTime > 0.1f)
        {
            soundEndOfMovingTime = Time.time;
            soundSourceLow2.PlayOneShot(Piets01P);
        }
    }


    public static void SoundDestroyPiece()
    {
        if (Time.time - soundDestroyPieceTime > 0.1f)
        {
            soundDestroyPieceTime = Time.time;
            soundSourceLow.PlayOneShot(Piets01D);
        }
    }

    /// <summary>
    /// Shares soundSourceLow with SoundDestroyPiece but keeps its own stamp, so each helper
    /// throttles only itself.
    /// </summary>
    public static void SoundDestroyBlock3()
    {
        if (Time.time - SoundDestroyBlock3Time > 0.1f)
        {
            SoundDestroyBlock3Time = Time.time;
            soundSourceLow.PlayOneShot(Piets03D);
        }
    }

#endregion
 

 #region Music

    /// <summary>
    /// Stops all five gameplay tracks, then repoints musicGPReal and plays it. tip 0 advances the
    /// rotation and picks musicGP1 to musicGP4 in turn; tip 1 selects musicPuzzle without moving
    /// the rotation. Any other tip leaves musicGPReal as it was, so that track just restarts from
    /// its beginning.
    /// </summary>
    public static void ChangeGPMusic(int tip)
    {
        musicGP1.Stop();
        musicGP2.Stop();
        musicGP3.Stop();
        musicGP4.Stop();

        musicPuzzle.Stop();

        switch (tip)
        {
            case 0:
                
                // Wraps after 4: from 4 the increment gives 5, which resets to 1, and from the
                // initial 0 the first call gives 1, so the order runs 1, 2, 3, 4, 1.
                changeGPMusicTip++;
                if (changeGPMusicTip > 4)
                {
                    changeGPMusicTip = 1;
                }
                    


                switch (changeGPMusicTip)
                {
                    case 2:
                        
                        musicGPReal = musicGP2;

                        break;

                    case 3:

                        musicGPReal = musicGP3;

                        break;


                    case 4:

                        musicGPReal = musicGP4;

                        break;

                    // A rotation value of 1 lands here.
                    default:

                        musicGPReal = musicGP1;
                        break;
                }
                break;

                


            case 1:

                musicGPReal = musicPuzzle;
                break;
        }

        // Played directly because Update only calls Play when volGP changes, which a track switch
        // at a steady volume does not cause.
        musicGPReal.Play();


    }


#endregion
 /// <summary>
 /// Must run before any static helper or music call, because it creates every AudioSource on this
 /// object and fills each clip field.
 /// </summary>
 void Start()
    {


        M_Camera = gameObject;


        // Counts as focused at start until OnApplicationFocus or the fullscreen heartbeat says
        // otherwise.
        focus = true;

        musicMenu = L_Music("menu", 1);

        musicGP1 = L_Music("gp1", 0);
        musicGP2 = L_Music("gp2", 0);
        musicGP3 = L_Music("gp3", 0);
        musicGP4 = L_Music("gp4", 0);
        musicPuzzle = L_Music("puzzle", 0);

        // Default gameplay track before any ChangeGPMusic call.
        musicGPReal = musicGP1;
 

        soundSource = M_Camera.AddComponent<AudioSource>();
        // Unity priorities run from 0, most important, to 256, least important; these three values
        // order which effects Unity keeps when voices run short.
        soundSource.priority = 128;

        soundSourceLow = M_Camera.AddComponent<AudioSource>();
        soundSourceLow.priority = 200;

        soundSourceLow2 = M_Camera.AddComponent<AudioSource>();
        soundSourceLow2.priority = 256;

		
		// Each load looks under a Resources folder; a missing path, or an asset that is not an
		// AudioClip, leaves the field null through the as cast.
		menu_go                                 = Resources.Load("Audio/Sound/_GUI/menu_go") as AudioClip;
		// Field and asset names differ here: menu_MC loads ButtonClick and menu_MM loads
		// ButtonOver.
		menu_MC                                 = Resources.Load("Audio/Sound/_GUI/ButtonClick") as AudioClip;
		menu_MM                                 = Resources.Load("Audio/Sound/_GUI/ButtonOver") as AudioClip;
        menu_No                                 = Resources.Load("Audio/Sound/_GUI/No") as AudioClip;
        MENU_OV                                 = Resources.Load("Audio/Sound/_GUI/MENU_OV") as AudioClip;
        levelCompleted                          = Resources.Load("Audio/Sound/_GUI/levelCompleted") as AudioClip;                  
		
		Piets01D                                = Resources.Load("Audio/Sound/Piets01D") as AudioClip;
		Piets01P                                = Resources.Load("Audio/Sound/Piets01P") as AudioClip;
        BonusSc                                 = Resources.Load("Audio/Sound/BonusSc") as AudioClip;
		
        FX_Coff                                 = Resources.Load("Audio/Sound/FX_Coff") as AudioClip;
        FX_Coin                                 = Resources.Load("Audio/Sound/FX_Coin") as AudioClip;

        flyObj                                  = Resources.Load("Audio/Sound/_FX/flyObj") as AudioClip; 
        
        MD1Enable = Resources.Load("Audio/Sound/_Match3/_MD/MD1Enable") as AudioClip;
        MD1Fon = Resources.Load("Audio/Sound/_Match3/_MD/MD1Fon") as AudioClip;
        MD1Shot = Resources.Load("Audio/Sound/_Match3/_MD/MD1Shot") as AudioClip;
        MD1Take = Resources.Load("Audio/Sound/_Match3/_MD/MD1Take") as AudioClip;

        MD2Enable = Resources.Load("Audio/Sound/_Match3/_MD/MD2Enable") as AudioClip;
        MD2Take = Resources.Load("Audio/Sound/_Match3/_MD/MD2Take") as AudioClip;

        MD3Enable = Resources.Load("Audio/Sound/_Match3/_MD/MD3Enable") as AudioClip;
        MD3Fon = Resources.Load("Audio/Sound/_Match3/_MD/MD3Fon") as AudioClip;
        MD3Take = Resources.Load("Audio/Sound/_Match3/_MD/MD3Take") as AudioClip;

        MD4Fon = Resources.Load("Audio/Sound/_Match3/_MD/MD4Fon") as AudioClip;
        MD4Take = Resources.Load("Audio/Sound/_Match3/_MD/MD4Take") as AudioClip;

        MD5Enable = Resources.Load("Audio/Sound/_Match3/_MD/MD5Enable") as AudioClip;
        MD5Take = Resources.Load("Audio/Sound/_Match3/_MD/MD5Take") as AudioClip;

        MD6Enable = Resources.Load("Audio/Sound/_Match3/_MD/MD6Enable") as AudioClip;
        MD6Take = Resources.Load("Audio/Sound/_Match3/_MD/MD6Take") as AudioClip;

        MD7Enable = Resources.Load("Audio/Sound/_Match3/_MD/MD7Enable") as AudioClip;
        MD7Take = Resources.Load("Audio/Sound/_Match3/_MD/MD7Take") as AudioClip;

        MD8Take = Resources.Load("Audio/Sound/_Match3/_MD/MD8Take") as AudioClip;

        MD9Enable = Resources.Load("Audio/Sound/_Match3/_MD/MD9Enable") as AudioClip;
        MD9Fon = Resources.Load("Audio/Sound/_Match3/_MD/MD9Fon") as AudioClip;
        MD9Take = Resources.Load("Audio/Sound/_Match3/_MD/MD9Take") as AudioClip;

        MD10Enable = Resources.Load("Audio/Sound/_Match3/_MD/MD10Enable") as AudioClip;
        MD10Take = Resources.Load("Audio/Sound/_Match3/_MD/MD10Take") as AudioClip;

        MD11Take = Resources.Load("Audio/Sound/_Match3/_MD/MD11Take") as AudioClip;

        MD12Enable = Resources.Load("Audio/Sound/_Match3/_MD/MD12Enable") as AudioClip;
        MD12Take = Resources.Load("Audio/Sound/_Match3/_MD/MD12Take") as AudioClip;

        MDCharge = Resources.Load("Audio/Sound/_Match3/_MD/MDCharge") as AudioClip;
        MDFly = Resources.Load("Audio/Sound/_Match3/_MD/MDFly") as AudioClip;
        MDMax = Resources.Load("Audio/Sound/_Match3/_MD/MDMax") as AudioClip;

        gong = Resources.Load("Audio/Sound/_Match3/gong") as AudioClip;
        CrowMagic = Resources.Load("Audio/Sound/_Match3/CrowMagic") as AudioClip;
        IceDefenseExplode = Resources.Load("Audio/Sound/_Match3/IceDefenseExplode") as AudioClip;
        IceDefenseSet = Resources.Load("Audio/Sound/_Match3/IceDefenseSet") as AudioClip;
        IceWave = Resources.Load("Audio/Sound/_Match3/IceWave") as AudioClip;
        ReadyGo = Resources.Load("Audio/Sound/_Match3/ReadyGo") as AudioClip;
        
        ho_01_Crow = Resources.Load("Audio/Sound/_HO/01_Crow") as AudioClip;
        ho_02_Card = Resources.Load("Audio/Sound/_HO/02_Card") as AudioClip;
        ho_03_Mirror = Resources.Load("Audio/Sound/_HO/03_Mirror") as AudioClip;
        ho_04_Light = Resources.Load("Audio/Sound/_HO/04_Light") as AudioClip;
        ho_04_Mirror = Resources.Load("Audio/Sound/_HO/04_Mirror") as AudioClip;
        ho_04_Ring = Resources.Load("Audio/Sound/_HO/04_Ring") as AudioClip;
        ho_06_Broom = Resources.Load("Audio/Sound/_HO/06_Broom") as AudioClip;
        ho_07_Bat = Resources.Load("Audio/Sound/_HO/07_Bat") as AudioClip;
        ho_09_Fire = Resources.Load("Audio/Sound/_HO/09_Fire") as AudioClip;
        ho_10_Bottle = Resources.Load("Audio/Sound/_HO/10_Bottle") as AudioClip;
        ho_12_Cat = Resources.Load("Audio/Sound/_HO/12_Cat") as AudioClip;
        ho_14_Book = Resources.Load("Audio/Sound/_HO/14_Book") as AudioClip;
        ho_17_Tomahawk = Resources.Load("Audio/Sound/_HO/17_Tomahawk") as AudioClip;
        ho_19_Rune = Resources.Load("Audio/Sound/_HO/19_Rune") as AudioClip;
        ho_20_Daemons = Resources.Load("Audio/Sound/_HO/20_Daemons") as AudioClip;
        ho_22_Snake = Resources.Load("Audio/Sound/_HO/22_Snake") as AudioClip;
        ho_23_Parrot = Resources.Load("Audio/Sound/_HO/23_Parrot") as AudioClip;
        ho_28_Owl = Resources.Load("Audio/Sound/_HO/28_Owl") as AudioClip;
        ho_34_Gold = Resources.Load("Audio/Sound/_HO/34_Gold") as AudioClip;
        ho_38_Boomerang = Resources.Load("Audio/Sound/_HO/38_Boomerang") as AudioClip;
        ho_39_Flower = Resources.Load("Audio/Sound/_HO/39_Flower") as AudioClip;
        ho_40_Chameleon = Resources.Load("Audio/Sound/_HO/40_Chameleon") as AudioClip;
        ho_43_Note1 = Resources.Load("Audio/Sound/_HO/43_Note1") as AudioClip;
        ho_43_Note2 = Resources.Load("Audio/Sound/_HO/43_Note2") as AudioClip;
        ho_43_Note3 = Resources.Load("Audio/Sound/_HO/43_Note3") as AudioClip;
        ho_43_Note4 = Resources.Load("Audio/Sound/_HO/43_Note4") as AudioClip;
        ho_45_Bee = Resources.Load("Audio/Sound/_HO/45_Bee") as AudioClip;
        ho_52_Ladybug = Resources.Load("Audio/Sound/_HO/52_Ladybug") as AudioClip;
        ho_58_Frog = Resources.Load("Audio/Sound/_HO/58_Frog") as AudioClip;
        ho_68_Key = Resources.Load("Audio/Sound/_HO/68_Key") as AudioClip;

        Bonus3EN                                = Resources.Load("Audio/Sound/Bonus3EN") as AudioClip;
        Bonus4EN                                = Resources.Load("Audio/Sound/Bonus4EN") as AudioClip;
        Bonus5EN                                = Resources.Load("Audio/Sound/Bonus5EN") as AudioClip;
        Bonus6EN                                = Resources.Load("Audio/Sound/Bonus6EN") as AudioClip;
        Dev01_EN                                = Resources.Load("Audio/Sound/Dev01_EN") as AudioClip;
        Dev01_P                                 = Resources.Load("Audio/Sound/Dev01_P") as AudioClip;
        Dev02_EN                                = Resources.Load("Audio/Sound/Dev02_EN") as AudioClip;
        Dev02_P                                 = Resources.Load("Audio/Sound/Dev02_P") as AudioClip;
        dev03_P_loop                            = Resources.Load("Audio/Sound/dev03_P_loop") as AudioClip;
        Dev04_EN                                = Resources.Load("Audio/Sound/Dev04_EN") as AudioClip;
        Dev04_P                                 = Resources.Load("Audio/Sound/Dev04_P") as AudioClip;
        Dev05_EN                                = Resources.Load("Audio/Sound/Dev05_EN") as AudioClip;
        Dev05_P                                 = Resources.Load("Audio/Sound/Dev05_P") as AudioClip;
        FX_Blast                                = Resources.Load("Audio/Sound/FX_Blast") as AudioClip;
        FX_CTLC                                 = Resources.Load("Audio/Sound/FX_CTLC") as AudioClip;
        FX_PNM                                  = Resources.Load("Audio/Sound/FX_PNM") as AudioClip;
        bonusMana                               = Resources.Load("Audio/Sound/bonusMana") as AudioClip;
        bonusMana2                              = Resources.Load("Audio/Sound/bonusMana2") as AudioClip;
        
        Piets02D                                = Resources.Load("Audio/Sound/Piets02D") as AudioClip;
        Piets03D                                = Resources.Load("Audio/Sound/Piets03D") as AudioClip;
        Piets05D                                = Resources.Load("Audio/Sound/Piets05D") as AudioClip;
        TimeAlrm                                = Resources.Load("Audio/Sound/TimeAlrm") as AudioClip;
        TimeOut                                 = Resources.Load("Audio/Sound/TimeOut") as AudioClip;
		
		cofferClose                         	= Resources.Load("Audio/Sound/CofferClose") as AudioClip;
		cofferOpen                         		= Resources.Load("Audio/Sound/CofferOpen") as AudioClip;

        firework1                               = Resources.Load("Audio/Sound/_FX/Firework01") as AudioClip;
        firework2                               = Resources.Load("Audio/Sound/_FX/Firework02") as AudioClip;

        herb1                                   = Resources.Load("Audio/Sound/herb1") as AudioClip;
        herb2                                   = Resources.Load("Audio/Sound/herb2") as AudioClip;

        sparksFlower                            = Resources.Load("Audio/Sound/sparksFlower") as AudioClip;
        sparksLeaf                              = Resources.Load("Audio/Sound/sparksLeaf") as AudioClip;
        wind                                    = Resources.Load("Audio/Sound/wind") as AudioClip;
        ladybug                                 = Resources.Load("Audio/Sound/ladybug") as AudioClip;
        bee                                     = Resources.Load("Audio/Sound/bee") as AudioClip;
        fire                                    = Resources.Load("Audio/Sound/fire") as AudioClip;
        wood                                    = Resources.Load("Audio/Sound/wood") as AudioClip;
        demonsIceFalling                        = Resources.Load("Audio/Sound/demonsIceFalling") as AudioClip;

        victory                                 = Resources.Load("Audio/Sound/victory") as AudioClip;                              
    }



#region UTILS
    
#region Music Ref




    /// <summary>
    /// Adds a looping AudioSource to M_Camera holding the clip at Audio/Music/ plus name, starting
    /// at volume 0 so nothing is heard until Update raises the level for that track.
    /// </summary>
    AudioSource L_Music(string name, float volume)
    {
        AudioClip ac;

        AudioSource als = M_Camera.AddComponent<AudioSource>();

        ac = Resources.Load("Audio/Music/"+name) as AudioClip;
        als.clip = ac;
        als.loop = true;
        als.volume = 0;
       
        return als;
    }

#endregion

#endregion

#endregion

/// <summary>
/// Awake runs before Start and stamps timeHave, which starts the 0.6 second menu music delay in
/// Update.
/// </summary>
void Awake()
    {
        timeHave = Time.time;
    
    }
}
