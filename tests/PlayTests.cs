/*
 * Drives the game through its scenes from xUnit, with one fact per player action. Each fact loads
 * a scene or level and replays steps through Play in the order listed. A step names a script
 * method, a key, a trigger enter or leave between two objects, or a wait in seconds, so each
 * timing check depends on the waits before it. Facts then check which panels are shown, saved
 * PlayerPrefs values, animator bools and printed output. PlayerPrefs values set before a load
 * decide how the scene starts, and values saved during one load are read back by the next.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each thing the player does, played as the player would.
/// </summary>
public class PlayTests : GameTest
{
    /// <summary>
    /// The privacy panel shows on the first load, and after these steps a reload keeps it hidden,
    /// so the first-launch flag persists across loads. Opening settings also swaps the main panel
    /// out and prints an ad line.
    /// </summary>
    [Fact]
    public void MainMenuShowsPrivacyOnFirstLaunchOpensPagesAndSettings()
    {
        Load("MainMenu");
        Assert.True(Shown("Privacy"));
        Play("MainMenuHandler.privacy", "MainMenuHandler.RateBtn", "MainMenuHandler.MoreBtn", "MainMenuHandler.SettingBtn");
        Assert.Contains("Opened http://studio.example/2018/08/privacy-policy.html", Printed);
        Assert.Contains("Opened market://details?id=", Printed);
        Assert.Contains("Opened https://play.google.com/store/apps/developer?id=", Printed);
        Assert.True(Shown("SettingPanel"));
        Assert.False(Shown("MainPanel"));
        Assert.Contains("Unity Ads: ad shown", Printed);
        Play("MainMenuHandler.MenuBtn");
        Assert.True(Shown("MainPanel"));
        Assert.False(Shown("SettingPanel"));
        Load("MainMenu");
        Assert.False(Shown("Privacy"));
    }

    /// <summary>
    /// Escape and the exit button both lead to the quit panel. No brings the main panel back, and
    /// Yes prints the quit.
    /// </summary>
    [Fact]
    public void EscapeOrExitAsksBeforeQuitting()
    {
        Load("MainMenu");
        Play("key Escape");
        Assert.True(Shown("QuitPanel"));
        Assert.False(Shown("MainPanel"));
        Assert.Contains("Unity Ads: ad shown", Printed);
        Play("MainMenuHandler.NoBtn");
        Assert.True(Shown("MainPanel"));
        Assert.False(Shown("QuitPanel"));
        Play("MainMenuHandler.ExitClicked");
        Assert.True(Shown("QuitPanel"));
        Play("MainMenuHandler.YesBtn");
        Assert.Contains("Application quit", Printed);
    }

    /// <summary>
    /// The settings are checked twice: right after clicking, and again after a reload, when
    /// reopening the panel must restore the same four ticks from saved values. Choosing low quality
    /// maps to quality level 1.
    /// </summary>
    [Fact]
    public void SettingsAreSavedAndRestoredWhenThePanelOpens()
    {
        Load("MainMenu");
        Play("MainMenuHandler.SettingBtn", "SettingScript.SelectSteering", "SettingScript.SoundOnBtn",
            "SettingScript.MusicOnBtn", "SettingScript.LowQualityBtn");
        AssertTicks("SteeringTick", "LowTick", "SoundOn", "MusicOn");
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Load("MainMenu");
        Play("MainMenuHandler.SettingBtn");
        AssertTicks("SteeringTick", "LowTick", "SoundOn", "MusicOn");
    }

    [Fact]
    public void ChosenBusIsTheOneInTheLevel()
    {
        Load("MainMenu");
        // StartBtn is called directly rather than through Play, so the loading panel can be
        // checked before the single frame that moves to the vehicle scene.
        Script<MainMenuHandler>().StartBtn();
        Assert.True(Shown("Loading"));
        EngineHost.RunFrame();
        Assert.Equal("VehicalSelection", EngineHost.SceneName);
        // Vehicle index 1 is saved as SelectedVehicle 2, one above the index. The level then shows
        // Bus2 and hides Bus1.
        Play("VehicleSelectionScript.SelectVehicle 1");
        Assert.Equal("LevelSelection", EngineHost.SceneName);
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedVehicle"));
        Play("LevelSelectionScript.SelectLevel 0", "wait 2");
        Assert.Equal("Level1", EngineHost.SceneName);
        Assert.True(Shown("Bus2"));
        Assert.False(Shown("Bus1"));
        Assert.True(Shown("City(Clone)"));
    }

    [Fact]
    public void LevelChoiceOpensUnlockedLevelsTwoSecondsLater()
    {
        // With T_Levels 3, levels one to three are open. Level3's button is enabled with its lock
        // image at alpha 0, and Level4's button is disabled with alpha 1. Music 0 leaves the menu
        // sound at volume 0.
        PlayerPrefs.SetInt("T_Levels", 3);
        PlayerPrefs.SetInt("Music", 0);
        PlayerPrefs.SetInt("SelectedVehicle", 1);
        Load("LevelSelection");
        Assert.Equal(0, Find<AudioSource>("MainMenuSound").volume);
        Assert.True(Find<Button>("Level3").enabled);
        Assert.Equal(0, GameObject.Find("Level3").transform.GetChild(0).GetComponent<Image>().color.a);
        Assert.False(Find<Button>("Level4").enabled);
        Assert.Equal(1, GameObject.Find("Level4").transform.GetChild(0).GetComponent<Image>().color.a);
        // The load waits two seconds. At 1.9 s the loading panel shows and the scene is unchanged,
        // and after 0.1 s more Level1 is loaded. Index 2 is saved as C_Level 3, and the Level1
        // scene shows the Level3 object while hiding Level1.
        Play("LevelSelectionScript.SelectLevel 2", "wait 1.9");
        Assert.True(Shown("Loading"));
        Assert.Equal("LevelSelection", EngineHost.SceneName);
        Play("wait 0.1");
        Assert.Equal("Level1", EngineHost.SceneName);
        Assert.Equal(3, PlayerPrefs.GetInt("C_Level"));
        Assert.True(Shown("Level3"));
        Assert.False(Shown("Level1"));
        Load("LevelSelection");
        Play("LevelSelectionScript.BackClicked");
        Assert.Equal("VehicalSelection", EngineHost.SceneName);
    }

    [Fact]
    public void HudShowsCashAndFailsOnceWhenHealthRunsOut()
    {
        // The preset cash of 250 appears in the HUD. Health drains over time: after 10 s it reads
        // 0.98 to three places, and by 510 s the fail panel shows. Ten more seconds still give
        // exactly one interstitial line, so failing fires once.
        PlayerPrefs.SetInt("Cash", 250);
        LoadLevel();
        Assert.Equal("250", Find<Text>("TotalCash").text);
        Assert.Equal(0, Find<AudioSource>("GamePlaySound").volume);
        Play("wait 10");
        Assert.Equal("0", Find<Text>("PassengerCounts").text);
        Assert.Equal(0.98, Find<Image>("Health").fillAmount, 3);
        Assert.False(Shown("LevelFail"));
        Play("wait 500");
        Assert.True(Shown("LevelFail"));
        Play("wait 10");
        Assert.Single(Regex.Matches(Printed, "interstitial shown"));
    }

    [Fact]
    public void ThreeStopsCompleteTheLevel()
    {
        LoadLevel();
        // After 2 s parked at the first stop, the camera switches to Cam02 and the controls hide.
        // By 3.5 s the first passenger walks. By 11.5 s the controls return, walking stops and
        // Point1 becomes the camera target.
        Play("enter Bus1 Park1", "wait 2");
        Assert.True(Shown("Cam02"));
        Assert.False(Shown("Cam01"));
        Assert.False(Shown("Controls"));
        Play("wait 1.5");
        Assert.True(Find<Animator>("Passenger1").Bools["IsWalk"]);
        Play("wait 8");
        Assert.True(Shown("Controls"));
        Assert.False(Find<Animator>("Passenger1").Bools["IsWalk"]);
        Assert.True(Shown("Point1"));
        Assert.Equal("Point1", Script<SmoothFollow>().target.name);
        Play("wait 5");
        // Five seconds later the marker sits at x 100, to whole units.
        Assert.Equal(100, GameObject.Find("Marker").transform.position.x, 0);
        // Park parks at the stop given. The third stop completes the level, pays 500 and raises
        // T_Levels to 2.
        Park(2);
        Assert.Equal("Point2", Script<SmoothFollow>().target.name);
        Assert.False(Shown("LevelComplete"));
        Park(3);
        Assert.True(Shown("LevelComplete"));
        Assert.Equal(500, PlayerPrefs.GetInt("Cash"));
        Assert.Equal(2, PlayerPrefs.GetInt("T_Levels"));
    }

    [Fact]
    public void NextRetryAndMainMenuButtons()
    {
        LoadLevel();
        // Next from level 1 saves C_Level 2 and reloads the Level1 scene. Retry after ten seconds
        // of drain refills health to 1 and keeps C_Level at 2.
        Play("GamePlayManager.NextClicked");
        Assert.Equal("Level1", EngineHost.SceneName);
        Assert.Equal(2, PlayerPrefs.GetInt("C_Level"));
        Play("wait 10", "GamePlayManager.RetryBtn");
        Assert.Equal(1, Find<Image>("Health").fillAmount, 3);
        Assert.Equal(2, PlayerPrefs.GetInt("C_Level"));
        Play("GamePlayManager.MainBtn");
        Assert.Equal("MainMenu", EngineHost.SceneName);
    }

    [Fact]
    public void PauseHoldsTheLevelAndResumeGoesOn()
    {
        LoadLevel();
        // Health is read just after pausing. Five seconds later it is unchanged, and one second
        // after resuming it is lower, so pausing holds the drain.
        Play("GamePlayManager.pauseBtn");
        float health = Find<Image>("Health").fillAmount;
        Play("wait 5");
        Assert.True(Shown("PausePanel"));
        Assert.Equal(health, Find<Image>("Health").fillAmount);
        Play("GamePlayManager.ResumeBtn", "wait 1");
        Assert.False(Shown("PausePanel"));
        Assert.True(Find<Image>("Health").fillAmount < health);
    }

    [Fact]
    public void APassengerCountsOnceAndTheHiderHidesOne()
    {
        LoadLevel();
        // Entering the count trigger twice, with a leave in between, adds one passenger and 100
        // cash rather than two.
        Play("enter Passenger1 CountTrigger", "leave Passenger1 CountTrigger", "enter Passenger1 CountTrigger");
        Assert.Equal("1", Find<Text>("PassengerCounts").text);
        Assert.Equal(100, PlayerPrefs.GetInt("Cash"));
        Play("enter Passenger2 PassengerHider");
        Assert.False(Shown("Passenger2"));
    }

    [Fact]
    public void BusControlsWork()
    {
        // Sound 1 lets the click print. Every button is pressed once before a single 1 s wait, and
        // the checks that follow read each button's effect.
        PlayerPrefs.SetInt("Sound", 1);
        LoadLevel();
        Assert.False(Shown("FrontLights"));
        Play("GamePlayManager.FrontLightOnOff", "GamePlayManager.OffKMPHBtn", "GamePlayManager.WiperBtn 1",
            "GamePlayManager.ChangeEngineButtonCollor", "GamePlayManager.DriveBus", "GamePlayManager.ButtonClick",
            "GamePlayManager.PickButton", "wait 1");
        Assert.True(Shown("FrontLights"));
        Assert.True(Find<Animator>("KMPH").Bools["Down"]);
        Assert.False(Find<Animator>("KMPH").Bools["Up"]);
        Assert.True(Find<Animator>("Wiper1").Bools["On"] && Find<Animator>("Wiper2").Bools["On"]);
        Assert.Equal(Color.yellow, Find<Image>("EngineButton").color);
        Assert.Equal(1, Find<RCC_CarControllerV3>("Bus1").currentGear);
        Assert.Contains("Sound played: BittonClick", Printed);
        Assert.True(Find<Animator>("Passenger3").Bools["IsWalk"]);
        // Reverse sets gear -1 and also sets NGear.
        Play("GamePlayManager.ReverseBus");
        Assert.Equal(-1, Find<RCC_CarControllerV3>("Bus1").currentGear);
        Assert.True(Find<RCC_CarControllerV3>("Bus1").NGear);
    }

    [Fact]
    public void DoorOpensPassengersBoardAndDoorCloses()
    {
        LoadLevel();
        // The door animator starts disabled. Pick enables it and starts a door passenger walking,
        // and the door closes within the next six seconds.
        Assert.False(Find<Animator>("Door").enabled);
        Play("PassengerBehaviour1.Pick", "wait 1");
        Assert.True(Find<Animator>("Door").enabled);
        Assert.True(Find<Animator>("DoorPassenger2").Bools["IsWalk"]);
        Assert.False(Find<Animator>("Door").Bools["DoorClose"]);
        Play("wait 6");
        Assert.True(Find<Animator>("Door").Bools["DoorClose"]);
    }

    [Fact]
    public void DayAndNightAlternateEveryFortySeconds()
    {
        LoadLevel();
        // Reads the first main material's texture name. The first switch comes by 50 s and then
        // repeats every 40 s: Night at 50 s, Day at 90 s, Night at 130 s. The buttons switch at
        // once.
        string texture() => Script<DayNightScript>().MainMaterials[0].mainTexture.name;
        Assert.Equal("Day0", texture());
        Play("wait 50");
        Assert.Equal("Night0", texture());
        Play("wait 40");
        Assert.Equal("Day0", texture());
        Play("wait 40");
        Assert.Equal("Night0", texture());
        Play("DayNightScript.DayBtn");
        Assert.Equal("Day0", texture());
        Play("DayNightScript.NightBtn");
        Assert.Equal("Night0", texture());
    }

    [Fact]
    public void SignalTurnsRedForTheBusThenGreen()
    {
        LoadLevel();
        Assert.True(Shown("Amber"));
        // A second light started later must not take this one's turn.
        GameObject other = new GameObject("Signal2");
        foreach (string light in new[] { "Amber2", "Red2", "Green2" }) new GameObject(light).transform.parent = other.transform;
        other.AddComponent<LightEffects>();
        // The short wait lets the added light start before the bus enters. Red then holds for the
        // bus and gives way to green within five seconds.
        Play("wait 0.02", "enter Bus1 Signal");
        Assert.True(Shown("Red"));
        Assert.False(Shown("Amber"));
        Play("wait 5");
        Assert.True(Shown("Green"));
        Assert.False(Shown("Red"));
    }

    [Fact]
    public void StopMarkerFollowsTheStopCounter()
    {
        LoadLevel();
        Assert.True(Shown("Stop1"));
        Assert.False(Shown("Stop2"));
        // The stop counter is static and set directly. One short wait moves the marker from Stop1
        // to Stop2, since counter 1 means the second stop.
        ChangeTransform.CurrentBusStation = 1;
        Play("wait 0.02");
        Assert.True(Shown("Stop2"));
    }
}
