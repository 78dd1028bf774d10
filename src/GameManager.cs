using UnityEngine;

/// <summary>
/// The game's start: opens the title screen.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static bool isMobilePlatform
    {
        get { return Application.isMobilePlatform; }
    }

    void Start()
    {
        UserInterface.Instance.changeScreen(ScreenName.Titlescreen, null, null);
    }
}
