// Stand-in for Unity and KSP: only what startMusic and its example call.
using UnityEngine;

namespace UnityEngine
{
    public class Component { public GameObject gameObject; }
    public class GameObject
    {
        public List<Component> components = new();
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
    }
    public class AudioClip { }
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop, isPlaying;
        /// <summary>
        /// Play only sets the flag in this stub and produces no audio, unlike Unity.
        /// </summary>
        public void Play() => isPlaying = clip != null;
        public void Stop() => isPlaying = false;
    }
    public enum WrapMode { Loop, ClampForever }
    public class AnimationState { public float speed = 1, normalizedTime; public bool enabled; public WrapMode wrapMode; }
    public class Animation : Component
    {
        public Dictionary<string, AnimationState> states = new();
        public AnimationState this[string name] => states.GetValueOrDefault(name);
        public void Blend(string name) => states[name].enabled = true;
    }
    /// <summary>
    /// Log writes to standard output in this stub, which the tests capture; Unity writes to its own
    /// console and log file instead.
    /// </summary>
    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
}

public class KSPField : Attribute { }
public class KSPEvent : Attribute { public bool guiActive; public string guiName; }
public class ConfigNode { }
public class BaseEvent { public string guiName; }
public class BaseEventList : Dictionary<string, BaseEvent>
{
    public new BaseEvent this[string name] => TryGetValue(name, out var e) ? e : base[name] = new BaseEvent();
}
public class PartModule : Component
{
    public Part part;
    public BaseEventList Events = new();
    public virtual void OnLoad(ConfigNode node) { }
}
public class Part : Component
{
    public Animation[] FindModelAnimators(string clip) =>
        gameObject.components.OfType<Animation>().Where(a => a[clip] != null).ToArray();
}
public class GameDatabase
{
    public static GameDatabase Instance = new();
    public Dictionary<string, AudioClip> clips = new();
    public AudioClip GetAudioClip(string path) => clips.GetValueOrDefault(path);
}
