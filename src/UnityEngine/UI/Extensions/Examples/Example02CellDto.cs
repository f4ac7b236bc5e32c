/*
 * Holds the one text that an Example02ScrollViewCell shows.
 */
namespace UnityEngine.UI.Extensions.Examples {
    public class Example02CellDto
    {
        public string Message;
    }
}
