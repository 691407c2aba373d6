using UnityEngine;
	
/// <summary>
/// Moves a score particle along a ballistic arc from where it was spawned. It grows toward scale
/// 0.6 for 0.8 seconds, then shrinks toward 0.01, and it is destroyed after one second.
/// </summary>
public class O_ParticleFlyScore : MonoBehaviour
{
	float	dt,timeCr,timeLife,scale,scaleD,speedScale;
	float	x,y,z,xSpeed,ySpeed;
	private int levelBeh;
	private Transform goTransform;
	// Update is called once per frame
	void Update ()
	{
		dt = Time.deltaTime;
		timeLife = Time.time-timeCr;
		x += xSpeed*dt;
		// uskorenie
		y += ySpeed*dt-timeLife*3*dt;
		goTransform.localPosition = new Vector3(x,y,z);
		
		switch(levelBeh)
		{
		case 0:
			scaleD		= 0.6f;
			speedScale = 4;
			if(timeLife>0.8f)
			{
				levelBeh = 1;
			}
			break;
		case 1:
			scaleD		= 0.01f;
			speedScale = 4;
			break;
		}
		scale	= Utilites.CurveValue3(scale,scaleD,speedScale);
		goTransform.localScale = new Vector3(scale,scale,scale);
		if(timeLife>1)
		{
			Destroy(gameObject);
		}
	}
	void Start ()
	{
		timeCr		= Time.time;
		goTransform		= gameObject.transform;
		scale		= 0.01f;
		scaleD		= scale;
		goTransform.localScale = new Vector3(scale,scale,scale);
		x			= goTransform.localPosition.x;
		y			= goTransform.localPosition.y;
		z			= goTransform.localPosition.z;
		// velocity
		xSpeed		= UnityEngine.Random.Range(2.0f,2.0f)*(x+9.5f)/8.0f;
		ySpeed		= UnityEngine.Random.Range(1.6f,1.6f)*(x+9.5f)/8.0f;
	}
}
