/*
 * Starts a round from its own Start. StartGame resets pedestrians and the signal first, swaps the
 * end screen for the phone UI, then starts the player, pedestrians, score, signal and video, and
 * also serves as the restart. Update ends the round once the signal level is at or below zero,
 * stopping every part.
 */
using UnityEngine;

/// <summary>
/// The start: runs a round until the signal meter is empty, then shows the end screen.
/// </summary>
public class GameManager : MonoBehaviour
{
    [SerializeField]
    PlayerController player;
    [SerializeField]
    PedestrianManager pedestrianManager;
    [SerializeField]
    ScoreCounter scoreCounter;
    [SerializeField]
    SignalController signalController;
    [SerializeField]
    VideoController videoController;
    bool gameRunning;

    void Start()
    {
        StartGame();
    }

    // Also the end screen's restart.
    public void StartGame()
    {
        pedestrianManager.ResetPedos();
        signalController.Reset();
        scoreCounter.endScreen.SetActive(false);
        scoreCounter.mainPhoneUI.SetActive(true);
        player.StartGame();
        pedestrianManager.StartGame();
        scoreCounter.StartGame();
        signalController.StartGame();
        videoController.StartPlayback();
        gameRunning = true;
    }

    public void StopGame()
    {
        gameRunning = false;
        player.StopGame();
        pedestrianManager.StopGame();
        signalController.StopGame();
        videoController.StopPlayback();
        scoreCounter.StopGame();
    }

    void Update()
    {
        // gameRunning keeps StopGame from running again on every later frame while the level stays
        // at zero.
        if (gameRunning && signalController.signalLevel <= 0)
        {
            StopGame();
        }
    }
}
