using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds the start's scene on an empty save and plays it with the start's commands.
/// </summary>
public class GameTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so this reset runs before every test and undoes
    /// flags that earlier tests changed.
    /// </summary>
    public GameTests()
    {
        Application.persistentDataPath = AppContext.BaseDirectory;
        // File.Delete does nothing when the file is absent, so the first run needs no special
        // case.
        File.Delete(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json"));
        Application.isMobilePlatform = true;
        GlobalAdManager.Instance.videoReady = true;
        BillingManager.Instance.paid = false;
        Program.Build();
    }

    static DataManager Data
    {
        get { return DataManager.Instance; }
    }

    static GameHud Hud
    {
        get { return GameHud.Instance; }
    }

    static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Command(command);
        }
    }

    /// <summary>
    /// Throws if the object is missing or has no Text, so a wrong name fails loudly rather than
    /// reading as empty.
    /// </summary>
    static string Label(string name)
    {
        return Program.Find(name).GetComponent<Text>().text;
    }

    static bool Shown(string name)
    {
        return Program.Find(name) != null;
    }

    /// <summary>
    /// Button numbers count from 1 while DataManager counts levels from 0, so StartLevel(1) plays
    /// pack 0, level 0, and Next later sets currentLevel to 1.
    /// </summary>
    static void StartLevel(int button)
    {
        Run("press PlayButton", "press LevelButton" + button, "press PlayCar", "press Start");
    }

    [Fact]
    public void WinningALevelSavesItsStarsAndNextOpensTheGarageOnTheNextLevel()
    {
        StartLevel(1);
        Run("wait 5", "drive", "drive", "drive", "wait 1");
        Assert.True(LevelContainer.Instance.currentLevel.isParking);
        PlayerCar.Instance.transform.position = Vector3.zero;
        Run("wait 1.5", "drive", "wait 1");
        // The panel is still hidden one second after the parking drive and shown after another 1.1
        // seconds, so it appears with a short delay.
        Assert.False(Shown("CompletePanel"));
        Run("wait 1.1");

        Assert.Equal("Mission 1", Label("CompleteLevel"));
        Assert.Equal("Mission Time 00:06", Label("MissionTime"));
        Assert.Equal("Target Time 01:00", Label("TargetTime"));
        // Six seconds against a one-minute target earns three stars, saved in starsLevels[0], and
        // unlocks pack 0, level 1.
        Assert.True(Shown("CompleteStar3"));
        Assert.Equal(3, Data.persistentObject.starsLevels[0]);
        Assert.True(Data.isLevelActive(0, 1));

        Run("press Next");
        Assert.Equal(1, Data.currentLevel);
        Assert.True(Shown("GarageMenu"));
    }

    [Fact]
    public void TimeOverStopsTheClockUntilAVideoContinueAndAbandonFails()
    {
        StartLevel(1);
        Run("wait 121");
        Assert.Equal("Time over", Label("ContinueTitle"));
        // While the time-over panel is up, levelTime stays frozen.
        float stopped = Hud.levelTime;
        Run("wait 1");
        Assert.Equal(stopped, Hud.levelTime);

        // A rewarded video restarts the clock near zero and leaves the result capped at two stars.
        Run("press AdsButton", "wait 1");
        Assert.InRange(Hud.levelTime, 0.9f, 1.1f);
        Assert.Equal(2, Hud.finalStars);

        Run("wait 120");
        // Within 0.02 seconds of the ad service reporting no video, the continue panel hides its
        // video button.
        GlobalAdManager.Instance.videoReady = false;
        Run("wait 0.02");
        Assert.False(Shown("AdsButton"));
        Run("press Abandon");
        Assert.Equal("Time over!", Label("FailTitle"));
        Assert.Equal("Target Time 01:00", Label("FailTarget"));
    }

    [Fact]
    public void CrashFailsBeforeTheFirstCheckpointAndLaterOffersAContinue()
    {
        // A crash before Start does not fail the level.
        Run("press PlayButton", "press LevelButton1", "press PlayCar", "crash");
        Assert.False(Shown("FailPanel"));

        Run("press Start", "crash");
        Assert.Equal("You crashed!", Label("FailTitle"));

        // After a video continue and a drive, a crash offers a continue instead of failing.
        Run("press FailRestart", "press Start", "wait 121", "press AdsButton", "drive", "wait 12", "crash");
        Assert.Equal("CRASHED", Label("ContinueTitle"));
        // One diamond pays for Continue1, which puts the car back at Level1Spot1 and sets
        // levelTime to about 2 even though twelve seconds had passed.
        Data.persistentObject.diamonds = 1;
        Run("press Continue1");
        Assert.Equal(0, Data.persistentObject.diamonds);
        Assert.InRange(Hud.levelTime, 2, 2.1f);
        Assert.Equal(Program.Find("Level1Spot1").transform.position, PlayerCar.Instance.transform.position);

        // With no diamonds left, Continue1 opens the store, and StoreBack returns to the continue
        // panel.
        Run("crash", "press Continue1");
        Assert.True(Shown("Store"));
        Run("press StoreBack");
        Assert.True(Shown("HitContinue"));
    }

    [Fact]
    public void TheHudPausesUnderTheStoreAndRunsAfterItCloses()
    {
        StartLevel(1);
        // The clock stands still while the store is open.
        Run("press HudStore", "wait 1");
        float paused = Hud.levelTime;
        Run("wait 1");
        Assert.Equal(paused, Hud.levelTime);
        Run("press StoreBack", "wait 1");
        Assert.InRange(Hud.levelTime, paused + 0.9f, paused + 1.1f);
    }

    [Fact]
    public void HudButtonsNavigateAndTheTutorialShowsOnTheFirstLevelOnly()
    {
        Data.unlockLevel(0, 1);
        StartLevel(2);
        Assert.False(Shown("Tutorial"));

        Run("press Levels", "press LevelButton1", "press PlayCar");
        Assert.True(Shown("Tutorial"));
        // Restart sets levelTime to zero and puts the state back to Init.
        Run("press CloseTutorial", "press Start", "wait 2", "press Restart");
        Assert.Equal(0, Hud.levelTime);
        Assert.Equal(GameHud.ParkingState.Init, Hud.currentState);

        Run("press ToGarage");
        Assert.True(Shown("GarageMenu"));
        Run("press PlayCar", "press Menu");
        Assert.True(Shown("Menu"));
        Assert.False(Shown("GameHud"));
    }

    [Fact]
    public void GarageBrowsesBuysLocksAndPlaysTheChosenCar()
    {
        Run("press PlayButton", "press LevelButton1");
        Assert.False(Shown("Left"));
        Assert.False(Shown("Buy"));
        // On car 1 there is nothing to buy or go back to. Car 2 costs 50 and cannot be played
        // until it is bought.
        Run("press Right");
        Assert.Equal("Buy for 50", Label("BuyLabel"));
        Assert.False(Shown("PlayCar"));

        Run("press Buy");
        Assert.True(Shown("Store"));
        Run("press StoreBack");
        Data.persistentObject.diamonds = 60;
        // With 60 diamonds, the purchase leaves 60 − 50 = 10.
        Run("press Buy");
        Assert.Equal(10, Data.persistentObject.diamonds);
        Assert.True(Shown("PlayCar"));

        // One Right plus fourteen more moves from car 1 to the sixteenth slot, one past the
        // fifteen that maxCars reports on a fresh save. That slot shows LockedCar with no Buy or
        // PlayCar, and Left returns to car 15.
        for (int i = 1; i < 15; i++)
        {
            Run("press Right");
        }
        Assert.True(Shown("LockedCar"));
        Assert.False(Shown("Buy"));
        Assert.False(Shown("PlayCar"));

        Application.isMobilePlatform = false;
        Run("press Left");
        Assert.True(Shown("PlayCar"));
        Run("press PlayCar");
        Assert.True(Shown("Model15"));
        Assert.False(Shown("Model1"));
    }

    [Fact]
    public void LevelSelectShowsTheSaveAndUnlocksByVideo()
    {
        Data.persistentObject.starsLevels[0] = 2;
        Data.unlockLevel(0, 1);
        Run("press PlayButton");
        Assert.Equal("LEVEL 01", Label("LevelButton1Title"));
        // Two saved stars show Star2On and Star3Off. Unlocking index 1 makes the second button
        // free.
        Assert.True(Shown("LevelButton1Star2On"));
        Assert.True(Shown("LevelButton1Star3Off"));
        Assert.True(Shown("LevelButton2Free"));

        Run("press LevelButton3");
        Assert.True(Shown("LevelSelect"));
        Run("press LevelButton3Unlock");
        Assert.True(Shown("LevelButton3Free"));
        Assert.True(Data.isLevelActive(0, 2));

        GlobalAdManager.Instance.videoReady = false;
        Run("wait 0.02");
        Assert.False(Shown("LevelButton4Unlock"));
    }

    [Fact]
    public void StorePurchasesAddDiamondsOnlyOncePaidAndTagTheSpenderOnce()
    {
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        Run("press StoreButton");
        Assert.Equal("50", Label("Item2Diamonds"));
        Assert.Equal("BUY", Label("Item2Price"));
        Assert.True(Shown("Item2Image2"));
        Assert.False(Shown("Item2Image1"));

        Run("press Item1");
        Assert.Equal(0, Data.persistentObject.diamonds);

        // Item1 bought unpaid adds nothing. Once paid, Item2 and Item1 together give 60, so Item1
        // is worth 10. "Spender" is logged on only one line across both purchases.
        BillingManager.Instance.paid = true;
        Run("press Item2", "press Item1");
        Assert.Equal(60, Data.persistentObject.diamonds);
        Assert.Equal("60", Label("TitleDiamonds"));
        Assert.Single(log.ToString().Split('\n'), line => line.Contains("Spender"));
    }

    [Fact]
    public void SirenLightsCircleAndGarageCameraAnimate()
    {
        StartLevel(1);
        Run("press Siren");
        AudioSource siren = PlayerCar.Instance.GetComponent<AudioSource>();
        Assert.True(siren.isPlaying && siren.loop);
        LensFlare red = Program.Find("RedFlare").GetComponent<LensFlare>();
        LensFlare blue = Program.Find("BlueFlare").GetComponent<LensFlare>();
        float before = red.brightness;
        Run("wait 0.1");
        Assert.NotEqual(before, red.brightness);
        // The two flare brightnesses always add up to 1, and the circle's alpha falls as it grows:
        // alpha = 1 − scale/4.
        Assert.Equal(1, red.brightness + blue.brightness, 3);
        GameObject circle = Program.Find("PoliceCircle");
        Assert.Equal(1 - circle.transform.localScale.x / 4, circle.GetComponent<Renderer>().material.color.a, 3);
        Run("press Siren");
        Assert.False(siren.isPlaying);
        Assert.False(Shown("LightBar"));

        // A 30-unit horizontal drag turns the pivot to 30 degrees. Vertical drags of −100 and +100
        // put the camera height at 5 and 1.
        Run("press ToGarage", "drag 30 -100");
        Assert.Equal(30, Program.Find("CameraPivot").transform.eulerAngles.y);
        Assert.Equal(5, Program.Find("GarageCamera").transform.localPosition.y);
        Run("drag 0 100");
        Assert.Equal(1, Program.Find("GarageCamera").transform.localPosition.y);
    }

    [Fact]
    public void DataManagerRules()
    {
        Assert.Equal(12, Data.totalLevels);
        Assert.Equal(15, Garage.Instance.maxCars);
        LocalDataManager.Instance.localData.gameUpdateLevel = 1;
        Assert.Equal(3, Data.maxPacks);
        Assert.Equal(17, Garage.Instance.maxCars);
        LocalDataManager.Instance.localData.gameUpdateLevel = 5;
        Assert.Equal(4, Data.maxPacks);

        // Six levels make a pack, so pack 0, level 5 leads to pack 1, level 0. Pack 3, level 5
        // maps to index 3·6+5 = 23 and is the last level, so setNextLevel leaves it there.
        Data.currentLevel = 5;
        Data.setNextLevel();
        Assert.Equal(new[] { 1, 0 }, new[] { Data.currentPack, Data.currentLevel });
        Data.currentPack = 3;
        Data.currentLevel = 5;
        Assert.True(Data.isLastLevel);
        Data.setNextLevel();
        Assert.Equal(new[] { 3, 5 }, new[] { Data.currentPack, Data.currentLevel });

        Data.levelComplete(3);
        // A lower score does not overwrite three stars.
        Data.levelComplete(1);
        Assert.Equal(3, Data.persistentObject.starsLevels[23]);
        Data.persistentObject.starsLevels[8] = 2;
        // unlockLevel(1, 2) clears index 1·6+2 = 8 back to zero stars.
        Data.unlockLevel(1, 2);
        Assert.Equal(0, Data.persistentObject.starsLevels[8]);
        Data.persistentObject.starsLevels[8] = 2;
        // totalStars is 2 even though index 23 holds 3, so that index is left out of the sum.
        Assert.Equal(2, Data.totalStars);
        Data.setLastLevel();
        Assert.Equal(new[] { 1, 2 }, new[] { Data.currentPack, Data.currentLevel });

        Data.unlockAllLevels();
        Assert.True(Data.isLevelActive(3, 4));
        Data.persistentObject.steerType = 2;
        // resetProgress locks levels again but keeps steerType.
        Data.resetProgress();
        Assert.False(Data.isLevelActive(3, 4));
        Assert.Equal(2, Data.persistentObject.steerType);
    }

    [Fact]
    public void ProgressIsKeptBetweenRuns()
    {
        StartLevel(1);
        Run("drive", "drive", "drive", "wait 2.1");
        Data.persistentObject.diamonds = 7;
        Run("quit");

        // Building again without the constructor keeps the save file, so stars, unlocks and
        // diamonds carry over.
        Program.Build();
        Assert.Equal(3, Data.persistentObject.starsLevels[0]);
        Assert.True(Data.isLevelActive(0, 1));
        Assert.Equal("7", Label("TitleDiamonds"));
    }
}
