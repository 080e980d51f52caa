/*
 * Plays the glass wall jump: the car drives at 110 km/h into the Ramp. That saves JumpSpeed, slows
 * time to 0.4 and swaps to the follow camera. A hit breaks Glass1 into pieces under FractureRoot,
 * which are removed over two 2.6 second steps. After 9 more seconds, time is back to 1 and the
 * result of 110 out of 150 reads "good".
 */
using UnityEngine;
using Xunit;

public class GlassWallTests
{
    [Fact]
    public void JumpSavesTheSpeedAndBreaksTheGlass()
    {
        Game.Start("GlassWallCrashTest", ("carName", "L06"));
        Game.Do("tap glassWallGameController BeginCountDown", "wait 4", "drive 110", "enter Ramp");
        Assert.Equal(110f, PlayerPrefs.GetFloat("JumpSpeed"));
        Assert.Equal(0.4f, Time.timeScale);
        Assert.True(Game.Shown("CameraFollow") && !Game.Shown("RCCCAMERA") && !Game.Shown("MissionBack"));
        Game.Do("hit Glass1");
        var root = Game.Find("FractureRoot").transform;
        Assert.Equal("Glass1", root.GetChild(0).name);
        Assert.True(Game.Shown("Glass1/Piece1") && Game.Shown("Glass1/Piece2"));
        Game.Do("wait 2.6");
        // The pieces go first while the Glass1 holder stays. The holder itself is gone after the
        // next 2.6 seconds.
        Assert.Equal(0, root.GetChild(0).childCount);
        Game.Do("wait 2.6");
        Assert.Equal(0, root.childCount);
        Game.Do("wait 9");
        Assert.Equal((1f, "good", "result: 110/150km/h\nbest: 110/150km/h"), (Time.timeScale, Game.Text("StarsResultText"), Game.Text("CurrAndBestResultText")));
        Assert.EndsWith("110km/h", Game.Text("CrashSpeedString"));
        Assert.False(Game.Find("L06").GetComponent<RCC_CarControllerV3>().canControl);
        // Finishing the round adds one to SessionLevelsCompleted from the zero left by Game.Start.
        Assert.Equal(1, PlayerPrefs.GetInt("SessionLevelsCompleted"));
    }
}
