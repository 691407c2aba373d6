/*
 * Runs the adventure-mode menu screen. Each frame it maps the player's adventure level to an
 * episode, a stage number and a character slot. It then fades in the matching character portrait
 * and, once that portrait is fully shown, the level's text table. Portrait textures are loaded
 * when a portrait starts to appear and destroyed when it has fully faded out. Clicks arriving
 * through O_Cursor.globalClickedObject are routed to the coffer, close, next and play buttons;
 * play may pass through a rating or purchase menu before StartGameplay hands control to gameplay.
 * Start must run first, because it fills the static fields that the static helpers such as
 * U_M_Adventure, SetEpisode and PositionTable read; a second instance's Start would overwrite
 * them.
 */
using UnityEngine;
using System.Collections;

public class O_M_Adventure : MonoBehaviour {

	/// <summary>
	/// These names are compared with O_Cursor.globalClickedObject.name in O_Clicked and O_Cheats,
	/// and Start passes them to UMenu.SetButton or UMenu.SetCheatsButton, so each must match the
	/// name of a child object.
	/// </summary>
	public const string bCloseName				= "bClose";
	public const string bNextName				= "bNext";
	public const string bPlayName				= "bPlay";
	public const string bCoffName				= "bCoff";
	public const string bCoffCloseName			= "bCoffClose";
	public const string bLevelNextName			= "bLevelNext";
	public const string bLevelPrevName			= "bLevelPrev";
	public const string bReloadTextName			= "bReloadText";
	
	public GameObject bMirror;
	public GameObject title;
	/// <summary>
	/// One texture slot per portrait, filled by LoadTexturePers. persTexCount holds 0 or 1 for each
	/// slot and records whether a load has been started, so O_Princes starts at most one load each
	/// time a portrait appears and destroys the texture when it fades out. The loops only touch
	/// indices 0 to 14.
	/// </summary>
	public Texture[] persTex 					= new Texture[16];
	public int[] persTexCount 					= new int[16];
	
	/// <summary>
	/// Rate passed to Utilites.CurveValue3 for both the portrait fades and the table fade.
	/// </summary>
	private float alphaSpeed					= 0.8f;
	
	/// <summary>
	/// Path prefix for children under the M_Adventure node; the portraits pers0 to pers14 and the
	/// coffer button are found through it.
	/// </summary>
	private string menuChildName = "M_Adventure/";
	
	static public GameObject bClose;
	static public GameObject bNext;
	static public GameObject bPlay;
	static public GameObject bLevelNext;
	static public GameObject bLevelPrev;
	static public GameObject bReloadText;
	static public GameObject textTable;
	static public GameObject go;
	static public GameObject coffer;
	static public GameObject bCoff;
	static public GameObject bCoffClose;			
	
	private string clickedName;
	
	/// <summary>
	/// Current and target alpha for each of the 15 portrait slots, allocated in Start. In each
	/// frame only slot currentPers gets target 1.
	/// </summary>
	static public float[] alphaPrinc;
	static public float[] alphaPrincD;
	
	/// <summary>
	/// Current and target alpha of the level text table, driven by O_Table.
	/// </summary>
	static public float alphaTable;
	static public float alphaTableD;
	
	/// <summary>
	/// Portrait objects, indexed by the same slot number that SetPers writes into currentPers.
	/// </summary>
	static public GameObject[] princess	 		= new GameObject[15];
	
	static public int episodeLevel;
	
	/// <summary>
	/// Portrait slot for the current level, set by SetPers; it indexes princess, alphaPrinc and
	/// alphaPrincD.
	/// </summary>
	static public int currentPers;
	private float speed;
	
	/// <summary>
	/// Set by the Next click. While it is true, O_Table fades the table out; when the alpha reaches
	/// 0, O_Table loads the new level's text and clears this flag.
	/// </summary>
	static public bool nextButton;
	
	private float scale;
	private float scaleD;
	private float pitch;
	private float pitchD;
	
	private string season;
	/// <summary>
	/// Last season string drawn into the title. Setting it to "for update" makes it differ from the
	/// looked-up value, so O_Title redraws the title on its next call.
	/// </summary>
	static public string seasonOLD;
	/// <summary>
	/// Suffix appended to the title; O_Cheats fills it only while cheats are on.
	/// </summary>
	private string titleTextAdd;
	
	/// <summary>
	/// Stage number from 1 to 12, set by SetEpisode and used to build the season key in O_Title.
	/// </summary>
	static public int stageNumber;
	
	/// <summary>
	/// True while the coffer is open. It blocks a second open or close and stops the idle sway in
	/// FX.
	/// </summary>
	static public bool cofferEn;
	
	static public ParticleEmitter particlesTextEmit;
	static public ParticleEmitter particlesPersEmit;
	/// <summary>
	/// True while the matching emitter is switched on, so the sound and the emit switch fire once
	/// per fade instead of every frame.
	/// </summary>
	static public bool particlesTextEmitEn;
	static public bool particlesPersEmitEn;
	
	static public Transform particlesPersTr;
	static public Transform cofferTr;
	

	/// <summary>
	/// The order of calls matters. SetEpisode and SetPers run first, so currentPers and stageNumber
	/// match this frame's level before anything is drawn. O_Cheats runs before O_Clicked and clears
	/// any cheat click it handles, so O_Clicked never sees those clicks. O_Cheats also rebuilds
	/// titleTextAdd before O_Title uses it.
	/// </summary>
	void Update(){
		
		O_Gameplay.gameMode					= "Adventure";
		SetEpisode();
		SetPers();
		
		if(O_Menu.cheats){
	 		O_Cheats();
		}
		UMenu.ButtonLight(bNext,1);
		UMenu.ButtonLight(bPlay,1);
		O_ButtonNextPlay();
		
		if(O_Cursor.globalClickedObject){
			O_Clicked(O_Cursor.globalClickedObject.name);
		}
		
		O_Coffer();		
		O_Title();		
		O_Princes();
		
		FX();		
	}
	
	/// <summary>
	/// Sine sways driven by Time.time. The coffer's z angle swings between 309 and 327 degrees (318
	/// plus or minus 9) at rate 0.8, but only while the coffer is closed; while it is open, this
	/// method leaves the coffer's rotation alone. The Play button rocks plus or minus 8 degrees
	/// about z at rate 1.2, with y kept at 180.
	/// </summary>
	private void FX(){
		float rot			= Mathf.Sin(Time.time * 0.8f) * 9f;
		if(!cofferEn){	
			cofferTr.localEulerAngles	= new Vector3(285.5f,0,318 + rot);
		}
		rot					= Mathf.Sin(Time.time * 1.2f) * 8f;
		bPlay.transform.localEulerAngles = new Vector3(0,180,rot);
		
	}
	
	/// <summary>
	/// The coffer and its button are shown from level 12 on (level greater than 11). Each branch
	/// checks the current active state first, so SetActiveRecursively runs only when the visibility
	/// actually changes, not every frame.
	/// </summary>
	private void O_Coffer(){
		if(Player.adventureCurrentLevel > 11){
			
			if(!coffer.active){
				coffer.SetActiveRecursively(true);
				bCoff.active	= true;
			}
		} else {
			
			if(coffer.active){
				coffer.SetActiveRecursively(false);
				bCoff.active	= false;
			}
		}
	}
	
