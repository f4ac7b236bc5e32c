/*
 * Builds the street scene in code. The constructor clears the engine, creates each object,
 * attaches components and fills their private serialized fields through Engine.Set, as a scene
 * loader would. Prefabs are marked as assets, so the loop skips them until Instantiate copies
 * them. The loop keeps the objects in the order they are created: the game manager comes last, so
 * its Start, which starts the round, is sent after that of every other running behaviour in the
 * first step.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// The street scene, wired as a scene file would be; the player walks along z, the ground's layer is 8.
/// </summary>
public class Street
{
    public PlayerController player;
    public SignalController signal;
    public SignalDirectionController arrow;
    public VideoController video;
    public ScoreCounter score;
    public PedestrianManager pedestrians;
    public HazardManager hazards;
    public GameObject signalZone, spawnZone, homeless;
    public GameManager game;

    public Street()
    {
        // Clears objects left by an earlier scene, so they don't run alongside this one.
        Engine.Reset();
        // The box is 1 high with its center at y -0.5, so its top face is at y 0; along z it spans
        // -100 to 300.
        Make("ground", null, new Vector3(0, -0.5f, 100), new Vector3(60, 1, 400)).layer = 8;
        signalZone = Make("signal", size: new Vector3(10, 4, 20), trigger: true);
        signalZone.tag = "signal";

        // The player's 2-high box is centered on its position at y 1, so it reaches down to y 0
        // and starts out resting on the ground's top face.
        GameObject body = Make("player", null, new Vector3(0, 1, 0), new Vector3(1, 2, 1));
        body.tag = "Player";
        body.AddComponent<Rigidbody>();
        player = body.AddComponent<PlayerController>();
        // 1 << 8 is 256, a mask that selects only layer 8, the ground's.
        player.layerMask = 1 << 8;
        player.maxSpeed = 4;
        player.jumpMaxSpeed = 6;
        player.jumpForce = 4;
        player.jumpForwardForce = 1;
        player.groundCheckHeight = 1.5f;
        player.headBobber = Make("camera", body.transform, new Vector3(0, 0.7f, 0)).AddComponent<HeadBobber>();
        // Each hand sits one unit ahead of the player.
        player.fistController = Hand("fist", body.transform, 0.5f);
        // The fist gets its own 1-unit trigger box, so the loop sends it OnTriggerStay while it
        // overlaps a pedestrian; the phone hand gets no collider.
        player.fistController.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        player.phoneHandController = Hand("phone hand", body.transform, 0.3f);
        arrow = Make("arrow", body.transform, new Vector3(0, 0.5f, 0.5f)).AddComponent<SignalDirectionController>();
        arrow.targetSignal = signalZone.transform;

        signal = body.AddComponent<SignalController>();
        // Four child objects, each with a MeshRenderer; Program counts the active ones as the bars
        // shown.
        signal.signalPoints = Enumerable.Range(0, 4).Select(_ => Make("bar", body.transform).AddComponent<MeshRenderer>().gameObject).ToArray();
        signal.HighSignalMaterial = new Material();
        signal.MediumSignalMaterial = new Material();
        signal.LowSignalMaterial = new Material();
        signal.lowSignalSound = Sound(body.transform);
        signal.highSignalSound = Sound(body.transform);
        signal.signalLossRate = 0.25f;

        GameObject phone = Make("phone");
        video = phone.AddComponent<VideoController>();
        video.videoPlayer = phone.AddComponent<VideoPlayer>();
        video.videoClips = new[] { new VideoClip { name = "cats", length = 3 }, new VideoClip { name = "skateboard", length = 4 } };
        score = phone.AddComponent<ScoreCounter>();
        score.videoController = video;
        score.mainPhoneUI = Make("phone UI", phone.transform);
        score.endScreen = Make("end screen", phone.transform);
        score.scoreText = score.endScreen.AddComponent<Text>();

        // Prefab lifts the center of the 0.6 by 2 by 0.6 box to y 1, so its bottom sits at the
        // point where a copy is placed.
        GameObject pedestrian = Prefab("pedestrian", new Vector3(0.6f, 2, 0.6f));
        pedestrian.AddComponent<NavMeshAgent>().speed = 1.5f;
        // Private fields are set by name through reflection, so a misspelled name fails only at
        // run time. col and _agent point at the prefab's own components; Instantiate redirects
        // such fields to the copy's components.
        pedestrian.AddComponent<PedestrianController>()
            .Set("rend", pedestrian.AddComponent<SkinnedMeshRenderer>())
            .Set("hatBone", Make("hat bone", pedestrian.transform, new Vector3(0, 1.9f, 0)).transform)
            .Set("_anim", pedestrian.AddComponent<Animator>())
            .Set("col", pedestrian.GetComponent<BoxCollider>())
            .Set("_agent", pedestrian.GetComponent<NavMeshAgent>());
        // The one pedestrian area is a trigger 8 wide and 30 long, centered at z 60, spanning x -4
        // to 4 and z 45 to 75.
        pedestrians = Make("pedestrians").AddComponent<PedestrianManager>()
            .Set("_spawnZones", new[] { Make("pedestrian area", null, new Vector3(0, 0, 60), new Vector3(8, 2, 30), true).GetComponent<BoxCollider>() })
            .Set("_pedestrianPrefab", pedestrian)
            .Set("_hats", new[] { Prefab("cap"), Prefab("top hat") })
            .Set("_colors", new[] { new Material(), new Material() })
            .Set("_textures", new[] { new Material(), new Material() })
            .Set("startCount", 6);

        homeless = Prefab("homeless", new Vector3(1, 2, 1));
        homeless.tag = "homeless";
        hazards = Make("hazards").AddComponent<HazardManager>().Set("hazards", new[] { homeless }).Set("spawnCount", 3);
        // The trigger box spans x -3 to 3 and z 15 to 25. HazardManager.NewSpawnZone, given a box,
        // scatters spawnCount hazards (3 here) over its x-z area.
        spawnZone = Make("spawn zone", null, new Vector3(0, 1, 20), new Vector3(6, 2, 10), true);
        spawnZone.AddComponent<SpawnZone>().Set("hzMngr", hazards).Set("box", spawnZone.GetComponent<BoxCollider>());

        game = Make("game").AddComponent<GameManager>()
            .Set("player", player)
            .Set("pedestrianManager", pedestrians)
            .Set("scoreCounter", score)
            .Set("signalController", signal)
            .Set("videoController", video);
    }

    /// <summary>
    /// A box collider is added only when size.y is positive, so the default size gives an object
    /// with just a Transform. localPosition is relative to the parent when one is given.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, Vector3 localPosition = default, Vector3 size = default, bool trigger = false)
    {
        var made = new GameObject(name);
        made.transform.parent = parent;
        made.transform.localPosition = localPosition;
        if (size.y > 0)
        {
            BoxCollider box = made.AddComponent<BoxCollider>();
            box.size = size;
            box.isTrigger = trigger;
        }
        return made;
    }

    // An asset with a renderer; its box, if given a size, stands on the ground at its position.
    static GameObject Prefab(string name, Vector3 size = default)
    {
        GameObject made = Make(name, size: size);
        // An asset is never run by the loop, and neither are its children; Instantiate clears the
        // flag on each copy.
        made.asset = true;
        made.AddComponent<MeshRenderer>();
        made.GetComponent<BoxCollider>()?.center = new Vector3(0, size.y / 2, 0);
        return made;
    }

    static FistController Hand(string name, Transform player, float punchDuration)
    {
        GameObject hand = Make(name, player, new Vector3(0, 0, 1));
        // This Animator receives the Punch trigger that FistController.Punch sets.
        hand.AddComponent<Animator>();
        return hand.AddComponent<FistController>().Set("punchDuration", punchDuration);
    }

    static RandomSoundPlayer Sound(Transform parent)
    {
        RandomSoundPlayer sound = Make("sound", parent).AddComponent<RandomSoundPlayer>();
        sound.audioSource = sound.gameObject.AddComponent<AudioSource>();
        // Two clips of one second each, so a source playing either one reports isPlaying for one
        // second.
        sound.audioClips = new[] { new AudioClip { length = 1 }, new AudioClip { length = 1 } };
        return sound;
    }
}
