/*
 * Checks the head-on wall round. A saved 150 km/h shows as the start record with the second star
 * full and the third empty. PreImpact takes control away, and the first wall hit ejects the dummy,
 * which the camera follows at 0.4 time scale. After 9 seconds, 160 km/h is saved and rated "good".
 * WallCrash clears the fractured wall.
 */
using UnityEngine;
using Xunit;

public class HeadOnWallTests
{
    [Fact]
    public void WallRoundEjectsOnceAndShowsTwoStars()
    {
        Game.Start("HeadOnCrashTest", ("carName", "L06"), ("HeadOnCrashSpeed", 150f));
        Game.Do("wait 1.5");
        Assert.Equal(("150/210 km/h", "fullStar", "emptyStar"), (Game.Text("startRecord"), Game.Stars("HeadOnWallCrashTestGameController")[1], Game.Stars("HeadOnWallCrashTestGameController")[2]));
        Assert.True(Game.Shown("InstructionsPanel"));
        Game.Do("tap HeadOnWallCrashTestGameController BeginCountDown", "wait 4", "drive 160", "enter PreImpact");
        var car = Game.Find("L06");
        Assert.False(car.GetComponent<RCC_CarControllerV3>().canControl || Game.Shown("dashboard"));
        var output = Game.Do("hit Wall", "hit Wall");
        // Two hits give two pieces, so the ejection message appears once.
        Assert.Equal(2, output.Split("EJECT COLLISION").Length);
        var hips = Game.Find("Dummy").GetComponent<Character>().hips;
        // The hips get the car's forward plus 0.7 up, times half the speed. With forward (0, 0, 1)
        // at 160 km/h that is (0, 56, 80).
        Assert.Equal((car.transform.forward + new Vector3(0, 0.7f, 0)) * 160 * 0.5f, hips.velocity);
        Assert.Equal((0.4f, hips.transform), (Time.timeScale, Game.Get<CameraFollow>().target));
        Game.Do("wait 9");
        Assert.Equal(160f, PlayerPrefs.GetFloat("HeadOnCrashSpeed"));
        Assert.Equal((1f, "good", "result: 160/210km/h\nbest: 160/210km/h"), (Time.timeScale, Game.Text("StarsResultText"), Game.Text("CurrAndBestResultText")));
        Game.Do("tap HeadOnWallCrashTestGameController WallCrash", "wait 2.1");
        Assert.Equal(0, Game.Find("FractureRoot").transform.childCount);
    }
}
