using UnityEngine;

/// <summary>
/// Keeps a quad at the cursor's x and y at depth 5 and sets its transparency from the static alpha,
/// which other code can change.
/// </summary>
public class blackHole : MonoBehaviour
{
	Material	mat;
	Transform	goTr;
	float	x,y,z;
	public static float alpha;
	// Update is called once per frame
	void Update ()
	{
		// cursor
		x = O_Cursor.cursorTransform.localPosition.x;
		y = O_Cursor.cursorTransform.localPosition.y;
		z = 5;
		goTr.localPosition = new Vector3(x,y,z);
		// progruzka
		alpha = Utilites.FixValue(alpha,0,1);
		mat.color = new Color(1,1,1,alpha*0.9f);
	}
	void Start ()
	{
		// Start resets the shared alpha to 1, so a new instance begins fully visible.
		alpha		= 1;
		goTr		= gameObject.transform;
		mat		= gameObject.renderer.material;
	}
}
