/*
 * Replaces the scene background whenever the static episode number changes. Start loads the
 * background prefabs and creates background 0 if O_Menu.back is empty. After that, each Update
 * compares episode with episodeOLD and instantiates the matching prefab into O_Menu.back. The
 * particle methods spawn sky particles, with the particle type range chosen by episode.
 */
using UnityEngine;

public class BG : MonoBehaviour
{
  float posZpart;
  /// <summary>
  /// Static, so all BG instances share it; it is indexed by episode number, and Start fills slots 0
  /// through 15.
  /// </summary>
  public static GameObject[] prefabBG = new GameObject[20];
  public static int episode, episodeOLD, episodeNEW;
  float timePart, timeChange;

  void Update()
  {
    ChangeBG();
  }

  void ChangeBG()
  {
    // Three gates must pass: a new episode is pending, O_Menu.findMenuObClonesVar is false, and
    // more than 0.4 s have passed since the last swap. For example, a swap at 10.0 s blocks the
    // next one until after 10.4 s. A blocked change stays pending because episodeOLD is not
    // updated.
    if (episode != episodeOLD && !O_Menu.findMenuObClonesVar && Time.time - timeChange > 0.4f)
    {
      timeChange = Time.time;
      episodeOLD = episode;
      
      O_Menu.backOLD = O_Menu.back;

      C_BG(episode);
    }
  }

  /// <summary>
  /// The prefab must carry a BGa component, since tip is assigned to it without a null check.
  /// </summary>
  void C_BG(int tip)
  {
    O_Menu.back = (GameObject)Instantiate(prefabBG[tip]);
    BGa bGa = O_Menu.back.GetComponent("BGa") as BGa;
    bGa.tip = tip;
  }
   
	void O_Particles() //посыпание небольших частиц с неба
  {
    if (O_Menu.menuLevel != 100)
    {
      switch (episode)
      {
        case 1:
          O_Particles1();
          break;
        case 2:
          O_Particles2();
          break;
        case 3:
          O_Particles3();
          break;
        case 4:
          O_Particles4();
          break;
        case 5:
          O_Particles5();
          break;
        case 6:
          O_Particles6();
          break;
        case 7:
          O_Particles7();
          break;
        default:
          O_Particles1();
          break;
      }
    }
  }

  void O_Particles1()
  {
    float posX,
          posY = 4,
          posZ = posZpart;
    posX = Random.Range(-5.3f, 5.3f);

    // The x position is rolled on every call, but a particle is made only when more than 0.16 s
    // have passed. timePart is shared by every variant, so switching episode does not reset the
    // timer.
    if (Time.time - timePart > 0.16)
    {
      timePart = Time.time;
      // Integer Random.Range excludes the maximum, so this gives types 1 through 6. The later
      // ranges overlap, for example 17-21 for episode 6 and 17-23 for episode 4.
      int tip = Random.Range(1, 7);
      Create.ParticleSky(posX, posY, posZ, tip);
    }
  }

  void O_Particles2()
  {
    float posX,
          posY = 4,
          posZ = posZpart;
    posX = Random.Range(-5.3f, 5.3f);

    if (Time.time - timePart > 0.16)
    {
      timePart = Time.time;
      int tip = Random.Range(7, 12);
      Create.ParticleSky(posX, posY, posZ, tip);
    }
  }

  void O_Particles3()
  {
    float posX,
          posY = 4,
          posZ = posZpart;
    posX = Random.Range(-5.3f, 5.3f);

    if (Time.time - timePart > 0.16)
    {
      timePart = Time.time;
      int tip = Random.Range(9, 17);
      Create.ParticleSky(posX, posY, posZ, tip);
    }
  }

  void O_Particles4()
  {
    float posX,
          posY = 4,
          posZ = posZpart;
    posX = Random.Range(-5.3f, 5.3f);

    if (Time.time - timePart > 0.16)
    {
      timePart = Time.time;
      int tip = Random.Range(17, 24);
      Create.ParticleSky(posX, posY, posZ, tip);
    }
  }

  void O_Particles5()
  {
    float posX,
          posY = 4,
          posZ = posZpart;
    posX = Random.Range(-5.3f, 5.3f);

    if (Time.time - timePart > 0.16)
    {
      timePart = Time.time;
      int tip = Random.Range(24, 30);
      Create.ParticleSky(posX, posY, posZ, tip);
    }
  }

  void O_Particles6()
  {
    float posX,
          posY = 4,
          posZ = posZpart;
    posX = Random.Range(-5.3f, 5.3f);

    if (Time.time - timePart > 0.16)
    {
      timePart = Time.time;
      int tip = Random.Range(17, 22);
      Create.ParticleSky(posX, posY, posZ, tip);
    }
  }

  void O_Particles7()
  {
    float posX,
          posY = 4,
          posZ = posZpart;
    posX = Random.Range(-5.3f, 5.3f);

    if (Time.time - timePart > 0.16)
    {
      timePart = Time.time;
      int tip = Random.Range(30, 33);
      Create.ParticleSky(posX, posY, posZ, tip);
    }
  }

  void Start()
  {
    posZpart = 0;

    for (int i = 0; i <= 15; i++)
    {
      // Plain concatenation: i = 3 gives BG/BG03p and i = 12 gives BG/BG012p.
      prefabBG[i] = Resources.Load("BG/BG0" + i + "p") as GameObject;
    }

    if (O_Menu.back == null) //если не назначен новый фон
    {
      C_BG(0);
    }
  }
}
