/*
 * Renders a two-axis curve chart as SVG text. DrawSVG writes the document head, marker definitions
 * and script from resource templates. After ComputeAxis, ComputePoints and ComputeLabels it
 * appends axis and grid lines, the curves, the curve remarks and the labels, then closes the
 * document. The axis helpers return only line elements and pass each text to AddText. Coordinates
 * are in pixels, with y growing downward.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace altaTec.Graph
{
    public class SVGCurveChart2 : CurveChart2
    {
        /// <summary>
        /// Sets the SVG canvas size in pixels and fixes all four margins at 10 pixels.
        /// </summary>
        public SVGCurveChart2(int width,int height)
        {
            _width = width;
            _height = height;
            _marginLeft = 10;
            _marginRight = 10;
            _marginTop = 10;
            _marginBottom = 10;
        }

        /// <summary>
        /// Writes the chart that BMPCurveChart2 draws as a whole SVG document, in the same steps
        /// and order. Without the bottom axis or both value axes only the document frame is
        /// written.
        /// </summary>
        public string DrawSVG()
        {
            StringBuilder sb = new StringBuilder();
            // The head template takes the canvas width and height as its two arguments.
            sb.AppendFormat(altaTec.Properties.Resources.svghead, _width, _height);
            // CurveChart's default point size scale; this chart has no setting of its own.
            sb.AppendFormat(altaTec.Properties.Resources.svgDefs, 0.5).AppendLine();
            sb.AppendLine(altaTec.Properties.Resources.svgJs);

            // The bottom axis must already be enabled to get past this check, so below it tests
            // only Visible, while each side axis tests both Enable and Visible.
            if (_bottomAxis.Enable && (_leftAxis.Enable || _rightAxis.Enable))
            {
                _coordX = _width;
                _coordY = _height;

                ComputeAxis();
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

                // SVG paints in document order, so curves written after the axes lie over the grid
                // lines.
                sb.Append(CurveChart.DrawSVGCurves(_curves));

                //标题
                StringFormat titleFormat = new StringFormat();
                titleFormat.Alignment = StringAlignment.Center;
                // SVG text stands on its baseline, so texts placed by their top in the bitmap chart
                // are moved down by their font height here.
                Label titlelable = AddText(_coordX / 2 + TitleOffsetX, 10 + _titleOffsetY + _titleFont.Height, _title, _titleFont, titleFormat);
                titlelable.SetFontColor(_titleFontColor);

                //曲线附注
                sb.Append(DrawSVGRemark());
                //写Labels
                sb.AppendLine(CurveChart.DrawSVGLabel(_labels));
            }
            sb.Append("</svg>");
            return sb.ToString();
        }

        // 一条线，dashed时为虚线
        private static string SVGLine(int x1, int y1, int x2, int y2, float width, Color color, bool dashed)
        {
            // Placeholder {6} holds the dash style, so a solid line gets no style attribute at
            // all. SVGLine(0, 5, 10, 5, 1, Color.Black, true) yields a line from (0, 5) to (10, 5)
            // with stroke-dasharray 6.
            return string.Format("<line x1=\"{0}\" y1=\"{1}\" x2=\"{2}\" y2=\"{3}\"{6} stroke-width=\"{4}\" stroke=\"{5}\"/>",
                x1, y1, x2, y2, width, Common.ToHtml(color), dashed ? " style=\"stroke-dasharray:6;\"" : "");
        }

        // 底轴
        private string DrawSVGBottomAxis()
        {
            StringBuilder sb = new StringBuilder();
            int tmpX;
            // With an arrow cap the axis line runs past X1 by the cap height times the cap length.
            int arrorCapOffset = _bottomAxis.HasArrowCap ? _axisArrowCapHeight * _axisArrowCapLength : 0;
            sb.Append(SVGLine(_bottomAxis.X0, _bottomAxis.Y0, _bottomAxis.X1 + arrorCapOffset, _bottomAxis.Y1, _axisWidth, _axisColor, false));

            for (int i = 0; i < _bottomAxis.ScaleCount; i++)
            {
                tmpX = _bottomAxis.Scales[i].Position;
                // Dash draws a short tick rising _axisScaleLineLength pixels from the axis; Grid
                // and DashGrid draw a line up to the top margin, dashed only for DashGrid.
                if (_bottomAxis.ScaleStyle == AxisScaleStyle.Dash)
                {
                    sb.Append(SVGLine(tmpX, _bottomAxis.Y0, tmpX, _bottomAxis.Y0 - _axisScaleLineLength, 0.1f, Color.DarkGray, false));
                }
                else
                {
                    sb.Append(SVGLine(tmpX, _bottomAxis.Y0, tmpX, _marginTop, 0.1f, Color.DarkGray, _bottomAxis.ScaleStyle == AxisScaleStyle.DashGrid));
                }
            }

            //画底轴刻度字符
            int labelHeight = _bottomAxis.ScaleTextHeight;
            // The grouped date formats draw their labels as rows of boxes under the axis; every
            // other format writes one label per tick.
            if (_bottomAxis.ScaleFormat == AxisScaleFormat.GridyyyyMMdd
                || _bottomAxis.ScaleFormat == AxisScaleFormat.GridyyyyMM
                || _bottomAxis.ScaleFormat == AxisScaleFormat.Gridyyyy
                || _bottomAxis.ScaleFormat == AxisScaleFormat.GridyyyyMMddHH
                )
            {
                sb.Append(DrawSVGBottomAxisGridScale(_bottomAxis.Scales, 1));
                if (_bottomAxis.Scales2th.Count > 0)
                {
                    sb.Append(DrawSVGBottomAxisGridScale(_bottomAxis.Scales2th, 2));
                }
                if (_bottomAxis.Scales3th.Count > 0)
                {
                    sb.Append(DrawSVGBottomAxisGridScale(_bottomAxis.Scales3th, 3));
                }
            }
            else
            {
                for (int i = 0; i < _bottomAxis.ScaleCount; i++)
                {
                    tmpX = _bottomAxis.Scales[i].Position;
                    // Adding one text height puts the baseline below the axis line: an axis at y
                    // 400 with 12-pixel text gives 412 plus ScaleOffsetY.
                    AddText(tmpX + _bottomAxis.ScaleOffsetX, _bottomAxis.Y0 + _bottomAxis.ScaleOffsetY + labelHeight,
                        _bottomAxis.GetScaleText(i), _bottomAxis.ScaleFont, _bottomAxis.ScaleStringFormat);
                }
            }

            //底轴标注
            int offset4Title = 0;
            // Day and month grouping draw two label rows, so their title drops three text heights;
            // every other format leaves room for one line of scale text.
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
            // The title x is four fifths of X1 past the left margin, so X1 500 with margin 10
            // gives 410.
            AddText(_marginLeft + _bottomAxis.X1 * 4 / 5 + _bottomAxis.TitleOffsetX, _bottomAxis.Y0 + offset4Title + _bottomAxis.TitleOffsetY + _bottomAxis.TitleHeight,
                 _bottomAxis.Title, _bottomAxis.TitleFont);
            return sb.ToString();
        }

        // 底轴(按日期分组的)画刻度
        private string DrawSVGBottomAxisGridScale(List<AxisScale> scaleList, int rowIndex)
        {
            // Row rowIndex, counted from 1, is a band one text height tall, so row 2 with 12-pixel
            // text spans Y0 + 12 to Y0 + 24. Each entry gets a vertical divider, and its text is
            // centred between it and the next entry, as positions 100 and 160 give 130.
            StringBuilder sb = new StringBuilder();
            int labelHeight = _bottomAxis.ScaleTextHeight;
            int tmpY;

            AxisScale tmpScale;
            for (int i = 0; i < scaleList.Count; i++)
            {
                tmpScale = scaleList[i];
                sb.Append(SVGLine(tmpScale.Position, _bottomAxis.Y0 + labelHeight * (rowIndex - 1),
                    tmpScale.Position, _bottomAxis.Y0 + labelHeight * rowIndex, _axisWidth, _axisColor, false));

                // The last entry has no right neighbour, so it gets only its divider. Every other
                // entry has a scaleList[i + 1], because each row list filled by ComputeScale ends
                // with the IsLast tick.
                if (tmpScale.IsLast == false)
                {
                    // The text's baseline is the bottom of its row, less 2 pixels.
                    tmpY = _bottomAxis.Y0 + labelHeight * rowIndex - 2;
                    AddText(tmpScale.Position + (scaleList[i + 1].Position - tmpScale.Position) / 2 + _bottomAxis.ScaleOffsetX, tmpY + _bottomAxis.ScaleOffsetY,
                        tmpScale.Text, _bottomAxis.ScaleFont, _bottomAxis.ScaleStringFormat);
                }
            }

            sb.Append(SVGLine(_bottomAxis.X0, _bottomAxis.Y0 + labelHeight * rowIndex,
                _bottomAxis.X1, _bottomAxis.Y1 + labelHeight * rowIndex, _axisWidth, _axisColor, false));
            return sb.ToString();
        }

        //左轴
        private string DrawSVGLeftAxis()
        {
            StringBuilder sb = new StringBuilder();
            int tmpY;
            // On a side axis the arrow cap extends the line upward, beyond Y1.
            int arrorCapOffset = _leftAxis.HasArrowCap ? _axisArrowCapHeight * _axisArrowCapLength : 0;

            // Far alignment makes each label end at the axis x plus ScaleOffsetX, so the numbers
            // stand left of the line, and Center puts each label's middle on its tick's y.
            StringFormat leftScaleRightFormat = new StringFormat();
            leftScaleRightFormat.LineAlignment = StringAlignment.Center;
            leftScaleRightFormat.Alignment = StringAlignment.Far;

            //画左坐标轴竖线
            sb.Append(SVGLine(_leftAxis.X0, _leftAxis.Y0, _leftAxis.X1, _leftAxis.Y1 - arrorCapOffset, _axisWidth, _axisColor, false));

            // An empty tick list makes GetScaleText(0) throw, and this rethrows it as a plain
            // Exception with a fixed message.
            try
            {
                AddText(_leftAxis.X0 + _leftAxis.ScaleOffsetX, _leftAxis.Y0 - _leftAxis.ScaleFont.Height / 3 + _leftAxis.ScaleOffsetY,
                         _leftAxis.GetScaleText(0), _leftAxis.ScaleFont, leftScaleRightFormat);
            }
            catch (Exception)
            {
                throw new Exception("err:左坐标刻度错误(101)");
            }
            // From index 1 on each tick gets both a label and a line, while the tick at the origin
            // gets only the raised label above.
            for (int i = 1; i < _leftAxis.ScaleCount; i++)
            {
                tmpY = _leftAxis.Scales[i].Position;
                AddText(_leftAxis.X0 + _leftAxis.ScaleOffsetX, tmpY + _leftAxis.ScaleOffsetY,
                     _leftAxis.GetScaleText(i), _leftAxis.ScaleFont, leftScaleRightFormat);

                //画左坐标刻度
                if (_leftAxis.ScaleStyle == AxisScaleStyle.Dash)
                {
                    sb.Append(SVGLine(_leftAxis.X0, tmpY, _leftAxis.X0 + _axisScaleLineLength, tmpY, 0.2f, Color.DarkGray, false));
                }
                else
                {
                    // Grid lines run across the plot to the canvas width less the right margin.
                    sb.Append(SVGLine(_leftAxis.X0, tmpY, _coordX - _marginRight, tmpY, 0.2f, Color.DarkGray, _leftAxis.ScaleStyle == AxisScaleStyle.DashGrid));
                }
            }

            //画左坐标文字，在轴的上端
            AddText(_leftAxis.X0 + 5 + _leftAxis.TitleOffsetX, _marginTop - _leftAxis.TitleHeight / 2 + _leftAxis.TitleOffsetY,
                     _leftAxis.Title, _leftAxis.TitleFont);
            return sb.ToString();
        }

        //右轴
        private string DrawSVGRightAxis()
        {
            StringBuilder sb = new StringBuilder();
            int tmpY;
            int arrorCapOffset = _rightAxis.HasArrowCap ? _axisArrowCapHeight * _axisArrowCapLength : 0;

            StringFormat rightScaleLeftFormat = new StringFormat();
            // Only the vertical alignment is set, so labels keep the default near alignment and
            // start at the axis x, to its right.
            rightScaleLeftFormat.LineAlignment = StringAlignment.Center;

            //画右坐标轴竖线
            sb.Append(SVGLine(_rightAxis.X0, _rightAxis.Y0, _rightAxis.X1, _rightAxis.Y1 - arrorCapOffset, _axisWidth, _axisColor, false));

            //画右坐标刻度
            AddText(_rightAxis.X0 + _rightAxis.ScaleOffsetX, _rightAxis.Y0 - _rightAxis.ScaleFont.Height / 3 + _rightAxis.ScaleOffsetY,
                  _rightAxis.GetScaleText(0), _rightAxis.ScaleFont, rightScaleLeftFormat);
            for (int i = 1; i < _rightAxis.ScaleCount; i++)
            {
                tmpY = _rightAxis.Scales[i].Position;
                // Right-axis ticks are always short black 1-pixel lines pointing left into the
                // plot, whatever ScaleStyle is set.
                sb.Append(SVGLine(_rightAxis.X0, tmpY, _rightAxis.X0 - _axisScaleLineLength, tmpY, 1, Color.Black, false));
                AddText(_rightAxis.X0 + _rightAxis.ScaleOffsetX, tmpY + _rightAxis.ScaleOffsetY,
                    _rightAxis.GetScaleText(i), _rightAxis.ScaleFont, rightScaleLeftFormat);
            }

            //画右坐标文字，在轴的上端
            StringFormat rightTitleFormat = new StringFormat();
            // Far alignment makes the title end 5 pixels left of the axis.
            rightTitleFormat.Alignment = StringAlignment.Far;
            AddText(_rightAxis.X1 - 5 + _rightAxis.TitleOffsetX, _marginTop - _rightAxis.TitleHeight / 2 + _rightAxis.TitleOffsetY,
                 _rightAxis.Title, _rightAxis.TitleFont, rightTitleFormat);
            return sb.ToString();
        }

        // 曲线附注
        private string DrawSVGRemark()
        {
            StringBuilder sb = new StringBuilder();
            // Remarks start at the canvas width less the right margin, shifted by
            // _curveRemarkOffsetX, and stack downward from the top margin.
            int remarkX = _coordX - _marginRight + _curveRemarkOffsetX;
            int remarkY;
            StringFormat remarkTextFormat = new StringFormat();
            remarkTextFormat.LineAlignment = StringAlignment.Center;
            Label remarkLabel;
            for (int i = 0; i < _curves.Count; i++)
            {
                // With _curveRemarkHeight 20 the third curve sits at _marginTop + 40 plus the y
                // offset. Its marker id is the shape number padded to two digits, so Triangle
                // gives _point_09 and Rhombus gives _point_10.
                remarkY = _marginTop + i * _curveRemarkHeight + _curveRemarkOffsetY;
                // The markers in the defs are drawn around their own origin, so the marker is
                // placed at the centre of its box.
                sb.AppendFormat("<use x=\"{0}\" y=\"{1}\" xlink:href=\"#_point_{2}\" />",
                    remarkX + _curves[i].PointHalfWidth, remarkY + _curves[i].PointHalfHeight, Convert.ToString((int)_curves[i].PointShape).PadLeft(2, '0'));

                // The text begins 2 pixels past the marker, is centred on its row and takes the
                // curve's colour.
                remarkLabel = AddText(remarkX + _curves[i].PointWidth + 2, remarkY + _curveRemarkHeight / 2, _curves[i].Remark, _curveRemarkFont, remarkTextFormat);
                remarkLabel.FontColor = _curves[i].CurveColor;
            }
            return sb.ToString();
        }


    }
}
