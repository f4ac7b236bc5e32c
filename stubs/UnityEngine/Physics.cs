// Stand-in for the Unity engine's physics (UnityEngine), plain: box colliders, rigidbodies that
// fall and land on solid boxes, contacts (sent by Engine.cs) and raycasts.
using System;

namespace UnityEngine;

public enum ForceMode { Force, VelocityChange }

public class Rigidbody : Component
{
    public Vector3 velocity;

    // Mass 1: Force adds the force over one fixed step; VelocityChange adds the force itself.
    public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) =>
        velocity += mode == ForceMode.VelocityChange ? force : force * Time.fixedDeltaTime;

    // Falls, moves by the velocity, and lands on the top face of a solid box under it.
    internal void Step()
    {
        velocity.y -= 9.81f * Time.fixedDeltaTime;
        Collider own = GetComponent<Collider>();
        float foot = own ? own.center.y - own.size.y * 0.5f : 0;
        Vector3 from = transform.position;
        Vector3 to = from + velocity * Time.fixedDeltaTime;
        foreach (Collider ground in Engine.Running<Collider>())
        {
            Bounds b = ground.bounds;
            if (velocity.y < 0 && ground != own && !ground.isTrigger && to.x >= b.min.x && to.x <= b.max.x &&
                to.z >= b.min.z && to.z <= b.max.z && from.y + foot >= b.max.y && to.y + foot < b.max.y)
            {
                to.y = b.max.y - foot;
                velocity.y = 0;
            }
        }
        transform.position = to;
    }
}

public class Collider : Behaviour
{
    public bool isTrigger;
    public Vector3 center;
    public Vector3 size = new(1, 1, 1);
    public Bounds bounds => new() { center = transform.position + center, size = size };
}

public class BoxCollider : Collider { }

public class Collision
{
    public Collider collider;
    public Transform transform => collider.transform;
}

public struct RaycastHit
{
    public Collider collider;
    public float distance;
}

public struct LayerMask
{
    public int value;
    public static implicit operator int(LayerMask mask) => mask.value;
    public static implicit operator LayerMask(int value) => new() { value = value };
}

public static class Physics
{
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
    {
        hitInfo = default;
        foreach (Collider c in Engine.Running<Collider>().FindAll(c => (layerMask & 1 << c.gameObject.layer) != 0))
        {
            Bounds b = c.bounds;
            float near = 0, far = maxDistance;
            for (int axis = 0; axis < 3 && near <= far; axis++)
            {
                float o = origin[axis], d = direction[axis];
                // Parallel to an axis, both are infinite, and of one sign when outside the box.
                float t1 = (b.min[axis] - o) / d, t2 = (b.max[axis] - o) / d;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            if (near <= far)
            {
                hitInfo = new RaycastHit { collider = c, distance = near };
                maxDistance = near;
            }
        }
        return hitInfo.collider != null;
    }
}
