/*
 * Plays a staged particle sequence once show becomes true. Start hides all three particle
 * renderers and stops their emitters. It also sets the second effect's depth by type: z = 1 for
 * type 0, otherwise moved by -1 on z. Update then steps through levels that turn renderers and
 * emitters on and off at timed points. After the last wait it destroys the emitters and particle
 * objects.
 */
using UnityEngine;

public class O_Witchcraft : MonoBehaviour {
				private GameObject particles_w;
				private GameObject particles_w2;
				private GameObject particles_p;
				private ParticleEmitter emitter_w;
				private ParticleEmitter emitter_w2;
				private ParticleEmitter emitter_p;
				private float timeCr;
				private int level;
				public bool show; //fading in and out
				public int type;
				//FLICKING
				private float alpha;
				
				void Start () {
								particles_w = transform.Find ("particlesWitchcraft").gameObject;
								particles_w2 = transform.Find ("particlesWitchcraft2").gameObject;
								particles_p = transform.Find ("particlesPers").gameObject;
								if (type == 0) {
												particles_w2.transform.localPosition = new Vector3 (particles_w2.transform.localPosition.x, particles_w2.transform.localPosition.y, 1f);
								} else {
												particles_w2.transform.localPosition = particles_w2.transform.localPosition + new Vector3 (0, 0, -1);
								}
				particles_w.renderer.enabled = false;
								particles_w2.renderer.enabled = false;
								particles_p.renderer.enabled = false;
								emitter_w = particles_w.GetComponent ("ParticleEmitter").particleEmitter;
								emitter_w2 = particles_w2.GetComponent ("ParticleEmitter").particleEmitter;
								emitter_p = particles_p.GetComponent ("ParticleEmitter").particleEmitter;
								emitter_w.emit = false;
								emitter_w2.emit = false;
								emitter_p.emit = false;
				timeCr = Time.time;
				level = -1;
		}
		
		void Update () {
								switch(level){
								// While waiting, timeCr is refreshed each frame, so the stage
								// timings count from the frame in which show is seen.
								case -1: timeCr = Time.time; if (show){level = 0;} break;
								case 0: particles_w.renderer.enabled = true;particles_p.renderer.enabled = true; emitter_w2.emit=true; level = 1; break;
								 case 1: 
				// The second renderer appears after 1.5 s and is hidden again at 2 s, when the
				// main and third emitters start.
				if (Time.time - timeCr > 1.5f) {
																particles_w2.renderer.enabled = true;	
				}
				 					if (Time.time - timeCr > 2 ) {emitter_w.emit=true;emitter_p.emit=true;particles_w2.renderer.enabled = false;level=2;timeCr = Time.time;}
					break;
								 // Emitters stop in turn: the first two after 1.5 s, the third 1 s
								 // later. After another 1 s the last stage waits 2 s before
								 // destroying everything.
								 case 2: if (Time.time - timeCr > 1.5f) {emitter_w.emit=false; emitter_w2.emit=false;level=3;timeCr = Time.time;}break;
									case 3: 
				if (Time.time - timeCr > 1f) {
																level=4;timeCr = Time.time;
																emitter_p.emit=false;
				}
					break;
									case 4: 
				if (Time.time - timeCr > 1f) {
												level=5;timeCr = Time.time;
				}
									break;
								case 5: if(Time.time - timeCr > 2){
										Destroy(emitter_w);Destroy(emitter_w2);Destroy(emitter_p); 
										Destroy(particles_w);Destroy(particles_w2);Destroy(particles_p); 
										level=5;
									}break;
									}
	}
}