	/// <summary>
	/// Cheat controls, reached only when O_Menu.cheats is true. The level buttons wrap within 1 to
	/// 181: Next from 181 gives 1 and Prev from 1 gives 181, so these buttons never land on level
	/// 0. Example: at level 181, Next gives 1, SetEpisode maps it to episode 13 and stage 1, and
	/// the forced seasonOLD makes the title redraw.
	/// </summary>
	private void O_Cheats(){
		
		UMenu.ButtonLight(bLevelNext, 10);
		UMenu.ButtonLight(bLevelPrev, 10);
		UMenu.ButtonLight(bReloadText, 10);
		UMenu.ButtonLight(bClose, 10);
		
		if(O_Cursor.globalClickedObject){
			
			string name		= O_Cursor.globalClickedObject.name;
			
			if(name == bReloadTextName){
				
				// The text data is reloaded, then PositionTable writes the current level's entry
				// into the table again.
				text.Reload();
				
				PositionTable();					
				O_Cursor.globalClickedObject	= null;
			}
			
			
			if(name == bLevelNextName){
				
				Player.adventureCurrentLevel++;
				if(Player.adventureCurrentLevel > 181) Player.adventureCurrentLevel = 1;
				seasonOLD 		= "for update";
				
				SetEpisode();
				
				
				PositionTable();
				O_Cursor.globalClickedObject					= null;	
			}	
			
			if(name == bLevelPrevName){
				
				Player.adventureCurrentLevel--;
				if(Player.adventureCurrentLevel < 1) Player.adventureCurrentLevel = 181;
				seasonOLD 		= "for update";
				SetEpisode();
				
				PositionTable();
				O_Cursor.globalClickedObject					= null;	
			}
		}
		
		titleTextAdd 	= string.Empty;
		// Example: at level 40 this gives ", Episode:4/Level:40". It only appears on screen when
		// O_Title redraws, which needs the season text to change or seasonOLD to be forced.
		titleTextAdd 	= ", Episode:" + stageNumber +"/Level:" + Player.adventureCurrentLevel;
		
	}
	
	/// <summary>
	/// Looks up the season text by stage; for example, stageNumber 4 reads key "season4". The title
	/// is rewritten only when that string differs from seasonOLD, so it is not reset every frame.
	/// The "as string" cast yields null if the entry is not a string.
	/// </summary>
	private void O_Title(){
		season			= text.tips["season" + stageNumber] as string;
		if(season != seasonOLD){
		
			seasonOLD	= season;
			Utilites.U_Text(title, season + titleTextAdd);
		}
		
	}
	
	private void O_Princes(){
		
		// All targets are cleared first, so exactly one portrait, currentPers, aims for full
		// opacity. Every other portrait fades toward 0.
		for (int i = 0; i <= 14; i++){
			alphaPrincD[i]				= 0;
		}
		alphaPrincD[currentPers]		= 1;
		
		for (int i = 0; i <= 14; i++){
			
			// Each alpha moves toward its target through Utilites.CurveValue3. The branches below
			// test for exactly 0, and later code tests for exactly 1.
			alphaPrinc[i]				= Utilites.CurveValue3(alphaPrinc[i],alphaPrincD[i],alphaSpeed);	
			princess[i].renderer.sharedMaterial.color   	= new Color(1,1,1,alphaPrinc[i]);
			// A fully transparent portrait stops rendering. If its texture was loaded, the texture
			// is destroyed and the flag reset, so it is loaded again the next time this portrait
			// appears.
			if(alphaPrinc[i] == 0){
				
				princess[i].renderer.enabled				= false;
				if(persTexCount[i] == 1){
					persTexCount[i]							= 0;
					Destroy(persTex[i]);
				}
			} else {
				
				princess[i].renderer.enabled				= true;
				// The first frame a portrait's alpha becomes non-zero starts an asynchronous load.
				// Until the load finishes, the portrait fades in with whatever texture its
				// material already holds.
				if(persTexCount[i] == 0){
					persTexCount[i]							= 1;
					StartCoroutine(LoadTexturePers(princess[i].renderer.sharedMaterial,  i)); 
					
				}	
			}
		}
		
		// Particles and a sound fire once while the current portrait is mid-fade, with alpha
		// between 0.01 and 0.98. The emitter is placed at the portrait's x, with y 0.5 and z 2.
		if(alphaPrinc[currentPers] > 0.01f && alphaPrinc[currentPers] < 0.98f){
			
			if(!particlesPersEmitEn){
				
				O_Audio.soundSource.PlayOneShot(O_Audio.BonusSc);
				particlesPersEmit.emit			= true;
				particlesPersEmitEn				= true;
				
				float posX						= princess[currentPers].transform.localPosition.x;
				particlesPersTr.localPosition	= new Vector3(posX,0.5f,2);
			}
			
		} else {
			if(particlesPersEmitEn){
				
				particlesPersEmit.emit			= false;
				particlesPersEmitEn				= false;
			}
		}
		
		// The table is only driven once the current portrait is fully opaque, or while nextButton
		// is fading the table out. As a result, the table text appears only after the character.
		if(alphaPrinc[currentPers] == 1){
			
			O_Table();			
		}
		if(nextButton){
			O_Table();
		}
	}
	
	
	IEnumerator LoadTexturePersOLD(Material mater, int tip)  {
		
		string url				= "file:///" + O_Menu.pathApplicationData +
									"/Load/Texture/Story/PersAdventure" + tip + ".png";
		WWW www					= new WWW(url);
		www.threadPriority		= ThreadPriority.Low;
		
		yield return www;
		persTex[tip]			= www.texture;		
		
		mater.mainTexture		= persTex[tip];
		
	}
	
	/// <summary>
	/// Builds a file URL from the slot index; for example, tip 3 ends in
	/// "/Load/Texture/Story/PersAdventure3.png" under O_Menu.pathApplicationData. The file is read
	/// at low thread priority. After the request finishes, a new 1024x1024 DXT5 texture is filled
	/// with LoadImageIntoTexture. Any texture already in the slot is destroyed before it is
	/// replaced. The result goes on the sharedMaterial, so every renderer using that material shows
	/// it.
	/// </summary>
	IEnumerator LoadTexturePers(Material mater, int tip)  {
		
		string url				= "file:///" + O_Menu.pathApplicationData +
									"/Load/Texture/Story/PersAdventure" + tip + ".png";
		WWW www					= new WWW(url);
		www.threadPriority		= ThreadPriority.Low;
		
		yield return www;
		Texture2D	newTex										= new Texture2D(1024,1024,TextureFormat.DXT5,false);
		www.LoadImageIntoTexture(newTex);
		if(persTex[tip] != null) Destroy(persTex[tip]);
		persTex[tip]			= newTex;		
		
		mater.mainTexture		= persTex[tip];		
	}
	
	
	private void O_Table(){
		
		// The default target is fully visible. A pending Next instead fades the table to 0. Once
		// the alpha reaches exactly 0, the flag is cleared and PositionTable swaps in the new
		// level's text while the table is invisible; later calls then fade it back in.
		alphaTableD						= 1;
		if(nextButton){
			alphaTableD					= 0;
			if(alphaTable == 0){
				nextButton				= false;
				PositionTable();
			}
		} 
			
		alphaTable							= Utilites.CurveValue3(alphaTable,alphaTableD,alphaSpeed);		
		textTable.renderer.sharedMaterial.color			= new Color(1,1,1,alphaTable);
		
		// The renderer is switched off at zero alpha and on at any other value.
		if(alphaTable == 0){
			
			textTable.renderer.enabled						= false;
		} else {
			
			textTable.renderer.enabled						= true;
		}
		
		// Same one-shot pattern as the portrait particles: sound and emission start when the table
		// enters the 0.01 to 0.98 range and stop when it leaves that range.
		if(alphaTable > 0.01f && alphaTable < 0.98f){
			
			if(!particlesTextEmitEn){
				
				O_Audio.soundSource.PlayOneShot(O_Audio.BonusSc);
				particlesTextEmit.emit		= true;
				particlesTextEmitEn			= true;
			}
			
		} else {
			if(particlesTextEmitEn){
				
				particlesTextEmit.emit		= false;
				particlesTextEmitEn			= false;
			}
		}
	}
    
