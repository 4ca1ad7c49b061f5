/*
 * Test driver shared by all tests, which builds the scene and advances it one host frame at a
 * time. Static state such as PlayerPrefs, Console output and the scene is shared, so parallel runs
 * are turned off.
 */
using System;
using System.IO;
using Microsoft.Data.Sqlite;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example's scene on a fresh install and plays it frame by frame.
/// </summary>
static class Play
{
    public static void Start(int width = 1080, int height = 1920, bool fresh = true)
    {
        if (fresh)
        {
            PlayerPrefs.DeleteAll();
            SqliteConnection.ClearAllPools();
            File.Delete(DataBase.path);
        }
        // Makes payments unpaid again so a test that set this earlier does not leak into the next
        // one.
        quicksdk.QuickSDK.getInstance().answersPaid = false;
        Screen.SetResolution(width, height, true);
        Scene.Build();
        Host.Frame();
    }

    public static void Seconds(float seconds)
    {
        // The frame count is rounded. With a frame time of 0.02, 0.5 seconds runs 25 frames, and
        // less than half a frame runs none.
        for (int i = (int)Math.Round(seconds / Host.FrameTime); i > 0; i--) Host.Frame();
    }

    public static T Get<T>(string name) => Scene.Find(name).GetComponent<T>();
    public static Transform At(string name) => Scene.Find(name).transform;
    public static bool Active(string name) => Scene.Find(name).activeSelf;
    public static string Text(string name) => Get<UnityEngine.UI.Text>(name).text;

    public static float Z(string name)
    {
        float z = At(name).rotation.eulerAngles.z;
        // Euler z lies in 0 to 360, so it is folded into -180 to 180. For example, 353 becomes -7,
        // which lets tests compare negative angles.
        return z > 180f ? z - 360f : z;
    }

    // Runs the action and returns what it logged.
    public static string Log(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            // Output is restored in finally, so a throwing action cannot leave the console
            // redirected.
            Console.SetOut(console);
        }
        return log.ToString();
    }
}
