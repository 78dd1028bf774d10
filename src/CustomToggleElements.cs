using UnityEngine;

/// <summary>
/// Shows its on objects or its off objects, by value.
/// </summary>
public class CustomToggleElements : MonoBehaviour
{
    public GameObject[] onObjects;
    public GameObject[] offObjects;

    public bool value
    {
        set
        {
            Utils.SetActive(onObjects, value);
            Utils.SetActive(offObjects, !value);
        }
    }
}
