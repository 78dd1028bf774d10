/*
 * Draws one level-select button with its title, a locked or free look and the earned stars, and
 * passes its index to a click callback. The unlock button shows only while a video ad is
 * available.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class LevelButton : MonoBehaviour {

    public Text title;

    public GameObject[] locked;
    public GameObject[] free;

    public UIDynamicTable stars;

    public GameObject unlockButton;

    public void setButton(int index, bool isFree, int starsNumber, Action<int> clickAction)
    {
        updateButton(index, isFree, starsNumber);

        // Old listeners are cleared so reusing the button does not stack callbacks.
        GetComponent<Button>().onClick.RemoveAllListeners();
        GetComponent<Button>().onClick.AddListener(() => { clickAction(index); });
    }

    public void updateButton(int index, bool isFree, int starsNumber)
    {
        // Index 4 shows as LEVEL 05.
        title.text = "LEVEL " + (index + 1).ToString("00");

        Utils.SetActive(locked, !isFree);
        Utils.SetActive(free, isFree);
        for ( int i = 0; i < stars.elementsList.Count; i ++)
            stars.elementsList[i].GetComponent<CustomToggleElements>().value = i < starsNumber;
    }

    void Update()
    {
        if (unlockButton.activeSelf != GlobalAdManager.Instance.hasVideo())
        {
            unlockButton.SetActive(GlobalAdManager.Instance.hasVideo());
        }
    }
}
