/*
 * Pulses the x scale of the Sphere01/flytarget child between 0.6 and 1.0, slows the idle animation
 * to 0.8, and destroys the object once its animation stops playing.
 */
using UnityEngine;

public class O_FlyButterfly : MonoBehaviour {

				private GameObject b;

				void Start () {

								b = gameObject.transform.Find ("Sphere01/flytarget").gameObject;

								gameObject.animation ["idle"].speed = 0.8f;


								gameObject.transform.position += new Vector3 (0, 0, 1);
				}


				void Update () {

								b.transform.localScale = new Vector3 (0.6f+Mathf.PingPong (Time.time*3, 0.4f), b.transform.localScale.y, b.transform.localScale.z);


								if (!gameObject.animation.isPlaying) {
												Destroy (gameObject);
								}
				}
}
