/*
 * Runs a timed, click-advanced intro scene and then hands over to the gameplay level. Awake reads
 * the language, the volume and cursor settings and the localized tips table. Start finds the child
 * objects of the intro rig, hides them, builds transparent materials and starts twelve coroutines
 * that fill those materials from texture bundles or a PNG. Update is a state machine on levelBeh:
 * it waits until the shared counter count_loaded_tex reaches count_load_tex, then fades
 * characters, dialog lines, lightning and music in a fixed order, with timeCr marking when each
 * state began. State 100 is reached from the last dialog or from the skip button; it starts
 * loading "_Gameplay" additively, and the states after it tear the intro down.
 */
using UnityEngine;
using System.Collections;

public class O_Intro1: MonoBehaviour
{
	/// <summary>
	/// Name given to the skip button in Start and matched again in O_Clicked, so the button and its
	/// click handler stay in step.
	/// </summary>
	public const string bCloseName = "bClose";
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
	/// One material per material slot of the Group_BG child named Plane08. LoadTextureInMas fills
	/// it at the index each call passes (0 to 3), and state -3 hands it over as a whole array.
	/// </summary>
	Material []mat_pen = new Material[4] ;
	/// <summary>
	/// Number of texture loads Start launches: seven LoadTexture, four LoadTextureInMas and one
	/// LoadTextureOLD, so 7 + 4 + 1 = 12. If a load call is added or removed, this number must
	/// change to match. Otherwise state -3 never leaves (too few loads finish) or leaves before
	/// every texture is in (too many count).
	/// </summary>
	int count_load_tex = 12;

	/// <summary>
	/// timeCr marks when the current state began and is reset at each transition. timeC times only
	/// the background flicker in states 30, 31 and 34, so the flicker runs on its own clock while
	/// timeCr times the state. Both start at 0.
	/// </summary>
	float timeCr, timeC;
	
	/// <summary>
	/// Set true in Start and false in state 200, just before the intro object is destroyed.
	/// </summary>
	public static bool introHave = false;
	
	public Material mat1;
	public Material mat1_1;
	public Material mat2;
	public Material matIntro;
	public Material matRing;
	public Material matRingFlowers;
	
	public Material mat_bg1;
	public Material mat_stars;
	public Material mat_logo;
	public Material mat_forest;
	public Material mat_Pers03_December;
	public Material mat_BG_Dark;
	public Material mat_BG_Light;
	public Material mat_Lightning;
	
	public string pathApplicationData = string.Empty;
    public string language = string.Empty;
    public Hashtable textHash = new Hashtable();
    public Hashtable tips = new Hashtable();
    /// <summary>
    /// Current state of the intro in Update. -3 waits for textures, and 100 and above handle
    /// leaving the intro. The values are not contiguous: 16, 20 to 24, 28, 32, 33 and 41 to 99 are
    /// never assigned.
    /// </summary>
    public int levelBeh = -3;
	
    public float soundVolume, musicVolume;
    public static bool customCursor;
    public static AudioSource musicIntro2, musicIntro1, soundSource;
    public static AudioClip intro1, intro2;
    public static AudioClip menu_MM, menu_MC;
    public static AudioClip Thunder1, Thunder2, PersAppearance, PersAppearanceOut, ClockTick;
    /// <summary>
    /// Each pair holds the volume currently applied (no suffix) and the target volume (D suffix).
    /// Update feeds both to Utilites.CurveValue3 every frame while levelBeh is below 100.
    /// </summary>
    public float musicIntro1Volume = 0f, musicIntro1VolumeD = 0f;
    public float musicIntro2Volume = 0f, musicIntro2VolumeD = 0f;
	
	/// <summary>
	/// alpha drives the current fade of characters, icons and dialog text. alpha2 drives the
	/// darkening tint in state 14 and the crow fade-in in state 25. alpha3 drives the "click
	/// anywhere" prompt and must exceed 0.5 before a click advances a dialog.
	/// </summary>
	float val, alpha, alpha2, alpha3;
	
	/// <summary>
	/// The speed_show values are speed arguments passed to Utilites.CurveValue3. speed_change_slide
	/// is a duration: the seconds each fade state waits before moving on. The showtime values are
	/// how many seconds the text and CWG particles emit before Update stops them.
	/// </summary>
	float speed_show_princ = 1f;
	float speed_show_dialog = 0.8f;
	float speed_change_slide = 1.5f;
	float showtime_particles_text = 1.3f;
	float showtime_particles_pers = 1f;
	float speed_show_tap = 1.5f;
	
	/// <summary>
	/// Delay in seconds before the next background flicker toggle. It is re-rolled every frame in
	/// the flicker states and clamped to the range 0.05 to 0.4.
	/// </summary>
	float rnd_thunder;
	
	bool matAssigned = false;
	
	
	static GameObject []mas_Group_1;
	GameObject []mas_Group_BG;
	
	/// <summary>
	/// Captured in Start. The bg1 plane is parented to Group_BG after the count is taken, so it is
	/// not in count_child_Group_BG or mas_Group_BG.
	/// </summary>
	int count_child_Group_1 = 0;
	int count_child_Group_BG = 0;
	
	int count_loaded_tex = 0;
	
	/// <summary>
	/// Counts BG_Light toggles in state 15 and is never reset; that state is entered only once per
	/// run.
	/// </summary>
	int count_lighting = 0;
	
	int length;
	
	GameObject BG_Dark;
	GameObject BG_Light;
	GameObject Button_Skip;
	GameObject Group_1;
	GameObject Group_BG;
	GameObject Lightning1;
	GameObject Lightning2;
	GameObject Lightning3;
	GameObject Mouse;
	GameObject Pers01_SQ;
	GameObject textClickAnywhere;
	GameObject Pers02_January;
	GameObject Pers03_December;
	GameObject Pers04_Crow;
	GameObject PersIcon01_SW;
	GameObject PersIcon02_January;
	GameObject PersIcon03_December;
	GameObject PersIcon04_Crow;
	GameObject TextPlane;
	GameObject z_text;
	GameObject M_Intro_Anime;
	
	GameObject bg1;
	
	private GameObject M_Intro;
	
	GameObject particlesText, particlesPers, particlesSplash;
	GameObject witchcraft_l, witchcraft_r, particlesSM, particlesCWG;
	GameObject partIntro;
	
	public static ParticleEmitter particlesTextEmit,
	particlesPersEmit,
	particlesSplashEmit,
	particlesWitchcraftEmit,
	particlesWitchcraft2Emit,
	particlesCWGEmit,
	particlesSMEmit;
	
	public static bool particlesTextEmitEn, particlesPersEmitEn;
	public static Transform particlesPersTr, cofferTr;
	
	O_Witchcraft comp_w_l, comp_w_r;
	
	/// <summary>
	/// Time.time at which the text and CWG emitters were switched on. Update switches each off once
	/// its showtime has passed.
	/// </summary>
	float startEmitText = 0f, startEmitPers = 0f, startEmitWitchcraft = 0f, startEmitCWG = 0f;
	
	
	
	
	/// <summary>
	/// Adds a fixed 0.02 step only while i is below limit, so the result can pass the limit by less
	/// than one step. For example, i = 0.99 and limit = 1 gives 1.01, and the next call leaves 1.01
	/// unchanged.
	/// </summary>
	private float changeValue(float i, float limit)
	{
		if (limit > i) 
		{
			i += 0.02f;
			
		}
		return i;
	}
	
