/*
 * Holds one chart series: its data points, the pen used for the connecting line, the marker style
 * and the legend text. Points are added in order with numeric or DateTime X values, and GetPoints
 * turns their screen coordinates into the array that the chart draws. Point titles are built by
 * MakePointTitles from the mode and format strings stored by SetPointTitleFormat. For X titles it
 * reads the AxisX data type, so AxisX must be set before titles that include X are made.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace altaTec.Graph
{
    public class Curve
    {
        /// <summary>
        /// Points are kept in insertion order, which is the order the line connects them.
        /// </summary>
        private List<DataPoint> _dataPoints = new List<DataPoint>();

        private string _id = "";
        /// <summary>
        /// Has no public setter; only SetPointTitleFormat changes it.
        /// </summary>
        private PointTitleDisplayInfo _showPointTitle = PointTitleDisplayInfo.None; //数据点显示标题
        private Axis _axisX;
        private Axis _axisY;

        /// <summary>
        /// CurveColor, CurveWidth and CurveDashStyle modify this pen object in place, while SetPen
        /// and the Pen setter replace it.
        /// </summary>
        private Pen _pen = new Pen(Color.Black, 1.0f);

        private string _remark = "";
        private bool _displayRemark = true;
        /// <summary>
        /// Format strings passed to ToString for the Y and X values; an empty string gives the
        /// default formatting.
        /// </summary>
        private string _pointTitleFormatStringY = "";
        private string _pointTitleFormatStringX = "";
        /// <summary>
        /// Composite format that combines the captions, with {0} as the first caption and {1} as
        /// the second.
        /// </summary>
        private string _pointTitleTextFormat = "{0},{1}";

        //以下为点属性
        private DataPointShape _pointShape = DataPointShape.None;
        /// <summary>
        /// Marker size in pixels; the half sizes below are derived from it.
        /// </summary>
        private int _pointSizeWidth = 5;
        private int _pointSizeHeight = 5;
        private Color _pointColor = Color.Black;
        private float _pointStrokeWeight = 1.0f;

        private bool _visible = true;
        private bool _displayPoint = true;

        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public void AddPoint(double valueX, double valueY)
        {
            AddPoint(valueX, valueY, "");
        }

        /// <summary>
        /// Points added by this overload carry the given id; the two-argument numeric overload
        /// passes an empty id.
        /// </summary>
        public void AddPoint(double valueX, double valueY, string id)
        {
            DataPoint p = new DataPoint(valueX, valueY);
            p.ID = id;
            _dataPoints.Add(p);
        }

        /// <summary>
        /// DateTime X values are passed to DataPoint; MakePointTitles reads OriginalValueX for
        /// titles when the X axis is of DateTime type.
        /// </summary>
        public void AddPoint(DateTime valueX, double valueY)
        {
            DataPoint p = new DataPoint(valueX, valueY);
            _dataPoints.Add(p);
        }

        public void AddPoint(DateTime valueX, double valueY, string id)
        {
            DataPoint p = new DataPoint(valueX, valueY);
            p.ID = id;
            _dataPoints.Add(p);
        }

        public void AddPoint(DataPoint point)
        {
            _dataPoints.Add(point);
        }

        /// <summary>
        /// Returns the live list, not a copy, so changes made through it change the curve.
        /// </summary>
        public List<DataPoint> DataPoints
        {
            get { return _dataPoints; }
        }

        public Axis AxisX
        {
            get { return _axisX; }
            set { _axisX = value; }
        }

        public Axis AxisY
        {
            get { return _axisY; }
            set { _axisY = value; }
        }

        /// <summary>
        /// 数据点显示标题
        /// </summary>
        public PointTitleDisplayInfo ShowPointTitle
        {
            // Read-only; SetPointTitleFormat sets it together with the matching format strings.
            get { return _showPointTitle; }
        }

        //线条颜色、样式
        public Pen Pen
        {
            get { return _pen; }
            set { _pen = value; }
        }

        /// <summary>
        /// 对于该曲线是否显示 
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        /// <summary>
        /// 对于该曲线是否显示备注
        /// </summary>
        public bool DisplayRemark
        {
            get { return _displayRemark; }
            set { _displayRemark = value; }
        }

        /// <summary>
        /// 是否显示曲线的点（数据点标识信息除外）
        /// </summary>
        public bool DisplayPoint
        {
            get { return _displayPoint; }
            set { _displayPoint = value; }
        }


        /// <summary>
        /// 曲线本身的颜色
        /// </summary>
        public Color CurveColor
        {
            get { return _pen.Color; }
            set { _pen.Color = value; }
        }

        /// <summary>
        /// 曲线本身的宽度
        /// </summary>
        public float CurveWidth
        {
            get { return _pen.Width; }
            set { _pen.Width = value; }
        }

        /// <summary>
        /// 曲线本身的样式
        /// </summary>
        public System.Drawing.Drawing2D.DashStyle CurveDashStyle
        {
            get { return _pen.DashStyle; }
            set { _pen.DashStyle = value; }
        }

        /// <summary>
        /// 曲线本身的样式、宽度、颜色
        /// </summary>
        /// <param name="color">曲线颜色</param>
        /// <param name="width">曲线宽度</param>
        /// <param name="style">曲线样式</param>
        public void SetPen(Color color, float width, System.Drawing.Drawing2D.DashStyle style)
        {
            // Creates a new pen, so a pen previously passed to the Pen setter is no longer
            // affected by later colour or width changes.
            _pen = new Pen(color, width);
            _pen.DashStyle = style;
        }

        //以下为点属性

        public DataPointShape PointShape
        {
            get { return _pointShape; }
            set { _pointShape = value; }
        }

        public int PointWidth
        {
            get { return _pointSizeWidth; }
            set { _pointSizeWidth = value; }
        }

        public int PointHeight
        {
            get { return _pointSizeHeight; }
            set { _pointSizeHeight = value; }
        }

        public int PointHalfWidth
        {
            // Integer division rounds down: width 5 gives 2 and width 6 gives 3.
            get { return _pointSizeWidth / 2; }
        }

        public int PointHalfHeight
        {
            get { return _pointSizeHeight / 2; }
        }

        /// <summary>
        /// 点的线条宽度
        /// </summary>
        public float PointStrokeWeight
        {
            get { return _pointStrokeWeight; }
            set { _pointStrokeWeight = value; }
        }

        public Color PointColor
        {
            get { return _pointColor; }
            set { _pointColor = value; }
        }

        //以下为备注（曲线名称）

        /// <summary>
        /// 字符串表示线条标识（与字形数据点属性相同）
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        //以下为数据点标识

        // 取得各数据点的屏幕坐标
        public Point[] GetPoints()
        {
            // A new array is built on each call, holding the screen X/Y of each point in list
            // order.
            Point[] arrPoints = new Point[_dataPoints.Count];
            for (int i = 0; i < _dataPoints.Count; i++)
            {
                DataPoint p = _dataPoints[i];
                Point pt = new Point(p.X, p.Y);
                arrPoints[i] = pt;
            }
            return arrPoints;
        }

        /// <summary>
        /// 生成数据点标题（在_dataPoints的中放入标题）
        /// </summary>
        public void MakePointTitles()
        {
            // Overwrites Title on every point. Under None the switch leaves the caption empty, so
            // all titles become "".
            string pointCaption = "";
            string xCaption, yCaption;

            for (int i = 0; i < _dataPoints.Count; i++)
            {
                pointCaption = "";
                xCaption = "";
                yCaption = "";

                // The X caption is made for All, OnlyX and both Append modes that include X.
                if (_showPointTitle == PointTitleDisplayInfo.All
                  || _showPointTitle == PointTitleDisplayInfo.OnlyX
                  || _showPointTitle == PointTitleDisplayInfo.AppendAll
                  || _showPointTitle == PointTitleDisplayInfo.AppendOnlyX)
                {
                    // Dereferences _axisX, so AxisX must be set when any X caption is requested.
                    if (_axisX.DataType == AxisDataType.DateTime)
                    {
                        xCaption = _dataPoints[i].OriginalValueX.ToString(_pointTitleFormatStringX);
                    }
                    else
                    {
                        xCaption = _dataPoints[i].ValueX.ToString(_pointTitleFormatStringX);
                    }
                }
                if (_showPointTitle == PointTitleDisplayInfo.OnlyY
                  || _showPointTitle == PointTitleDisplayInfo.All
                  || _showPointTitle == PointTitleDisplayInfo.AppendAll
                  || _showPointTitle == PointTitleDisplayInfo.AppendOnlyY)
                {
                    // The Y caption uses ValueY with the stored Y format. With "F1" and a dot as
                    // decimal separator, 4.5 gives "4.5".
                    yCaption = _dataPoints[i].ValueY.ToString(_pointTitleFormatStringY);
                }

                switch (_showPointTitle)
                {
                    case PointTitleDisplayInfo.All:
                    case PointTitleDisplayInfo.AppendAll:
                        // With the default template, X 3 in "F0" and Y 4.5 in "F1" give "3,4.5".
                        pointCaption = string.Format(_pointTitleTextFormat, xCaption, yCaption);
                        break;
                    case PointTitleDisplayInfo.OnlyX:
                    case PointTitleDisplayInfo.AppendOnlyX:
                        // Only one argument is passed here, so a template that refers to {1} makes
                        // string.Format throw a FormatException.
                        pointCaption = string.Format(_pointTitleTextFormat, xCaption);
                        break;
                    case PointTitleDisplayInfo.OnlyY:
                    case PointTitleDisplayInfo.AppendOnlyY:
                        pointCaption = string.Format(_pointTitleTextFormat, yCaption);
                        break;
                }
                _dataPoints[i].Title = pointCaption;
            }
        }

        /// <summary>
        /// 设置曲线数据点标识格式
        /// </summary>
        /// <param name="displayInfo">选择X或者Y,或者两者都选</param>
        /// <param name="xFormat">X的格式，对数字则为标准数字格式字符串，对日期和时间为标准DateTime格式字符串，详见附录</param>
        /// <param name="yFormat">Y的格式，对数字则为标准数字格式字符串，对日期和时间为标准DateTime格式字符串，详见附录</param>
        public void SetPointTitleFormat(PointTitleDisplayInfo displayInfo, string xFormat, string yFormat)
        {
            // Stores the format strings and the template that MakePointTitles uses for the chosen
            // mode.
            switch (displayInfo)
            {
                // None keeps the previous format strings; only the mode becomes None.
                case PointTitleDisplayInfo.None:
                    break;
                case PointTitleDisplayInfo.All:
                case PointTitleDisplayInfo.AppendAll:
                    _pointTitleFormatStringX = xFormat;
                    _pointTitleFormatStringY = yFormat;
                    _pointTitleTextFormat = "{0},{1}";
                    break;
                case PointTitleDisplayInfo.OnlyX:
                case PointTitleDisplayInfo.AppendOnlyX:
                    _pointTitleFormatStringX = xFormat;
                    // The X-only modes keep the existing Y format and switch the template to a
                    // single value with an "X:" prefix.
                    _pointTitleTextFormat = "X:{0}";
                    break;
                case PointTitleDisplayInfo.OnlyY:
                case PointTitleDisplayInfo.AppendOnlyY:
                    // The Y-only modes accept only a Y format starting with F or f, the
                    // fixed-point format; any other value throws, and a null yFormat fails at
                    // StartsWith.
                    if (!yFormat.StartsWith("F", StringComparison.OrdinalIgnoreCase))
                    {
                        throw new Exception("标准数字格式字符串错误");
                    }
                    _pointTitleFormatStringY = yFormat;
                    _pointTitleTextFormat = "Y:{0}";
                    break;
                default:
                    break;
            }
            // The mode is stored after the check, so a refused format leaves the mode and its
            // format strings as they were.
            _showPointTitle = displayInfo;
        }

        /// <summary>
        /// 设置曲线数据点标识格式
        /// </summary>
        /// <param name="displayInfo">选择X或者Y,或者两者都选</param>
        /// <param name="xFormat">X的格式，对数字则为标准数字格式字符串，对日期和时间为标准DateTime格式字符串，详见附录</param>
        /// <param name="yFormat">Y的格式，对数字则为标准数字格式字符串，对日期和时间为标准DateTime格式字符串，详见附录</param>
        /// <param name="textFormat">文本格式，例为string.Format(_pointTitleTextFormat, _pointTitleFormatStringX, _pointTitleFormatStringY)的第一个参数</param>
        public void SetPointTitleFormat(PointTitleDisplayInfo displayInfo, string xFormat, string yFormat, string textFormat)
        {
            // If the call above throws, textFormat is not applied. On success it replaces the
            // template chosen for the mode.
            SetPointTitleFormat(displayInfo, xFormat, yFormat);
            _pointTitleTextFormat = textFormat;
        }

        /// <summary>
        /// 设置数据点的颜色
        /// </summary>
        /// <param name="htmlColor">HTML格式的颜色字串，如"#FF0000"</param>
        public void SetPointColor(string htmlColor)
        {
            // Accepts HTML colour strings such as "#FF0000", which gives red.
            _pointColor = ColorTranslator.FromHtml(htmlColor);
        }

        /// <summary>
        /// 设置数据点的颜色
        /// </summary>
        /// <param name="color">ARGB格式颜色值</param>
        public void SetPointColor(Color color)
        {
            _pointColor = color;
        }

        /// <summary>
        /// 获取数据点的颜色
        /// </summary>
        /// <returns>HTML格式的颜色字串，如"#FF0000"；eMIS中需要用到ColorTranslator.FromHtml转换为Color型</returns>
        public string GetPointColor()
        {
            // Named colours come back as their name rather than as a #RRGGBB string; the default
            // Black returns "Black".
            return ColorTranslator.ToHtml(_pointColor);
        }

        /// <summary>
        /// 设置数据点的大小
        /// </summary>
        /// <param name="width">宽度，单位象素</param>
        /// <param name="height">高度，单位象素</param>
        public void SetPointSize(int width, int height)
        {
            _pointSizeWidth = width;
            _pointSizeHeight = height;
        }

        /// <summary>
        /// 设置数据点的形状
        /// </summary>
        /// <param name="shape">形状（参见枚举）</param>
        /// <param name="width">宽度，单位象素</param>
        /// <param name="height">高度，单位象素</param>
        /// <param name="color">ARGB格式颜色值</param>
        /// <param name="strokeWeight">线条粗细</param>
        public void SetPointStyle(DataPointShape shape, int width, int height, Color color, float strokeWeight)
        {
            // Sets marker shape, size, colour and stroke weight together.
            _pointShape = shape;
            _pointSizeWidth = width;
            _pointSizeHeight = height;
            _pointColor = color;
            _pointStrokeWeight = strokeWeight;
        }

        /// <summary>
        /// 设置数据点的形状
        /// </summary>
        /// <param name="shape">形状（参见枚举）</param>
        /// <param name="width">宽度，单位象素</param>
        /// <param name="height">高度，单位象素</param>
        /// <param name="color">ARGB格式颜色值</param>
        public void SetPointStyle(DataPointShape shape, int width, int height, Color color)
        {
            // Same as the five-argument overload, but the current stroke weight is kept.
            _pointShape = shape;
            _pointSizeWidth = width;
            _pointSizeHeight = height;
            _pointColor = color;
        }
    }
}
