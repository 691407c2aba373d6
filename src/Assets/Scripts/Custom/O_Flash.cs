using UnityEngine;
	
/// <summary>
/// Runs a three-phase flash effect that grows the object from scale 0 to 0.7, spins it at 12
/// degrees per second for 2.3 seconds, and then spins it while shrinking it to 0.001. levelBeh
/// steps through 0, 1, 2 and 100, and reaching 100 destroys the object on the next frame.
/// </summary>
public class O_Flash : MonoBehaviour
{
	float	scale,timeCr;
	private int levelBeh;
	private Transform goTransform;
	// Update is called once per frame
	void Update ()
	{
		switch(levelBeh)
		{
		case 0:
			scale = Utilites.CurveValue3(scale,0.7f,1.8f);
			goTransform.localScale = new Vector3(scale,scale,scale);
			// Phase 0 ends only when CurveValue3 returns exactly 0.7f, and timeCr is stamped then
			// so the 2.3 second spin is timed from that moment.
			if(scale==0.7f)
			{	levelBeh	= 1;
				timeCr		= Time.time;
			}
			break;
		case 1:
			goTransform.Rotate(0,0,12*Time.deltaTime);
			if(Time.time-timeCr>2.3f)
			{
				levelBeh	= 2;
			}
			break;
		case 2:
			goTransform.Rotate(0,0,12*Time.deltaTime);
			scale = Utilites.CurveValue3(scale,0.001f,2.2f);
			goTransform.localScale = new Vector3(scale,scale,scale);
			if(scale==0.001f)
			{	levelBeh	= 100;
			}
			break;
		case 100:
			Destroy(gameObject);
			break;
		}
	}
	void Start ()
	{
		scale = 0;
		goTransform = gameObject.transform;
	}
}
