/*
 * Runs a picture-puzzle level. Start resets endLevel and levelBeh, adds a child plane named
 * picture that shows matBase, and loads <tip>.png from the application data folder into it by
 * coroutine. Update ends the level once any code sets the static levelBeh to 1000.
 */
using UnityEngine;
using System.Collections;

public class O_LevelPuzzle : MonoBehaviour
{
	public int tip;
	public static int levelBeh;
	public static Material matBase;
	public static Texture texBase;

	void Update()
	{
		O_LevelBeh();
	}

	void O_LevelBeh()
	{
		switch (levelBeh)
		{
			case 1000:
				O_Gameplay.endLevel = true;
				break;
		}
	}

	IEnumerator LoadTexture(int tip)
	{
		string url = "file:///" + O_Menu.pathApplicationData + "/Load/Texture/Puzzle/" + tip + ".png";
		WWW www = new WWW(url);
		yield return www;
		// The plane already uses matBase, so the picture shows when the load finishes; texBase
		// keeps that texture.
		matBase.mainTexture = www.texture;
		texBase = matBase.mainTexture;
	}

	void Start()
	{
		O_Audio.ChangeGPMusic(1);

		transform.localPosition = new Vector3(0, 0, -15);
		O_Gameplay.endLevel = false;
		levelBeh = 0;

		matBase = new Material(Shader.Find("Transparent/Diffuse"));
		StartCoroutine(LoadTexture(tip));

		GameObject picture = (GameObject)Instantiate(res.plane);
		picture.transform.parent = transform;
		picture.transform.localPosition = new Vector3(0, 0, 0);
		picture.renderer.material = matBase;
		picture.name = "picture";

		O_M_Console.U_M_Console();
	}
}
