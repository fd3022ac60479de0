/*
 * Keeps the curves of a chart and the styling of its three axes, and turns their values into pixel
 * positions before drawing. AddCurve ties every curve to the shared bottom axis and to either the
 * left or the right axis. A subclass must set _coordX and _coordY and then call ComputeAxis before
 * ComputePoints and ComputeLabels, since those two map values with the Value0 and Scale that
 * ComputeAxis leaves on each axis. A vertical axis whose range is not already Valid gets it from
 * its curves' y values through Common.AdjustRange. Data point event handlers are collected as HTML
 * attribute text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace altaTec.Graph
{
    /// <summary>
    /// 曲线图
    /// </summary>
    public abstract class CurveChart2 : Chart
    {
        #region 私有变量
        /// <summary>
        /// 曲线集合
        /// </summary>
        protected List<Curve> _curves = new List<Curve>();

        /// <summary>
        /// 坐标轴线宽度
        /// </summary>
        protected float _axisWidth = 1;

        /// <summary>
        /// 坐标轴线颜色
        /// </summary>
        protected Color _axisColor = Color.Black;

        /// <summary>
        /// 坐标轴方向箭头长度
        /// </summary>
        protected int _axisArrowCapLength = 3;

        /// <summary>
        /// 坐标轴方向箭头宽度
        /// </summary>
        protected int _axisArrowCapWidth = 4;

        /// <summary>
        /// 坐标轴方向箭头高度
        /// </summary>
        protected int _axisArrowCapHeight = 4;

        /// <summary>
        /// 坐标刻度线宽度
        /// </summary>
        protected int _axisScaleLineLength = 5;

        /// <summary>
        /// 曲线备注高度
        /// </summary>
        protected int _curveRemarkHeight = 20;

        /// <summary>
        /// 曲线备注字体
        /// </summary>
        protected Font _curveRemarkFont = new Font("宋体", 10);

        /// <summary>
        /// 曲线X偏移
        /// </summary>
        protected int _curveRemarkOffsetX = 10;

        /// <summary>
        /// 曲线Y偏移
        /// </summary>
        protected int _curveRemarkOffsetY = 0;

        /// <summary>
        /// 图片边框宽度
        /// </summary>
        protected float _chartBorderWidth = 1;

        /// <summary>
        /// 图片边框颜色
        /// </summary>
        protected Color _chartBorderColor = Color.Black;

        /// <summary>
        /// 各点的坐标
        /// </summary>
        protected StringBuilder _pointInfoXml = new StringBuilder();

        /// <summary>
        /// 数据点事件
        /// </summary>
        protected StringBuilder _dataPointEvent = new StringBuilder();

        /// <summary>
        ///  是否画坐标
        /// </summary>
        protected bool _axisVisible = true;

        /// <summary>
        /// 是否显示备注
        /// </summary>
        protected bool _remarkVisible = true;

        #endregion
        #region 属性

        /// <summary>
        /// 曲线集合
        /// </summary>
        public List<Curve> Curves
        {
            // The live list; curve IDs and the indexes AddCurve returns are positions in it, so
            // removing a curve puts later IDs out of step with their positions.
            get { return _curves; }
        }

        /// <summary>
        /// 横纵坐标刻度方向
        /// </summary>
        public AxisScaleStyle AxisScalesStyle
        {
            // Write-only; sets the same style on all three axes, like SetAxisScaleStyle.
            set
            {
                _leftAxis.ScaleStyle = value;
                _bottomAxis.ScaleStyle = value;
                _rightAxis.ScaleStyle = value;
            }
        }

        /// <summary>
        /// 坐标轴线宽度
        /// </summary>
        public float AxisWidth
        {
            get { return _axisWidth; }
            set { _axisWidth = value; }
        }

        /// <summary>
        /// 坐标轴线颜色
        /// </summary>
        public Color AxisColor
        {
            get { return _axisColor; }
            set { _axisColor = value; }
        }

        /// <summary>
        /// 坐标轴方向箭头长度
        /// </summary>
        public int AxisArrowCapLength
        {
            get { return _axisArrowCapLength; }
            set { _axisArrowCapLength = value; }
        }

        /// <summary>
        /// 坐标轴方向箭头宽度
        /// </summary>
        public int AxisArrowCapWidth
        {
            get { return _axisArrowCapWidth; }
            set { _axisArrowCapWidth = value; }
        }

        /// <summary>
        /// 坐标轴方向箭头高度
        /// </summary>
        public int AxisArrowCapHeight
        {
            get { return _axisArrowCapHeight; }
            set { _axisArrowCapHeight = value; }
        }

        /// <summary>
        /// 数据点的JS事件
        /// </summary>
        public string DataPointClickEventHandler
        {
            // Each set appends another attribute rather than replacing the last one, so setting it
            // twice yields two onclick attributes.
            set { AddDataPointEvent("onclick", value); }
        }

        /// <summary>
        /// 数据点的JS事件
        /// </summary>
        public string DataPointMoveEventHandler
        {
            set { AddDataPointEvent("onmousemove", value); }
        }

        /// <summary>
        /// 曲线备注高度
        /// </summary>
        public int CurveRemarkHeight
        {
            get { return _curveRemarkHeight; }
            set { _curveRemarkHeight = value; }
        }

        /// <summary>
        /// 曲线X偏移
        /// </summary>
        public int CurveRemarkOffsetX
        {
            get { return _curveRemarkOffsetX; }
            set { _curveRemarkOffsetX = value; }
        }

        /// <summary>
        /// 曲线Y偏移
        /// </summary>
        public int CurveRemarkOffsetY
        {
            get { return _curveRemarkOffsetY; }
            set { _curveRemarkOffsetY = value; }
        }

        /// <summary>
        /// 底部坐标系
        /// </summary>
        public Axis BottomAxis
        {
            get { return _bottomAxis; }
        }

        /// <summary>
        /// 左侧坐标系
        /// </summary>
        public Axis LeftAxis
        {
            get { return _leftAxis; }
        }

        /// <summary>
        /// 右侧坐标系
        /// </summary>
        public Axis RightAxis
        {
            get { return _rightAxis; }
        }

        /// <summary>
        /// 获取最后一条曲线
        /// </summary>
        public Curve LastCurve
        {
            get
            {
                // Null when no curve has been added, so callers that read it right after AddCurve
                // get that new curve.
                if (_curves.Count == 0)
                    return null;

                int c = _curves.Count - 1;
                return _curves[c];
            }
        }

        /// <summary>
        /// 各点的坐标
        /// </summary>
        public string PointInfoXml
        {
            get { return _pointInfoXml.ToString(); }
        }

        /// <summary>
        /// 图像边框的宽度
        /// </summary>
        public float BorderWidth
        {
            get { return _chartBorderWidth; }
            set { _chartBorderWidth = value; }
        }

        /// <summary>
        ///  是否画坐标
        /// </summary>
        public bool IsDrawAxis
        {
            // Shares _axisVisible with AxisVisible; either name reads and writes the same flag.
            get { return _axisVisible; }
            set { _axisVisible = value; }
        }

        /// <summary>
        ///  是否画坐标
        /// </summary>
        public bool AxisVisible
        {
            get { return _axisVisible; }
            set { _axisVisible = value; }
        }

        /// <summary>
        /// 是否显示备注
        /// </summary>
        public bool RemarkVisible
        {
            // Shares _remarkVisible with IsDrawRemark.
            get { return _remarkVisible; }
            set { _remarkVisible = value; }
        }

        /// <summary>
        /// 是否显示备注
        /// </summary>
        public bool IsDrawRemark
        {
            get { return _remarkVisible; }
            set { _remarkVisible = value; }
        }
        #endregion
        #region 方法

        /// <summary>
        /// 定义底部坐标系
        /// </summary>
        /// <param name="value0"></param>
        /// <param name="value1"></param>
        /// <param name="scaleFormat"></param>
        /// <param name="title"></param>
        public void SetBottomAxis(DateTime value0, DateTime value1, AxisScaleFormat scaleFormat, string title)
        {
            // c becomes the scale step in seconds: 86400 for yyyyMMdd, GridyyyyMMdd, GridyyyyMM
            // and Gridyyyy, 60 for yyyyMMddHHmm and ddHHmm, and 3600 for yyyyMMddHH, ddHH and
            // GridyyyyMMddHH. ddHHmmss and any unlisted format leave it 0.
            int c = 0;
            switch (scaleFormat)
            {
                case AxisScaleFormat.yyyyMMdd:
                case AxisScaleFormat.GridyyyyMMdd:
                case AxisScaleFormat.GridyyyyMM:
                case AxisScaleFormat.Gridyyyy:
                    c = 60 * 60 * 24;
                    break;
                case AxisScaleFormat.yyyyMMddHHmm:
                case AxisScaleFormat.ddHHmm:
                    c = 60;
                    break;
                case AxisScaleFormat.yyyyMMddHH:
                case AxisScaleFormat.ddHH:
                case AxisScaleFormat.GridyyyyMMddHH:
                    c = 3600;
                    break;
                case AxisScaleFormat.ddHHmmss:
                    break;
            }

            // Dates become whole seconds from DateTime.MinValue, the same unit DataPoint and Label
            // use for DateTime x values, so points map onto this axis.
            SetAxis(_bottomAxis,
                value0.Ticks / TimeSpan.TicksPerSecond,
                value1.Ticks / TimeSpan.TicksPerSecond,
                c,
                title);
            // Marks the axis as date-time and centers scale text under each scale.
            _bottomAxis.DataType = AxisDataType.DateTime;
            _bottomAxis.ScaleStringFormat.Alignment = StringAlignment.Center;
            _bottomAxis.ScaleFormat = scaleFormat;
        }

        /// <summary>
        /// 设置坐标刻度字体
        /// </summary>
        /// <param name="font"></param>
        public void SetAxisScaleFont(Font font)
        {
            // Only enabled axes take the font, so an axis enabled after this call keeps its
            // previous font.
            if (_bottomAxis.Enable)
                _bottomAxis.ScaleFont = font;

            if (_leftAxis.Enable)
                _leftAxis.ScaleFont = font;

            if (_rightAxis.Enable)
                _rightAxis.ScaleFont = font;
        }

        /// <summary>
        /// 设置坐标标题字体
        /// </summary>
        /// <param name="font"></param>
        public void SetAxisTitleFont(Font font)
        {
            if (_bottomAxis.Enable)
                _bottomAxis.TitleFont = font;

            if (_leftAxis.Enable)
                _leftAxis.TitleFont = font;

            if (_rightAxis.Enable)
                _rightAxis.TitleFont = font;
        }

        /// <summary>
        /// 设置坐标方向样式
        /// </summary>
        /// <param name="style">坐标方向样式</param>
        public void SetAxisScaleStyle(AxisScaleStyle style)
        {
            _bottomAxis.ScaleStyle = style;
            _leftAxis.ScaleStyle = style;
            _rightAxis.ScaleStyle = style;
        }

        /// <summary>
        /// 添加数据点事件、格式为eventHandler({#pid})
        /// </summary>
        /// <param name="eventName"></param>
        /// <param name="eventHandler"></param>
        public void AddDataPointEvent(string eventName, string eventHandler)
        {
            // Appends one attribute per call. AddDataPointEvent("onclick", "show()") adds a
            // leading space and then onclick="show({#pid#})", where {#pid#} is left as literal
            // text.
            _dataPointEvent.Append(" ");
            _dataPointEvent.Append(eventName);
            _dataPointEvent.Append("=\"");
            //清除事件名称中的小括号
            _dataPointEvent.Append(FormatEventHandler(eventHandler));
            _dataPointEvent.Append("({#pid#})\"");
        }

        private string FormatEventHandler(string functionName)
        {
            // Cuts the name at its first parenthesis, so arguments are dropped: "f(a, b)" becomes
            // "f", and a name without parentheses is kept whole.
            int i = functionName.IndexOfAny(new char[] { '(', ')' });
            if (i < 0)
                return functionName;
            else
                return functionName.Remove(i);
        }

        /// <summary>
        /// 增加一条曲线
        /// </summary>
        /// <param name="axisYType">Y轴类型</param>
        public int AddCurve(AxisPosition axisYType)
        {
            // The new curve's index is the count before adding, and it is also used as the curve's
            // ID. Its x axis is always the bottom axis, and every position other than Right puts
            // it on the left axis.
            int c = _curves.Count;
            Curve curve = new Curve();
            curve.ID = c.ToString();
            curve.AxisX = _bottomAxis;
            curve.AxisY = axisYType.Equals(AxisPosition.Right) ? _rightAxis : _leftAxis;
            _curves.Add(curve);
            return c;
        }

        /// <summary>
        /// 增加一条曲线
        /// </summary>
        /// <param name="axisYType">Y轴类型</param>
        /// <param name="pen">曲线画笔</param>
        public int AddCurve(AxisPosition axisYType, Pen pen)
        {
            int c = AddCurve(axisYType);
            // The caller's pen object is stored as given.
            _curves[c].Pen = pen;
            return c;
        }

        /// <summary>
        /// 增加一条曲线
        /// </summary>
        /// <param name="axisYType">Y轴类型</param>
        /// <param name="penStyleIndex">曲线画笔</param>
        public int AddCurve(AxisPosition axisYType, int penStyleIndex)
        {
            int c = AddCurve(axisYType);
            // Uses pen style penStyleIndex from a new PencilBox.
            PencilBox pens = new PencilBox();
            _curves[c].Pen = pens.GetPen(penStyleIndex);
            return c;
        }

        /// <summary>
        /// 计算坐标轴数据
        /// </summary>
        protected void ComputeAxis()
        {
            #region
            // Lays the bottom axis along the bottom margin, from the left margin to the right one:
            // with a 500 by 400 area and margins of 50, it runs from (50, 350) to (450, 350).
            this._bottomAxis.X0 = this._marginLeft;
            this._bottomAxis.Y0 = this._coordY - this._marginBottom;
            this._bottomAxis.X1 = this._coordX - this._marginRight;
            this._bottomAxis.Y1 = this._bottomAxis.Y0;
            // The bottom range is never derived from data here; it must already be set, for
            // example by SetBottomAxis.
            this._bottomAxis.ComputeScale();
            double v0, v1;
            double s;
            if (_leftAxis.Enable)
            {
                // The left axis runs upward from the start of the bottom axis to the top margin.
                _leftAxis.X0 = _marginLeft;
                _leftAxis.Y0 = _coordY - _marginBottom;
                _leftAxis.X1 = _marginLeft;
                _leftAxis.Y1 = _marginTop;
                // A left axis that is not Valid gets its range from the y values of the curves on
                // the left.
                if (!_leftAxis.Valid)
                {
                    // The first point replaces these starting extremes. If there are no left
                    // points, they stay; the span MaxValue minus MinValue then overflows to
                    // infinity, AdjustRange returns an infinite step, and the check below falls
                    // back to 0 to 10 with step 1.
                    v1 = double.MinValue;
                    v0 = double.MaxValue;
                    foreach (Curve c in _curves)
                    {
                        if (c.AxisY.Position == AxisPosition.Left)
                        {
                            foreach (DataPoint d in c.DataPoints)
                            {
                                v1 = Math.Max(v1, d.ValueY);
                                v0 = Math.Min(v0, d.ValueY);
                            }
                        }
                    }
                    // Rounds the range out to multiples of a power of ten taken from the span's
                    // digit count and sets the step to a tenth of the result. Values from 3 to 47
                    // span 44, so the unit is 10, the range becomes 0 to 50 and the step is 5.
                    // Values that are all 5 give a span of 0, a unit of 100, a range of 0 to 100
                    // and a step of 10.
                    s = Common.AdjustRange(ref v0, ref v1);
                    if (double.IsPositiveInfinity(s) || double.IsNegativeInfinity(s))
                    {
                        v0 = 0;
                        v1 = 10;
                        s = 1;
                    }
                    _leftAxis.Value0 = v0;
                    _leftAxis.Value1 = v1;
                    _leftAxis.StepValue = s;
                }
                _leftAxis.ComputeScale();
            }
            if (_rightAxis.Enable)
            {
                // The right axis stands at the end of the bottom axis, at x equal to coordX minus
                // the right margin.
                _rightAxis.X0 = _coordX - _marginRight;
                _rightAxis.Y0 = _coordY - _marginBottom;
                _rightAxis.X1 = _rightAxis.X0;
                _rightAxis.Y1 = _marginTop;
                // Like the left axis, an empty right axis falls back to 0 to 10 with step 1.
                if (!_rightAxis.Valid)
                {
                    v1 = double.MinValue;
                    v0 = double.MaxValue;
                    foreach (Curve c in _curves)
                    {
                        if (c.AxisY.Position == AxisPosition.Right)
                        {
                            foreach (DataPoint d in c.DataPoints)
                            {
                                v1 = Math.Max(v1, d.ValueY);
                                v0 = Math.Min(v0, d.ValueY);
                            }
                        }
                    }
                    s = Common.AdjustRange(ref v0, ref v1);
                    if (double.IsPositiveInfinity(s) || double.IsNegativeInfinity(s))
                    {
                        v0 = 0;
                        v1 = 10;
                        s = 1;
                    }
                    _rightAxis.Value0 = v0;
                    _rightAxis.Value1 = v1;
                    _rightAxis.StepValue = s;
                }
                _rightAxis.ComputeScale();
            }
            #endregion
        }

        /// <summary>
        /// 计算数据坐标
        /// </summary>
        protected void ComputePoints()
        {
            #region
            int pi;
            DataPoint dp;
            foreach (Curve cu in _curves)
            {
                for (pi = 0; pi < cu.DataPoints.Count; pi++)
                {
                    dp = cu.DataPoints[pi];
                    // x is measured from the left margin as the value's distance from the bottom
                    // axis start times Scale. Convert.ToInt32 rounds to the nearest pixel, with
                    // ties to even. With Value0 0, Scale 40 and ValueX 2, X is 50 + 80 = 130.
                    dp.X = _marginLeft + Convert.ToInt32((dp.ValueX - _bottomAxis.Value0) * cu.AxisX.Scale);
                    // Pixel y grows downward, so y is the bottom axis line minus the scaled height
                    // above the start of the curve's own y axis; a value equal to that axis's
                    // Value0 lands on the bottom axis.
                    dp.Y = _coordY - _marginBottom - Convert.ToInt32( (dp.ValueY - cu.AxisY.Value0) * cu.AxisY.Scale);
                }
            }
            #endregion
        }

        /// <summary>
        /// 计算标签位置
        /// </summary>
        protected void ComputeLabels()
        {
            #region
            foreach (Label label in _labels)
            {
                // Only labels with EnableAxis set, as SetValue does, are moved; other labels keep
                // the Left and Top set on them.
                if (label.EnableAxis)
                {
                    label.Left = _marginLeft + Convert.ToInt32((label.ValueX - label.AxisX.Value0) * label.AxisX.Scale);
                    // Uses the same mapping as ComputePoints, but with the label's own axes for
                    // both directions.
                    label.Top = _coordY - _marginBottom - Convert.ToInt32((label.ValueY - label.AxisY.Value0) * label.AxisY.Scale);
                }
            }
            #endregion
        }

        #endregion
    }
}
