/*
 * Renders a curve chart with GDI+ and hands it back as GIF bytes, a GIF memory stream, or a GIF
 * file. Every entry point builds a Bitmap, either blank and cleared to _bgColor or copied from an
 * existing image, and passes its Graphics to DrawImage. DrawImage lays out axes, points and labels
 * through the inherited compute steps, then draws the border, the axes, the curves and the legend.
 * Text calls made while drawing return Label objects, and DrawImageLabel paints every entry of
 * _labels as the final step, so text lands on top of all lines. The Graphics is disposed before
 * the bitmap is saved, and the bitmap is disposed by the method that created it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace altaTec.Graph
{
    /// <summary>
    /// Chart that draws onto an in-memory bitmap; layout state such as axes, curves, margins and
    /// labels comes from CurveChart2.
    /// </summary>
    public class BMPCurveChart2 : CurveChart2
    {
        /// <summary>
        /// The bitmap size is fixed here, and every side gets a 10 pixel margin.
        /// </summary>
        public BMPCurveChart2(int width, int height)
        {
            _width = width;
            _height = height;
            _marginLeft = 10;
            _marginRight = 10;
            _marginTop = 10;
            _marginBottom = 10;
        }

        #region 绘图

        /// <summary>
        /// Returns the chart as GIF-encoded bytes in a new array; the bitmap is disposed in the
        /// finally block whether or not encoding succeeds.
        /// </summary>
        public byte[] GetImageBinary()
        {
            Bitmap bitmap = new Bitmap(_width, _height);
            // The Graphics is disposed before Save, so all drawing is finished before the pixels
            // are encoded.
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(_bgColor);
                DrawImage(g);
            }
            // Only a failure while saving is wrapped with the write-permission message; exceptions
            // raised while drawing happen before this try and propagate unchanged.
            try
            { // 将导航图存放到内存流中
                MemoryStream ms = new MemoryStream();
                bitmap.Save(ms, ImageFormat.Gif);

                // 将导航图对应的内存流存放到字节数组中
                return ms.ToArray();
            }
            catch (Exception ex)
            {
                throw new Exception("保存图片时出现错误，请检查是否有写权限", ex);
            }
            finally
            {
                bitmap.Dispose();
            }
        }

        /// <summary>
        /// Same rendering as GetImageBinary, but the caller receives and owns the stream.
        /// </summary>
        public MemoryStream GetImageStream()
        {
            MemoryStream ms = new MemoryStream();

            Bitmap bitmap = new Bitmap(_width, _height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(_bgColor);
                DrawImage(g);
            }
            // After Save the stream position sits at the end of the GIF data, so a reader must
            // seek back to 0 before reading.
            bitmap.Save(ms, ImageFormat.Gif);
            bitmap.Dispose();
            return ms;
        }

        /// <summary>
        /// Draws the chart over a copy of the image in fileName instead of a blank background.
        /// </summary>
        public MemoryStream GetImageStream(string fileName)
        {
            MemoryStream ms = new MemoryStream();

            // The image loaded from the file is released once copied, so the file is not held.
            Image orginalImg = Image.FromFile(fileName);
            Bitmap bitmap = new Bitmap(orginalImg);
            orginalImg.Dispose();
            // No Clear here, so the loaded picture stays as the background. The border and
            // _coordX/_coordY still come from _width/_height, not from the picture's size.
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                DrawImage(g);
            }
            bitmap.Save(ms, ImageFormat.Gif);
            bitmap.Dispose();
            return ms;
        }

        /// <summary>
        /// Performs one full render. The early-out check, the coordinate setup and the compute
        /// steps must come before any drawing, because the draw methods read axis positions, scale
        /// positions and point coordinates.
        /// </summary>
        private void DrawImage(Graphics g)
        {
            try
            {
                // A bottom axis plus at least one vertical axis is required; otherwise nothing is
                // drawn, and the caller still gets the cleared or copied background.
                if (!_bottomAxis.Enable || (!_leftAxis.Enable && !_rightAxis.Enable))
                {
                    return;
                }

                // The full bitmap size is used as the coordinate extent; right-edge positions such
                // as the legend and grid lines are measured back from _coordX.
                _coordX = _width;
                _coordY = _height;

                // The three compute steps run in this order, after _coordX/_coordY are set and
                // before anything is drawn.
                ComputeAxis();
                ComputePoints();
                ComputeLabels();


                if (_chartBorderWidth > 0)
                {
                    // The rectangle is one pixel smaller than the bitmap, so its right and bottom
                    // edges stay inside it. For 400x300 the border runs from 0,0 to 399,299.
                    Rectangle bandRect = new Rectangle(0, 0, _width - 1, _height - 1);
                    using (Pen borderPen = new Pen(_chartBorderColor, _chartBorderWidth))
                    {
                        g.DrawRectangle(borderPen, bandRect);
                    }
                }

                // _axisVisible hides all axes at once. The left and right axes additionally need
                // Enable, which was already checked above.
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

                g.SmoothingMode = SmoothingMode.AntiAlias; //使绘图质量最高，即消除锯齿

                // Anti-aliasing is on only while the curves and markers are drawn; the axes above
                // stay crisp.
                DrawImageCurves(g);
                g.SmoothingMode = SmoothingMode.Default; //还原为默认模式

                //标题
                StringFormat titleFormat = new StringFormat();
                titleFormat.Alignment = StringAlignment.Center;
                // The title is centred on half the chart width plus TitleOffsetX, and sits 10
                // pixels plus _titleOffsetY from the top. For width 400 with no offsets, it is
                // centred at x 200.
                Label titlelable = AddText(_coordX / 2 + TitleOffsetX, 10 + _titleOffsetY, _title, _titleFont, titleFormat);
                titlelable.SetFontColor(_titleFontColor);
 

                //曲线附注
                DrawImageRemark(g);
                // Runs last, so all queued labels, including title, legend and scale text, are
                // painted over the lines.
                DrawImageLabel(g);//写Labels
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // 曲线附注
        protected void DrawImageRemark(Graphics g)
        {
            // The legend column starts at the right margin plus _curveRemarkOffsetX. With width
            // 400, margin 10 and offset -80, it starts at x 310.
            int remarkX = _coordX - _marginRight + _curveRemarkOffsetX;
            int remarkY;
            StringFormat remarkTextFormat = new StringFormat();
            remarkTextFormat.LineAlignment = StringAlignment.Center;
            Label remarkLabel;
            // Every curve in _curves gets a legend row here; Visible and DisplayRemark are not
            // consulted.
            for (int i = 0; i < _curves.Count; i++)
            {
                // Each curve gets its own row _curveRemarkHeight tall below the top margin. With
                // top 10, height 20 and offset 0, curve 0 is at y 10 and curve 1 at y 30.
                remarkY = _marginTop + i * _curveRemarkHeight + _curveRemarkOffsetY;
                DataPointImage img = new DataPointImage(_curves[i].PointWidth, _curves[i].PointHeight);
                img.ForegroundColor = _curves[i].PointColor;
                img.SetOrigin(remarkX, remarkY);
                img.DrawShape(g, _curves[i].PointShape, _curves[i].PointStrokeWeight);

                // The text starts 2 pixels right of the marker. LineAlignment Center with y at
                // half the row height centres the text vertically in the row, and the text takes
                // the curve's line colour.
                remarkLabel = AddText(remarkX + _curves[i].PointWidth + 2, remarkY + _curveRemarkHeight / 2, _curves[i].Remark, _curveRemarkFont, remarkTextFormat);
                remarkLabel.FontColor = _curves[i].CurveColor;
            }
        }

        //画曲线
        protected void DrawImageCurves(Graphics g)
        {
            for (int i = 0; i < _curves.Count; i++)
            {
                Point[] points = _curves[i].GetPoints();
                // A curve needs at least two points to be drawn at all. With zero or one point it
                // gets neither a line nor markers nor point titles.
                if (points.Length > 1)
                {
                    if (_curves[i].Visible)
                    {
                        // A tension of 0 makes DrawCurve join the points with straight segments in
                        // list order, not a smoothed spline.
                        g.DrawCurve(_curves[i].Pen, points, 0);
                    }
                    // Markers and titles are drawn even when the curve line itself is hidden.
                    DrawImagePoint(g, _curves[i]);
                }
            }
        }

        private void DrawImagePoint(Graphics g, Curve curve)
        {
            DataPointImage img;
            // The shape image is created once per curve and moved to each point in turn.
            if (curve.DisplayPoint)
            {
                img = new DataPointImage(curve.PointWidth, curve.PointHeight);
                img.ForegroundColor = curve.PointColor;
                for (int j = 0; j < curve.DataPoints.Count; j++)
                {
                    // The marker box is centred on the point using integer half sizes. For a 5x5
                    // marker at (100,50), the origin is (98,48).
                    img.SetOrigin(curve.DataPoints[j].X - curve.PointHalfWidth, curve.DataPoints[j].Y - curve.PointHalfHeight);
                    img.DrawShape(g, curve.PointShape, curve.PointStrokeWeight);

                    AddText(curve.DataPoints[j].X, curve.DataPoints[j].Y, curve.DataPoints[j].Title);
                }
            }

            // Only All, OnlyX and OnlyY regenerate titles here; the Append modes and None match no
            // case, so this method does not call MakePointTitles for them.
            switch (curve.ShowPointTitle)
            {
                case PointTitleDisplayInfo.All:
                case PointTitleDisplayInfo.OnlyX:
                case PointTitleDisplayInfo.OnlyY:
                    curve.MakePointTitles();
                    for (int j = 0; j < curve.DataPoints.Count; j++)
                    {
                        AddText(curve.DataPoints[j].X, curve.DataPoints[j].Y, curve.DataPoints[j].Title);
                    }
                    break;
            }
        }

        // 底轴
        private void DrawImageBottomAxis(Graphics g)
        {
            int tmpX;

            Pen narrowPen = new Pen(Color.DarkGray, 0.1f);
            Pen blackNormalPen = new Pen(_axisColor, _axisWidth);
            // Arrow length in pixels, added past X1 so the axis line carries the arrow head. With
            // cap height 3 and length factor 2, the line grows by 6 pixels.
            int arrorCapOffset = 0;

            blackNormalPen.StartCap = LineCap.Flat; //定义起始点样式
            if (_bottomAxis.HasArrowCap)
            {   //如果显示箭头
                AdjustableArrowCap lineEndCap = new AdjustableArrowCap(_axisArrowCapWidth, _axisArrowCapHeight);
                lineEndCap.BaseInset = 0;    //定义箭头形状，在此为底部平直的箭头 
                blackNormalPen.CustomEndCap = lineEndCap;
                arrorCapOffset = _axisArrowCapHeight * _axisArrowCapLength;
            }
            else
            {
                blackNormalPen.EndCap = LineCap.Flat;
                arrorCapOffset = 0;
            }
            // The axis is horizontal from X0 to X1, extended by the arrow offset when a cap is
            // set.
            g.DrawLine(blackNormalPen, _bottomAxis.X0, _bottomAxis.Y0, _bottomAxis.X1 + arrorCapOffset, _bottomAxis.Y1);

            int i;
            switch (_bottomAxis.ScaleStyle)
            {
                case AxisScaleStyle.Dash:
                    for (i = 0; i < _bottomAxis.ScaleCount; i++)
                    {
                        tmpX = _bottomAxis.Scales[i].Position;
                        // Y grows downward in GDI+, so subtracting the tick length draws each tick
                        // upward into the plot area.
                        g.DrawLine(narrowPen, tmpX, _bottomAxis.Y0, tmpX, _bottomAxis.Y0 - _axisScaleLineLength);
                    }
                    break;
                case AxisScaleStyle.Grid:
                    for (i = 0; i < _bottomAxis.ScaleCount; i++)
                    {
                        tmpX = _bottomAxis.Scales[i].Position;
                        // Grid lines run from the axis up to the top margin.
                        g.DrawLine(narrowPen, tmpX, _bottomAxis.Y0, tmpX, _marginTop);
                    }
                    break;
                case AxisScaleStyle.DashGrid:
                    // Dashes are 3 units on and 5 off, in grey, for every vertical grid line.
                    narrowPen.DashPattern = new float[] { 3, 5 };
                    narrowPen.DashStyle = DashStyle.Custom;
                    narrowPen.Width = 0.1f;
                    narrowPen.Color = Color.Gray;
                    for (i = 0; i < _bottomAxis.Scales.Count; i++)
                    {
                        tmpX = _bottomAxis.Scales[i].Position;
                        g.DrawLine(narrowPen, tmpX, _bottomAxis.Y0, tmpX, _marginTop);
                    }
                    break;
            } //end switch 

            //画底轴刻度字符

            int labelHeight = _bottomAxis.ScaleTextHeight;
            // Date-grouped formats draw up to three stacked rows of band labels below the axis
            // instead of one label per scale.
            if (_bottomAxis.ScaleFormat == AxisScaleFormat.GridyyyyMMdd
                || _bottomAxis.ScaleFormat == AxisScaleFormat.GridyyyyMM
                || _bottomAxis.ScaleFormat == AxisScaleFormat.Gridyyyy
                || _bottomAxis.ScaleFormat == AxisScaleFormat.GridyyyyMMddHH
                )
            {
                // Row 1 uses the main scales; rows 2 and 3 are drawn only when the extra scale
                // lists are non-empty.
                DrawImageBottomAxisGridScale(g, _bottomAxis.Scales, blackNormalPen, 1);

                if (_bottomAxis.Scales2th.Count > 0)
                {
                    DrawImageBottomAxisGridScale(g, _bottomAxis.Scales2th, blackNormalPen, 2);
                }
                if (_bottomAxis.Scales3th.Count > 0)
                {
                    DrawImageBottomAxisGridScale(g, _bottomAxis.Scales3th, blackNormalPen, 3);
                }
            }
            else
            {
                for (i = 0; i < _bottomAxis.ScaleCount; i++)
                {
                    tmpX = _bottomAxis.Scales[i].Position;
                    // Each label sits at its scale position plus the axis scale offsets, using the
                    // axis's own font and StringFormat.
                    AddText(tmpX + _bottomAxis.ScaleOffsetX, _bottomAxis.Y0 + _bottomAxis.ScaleOffsetY,
                        _bottomAxis.GetScaleText(i), _bottomAxis.ScaleFont, _bottomAxis.ScaleStringFormat);
                }
            }

            //底轴标注
            int offset4Title = 0;
            // The day and month grid formats push the axis title down three label heights to clear
            // the stacked rows; all other formats, including Gridyyyy and GridyyyyMMddHH, use one
            // scale-font height.
            if (_bottomAxis.ScaleFormat == AxisScaleFormat.GridyyyyMMdd
                || _bottomAxis.ScaleFormat == AxisScaleFormat.GridyyyyMM
               )
            {
                offset4Title = labelHeight * 3;
            }
            else
            {
                offset4Title = _bottomAxis.ScaleFont.Height;
            }
            // The title x uses integer arithmetic. With X1 500, margin 10 and no offset, it is 10
            // + 400 = 410.
            AddText(_marginLeft + _bottomAxis.X1 * 4 / 5 + _bottomAxis.TitleOffsetX, _bottomAxis.Y0 + offset4Title + _bottomAxis.TitleOffsetY,
                 _bottomAxis.Title, _bottomAxis.TitleFont);


        }

        // 底轴(按日期分组的)画刻度
        private void DrawImageBottomAxisGridScale(Graphics g, List<AxisScale> scaleList, Pen blackBoldPen, int rowIndex)
        {
            // Draws one band row: row n spans from Y0 + labelHeight*(n-1) to Y0 + labelHeight*n.
            // With labelHeight 15, row 2 spans 15 to 30 pixels below the axis.
            int labelHeight = _bottomAxis.ScaleTextHeight;
            int tmpY;

            AxisScale tmpScale;
            for (int i = 0; i < scaleList.Count; i++)
            {
                tmpScale = scaleList[i];
                // A vertical separator crosses this row at every scale position.
                g.DrawLine(blackBoldPen, tmpScale.Position, _bottomAxis.Y0 + labelHeight * (rowIndex - 1),
                    tmpScale.Position, _bottomAxis.Y0 + labelHeight * (rowIndex));

                // A scale not marked IsLast reads the next list entry, so the final entry of
                // scaleList must have IsLast set. Its label is centred between the two positions;
                // for 100 and 160 it lands at 130 plus ScaleOffsetX.
                if (tmpScale.IsLast == false)
                {
                    tmpY = _bottomAxis.Y0 + labelHeight * (rowIndex - 1);
                    AddText(tmpScale.Position + (scaleList[i + 1].Position - tmpScale.Position) / 2 + _bottomAxis.ScaleOffsetX, tmpY + _bottomAxis.ScaleOffsetY,
                        tmpScale.Text, _bottomAxis.ScaleFont, _bottomAxis.ScaleStringFormat);
                }
            }

            // This horizontal line closes the bottom of the row across the full axis width.
            g.DrawLine(blackBoldPen,
                _bottomAxis.X0, _bottomAxis.Y0 + labelHeight * rowIndex,
                _bottomAxis.X1, _bottomAxis.Y1 + labelHeight * rowIndex);
        }

        //左轴
        protected void DrawImageLeftAxis(Graphics g)
        {
            // Draws the vertical left axis, its scale labels, ticks or grid lines, and its
            // vertical title. Scale labels are right-aligned so they end at X0 + ScaleOffsetX.
            int tmpY;
            Pen narrowPen = new Pen(Color.DarkGray, 1.0f);
            Pen blackNormalPen = new Pen(_axisColor, _axisWidth);
            int arrorCapOffset = 0;

            StringFormat leftScaleRightFormat = new StringFormat();
            leftScaleRightFormat.LineAlignment = StringAlignment.Center;
            leftScaleRightFormat.Alignment = StringAlignment.Far;

            if (_leftAxis.HasArrowCap)
            {   //如果显示箭头
                AdjustableArrowCap lineEndCap = new AdjustableArrowCap(_axisArrowCapWidth, _axisArrowCapHeight);
                lineEndCap.BaseInset = 0;    //定义箭头形状，在此为底部平直的箭头 
                blackNormalPen.CustomEndCap = lineEndCap;
                arrorCapOffset = _axisArrowCapHeight * _axisArrowCapLength;
            }
            else
            {
                blackNormalPen.EndCap = LineCap.Flat;
                arrorCapOffset = 0;
            }
            //画左坐标轴竖线
            g.DrawLine(blackNormalPen, _leftAxis.X0, _leftAxis.Y0, _leftAxis.X1, _leftAxis.Y1 - arrorCapOffset);

            if (_leftAxis.ScaleStyle == AxisScaleStyle.DashGrid)
            {
                narrowPen.DashPattern = new float[] { 3, 5 };
                narrowPen.DashStyle = DashStyle.Custom;
                narrowPen.Width = 0.1f;
                narrowPen.Color = Color.Gray;
            }
            // The text for scale 0 is lifted by a third of the font height. Any failure getting it
            // is replaced by a fixed message with code 101, and the inner exception is not kept.
            try
            {
                AddText(_leftAxis.X0 + _leftAxis.ScaleOffsetX, _leftAxis.Y0 - _leftAxis.ScaleFont.Height / 3 + _leftAxis.ScaleOffsetY,
                         _leftAxis.GetScaleText(0), _leftAxis.ScaleFont, leftScaleRightFormat);
            }
            catch (Exception)
            {
                throw new Exception("err:左坐标刻度错误(101)");
            }
            // The loop starts at 1, so scale 0 gets its label above but no tick or grid line.
            for (int i = 1; i < _leftAxis.ScaleCount; i++)
            {
                tmpY = _leftAxis.Scales[i].Position;
                AddText(_leftAxis.X0 + _leftAxis.ScaleOffsetX, tmpY + _leftAxis.ScaleOffsetY,
                     _leftAxis.GetScaleText(i), _leftAxis.ScaleFont, leftScaleRightFormat);

                switch (_leftAxis.ScaleStyle)
                {
                    case AxisScaleStyle.Dash:
                        //画左坐标刻度
                        g.DrawLine(narrowPen, _leftAxis.X0, tmpY, _leftAxis.X0 + _axisScaleLineLength, tmpY);
                        break;
                    case AxisScaleStyle.Grid:
                        //画左坐标刻度
                        g.DrawLine(narrowPen, _leftAxis.X0, tmpY, _coordX - _marginRight, tmpY);
                        break;
                    case AxisScaleStyle.DashGrid:
                        //画左坐标刻度
                        g.DrawLine(narrowPen, _leftAxis.X0, tmpY, _coordX - _marginRight, tmpY);
                        break;
                }


            }

            //画左坐标文字
            StringFormat leftTextformat = new StringFormat();
            leftTextformat.FormatFlags = StringFormatFlags.DirectionVertical;
            // The title is written vertically, half the left margin left of the axis and level
            // with the top margin.
            AddText(_leftAxis.X0 - _marginLeft / 2 + _leftAxis.TitleOffsetX, _marginTop + _leftAxis.TitleOffsetY,
                     _leftAxis.Title, _leftAxis.TitleFont, leftTextformat);

        }

        //右轴
        protected void DrawImageRightAxis(Graphics g)
        {
            // Draws the right axis the same way as the left, except that its ticks always point
            // left into the plot, whatever ScaleStyle is, and its labels are left-aligned.
            int tmpY;
            Pen narrowPen = new Pen(Color.Black, 1.0f);
            Pen blackNormalPen = new Pen(_axisColor, _axisWidth);

            Label rightTextLabel;
            int arrorCapOffset = 0;

            if (_rightAxis.HasArrowCap)
            {     //如果显示箭头
                AdjustableArrowCap lineEndCap = new AdjustableArrowCap(_axisArrowCapWidth, _axisArrowCapHeight);
                lineEndCap.BaseInset = 0;    //定义箭头形状，在此为底部平直的箭头 
                blackNormalPen.CustomEndCap = lineEndCap;
                arrorCapOffset = _axisArrowCapHeight * _axisArrowCapLength;
            }
            else
            {
                blackNormalPen.EndCap = LineCap.Flat;
                arrorCapOffset = 0;
            }

            StringFormat rightScaleLeftFormat = new StringFormat();
            rightScaleLeftFormat.LineAlignment = StringAlignment.Center;

            //画右坐标轴竖线
            g.DrawLine(blackNormalPen, _rightAxis.X0, _rightAxis.Y0, _rightAxis.X1, _rightAxis.Y1 - arrorCapOffset);

            //画右坐标刻度
            AddText(_rightAxis.X0 + _rightAxis.ScaleOffsetX, _rightAxis.Y0 - _rightAxis.ScaleFont.Height / 3 + _rightAxis.ScaleOffsetY,
                  _rightAxis.GetScaleText(0), _rightAxis.ScaleFont, rightScaleLeftFormat);

            for (int i = 1; i < _rightAxis.ScaleCount; i++)
            {
                tmpY = _rightAxis.Scales[i].Position;
                // Ticks extend left of X0, toward the plot.
                g.DrawLine(narrowPen, _rightAxis.X0, tmpY, _rightAxis.X0 - _axisScaleLineLength, tmpY);
                AddText(_rightAxis.X0 + _rightAxis.ScaleOffsetX, tmpY + _rightAxis.ScaleOffsetY,
                    _rightAxis.GetScaleText(i), _rightAxis.ScaleFont, rightScaleLeftFormat);
            }

            //画右坐标文字
            rightTextLabel = AddText(_rightAxis.X1 + _rightAxis.TitleOffsetX, _marginTop + _rightAxis.TitleOffsetY,
                 _rightAxis.Title, _rightAxis.TitleFont);
            // The vertical flag is set on the returned label's format after AddText; this takes
            // effect because labels are painted later in DrawImageLabel.
            rightTextLabel.TextFormat.FormatFlags = StringFormatFlags.DirectionVertical;
        }

        //写Labels
        protected void DrawImageLabel(Graphics g)
        {
            // The default text colour comes from the HTML colour string _textColor, such as
            // "#FF0000".
            SolidBrush normalTextBrush = new SolidBrush(Color.Black);
            normalTextBrush.Color = ColorTranslator.FromHtml(_textColor);

            foreach (Label l in _labels)
            {
                // Labels given their own font are painted with that font and a brush of their
                // FontColor; all others use _textFont and the default brush. Labels are drawn in
                // list order, so later ones cover earlier ones.
                if (l.HasSetFont)
                {
                    g.DrawString(l.Text, l.TextFont, new SolidBrush(l.FontColor), l.Left, l.Top, l.TextFormat);
                }
                else
                {
                    g.DrawString(l.Text, _textFont, normalTextBrush, l.Left, l.Top, l.TextFormat);
                }
            }
            normalTextBrush.Dispose();
        }
        #endregion

        #region 绘图并保存图片
        //创建图象并保存到文件
        /// <summary>
        /// 将图象保存到指定的文件
        /// </summary>
        /// <param name="fileName">文件名</param>
        public void SaveImage(string fileName)
        {
            // Same rendering as GetImageBinary, written to fileName as GIF regardless of the
            // file's extension.
            Bitmap bitmap = new Bitmap(_width, _height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(_bgColor);
                DrawImage(g);
            }
            try
            {
                bitmap.Save(fileName, ImageFormat.Gif);
            }
            catch (Exception ex)
            {
                throw new Exception("保存图片时出现错误，请检查是否有写权限", ex);
            }
            finally
            {
                bitmap.Dispose();
            }
        }
        /// <summary>
        /// 将图象保存到指定的文件
        /// </summary>
        /// <param name="fileName">保存到的文件名</param>
        /// <param name="originalImage">原始图片地址</param>
        public void SaveImage(string fileName, string originalImage)
        {
            // The original image loaded from the file is released once copied.
            Image pic = System.Drawing.Image.FromFile(originalImage);
            // From here on only the copy is drawn on, so the source file is not held open while
            // drawing and saving.
            Bitmap bitmap = new Bitmap(pic);
            pic.Dispose();
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                DrawImage(g);
            }
            try
            {
                bitmap.Save(fileName, ImageFormat.Gif);
            }
            catch (Exception ex)
            {
                throw new Exception("保存图片时出现错误，请检查是否有写权限", ex);
            }
            finally
            {
                bitmap.Dispose();
            }
        }
        /// <summary>
        /// 将图象保存到指定的文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="originalImage"></param>
        public void SaveImage(string fileName, Image originalImage)
        {
            // The caller's image is copied and neither drawn on nor disposed by this method; no
            // Clear is done, so it shows as the background.
            Bitmap bitmap = new Bitmap(originalImage);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                DrawImage(g);
            }
            try
            {
                bitmap.Save(fileName, ImageFormat.Gif);
            }
            catch (Exception ex)
            {
                throw new Exception("保存图片时出现错误，请检查是否有写权限", ex);
            }
            finally
            {
                bitmap.Dispose();
            }
        }

        #endregion

    }
}  //end with namespace
