/*
 * Loads shared prefabs, materials and animation clips once into static fields, so other scripts
 * can reach them by name without loading them again. Start also builds a hidden plane and clones
 * it into the bonus slots, each drawing from one shared bonuses material. Any reader that runs
 * before this Start finishes sees null fields. The loading ends by unloading unreferenced assets
 * and forcing a garbage collection.
 */
using UnityEngine;

public class res : MonoBehaviour
{
  public static GameObject level, plane;
  /// <summary>
  /// Start fills slots 1 through 13; slot 0 stays null.
  /// </summary>
  public static GameObject[] MDp = new GameObject[14];
  
  public static GameObject
  butterflyHint, iceSplinter, butterflyArtifact, mNoMoved,
  mPage, mTips, petardTrail, windTrail, sparkle, lighting;

  public static GameObject fireworks, sparks, sparks2, blast, sparksDew, sparksSnowFlake, sparksLeafGreen, sparksFieldIce, sparksLeaf, sparksRainbow, sparksFlower, sparksClover, sparksMana, sparksTrail;
  public static GameObject  fireSparks, light1, iceSplinters, fireCandle, sparksFeather, sparksEffigy, sparksWood, sparksCampFire, sparksMishroom, sparksSmoke, sparksSplash;
  public static GameObject sparks3, sparks4, sparksTrail2;
  public static GameObject  bonus200, bonus1000, flashField, blackHole, particlesPers;
  public static GameObject sm_ReadyGo, sm_ArtifactFound, sm_Perfect, sm_FlyTime, sm_AccuracyAmateur, sm_AllCoinsFound;
  public static GameObject sparksMD3, sparksMD7, sparksMD11;
  /// <summary>
  /// Start fills slots 0 through 8 with plane clones; slot 9 stays null.
  /// </summary>
  public static GameObject[] bonus = new GameObject[10];
  public static Material bonuses, animBee, animLadybug, spells;  
  public static GameObject butterfly;
  public static AnimationClip flyButterfy, flyAnimation1, flyAnimation2, flyAnimation3;

