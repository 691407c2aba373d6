/*
 * Builds and runs a hidden-object level from a hash of settings. Start reads HO_Type into the
 * static tip and gives every descendant one shared material, whose texture loads from
 * HO/<tip>.png. It also collects named children into the static obj and obj2 arrays, and turns
 * each direct child named "ho..." into an O_HO target counted in amountNecHO. Update then drives a
 * state machine: it waits for that count to reach zero, plays a mirror or light sequence for tips
 * 4 and 5, freezes time, shows a message, and after 1.2 seconds sets O_Gameplay.endLevel.
 */
using UnityEngine;
using System.Collections;

public class O_LevelHO : MonoBehaviour
{
  /// <summary>
  /// Counts the targets still to be found; C_HO raises it, and the level stays in state 0 until it
  /// is back to zero.
  /// </summary>
  public static int amountNecHO;
  public static int levelBeh;
  public static int tip;
  public static string levelTask;

  public string pathToLevelFile;
  private float levelBehTime;

  GameObject blackHole;
  public Hashtable levelHash;

  /// <summary>
  /// Only slots 1 to 10 of obj and 1 to 11 of obj2 are filled here; slot 0 is never assigned.
  /// </summary>
  public static GameObject[] obj = new GameObject[14];
  public static GameObject[] obj2 = new GameObject[14];

  public static Material matBase;
  public static Texture texBase;

  void Update()
  {
    O_LevelBeh();
  }
  /// <summary>
  /// Sub-state, counter and timer shared by O_Light and O_MirrorCr; they start at zero and are
  /// never reset, and tip selects at most one of the two sequences per level.
  /// </summary>
  int levelBeh2;
  int countBeh2;
  float timeLevelBeh2;
  void O_Light()
  {
    switch (levelBeh2)
    {
      case 0:
        timeLevelBeh2 = Time.time;
        levelBeh2 = 10;
        break;

      case 10:

        // Each tick lasts 0.4 seconds: ticks 1 to 10 light obj[1..10], and ticks 11 to 13 send
        // MakeAction 200, 300 and 400. The sequence therefore takes 5.2 seconds, plus a 1.4 second
        // pause before state 140.
        if (Time.time - timeLevelBeh2 > 0.4f)
        {
          timeLevelBeh2 = Time.time;
          countBeh2++;

          if (countBeh2 <= 10)
          {
            O_Audio.soundSource.PlayOneShot(O_Audio.ho_04_Light);
            obj[countBeh2].renderer.enabled = true;
          }
          switch (countBeh2)
          {
            case 11:
              O_Menu.back.SendMessage("MakeAction", 200); break;
            case 12:
              O_Menu.back.SendMessage("MakeAction", 300); break;
            case 13:
              O_Menu.back.SendMessage("MakeAction", 400);
              timeLevelBeh2 = Time.time;
              levelBeh2 = 20;
              break;
          }
        }
        break;


      case 20:
        if (Time.time - timeLevelBeh2 > 1.4f)
        {
          levelBeh2 = 99999;
        }
        break;

      case 99999:
        levelBeh = 140;
        break;
    }
  }

