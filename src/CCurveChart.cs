/*
 * Draws a curve chart whose x axis is a row of labelled items rather than numbers or times. Each
 * ItemData holds the item text plus lists of left- and right-axis values, and the j-th value of
 * every item becomes a point of curve j. Values arrive per item or as a whole series through
 * AddCurve, and must be in place before the first render, because FillData turns them into
 * base-class curves only once and places item k at x = k + 1. Each render then lays out axes,
 * points and labels, draws them, and encodes the bitmap as GIF. DataPoint keeps one point's values
 * and pixel position.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;

namespace altaTec.Graph
{
    /// <summary>
    /// 曲线图自定义坐标点的集合
    /// </summary>
    public class CCurveChart : CurveChart
    {
        #region 私有变量
        /// <summary>
        /// Items in x order. An item's index is the ID AddItem returns, and item i is drawn at x =
        /// i + 1 and labelled by bottom scale i + 1.
        /// </summary>
        private List<ItemData> _dataList = new List<ItemData>();
        /// <summary>
        /// Remark texts are given to curves by position when FillData first builds them, left-axis
        /// curves first and then right-axis curves, so with the left axis enabled remark 0 belongs
        /// to the first left curve.
        /// </summary>
        private IList<string> _curveRemarks = new List<string>();
        #endregion

        #region 属性
        /// <summary>
        /// 集合
        /// </summary>
        public List<ItemData> DataItems 
        {
            // This is the live list, not a copy. Items added after the first render widen the
            // bottom axis on the next render, since FillData resets that axis each time, but they
            // gain no points because the curves are not rebuilt.
            get { return _dataList; }
        }

        #endregion

        /// <summary>
        /// 构造参数为图片宽，图片高
        /// </summary>
        /// <param name="width">图片宽</param>
        /// <param name="height">图片高</param>
        public CCurveChart(int width, int height)
        {
            // Width and height are the bitmap size and, through DrawImage, also the coordinate
            // area the axes are laid out in.
            _width = width;
            _height = height;

            // Fixed 50-pixel margins on every side; the axes and the vertical grid lines are
            // placed inside them.
            _marginLeft = 50;
            _marginRight = 50;
            _marginTop = 50;
            _marginBottom = 50;
        }

        #region 内部方法
        /// <summary>
        /// 增加一个刻度
        /// </summary>
        /// <param name="text">文本</param>
        /// <returns>项目的ID</returns>
        public int AddItem(string text)
        {
            // Returns the new item's index, which is also its position in every data array passed
            // to AddCurve; the third call returns 2 and that item sits at x = 3.
            _dataList.Add(new ItemData(text));
            return _dataList.Count - 1;
        }

        /// <summary>
        /// 增加一个刻度
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="id">ID</param>
        /// <returns>项目的ID</returns>
        public int AddItem(string text, string id)
        {
            // Same as AddItem(text) but keeps an ID on the item; the one-argument form leaves Id
            // empty.
            _dataList.Add(new ItemData(text,id));
            return _dataList.Count - 1;
        }

        /// <summary>
        /// 根据下标获取一个刻度
        /// </summary>
        /// <param name="index">项目下标</param>
        /// <returns>项目</returns>
        public ItemData Item(int index)
        {
            // ItemData is a struct, so this returns a copy: assigning text or Id on it leaves the
            // stored item unchanged, while AddData1 and AddData2 reach the same value lists as the
            // stored item. An index outside the list throws from the List indexer.
            return _dataList[index];
        }

        /// <summary>
        /// Replaces all remarks with the given ones, in order. They are read only when FillData
        /// first builds the curves, so a call after the first render or after SetCurveStyle does
        /// not change the drawn remarks.
        /// </summary>
        public void SetCurveRemark(params string[] remark)
        {
            _curveRemarks.Clear();
            foreach (string item in remark)
            {
                _curveRemarks.Add(item);
            }
        }

        /// <summary>
        /// Renders a fresh image each call; FillData builds the curves on the first call only.
        /// </summary>
        public byte[] GetImageBinary()
        {
            // A new blank bitmap per call, filled with the background color before DrawImage
            // paints on it.
            Bitmap bitmap = new Bitmap(_width, _height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                //产生绘图图像
                g.Clear(_bgColor);
                DrawImage(g);
            }
            try
            {
                // Encodes the bitmap as GIF into memory and returns the bytes; the finally block
                // disposes the bitmap whether encoding succeeds or throws.
                System.IO.MemoryStream ms = new MemoryStream();
                bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);
                return ms.ToArray();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                bitmap.Dispose();
            }
        }

        /// <summary>
        /// Renders the chart on a blank background and writes it to fileName in GIF format,
        /// whatever the file's extension.
        /// </summary>
        public void SaveImage(string fileName)
        {
            Bitmap bitmap = new Bitmap(_width, _height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                //产生绘图图像
                g.Clear(_bgColor);
                DrawImage(g);
            }
            bitmap.Save(fileName, System.Drawing.Imaging.ImageFormat.Gif);
            bitmap.Dispose();
        }

        /// <summary>
        /// Draws the chart over a copy of an existing image file instead of a cleared background,
        /// so the original picture shows wherever the chart does not paint.
        /// </summary>
        public void SaveImage(string fileName, string originalImage)
        {
            // The loaded image is copied into a new Bitmap and disposed at once, which releases
            // the file that Image.FromFile keeps open while the image lives.
            Image image = Image.FromFile(originalImage);
            Bitmap bitmap = new Bitmap(image);
            image.Dispose();
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                DrawImage(g);
            }
            bitmap.Save(fileName, System.Drawing.Imaging.ImageFormat.Gif);
            bitmap.Dispose();
        }

        /// <summary>
        /// Draws over a copy of the given image and saves it as GIF; the caller keeps and disposes
        /// originalImage. The layout still uses _width and _height, not the image's own size.
        /// </summary>
        public void SaveImage(string fileName, Image originalImage)
        {
            Bitmap bitmap = new Bitmap(originalImage);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                DrawImage(g);
            }
            bitmap.Save(fileName, System.Drawing.Imaging.ImageFormat.Gif);
            bitmap.Dispose();
        }

        /// <summary>
        /// The bottom axis here is always the item index range set by FillData, so the date-time
        /// form from the base class is hidden and always throws.
        /// </summary>
        public new void SetBottomAxis(DateTime value0, DateTime value1, AxisScaleFormat scaleFormat, string title)
        {
            throw new Exception("不支持！");
        }

        /// <summary>
        /// 自定图像时增加曲线
        /// </summary>
        /// <param name="axisYType">坐标系类型</param>
        /// <param name="data">曲线</param>
        public void AddCurve(AxisPosition axisYType, double[] data)
        {
            // Appends one value to every item, data[i] to item i, on the chosen side, so each call
            // adds one more series: with 3 items, two Left calls leave every item with 2 left
            // values, and FillData later builds 2 left curves. The lengths must match exactly, and
            // a position other than Left or Right adds nothing.
            if (data.Length != _dataList.Count)
                throw new Exception("增加的数组长度与项目总数不一致！");
            switch (axisYType)
            {
                case AxisPosition.Left:
                    for (int i = 0; i < data.Length; i++)
                        _dataList[i].AddData1(data[i]);
                    break;
                case AxisPosition.Right:
                    for (int i = 0; i < data.Length; i++)
                        _dataList[i].AddData2(data[i]);
                    break;
            }
        }
        /// <summary>
        /// 自定图像时增加曲线
        /// </summary>
        /// <param name="axisYType">坐标系类型</param>
        /// <returns>不支持</returns>
        public new void AddCurve(AxisPosition axisYType)
        {
            // Curves are built only by FillData from the item values, so the base overloads that
            // add empty curves are hidden and always throw.
            throw new Exception("不支持！");
        }

        /// <summary>
        /// 自定图像时增加曲线
        /// </summary>
        /// <param name="axisYType">坐标系类型</param>
        /// <param name="pen">曲线画笔</param>
        /// <returns>不支持</returns>
        public new void AddCurve(AxisPosition axisYType, Pen pen)
        {
            // Hidden like AddCurve(axisYType); a curve's pen is chosen by FillData or changed
            // later through the Curves list.
            throw new Exception("不支持！");
        }

        /// <summary>
        /// 自定图像时增加曲线
        /// </summary>
        /// <param name="axisYType">坐标系类型</param>
        /// <param name="penStyleIndex">曲线画笔</param>
        /// <returns>不支持</returns>
        public new void AddCurve(AxisPosition axisYType, int penStyleIndex)
        {
            // Hidden as well; FillData picks pen style j for curve j itself.
            throw new Exception("不支持！");
        }

        /// <summary>
        /// 自定图像时设置曲线样式
        /// </summary>
        /// <param name="curveIndex">曲线索引</param>
        /// <param name="color">曲线颜色</param>
        /// <param name="dataPointShape">数据点形状</param>
        /// <param name="text">(备注)说明</param>
        public void SetCurveStyle(int curveIndex, Color color, DataPointShape dataPointShape, string text)
        {
            // Any index of 1 or less means curve 0 and anything larger means curve 1, so only the
            // first two curves can be styled here. Before the first render the curves are built
            // here from the items, so the style is kept by the render.
            if (Curves.Count == 0)
                FillData();
            curveIndex = curveIndex <= 1 ? 0 : 1 ;
            // If fewer curves exist than the mapped index needs, such as a single curve with an
            // index above 1 or no data at all, the Curves indexer throws.
            Curves[curveIndex].CurveColor = color;
            Curves[curveIndex].PointShape = dataPointShape;
            Curves[curveIndex].Remark = text;
        }

        /// <summary>
        /// 计算坐标显示范围，填充数据
        /// </summary>
        private void FillData()
        {
            //设置底部坐标轴显示范围
            // The overload with the title keeps the bottom title set by the caller.
            this.SetBottomAxis(0, _dataList.Count + 1, 1, _bottomAxis.Title);
            // The curves are built once, so a later render draws the same curves with their style.
            if (Curves.Count > 0)
                return;

            // Scratch variables reused for the left and right passes: m is the curve count of a
            // side, j the curve, count the item and f the value.
            double f;
            int m, count, j;
            // Left-axis values become curves only when the left axis is enabled; otherwise they
            // stay on the items but are never drawn.
            if (this._leftAxis.Enable)
            {
                // The number of left curves is the longest left list over all items: items holding
                // 2, 3 and 1 values give 3 curves.
                m = 0;
                for (j = 0; j < _dataList.Count; j++)
                    m = Math.Max(m, _dataList[j].data1Length);

                // Curve j takes the j-th value of every item. Base pen style j + 1 is set here and
                // replaced by style j in the loop at the end.
                for (j = 0; j < m; j++)
                {
                    //添加曲线
                    base.AddCurve(AxisPosition.Left, j + 1);
                    // Point titles show only the y value, with two decimals.
                    this.LastCurve.SetPointTitleFormat(PointTitleDisplayInfo.OnlyY, "f2", "f2", "{0}");

                    // Item count sits at x = count + 1, so the first item is at 1, and the axis
                    // range 0 to count + 1 leaves a free step at each end.
                    for (count = 0; count < _dataList.Count; count++)
                    {
                        f = _dataList[count].GetData1(j);
                        // GetData1 returns NaN past the end of an item's list, and double.Equals
                        // treats NaN as equal to NaN. Items with no j-th value, or with NaN stored
                        // there, therefore leave a gap in curve j instead of a point.
                        if (!f.Equals(double.NaN))
                            //添加数据点
                            this.LastCurve.AddPoint(count + 1, f);
                    }
                }
            }

            // Right-axis curves are built the same way after the left ones, so their indexes in
            // Curves follow all left curves.
            if (this._rightAxis.Enable)
            {
                m = 0;
                for (j = 0; j < _dataList.Count; j++)
                    m = Math.Max(m, _dataList[j].data2Length);

                for (j = 0; j < m; j++)
                {
                    //添加曲线
                    base.AddCurve(AxisPosition.Right, j + 1);
                    this.LastCurve.SetPointTitleFormat(PointTitleDisplayInfo.OnlyY, "f2", "f2", "{0}");

                    for (count = 0; count < _dataList.Count; count++)
                    {
                        f = _dataList[count].GetData2(j);
                        if (!f.Equals(double.NaN))
                            //添加数据点
                            this.LastCurve.AddPoint(count + 1, f);
                    }
                }
            }

            // Pens and remarks go by position in Curves: with 2 left curves and 1 right curve, the
            // right curve gets pen style 2 and remark 2.
            for (j = 0; j < Curves.Count; j++)
            {
                //设置曲线画笔
                PencilBox pb = new PencilBox();
                Curves[j].Pen = pb.GetPen(j);

                //增加备注
                if (j < _curveRemarks.Count)
                    Curves[j].Remark = _curveRemarks[j];
            }
        }

        /// <summary>
        /// 制作图像
        /// </summary>
        private void DrawImage(Graphics g)
        {
            try
            {
                // Runs on every render and resets the bottom axis to 0 through item count + 1 with
                // step 1 before anything is measured.
                FillData();

                // Without the bottom axis, or without both vertical axes, only the background or
                // the source image is left.
                if (!_bottomAxis.Enable || !_leftAxis.Enable&& !_rightAxis.Enable)
                    return;

                // The coordinate area is the chart size, even when drawing over an image of
                // another size.
                _coordX = _width;
                _coordY = _height;

                //计算图像中的数据坐标
                ComputeAxis();
                // Order matters: points and labels are mapped with the axis ranges and scales that
                // ComputeAxis has just set.
                ComputePoints();
                ComputeLabels();

                //绘图步骤:
                //1、画坐标

                //画框
                Rectangle rectBorder;
                // The border is one pixel inside the size so that its right and bottom edges fall
                // within the bitmap.
                if (_chartBorderWidth > 0)
                {
                    rectBorder = new Rectangle(0, 0, _width - 1, _height - 1);
                    using (Pen penBorder = new Pen(_chartBorderColor, _chartBorderWidth))
                    {
                        g.DrawRectangle(penBorder, rectBorder);
                    }
                }

                // The bottom axis needs no check here, since the early return guarantees it is
                // enabled.
                DrawImageBottomAxis(g);

                if (_leftAxis.Enable)
                    DrawImageLeftAxis(g);

                if (_rightAxis.Enable)
                    DrawImageRightAxis(g);

                // Antialiasing is used only for the curves; axes and text keep the default mode.
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                DrawImageCurves(g);
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;

                StringFormat sf_center = new StringFormat();
                sf_center.Alignment = StringAlignment.Center;

                // The title is centered on half the width plus TitleOffsetX, 10 pixels plus its
                // offset from the top.
                Label label1 = AddText(_coordX / 2 + this.TitleOffsetX, 10 + this._titleOffsetY, _title, _titleFont, sf_center);
                label1.SetFontColor(_titleFontColor);

                DrawImageRemark(g);

                DrawImageLabel(g);

            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// Draws the bottom axis line with flat ends, a thin vertical grid line at every scale up
        /// to the top margin, item texts under the inner scales, and the axis title.
        /// </summary>
        private void DrawImageBottomAxis(Graphics g)
        {
            //线条颜色
            Pen p = new Pen(Color.DarkGray, 0.1f);
            Pen pa = new Pen(_axisColor, _axisWidth);
            int _arrowCapLengthX = 0;
            pa.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
            pa.EndCap = System.Drawing.Drawing2D.LineCap.Flat;

            _arrowCapLengthX = 0;
            int x;

            //画底部坐标线
            g.DrawLine(pa, _bottomAxis.X0, _bottomAxis.Y0, _bottomAxis.X1 + _arrowCapLengthX, _bottomAxis.Y1);

            for (int i = 0; i < _bottomAxis.ScaleCount; i++)
            {
                //画底部坐标刻度
                x = _bottomAxis.Scales[i].Position;
                g.DrawLine(p, x, _bottomAxis.Y0, x, _marginTop);
            }

            //文本高度
            int scaleHeight = _bottomAxis.ScaleTextHeight;

            // The first and last scales are the empty ends of the range, so they get no text, and
            // scale i shows item i - 1. With 3 items and scales at 0 to 4, scales 1, 2 and 3 show
            // items 0, 1 and 2.
            for (int i = 1; i < _bottomAxis.ScaleCount - 1; i++)
            {
                x = _bottomAxis.Scales[i].Position;
                AddText(x + _bottomAxis.ScaleOffsetX, _bottomAxis.Y0 + _bottomAxis.ScaleOffsetY, _dataList[i-1].text, _bottomAxis.ScaleFont, _bottomAxis.ScaleStringFormat);
            }

            // The title sits one scale-font height below the axis, at the left margin plus four
            // fifths of X1. With a width of 500 and margins of 50, X1 is 450 and x is 50 + 360 =
            // 410 before TitleOffsetX.
            int h = _bottomAxis.ScaleFont.Height;
            //显示底部坐标标题
            AddText(_marginLeft + _bottomAxis.X1 * 4 / 5 + _bottomAxis.TitleOffsetX, _bottomAxis.Y0 + h + _bottomAxis.TitleOffsetY, _bottomAxis.Title, _bottomAxis.TitleFont);
        }
        #endregion

    }

    #region 类
    /// <summary>
    /// X轴的数据
    /// </summary>
    public struct ItemData
    {
        /// <summary>
        /// 坐标点的文本
        /// </summary>
        public string text;

        /// <summary>
        /// 坐标点的ID
        /// </summary>
        public string Id ;

        /// <summary>
        /// 左侧曲线的数据
        /// </summary>
        private List<double> _data1;

        /// <summary>
        /// 右侧曲线的数据
        /// </summary>
        private List<double> _data2;

        /// <summary>
        /// 根据曲线文本初始化
        /// </summary>
        /// <param name="text">文本</param>
        public ItemData(string text)
        {
            // A struct constructor must set every field, so Id is set to empty when none is given.
            // A default ItemData made without a constructor has null lists, and its data methods
            // would throw.
            Id = "";
            this.text = text;
            _data1 = new List<double>();
            _data2 = new List<double>();
        }

        /// <summary>
        /// 根据曲线文本、ID初始化
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="id">ID</param>
        public ItemData(string text, string id)
        {
            this.Id = id;
            this.text = text;
            _data1 = new List<double>();
            _data2 = new List<double>();
        }

        /// <summary>
        /// 根据曲线文本、左侧曲线的数据初始化
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="data1">左侧曲线的数据</param>
        public ItemData(string text, double data1)
        {
            Id = "";
            this.text = text;
            _data1 = new List<double>();
            _data1.Add(data1);
            _data2 = new List<double>();
        }

        /// <summary>
        /// 根据曲线文本、左侧曲线的数据、右侧曲线的数据初始化
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="data1">左侧曲线的数据</param>
        /// <param name="data2">右侧曲线的数据</param>
        public ItemData(string text, double data1, double data2)
        {
            Id = "";
            this.text = text;
            _data1 = new List<double>();
            _data2 = new List<double>();
            _data1.Add(data1);
            _data2.Add(data2);
        }

        /// <summary>
        /// 根据曲线文本、左侧曲线的数据初始化
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="data1">左侧曲线的数据</param>
        public ItemData(string text, double[] data1)
        {
            Id = "";
            _data1 = new List<double>();
            _data2 = new List<double>();
            this.text = text;
            // Copies the values in order; data1[0] becomes this item's value for left curve 0.
            _data1.AddRange(data1);
        }

        /// <summary>
        /// 根据曲线文本、左侧曲线的数据、右侧曲线的数据初始化
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="data1">左侧曲线的数据</param>
        /// <param name="data2">右侧曲线的数据</param>
        public ItemData(string text, double[] data1, double[] data2)
        {
            Id = "";
            _data1 = new List<double>();
            _data2 = new List<double>();
            this.text = text;
            _data1.AddRange(data1);
            _data2.AddRange(data2);
        }

        /// <summary>
        /// 左侧曲线项的数量
        /// </summary>
        public int data1Length
        {
            // How many left curves this item holds a value for; FillData takes the largest count
            // over all items.
            get { return _data1.Count; }
        }

        /// <summary>
        /// 右侧曲线项的数量
        /// </summary>
        public int data2Length
        {
            get { return _data2.Count; }
        }

        /// <summary>
        /// 根据下标获取左侧曲线项的数据
        /// </summary>
        /// <param name="index">下标</param>
        /// <returns>数据</returns>
        public double GetData1(int index)
        {
            // Past the end of the list this gives NaN instead of throwing, which FillData reads as
            // no point. A negative index still throws.
            if (_data1.Count > index)
                return _data1[index];
            return double.NaN;
        }
        /// <summary>
        /// 根据下标获取右侧曲线项的数据
        /// </summary>
        /// <param name="index">下标</param>
        /// <returns>数据</returns>
        public double GetData2(int index)
        {
            if (_data2.Count > index)
                return _data2[index];
            return double.NaN;
        }

        /// <summary>
        /// 设置左侧曲线项的数据
        /// </summary>
        /// <param name="data1">数据</param>
        public void AddData1(double data1)
        {
            // Each append gives this item a value for the next left curve.
            _data1.Add(data1);
        }

        /// <summary>
        /// 设置左侧曲线项的数据
        /// </summary>
        /// <param name="data1">数据</param>
        public void AddData1(double[] data1)
        {
            _data1.AddRange(data1);
        }

        /// <summary>
        /// 设置右侧曲线项的数据
        /// </summary>
        /// <param name="data2">数据</param>
        public void AddData2(double data2)
        {
            _data2.Add(data2);
        }

        /// <summary>
        /// 设置右侧曲线项的数据
        /// </summary>
        /// <param name="data2">数据</param>
        public void AddData2(double[] data2)
        {
            _data2.AddRange(data2);
        }
    }

    /// <summary>
    /// 数据点
    /// </summary>
    public class DataPoint
    {
        private string _bgColor;
        private int _x;
        private int _y;
        private string _id;
        private string _title;
        private double _valueX;
        private double _valueY;
        private bool _display; // 是否显示

        /// <summary>
        /// Set only by the DateTime constructors; a point made from numbers keeps the default
        /// DateTime here.
        /// </summary>
        private DateTime _originalX;  // 原始时间 DateTime

        /// <summary>
        /// 按时间类型新建曲线数据点
        /// </summary>
        /// <param name="valueX">DateTime 格式的X值</param>
        /// <param name="valueY">Y值</param>
        public DataPoint(DateTime valueX, double valueY)
        {
            // Ticks divided by TicksPerSecond is integer division on long, so x is whole seconds
            // counted from DateTime.MinValue and any fraction of a second is dropped.
            // CurveChart2.SetBottomAxis and Label.SetValue use the same unit.
            this._valueX = valueX.Ticks  / TimeSpan.TicksPerSecond;
            this._valueY = valueY;

            _originalX = valueX;
            _id = "";
            _x = 0;
            _y = 0;
            _bgColor = "";
            _display = true;
        }

        /// <summary>
        /// 按时间类型新建曲线数据点
        /// </summary>
        /// <param name="valueX">DateTime 格式的X值</param>
        /// <param name="valueY">Y值</param>
        /// <param name="dataTimeFormat">日期格式化方式</param>
        public DataPoint(DateTime valueX, double valueY ,AxisScaleFormat dataTimeFormat)
        {
            this._valueX = valueX.Ticks / TimeSpan.TicksPerSecond;
            this._valueY = valueY;
            _id = "";
            _x = 0;
            _y = 0;
            _bgColor = "";
            _display = true;
            _originalX = valueX;
        }

        /// <summary>
        /// 以数值形式新建曲线数据点
        /// </summary>
        /// <param name="valueX">X值</param>
        /// <param name="valueY">Y值</param>
        public DataPoint(double valueX, double valueY)
        {
            this._valueX = valueX;
            this._valueY = valueY;
            _id = "";
            _x = 0;
            _y = 0;
            _bgColor = "";
            _display = true;
        }

        /// <summary>
        /// 标题。鼠标移到坐标点时鼠标所在区域提示框
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// Gets or sets x.
        /// </summary>
        /// <value>The x.</value>
        public int X
        {
            // Pixel position, written by CurveChart2.ComputePoints from the values and axis
            // scales; it is zero until then.
            get { return _x; }
            set { _x = value; }
        }

        /// <summary>
        /// Gets or sets y.
        /// </summary>
        /// <value>The y.</value>
        public int Y
        {
            get { return _y; }
            set { _y = value; }
        }

        /// <summary>
        /// X坐标值
        /// </summary>
        public double ValueX
        {
            get { return _valueX; }
            set { _valueX = value; }
        }

        /// <summary>
        /// Y坐标值
        /// </summary>
        public double ValueY
        {
            get { return _valueY; }
            set { _valueY = value; }
        }

        /// <summary>
        /// 是否显示
        /// </summary>
        public bool Display
        {
            get { return _display; }
            set { _display = value; }
        }

        /// <summary>
        /// 数据点ID
        /// </summary>
        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 背景色
        /// </summary>
        public string BGColor
        {
            get { return _bgColor; }
            set { _bgColor = value; }
        }

        /// <summary>
        /// 获取原始DateTime类型的时间
        /// </summary>
        /// <value>The original X.</value>
        public DateTime OriginalValueX
        {
            get { return _originalX; }
        }
    }
    #endregion
}
