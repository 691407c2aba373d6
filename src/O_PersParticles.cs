/*
 * Runs a timed shutdown for a particle effect. Emission stops 1.2 seconds after Start. Two seconds
 * later the object is scheduled for destruction after two more seconds, and level 3 is an idle end
 * state.
 */
using UnityEngine;

public class O_PersParticles : MonoBehaviour {

				private float timeCr;
				private int level;
				private ParticleEmitter emitter;

				void Start () {
								emitter = (ParticleEmitter)(gameObject.GetComponent ("ParticleEmitter"));
								timeCr = Time.time;
								level = 0;
				}
		
				void Update () {
								switch (level) {
								case 0: 
												if (Time.time - timeCr > 1.2f) {
																emitter.emit = false;
																timeCr = Time.time;
																level = 1;
												}
												break;
								case 1: 
												if (Time.time - timeCr > 2) {
																Destroy (gameObject, 2);
																timeCr = Time.time;
																level = 2;
												}
												break;
								case 2: 
												level = 3;
												break;
								}
				}
}
