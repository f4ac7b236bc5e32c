/*
 * Holds the one text that an Example03ScrollViewCell shows.
 */
namespace UnityEngine.UI.Extensions.Examples {
    public class Example03CellDto
    {
        public string Message;
    }
}
