using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The host's part for the tests: a fresh engine, objects built as a scene holds them,
/// frames, touches on buttons and what the game printed.</summary>
public static class Host
{
    private static StringWriter output;

    /// <summary>An empty 800x480 scene; the game's static values back at their start.</summary>
    public static void Fresh()
    {
        Engine.Reset();
        Screen.width = 800;
        Screen.height = 480;
        stars.now = 0;
        CarMain.accelerometerControls = false;
        output = new StringWriter();
        Console.SetOut(output);
    }

    /// <summary>All that the game printed since Fresh.</summary>
    public static string Printed { get { return output.ToString(); } }

    public static void Touch(GUITexture button, TouchPhase phase = TouchPhase.Began)
    {
        Engine.Touch(button.transform.position.x * Screen.width + 50,
                     button.transform.position.y * Screen.height + 50, phase);
    }

    public static void Frames(int count, float seconds = 0.1f)
    {
        for (int i = 0; i < count; i++) Engine.Frame(seconds);
    }
}
