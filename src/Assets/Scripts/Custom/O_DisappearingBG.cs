using UnityEngine;
	
/// <summary>
/// Fades out the object's material after a short hold and then destroys the object. levelBeh goes
/// from 0 (wait 0.2 s) to 10, where alpha falls linearly from 1 to 0 over one second.
/// </summary>
public class O_DisappearingBG : MonoBehaviour
{
	public float timeCr, alpha;
	public Texture tex;
	Material mat1;
	private int levelBeh;
	// Update is called once per frame
	void Update ()
	{
		switch(levelBeh)
		{
		case 0:
			if(Time.time-timeCr>0.2f)
			{	timeCr  = Time.time;
				levelBeh= 10;
			}
			break;
		case 10:
			alpha = 1-(Time.time-timeCr);
			mat1.color = new Color(1,1,1,alpha);
			break;
		}
		// Once alpha goes below 0, the texture, the material instance made by renderer.material,
		// and the object are all destroyed.
		if(alpha<0)
		{	Destroy(tex);
			Destroy(mat1);
			Destroy(gameObject);
		}
	}
	void Start ()
	{
		timeCr  = Time.time;
		alpha	  = 1;
		mat1	  = gameObject.renderer.material;
	}
}
