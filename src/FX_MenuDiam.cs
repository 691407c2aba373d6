/*
 * Spins the object about its z axis at tip times 20 degrees per second.
 */
using UnityEngine;

public class FX_MenuDiam : MonoBehaviour {

    public int tip;
    Transform goTr;

    void Update () {
        goTr.Rotate( 0,0, tip * 20 * Time.deltaTime); 
    }

    void Start () {
        goTr = gameObject.transform;
    }
}
