using UnityEngine;
	
/// <summary>
/// Plays a bonus award animation whose eight flying pieces are handed off to the score display one
/// by one. Start picks the Bonus200 or Bonus1000 child by tip, then caches that child's flyOb0 to
/// flyOb7 objects and their transforms. Each frame after a 0.4 second delay, Update checks whether
/// a piece has moved past a corner threshold. When it has, Update sends a copy toward the score
/// pivot and hides the piece. The whole object is destroyed once the body animation stops playing.
/// </summary>
public class O_Bonus1000 : MonoBehaviour
{
	private string menuChildName;
	public GameObject body;
	public int tip;
	private float x,y,timeCr;
	public GameObject[] flyOb = new GameObject[8];
	public Transform[] flyObTr = new Transform[8];
	/// <summary>
	/// Per-piece flag: 1 means the piece has already been sent, so each piece triggers
	/// Create.FlyOb3 only once.
	/// </summary>
	public int[] flyObC = new int[8];
	private Transform goTransform;
	// Update is called once per frame
	void Update ()
	{
		// BonusFly
		if(Time.time-timeCr>0.4f)
		{
			for(int k=0; k<=7; k++)
			{
				if(flyObC[k]!=1)
				{	x = flyObTr[k].localPosition.x;
					y = flyObTr[k].localPosition.y;
					// A piece is sent only once it is right of local x 0.56 and below local y
					// -0.18 at the same time.
					if(x>0.56f && y<-0.18f)
					{	flyObC[k] = 1;
						// The value passed is 1001 for tip 1 and 1002 for tip 2.
						Create.FlyOb3(	flyOb[k],flyOb[k],O_M_Console.scorePivot,1000+tip);
						flyOb[k].renderer.enabled = false;
					}
				}
			}
		}
		if(!body.animation.isPlaying)
			Destroy(gameObject);
	}
	void Start ()
	{	O_Audio.soundSource.PlayOneShot(O_Audio.FX_Coff);
		timeCr = Time.time;
		goTransform = gameObject.transform;
		// Only tip 1 and tip 2 choose a child, and menuChildName is the prefix the flyOb lookups
		// below rely on.
		switch(tip)
		{
		case 1:
			menuChildName = "Bonus200/";
			body = goTransform.Find("Bonus200").gameObject;
			break;
		case 2:
			menuChildName = "Bonus1000/";
			body = goTransform.Find("Bonus1000").gameObject;
			break;
		}
		body.animation["idle"].speed = 0.6f;
		body.animation.Play();
		for(int k=0; k<=7; k++)
		{	flyObC[k]	  = 0;
			flyOb[k]	  = goTransform.Find(menuChildName+"flyOb"+k).gameObject;
			flyObTr[k]	= flyOb[k].transform;
		}
	}
}
