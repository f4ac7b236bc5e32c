/*
 * Spawns pedestrians at random points inside the spawn-zone boxes, snapped onto the NavMesh, and
 * hands out random destinations from the same boxes. Each spawn is kept twice, as a GameObject in
 * one list and as its PedestrianController in the other, and ResetPedos clears both together.
 * Controllers hold a back reference to this manager and call GetDestOnNavmesh whenever they
 * arrive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class PedestrianManager : MonoBehaviour
{
    [SerializeField]
    BoxCollider[] _spawnZones;
    [SerializeField]
    GameObject _pedestrianPrefab;
    [SerializeField]
    GameObject[] _hats;
    [SerializeField]
    Material[] _colors;
    [SerializeField]
    Material[] _textures;
    [SerializeField]
    int startCount;

    bool gameRunning;
    List<GameObject> pedoList = new();
    List<PedestrianController> pedestrians = new();
    public void StartGame()
    {
        gameRunning =true;
        InstantiatePedestrian(startCount);
        foreach(PedestrianController p in pedestrians)
        {
            p.UpdateAgent(GetDestOnNavmesh());
        }
    }

    public void StopGame()
    {
        gameRunning=false;
    }

    public void InstantiatePedestrian(int count)
    {
        for (int i = 0; i < count; i++)
        {
            BoxCollider col = _spawnZones[Random.Range(0, _spawnZones.Length)];
            // Samples at height 0 within the box's horizontal bounds; a point with no NavMesh
            // within 20 units is skipped, so fewer than count pedestrians may appear.
            Vector3 pos = new (Random.Range(col.bounds.min.x, col.bounds.max.x), 0,Random.Range(col.bounds.min.z, col.bounds.max.z));
            if(NavMesh.SamplePosition(pos,out NavMeshHit hit, 20, NavMesh.AllAreas))
            {
                pos = hit.position;
                GameObject pedo = Instantiate(_pedestrianPrefab, pos, Quaternion.identity,transform);
                pedoList.Add(pedo);
                PedestrianController controller= pedo.GetComponent<PedestrianController>();
                controller.MakeUniqe(_textures[Random.Range(0, _textures.Length)], _colors[Random.Range(0, _colors.Length)], _hats[Random.Range(0, _hats.Length)]);
                // The back reference lets the controller request new destinations from its own
                // FixedUpdate.
                controller.mom = this;
                pedestrians.Add(controller);
            }
            
        }
    }

    public void ResetPedos()
    {
        foreach (GameObject pedo in pedoList)
        {
            // Killed pedestrians destroy themselves, and Unity compares destroyed objects equal to
            // null, so they are skipped here.
            if (pedo != null)
            {
                Destroy(pedo);
            }
        }
        pedoList.Clear();
        pedestrians.Clear();
    }

    IEnumerator UpdateAis()
    {
        while (this)
        {
            foreach (PedestrianController p in pedestrians)
            {
                p.UpdateAgent(GetDestOnNavmesh());
                yield return new WaitForSeconds(100 / pedestrians.Count);
            }
        }
    }

    /// <summary>
    /// Retries with a fresh random point until one lies within 1 unit of the NavMesh; after
    /// tries misses it gives the last point as it is.
    /// </summary>
    public Vector3 GetDestOnNavmesh(int tries = 30)
    {
        BoxCollider col = _spawnZones[Random.Range(0, _spawnZones.Length)];
        // Unlike spawning, the search radius is only 1, and each miss recurses with one try fewer:
        // with the default 30, at most 30 points are sampled before the raw point at height 0 is
        // returned.
        Vector3 pos = new(Random.Range(col.bounds.min.x, col.bounds.max.x), 0, Random.Range(col.bounds.min.z, col.bounds.max.z));
        if (NavMesh.SamplePosition(pos, out NavMeshHit hit, 1, NavMesh.AllAreas))
        {
            return hit.position;
        }
        return tries > 1 ? GetDestOnNavmesh(tries - 1) : pos;
    }
}
