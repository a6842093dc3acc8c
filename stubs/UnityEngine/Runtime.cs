// Stand-in of Unity's clock, screen, input, log, preferences, URL opening and screen capture.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine;

public static class Time
{
    public static float time { get; internal set; }
    public static float deltaTime => Engine.Step;
}

// A fixed portrait phone screen, in pixels.
public static class Screen
{
    public static int width => 1080;
    public static int height => 1920;
}

// A press is seen only in the frame the host made it.
public static class Input
{
    internal static bool tapped;
    internal static string key;
    public static Vector3 mousePosition { get; internal set; }

    public static bool GetMouseButtonDown(int button) => button == 0 && tapped;
    public static bool GetKeyDown(string name) => name == key;
}

public static class Debug
{
    public static void Log(object message)
    {
        Console.WriteLine(message);
    }
}

// Kept in a plain key=value text file, read on first use.
public static class PlayerPrefs
{
    static string file = "PlayerPrefs.txt";
    static Dictionary<string, float> values;

    public static string path
    {
        get => file;
        set
        {
            file = value;
            values = null;
        }
    }

    static Dictionary<string, float> Values => values ??= File.Exists(file)
        ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => float.Parse(p[1], CultureInfo.InvariantCulture))
        : new Dictionary<string, float>();

    public static float GetFloat(string key) => Values.GetValueOrDefault(key);

    public static void SetFloat(string key, float value)
    {
        Values[key] = value;
    }

    public static void Save()
    {
        File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value.ToString(CultureInfo.InvariantCulture)));
    }
}

// No browser or store: the address is printed and kept.
public static class Application
{
    public static string openedURL;

    public static void OpenURL(string url)
    {
        openedURL = url;
        Debug.Log("OpenURL " + url);
    }
}

// No renderer: the capture is a blank one-pixel placeholder image.
public static class ScreenCapture
{
    public static void CaptureScreenshot(string filename)
    {
        File.WriteAllBytes(filename, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4//8/AAX+Av4N70a4AAAAAElFTkSuQmCC"));
    }
}
