/*
 * Drives one menu or level background chosen by tip. Start builds the materials, begins loading
 * the base and sky textures from asset bundles, finds the child named "BG0"+tip and then
 * deactivates it. Each Update scrolls the sky and runs per-tip effects in FX. Once both textures
 * have arrived, the body is shown and the previous background is told to delete itself. MakeAction
 * changes the state that FX reads for tips 13–15, where the alpha fields also serve as a castle
 * index and a fireworks flag. Delete1 destroys the textures and materials this component made,
 * then its own GameObject.
 */
using UnityEngine;
using System.Collections;

public class BGa : MonoBehaviour
{	
	public int tip;
	private GameObject body;
	private GameObject sky;
	private GameObject anyObj;
	public Transform anyObjTr;
	private float skyOffsetX;
	private float skyTime;	
	public Texture texBase;
	public Texture texSky;
	public Texture texPers;
	private Material matBase;
	private Material matSky;
	private Material matPers;
	private Material matPers2;
	private float bgColor;
	private float skySpeed;
	public bool enabledd;
	private float timeFirework;
	private float timeFirework2;	
	private float speedBuyNow;
	private float speedBuyNowD;
	private int levelBeh2;
	private float speedAnim;
	private float timeLevelBeh2;
	private float alpha1LevelBeh2;
	private float alpha2LevelBeh2;
	private float alpha3LevelBeh2;
	private float alpha4LevelBeh2;
	private float alpha5LevelBeh2;
	/// <summary>
	/// Sized 14, but only indices 1–12 are filled and read, for tips 14 and 15.
	/// </summary>
	private GameObject[] castle = new GameObject[14];	
	/// <summary>
	/// Only indices 1–5 are filled, by Start for tip 13.
	/// </summary>
	private GameObject[] obj = new GameObject[9];	
	
	void Update ()
	{		
		// Runs once: the load coroutines set texBase and texSky when they finish, and enabledd
		// then stays true.
		if(!enabledd && texBase != null && texSky != null)
		{
			enabledd = true;
			body.SetActiveRecursively(true);
			// SendMessage calls a method named Delete1 on the old background's components, so the
			// new body is already active before the old one is removed.
			if(O_Menu.backOLD != null)
			{
				O_Menu.backOLD.SendMessage("Delete1");	
			}			
		}
		O_SkyTexture();		
		FX();
	}

