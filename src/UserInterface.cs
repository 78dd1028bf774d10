using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Indexes UserInterface.screens.
/// </summary>
public enum ScreenName
{
    Titlescreen,
    Garage,
    Game
}

/// <summary>
/// One screen shown at a time, and a stack of open panels over it; the top panel is the active one.
/// </summary>
public class UserInterface : CustomUnitySingleton<UserInterface>
{
    public GameObject[] screens;
    public GameObject storePanel;
    public GameObject levelSelect;

    internal List<GameObject> panels = new List<GameObject>();

    /// <summary>
    /// Hides every open panel and empties the stack.
    /// </summary>
    public void setPanelEnabled()
    {
        foreach (GameObject panel in panels)
        {
            panel.SetActive(false);
        }
        panels.Clear();
    }

    public void setBasePanel(GameObject panel)
    {
        panels.Insert(0, panel);
        panel.SetActive(true);
    }

    public void goToPanel(GameObject panel)
    {
        panels.Add(panel);
        panel.SetActive(true);
    }

    /// <summary>
    /// Closes the top panel.
    /// </summary>
    public void goBack()
    {
        GameObject panel = panels[panels.Count - 1];
        panels.RemoveAt(panels.Count - 1);
        panel.SetActive(false);
    }

    public bool isPanelActive(GameObject panel)
    {
        return panels.Count > 0 && panels[panels.Count - 1] == panel;
    }

    public void setNewBasePanel(GameObject panel, Action onDone)
    {
        setPanelEnabled();
        if (panel != null)
        {
            setBasePanel(panel);
        }
        if (onDone != null)
        {
            onDone();
        }
    }

    /// <summary>
    /// Every screen is turned off first, so the one already shown starts again.
    /// </summary>
    public void changeScreen(ScreenName screen, GameObject panel, Action onDone)
    {
        setPanelEnabled();
        foreach (GameObject s in screens)
        {
            s.SetActive(false);
        }
        screens[(int)screen].SetActive(true);
        if (panel != null)
        {
            goToPanel(panel);
        }
        if (onDone != null)
        {
            onDone();
        }
    }
}
