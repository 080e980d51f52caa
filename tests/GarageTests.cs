/*
 * Covers the path from the menu through dummy choice to the garage and the showroom. The menu
 * opens its store and site links and resets SessionLevelsCompleted. Its Drive button goes to
 * ManekenChoose when FirstLaunch is unset, and to the garage when FirstLaunch is 0. The chosen
 * dummy index is saved as Maneken, and ManekenLoader and CarManekenLoad use it to seat that dummy.
 * In the garage, ShowGUI fills the stats for a car and saves carName. PlayerGetIn then loads
 * "garage 1" with only that car active. The colour sliders tint the body material.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests
{
    [Fact]
    public void MenuRoutesTheStartAndOpensTheLinks()
    {
        Game.Start("Menu", ("SessionLevelsCompleted", 2));
        var output = Game.Do("wait 0.1", "tap Menu RateUs", "tap Menu MoreGames", "tap Menu PrivacyPolicy");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.EvvoZo.CrashTestGame", output);
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=EvvoZo", output);
        Assert.Contains("OpenURL https://sites.google.com/site/evvozoprod/", output);
        Assert.Equal(RCC_Settings.BehaviorType.Simulator, RCC_Settings.Instance.behaviorType);
        // The default of -1 tells a missing key apart from a reset to 0.
        Assert.Equal(0, PlayerPrefs.GetInt("SessionLevelsCompleted", -1));
        // With no FirstLaunch key, Drive goes to ManekenChoose. The second start below sets
        // FirstLaunch to 0 and goes straight to the garage.
        Game.Do("tap Menu DriveButton", "wait 1");
        Assert.Equal("ManekenChoose", Game.Scene);

        Game.Start("Menu", ("FirstLaunch", 0));
        Game.Do("wait 0.1", "tap Menu DriveButton", "wait 1");
        Assert.Equal("garage", Game.Scene);
    }

    [Fact]
    public void ChosenDummyIsSavedAndSeatedInTheGarage()
    {
        Game.Start("ManekenChoose");
        // Next, Next, Previous moves from index 0 to 2 and back to 1, so the camera ends on
        // Maneken1.
        Game.Do("wait 0.1", "tap ManekenChoose NextManeken", "tap ManekenChoose NextManeken", "tap ManekenChoose PreviousManeken", "wait 0.5");
        var slide = Game.Get<CameraSlide>();
        Assert.Equal("Maneken1", slide.endPos.name);
        Assert.True(slide.transform.position.z > -10);
        // From index 1, Previous goes to 0 and then wraps to Maneken2, so the selection wraps
        // below the first dummy.
        Game.Do("tap ManekenChoose PreviousManeken", "tap ManekenChoose PreviousManeken");
        Assert.Equal("Maneken2", slide.endPos.name);
        // Next twice from Maneken2 wraps to 0 and then to 1. ChooseManeken then saves Maneken as 1
        // and FirstLaunch as 0.
        Game.Do("tap ManekenChoose NextManeken", "tap ManekenChoose NextManeken", "tap ManekenChoose ChooseManeken", "wait 1");
        Assert.Equal("garage", Game.Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("Maneken"));
        var walker = Game.Get<ManekenLoader>();
        Assert.Equal(-5, walker.transform.position.z);
        Assert.True(walker.Manekens[1].activeSelf && !walker.Manekens[0].activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("SpawnPoint"));
        Assert.Equal(0, PlayerPrefs.GetInt("FirstLaunch", 1));

        // Reloading with the saved prefs puts the dummy loader at z 5 instead of the first visit's
        // -5.
        Host.Start("garage");
        Game.Do("wait 0.1");
        Assert.Equal(5, Game.Get<ManekenLoader>().transform.position.z);
    }

    [Fact]
    public void PickedCarIsDrivenAndTakenToTheShowroom()
    {
        Game.Start("garage", ("Maneken", 1));
        var output = Game.Do("wait 0.1", "tap GarageController ShowGUI L08");
        var garage = Game.Get<GarageController>();
        // These are the L08 stat bars. ShowGUI also saves carName, which the showroom scene reads
        // later.
        Assert.Equal(new[] { 0.7f, 0.6f, 0.7f }, new[] { garage.TopSpeed.fillAmount, garage.Acceleration.fillAmount, garage.Control.fillAmount });
        Assert.Equal("lada 2108", garage.CarMarkText.text);
        Assert.True(garage.GetInButton.interactable && garage.GetInButton.transform.localScale.x == 1.5f);
        Assert.Equal("L08", PlayerPrefs.GetString("carName"));
        Game.Do("tap GarageController HideGUI");
        Assert.Equal("SELECT CAR FOR TEST", garage.MissionText.text);
        Assert.False(garage.CarStatsWindow.activeSelf);

        output += Game.Do("tap GarageController ShowGUI L08", "tap GarageController StartEngineEpta");
        Assert.Contains("L08: engine started", output);
        Assert.Equal("PREPARE CAR FOR TEST", garage.MissionText.text);
        Assert.True(garage.CP.activeSelf && garage.Controls.activeSelf && garage.Dashboard.activeSelf);
        var car = Game.Find("L08");
        // Getting out hides the dummy and takes away control. The wall hit is counted by the
        // WallsController singleton.
        Game.Do("tap GarageController PlayerGetOut", "hit GarageWall");
        Assert.False(car.GetComponent<CarManeken>().Maneken.activeSelf);
        Assert.False(car.GetComponent<RCC_CarControllerV3>().canControl);
        Assert.Equal(1, WallsController.Instance.destructedWalls);

        Game.Do("tap GarageController PlayerGetIn", "wait 1");
        Assert.Equal("garage 1", Game.Scene);
        // Only L08 is active among the objects that carry CarBodyMaterials, and its seated dummy
        // is index 1, from the Maneken pref.
        Assert.Equal(new[] { "L08" }, Engine.Objects.Where(g => g.activeSelf && g.GetComponent<CarBodyMaterials>() != null).Select(g => g.name));
        var camera = Game.Get<RCC_Camera>();
        Assert.Equal("L08", camera.playerCar.name);
        Assert.Equal(RCC_Camera.CameraMode.AUTOROT, camera.cameraMode);
        Assert.True(camera.playerCar.GetComponent<CarManekenLoad>().Manekens[1].activeSelf);
    }

    [Fact]
    public void SliderColourPaintsTheBody()
    {
        Game.Start("garage 1", ("carName", "L08"));
        // Sliders set to 1, 0, 0 give opaque red once SetCarColor applies them.
        Game.Do("set redSlider 1", "set greenSlider 0", "set blueSlider 0", "wait 0.1", "tap CarBodyColor SetCarColor");
        var paint = Game.Find("L08").GetComponent<CarBodyMaterials>().BodyMaterial.color;
        Assert.Equal((1f, 0f, 0f, 1f), (paint.r, paint.g, paint.b, paint.a));
        var buttons = Game.Get<PaintModeButtons>();
        // The selected paint mode's button turns green and the other turns back to white.
        Game.Do("tap PaintModeButtons SelectSmokeColor");
        Assert.Equal((Color.green, Color.white), (buttons.SmokeColor.color, buttons.BodyColor.color));
        Game.Do("tap PaintModeButtons SelectBodyColor");
        Assert.Equal((Color.white, Color.green), (buttons.SmokeColor.color, buttons.BodyColor.color));
    }
}