  void O_MirrorCr()
  {
    switch (levelBeh2)
    {
      case 0:
        timeLevelBeh2 = Time.time;
        levelBeh2 = 10;
        break;

      case 10:

        if (Time.time - timeLevelBeh2 > 0.4f)
        {
          timeLevelBeh2 = Time.time;
          countBeh2++;

          O_Audio.soundSource.PlayOneShot(O_Audio.ho_04_Light);
          // Ticks 1 to 11 reveal obj2[1..11]; tick 8 also sends MakeAction 1, and tick 11 sends
          // MakeAction 100 and starts the closing pause.
          obj2[countBeh2].renderer.enabled = true;

          if (countBeh2 == 8)
          {
            O_Menu.back.SendMessage("MakeAction", 1);
          }

          if (countBeh2 == 11)
          {
            O_Menu.back.SendMessage("MakeAction", 100);
            timeLevelBeh2 = Time.time;
            levelBeh2 = 20;
          }
        }
        break;


      case 20:
        if (Time.time - timeLevelBeh2 > 1.4f)
        {
          levelBeh2 = 99999;
        }
        break;

      case 99999:
        levelBeh = 140;
        break;
    }
  }
  void O_LevelBeh()
  {
    switch (levelBeh)
    {
      case 0:
        O_Gameplay.endLevel = false;

        // Tip 4 leads to O_MirrorCr and tip 5 to O_Light; any other tip goes straight to the
        // ending once every target is found.
        switch (tip)
        {
          case 4:
            if (amountNecHO == 0)
            {
              levelBeh = 10;
            }
            break;

          case 5:
            if (amountNecHO == 0)
            {
              levelBeh = 20;
            }
            break;

          default:

            if (amountNecHO == 0)
            {
              levelBeh = 140;
                      
            }
            break;
        }
        break;

      case 10:
        O_MirrorCr();
        break;

      case 20:
        O_Light();
        break;



      case 140:
        O_Gameplay.timeFreeze = true;

        Create.ShortMessage(3, 0, 0, 0, 0);

        levelBeh = 220;
        levelBehTime = Time.time;
        break;

      // State 220 holds for 1.2 seconds before state 1000, which then sets endLevel again on every
      // frame.
      case 220:

        if (Time.time - levelBehTime > 1.2f)
        {
          levelBeh = 1000;
        }
        break;

      case 1000:
        O_Gameplay.endLevel = true;
        break;

    }
  }

  void C_HO(GameObject newObj, int tip, int nec)
  {
    // The count rises once per call, so each "ho" child adds one target; AllHONeed always passes
    // nec as 1.
    amountNecHO++;
    newObj.AddComponent("O_HO");

    O_HO createHO = newObj.GetComponent("O_HO") as O_HO;
    createHO.tip = tip;
    createHO.nec = nec;
  }

  IEnumerator LoadTexture(int tip)
  {
    string url = "file:///" + O_Menu.pathApplicationData + "/Load/Texture/HO/" + tip + ".png";
    WWW www = new WWW(url);
    yield return www;
    matBase.mainTexture = www.texture;
    texBase = matBase.mainTexture;
  }

  void Start()
  {
    O_M_Console.hintCharge = 100;
    amountNecHO = 0;
    O_Audio.ChangeGPMusic(0);


    gameObject.transform.localPosition = new Vector3(0, 0, -15);
     amountNecHO = 0; O_Gameplay.endLevel = false;
    levelBeh = 0;

    // levelHash must already hold an int under HO_Type when Start runs, or this cast fails.
    tip = (int)levelHash["HO_Type"];
    levelTask = (string)text.tips["TaskLevel" + tip];

    matBase = new Material(Shader.Find("Transparent/Diffuse"));


    // The texture arrives asynchronously; SetMaterial can run straight away because every child
    // shares matBase, so the texture appears on all of them once it loads.
    StartCoroutine(LoadTexture(tip));


    SetMaterial(gameObject);

    switch (tip)
    {
      case 1: obj[1] = gameObject.transform.Find("crow").gameObject; AllHONeed(gameObject); break;

      case 2:
      case 49: 
        obj[1] = gameObject.transform.Find("card").gameObject; 
        AllHONeed(gameObject); 
        break;

      case 3: 
        FindObjects3("mirror0");
        AllHONeed(gameObject); 
        break;

      case 4:
        FindObjects4_1();
        FindObjects4_2();
        AllHONeed(gameObject);
        break;

      case 5: 
        FindObjects3("Light_0");
        AllHONeed(gameObject); 
        break;

      case 7: obj[1] = gameObject.transform.Find("flyBat").gameObject; AllHONeed(gameObject); break;
      case 8: obj[1] = gameObject.transform.Find("paper").gameObject; AllHONeed(gameObject); break;
      case 10: obj[1] = gameObject.transform.Find("bottle1").gameObject; obj[2] = gameObject.transform.Find("bottle2").gameObject; obj[3] = gameObject.transform.Find("bottle3").gameObject; AllHONeed(gameObject); break;
      case 13: obj[1] = gameObject.transform.Find("mouse").gameObject; AllHONeed(gameObject); break;
      case 14: obj[1] = gameObject.transform.Find("book").gameObject; AllHONeed(gameObject); break;
      case 21: obj[1] = gameObject.transform.Find("fun").gameObject; AllHONeed(gameObject); break;
      case 23: obj[1] = gameObject.transform.Find("bird1").gameObject; obj[2] = gameObject.transform.Find("bird2").gameObject; AllHONeed(gameObject); break;
      case 25: FindObjects4("flower"); AllHONeed(gameObject); break;
      case 26: obj[1] = gameObject.transform.Find("coin").gameObject; AllHONeed(gameObject); break;
      case 27: obj[1] = gameObject.transform.Find("clover").gameObject; AllHONeed(gameObject); break;
      case 28: obj[1] = gameObject.transform.Find("owl").gameObject; AllHONeed(gameObject); break;

      case 29:
      case 30:
      case 33:
      case 34:
      case 36:
      case 37:
      case 38:
      case 39:
      case 41:
      case 42:
      case 46:
      case 48:
      case 50:
      case 51:
      case 54:
      case 55:
      case 61:
      case 63:
      case 64:
      case 65:

        // All of these tips share a layout whose single extra object is the child named nut.
        obj[1] = gameObject.transform.Find("nut").gameObject;
        AllHONeed(gameObject); 
        break;

      default: AllHONeed(gameObject); break;
    }
    O_M_Console.U_M_Console();

  }

