/*
 * Turns this object each frame to face targetSignal around the vertical axis only, since the
 * target's height is replaced by its own; with no target it keeps its last rotation.
 */
using UnityEngine;

public class SignalDirectionController : MonoBehaviour
{
    public Transform targetSignal;
    public void SetTarget(Transform signal)
    {
        targetSignal = signal;
    }

    // Update is called once per frame
    void Update()
    {
        if(targetSignal!=null)
        {
            Vector3 pointAt = targetSignal.position;
           
            pointAt.y = transform.position.y;
            transform.LookAt(pointAt);
        }
    }
}
