using UnityEngine;
	
/// <summary>
/// Scrolls two texture layers of the material in slow elliptical loops to animate water. _MainTex
/// completes a loop every 2π seconds with offsets up to 1/400 by 1/40. _Clouds moves at half that
/// rate, about 12.6 seconds per loop, with offsets up to 1/200 by 1/20.
/// </summary>
public class waterBG : MonoBehaviour
{
	private Material mater;
	private float offsetX, offsetY;
	private Vector2 offset;
	void Update ()
	{
		offsetX = Mathf.Sin(Time.time)/400;
		offsetY = Mathf.Cos(Time.time)/40;
		offset	= new Vector2 (offsetX, offsetY);
		mater.SetTextureOffset("_MainTex",offset);
		offsetX = Mathf.Cos(Time.time/2)/200;
		offsetY = Mathf.Sin(Time.time/2)/20;
		offset	= new Vector2 (offsetX, offsetY);
		mater.SetTextureOffset("_Clouds",offset);
	}
	void Start ()
	{
		// renderer.material gives this object its own material instance, so the offsets do not
		// change other objects that share the asset.
		mater		= gameObject.renderer.material;
	}
}
