/*
 * Flashes a red and a blue lens flare in turn from one animation curve, starting at a random
 * phase.
 */
using UnityEngine;

public class PoliceLights : MonoBehaviour {

    public AnimationCurve LightCurve;
	
    public LensFlare redFlare;

    public LensFlare blueFlare;

    private float timer;

    public float flashSpeed = 1;

    // Use this for initialization
    void Start () {
        timer = Random.Range(0f, 1f);
    }
	
	// Update is called once per frame
	void Update () {

        redFlare.brightness = LightCurve.Evaluate(timer * flashSpeed);
        // Blue mirrors red: a curve value of 0.8 gives red 0.8 and blue 0.2.
        blueFlare.brightness = 1 - LightCurve.Evaluate(timer * flashSpeed);

        timer = timer + Time.deltaTime;   
    }
}
