/*
 * Plays a randomly chosen clip from videoClips and, when it reaches the clip's end, picks another
 * at random, which may be the same one. VideoBuffer pauses playback for 0.3 s and resumes only if
 * the game is still running; it must be started as a coroutine to wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;
public class VideoController : MonoBehaviour
{

    public VideoClip[] videoClips;
    public VideoPlayer videoPlayer;
    public bool gameRunning;
    int randomTrack;

    public void StartPlayback()
    {
        gameRunning = true;
        randomTrack = Random.Range(0, videoClips.Length);
        videoPlayer.clip = videoClips[randomTrack];
        
        videoPlayer.Play();
    }

    private void Update()
    {
        // Checked every frame regardless of gameRunning; before StartPlayback runs, randomTrack is
        // 0, so the first clip's length is compared.
        if(videoPlayer.time >= videoClips[randomTrack].length)
        {
            StartPlayback();
        }
    }

    public void StopPlayback()
    {
        gameRunning=false;
        videoPlayer.Stop();
    }

    public IEnumerator VideoBuffer()
    {
        if (videoPlayer.isPlaying)
        {
            videoPlayer.Pause();
            yield return new WaitForSeconds(0.3f);
            if(gameRunning)
            videoPlayer.Play();
        }
    }
}
