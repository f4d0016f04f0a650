/*
 * Stores column widths in the order they are added and reads them back through a cursor that
 * callers advance with IncrementCounter and rewind with ResetCounter.
 */
using System.Collections.Generic;
using System.Windows.Controls;

namespace HTMLConverter
{
    class TableColumnsProperties
    {
        public bool unknownColumns { get; set; }
        private int currentColumnCount = 0;

        public double GetCurrentWidth()
        {

            // Example: after adding 100 and 50 and one increment, this returns 50.
            return widths[currentColumnCount];
        }
        public void IncrementCounter()
        {
            currentColumnCount++;
        }
        public void ResetCounter()
        {
            currentColumnCount = 0;
        }
        private List<double> widths = new List<double>();
        public void AddColumnWidth(double width)
        {
            widths.Add(width);
        }


    }
}
