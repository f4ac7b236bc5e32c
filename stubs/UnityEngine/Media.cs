// Stand-in for the Unity engine's animation, rendering, audio, input, application state and time
// (UnityEngine): plain holders and clocks. Input and Application are set by the host.
using System.Collections.Generic;

namespace UnityEngine;

public class Animator : Behaviour
{
    // Made on the first trigger, so that copies of a prefab don't share it.
    public HashSet<string> triggers;
    public void SetTrigger(string name) => (triggers ??= new()).Add(name);
}

public class Material : Object { }

public class Renderer : Component
{
    public Material material;
}

public class MeshRenderer : Renderer { }

public class SkinnedMeshRenderer : Renderer { }

public class AudioClip : Object
{
    public float length;
}

public class AudioSource : Behaviour
{
    public AudioClip clip;
    public float volume = 1;
    float endsAt;
    public bool isPlaying => Time.time < endsAt;
    public void Play() => endsAt = Time.time + clip.length;
}

public static class Input
{
    public static readonly HashSet<int> mouseButtonsDown = new();
    public static readonly List<Touch> touches = new();
    public static Vector3 acceleration;
    public static int touchCount => touches.Count;
    public static bool GetMouseButtonDown(int button) => mouseButtonsDown.Contains(button);
    public static Touch GetTouch(int index) => touches[index];
}

public struct Touch
{
    public TouchPhase phase;
    public Vector2 position;
}

public enum TouchPhase { Began, Ended }

public static class Application
{
    public static bool isMobilePlatform;
}

public static class Time
{
    public const float fixedDeltaTime = 0.02f;
    public static float deltaTime => fixedDeltaTime;
    public static float time;
}
