using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions.Examples;

/// <summary>
/// The UI Extensions example scenes: each a scene script, its scroll view and a cell prefab.
/// </summary>
public static class UiExampleScene
{
    // Builds the three scenes and returns their scroll views' contents, where the cells go.
    public static Transform[] BuildAll() => new[]
    {
        Build<Example01Scene, Example01ScrollView, Example01ScrollViewCell>(),
        Build<Example02Scene, Example02ScrollView, Example02ScrollViewCell>(),
        Build<Example03Scene, Example03ScrollView, Example03ScrollViewCell>()
    };

    static Transform Build<TScene, TView, TCell>()
        where TScene : MonoBehaviour, new() where TView : MonoBehaviour, new() where TCell : MonoBehaviour, new()
    {
        var cell = new GameObject("cell") { asset = true };
        cell.AddComponent<TCell>().Set("message", cell.AddComponent<Text>());
        Transform content = new GameObject("content").transform;
        new GameObject("scene").AddComponent<TScene>()
            .Set("scrollView", new GameObject("scroll view").AddComponent<TView>().Set("cellBase", cell).Set("cellContainer", content));
        return content;
    }

    public static string[] Cells(Transform content) =>
        Enumerable.Range(0, content.childCount).Select(i => content.GetChild(i).GetComponent<Text>().text).ToArray();
}
