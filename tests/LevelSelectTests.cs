/*
 * Checks the level select panel in the "garage 1" scene and at the end of rounds. Level 4 needs 5
 * of the 24 stars, or a rewarded ad. A skipped ad keeps the scene, and a failed ad shows the
 * no-internet panel. A finished ad loads the level and prints the levelopenrewardvideo placement.
 * When enough stars are earned, loading the level shows a plain ad instead. PlayNext moves to the
 * next level and wraps from the last level to WallCrashTest.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class LevelSelectTests
{
    /// <summary>
    /// Every level's best at or above its top value, which gives 24/24 stars.
    /// </summary>
    static readonly (string, object)[] AllStars =
    {
        ("carName", "L06"), ("CrashTestWallMaxSpeed", 200), ("WallsCrashed", 12), ("JumpSpeed", 150f), ("HeadOnCarCrashSpeed", 150f),
        ("RampImpactSpeed", 210f), ("SideImpactSpeed", 210f), ("HeadOnCrashSpeed", 210f), ("SideImpact2CarsCrashSpeed", 210f),
    };

    [Fact]
    public void LockedLevelOpensAfterTheRewardedAd()
    {
        Game.Start("garage 1");
        Assert.Equal(("1#", "progress: 0/200 km/h", "not completed", "0/24"),
            (Game.Text("levelSelect/LevelNumberText"), Game.Text("levelSelect/Progress"), Game.Text("levelSelect/starsRating"), Game.Text("levelSelect/starsGlobalProgress")));
        // The first level has no previous button.
        Assert.False(Game.Shown("levelSelect/previous"));
        // Three NextLevel taps move from level 1 to level 4. With 0 of 5 stars it is locked and
        // shows the watch-ad button.
        Game.Do("tap levelSelect NextLevel", "tap levelSelect NextLevel", "tap levelSelect NextLevel");
        Assert.Equal(("4#", "Head On Car Crash", "0/5", "_watchAd"),
            (Game.Text("levelSelect/LevelNumberText"), Game.Text("levelSelect/Name"), Game.Text("levelSelect/starsReqiuredCountText"), Game.Sprite("levelSelect/SelectButtonImage")));
        Assert.True(Game.Shown("levelSelect/IconblockObj") && Game.Shown("levelSelect/AdsWarning") && !Game.Shown("levelSelect/progressThings"));

        Advertisement.result = ShowResult.Skipped;
        Game.Do("tap levelSelect LoadLevel", "wait 1");
        Assert.Equal("garage 1", Game.Scene);
        Advertisement.result = ShowResult.Failed;
        // A failed ad must not throw. It shows the no-internet panel and keeps the lock icon.
        Assert.DoesNotContain("Exception", Game.Do("tap levelSelect LoadLevel", "wait 1"));
        Assert.True(Game.Shown("AdBlockPanel/noInternetPanel") && !Game.Shown("blockAdPanelContent") && Game.Shown("levelSelect/IconblockObj"));
        Assert.Equal("garage 1", Game.Scene);
        Advertisement.result = ShowResult.Finished;
        var output = Game.Do("tap levelSelect LoadLevel", "wait 1");
        Assert.Contains("Advertisement shown: levelopenrewardvideo", output);
        Assert.Equal("HeadOnCarCrashTest", Game.Scene);
    }

    [Fact]
    public void StarsOpenTheLockAndShowTheRating()
    {
        // 140 of 200 km/h gives two stars, rated "good" in yellow. With the 12 walls that makes 5
        // of 24, enough to unlock level 4 without the rewarded ad.
        Game.Start("garage 1", ("CrashTestWallMaxSpeed", 140), ("WallsCrashed", 12));
        Assert.Equal(new[] { "fullStar", "fullStar", "emptyStar" }, Game.Stars("levelSelect"));
        Assert.Equal(("good", Color.yellow, "progress: 140/200 km/h", "5/24"),
            (Game.Text("levelSelect/starsRating"), Game.Find("levelSelect/starsRating").GetComponent<UnityEngine.UI.Text>().color, Game.Text("levelSelect/Progress"), Game.Text("levelSelect/starsGlobalProgress")));
        Game.Do("tap levelSelect NextLevel", "tap levelSelect NextLevel", "tap levelSelect NextLevel");
        Assert.False(Game.Shown("levelSelect/IconblockObj"));
        var output = Game.Do("tap levelSelect LoadLevel", "wait 1");
        // The newline after "shown" shows that this ad is printed with no placement name.
        Assert.Contains("Advertisement shown\n", output);
        Assert.Equal("HeadOnCarCrashTest", Game.Scene);
    }

    [Fact]
    public void FailedAdShowsTheNoInternetPanel()
    {
        Game.Start("SideImpactCrashTest", ("carName", "L06"));
        // After a 75 km/h side impact, PlayNext opens the ad panel because the next level is still
        // locked with no stars saved.
        Game.Do("tap SideImpactGameController BeginCountDown", "wait 4", "drive 75", "enter ImpactTrigger", "wait 8", "tap levelSelect PlayNext");
        Assert.True(Game.Shown("AdBlockPanel"));
        Advertisement.result = ShowResult.Failed;
        Game.Do("tap AdBlockPanel OpenLvlWithRewardedAd", "wait 1");
        Assert.True(Game.Shown("AdBlockPanel/noInternetPanel") && !Game.Shown("blockAdPanelContent"));
        Assert.Equal("SideImpactCrashTest", Game.Scene);
    }

    [Fact]
    public void PlayNextReachesTheLastLevelAndWraps()
    {
        Game.Start("HeadOnCrashTest", AllStars);
        Game.Do("tap HeadOnWallCrashTestGameController BeginCountDown", "wait 4", "drive 160", "enter PreImpact", "wait 4");
        Assert.Equal("24/24", Game.Text("levelSelect/starsGlobalProgress"));
        // From the head-on wall level, PlayNext goes to SideImpact2CarsCrashTest. From that level,
        // the next PlayNext wraps to WallCrashTest.
        Game.Do("tap levelSelect PlayNext", "wait 1");
        Assert.Equal("SideImpact2CarsCrashTest", Game.Scene);
        Game.Do("tap SideImpact2CarsGameController BeginCountDown", "wait 4", "drive 220", "enter ImpactTrigger", "wait 8", "tap levelSelect PlayNext", "wait 1");
        Assert.Equal("WallCrashTest", Game.Scene);
    }
}
