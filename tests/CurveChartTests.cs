/*
 * Tests CurveChart and holds Fill and AssertLineChart, which CurveChart2Tests also uses for its
 * charts. Fill sets the axes, the points, the styles and the texts on a chart and two given
 * curves. AssertLineChart checks the pixels this puts at known positions. The tests cover GIF
 * output over the background or a picture, a chart without value axes, SVG markup and script, one
 * HTML image per data point, a date bottom axis, and automatic ranging in which the left and right
 * axes are padded to the same tick count.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace altaTec.Graph.Tests
{
    public class CurveChartTests
    {
        /// <summary>
        /// Matches the "#FFFF00" that Fill sets as the chart background.
        /// </summary>
        static readonly Color Background = Color.Yellow;

        // 200 x 200 with 10 px margins: 18 px per unit from 0 to 10, so the value (v, w) on the
        // left axis sits at pixel (10 + 18v, 190 - 18w); 70 on the right axis (0..100) at y 64.
        internal static void Fill(Chart chart, Curve left, Curve right)
        {
            chart.SetBackgroundColor("#FFFF00");
            chart.Title = "chart";
            chart.SetBottomAxis(0, 10, 2, "x");
            chart.SetLeftAxis(0, 10, 2, "left");
            chart.SetRightAxis(0, 100, 20, "right");
            // The third argument becomes the point's id: PointsHtml gives these points img ids 7
            // and 8 and passes them to the event handlers.
            left.AddPoint(1, 1, "7");
            left.AddPoint(4, 4, "8");
            left.SetPointStyle(DataPointShape.SolidRect, 6, 6, Color.Blue);
            left.Remark = "left curve";
            right.AddPoint(6, 70);
            right.AddPoint(9, 70);
            right.SetPointStyle(DataPointShape.Cross, 5, 5, Color.Black);
            // Placed by pixel position rather than by axis values.
            chart.AddText(5, 5, "pixel text");
            // Placed by axis values, so (8, 2) maps through the bottom and left axes to about
            // pixel (154, 154).
            chart.AddText(AxisPosition.Bottom, AxisPosition.Left, 8.0, 2.0, "value text");
        }

        static CurveChart LineChart()
        {
            CurveChart chart = new CurveChart(200, 200);
            // The left curve with its own pen, the right one with PencilBox colour 0 (blue).
            Fill(chart, chart.Curves[chart.AddCurve(AxisPosition.Left, new Pen(Color.Red, 3))], chart.Curves[chart.AddCurve(AxisPosition.Right, 0)]);
            return chart;
        }

        internal static void AssertLineChart(Bitmap bmp, Color background)
        {
            // The red pen of the left curve passes the midpoint of (28,172) and (82,118).
            Assert.True(Pixels.Around(bmp, 55, 145, Color.Red), "left curve between its points");
            // The blue solid marker covers the red line at the point itself.
            Assert.True(Pixels.Near(bmp.GetPixel(28, 172), Color.Blue), "marker of the first point");
            // The right curve is drawn in colour 0, blue, along y 64 between x 118 and 172.
            Assert.True(Pixels.Around(bmp, 145, 64, Color.Blue), "right curve");
            // (150, 160) is clear of both curves and of the texts, so only the background shows
            // there.
            Assert.True(Pixels.Near(bmp.GetPixel(150, 160), background), "background");
        }

        [Fact]
        public void GifOutputsDrawTheCurvesOverTheBackgroundOrThePicture()
        {
            AssertLineChart(Pixels.Decode(LineChart().GetImageBinary()), Background);
            AssertLineChart(Pixels.Decode(LineChart().GetImageStream()), Background);
            string file = Pixels.TempFile(".gif");
            LineChart().SaveImage(file);
            AssertLineChart(Pixels.Load(file), Background);

            // Over a picture the chart is drawn without clearing it.
            string picture = Pixels.PictureFile(200, 200, Color.Cyan);
            AssertLineChart(Pixels.Decode(LineChart().GetImageStream(picture)), Color.Cyan);
            AssertLineChart(Pixels.Decode(LineChart().GetImageStream(Image.FromFile(picture))), Color.Cyan);
            LineChart().SaveImage(file, picture);
            AssertLineChart(Pixels.Load(file), Color.Cyan);
            LineChart().SaveImage(file, Image.FromFile(picture));
            AssertLineChart(Pixels.Load(file), Color.Cyan);
        }

        [Fact]
        public void WithoutValueAxesOnlyTheBackgroundIsDrawn()
        {
            CurveChart chart = LineChart();
            // With both value axes removed, no point can be placed.
            chart.RemoveLeftAxis();
            chart.RemoveRightAxis();
            Bitmap bmp = Pixels.Decode(chart.GetImageBinary());
            // The curve and marker positions show only the background.
            Assert.True(Pixels.Near(bmp.GetPixel(55, 145), Background));
            Assert.True(Pixels.Near(bmp.GetPixel(28, 172), Background));
            // Without value axes the SVG content is empty as well.
            Assert.Equal(string.Empty, chart.DrawSVGContent());
        }

        [Fact]
        public void SvgHoldsTheCurvesMarkersAndScript()
        {
            CurveChart chart = LineChart();
            // Curve 0 titles then read "x,y" with no decimals for X and one for Y; the title
            // appears in onmouseover.
            chart.Curves[0].SetPointTitleFormat(PointTitleDisplayInfo.All, "F0", "F1");
            string svg = chart.DrawSVG();

            XNamespace ns = "http://www.w3.org/2000/svg";
            XNamespace xlink = "http://www.w3.org/1999/xlink";
            XDocument doc = XDocument.Parse(svg);
            List<string> polylines = doc.Descendants(ns + "polyline").Select(p => p.Attribute("points").Value.Trim()).ToList();
            Assert.Equal(new[] { "28,172 82,118", "118,64 172,64" }, polylines);

            HashSet<string> markers = new HashSet<string>(doc.Descendants(ns + "defs").Descendants().Select(e => (string)e.Attribute("id")));
            List<XElement> uses = doc.Descendants(ns + "use").ToList();
            // One use per data point, four in all, and no extra marker for the remark.
            Assert.Equal(4, uses.Count);
            Assert.All(uses, u => Assert.Contains(u.Attribute(xlink + "href").Value.TrimStart('#'), markers));
            // The first use belongs to the left curve's first point and the last to the right
            // curve's second point, so the marker ids follow each curve's shape.
            Assert.Equal("#_point_02", uses[0].Attribute(xlink + "href").Value);
            Assert.Equal("#_point_05", uses[3].Attribute(xlink + "href").Value);
            // The hover call carries the point title "1,1.0" built from the F0 and F1 formats.
            Assert.Equal("_show(evt,'1,1.0')", uses[0].Attribute("onmouseover").Value);
            // The marker's x is the point's pixel x, 28.
            Assert.Equal("28", uses[0].Attribute("x").Value);

            string script = doc.Descendants(ns + "script").Single().Value;
            Assert.Contains("function _show(evt, text)", script);
            Assert.Contains("function _hide()", script);
            Assert.Contains(doc.Descendants(ns + "text"), t => t.Value == "value text");

            string file = Pixels.TempFile(".svg");
            LineChart().SaveSvg(file);
            // SaveSvg writes exactly the text that DrawSVG returns.
            Assert.Equal(LineChart().DrawSVG(), File.ReadAllText(file));
        }

        [Fact]
        public void PointsHtmlPlacesOneImagePerPointWithItsTitleAndEvents()
        {
            CurveChart chart = LineChart();
            // The titles show only Y with two decimals, as "Y:1.00".
            chart.Curves[0].SetPointTitleFormat(PointTitleDisplayInfo.OnlyY, "", "F2");
            // "show()" and "move" both end up as calls with the point id, show(7) and move(7).
            chart.DataPointClickEventHandler = "show()";
            chart.DataPointMoveEventHandler = "move";
            // The pixel positions of the points come from the render, so it has to run before the
            // HTML is built.
            chart.GetImageBinary();

            // The trailing slash of the image URL is dropped. An image 8 wide and 10 high is
            // centred on its point: 28 - 4 = 24 and 172 - 5 = 167. The last argument becomes the
            // chroma filter colour.
            string html = chart.GetImagePointsHtml("images/point.gif/", 8, 10, "#FFFFFF");
            Assert.StartsWith("<img id='7' src=\"images/point.gif\" style='position:absolute;z-index:100;left:24px;top:167px;cursor:hand;filter:chroma(color=#FFFFFF);' title='Y:1.00' onclick=\"show(7)\" onmousemove=\"move(7)\"/>", html);
            // The second point gets the next z-index, 101, and its position (82 - 4, 118 - 5).
            Assert.Contains("<img id='8' src=\"images/point.gif\" style='position:absolute;z-index:101;left:78px;top:113px;", html);
            // Four tags for the four points of the two curves.
            Assert.Equal(4, html.Split(new[] { "<img " }, StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void DateAxisMapsPointsAndTextsToTheirDays()
        {
            CurveChart chart = new CurveChart(200, 200);
            chart.SetBottomAxis(new DateTime(2026, 1, 30), new DateTime(2026, 2, 3), AxisScaleFormat.GridyyyyMMdd, "day");
            chart.SetLeftAxis(0, 10, 2);
            Curve curve = chart.Curves[chart.AddCurve(AxisPosition.Left, new Pen(Color.Red, 3))];
            curve.AddPoint(new DateTime(2026, 1, 31), 2);
            curve.AddPoint(new DateTime(2026, 2, 2), 8);
            // AddText returns the Label, whose Left is read after the render.
            Label label = chart.AddText(AxisPosition.Bottom, AxisPosition.Left, new DateTime(2026, 2, 1), 5.0, "feb");

            Bitmap bmp = Pixels.Decode(chart.GetImageBinary());
            // 45 px per day: 31 Jan at 55, 2 Feb at 145; the text on 1 Feb at 100.
            Assert.Equal(new[] { 55, 145 }, curve.DataPoints.Select(p => p.X));
            Assert.Equal(100, label.Left);
            // The red line from (55,154) to (145,46) passes through (100,100).
            Assert.True(Pixels.Around(bmp, 100, 100, Color.Red));
            // The first row shows the day of the month at each of the five days.
            Assert.Equal(new[] { "30", "31", "1", "2", "3" }, chart.BottomAxis.Scales.Select(s => s.Text));
            // The second row holds three year/month labels.
            Assert.Equal(new[] { "2026/01", "2026/02", "2026/02" }, chart.BottomAxis.Scales2th.Select(s => s.Text));
        }

        [Fact]
        public void AxesWithoutRangeAreRangedFromTheirCurves()
        {
            CurveChart chart = new CurveChart(400, 300);
            // NaN on both axes makes ComputeAxis range them from the curve values.
            chart.SetBottomAxis(double.NaN, double.NaN, double.NaN);
            chart.SetLeftAxis(double.NaN, double.NaN, double.NaN);
            // The right axis is given texts instead of numbers and is still ranged from its curve,
            // as the asserts below show.
            chart.SetRightAxis("low", "high", "step");
            Curve left = chart.Curves[chart.AddCurve(AxisPosition.Left)];
            Curve right = chart.Curves[chart.AddCurve(AxisPosition.Right)];
            for (int i = 0; i <= 10; i++)
            {
                left.AddPoint(i, i * i);
                right.AddPoint(i, 3 + i * 0.1);
            }
            // ComputeAxis ranges the axes directly, without a render.
            chart.ComputeAxis();

            // The bottom axis takes the X values 0..10: step 1, one step below the minimum.
            Assert.Equal(new[] { -1.0, 10, 1 }, new[] { chart.BottomAxis.Value0, chart.BottomAxis.Value1, chart.BottomAxis.StepValue });
            // 0..100 in at most 16 steps: step 10, one step below the minimum.
            Assert.Equal(new[] { -10.0, 100, 10 }, new[] { chart.LeftAxis.Value0, chart.LeftAxis.Value1, chart.LeftAxis.StepValue });
            // -10..100 in steps of 10 gives 12 ticks.
            Assert.Equal(12, chart.LeftAxis.ScaleCount);
            // The right axis aims for the left's 12 ticks and is padded up to them.
            Assert.Equal(12, chart.RightAxis.ScaleCount);
            // The right curve spans 3..4. To reach 12 ticks at step 0.1 the axis starts at 2.9 and
            // ends at 2.9 + 11 * 0.1 = 4.0.
            Assert.Equal(2.9, chart.RightAxis.Value0, 6);
            Assert.Equal(0.1, chart.RightAxis.StepValue, 6);
            Assert.Equal(4.0, chart.RightAxis.Value0 + 11 * chart.RightAxis.StepValue, 6);
        }

        [Fact]
        public void RightAxisIsPaddedToTheLeftTickCountAndAnEmptyAxisFallsBack()
        {
            CurveChart chart = new CurveChart(400, 300);
            chart.SetBottomAxis(0, 10, 1);
            chart.SetLeftAxis(0, 100, 10);
            chart.SetRightAxis(0, 5, 1);
            chart.ComputeAxis();
            // 0..5 in steps of 1 has 6 ticks; the right axis is raised to the left's 11 by taking
            // Value1 up to 10.
            Assert.Equal(new[] { 11, 11 }, new[] { chart.LeftAxis.ScaleCount, chart.RightAxis.ScaleCount });
            Assert.Equal(new[] { 100.0, 10 }, new[] { chart.LeftAxis.Value1, chart.RightAxis.Value1 });

            // No curve on the right axis: 0 to the left's 11 ticks, step 1, then the left axis is
            // padded up to the right's 12 ticks.
            chart = new CurveChart(400, 300);
            chart.SetBottomAxis(0, 10, 1);
            chart.SetLeftAxis(0, 100, 10);
            chart.SetRightAxis(double.NaN, double.NaN, double.NaN);
            // Only the left axis has a curve; the right axis has none.
            chart.Curves[chart.AddCurve(AxisPosition.Left)].AddPoint(1, 50);
            chart.ComputeAxis();
            Assert.Equal(new[] { 0.0, 11, 1 }, new[] { chart.RightAxis.Value0, chart.RightAxis.Value1, chart.RightAxis.StepValue });
            // The left axis is padded from 11 to 12 ticks, so Value1 goes from 100 to 110.
            Assert.Equal(110, chart.LeftAxis.Value1);
        }
    }
}
