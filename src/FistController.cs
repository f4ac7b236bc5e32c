/*
 * A hand that can punch only between StartGame and StopGame, and not again until the last punch
 * has ended. Punch sets currentlyPunching, fires the animator's Punch trigger and starts a
 * coroutine that clears the flag after punchDuration seconds. While the flag is set, each step in
 * which a collider with a PedestrianController overlaps this trigger calls Kill with the fist's
 * position.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// One of the player's hands. While it punches, a pedestrian touching its trigger is killed.
/// </summary>
public class FistController : MonoBehaviour
{
    public bool currentlyPunching;
    [SerializeField]
    float punchDuration = 0.5f;
    bool gameRunning;

    public void StartGame()
    {
        gameRunning = true;
    }

    public void StopGame()
    {
        gameRunning = false;
    }

    public void Punch()
    {
        if (gameRunning && !currentlyPunching)
        {
            currentlyPunching = true;
            GetComponent<Animator>().SetTrigger("Punch");
            StartCoroutine(EndPunch());
        }
    }

    IEnumerator EndPunch()
    {
        yield return new WaitForSeconds(punchDuration);
        currentlyPunching = false;
    }

    private void OnTriggerStay(Collider other)
    {
        PedestrianController pedestrian = other.GetComponent<PedestrianController>();
        if (currentlyPunching && pedestrian != null)
        {
            pedestrian.Kill(transform.position);
        }
    }
}
