/*
 * Shows a short animated message chosen by tip and slides it toward xTarget, yTarget each frame.
 * Start picks the body child, sets its animation speed, may attach a flash particle effect and,
 * for tip 3, keeps one of four text children at random. Update checks every frame whether body is
 * missing or has stopped playing. When it has, Update pays the tip's reward, detaches the flash,
 * destroys the message and clears O_Gameplay.shortMessages. Tips 1 and 4 set that flag at start,
 * and every tip clears it when finishing.
 */
using UnityEngine;

public class O_ShortMessage : MonoBehaviour {
				/// <summary>
				/// Tip 4 shows sm_FlyTime, 5 shows sm_AllCoinsFound and 6 shows sm_AccuracyAmateur.
				/// Tip 8 and any unlisted value have no body, so the message finishes on its first
				/// Update.
				/// </summary>
				public int tip = 1; //1-ready go, 2-artifact is found, 3-perfect!, 
				private GameObject body;
				private GameObject flashField;
				private GameObject text;
				private GameObject text2;
				private GameObject text3;
				private GameObject text4; //for Perfect!
				public float x, y; //coordinates of the transformation of the object constraint
				public float xTarget, yTarget; //coordinates of the transformation of the object constraint

				private Transform goTr;

				void Update () {
			
								// x and y are eased by Utilites.CurveValue with factor 8, while z
								// stays fixed at 10.
								x = Utilites.CurveValue (x, xTarget, 8); //heading transformation
								y = Utilites.CurveValue (y, yTarget, 8); //heading transformation
								goTr.localPosition = new Vector3 (x, y, 10);
				
								// Tip 2 adds 5000 points and clears O_Level.artifactHave, tip 4
								// adds 100, and tips 5 and 6 add 1000 each. Each of these also
								// plays a sound and makes sparks at the score pivot. Tips 1 and 3
								// add nothing.
								if (body == null || !body.animation.isPlaying) {
												switch (tip) {
												case 1: 
																break;
												case 2: 
																O_Gameplay.playerScoreTemp += 5000;
																O_Audio.soundSource.PlayOneShot (O_Audio.FX_Coin);
																Create.Sparks (O_M_Console.scorePivot, 100);
																O_Level.artifactHave = false;
												
																break;
												case 3:
																break;
												case 4:
																O_Gameplay.playerScoreTemp += 100;
																O_Audio.soundSource.PlayOneShot (O_Audio.FX_Coff);
																Create.Sparks (O_M_Console.scorePivot, 100);
																break;
												case 5:
																O_Gameplay.playerScoreTemp += 1000;
																O_Audio.soundSource.PlayOneShot (O_Audio.FX_Coff);
																Create.Sparks (O_M_Console.scorePivot, 100);
																break;
												case 6:
																O_Gameplay.playerScoreTemp += 1000;
																O_Audio.soundSource.PlayOneShot (O_Audio.FX_Coff);
																Create.Sparks (O_M_Console.scorePivot, 100);
																break;
												}
								
								// The flash is unparented so it outlives this object; it stops
								// emitting and is destroyed three seconds later, letting its
								// existing particles finish.
								if(flashField!=null){
					flashField.transform.parent=null;
						ParticleEmitter _PE=(ParticleEmitter)(flashField.GetComponent("ParticleEmitter"));
						_PE.emit=false;
										Destroy(flashField, 3);
				}
								Destroy (gameObject, 0.001f);
				O_Gameplay.shortMessages=false;
								
								
								}
				}
				
				
				
				
				
				
				
				/// <summary>
				/// Parents a new flash effect to the message slightly in front of it (z -0.44), so
				/// it travels with the slide.
				/// </summary>
				void C_FlashField () {
								flashField = (GameObject)(Object.Instantiate (res.flashField));
								flashField.transform.parent = goTr;
								flashField.transform.localPosition = new Vector3 (0, 0, -0.44f);
				}
				
				
				
				
				

				void Start () {
								flashField = null;
								goTr = gameObject.transform;
				
								// Every tip except 1 plays the bonus sound on appearing.
								switch (tip) {
								case 1: 
												break;
								default: 
												O_Audio.soundSource.PlayOneShot (O_Audio.BonusSc);
												break;
								}
				
				
				
				
								switch (tip) { //1-ready go, 2-artifact is found, 3-perfect!, 4-time freeze
								case 1: 
												C_FlashField ();
												body = gameObject.transform.Find ("sm_ReadyGo").gameObject;
												body.animation ["idle"].speed = 0.8f;
												O_Gameplay.shortMessages=true;
												break;
								case 2: 
												C_FlashField ();
												body = gameObject.transform.Find ("sm_ArtifactFound").gameObject;
												body.animation ["idle"].speed = 0.15f;
												break;
								case 3:
												C_FlashField ();
												body = gameObject.transform.Find ("sm_Perfect").gameObject;
												body.animation ["idle"].speed = 0.25f;
												//RANDOM THE PHRASE
												this.text = body.transform.Find ("text").gameObject;
												text2 = body.transform.Find ("text2").gameObject;
												text3 = body.transform.Find ("text3").gameObject;
												text4 = body.transform.Find ("text4").gameObject;
												// Random.Range with int bounds excludes the upper
												// value, so the draw is 1 to 4 with equal odds. Each
												// case destroys three of the four text children, and
												// the default keeps text4.
												switch (Random.Range (1, 5)) {
												case 1: 
																Destroy (text2);
																Destroy (text3);
																Destroy (text4);
																break;
												case 2: 
																Destroy (this.text);
																Destroy (text3);
																Destroy (text4);
																break;
												case 3: 
																Destroy (this.text);
																Destroy (text2);
																Destroy (text4);
																break;
												default: 
																Destroy (this.text);
																Destroy (text2);
																Destroy (text3);
																break;
												}
												break;
								case 4:
												body = gameObject.transform.Find ("sm_FlyTime").gameObject;
												body.animation ["idle"].speed = 0.6f;
												O_Gameplay.shortMessages=true;
												break;
								case 5:
												C_FlashField ();
												body = gameObject.transform.Find ("sm_AllCoinsFound").gameObject;
												
												body.animation ["idle"].speed = 0.15f;
												break;
								case 6:
												C_FlashField ();
												body = gameObject.transform.Find ("sm_AccuracyAmateur").gameObject;
												body.animation ["idle"].speed = 0.15f;
												break;
								case 8:
												break;
								}
								// Tips without a body skip playing and finish on the next Update.
								if (body != null) body.animation.Play ();
				}
}
