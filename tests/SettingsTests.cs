/*
 * Drives the menu and crash-test scenes through Game's scripted commands to check the settings:
 * music volume and playlist, graphics quality, steering control scheme, slow motion with the NoS
 * gauge, and the pause-menu interstitial. Each test begins with Game.Start, sometimes seeding
 * saved values as name–value pairs. It then issues commands through Game.Do and asserts on the
 * scene objects, PlayerPrefs, QualitySettings, Time.timeScale or the logged output that Game.Do
 * returns.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests
{
    [Fact]
    public void MusicSliderSavesTheVolume()
    {
        Game.Start("Menu");
        // The short wait lets the menu load the volume before the slider is read; a fresh start
        // expects 20.
        Game.Do("wait 0.1");
        var slider = Game.Find("MusicVolumeSlider");
        Assert.Equal(20, slider.GetComponent<Slider>().value);
        // Firing the handler after setting 55 stores 55 as an integer, while the log shows it on a
        // 0–1 scale, so 55 becomes 0.55.
        var output = Game.Do("set MusicVolumeSlider 55", "tap MusicVolumeSlider SetMusicVolumeBySlider");
        Assert.Equal(55, PlayerPrefs.GetInt("MusicVolume"));
        Assert.Contains("Music volume: 0.55", output);
        // The slider is moved to 10 without the handler and the object is toggled, to check that
        // re-enabling reloads the saved 55 instead of keeping 10.
        slider.GetComponent<Slider>().value = 10;
        slider.SetActive(false);
        slider.SetActive(true);
        Assert.Equal(55, slider.GetComponent<Slider>().value);
    }

    [Fact]
    public void PlaylistMovesOnAfterEachTrackAndLoops()
    {
        Game.Start("Menu");
        // Track1 must start between 2.9 and 3.1 seconds after the menu opens, and five seconds
        // later the playlist has wrapped back to Track0.
        var output = Game.Do("wait 2.9");
        Assert.DoesNotContain("Music playing: Track1", output);
        output = Game.Do("wait 0.2");
        Assert.Contains("Music playing: Track1", output);
        output = Game.Do("wait 5");
        Assert.Contains("Music playing: Track0", output);
    }

    [Fact]
    public void QualitySliderSetsTheLevel()
    {
        Game.Start("Menu");
        Game.Do("wait 0.1");
        Assert.Equal((0, "low"), (QualitySettings.GetQualityLevel(), Game.Text("qualityName")));
        // The label and the quality level are set by separate handlers, so both are tapped;
        // targetSlider's 0.42 is expected to reach GetSliderValue scaled by 100, as 42.
        Game.Do("set GraphicSlider 2", "tap GraphicSlider DisplayQualityName", "tap GraphicSlider ChangeQualityLevel", "set targetSlider 0.42", "wait 0.1");
        Assert.Equal((2, "high"), (QualitySettings.GetQualityLevel(), Game.Text("qualityName")));
        Assert.Equal(42, Game.Find("GetSliderValue").GetComponent<Slider>().value, 3);
        // Restarting with FirstLaunch 0 checks that the chosen level survives a relaunch rather
        // than falling back to low.
        Game.Start("Menu", ("FirstLaunch", 0));
        Game.Do("wait 0.1");
        Assert.Equal("high", Game.Text("qualityName"));
    }

    [Fact]
    public void ControlSchemeIsMarkedAndKept()
    {
        // With both flags true, the first assert shows the steering wheel wins, so only its button
        // is green.
        RCC_Settings.Instance.useSteeringWheelForSteering = RCC_Settings.Instance.useAccelerometerForSteering = true;
        Game.Start("WallCrashTest", ("carName", "L06"));
        Game.Do("wait 0.1");
        var buttons = Game.Get<ControlButtons>();
        Assert.Equal((Color.green, Color.white), (buttons.SteeringWheel.color, buttons.Acelerometr.color));
        // Index 1 selects the accelerometer and clears the steering-wheel flag; the choice must
        // outlive a scene restart.
        Game.Do("tap ControlButtons ChangeControl 1");
        Assert.Equal((Color.white, Color.green, Color.white), (buttons.Arrows.color, buttons.Acelerometr.color, buttons.SteeringWheel.color));
        Assert.True(RCC_Settings.Instance.useAccelerometerForSteering && !RCC_Settings.Instance.useSteeringWheelForSteering);
        Game.Do("tap CrashTestGameController Restart", "wait 1");
        Assert.Equal(Color.green, Game.Get<ControlButtons>().Acelerometr.color);
        // Index 0 selects the arrows and turns both steering flags off.
        Game.Do("tap ControlButtons ChangeControl 0");
        Assert.False(RCC_Settings.Instance.useAccelerometerForSteering || RCC_Settings.Instance.useSteeringWheelForSteering);
        Assert.Equal(Color.green, Game.Get<ControlButtons>().Arrows.color);
    }

    [Fact]
    public void SlowMotionToggleAndNoSGauge()
    {
        Game.Start("WallCrashTest", ("carName", "L06"));
        Game.Do("tap CrashTestGameController BeginCountDown", "wait 4");
        Assert.Equal("SlowMo: OFF", Game.Text("OnOff"));
        Game.Do("tap SlowMoOnOff ToggleSlowMo");
        Assert.Equal((0.3f, "SlowMo: ON"), (Time.timeScale, Game.Text("OnOff")));
        Game.Do("tap SlowMoOnOff ToggleSlowMo");
        Assert.Equal((1f, "SlowMo: OFF"), (Time.timeScale, Game.Text("OnOff")));
        // A time scale set outside the toggle still reads ON, and NoS 40 fills the gauge to 0.4,
        // compared to three decimals.
        Time.timeScale = 0.7f;
        Game.Find("L06").GetComponent<RCC_CarControllerV3>().NoS = 40;
        Game.Do("wait 0.1");
        Assert.Equal("SlowMo: ON", Game.Text("OnOff"));
        Assert.Equal(0.4f, Game.Find("NoSFILL").GetComponent<Image>().fillAmount, 3);
    }

    [Fact]
    public void PauseShowsTheInterstitialAndRequestsTheNext()
    {
        Game.Start("Loader", ("FirstLaunch", 0), ("carName", "L06"));
        // Walks from the Loader through the garage into the level, where an interstitial has been
        // requested; pausing must then show it, destroy it and request the next, in exactly that
        // order.
        var output = Game.Do("wait 3", "tap Menu DriveButton", "wait 1", "tap GarageController ShowGUI L06", "tap GarageController PlayerGetIn", "wait 1", "tap levelSelect LoadLevel", "wait 1");
        Assert.Equal("WallCrashTest", Game.Scene);
        Assert.Contains("Interstitial requested", output);
        output = Game.Do("tap PauseButton ShowAd");
        Assert.Equal("Interstitial shown: YOUR_AD_UNIT_ID\nInterstitial destroyed: YOUR_AD_UNIT_ID\nInterstitial requested: YOUR_AD_UNIT_ID\n", output);
    }
}
