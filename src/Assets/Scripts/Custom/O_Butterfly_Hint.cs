using UnityEngine;
	
/// <summary>
/// Plays a sound and the Butterfly_Hint child's idle animation at 0.6 speed. When the animation
/// ends, the attached sparksTrail emitter stops emitting and the object is destroyed two seconds
/// later.
/// </summary>
public class O_Butterfly_Hint : MonoBehaviour
{
	private GameObject body;
	ParticleEmitter  sparkle1;
	// Update is called once per frame
	void Update ()
	{
		if(!body.animation.isPlaying)
		{	sparkle1.emit = false;
			Destroy(gameObject,2);
		}
	}
	void Start ()
	{	O_Audio.soundSource.PlayOneShot(O_Audio.BonusSc);
		body = gameObject.transform.Find("Butterfly_Hint").gameObject;
		body.animation["idle"].speed = 0.6f;
		body.animation.Play();
		sparkle1 = (ParticleEmitter)body.transform.Find("sparksTrail").gameObject.GetComponent("ParticleEmitter");
	}
}
