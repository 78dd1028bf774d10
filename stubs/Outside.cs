// Stand-ins for outside code the scripts use: the cross-platform input manager, the camera rig
// (AutoCam) and the vehicle camera controller; only the members the scripts call.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static void SetAxis(string name, float value)
        {
            axes[name] = value;
        }
    }
}

namespace EVP
{
    public class VehicleCameraController : MonoBehaviour
    {
    }
}

/// <summary>
/// Camera rig that follows target.
/// </summary>
public class AutoCam : MonoBehaviour
{
    public Transform target;

    public void resetCamera()
    {
        transform.eulerAngles = target.eulerAngles;
    }

    public void moveInstantCamera()
    {
        transform.position = target.position;
    }
}
