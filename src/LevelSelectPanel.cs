using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The levels of DataManager.currentPack: a free one plays in the garage, a locked one unlocks by video.
/// </summary>
public class LevelSelectPanel : MonoBehaviour
{
    public LevelButton[] buttons;

    void OnEnable()
    {
        DataManager data = DataManager.Instance;
        for (int i = 0; i < buttons.Length; i++)
        {
            int level = i;
            buttons[i].setButton(i, data.isLevelActive(data.currentPack, i), data.persistentObject.starsLevels[data.getLevelNormal(i)], clickLevel);
            Button unlock = buttons[i].unlockButton.GetComponent<Button>();
            unlock.onClick.RemoveAllListeners();
            unlock.onClick.AddListener(() => { clickUnlock(level); });
        }
    }

    void clickLevel(int level)
    {
        if (DataManager.Instance.isLevelActive(DataManager.Instance.currentPack, level))
        {
            DataManager.Instance.currentLevel = level;
            UserInterface.Instance.changeScreen(ScreenName.Garage, null, null);
        }
    }

    void clickUnlock(int level)
    {
        GlobalAdManager.Instance.showVideoAds(() =>
        {
            DataManager.Instance.unlockLevel(DataManager.Instance.currentPack, level);
            OnEnable();
        }, "unlock_level");
    }
}
