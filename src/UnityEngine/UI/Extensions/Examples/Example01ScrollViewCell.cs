/*
 * A cell that shows an item by copying its Message into the serialized message Text.
 */
namespace UnityEngine.UI.Extensions.Examples {
    public class Example01ScrollViewCell : FancyScrollViewCell<Example01CellDto>
    {
        [SerializeField]
        Text message;

        public override void UpdateContent(Example01CellDto itemData)
        {
            message.text = itemData.Message;
        }
    }
}
