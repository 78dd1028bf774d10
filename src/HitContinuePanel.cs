/*
 * Shows the failure title for GameHud's failReasonIndex and freezes time while open, restoring
 * normal speed on close. The ad button follows video availability and is written only when that
 * changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class HitContinuePanel : MonoBehaviour {

    public Text titleLabel;
    public GameObject adsButton;

    private readonly string [] titleStrings = {"CRASHED","Time over", "Busted","Cargo Dropped" };

	void OnEnable () {
        titleLabel.text = titleStrings[GameHud.Instance.failReasonIndex];
        Time.timeScale = 0;
        Debug.Log("HitContinuePanel active");
	}
	
	void OnDisable () {
        Time.timeScale = 1;
	}

    void Update()
    {
        if (adsButton.activeSelf != GlobalAdManager.Instance.hasVideo())
           adsButton.SetActive( GlobalAdManager.Instance.hasVideo());
    }
}
