/*
 * Runs one collectible artifact that covers a 2x2 block of level cells. Start marks the level as
 * holding an artifact, gives the object the shared console-artifact material and loads that
 * material's texture from disk. Each frame the artifact checks its four cells in
 * O_Level.fieldDim3. Once all four are zero, it clears the same cells in fieldDim2 and removes
 * itself with a sound, sparks and a message. C_Fly sends a stripped copy toward a console button,
 * or starts a butterfly effect instead.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// LEVEL - ARTIFACT
/// </summary>
public class O_Artifact : MonoBehaviour {

  public int tip;
  public int ix;
  public int iy;
  public int levelBehaviour;

  void Update()
  {    
    switch (levelBehaviour)
    {
      case 0:

        // The block spans ix..ix+1 and iy..iy+1, so ix+1 and iy+1 must both be valid indexes in
        // both field arrays.
        if (O_Level.fieldDim3[ix, iy] == 0 && O_Level.fieldDim3[ix, iy + 1] == 0 && O_Level.fieldDim3[ix + 1, iy] == 0 && O_Level.fieldDim3[ix + 1, iy + 1] == 0)
        {
          O_Level.fieldDim2[ix, iy] = 0;
          O_Level.fieldDim2[ix, iy + 1] = 0;
          O_Level.fieldDim2[ix + 1, iy] = 0;
          O_Level.fieldDim2[ix + 1, iy + 1] = 0;

          O_Audio.soundSource.PlayOneShot(O_Audio.Dev05_P);
          Create.Sparks(gameObject,100);
          Create.ShortMessage(2, gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, -9.52f, -6.66f);
          Destroy(gameObject);
        }
        break;
    }
  }



  void C_Fly()
  {
    GameObject target = null;
    GameObject flyObj = (GameObject)Instantiate(gameObject);
    // Removing this script from the clone means the copy carries only the visual, not the cell
    // check or Start logic.
    Destroy(flyObj.GetComponent("O_Artifact"));
    // Only tips 701 to 703 set the flag back to true and pick a console button; for every other
    // tip, target stays null when it is passed on.
    O_Level.artifactHave = false;

    switch (tip)
    {
      case 701:
        target = O_M_Console.bMagic1;
        O_Level.artifactHave = true;
        break;
      case 702:
        target = O_M_Console.bMagic2;
        O_Level.artifactHave = true;
        break;
      case 703:
        target = O_M_Console.bMagic3;
        O_Level.artifactHave = true;
        break;
      case 705:
      case 706:
      case 707:
      case 708:
      case 709:
      case 710:
        break;
      case 711:
        break;
    }

    switch (tip)
    {
      case 711:
        Create.Butterfly_Artifact(gameObject);
        break;

      default: 
        Create.FlyOb2(gameObject, flyObj, target, tip); break;
    }

    Destroy(flyObj);
  }

  IEnumerator LoadArtTexture(int tip)
  {
    tip = (int)Utilites.FixValue(tip, 1f, 100f);
    string url = "file:///" + O_Menu.pathApplicationData + "/Load/Texture/Artifacts/" + tip + ".png";
    WWW www = new WWW(url);
    yield return www;
    O_Level.artefTexture = www.texture;
    mat.M_ConsoleArtefact.mainTexture = O_Level.artefTexture;
  }

  void Start()
  {
    gameObject.SetActiveRecursively(true);
    levelBehaviour = 0;

    O_Level.artifactHave = true;
    gameObject.renderer.material = mat.M_ConsoleArtefact;

    // Texture files are numbered by tip minus 700, so tip 702 requests 2.png.
    StartCoroutine(LoadArtTexture(tip - 700));
  }
}
