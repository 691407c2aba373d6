/*
 * Runs one spot-the-difference level as a frame-driven state machine whose state is the static
 * levelBeh, advanced by O_LevelBeh from Update. Start finds the child objects, builds transparent
 * materials, starts file loads for the picture and card textures, and hides one side of each of
 * six difference pairs. The intro turns the two halves into view and fades the picture in. Clicks
 * on a pair then reveal it, add score and launch two O_FlyObSD trails to the console markers. Once
 * all six pairs are fully shown, the halves slide together, the card fades out, and the artifact
 * appears and flies before O_Gameplay.endLevel is set.
 */
using UnityEngine;
using System.Collections;

public class O_LevelSP : MonoBehaviour 
{
    public int 					tip;     

    public GameObject           cardLeft;   public GameObject           cardRight;
    public GameObject           persLeft;   public GameObject           persRight;
    public GameObject           objLeft;    public GameObject           objRight;
    public GameObject           artifact;
    /// <summary>
    /// Slots 1 to 6 hold the six pairs. Slot 0 is never used, and every loop runs from 1 to 6.
    /// </summary>
    public GameObject[]         diffLeft = new GameObject[7];   public GameObject[]         diffRight = new GameObject[7];

    public GameObject           particlesPersLeft;   public GameObject           particlesPersRigh;

	/// <summary>
	/// These hold the yaw angles during the intro (states 0 to 20) and are reused as the halves' x
	/// positions in states 220 and 230.
	/// </summary>
	private float               rollLeft;    private float               rollRight;
	private float               levelBehTime;
    /// <summary>
    /// Static, so Start resets it to 0 to restart the sequence for each level instance.
    /// </summary>
    public static int           levelBeh;
	/// <summary>
	/// Shared fade value: it fades matBase in during state 40, fades matCard out in 240 and fades
	/// matBase out in 280.
	/// </summary>
	private float               alphaPers;

	private ParticleEmitter     particlesPersLeftEmitter;
	private ParticleEmitter     particlesPersRighEmitter;

	private Material[]          matDiff = new Material[7];

	public static int 			tipCongr;
	
	/// <summary>
	/// Rebuilt every frame in state 100 as the number of pairs whose alpha has reached exactly 1.
	/// </summary>
	private int                 countDiff;
	/// <summary>
	/// Index of the console marker the next found pair flies to. It starts at 1 and rises once per
	/// pair. countConsoleMarker2 instead counts trails that have arrived, and it decides which
	/// markers are drawn.
	/// </summary>
	private int 				countConsoleMarker;
	public static int 			countConsoleMarker2;

	/// <summary>
	/// Per pair, 1 marks the side that is visible from the start and 0 the side that is hidden
	/// until the pair is found.
	/// </summary>
	private float[]             whatDiffLeft = new float[7];          private float[]             whatDiffRight = new float[7];
	/// <summary>
	/// alphaDiff is each pair's current alpha and alphaDiffD its target, which O_Clicked raises
	/// from 0 to 1.
	/// </summary>
	private float[]             alphaDiff = new float[7];             private float[]             alphaDiffD = new float[7];
	public static Material      matBase;
	public static Texture       texBase;
	
	public static Material    matArtifact;
	private float 				artefXDest;   private float         		artefYDest;		 private float 	artefZDest;
    private float               artefXStart;  private float         		artefYStart;	 private float 	artefZStart;
    private float 				artefXSpeed;  private float         		artefYSpeed;	 private float 	artefZSpeed;
	
