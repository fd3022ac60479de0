/*
 * Turns a value range, a step and a pixel span into the tick marks of one chart axis, each with
 * its value, pixel position and label text. Callers set the end points, Value0, Value1, StepValue
 * and the formats, then call ComputeScale, which fills Scale, ScaleLength and the tick lists.
 * Drawing code reads them back through Scales, GetScaleText and the font heights. On DateTime axes
 * a value is read as seconds, and the grouped date formats spread the ticks over two label rows.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.Drawing.Drawing2D;


namespace altaTec.Graph
{
    public class Axis
    {
        /// <summary>
        /// Pixel end points of the axis line. The pair that counts as the origin matters: ticks run
        /// rightward from X0 on a bottom axis and upward from Y0 on any other.
        /// </summary>
        private int _x0, _y0, _x1, _y1;
        /// <summary>
        /// Value at the origin end, value at the far end, and the value distance between ticks.
        /// </summary>
        private double _value0, _value1, _stepValue;
        private AxisPosition _axisPosition;

        private bool _visible = true;
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        private string _title = "";
        private AxisScaleStyle _axisScaleStyle = AxisScaleStyle.Grid;

        private bool _enable = false;
        private AxisScaleFormat _scaleFormat = AxisScaleFormat.Auto;
        /// <summary>
        /// Pixels per unit of value and pixels per step; ComputeScale overwrites both each time it
        /// runs.
        /// </summary>
        private double _scale, _scaleLength;
        private int _axisScaleOffsetX = 0;
        private int _axisScaleOffsetY = 0;
        private Font _axisScaleFont = new Font("宋体", 9);
        private Font _axisTitleFont = new Font("宋体", 12);
        private int _axisTitleOffsetX = 0;
        private int _axisTitleOffsetY = 5;
        private bool _hasArrowCap = false;
        /// <summary>
        /// Row one of tick labels; the second and third lists hold further label rows, and
        /// ComputeScale clears all three before refilling.
        /// </summary>
        private List<AxisScale> _axisScales = new List<AxisScale>();
        private List<AxisScale> _2thAxisScales = new List<AxisScale>();
        private List<AxisScale> _3thAxisScales = new List<AxisScale>();
        private AxisDataType _axisDataType = AxisDataType.Number;
        private StringFormat _scaleStringFormat = new StringFormat();

        public Axis(AxisPosition axisType)
        {
            _axisPosition = axisType;
        }

        public bool Enable
        {
            get { return _enable; }
            set { _enable = value; }
        }

        public int X0
        {
            get { return _x0; }
            set { _x0 = value; }
        }

        public int Y0
        {
            get { return _y0; }
            set { _y0 = value; }
        }

        public int X1
        {
            get { return _x1; }
            set { _x1 = value; }
        }

        public int Y1
        {
            get { return _y1; }
            set { _y1 = value; }
        }

        public double Value0
        {
            get { return _value0; }
            set { _value0 = value; }
        }

        public double Value1
        {
            get { return _value1; }
            set { _value1 = value; }
        }

        public bool HasArrowCap
        {
            get { return _hasArrowCap; }
            set { _hasArrowCap = value; }
        }

        public AxisDataType DataType
        {
            get { return _axisDataType; }
            set { _axisDataType = value; }
        }

        /// <summary>
        /// ComputeScale overwrites any value set here with Scale times StepValue.
        /// </summary>
        public double ScaleLength
        {
            get { return _scaleLength; }
            set { _scaleLength = value; }
        }
        public double StepValue
        {
            get { return _stepValue; }
            set { _stepValue = value; }
        }
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public int TitleOffsetX
        {
            get { return _axisTitleOffsetX; }
            set { _axisTitleOffsetX = value; }
        }

        public int TitleOffsetY
        {
            get { return _axisTitleOffsetY; }
            set { _axisTitleOffsetY = value; }
        }

        public Font TitleFont
        {
            get { return _axisTitleFont; }
            set { _axisTitleFont = value; }
        }


        public double Scale
        {
            get { return _scale; }
        }

        public Font ScaleFont
        {
            get { return _axisScaleFont; }
            set { _axisScaleFont = value; }
        }

        public AxisScaleFormat ScaleFormat
        {
            get { return _scaleFormat; }
            set { _scaleFormat = value; }
        }
        public AxisPosition Position
        {
            get { return _axisPosition; }
            set { _axisPosition = value; }
        }

        public AxisScaleStyle ScaleStyle
        {
            get { return _axisScaleStyle; }
            set { _axisScaleStyle = value; }
        }

        /// <summary>
        /// False when any of Value0, Value1 or StepValue is NaN; infinite values still pass.
        /// </summary>
        public bool Valid
        {
            get
            {
                if (Double.IsNaN(_value0) || Double.IsNaN(_value1) || Double.IsNaN(_stepValue))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }


        /// <summary>
        /// Line height of the title font in pixels, which the SVG chart adds to y to move text from
        /// its top to its baseline.
        /// </summary>
        public int TitleHeight
        {
            get
            {
                return _axisTitleFont.Height;
            }
        }

        public int ScaleTextHeight
        {
            get
            {
                return _axisScaleFont.Height;
            }
        }

        public int ScaleCount
        {
            get
            {
                return _axisScales.Count;
            }
        }

        public List<AxisScale> Scales
        {
            get { return _axisScales; }

        }

        public List<AxisScale> Scales2th
        {
            get { return _2thAxisScales; }

        }

        public List<AxisScale> Scales3th
        {
            get { return _3thAxisScales; }

        }


        public int ScaleOffsetX
        {
            get { return _axisScaleOffsetX; }
            set { _axisScaleOffsetX = value; }
        }

        public int ScaleOffsetY
        {
            get { return _axisScaleOffsetY; }
            set { _axisScaleOffsetY = value; }
        }

        public StringFormat ScaleStringFormat
        {
            get { return _scaleStringFormat; }
            set { _scaleStringFormat = value; }
        }


        /// <summary>
        /// Reads row one only; an index outside it throws ArgumentOutOfRangeException, as it also
        /// does before ComputeScale has filled the list.
        /// </summary>
        public string GetScaleText(int index)
        {
            return _axisScales[index].Text;
        }

        /// <summary>
        /// Int rounds half to even, so 2.5 shows as 2 and 3.5 as 4. ddHHmm reads the value as
        /// seconds since the start of year 1. GridyyyyMMdd yields an empty string, and every other
        /// format, Auto and Numeric included, falls back to Convert.ToString.
        /// </summary>
        private string GetFormatValue(double val)
        {
            string retStr = "";

            switch (_scaleFormat)
            {
                case AxisScaleFormat.Int:
                    retStr = Convert.ToInt32(val).ToString();
                    break;
                case AxisScaleFormat.DecimalScale1:
                    retStr = val.ToString("0.0");
                    break;
                case AxisScaleFormat.DecimalScale2:
                    retStr = val.ToString("0.00");
                    break;
                case AxisScaleFormat.DecimalScale3:
                    retStr = val.ToString("0.000");
                    break;
                case AxisScaleFormat.DecimalScale4:
                    retStr = val.ToString("0.0000");
                    break;
                case AxisScaleFormat.ddHHmm:
                    DateTime dt = new DateTime(Convert.ToInt64(val * TimeSpan.TicksPerSecond));
                    retStr = dt.ToString("ddHHmm");
                    break;
                case AxisScaleFormat.GridyyyyMMdd:
                    {
                        break;
                    }
                default:
                    retStr = Convert.ToString(val);
                    break;
            }

            return retStr;
        }

        /// <summary>
        /// Rebuilds every tick list from the current end points and values, so it must run after
        /// they are set and again whenever they change.
        /// </summary>
        public void ComputeScale()
        {
            decimal dsValue = 0;
            string dsString;
            string formatString;
            int axisLength;
            int maxScaleCount;
            double val;
            AxisScale sc;
            int i;




            // Auto takes its decimal count from the step's fractional part. A step of 0.25 leaves
            // "25" after the point, two digits, so DecimalScale2; a step of 5 leaves 0 and gives
            // Int; more than four digits is capped at DecimalScale4. The result replaces Auto in
            // _scaleFormat, so later calls keep it.
            if (_scaleFormat == AxisScaleFormat.Auto)
            {
                try
                {
                    // A NaN step, or one too large for decimal, makes Convert.ToDecimal throw; the
                    // empty catch leaves dsValue at 0, which selects Int.
                    dsValue = Convert.ToDecimal(_stepValue - Math.Truncate(_stepValue));
                }
                catch { }
                if (dsValue == 0)
                {
                    _scaleFormat = AxisScaleFormat.Int;
                }
                else
                {
                    dsString = Convert.ToString(dsValue);
                    formatString = dsString.Substring(dsString.IndexOf('.') + 1).TrimEnd('0');
                    switch (formatString.Length)
                    {
                        case 0:
                            _scaleFormat = AxisScaleFormat.Int;
                            break;
                        case 1:
                            _scaleFormat = AxisScaleFormat.DecimalScale1;
                            break;
                        case 2:
                            _scaleFormat = AxisScaleFormat.DecimalScale2;
                            break;
                        case 3:
                            _scaleFormat = AxisScaleFormat.DecimalScale3;
                            break;
                        case 4:
                            _scaleFormat = AxisScaleFormat.DecimalScale4;
                            break;
                        default:
                            _scaleFormat = AxisScaleFormat.DecimalScale4;
                            break;
                    }
                }
            }

            // The axis length is the longer of the two spans, so one formula serves bottom and
            // side axes. For example, X0 50 and X1 450 give 400 pixels; values 0 to 200 then give
            // Scale 2, and a step of 25 gives ScaleLength 50.
            axisLength = Math.Max(Math.Abs(_x0 - _x1), Math.Abs(_y0 - _y1));
            _scale = Convert.ToDouble(axisLength) / Math.Abs(_value1 - _value0);
            _scaleLength = _scale * _stepValue;

            // Number of whole steps in the range, plus one for the Value0 tick, e.g. range 200 /
            // step 25 gives 8 and then 9 ticks. A range that is not a multiple of the step leaves
            // no tick at Value1. A small allowance keeps an exact multiple of a fractional step,
            // such as 0.3 / 0.1 (2.9999999999999996), from losing its last step to rounding.
            maxScaleCount = (int)Math.Floor(Math.Abs(_value1 - _value0) / _stepValue + 1e-9);
            maxScaleCount++; // value0 scale included

            _axisScales.Clear();
            _2thAxisScales.Clear();
            _3thAxisScales.Clear();

            for (i = 0; i < maxScaleCount; i++)
            {
                sc = new AxisScale();
                val = _value0 + i * _stepValue;
                sc.Value = val;
                if (_axisPosition == AxisPosition.Bottom)
                {
                    // With ScaleLength 50, tick 3 sits at X0 + 150. Each offset is rounded from
                    // its own index, so rounding error does not add up along the axis.
                    sc.Position = _x0 + Convert.ToInt32(_scaleLength * i);
                }
                else
                {
                    // Screen y grows downward, so side-axis ticks are placed upward from Y0.
                    sc.Position = _y0 - Convert.ToInt32(_scaleLength * i);
                }
                sc.IsFirst = (i == 0 ? true : false);
                sc.IsLast = (i == maxScaleCount - 1 ? true : false);
                // The value is rounded to whole seconds before it becomes DateTime ticks.
                if (_axisDataType == AxisDataType.DateTime)
                {
                    sc.DateTimeValue = new DateTime(Convert.ToInt64(val) * TimeSpan.TicksPerSecond);
                    switch (_scaleFormat)
                    {
                        // Row one gets every tick, labelled with its day of month. Row two gets
                        // month starts and the two end ticks, labelled with year and month.
                        case AxisScaleFormat.GridyyyyMMdd:
                            sc.Text = sc.DateTimeValue.Day.ToString();
                            _axisScales.Add(sc);
                            ComputeYearMonthScale(_2thAxisScales, sc);
                            break;
                        // Row one keeps only month starts and end ticks, row two only 1 January
                        // and end ticks; ticks that are left out still decide the IsFirst and
                        // IsLast flags.
                        case AxisScaleFormat.GridyyyyMM:
                            ComputeMonthScale(_axisScales, sc);
                            ComputeYearScale(_2thAxisScales, sc);
                            break;
                        case AxisScaleFormat.Gridyyyy:
                            ComputeYearScale(_axisScales, sc);
                            break;
                        // Row one gets every tick labelled with its hour; row two gets midnight
                        // ticks and the two end ticks.
                        case AxisScaleFormat.GridyyyyMMddHH:
                            sc.Text = sc.DateTimeValue.Hour.ToString();
                            _axisScales.Add(sc);
                            ComputeDayScale(_2thAxisScales, sc);
                            break;
                    }

                }
                else
                {
                    sc.Text = GetFormatValue(val);
                    _axisScales.Add(sc);
                }

            }
        }

        /// <summary>
        /// AxisScale is a struct, so aScale is a copy. Setting its Text and adding it leaves any
        /// entry already stored in another row unchanged, which lets one tick carry a day number in
        /// row one and a year and month in row two.
        /// </summary>
        private void ComputeMonthScale(List<AxisScale> scaleList, AxisScale aScale)
        {
            if (aScale.DateTimeValue.Day == 1 || aScale.IsLast || aScale.IsFirst)
            {
                aScale.Text = aScale.DateTimeValue.Month.ToString();
                scaleList.Add(aScale);
            }
        }

        private void ComputeYearMonthScale(List<AxisScale> scaleList, AxisScale aScale)
        {
            if (aScale.DateTimeValue.Day == 1 || aScale.IsLast || aScale.IsFirst)
            {
                aScale.Text = aScale.DateTimeValue.ToString("yyyy/MM");
                scaleList.Add(aScale);
            }
        }

        private void ComputeYearScale(List<AxisScale> scaleList, AxisScale aScale)
        {
            // A year label goes only on ticks falling exactly on 1 January and on the two end
            // ticks.
            if ((aScale.DateTimeValue.Day == 1 && aScale.DateTimeValue.Month == 1) || aScale.IsLast || aScale.IsFirst)
            {
                aScale.Text = aScale.DateTimeValue.Year.ToString();
                scaleList.Add(aScale);
            }
        }
        private void ComputeDayScale(List<AxisScale> scaleList, AxisScale aScale)
        {
            if (aScale.DateTimeValue.Hour == 0 || aScale.IsLast || aScale.IsFirst)
            {
                aScale.Text = aScale.DateTimeValue.ToString("yyyy-MM-dd");
                scaleList.Add(aScale);
            }
        }

    }
}