	/// <summary>
	/// Maps the adventure level to an episode, writing the same value to BG.episodeNEW and
	/// Player.adventureCurrentEpisode.
	/// </summary>
	static public void SetEpisode(){
		
		// Level ranges: 0 to 11 give episode 13; 12 to 23 give 1; 24 to 37 give 2; 38 to 53 give
		// 3; 54 to 69 give 4; 70 to 85 give 5; 86 to 101 give 6; 102 to 117 give 7; 118 to 133
		// give 8; 134 to 149 give 9; 150 to 165 give 10; 166 to 181 give 11.
		switch(Player.adventureCurrentLevel){
		case 0:
			BG.episodeNEW 				= 13;
			Player.adventureCurrentEpisode 		= 13;
			break;
		case 1:
			BG.episodeNEW 				= 13;
			Player.adventureCurrentEpisode 		= 13;
			break;
		case 2:
			BG.episodeNEW 				= 13;
			Player.adventureCurrentEpisode 		= 13;
			break;
		case 3:
			BG.episodeNEW 				= 13;
			Player.adventureCurrentEpisode 		= 13;
			break;
		case 4:
			BG.episodeNEW 				= 13;
			Player.adventureCurrentEpisode 		= 13;
			break;
		case 5:
			BG.episodeNEW 				= 13;
			Player.adventureCurrentEpisode 		= 13;
			break;
		case 6:
			BG.episodeNEW 				= 13;
			Player.adventureCurrentEpisode 		= 13;
			break;
		case 7:
			BG.episodeNEW 				= 13;
			Player.adventureCurrentEpisode 		= 13;
			break;
		case 8:
			BG.episodeNEW 				= 13;
			Player.adventureCurrentEpisode 		= 13;
			break;
		case 9:
			BG.episodeNEW 				= 13;
			Player.adventureCurrentEpisode 		= 13;
			break;
		case 10:
			BG.episodeNEW 				= 13;
			Player.adventureCurrentEpisode 		= 13;
			break;
		case 11:
			BG.episodeNEW 				= 13;
			Player.adventureCurrentEpisode 		= 13;
			break;
		case 12:
			BG.episodeNEW 				= 1;
			Player.adventureCurrentEpisode 		= 1;
			break;
		case 13:
			BG.episodeNEW 				= 1;
			Player.adventureCurrentEpisode 		= 1;
			break;
		case 14:
			BG.episodeNEW 				= 1;
			Player.adventureCurrentEpisode 		= 1;
			break;
		case 15:
			BG.episodeNEW 				= 1;
			Player.adventureCurrentEpisode 		= 1;
			break;
		case 16:
			BG.episodeNEW 				= 1;
			Player.adventureCurrentEpisode 		= 1;
			break;
		case 17:
			BG.episodeNEW 				= 1;
			Player.adventureCurrentEpisode 		= 1;
			break;
		case 18:
			BG.episodeNEW 				= 1;
			Player.adventureCurrentEpisode 		= 1;
			break;
		case 19:
			BG.episodeNEW 				= 1;
			Player.adventureCurrentEpisode 		= 1;
			break;
		case 20:
			BG.episodeNEW 				= 1;
			Player.adventureCurrentEpisode 		= 1;
			break;
		case 21:
			BG.episodeNEW 				= 1;
			Player.adventureCurrentEpisode 		= 1;
			break;
		case 22:
			BG.episodeNEW 				= 1;
			Player.adventureCurrentEpisode 		= 1;
			break;
		case 23:
			BG.episodeNEW 				= 1;
			Player.adventureCurrentEpisode 		= 1;
			break;
		case 24:
			BG.episodeNEW 				= 2;
			Player.adventureCurrentEpisode 		= 2;
			break;
		case 25:
			BG.episodeNEW 				= 2;
			Player.adventureCurrentEpisode 		= 2;
			break;
		case 26:
			BG.episodeNEW 				= 2;
			Player.adventureCurrentEpisode 		= 2;
			break;
		case 27:
			BG.episodeNEW 				= 2;
			Player.adventureCurrentEpisode 		= 2;
			break;
		case 28:
			BG.episodeNEW 				= 2;
			Player.adventureCurrentEpisode 		= 2;
			break;
		case 29:
			BG.episodeNEW 				= 2;
			Player.adventureCurrentEpisode 		= 2;
			break;
		case 30:
			BG.episodeNEW 				= 2;
			Player.adventureCurrentEpisode 		= 2;
			break;
		case 31:
			BG.episodeNEW 				= 2;
			Player.adventureCurrentEpisode 		= 2;
			break;
		case 32:
			BG.episodeNEW 				= 2;
			Player.adventureCurrentEpisode 		= 2;
			break;
		case 33:
			BG.episodeNEW 				= 2;
			Player.adventureCurrentEpisode 		= 2;
			break;
		case 34:
			BG.episodeNEW 				= 2;
			Player.adventureCurrentEpisode 		= 2;
			break;
		case 35:
			BG.episodeNEW 				= 2;
			Player.adventureCurrentEpisode 		= 2;
			break;
		case 36:
			BG.episodeNEW 				= 2;
			Player.adventureCurrentEpisode 		= 2;
			break;
		case 37:
			BG.episodeNEW 				= 2;
			Player.adventureCurrentEpisode 		= 2;
			break;
		case 38:
			BG.episodeNEW 				= 3;
			Player.adventureCurrentEpisode 		= 3;
			break;
		case 39:
			BG.episodeNEW 				= 3;
			Player.adventureCurrentEpisode 		= 3;
			break;
		case 40:
			BG.episodeNEW 				= 3;
			Player.adventureCurrentEpisode 		= 3;
			break;
		case 41:
			BG.episodeNEW 				= 3;
			Player.adventureCurrentEpisode 		= 3;
			break;
		case 42:
			BG.episodeNEW 				= 3;
			Player.adventureCurrentEpisode 		= 3;
			break;
		case 43:
			BG.episodeNEW 				= 3;
			Player.adventureCurrentEpisode 		= 3;
			break;
		case 44:
			BG.episodeNEW 				= 3;
			Player.adventureCurrentEpisode 		= 3;
			break;
		case 45:
			BG.episodeNEW 				= 3;
			Player.adventureCurrentEpisode 		= 3;
			break;
		case 46:
			BG.episodeNEW 				= 3;
			Player.adventureCurrentEpisode 		= 3;
			break;
		case 47:
			BG.episodeNEW 				= 3;
			Player.adventureCurrentEpisode 		= 3;
			break;
		case 48:
			BG.episodeNEW 				= 3;
			Player.adventureCurrentEpisode 		= 3;
			break;
		case 49:
			BG.episodeNEW 				= 3;
			Player.adventureCurrentEpisode 		= 3;
			break;
		case 50:
			BG.episodeNEW 				= 3;
			Player.adventureCurrentEpisode 		= 3;
			break;
		case 51:
			BG.episodeNEW 				= 3;
			Player.adventureCurrentEpisode 		= 3;
			break;
		case 52:
			BG.episodeNEW 				= 3;
			Player.adventureCurrentEpisode 		= 3;
			break;
		case 53:
			BG.episodeNEW 				= 3;
			Player.adventureCurrentEpisode 		= 3;
			break;
		case 54:
			BG.episodeNEW 				= 4;
			Player.adventureCurrentEpisode 		= 4;
			break;
		case 55:
			BG.episodeNEW 				= 4;
			Player.adventureCurrentEpisode 		= 4;
			break;
		case 56:
			BG.episodeNEW 				= 4;
			Player.adventureCurrentEpisode 		= 4;
			break;
		case 57:
			BG.episodeNEW 				= 4;
			Player.adventureCurrentEpisode 		= 4;
			break;
		case 58:
			BG.episodeNEW 				= 4;
			Player.adventureCurrentEpisode 		= 4;
			break;
		case 59:
			BG.episodeNEW 				= 4;
			Player.adventureCurrentEpisode 		= 4;
			break;
		case 60:
			BG.episodeNEW 				= 4;
			Player.adventureCurrentEpisode 		= 4;
			break;
		case 61:
			BG.episodeNEW 				= 4;
			Player.adventureCurrentEpisode 		= 4;
			break;
		case 62:
			BG.episodeNEW 				= 4;
			Player.adventureCurrentEpisode 		= 4;
			break;
		case 63:
			BG.episodeNEW 				= 4;
			Player.adventureCurrentEpisode 		= 4;
			break;
		case 64:
			BG.episodeNEW 				= 4;
			Player.adventureCurrentEpisode 		= 4;
			break;
		case 65:
			BG.episodeNEW 				= 4;
			Player.adventureCurrentEpisode 		= 4;
			break;
		case 66:
			BG.episodeNEW 				= 4;
			Player.adventureCurrentEpisode 		= 4;
			break;
		case 67:
			BG.episodeNEW 				= 4;
			Player.adventureCurrentEpisode 		= 4;
			break;
		case 68:
			BG.episodeNEW 				= 4;
			Player.adventureCurrentEpisode 		= 4;
			break;
		case 69:
			BG.episodeNEW 				= 4;
			Player.adventureCurrentEpisode 		= 4;
			break;
		case 70:
			BG.episodeNEW 				= 5;
			Player.adventureCurrentEpisode 		= 5;
			break;
		case 71:
			BG.episodeNEW 				= 5;
			Player.adventureCurrentEpisode 		= 5;
			break;
		case 72:
			BG.episodeNEW 				= 5;
			Player.adventureCurrentEpisode 		= 5;
			break;
		case 73:
			BG.episodeNEW 				= 5;
			Player.adventureCurrentEpisode 		= 5;
			break;
		case 74:
			BG.episodeNEW 				= 5;
			Player.adventureCurrentEpisode 		= 5;
			break;
		case 75:
			BG.episodeNEW 				= 5;
			Player.adventureCurrentEpisode 		= 5;
			break;
		case 76:
			BG.episodeNEW 				= 5;
			Player.adventureCurrentEpisode 		= 5;
			break;
		case 77:
			BG.episodeNEW 				= 5;
			Player.adventureCurrentEpisode 		= 5;
			break;
		case 78:
			BG.episodeNEW 				= 5;
			Player.adventureCurrentEpisode 		= 5;
			break;
		case 79:
			BG.episodeNEW 				= 5;
			Player.adventureCurrentEpisode 		= 5;
			break;
		case 80:
			BG.episodeNEW 				= 5;
			Player.adventureCurrentEpisode 		= 5;
			break;
		case 81:
			BG.episodeNEW 				= 5;
			Player.adventureCurrentEpisode 		= 5;
			break;
		case 82:
			BG.episodeNEW 				= 5;
			Player.adventureCurrentEpisode 		= 5;
			break;
		case 83:
			BG.episodeNEW 				= 5;
			Player.adventureCurrentEpisode 		= 5;
			break;
		case 84:
			BG.episodeNEW 				= 5;
			Player.adventureCurrentEpisode 		= 5;
			break;
		case 85:
			BG.episodeNEW 				= 5;
			Player.adventureCurrentEpisode		= 5;
			break;
		case 86:
			BG.episodeNEW 				= 6;
			Player.adventureCurrentEpisode		= 6;
			break;
		case 87:
			BG.episodeNEW 				= 6;
			Player.adventureCurrentEpisode 		= 6;
			break;
		case 88:
			BG.episodeNEW 				= 6;
			Player.adventureCurrentEpisode 		= 6;
			break;
		case 89:
			BG.episodeNEW 				= 6;
			Player.adventureCurrentEpisode 		= 6;
			break;
		case 90:
			BG.episodeNEW 				= 6;
			Player.adventureCurrentEpisode 		= 6;
			break;
		case 91:
			BG.episodeNEW 				= 6;
			Player.adventureCurrentEpisode 		= 6;
			break;
		case 92:
			BG.episodeNEW 				= 6;
			Player.adventureCurrentEpisode 		= 6;
			break;
		case 93:
			BG.episodeNEW 				= 6;
			Player.adventureCurrentEpisode 		= 6;
			break;
		case 94:
			BG.episodeNEW 				= 6;
			Player.adventureCurrentEpisode 		= 6;
			break;
		case 95:
			BG.episodeNEW 				= 6;
			Player.adventureCurrentEpisode 		= 6;
			break;
		case 96:
			BG.episodeNEW 				= 6;
			Player.adventureCurrentEpisode 		= 6;
			break;
		case 97:
			BG.episodeNEW 				= 6;
			Player.adventureCurrentEpisode 		= 6;
			break;
		case 98:
			BG.episodeNEW 				= 6;
			Player.adventureCurrentEpisode 		= 6;
			break;
		case 99:
			BG.episodeNEW 				= 6;
			Player.adventureCurrentEpisode 		= 6;
			break;
		case 100:
			BG.episodeNEW 				= 6;
			Player.adventureCurrentEpisode 		= 6;
			break;
		case 101:
			BG.episodeNEW 				= 6;
			Player.adventureCurrentEpisode 		= 6;
			break;
		case 102:
			BG.episodeNEW 				= 7;
			Player.adventureCurrentEpisode 		= 7;
			break;
		case 103:
			BG.episodeNEW 				= 7;
			Player.adventureCurrentEpisode 		= 7;
			break;
		case 104:
			BG.episodeNEW 				= 7;
			Player.adventureCurrentEpisode 		= 7;
			break;
		case 105:
			BG.episodeNEW 				= 7;
			Player.adventureCurrentEpisode 		= 7;
			break;
		case 106:
			BG.episodeNEW 				= 7;
			Player.adventureCurrentEpisode 		= 7;
			break;
		case 107:
			BG.episodeNEW 				= 7;
			Player.adventureCurrentEpisode 		= 7;
			break;
		case 108:
			BG.episodeNEW 				= 7;
			Player.adventureCurrentEpisode 		= 7;
			break;
		case 109:
			BG.episodeNEW 				= 7;
			Player.adventureCurrentEpisode 		= 7;
			break;
		case 110:
			BG.episodeNEW 				= 7;
			Player.adventureCurrentEpisode 		= 7;
			break;
		case 111:
			BG.episodeNEW 				= 7;
			Player.adventureCurrentEpisode 		= 7;
			break;
		case 112:
			BG.episodeNEW 				= 7;
			Player.adventureCurrentEpisode 		= 7;
			break;
		case 113:
			BG.episodeNEW 				= 7;
			Player.adventureCurrentEpisode 		= 7;
			break;
		case 114:
			BG.episodeNEW 				= 7;
			Player.adventureCurrentEpisode 		= 7;
			break;
		case 115:
			BG.episodeNEW 				= 7;
			Player.adventureCurrentEpisode 		= 7;
			break;
		case 116:
			BG.episodeNEW 				= 7;
			Player.adventureCurrentEpisode 		= 7;
			break;
		case 117:
			BG.episodeNEW 				= 7;
			Player.adventureCurrentEpisode 		= 7;
			break;
		case 118:
			BG.episodeNEW 				= 8;
			Player.adventureCurrentEpisode 		= 8;
			break;
		case 119:
			BG.episodeNEW 				= 8;
			Player.adventureCurrentEpisode 		= 8;
			break;
		case 120:
			BG.episodeNEW 				= 8;
			Player.adventureCurrentEpisode 		= 8;
			break;
		case 121:
			BG.episodeNEW 				= 8;
			Player.adventureCurrentEpisode 		= 8;
			break;
		case 122:
			BG.episodeNEW 				= 8;
			Player.adventureCurrentEpisode 		= 8;
			break;
		case 123:
			BG.episodeNEW 				= 8;
			Player.adventureCurrentEpisode 		= 8;
			break;
		case 124:
			BG.episodeNEW 				= 8;
			Player.adventureCurrentEpisode 		= 8;
			break;
		case 125:
			BG.episodeNEW 				= 8;
			Player.adventureCurrentEpisode 		= 8;
			break;
		case 126:
			BG.episodeNEW 				= 8;
			Player.adventureCurrentEpisode 		= 8;
			break;
		case 127:
			BG.episodeNEW 				= 8;
			Player.adventureCurrentEpisode 		= 8;
			break;
		case 128:
			BG.episodeNEW 				= 8;
			Player.adventureCurrentEpisode 		= 8;
			break;
		case 129:
			BG.episodeNEW 				= 8;
			Player.adventureCurrentEpisode 		= 8;
			break;
		case 130:
			BG.episodeNEW 				= 8;
			Player.adventureCurrentEpisode 		= 8;
			break;
		case 131:
			BG.episodeNEW 				= 8;
			Player.adventureCurrentEpisode 		= 8;
			break;
		case 132:
			BG.episodeNEW 				= 8;
			Player.adventureCurrentEpisode 		= 8;
			break;
		case 133:
			BG.episodeNEW 				= 8;
			Player.adventureCurrentEpisode 		= 8;
			break;
		case 134:
			BG.episodeNEW 				= 9;
			Player.adventureCurrentEpisode 		= 9;
			break;
		case 135:
			BG.episodeNEW 				= 9;
			Player.adventureCurrentEpisode 		= 9;
			break;
		case 136:
			BG.episodeNEW 				= 9;
			Player.adventureCurrentEpisode 		= 9;
			break;
		case 137:
			BG.episodeNEW 				= 9;
			Player.adventureCurrentEpisode 		= 9;
			break;
		case 138:
			BG.episodeNEW 				= 9;
			Player.adventureCurrentEpisode 		= 9;
			break;
		case 139:
			BG.episodeNEW 				= 9;
			Player.adventureCurrentEpisode 		= 9;
			break;
		case 140:
			BG.episodeNEW 				= 9;
			Player.adventureCurrentEpisode 		= 9;
			break;
		case 141:
			BG.episodeNEW 				= 9;
			Player.adventureCurrentEpisode 		= 9;
			break;
		case 142:
			BG.episodeNEW 				= 9;
			Player.adventureCurrentEpisode 		= 9;
			break;
		case 143:
			BG.episodeNEW 				= 9;
			Player.adventureCurrentEpisode 		= 9;
			break;
		case 144:
			BG.episodeNEW 				= 9;
			Player.adventureCurrentEpisode 		= 9;
			break;
		case 145:
			BG.episodeNEW 				= 9;
			Player.adventureCurrentEpisode		= 9;
			break;
		case 146:
			BG.episodeNEW 				= 9;
			Player.adventureCurrentEpisode		= 9;
			break;
		case 147:
			BG.episodeNEW 				= 9;
			Player.adventureCurrentEpisode		= 9;
			break;
		case 148:
			BG.episodeNEW 				= 9;
			Player.adventureCurrentEpisode 		= 9;
			break;
		case 149:
			BG.episodeNEW 				= 9;
			Player.adventureCurrentEpisode 		= 9;
			break;
		case 150:
			BG.episodeNEW 				= 10;
			Player.adventureCurrentEpisode 		= 10;
			break;
		case 151:
			BG.episodeNEW 				= 10;
			Player.adventureCurrentEpisode 		= 10;
			break;
		case 152:
			BG.episodeNEW 				= 10;
			Player.adventureCurrentEpisode 		= 10;
			break;
		case 153:
			BG.episodeNEW 				= 10;
			Player.adventureCurrentEpisode 		= 10;
			break;
		case 154:
			BG.episodeNEW 				= 10;
			Player.adventureCurrentEpisode 		= 10;
			break;
		case 155:
			BG.episodeNEW 				= 10;
			Player.adventureCurrentEpisode 		= 10;
			break;
		case 156:
			BG.episodeNEW 				= 10;
			Player.adventureCurrentEpisode 		= 10;
			break;
		case 157:
			BG.episodeNEW 				= 10;
			Player.adventureCurrentEpisode 		= 10;
			break;
		case 158:
			BG.episodeNEW 				= 10;
			Player.adventureCurrentEpisode 		= 10;
			break;
		case 159:
			BG.episodeNEW 				= 10;
			Player.adventureCurrentEpisode 		= 10;
			break;
		case 160:
			BG.episodeNEW 				= 10;
			Player.adventureCurrentEpisode 		= 10;
			break;
		case 161:
			BG.episodeNEW 				= 10;
			Player.adventureCurrentEpisode 		= 10;
			break;
		case 162:
			BG.episodeNEW 				= 10;
			Player.adventureCurrentEpisode 		= 10;
			break;
		case 163:
			BG.episodeNEW 				= 10;
			Player.adventureCurrentEpisode 		= 10;
			break;
		case 164:
			BG.episodeNEW 				= 10;
			Player.adventureCurrentEpisode 		= 10;
			break;
		case 165:
			BG.episodeNEW 				= 10;
			Player.adventureCurrentEpisode 		= 10;
			break;
		case 166:
			BG.episodeNEW 				= 11;
			Player.adventureCurrentEpisode 		= 11;
			break;
		case 167:
			BG.episodeNEW 				= 11;
			Player.adventureCurrentEpisode 		= 11;
			break;
		case 168:
			BG.episodeNEW 				= 11;
			Player.adventureCurrentEpisode 		= 11;
			break;
		case 169:
			BG.episodeNEW 				= 11;
			Player.adventureCurrentEpisode 		= 11;
			break;
		case 170:
			BG.episodeNEW 				= 11;
			Player.adventureCurrentEpisode 		= 11;
			break;
		case 171:
			BG.episodeNEW 				= 11;
			Player.adventureCurrentEpisode 		= 11;
			break;
		case 172:
			BG.episodeNEW 				= 11;
			Player.adventureCurrentEpisode 		= 11;
			break;
		case 173:
			BG.episodeNEW 				= 11;
			Player.adventureCurrentEpisode 		= 11;
			break;
		case 174:
			BG.episodeNEW 				= 11;
			Player.adventureCurrentEpisode 		= 11;
			break;
		case 175:
			BG.episodeNEW 				= 11;
			Player.adventureCurrentEpisode 		= 11;
			break;
		case 176:
			BG.episodeNEW 				= 11;
			Player.adventureCurrentEpisode 		= 11;
			break;
		case 177:
			BG.episodeNEW 				= 11;
			Player.adventureCurrentEpisode 		= 11;
			break;
		case 178:
			BG.episodeNEW 				= 11;
			Player.adventureCurrentEpisode 		= 11;
			break;
		case 179:
			BG.episodeNEW 				= 11;
			Player.adventureCurrentEpisode 		= 11;
			break;
		case 180:
			BG.episodeNEW 				= 11;
			Player.adventureCurrentEpisode 		= 11;
			break;
		case 181:
			BG.episodeNEW 				= 11;
			Player.adventureCurrentEpisode 		= 11;
			break;
		// A level outside 0 to 181 leaves the episode unchanged and sets currentPers to 13. In
		// Update, SetPers runs next and its default case then sets currentPers to 0.
		default:
			currentPers					= 13;
			break;
	}
	// BG.episode takes the episode here; SetGameplayBG may later replace it before gameplay
	// starts.
	BG.episode								= Player.adventureCurrentEpisode;
	
	// Converts the episode to a stage number: episode 13 gives stage 1, and episode n from 1 to 11
	// gives stage n + 1. For example, level 40 gives episode 3, which gives stage 4. Any other
	// episode value leaves stageNumber unchanged.
	switch(Player.adventureCurrentEpisode){
		case 13:
			stageNumber = 1;
			break;
		case 1:
			stageNumber = 2;
			break;
		case 2:
			stageNumber = 3;
			break;
		case 3:
			stageNumber = 4;
			break;
		case 4:
			stageNumber = 5;
			break;
		case 5:
			stageNumber = 6;
			break;
		case 6:
			stageNumber = 7;
			break;
		case 7:
			stageNumber = 8;
			break;
		case 8:
			stageNumber = 9;
			break;
		case 9:
			stageNumber = 10;
			break;
		case 10:
			stageNumber = 11;
			break;
		case 11:
			stageNumber = 12;
			break;
	}
	}
   
