/*
 * Shows the player's diamond count in a label, refreshed every frame once local data has loaded.
 */
using UnityEngine;
using UnityEngine.UI;

public class CurrencyPanel : MonoBehaviour
{
    public Text coinsLabel;

    void Update()
    {
        if (LocalDataManager.Instance.isDataLoaded)
        {
            coinsLabel.text = DataManager.Instance.persistentObject.diamonds.ToString();
        }
    }
}