    public static Material      matCard;
	public static Texture2D     texCard;

//★★★★★★★★★★★★★★★★★★★★★★★
    void Update() 
    {
        O_LevelBeh();
		for(int i = 1; i <= 6; i++)
		{
			// Markers 1 to countConsoleMarker2 are drawn and the rest are hidden, so a marker
			// appears only after its trail lands.
			if(i <= countConsoleMarker2)
			{
				O_M_Console.taskSD[i].renderer.enabled = true;
			}
			else
			{
				O_M_Console.taskSD[i].renderer.enabled = false;
            }
        }
    }
//★★★★★★★★★★★★★★★★★★★★★★★
    void O_LevelBeh() 
    {
        switch(levelBeh)
        {
            // Both halves start turned 180 degrees around their local y axis. The state then jumps
            // straight to 10, so this setup runs only once.
            case 0:
                rollLeft = 180;
                rollRight = 180;
                objLeft.transform.localEulerAngles = new Vector3(270,rollLeft,0);
                objRight.transform.localEulerAngles = new Vector3(270,rollRight,0);
                levelBehTime = Time.time;
                levelBeh = 10;
            break;
            case 10:
                if(Time.time - levelBehTime > 1.6f)
                { 
                    levelBeh = 20;
                }
            break;
            case 20:
                // Both angles ease toward 0 at speed 100. The state ends only when both are
                // exactly 0, then it plays the sound and turns on both particle emitters.
                rollLeft = Utilites.CurveValue3(rollLeft, 0, 100);
                rollRight = Utilites.CurveValue3(rollRight, 0, 100);
                objLeft.transform.localEulerAngles = new Vector3(270,rollLeft,0);
                objRight.transform.localEulerAngles = new Vector3(270,rollLeft,0);
                if(rollLeft == 0 && rollRight == 0)
                {
                    levelBehTime = Time.time;

                    O_Audio.soundSource.PlayOneShot(O_Audio.BonusSc);
                    
                    particlesPersLeftEmitter.emit = true;
                    particlesPersRighEmitter.emit = true;
                    
                    levelBeh = 30;
                }
            break;
            case 30:
                if(Time.time - levelBehTime > 1.6f)
                { 
                    levelBeh = 40;
                }
            break;
            case 40:
                // Fades the shared picture material from alpha 0 to 1. Every renderer that
                // SetMaterial gave matBase fades with it.
                alphaPers = Utilites.CurveValue3(alphaPers, 1.0f, 1);
                matBase.color = new Color(1,1,1,alphaPers);
                if(alphaPers == 1.0f)
                {
                    particlesPersLeftEmitter.emit = false;
                    particlesPersRighEmitter.emit = false;

                    // Start copied matBase.mainTexture before LoadTexture finished its download,
                    // because the coroutine suspends there. Copying it again here gives the
                    // difference and artifact materials the loaded picture.
                    for(int i = 1; i <= 6; i++)
                    {
                        matDiff[i].mainTexture = matBase.mainTexture;
                    }
                    matArtifact.mainTexture = matBase.mainTexture;

                    Create.Tips((int)O_Gameplay.tipTipsOnThisLevel); 
                    levelBeh = 100;
                }
            break;
            case 100:
                // Clicks are handled only in this state, so a pair clicked during the intro or the
                // ending is not counted.
                O_Clicked();
                countDiff = 0;
                for(int i = 1; i <= 6; i++)
                {
                    // A found pair eases from alpha 0 to 1. At exactly 1 both sides switch to
                    // matBase and count toward the six needed to leave this state.
                    alphaDiff[i] = Utilites.CurveValue3(alphaDiff[i], alphaDiffD[i], 1);
                    matDiff[i].color = new Color(1,1,1,alphaDiff[i]);
                    if(alphaDiff[i] == 1)
                    {
                        diffLeft[i].renderer.material = matBase;
                        diffRight[i].renderer.material = matBase;
                        countDiff++;
                    }
                }
                if(countDiff == 6)
                {
                    levelBehTime = Time.time;
                    levelBeh = 200;
                }
            break;
            case 200:
                if(Time.time - levelBehTime > 0.2f)
                { 
                    levelBeh = 210;
                }
            break;
            case 210:
                Create.ShortMessage(3, 0,0,0,0);
                levelBehTime = Time.time;
                levelBeh = 220;
            break;
            case 220:
                if(Time.time - levelBehTime > 2.6f)
                {
                    // From here the ending runs: short pauses, message 3, then the halves' current
                    // x positions are loaded into rollLeft and rollRight to slide them.
                    rollLeft = objLeft.transform.localPosition.x;        
                    rollRight = objRight.transform.localPosition.x;
                        
                    O_Audio.soundSource.PlayOneShot(O_Audio.BonusSc);
                    levelBeh = 230;
                }
            break;
            case 230:
                // Each half eases its local x toward 0 while y and z stay fixed. The state ends
                // only when both x values are exactly 0.
                rollLeft = Utilites.CurveValue3(rollLeft, 0, 1);
                rollRight = Utilites.CurveValue3(rollRight, 0, 1);
                objLeft.transform.localPosition = new Vector3(rollLeft,0.1088165f,-0.436f);
                objRight.transform.localPosition = new Vector3(rollRight,0.1088165f,-0.436f);
                if(rollLeft == 0 && rollRight == 0)
                {
                    alphaPers = 1;
                    levelBeh = 240;
                }
            break;
            case 240:
                // Fades the card material out from alpha 1 to 0.
                alphaPers = Utilites.CurveValue3(alphaPers, 0, 1);
                matCard.color = new Color(1,1,1,alphaPers);
                if(alphaPers == 0.0f)
                {
                    levelBehTime = Time.time;
                    levelBeh = 250;
                }
            break;
            case 250:
                if(Time.time - levelBehTime > 0.6f)
                { 
                    levelBeh = 260;
                }
            break;            
            case 260:
                // Reveals the artifact with sound and sparks, then waits 0.6 s in state 270.
                O_Audio.soundSource.PlayOneShot(O_Audio.FX_Coff);
                Create.Sparks(artifact, 104);
                artifact.renderer.enabled = true;
                levelBehTime = Time.time;
                levelBeh = 270;
            break;
            case 270:
                if(Time.time - levelBehTime > 0.6f)
                { 
                    alphaPers = 1;
                    levelBeh = 280;
					// The message carries 1000 plus the level's tip, so tip 3 sends 1003.
					O_Menu.back.SendMessage("MakeAction",1000 + tip);
                    Player.storyPersLock[tip] = 1;
                }
            break; 
            case 280:
                // Fading matBase to 0 hides the picture and every pair, since found pairs were
                // switched to matBase in state 100.
                alphaPers = Utilites.CurveValue3(alphaPers, 0, 1);
                matBase.color = new Color(1,1,1,alphaPers);
                if(alphaPers == 0.0f)
                {
                    levelBehTime = Time.time;

                    O_Audio.soundSource.PlayOneShot(O_Audio.flyObj);

                    levelBeh = 300;
                }
            break;
			case 300:

				// The artifact eases on all three axes at the speeds Start derived. Arrival is
				// judged on x and y only, so z does not hold the state back.
				artefXStart = Utilites.CurveValue3(artefXStart, artefXDest, artefXSpeed);
				artefYStart = Utilites.CurveValue3(artefYStart, artefYDest, artefYSpeed);	
				artefZStart = Utilites.CurveValue3(artefZStart, artefZDest, artefZSpeed);	

				artifact.transform.localPosition = new Vector3(artefXStart, artefYStart, artefZStart);
				if(artefXStart == artefXDest && artefYStart == artefYDest)
				{
                    Player.storyPersLock[tip] = 1;
					FX_Coffer();
					levelBeh = 310;
        }
				break;
			case 310:
				// State 1000 sets endLevel again on every following frame.
				levelBeh = 1000;
			break;			
			
			case 1000:
				O_Gameplay.endLevel = true;
			break;
        }
    }
//★★★★★★★★★★★★★★★★★★★★★★★
	void FX_Coffer()
	{
		// Only tip 1 keeps the artifact drawn after its flight; any other tip hides it. Sparks and
		// the coin sound play in both cases.
		switch(tip)
		{
			case 1:
				artifact.renderer.enabled = true;
			break;
			default:
				artifact.renderer.enabled = false;
			break;		
		}
		Create.Sparks(artifact, 104);
		O_Audio.soundSource.PlayOneShot(O_Audio.FX_Coin);
	}
//★★★★★★★★★★★★★★★★★★★★★★★	
	void O_Clicked()
	{
		for(int i = 1; i <= 6; i++)
		{
			// A click matches a pair if it hits either side. Removing both colliders keeps the
			// pair from counting twice.
			if(O_Cursor.globalClickedObject == diffLeft[i] || O_Cursor.globalClickedObject == diffRight[i])
			{
				Destroy(diffLeft[i].GetComponent("BoxCollider"));
				Destroy(diffRight[i].GetComponent("BoxCollider"));
				// Turning on the hidden side's renderer shows nothing yet, because its matDiff
				// material is still at alpha 0 until state 100 fades it in.
				diffLeft[i].renderer.enabled = true;
				diffRight[i].renderer.enabled = true;
				alphaDiffD[i] = 1;
				O_Audio.soundSource.PlayOneShot(O_Audio.BonusSc);
				Create.Sparks(O_Cursor.globalClickedObject,100);
				C_FlyOb(i);
				// Clearing the global click keeps the same click from being handled again on the
				// next frame.
				O_Cursor.globalClickedObject = null;
			}
		}
	}
//★★★★★★★★★★★★★★★★★★★★★★★	
	void C_FlyOb(int tip)
	{
		for(int i = 1; i <= 6; i++)
		{
			if(i == tip)
			{
				C_FlyObLeft(tip);
                C_FlyObRight(tip);
			}
		}
		O_Gameplay.playerScoreTemp += 500;
		// Both trails read countConsoleMarker before this increment, so the pair found first
		// targets marker 1 and the second targets marker 2.
		countConsoleMarker++;
	}
//★★★★★★★★★★★★★★★★★★★★★★★
	void C_FlyObLeft(int tip)
	{
		GameObject instance;
		// Builds a trail from the sparksTrail prefab under the level object. Its start is the
		// difference object's world XY and its destination is the current console marker's.
		instance = (GameObject)Instantiate(res.sparksTrail);
		instance.gameObject.name = "O_FlyObSD";
		instance.transform.parent = O_Gameplay.level.transform;
		instance.AddComponent("O_FlyObSD");     
		O_FlyObSD fob = (instance.GetComponent("O_FlyObSD") as O_FlyObSD);
		fob.xStart = diffLeft[tip].transform.position.x;
		fob.yStart = diffLeft[tip].transform.position.y;
		fob.xDest = O_M_Console.taskSD[countConsoleMarker].transform.position.x;
		fob.yDest = O_M_Console.taskSD[countConsoleMarker].transform.position.y;
        // Only the left trail carries the marker index, so each pair lights its marker and raises
        // countConsoleMarker2 once.
        fob.tip = countConsoleMarker;
	}