	/// <summary>
	/// Chooses the portrait slot for the level. Within each episode's level range the slot mostly
	/// equals the episode number, and levels 1 to 11 use slot 0. Some levels use slot 13 instead
	/// (for example 14, 26, 42), and a few use slot 0 (30, 62, 123, 126, 136). Level 51 uses slot
	/// 2. Level 0 gives 13, and any level outside 0 to 181 gives 0. The only values produced are 0
	/// to 11 and 13.
	/// </summary>
	static public void SetPers(){
      
		switch(Player.adventureCurrentLevel){
			case 0:
				currentPers			= 13;
				break;
			case 1:
				currentPers			= 0;
				break;
			case 2:
				currentPers			= 0;
				break;
			case 3:
				currentPers			= 0;
				break;
			case 4:
				currentPers			= 0;
				break;
			case 5:
				currentPers			= 0;
				break;
			case 6:
				currentPers			= 0;
				break;
			case 7:
				currentPers			= 0;
				break;
			case 8:
				currentPers			= 0;
				break;
			case 9:
				currentPers			= 0;
				break;
			case 10:
				currentPers			= 0;
				break;
			case 11:
				currentPers			= 0;
				break;
			case 12:
				currentPers			= 1;
				break;
			case 13:
				currentPers			= 1;
				break;
			case 14:
				currentPers			= 13;
				break;
			case 15:
				currentPers			= 1;
				break;
			case 16:
				currentPers			= 13;
				break;
			case 17:
				currentPers			= 1;
				break;
			case 18:
				currentPers			= 1;
				break;
			case 19:
				currentPers			= 1;
				break;
			case 20:
				currentPers			= 1;
				break;
			case 21:
				currentPers			= 1;
				break;
			case 22:
				currentPers			= 1;
				break;
			case 23:
				currentPers			= 13;
				break;
			case 24:
				currentPers			= 2;
				break;
			case 25:
				currentPers			= 2;
				break;
			case 26:
				currentPers			= 13;
				break;
			case 27:
				currentPers			= 2;
				break;
			case 28:
				currentPers			= 2;
				break;
			case 29:
				currentPers			= 2;
				break;
			case 30:
				currentPers			= 0;
				break;
			case 31:
				currentPers			= 2;
				break;
			case 32:
				currentPers			= 2;
				break;
			case 33:
				currentPers			= 2;
				break;
			case 34:
				currentPers			= 13;
				break;
			case 35:
				currentPers			= 2;
				break;
			case 36:
				currentPers			= 2;
				break;
			case 37:
				currentPers			= 13;
				break;
			case 38:
				currentPers			= 3;
				break;
			case 39:
				currentPers			= 3;
				break;
			case 40:
				currentPers			= 3;
				break;
			case 41:
				currentPers			= 3;
				break;
			case 42:
				currentPers			= 13;
				break;
			case 43:
				currentPers			= 3;
				break;
			case 44:
				currentPers			= 3;
				break;
			case 45:
				currentPers			= 3;
				break;
			case 46:
				currentPers			= 3;
				break;
			case 47:
				currentPers			= 3;
				break;
			case 48:
				currentPers			= 13;
				break;
			case 49:
				currentPers			= 3;
				break;
			case 50:
				currentPers			= 3;
				break;
			case 51:
				currentPers			= 2;
				break;
			case 52:
				currentPers			= 3;
				break;
			case 53:
				currentPers			= 13;
				break;
			case 54:
				currentPers			= 4;
				break;
			case 55:
				currentPers			= 4;
				break;
			case 56:
				currentPers			= 4;
				break;
			case 57:
				currentPers			= 13;
				break;
			case 58:
				currentPers			= 13;
				break;
			case 59:
				currentPers			= 4;
				break;
			case 60:
				currentPers			= 4;
				break;
			case 61:
				currentPers			= 4;
				break;
			case 62:
				currentPers			= 0;
				break;
			case 63:
				currentPers			= 4;
				break;
			case 64:
				currentPers			= 4;
				break;
			case 65:
				currentPers			= 4;
				break;
			case 66:
				currentPers			= 4;
				break;
			case 67:
				currentPers			= 4;
				break;
			case 68:
				currentPers			= 13;
				break;
			case 69:
				currentPers			= 4;
				break;
			case 70:
				currentPers			= 5;
				break;
			case 71:
				currentPers			= 5;
				break;
			case 72:
				currentPers			= 13;
				break;
			case 73:
				currentPers			= 5;
				break;
			case 74:
				currentPers			= 13;
				break;
			case 75:
				currentPers			= 13;
				break;
			case 76:
				currentPers			= 5;
				break;
			case 77:
				currentPers			= 5;
				break;
			case 78:
				currentPers			= 5;
				break;
			case 79:
				currentPers			= 5;
				break;
			case 80:
				currentPers			= 13;
				break;
			case 81:
				currentPers			= 5;
				break;
			case 82:
				currentPers			= 5;
				break;
			case 83:
				currentPers			= 5;
				break;
			case 84:
				currentPers			= 13;
				break;
			case 85:
				currentPers			= 5;
				break;
			case 86:
				currentPers			= 6;
				break;
			case 87:
				currentPers			= 6;
				break;
			case 88:
				currentPers			= 13;
				break;
			case 89:
				currentPers			= 6;
				break;
			case 90:
				currentPers			= 13;
				break;
			case 91:
				currentPers			= 6;
				break;
			case 92:
				currentPers			= 6;
				break;
			case 93:
				currentPers			= 6;
				break;
			case 94:
				currentPers			= 6;
				break;
			case 95:
				currentPers			= 6;
				break;
			case 96:
				currentPers			= 6;
				break;
			case 97:
				currentPers			= 6;
				break;
			case 98:
				currentPers			= 13;
				break;
			case 99:
				currentPers			= 6;
				break;
			case 100:
				currentPers			= 6;
				break;
			case 101:
				currentPers			= 6;
				break;
			case 102:
				currentPers			= 7;
				break;
			case 103:
				currentPers			= 7;
				break;
			case 104:
				currentPers			= 13;
				break;
			case 105:
				currentPers			= 7;
				break;
			case 106:
				currentPers			= 7;
				break;
			case 107:
				currentPers			= 13;
				break;
			case 108:
				currentPers			= 7;
				break;
			case 109:
				currentPers			= 7;
				break;
			case 110:
				currentPers			= 7;
				break;
			case 111:
				currentPers			= 7;
				break;
			case 112:
				currentPers			= 7;
				break;
			case 113:
				currentPers			= 7;
				break;
			case 114:
				currentPers			= 7;
				break;
			case 115:
				currentPers			= 7;
				break;
			case 116:
				currentPers			= 7;
				break;
			case 117:
				currentPers			= 7;
				break;
			case 118:
				currentPers			= 8;
				break;
			case 119:
				currentPers			= 8;
				break;
			case 120:
				currentPers			= 13;
				break;
			case 121:
				currentPers			= 8;
				break;
			case 122:
				currentPers			= 8;
				break;
			case 123:
				currentPers			= 0;
				break;
			case 124:
				currentPers			= 13;
				break;
			case 125:
				currentPers			= 8;
				break;
			case 126:
				currentPers			= 0;
				break;
			case 127:
				currentPers			= 8;
				break;
			case 128:
				currentPers			= 8;
				break;
			case 129:
				currentPers			= 8;
				break;
			case 130:
				currentPers			= 8;
				break;
			case 131:
				currentPers			= 8;
				break;
			case 132:
				currentPers			= 8;
				break;
			case 133:	
				currentPers			= 8;
				break;
			case 134:
				currentPers			= 9;
				break;
			case 135:
				currentPers			= 9;
				break;
			case 136:
				currentPers			= 0;
				break;
			case 137:	
				currentPers			= 13;
				break;
			case 138:	
				currentPers			= 9;
				break;
			case 139:
				currentPers			= 9;
				break;
			case 140:
				currentPers			= 13;
				break;
			case 141:	
				currentPers			= 9;
				break;
			case 142:	
				currentPers			= 9;
				break;
			case 143:
				currentPers			= 13;
				break;
			case 144:
				currentPers			= 9;
				break;
			case 145:
				currentPers			= 9;
				break;
			case 146:
				currentPers			= 9;
				break;
			case 147:
				currentPers			= 9;
				break;
			case 148:
				currentPers			= 9;
				break;
			case 149:
				currentPers			= 9;
				break;
			case 150:
				currentPers			= 10;
				break;
			case 151:
				currentPers			= 10;
				break;
			case 152:
				currentPers			= 13;
				break;
			case 153:
				currentPers			= 10;
				break;
			case 154:
				currentPers			= 10;
				break;
			case 155:
				currentPers			= 10;
				break;
			case 156:
				currentPers			= 10;
				break;
			case 157:
				currentPers			= 10;
				break;
			case 158:
				currentPers			= 10;
				break;
			case 159:
				currentPers			= 10;
				break;
			case 160:
				currentPers			= 13;
				break;
			case 161:
				currentPers			= 10;
				break;
			case 162:
				currentPers			= 10;
				break;
			case 163:
				currentPers			= 13;
				break;
			case 164:
				currentPers			= 10;
				break;
			case 165:	
				currentPers			= 10;
				break;
			case 166:
				currentPers			= 11;
				break;
			case 167:	
				currentPers			= 11;
				break;
			case 168:
				currentPers			= 13;
				break;
			case 169:
				currentPers			= 11;
				break;
			case 170:
				currentPers			= 11;
				break;
			case 171:
				currentPers			= 11;
				break;
			case 172:
				currentPers			= 11;
				break;
			case 173:
				currentPers			= 11;
				break;
			case 174:
				currentPers			= 11;
				break;
			case 175:
				currentPers			= 11;
				break;
			case 176:
				currentPers			= 11;
				break;
			case 177:
				currentPers			= 11;
				break;
			case 178:
				currentPers			= 11;
				break;
			case 179:
				currentPers			= 11;
				break;
			case 180:
				currentPers			= 11;
				break;
			case 181:
				currentPers			= 11;
				break;
			default:
				currentPers			= 0;	
				break;
		}
   }
	
