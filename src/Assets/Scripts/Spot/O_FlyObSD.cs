/*
 * Moves a particle trail across the XY plane from its start point to a destination, easing each
 * axis every frame with Utilites.CurveValue3. On arrival, a trail with a nonzero tip plays the
 * bonus sound, sparks console marker tip and raises O_LevelSP.countConsoleMarker2. Every trail
 * then stops emitting and is destroyed two seconds later.
 */
using UnityEngine;

public class O_FlyObSD : MonoBehaviour 
{
    public float 				xDest;		public float         		yDest;		public float 	zDest;
    public float                xStart;     public float         		yStart;		public float    zStart;
    public float 				xSpeed;     public float         		ySpeed;		public float    zSpeed;
    public int                  tip;		

	private Transform           goTr;
	private ParticleEmitter     particlesEmitter;
//★★★★★★★★★★★★★★★★★★★★★★★
    void Update()
    {
		xStart = Utilites.CurveValue3(xStart, xDest, xSpeed);
		yStart = Utilites.CurveValue3(yStart, yDest, ySpeed);	
		zStart = 0;
		goTr.position = new Vector3(xStart, yStart, zStart);
		if(xStart == xDest && yStart == yDest)
		{
			if(tip != 0)
			{
				O_Audio.soundSource.PlayOneShot(O_Audio.BonusSc);
				Create.Sparks(O_M_Console.taskSD[tip],100);
				O_LevelSP.countConsoleMarker2++;
            }
			particlesEmitter.emit = false;
			// Clearing tip stops the marker count from rising again during the two-second destroy
			// delay.
			tip = 0;
			Destroy(gameObject, 2.0f);
        }
    }
//★★★★★★★★★★★★★★★★★★★★★★★
    void Start() 
    {
		goTr = gameObject.transform;
		// Speed equals the whole distance on that axis: start x 2 and destination 5 give xSpeed 3.
		// Start runs before the first Update, so it sees the fields the creator set after
		// AddComponent.
		xSpeed = Mathf.Abs(xStart - xDest) * 1f;
		ySpeed = Mathf.Abs(yStart - yDest) * 1f;
		zStart = 0;
		goTr.position = new Vector3(xStart, yStart, zStart);
		particlesEmitter = gameObject.GetComponent("ParticleEmitter") as ParticleEmitter;	
    }
//★★★★★★★★★★★★★★★★★★★★★★★
}
