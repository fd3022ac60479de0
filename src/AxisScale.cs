/*
 * Holds one axis tick: its value, pixel position, text, end flags and date.
 */
using System;

namespace altaTec.Graph
{
    public struct AxisScale
    {
        public double Value;
        public int Position;
        public string Text;
        public bool IsFirst;
        public bool IsLast;
        public DateTime DateTimeValue;
    }
}
