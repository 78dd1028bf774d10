/*
 * Orbits a camera around this object: horizontal input turns the pivot and vertical input moves
 * the camera's height.
 */
using UnityEngine;

public class RotateCamera : MonoBehaviour {

    public Transform cam;
    public Vector2 camYLimit;

    // Use this for initialization
    void Start()
    {
        cam.LookAt(transform.position); 
    }

    public void move(float dX, float dY)
    {
        Utils.shiftEulerY(transform, dX);
        Utils.shiftPositionY(cam.transform, -dY);
        // Height is clamped between camYLimit.x and camYLimit.y before the camera re-aims at the
        // pivot.
        cam.transform.localPosition = new Vector3(cam.transform.localPosition.x,  Mathf.Clamp(cam.transform.localPosition.y,camYLimit.x,camYLimit.y), cam.transform.localPosition.z);
        cam.LookAt(transform.position);
    }
        
}
