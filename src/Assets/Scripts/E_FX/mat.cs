/*
 * Loads shared materials, the font texture and the sky particle prefabs from Resources into static
 * fields once, in Awake, so any script can read them as mat.blocks and the like. Update then
 * cycles timeDiamCadr, a frame number shared by the menu diamonds, through 1 to 16. A material
 * whose asset is missing or is not a Material stays null, since each load uses as.
 */
using UnityEngine;

public class mat : MonoBehaviour
{
	public static Material blocks, fire1, flash, artifactIce, diamBlueConsole;
	public static Material fontConsole, fontTransparent;
	public static Material M_ConsolePers, M_ConsoleTex, M_ConsoleArtefact;
	public static Texture fontTexture;
	/// <summary>
	/// Index 0 stays null: Awake fills 1 to 32, so callers index by the sky number directly.
	/// </summary>
	public static GameObject[] particleSky = new GameObject[33];
	public static int timeDiamCadr = 1;
	private float timeDiam;

	// Awake, not Start: O_Gameplay.Start, O_M_Console.Start and the menus' Starts read these.
	void Awake()
	{
		blocks = Resources.Load("Texture/blocks", typeof(Material)) as Material;
		fire1 = Resources.Load("Texture/_FX/fire1", typeof(Material)) as Material;
		flash = Resources.Load("Texture/_FX/flash", typeof(Material)) as Material;
		artifactIce = Resources.Load("Texture/_FX/artifactIce", typeof(Material)) as Material;
		diamBlueConsole = Resources.Load("Texture/M_Console/diamBlueConsole", typeof(Material)) as Material;
		fontConsole = Resources.Load("Texture/M_Console/fontConsole", typeof(Material)) as Material;
		M_ConsolePers = Resources.Load("Texture/M_Console/M_ConsolePers", typeof(Material)) as Material;
		M_ConsoleTex = Resources.Load("Texture/M_Console/M_ConsoleTex", typeof(Material)) as Material;
		// Made from a shader rather than loaded, so it starts with no texture.
		M_ConsoleArtefact = new Material(Shader.Find("Transparent/Diffuse"));
		fontTransparent = Resources.Load("Texture/fontTransparent", typeof(Material)) as Material;
		fontTexture = Resources.Load("Texture/font", typeof(Texture2D)) as Texture;

		for (int i = 1; i <= 32; i++)
		{
			particleSky[i] = Resources.Load("Prefabs/FX/Sky/particleSky" + i) as GameObject;
		}
	}

	// The frame of the menu diamonds (O_M_BuyNow.RotateDiam)
	void Update()
	{
		// Measured from the last advance, so a step takes at least 0.04 s; at 16 the next step
		// gives 17, which wraps to 1.
		if (Time.time - timeDiam > 0.04f)
		{
			timeDiam = Time.time;
			timeDiamCadr++;
			if (timeDiamCadr > 16) timeDiamCadr = 1;
		}
	}
}
