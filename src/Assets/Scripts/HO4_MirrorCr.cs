/*
 * Moves this object from its starting local position toward (xTarget, yTarget) while spinning it,
 * then settles its rotation back to zero. Update runs a state machine on levelBeh: 0 waits, 10
 * slides and spins, 20 unwinds the roll, and 99999 is final. SetLevBeh is the way to start or
 * change the sequence, and it is refused once the sequence has finished. Start caches the position
 * and makes each axis speed proportional to that axis's distance.
 */
using UnityEngine;

public class HO4_MirrorCr : MonoBehaviour {
	public float xTarget;
	public float yTarget;
	public float xSpeed;
	public float ySpeed;
	
	public float x;
	public float y;
	public float z;
	
	public float roll;
	
	public int levelBeh;
	
	Transform goTr;
	
	void Update () {
		float delta = Time.deltaTime;
		
		switch (levelBeh) {
		case 0:
			break;
		case 10:
			x = Utilites.CurveValue3 (x, xTarget, xSpeed);
			y = Utilites.CurveValue3 (y, yTarget, ySpeed);
			goTr.localPosition = new Vector3 (x, y, z);
			if (xTarget != x || yTarget != y) {
				roll += 200 * delta * 4;
				goTr.eulerAngles = new Vector3 (0, 0, roll);
			} else {
				// Taking away 720 (two full turns) leaves the visible angle the same but gives
				// case 20 extra rotation to ease back to zero.
				roll -= 720;
				O_Audio.soundSource.PlayOneShot (O_Audio.ho_04_Mirror);
				Create.Sparks (gameObject, 100);
				levelBeh = 20;
			}
			break;
		case 20:
			roll = Utilites.CurveValue (roll, 0, 10);
			goTr.eulerAngles = new Vector3 (0, 0, roll);
			if (roll == 0) {
				levelBeh = 99999;
			}
			break;
		}
	}
	
	void SetLevBeh (int b) {
		if (levelBeh != 99999) {
			levelBeh = b;
		}
	}
	
	// Use this for initialization
	void Start () {
		x = transform.localPosition.x;
		y = transform.localPosition.y;
		z = transform.localPosition.z;
		goTr = transform;
		
		// Each axis speed is 1.9 times its distance, so a distance of 2 gives a speed of 3.8.
		xSpeed = Mathf.Abs (x - xTarget) * 1.9f;
		ySpeed = Mathf.Abs (y - yTarget) * 1.9f;
	}
}
