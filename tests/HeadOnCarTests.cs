/*
 * Checks the head-on car round. A bot copy of the player's car chases it and is enabled once the
 * countdown ends. Impact at 90 km/h slows time to 0.1 and hides the dashboard and RCC camera. The
 * end camera is placed 20 to 25 units ahead and slides toward the bot. After 12 seconds the speed
 * is saved, the result reads "poor", and both cars stop. Back2Garage then loads "garage 1".
 */
using UnityEngine;
using Xunit;

public class HeadOnCarTests
{
    [Fact]
    public void HeadOnRoundSavesTheSpeedAndOneStar()
    {
        Game.Start("HeadOnCarCrashTest", ("carName", "L06"));
        Game.Do("wait 0.1");
        var bot = Game.Find("BotCarContainer/L06").GetComponent<RCC_AICarController>();
        Assert.Equal("L06", bot.targetChase.name);
        Game.Do("tap HeadOnCarCrashTestGameController GameStart", "wait 4");
        Assert.True(bot.enabled && Game.Shown("dashboard"));
        Game.Do("drive 90", "wait 4");
        var car = Game.Find("CarContainer/L06").transform;
        var endCamera = Game.Find("endCam");
        Assert.Equal(0.1f, Time.timeScale);
        Assert.InRange(endCamera.transform.position.z - car.position.z, 20, 25);
        Assert.Equal(bot.transform, endCamera.GetComponent<CameraSlide>().endPos);
        Assert.False(Game.Shown("RCCCAMERA") || Game.Shown("dashboard"));
        Game.Do("wait 12");
        Assert.Equal(90f, PlayerPrefs.GetFloat("HeadOnCarCrashSpeed"));
        Assert.Equal(("poor", "result: 90/150km/h\nbest: 90/150km/h"), (Game.Text("StarsResultText"), Game.Text("CurrAndBestResultText")));
        Assert.False(bot.enabled || car.GetComponent<RCC_CarControllerV3>().canControl);
        // Either outcome passes: the rate-us panel on this round, or a session count of 1.
        Assert.True(Game.Shown("rateUsPanel") || PlayerPrefs.GetInt("SessionLevelsCompleted") == 1);
        Game.Do("tap HeadOnCarCrashTestGameController Back2Garage", "wait 1");
        Assert.Equal("garage 1", Game.Scene);
    }
}
