/*
 * Spawns blizzard elements at cell ix, iy at random gaps of 0.04 to 0.1 seconds, beginning on the
 * first frame, and destroys itself after three seconds.
 */
using UnityEngine;

public class O_BlizzardCreator : MonoBehaviour
{
  public int ix;
  public int iy;
  float timeCr;

  float timeShot;
  float timeShot2;
    
  void Update()
  {
    if (Time.time - timeShot > timeShot2)
    {
      timeShot2 = Random.Range(0.04f, 0.1f);
      timeShot = Time.time;
      Create.BlizzardElement(ix, iy);
    }

    if (Time.time - timeCr > 3f)
    {
      timeCr = Time.time;
      Destroy(gameObject);
    }
  }

  void Start()
  {
    timeCr = Time.time;
  }
}
