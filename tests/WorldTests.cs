using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests
{
    readonly Street s = new();

    [Fact]
    public void EnteringASpawnZoneSpawnsHazardsInsideIt()
    {
        Engine.Run(0.02f);
        Assert.Equal(0, s.hazards.transform.childCount);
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
    public void ExampleScenesShowTwentyCells()
    {
        Engine.Reset();
        Transform[] contents = UiExampleScene.BuildAll();
        Engine.Run(0.02f);
        string[] cells = Enumerable.Range(0, 20).Select(i => "Cell " + i).ToArray();
        Assert.All(contents, content => Assert.Equal(cells, UiExampleScene.Cells(content)));
    }
}
