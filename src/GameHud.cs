/*
 * Runs one play session of a level. On enable it resets time, health and state, takes the current
 * level from LevelContainer and activates its map. Each frame it advances the timer, shows the
 * remaining time and live stars, and pauses when the HUD is not the active panel. A timeout or
 * collision ends play with the continue panel, paid with a diamond or a video ad, or with the fail
 * panel. Winning stores the stars in DataManager, and button handlers restore time scale before
 * changing screens through UserInterface.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

public class GameHud : CustomUnitySingleton<GameHud>
{
    /// <summary>
    /// Seconds taken off the elapsed time when a failure other than a timeout is continued.
    /// </summary>
    private const int BONUS_TIME = 10;

    /// <summary>
    /// Init until startGame, Game while playing, Pause while another panel covers the HUD, and End
    /// after a win, fail or abandon.
    /// </summary>
    public enum ParkingState
    {
        Pause,
        Init,
        Game,
        End
    }

    public GameObject hudPanel;
    public GameObject gameContainer;
    public GameObject hitContinuePanel;
    public GameObject tutorialPanel;
    public GameObject failPanel;
    public GameObject completePanel;
    private bool tutorialShown = false;
    public GameObject[] starsObjects;

    public UnityEngine.UI.Text timeLabel;

    internal int failReasonIndex;

    internal LevelClass currentLevel;

    internal float levelTime;
    public float slowMotionSpeed = 1f;

    internal ParkingState currentState;
    internal int health;

    public GameObject alertColiders;

    private int lastCurrentSpot;

    private bool hasGameContinued;

    void OnEnable()
    {
        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.02F;

        // Every child panel starts hidden; the HUD is then set as the base panel.
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
        
        UserInterface.Instance.setPanelEnabled();
        UserInterface.Instance.setBasePanel(hudPanel);

        gameContainer.SetActive(true);

        GameController.Instance.initialize();


        hasGameContinued = false;
        health = DataManager.Instance.maxHealth;

        levelTime = 0;

        currentState = ParkingState.Init;


        currentLevel = LevelContainer.Instance.currentLevel;

        print(currentLevel);

        print(DataManager.Instance.currentLevelNormal);

        LevelContainer.Instance.setActiveMap(currentLevel.mapObject);

        LevelContainer.Instance.setActiveLevel(DataManager.Instance.currentLevelNormal);

        currentLevel.initialize();

        foreach (GameObject s in starsObjects)
        {
            s.SetActive(false);
        }

        // The tutorial opens only on the first level, and only once while this component exists.
        if(tutorialShown == false)
        {

        if (DataManager.Instance.currentLevelNormal < 1)
        {
            tutorialPanel.SetActive(true);
            tutorialShown = true;
        }
        
        }
    }

    void OnDisable()
    {
        if (gameContainer != null)
        {
            gameContainer.SetActive(false);
        }

        StopAllCoroutines();
    }

    public void startGame()
    {
        currentState = ParkingState.Game;
        alertColiders.SetActive(true);
    }

    void Update()
    {
        // timeLevel[2] is the time limit, so the label counts down from it. timeLevel[0] and
        // timeLevel[1] are the star thresholds.
        timeLabel.text = Utils.FormatSeconds(currentLevel.timeLevel[2] - levelTime);

        for (int i = 0; i < starsObjects.Length; i++)
        {
            Utils.setVisibleTween(starsObjects[i], i < finalStars);
        }

        // Leaving the HUD panel while playing freezes time. Returning to it restores normal speed
        // and the 0.02 fixed step.
        if (currentState == ParkingState.Game && !UserInterface.Instance.isPanelActive(hudPanel))
        {
            Time.timeScale = 0;
            currentState = ParkingState.Pause;
        }
        if (currentState == ParkingState.Pause && UserInterface.Instance.isPanelActive(hudPanel))
        {
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02F;
            currentState = ParkingState.Game;
        }

        // The timer does not advance while the level reports isParking.
        if (currentState == ParkingState.Game && ! currentLevel.isParking)
        {
            levelTime += Time.deltaTime;

            // Reaching the limit sets reason 1 and slides in the continue panel, which freezes
            // time once its tween finishes.
            if (levelTime >= currentLevel.timeLevel[2])
            {
                failReasonIndex = 1;
                UserInterface.Instance.setNewBasePanel(null, () =>
                {
                    Utils.playTween(hitContinuePanel, true, (arg) => {
                        Time.timeScale = 0;
                    });
                });
            }
        }


        if (currentState == ParkingState.End)
        {
            // The End state runs in slow motion at one fifth speed, with a shorter physics step.
            Time.timeScale = 0.2f;
            Time.fixedDeltaTime = 0.002F;
        }

        if (currentState == ParkingState.Game)
        {
            currentLevel.mUpdate();
        }
    }

    /// <summary>
    /// Records the fail reason, ends play and makes the continue panel the base panel.
    /// </summary>
    public void setContinueFailPanel(int reason)
    {
        failReasonIndex = reason;
        currentState = ParkingState.End;
        UserInterface.Instance.setNewBasePanel(hitContinuePanel, null);
    }

    public void clickAbandonLevel()
    {
        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.02F;
        // Restores normal time, ends play and shows the fail panel, then closes the continue
        // panel.
        currentState = ParkingState.End;

        AnalyticsManager.Instance.levelEvent("LevelAbandon");

        UserInterface.Instance.setNewBasePanel(null, () =>
        {
            Utils.playTween(failPanel, true, (arg) => { });
        });
        hitContinuePanel.SetActive(false);
    }

    public void clickContinueFor1()
    {
        AnalyticsManager.Instance.levelEvent("LevelContinueWithCurrency");

        // One diamond per continue, and the panel closes; with none the store opens over it.
        if (DataManager.Instance.persistentObject.diamonds > 0)
        {
            DataManager.Instance.persistentObject.diamonds--;
            continueLevelFromFail();
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02F;
            hitContinuePanel.SetActive(false);
        }
        else
        {
            AnalyticsManager.Instance.levelEvent("LevelContinueWithCurrency_NoFunds");
            UserInterface.Instance.goToPanel(UserInterface.Instance.storePanel);
        }
    }

    public void clickContinueForFree()
    {
        // The continue itself runs in the callback passed to showVideoAds; the panel closes at
        // once.
        AnalyticsManager.Instance.levelEvent("LevelContinueWithAds");

        GlobalAdManager.Instance.showVideoAds(() =>
        {
            continueLevelFromFail();
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02F;
        }, "continue_play");
        hitContinuePanel.SetActive(false);
	}

    /// <summary>
    /// Waits 0.1 seconds, turns the car toward the current spot, then hands the car back to
    /// physics.
    /// </summary>
    private IEnumerator lookAtCheckpoint()
    {
        yield return new WaitForSeconds(0.1f);
        PlayerCar.Instance.transform.LookAt(LevelContainer.Instance.currentLevel.currentSpot.transform.position);
        PlayerCar.Instance.GetComponent<Rigidbody>().isKinematic = false;
    }

    /// <summary>
    /// A timeout restarts the clock at zero. Other reasons subtract BONUS_TIME with a floor of
    /// zero, so 25 s becomes 15 s and 7 s becomes 0.
    /// </summary>
    public void continueLevelFromFail()
    {
        if (failReasonIndex == 1) levelTime = 0;
        else levelTime = levelTime >= BONUS_TIME ? levelTime - BONUS_TIME : 0;

        // After a crash the spot index steps back by one and the car is placed at that spot. It
        // stays kinematic until the coroutine releases it.
        if (failReasonIndex == 0)
        {
            PlayerCar.Instance.GetComponent<AudioSource>().Play();
            LevelContainer.Instance.currentLevel.currentSpotIndex--;
            PlayerCar.Instance.transform.position = LevelContainer.Instance.currentLevel.currentSpot.transform.position;
            PlayerCar.Instance.GetComponent<Rigidbody>().isKinematic = true;
            StartCoroutine(lookAtCheckpoint());
        }

        // Health refills, and hasGameContinued rules out three stars for the rest of this level.
        health = DataManager.Instance.maxHealth;
        hasGameContinued = true;
        currentState = ParkingState.Game;
        UserInterface.Instance.setNewBasePanel(hudPanel, null);
    }

    public void winGame()
    {
        PlayerCar.Instance.animRewind();
        currentState = ParkingState.End;
        // Stars are stored from finalStars, which uses the elapsed time at the moment of the win.
        DataManager.Instance.levelComplete(finalStars);
        UserInterface.Instance.setNewBasePanel(null, () =>
        {
            Utils.playTween(completePanel, true, (arg) => { });
        });
    }

    public void freezePosition()
    {
    }

    public void restartClick()
    {
        PlayerCar.Instance.engineParticlesOff();
        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.02F;
        CrossPlatformInputManager.SetAxis("Vertical", -1);
        freezePosition();
        
        PlayerCar.Instance.animRewind();
        UserInterface.Instance.changeScreen(ScreenName.Game, null, () =>
        {
            GlobalAdManager.Instance.showInterstitial(1, "game_restart");
        });
    }

    public void clickContinueFromWin()
    {
        // Moves to the next level before going to the garage.
        DataManager.Instance.setNextLevel();
        UserInterface.Instance.changeScreen(ScreenName.Garage, null, () =>
        {
            GlobalAdManager.Instance.showInterstitial(0, "game_continue");
        });
    }

    public void levelClick()
    {
        currentState = ParkingState.Init;
        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.02F;
        UserInterface.Instance.changeScreen(ScreenName.Titlescreen, UserInterface.Instance.levelSelect, () =>
        {
            GlobalAdManager.Instance.showInterstitial(0, "game_to_level");
        });
    }

    public void menuClick()
    {
        currentState = ParkingState.Init;
        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.02F;
        UserInterface.Instance.changeScreen(ScreenName.Titlescreen, null, () =>
        {
            GlobalAdManager.Instance.showInterstitial(0, "game_to_menu");
        });
    }

    public void garageClick()
    {
        currentState = ParkingState.Init;
        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.02F;
        UserInterface.Instance.changeScreen(ScreenName.Garage, null, () =>
        {
            GlobalAdManager.Instance.showInterstitial(0, "game_to_garage");
        });
    }

    public void closeTutorial()
    {
       Utils.playTween(tutorialPanel, false, (arg) =>
       {
           tutorialPanel.SetActive(false);
       });
    }

    public void hitCheckPoint()
    {
    }

    public int finalStars
    {
        // Under timeLevel[0] without a continue gives 3 stars, under timeLevel[1] gives 2, and
        // anything else gives 1. With limits of 60, 90 and 120, a time of 75 s gives 2, and 50 s
        // after a continue also gives 2.
        get
        {
            return levelTime < currentLevel.timeLevel[0] && !hasGameContinued ? 3 : levelTime < currentLevel.timeLevel[1] ? 2 : 1;
        }
    }

    public void onPlayerCollision()
    {
        // Slow motion and engine shutdown happen before either branch.
        Time.timeScale = 0.2f;
        Time.fixedDeltaTime = 0.002F;
        PlayerCar.Instance.isEngineOn = false;
        // With a spot index of 0 or less there is no earlier spot to return to, so the fail panel
        // appears. Otherwise reason 0 offers the continue panel.
        if (LevelContainer.Instance.currentLevel.currentSpotIndex <= 0)
        {
            setContinueFailPanel(0);
            GameController.Instance.engineOn = false;
            UserInterface.Instance.setNewBasePanel(null, () =>
            {
                Utils.playTween(failPanel, true, (arg) => { });
            });
        }
        else
        {
            failReasonIndex = 0;
            currentState = ParkingState.End;

            alertColiders.SetActive(false);
            
            UserInterface.Instance.setNewBasePanel(null, () =>
            {
                Utils.playTween(hitContinuePanel, true, (arg) => { });
            });
        }
        
    }
    public GameObject AircraftCamera;
    /// <summary>
    /// Resets the AutoCam on AircraftCamera and then calls its instant move.
    /// </summary>
    public void ResetCamera()
    {
        AircraftCamera.GetComponent<AutoCam>().resetCamera();
        AircraftCamera.GetComponent<AutoCam>().moveInstantCamera();

    }

}
