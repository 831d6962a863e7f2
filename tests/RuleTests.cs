/*
 * Checks the branches play depends on: visit counting for the rate prompt, default and saved
 * settings, park-meter timing, stop payouts and unlocks, Next on the last level, and toggles that
 * switch back.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules and branches that play rests on.
/// </summary>
public class RuleTests : GameTest
{
    [Fact]
    public void RatePromptShowsOnEverySecondVisitUntilRated()
    {
        // Four loads show the prompt on visits two and four. After rating, the second of two
        // further loads does not show it.
        bool[] prompts = Enumerable.Range(0, 4).Select(visit => { Load("MainMenu"); return Shown("RateUs"); }).ToArray();
        Assert.Equal(new[] { false, true, false, true }, prompts);
        Play("MainMenuHandler.RateBtn");
        Load("MainMenu");
        Load("MainMenu");
        Assert.False(Shown("RateUs"));
    }

    [Fact]
    public void SettingsTicksFollowSavedValuesOrTheSceneDefaults()
    {
        Load("MainMenu");
        Play("MainMenuHandler.SettingBtn");
        // With nothing saved, the defaults are buttons, high, sound off and music off. Controls 2
        // selects tilt and Quality 3 selects medium, while sound and music stay off.
        AssertTicks("ButtonsTick", "HighTick", "SoundOff", "MusicOff");
        PlayerPrefs.SetInt("Controls", 2);
        PlayerPrefs.SetInt("Quality", 3);
        Load("MainMenu");
        Play("MainMenuHandler.SettingBtn");
        AssertTicks("TiltTick", "MediumTick", "SoundOff", "MusicOff");
    }

    [Fact]
    public void TheParkMeterFillsOnlyWhileInsideForAboutTwoSeconds()
    {
        LoadLevel();
        // Leaving after one second resets the filler to 0. Staying 1.9 s keeps the controls, and
        // the full 2 s hides them.
        Play("enter Bus1 Park1", "wait 1", "leave Bus1 Park1");
        Assert.Equal(0, Find<Image>("ParkFiller").fillAmount);
        Play("enter Bus1 Park1", "wait 1.9");
        Assert.True(Shown("Controls"));
        Play("wait 0.1");
        Assert.False(Shown("Controls"));
    }

    [Fact]
    public void OnlyTheThirdStopPaysOnceAndOnlyTheHighestLevelUnlocks()
    {
        PlayerPrefs.SetInt("T_Levels", 3);
        LoadLevel(1);
        // Stop 2 pays nothing, and stop 3 pays 500 once even when called twice. Level 1 leaves
        // T_Levels at 3, while level 3 raises it to 4 and pays 700 more, reaching 1200.
        ChangeTransform.CurrentBusStation = 2;
        Script<GamePlayManager>().GameComplete_OnStop();
        Assert.Equal(0, PlayerPrefs.GetInt("Cash"));
        ChangeTransform.CurrentBusStation = 3;
        Script<GamePlayManager>().GameComplete_OnStop();
        Script<GamePlayManager>().GameComplete_OnStop();
        Assert.Equal(500, PlayerPrefs.GetInt("Cash"));
        Assert.Equal(3, PlayerPrefs.GetInt("T_Levels"));
        LoadLevel(3);
        ChangeTransform.CurrentBusStation = 3;
        Script<GamePlayManager>().GameComplete_OnStop();
        Assert.Equal(1200, PlayerPrefs.GetInt("Cash"));
        Assert.Equal(4, PlayerPrefs.GetInt("T_Levels"));
    }

    [Fact]
    public void NextAfterTheNinthLevelReturnsToTheMainMenu()
    {
        // Level 9 is the last level, so Next goes to MainMenu.
        LoadLevel(9);
        Play("GamePlayManager.NextClicked");
        Assert.Equal("MainMenu", EngineHost.SceneName);
    }

    [Fact]
    public void BusTogglesSwitchBackAndClicksAreSilentWithSoundOff()
    {
        LoadLevel();
        // Each toggle is pressed twice, and the wipers are turned on then off, so everything ends
        // in its starting state. Sound is never set, so the click prints nothing.
        Play("GamePlayManager.FrontLightOnOff", "GamePlayManager.FrontLightOnOff", "GamePlayManager.WiperBtn 1",
            "GamePlayManager.WiperBtn 0", "GamePlayManager.ChangeEngineButtonCollor",
            "GamePlayManager.ChangeEngineButtonCollor", "GamePlayManager.ButtonClick");
        Assert.False(Shown("FrontLights"));
        Assert.True(Find<Animator>("Wiper1").Bools["Off"]);
        Assert.False(Find<Animator>("Wiper2").Bools["On"]);
        Assert.Equal(Color.white, Find<Image>("EngineButton").color);
        Assert.DoesNotContain("Sound played", Printed);
    }
}