    //★★★★★★★★★★★★★★★★★★★★★★★
	void C_FlyObRight(int tip)
	{
        GameObject instance;
        instance = (GameObject)Instantiate(res.sparksTrail);
        instance.gameObject.name = "O_FlyObSD";
        instance.transform.parent = O_Gameplay.level.transform;
        instance.AddComponent("O_FlyObSD");     
        O_FlyObSD fob = (instance.GetComponent("O_FlyObSD") as O_FlyObSD);
        fob.xStart = diffRight[tip].transform.position.x;
        fob.yStart = diffRight[tip].transform.position.y;
        fob.xDest = O_M_Console.taskSD[countConsoleMarker].transform.position.x;
        fob.yDest = O_M_Console.taskSD[countConsoleMarker].transform.position.y;
        // Zero makes the right trail travel and vanish without touching the markers.
        fob.tip = 0;
    }
//★★★★★★★★★★★★★★★★★★★★★★★
    IEnumerator LoadTextureCard()
	{	
        // Loads the card image from the application data folder. Execution resumes only after the
        // read, then the image goes into a new point-filtered texture on matCard.
        string url = "file:///" + O_Menu.pathApplicationData + "/Load/Texture/SpotDiff/Card.png";
        WWW www = new WWW(url);
		yield return www;
        texCard = new Texture2D(1024, 1024,TextureFormat.ARGB4444,false);
        texCard.filterMode = FilterMode.Point;
		www.LoadImageIntoTexture(texCard);
		matCard.mainTexture = texCard;
		www.Dispose();
	}
//★★★★★★★★★★★★★★★★★★★★★★★
    IEnumerator LoadTexture(int tip)
	{	
        // The picture file is named after the level's tip, so tip 4 loads ".../SpotDiff/4.png".
        string url = "file:///" + O_Menu.pathApplicationData + "/Load/Texture/SpotDiff/" + tip + ".png";
        WWW www = new WWW(url);
		yield return www;
		// The downloaded texture becomes matBase's texture, and texBase holds the same texture
		// object.
		matBase.mainTexture = www.texture;
		texBase = matBase.mainTexture;
		texBase.filterMode = FilterMode.Point;
		www.Dispose();
	}
//★★★★★★★★★★★★★★★★★★★★★★★
    void HS_DiffObjS()
    {
        // Every case, the default included, writes the same pattern: pairs 2, 3 and 4 show on the
        // left, and pairs 1, 5 and 6 show on the right.
        switch(tip)
        {
			case 1:
				whatDiffLeft[1] = 0; whatDiffRight[1] = 1;
				whatDiffLeft[2] = 1; whatDiffRight[2] = 0;
				whatDiffLeft[3] = 1; whatDiffRight[3] = 0;
				whatDiffLeft[4] = 1; whatDiffRight[4] = 0;
				whatDiffLeft[5] = 0; whatDiffRight[5] = 1;
				whatDiffLeft[6] = 0; whatDiffRight[6] = 1;
			break;
			case 2:
				whatDiffLeft[1] = 0; whatDiffRight[1] = 1;
				whatDiffLeft[2] = 1; whatDiffRight[2] = 0;
				whatDiffLeft[3] = 1; whatDiffRight[3] = 0;
				whatDiffLeft[4] = 1; whatDiffRight[4] = 0;
				whatDiffLeft[5] = 0; whatDiffRight[5] = 1;
				whatDiffLeft[6] = 0; whatDiffRight[6] = 1;
			break;
			case 3:
				whatDiffLeft[1] = 0; whatDiffRight[1] = 1;
				whatDiffLeft[2] = 1; whatDiffRight[2] = 0;
				whatDiffLeft[3] = 1; whatDiffRight[3] = 0;
				whatDiffLeft[4] = 1; whatDiffRight[4] = 0;
				whatDiffLeft[5] = 0; whatDiffRight[5] = 1;
				whatDiffLeft[6] = 0; whatDiffRight[6] = 1;
			break;
			case 4:
				whatDiffLeft[1] = 0; whatDiffRight[1] = 1;
				whatDiffLeft[2] = 1; whatDiffRight[2] = 0;
				whatDiffLeft[3] = 1; whatDiffRight[3] = 0;
				whatDiffLeft[4] = 1; whatDiffRight[4] = 0;
				whatDiffLeft[5] = 0; whatDiffRight[5] = 1;
				whatDiffLeft[6] = 0; whatDiffRight[6] = 1;
			break;
			case 5:
				whatDiffLeft[1] = 0; whatDiffRight[1] = 1;
				whatDiffLeft[2] = 1; whatDiffRight[2] = 0;
				whatDiffLeft[3] = 1; whatDiffRight[3] = 0;
				whatDiffLeft[4] = 1; whatDiffRight[4] = 0;
				whatDiffLeft[5] = 0; whatDiffRight[5] = 1;
				whatDiffLeft[6] = 0; whatDiffRight[6] = 1;
			break;
			case 6:
				whatDiffLeft[1] = 0; whatDiffRight[1] = 1;
				whatDiffLeft[2] = 1; whatDiffRight[2] = 0;
				whatDiffLeft[3] = 1; whatDiffRight[3] = 0;
				whatDiffLeft[4] = 1; whatDiffRight[4] = 0;
				whatDiffLeft[5] = 0; whatDiffRight[5] = 1;
				whatDiffLeft[6] = 0; whatDiffRight[6] = 1;
			break;
			case 7:
				whatDiffLeft[1] = 0; whatDiffRight[1] = 1;
				whatDiffLeft[2] = 1; whatDiffRight[2] = 0;
				whatDiffLeft[3] = 1; whatDiffRight[3] = 0;
				whatDiffLeft[4] = 1; whatDiffRight[4] = 0;
				whatDiffLeft[5] = 0; whatDiffRight[5] = 1;
				whatDiffLeft[6] = 0; whatDiffRight[6] = 1;
			break;
			case 8:
				whatDiffLeft[1] = 0; whatDiffRight[1] = 1;
				whatDiffLeft[2] = 1; whatDiffRight[2] = 0;
				whatDiffLeft[3] = 1; whatDiffRight[3] = 0;
				whatDiffLeft[4] = 1; whatDiffRight[4] = 0;
				whatDiffLeft[5] = 0; whatDiffRight[5] = 1;
				whatDiffLeft[6] = 0; whatDiffRight[6] = 1;
			break;
			case 9:
				whatDiffLeft[1] = 0; whatDiffRight[1] = 1;
				whatDiffLeft[2] = 1; whatDiffRight[2] = 0;
				whatDiffLeft[3] = 1; whatDiffRight[3] = 0;
				whatDiffLeft[4] = 1; whatDiffRight[4] = 0;
				whatDiffLeft[5] = 0; whatDiffRight[5] = 1;
				whatDiffLeft[6] = 0; whatDiffRight[6] = 1;
			break;	
			case 10:
				whatDiffLeft[1] = 0; whatDiffRight[1] = 1;
				whatDiffLeft[2] = 1; whatDiffRight[2] = 0;
				whatDiffLeft[3] = 1; whatDiffRight[3] = 0;
				whatDiffLeft[4] = 1; whatDiffRight[4] = 0;
				whatDiffLeft[5] = 0; whatDiffRight[5] = 1;
				whatDiffLeft[6] = 0; whatDiffRight[6] = 1;
			break;
			default:
				whatDiffLeft[1] = 0; whatDiffRight[1] = 1;
				whatDiffLeft[2] = 1; whatDiffRight[2] = 0;
				whatDiffLeft[3] = 1; whatDiffRight[3] = 0;
				whatDiffLeft[4] = 1; whatDiffRight[4] = 0;
				whatDiffLeft[5] = 0; whatDiffRight[5] = 1;
				whatDiffLeft[6] = 0; whatDiffRight[6] = 1;
			break;			
		}
		for(int i = 1; i <= 6; i++)
		{
			// The visible side keeps matBase from SetMaterial. The hidden side gets its pair's
			// alpha-0 material and a disabled renderer until it is found.
			if(whatDiffLeft[i] == 1)
			{
				diffLeft[i].renderer.enabled = true;
			}
			else
			{
				diffLeft[i].renderer.material = matDiff[i];
				diffLeft[i].renderer.enabled = false;
			}
			if(whatDiffRight[i] == 1)
			{
				diffRight[i].renderer.enabled = true;
			}
			else
			{
				diffRight[i].renderer.material = matDiff[i];
				diffRight[i].renderer.enabled = false;
			}
		}
    }
//★★★★★★★★★★★★★★★★★★★★★★★
    void Start() 
    {
		// The trails start at marker 1, and no marker is drawn until a trail arrives.
		countConsoleMarker = 1;
		countConsoleMarker2 = 0;
		O_Gameplay.endLevel = false;
		tipCongr = tip;
		
        O_Audio.ChangeGPMusic(0);
        transform.localPosition = new Vector3(0.0f,-0.12f,-15.0f);
        O_Gameplay.endLevel = false;
        levelBeh = 0;
		
        // Both coroutines suspend on their downloads, so the textures are applied later. matBase
        // starts fully transparent, so the picture is invisible until state 40.
        matCard = new Material(Shader.Find("Transparent/Diffuse"));
        StartCoroutine(LoadTextureCard());
        matBase = new Material(Shader.Find("Transparent/Diffuse"));
        StartCoroutine(LoadTexture(tip));
        matBase.color = new Color(1,1,1,0);
        // Gives every child renderer matBase, or matCard for the card pieces. This must come
        // before HS_DiffObjS, which swaps the hidden sides to matDiff.
        SetMaterial(gameObject);

        matArtifact = new Material(Shader.Find("Transparent/Diffuse"));
        
        for(int i = 1; i <= 6; i++)
        {
            matDiff[i] = new Material(Shader.Find("Transparent/Diffuse"));
            matDiff[i].mainTexture = matBase.mainTexture;
            matDiff[i].color = new Color(1,1,1,0);
            // Looks up child paths such as "All_Left/Objects_Left/01_Left" for i = 1. The
            // colliders added here are what O_Clicked removes once a pair is found.
            diffLeft[i] = gameObject.transform.Find("All_Left/Objects_Left/0" + i + "_Left").gameObject;
            diffLeft[i].AddComponent("BoxCollider");	
			diffLeft[i].tag = "fieldObject";   
            diffRight[i] = gameObject.transform.Find("All_Right/Objects_Right/0" + i + "_Right").gameObject;
            diffRight[i].AddComponent("BoxCollider");	
			diffRight[i].tag = "fieldObject";     
        }
        cardLeft = gameObject.transform.Find("All_Left/CardLeft").gameObject;
        cardRight = gameObject.transform.Find("All_Right/CardRight").gameObject;
        persLeft = gameObject.transform.Find("All_Left/PersLeft").gameObject;
        persRight = gameObject.transform.Find("All_Right/PersRight").gameObject;
        objLeft = gameObject.transform.Find("All_Left").gameObject;
        objRight = gameObject.transform.Find("All_Right").gameObject;
        artifact = gameObject.transform.Find("Artifact").gameObject;
        artifact.renderer.material = matArtifact;
        artifact.renderer.enabled = false;

        particlesPersLeft = (GameObject)Instantiate(res.particlesPers);
        particlesPersLeft.transform.parent = gameObject.transform;
        // The two emitters sit at mirrored x offsets of plus and minus 0.86.
        particlesPersLeft.transform.localPosition = new Vector3(0.86f, 0.14f , 1.646f);
        particlesPersLeftEmitter = particlesPersLeft.GetComponent("ParticleEmitter") as ParticleEmitter;
        particlesPersLeftEmitter.emit = false;

        particlesPersRigh = (GameObject)Instantiate(res.particlesPers);
        particlesPersRigh.transform.parent = gameObject.transform;
        particlesPersRigh.transform.localPosition = new Vector3(-0.86f, 0.14f ,1.646f);
        particlesPersRighEmitter = particlesPersRigh.GetComponent("ParticleEmitter") as ParticleEmitter;
        particlesPersRighEmitter.emit = false;

        HS_DiffObjS();

        artefXDest = 1.4025f; artefYDest = -1.0224f; artefZDest = -0.208f;        
        artefXStart = artifact.transform.localPosition.x;  artefYStart = artifact.transform.localPosition.y;  artefZStart = -1f;		
		// Each speed is the distance divided by 1.9. A start x of 0 against 1.4025 gives about
		// 0.738.
		artefXSpeed = Mathf.Abs(artefXStart - artefXDest) / 1.9f;
		artefYSpeed = Mathf.Abs(artefYStart - artefYDest) / 1.9f;

		artefZSpeed = Mathf.Abs(artefZStart - artefZDest) / 1.9f;

        artifact.transform.localPosition = new Vector3(artefXStart, artefYStart, -1);

        O_M_Console.U_M_Console();
	}
//★★★★★★★★★★★★★★★★★★★★★★★	
    
    void SetMaterial(GameObject obj)
    {
        // Walks every descendant depth-first but not obj itself. Any child whose name gives "Card"
        // from Utilites.CutName(name, 4) gets matCard instead of matBase.
        foreach(Transform child in obj.transform)
        {
            GameObject childGo = child.gameObject;
            if(childGo.renderer != null)
            {
                childGo.renderer.material = matBase;
                if(Utilites.CutName(childGo.name, 4) == "Card")
                {
                    childGo.renderer.material = matCard;
                }
            }
            SetMaterial(childGo);
         } 
    }
//★★★★★★★★★★★★★★★★★★★★★★★
}
