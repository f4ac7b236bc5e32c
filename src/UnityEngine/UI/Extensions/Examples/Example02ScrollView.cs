/*
 * Makes the base UpdateContents public as UpdateData, for lists of Example02CellDto.
 */
using System.Collections.Generic;

namespace UnityEngine.UI.Extensions.Examples {
    public class Example02ScrollView : FancyScrollView<Example02CellDto>
    {
        public void UpdateData(List<Example02CellDto> data)
        {
            UpdateContents(data);
        }
    }
}
