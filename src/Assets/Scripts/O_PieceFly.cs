/*
 * Flies its object to targetTr's x and targetY by CurveValue3 steps, keeping its z. CurveValue3
 * lands exactly on the target, so the == test ends the flight with a sound and sparks on the
 * target, and then the object is destroyed.
 */
using UnityEngine;

public class O_PieceFly : MonoBehaviour
{
	public int tip; // the piece task it counts for (1-3)
	public float targetY;
	public Transform targetTr;

	private Transform goTr;
	private float x, y;

	void Update()
	{
		x = Utilites.CurveValue3(x, targetTr.position.x, 2);
		y = Utilites.CurveValue3(y, targetY, 2);
		goTr.position = new Vector3(x, y, goTr.position.z);
		if (x == targetTr.position.x && y == targetY)
		{
			O_Audio.SoundBonusSc();
			Create.Sparks(targetTr.gameObject, 100);
			Destroy(gameObject);
		}
	}

	void Start()
	{
		goTr = gameObject.transform;
		x = goTr.position.x;
		y = goTr.position.y;
	}
}
