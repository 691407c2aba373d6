using UnityEngine;

public class O_M_Options : MonoBehaviour
{
	public static void U_M_Options()
	{
	}
}
