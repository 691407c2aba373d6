/*
 * Flaps the object by pulsing its x scale; each instance gets a random phase.
 */
using UnityEngine;

public class FX_ButterFly : MonoBehaviour {

    Transform goTr;
    float scale;
    float faza;

    void Update () {
        // Ranges 0.2 to 1.0, so x scale swings between 0.16 and 0.8.
        scale = 0.6f + 0.4f * Mathf.Sin( Time.time*24 + faza);
        goTr.localScale = new Vector3( scale * 0.8f , 0.8f, 0.8f );
    }

    void Start () {
        goTr = gameObject.transform;

        faza = Random.Range( 0 , 20 );
    }
}
