/*
 * Drives the player with simulated time from Engine.Run and with input set on the static Input and
 * Application fields, then reads its body, head height, hands and nearby pedestrians.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlayerTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own Street.
    /// </summary>
    readonly Street s = new();
    Rigidbody Body => s.player.GetComponent<Rigidbody>();

    /// <summary>
    /// Presses a button, then runs one 0.02 s step for it to act.
    /// </summary>
    static void Click(int button)
    {
        Input.mouseButtonsDown.Add(button);
        Engine.Run(0.02f);
    }

    [Fact]
    public void WalkPushesUpToMaxSpeedAndBobsTheHeadUntilTheRoundStops()
    {
        Transform camera = s.player.headBobber.transform;
        // The expected speed grows by 10 per second: 1.6 after 0.16 s, and capped at 4 later.
        Engine.Run(0.16f);
        Assert.Equal(1.6f, Body.velocity.z, 4);
        Assert.True(camera.localPosition.y > 0.74f);
        Engine.Run(0.32f);
        Assert.True(camera.localPosition.y < 0.66f);
        Engine.Run(2);
        Assert.Equal(4, Body.velocity.magnitude, 4);
        s.game.StopGame();
        Assert.Equal(0.7f, camera.localPosition.y);
    }

    [Fact]
    public void ClickJumpsOnlyWhenGroundedAndLandingEndsTheJumpAndSwipesJumpOrPunch()
    {
        Engine.Run(1);
        Click(0);
        Assert.True(s.player.transform.position.y > 1.79f && Body.velocity.z > 4);
        float rising = Body.velocity.y;
        // A second click in the air must not lift again, so vertical speed only falls.
        Click(0);
        Assert.True(Body.velocity.y < rising);
        Engine.Run(1.5f);
        Assert.True(s.player.grounded);
        Assert.Equal(4, Body.velocity.magnitude, 4);
        // From here input comes as touch: a 0.5 swipe punches and a 2 swipe jumps.
        Application.isMobilePlatform = true;
        Swipe(0.5f);
        Assert.True(s.player.fistController.currentlyPunching && s.player.transform.position.y < 1.01f);
        Swipe(2);
        Assert.True(s.player.transform.position.y > 1.79f);
    }

    /// <summary>
    /// Begins and ends one touch over two 0.02 s steps, with the end at height up.
    /// </summary>
    static void Swipe(float up)
    {
        Input.touches.Add(new Touch { phase = TouchPhase.Began });
        Engine.Run(0.02f);
        Input.touches.Add(new Touch { phase = TouchPhase.Ended, position = new Vector2 { y = up } });
        Engine.Run(0.02f);
    }

    [Fact]
    public void RightClickOrJoltPunchesBothHandsButNotWhileTheFistPunches()
    {
        FistController fist = s.player.fistController, phone = s.player.phoneHandController;
        Engine.Run(0.1f);
        Click(1);
        Assert.True(fist.currentlyPunching && phone.currentlyPunching);
        Assert.Contains("Punch", phone.GetComponent<Animator>().triggers);
        Engine.Run(0.36f);
        Click(1);
        Assert.False(phone.currentlyPunching);
        Engine.Run(0.2f);
        Application.isMobilePlatform = true;
        // On mobile an upward acceleration of 11 counts as a jolt.
        Input.acceleration = new Vector3(0, 11, 0);
        Engine.Run(0.02f);
        Assert.True(fist.currentlyPunching && phone.currentlyPunching);
    }

    [Fact]
    public void HomelessContactHoldsThePlayerUntilAbout03sAfterItEnds()
    {
        Engine.Run(0.02f);
        GameObject homeless = Object.Instantiate(s.homeless, Vector3.zero, Quaternion.identity, null);
        Engine.Run(0.1f);
        float held = Body.velocity.z;
        // Forward speed stays at its contact value, and is released between 0.26 s and 0.36 s
        // after the homeless object is destroyed.
        Engine.Run(1);
        Assert.Equal(held, Body.velocity.z);
        Object.Destroy(homeless);
        Engine.Run(0.26f);
        Assert.Equal(held, Body.velocity.z);
        Engine.Run(0.1f);
        Assert.True(Body.velocity.z > held);
    }

    [Fact]
    public void PunchKillsOnlyAPedestrianTheFistTouches()
    {
        // With no acceleration the player stays put, so the pedestrian at z 1.2 is in reach and
        // the one at z 5 is not.
        s.player.accelleration = 0;
        Engine.Run(0.02f);
        PedestrianController touched = Pedestrian(0, 1.2f), away = Pedestrian(1, 5);
        Engine.Run(0.5f);
        Assert.Null(touched.GetComponent<Animator>().triggers);
        s.player.fistController.Punch();
        Engine.Run(0.1f);
        Assert.Contains("Kill", touched.GetComponent<Animator>().triggers);
        Assert.Null(away.GetComponent<Animator>().triggers);
        Engine.Run(2);
        // Destroyed objects compare as false.
        Assert.True(!touched && away);
    }

    /// <summary>
    /// Pins one spawned pedestrian at x 0, height 0 and depth z by zeroing its agent speed.
    /// </summary>
    PedestrianController Pedestrian(int index, float z)
    {
        Transform pedestrian = s.pedestrians.transform.GetChild(index);
        pedestrian.position = new Vector3(0, 0, z);
        pedestrian.GetComponent<NavMeshAgent>().speed = 0;
        return pedestrian.GetComponent<PedestrianController>();
    }
}
