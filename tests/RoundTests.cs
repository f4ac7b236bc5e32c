/*
 * Checks the round lifecycle: what the first step starts, how an emptied signal ends the round,
 * and what a restart resets.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class RoundTests
{
    readonly Street s = new();

    [Fact]
    public void RoundStartSetsEverythingGoing()
    {
        // One 0.02 s step starts the round, with six pedestrians beyond z 40, each with materials
        // and a path to walk.
        Engine.Run(0.02f);
        Assert.True(s.player.gameRunning && s.score.gameRunning && s.score.score < 0.03f);
        Assert.True(s.signal.signalPoints.All(bar => bar.activeSelf) && s.video.videoPlayer.isPlaying);
        Assert.Equal(6, s.pedestrians.transform.childCount);
        Assert.All(Enumerable.Range(0, 6).Select(s.pedestrians.transform.GetChild), p => Assert.True(p.position.z > 40 && p.GetComponent<SkinnedMeshRenderer>().material &&
            p.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().material && p.GetComponent<NavMeshAgent>().remainingDistance > 0));
    }

    [Fact]
    public void EmptySignalEndsTheRoundAndShowsTheTimeSurvived()
    {
        // Turning the zone off lets the signal drain, and the expected text implies the round
        // ended between 65 s and 66 s into the 66 s run.
        s.signalZone.SetActive(false);
        s.signal.signalLossRate = 0.0305f;
        Engine.Run(66);
        Assert.False(s.player.gameRunning || s.score.gameRunning || s.video.videoPlayer.isPlaying || s.score.mainPhoneUI.activeSelf);
        Assert.True(s.score.endScreen.activeSelf);
        Assert.Equal("1min 5s", s.score.scoreText.text);
    }

    [Fact]
    public void RestartClearsPedestriansRefillsSignalAndHidesTheEndScreen()
    {
        s.signalZone.SetActive(false);
        s.signal.signalLossRate = 10;
        Engine.Run(0.5f);
        Transform[] old = Enumerable.Range(0, 6).Select(s.pedestrians.transform.GetChild).ToArray();
        s.game.StartGame();
        Assert.True(s.signal.signalLevel == 100 && s.score.mainPhoneUI.activeSelf && !s.score.endScreen.activeSelf);
        // The old pedestrians vanish only after a step, and six new ones replace them.
        Engine.Run(0.02f);
        Assert.True(old.All(pedestrian => !pedestrian) && s.player.gameRunning);
        Assert.Equal(6, s.pedestrians.transform.childCount);
    }
}
