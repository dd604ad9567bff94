// Stand-in for the engine (UnityEngine): not the engine, only the objects and components that the
// scripts call, doing their work plainly so that the scripts run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;

    public static implicit operator bool(Object o) => o != null && !o.destroyed;

    // Clones the object's GameObject with its components, as a prefab is cloned, into the scene.
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        var source = original as GameObject ?? (original as Component).gameObject;
        var clone = (GameObject)source.MemberwiseClone();
        clone.name += "(Clone)";
        clone.components = source.components.Select(c => (Component)c.MemberwiseClone()).ToList();
        foreach (var c in clone.components)
        {
            c.gameObject = clone;
            if (c is Behaviour b) b.started = false;
        }
        clone.transform = (Transform)clone.components[0];
        // Only the object itself is cloned: the clone starts with no children, unlike Unity, whose
        // Instantiate copies the whole hierarchy.
        clone.transform.children = new();
        clone.transform.position = position;
        clone.transform.rotation = rotation;
        EngineHost.scene.Add(clone);
        return (original is GameObject ? (Object)clone : clone.components[source.components.IndexOf(original as Component)]) as T;
    }

    public static void Destroy(Object obj, float delay = 0) => EngineHost.destroys.Add((obj, Time.time + delay));
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public bool activeSelf = true;
    public Transform transform;
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        EngineHost.scene.Add(this);
    }

    /// <summary>
    /// Only the flag changes in this stub; Unity also calls OnEnable or OnDisable on the object's
    /// scripts.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);

    // Like the engine's serializer, a script's null public arrays start empty.
    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        foreach (var f in typeof(T).GetFields().Where(f => f.FieldType.IsArray && f.GetValue(c) == null))
            f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
        components.Add(c);
        return c;
    }

    /// <summary>
    /// An inactive object still receives the message, and a missing method is skipped silently
    /// here, unlike Unity, which sends nothing to inactive objects and by default logs an error
    /// when no receiver exists.
    /// </summary>
    public void SendMessage(string method, params object[] value)
    {
        foreach (var c in components.OfType<MonoBehaviour>().ToList()) c.Call(method, value);
    }

    public static GameObject Find(string name) => EngineHost.scene.Find(g => g.activeSelf && g.name == name);
    public static GameObject FindGameObjectWithTag(string tag) => EngineHost.scene.Find(g => g.activeSelf && g.tag == tag);
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public Component GetComponent(string type) => gameObject.GetComponent(type);

    internal object Call(string method, params object[] args) =>
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
}

public class Behaviour : Component
{
    public bool enabled = true;
    internal bool started;
}

public class MonoBehaviour : Behaviour
{
    public void StartCoroutine(IEnumerator routine) => EngineHost.Run(this, routine);
    public void StartCoroutine(string method) => EngineHost.Run(this, (IEnumerator)Call(method), method);
    public void StopCoroutine(string method) => EngineHost.Stop(this, method);
    public static void print(object message) => Console.WriteLine(message);
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;
    public Vector3 localScale = new Vector3(1, 1, 1);
    internal List<Transform> children = new();

    public Transform parent { set => value.children.Add(this); }

    public Transform GetChild(int index) => children[index];
    public void Translate(Vector3 translation) => position += rotation * translation;
    public void LookAt(Transform target) => LookAt(target.position);
    public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
}

public class Collider : Component { }
public class GUISkin : Object { }
public class AudioClip : Object { }

public class Camera : Behaviour
{
    public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
}

// What a speaker would play is kept here for a run to read.
public class AudioSource : Behaviour
{
    public bool isPlaying;
    public List<AudioClip> played = new();

    public void Play() => isPlaying = true;
    public void PlayOneShot(AudioClip clip, float volumeScale = 1) => played.Add(clip);
}

public class Animation : Behaviour
{
    public bool isPlaying;
    public string clip;

    public void Play() => isPlaying = true;
    public void Play(string animation) => (isPlaying, clip) = (true, animation);
}

public class Animator : Behaviour
{
    public Dictionary<string, bool> parameters = new();

    public void SetBool(string name, bool value) => parameters[name] = value;
    public void SetTrigger(string name) => parameters[name] = true;
}

// A value, so that each renderer, cloned or not, has a material of its own.
public struct Material
{
    public Color color;
}

public class Renderer : Component
{
    public Material material = new() { color = new() { r = 1, g = 1, b = 1, a = 1 } };
}
