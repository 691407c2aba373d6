using UnityEngine;
	
/// <summary>
/// Owns two child sparkle emitters and destroys the object 3 seconds after Start. ApplyDamage only
/// stops emission, so particles already emitted stay until that 3 second destroy.
/// </summary>
public class O_Sparkle : MonoBehaviour
{
	public float timeCreated;
	public float timeLife = 0f;
	public ParticleEmitter  sparkle1, sparkle2;
	public GameObject s1, s2;
	// Update is called once per frame
	void Update ()
	{
		timeLife	= Time.time - timeCreated;
		if(timeLife>3)
		{
			Destroy(gameObject);}
	}
	void ApplyDamage ( float damage  )
	{
		sparkle1.emit = false;
		sparkle2.emit = false;
	}
	void Start ()
	{
		timeCreated	  = Time.time;
		s1	= gameObject.transform.Find("Sparkle1").gameObject;
		s2	= gameObject.transform.Find("Sparkle2").gameObject;
		sparkle1	= (ParticleEmitter)s1.GetComponent("ParticleEmitter");
		sparkle2	= (ParticleEmitter)s2.GetComponent("ParticleEmitter");
	}
}