	/// <summary>
	/// Inside this method, text is a local int and hides the text type used elsewhere in the class.
	/// The level is passed through Utilites.FixValue with bounds 0 and 181 and turned into a key;
	/// for example, level 40 gives "Adventure40". The key is written into the child textTable of
	/// go, which Start sets.
	/// </summary>
	static public void PositionTable(){
		
		int text						= Player.adventureCurrentLevel;
		text							= (int)Utilites.FixValue(text, 0, 181);
		Utilites.SetText("textTable",go,"Adventure" + text,mat.fontTransparent);
	}
	
	/// <summary>
	/// Next is shown only at level 0, and Play at every other level. Update calls this every frame,
	/// so the swap happens on the frame after Next raises the level.
	/// </summary>
	static public void O_ButtonNextPlay(){
	
		if(Player.adventureCurrentLevel == 0){
			
			bNext.active			= true;
			bPlay.active			= false;
			
		} else {
			
			bNext.active			= false;
			bPlay.active			= true;
		}
	}
	
	/// <summary>
	/// Resets the screen before it is shown: all portrait and table alphas and their targets go to
	/// 0, materials are made transparent, seasonOLD is forced so the title redraws, and episode,
	/// portrait and table text are recomputed. It reads the arrays and objects that Start sets up,
	/// so Start must already have run.
	/// </summary>
	static public void U_M_Adventure(){
		
		alphaTableD 			= 0;
		O_Gameplay.gameMode		= "Adventure";
		seasonOLD 				= "for update";
		O_ButtonNextPlay();
		
		for (int i = 0; i <= 14; i++){
			
			alphaPrinc[i]			= 0;
			alphaPrincD[i]			= 0;			
		}
		Utilites.HS_Button(bNext,true);
		Utilites.HS_Button(bPlay,false);
		for (int i = 0; i <= 14; i++){
			
			princess[i].renderer.sharedMaterial.color   	= new Color(1,1,1,0);
		}
		SetEpisode();
		SetPers();
		PositionTable();
		alphaTable				= 0;
		alphaTableD				= 0;
		textTable.renderer.sharedMaterial.color			= new Color(1,1,1,alphaTable);
		
		// With cheats off, the cheat buttons are hidden by scaling them to zero rather than
		// deactivating them.
		if(!O_Menu.cheats){
			
			bLevelNext.transform.localScale				= new Vector3(0,0,0);
			bLevelPrev.transform.localScale				= new Vector3(0,0,0);
			bReloadText.transform.localScale			= new Vector3(0,0,0);
			bClose.transform.localScale					= new Vector3(0,0,0);
		}
	}
	
	
	
