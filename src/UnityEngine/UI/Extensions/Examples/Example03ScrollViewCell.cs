/*
 * A cell that shows an item by copying its Message into the serialized message Text.
 */
namespace UnityEngine.UI.Extensions.Examples {
    public class Example03ScrollViewCell : FancyScrollViewCell<Example03CellDto>
    {
        [SerializeField]
        Text message;

        public override void UpdateContent(Example03CellDto itemData)
        {
            message.text = itemData.Message;
        }
    }
}
