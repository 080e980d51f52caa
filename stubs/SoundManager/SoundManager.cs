// Plain stand-in for the sound-manager package: no audio here, what plays is printed.
using System;

public static class SoundManager
{
    static float musicVolume = 1, soundVolume = 1;

    public static void PlayMusic(string name) => Console.WriteLine("Music playing: " + name);
    public static void PlaySound(string name) => Console.WriteLine("Sound playing: " + name);

    public static void SetMusicVolume(float volume)
    {
        musicVolume = volume;
        Console.WriteLine("Music volume set to " + volume);
    }

    public static float GetMusicVolume() => musicVolume;
    public static void SetSoundVolume(float volume) => soundVolume = volume;
}
