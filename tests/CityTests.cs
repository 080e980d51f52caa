/*
 * Plays the City checkpoint course from countdown to finish and checks the saved time and stars.
 * With no saved time, the start record reads 300 seconds and shows one full star. The countdown
 * plays three pips and then GO, and shows the controls. Driving through CP0 to CP2 after about 100
 * seconds stores CityTime. Host.Start keeps the prefs, so the reload shows that time with three
 * stars.
 */
using UnityEngine;
using Xunit;

public class CityTests
{
    [Fact]
    public void CheckpointDriveSavesTheFinishTimeAndItsStars()
    {
        Game.Start("City", ("carName", "L06"));
        var output = Game.Do("wait 0.2", "tap CountdownTimer StartCountdown", "tap CityGameController StartTimer");
        Assert.Equal(("300 seconds", "fullStar", "emptyStar", "0"), (Game.Text("startRecord"), Game.Stars("CityGameController")[0], Game.Stars("CityGameController")[1], Game.Text("timerText")));
        Assert.True(Game.Shown("CP0") && Game.Shown("finishCarContainer/L06"));
        Assert.Equal("3", Game.Sprite("timerIcon"));
        output += Game.Do("wait 4");
        // Splitting on the sound line gives one more piece than there are matches, so the minus
        // one counts the pips.
        Assert.Equal(3, output.Split("Sound playing: pip").Length - 1);
        Assert.Contains("Sound playing: GO", output);
        Assert.False(Game.Shown("timerIcon"));
        Assert.True(Game.Shown("controls") && Game.Shown("pauseBtn"));
        Game.Do("wait 100", "enter CP0");
        Assert.True(!Game.Shown("CP0") && Game.Shown("CP1"));
        Game.Do("enter CP1", "enter CP2", "wait 2");
        // The range of 99 to 101 allows for frame steps around the 100 seconds waited before the
        // first checkpoint.
        Assert.InRange(PlayerPrefs.GetInt("CityTime"), 99, 101);
        Assert.Equal(("Successfull", "fullStar"), (Game.Text("Itog"), Game.Sprite("EndStars2")));
        Assert.StartsWith("finish time: ", Game.Text("endResult"));
        Assert.False(Game.Find("CarContainer/L06").GetComponent<RCC_CarControllerV3>().canControl || Game.Shown("dashboard"));

        Host.Start("City");
        Game.Do("wait 0.2");
        Assert.Equal(PlayerPrefs.GetInt("CityTime") + " seconds", Game.Text("startRecord"));
        Assert.Equal(new[] { "fullStar", "fullStar", "fullStar" }, Game.Stars("CityGameController"));
    }
}