	private void FX()
	{
		float zoom = 1f;		
		float tt = 0f;
		switch(tip)
		{			
			case 0:
					// Outside menu level 1 the target is 0.3, dimming the background, the menu
					// materials and the water and flash tints by the same factor; bgColor starts
					// at 1 in Start.
					if(O_Menu.menuLevel != 1)
					{						
						zoom = 0.3f;
					}
					else
					{						
						zoom = 1f;
					}						
					bgColor = Utilites.CurveValue3 (bgColor, zoom , 1.8f);
					
					matBase.color = new Color (bgColor, bgColor, bgColor, 1f);										
					matSky.color = new Color (bgColor, bgColor, bgColor, 1f);					
					O_M_Menu.diffuse.color = new Color (bgColor, bgColor, bgColor, 1f);					
					O_M_Menu.font.color = new Color (bgColor, bgColor, bgColor, 1f);					
					O_M_Menu.matElvinex.color = new Color (bgColor, bgColor, bgColor, 1f);
					// Water keeps its own hue, with each channel scaled by bgColor and alpha fixed
					// at 0.5.
					O_M_Menu.water.SetColor("_TintColor", new Color (0.3568f * bgColor, 0.6353f * bgColor, 0.7647f * bgColor, 0.5f));					
					O_M_Menu.flash.SetColor("_TintColor", new Color (0.5f * bgColor, 0.5f * bgColor, 0.5f * bgColor, 0.5f));
					// Platforms other than 1, 2 and 5 leave anyObjTr where it is.
					switch(O_Menu.ourPlatform)
					{
						case 5:							
							if(O_M_Menu.permitAlreadyPurch)
							{
								switch(O_Menu.menuLevel)
								{
									case 1:
											speedBuyNowD = 1;
										break;
									default:
											speedBuyNowD = 0.1f;
										break;
								}								
								speedBuyNow = Utilites.CurveValue3 (speedBuyNow, speedBuyNowD , 1f);
								// Bobbing amplitude is speedBuyNow/22: about ±0.045 units when the
								// target is 1 on menu level 1, and about ±0.0045 when the target
								// is 0.1 elsewhere.
								tt = speedBuyNow * Mathf.Sin(Time.time * 5f)/22f;
								anyObjTr.localPosition = new Vector3(0.279f, -2.41f  + tt,0);	
							}
							else
							{
								// Moving to (10, 10) puts the border out of view rather than
								// disabling it.
								anyObjTr.localPosition = new Vector3(10f, 10f,0);
							}
							break;
						case 2:
							anyObjTr.localPosition = new Vector3(10f, 10f,0);
							break;
						case 1:
							if(!O_Menu.resolutionValue)
							{
								switch(O_Menu.menuLevel)
								{
									case 1:
											speedBuyNowD = 1;
										break;
									default:
											speedBuyNowD = 0.1f;
										break;
								}
								speedBuyNow = Utilites.CurveValue3 (speedBuyNow, speedBuyNowD , 1f);
								tt = speedBuyNow * Mathf.Sin(Time.time * 5f)/22f;
								anyObjTr.localPosition = new Vector3(0.279f, -2.41f  + tt,0);	
							}
							else
							{
								anyObjTr.localPosition = new Vector3(10f, 10f,0);
							}
							break;								
					}
				break;
			
			case 4:			
			case 7:			
			case 9:			
					// Above menu level 80 the idle clip runs at speedAnim/10000, e.g. 0.1 becomes
					// 0.00001, which practically freezes it.
					if(O_Menu.menuLevel > 80)
					{
						body.animation["idle"].speed = speedAnim / 10000f;
					}
					else
					{			
						body.animation["idle"].speed = speedAnim;
					}
				break;
			
			case 13:		
					// levelBeh2 is set by MakeAction; only the object matching the last action
					// fades, and its alpha starts at 1 from Start.
					switch(levelBeh2)
					{
						case 0:						
						break;
						case 1:
								alpha1LevelBeh2 = Utilites.CurveValue3(alpha1LevelBeh2, 0, 2f);
								obj[1].renderer.material.color = new Color(1,1,1, alpha1LevelBeh2);							
								break;
						case 100:
								alpha2LevelBeh2 = Utilites.CurveValue3(alpha2LevelBeh2, 0, 2f);
								obj[2].renderer.material.color = new Color(1,1,1, alpha2LevelBeh2);							
								break;
						case 200:
								alpha3LevelBeh2 = Utilites.CurveValue3(alpha3LevelBeh2, 0, 2f);								
								obj[3].renderer.material.color = new Color(1,1,1, alpha3LevelBeh2);							
								break;
						case 300:
								alpha4LevelBeh2 = Utilites.CurveValue3(alpha4LevelBeh2, 0, 2f);
								obj[4].renderer.material.color = new Color(1,1,1, alpha4LevelBeh2);							
								break;
						case 400:
								alpha5LevelBeh2 = Utilites.CurveValue3(alpha5LevelBeh2, 0, 2f);
								obj[5].renderer.material.color = new Color(1,1,1, alpha5LevelBeh2);							
								break;
					}										
				break;
				
			case 14: //Ostrov 15
				// alpha3LevelBeh2 is a flag here: MakeAction(5000) sets it to 100 so fireworks are
				// attempted every frame, and MakeAction(5001) sets it to 0 to stop them.
				switch((int)alpha3LevelBeh2)
				{					
					case 100:
						DoFireworks();
						break;
				}
				
				float count;										
				// Castles 1–12 show when the matching Player.storyPersLock entry is 1. This runs
				// every frame, so the second loop must follow it to re-enable the highlighted
				// castle.
				for (count = 1; count <= 12; ++count)
				{
					if(Player.storyPersLock[(int)count] == 1)
					{						
						castle[(int)count].renderer.enabled = true;
					}
					else
					{
						castle[(int)count].renderer.enabled = false;
					}
				}
				
				float count4;
				for (count4 = 1; count4 <= 12; ++count4)
				{					
					// alpha2LevelBeh2 holds the castle number chosen by MakeAction (1001–1012 or
					// 2001–2012). It starts at 0, so no castle matches until then; alpha1LevelBeh2
					// fades that castle in from the 0 that MakeAction sets.
					if((int)alpha2LevelBeh2 == count4)
					{						
						castle[(int)count4].renderer.enabled = true;
						alpha1LevelBeh2 = Utilites.CurveValue3(alpha1LevelBeh2, 1, 1f);							
						castle[(int)count4].renderer.material.color = new Color(1, 1, 1, alpha1LevelBeh2);
					}									
				}
				break;
				
			case 15://Ostrov 16
				
				float count2;
				for (count2 = 1; count2 <= 12; ++count2)
				{
					// Same as tip 14, but visibility comes from Player.arcadeCastleLock, where any
					// nonzero value shows the castle.
					if(Player.arcadeCastleLock[(int)count2] == 0)
					{						
						castle[(int)count2].renderer.enabled = false;
					}
					else
					{						
						castle[(int)count2].renderer.enabled = true;
					}
				}	
				
				float count3;
				for (count3 = 1; count3 <= 12; ++count3)
				{					
					if((int)alpha2LevelBeh2 == count3)
					{						
						castle[(int)count3].renderer.enabled = true;
						alpha1LevelBeh2 = Utilites.CurveValue3(alpha1LevelBeh2, 1, 1f);							
						castle[(int)count3].renderer.material.color = new Color(1, 1, 1, alpha1LevelBeh2);
					}									
				}
				break;
		}
	}	
	
