/*
 * Makes the base UpdateContents public as UpdateData, for lists of Example01CellDto.
 */
using System.Collections.Generic;

namespace UnityEngine.UI.Extensions.Examples {
    public class Example01ScrollView : FancyScrollView<Example01CellDto>
    {
        public void UpdateData(List<Example01CellDto> data)
        {
            UpdateContents(data);
        }
    }
}