	/// <summary>
	/// Each handled case clears O_Cursor.globalClickedObject, so the same click is not handled
	/// again on the next frame. Names with no case are ignored here.
	/// </summary>
	private void O_Clicked(string name){
		
		switch(name){
			
		// Opening runs only when the coffer is closed. The U_M_Coffer message is received by the
		// components on the coffer object, which include the O_Coffer component added in Start.
		case bCoffName:	
			if(!cofferEn){
				
				coffer.SendMessage("U_M_Coffer");
				cofferEn					= true;
				coffer.animation.Play("open");
				O_Audio.soundSource.PlayOneShot(O_Audio.cofferOpen);
				
			}
			O_Cursor.globalClickedObject		= null;
			break;
			
		case bCoffCloseName:	
			if(cofferEn){
				
				cofferEn					= false;
				coffer.animation.Play("close");
				O_Audio.soundSource.PlayOneShot(O_Audio.cofferClose);
			}
			O_Cursor.globalClickedObject		= null;
			break;
			
		// Returns to the main menu and sets O_Menu.menuLevel to 1.
		case bCloseName:	
			O_M_Menu.U_M_Menu();
			Create.ScreenChange();
			O_Menu.menuLevel					= 1;
			O_Cursor.globalClickedObject		= null;
			break;
			
		// After Player.PlayerToGameplay, O_Gameplay.currentLevel is read. Value 7 goes through
		// RateItNow, value 11 through PayWall, and any other value starts gameplay directly.
		case bPlayName:
			
			Player.PlayerToGameplay();
			switch(O_Gameplay.currentLevel){
			case 7:
				RateItNow();
				break;
			case 11:
				PayWall();
				break;
			default:
				StartGameplay();
				break;
			}
			
			O_Cursor.globalClickedObject					= null;
			
			break;
					
		// Next starts the table fade-out through nextButton and raises the level by one; from
		// level 0 this gives 1, after which O_ButtonNextPlay shows Play. The forced seasonOLD
		// makes the title redraw.
		case bNextName:				
			nextButton				= true;
			seasonOLD 				= "for update";
			Player.adventureCurrentLevel++;			
			Player.PlayerToGameplay();
			O_Cursor.globalClickedObject					= null;		
			break;
		}
		
	}
	
	
	/// <summary>
	/// The path depends on O_Menu.ourPlatform. Platforms 1 and 2 start gameplay. Platform 5 opens
	/// the rate menu, with reminder set to 1, unless the app is already rated or the paywall is
	/// disabled. For any other platform value no branch runs and gameplay is not started here.
	/// </summary>
	static public void RateItNow(){
		
		switch(O_Menu.ourPlatform){
			case 1:
				StartGameplay();
				break;
			case 2:					
				StartGameplay();
				break;
			case 5:
				if(!CallNativeCode.AppAlreadyRated() && !O_Menu.payWallDisable){
					O_M_RateItNow.reminder			= 1;
					UMenu.MenuOb(O_Menu.M_Adventure,O_Menu.M_RateItNow,"Left", 18);
				} else {
					StartGameplay();
				}
				break;
		}

	}

