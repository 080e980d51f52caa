using System;
using UnityEngine;

/// <summary>
/// Plays the game: dotnet run --project example [-- [SCENE] [--prefs FILE]], then one command a
/// line on stdin (see README.md).
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string scene = "Loader", prefs = null;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--prefs") prefs = args[++i];
            else scene = args[i];
        }
        if (prefs != null) PlayerPrefs.Load(prefs);
        Host.Start(scene);
        string line;
        while ((line = Console.ReadLine()) != null && Host.Do(line)) { }
        if (prefs != null) PlayerPrefs.Save(prefs);
        return 0;
    }
}
