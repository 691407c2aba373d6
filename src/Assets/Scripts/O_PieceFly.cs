using UnityEngine;

public class O_PieceFly : MonoBehaviour
{
	public int tip;
	public float targetY;
	public Transform targetTr;
}
