// Stand-in for the engine's host loop: steps frames over the scene, as the engine does, with the
// input that the host sets. No physics: the host sends OnTriggerEnter/OnTriggerExit by SendMessage.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public static class EngineHost
{
    internal static readonly List<GameObject> scene = new();
    internal static readonly List<(Object obj, float at)> destroys = new();
    static readonly List<Routine> routines = new();
    static int frame;
    public static readonly Dictionary<string, float> axes = new();
    public static readonly List<Touch> touches = new();
    // A mouse press lasts one frame.
    public static bool click;

    class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator steps;
        public string method;
        public float at;
        public int frame;
    }

    // Empties the scene and the engine's state, for a fresh start.
    public static void Reset()
    {
        scene.Clear();
        destroys.Clear();
        routines.Clear();
        axes.Clear();
        touches.Clear();
        click = false;
        frame = 0;
        Time.time = 0;
    }

    // A prefab is kept out of the scene: it runs nothing and Find does not see it.
    public static void Prefab(GameObject prefab) => scene.Remove(prefab);

    internal static void Run(MonoBehaviour owner, IEnumerator steps, string method = null)
    {
        var routine = new Routine { owner = owner, steps = steps, method = method };
        routines.Add(routine);
        Resume(routine);
    }

    internal static void Stop(MonoBehaviour owner, string method) =>
        routines.RemoveAll(r => r.owner == owner && r.method == method);

    static void Resume(Routine routine)
    {
        if (!routine.owner || !routine.owner.gameObject.activeSelf || !routine.steps.MoveNext())
        {
            routines.Remove(routine);
            return;
        }
        routine.frame = frame;
        routine.at = Time.time + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
    }

    public static void Step(float deltaTime = 0.02f)
    {
        frame++;
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        // Scripts added during this frame begin on the next one.
        var scripts = scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<Behaviour>()).ToList();
        foreach (var script in scripts.Where(s => !s.started))
            if (Runs(script))
            {
                script.started = true;
                script.Call("Start");
            }
        Send(scripts, "FixedUpdate");
        Send(scripts, "Update");
        foreach (var routine in routines.Where(r => r.frame < frame && r.at <= Time.time).ToList())
            Resume(routine);
        GUI.labels.Clear();
        Send(scripts, "OnGUI");
        foreach (var due in destroys.Where(d => d.at <= Time.time).ToList())
        {
            destroys.Remove(due);
            due.obj.destroyed = true;
            if (due.obj is GameObject gone)
            {
                scene.Remove(gone);
                gone.components.ForEach(c => c.destroyed = true);
            }
        }
        click = false;
    }

    static bool Runs(Behaviour script) => script && script.enabled && script.gameObject.activeSelf;

    static void Send(List<Behaviour> scripts, string method)
    {
        foreach (var script in scripts.Where(s => s.started && Runs(s)))
            script.Call(method);
    }
}