	/// <summary>
	/// Platform 1 shows the buy menu, after calling U_M_BuyNowELVINEX, unless
	/// O_Menu.resolutionValue or payWallDisable is set. Platform 2 always starts gameplay. Platform
	/// 5 shows a buy menu unless a purchase exists or the paywall is disabled. Any other platform
	/// value does nothing here.
	/// </summary>
	static public void PayWall(){

		switch(O_Menu.ourPlatform){
			case 1:
				if(!O_Menu.resolutionValue && !O_Menu.payWallDisable){
					O_M_BuyNowELVINEX.U_M_BuyNowELVINEX();
					UMenu.MenuOb(O_Menu.M_Adventure,O_Menu.M_BuyNowELVINEX,"Left", 23);
				} else {
					StartGameplay();	
				}
				break;
			case 2:
				StartGameplay();
				break;
			case 5:
				if(!CallNativeCode.AppAlreadyPurchased() && !O_Menu.payWallDisable){
					UMenu.MenuOb(O_Menu.M_Adventure,O_Menu.M_BuyNow,"Left", 17);
				} else {
					StartGameplay();
				}
				break;
		}
	}
	
	/// <summary>
	/// Common exit to gameplay: a screen change, the gameplay background, then a MenuLevel message
	/// with 100 to O_Menu.menu. The click is cleared because this method is also reached from
	/// RateItNow and PayWall.
	/// </summary>
	static public void StartGameplay(){
		
		Create.ScreenChange();
		SetGameplayBG();
		O_Menu.menu.SendMessage("MenuLevel",100);
		O_Cursor.globalClickedObject					= null;	
	}
	
	
	/// <summary>
	/// Starts from the episode that SetEpisode stored, but the last level of each episode's range
	/// (11, 23, 37, up to 181) uses background 14. For example, level 53 ends the 38 to 53 range,
	/// so it gets 14 instead of 3.
	/// </summary>
	static public void SetGameplayBG(){
   
		BG.episode			= Player.adventureCurrentEpisode;
		
		switch(Player.adventureCurrentLevel){
		case 11:
			BG.episode			= 14;
		break;		
		case 23:
			BG.episode			= 14;
		break;
		case 37:
			BG.episode			= 14;
		break;
		case 53:
			BG.episode			= 14;
			break;
		case 69:
			BG.episode			= 14;
			break;
		case 85:
			BG.episode			= 14;
			break;
		case 101:
			BG.episode			= 14;
			break;
		case 117:
			BG.episode			= 14;
			break;
		case 133:
			BG.episode			= 14;
			break;
		case 149:
			BG.episode			= 14;
			break;
		case 165:
			BG.episode			= 14;
			break;
		case 181:
			BG.episode			= 14;
			break;
		}
   }
	
	
	/// <summary>
	/// Sets the initial texts; the table starts with entry "Adventure1" until PositionTable writes
	/// the current level's entry.
	/// </summary>
	private void AllText(){
		
		Utilites.SetText("textTable",base.gameObject,"Adventure1",mat.fontTransparent);
		Utilites.SetText(bNextName,base.gameObject,"buttonNext",null);
		Utilites.SetText(bPlayName,base.gameObject,"buttonPlay",null);
		
	}
	
	
	/// <summary>
	/// Fills the static references that the static helpers and Update depend on, so it must run
	/// before U_M_Adventure or any frame's Update. Each Find call expects the named child to exist.
	/// </summary>
	private void Start () {
		
		transform.localPosition					= new Vector3(0,0,0);
		Utilites.SetAnimDiam(gameObject);
		
		titleTextAdd							= string.Empty;
		
		AllText();
		
		go										= gameObject;
		
		bNext									= UMenu.SetButton(gameObject,string.Empty,bNextName);
		bPlay									= UMenu.SetButton(gameObject,string.Empty,bPlayName);
		bCoff									= UMenu.SetButton(gameObject,menuChildName,bCoffName);	
		// The coffer button object is kept, but its renderer is switched off.
		bCoff.renderer.enabled					= false;		
		
		bClose									= UMenu.SetCheatsButton(gameObject,string.Empty,bCloseName);
		bLevelNext								= UMenu.SetCheatsButton(gameObject,string.Empty,bLevelNextName);
		bLevelPrev								= UMenu.SetCheatsButton(gameObject,string.Empty,bLevelPrevName);
		bReloadText								= UMenu.SetCheatsButton(gameObject,string.Empty,bReloadTextName);
		
		title									= gameObject.transform.Find("title").gameObject;
		textTable								= gameObject.transform.Find("textTable").gameObject;
		
		// Sized to the 15 portrait slots that the loops cover, indices 0 to 14.
		alphaPrinc								= new float[15];
		alphaPrincD								= new float[15];
		
		for (int i = 0; i <= 14; i++){
			// Portraits are looked up as M_Adventure/pers0 through M_Adventure/pers14.
			princess[i] 					= gameObject.transform.Find(menuChildName + "pers" + i).gameObject;
		}		
						
		GameObject par							= gameObject.transform.Find("particlesText").gameObject;	
		// Both emitters start switched off, which matches the false initial state of the EmitEn
		// flags.
		particlesTextEmit						= par.GetComponent("ParticleEmitter") as ParticleEmitter;
		particlesTextEmit.emit					= false;
		
		GameObject parPer						= gameObject.transform.Find("particlesPers").gameObject;	
		particlesPersTr							= parPer.transform;
		particlesPersEmit						= parPer.GetComponent("ParticleEmitter") as ParticleEmitter;
		particlesPersEmit.emit					= false;
		
		coffer									= gameObject.transform.Find("M_AdventureCoff").gameObject;
		cofferTr								= coffer.transform;
		
		// The close animation plays at 0.7 speed, slower than open at 1.
		coffer.animation["open"].speed			= 1;
		coffer.animation["close"].speed			= 0.7f;
		
		// The component is added before the message is sent, so FindArtefacts has a receiver on
		// the coffer.
		coffer.AddComponent("O_Coffer");
		coffer.SendMessage("FindArtefacts");
		
		// The close button is a child of the coffer, not of the menu root.
		bCoffClose								= UMenu.SetButton(coffer,string.Empty,bCoffCloseName);	

   }
}
