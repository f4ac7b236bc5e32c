/*
 * Exercises the street's world pieces one by one: hazard spawning, pedestrians, the signal meter
 * with its bars and sounds, the arrow, the phone video and the example scroll lists, reading state
 * after Engine.Run steps.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Video;
using Xunit;

public class WorldTests
{
    readonly Street s = new();

    [Fact]
    public void EnteringASpawnZoneSpawnsHazardsInsideIt()
    {
        Engine.Run(0.02f);
        Assert.Equal(0, s.hazards.transform.childCount);
        // Moving the player to z 20 enters the spawn zone, and three hazards must appear within
        // its horizontal bounds on the ground.
        s.player.transform.position = new Vector3(0, 1, 20);
        Engine.Run(0.02f);
        Bounds zone = s.spawnZone.GetComponent<BoxCollider>().bounds;
        Assert.Equal(3, s.hazards.transform.childCount);
        for (int i = 0; i < 3; i++)
        {
            Vector3 p = s.hazards.transform.GetChild(i).position;
            Assert.True(p.x >= zone.min.x && p.x <= zone.max.x && p.z >= zone.min.z && p.z <= zone.max.z && p.y == 0);
        }
    }

    [Fact]
    public void PedestriansWanderDieAfter2sAndResetRemovesThemAll()
    {
        Engine.Run(0.02f);
        PedestrianController walker = s.pedestrians.transform.GetChild(0).GetComponent<PedestrianController>();
        PedestrianController dying = s.pedestrians.transform.GetChild(1).GetComponent<PedestrianController>();
        walker.UpdateAgent(walker.transform.position);
        // Kill starts a 2 s countdown: the pedestrian is still present after 1.92 s and gone by
        // 2.02 s.
        dying.Kill(Vector3.zero);
        Engine.Run(0.02f);
        Assert.True(walker.GetComponent<NavMeshAgent>().remainingDistance > 0);
        Engine.Run(1.9f);
        Assert.True(dying);
        Engine.Run(0.1f);
        Assert.False(dying);
        walker.Kill(Vector3.zero);
        // Reset must clear all pedestrians, even one already dying.
        s.pedestrians.ResetPedos();
        Engine.Run(0.02f);
        Assert.Equal(0, s.pedestrians.transform.childCount);
    }

    [Fact]
    public void SignalClimbsInAZoneDrainsOutsideAndShowsBarsAndSounds()
    {
        SignalController signal = s.signal;
        s.player.accelleration = 0;
        Engine.Run(0.02f);
        (float level, int bars, Material material)[] bands =
            { (80, 4, signal.HighSignalMaterial), (60, 3, signal.HighSignalMaterial), (30, 2, signal.MediumSignalMaterial), (10, 1, signal.LowSignalMaterial) };
        // In a zone each 0.02 s step adds one point, and each band pairs a level with the number
        // of bars lit and the fourth bar's material.
        foreach ((float level, int bars, Material material) in bands)
        {
            signal.signalLevel = level;
            Engine.Run(0.02f);
            Assert.Equal(level + 1, signal.signalLevel);
            Assert.Equal(bars, signal.signalPoints.Count(bar => bar.activeSelf));
            Assert.Same(material, signal.signalPoints[3].GetComponent<MeshRenderer>().material);
        }
        Assert.True(signal.lowSignalSound.audioSource.isPlaying);
        AudioSource full = signal.highSignalSound.audioSource;
        // From 11 the level climbs a point per step, and the full-signal sound starts 1.1 to 1.3 s
        // later and has stopped once the level reaches its cap of 100.
        Engine.Run(1.1f);
        Assert.False(full.isPlaying);
        Engine.Run(0.2f);
        Assert.True(full.isPlaying);
        Engine.Run(1.2f);
        Assert.False(full.isPlaying);
        Assert.Equal(100, signal.signalLevel);
        s.signalZone.SetActive(false);
        Engine.Run(0.02f);
        // Outside a zone a level of 0.3 drains to exactly 0 within two steps, not below.
        signal.signalLevel = 0.3f;
        Engine.Run(0.04f);
        Assert.Equal(0, signal.signalLevel);
    }

    [Fact]
    public void ArrowTurnsTowardsItsTargetAroundTheVerticalAxisOnly()
    {
        Transform target = new GameObject("tower").transform;
        target.position = new Vector3(30, 50, 40.5f);
        s.player.accelleration = 0;
        // The tower sits 30 by 40 away across the ground, a length of 50, which gives forward 0.6,
        // 0.8, and its height of 50 is ignored.
        s.arrow.SetTarget(target);
        Engine.Run(0.02f);
        Assert.Equal("(0.60, 0.00, 0.80)", s.arrow.transform.forward.ToString());
    }

    [Fact]
    public void PhonePlaysClipAfterClipAndBuffersUnlessStopped()
    {
        Engine.Run(0.02f);
        VideoPlayer player = s.video.videoPlayer;
        // Past the clip's end, playback carries on from near the start of a clip.
        Engine.Run((float)player.clip.length + 0.1f);
        Assert.True(player.isPlaying && player.time < 0.2);
        s.video.StartCoroutine(s.video.VideoBuffer());
        // VideoBuffer leaves the player paused at 0.28 s and playing again by 0.32 s.
        Engine.Run(0.28f);
        Assert.False(player.isPlaying);
        Engine.Run(0.04f);
        Assert.True(player.isPlaying);
        s.video.StartCoroutine(s.video.VideoBuffer());
        // Stopping during a buffer keeps the player stopped after the buffer would have resumed.
        s.video.StopPlayback();
        Engine.Run(0.4f);
        Assert.False(player.isPlaying);
    }

    [Fact]
    public void RandomSoundPlaysAClipOfItsListAtItsVolume()
    {
        RandomSoundPlayer sound = s.signal.lowSignalSound;
        sound.volume = 0.5f;
        sound.PlaySound();
        Assert.Contains(sound.audioSource.clip, sound.audioClips);
        Assert.True(sound.audioSource.volume == 0.5f && sound.audioSource.isPlaying);
    }

    [Fact]
    public void ExampleScenesShowTwentyCells()
    {
        Engine.Reset();
        Transform[] contents = UiExampleScene.BuildAll();
        Engine.Run(0.02f);
        // Each example scene's list must show Cell 0 to Cell 19 in order, one cell per item.
        string[] cells = Enumerable.Range(0, 20).Select(i => "Cell " + i).ToArray();
        Assert.All(contents, content => Assert.Equal(cells, UiExampleScene.Cells(content)));
    }
}
