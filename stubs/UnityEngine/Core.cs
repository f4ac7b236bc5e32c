// Stand-in for the Unity engine's object model (UnityEngine): objects, components, behaviours,
// transforms and coroutines, with only the members that the game calls. Engine.cs runs them.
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

    // A destroyed object equals null and is false, as in the engine.
    public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
    public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
    public static bool operator !=(Object a, Object b) => !(a == b);

    // Copies the tree with its components' fields; fields that refer into the tree get the copies.
    public static GameObject Instantiate(GameObject original, Transform parent)
    {
        var copies = new Dictionary<Object, Object>();
        GameObject copy = Copy(original, copies);
        foreach (Component c in copies.Values.OfType<Component>())
        {
            for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Engine.Members | BindingFlags.DeclaredOnly))
                {
                    if (f.GetValue(c) is Object o && copies.TryGetValue(o, out Object mapped))
                    {
                        f.SetValue(c, mapped);
                    }
                }
            }
        }
        copy.asset = false;
        copy.transform.parent = parent;
        return copy;
    }

    /// <summary>
    /// The rotation argument is ignored here, unlike Unity, which gives the copy that rotation.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
    {
        GameObject copy = Instantiate(original, parent);
        copy.transform.position = position;
        return copy;
    }

    static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
    {
        var copy = (GameObject)original.MemberwiseClone();
        copies[original] = copy;
        // Components are shallow copies. Every field is copied here, private unserialized ones
        // included, and arrays and lists stay shared with the original, unlike Unity, which copies
        // only serialized fields and gives the copy its own arrays.
        copy.components = original.components.Select(c => (Component)(copies[c] = (Component)c.MemberwiseClone())).ToList();
        Engine.objects.Add(copy);
        original.transform.Children.ToList().ForEach(child => Copy(child.gameObject, copies));
        return copy;
    }

    public static void Destroy(GameObject o) => Engine.doomed.Add(o);
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public int layer;
    public bool activeSelf = true;
    // The host's side: a prefab; the loop runs only its copies.
    public bool asset;
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public Transform transform => (Transform)components[0];
    internal bool Runs => activeSelf && !asset && (transform.parent == null || transform.parent.gameObject.Runs);

    public T AddComponent<T>() where T : Component, new()
    {
        T c = new() { gameObject = this };
        components.Add(c);
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    /// <summary>
    /// Only the flag changes here, unlike Unity, which also sends OnEnable or OnDisable to the
    /// object's behaviours.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public bool CompareTag(string tag) => gameObject.tag == tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    // Runs the routine up to its first yield at once; the loop resumes it.
    public Coroutine StartCoroutine(IEnumerator routine)
    {
        var c = new Coroutine { routine = routine, owner = this };
        if (c.Next())
        {
            Engine.coroutines.Add(c);
        }
        return c;
    }

    public void StopAllCoroutines() => Engine.coroutines.RemoveAll(c => c.owner == this);
}

public class Transform : Component
{
    public Transform parent;
    public Vector3 localPosition, localEulerAngles, forward = Vector3.forward;
    public Vector3 up => Vector3.up;

    public Vector3 position
    {
        // Only the parent's position is added here, unlike Unity, where the parent's rotation and
        // scale also apply to localPosition.
        get => parent == null ? localPosition : parent.position + localPosition;
        set => localPosition = parent == null ? value : value - parent.position;
    }

    internal IEnumerable<Transform> Children => Engine.objects.Where(o => o.transform.parent == this).Select(o => o.transform);
    public int childCount => Children.Count();
    public Transform GetChild(int index) => Children.ElementAt(index);
    public void LookAt(Vector3 worldPosition) => forward = (worldPosition - position).normalized;
}

public class SerializeField : Attribute { }

public class Coroutine
{
    internal IEnumerator routine;
    internal MonoBehaviour owner;
    internal float resumeAt;

    internal bool Next()
    {
        bool more = routine.MoveNext();
        resumeAt = Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        return more;
    }
}

public class WaitForSeconds
{
    internal float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class WaitForSecondsRealtime : WaitForSeconds
{
    public WaitForSecondsRealtime(float seconds) : base(seconds) { }
}
