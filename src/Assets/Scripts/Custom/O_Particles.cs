using UnityEngine;
	
/// <summary>
/// Hosts several small particle behaviours and picks one by tip: Start runs the matching StartN
/// setup and Update runs the matching O_ParticleN step each frame. Tips 2, 4 and 5 have no
/// behaviour, so this script never destroys them. Tip 7 is a homing piece that flies at target.
/// When it arrives, it grants a reward chosen by tip2, spawns sparks and destroys itself. The other
/// tips shrink, flicker or rise and then remove themselves on a timer.
/// </summary>
public class O_Particles : MonoBehaviour
{
	public int tip, tip2;
	public float pitch,yaw,roll,speed;
	public float x,y,z,xSpeed,ySpeed,	xD,yD,dt,timeFire,timeCr,timeLife,scale,alpha;
	public float delta1,delta2,xTarget,yTarget,zTarget,xStart,yStart,zStart;
	public GameObject target,child, particle;

	// Update is called once per frame
	void Update ()
	{
		dt = Time.deltaTime;
		timeLife = Time.time-timeCr;
		switch(tip)
		{
		case 1: O_Particle1(); break;
		case 2: break;
		case 3: O_Particle3(); break;
		case 4: break;
		case 5: break;
		case 6: O_Particle6(); break;
		case 7: O_Particle7(); break;	
		}
	}
	void Start ()
	{
		timeCr	= Time.time;
		switch(tip)
		{
		case 1: Start1(); break;
		case 2: break;
		case 3: Start3(); break;
		case 4: break;
		case 5: break;
		case 6: Start6(); break;
		case 7: Start7(); break;	
		}
	}
	
	void O_Particle7()
	{	dt = Time.deltaTime*50;
		transform.LookAt(target.transform);
		transform.Translate(0,-0.02f*dt,0.08f*dt);
		float dd = Vector3.Distance(transform.position,target.transform.position);
		// pri bjizosti k gercu
		switch(tip2)
		{
		case 1001:
		case 1002:
			child.transform.localEulerAngles = new Vector3(0,90,90);
			break;
		// For tip2 10, and for the default case, the child is reset to the local origin and then
		// pushed 2*dt along its own z, so its offset depends on the frame time.
		case 10:
			child.transform.eulerAngles = new Vector3(0,0,40);
			child.transform.localPosition = new Vector3(0,0,0);
			child.transform.Translate(0,0,2*dt);
			break;
		default:
			child.transform.eulerAngles = new Vector3(0,0,0);
			child.transform.localPosition = new Vector3(0,0,0);
			child.transform.Translate(0,0,2*dt);
			break;
		}
		
		// Arrival is anything within 0.2 units of the target.
		if(dd<0.2f)
		{
			switch(tip2)
			{
			case 10:
				O_Audio.soundSource.PlayOneShot(O_Audio.Dev05_EN);
				O_FieldIce script = (O_FieldIce)target.GetComponent("O_FieldIce");
				script.levelBeh = 20;
				break;
			case 100:
				O_Audio.soundSource.PlayOneShot(O_Audio.Dev05_EN);
				O_Gameplay.amountCouns	+= 1;
				O_M_LevelResult.coinsFound	+= 1;
				break;
			case 101:
				O_Audio.soundSource.PlayOneShot(O_Audio.Dev05_EN);
				// tip2 101 adds 2 to amountCouns but still adds only 1 to coinsFound.
				O_Gameplay.amountCouns	+= 2;
				O_M_LevelResult.coinsFound	+= 1;
				break;
			case 1001:
				O_Gameplay.playerScoreTemp +=  125;
				O_Audio.SoundFlyObjectScore();
				break;
			case 1002:
				O_Gameplay.playerScoreTemp +=  625;
				O_Audio.SoundFlyObjectScore();
				break;
			case 5000:
				O_Audio.soundSource.PlayOneShot(O_Audio.FX_Coff);
				break;
			}
			switch(tip2)
			{
			// tip2 10 hands the effect to the ice field by setting its levelBeh to 20, so it is
			// the only case that spawns no sparks.
			case 10:
				break;
			default:
				Create.Sparks(gameObject,100);
				break;
			}
			Destroy(gameObject);
		}
	}
	void Start7()
	{
		timeCr		= Time.time;
		child = gameObject.transform.Find("child").gameObject;
		O_Audio.SoundBonusSc();
		xStart			= transform.localPosition.x;
		yStart			= transform.localPosition.y;
		zStart			= transform.localPosition.z;
	}
	
	void O_Particle6()
	{
		timeLife = Time.time-timeCr;
		// The integer Range gives 1, 2 or 3, so a random texture frame is chosen every frame until
		// the 0.3 second lifetime ends.
		int nn = UnityEngine.Random.Range(1,4);
		Utilites.SetTextureCadr(gameObject,nn);
		if(timeLife>0.3f)
			Destroy(gameObject);
	}
	void Start6()
	{
		timeCr	= Time.time;
		scale	= 1.0f;
		// The y scale is 1.4 times x and z.
		transform.localScale = new Vector3(scale,scale*1.4f,scale);
	}
	void O_Particle3()
	{
		scale = Utilites.CurveValue3(scale,0,3.2f);
		transform.localScale = new Vector3(scale,scale,scale);
		if(scale==0)
		{
			Destroy(gameObject);
		}
	}
	void Start3()
	{
		scale = 1.0f;
		transform.localScale = new Vector3(scale,scale,scale);
	}
	void O_Particle1()
	{
		// The piece grows toward scale 0.6 for the first 0.7 seconds, then shrinks toward 0, while
		// rising 1 unit per second, and it is destroyed at 1.4 seconds.
		if(timeLife<0.7f)    delta1=0.6f; 
		else delta1=0;
		scale = Utilites.CurveValue3(scale,delta1,1.6f);
		transform.Translate(0,1.0f*dt,0);
		transform.localScale = new Vector3(scale,scale,scale);
		if(timeLife>1.4f) 
			Destroy(gameObject);
	}
	void Start1()
	{
		timeCr	= Time.time;
		scale	= 0.2f;
		transform.localScale = new Vector3(scale,scale,scale);
	}
	/// <summary>
	/// The damage amount is ignored, and any call destroys the object.
	/// </summary>
	void ApplyDamage ( float damage  )
	{
		Destroy(gameObject);
	}
}
