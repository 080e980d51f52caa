/*
 * Starts from the Loader scene and checks that the load panel appears, the menu opens within about
 * three seconds, the loader object persists across the scene change, the startup music and ad
 * request run, and no rate-us prompt shows.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void LoaderKeepsItselfAndOpensTheMenu()
    {
        Game.Start("Loader");
        var loader = Game.Get<SceneLoader>();
        var output = Game.Do("wait 0.05");
        Assert.True(Game.Shown("LoadPanel"));
        output += Game.Do("wait 3");
        Assert.Equal("Menu", Game.Scene);
        Assert.True(loader != null && loader.gameObject.activeInHierarchy);
        Assert.Contains("Interstitial requested", output);
        Assert.Contains("Music playing: Track0", output);
        Assert.Contains("Music volume set to 0.2", output);
        Assert.False(Game.Shown("menuRateUsCheck") || Game.Shown("rateUsMenuCheck"));
    }
}
