/*
 * Plays wall-crash rounds with the L06 car through Game's scripted commands and checks the
 * ejection, the saved best speed, the star rating and the result texts. Round runs one full
 * countdown, drive, wall hit and dummy finish at a given speed and returns the logged output.
 * Tests seed CrashTestWallMaxSpeed to check how a new result compares with the stored best.
 */
using UnityEngine;
using Xunit;

public class WallCrashTests
{
    /// <summary>
    /// The four-second wait covers the countdown before driving, and the six-second wait after the
    /// dummy finishes comes before any result is read.
    /// </summary>
    static string Round(int kmh) => Game.Do("tap CrashTestGameController BeginCountDown", "tap CountdownLamps StartCountdown", "wait 4",
        $"drive {kmh}", "enter SpeedTrigger", "hit Wall", "hit Dummy Finish", "wait 6");

    [Fact]
    public void EjectionEndsTheRoundAndSavesTheRecord()
    {
        Game.Start("WallCrashTest", ("carName", "L06"));
        Game.Do("tap CrashTestGameController BeginCountDown", "tap CountdownLamps StartCountdown", "wait 4", "drive 150", "enter SpeedTrigger", "hit Wall");
        var car = Game.Find("L06");
        var dummy = Game.Find("Dummy");
        Assert.Equal(150, CrashTestGameController.Instance.speed);
        // On impact the game slows to 0.4, hides the dummy inside the car and the car camera, and
        // follows the ejected dummy's hips.
        Assert.Equal(0.4f, Time.timeScale);
        Assert.False(car.GetComponent<CarManeken>().Maneken.activeSelf || Game.Shown("RCCCAMERA"));
        Assert.Equal(dummy.GetComponent<Character>().hips.transform, Game.Get<CameraFollow>().target);
        // The launch velocity is the car's forward plus 0.7 upward, times the speed, times 0.9: at
        // 150 that is (forward + (0, 0.7, 0)) × 135.
        var velocity = (car.transform.forward + new Vector3(0, 0.7f, 0)) * 150 * 0.9f;
        Assert.Equal(velocity, dummy.GetComponent<Character>().hips.velocity);
        float z = dummy.transform.position.z;
        // A second wall hit must not launch the dummy again.
        Game.Do("hit Wall");
        Assert.Equal(z, dummy.transform.position.z);

        Game.Do("hit Dummy Finish", "wait 6");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(150, PlayerPrefs.GetInt("CrashTestWallMaxSpeed"));
        Assert.Equal(("good", "result: 150/200km/h\nbest: 150/200km/h"), (Game.Text("StarsResultText"), Game.Text("CurrAndBestResultText")));
        Assert.EndsWith("150km/h", Game.Text("CrashSpeedString"));
        Assert.Equal(1, PlayerPrefs.GetInt("SessionLevelsCompleted"));
    }

    [Fact]
    public void LowerRoundKeepsTheBest()
    {
        Game.Start("WallCrashTest", ("carName", "L06"), ("CrashTestWallMaxSpeed", 150));
        Game.Do("wait 0.1");
        // A stored best of 150 out of 200 shows two of three stars on the start screen.
        Assert.Equal(new[] { "fullStar", "fullStar", "emptyStar" }, Game.Stars("CrashTestUIController"));
        Assert.Equal("150/200 km/h", Game.Text("startRecord"));
        Round(100);
        Assert.Equal(150, PlayerPrefs.GetInt("CrashTestWallMaxSpeed"));
        Assert.Equal("result: 100/200km/h\nbest: 150/200km/h", Game.Text("CurrAndBestResultText"));
    }

    [Fact]
    public void FastRoundShowsThreeStarsAndTheLevelReopens()
    {
        Game.Start("WallCrashTest", ("carName", "L06"));
        // At 290 km/h the round rates excellent with the third star filled, and after a restart
        // the start screen shows three stars from the saved best.
        Round(290);
        Assert.Equal("excellent", Game.Text("StarsResultText"));
        Assert.Equal("fullStar", Game.Sprite("StarsImages2"));
        Game.Do("tap CrashTestGameController Restart", "wait 1");
        Assert.Equal(new[] { "fullStar", "fullStar", "fullStar" }, Game.Stars("CrashTestUIController"));
    }
}