	private void MakeAction(int act)
	{		
		// Storing act first lets FX case 13 pick which of obj[1]–obj[5] to fade for acts 1, 100,
		// 200, 300 and 400.
		levelBeh2 = act;
		switch(act)
		{			
			case 1:
				Create.Sparks(obj[1], 302);
				O_Audio.soundSource.PlayOneShot(O_Audio.ho_06_Broom);
				break;
			case 100:
				Create.Sparks(obj[2], 302);
				O_Audio.soundSource.PlayOneShot(O_Audio.ho_06_Broom);
				break;
			case 200:
				Create.Sparks(obj[3], 302);
				O_Audio.soundSource.PlayOneShot(O_Audio.ho_06_Broom);
				break;
			case 300:
				Create.Sparks(obj[4], 302);
				O_Audio.soundSource.PlayOneShot(O_Audio.ho_06_Broom);
				break;			
			case 400:
				Create.Sparks(obj[5], 302);
				O_Audio.soundSource.PlayOneShot(O_Audio.ho_06_Broom);
				break;
			
			case 1001:
			case 1002:
			case 1003:
			case 1004:
			case 1005:
			case 1006:			
			case 1007:			
			case 1008:			
			case 1009:			
			case 1010:					
			case 1011:					
			case 1012:					
				// Example: act 1007 selects castle 7 and restarts its fade from alpha 0, without
				// sparks or sound.
				alpha2LevelBeh2 = act - 1000;
				alpha1LevelBeh2 = 0;				
				break;
				
			case 2001:
			case 2002:
			case 2003:
			case 2004:
			case 2005:
			case 2006:			
			case 2007:			
			case 2008:			
			case 2009:			
			case 2010:					
			case 2011:					
			case 2012:
				// Example: act 2003 selects castle 3, restarts its fade and plays sparks and a
				// sound on it.
				alpha2LevelBeh2 = act - 2000;				
				alpha1LevelBeh2 = 0;
				Create.Sparks(castle[(int)alpha2LevelBeh2], 104);
				O_Audio.soundSource.PlayOneShot(O_Audio.FX_Coff);
				break;
			
			case 5000:
				alpha3LevelBeh2 = 100;
				break;
			
			case 5001:
				alpha3LevelBeh2 = 0;
				break;
		}
	}
	
	void DoFireworks()
	{
		// The first call fires once Time.time exceeds 0; after that, each firework waits a fresh
		// random 0.2–0.8 s.
		if(Time.time - timeFirework > timeFirework2)
		{	
			timeFirework = Time.time;
			timeFirework2 = Random.Range(0.2f, 0.8f);	
			Create.Firework(0);
		}
	}
	
	private void Delete1()
	{
		// Only tip 14 creates matPers and loads texPers, so only that tip frees them.
		Destroy(texBase);
		Destroy(texSky);
		Destroy(matBase);
		Destroy(matSky);
		switch(tip)
		{			
			case 14:				
				Destroy(texPers);
				Destroy(matPers);
				break;
		}
		Destroy(gameObject);
	}
	
	void O_SkyTexture()//На небе облака
	{
		// The offset grows by skySpeed at most every 0.03 s, so the scroll speed depends on frame
		// rate up to about 33 steps a second. At 0.0004 that is about 0.013 per second, or one
		// full texture width in roughly 75 s.
		if(Time.time - skyTime > 0.03f)
		{
			skyTime = Time.time;
			skyOffsetX += skySpeed;
			Vector2 offset= new Vector2(skyOffsetX, 0);
			matSky.SetTextureOffset("_MainTex", offset);
		}
	}	

