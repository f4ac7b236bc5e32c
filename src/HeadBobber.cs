using UnityEngine;

/// <summary>
/// Bobs the camera up and down around its rest position in a sine wave while the player runs.
/// </summary>
public class HeadBobber : MonoBehaviour
{
    [SerializeField]
    float bobSpeed = 10;
    [SerializeField]
    float bobHeight = 0.05f;
    Vector3 restPosition;

    public void StartGame()
    {
        restPosition = transform.localPosition;
    }

    public void StopGame()
    {
        transform.localPosition = restPosition;
    }

    public void ApplyHeadBob()
    {
        transform.localPosition = restPosition + Vector3.up * (Mathf.Sin(Time.time * bobSpeed) * bobHeight);
    }
}
