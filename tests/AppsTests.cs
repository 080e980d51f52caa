/*
 * Tests for the menu's apps list, its featured and free app panels, and the rate-us panel. Each
 * test resets prefs through Game.Start, runs typed commands with Game.Do, and checks the printed
 * OpenURL lines and the objects that are shown. The featured-app test runs a loopback HTTP server
 * on its own thread and points http_proxy at it, so the menu's image downloads succeed during the
 * test. The proxy setting is put back and the server is stopped in a finally block. After that, a
 * fresh start with the downloads unreachable hides both panels.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AppsTests
{
    [Fact]
    public void AppsListIsMadeFromTheXml()
    {
        Game.Start("Menu");
        Game.Do("wait 0.1");
        var layout = Game.Find("Layout").transform;
        Assert.Equal(3, layout.childCount);
        Assert.True(Game.Shown("AppsPanel/noInternetPanel"));
        var entry = layout.GetChild(1);
        Assert.Equal((1f, 8), (entry.localScale.x, entry.GetComponent<Image>().sprite.texture.width));
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.EvvoZo.CarCrashTestVAZ2106&hl=en\n", Game.Do("tap Layout/AppPrefab(Clone) OpenStore"));
        // Refreshing and waiting still leaves three children with Header first, so a refresh
        // replaces the entries rather than adding more.
        Game.Do("tap AppsPanel Refresh", "wait 0.1");
        Assert.Equal(3, layout.childCount);
        Assert.Equal("Header", layout.GetChild(0).name);
    }

    [Fact]
    public void FeaturedAppOnlineIsClickedThenHidden()
    {
        var png = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "apps", "blank.png"));
        var server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        // Each connection is read byte by byte up to the blank line that ends the headers. It is
        // answered with the PNG and Connection: close, then disposed. server.Stop makes
        // AcceptTcpClient throw a SocketException, which ends the loop. IsBackground keeps the
        // thread from holding the test process open.
        new Thread(() =>
        {
            try
            {
                while (true)
                    using (var client = server.AcceptTcpClient())
                    using (var stream = client.GetStream())
                    {
                        var request = new StringBuilder();
                        while (!request.ToString().EndsWith("\r\n\r\n")) request.Append((char)stream.ReadByte());
                        var head = Encoding.ASCII.GetBytes($"HTTP/1.1 200 OK\r\nContent-Type: image/png\r\nContent-Length: {png.Length}\r\nConnection: close\r\n\r\n");
                        stream.Write(head);
                        stream.Write(png);
                    }
            }
            catch (SocketException) { }
        }) { IsBackground = true }.Start();
        // The old value is kept because the environment is shared by every test in the process and
        // is restored in the finally block.
        var proxy = Environment.GetEnvironmentVariable("http_proxy");
        // Port 0 lets the OS pick a free port, which is read back from LocalEndpoint to build the
        // proxy address.
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
        try
        {
            Game.Start("Menu");
            Game.Do("wait 0.1");
            var featured = Game.Find("FeatureAppPanel/img").GetComponent<Image>().sprite;
            Assert.Equal((16, 16), (featured.texture.width, featured.texture.height));
            Assert.Equal(16, Game.Find("freeApp/img").GetComponent<Image>().sprite.texture.width);
            var output = Game.Do("tap FeatureAppPanel OpenLink", "tap freeApp OpenLink");
            Assert.Contains("Analytics: FEATURING APP CLICKED\nOpenURL https://play.google.com/store/apps/details?id=com.EvvoZo.CarCrashTestVAZ2106", output);
            Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.carcrashsimulator", output);
            // Tapping the featured panel stores FeatureAppClicked as 1. The restart below depends
            // on that stored flag.
            Assert.Equal(1, PlayerPrefs.GetInt("FeatureAppClicked"));
            // Host.Start reloads the scene without Game.Start's DeleteAll, so FeatureAppClicked
            // survives and the featured panel stays hidden.
            Host.Start("Menu");
            Assert.DoesNotContain("Coroutine couldn't be started", Game.Do("wait 0.02"));
            Assert.False(Game.Shown("FeatureAppPanel"));
        }
        finally
        {
            Environment.SetEnvironmentVariable("http_proxy", proxy);
            server.Stop();
        }
        // The proxy now points back to its old value and the local server is stopped, so neither
        // app panel appears.
        Game.Start("Menu");
        Game.Do("wait 0.1");
        Assert.False(Game.Shown("FeatureAppPanel") || Game.Shown("freeApp"));
    }

    [Fact]
    public void RateUsPanelAfterTheThirdRound()
    {
        // With SessionLevelsCompleted at 1, finishing a round brings it to 2 and shows no panel.
        // Starting at 2, the same round shows the panel and resets the counter to 0.
        Game.Start("WallCrashTest", ("carName", "L06"), ("SessionLevelsCompleted", 1));
        Game.Do("tap CrashTestGameController BeginCountDown", "wait 4", "drive 150", "hit Wall", "hit Dummy Finish", "wait 6");
        Assert.False(Game.Shown("rateUsPanel"));
        Game.Start("WallCrashTest", ("carName", "L06"), ("SessionLevelsCompleted", 2));
        Game.Do("tap CrashTestGameController BeginCountDown", "wait 4", "drive 150", "hit Wall", "hit Dummy Finish", "wait 6");
        Assert.True(Game.Shown("rateUsPanel"));
        Assert.Equal(0, PlayerPrefs.GetInt("SessionLevelsCompleted"));
        var output = Game.Do("tap rateUsButton RateUs");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.EvvoZo.CrashTestGame", output);
        var panel = Game.Find("rateUsPanel");
        // Turning the panel back on while the counter is 3 leaves it inactive, so the panel checks
        // the counter itself each time it is enabled.
        panel.SetActive(false);
        PlayerPrefs.SetInt("SessionLevelsCompleted", 3);
        panel.SetActive(true);
        Assert.False(panel.activeSelf);

        // With FirstLaunch set to 0, the menu shows both rate-us check objects.
        Game.Start("Menu", ("FirstLaunch", 0));
        Game.Do("wait 0.1");
        Assert.True(Game.Shown("menuRateUsCheck") && Game.Shown("rateUsMenuCheck"));
    }
}
