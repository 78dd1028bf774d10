using System;
using UnityEngine;

/// <summary>
/// Shared helpers. Tweens end at once.
/// </summary>
public static class Utils
{
    /// <summary>
    /// mm:ss, never below 00:00.
    /// </summary>
    public static string FormatSeconds(float seconds)
    {
        int total = Mathf.Max(0, (int)seconds);
        return (total / 60).ToString("00") + ":" + (total % 60).ToString("00");
    }

    public static void SetActive(GameObject[] objects, bool active)
    {
        foreach (GameObject obj in objects)
        {
            obj.SetActive(active);
        }
    }

    public static void setVisibleTween(GameObject obj, bool visible)
    {
        obj.SetActive(visible);
    }

    /// <summary>
    /// Shown objects end at full scale.
    /// </summary>
    public static void setActiveTween(GameObject obj, bool active)
    {
        obj.SetActive(active);
        if (active)
        {
            obj.transform.localScale = new Vector3(1, 1, 1);
        }
    }

    /// <summary>
    /// Forward shows the object; either way onComplete follows.
    /// </summary>
    public static void playTween(GameObject obj, bool forward, Action<GameObject> onComplete)
    {
        if (forward)
        {
            obj.SetActive(true);
        }
        onComplete(obj);
    }

    public static void shiftEulerY(Transform target, float delta)
    {
        Vector3 angles = target.eulerAngles;
        target.eulerAngles = new Vector3(angles.x, angles.y + delta, angles.z);
    }

    public static void shiftPositionY(Transform target, float delta)
    {
        Vector3 position = target.localPosition;
        target.localPosition = new Vector3(position.x, position.y + delta, position.z);
    }
}
