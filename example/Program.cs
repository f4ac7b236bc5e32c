using System;
using System.Linq;
using UnityEngine;

// The engine's part: a round with a jump at 1 s and punches at 2 s and 5 s, a restart, the UI examples.
var street = new Street();
string Status()
{
    PlayerController p = street.player;
    Transform people = street.pedestrians.transform;
    return $"{Time.time,5:0.00}s at {p.transform.position} speed {p.GetComponent<Rigidbody>().velocity.magnitude:0.00} grounded {p.grounded}" +
        $" captured {p.captured} signal {street.signal.signalLevel:0} bars {street.signal.signalPoints.Count(bar => bar.activeSelf)} pedestrians " +
        Enumerable.Range(0, people.childCount).Count(i => people.GetChild(i).GetComponent<Collider>().enabled) +
        $" hazards {street.hazards.transform.childCount} clip {street.video.videoPlayer.clip.name} playing {street.video.videoPlayer.isPlaying}";
}

// The first pass always runs, because Start, which begins the round, is sent only during the first
// step; after that the loop goes on while the score counter reports a running round.
for (int second = 1; second == 1 || street.score.gameRunning; second++)
{
    if (second == 2 || second == 3 || second == 6)
    {
        // A button added here is seen only in the first 0.02 s step of the next Run, which then
        // clears it. So button 0, added at second 2, lands at 1.00 s, and button 1 lands at 2.00 s
        // and 5.00 s.
        Input.mouseButtonsDown.Add(second == 2 ? 0 : 1);
    }
    Engine.Run(1);
    Console.WriteLine(Status());
}
Console.WriteLine($"Round over. End screen: {street.score.scoreText.text}");
street.game.StartGame();
Engine.Run(1);
Console.WriteLine($"Restarted: end screen shown {street.score.endScreen.activeSelf}, phone UI shown {street.score.mainPhoneUI.activeSelf}\n" + Status());

Engine.Reset();
Transform[] contents = UiExampleScene.BuildAll();
Engine.Run(Time.fixedDeltaTime);
foreach (Transform content in contents)
{
    Console.WriteLine(string.Join(", ", UiExampleScene.Cells(content)));
}
