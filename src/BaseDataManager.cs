using UnityEngine;

/// <summary>
/// Keeps the saved progress: loaded from PlayerPrefs on Awake, saved on quit and on pause.
/// </summary>
public class BaseDataManager : MonoBehaviour
{
    private const string SAVE_KEY = "persistentObject";

    protected static BaseDataManager _instance;

    protected PersistentObjectBaseData persistentObject;

    void Awake()
    {
        _instance = this;
        string json = PlayerPrefs.GetString(SAVE_KEY);
        persistentObject = json == "" ? new PersistentObjectData() : JsonUtility.FromJson<PersistentObjectData>(json);
    }

    void OnApplicationQuit()
    {
        PlayerPrefs.SetString(SAVE_KEY, JsonUtility.ToJson(persistentObject));
    }

    void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            OnApplicationQuit();
        }
    }
}
