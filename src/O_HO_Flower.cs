/*
 * Animates one hidden-object decoration whose tip chooses its texture and its entrance effect.
 * Start gives the object its own Transparent/Diffuse material, picks tipTex and a target scale,
 * and loads HO/<tipTex>.png into that material. Update idles at -10 until levelBeh is set to 0
 * from outside, then copies tip into levelBeh. Tip 1 grows in, tip 2 grows in and then starts its
 * sparks emitter, and tips 3 to 7 jump to scale2 and fade in. State 99999 ends the animation.
 */
using UnityEngine;
using System.Collections;

public class O_HO_Flower : MonoBehaviour
{
    public int tip;
    public int levelBeh;
  private int tipTex;
  private float scale;
  private float scaleD;
  private float alpha;
  public float scale2;

  private GameObject sparks;
  private  ParticleEmitter emit1;

  public Texture tex;

  public Material mat;

  void Update()
  {
    switch (levelBeh)
    {
      case 0:
        levelBeh = tip;
        break;

      case 1:
        scale = Utilites.CurveValue3(scale, scaleD, 1);
        gameObject.transform.localScale = new Vector3(scale, scale, scale);

        if (scale == scaleD)
        { 
        levelBeh = 99999;
        }
        break;

      case 2:
        scale = Utilites.CurveValue3(scale, scaleD, 1);
        gameObject.transform.localScale = new Vector3(scale, scale, scale);

        if (scale == scaleD)
        {
          emit1.emit = true;
          levelBeh = 99999;
        }
        break;

      case 3:
      case 4:
      case 5:
      case 6:
      case 7:
        scale = scale2;
        gameObject.transform.localScale = new Vector3(scale, scale, scale);
        // Alpha is written to this instance's own material, so fading one object leaves the others
        // unchanged.
        alpha = Utilites.CurveValue3(alpha, 1, 3);
        mat.color = new Color(1, 1, 1, alpha);

        if (alpha == 1)
        {
          levelBeh = 99999;
        }
        break;

      case 99999:
        break;
    }
  }
  IEnumerator LoadHOTexture(int tip){

    tip = (int)Utilites.FixValue(tip, 0f, 100f);
    string url = "file:///" + O_Menu.pathApplicationData + "/Load/Texture/HO/" + tip + ".png";
    WWW www = new WWW(url);
    yield return www;
    mat.mainTexture = www.texture;
    tex = mat.mainTexture;
  }
  void Start()
  {
    levelBeh = -10;

    scale = 0;
    alpha = 0;

    mat = new Material(Shader.Find("Transparent/Diffuse"));
    gameObject.renderer.material = mat;

    // Any tip outside 1 to 7 leaves tipTex at 0 and later matches no Update case.
    switch (tip)
    {
      case 1:
        // With int arguments, Random.Range excludes the upper bound, so the texture is one of 22
        // to 32.
        tipTex = Random.Range(22, 33);
        scaleD = 1f;
        break;

      case 2:
        tipTex = 53;
        scaleD = 0.7f;
        sparks = (GameObject)Instantiate(res.light1);
        sparks.transform.parent = gameObject.transform;
        sparks.transform.localPosition = new Vector3(-0.241f, -0.311f, 1f);
        emit1 = sparks.GetComponent("ParticleEmitter") as ParticleEmitter; emit1.emit = false;
        break;

      case 3:
        tipTex = 93;
        break;

      case 4:
        tipTex = 94;
        break;

      case 5:
        tipTex = 95;
        break;

      case 6:
        tipTex = 36;
        break;

      case 7:
        tipTex = 37;
        break;
    }



    StartCoroutine(LoadHOTexture(tipTex));




  }
}
