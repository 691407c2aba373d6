using UnityEngine;
	
/// <summary>
/// Shrinks the object from the public starting scale toward 0 and destroys it once the scale
/// reaches exactly 0.
/// </summary>
public class O_HideOb : MonoBehaviour
{
	public float scale;
	// Update is called once per frame
	void Update ()
	{
		scale = Utilites.CurveValue3(scale,0,3.2f);
		transform.localScale = new Vector3(scale,scale,scale);
		if(scale==0)
		{
			Destroy(gameObject);
		}
	}
	void Start ()
	{
		// scale must be set before Start runs, because that value is the size the shrink starts
		// from.
		transform.localScale = new Vector3(scale,scale,scale);
	}
}
