/*
 * Base class for the level tests: it makes tagged objects, steps frames, simulates a click,
 * captures console output and compares vectors. It resets the static engine host when each test is
 * disposed.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Engine state is static: the tests run one at a time, and each leaves a clean scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene : IDisposable
{
    public void Dispose() => EngineHost.Reset();

    protected static T Make<T>(string name, string tag = "Untagged") where T : Component, new() =>
        new GameObject(name) { tag = tag }.AddComponent<T>();

    protected static void Frames(int count)
    {
        for (var i = 0; i < count; i++) EngineHost.Step();
    }

    protected static void Click()
    {
        EngineHost.click = true;
        EngineHost.Step();
    }

    /// <summary>
    /// Swaps the console writer only while act runs, then puts the previous writer back.
    /// </summary>
    protected static string Printed(Action act)
    {
        var console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        act();
        Console.SetOut(console);
        return printed.ToString();
    }

    /// <summary>
    /// Rounds each component to 3 decimals, so an actual 1.0004 matches an expected 1.
    /// </summary>
    protected static void Near(Vector3 expected, Vector3 actual) =>
        Assert.Equal((expected.x, expected.y, expected.z), (MathF.Round(actual.x, 3), MathF.Round(actual.y, 3), MathF.Round(actual.z, 3)));
}
