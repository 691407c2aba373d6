/*
 * Removes a spawned blast object one second after it starts; its children are detached first, so
 * they stay in the scene after the parent is destroyed.
 */
using UnityEngine;
	
public class O_Blast : MonoBehaviour
{
	public float timeCreated;
	public float timeLife = 0f;

	void Update()
	{
		timeLife	= Time.time - timeCreated;
		if(timeLife>1)
		{	transform.DetachChildren();
			Destroy(gameObject);}
	}
	void Start()
	{
		timeCreated	  = Time.time;
	}
}
