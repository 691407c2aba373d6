using UnityEngine;

/// <summary>
/// Provides three movement helpers that other code calls each frame on a game object: easing it
/// toward an anchor while touched, pushing it away when released, or easing it back to a rest
/// position. A shared highlight flag makes each helper swap the material only when the touched
/// state actually changes. All distance checks cast positions to Vector2, so z is ignored.
/// </summary>
public class O_Clever : MonoBehaviour {
	public Material matLight;
	public	Material mat;
	public bool isClever4;
	public Vector3 anchorPosClever,viewPosMouse,curPosClever,pushPosClever;
	/// <summary>
	/// True while matLight is applied and false while mat is applied; it keeps the material swap
	/// from repeating every frame.
	/// </summary>
	bool highlight;
	
	public void moveInTouch(GameObject gO, Vector3 curPosClever, ref Vector3 anchorPosClever)
    {
		if(!highlight)
        {
			gO.renderer.material = matLight;
			highlight	= true;
		}
		// The object moves a deltaTime*3 fraction of the way to the anchor each frame, so it slows
		// as it nears the anchor, and it stops within 0.01 units.
		if(	Vector3.Distance((Vector2)curPosClever,(Vector2)anchorPosClever)>0.01f	)
		{	gO.transform.localPosition=Vector3.Slerp(curPosClever,anchorPosClever,Time.deltaTime*3);}
    }
	
	public void moveOutTouch(GameObject gO, Vector3 curPosClever, Vector3 endPosClever, Vector3 pushPowerClever)
    {
		if(highlight)
        {
			gO.renderer.material = mat;
			highlight = false;
		}
		// Movement is 60*0.02 = 1.2 units per second along the push direction, and it stops once
		// the object is 0.9 units or more from endPosClever.
		if(Vector3.Distance((Vector2)curPosClever,(Vector2)endPosClever)<0.9f)
		{	gO.transform.Translate(Time.deltaTime*60*pushPowerClever.normalized*0.02f,Space.World);}
    }
	
	public void moveBack(GameObject gO, Vector3 curPosClever, Vector3 endPosClever)
    {
		if(highlight)
        {
			gO.renderer.material = mat;
			highlight = false;
		}
		if(	Vector3.Distance((Vector2)curPosClever,(Vector2)endPosClever)>0.01f	)
		{	gO.transform.localPosition=Vector3.Slerp(curPosClever,endPosClever,Time.deltaTime*3);}
    }
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
