using UnityEngine;
	
/// <summary>
/// Stops its particle emitter after 0.6 seconds and destroys the object 2 seconds later, so live
/// particles can finish.
/// </summary>
public class O_Sparks : MonoBehaviour
{
	public float timeCreated;
	public float timeLife = 0f;
	// Update is called once per frame
	void Update ()
	{
		timeLife	= Time.time - timeCreated;
		if(timeLife>0.6f)
		{	ParticleEmitter  sparkle = (ParticleEmitter)gameObject.GetComponent("ParticleEmitter");
			sparkle.emit = false;
			Destroy(gameObject,2);
		}
	}
	void Start ()
	{
		timeCreated	  = Time.time;
	}
}
