// Stand-in for the Unity UI Extensions package's scroll view base (UnityEngine.UI.Extensions):
// one cell from the cell prefab under the content for each item, in order, with no scrolling.
using System.Collections.Generic;

namespace UnityEngine.UI.Extensions;

public class FancyScrollView<TData> : MonoBehaviour
{
    [SerializeField]
    protected GameObject cellBase;
    [SerializeField]
    protected Transform cellContainer;

    protected void UpdateContents(List<TData> data)
    {
        foreach (TData item in data)
        {
            Instantiate(cellBase, cellContainer).GetComponent<FancyScrollViewCell<TData>>().UpdateContent(item);
        }
    }
}

public abstract class FancyScrollViewCell<TData> : MonoBehaviour
{
    public abstract void UpdateContent(TData itemData);
}
