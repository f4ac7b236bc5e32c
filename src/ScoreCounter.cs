/*
 * Counts survival time in seconds while the game runs and, on StopGame, shows it as minutes and
 * seconds and swaps the phone UI for the end screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = System.Random;
public class ScoreCounter : MonoBehaviour
{
    public Text scoreText;
    public float score;
    public GameObject endScreen;
    public GameObject mainPhoneUI;
    public bool gameRunning;
    public VideoController videoController;

    public void StartGame()
    {
        score = 0;
        gameRunning = true;
    }
    void Update()
    {
        if(gameRunning)
        {
            score += Time.deltaTime;
        }       
    }

    public IEnumerator Counter()
    {
        yield return new WaitForSecondsRealtime(1);
        score++;
    }
    public void StopGame()
    {
        gameRunning = false;
        // Whole minutes and leftover seconds, both rounded down: 135.7 gives 2min 15s.
        int mins = Mathf.FloorToInt(score / 60);
        int secs = Mathf.FloorToInt(score % 60);
        scoreText.text = mins+"min "+secs+"s";
        mainPhoneUI.SetActive(false);
        endScreen.SetActive(true);
    }
}