	private IEnumerator LoadTextureBase(int tip)
	{
		
		// Example: tip 3 gives ".../Load/Texture/BG/BG03_Base" plus O_Menu.bandleExtension, and
		// tip 13 gives "BG013_Base".
		string url = "file:///" + O_Menu.pathApplicationData + "/Load/Texture/BG/BG0"+tip+"_Base" + O_Menu.bandleExtension;
		WWW www = new WWW(url);
		www.threadPriority = ThreadPriority.Low;
			
		yield return www;
				
		// Assigning texBase here is what Update waits for before showing the body.
		matBase.mainTexture  = (Texture)Instantiate(www.assetBundle.mainAsset) as Texture2D;
		texBase = matBase.mainTexture;
		// Unload(false) releases the bundle but keeps objects already loaded from it.
		www.assetBundle.Unload(false);
	}
	
	private IEnumerator LoadTextureSky(int tip)
	{
		
		string url = "file:///" + O_Menu.pathApplicationData + "/Load/Texture/BG/BG0"+tip+"_Sky" + O_Menu.bandleExtension;
		WWW www = new WWW(url);
		www.threadPriority = ThreadPriority.Low;
			
		yield return www;
				
		matSky.mainTexture  = (Texture)Instantiate(www.assetBundle.mainAsset) as Texture2D;
		texSky = matSky.mainTexture;
		
		www.assetBundle.Unload(false);
	}
	
	private IEnumerator LoadTexturePers()
	{
		
		// The file name is fixed to match tip 14, the only tip that starts this coroutine.
		string url = "file:///" + O_Menu.pathApplicationData + "/Load/Texture/BG/BG014_Pers" + O_Menu.bandleExtension;
		WWW www = new WWW(url);
		www.threadPriority = ThreadPriority.Low;
			
		yield return www;
				
		matPers.mainTexture  = (Texture)Instantiate(www.assetBundle.mainAsset) as Texture2D;
		texPers = matPers.mainTexture;		
			
		www.assetBundle.Unload(false);
	}
	
	private IEnumerator LoadTextureBaseOLD(int tip)
	{
		
		string url = "file:///" + O_Menu.pathApplicationData + "/Load/Texture/BG/BG0"+tip+"_Base.png";
		WWW www = new WWW(url);
		www.threadPriority = ThreadPriority.Low;
			
		yield return www;
		
		matBase.mainTexture  = www.texture;
		texBase = matBase.mainTexture;
		
	}
	
	private IEnumerator LoadTextureSkyOLD(int tip)
	{		
		string url = "file:///" + O_Menu.pathApplicationData + "/Load/Texture/BG/BG0"+tip+"_Sky.jpg";
		WWW www = new WWW(url);
		www.threadPriority = ThreadPriority.Low;
			
		yield return www;
		
		matSky.mainTexture  = www.texture;
		texSky = matSky.mainTexture;		
	}
	
	private IEnumerator LoadTexturePersOLD()
	{		
		string url = "file:///" + O_Menu.pathApplicationData + "/Load/Texture/BG/BG014_Pers.png";		
		WWW www = new WWW(url);
		www.threadPriority = ThreadPriority.Low;					
		yield return www;					
		matPers.mainTexture  = www.texture;
		texPers = matPers.mainTexture;			
	}

