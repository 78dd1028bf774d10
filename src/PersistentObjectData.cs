/*
 * Serializable save data for settings, owned cars, unlocked levels and stars per level.
 */
using UnityEngine;

[System.Serializable]
public class PersistentObjectData : PersistentObjectBaseData
{
    public int steerType;
    public bool cameraType;

    public bool[] boughtCars = new bool[30];

    /// <summary>
    /// Has one slot more than globalTotalLevels, so unlocking the level after the last one stays in
    /// range.
    /// </summary>
    public bool[] unlockLevels = new bool[DataManager.globalTotalLevels + 1];
    public int[] starsLevels = new int[DataManager.globalTotalLevels + 1];

    public int steerPosition = 1;
    public float steerSensitivity = 0.5f;
    public bool showCompleteTutorial = true;

    public void resetProgress()
    {
        // Only the progress arrays are reset; settings keep their values.
        unlockLevels = new bool[DataManager.globalTotalLevels + 1];
        starsLevels = new int[DataManager.globalTotalLevels + 1];
        boughtCars = new bool[30];
    }

}
