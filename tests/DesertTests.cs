/*
 * Checks the Desert round, where six crashed props end the round. Progress shows as n/6 and is
 * saved in DesertObjsCrashed. Broken props are held under FractureRoot. The sixth crash shows an
 * ad and the round-end panel, and a reload with Host.Start keeps the record of 6 with three stars.
 * A saved record above the total of 6 still loads without an exception and shows three stars.
 */
using UnityEngine;
using Xunit;

public class DesertTests
{
    [Fact]
    public void SixCrashesEndTheRoundAndKeepTheRecord()
    {
        Game.Start("Desert", ("carName", "L06"));
        // Hitting Prop1 twice counts it once, so Prop1 and Prop2 give 2/6.
        Game.Do("tap DesertGameCntrl GameStart", "wait 3.5", "drive 60", "hit Prop1", "hit Prop1", "hit Prop2");
        Assert.True(Game.Shown("control") && Game.Shown("pauseBtn"));
        Assert.Equal(("2/6", 2), (Game.Text("CurrProgress"), PlayerPrefs.GetInt("DesertObjsCrashed")));
        Assert.Equal(2, Game.Find("FractureRoot").transform.childCount);
        Game.Do("hit Prop3", "wait 2.1");
        Assert.Equal(2, Game.Find("FractureRoot").transform.childCount);
        Game.Do("enter PropTrigger1", "wait 5", "enter PropTrigger1", "enter PropTrigger1");
        Assert.Equal("4/6", Game.Text("CurrProgress"));
        Game.Do("wait 3.1");
        Assert.False(Game.Shown("PropTrigger1"));
        // These entries bring the count to six, which ends the round and shows an advertisement.
        var output = Game.Do("enter PropTrigger2", "enter PropTrigger3");
        Assert.Contains("Advertisement shown", output);
        Assert.True(Game.Shown("roundEndPanel") && !Game.Shown("dashboard") && !Game.Shown("missionText") && !Game.Shown("control"));
        Assert.Equal("gameEnd", Game.Find("roundEndPanel").GetComponent<Animator>().Triggers[0]);

        Host.Start("Desert");
        Game.Do("wait 0.1");
        Assert.Equal("6", Game.Text("bestScore"));
        Assert.Equal(new[] { "fullStar", "fullStar", "fullStar" }, Game.Stars("DesertGameCntrl"));
    }

    [Fact]
    public void RecordPastTheTotalShowsThreeStars()
    {
        // A saved best of 8 is past the total of 6 and must not throw. The current round's
        // progress still starts at 0/6.
        Game.Start("Desert", ("DesertObjsCrashed", 8), ("carName", "L08"));
        Assert.DoesNotContain("Exception", Game.Do("wait 0.1"));
        Assert.Equal(("8", "0/6"), (Game.Text("bestScore"), Game.Text("CurrProgress")));
        Assert.Equal(new[] { "fullStar", "fullStar", "fullStar" }, Game.Stars("DesertGameCntrl"));
    }
}