	void Start ()
	{		
		enabledd = false;	
		bgColor = 1;		
		speedAnim = 0.4f;
		skySpeed = 0.0004f;
		// The per-tip switch below decides the final value: tip 0 uses 0.4 and every other tip
		// keeps 0.1.
		speedAnim = 0.1f;		
		
		transform.localPosition = new Vector3(0f,0f,-200f);
		// The base needs transparency; the sky is opaque.
		matBase = new Material(Shader.Find("Transparent/Diffuse"));
		matSky= new Material(Shader.Find("Diffuse"));		
		
		// Both loads run concurrently, and Update shows the body only after both finish, in either
		// order.
		StartCoroutine(LoadTextureSky(tip));
		StartCoroutine(LoadTextureBase(tip));
		
		// The child name must match: tip 13 looks for "BG013", which the Find paths below repeat.
		name = "BG0" + tip;
		body = gameObject.transform.Find("BG0" + tip).gameObject;
		
		switch(tip)
		{			
			case 0:
					speedAnim = 0.4f;
					anyObj=body.transform.Find("borderBuyNow").gameObject;
					anyObjTr = anyObj.transform;
				break;

			case 1:		
					speedAnim = 0.1f;									
				break;
			
			#region AdvStrip			
			case 13:
					skySpeed = 0;					
					alpha1LevelBeh2 = 1;
					alpha2LevelBeh2 = 1;
					alpha3LevelBeh2 = 1;
					alpha4LevelBeh2 = 1;
					alpha5LevelBeh2 = 1;
					obj[1] =  gameObject.transform.Find("BG013/Effigy01").gameObject;
					obj[2] =  gameObject.transform.Find("BG013/Effigy02").gameObject;	
					obj[3] = gameObject.transform.Find("BG013/Idol01").gameObject;
					obj[4] = gameObject.transform.Find("BG013/Idol02").gameObject;
					obj[5] = gameObject.transform.Find("BG013/Idol03").gameObject;
					
					// Effigies hide after adventure level 8, and idols after level 10.
					if(Player.adventureCurrentLevel > 8)
					{
						obj[1].renderer.enabled = false;
						obj[2].renderer.enabled = false;
					}
					else
					{
						obj[1].renderer.enabled = true;
						obj[2].renderer.enabled = true;
					}
					
					if(Player.adventureCurrentLevel > 10)
					{
						obj[3].renderer.enabled = false;
						obj[4].renderer.enabled = false;
						obj[5].renderer.enabled = false;
					}
					else
					{
						obj[3].renderer.enabled = true;
						obj[4].renderer.enabled = true;
						obj[5].renderer.enabled = true;
					}
				break;

			case 14:				
				alpha1LevelBeh2 = 0;
				alpha2LevelBeh2 = 0;
				
				skySpeed = 0.001f;
				// matPers must exist before SetMaterial runs below, since the pers1–pers12
				// children receive it.
				matPers = new Material(Shader.Find("Transparent/Diffuse"));				
				StartCoroutine(LoadTexturePers());								
				
				int count;							
				for (count = 1; count <= 12; ++count)
				{										
					castle[count] =  body.transform.Find("pers"+count).gameObject;
				}								
				break;	
				
			case 15:
				int count2;				
				for (count2 = 1; count2 <= 12; ++count2)
				{										
					castle[count2] =  body.transform.Find("castle"+count2).gameObject;
				}
				break;				
			
			default:
				speedAnim = 0.1f;				
				break;
			
			#endregion
		}
		
		// Speed is set before play, and for tips 4, 7 and 9 FX sets it again every frame.
		body.animation["idle"].speed = speedAnim;
		
		body.animation.Play();
		
		// Materials and butterflies are set up while the body is active; it is then hidden until
		// the textures load.
		SetMaterial(body);					
		SetButt(body);
		
		body.SetActiveRecursively(false);		
	}
	
	private void SetButt(GameObject obj)
	{                
		GameObject child;
		string key = string.Empty;
		GameObject butterflyBody;			
		foreach (Transform child_transform in obj.transform)
		{
			child = child_transform.gameObject;
			// Names shorter than three characters are compared whole, so Substring cannot throw.
			key = child.name.Length >= 3 ? child.name.Substring(0, 3) : child.name;
			if (key == "fly")
			{
				// The clone, with its own children, is parented under the original child, so the
				// direct-child list being iterated is unchanged. The original's renderer is
				// hidden, so only the clone driven by FX_ButterFly shows.
				butterflyBody = (GameObject)Instantiate(child);
				butterflyBody.transform.parent = child.transform;
				butterflyBody.transform.localPosition = new Vector3(0f, 0f, 0f);
				butterflyBody.AddComponent("FX_ButterFly");
				child.renderer.enabled = false;
			}                
		}        
	}
	
	private void SetMaterial(GameObject obj)
	{                
		GameObject child;
		// Recurses depth-first over every descendant, not only direct children.
		foreach (Transform child_transform in obj.transform)
		{
			child = child_transform.gameObject;
			
			if(child.name == "sky")
			{
				child.renderer.material = matSky;	
			}
			else
			{
				child.renderer.material = matBase;					
			}
			// Runs after the sky/base choice, so pers1–pers12 end up with matPers.
			switch(child.name)
			{
				case "pers1":
				case "pers2":
				case "pers3":
				case "pers4":
				case "pers5":
				case "pers6":
				case "pers7":
				case "pers8":
				case "pers9":
				case "pers10":
				case "pers11":
				case "pers12":
					child.renderer.material = matPers;
					break;
			}			
			// Every descendant's scale is reset to 1, discarding any scale set in the scene.
			child.transform.localScale = new Vector3(1f, 1f, 1f);
			SetMaterial(child);
		}
	}
}
