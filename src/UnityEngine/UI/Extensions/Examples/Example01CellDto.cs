/*
 * Holds the one text that an Example01ScrollViewCell shows.
 */
namespace UnityEngine.UI.Extensions.Examples {
    public class Example01CellDto
    {
        public string Message;
    }
}
