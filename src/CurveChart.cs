/*
 * Draws a curve chart either as a raster image through System.Drawing (GIF bytes, streams or
 * files) or as SVG markup, and can also emit absolutely positioned HTML img tags over the data
 * points. Both render paths follow the same order. ComputeAxis lays out the axes from the chart
 * size and margins and fills in any missing ranges. ComputePoints and ComputeLabels then turn data
 * values into pixel coordinates. Axes, curves, remarks and text are drawn last. Axis, remark and
 * point text is not drawn on the spot: it goes through AddText, and the _labels list is written
 * out only at the very end. The per-point event attribute text builds up in _dataPointEvent across
 * calls and is used only by GetImagePointsHtml.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Text;
using System.IO;

namespace altaTec.Graph
{
    /// <summary>
    /// 曲线图表图形
    /// </summary>
    public class CurveChart : Chart
    {
        #region 成员变量
        /// <summary>
        /// 界面上点的大小的比例
        /// </summary>
        private int m_RemarkShapeSize;
        /// <summary>
        /// 曲线集合
        /// </summary>
        private List<Curve> _curves = new List<Curve>();
        /// <summary>
        /// 坐标轴线宽
        /// </summary>
        protected float _axisWidth = 2f;
        /// <summary>
        /// 坐标轴颜色
        /// </summary>
        protected Color _axisColor = Color.Black;
        /// <summary>
        /// 坐标轴箭头长宽比，默认值为 2:3
        /// </summary>
        private int _axisArrowCapLength = 3;
        /// <summary>
        /// Arrow width and height are passed to AdjustableArrowCap for raster axes. In both output
        /// paths, height times _axisArrowCapLength is how far each axis line is extended to make
        /// room for the arrow; with the defaults that is 4 * 3 = 12 pixels.
        /// </summary>
        private int _axisArrowCapWidth = 4;
        /// <summary>
        /// Changing this value changes both the raster arrowhead size and the extra axis length
        /// computed from it.
        /// </summary>
        private int _axisArrowCapHeight = 4;
        /// <summary>
        /// 坐标刻度线长
        /// </summary>
        private int _axisScaleLineLength = 5;
        /// <summary>
        /// 显示曲线标识的位置，y下边距的距离
        /// </summary>
        private int _curveRemarkHeight = 20;
        /// <summary>
        /// 显示曲线标识的文字字体
        /// </summary>
        private Font _curveRemarkFont = new Font("宋体", 10);
        /// <summary>
        /// 显示曲线标识的位置的偏移值X
        /// </summary>
        private int _curveRemarkOffsetX = 10;
        /// <summary>
        /// 显示曲线标识的位置的偏移值Y
        /// </summary>
        private int _curveRemarkOffsetY = 0;
        /// <summary>
        /// 图边距线宽，默认值为０表示不描边．
        /// </summary>
        protected float _chartBorderWidth = 1f;
        /// <summary>
        /// 图边距线颜色
        /// </summary>
        protected Color _chartBorderColor = Color.Black;
        /// <summary>
        /// 定义界面xml
        /// </summary>
        private StringBuilder _pointInfoXml = new StringBuilder();
        /// <summary>
        /// Holds every event attribute appended by AddDataPointEvent, each in the form `
        /// name="handler({#pid#})"`. Nothing here clears it, so setting the same handler property
        /// twice leaves two attributes.
        /// </summary>
        private StringBuilder _dataPointEvent = new StringBuilder();
        //点的图片缩放比例
        private double _pointSizeScale = 0.5;
        /// <summary>
        /// 是否绘制坐标轴
        /// </summary>
        protected bool _axisVisible = true;
        /// <summary>
        /// 显示曲线标识
        /// </summary>
        protected bool _remarkVisible = true;
        /// <summary>
        /// 图片格式
        /// </summary>
        protected ImageFormat _imageFormat = ImageFormat.Gif;
        #endregion

        #region construct
        /// <summary>
        /// 按默认分辨率构造
        /// </summary>
        public CurveChart()
        {
        }

        /// <summary>
        /// 按给定分辨率构造
        /// </summary>
        public CurveChart(int width, int height)
        {
            // A width or height of zero or less leaves the value already in _width or _height
            // unchanged.
            if (width > 0)
                this._width = width;
            if (height > 0)
                this._height = height;
            // Only this constructor sets these margins and the remark marker size. The
            // parameterless constructor leaves the margins as they are and leaves RemarkShapeSize
            // at 0 until it is assigned.
            this._marginLeft = 10;
            this._marginRight = 10;
            this._marginTop = 10;
            this._marginBottom = 10;
            // RemarkShapeSize is both the side length of the raster marker drawn beside each
            // remark and the horizontal gap before that remark's text.
            this.RemarkShapeSize = 10;
        }

        #endregion

        #region 公共属性
        /// <summary>
        /// 曲线集合
        /// </summary>
        public List<Curve> Curves
        {
            // Returns the list itself, not a copy. A curve added straight to it gets no ID and no
            // axes from AddCurve, yet ComputePoints reads its AxisX and AxisY.
            get { return this._curves; }
        }
        /// <summary>
        /// 坐标刻度样式
        /// </summary>
        public altaTec.Graph.AxisScaleStyle AxisScalesStyle
        {
            set
            {
                // This property has a setter only. It writes the same style to all three axes
                // whether or not they are enabled, exactly as SetAxisScaleStyle does.
                this._leftAxis.ScaleStyle = value;
                this._bottomAxis.ScaleStyle = value;
                this._rightAxis.ScaleStyle = value;
            }
        }
        /// <summary>
        /// 图片格式
        /// </summary>
        public ImageFormat ImageFormat
        {
            get { return this._imageFormat; }
            set {this._imageFormat = value; }
        }
        /// <summary>
        /// 坐标轴线宽
        /// </summary>
        public float AxisWidth
        {
            // Used as the pen width for raster axis lines and grid-row lines, and as stroke-width
            // on the matching SVG lines.
            get { return _axisWidth; }
            set { _axisWidth = value; }
        }
        /// <summary>
        /// 坐标轴颜色
        /// </summary>
        public Color AxisColor
        {
            // Colours the axis lines and right-axis ticks. The SVG grid-row lines use black
            // instead.
            get { return _axisColor; }
            set { _axisColor = value; }
        }
        /// <summary>
        /// 坐标轴箭头长度
        /// </summary>
        public int AxisArrowCapLength
        {
            // This is not a length in pixels. It is a multiplier on AxisArrowCapHeight that gives
            // the axis extension; for example 3 * 4 = 12.
            get { return _axisArrowCapLength; }
            set { _axisArrowCapLength = value; }
        }
        /// <summary>
        /// 坐标轴箭头宽度
        /// </summary>
        public int AxisArrowCapWidth
        {
            get { return _axisArrowCapWidth; }
            set { _axisArrowCapWidth = value; }
        }
        /// <summary>
        /// 坐标轴箭头高度
        /// </summary>
        public int AxisArrowCapHeight
        {
            get { return _axisArrowCapHeight; }
            set { _axisArrowCapHeight = value; }
        }
        /// <summary>
        /// 数据点的事件处理函数名，如DataPointClickEventHandler="showInfo"
        /// </summary>
        public string DataPointClickEventHandler
        {
            set
            {
                // Each assignment appends a new onclick attribute and keeps any earlier one.
                AddDataPointEvent("onclick", value);
            }
        }
        /// <summary>
        /// 数据点的事件处理函数名，如DataPointMoveEventHandler="showInfo"
        /// </summary>
        public string DataPointMoveEventHandler
        {
            set
            {
                // Appends an onmousemove attribute, the same way DataPointClickEventHandler
                // appends onclick.
                AddDataPointEvent("onmousemove", value);
            }
        }

        /// <summary>
        /// 曲线备注信息所占的高度
        /// </summary>
        public int CurveRemarkHeight
        {
            // Sets the vertical spacing between remark rows. Row i sits at _marginTop + i * height
            // + CurveRemarkOffsetY; with a top margin of 10 and the default 20, the third curve's
            // row is at 10 + 2 * 20 = 50.
            get { return _curveRemarkHeight; }
            set { _curveRemarkHeight = value; }
        }
        /// <summary>
        /// 曲线备注横坐标偏移
        /// </summary>
        public int CurveRemarkOffsetX
        {
            // Added to the right-axis x position (_coordX - _marginRight) to place the remark
            // marker. The remark text starts RemarkShapeSize + 2 pixels further right.
            get { return _curveRemarkOffsetX; }
            set { _curveRemarkOffsetX = value; }
        }
        /// <summary>
        /// 曲线备注纵坐标偏移
        /// </summary>
        public int CurveRemarkOffsetY
        {
            // Shifts every remark row by the same amount, on top of its row offset.
            get { return _curveRemarkOffsetY; }
            set { _curveRemarkOffsetY = value; }
        }
        /// <summary>
        /// 底轴（横轴）
        /// </summary>
        public Axis BottomAxis
        {
            get { return _bottomAxis; }
        }

        /// <summary>
        /// 左边纵轴
        /// </summary>
        public Axis LeftAxis
        {
            get { return _leftAxis; }
        }
        /// <summary>
        /// 右边纵轴
        /// </summary>
        public Axis RightAxis
        {
            get { return _rightAxis; }
        }
        /// <summary>
        /// 当前曲线
        /// </summary>
        public Curve LastCurve
        {
            get
            {
                // Returns null when no curve has been added.
                if (_curves.Count == 0)
                    return null;

                // This is the index that the most recent AddCurve returned, provided the list has
                // not been changed directly.
                int n = _curves.Count - 1;
                return _curves[n];
            }
        }
        /// <summary>
        /// 自定义界面用的xml
        /// </summary>
        public string PointInfoXml
        {
            get { return _pointInfoXml.ToString(); }
        }
        /// <summary>
        /// 点的大小缩放比例
        /// </summary>
        public double PointSizeScale
        {
            // Read only by DrawSVG, where it fills the first placeholder of the defs template. It
            // does not affect raster output.
            get { return _pointSizeScale; }
            set { _pointSizeScale = value; }
        }
        #endregion

        #region 属性
        /// <summary>
        /// 边距线宽度
        /// </summary>
        public float BorderWidth
        {
            // The raster border is drawn only when this is greater than 0. The SVG path draws no
            // border.
            get { return _chartBorderWidth; }
            set { _chartBorderWidth = value; }
        }
        /// <summary>
        /// 是否绘制坐标轴
        /// </summary>
        public bool IsDrawAxis
        {
            // Shares _axisVisible with AxisVisible, so either property toggles drawing of all
            // axes.
            get { return this._axisVisible; }
            set { this._axisVisible = value; }
        }

        /// <summary>
        /// 是否绘制坐标轴
        /// </summary>
        public bool AxisVisible
        {
            get { return this._axisVisible; }
            set { this._axisVisible = value; }
        }

        /// <summary>
        /// 显示曲线标识
        /// </summary>
        public bool RemarkVisible
        {
            // Shares _remarkVisible with IsDrawRemark.
            get { return this._remarkVisible; }
            set { this._remarkVisible = value; }
        }

        /// <summary>
        /// Side length of the raster remark marker, and the offset that pushes the remark text past
        /// it.
        /// </summary>
        public int RemarkShapeSize
        {
            get { return m_RemarkShapeSize; }
            set { m_RemarkShapeSize = value; }
        }
        /// <summary>
        /// 显示曲线标识
        /// </summary>
        public bool IsDrawRemark
        {
            get { return this._remarkVisible; }
            set { this._remarkVisible = value; }
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 取得曲线图中所有点的html（调用本函数，还需要调用其它函数，才能生成界面xml）
        /// </summary>
        /// <param name="imgUrl">图片url</param>
        /// <param name="imgWidth">图片宽度</param>
        /// <param name="imgHeight">图片高度</param>
        /// <returns>界面xml</returns>
        public string GetImagePointsHtml(string imgUrl, int imgWidth, int imgHeight)
        {
            // Passes an empty filter colour, so the output still contains
            // "filter:chroma(color=);".
            return this.GetImagePointsHtml(imgUrl, imgWidth, imgHeight, "");
        }

        /// <summary>
        /// 取得曲线图中所有点的html（调用本函数，还需要调用其它函数，才能生成界面xml）
        /// </summary>
        /// <param name="imgUrl">图片url</param>
        /// <param name="imgWidth">图片宽度</param>
        /// <param name="imgHeight">图片高度</param>
        /// <param name="filterColor">图片要过滤掉的颜色</param>
        /// <returns>界面xml</returns>
        public string GetImagePointsHtml(string imgUrl, int imgWidth, int imgHeight, string filterColor)
        {
            // Point positions come from the last ComputePoints run, which happens only inside
            // DrawImage or DrawSVGContent. Call this after the chart has been rendered, with the
            // same data, so that the tags sit over the drawn points.
            StringBuilder strHtml = new StringBuilder();

            foreach (Curve curve in _curves)
            {
                // Titles are regenerated here so that the title attribute matches the current
                // point values.
                curve.MakePointTitles(); //生成数据点说明
                for (int i = 0; i < curve.DataPoints.Count; i++)
                {
                    // The {#pointImgUrl#} placeholder is filled in once for the whole string at
                    // the end, rather than per tag.
                    strHtml.Append("<img id='" + EncodeMarkup(curve.DataPoints[i].ID) + "' src=\"{#pointImgUrl#}\"");
                    // Subtracting half the image size centres each image on its point; for example
                    // X = 100 with imgWidth = 16 gives left:92px. z-index is 100 + i and restarts
                    // for each curve, so points with the same index on different curves share a
                    // z-index.
                    strHtml.Append(" style='position:absolute;z-index:" + Convert.ToString(i + 100) + ";left:" + Convert.ToString(curve.DataPoints[i].X - imgWidth / 2) + "px;top:" + Convert.ToString(curve.DataPoints[i].Y - imgHeight / 2) + "px;cursor:hand;{#filtercolor#}' title='" + EncodeMarkup(curve.DataPoints[i].Title) + "'");
                    // The event attributes are copied per point, with {#pid#} replaced by the
                    // markup-encoded point ID.
                    if (_dataPointEvent.ToString().Length > 0)
                    {
                        strHtml.Append(_dataPointEvent.ToString().Replace("{#pid#}", EncodeMarkup(curve.DataPoints[i].ID)));
                    }
                    strHtml.Append("/>");
                }
            }
            // Trailing slashes are removed from the URL, so "img/p.gif/" becomes "img/p.gif".
            string rtnString = strHtml.Replace("{#pointImgUrl#}", imgUrl.TrimEnd('/')).ToString();
            // filterColor is inserted as given into the inline style of every tag.
            return rtnString.Replace("{#filtercolor#}", "filter:chroma(color=" + filterColor + ");");
        }
        /// <summary>
        /// 设置底轴为时间轴
        /// </summary>
        /// <param name="value0"></param>
        /// <param name="value1"></param>
        /// <param name="scaleFormat"></param>
        /// <param name="title"></param>
        public void SetBottomAxis(DateTime value0, DateTime value1, AxisScaleFormat scaleFormat, string title)
        {
            // The step between scales is chosen by format, in seconds: a day, an hour or a minute.
            // ddHHmmss and any format not listed pass 0.
            int d = 0;//刻度递增值，以秒为单位的值
            switch (scaleFormat)
            {
                case AxisScaleFormat.yyyyMMdd:
                case AxisScaleFormat.GridyyyyMMdd:
                case AxisScaleFormat.GridyyyyMM:
                case AxisScaleFormat.Gridyyyy:
                    d = 86400;//一天=86400秒
                    break;
                case AxisScaleFormat.yyyyMMddHHmm:
                case AxisScaleFormat.ddHHmm:
                    d = 60;
                    break;
                case AxisScaleFormat.yyyyMMddHH:
                case AxisScaleFormat.ddHH:
                case AxisScaleFormat.GridyyyyMMddHH:
                    d = 3600;
                    break;
                case AxisScaleFormat.ddHHmmss:
                default:
                    d = 0;
                    break;
            }
            // Both dates become whole seconds counted from DateTime.MinValue, because integer
            // division of Ticks drops any fraction of a second. ComputePoints subtracts Value0
            // from ValueX, so point X values on this axis must use the same seconds unit.
            SetAxis(this._bottomAxis, Convert.ToDouble(value0.Ticks / TimeSpan.TicksPerSecond), Convert.ToDouble(value1.Ticks / TimeSpan.TicksPerSecond), d, title);
            // Marks this axis as a date/time axis.
            this._bottomAxis.DataType = AxisDataType.DateTime;
            // Centres the scale text under each scale position.
            this._bottomAxis.ScaleStringFormat.Alignment = StringAlignment.Center; //刻度文字靠底轴居中
            // ScaleFormat decides whether the bottom-axis drawers emit stacked grid rows, and how
            // far down the axis title goes.
            this._bottomAxis.ScaleFormat = scaleFormat;
        }
        /// <summary>
        /// 设置坐标刻度字体
        /// </summary>
        /// <param name="font">字体</param>
        public void SetAxisScaleFont(Font font)
        {
            // Only enabled axes take the new font; a disabled axis keeps its old one.
            if (this._bottomAxis.Enable)
                this._bottomAxis.ScaleFont = font;
            if (this._leftAxis.Enable)
                this._leftAxis.ScaleFont = font;
            if (this._rightAxis.Enable)
                this._rightAxis.ScaleFont = font;
        }
        /// <summary>
        /// 设置坐标标题字体
        /// </summary>
        /// <param name="font">字体</param>
        public void SetAxisTitleFont(Font font)
        {
            if (this._bottomAxis.Enable)
                this._bottomAxis.TitleFont = font;
            if (this._leftAxis.Enable)
                this._leftAxis.TitleFont = font;
            if (this._rightAxis.Enable)
                this._rightAxis.TitleFont = font;
        }
        /// <summary>
        /// Applies the style to all three axes, enabled or not.
        /// </summary>
        public void SetAxisScaleStyle(AxisScaleStyle style)
        {
            this._bottomAxis.ScaleStyle = style;
            this._leftAxis.ScaleStyle = style;
            this._rightAxis.ScaleStyle = style;
        }

        /// <summary>
        /// Builds the SVG lines for the bottom axis line, its ticks or grid lines, and any grid
        /// rows. Scale and title text are queued through AddText, so the returned markup contains
        /// lines only and the text appears later through DrawSVGLabel.
        /// </summary>
        private string DrawSVGBottomAxis() 
        {
            StringBuilder sb = new StringBuilder();
            int pos;            		
            int arrowCap = 0;//箭头需要额外需要的长度
            if (this._bottomAxis.HasArrowCap)
            {
                // SVG has no arrowhead marker here; the arrow setting only makes the line longer.
                arrowCap = _axisArrowCapHeight * _axisArrowCapLength;
            }
            else
            {
                arrowCap = 0;
            }

            // The axis runs from (X0, Y0) to X1 + arrowCap on the right, with Y1 equal to Y0 as
            // set in ComputeAxis.
            sb.AppendFormat("<line x1=\"{0}\" y1=\"{1}\" x2=\"{2}\" y2=\"{3}\" stroke-width=\"{4}\" stroke=\"{5}\"/>", _bottomAxis.X0, _bottomAxis.Y0, _bottomAxis.X1 + arrowCap, _bottomAxis.Y1, _axisWidth, Common.ToHtml(_axisColor));

            // Dash draws short ticks upward from the axis, because SVG y grows downward. Grid and
            // DashGrid run up to _marginTop. DashGrid is the gray dashed variant. Any other style
            // draws no tick lines.
            switch (this._bottomAxis.ScaleStyle)
            {
                case AxisScaleStyle.Dash:
                    for (int i = 0; i < this._bottomAxis.ScaleCount; i++)
                    {
                        pos = this._bottomAxis.Scales[i].Position;
                        sb.AppendFormat("<line x1=\"{0}\" y1=\"{1}\" x2=\"{2}\" y2=\"{3}\" stroke-width=\"{4}\" stroke=\"{5}\"/>", pos, _bottomAxis.Y0, pos, _bottomAxis.Y0 - _axisScaleLineLength, 0.1, Common.ToHtml(_axisColor));
                    }
                    break;
                case AxisScaleStyle.Grid:
                    for (int i = 0; i < this._bottomAxis.ScaleCount; i++)
                    {
                        pos = this._bottomAxis.Scales[i].Position;
                        sb.AppendFormat("<line x1=\"{0}\" y1=\"{1}\" x2=\"{2}\" y2=\"{3}\" stroke-width=\"{4}\" stroke=\"{5}\"/>", pos, _bottomAxis.Y0, pos, this._marginTop, 0.1, Common.ToHtml(_axisColor));
                    }
                    break;
                case AxisScaleStyle.DashGrid:
                    for (int i = 0; i < this._bottomAxis.Scales.Count; i++)
                    {
                        pos = this._bottomAxis.Scales[i].Position;
                        sb.AppendFormat("<line x1=\"{0}\" y1=\"{1}\" x2=\"{2}\" y2=\"{3}\" style=\"stroke-dasharray:6;\" stroke-width=\"{4}\" stroke=\"{5}\"/>", pos, _bottomAxis.Y0, pos, this._marginTop, 0.1, Common.ToHtml(System.Drawing.Color.Gray));
                    }
                    break;
            }

            // The scale text height is used as the height of each stacked grid row below the axis.
            int blackBoldLineHeight = this._bottomAxis.ScaleTextHeight;
            // These four grid formats replace per-scale labels with up to three rows of labelled
            // cells. The second and third rows are drawn only when their scale lists are
            // non-empty.
            if (this._bottomAxis.ScaleFormat == AxisScaleFormat.GridyyyyMMdd ||
                this._bottomAxis.ScaleFormat == AxisScaleFormat.GridyyyyMM ||
                this._bottomAxis.ScaleFormat == AxisScaleFormat.Gridyyyy ||
                this._bottomAxis.ScaleFormat == AxisScaleFormat.GridyyyyMMddHH)
            {
                sb.Append(DrawSvgBottomAxisGridScale(this._bottomAxis.Scales, 1));
                if (this._bottomAxis.Scales2th.Count > 0)
                    sb.Append(DrawSvgBottomAxisGridScale(this._bottomAxis.Scales2th, 2));
                if (this._bottomAxis.Scales3th.Count > 0)
                    sb.Append(DrawSvgBottomAxisGridScale(this._bottomAxis.Scales3th, 3));

            }
            else
            {
                // SVG text y is the baseline, so each label is pushed down one row height to sit
                // under the axis. The raster version places its text at Y0 because DrawString
                // positions text by its top edge.
                for (int i = 0; i < this._bottomAxis.ScaleCount; i++)
                {
                    pos = this._bottomAxis.Scales[i].Position;
                    AddText(pos + this._bottomAxis.ScaleOffsetX, _bottomAxis.Y0 + this._bottomAxis.ScaleOffsetY + blackBoldLineHeight, this._bottomAxis.GetScaleText(i), this._bottomAxis.ScaleFont, this._bottomAxis.ScaleStringFormat);
                }
            }
            int y;
            // For GridyyyyMMdd and GridyyyyMM the title drops below two grid rows. All other
            // formats drop it one scale-font height.
            if (this._bottomAxis.ScaleFormat == AxisScaleFormat.GridyyyyMMdd ||
                this._bottomAxis.ScaleFormat == AxisScaleFormat.GridyyyyMM)
            {
                y = blackBoldLineHeight * 2;
            }
            else
            {
                y = this._bottomAxis.ScaleFont.Height;
            }
            // The title x is _marginLeft plus four fifths of X1, and X1 already excludes the right
            // margin. For example, with margins of 10 and a width of 400, X1 = 390 and x = 10 +
            // 312 = 322 before TitleOffsetX.
            AddText(_marginLeft + this._bottomAxis.X1 * 4 / 5 + this._bottomAxis.TitleOffsetX, _bottomAxis.Y0 + y + this._bottomAxis.TitleOffsetY + blackBoldLineHeight, this._bottomAxis.Title, this._bottomAxis.TitleFont); //横标题    //突出横标题。
            return sb.ToString();
        }

        /// <summary>
        /// Writes each queued Label as an SVG text element, placing it at its Left and Top. A label
        /// without its own font gets 9-point 宋体. Colour goes into the stroke attribute, and the
        /// font size is written in points.
        /// </summary>
        internal static string DrawSVGLabel(List<Label> labels)
        {
            StringBuilder sb = new StringBuilder();
            string svglable = "<text x='{0}' y='{1}' style='font-size:{2}pt;font-family:{3};text-anchor:{6};' stroke='{4}'>{5}</text>";
         
            Font xfont;
            foreach (Label lbl in labels)
            {               
                xfont = new Font("宋体", 9f);                
                if (lbl.HasSetFont)
                    xfont = lbl.TextFont;

                string anchor = "middle";
                // Near maps to start, Far maps to end, and Center or any other alignment maps to
                // middle.
                switch(lbl.TextFormat.Alignment)
                {
                    case StringAlignment.Near :
                        anchor = "start";
                        break;
                    case StringAlignment.Far :
                        anchor = "end";
                        break;
                    case StringAlignment.Center :
                    default :
                        anchor = "middle";
                        break;
                }
               
                // Placeholder {6} takes the anchor, which is the last argument. The text and the
                // font family name are markup-encoded because they sit inside the element and a
                // quoted attribute.
                sb.AppendFormat(svglable, lbl.Left, lbl.Top, xfont.Size, EncodeMarkup(xfont.FontFamily.Name), Common.ToHtml(lbl.FontColor), EncodeMarkup(lbl.Text), anchor);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Only remark text is produced here. It is queued through AddText for DrawSVGLabel, so the
        /// string this method returns carries no markup, and no marker shape is emitted, unlike
        /// DrawImageRemark.
        /// </summary>
        protected string DrawSVGRemark()
        {
            StringBuilder strContent = new StringBuilder();
            if (_remarkVisible)
            {
                // Remarks start at the right axis plus the x offset. For example, width 400, right
                // margin 100 and offset 10 give x = 310.
                int x = _coordX - _marginRight + _curveRemarkOffsetX;
                int y;
                StringFormat format = new StringFormat();
                format.LineAlignment = StringAlignment.Center;

                Label lbl;
                for (int i = 0; i < _curves.Count; i++)
                {
                    // Row positions come from the curve index i, so a curve whose remark is hidden
                    // still leaves an empty row.
                    if (_curves[i].DisplayRemark)
                    {
                        y = _marginTop + i * _curveRemarkHeight + _curveRemarkOffsetY;
                        // The text starts RemarkShapeSize + 2 past the anchor and is centred
                        // vertically on the marker's midpoint (y + size / 2, with LineAlignment
                        // set to Center).
                        lbl = AddText(x+ RemarkShapeSize + 2, y + RemarkShapeSize/2, _curves[i].Remark, _curveRemarkFont, format);
                        // Remark text takes the curve colour, while the raster marker uses
                        // PointColor.
                        lbl.FontColor = _curves[i].CurveColor;
                    }
                }
            }
            return strContent.ToString();

        }

        /// <summary>
        /// Curves with fewer than two points are skipped entirely, markers included. Hidden curves
        /// lose only their polyline. DrawSvgPoint does not check DisplayPoint, so every drawn curve
        /// gets markers.
        /// </summary>
        internal static string DrawSVGCurves(List<Curve> curves)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < curves.Count; i++)
            {
                Point[] points = curves[i].GetPoints();
                if (points.Length > 1)
                {

                    if (curves[i].Visible)
                    {

                        // The polyline has no fill and a fixed stroke width of 0.5. Only the curve
                        // colour comes from the curve itself.
                        sb.AppendFormat("<polyline style=\"fill:none;stroke:{0};stroke-width:0.5\" points=\"", Common.ToHtml(curves[i].CurveColor));

                        foreach (Point pt in points)
                        {
                            // Points are written as space-separated "x,y" pairs in pixel
                            // coordinates from ComputePoints.
                            sb.AppendFormat(" {0},{1}",pt.X,pt.Y);
                        }

                        sb.Append("\"/> ");

                    }
                    sb.Append(DrawSvgPoint(curves[i]));
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns a complete SVG document: head, defs and script first, then the drawing, then the
        /// closing tag. The head takes the width and height. The &lt;use&gt; elements in the
        /// content refer to #_point_ ids and call _show and _hide, none of which this class
        /// generates itself.
        /// </summary>
        public string DrawSVG()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(altaTec.Properties.Resources.svghead, _width, _height);
            sb.AppendFormat(altaTec.Properties.Resources.svgDefs, _pointSizeScale).AppendLine();
            sb.AppendLine(altaTec.Properties.Resources.svgJs);
            sb.AppendLine(DrawSVGContent());
            sb.Append("</svg>");
            return sb.ToString();
        }

        /// <summary>
        /// Returns an empty string unless the bottom axis and at least one vertical axis are
        /// enabled. Axes are drawn before curves, and labels are written last, because the axis and
        /// remark drawers only queue their text.
        /// </summary>
        public string DrawSVGContent()
        {
            StringBuilder sb = new StringBuilder();

            try
            {

                if (!(this._bottomAxis.Enable && (this._leftAxis.Enable || this._rightAxis.Enable)))
                    return string.Empty;

                // The coordinate area is reset to the full chart size on every render. ComputeAxis
                // subtracts the margins itself.
                _coordX = this._width;
                _coordY = this._height;

                //计算
                ComputeAxis();
                // ComputePoints reads the axis Value0 and Scale as ComputeAxis left them, so these
                // calls must run in this order.
                ComputePoints();
                ComputeLabels();

                if (_axisVisible)
                {
                    if (_bottomAxis.Visible)
                    {
                        sb.Append(DrawSVGBottomAxis());
                     
                    }
                    if (_leftAxis.Enable && _leftAxis.Visible)
                    {
                        sb.Append(DrawSVGLeftAxis());
                      
                    }
                    if (_rightAxis.Enable && _rightAxis.Visible)
                    {
                        sb.Append(DrawSVGRightAxis());
                    }
                }

                sb.Append(DrawSVGCurves(_curves));

                sb.Append(DrawSVGRemark());

                sb.Append(DrawSVGLabel(_labels));

                return sb.ToString();
            }
            catch (Exception ec)
            {
                throw ec;
            }
        }
        /// <summary>
        /// 创建曲线图,返回图片二进制数据
        /// </summary>
        /// <returns>图片二进制数据</returns>
        public byte[] GetImageBinary()
        {
            // Renders onto a new bitmap of chart size, cleared to the background colour, and
            // returns it GIF-encoded.
            Bitmap bmp = new Bitmap(_width, _height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(this._bgColor);
                this.DrawImage(g);
            }
            try
            {
                MemoryStream ms = new MemoryStream();
                bmp.Save(ms, ImageFormat.Gif);
                return ms.ToArray();
            }
            catch (Exception ec)
            {
                throw ec;
            }
            finally
            {
                bmp.Dispose();
            }
        }

        /// <summary>
        /// 加载原始图像，再创建曲线图,返回图片二进制数据
        /// </summary>
        /// <param name="originalImage">原始图像（空白等）</param>
        /// <returns>图片二进制数据</returns>
        public byte[] GetImageBinary(Image originalImage)
        {
            // The original image is copied and not cleared, so its pixels show under the chart.
            // Layout still uses _width and _height, not the image's own size.
            Bitmap bmp = new Bitmap(originalImage);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                this.DrawImage(g);
            }
            try
            {
                MemoryStream ms = new MemoryStream();
                bmp.Save(ms, ImageFormat.Gif);
                return ms.ToArray();
            }
            catch (Exception ec)
            {
                throw ec;
            }
            finally
            {
                bmp.Dispose();
            }
        }

        /// <summary>
        /// 创建曲线图,返回图片数据流
        /// </summary>
        /// <returns>图片数据流</returns>
        public MemoryStream GetImageStream()
        {
            // The returned stream is positioned at its end after Save. A caller must seek back to
            // 0 before reading it, and owns it afterwards.
            MemoryStream ms = new MemoryStream();
            Bitmap bmp = new Bitmap(_width, _height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(this._bgColor);
                this.DrawImage(g);
            }
            bmp.Save(ms, ImageFormat.Gif);
            bmp.Dispose();
            return ms;
        }
        /// <summary>
        /// 加载原始图像，再创建曲线图,返回图片数据流
        /// </summary>
        /// <param name="fileName">原始图像文件名</param>
        /// <returns>图片数据流</returns>
        public MemoryStream GetImageStream(string fileName)
        {
            MemoryStream ms = new MemoryStream();
            // The loaded file image is released once copied.
            Image img = Image.FromFile(fileName);

            Bitmap bmp = new Bitmap(img);
            img.Dispose();
            using (Graphics g = Graphics.FromImage(bmp))
            {
                this.DrawImage(g);
            }
            bmp.Save(ms, ImageFormat.Gif);
            bmp.Dispose();
            return ms;
        }
        /// <summary>
        /// 加载原始图像，再创建曲线图,返回图片数据流
        /// </summary>
        /// <param name="originalImage">原始图像（空白等）</param>
        /// <returns>图片数据流</returns>
        public MemoryStream GetImageStream(Image originalImage)
        {
            // Same as the file overload, except the caller keeps ownership of originalImage; only
            // the copy is disposed here.
            MemoryStream ms = new MemoryStream();
            Bitmap bmp = new Bitmap(originalImage);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                this.DrawImage(g);
            }
            bmp.Save(ms, ImageFormat.Gif);
            bmp.Dispose();
            return ms;
        }

        /// <summary>
        /// 绘制曲线图
        /// </summary>
        /// <param name="g">图形</param>
        private void DrawImage(Graphics g)
        {
            // Returns without drawing anything when the bottom axis or both vertical axes are
            // disabled.
            try
            {
                if (!(this._bottomAxis.Enable && (this._leftAxis.Enable || this._rightAxis.Enable)))
                    return;

                _coordX = this._width;
                _coordY = this._height;

                //计算
                ComputeAxis();
                ComputePoints();
                ComputeLabels();

                //画坐标
                if (this._chartBorderWidth > 0)
                {
                    // The rectangle is one pixel smaller than the bitmap because DrawRectangle
                    // covers width + 1 pixels. For a 400-wide chart the border spans x 0 to 399.
                    Rectangle rect = new Rectangle(0, 0, this._width - 1, this._height - 1);
                    using (Pen borderPen = new Pen(this._chartBorderColor, this._chartBorderWidth))
                    {
                        g.DrawRectangle(borderPen, rect);
                    }
                }
                if (_axisVisible)
                {
                    if (_bottomAxis.Visible)
                    {
                        DrawImageBottomAxis(g);
                    }
                    if (_leftAxis.Enable && _leftAxis.Visible)
                    {
                        DrawImageLeftAxis(g);
                    }
                    if (_rightAxis.Enable && _rightAxis.Visible)
                    {
                        DrawImageRightAxis(g);
                    }
                }

                // Anti-aliasing is on only while curves and their point markers are drawn. Later
                // drawing, such as the remark markers, goes back to the default mode.
                g.SmoothingMode = SmoothingMode.AntiAlias;
                DrawImageCurves(g);
                g.SmoothingMode = SmoothingMode.Default;

                //画标题

                StringFormat format = new StringFormat();
                // Only the raster path adds the chart title. It is centred on half the chart
                // width, 10 pixels from the top plus the title offset.
                format.Alignment = StringAlignment.Center;
                Label lbl;
                lbl = AddText(_coordX / 2 + TitleOffsetX, 10 + _titleOffsetY, _title, _titleFont, format);
                lbl.SetFontColor(_titleFontColor);
                //画曲线备注
                DrawImageRemark(g);
                //画业务用的文字
                DrawImageLabel(g);
            }
            catch (Exception ec)
            {
                throw ec;
            }

        }
        /// <summary>
        /// 绘制曲线备注
        /// </summary>
        /// <param name="g">图形</param>
        protected void DrawImageRemark(Graphics g)
        {
            // Each shown remark gets a DataPointImage marker in the curve's point shape and
            // colour, with its top-left at (x, y), followed by text in the curve colour.
            if (_remarkVisible)//画曲线备注
            {
                int x = _coordX - _marginRight + _curveRemarkOffsetX;
                int y;
                StringFormat format = new StringFormat();
                format.LineAlignment = StringAlignment.Center;
                Label lbl;
                for (int i = 0; i < _curves.Count; i++)
                {
                    if (_curves[i].DisplayRemark)
                    {
                        y = _marginTop + i * _curveRemarkHeight + _curveRemarkOffsetY;
                        DataPointImage point = new DataPointImage(RemarkShapeSize, RemarkShapeSize);
                        point.ForegroundColor = _curves[i].PointColor;
                        point.SetOrigin(x, y);
                        point.DrawShape(g, _curves[i].PointShape, _curves[i].PointStrokeWeight);
                        lbl = AddText(x + RemarkShapeSize + 2, y + RemarkShapeSize / 2, _curves[i].Remark, _curveRemarkFont, format);
                        lbl.FontColor = _curves[i].CurveColor;
                    }
                }
            }
        }
        /// <summary>
        /// 绘制所有曲线
        /// </summary>
        /// <param name="g">图形</param>
        protected void DrawImageCurves(Graphics g)
        {
            // DrawCurve with a tension of 0 joins the points with straight segments, matching the
            // SVG polyline. Curves with fewer than two points are skipped, markers included.
            for (int i = 0; i < _curves.Count; i++)
            {
                Point[] points = _curves[i].GetPoints();
                if (points.Length > 1)
                {
                    if (_curves[i].Visible)
                    {
                        g.DrawCurve(_curves[i].Pen, points, 0);
                    }
                    DrawImagePoint(g, _curves[i]);
                }
            }
        }

        /// <summary>
        /// Draws the curve's point markers when DisplayPoint is set, and queues point titles as
        /// text depending on DisplayPoint and ShowPointTitle.
        /// </summary>
        private void DrawImagePoint(Graphics g, Curve curve)
        {
            if (curve.DisplayPoint)
            {
                DataPointImage pointImg = new DataPointImage(curve.PointWidth, curve.PointHeight);
                pointImg.ForegroundColor = curve.PointColor;
                for (int i = 0; i < curve.DataPoints.Count; i++)
                {
                    //图像的原点在中心
                    pointImg.SetOrigin(curve.DataPoints[i].X - curve.PointHalfWidth, curve.DataPoints[i].Y - curve.PointHalfHeight);
                    // The shape is drawn from its top-left corner, so the half size is subtracted
                    // first; X = 120 with a half width of 4 gives 116.
                    pointImg.DrawShape(g, curve.PointShape, curve.PointStrokeWeight);
                    //标注点说明
                    AddText(curve.DataPoints[i].X, curve.DataPoints[i].Y, curve.DataPoints[i].Title);
                }
            }
            // Titles are regenerated and queued only for OnlyX, OnlyY and All; any other value
            // adds nothing here.
            switch (curve.ShowPointTitle)
            {
                case PointTitleDisplayInfo.OnlyX:
                case PointTitleDisplayInfo.OnlyY:
                case PointTitleDisplayInfo.All:
                    curve.MakePointTitles(); //生成数据点说明
                    for (int i = 0; i < curve.DataPoints.Count; i++)
                    {
                        AddText(curve.DataPoints[i].X, curve.DataPoints[i].Y, curve.DataPoints[i].Title);
                    }
                    break;
            }

        }

        /// <summary>
        /// Each point becomes a &lt;use&gt; element at its pixel position that refers to
        /// #_point_NN, where NN is the PointShape value padded to two digits, so shape 3 gives
        /// _point_03.
        /// </summary>
        internal static string DrawSvgPoint(Curve curve)
        {
            StringBuilder sb = new StringBuilder();

            curve.MakePointTitles(); //生成数据点说明
            for (int i = 0; i < curve.DataPoints.Count; i++)
            {
                // The title sits inside a single-quoted script argument inside a double-quoted
                // attribute. It is therefore escaped for script first and markup-encoded second:
                // the markup parser decodes the entities, and the script then sees properly
                // escaped text.
                sb.AppendFormat("<use x=\"{0}\" y=\"{1}\" xlink:href=\"#_point_{2}\" onmouseover=\"_show(evt,'{3}')\" onmouseout=\"_hide()\" />",
                    curve.DataPoints[i].X, curve.DataPoints[i].Y, Convert.ToString((int)curve.PointShape).PadLeft(2, '0'), EncodeMarkup(EscapeScriptString(curve.DataPoints[i].Title)));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Null and empty input come back unchanged. Otherwise "&amp;" is replaced first so that
        /// the entities added afterwards are not encoded again; "a&lt;b" becomes "a&amp;lt;b".
        /// </summary>
        private static string EncodeMarkup(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&#39;");
        }

        /// <summary>
        /// Walks the text one character at a time, so a backslash produced for one character is
        /// never escaped again. U+2028 and U+2029 are escaped because they end a line inside a
        /// script string literal. Null and empty input come back unchanged.
        /// </summary>
        private static string EscapeScriptString(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            StringBuilder sb = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                switch (c)
                {
                    case '\\': sb.Append("\\\\"); break;
                    case '\'': sb.Append("\\'"); break;
                    case '"': sb.Append("\\\""); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\u2028': sb.Append("\\u2028"); break;
                    case '\u2029': sb.Append("\\u2029"); break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// For example ("onclick", "showInfo(x)") appends ` onclick="showInfo({#pid#})"`, and
        /// GetImagePointsHtml later swaps {#pid#} for each point's ID.
        /// </summary>
        public void AddDataPointEvent(string eventName, string eventHandler)
        {
            this._dataPointEvent.Append(" ");
            this._dataPointEvent.Append(eventName);
            this._dataPointEvent.Append("=\"");
            this._dataPointEvent.Append(FormatEventHandler(eventHandler));
            this._dataPointEvent.Append("({#pid#})\"");
        }
        /// <summary>
        /// Cuts the handler at its first parenthesis, so "showInfo(1)" and "showInfo" both give
        /// "showInfo". A null handler throws, because IndexOfAny is called on it.
        /// </summary>
        private string FormatEventHandler(string functionName)
        {
            //字符串查找
            int i = functionName.IndexOfAny(new char[] { '(', ')' });
            if (i < 0)
            {
                return functionName;
            }
            return functionName.Remove(i);
        }
        /// <summary>
        /// 绘制底轴分格
        /// </summary>
        /// <param name="g">图形</param>
        private void DrawImageBottomAxis(Graphics g)
        {
            // Raster counterpart of DrawSVGBottomAxis. It draws the axis line, ticks or grid, and
            // grid rows on g, and queues scale and title text through AddText.
            int pos;
            //格线
            Pen whiteDotPen = new Pen(Color.DarkGray, 0.1f);
            Pen blackBoldPen = new Pen(_axisColor, _axisWidth);
            
            int arrowCap = 0;//箭头需要额外需要的长度
            // A flat start cap keeps the line from reaching past the axis origin.
            blackBoldPen.StartCap = LineCap.Flat;
            if (this._bottomAxis.HasArrowCap)
            {
                // BaseInset 0 gives a solid triangle with a flat back. The axis is lengthened by
                // arrowCap so the arrowhead does not cover the last scale.
                AdjustableArrowCap cap = new AdjustableArrowCap(_axisArrowCapWidth, _axisArrowCapHeight); //横向apw，纵向aph
                cap.BaseInset = 0f;
                blackBoldPen.CustomEndCap = cap;
                arrowCap = _axisArrowCapHeight * _axisArrowCapLength;
            }
            else
            {
                blackBoldPen.EndCap = LineCap.Flat;
                arrowCap = 0;
            }
            g.DrawLine(blackBoldPen, this._bottomAxis.X0, this._bottomAxis.Y0, this._bottomAxis.X1 + arrowCap, this._bottomAxis.Y1);
            switch (this._bottomAxis.ScaleStyle)
            {
                case AxisScaleStyle.Dash:
                    for (int i = 0; i < this._bottomAxis.ScaleCount; i++)
                    {
                        pos = this._bottomAxis.Scales[i].Position;
                        // Ticks are _axisScaleLineLength pixels long and point up into the plot
                        // area.
                        g.DrawLine(whiteDotPen, pos, this._bottomAxis.Y0, pos, this._bottomAxis.Y0 - this._axisScaleLineLength);
                    }
                    break;
                case AxisScaleStyle.Grid:
                    for (int i = 0; i < this._bottomAxis.ScaleCount; i++)
                    {
                        pos = this._bottomAxis.Scales[i].Position;
                        g.DrawLine(whiteDotPen, pos, this._bottomAxis.Y0, pos, this._marginTop);
                    }
                    break;
                case AxisScaleStyle.DashGrid:
                    //虚线
                    whiteDotPen.DashPattern = new float[] { 3, 5 };
                    whiteDotPen.DashStyle = DashStyle.Custom;
                    whiteDotPen.Width = 0.1f;
                    whiteDotPen.Color = Color.Gray;
                    for (int i = 0; i < this._bottomAxis.Scales.Count; i++)
                    {
                        pos = this._bottomAxis.Scales[i].Position;
                        g.DrawLine(whiteDotPen, pos, this._bottomAxis.Y0, pos, this._marginTop);
                    }
                    break;
            }

            int blackBoldLineHeight = this._bottomAxis.ScaleTextHeight;
            if (this._bottomAxis.ScaleFormat == AxisScaleFormat.GridyyyyMMdd ||
                this._bottomAxis.ScaleFormat == AxisScaleFormat.GridyyyyMM ||
                this._bottomAxis.ScaleFormat == AxisScaleFormat.Gridyyyy ||
                this._bottomAxis.ScaleFormat == AxisScaleFormat.GridyyyyMMddHH)
            {
                DrawImageBottomAxisGridScale(g, this._bottomAxis.Scales, blackBoldPen, 1);
                if (this._bottomAxis.Scales2th.Count > 0)
                    DrawImageBottomAxisGridScale(g, this._bottomAxis.Scales2th, blackBoldPen, 2);
                if (this._bottomAxis.Scales3th.Count > 0)
                    DrawImageBottomAxisGridScale(g, this._bottomAxis.Scales3th, blackBoldPen, 3);

            }
            else
            {
                for (int i = 0; i < this._bottomAxis.ScaleCount; i++)
                {
                    pos = this._bottomAxis.Scales[i].Position;
                    // DrawString uses y as the top of the text, so labels start at the axis line
                    // itself.
                    AddText(pos + this._bottomAxis.ScaleOffsetX, this._bottomAxis.Y0 + this._bottomAxis.ScaleOffsetY, this._bottomAxis.GetScaleText(i), this._bottomAxis.ScaleFont, this._bottomAxis.ScaleStringFormat);
                }
            }
            int y;
            if (this._bottomAxis.ScaleFormat == AxisScaleFormat.GridyyyyMMdd ||
                this._bottomAxis.ScaleFormat == AxisScaleFormat.GridyyyyMM)
            {
                y = blackBoldLineHeight * 2;
            }
            else
            {
                y = this._bottomAxis.ScaleFont.Height;
            }
            // Uses the same x and y rules as the SVG title, but without the extra row height,
            // because raster text is positioned by its top edge.
            AddText(_marginLeft + this._bottomAxis.X1 * 4 / 5 + this._bottomAxis.TitleOffsetX, this._bottomAxis.Y0 + y + this._bottomAxis.TitleOffsetY, this._bottomAxis.Title, this._bottomAxis.TitleFont); //横标题    //突出横标题。
        }
        /// <summary>
        /// Draws grid row rowIndex (counted from 1) below the axis. A separator sits at every scale
        /// position, a label is centred between each scale and the next, and a horizontal line
        /// closes the row's bottom. With a row height of 15, row 2 spans Y0 + 15 to Y0 + 30. The
        /// last entry must have IsLast set, because for every other entry scaleList[i + 1] is read.
        /// </summary>
        private void DrawImageBottomAxisGridScale(Graphics g, List<AxisScale> scaleList, Pen blackBoldPen, int rowIndex)
        {
            int blackBoldLineHeight = this._bottomAxis.ScaleTextHeight;
            int lineY;
            AxisScale aScale;
            for (int i = 0; i < scaleList.Count; i++)
            {
                aScale = scaleList[i];
                g.DrawLine(blackBoldPen, aScale.Position, this._bottomAxis.Y0 + blackBoldLineHeight * (rowIndex - 1), aScale.Position, this._bottomAxis.Y0 + blackBoldLineHeight * rowIndex);
                if (!aScale.IsLast)
                {
                    lineY = this._bottomAxis.Y0 + blackBoldLineHeight * (rowIndex - 1);
                    // The label x is the midpoint of the cell; positions 100 and 160 give 130
                    // before ScaleOffsetX.
                    AddText(aScale.Position + (scaleList[i + 1].Position - aScale.Position) / 2 + this._bottomAxis.ScaleOffsetX, lineY + this._bottomAxis.ScaleOffsetY, aScale.Text, this._bottomAxis.ScaleFont, this._bottomAxis.ScaleStringFormat);
                }
            }
            // The row's bottom line spans X0 to X1 and does not include the arrow extension.
            g.DrawLine(blackBoldPen, _bottomAxis.X0, this._bottomAxis.Y0 + blackBoldLineHeight * rowIndex, _bottomAxis.X1, this._bottomAxis.Y1 + blackBoldLineHeight * rowIndex);
        }

        /// <summary>
        /// SVG version of the grid row. The geometry is the same, but every line is black, and
        /// labels are lowered by the row height minus 2 so that their baseline sits just inside the
        /// cell bottom. For row 1 with a height of 15, that is Y0 + 13 before ScaleOffsetY.
        /// </summary>
        private string DrawSvgBottomAxisGridScale(List<AxisScale> scaleList, int rowIndex)
        {
            StringBuilder sb = new StringBuilder();

            int blackBoldLineHeight = this._bottomAxis.ScaleTextHeight;
            int lineY;
            AxisScale aScale;
            for (int i = 0; i < scaleList.Count; i++)
            {
                aScale = scaleList[i];
              
                sb.AppendFormat("<line x1=\"{0}\" y1=\"{1}\" x2=\"{2}\" y2=\"{3}\" stroke-width=\"{4}\" stroke=\"{5}\"/>",
                                 aScale.Position, this._bottomAxis.Y0 + blackBoldLineHeight * (rowIndex - 1), aScale.Position, this._bottomAxis.Y0 + blackBoldLineHeight * rowIndex, _axisWidth, Common.ToHtml(Color.Black));
                if (!aScale.IsLast)
                {
                    lineY = this._bottomAxis.Y0 + blackBoldLineHeight * (rowIndex - 1);
                    AddText(aScale.Position + (scaleList[i + 1].Position - aScale.Position) / 2 + this._bottomAxis.ScaleOffsetX, lineY + this._bottomAxis.ScaleOffsetY + blackBoldLineHeight-2, aScale.Text, this._bottomAxis.ScaleFont, this._bottomAxis.ScaleStringFormat);
                }
            }
            sb.AppendFormat("<line x1=\"{0}\" y1=\"{1}\" x2=\"{2}\" y2=\"{3}\" stroke-width=\"{4}\" stroke=\"{5}\"/>", _bottomAxis.X0, this._bottomAxis.Y0 + blackBoldLineHeight * rowIndex, _bottomAxis.X1, this._bottomAxis.Y1 + blackBoldLineHeight * rowIndex, _axisWidth, Common.ToHtml(Color.Black));

            return sb.ToString();
        }

        /// <summary>
        /// 绘制左边纵轴
        /// </summary>
        /// <param name="g">图形</param>
        protected void DrawImageLeftAxis(Graphics g)
        {
            // Draws the left axis upward from Y0 to Y1 - arrowCap, because y shrinks toward the
            // top. Scale labels are right-aligned and centred vertically on each scale position,
            // and the title is drawn as vertical text.
            int pos;
            //格线
            Pen whiteDotPen = new Pen(Color.DarkGray, 1f);
            Pen blackBoldPen = new Pen(_axisColor, _axisWidth);
            
            int arrowCap = 0;//箭头需要额外需要的长度
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = StringAlignment.Far;
            if (this._leftAxis.HasArrowCap)
            {
                AdjustableArrowCap cap = new AdjustableArrowCap(_axisArrowCapWidth, _axisArrowCapHeight);
                cap.BaseInset = 0;
                blackBoldPen.CustomEndCap = cap;
                arrowCap = _axisArrowCapHeight * _axisArrowCapLength;
            }
            else
            {
                blackBoldPen.EndCap = LineCap.Flat;
                arrowCap = 0;
            }
            g.DrawLine(blackBoldPen, this._leftAxis.X0, this._leftAxis.Y0, this._leftAxis.X1, this._leftAxis.Y1 - arrowCap);

            // DashGrid switches the grid pen to thin gray dashes; the other styles keep a dark
            // gray pen 1 pixel wide.
            if (this._leftAxis.ScaleStyle == AxisScaleStyle.DashGrid)
            {
                //虚线
                whiteDotPen.DashPattern = new float[] { 3, 5 };
                whiteDotPen.DashStyle = DashStyle.Custom;
                whiteDotPen.Width = 0.1f;
                whiteDotPen.Color = Color.Gray;
            }
            try
            {
                // The first scale label is lifted by a third of the font height, away from the
                // corner it shares with the bottom axis. Any failure here surfaces as an Exception
                // with a fixed message.
                AddText(this._leftAxis.X0 + this._leftAxis.ScaleOffsetX, this._leftAxis.Y0 - this._leftAxis.ScaleFont.Height / 3 + this._leftAxis.ScaleOffsetY, _leftAxis.GetScaleText(0), _leftAxis.ScaleFont, format); //刻度文字
            }
            catch (Exception )
            {
                throw new Exception("err:左坐标刻度错误(101)");
            }
            // Starts at 1 because scale 0 lies on the bottom axis, which needs no tick or grid
            // line.
            for (int i = 1; i < this._leftAxis.ScaleCount; i++)
            {
                pos = this._leftAxis.Scales[i].Position;
                AddText(this._leftAxis.X0 + this._leftAxis.ScaleOffsetX, pos + this._leftAxis.ScaleOffsetY, _leftAxis.GetScaleText(i), _leftAxis.ScaleFont, format);
                switch (this._leftAxis.ScaleStyle)
                {
                    case AxisScaleStyle.Dash:
                        g.DrawLine(whiteDotPen, this._leftAxis.X0, pos, this._leftAxis.X0 + this._axisScaleLineLength, pos);
                        break;
                    case AxisScaleStyle.Grid:
                        // Grid lines run across the plot to the right-axis x position, _coordX -
                        // _marginRight.
                        g.DrawLine(whiteDotPen, this._leftAxis.X0, pos, this._coordX - this._marginRight, pos);
                        break;
                    case AxisScaleStyle.DashGrid:
                        g.DrawLine(whiteDotPen, this._leftAxis.X0, pos, this._coordX - this._marginRight, pos);
                        break;
                }
            }
            format = new StringFormat();
            format.FormatFlags = StringFormatFlags.DirectionVertical;
            // The vertical title is placed half the left margin to the left of the axis, at the
            // top margin.
            AddText(this._leftAxis.X0 - this._marginLeft / 2 + this._leftAxis.TitleOffsetX, this._marginTop + this._leftAxis.TitleOffsetY, this._leftAxis.Title, this._leftAxis.TitleFont, format);
        }

        /// <summary>
        /// SVG version of the left axis. Geometry and labels match the raster version, but grid
        /// lines are 0.2 wide and DashGrid differs from Grid only in colour. The title is placed
        /// differently.
        /// </summary>
        protected string DrawSVGLeftAxis()
        {
            StringBuilder sb = new StringBuilder();
            int pos;
            int arrowCap = 0;
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = StringAlignment.Far;

            //箭头需要额外需要的长度
            if (this._leftAxis.HasArrowCap)
            {
                arrowCap = _axisArrowCapHeight * _axisArrowCapLength;
            }
            else
            {
                arrowCap = 0;
            }

            sb.AppendFormat("<line x1=\"{0}\" y1=\"{1}\" x2=\"{2}\" y2=\"{3}\" stroke-width=\"{4}\" stroke=\"{5}\"/>", this._leftAxis.X0, this._leftAxis.Y0, this._leftAxis.X1, this._leftAxis.Y1 - arrowCap, _axisWidth, Common.ToHtml(_axisColor));


            try
            {
                AddText(this._leftAxis.X0 + this._leftAxis.ScaleOffsetX, this._leftAxis.Y0 - this._leftAxis.ScaleFont.Height / 3 + this._leftAxis.ScaleOffsetY, _leftAxis.GetScaleText(0), _leftAxis.ScaleFont, format); //刻度文字
            }
            catch (Exception )
            {
                throw new Exception("err:左坐标刻度错误(101)");
            }
            for (int i = 1; i < this._leftAxis.ScaleCount; i++)
            {
                pos = this._leftAxis.Scales[i].Position;
                AddText(this._leftAxis.X0 + this._leftAxis.ScaleOffsetX, pos + this._leftAxis.ScaleOffsetY, _leftAxis.GetScaleText(i), _leftAxis.ScaleFont, format);
                switch (this._leftAxis.ScaleStyle)
                {
                    case AxisScaleStyle.Dash:
                        sb.AppendFormat("<line x1=\"{0}\" y1=\"{1}\" x2=\"{2}\" y2=\"{3}\" stroke-width=\"{4}\" stroke=\"{5}\"/>", this._leftAxis.X0, pos, this._leftAxis.X0 + _axisScaleLineLength, pos, 0.2, Common.ToHtml(Color.DarkGray));
                        break;
                    case AxisScaleStyle.Grid:
                        sb.AppendFormat("<line x1=\"{0}\" y1=\"{1}\" x2=\"{2}\" y2=\"{3}\" stroke-width=\"{4}\" stroke=\"{5}\"/>", this._leftAxis.X0, pos, this._coordX - this._marginRight, pos, 0.2, Common.ToHtml(Color.DarkGray));
                        break;
                    case AxisScaleStyle.DashGrid:
                        sb.AppendFormat("<line x1=\"{0}\" y1=\"{1}\" x2=\"{2}\" y2=\"{3}\" stroke-width=\"{4}\" stroke=\"{5}\"/>",this._leftAxis.X0, pos, this._coordX - this._marginRight, pos, 0.2, Common.ToHtml(Color.Gray));
                        break;
                }
            }
            format = new StringFormat();
            format.FormatFlags = StringFormatFlags.DirectionVertical;
            format.Alignment = StringAlignment.Near;
            // The title sits 5 pixels right of the axis, centred on the top margin by half its
            // height, as vertical text aligned to its start.
            AddText(this._leftAxis.X0 + 5, this._marginTop - this._leftAxis.TitleHeight / 2, this._leftAxis.Title, this._leftAxis.TitleFont, format);


            return sb.ToString();
        }
        /// <summary>
        /// 绘制右边纵轴
        /// </summary>
        /// <param name="g">图形</param>
        protected void DrawImageRightAxis(Graphics g)
        {
            // Draws the right axis line and short ticks pointing left into the plot. Right-axis
            // scales get no grid lines. Labels are centred vertically and, since no Alignment is
            // set, start at the axis plus ScaleOffsetX.
            int pos;
            //格线
            Pen blackDotPen = new Pen(Color.Black, 1f);
            Pen blackBoldPen = new Pen(_axisColor, _axisWidth);
            Label lbl;
            int arrowCap = 0;//箭头需要额外需要的长度
            if (this._rightAxis.HasArrowCap)
            {
                AdjustableArrowCap cap = new AdjustableArrowCap(_axisArrowCapWidth, _axisArrowCapHeight); //横向capw，纵向caph
                cap.BaseInset = 0f;
                blackBoldPen.CustomEndCap = cap;
                arrowCap = _axisArrowCapHeight * _axisArrowCapLength;
            }
            else
            {
                blackBoldPen.EndCap = LineCap.Flat;
                arrowCap = 0;
            }
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            g.DrawLine(blackBoldPen, this._rightAxis.X0, this._rightAxis.Y0, this._rightAxis.X1, this._rightAxis.Y1 - arrowCap);
            // As on the left axis, the first scale label is lifted by a third of the font height.
            AddText(this._rightAxis.X0 + this._rightAxis.ScaleOffsetX, this._rightAxis.Y0 - this._rightAxis.ScaleFont.Height / 3 + this._rightAxis.ScaleOffsetY, this._rightAxis.GetScaleText(0), this._rightAxis.ScaleFont, format); //刻度文字
            for (int i = 1; i < this._rightAxis.ScaleCount; i++)
            {
                pos = this._rightAxis.Scales[i].Position;
                g.DrawLine(blackDotPen, this._rightAxis.X0, pos, this._rightAxis.X0 - _axisScaleLineLength, pos);
                AddText(this._rightAxis.X0 + this._rightAxis.ScaleOffsetX, pos + this._rightAxis.ScaleOffsetY, this._rightAxis.GetScaleText(i), this._rightAxis.ScaleFont, format);
            }
            // The vertical text flag is set on the returned label after AddText, instead of
            // passing a format in.
            lbl = AddText(this._rightAxis.X1 + this._rightAxis.TitleOffsetX, this._marginTop + this._rightAxis.TitleOffsetY, this._rightAxis.Title, this._rightAxis.TitleFont);
            lbl.TextFormat.FormatFlags = StringFormatFlags.DirectionVertical;
        }

        /// <summary>
        /// SVG version of the right axis. Ticks are 1 wide and use the axis colour, and the title
        /// sits 5 pixels left of the axis, aligned to its far end.
        /// </summary>
        protected string DrawSVGRightAxis()
        {
            StringBuilder strContent = new StringBuilder();
            int pos;

            int arrowCap = 0;//箭头需要额外需要的长度
            if (this._rightAxis.HasArrowCap)
            {
                arrowCap = _axisArrowCapHeight * _axisArrowCapLength;
            }
            else
            {
                arrowCap = 0;
            }
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;

            strContent.AppendFormat("<line x1=\"{0}\" y1=\"{1}\" x2=\"{2}\" y2=\"{3}\" stroke-width=\"{4}\" stroke=\"{5}\"/>", this._rightAxis.X0, this._rightAxis.Y0, this._rightAxis.X1, this._rightAxis.Y1 - arrowCap, _axisWidth, Common.ToHtml(_axisColor));

            AddText(this._rightAxis.X0 + this._rightAxis.ScaleOffsetX, this._rightAxis.Y0 - this._rightAxis.ScaleFont.Height / 3 + this._rightAxis.ScaleOffsetY, this._rightAxis.GetScaleText(0), this._rightAxis.ScaleFont, format); //刻度文字
            for (int i = 1; i < this._rightAxis.ScaleCount; i++)
            {
                pos = this._rightAxis.Scales[i].Position;

                strContent.AppendFormat("<line x1=\"{0}\" y1=\"{1}\" x2=\"{2}\" y2=\"{3}\" stroke-width=\"{4}\" stroke=\"{5}\"/>", this._rightAxis.X0, pos, this._rightAxis.X0 - _axisScaleLineLength, pos, 1, Common.ToHtml(_axisColor));
                AddText(this._rightAxis.X0 + this._rightAxis.ScaleOffsetX, pos + this._rightAxis.ScaleOffsetY, this._rightAxis.GetScaleText(i), this._rightAxis.ScaleFont, format);
            }
            Label lbl = AddText(this._rightAxis.X1 - 5, this._marginTop - this._rightAxis.TitleHeight / 2, this._rightAxis.Title, this._rightAxis.TitleFont);
            lbl.TextFormat.FormatFlags = StringFormatFlags.DirectionVertical;
            lbl.TextFormat.Alignment = StringAlignment.Far;
            return strContent.ToString();
        }
        /// <summary>
        /// 绘制文字
        /// </summary>
        /// <param name="g">图形</param>
        protected void DrawImageLabel(Graphics g)
        {
            // Draws every queued label onto g. A label with its own font uses that font and its
            // FontColor. Any other label uses the chart-wide _textFont and the HTML colour string
            // _textColor.
            SolidBrush br = new SolidBrush(Color.Black);
            br.Color = ColorTranslator.FromHtml(_textColor);
            
            foreach (Label lbl in _labels)
            {
                if (lbl.HasSetFont)
                    g.DrawString(lbl.Text, lbl.TextFont, new SolidBrush(lbl.FontColor), lbl.Left, lbl.Top, lbl.TextFormat);
                else
                    g.DrawString(lbl.Text, _textFont, br, lbl.Left, lbl.Top, lbl.TextFormat);
            }

            br.Dispose();
        }
        #endregion

        #region Save image
        /// <summary>
        /// Writes the full SVG document as UTF-8, with a byte-order mark as Encoding.UTF8 produces.
        /// Any failure is wrapped in a fixed message, with the original kept as InnerException.
        /// </summary>
        public void SaveSvg(string fileName)
        {
            try
            {
                File.WriteAllText(fileName, this.DrawSVG(), Encoding.UTF8);
            }
            catch (Exception ex)
            {
                throw new Exception("保存图片时出现错误，请检查是否有写权限", ex);
            }
        }

        /// <summary>
        /// 保存图片到磁盘
        /// </summary>
        /// <param name="fileName">磁盘上的图片文件名</param>
        public void SaveImage(string fileName)
        {
            // Same rendering as GetImageBinary, but saved to fileName. The file is always GIF
            // whatever its extension.
            Bitmap bmp = new Bitmap(_width, _height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(this._bgColor);
                this.DrawImage(g);
            }
            try
            {
                bmp.Save(fileName, ImageFormat.Gif);
            }
            catch (Exception ex)
            {
                throw new Exception("保存图片时出现错误，请检查是否有写权限", ex);
            }
            finally
            {
                bmp.Dispose();
            }
        }
        /// <summary>
        /// 加载图像，再保存图片到磁盘
        /// </summary>
        /// <param name="fileName">磁盘上的图片文件名</param>
        /// <param name="originalImage">原始图像（空白等）</param>
        public void SaveImage(string fileName, string originalImage)
        {
            // The base image is loaded from a path and disposed once copied, so that file is not
            // held open while drawing and saving.
            Image img = Image.FromFile(originalImage);
            Bitmap bmp = new Bitmap(img);
            img.Dispose();
            using (Graphics g = Graphics.FromImage(bmp))
            {
                this.DrawImage(g);
            }
            try
            {
                bmp.Save(fileName, ImageFormat.Gif);
            }
            catch (Exception ex)
            {
                throw new Exception("保存图片时出现错误，请检查是否有写权限", ex);
            }
            finally
            {
                bmp.Dispose();
            }
        }
        /// <summary>
        /// 加载图像，再保存图片到磁盘
        /// </summary>
        /// <param name="fileName">磁盘上的图片文件名</param>
        /// <param name="originalImage">原始图像（空白等）</param>
        public void SaveImage(string fileName, Image originalImage)
        {
            // The caller keeps ownership of originalImage; only the copy is disposed.
            Bitmap bmp = new Bitmap(originalImage);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                this.DrawImage(g);
            }
            try
            {
                bmp.Save(fileName, ImageFormat.Gif);
            }
            catch (Exception ex)
            {
                throw new Exception("保存图片时出现错误，请检查是否有写权限", ex);
            }
            finally
            {
                bmp.Dispose();
            }
        }
        #endregion

        #region Add curve
        /// <summary>
        /// 添加一条新的曲线
        /// </summary>
        /// <param name="axisYType">曲线使用的纵轴位置</param>
        /// <returns>曲线索引</returns>
        public int AddCurve(AxisPosition axisYType)
        {
            // The new curve's ID is its index as a string, and the returned index addresses it in
            // Curves. Every position except Right binds the curve to the left axis, and every
            // curve uses the bottom axis for X.
            int n = _curves.Count;
            Curve curve = new Curve();
            curve.ID = n.ToString();
            curve.AxisX = this._bottomAxis;
            curve.AxisY = axisYType.Equals(AxisPosition.Right) ? this._rightAxis : this._leftAxis;
            _curves.Add(curve);
            return n;
        }

        /// <summary>
        /// 添加一条新的曲线
        /// </summary>
        /// <param name="axisYType">曲线使用的纵轴位置</param>
        /// <param name="pen">画笔</param>
        /// <returns>曲线索引</returns>
        public int AddCurve(AxisPosition axisYType, Pen pen)
        {
            // The pen is set after the curve is bound to its axes, which replaces whatever pen the
            // new Curve started with.
            int n = AddCurve(axisYType);
            _curves[n].Pen = pen;
            return n;
        }

        /// <summary>
        /// 添加一条新的曲线
        /// </summary>
        /// <param name="axisYType">曲线使用的纵轴位置</param>
        /// <param name="penStyleIndex">画笔的样式索引</param>
        /// <returns>曲线索引</returns>
        public int AddCurve(AxisPosition axisYType, int penStyleIndex)
        {
            int n = AddCurve(axisYType);
            // A fresh PencilBox is made on each call, and the style index is passed straight to
            // GetPen.
            altaTec.Graph.PencilBox pens = new altaTec.Graph.PencilBox();
            _curves[n].Pen = pens.GetPen(penStyleIndex);
            return n;
        }
        #endregion
        #region RangeSetting
        public void AdjuestRange(Axis axis)
        {
            // Asks for a range that fits in at most 16 scales.
            AdjuestRange(axis, 16);
        }
        public void AdjuestRange(Axis axis, int maxNum)
        {
            // Starting from the opposite extremes lets the first matching point set both bounds.
            // With no matching points, valMin is still greater than valMax when they reach
            // Common.AdjustRange.
            double valMax = double.MinValue;
            double valMin = double.MaxValue;
            // The bottom axis takes ValueX from every curve. A vertical axis takes ValueY only
            // from curves whose AxisY has the same position.
            bool bottom = axis.Position == AxisPosition.Bottom;
            foreach (Curve curve in _curves)
            {
                // Curves are matched by axis position, so every curve on the left (or right) axis
                // counts toward that axis range; the bottom axis takes the X values of all curves.
                if (bottom || curve.AxisY.Position == axis.Position)
                {
                    foreach (DataPoint pt in curve.DataPoints)
                    {
                        valMax = Math.Max(valMax, bottom ? pt.ValueX : pt.ValueY);
                        valMin = Math.Min(valMin, bottom ? pt.ValueX : pt.ValueY);
                    }
                }
            }
            double step = double.NaN;
            Common.AdjustRange(ref valMin, ref valMax, out step, maxNum);

            // An infinite step falls back to a range from 0 to maxNum with a step of 1; for
            // example 0 to 16 for the default.
            if (double.IsPositiveInfinity(step) || double.IsNegativeInfinity(step))
            {
                valMin = 0;
                valMax = maxNum;
                step = 1;
            }
            // The results are written into the axis, which ComputeScale uses next.
            axis.Value0 = valMin;
            axis.Value1 = valMax;
            axis.StepValue = step;
        }
        #endregion
        #region 计算

        /// <summary>
        /// 计算坐标轴
        /// </summary>
        public void ComputeAxis()
        {
            // The axes meet at (_marginLeft, _coordY - _marginBottom). For a 400 × 300 chart with
            // margins of 10, the bottom axis runs from (10, 290) to (390, 290), the left axis from
            // (10, 290) up to (10, 10), and the right axis from (390, 290) up to (390, 10).
            this._bottomAxis.X0 = this._marginLeft;
            this._bottomAxis.Y0 = _coordY - this._marginBottom;
            this._bottomAxis.X1 = _coordX - _marginRight;
            this._bottomAxis.Y1 = this._bottomAxis.Y0;
            // The range is filled in from the data only when the axis is not already Valid; an
            // explicitly set range is kept.
            if (!this._bottomAxis.Valid)
                AdjuestRange(this._bottomAxis);
            this._bottomAxis.ComputeScale();

            if (this._leftAxis.Enable)
            {
                this._leftAxis.X0 = this._marginLeft;
                this._leftAxis.Y0 = this._coordY - this._marginBottom;
                this._leftAxis.X1 = this._marginLeft;
                this._leftAxis.Y1 = this._marginTop;
                if (!this._leftAxis.Valid)
                    AdjuestRange(this._leftAxis);
                this._leftAxis.ComputeScale();
            }
            if (this._rightAxis.Enable)
            {
                this._rightAxis.X0 = _coordX - _marginRight;
                this._rightAxis.Y0 = _coordY - _marginBottom;
                this._rightAxis.X1 = this._rightAxis.X0;
                this._rightAxis.Y1 = this._marginTop;
                if (!this._rightAxis.Valid)
                {
                    // The right axis range is requested with as many scales as the left axis has,
                    // or 10 when the left axis is disabled, so the two sets of scales can line up.
                    int scale = 10;
                    if (this._leftAxis.Enable)
                        scale = this._leftAxis.ScaleCount;
                    AdjuestRange(this._rightAxis, scale);
                }
                this._rightAxis.ComputeScale();
                // The axis with fewer scales has its Value1 extended by the missing steps and is
                // recomputed. For example, if the left axis has 6 scales with a step of 10 and the
                // right has 8, the left Value1 grows by 2 * 10 = 20. This levelling happens only
                // when the right axis is enabled.
                int scaleNum = Math.Max(this._leftAxis.ScaleCount, this._rightAxis.ScaleCount);
                if (this._leftAxis.ScaleCount < scaleNum)
                {
                    this._leftAxis.Value1 += Convert.ToDouble(scaleNum - this._leftAxis.ScaleCount) * this._leftAxis.StepValue;
                    this._leftAxis.ComputeScale();
                }
                if (this._rightAxis.ScaleCount < scaleNum)
                {
                    this._rightAxis.Value1 += Convert.ToDouble(scaleNum - this._rightAxis.ScaleCount) * this._rightAxis.StepValue;
                    this._rightAxis.ComputeScale();
                }
            }
        }
        /// <summary>
        /// 计算各数据点的位置坐标
        /// </summary>
        protected void ComputePoints()
        {
            // Maps every data point into pixels. X = _marginLeft + (ValueX - Value0) * Scale, and
            // Y is flipped from the bottom margin. With Value0 = 0 and Scale = 2, ValueX = 15
            // gives X = 10 + 30 = 40. On a 300-high chart, ValueY = 20 with Scale = 5 gives Y =
            // 300 - 10 - 100 = 190.
            foreach (Curve curve in _curves)
            {
                for (int i = 0; i < curve.DataPoints.Count; i++)
                {
                    DataPoint dp = curve.DataPoints[i];
                    // Convert.ToInt32 rounds halves to even (2.5 becomes 2) and throws
                    // OverflowException when a value falls outside the int range.
                    dp.X = _marginLeft + Convert.ToInt32((dp.ValueX - _bottomAxis.Value0) * curve.AxisX.Scale);
                    dp.Y = _coordY - _marginBottom - Convert.ToInt32((dp.ValueY - curve.AxisY.Value0) * curve.AxisY.Scale);
                }
            }
        }
        /// <summary>
        /// 计算绝对定位文字的位置坐标
        /// </summary>
        protected void ComputeLabels()
        {
            // Only labels with EnableAxis are repositioned, using their own axes' Value0 and Scale
            // with the same flip as the points. All other labels keep the Left and Top they were
            // given.
            foreach (Label lbl in _labels)
            {
                if (lbl.EnableAxis)
                {
                    lbl.Left = _marginLeft + Convert.ToInt32((lbl.ValueX - lbl.AxisX.Value0) * lbl.AxisX.Scale);
                    lbl.Top = _coordY - _marginBottom - Convert.ToInt32((lbl.ValueY - lbl.AxisY.Value0) * lbl.AxisY.Scale);
                }
            }
        }
        #endregion

    }
}
