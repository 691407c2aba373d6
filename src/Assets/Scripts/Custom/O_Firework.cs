using UnityEngine;
	
/// <summary>
/// Flies a particle-trailed firework from a random point at the bottom of the view to a random
/// burst point. When it arrives, it plays one of two blast sounds with matching sparks. Speeds are
/// set so each axis covers its distance at the same rate, based on dividing by 1.9. After the
/// burst, levelBeh becomes 100, which matches no case, so Update does nothing while the 2 second
/// delayed Destroy runs.
/// </summary>
public class O_Firework : MonoBehaviour
{
	public float xDest, yDest, zDest, xStart, yStart, zStart, xSpeed, ySpeed, zSpeed;
	private Transform goTr;
	private ParticleEmitter particleEmitter;
	private int levelBeh;
	// Update is called once per frame
	void Update ()
	{
		switch(levelBeh)
		{
		case 0:
			xStart = Utilites.CurveValue3(xStart,xDest,xSpeed);
			yStart = Utilites.CurveValue3(yStart,yDest,ySpeed);
			zStart = Utilites.CurveValue3(zStart,zDest,zSpeed);
			goTr.localPosition = new Vector3(xStart,yStart,zStart);
			// The burst happens only when CurveValue3 returns exactly the x and y destinations; z
			// is not checked because zStart and zDest are both -5.
			if(xStart==xDest && yStart==yDest)
			{	SoundBlast();
				particleEmitter.emit = false;
				Destroy(gameObject,2);
				levelBeh	= 100;
			}
			break;
		case 20:
			break;
		}
	}

	private void SoundBlast()
	{
		// 1(50), 2(50)
		int	v = UnityEngine.Random.Range(0,2);
		switch(v)
		{
		case 0:
				O_Audio.soundSource.PlayOneShot(O_Audio.firework1);
				Create.Sparks(gameObject,105);
			break;
		case 1:
				O_Audio.soundSource.PlayOneShot(O_Audio.firework2);
				Create.Sparks(gameObject,106);
			break;
		}
	}	

	void Start ()
	{	O_Audio.soundSource.PlayOneShot(O_Audio.Bonus3EN);
		goTr		= gameObject.transform;
		xDest		= UnityEngine.Random.Range(-3.5f,3.5f);
		yDest		= UnityEngine.Random.Range(0.1f,3.0f);
		zDest		= -5;
		xStart	= UnityEngine.Random.Range(-3.5f,3.5f);
		yStart	= -4.2f;
		zStart	= -5;
		// Example: xStart 1 and xDest -2 give xSpeed 3/1.9, about 1.58; zSpeed is always 0.
		xSpeed	= (Mathf.Abs(xStart-xDest))/1.9f;
		ySpeed	= (Mathf.Abs(yStart-yDest))/1.9f;
		zSpeed	= (Mathf.Abs(zStart-zDest))/1.9f;
		goTr.localPosition = new Vector3(xStart,yStart,zStart);
		particleEmitter = (ParticleEmitter)gameObject.GetComponent("ParticleEmitter");
	}
}
