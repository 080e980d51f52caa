using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes with its typed commands and reads what they show.</summary>
public static class Game
{
    /// <summary>Empty prefs, an ad that finishes, then the scene as Play starts it.</summary>
    public static void Start(string scene, params (string key, object value)[] prefs)
    {
        PlayerPrefs.DeleteAll();
        Advertisement.result = ShowResult.Finished;
        foreach (var (key, value) in prefs)
        {
            if (value is int i) PlayerPrefs.SetInt(key, i);
            else if (value is float f) PlayerPrefs.SetFloat(key, f);
            else PlayerPrefs.SetString(key, (string)value);
        }
        Host.Start(scene);
    }

    /// <summary>Runs the commands and returns what the game printed, errors included.</summary>
    public static string Do(params string[] commands)
    {
        var output = new StringWriter();
        var (stdout, stderr) = (Console.Out, Console.Error);
        Console.SetOut(output);
        Console.SetError(output);
        try { foreach (var c in commands) Host.Do(c); }
        finally { Console.SetOut(stdout); Console.SetError(stderr); }
        return output.ToString();
    }

    public static GameObject Find(string name) => Host.Find(name);
    public static bool Shown(string name) => Find(name) != null;
    public static string Text(string name) => Find(name).GetComponent<Text>().text;
    public static string Sprite(string name) => Find(name).GetComponent<Image>().sprite?.name;
    public static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
    public static T Get<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
    public static string[] Stars(string owner) => Enumerable.Range(0, 3).Select(i => Sprite(owner + "/Stars" + i)).ToArray();
}
