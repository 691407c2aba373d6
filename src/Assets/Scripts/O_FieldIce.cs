/*
 * Drives one ice tile on the field grid. While the level starts, it flies in from a fixed point to
 * its placed position. It then waits until its fieldDim3 entry is cleared or it takes damage. At
 * that point it plays a sound, zeroes the entry, spawns splinters and destroys itself. levelBeh
 * steps 0, 10, 100, 1000.
 */
using UnityEngine;
using System;

public class O_FieldIce : MonoBehaviour
{
	public int tip;
	public int ix;
	public int iy;

	public int levelBeh = 0;
	float time1 = 0;

	Transform goTr;
	float xDest;
	float yDest;
	float zDest;
	float xStart;
	float yStart;
	float zStart;
	float xSpeed;
	float ySpeed;
	float zSpeed;
	float roll;

	void Update()
	{
		float deltaTime = Time.deltaTime;
		switch (levelBeh)
		{
			case 0:
				// Stays hidden and still until the level's own state reaches 5.
				if (O_Level.levelBeh >= 5) 
				{
					gameObject.renderer.enabled = true;
					levelBeh = 10;
				}
				break;
			case 10:
				xStart = Utilites.CurveValue3(xStart, xDest, xSpeed);
				yStart = Utilites.CurveValue3(yStart, yDest, ySpeed);
				zStart = Utilites.CurveValue3(zStart, zDest, zSpeed);
				goTr.localPosition = new Vector3(xStart, yStart, zStart);
				// Spins while x or y is still moving, with z not checked; once both arrive, the
				// tile snaps upright and settles.
				if (xStart != xDest || yStart != yDest)
				{
					goTr.Rotate(0, 0, roll * deltaTime * 4);
				} 
				else
				{
					goTr.eulerAngles = new Vector3(0f, 0f, 0f);
					levelBeh = 100;
				}
				break;
			case 100:
				if (O_Level.fieldDim3[ix,iy] == 0)
				{
					levelBeh = 1000;
				}
				break;
			case 1000:
				Delete();
				break;
		} // switch (levelBeh)
	} // void Update

	//--------------------------------------------------O_FieldIce----------------------------------------------------

	private void Delete()
	{
		O_Audio.SoundDestroyIce();
		O_Level.fieldDim3[ix,iy] = 0;
		Create.ParticlePieceSplinter(gameObject, 3, 1);
		Destroy(gameObject);			
	} // private void Delete

	private void ApplyDamage(int ntip)
	{
		// On a cell whose fieldDim2 is 700, damage is ignored until O_ArtifactIce.levelBeh reaches
		// 100.
		if (O_Level.fieldDim2[ix, iy] == 700)
			if (O_ArtifactIce.levelBeh < 100) return;
		if (levelBeh < 900) 
		{ 
			levelBeh = 1000;
		}
	}

	void Start()
	{
		goTr = transform;
		xDest = goTr.localPosition.x;
		yDest = goTr.localPosition.y;
		zDest = goTr.localPosition.z;

		// When the level state is already 100 or more, the tile skips the flight and appears in
		// place.
		if (O_Level.levelBeh < 100)
		{
			levelBeh = 0;
			gameObject.renderer.enabled = false;

			xStart = -18.23f;
			yStart = -13.17f;
			zStart = 12;
			xSpeed = Mathf.Abs(xStart - xDest) / 1.9f;
			ySpeed = Mathf.Abs(yStart - yDest) / 1.9f;
			zSpeed = Mathf.Abs(zStart - zDest) / 1.9f;
			roll = UnityEngine.Random.Range(-120, 120);
			goTr.localPosition = new Vector3(xStart, yStart, zStart);
		}
		else
		{
			levelBeh = 100;
			gameObject.renderer.enabled = true;
			goTr.localPosition = new Vector3(xDest, yDest, zDest);
		}
	}
}
