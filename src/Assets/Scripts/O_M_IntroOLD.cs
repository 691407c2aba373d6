/*
 * Plays a timed intro: a background crossfade with falling snow, then six dialog texts shown
 * beside character images that grow and fade in and out, then an additive load of the gameplay
 * scene before the intro object destroys itself. Awake reads the language, the volume and cursor
 * settings and the localized tips table. Start builds the materials, starts the two
 * texture-loading coroutines and hides the character and text objects. Update drives a state
 * machine in levelBeh: timeCr records when the current state began, and alpha and alpha2 are fade
 * values that one state hands on to the next. The skip button goes through O_Clicked, which jumps
 * straight to the loading state.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

public class O_M_IntroOLD : MonoBehaviour
{
	/// <summary>
	/// Used both to create the skip button in Start and to match the clicked object's name in
	/// O_Clicked.
	/// </summary>
	public const string bCloseName  = "bClose";

	public GameObject bClose;
	public GameObject borderSkip; 
	public GameObject back1;
	public GameObject back1_1;
	public GameObject back2; 
	public GameObject boderText; 
	public GameObject ringFlowers;
	public GameObject camera2d;
	public GameObject cursor;
	/// <summary>
	/// Time.time at which the current levelBeh state began; every timed transition compares against
	/// it and then resets it.
	/// </summary>
	private float timeCr;
	
	/// <summary>
	/// True from Start until state 200 tears the intro down.
	/// </summary>
	public static bool introHave;
	
	/// <summary>
	/// Kept so that state 110 can destroy both loaded textures before unloading unused assets.
	/// </summary>
	public Texture tex1;
	public Texture tex2;
	
	public Material mat1;
	public Material mat1_1;
	public Material mat2; 
	public Material matIntro; 
	public Material matRing; 
	public Material matRingFlowers; 
	
	public string pathApplicationData;
	public string language;
	/// <summary>
	/// Holds the whole language Text.plist; tips is its "Tips" sub-table and is the source of every
	/// string SetText shows.
	/// </summary>
	public Hashtable textHash;
	public Hashtable tips;
		
	/// <summary>
	/// -100 waits for textures, -1 to 24 play the intro, and 100 to 200 tear it down. States 3, 6,
	/// 10, 14, 18 and 22 have no timer and wait for a click.
	/// </summary>
	public int levelBeh;
	
	private Color tColor;
	
	/// <summary>
	/// Scratch value for the uniform scale of the character currently growing or shrinking.
	/// </summary>
	private float val;
	/// <summary>
	/// Two independent fade values; a state often sets them as it exits so the next state starts
	/// its fade from a known value.
	/// </summary>
	private float alpha;
	private float alpha2;
	
	public float soundVolume;
	public float musicVolume;
	public float musicIntroVolume;
	/// <summary>
	/// Target music volume: state -1 sets it to musicVolume and state 100 sets it to 0, while
	/// Update moves musicIntroVolume toward it every frame.
	/// </summary>
	public float musicIntroVolumeD;
	
	public static bool customCursor;
	
	public static AudioSource musicIntro;
	public static AudioSource soundSource;
	
	public static AudioClip menu_MM;
	public static AudioClip menu_MC;
	
	public GameObject Princ01;
	public GameObject Princ02;
	public GameObject Princ06;
	public GameObject Princ07;
		
	public GameObject textClickAnywhere;

	public GameObject z_text;
	
	public GameObject FlySphere;

	public GameObject Snow;
	public GameObject M_Intro_Anime;
	public GameObject Snow_Inst;

	/// <summary>
	/// Ensures the switch from -100 to -1 happens only once, on the first frame both textures are
	/// present.
	/// </summary>
	private bool matAssigned;

	/// <summary>
	/// Passed as the third argument to Utilites.CurveValue3 for character scale and alpha changes;
	/// dialog fades use show_speed_dialog.
	/// </summary>
	private float show_speed_princ = 0.8f;
	private float show_speed_dialog = 2.0f;
	

	/// <summary>
	/// Adds one 0.02 step while i is below limit, so (0.5, 1) gives 0.52 and (1, 1) returns 1
	/// unchanged; a value just below the limit can pass it, as 0.99 gives 1.01.
	/// </summary>
	float changeValue(float i, float limit)
	{ 
		if(limit>i) i += 0.02f;
		
		return i;
	}
	
	/// <summary>
	/// Same as changeValue with a 0.01 step, so (0.5, 1) gives 0.51.
	/// </summary>
	float changeValuePrinc(float i, float limit)
	{ 
		if(limit>i) i += 0.01f;
		
		return i;
	}
	
	/// <summary>
	/// Subtracts 0.02 while i is above limit, so (0.5, 0) gives 0.48.
	/// </summary>
	float changeValueMin(float i, float limit)
	{ 
		if(limit<i) i -= 0.02f;
		
		return i;
	}
	
	/// <summary>
	/// Subtracts 0.01 while i is above limit, so (0.5, 0) gives 0.49.
	/// </summary>
	float changeValuePrincMin(float i, float limit)
	{ 
		if(limit<i) i -= 0.01f;
		
		return i;
	}
	
	void Start()
	{
		introHave = true;
		
		// Only Windows player builds get the small x/y offset; every other platform uses the plain
		// position 20 units out.
		camera2d = gameObject.transform.Find("camera").gameObject;
		if(Application.platform ==  RuntimePlatform.WindowsPlayer)
			camera2d.transform.localPosition = new Vector3(-0.005f,  0.005f, 20f);
		else
			camera2d.transform.localPosition = new Vector3(0f, 0f, 20f);
		bClose = UMenu.SetButton(gameObject, string.Empty, bCloseName);
		
		pathApplicationData = PathUtils.GetAppPath();
		
		// These start without a texture: LoadTexture1 fills mat1 and matRingFlowers with the first
		// image, and LoadTexture2 fills mat2, matRing and mat1_1 with the second.
		mat1 = new Material(Shader.Find("Transparent/Diffuse"));
		mat2 = new Material(Shader.Find("Transparent/Diffuse"));
		mat1_1 = new Material(Shader.Find("Transparent/Diffuse"));
		matRingFlowers = new Material(Shader.Find("Transparent/Diffuse"));
		
		matRing = new Material(Shader.Find("Transparent/Diffuse"));

		matIntro = Resources.Load("Menu/Texture/fontIntro", typeof(Material)) as Material; 
		
		
		// Both loads run concurrently; Update holds at levelBeh -100 until ringFlowers and back1_1
		// both show a texture.
		StartCoroutine(LoadTexture1());
		StartCoroutine(LoadTexture2());
		
		
		cursor = gameObject.transform.Find("Cursor").gameObject;
		
		borderSkip = gameObject.transform.Find("M_Intro/borderSkip").gameObject;
		back1 = gameObject.transform.Find("M_Intro/back1").gameObject;
		back2 = gameObject.transform.Find("M_Intro/back2").gameObject;
		boderText = gameObject.transform.Find("M_Intro/boderText").gameObject;
		
		// ringFlowers and back1_1 are looked up in Awake, so these assignments depend on Awake
		// having run first.
		borderSkip.renderer.material = mat1;
		back1.renderer.material = mat1;
		boderText.renderer.material = mat1;
		ringFlowers.renderer.material = matRingFlowers;
		back1_1.renderer.material = matRing;
		back2.renderer.material = mat2;


		// The strings come from tips, which Awake loads before Start runs.
		SetText("textClickAnywhere", gameObject, "textClickAnywhere", matIntro);
		
		// A null material leaves the skip button's existing material untouched.
		SetText(bCloseName, gameObject, "buttonSkip", null);
		SetText("text", gameObject, "Intro1", matIntro);
		
		soundSource = camera2d.AddComponent<AudioSource>();
		soundSource.volume = soundVolume;
		
		menu_MC = Resources.Load("Audio/Sound/menu_MC") as AudioClip;
		menu_MM = Resources.Load("Audio/Sound/menu_MM") as AudioClip;

		// The music source starts silent; Update raises its volume once state -1 sets the target.
		musicIntro = L_Music("gp4", 1.0f);
		musicIntro.volume = 0f;
		
		Snow = (GameObject)Resources.Load("Prefabs/Snow");
		FlySphere = gameObject.transform.Find("M_Intro/FlySphere").gameObject;
		// The snow instance sits at FlySphere's origin with emission off until state -1 reaches
		// two seconds; hiding the sphere's mesh leaves only the particles visible.
		Snow_Inst = (GameObject)Instantiate(Snow);
		Snow_Inst.transform.parent = FlySphere.transform;
		Snow_Inst.transform.localPosition = Vector3.zero;
		Snow_Inst.transform.FindChild("FlySnow").particleEmitter.emit = false;
		FlySphere.GetComponent<MeshRenderer>().enabled = false;

		M_Intro_Anime = gameObject.transform.Find("M_Intro").gameObject;
		// Stopped here so that state -1 can start "idle" itself after its two-second delay.
		M_Intro_Anime.animation["idle"].speed = 1.0f;
		M_Intro_Anime.animation.Stop();
		
		Princ01 = gameObject.transform.Find("M_Intro/Princ01").gameObject;
		Princ02 = gameObject.transform.Find("M_Intro/Princ02").gameObject;
		Princ06 = gameObject.transform.Find("M_Intro/Princ06").gameObject;
		Princ07 = gameObject.transform.Find("M_Intro/Princ07").gameObject;
		
		z_text = gameObject.transform.Find("text").gameObject;
		textClickAnywhere = gameObject.transform.Find("textClickAnywhere").gameObject;
		
		// The characters go to zero scale and transparent, which is why the show states grow them
		// from 0 to 1.
		GameObject[] masGO = { Princ01, Princ02, Princ06, Princ07, boderText, z_text, textClickAnywhere};

		z_initGameObjects(masGO);
		
		// No case matches -100, so Update only waits for the textures to finish loading.
		levelBeh = -100;

	}
	
	void Update()
	{
		// Both sharedMaterials need a texture, one from each loading coroutine.
		if (!matAssigned && ringFlowers.renderer.sharedMaterial.mainTexture && back1_1.renderer.sharedMaterial.mainTexture)
		{
			// ringFlowers is made transparent before its scale is restored, so it appears only
			// when state 0 fades it in.
			ringFlowers.renderer.sharedMaterial.color = new Color(1f, 1f, 1f, 0f);
			matAssigned = true;
			levelBeh = -1;
			ringFlowers.transform.localScale = Vector3.one;
			back1_1.transform.localScale = Vector3.one;
			timeCr = Time.time;
		}

		// A click in a waiting state advances one step and sets both fades to 1, so the fade-out
		// states start from full. Holding the button keeps advancing any later waiting state as
		// soon as it is reached.
		if( Input.GetMouseButton(0) )
		{
			if(levelBeh == 3 || levelBeh == 6 || levelBeh == 10 || levelBeh == 14 || levelBeh == 18 || levelBeh == 22)
			{
				levelBeh ++;
				timeCr = Time.time;
				alpha = 1f;
				alpha2 = 1f;
			}
		}
		
		switch(levelBeh)
		{
			// alpha and alpha2 are reset every frame here, so state 0 starts ringFlowers at 0 and
			// back1_1 at 1. The isPlaying check starts the animation and snow only once, after two
			// of the four seconds.
			case -1:
				musicIntroVolumeD = musicVolume;
				mat1_1.color = new Color(1, 1, 1, 0f);

				if (Time.time - timeCr > 4.0f)
				{
					levelBeh = 0;
					timeCr = Time.time;
				}
				alpha = 0f;
				alpha2 = 1f;

				if(Time.time - timeCr > 2.0f && !M_Intro_Anime.animation.isPlaying)
				{
					M_Intro_Anime.animation.Play("idle");
					Snow_Inst.transform.FindChild("FlySnow").particleEmitter.emit = true;
				}
			break;
			
			// Four-second crossfade: ringFlowers fades in while back1_1 fades out, and the snow
			// stops on exit.
			case 0:
				alpha = Utilites.CurveValue3(alpha, 1f, 0.4f);
				alpha2 = Utilites.CurveValue3(alpha2, 0f, 0.4f);
				Utilites.EntityMatAlpha(ringFlowers, alpha);
				Utilites.EntityMatAlpha(back1_1, alpha2);
				
				if(Time.time - timeCr > 4.0f)
				{
					levelBeh = 1;
					timeCr = Time.time;
					alpha = 0f;
					Snow_Inst.transform.FindChild("FlySnow").particleEmitter.emit = false;
				}		
			break;
			
			// Grows Princ07 from the zero scale set in Start while fading it in, for one second.
			case 1:
				val = Utilites.CurveValue3(Princ07.transform.localScale.x, 1f, show_speed_princ);
				Princ07.transform.localScale = new Vector3(val, val, val);
				alpha = Utilites.CurveValue3(alpha, 1f, show_speed_princ);
				Utilites.EntityMatAlpha(Princ07, alpha);
				if(Time.time - timeCr >= 1f)
				{
					levelBeh = 2;
					timeCr = Time.time;
					alpha = 0f;
				}
			break;
				
			case 2:
				// The material is assigned only when its texture differs from matIntro's, so the
				// swap happens once and not on every frame.
				if(z_text.renderer.sharedMaterial.mainTexture != matIntro.mainTexture)
				{
					z_text.renderer.material = matIntro;
				}
				if(boderText.renderer.sharedMaterial.mainTexture != mat1.mainTexture)
				{
					boderText.renderer.material = mat1;
				}
				
				alpha = Utilites.CurveValue3(alpha, 1f, show_speed_dialog);
				
				Utilites.EntityMatAlpha(z_text, alpha);
				Utilites.EntityMatAlpha(boderText, alpha);
				if(Time.time-timeCr>1f)
				{
					levelBeh = 3;
					timeCr = Time.time;
					alpha = 0f;
				}

			break;

			// Fades the click prompt in with no exit timer; only a click in Update or the skip
			// button leaves this state.
			case 3:
				if(textClickAnywhere.renderer.sharedMaterial.mainTexture != matIntro.mainTexture)
				{
					textClickAnywhere.renderer.material = matIntro;
				}
				alpha = Utilites.CurveValue3(alpha, 1f, show_speed_dialog);
				Utilites.EntityMatAlpha(textClickAnywhere, alpha);
			break;
			
			// alpha2 was set to 1 by the click, so the dialog, prompt and border fade out from
			// full over one second.
			case 4:
				alpha2 = Utilites.CurveValue3(alpha2, 0f, show_speed_dialog);
				Utilites.EntityMatAlpha(z_text, alpha2);
				Utilites.EntityMatAlpha(textClickAnywhere, alpha2);
				Utilites.EntityMatAlpha(boderText, alpha2);
				if(Time.time-timeCr>1f)
				{
					levelBeh = 5;
					timeCr = Time.time;
					alpha = 0f;
				}
			break;
			
			case 5:
				// States 5, 9, 13, 17 and 21 each load the next tips entry into the text object
				// (Intro2 to Intro6) and fade it in with its border.
				SetText("text", gameObject, "Intro2", matIntro);
				
				alpha = Utilites.CurveValue3(alpha, 1f, show_speed_dialog);
				
				Utilites.EntityMatAlpha(z_text, alpha);
				Utilites.EntityMatAlpha(boderText, alpha);
				if(Time.time-timeCr>1f)
				{
					levelBeh = 6;
					timeCr = Time.time;
					alpha = 0f;
				}
			break;
			
			case 6:
				alpha = Utilites.CurveValue3(alpha, 1f, show_speed_dialog);
				Utilites.EntityMatAlpha(textClickAnywhere, alpha);
			break;
			
			// Fades the dialog and Princ07 out together; both start at 1 because of the click, and
			// after two seconds state 8 brings in the next character.
			case 7:
			if(Time.time - timeCr>2f)
				{
					levelBeh = 8;
					timeCr = Time.time;
				}
				alpha2 = Utilites.CurveValue3(alpha2, 0f, show_speed_dialog);
				Utilites.EntityMatAlpha(z_text, alpha2);
				Utilites.EntityMatAlpha(textClickAnywhere, alpha2);
				Utilites.EntityMatAlpha(boderText, alpha2);
				
				val = Utilites.CurveValue3(Princ07.transform.localScale.x, 0f, show_speed_princ);
				alpha = Utilites.CurveValue3(alpha, 0f, show_speed_princ);
				Princ07.transform.localScale = new Vector3(val, val, val);
				Utilites.EntityMatAlpha(Princ07, alpha);								
			break;
			
			case 8:
				// Princ06 grows from the zero scale it was given in Start.
				val = Utilites.CurveValue3(Princ06.transform.localScale.x, 1f, show_speed_princ);
				Princ06.transform.localScale = new Vector3(val, val, val);
				alpha = Utilites.CurveValue3(alpha, 1f, show_speed_princ);
				Utilites.EntityMatAlpha(Princ06, alpha);
				if(Time.time-timeCr>=1f)
				{
					levelBeh = 9;
					timeCr = Time.time;
					alpha = 0f;
				}
			break;

			case 9:
				SetText("text", gameObject, "Intro3", matIntro);
				
				alpha = Utilites.CurveValue3(alpha, 1f, show_speed_dialog);
				Utilites.EntityMatAlpha(z_text, alpha);
				Utilites.EntityMatAlpha(boderText, alpha);
				
				if(Time.time-timeCr>1f)
				{
					levelBeh = 10;
					timeCr = Time.time;
					alpha = 0f;
				}
			break;
			
			case 10:
				alpha = Utilites.CurveValue3(alpha, 1f, show_speed_dialog);
				Utilites.EntityMatAlpha(textClickAnywhere, alpha);
			break;
			
			// Same pattern as state 7, shrinking Princ06 before Princ02 appears in state 12.
			case 11:
				if(Time.time - timeCr>2f)
				{
					levelBeh = 12;
					timeCr = Time.time;
				}
				alpha2 = Utilites.CurveValue3(alpha2, 0f, show_speed_dialog);
				Utilites.EntityMatAlpha(z_text, alpha2);
				Utilites.EntityMatAlpha(textClickAnywhere, alpha2);
				Utilites.EntityMatAlpha(boderText, alpha2);
				
				val = Utilites.CurveValue3(Princ06.transform.localScale.x, 0f, show_speed_princ);
				alpha = Utilites.CurveValue3(alpha, 0f, show_speed_princ);
				Princ06.transform.localScale = new Vector3(val, val, val);
				Utilites.EntityMatAlpha(Princ06, alpha);				
			break;

			case 12:
				
				val = Utilites.CurveValue3(Princ02.transform.localScale.x, 1f, show_speed_princ);
				Princ02.transform.localScale = new Vector3(val, val, val);
				alpha = Utilites.CurveValue3(alpha, 1f, show_speed_princ);
				Utilites.EntityMatAlpha(Princ02, alpha);
				if(Time.time-timeCr>=1f)
				{
					levelBeh = 13;
					timeCr = Time.time;
					alpha = 0f;
				}
			break;

			case 13:
				SetText("text", gameObject, "Intro4", matIntro);
				
				alpha = Utilites.CurveValue3(alpha, 1f, show_speed_dialog);
				Utilites.EntityMatAlpha(z_text, alpha);
				Utilites.EntityMatAlpha(boderText, alpha);
				
				if(Time.time-timeCr>1f)
				{
					levelBeh = 14;
					timeCr = Time.time;
					alpha = 0f;
				}
			break;
			
			case 14:
				alpha = Utilites.CurveValue3(alpha, 1f, show_speed_dialog);
				Utilites.EntityMatAlpha(textClickAnywhere, alpha);
			break;
			
			// Same pattern, shrinking Princ02 before Princ07 returns in state 16.
			case 15:
				if(Time.time - timeCr>2f)
				{
					levelBeh = 16;
					timeCr = Time.time;
				}
				alpha2 = Utilites.CurveValue3(alpha2, 0f, show_speed_dialog);
				Utilites.EntityMatAlpha(z_text, alpha2);
				Utilites.EntityMatAlpha(textClickAnywhere, alpha2);
				Utilites.EntityMatAlpha(boderText, alpha2);
				
				val = Utilites.CurveValue3(Princ02.transform.localScale.x, 0f, show_speed_princ);
				alpha = Utilites.CurveValue3(alpha, 0f, show_speed_princ);
				Princ02.transform.localScale = new Vector3(val, val, val);
				Utilites.EntityMatAlpha(Princ02, alpha);				
			break;
			
			case 16:
				
				val = Utilites.CurveValue3(Princ07.transform.localScale.x, 1f, show_speed_princ);
				Princ07.transform.localScale = new Vector3(val, val, val);
				alpha = Utilites.CurveValue3(alpha, 1f, show_speed_princ);
				Utilites.EntityMatAlpha(Princ07, alpha);
				if(Time.time-timeCr>=1f)
				{
					levelBeh = 17;
					timeCr = Time.time;
					alpha = 0f;
				}
			break;
			
			case 17:
				SetText("text", gameObject, "Intro5", matIntro);
				
				alpha = Utilites.CurveValue3(alpha, 1f, show_speed_dialog);
				Utilites.EntityMatAlpha(z_text, alpha);
				Utilites.EntityMatAlpha(boderText, alpha);
				
				if(Time.time-timeCr>1f)
				{
					levelBeh = 18;
					timeCr = Time.time;
					alpha = 0f;
				}
			break;
			
			case 18:
				alpha = Utilites.CurveValue3(alpha, 1f, show_speed_dialog);
				Utilites.EntityMatAlpha(textClickAnywhere, alpha);
			break;
			
			// Same pattern, shrinking Princ07 before Princ01 appears in state 20.
			case 19:
				if(Time.time - timeCr>2f)
				{
					levelBeh = 20;
					timeCr = Time.time;
				}
				alpha2 = Utilites.CurveValue3(alpha2, 0f, show_speed_dialog);
				Utilites.EntityMatAlpha(z_text, alpha2);
				Utilites.EntityMatAlpha(textClickAnywhere, alpha2);
				Utilites.EntityMatAlpha(boderText, alpha2);
				
				val = Utilites.CurveValue3(Princ07.transform.localScale.x, 0f, show_speed_princ);
				alpha = Utilites.CurveValue3(alpha, 0f, show_speed_princ);
				Princ07.transform.localScale = new Vector3(val, val, val);
				Utilites.EntityMatAlpha(Princ07, alpha);				
			break;
			
			case 20:
				
				val = Utilites.CurveValue3(Princ01.transform.localScale.x, 1f, show_speed_princ);
				Princ01.transform.localScale = new Vector3(val, val, val);
				alpha = Utilites.CurveValue3(alpha, 1f, show_speed_princ);
				Utilites.EntityMatAlpha(Princ01, alpha);
				if(Time.time-timeCr>=1f)
				{
					levelBeh = 21;
					timeCr = Time.time;
					alpha = 0f;
				}
			break;

			case 21:
				SetText("text", gameObject, "Intro6", matIntro);
				
				alpha = Utilites.CurveValue3(alpha, 1f, show_speed_dialog);
				Utilites.EntityMatAlpha(z_text, alpha);
				Utilites.EntityMatAlpha(boderText, alpha);

				if(Time.time-timeCr>1f)
				{
					levelBeh = 22;
					timeCr = Time.time;
					alpha = 0f;
				}
			break;
			
			case 22:
				alpha = Utilites.CurveValue3(alpha, 1f, show_speed_dialog);
				Utilites.EntityMatAlpha(textClickAnywhere, alpha);
			break;
			
			// The last fade-out has no click-free wait after it; on exit alpha 1 and alpha2 0
			// prepare the reverse crossfade in state 24.
			case 23:
				alpha2 = Utilites.CurveValue3(alpha2, 0f, show_speed_dialog);
				Utilites.EntityMatAlpha(z_text, alpha2);
				Utilites.EntityMatAlpha(textClickAnywhere, alpha2);
				Utilites.EntityMatAlpha(boderText, alpha2);
				
				val = Utilites.CurveValue3(Princ01.transform.localScale.x, 0f, show_speed_princ);
				alpha = Utilites.CurveValue3(alpha, 0f, show_speed_princ);
				Princ01.transform.localScale = new Vector3(val, val, val);
				Utilites.EntityMatAlpha(Princ01, alpha);	
				if(Time.time-timeCr>2f)
				{
					levelBeh = 24;
					timeCr = Time.time;
					alpha = 1f;
					alpha2 = 0f;
				}				
			break;
			
			// Reverse of state 0 over three seconds: ringFlowers and back2 fade out while back1_1
			// fades back in.
			case 24:
				if(Time.time - timeCr > 3.0f)
				{
					levelBeh = 100;
					timeCr = Time.time;
				}

				alpha = Utilites.CurveValue3(alpha, 0f, 0.4f);
				alpha2 = Utilites.CurveValue3(alpha2, 1f, 0.4f);
				Utilites.EntityMatAlpha(ringFlowers, alpha);
				Utilites.EntityMatAlpha(back2, alpha);
				Utilites.EntityMatAlpha(back1_1, alpha2);
			break;
			
			// Lasts a single frame: starts the additive scene load, removes the cursor and sets
			// the music target to 0 so it fades out.
			case 100:
				
				levelBeh = 110;
				timeCr = Time.time;
				StartCoroutine(LoadGame());
				Destroy(cursor);
				musicIntroVolumeD = 0f;
				
			break;
			
			// Waits one second after the load starts, then destroys both intro textures and frees
			// unused assets before calling Create.ScreenChange.
			case 110:
				if(Time.time - timeCr > 1.0f)
				{
					levelBeh = 190;
					timeCr = Time.time;
					Destroy(tex2);
					Destroy(tex1);
					Resources.UnloadUnusedAssets();
					GC.Collect();
					Create.ScreenChange();
				}
				
			break;

			// Adds one frame between the screen change and the teardown.
			case 190:
				levelBeh = 200;
			break;
			
			// Clears introHave, then destroys the music source and the intro object itself.
			case 200:
				introHave = false;
				Destroy(musicIntro);
				Destroy(gameObject);
				Resources.UnloadUnusedAssets();
				GC.Collect();
			break;
		}
		
		// Runs every frame in every state, so the music keeps easing toward musicIntroVolumeD even
		// during teardown.
		musicIntroVolume = Utilites.CurveValue3(musicIntroVolume, musicIntroVolumeD, 1f);
		musicIntro.volume = musicIntroVolume;
				
		UMenu.ButtonLight(bClose, 1);
		ringFlowers.transform.Rotate(0f, 0f, 10f*Time.deltaTime);
		
		// Any object clicked through O_Cursor is dispatched by name; only the skip button is
		// handled.
		if(O_Cursor.globalClickedObject)
		{
			O_Clicked(O_Cursor.globalClickedObject.name);
		}
	}
	
	/// <summary>
	/// Yields once per frame until the additive "_Gameplay" load completes; the intro object keeps
	/// running beside it.
	/// </summary>
	IEnumerator LoadGame()
	{
        AsyncOperation async = Application.LoadLevelAdditiveAsync("_Gameplay");
        while (!async.isDone)
        {
            yield return 0;
        }
	}
	
	void O_Clicked(string name)
	{
		UnityEngine.Debug.Log("sdfsfdsfsdfs");
		switch (name) 
		{
			// Skipping works from any state below 100, including the -100 texture wait. Clearing
			// the global click stops the same click from being handled again on the next frame.
			case bCloseName:
				if(levelBeh < 100)
				{
					levelBeh = 100;
				}
				O_Cursor.globalClickedObject = null;
				break;
		}
	}
	
	IEnumerator LoadTexture1()
	{
		// Loads the PNG from the Load/Texture folder under the app path; tex1 keeps the texture so
		// state 110 can destroy it.
		string url = "file:///"+pathApplicationData+ "/Load/Texture/IntroBG1.png";
        WWW www = new WWW(url);
        yield return www;
		mat1.mainTexture = www.texture;
		matRingFlowers.mainTexture = mat1.mainTexture;
        tex1 = mat1.mainTexture;
		www.Dispose();
	}
	
	IEnumerator LoadTexture2()
	{
		string url = "file:///"+pathApplicationData+ "/Load/Texture/IntroBG2.jpg";
        WWW www = new WWW(url);
        yield return www;
		// The second texture is shared by mat2, matRing and mat1_1, so back2 and back1_1 show the
		// same image.
		mat2.mainTexture = www.texture;
		www.Dispose();
		tex2 = mat2.mainTexture;
		
		matRing.mainTexture = tex2;
		mat1_1.mainTexture = tex2;
	}

	/// <summary>
	/// Finds the child named goName under parent and writes tips[textName] into it; a null mat
	/// keeps the child's current material.
	/// </summary>
	void SetText(string goName, GameObject parent, string textName, Material mat)
	{
		GameObject go = parent.transform.Find(goName).gameObject;
		Utilites.U_Text(go, (string)tips[textName]);
		if(mat!=null)
		{
			go.renderer.sharedMaterial = mat;
		}
	}
	
	private AudioSource L_Music(string name, float volume)
	{
		AudioClip myMusic;
		// The source is added to camera2d, loads from Resources/Audio/Music, loops and starts at
		// volume 0.
		AudioSource musicBeh = camera2d.AddComponent<AudioSource>();
		myMusic = Resources.Load("Audio/Music/"+name) as AudioClip;
		musicBeh.clip = myMusic;
		musicBeh.loop = true;
		musicBeh.volume = 0f;
		return musicBeh;
	}

	
	void Awake()
	{	
		// Language defaults to "English" when Settings.plist is missing.
		string path = PathUtils.GetAppPath()+"/Load/Settings.plist";
		Hashtable dataHast = new Hashtable();
		if(System.IO.File.Exists(path))
		{
			PListSerializer.LoadPlistFromFile(path, dataHast);
			language = (string)dataHast["Language"]; 
		}
		else
		{
			language = "English";
		}
		
		// Volumes and the cursor flag come from the config directory; without Config.plist they
		// default to 0.7, 0.7 and true.
		path = PathUtils.GetPathConfig()+"/Config.plist";
		Hashtable configHast = new Hashtable();
		if(System.IO.File.Exists(path))
		{
			PListSerializer.LoadPlistFromFile(path, configHast);
			soundVolume = (float)configHast["SoundVolume"];
			musicVolume = (float)configHast["MusicVolume"];
			customCursor = (bool)configHast["CustomCursor"];
		} 
		else
		{
			soundVolume = 0.7f;
			musicVolume = 0.7f;
			customCursor = true;
		}
		
		// For the default language this reads Load/Language/English/Text.plist under the app path.
		path = PathUtils.GetAppPath()+"/Load/Language/"+language+"/Text.plist";
		textHash = new Hashtable();
		PListSerializer.LoadPlistFromFile(path, textHash);
		tips = new Hashtable();
		tips = (Hashtable)textHash["Tips"];
		
		ringFlowers = gameObject.transform.Find("M_Intro/ringFlowers").gameObject;
		back1_1 = gameObject.transform.Find("M_Intro/back1_1").gameObject;
		
		// Both stay hidden at zero scale until Update sees both textures loaded and restores scale
		// one.
		ringFlowers.transform.localScale = Vector3.zero;
		back1_1.transform.localScale = Vector3.zero;
	}
	
	/// <summary>
	/// Objects named text, textClickAnywhere, boderText or ringFlowers are only made transparent;
	/// all others are also shrunk to zero scale.
	/// </summary>
	void z_initGameObjects(GameObject[] masGO)
	{
		foreach (GameObject go in masGO)
		{
			if(go.name == "text" ||  go.name == "textClickAnywhere" || go.name == "boderText" || go.name == "ringFlowers")
			{
				Utilites.EntityMatAlpha(go, 0f);
			}
			else
			{
				go.renderer.material.color = new Color(1,1,1, 0f);
				go.transform.localScale = new Vector3(0f, 0f, 0f);
			}
		}
	}
}
