using UnityEngine;

/// <summary>
/// Instance is the scene's T, looked up each time, so a new scene never hands out an old object.
/// </summary>
public class CustomUnitySingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T Instance
    {
        get { return FindObjectOfType<T>(); }
    }
}
