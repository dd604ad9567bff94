using System;
using System.IO;
using UnityEngine;
using Xunit;

// Engine state is static: the tests run one at a time, each from a clean scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene
{
    protected Scene() => EngineHost.Reset();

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

    protected static string Printed(Action act)
    {
        var console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try { act(); } finally { Console.SetOut(console); }
        return printed.ToString();
    }

    protected static Vector3 Direction(Vector3 from, Vector3 to)
    {
        var way = to - from;
        return way * (float)(1 / Math.Sqrt(way.x * way.x + way.y * way.y + way.z * way.z));
    }

    protected static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 3);
        Assert.Equal(expected.y, actual.y, 3);
        Assert.Equal(expected.z, actual.z, 3);
    }
}
