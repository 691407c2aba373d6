using UnityEngine;
	
/// <summary>
/// Throws a splinter upward with a random sideways drift and spin, pulls it down with a growing
/// fall term, and destroys it after one second. The public scale and z must be set before Start.
/// </summary>
public class O_PieceSplinter : MonoBehaviour
{
	public int tip;
	private float pitch,yaw,roll,speed,x,y,dt,timeLife,timeCr,xSpeed,ySpeed;
	public float scale,z;
	private Transform goTransform;

	// Update is called once per frame
	void Update ()
	{
		// Time runs 1.2 times faster for this motion than real time.
		dt	= Time.deltaTime*1.2f;
		goTransform.Rotate(0,0,yaw*dt*30);
		timeLife	= Time.time-timeCr;
		x	+= xSpeed*dt;
		// uskorenie
		y	+= ySpeed*dt-timeLife*20*dt;
		goTransform.localPosition = new Vector3(x,y,z);
		if(timeLife>1)
		{
			Destroy(gameObject);
		}
	}
	void Start ()
	{
		gameObject.SetActiveRecursively(false);
		gameObject.SetActiveRecursively(true);
		goTransform = gameObject.transform;
		timeCr		= Time.time;
		// velocity
		xSpeed		= UnityEngine.Random.Range(-1.2f,1.2f);
		// The integer Range gives a spin value from -8 to 7, applied as 30*dt degrees per unit.
		yaw			= UnityEngine.Random.Range(-8,8);
		ySpeed		= UnityEngine.Random.Range(2.8f,3.2f);
		goTransform.localScale = new Vector3(scale,scale,scale);
		x			= goTransform.localPosition.x;
		y			= goTransform.localPosition.y;
	}
}
