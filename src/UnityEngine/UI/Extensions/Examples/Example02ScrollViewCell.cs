/*
 * A cell that shows an item by copying its Message into the serialized message Text.
 */
namespace UnityEngine.UI.Extensions.Examples {
    public class Example02ScrollViewCell : FancyScrollViewCell<Example02CellDto>
    {
        [SerializeField]
        Text message;

        public override void UpdateContent(Example02CellDto itemData)
        {
            message.text = itemData.Message;
        }
    }
}
