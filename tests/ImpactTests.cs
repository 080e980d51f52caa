/*
 * Checks the ramp, side and two-car side impact rounds through the shared Round helper. Each round
 * saves its impact speed under its own key. After the wait, each shows a rating and "result:
 * current/210km/h" with the best. A lower speed keeps the saved best. Speeds past 210 are saved as
 * they are and rated "excellent" in green. The ramp triggers also switch the RCC camera modes and
 * its far clip plane before the round.
 */
using UnityEngine;
using Xunit;

public class ImpactTests
{
    /// <summary>
    /// Starts the countdown and waits 4 seconds for it to end. It then sets the speed and drives
    /// into ImpactTrigger.
    /// </summary>
    static void Round(string controller, int kmh) =>
        Game.Do($"tap {controller} BeginCountDown", "wait 4", $"drive {kmh}", "enter ImpactTrigger");

    [Fact]
    public void RampImpactHandsTheCameraOverAndShowsTwoStars()
    {
        Game.Start("RampCrashTest", ("carName", "L06"));
        // RampTrigger sets the camera's far clip plane to 250. TopCamStart switches to the top
        // view, and TopCamEnd switches back to TPS.
        Game.Do("enter RampTrigger", "enter TopCamStart");
        Assert.Equal(250, Game.Find("RampTrigger").GetComponent<rampTrigger>().cam.farClipPlane);
        Assert.Equal(RCC_Camera.CameraMode.TOP, Game.Get<RCC_Camera>().cameraMode);
        Game.Do("enter TopCamEnd");
        Assert.Equal(RCC_Camera.CameraMode.TPS, Game.Get<RCC_Camera>().cameraMode);
        Round("RampCrashTestGameController", 180);
        Assert.Equal(180f, PlayerPrefs.GetFloat("RampImpactSpeed"));
        // On impact, the RCC camera and dashboard hide, CameraFollow takes the car, and the camera
        // slide starts.
        Assert.False(Game.Shown("RCCCAMERA") || Game.Shown("dashboard"));
        Assert.Equal("L06", Game.Get<CameraFollow>().target.name);
        Assert.True(CamSlide.Instance.sliding);
        Game.Do("wait 9");
        Assert.Equal((1f, "good", "result: 180/210km/h\nbest: 180/210km/h"), (Time.timeScale, Game.Text("StarsResultText"), Game.Text("CurrAndBestResultText")));
        Assert.False(Game.Find("L06").GetComponent<RCC_CarControllerV3>().canControl);
    }

    [Fact]
    public void SideImpactKeepsTheBestAndShowsItsStars()
    {
        Game.Start("SideImpactCrashTest", ("carName", "L06"), ("SideImpactSpeed", 150f));
        Game.Do("wait 0.1");
        Assert.Equal(("150/210 km/h", "emptyStar"), (Game.Text("startRecord"), Game.Stars("SideImpactGameController")[2]));
        Round("SideImpactGameController", 75);
        Game.Do("wait 9");
        // A 75 km/h round leaves the saved 150 in place. The text shows 75 as the result and 150
        // as the best.
        Assert.Equal(150f, PlayerPrefs.GetFloat("SideImpactSpeed"));
        Assert.Equal(("poor", "result: 75/210km/h\nbest: 150/210km/h"), (Game.Text("StarsResultText"), Game.Text("CurrAndBestResultText")));
    }

    [Fact]
    public void TwoCarSideImpactSlowsTimeAndShowsThreeStars()
    {
        Game.Start("SideImpact2CarsCrashTest", ("carName", "L06"));
        Round("SideImpact2CarsGameController", 220);
        // At 6.5 seconds the two-car impact has slowed time to 0.4. It is back to 1 after 9
        // seconds in all.
        Game.Do("wait 6.5");
        Assert.Equal(0.4f, Time.timeScale);
        Game.Do("wait 2.5");
        Assert.Equal(220f, PlayerPrefs.GetFloat("SideImpact2CarsCrashSpeed"));
        Assert.Equal((1f, "excellent", "result: 220/210km/h\nbest: 220/210km/h"), (Time.timeScale, Game.Text("StarsResultText"), Game.Text("CurrAndBestResultText")));
        Assert.Equal(Color.green, Game.Find("StarsResultText").GetComponent<UnityEngine.UI.Text>().color);
    }
}
