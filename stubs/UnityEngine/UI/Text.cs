// Stand-in for the Unity engine's UI text (UnityEngine.UI): a plain holder.
namespace UnityEngine.UI;

public class Text : Behaviour
{
    public string text;
}
