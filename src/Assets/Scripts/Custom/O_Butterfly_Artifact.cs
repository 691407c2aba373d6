using UnityEngine;
	
/// <summary>
/// Plays a sound and the Butterfly_Artifact child's idle animation at 0.4 speed, then destroys the
/// object when the animation stops.
/// </summary>
public class O_Butterfly_Artifact : MonoBehaviour
{
	private GameObject body;
	// Update is called once per frame
	void Update ()
	{
		if(!body.animation.isPlaying)
			Destroy(gameObject);
	}
	void Start ()
	{	O_Audio.soundSource.PlayOneShot(O_Audio.BonusSc);
		body = gameObject.transform.Find("Butterfly_Artifact").gameObject;
		body.animation["idle"].speed = 0.4f;
		body.animation.Play();
		// The material tint is set to opaque white with alpha 1.
		body.renderer.material.color = new Color(1,1,1,1);
	}
}
