/*
 * On enable, shows the level's target time and a title chosen by GameHud's failReasonIndex, where
 * 0 is a crash and 1 is time over. Hides the ad banner on close.
 */
using UnityEngine;
using UnityEngine.UI;

public class FailPanel : MonoBehaviour {

    public Text timeTargetLabel;

    public Text titleLabel;
    private readonly string [] titleStrings = {"You crashed!", "Time over!", "Busted!", "Cargo Dropped!" };

    void OnEnable()
    {
        timeTargetLabel.text = "Target Time " + Utils.FormatSeconds(GameHud.Instance.currentLevel.timeLevel[0]);
        titleLabel.text = titleStrings[GameHud.Instance.failReasonIndex];
    }

    void OnDisable()
    {
        GlobalAdManager.Instance.hideBanner();
    }
}
