/*
 * Animates an ice artifact that flies in, shakes and then falls away, driven by the static
 * levelBeh that every instance shares. Start records the placed position as both the flight
 * destination and the shake centre, moves the object to a fixed start point and hides it. Update
 * waits for O_Level.levelBeh to reach 10, then eases the object into place. Nothing in this class
 * sets 100, so the freeze sound, the two-second shake, the fall and the destruction begin only
 * when another component assigns levelBeh = 100. An ice-splinter child is shown while the state is
 * above 99 and hidden while it is below 99.
 */
using UnityEngine;

/// <summary>
/// LEVEL - ARTIFACT
/// </summary>
public class O_ArtifactIce : MonoBehaviour
{

  public static int levelBeh;
  private float xD;
  private float yD;
  private float x;
  private float y;
  private float z;
  private float timeCr;
  private float rollD;
  private float delta;

  Transform goTr;
  GameObject iceSplinter;

  void Update()
  {
   float deltaTime = Time.deltaTime;
    Utilites.EntityAlpha(gameObject, O_Level.globalAlpha);
    if ((!iceSplinter.active) && levelBeh > 99)
    {
      iceSplinter.SetActiveRecursively(true);
    }

    if ((iceSplinter.active) && levelBeh < 99)
    {
      iceSplinter.SetActiveRecursively(false);
    }
    switch (levelBeh)
    {
      //подходит
      case 0:

        if (O_Level.levelBeh >= 10)
        {
          gameObject.renderer.enabled = true;

          levelBeh = 10;
        }
        break;

      // прилетает замораживание
      case 10:
        xStart = Utilites.CurveValue3(xStart, xDest, xSpeed * 2.6f);
        yStart = Utilites.CurveValue3(yStart, yDest, ySpeed * 2.6f);
        zStart = Utilites.CurveValue3(zStart, zDest, zSpeed * 2.6f);


        goTr.localPosition = new Vector3(xStart, yStart, zStart);

        // The spin of 480 degrees per second runs only while both x and y are off target; as soon
        // as either one arrives, the rotation snaps to zero.
        if (xStart != xDest && yStart != yDest)
        {
          goTr.Rotate(0f, 0f, 120f * deltaTime * 4f);
        }
        else
        {
          goTr.eulerAngles = new Vector3(0f, 0f, 0f);
        }

        break;

      // замораживание + начало падения
      case 100:
        O_Audio.soundSource.PlayOneShot(O_Audio.demonsIceFalling);
        timeCr = Time.time;
        levelBeh = 110;
        break;

      case 110:
        if (Time.time - timeCr > 2f)
        { levelBeh = 120; timeCr = Time.time; }

        xD = Random.Range(-0.1f, 0.1f);
        yD = Random.Range(-0.1f, 0.1f);
        goTr.localPosition = new Vector3(x + xD, y + yD, z);

        break;

      case 120:
        // delta is zero or negative and grows in size over time, so the drop per frame speeds up;
        // for example, two seconds into the fall, y drops by 0.5 each frame until it passes -24.
        delta = timeCr - Time.time;
        goTr.Rotate(0f, 0f, 10f * delta * rollD * Time.deltaTime);
        y -= -delta / 4;
        goTr.localPosition = new Vector3(x, y, z);
        if (y < -24)
        {
          levelBeh = 200;
        }

        break;

      case 200:
        Destroy(gameObject);

        break;
    }
    
  }

  private float xDest;
  private float yDest;
  private float zDest;

  private float xStart;
  private float yStart;
  private float zStart;

  private float xSpeed;
  private float ySpeed;
  private float zSpeed;

  void Start()
  {
    gameObject.SetActiveRecursively(true);
    levelBeh = 0;

    goTr = gameObject.transform;



    gameObject.renderer.material = mat.artifactIce;
    gameObject.renderer.enabled = false;

    x = goTr.localPosition.x;
    y = goTr.localPosition.y;
    z = goTr.localPosition.z;

    rollD = Random.Range(-140, 140);

    iceSplinter = (GameObject)Instantiate(res.iceSplinter);
    iceSplinter.transform.parent = goTr;
    iceSplinter.transform.localPosition = new Vector3(0f, 0f, -0.44f);
    iceSplinter.SetActiveRecursively(false);

    //прилет

    xDest = goTr.localPosition.x;
    yDest = goTr.localPosition.y;
    zDest = goTr.localPosition.z;

    xStart = -18.23f;
    yStart = -13.17f;
    zStart = 12;

    // Each axis gets its own rate, its distance divided by 1.9, so each rate is scaled to how far
    // that axis has to travel.
    xSpeed = Mathf.Abs(xStart - xDest) / 1.9f;
    ySpeed = Mathf.Abs(yStart - yDest) / 1.9f;
    zSpeed = Mathf.Abs(zStart - zDest) / 1.9f;

    goTr.localPosition = new Vector3(xStart, yStart, zStart);

  }
}
