using UnityEngine;
	
/// <summary>
/// Drops a randomly tumbling piece downward from its spawn position and destroys it once it falls
/// below y -3.8. ApplyDamage removes it at once.
/// </summary>
public class O_ParticleSky : MonoBehaviour
{
	public int tip, tip2;
	public float pitch,	yaw,roll,speed;
	public float x,y,z,xSpeed,ySpeed,	xD,yD,dt,timeFire,timeCr,timeLife,scale,alpha;
	public float delta1,delta2,xTarget,yTarget,zTarget,xStart,yStart,zStart;
	public GameObject target,child, particle;
	private Transform goTransform;
	// Update is called once per frame
	void Update ()
	{	dt = Time.deltaTime*70;
		goTransform.Rotate(pitch*dt,yaw*dt,roll*dt);
		y			+= (speed/50)*dt;
		goTransform.localPosition = new Vector3(x,y,z);
		if(y<-3.8f)
		{	Destroy(gameObject);
		}
	}
	void Start ()
	{
		goTransform = gameObject.transform;
		// The integer Range excludes its upper bound, so each rotation rate is -2, -1, 0 or 1.
		pitch 	= UnityEngine.Random.Range(-2,2);
		yaw 	= UnityEngine.Random.Range(-2,2);
		roll 	= UnityEngine.Random.Range(-2,2);
		speed	= UnityEngine.Random.Range(-0.6f,-0.2f);
		// speed is always negative, so the scale set here is negative as well as random in size.
		goTransform.localScale = new Vector3(speed,speed,speed);
		x		= goTransform.localPosition.x;
		y		= goTransform.localPosition.y;
		z		= goTransform.localPosition.z;
	}
	void ApplyDamage ( float damage  )
	{	Destroy(gameObject);
	}
}