  void FindObjects4_1()
  {
    for (int i = 1; i <= 10; i++)
    {
      obj[i] = gameObject.transform.Find("Mirror_0" + i).gameObject;
      // Each mirror gets a HO4_MirrorCr whose target is the position of the matching "ho" child
      // with the same index.
      obj[i].AddComponent("HO4_MirrorCr");
      HO4_MirrorCr script = obj[i].GetComponent("HO4_MirrorCr") as HO4_MirrorCr;
      script.xTarget = gameObject.transform.Find("ho" + i).gameObject.transform.localPosition.x;
      script.yTarget = gameObject.transform.Find("ho" + i).gameObject.transform.localPosition.y;
    }
  }
  void FindObjects4_2()
  {
    for (int i = 1; i <= 11; i++)
    {
      obj2[i] = gameObject.transform.Find("Light_0" + i).gameObject;
      obj2[i].renderer.enabled = false;
    }
  }

  void FindObjects4(string objName)
  {
    for (int i = 1; i <= 10; i++)
    {
      obj[i] = gameObject.transform.Find(objName + i).gameObject;
      obj[i].transform.localScale = new Vector3(0, 0, 0);
      obj[i].renderer.enabled = false;
    }
  }

  void FindObjects3(string objName)
  {
    for (int i = 1; i <= 10; i++)
    {
      obj[i] = gameObject.transform.Find(objName + i).gameObject;
      obj[i].renderer.enabled = false;
    }
  }
  void AllHONeed(GameObject obj)
  {
    GameObject child;
    string fname = string.Empty;

    foreach (Transform childTr in obj.transform)
    {
      child = childTr.gameObject;
      // Substring(0, 2) needs every direct child's name to be at least two characters long.
      fname = child.name.Substring(0, 2);

      if (fname == "ho")
      {
        C_HO(child, tip, 1);
      }
    }
  }

  void SetMaterial(GameObject obj)
  {
    GameObject child;

    foreach (Transform childTr in obj.transform)
    {
      child = childTr.gameObject;

      // The recursion gives the shared material to every descendant, not just direct children, so
      // each one needs a renderer.
      child.renderer.material = matBase;

      SetMaterial(child);//recursive
    }
  }

  void C_BlackHole(bool blackHoleNeed)
  {
    if (blackHoleNeed)
    {
      // The black hole is parented to O_Gameplay.level rather than to this object, at local z 5.
      blackHole = (GameObject)Instantiate(res.blackHole);
      blackHole.transform.parent = O_Gameplay.level.transform;
      blackHole.transform.localPosition = new Vector3(0, 0, 5);
    }
  }
}
