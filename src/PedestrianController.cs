/*
 * Drives one pedestrian: it keeps walking to random NavMesh points supplied by its
 * PedestrianManager, gets a body material and hat when spawned, and on Kill plays an animation,
 * stops moving and is destroyed two seconds later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.AI;
public class PedestrianController : MonoBehaviour{
    
    
    [SerializeField]
    private SkinnedMeshRenderer rend;
    [SerializeField]
    Transform hatBone;
    [SerializeField]
    Vector3 eulerOffset;
    [SerializeField]
    Animator _anim;
    [SerializeField]
    Collider col;
    public PedestrianManager mom;
    [SerializeField]
    NavMeshAgent _agent;

    private void FixedUpdate()
    {
        if (_agent.isOnNavMesh)
        {

            // Treats the agent as arrived only when the path is complete, fully computed and no
            // distance is left; an unknown remaining distance reads as Infinity and is excluded
            // first.
            if (_agent.remainingDistance != Mathf.Infinity && _agent.pathStatus == NavMeshPathStatus.PathComplete &&
        _agent.remainingDistance == 0 && !_agent.pathPending)
            {
                _agent.SetDestination(mom.GetDestOnNavmesh());
            }
        }
    }

    public void MakeUniqe(Material mainColor, Material hatColor, GameObject hat)
    {
        rend.material = mainColor;
        GameObject myHat =Instantiate(hat, hatBone);
        myHat.transform.localPosition = Vector3.zero;
        myHat.transform.localEulerAngles = eulerOffset;
        myHat.GetComponent<MeshRenderer>().material = hatColor;
    }
    public void UpdateAgent(Vector3 d)
    {
        _agent.SetDestination(d);
    }

    public void Kill(Vector3 point)
    {
        // Keeps its own height so the body turns only around the vertical axis toward the hit
        // point.
        this.transform.LookAt(new Vector3(point.x, transform.position.y,point.z));
        _anim.SetTrigger("Kill");
        _agent.enabled = false;
        col.enabled = false;
        StartCoroutine(Killdelay());
    }
    IEnumerator Killdelay()
    {
        yield return new WaitForSeconds(2f);
        Destroy(gameObject);
    }
}
