/*
 * Scatters spawnCount copies over the x-z area of the given box at height 0, each a random pick
 * from hazards, all parented under this object.
 */
using UnityEngine;

public class HazardManager : MonoBehaviour
{
    [SerializeField]
    GameObject[] hazards;
    [SerializeField]
    int spawnCount;

    public void NewSpawnZone(BoxCollider box)
    {
        Bounds bounds = box.bounds;
        for (int i = 0; i < spawnCount; i++)
        {
            Vector3 pos = new(Random.Range(bounds.min.x, bounds.max.x), 0, Random.Range(bounds.min.z, bounds.max.z));
            Instantiate(hazards[Random.Range(0, hazards.Length)], pos, Quaternion.identity, transform);
        }
    }
}
