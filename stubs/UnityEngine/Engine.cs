// Not a Unity API: the host's side of the engine stand-in. It holds the scene, sets serialized
// fields as the scene loader does, and runs the loop: one fixed step of 0.02 s a frame.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    internal static readonly List<GameObject> objects = new(), doomed = new();
    internal static readonly List<Coroutine> coroutines = new();
    static readonly HashSet<MonoBehaviour> started = new();
    static HashSet<(Collider, Collider)> touching = new();

    public static void Reset()
    {
        objects.Clear();
        coroutines.Clear();
        started.Clear();
        touching.Clear();
        Time.time = 0;
        Input.acceleration = default;
        Application.isMobilePlatform = false;
    }

    // Sets a field, private ones included, as the scene loader does; returns the target.
    public static T Set<T>(this T target, string field, object value)
    {
        target.GetType().GetField(field, Members).SetValue(target, value);
        return target;
    }

    internal static List<T> Running<T>() =>
        objects.Where(o => o.Runs).SelectMany(o => o.components).OfType<T>().Where(c => c is not Behaviour b || b.enabled).ToList();

    public static void Run(float seconds)
    {
        // Here Update and FixedUpdate both run exactly once per 0.02 s step, unlike Unity, which
        // runs Update once per rendered frame and FixedUpdate zero or more times per frame.
        for (int n = Mathf.RoundToInt(seconds / Time.fixedDeltaTime); n > 0; n--, Time.time += Time.fixedDeltaTime)
        {
            Running<MonoBehaviour>().Where(started.Add).ToList().ForEach(b => Send(b, "Start"));
            Running<MonoBehaviour>().ForEach(b => Send(b, "FixedUpdate"));
            Running<Rigidbody>().ForEach(body => body.Step());
            Contacts();
            Running<AI.NavMeshAgent>().ForEach(agent => agent.Walk());
            Running<MonoBehaviour>().ForEach(b => Send(b, "Update"));
            coroutines.ToList().Where(c => coroutines.Contains(c) && (!c.owner || (Time.time + 0.001f >= c.resumeAt && !c.Next())))
                .ToList().ForEach(c => coroutines.Remove(c));
            Running<Video.VideoPlayer>().ForEach(video => video.Advance());
            Input.mouseButtonsDown.Clear();
            Input.touches.Clear();
            doomed.ForEach(Remove);
            doomed.Clear();
        }
    }

    // Every pair of overlapping boxes: trigger enter, stay and exit when either is a trigger,
    // collision stay when neither is, to the behaviours on both objects.
    static void Contacts()
    {
        List<Collider> colliders = Running<Collider>();
        var now = new HashSet<(Collider, Collider)>();
        for (int i = 0; i < colliders.Count; i++)
        {
            for (int j = i + 1; j < colliders.Count; j++)
            {
                Collider a = colliders[i], b = colliders[j];
                Bounds p = a.bounds, q = b.bounds;
                // Here any two overlapping boxes exchange messages even when neither object has a
                // Rigidbody, unlike Unity, which needs one on at least one side; OnCollisionEnter
                // and OnCollisionExit are never sent.
                if (a.gameObject == b.gameObject || Enumerable.Range(0, 3).Any(k => p.min[k] >= q.max[k] || q.min[k] >= p.max[k]))
                {
                    continue;
                }
                now.Add((a, b));
                if (!a.isTrigger && !b.isTrigger)
                {
                    Send(a, b, "OnCollisionStay", new Collision { collider = b }, new Collision { collider = a });
                    continue;
                }
                if (!touching.Contains((a, b)))
                {
                    Send(a, b, "OnTriggerEnter", b, a);
                }
                Send(a, b, "OnTriggerStay", b, a);
            }
        }
        foreach ((Collider a, Collider b) in touching.Except(now).Where(pair => pair.Item1.isTrigger || pair.Item2.isTrigger))
        {
            Send(a, b, "OnTriggerExit", b, a);
        }
        touching = now;
    }

    static void Send(Collider a, Collider b, string message, object toA, object toB)
    {
        a.gameObject.components.OfType<MonoBehaviour>().Where(m => m.enabled).ToList().ForEach(m => Send(m, message, toA));
        b.gameObject.components.OfType<MonoBehaviour>().Where(m => m.enabled).ToList().ForEach(m => Send(m, message, toB));
    }

    static void Send(MonoBehaviour b, string message, params object[] arguments) =>
        b.GetType().GetMethod(message, Members)?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, arguments, null);

    static void Remove(GameObject o)
    {
        o.transform.Children.ToList().ForEach(child => Remove(child.gameObject));
        o.destroyed = true;
        o.components.ForEach(c => c.destroyed = true);
        objects.Remove(o);
    }
}
