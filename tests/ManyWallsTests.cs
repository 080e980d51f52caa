/*
 * Checks the many-walls round. Before the start the camera is CINEMATIC and the best reads "0 /13
 * walls". Driving backwards shows the wrong-way text until the car goes forward again. PreWall
 * sets 0.3 slow motion and a closer TPS camera. After the walls are hit, slowing to 20 km/h raises
 * the time scale to 0.7. Stopping ends the round with the count of 5 saved and one star.
 */
using UnityEngine;
using Xunit;

public class ManyWallsTests
{
    [Fact]
    public void FiveWallsSaveFiveAndOneStar()
    {
        Game.Start("ManyWallsCrashTest", ("carName", "L06"));
        Game.Do("wait 0.2");
        Assert.Equal("0 /13 walls", Game.Text("bestResult"));
        Assert.Equal(RCC_Camera.CameraMode.CINEMATIC, Game.Get<RCC_Camera>().cameraMode);
        // The short reverse at -20 km/h is what shows WrongWayText. Driving forward again hides
        // it.
        Game.Do("tap ManyWallsCTGameController GameStart", "wait 4", "drive 120", "wait 0.5", "drive -20", "wait 0.2");
        Assert.True(Game.Shown("WrongWayText"));
        Game.Do("drive 120", "wait 0.1");
        Assert.False(Game.Shown("WrongWayText"));
        Game.Do("enter PreWall");
        var camera = Game.Get<RCC_Camera>();
        Assert.Equal((0.3f, 6f, 3f), (Time.timeScale, camera.TPSDistance, camera.TPSHeight));
        Assert.True(Game.Shown("SlowMoOnOff") && !Game.Shown("dashboard"));
        Game.Do("hit Wall1", "hit Wall2", "hit Wall3", "hit Wall4", "hit Wall5", "drive 20", "wait 1");
        Assert.Equal(0.7f, Time.timeScale);
        Assert.Equal(5, Game.Find("FractureRoot").transform.childCount);
        Game.Do("drive 0", "wait 8");
        Assert.Equal(5, PlayerPrefs.GetInt("WallsCrashed"));
        Assert.Equal(("poor", "result: 5/13walls\nbest: 5/13walls"), (Game.Text("StarsResultText"), Game.Text("CurrAndBestResultText")));
        // Only the first star has a sprite. The second has none, which matches the single star for
        // 5 walls.
        Assert.Equal((null, "fullStar"), (Game.Sprite("StarsImages1"), Game.Sprite("StarsImages0")));
        Assert.EndsWith("120km/h", Game.Text("CrashSpeedString"));
        Assert.Equal(1, PlayerPrefs.GetInt("SessionLevelsCompleted"));
        Assert.False(Game.Shown("RCCCAMERA"));
    }
}
