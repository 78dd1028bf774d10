using UnityEngine;

/// <summary>
/// The game's settings shipped in Resources/localData.json, loaded on Awake.
/// </summary>
public class LocalDataManager : CustomUnitySingleton<LocalDataManager>
{
    internal bool isDataLoaded;
    internal LocalData localData;

    void Awake()
    {
        localData = JsonUtility.FromJson<LocalData>(Resources.Load<TextAsset>("localData").text);
        isDataLoaded = true;
    }
}

[System.Serializable]
public class LocalData
{
    public int gameUpdateLevel;
    public LocalItemsSettings localItemsSettings;
}

[System.Serializable]
public class LocalItemsSettings
{
    /// <summary>
    /// One entry for each garage car, by index.
    /// </summary>
    public CarSkinPrice[] carSkinsPrices;
}

[System.Serializable]
public class CarSkinPrice
{
    public int priceDiamonds;
}
