using UnityEngine;

public class O_Piece : MonoBehaviour
{
	public int tip;
	public int ix;
	public int iy;
	public int levelBehaviour;
	public float timeCr;

	public static bool WhatCell(int ix, int iy)
	{
		return false;
	}
}