  void Start()
  {   
    plane = Create.PlaneSimple();
    // The plane is only a template: it is never drawn, and the clones made from it below are
    // inactive as well.
    plane.SetActiveRecursively(false);
    level = Resources.Load("Prefabs/Level") as GameObject;
    // The typeof(Material) overload restricts the lookup to a Material at that path. Combined with
    // as, a missing asset yields null rather than an exception.
    spells = Resources.Load("Texture/_FX/Spells", typeof(Material)) as Material;
    animLadybug = Resources.Load("Texture/_FX/_FX/animLadybug", typeof(Material)) as Material;
    animBee = Resources.Load("Texture/_FX/_FX/animBee", typeof(Material)) as Material;
    flyButterfy = Resources.Load("Animation/flyButterfy") as AnimationClip;
    flyAnimation1 = Resources.Load("Animation/flyAnimation1") as AnimationClip;
    flyAnimation2 = Resources.Load("Animation/flyAnimation2") as AnimationClip;
    flyAnimation3 = Resources.Load("Animation/flyAnimation3") as AnimationClip;
    
    butterflyHint = Resources.Load("Prefabs/Butterfly_Hint") as GameObject;
    butterflyArtifact = Resources.Load("Prefabs/Butterfly_Artifact") as GameObject;
    mNoMoved = Resources.Load("Prefabs/M_NoMoved") as GameObject;

    fireworks = Resources.Load("Prefabs/FX/Fireworks") as GameObject;
    sparks = Resources.Load("Prefabs/FX/Sparks") as GameObject;
    sparks2 = Resources.Load("Prefabs/FX/Sparks2") as GameObject;
    particlesPers = Resources.Load("Prefabs/FX/particlesPers") as GameObject;

    sparksSplash = Resources.Load("Prefabs/FX/sparksSplash") as GameObject;
    sparksSmoke = Resources.Load("Prefabs/FX/sparksSmoke") as GameObject;
    sparksMishroom = Resources.Load("Prefabs/FX/sparksMishroom") as GameObject;
    sparksCampFire = Resources.Load("Prefabs/FX/sparksCampFire") as GameObject;
    sparksWood = Resources.Load("Prefabs/FX/sparksWood") as GameObject;
    sparksEffigy = Resources.Load("Prefabs/FX/sparksEffigy") as GameObject;
    sparksFieldIce = Resources.Load("Prefabs/FX/sparksFieldIce") as GameObject;
    sparksFeather = Resources.Load("Prefabs/FX/sparksFeather") as GameObject;
    sparksDew = Resources.Load("Prefabs/FX/sparksDew") as GameObject;
    sparksSnowFlake = Resources.Load("Prefabs/FX/sparksSnowFlake") as GameObject;
    sparksLeafGreen = Resources.Load("Prefabs/FX/sparksLeafGreen") as GameObject;
    sparks3 = Resources.Load("Prefabs/FX/sparks3") as GameObject;
    sparks4 = Resources.Load("Prefabs/FX/sparks4") as GameObject;

    blast = Resources.Load("Prefabs/FX/Blast") as GameObject;
    fireSparks = Resources.Load("Prefabs/FX/fireSparks") as GameObject;
    light1 = Resources.Load("Prefabs/FX/light1") as GameObject;
    iceSplinters = Resources.Load("Prefabs/FX/iceSplinters") as GameObject;
    iceSplinter = Resources.Load("Prefabs/FX/iceSplinter") as GameObject;
    flashField = Resources.Load("Prefabs/FX/flashField") as GameObject;
    fireCandle = Resources.Load("Prefabs/FX/fireCandle") as GameObject;

    sm_ReadyGo = Resources.Load("Prefabs/sm_ReadyGo") as GameObject;
    sm_ArtifactFound = Resources.Load("Prefabs/sm_ArtifactFound") as GameObject;
    sm_Perfect = Resources.Load("Prefabs/sm_Perfect") as GameObject;
    sm_FlyTime = Resources.Load("Prefabs/sm_FlyTime") as GameObject;
    sm_AccuracyAmateur = Resources.Load("Prefabs/sm_AccuracyAmateur") as GameObject;
    sm_AllCoinsFound = Resources.Load("Prefabs/sm_AllCoinsFound") as GameObject;

    mPage = Resources.Load("Prefabs/M_Page") as GameObject;
    mTips = Resources.Load("Prefabs/M_Tips") as GameObject;
    
    blackHole = Resources.Load("Prefabs/blackHole") as GameObject;
  
    petardTrail = Resources.Load("Prefabs/FX/PetardTrail") as GameObject;
    windTrail = Resources.Load("Prefabs/FX/windTrail") as GameObject;
   
    butterfly = Resources.Load ("MG/butterfly") as GameObject;
    // Renderers are disabled on the loaded prefab asset rather than on an instance, so every
    // butterfly instantiated from it afterwards starts with these two children hidden. FindChild
    // returns null for an absent child, and .gameObject would then throw.
    GameObject butterfly01 = butterfly.transform.FindChild("Plane01").gameObject;
    butterfly01.renderer.enabled = false;
    
    GameObject butterfly02 = butterfly.transform.FindChild("Sphere01").gameObject;
    butterfly02.renderer.enabled = false;

    sparksMana = Resources.Load("Prefabs/FX/sparksMana") as GameObject;
    sparksClover = Resources.Load("Prefabs/FX/sparksClover") as GameObject;
    sparksFlower = Resources.Load("Prefabs/FX/sparksFlower") as GameObject;
    sparksLeaf = Resources.Load("Prefabs/FX/sparksLeaf") as GameObject;
    sparksRainbow = Resources.Load("Prefabs/FX/sparksRainbow") as GameObject;
    
    sparksTrail = Resources.Load("Prefabs/FX/sparksTrail") as GameObject;
    sparksTrail2 = Resources.Load("Prefabs/FX/sparksTrail2") as GameObject;

    sparkle = Resources.Load("Prefabs/FX/Sparkle") as GameObject;
    lighting = Resources.Load("Prefabs/FX/FX_Lighting_p") as GameObject;
    
    for (int i = 1; i <= 13; i++)
    {
      // For example, i = 7 loads Prefabs/MD_Match3/MD7p.
      MDp[i] = Resources.Load("Prefabs/MD_Match3/MD" + i + "p") as GameObject;
    }

    sparksMD3 = Resources.Load("Prefabs/MD_Match3/_FX/sparksMD3") as GameObject;
    sparksMD7 = Resources.Load("Prefabs/MD_Match3/_FX/sparksMD7") as GameObject;
    sparksMD11 = Resources.Load("Prefabs/MD_Match3/_FX/sparksMD11") as GameObject;

    bonuses = Resources.Load("Texture/bonuses", typeof(Material)) as Material;

    for (int i = 0; i <= 8; i++)
    {
      bonus[i] = (GameObject)Instantiate(plane);
      // Assigning sharedMaterial makes all clones use the one bonuses material without creating
      // per-object copies. The clones are named bonus0 through bonus8.
      bonus[i].renderer.sharedMaterial = bonuses;
      bonus[i].active = false;
      bonus[i].name = "bonus" + i;
    }

    // Only bonus[1] gets a texture frame (33) and half scale here; the other slots keep the
    // plane's defaults.
    Utilites.SetTextureCadr(bonus[1], 33, true);    //icecard
    bonus[1].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
    
    bonus200 = Resources.Load("Bonuses/Prefabs/Bonus200") as GameObject;
    bonus1000 = Resources.Load("Bonuses/Prefabs/Bonus1000") as GameObject;
    // This runs after all the loads, so assets no longer referenced can be released; everything
    // held in these static fields stays referenced and is kept.
    Resources.UnloadUnusedAssets();
    System.GC.Collect();
  }
}
