/*
 * Fills the level-complete screen each time it is enabled. It reads the finished level, its time
 * and the earned stars from GameHud, and the level number from DataManager. It hides the ad banner
 * when the screen closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class CompletePanel : MonoBehaviour 
{
    public Text levelLabel;
    public GameObject[] tweenStars;
    public Text timeMissionLabel;
    public Text timeTargetLabel;

    public GameObject continueButton;

    void OnEnable()
    {
        if (GameHud.Instance.currentLevel == null)
            return;
        
        levelLabel.text = "Mission " + (DataManager.Instance.currentLevel + 1).ToString();

        timeTargetLabel.text = "Target Time " + Utils.FormatSeconds(GameHud.Instance.currentLevel.timeLevel[0]);

        timeMissionLabel.text = "Mission Time " + Utils.FormatSeconds(GameHud.Instance.levelTime);

        // Star i appears when i is below finalStars, so a result of 2 shows the first two stars.
        // Setting the scale to zero first lets each tween grow from nothing.
        for (int i = 0; i < tweenStars.Length; i++)
        {
            tweenStars[i].transform.localScale = Vector3.zero;
            Utils.setActiveTween(tweenStars[i], i < GameHud.Instance.finalStars);
        }

        continueButton.SetActive(! DataManager.Instance.isLastLevel);
    }

    void OnDisable()
    {
        GlobalAdManager.Instance.hideBanner();
    }
}
