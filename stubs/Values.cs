// Stand-in for the engine (UnityEngine): not the engine, only the values and services that the
// scripts call. What a screen would show is kept in GUI.labels for a run to read.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 right => new Vector3(1, 0, 0);
    internal float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
    internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
    public static Vector3 operator -(Vector3 a) => a * -1;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Vector2
{
    public float x, y;
}

public struct Quaternion
{
    public float x, y, z, w;

    public Quaternion(float x, float y, float z, float w) => (this.x, this.y, this.z, this.w) = (x, y, z, w);

    public static Quaternion identity => new Quaternion(0, 0, 0, 1);

    // Degrees about z, then x, then y, as the engine turns Euler angles.
    internal static Quaternion Euler(Vector3 e) => Turn(new Vector3(0, 1, 0), e.y) * Turn(new Vector3(1, 0, 0), e.x) * Turn(new Vector3(0, 0, 1), e.z);

    static Quaternion Turn(Vector3 axis, float degrees)
    {
        var half = degrees * Math.PI / 360;
        var s = (float)Math.Sin(half);
        return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
    }

    // Faces forward (local +z) along the given direction, with no roll.
    internal static Quaternion LookRotation(Vector3 forward) =>
        Euler(new Vector3((float)(-Math.Asin(forward.y / forward.magnitude) * 180 / Math.PI), (float)(Math.Atan2(forward.x, forward.z) * 180 / Math.PI), 0));

    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
        a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        var axis = new Vector3(q.x, q.y, q.z);
        var t = Vector3.Cross(axis, v) * 2;
        return v + t * q.w + Vector3.Cross(axis, t);
    }
}

public struct Color
{
    public float r, g, b, a;
}

public struct Rect
{
    public float x, y, width, height;

    public Rect(float x, float y, float width, float height) => (this.x, this.y, this.width, this.height) = (x, y, width, height);
}

public static class Mathf
{
    public static float Abs(float f) => Math.Abs(f);
}

public class WaitForSeconds
{
    internal float seconds;

    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public static class Time
{
    public static float time, deltaTime;
}

public static class Screen
{
    /// <summary>
    /// Fixed at 800 by 600 here, where Unity reports the real screen or window size.
    /// </summary>
    public static int width = 800, height = 600;
}

public enum TouchPhase { Began, Stationary, Ended }

public struct Touch
{
    public TouchPhase phase;
    public Vector2 deltaPosition;
}

// Reads what the host sets for the frame.
public static class Input
{
    public static int touchCount => EngineHost.touches.Count;
    public static Touch GetTouch(int index) => EngineHost.touches[index];
    public static bool GetMouseButtonDown(int button) => button == 0 && EngineHost.click;
    /// <summary>
    /// An axis that was never set gives 0 in this stub, unlike Unity, which throws for an axis that
    /// is not set up.
    /// </summary>
    public static float GetAxis(string axisName) => EngineHost.axes.TryGetValue(axisName, out var value) ? value : 0;
}

public static class GUI
{
    public static GUISkin skin;
    public static readonly List<(Rect rect, string text)> labels = new();

    public static void Label(Rect position, string text) => labels.Add((position, text));
}
