/*
 * Enumerations shared by the chart classes for point titles, axis data and placement, tick style,
 * label format and marker shape.
 */
using System;

namespace altaTec.Graph
{
    public enum PointTitleDisplayInfo
    {
        None = 0,
        All = 1,
        OnlyX = 2,
        OnlyY = 3,
        AppendAll = 4,
        AppendOnlyX = 5,
        AppendOnlyY = 6
    }

    public enum AxisDataType
    {
        DateTime = 0,
        Number = 1
    }

    /// <summary>
    /// ComputeScale places ticks horizontally only for Bottom; every other position, Top included,
    /// runs upward from Y0.
    /// </summary>
    public enum AxisPosition
    {
        Bottom = 0,
        Left = 1,
        Right = 2,
        Top = 3
    }

    public enum AxisScaleStyle
    {
        Dash = 0,
        Grid = 1,
        DashGrid = 2
    }


    /// <summary>
    /// ComputeScale replaces Auto with Int or a DecimalScale value.
    /// </summary>
    public enum AxisScaleFormat
    {
        yyyyMMddHHmmss = 0,
        yyyyMMddHHmm = 1,
        yyyyMMddHH = 2,
        yyyyMMdd = 3,
        ddHHmmss = 4,
        ddHHmm = 5,
        ddHH = 6,
        HHmmss = 7,
        HHmm = 8,
        Int = 9,
        DecimalScale1 = 10,
        DecimalScale2 = 11,
        DecimalScale3 = 12,
        DecimalScale4 = 13,
        Numeric = 14,
        GridyyyyMMdd = 15,
        GridyyyyMM = 16,
        GridyyyyMMddHH = 17,
        Gridyyyy = 18,
        Auto = 19

    }

    /// <summary>
    /// The numbers form the SVG marker ids, padded to two digits.
    /// </summary>
    public enum DataPointShape
    {
        None=0,
        SolidOval=1,
        SolidRect=2,
        SolidTriangle=3,
        SolidRhombus=4,
        Cross=5,
        Plus=6,
        Rect=7,
        Oval=8,
        Triangle=9,
        Rhombus=10
    }

}
