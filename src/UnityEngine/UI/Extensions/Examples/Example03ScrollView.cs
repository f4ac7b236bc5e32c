/*
 * Makes the base UpdateContents public as UpdateData, for lists of Example03CellDto.
 */
using System.Collections.Generic;

namespace UnityEngine.UI.Extensions.Examples {
    public class Example03ScrollView : FancyScrollView<Example03CellDto>
    {
        public void UpdateData(List<Example03CellDto> data)
        {
            UpdateContents(data);
        }
    }
}
