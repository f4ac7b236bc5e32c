// Stand-in for the Unity engine's navigation (UnityEngine.AI), plain: the ground plane y = 0 is
// walkable everywhere, and an agent walks straight to its destination.
namespace UnityEngine.AI;

public enum NavMeshPathStatus { PathComplete }

public struct NavMeshHit
{
    public Vector3 position;
}

public static class NavMesh
{
    public const int AllAreas = -1;

    public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
    {
        hit = new NavMeshHit { position = new Vector3(sourcePosition.x, 0, sourcePosition.z) };
        return System.Math.Abs(sourcePosition.y) <= maxDistance;
    }
}

public class NavMeshAgent : Behaviour
{
    public float speed = 3.5f;
    Vector3? destination;
    public bool isOnNavMesh => enabled;
    public bool pathPending => false;
    public NavMeshPathStatus pathStatus => NavMeshPathStatus.PathComplete;
    public float remainingDistance => destination is Vector3 d ? (d - transform.position).magnitude : 0;

    public void SetDestination(Vector3 target) => destination = target;

    // Walks one frame at its speed, and stops exactly on the destination.
    internal void Walk()
    {
        float step = speed * Time.fixedDeltaTime;
        if (destination is Vector3 d)
        {
            transform.position = remainingDistance <= step ? d : transform.position + (d - transform.position).normalized * step;
        }
    }
}
