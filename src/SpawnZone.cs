/*
 * When an object tagged Player enters this trigger, passes this zone's box collider to the
 * HazardManager.
 */
using UnityEngine;

public class SpawnZone : MonoBehaviour
{
    [SerializeField]
    HazardManager hzMngr;
    [SerializeField]
    BoxCollider box;
    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.CompareTag("Player"))
        {
            hzMngr.NewSpawnZone(box);
        }
    }
}