	/// <summary>
	/// Same rule as changeValue with a 0.01 step.
	/// </summary>
	private float changeValuePrinc(float i, float limit)
	{
		if (limit > i) 
		{
			i += 0.01f;
			
		}
		return i;
	}
	/// <summary>
	/// Mirror of changeValue: subtracts 0.02 while i is above limit, so i = 0.01 and limit = 0 ends
	/// at -0.01.
	/// </summary>
	private float changeValueMin(float i, float limit)
	{
		if (limit < i) 
		{
			i -= 0.02f;
			
		}
		return i;
	}
	/// <summary>
	/// Integer version that counts down by one while above limit, so it always stops exactly on
	/// limit.
	/// </summary>
	private int changeValuePrincMin(int i, int limit)
	{
		if (limit < i) 
		{
			i--;
		}
		return i;
	}

	
	/// <summary>
	/// Coroutine that loads one texture asset bundle from Load/Texture under pathApplicationData.
	/// It wraps the bundle's main asset in a new Transparent/Diffuse material, stores it at
	/// mat_pen[i] and counts itself toward count_load_tex. The file name gets the suffix
	/// ".unity3d_iOS" on iPhone players and ".unity3d_PC" on every other platform.
	/// </summary>
	private IEnumerator LoadTextureInMas(string texName, int i)
	{
		string url = "file:///" + pathApplicationData + "/Load/Texture/" + texName;
		
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			url += ".unity3d_iOS";
		}
		else 
		{
			url += ".unity3d_PC";
		}
		
		WWW www = new WWW(url);
		
		// Yielding the WWW suspends this coroutine until the download completes, so the lines
		// below see the finished request.
		yield return www;
		
		if (www.error != null)
		{
			Debug.Log("url=" + url + ", error=" + www.error);
		}
		
		Material m = new Material(Shader.Find("Transparent/Diffuse"));
		mat_pen[i] = m;
		mat_pen[i].mainTexture = www.assetBundle.mainAsset as Texture2D;
		// Unload(false) releases the bundle while keeping the texture already taken from it, which
		// the material still references.
		www.assetBundle.Unload(false);
		www.Dispose();
		Debug.Log("count_loaded_tex=" + count_loaded_tex + ", count_load_tex=" + count_load_tex + ", matAssigned=" + matAssigned);
		
