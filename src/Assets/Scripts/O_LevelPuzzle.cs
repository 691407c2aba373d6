using UnityEngine;

public class O_LevelPuzzle : MonoBehaviour
{
	public int tip;
	public static int levelBeh;
	public static Material matBase;
	public static Texture texBase;
}
