/*
 * Checks the garage checkpoint race. Starting the engine loads an L08 bot, disabled, and no bot of
 * the player's L06. StartCP sets the mission text and shows CP0 and an arrow that turns toward the
 * active checkpoint each frame. Entering CP0 enables the bot and plays the MissionChange
 * animation. CP2 ends the race on the level select panel. A wall hit still counts afterwards.
 */
using UnityEngine;
using Xunit;

public class RaceTests
{
    [Fact]
    public void RaceEnablesTheBotAndEndsInLevelSelect()
    {
        Game.Start("garage");
        Game.Do("wait 0.1", "tap GarageController ShowGUI L06", "tap GarageController StartEngineEpta", "wait 0.1");
        var bot = Game.Find("BotLoader/L08").GetComponent<RCC_AICarController>();
        Assert.False(bot.enabled || Game.Shown("BotLoader/L06"));
        Game.Do("tap CPController StartCP", "wait 0.1");
        Assert.Equal(("exit the garage", true, true), (Game.Text("missionText"), Game.Shown("CP0"), Game.Shown("MissionTextBack")));
        var arrow = Game.Find("Arrow").transform;
        Assert.Equal(new Vector3(0, 0, 1), arrow.forward);
        // Moving the arrow makes it re-aim on the next frame, so its forward turns mostly toward
        // negative x.
        arrow.position = new Vector3(20, 0, 20);
        Game.Do("wait 0.1");
        Assert.True(arrow.forward.x < -0.7f);
        Game.Do("enter CP0", "wait 0.1");
        Assert.True(bot.enabled);
        Assert.Equal(("drive to the checkpoint", false, true), (Game.Text("missionText"), Game.Shown("CP0"), Game.Shown("CP1")));
        Assert.Equal("MissionChange", Game.Find("MissionTextBack").GetComponent<Animator>().Triggers[0]);
        Game.Do("enter CP1", "enter CP2", "wait 0.1");
        Assert.True(Game.Shown("UICAM") && Game.Shown("LevelSelectPanel"));
        Assert.Equal("1#", Game.Text("LevelNumberText"));
        Game.Do("hit GarageWall");
        Assert.Equal(1, WallsController.Instance.destructedWalls);
    }
}
