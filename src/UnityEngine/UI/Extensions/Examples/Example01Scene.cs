/*
 * Fills the example scroll view once at start with twenty cells whose messages read Cell 0 through
 * Cell 19.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.UI.Extensions.Examples {
    public class Example01Scene : MonoBehaviour
    {
        [SerializeField]
        private Example01ScrollView scrollView;

        private void Start()
        {
            var testData = new List<Example01CellDto>();
            // The data list is built in full before a single UpdateData call hands it to the
            // scroll view.
            for (var i = 0; i < 20; i++)
            {
                testData.Add(new Example01CellDto
                {
                    Message = $"Cell {i}"
                });
            }

            scrollView.UpdateData(testData);
        }
    }
}
