/*
 * Positions a spell marker object every frame and plays its pickup sounds when it starts. When
 * O_Menu.ourPlatform is 5 the position comes from a fixed table keyed by tip and the shared
 * O_Gameplay.gameType. Otherwise the mouse position is mapped into the local space of
 * O_Gameplay.level. Start caches the transform that both positioning methods write through, and
 * Unity runs Start before the first Update. ApplyDamage removes the object, together with any
 * looping AudioSource added when it started.
 */
using UnityEngine;

public class O_CursorMagicDevices : MonoBehaviour {
				/// <summary>
				/// Selects both the fixed touch position and the sounds played at start. The value
				/// 13 is the gameplay light case, and other values are compared against the
				/// O_Level.consMagic slots.
				/// </summary>
				public int tip;
				public float offsetX, offsetY;

				private Transform goTransform;
				private AudioSource audioSource;

				void Update () {
								if (O_Menu.ourPlatform == 5) {
												PositionTouchScreen ();
								} else {
												PositionMouse ();
								}
				}

				/// <summary>
				/// Picks a hardcoded local position. Tip 13 uses a spot chosen by gameType; any
				/// other tip sits on the row y = -13.27, with x set by which of the three
				/// O_Level.consMagic slots it matches. If slots share a value the later check wins,
				/// and a tip matching none stays at x = 0. z defaults to 12, and only the HO, SD
				/// and PUZZLE cases set it to 10.
				/// </summary>
				void PositionTouchScreen () {
								float x = 0;
								float y = 0;
								float z = 12;

								switch (tip) {
								case 13: //LIGHT GAMEPLAY 3D
												switch (O_Gameplay.gameType) {
												case GameType.MATCH3: x = -19.12f; y = -0.03f; break;
												case GameType.HO: x = -1.857f; y = 1.343f; z = 10f; break;
												case GameType.SD: x = -1.657f; y = 1.243f; z = 10f; break;
												case GameType.PUZZLE: x = -4.8f; y = 3.484f; z = 10f; break;
												}
												break;
								default:
												y = -13.27f;
												if (tip == O_Level.consMagic1)
																x = -2.15f;
												if (tip == O_Level.consMagic2)
																x = -5.89f;
												if (tip == O_Level.consMagic3)
																x = -9.6f;
												break;
								}
								goTransform.localPosition = new Vector3 (x, y, z);
				}

				void PositionMouse () {
								Vector3 mPos;
								float x;
								float y;

								float w = Screen.width;
								float h = Screen.height;
								// Negating x and adding 2 * tempHudScaleHigh below gives a
								// mirrored horizontal axis centred on zero. At 1920x1080,
								// tempHudScaleHigh is about 6.83, so the left edge maps to +6.83,
								// the centre to 0 and the right edge to -6.83.
								mPos.x = -Input.mousePosition.x;
								mPos.y = Input.mousePosition.y;
								float tempHudScale = 3.84f;
								float tempHudScaleHigh = (w / h * tempHudScale);
								x = 2 * tempHudScaleHigh + (mPos.x - w / 2) / (w / 2) * (tempHudScaleHigh);

								// y runs from -3.84 at the bottom edge to +3.84 at the top,
								// whatever the aspect ratio.
								y = (mPos.y - h / 2) / (h / 2) * (tempHudScale);
				
				
								// Converts into the level's space by removing the level's world
								// offset and dividing by its x scale, which is used for both axes,
								// plus a 0.25 nudge. With the level at (1, 0) and scale 2, x = 0
								// becomes (0 - 1 + 0.25) / 2 = -0.375.
								float vecT_x = O_Gameplay.level.transform.position.x;
								float vecT_y = O_Gameplay.level.transform.position.y;
								float scaleTEMP = O_Gameplay.level.transform.localScale.x;
								goTransform.localPosition = new Vector3 (x / scaleTEMP - vecT_x/scaleTEMP+0.25f/scaleTEMP, y/scaleTEMP - vecT_y/scaleTEMP+0.25f/scaleTEMP, 12);
				}


				void FX_Update () {
								switch (tip) { 
								case 1: 
												break;
								}
				}

				void ApplyDamage () {
								Destroy (gameObject);
				}

				void Start () {
				
								goTransform = gameObject.transform;
								FX_Start ();
				}

				/// <summary>
				/// Each tip from 1 to 12 plays its own one-shot pickup clip, and tips 1, 3, 4 and 9
				/// also start a looping clip. Any other tip, including 13, plays nothing.
				/// </summary>
				void FX_Start () {	
				
								switch (tip) {
								case 1: 
										O_Audio.soundSource.PlayOneShot (O_Audio.MD1Take);
										L_LoopSound (O_Audio.MD1Fon);
										break; 
								case 2: 
										O_Audio.soundSource.PlayOneShot (O_Audio.MD2Take); 
										break; 
								case 3: 
										O_Audio.soundSource.PlayOneShot (O_Audio.MD3Take);
										L_LoopSound(O_Audio.MD3Fon);
										break; 
								case 4: 
										O_Audio.soundSource.PlayOneShot (O_Audio.MD4Take);
										L_LoopSound(O_Audio.MD4Fon);
										break;
								case 5: 
										O_Audio.soundSource.PlayOneShot (O_Audio.MD5Take); 
										break;
								case 6: 
										O_Audio.soundSource.PlayOneShot (O_Audio.MD6Take); 
										break;
								case 7: 
										O_Audio.soundSource.PlayOneShot (O_Audio.MD7Take); 
										break;
								case 8: 
										O_Audio.soundSource.PlayOneShot (O_Audio.MD8Take); 
										break;
								case 9: 
										O_Audio.soundSource.PlayOneShot (O_Audio.MD9Take);
										L_LoopSound(O_Audio.MD9Fon);
										break;
								case 10: 
										O_Audio.soundSource.PlayOneShot (O_Audio.MD10Take); 
										break;
								case 11: 
										O_Audio.soundSource.PlayOneShot (O_Audio.MD11Take); 
										break;
								case 12: 
										O_Audio.soundSource.PlayOneShot (O_Audio.MD12Take); 
										break;
								}
				}

				/// <summary>
				/// Adds a new AudioSource on each call, so the loop plays until this object is
				/// destroyed. The volume is read once from O_Menu.soundVolume and does not follow
				/// later changes.
				/// </summary>
				void L_LoopSound(AudioClip audioClip){
				AudioSource tempAs=gameObject.AddComponent<AudioSource>();
				tempAs.clip=audioClip;
				tempAs.loop=true;
				tempAs.volume=O_Menu.soundVolume;
				tempAs.Play();
		}
}
