// Stand-in for the Unity engine's services: scene loading, analytics, Unity Ads, and the WWW
// request class.
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
        public string name { get; }
        public int buildIndex { get; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => Engine.active;
        public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.LoadAsync(Engine.SceneIndex(sceneName));
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => Engine.LoadAsync(sceneBuildIndex);
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName) => Console.WriteLine("Analytics: " + customEventName);
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    /// <summary>No ad network here: every placement is ready, and a shown ad ends with result.</summary>
    public static class Advertisement
    {
        public static ShowResult result = ShowResult.Finished;
        public static bool IsReady(string placementId) => true;
        public static void Show() => Console.WriteLine("Advertisement shown");

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("Advertisement shown: " + placementId);
            options.resultCallback?.Invoke(result);
        }
    }
}

namespace UnityEngine.Networking
{
    /// <summary>Nothing of this namespace is called; src/ only names it.</summary>
    internal static class NetworkingNamespace { }
}

namespace UnityEngine
{
    /// <summary>
    /// A request made in the constructor, so a yield on it resumes the next frame. http(s) goes
    /// through HttpClient with http_proxy and no_proxy read at each request; through a proxy an
    /// https address is asked for in the forward proxy's plain form. file:// reads the disk.
    /// </summary>
    public class WWW : YieldInstruction
    {
        readonly byte[] bytes = new byte[0];
        public string error { get; }

        public WWW(string url)
        {
            try
            {
                var uri = new Uri(url);
                if (uri.IsFile) { bytes = System.IO.File.ReadAllBytes(uri.LocalPath); return; }
                var handler = new HttpClientHandler { UseProxy = false };
                string proxy = Environment.GetEnvironmentVariable("http_proxy");
                var bypass = (Environment.GetEnvironmentVariable("no_proxy") ?? "").Split(',').Select(h => h.Trim()).Where(h => h.Length > 0);
                if (!string.IsNullOrEmpty(proxy) && !bypass.Any(h => uri.Host == h || uri.Host.EndsWith("." + h.TrimStart('.'))))
                {
                    handler.UseProxy = true;
                    handler.Proxy = new WebProxy(proxy);
                    uri = new UriBuilder(uri) { Scheme = "http", Port = uri.IsDefaultPort ? -1 : uri.Port }.Uri;
                }
                using (var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(30) })
                using (var response = client.GetAsync(uri).GetAwaiter().GetResult())
                {
                    bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.InnerException?.Message ?? e.Message;
            }
        }

        public string text => Encoding.UTF8.GetString(bytes);

        /// <summary>The PNG header's size; Unity's 8x8 placeholder when the bytes are no PNG.</summary>
        public Texture2D texture
        {
            get
            {
                bool png = bytes.Length >= 24 && bytes[0] == 0x89 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G';
                int Read(int at) => bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3];
                return png ? new Texture2D(Read(16), Read(20)) { name = "texture" } : new Texture2D(8, 8) { name = "placeholder" };
            }
        }
    }
}
