/*
 * Holds a parent reference and a static time value; Update, OnMouseDown and Start are empty.
 */
using UnityEngine;

public class Button : MonoBehaviour
{
	public GameObject parent;
	public static float timeCrMenuOb;	
		
	void Update ()
	{
	}
	
	void OnMouseDown ()
	{
	}	

	void Start ()
	{		
	}	
}