		// The count rises only after the material has its texture. So the load that makes the
		// counts equal, and sets matAssigned, is the last to finish, and every texture is already
		// in place.
		count_loaded_tex++;
		if(count_loaded_tex == count_load_tex)
		{
			matAssigned = true;
		}
	}
	
	/// <summary>
	/// Same bundle loading as LoadTextureInMas, but writes into a material the caller created.
	/// Objects already using mmm pick up the texture without any reassignment.
	/// </summary>
	private IEnumerator LoadTexture(string texName, Material mmm)
	{
		string url = "file:///" + pathApplicationData + "/Load/Texture/" + texName;
		
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			url += ".unity3d_iOS";
		}
		else 
		{
			url += ".unity3d_PC";
		}
		
		WWW www = new WWW(url);
		
		yield return www;
		
		Debug.Log("url=" + url);
		
		mmm.mainTexture = www.assetBundle.mainAsset as Texture2D;
		www.assetBundle.Unload(false);
		www.Dispose();
		count_loaded_tex++;
		if(count_loaded_tex == count_load_tex)
		{
			matAssigned = true;
		}
	}
	
	private IEnumerator LoadTextureInMasOLD(string texName, int i)
	{
		string url = "file:///" + pathApplicationData + "/Load/Texture/" + texName; 

		WWW www = new WWW(url);
		
		yield return www;
		
		Material m = new Material(Shader.Find("Transparent/Diffuse"));
		mat_pen[i] = m;
		mat_pen[i].mainTexture = www.texture;
		count_loaded_tex++;
		if(count_loaded_tex == count_load_tex)
		{
			matAssigned = true;
		}
	}
	
	private IEnumerator LoadTextureOLD(string texName, Material mmm)
	{
		string url = "file:///" + pathApplicationData + "/Load/Texture/" + texName; 

		WWW www = new WWW(url);
		
		yield return www;
		mmm.mainTexture = www.texture;
		www.Dispose();
		count_loaded_tex++;
		if(count_loaded_tex == count_load_tex)
		{
			matAssigned = true;
		}
	}
	
	/// <summary>
	/// Runs after Awake, so tips, language and the volume fields are already set when SetText and
	/// the audio setup below use them.
	/// </summary>
	void Start()
	{
		introHave = true;
		
		camera2d = gameObject.transform.Find("camera").gameObject;
		
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			camera2d.transform.localPosition = new Vector3(0f, 0f, 20f);
		}
		else
		{
			camera2d.transform.localPosition = new Vector3(-0.005f, 0.015f, 20f); 
		}
		bClose = UMenu.SetButton(gameObject, "", bCloseName); 
		
		// Must be set before the load coroutines below start, because each builds its URL from it.
		pathApplicationData = PathUtils.GetAppPath();
		
		// The runtime materials from mat_bg1 to mat_BG_Light start at alpha 0, so nothing shows
		// before its texture has loaded and a state fades it in. mat1, mat1_1, mat2 and
		// mat_Lightning keep their default color.
		mat1 = new Material(Shader.Find("Transparent/Diffuse"));
		mat2 = new Material(Shader.Find("Transparent/Diffuse"));
		mat1_1 = new Material(Shader.Find("Transparent/Diffuse"));
		
        mat_bg1 = new Material(Shader.Find("Transparent/Diffuse"));
		mat_bg1.color = new Color(1f, 1f, 1f, 0f);
        mat_stars = new Material(Shader.Find("Transparent/Diffuse"));
		mat_stars.color = new Color(1f, 1f, 1f, 0f);
        mat_logo = new Material(Shader.Find("Transparent/Diffuse"));
		mat_logo.color = new Color(1f, 1f, 1f, 0f);
        mat_forest = new Material(Shader.Find("Transparent/Diffuse"));
		mat_forest.color = new Color(1f, 1f, 1f, 0f);
		mat_Pers03_December = new Material(Shader.Find("Transparent/Diffuse"));
		mat_Pers03_December.color = new Color(1f, 1f, 1f, 0f);
		mat_BG_Dark = new Material(Shader.Find("Transparent/Diffuse"));
		mat_BG_Dark.color = new Color(1f, 1f, 1f, 0f);
		mat_BG_Light = new Material(Shader.Find("Transparent/Diffuse"));
		mat_BG_Light.color = new Color(1f, 1f, 1f, 0f);
		mat_Lightning = new Material(Shader.Find("Transparent/Diffuse"));
		// fontIntro is a material asset from Resources. SetText gives it to the text objects as
		// their shared material, so setting its alpha here hides all of them together.
		matIntro = Resources.Load("Texture/fontIntro", typeof(Material)) as Material;
		matIntro.color = new Color(1f, 1f, 1f, 0f);
		
		cursor = gameObject.transform.Find("Cursor").gameObject;
		SetText("textClickAnywhere", gameObject, "textClickAnywhere", matIntro);
		SetText(bCloseName, gameObject, "buttonSkip", null);
		SetText("text", gameObject, "Intro1", matIntro);
		
		M_Intro_Anime = gameObject.transform.Find("M_Intro").gameObject;
		// Slows the idle clip to 0.175 of normal speed and holds it stopped; state -3 starts it
		// once the textures are ready.
		M_Intro_Anime.animation["idle"].speed = 0.175f; 
		M_Intro_Anime.animation.Stop();
		
		BG_Dark = M_Intro_Anime.transform.Find("BG_Dark").gameObject;
		BG_Light = M_Intro_Anime.transform.Find("BG_Light").gameObject;
		Button_Skip = M_Intro_Anime.transform.Find("Button_Skip").gameObject;
		Group_1 = M_Intro_Anime.transform.Find("Group_1").gameObject;
		// Every child whose name starts with Star or Clock shares mat_stars, and every Logo child
		// gets mat_logo; all stay hidden until state -3. Names are compared with Substring. A name
		// shorter than four characters, or shorter than five when it does not start with "Star",
		// makes Substring throw and stops Start.
		count_child_Group_1 = Group_1.transform.GetChildCount();
		mas_Group_1 = new GameObject[count_child_Group_1];
		for(int i = 0; i < count_child_Group_1; i++)
		{
			mas_Group_1[i] = Group_1.transform.GetChild(i).gameObject;
			if((Group_1.transform.GetChild(i).name).Substring(0, 4) == "Star" 
			|| (Group_1.transform.GetChild(i).name).Substring(0, 5) == "Clock")
			{
				mas_Group_1[i].renderer.material = mat_stars;
			}
			else if((Group_1.transform.GetChild(i).name).Substring(0, 4) == "Logo")
			{
				mas_Group_1[i].renderer.material = mat_logo;
			}
			mas_Group_1[i].renderer.enabled = false;
		}	
		Group_BG = M_Intro_Anime.transform.Find("Group_BG").gameObject;
		count_child_Group_BG = Group_BG.transform.GetChildCount();
		mas_Group_BG = new GameObject[count_child_Group_BG];
		// Every Group_BG child except Plane08 shares mat_forest. Plane08 keeps its own material
		// until state -3 gives it the mat_pen array.
		for(int i = 0; i < count_child_Group_BG; i++)
		{
			mas_Group_BG[i] = Group_BG.transform.GetChild(i).gameObject;
			mas_Group_BG[i].renderer.enabled = false;
			if(mas_Group_BG[i].name != "Plane08")
			{
				mas_Group_BG[i].renderer.material = mat_forest;
			}
		}	
		Lightning1 = M_Intro_Anime.transform.Find("Lightning1").gameObject;
		Lightning2 = M_Intro_Anime.transform.Find("Lightning2").gameObject;
		Lightning3 = M_Intro_Anime.transform.Find("Lightning3").gameObject;
		Pers01_SQ = M_Intro_Anime.transform.Find("Pers01_SQ").gameObject;
		Pers02_January = M_Intro_Anime.transform.Find("Pers02_January").gameObject;
		// Moves both characters to local z = -3.5 and keeps their x and y.
		Pers02_January.transform.localPosition = new Vector3(Pers02_January.transform.localPosition.x,  
		Pers02_January.transform.localPosition.y, -3.5f);
		Pers03_December = M_Intro_Anime.transform.Find("Pers03_December").gameObject;
		Pers03_December.transform.localPosition = new Vector3(Pers03_December.transform.localPosition.x,  
		Pers03_December.transform.localPosition.y, -3.5f);
		Pers04_Crow = M_Intro_Anime.transform.Find("Pers04_Crow").gameObject;
		PersIcon01_SW = M_Intro_Anime.transform.Find("PersIcon01_SW").gameObject;
		PersIcon02_January = M_Intro_Anime.transform.Find("PersIcon02_January").gameObject;
		PersIcon03_December = M_Intro_Anime.transform.Find("PersIcon03_December").gameObject;
		PersIcon04_Crow = M_Intro_Anime.transform.Find("PersIcon04_Crow").gameObject;
		z_text = gameObject.transform.Find("text").gameObject;
		textClickAnywhere = gameObject.transform.Find("textClickAnywhere").gameObject;
		TextPlane = M_Intro_Anime.transform.Find("TextPlane").gameObject;
		TextPlane.transform.localPosition = new Vector3(0f, TextPlane.transform.position.y, 1f);
		
		
		Mouse = M_Intro_Anime.transform.Find("Mouse").gameObject;
		M_Intro = gameObject.transform.Find("M_Intro").gameObject;
		
		// State -3 shows the characters, icons, text plane and prompt once the textures are
		// loaded. BG_Dark and BG_Light wait for state 13, and the lightning bolts only flash in
		// states 17 to 19.
		BG_Dark.renderer.enabled = false;
		BG_Light.renderer.enabled = false;
		Button_Skip.renderer.enabled = false;
		Lightning1.renderer.enabled = false;
		Lightning2.renderer.enabled = false;
		Lightning3.renderer.enabled = false;
		Pers01_SQ.renderer.enabled = false;
		Pers02_January.renderer.enabled = false;
		Pers03_December.renderer.enabled = false;
		Pers04_Crow.renderer.enabled = false;
		PersIcon01_SW.renderer.enabled = false;
		PersIcon02_January.renderer.enabled = false;
		PersIcon03_December.renderer.enabled = false;
		PersIcon04_Crow.renderer.enabled = false;
		textClickAnywhere.renderer.enabled = false;
		TextPlane.renderer.enabled = false;
		Mouse.renderer.enabled = false;
		
		
		// The skip button is faded through a _TintColor property, the text objects through the
		// main color; all start at alpha 0.
		bClose.renderer.material.SetColor("_TintColor", new Color(1f, 1f, 1f, 0f)); 
		textClickAnywhere.renderer.material.color = new Color(1f, 1f, 1f, 0f); 
		z_text.renderer.material.color = new Color(1f, 1f, 1f, 0f); 
		
		// Full-screen background plane, 4 by 3 units at local z = -20, drawn with mat_bg1. State
		// -2 sets its alpha to 1.
		bg1 = Create.PlaneSimple();
		
		bg1.name = "bg1";
        bg1.transform.localScale = new Vector2(4f, 3f);
        bg1.transform.localPosition = new Vector3(0f, 0f, -20f);
        bg1.renderer.material = mat_bg1;
        bg1.transform.parent = Group_BG.transform;
		
		// All twelve loads start together and may finish in any order; the last one to finish sets
		// matAssigned. The mat_pen slots are Intro_BG1 at 0, Intro_BG5 at 1, Intro_BG4 at 2 and
		// Intro_BG2 at 3.
		StartCoroutine(LoadTexture("Intro/Intro_BG3", mat_bg1));
		StartCoroutine(LoadTexture("Intro/Intro_BGA3", mat_stars));
		StartCoroutine(LoadTexture("Intro/Intro_BGA1", mat_forest));
		StartCoroutine(LoadTexture("Intro/Intro_BGA2", mat_Pers03_December));
		StartCoroutine(LoadTexture("Intro/Intro_BG1_Dark", mat_BG_Dark));
		StartCoroutine(LoadTexture("Intro/Intro_BG1_Light", mat_BG_Light));
		StartCoroutine(LoadTexture("Intro/Intro_BGA_Lightning", mat_Lightning));
		StartCoroutine(LoadTextureInMas("Intro/Intro_BG1", 0));
		StartCoroutine(LoadTextureInMas("Intro/Intro_BG2", 3));
		StartCoroutine(LoadTextureInMas("Intro/Intro_BG4", 2));
		StartCoroutine(LoadTextureInMas("Intro/Intro_BG5", 1));
		
		// Reads the language again to build the logo path and falls back to English when
		// Settings.plist is absent.
		string tempLanguage = string.Empty;

        string path = pathApplicationData + "/Load/Settings.plist";
        Hashtable hashLanguage = new Hashtable();
        if (System.IO.File.Exists(path))
        {
            PListSerializer.LoadPlistFromFile(path, hashLanguage);
            tempLanguage = (string)hashLanguage["Language"];
        }
        else
        {
            tempLanguage = "English";
        }
		
		// The path is relative to Load/Texture, so it resolves to
		// Load/Language/<language>/Logo.png. That file is a plain image, hence the non-bundle
		// loader.
		StartCoroutine(LoadTextureOLD("../Language/" + tempLanguage + "/Logo.png", mat_logo));
		
		// Two copies of the witchcraft prefab, mirrored by a 180 degree turn about the up axis.
		// Their components get type 0 and 1, and state 27 sets show on both.
		witchcraft_l = Instantiate(Resources.Load("Prefabs/witchcraft")) as GameObject;
		witchcraft_l.transform.parent = transform;
		witchcraft_l.transform.localPosition = new Vector3(2.2f, -0.4f, -13f);
		witchcraft_r = Instantiate(Resources.Load("Prefabs/witchcraft")) as GameObject;
		witchcraft_r.transform.parent = transform;
		witchcraft_r.transform.localPosition = new Vector3(-0.7f, -0.4f, -13f);
		witchcraft_r.transform.Rotate(Vector3.up, 180f);
		
		comp_w_l = witchcraft_l.GetComponent("O_Witchcraft") as O_Witchcraft;
		comp_w_l.type = 0;
		comp_w_r = witchcraft_r.GetComponent("O_Witchcraft") as O_Witchcraft;
		comp_w_r.type = 1;
		
		particlesSplash = gameObject.transform.Find("particlesSplash").gameObject;
		particlesSplash.transform.localPosition = new Vector3(0f, -0.9f, 0f);
		// Every emitter starts off. States switch them on, and Update switches the text and CWG
		// emitters off again after their showtime.
		particlesSplashEmit = particlesSplash.GetComponent("ParticleEmitter") as ParticleEmitter;
		particlesSplashEmit.emit = false;
		
		particlesText = gameObject.transform.Find("particlesText").gameObject;
		particlesTextEmit = particlesText.GetComponent("ParticleEmitter") as ParticleEmitter;
		particlesTextEmit.emit = false;
		
		particlesCWG = gameObject.transform.Find("particlesCWG").gameObject;
		particlesCWGEmit = particlesCWG.GetComponent("ParticleEmitter") as ParticleEmitter;
		particlesCWGEmit.emit = false;
		
		particlesSM = gameObject.transform.Find("particlesSM").gameObject;
		particlesSMEmit = particlesSM.GetComponent("ParticleEmitter") as ParticleEmitter;
		particlesSMEmit.emit = false;
		
		// The prefab is only loaded here. States 2, 3, 10 and 35 each instantiate it under a
		// character at local y = -3 as that character appears.
		partIntro = Resources.Load("Prefabs/partIntro") as GameObject;
		
		levelBeh = -3;
		M_Intro.transform.localScale = new Vector3(2.6f, 2.6f, 3f);
		
		ClockTick = Resources.Load("Audio/Sound/_Intro/ClockTick") as AudioClip;
        Thunder1 = Resources.Load("Audio/Sound/_Intro/Thunder1") as AudioClip;
        Thunder2 = Resources.Load("Audio/Sound/_Intro/Thunder2") as AudioClip;
        PersAppearance = Resources.Load("Audio/Sound/_Intro/PersAppearance") as AudioClip;
        PersAppearanceOut = Resources.Load("Audio/Sound/_Intro/PersAppearanceOut") as AudioClip;

        // Both music sources start playing immediately at volume 0 and loop. The intro crossfades
        // between them by changing their target volumes, never by stopping or restarting them.
        intro1 = Resources.Load("Audio/Music/Intro1") as AudioClip;
        musicIntro1 = L_Music("Intro1", 1f);
        musicIntro1.volume = 0f;
        musicIntro1.Play();
        musicIntro1VolumeD = 0;
        
        musicIntro2 = L_Music("Intro2", 1f);
        musicIntro2.volume = 0f;
        musicIntro2.Play();
        musicIntro2VolumeD = 0;
        
		// A third AudioSource on the same camera object plays the one-shot effects at the
		// configured sound volume.
		soundSource = camera2d.AddComponent<AudioSource>();
		soundSource.volume = soundVolume;

		menu_MC = Resources.Load("Audio/Sound/menu_MC") as AudioClip;
        menu_MM = Resources.Load("Audio/Sound/menu_MM") as AudioClip;
		
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}
	

	/// <summary>
	/// Each frame applies the music fades, syncs the Clock and Logo alpha, stops timed emitters,
	/// handles dialog clicks, runs the current state, then checks the skip button. Most states
	/// follow one pattern: fade something with CurveValue3, and once enough time has passed since
	/// timeCr, switch to the next state. The switch resets timeCr and the alphas and starts the
	/// next line or sound.
	/// </summary>
	void Update()
	{
		
		// Music volumes follow their targets only while the intro runs. From state 100 on they
		// stay at their last value until state 110 destroys the sources.
		if(levelBeh < 100)
		{
        	musicIntro1Volume = Utilites.CurveValue3(musicIntro1Volume, musicIntro1VolumeD, 2f); 
	        musicIntro1.volume = musicIntro1Volume; 
			musicIntro2Volume = Utilites.CurveValue3(musicIntro2Volume, musicIntro2VolumeD, 2f); 
	        musicIntro2.volume = musicIntro2Volume; 
		}
		
		// Clock and Logo children take their alpha from their own local y scale, so the rig
		// animation can fade them by animating that scale.
		if(matAssigned)
		{
			for(int i = 0; i < count_child_Group_1; i++)
			{
				if((Group_1.transform.GetChild(i).name).Substring(0, 5) == "Clock" 
				|| (Group_1.transform.GetChild(i).name).Substring(0, 4) == "Logo")
				{
					mas_Group_1[i].renderer.sharedMaterial.color = new Color(1f, 1f, 1f, mas_Group_1[i].transform.localScale.y);
				}
			}	
		}
		// Text particles stop 1.3 s after startEmitText, and CWG particles stop 1 s after
		// startEmitCWG.
		if(Time.time - startEmitText > showtime_particles_text && particlesTextEmit.emit) 
		{
			particlesTextEmit.emit = false;
		}
		if(Time.time - startEmitCWG > showtime_particles_pers && particlesCWGEmit.emit) 
		{
			particlesCWGEmit.emit = false; 
		}

        // A held left button advances only the seven dialog states (5, 7, 9, 12, 26, 37, 39) to
        // their fade-out state, and only once alpha3 has passed 0.5. alpha3 is 0 on entering each
        // of these states and rises only after speed_change_slide seconds, so holding the button
        // cannot skip a line before its prompt shows.
        if (Input.GetMouseButton(0) && alpha3 > 0.5f)
        {
			if(levelBeh == 5 || levelBeh == 7 || levelBeh == 9 || levelBeh == 12 || levelBeh == 26 || levelBeh == 37 || levelBeh == 39)
			{
				levelBeh++;
				timeCr = Time.time; 
				particlesTextEmit.emit = false; 
			}
        }
		
		switch (levelBeh) 
		{
			// Until every texture is loaded, this state only keeps resetting alpha and timeCr, so
			// the 5-second wait in state -2 counts from the frame loading finished. Once loaded,
			// it puts mat_Pers03_December on every character, icon and the text plane and shows
			// Star, Clock and Logo children at alpha 0. It also shows the background pieces at
			// full alpha and starts the rig animation.
			case -3:
				if(matAssigned)
				{
					levelBeh = -2;
					alpha = 0f;
					textClickAnywhere.renderer.enabled = true;
					Pers03_December.renderer.material = mat_Pers03_December;
					Pers03_December.renderer.enabled = true;
					Pers02_January.renderer.material = mat_Pers03_December;
					Pers02_January.renderer.enabled = true;
					TextPlane.renderer.material = mat_Pers03_December;
					TextPlane.renderer.enabled = true;
					PersIcon03_December.renderer.material = mat_Pers03_December;
					PersIcon03_December.renderer.enabled = true;
					PersIcon02_January.renderer.material = mat_Pers03_December;
					PersIcon02_January.renderer.enabled = true;
					PersIcon01_SW.renderer.material = mat_Pers03_December;
					PersIcon01_SW.renderer.enabled = true;
					Pers01_SQ.renderer.material = mat_Pers03_December;
					Pers01_SQ.renderer.enabled = true;
					Pers04_Crow.renderer.material = mat_Pers03_December;
					Pers04_Crow.renderer.enabled = true;
					PersIcon04_Crow.renderer.material = mat_Pers03_December;
					PersIcon04_Crow.renderer.enabled = true;
					Lightning1.renderer.material = mat_Lightning;
					Lightning2.renderer.material = mat_Lightning;
					Lightning3.renderer.material = mat_Lightning;
					Button_Skip.transform.localScale = new Vector3(1f, 2f, 1f); 
					for(int i = 0; i < count_child_Group_1; i++)
					{
						if((Group_1.transform.GetChild(i).name).Substring(0, 4) == "Star")
						{
							mas_Group_1[i].renderer.sharedMaterial.color = new Color(1f, 1f, 1f, 0f);
							mas_Group_1[i].renderer.enabled = true;
						}
						else if((Group_1.transform.GetChild(i).name).Substring(0, 5) == "Clock" 
						|| (Group_1.transform.GetChild(i).name).Substring(0, 4) == "Logo")
						{
							mas_Group_1[i].renderer.material.color = new Color(1f, 1f, 1f, 0f);
							mas_Group_1[i].renderer.enabled = true;
						}
					}
					for(int i = 0; i < count_child_Group_BG; i++)
					{
						mas_Group_BG[i].renderer.material.color = new Color(1f, 1f, 1f, 1f);
						mas_Group_BG[i].renderer.enabled = true;
						if(mas_Group_BG[i] .name == "Plane08")
						{
							// renderer.materials assigns one material per submesh, so Plane08 is
							// drawn with all four loaded textures in mat_pen order.
							mas_Group_BG[i].renderer.materials = mat_pen;
						}
					}
					M_Intro_Anime.animation.Play();
				}
				alpha = 0f;
				timeCr = Time.time;
				break;
			// Fades mat_stars toward alpha 1 and raises the first music track to the configured
			// music volume. The loop writes the same color once per Star child, so a single Star
			// child is enough. After 5 s a clock tick plays and the skip button appears.
			case -2:
				alpha = Utilites.CurveValue3(alpha, 1f, 0.2f);
				Utilites.EntityMatAlpha(bg1, 1f);
				for(int i = 0; i < count_child_Group_1; i++)
				{
					if((Group_1.transform.GetChild(i).name).Substring(0, 4) == "Star")
					{
						mat_stars.color = new Color(1f, 1f, 1f, alpha); 
					}
				}
				musicIntro1VolumeD = musicVolume;
        		musicIntro2VolumeD = 0;
				
				if(Time.time - timeCr > 5f)
				{
					soundSource.PlayOneShot(ClockTick);
					levelBeh = -1;
					timeCr = Time.time;
					alpha = 0f;
					bClose.renderer.enabled = true;
				}
				break;
			// The skip button fades toward half alpha with a grey tint for 3 s.
			case -1:
				alpha = Utilites.CurveValue3(alpha, 0.5f, 0.3f);
				bClose.renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, alpha)); 
				if(Time.time - timeCr >= 3f)
				{
					levelBeh = 0;
					timeCr = Time.time;
					alpha = 0f; 
				}
				break;
			// A 0.5 s pause, then the SM particles and the appearance sound.
			case 0:
				if(Time.time - timeCr >= 0.5f)
				{
					levelBeh = 1;
					timeCr = Time.time;
					alpha = 0f; 
					particlesSMEmit.emit = true;  
					soundSource.PlayOneShot(PersAppearance);
				}
				break;
			// After 2 s the SM particles give way to CWG particles, which Update stops after
			// showtime_particles_pers.
			case 1:
				if(Time.time - timeCr >= 2f)
				{
					particlesSMEmit.emit = false; 
					particlesCWGEmit.emit = true;
					startEmitCWG = Time.time;
					levelBeh = 2;
					timeCr = Time.time;
					alpha = 0f; 
					soundSource.PlayOneShot(PersAppearance);
				}
				break;
			// Waits 19 s while the rig animation plays. Then particles spawn under December, whose
			// fade-in runs in state 3.
			case 2:
				if(Time.time - timeCr >= 19f)
				{
					levelBeh = 3;
					timeCr = Time.time;
					alpha = 0f; 
					D_MatAndTex(mat_pen[1]);
					D_MatAndTex(mat_pen[2]);
					D_MatAndTex(mat_pen[3]);
					D_MatAndTex(mat_logo);
					D_MatAndTex(mat_stars);
					D_MatAndTex(mat_bg1);
					D_MatAndTex(mat_forest);
					particlesPers = Instantiate(partIntro) as GameObject;
					particlesPers.transform.parent = Pers03_December.transform;
					particlesPers.transform.localPosition = new Vector3(0f, -3f, 0f);
					soundSource.PlayOneShot(PersAppearance);
				}
				break;
			// Each character fades in for speed_change_slide (1.5 s) before the next starts, so
			// December appears first and January 1.5 s later.
			case 3:
				alpha = Utilites.CurveValue3(alpha, 1f, speed_show_princ);
				Utilites.EntityMatAlpha(Pers03_December, alpha);
				if(Time.time - timeCr >= speed_change_slide)
				{
					levelBeh = 4;
					timeCr = Time.time;
					alpha = 0f; 
					particlesPers = Instantiate(partIntro) as GameObject;
					particlesPers.transform.parent = Pers02_January.transform;
					particlesPers.transform.localPosition = new Vector3(0f, -3f, 0f);
					soundSource.PlayOneShot(PersAppearance);
				}
				break;
			case 4:
				alpha = Utilites.CurveValue3(alpha, 1f, speed_show_princ);
				Utilites.EntityMatAlpha(Pers02_January, alpha);
				if(Time.time - timeCr >= speed_change_slide)
				{
					levelBeh = 5;
					timeCr = Time.time;
					alpha = 0f;
					alpha3 = 0f; 
					SetText("text", gameObject, "Intro1", matIntro);
					particlesTextEmit.emit = true; 
					startEmitText = Time.time; 
					soundSource.PlayOneShot(PersAppearance);
				}
				break;
			// First dialog: the text plane, December's icon and the Intro1 text fade in. After 1.5
			// s the prompt fades in, and only then can a click move to state 6.
			case 5:
				alpha = Utilites.CurveValue3(alpha, 1f, speed_show_dialog);
				Utilites.EntityMatAlpha(TextPlane, alpha); 
				Utilites.EntityMatAlpha(PersIcon03_December, alpha); 
				Utilites.EntityMatAlpha(z_text, alpha);
				if(Time.time - timeCr >= speed_change_slide)
				{
					alpha3 = Utilites.CurveValue3(alpha3, 1f, speed_show_tap); 
					Utilites.EntityMatAlpha(textClickAnywhere, alpha3); 
				}
				break;
			// Fade-out state entered by a click. Icon, text and prompt fade toward 0 for 1.5 s,
			// then Intro2 is set and the next dialog starts. TextPlane is not faded, so it stays
			// visible between lines.
			case 6:
				alpha = Utilites.CurveValue3(alpha, 0f, speed_show_dialog); 
				alpha3 = Utilites.CurveValue3(alpha3, 0f, speed_show_dialog);
				Utilites.EntityMatAlpha(PersIcon03_December, alpha); 
				Utilites.EntityMatAlpha(z_text, alpha); 
				Utilites.EntityMatAlpha(textClickAnywhere, alpha3); 
				if(Time.time - timeCr >= speed_change_slide)
				{
					levelBeh = 7;
					timeCr = Time.time;
					alpha = 0f;
					alpha3 = 0f; 
					SetText("text", gameObject, "Intro2", matIntro);
					particlesTextEmit.emit = true; 
					startEmitText = Time.time; 
					soundSource.PlayOneShot(PersAppearance);

				}
				break;
			// Same dialog pattern with January's icon and the Intro2 text.
			case 7:
				alpha = Utilites.CurveValue3(alpha, 1f, speed_show_dialog);
				Utilites.EntityMatAlpha(PersIcon02_January, alpha); 
				Utilites.EntityMatAlpha(z_text, alpha);
				if(Time.time - timeCr >= speed_change_slide)
				{
					alpha3 = Utilites.CurveValue3(alpha3, 1f, speed_show_tap); 
					Utilites.EntityMatAlpha(textClickAnywhere, alpha3); 
				}
				break;
			// Same fade-out, leading to Intro3 with December's icon again.
			case 8:
				alpha = Utilites.CurveValue3(alpha, 0f, speed_show_dialog); 
				alpha3 = Utilites.CurveValue3(alpha3, 0f, speed_show_dialog);
				Utilites.EntityMatAlpha(PersIcon02_January, alpha); 
				Utilites.EntityMatAlpha(z_text, alpha); 
				Utilites.EntityMatAlpha(textClickAnywhere, alpha3); 
				if(Time.time - timeCr >= speed_change_slide)
				{
					levelBeh = 9;
					timeCr = Time.time;
					alpha = 0f;
					alpha3 = 0f; 
					SetText("text", gameObject, "Intro3", matIntro);
					particlesTextEmit.emit = true; 
					startEmitText = Time.time; 
					soundSource.PlayOneShot(PersAppearance);

				}
				break;
			case 9:
				alpha = Utilites.CurveValue3(alpha, 1f, speed_show_dialog);
				Utilites.EntityMatAlpha(PersIcon03_December, alpha); 
				Utilites.EntityMatAlpha(z_text, alpha);
				if(Time.time - timeCr >= speed_change_slide)
				{
					alpha3 = Utilites.CurveValue3(alpha3, 1f, speed_show_tap); 
					Utilites.EntityMatAlpha(textClickAnywhere, alpha3); 
				}
				break;
			// After the third line, particles spawn under Pers01_SQ, and it fades in during state
			// 11.
			case 10:
				alpha = Utilites.CurveValue3(alpha, 0f, speed_show_dialog); 
				alpha3 = Utilites.CurveValue3(alpha3, 0f, speed_show_dialog);
				Utilites.EntityMatAlpha(PersIcon03_December, alpha); 
				Utilites.EntityMatAlpha(z_text, alpha); 
				Utilites.EntityMatAlpha(textClickAnywhere, alpha3); 
				if(Time.time - timeCr >= speed_change_slide)
				{
					levelBeh = 11;
					timeCr = Time.time;
					particlesPers = Instantiate(partIntro) as GameObject;
					particlesPers.transform.parent = Pers01_SQ.transform;
					particlesPers.transform.localPosition = new Vector3(0f, -3f, 0f);
					soundSource.PlayOneShot(PersAppearance);

				}
				break;
			// The fourth line, Intro4, starts once Pers01_SQ has faded in for 1.5 s.
			case 11:
				alpha = Utilites.CurveValue3(alpha, 1f, speed_show_princ);
				Utilites.EntityMatAlpha(Pers01_SQ, alpha);
				if(Time.time - timeCr >= speed_change_slide)
				{
					levelBeh = 12;
					timeCr = Time.time;
					alpha = 0f;
					alpha3 = 0f; 
					SetText("text", gameObject, "Intro4", matIntro);
					particlesTextEmit.emit = true; 
					startEmitText = Time.time; 
					soundSource.PlayOneShot(PersAppearance);
				}
				break;
			case 12:
				alpha = Utilites.CurveValue3(alpha, 1f, speed_show_dialog);
				Utilites.EntityMatAlpha(PersIcon01_SW, alpha);  
				Utilites.EntityMatAlpha(z_text, alpha);
				if(Time.time - timeCr >= speed_change_slide)
				{
					alpha3 = Utilites.CurveValue3(alpha3, 1f, speed_show_tap); 
					Utilites.EntityMatAlpha(textClickAnywhere, alpha3); 
				}
				break;
			// The fade-out of Intro4 leads into the storm. BG_Dark and BG_Light are shown, alpha2
			// starts at 1 for the tint in state 14, and the music targets swap from the first
			// track to the second.
			case 13:
				alpha = Utilites.CurveValue3(alpha, 0f, speed_show_dialog); 
				alpha3 = Utilites.CurveValue3(alpha3, 0f, speed_show_dialog);
				Utilites.EntityMatAlpha(PersIcon01_SW, alpha); 
				Utilites.EntityMatAlpha(z_text, alpha); 
				Utilites.EntityMatAlpha(textClickAnywhere, alpha3); 
				if(Time.time - timeCr >= speed_change_slide)
				{
					levelBeh = 14;
					timeCr = Time.time;
					alpha3 = 0f;
					BG_Dark.renderer.material = mat_BG_Dark; 
					BG_Dark.renderer.enabled = true;
					BG_Light.renderer.material = mat_BG_Light; 
					BG_Light.renderer.enabled = true;
					alpha2 = 1f;

        			musicIntro1VolumeD = 0;
        			musicIntro2VolumeD = musicVolume;

				}
				break;
			// BG_Dark fades in while alpha2 moves from 1 toward 0.5. alpha2 is written into the
			// RGB of both characters' colors with alpha fixed at 1, which darkens them without
			// making them transparent. After 1.5 s thunder plays and BG_Light is made fully opaque
			// for the flicker.
			case 14:
				alpha = Utilites.CurveValue3(alpha, 1f, 0.8f);
				alpha2 = Utilites.CurveValue3(alpha2, 0.5f, 0.4f);
				Utilites.EntityMatAlpha(BG_Dark, alpha);
				Pers02_January.renderer.material.color = new Color(alpha2, alpha2, alpha2, 1f);
				Pers03_December.renderer.material.color = new Color(alpha2, alpha2, alpha2, 1f);
				if(Time.time - timeCr >= 1.5f)
				{
					soundSource.PlayOneShot(Thunder1);
					levelBeh = 15;
					timeCr = Time.time;
					mat_BG_Light.color = new Color(1f, 1f, 1f, 1f);
				}
				break;
			// BG_Light toggles each time the random delay has passed since the last toggle. It is
			// on when the state starts, so after the eleven toggles that end it (count_lighting >
			// 10) it is off. The splash emitter starts at the eighth toggle.
			case 15:
				{
					rnd_thunder = Mathf.Clamp(Random.value, 0.05f, 0.4f);
					if(Time.time - timeCr >= rnd_thunder)
					{
						BG_Light.renderer.enabled = !BG_Light.renderer.enabled;
						timeCr = Time.time;
						count_lighting++;
					}
					if(count_lighting == 8) 
					{
						particlesSplashEmit.emit = true;
					}
					if(count_lighting > 10)
					{
						levelBeh = 17;
						timeCr = Time.time;
						alpha = 1f;
						soundSource.PlayOneShot(Thunder1);

					}
				}
				break;
			// Bolts 1, 2 and 3 flash in turn for about 0.1 s each, with thunder as bolts 1 and 2
			// appear. The splash stops when state 19 ends.
			case 17:
				Lightning1.renderer.enabled = true;
				if(Time.time - timeCr >= 0.1f)
				{
					Lightning1.renderer.enabled = false;
				}
				if(Time.time - timeCr >= 0.4f)
				{
					levelBeh = 18;
					timeCr = Time.time;
					Lightning2.renderer.enabled = true;
					soundSource.PlayOneShot(Thunder2);
				}
				break;
			case 18:
				if(Time.time - timeCr >= 0.1f)
				{
					Lightning2.renderer.enabled = false;
					levelBeh = 19;
					timeCr = Time.time;
					Lightning3.renderer.enabled = true;
				}
				break;
			case 19:
				if(Time.time - timeCr >= 0.1f)
				{
					Lightning3.renderer.enabled = false;
				}
				if(Time.time - timeCr >= 0.2f)
				{
					levelBeh = 25;
					timeCr = Time.time;
					alpha2 = 0f; 
					particlesSplashEmit.emit = false;
					soundSource.PlayOneShot(PersAppearanceOut);
				}
				break;
			// alpha falls from 1, set in state 15, to fade Pers01_SQ out while alpha2 rises from 0
			// to fade the crow in. After 1.5 s the crow's line, Intro5, starts.
			case 25:
				alpha = Utilites.CurveValue3(alpha, 0f, 0.7f);
				alpha2 = Utilites.CurveValue3(alpha2, 1f, 0.7f);
				Utilites.EntityMatAlpha(Pers04_Crow, alpha2); 
				Utilites.EntityMatAlpha(Pers01_SQ, alpha);
				if(Time.time - timeCr >= speed_change_slide)
				{
					levelBeh = 26;
					timeCr = Time.time;
					SetText("text", gameObject, "Intro5", matIntro);
					particlesTextEmit.emit = true; 
					startEmitText = Time.time; 
					soundSource.PlayOneShot(PersAppearance);
				}
				break;
			// The crow's dialog uses the same pattern with its own icon.
			case 26:
				alpha = Utilites.CurveValue3(alpha, 1f, speed_show_dialog);
				Utilites.EntityMatAlpha(PersIcon04_Crow, alpha); 
				Utilites.EntityMatAlpha(z_text, alpha);
				if(Time.time - timeCr >= speed_change_slide)
				{
					alpha3 = Utilites.CurveValue3(alpha3, 1f, speed_show_tap); 
					Utilites.EntityMatAlpha(textClickAnywhere, alpha3); 
				}
				break;
			// After the fade-out, both witchcraft objects are told to show. alpha is set to 0.5 as
			// the starting point for the January and December fade in state 31.
			case 27:
				alpha = Utilites.CurveValue3(alpha, 0f, speed_show_dialog);
				alpha3 = Utilites.CurveValue3(alpha3, 0f, speed_show_dialog); 
				Utilites.EntityMatAlpha(PersIcon04_Crow, alpha); 
				Utilites.EntityMatAlpha(z_text, alpha); 
				Utilites.EntityMatAlpha(textClickAnywhere, alpha3); 
				if(Time.time - timeCr >= speed_change_slide)
				{
					levelBeh = 29;
					timeCr = Time.time;
					alpha = 0.5f;

					comp_w_l.show = true;
					comp_w_r.show = true;
				}
				break;

			// A 1.7 s wait, then two sounds start together.
			case 29:
				if(Time.time - timeCr >= 1.7f)
				{
					levelBeh = 30;
					timeCr = Time.time;
					soundSource.PlayOneShot(PersAppearanceOut);
					soundSource.PlayOneShot(Thunder1);
				}
				break;


			// The flicker runs on timeC for 2 s. timeC has not been set before this state, so the
			// first toggle happens on the first frame.
			case 30:
				rnd_thunder = Mathf.Clamp(Random.value, 0.05f, 0.4f);
				if(Time.time - timeC >= rnd_thunder)
				{
					BG_Light.renderer.enabled = !BG_Light.renderer.enabled;
					timeC = Time.time;
				}
				if(Time.time - timeCr >= 2f)
				{
					levelBeh = 31;
					timeCr = Time.time;
				}
				break;

			// The flicker continues while January and December fade from 0.5 toward 0. BG_Light is
			// forced off at the end, so the flicker stops in the off state whatever the toggle
			// count.
			case 31:
				rnd_thunder = Mathf.Clamp(Random.value, 0.05f, 0.4f);
				if(Time.time - timeC >= rnd_thunder)
				{
					BG_Light.renderer.enabled = !BG_Light.renderer.enabled;
					timeC = Time.time;
				}
				alpha = Utilites.CurveValue3(alpha, 0f, 0.6f);
				Utilites.EntityMatAlpha(Pers02_January, alpha);
				Utilites.EntityMatAlpha(Pers03_December, alpha);
				if(Time.time - timeCr >= speed_change_slide)
				{
					BG_Light.renderer.enabled = false;
					levelBeh = 34;
					timeCr = Time.time;
					alpha = 1f;
				}
				break;
			// The crow fades from 1 toward 0 for speed_change_slide + 1 = 2.5 s while the flicker
			// continues.
			case 34:
				rnd_thunder = Mathf.Clamp(Random.value, 0.05f, 0.4f);
				if(Time.time - timeC >= rnd_thunder)
				{
					BG_Light.renderer.enabled = !BG_Light.renderer.enabled;
					timeC = Time.time;
				}
				alpha = Utilites.CurveValue3(alpha, 0f, 0.6f);
				Utilites.EntityMatAlpha(Pers04_Crow, alpha); 
				if(Time.time - timeCr >= speed_change_slide + 1f)
				{
					levelBeh = 35;
					timeCr = Time.time;
					alpha = 1f;
					BG_Light.renderer.enabled = false;
				}
				break;
			// BG_Dark fades out over 3 s, then Pers01_SQ reappears with particles.
			case 35:
				alpha = Utilites.CurveValue3(alpha, 0f, 0.5f);
				Utilites.EntityMatAlpha(BG_Dark, alpha);
				if(Time.time - timeCr >= 3f)
				{
					levelBeh = 36;
					timeCr = Time.time;
					soundSource.PlayOneShot(PersAppearance);
					particlesPers = Instantiate(partIntro) as GameObject;
					particlesPers.transform.parent = Pers01_SQ.transform;
					particlesPers.transform.localPosition = new Vector3(0f, -3f, 0f);
				}
				break;
			// Pers01_SQ fades in for 1.5 s, then the line Intro6 starts.
			case 36:
				alpha = Utilites.CurveValue3(alpha, 1f, speed_show_princ);
				Utilites.EntityMatAlpha(Pers01_SQ, alpha);
				if(Time.time - timeCr >= speed_change_slide)
				{
					levelBeh = 37;
					D_MatAndTex(mat_BG_Light);
					D_MatAndTex(mat_BG_Dark);
					timeCr = Time.time;
					alpha = 0f;
					alpha3 = 0f; 
					SetText("text", gameObject, "Intro6", matIntro);
					particlesTextEmit.emit = true; 
					startEmitText = Time.time; 
					soundSource.PlayOneShot(PersAppearance);
				}
				break;
			case 37:
				alpha = Utilites.CurveValue3(alpha, 1f, speed_show_dialog);
				Utilites.EntityMatAlpha(PersIcon01_SW, alpha); 
				Utilites.EntityMatAlpha(z_text, alpha);
				if(Time.time - timeCr >= speed_change_slide)
				{
					alpha3 = Utilites.CurveValue3(alpha3, 1f, speed_show_tap); 
					Utilites.EntityMatAlpha(textClickAnywhere, alpha3); 
				}
				break;
			// This fade-out leaves alpha where it ended rather than resetting it, so Intro7 fades
			// up from that value.
			case 38:
				alpha = Utilites.CurveValue3(alpha, 0f, speed_show_dialog); 
				alpha3 = Utilites.CurveValue3(alpha3, 0f, speed_show_dialog);
				Utilites.EntityMatAlpha(PersIcon01_SW, alpha); 
				Utilites.EntityMatAlpha(z_text, alpha); 
				Utilites.EntityMatAlpha(textClickAnywhere, alpha3); 
				if(Time.time - timeCr >= speed_change_slide)
				{
					levelBeh = 39;
					timeCr = Time.time;
					alpha3 = 0f;

					SetText("text", gameObject, "Intro7", matIntro);
					particlesTextEmit.emit = true; 
					startEmitText = Time.time; 
					soundSource.PlayOneShot(PersAppearance);
				}
				break;
			case 39:
				alpha = Utilites.CurveValue3(alpha, 1f, speed_show_dialog);
				Utilites.EntityMatAlpha(PersIcon01_SW, alpha); 
				Utilites.EntityMatAlpha(z_text, alpha);
				if(Time.time - timeCr >= speed_change_slide)
				{
					alpha3 = Utilites.CurveValue3(alpha3, 1f, speed_show_tap); 
					Utilites.EntityMatAlpha(textClickAnywhere, alpha3); 
				}
                break;
			// The final fade-out hides the speaker, her icon, the text plane and the prompt, then
			// enters state 100.
			case 40:
                alpha = Utilites.CurveValue3(alpha, 0f, speed_show_dialog); 
				alpha3 = Utilites.CurveValue3(alpha3, 0f, speed_show_dialog);
				Utilites.EntityMatAlpha(PersIcon01_SW, alpha); 
				Utilites.EntityMatAlpha(Pers01_SQ, alpha); 
				Utilites.EntityMatAlpha(z_text, alpha); 
				Utilites.EntityMatAlpha(TextPlane, alpha); 
				Utilites.EntityMatAlpha(textClickAnywhere, alpha3); 
				if(Time.time - timeCr >= speed_change_slide)
				{
					levelBeh = 100;
					timeCr = Time.time;
					alpha = 0f; 
				}


				break;
			// Runs once. It starts the screen change and the additive gameplay load, destroys the
			// cursor and moves straight to 110. The skip button also lands here from any earlier
			// state.
			case 100:
				musicIntro1VolumeD = 0;
        		musicIntro2VolumeD = 0;
				timeCr = Time.time;
				Create.ScreenChange(); 
				D_AllTex();
                StartCoroutine(LoadGame());
				Destroy(cursor);
				levelBeh = 110;  
				break;
			// After 1 s the three audio sources on the camera object are destroyed.
			case 110:
				if(Time.time - timeCr > 1f)
				{
					timeCr = Time.time;
					Destroy(musicIntro1);
					Destroy(musicIntro2);
					Destroy(soundSource);
					levelBeh = 200;
				}
				break;
			// Final cleanup removes both witchcraft objects and this intro object, then unloads
			// unused assets. Destroy takes effect at the end of the frame, so this state runs only
			// once.
			case 200:
				introHave = false;
				
				Destroy(comp_w_l);
				Destroy(comp_w_r);
				Destroy(witchcraft_l);
				Destroy(witchcraft_r);
				
				Destroy(gameObject);
				
				Resources.UnloadUnusedAssets();
				System.GC.Collect();
				break;
		}
		
        // After the state runs, the skip button highlight is refreshed, and any object O_Cursor
        // recorded as clicked is passed to O_Clicked by name.
        UMenu.ButtonLight(bClose, 1);
        if(O_Cursor.globalClickedObject)
        {
            O_Clicked(O_Cursor.globalClickedObject.name);
        }
	}
	
    /// <summary>
    /// Loads the "_Gameplay" scene additively, so it is added beside the intro, which state 200
    /// later removes. The coroutine yields one frame at a time until the load reports done.
    /// </summary>
    IEnumerator LoadGame()
    {
		
        AsyncOperation async = Application.LoadLevelAdditiveAsync("_Gameplay");
        while (!async.isDone)
        {
            yield return 0;
        }
    }

	void D_MatAndTex(Material mater)
	{
		if(mater != null)
		{
		}
	}
	
	void D_AllTex()
	{
		D_MatAndTex(mat1);
		D_MatAndTex(mat1_1);
		D_MatAndTex(mat2);
		D_MatAndTex(matRing);
		D_MatAndTex(matRingFlowers);

		D_MatAndTex(mat_bg1);
		D_MatAndTex(mat_stars);
		D_MatAndTex(mat_logo);
		D_MatAndTex(mat_forest);
		D_MatAndTex(mat_Pers03_December);
		D_MatAndTex(mat_BG_Dark);
		D_MatAndTex(mat_BG_Light);
		D_MatAndTex(mat_Lightning);
				
		D_MatAndTex(mat_pen[0]);
		D_MatAndTex(mat_pen[1]);
		D_MatAndTex(mat_pen[2]);
		D_MatAndTex(mat_pen[3]);
	}
	
	
	/// <summary>
	/// Only the skip button is handled. It jumps to state 100 unless the intro is already leaving,
	/// and clears the global click so it is not handled again next frame. Clicks on other objects
	/// leave globalClickedObject as it is.
	/// </summary>
	void O_Clicked(string name)
	{
		switch(name)
		{
			case bCloseName:
				if(levelBeh < 100)
				{
	                levelBeh = 100;
				}
	            O_Cursor.globalClickedObject = null;
	            break;
		}		
	}
	
    /// <summary>
    /// Finds the named child of parent, sets its text to the tips entry textName and scales its x
    /// by tips["textIntroScale"]. That entry must be stored as a float, or the unboxing cast
    /// throws. A null mat keeps the object's current material, as the skip-button call in Start
    /// does.
    /// </summary>
    void SetText(string goName, GameObject parent, string textName, Material mat)
    {
		GameObject go = parent.transform.Find(goName).gameObject;
		Utilites.U_Text(go, (string)tips[textName]);                         
		go.transform.localScale = new Vector3((float)tips["textIntroScale"], 1f, 1f); 
		Utilites.U_Text(go, (string)tips[textName]); 
		if(mat != null)
		{
			go.renderer.sharedMaterial = mat;
		}
    }

    /// <summary>
    /// Adds a new looping AudioSource to camera2d with the clip from
    /// Resources/Audio/Music/&lt;name&gt;. The source is returned silent and not yet playing, so
    /// the caller starts it.
    /// </summary>
    AudioSource L_Music(string name, float volume)
    {
        AudioClip ac;
        AudioSource audioSourceComponent = camera2d.AddComponent<AudioSource>();
        ac = Resources.Load("Audio/Music/" + name) as AudioClip;
        audioSourceComponent.clip = ac;
        audioSourceComponent.loop = true;
        audioSourceComponent.playOnAwake = false;
        audioSourceComponent.volume = 0f;
        return (audioSourceComponent);
    }
	
	/// <summary>
	/// Runs before Start. It reads the language from Load/Settings.plist (English if the file is
	/// missing). It reads the sound volume, music volume and cursor flag from Config.plist (0.7,
	/// 0.7 and true if missing), then the tips table from the language's Text.plist. The casts
	/// require the plist values to be a string, floats and a bool.
	/// </summary>
	void Awake()
    {
        O_Menu.SetPlatform();

        string path = PathUtils.GetAppPath() + "/Load/Settings.plist";

        Hashtable languageHash = new Hashtable();

        if (System.IO.File.Exists(path))
        {
            PListSerializer.LoadPlistFromFile(path, languageHash);
            language = (string)languageHash["Language"];
        }
        else
        {
            language = "English";
        }

        path = PathUtils.GetPathConfig() + "/Config.plist";
        Hashtable hashConfigL = new Hashtable();
        if (System.IO.File.Exists(path))
        {
            PListSerializer.LoadPlistFromFile(path, hashConfigL);

            soundVolume = (float)hashConfigL["SoundVolume"];
            musicVolume = (float)hashConfigL["MusicVolume"];
            customCursor = (bool)hashConfigL["CustomCursor"];
        }
        else
        {
            soundVolume = 0.7f;
            musicVolume = 0.7f;
            customCursor = true;
        }

        path = PathUtils.GetAppPath() + "/Load/Language/" + language + "/Text.plist";
        textHash = new Hashtable();
        PListSerializer.LoadPlistFromFile(path, textHash);

        tips = new Hashtable();
        // Only the Tips sub-table is kept. SetText reads both the dialog lines and textIntroScale
        // from it.
        tips = (Hashtable)textHash["Tips"];
    }
}
