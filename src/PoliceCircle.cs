/*
 * Pulses an object by growing it along an animation curve while fading out its color's alpha.
 */
using UnityEngine;

public class PoliceCircle : MonoBehaviour {

    public AnimationCurve animCurve;
    private float timer;
    private float animationValue;
    public float animSpeed = 1;
    Vector3 scale = Vector3.zero;

    // Use this for initialization
    void Start () {
        // A random start phase keeps several circles out of step.
        timer = Random.Range(0f, 1f);
    }
	
	// Update is called once per frame
	void Update () {

        animationValue = animCurve.Evaluate(timer * animSpeed);
        
        // A curve value of 0.25 gives scale 1 and alpha 0.75.
        scale = new Vector3(animationValue*4, animationValue*4, animationValue*4);



        transform.GetComponent<Renderer>().material.color = new Color(1, 1, 1, 1 - animationValue);

        transform.localScale = scale;

        timer = timer + Time.deltaTime;

    }
}
