/*
 * Runs the chart set up by CurveChartTests.Fill on BMPCurveChart2 and SVGCurveChart2. The bitmap
 * output is checked with CurveChartTests.AssertLineChart, so it must hit the same pixel positions
 * as CurveChart. The SVG output is parsed as XML and its polylines, marker uses, definitions, axis
 * lines, texts and script are looked up. Further tests cover the two rows of date labels under a
 * bottom axis, and the ranging of axes given NaN, including the fallback when an axis has no
 * curve.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace altaTec.Graph.Tests
{
    public class CurveChart2Tests
    {
        // The chart of CurveChartTests.Fill, with the same pixel positions.
        static T Fill<T>(T chart) where T : CurveChart2
        {
            // The constraint gives access to Curves and AddCurve. The left curve gets its own red
            // pen 3 px wide, and the right curve gets colour index 0.
            CurveChartTests.Fill(chart, chart.Curves[chart.AddCurve(AxisPosition.Left, new Pen(Color.Red, 3))], chart.Curves[chart.AddCurve(AxisPosition.Right, 0)]);
            return chart;
        }

        [Fact]
        public void BitmapChartGifOutputs()
        {
            // Yellow is the background that Fill sets with "#FFFF00". The bytes and the stream
            // must decode to the same picture.
            CurveChartTests.AssertLineChart(Pixels.Decode(Fill(new BMPCurveChart2(200, 200)).GetImageBinary()), Color.Yellow);
            CurveChartTests.AssertLineChart(Pixels.Decode(Fill(new BMPCurveChart2(200, 200)).GetImageStream()), Color.Yellow);
            string file = Pixels.TempFile(".gif");
            Fill(new BMPCurveChart2(200, 200)).SaveImage(file);
            CurveChartTests.AssertLineChart(Pixels.Load(file), Color.Yellow);

            string picture = Pixels.PictureFile(200, 200, Color.Cyan);
            // Given a picture file, the chart is drawn over it, so cyan shows where the background
            // would be.
            CurveChartTests.AssertLineChart(Pixels.Decode(Fill(new BMPCurveChart2(200, 200)).GetImageStream(picture)), Color.Cyan);
            Fill(new BMPCurveChart2(200, 200)).SaveImage(file, picture);
            CurveChartTests.AssertLineChart(Pixels.Load(file), Color.Cyan);
            Fill(new BMPCurveChart2(200, 200)).SaveImage(file, Image.FromFile(picture));
            CurveChartTests.AssertLineChart(Pixels.Load(file), Color.Cyan);
        }

        [Fact]
        public void SvgChartHoldsAxesCurvesMarkersAndTexts()
        {
            XNamespace ns = "http://www.w3.org/2000/svg";
            XNamespace xlink = "http://www.w3.org/1999/xlink";
            XDocument doc = XDocument.Parse(Fill(new SVGCurveChart2(200, 200)).DrawSVG());

            // The left points (1,1) and (4,4) map to (10 + 18v, 190 - 18w) = (28,172) and
            // (82,118). The right points at 70 on a 0..100 axis sit at y 190 - 180 * 0.7 = 64,
            // with x 118 and 172.
            Assert.Equal(new[] { "28,172 82,118", "118,64 172,64" }, doc.Descendants(ns + "polyline").Select(p => p.Attribute("points").Value.Trim()));
            // One marker per point, then one per remark.
            Assert.Equal(new[] { "#_point_02", "#_point_02", "#_point_05", "#_point_05", "#_point_02", "#_point_05" },
                doc.Descendants(ns + "use").Select(u => u.Attribute(xlink + "href").Value));
            // The marker that the uses refer to is defined in defs.
            Assert.Contains(doc.Descendants(ns + "defs").Descendants(), e => (string)e.Attribute("id") == "_point_05");
            // One line starts at the plot's left edge, x 10, and ends at y 10, the top margin.
            Assert.Contains(doc.Descendants(ns + "line"), l => (string)l.Attribute("x1") == "10" && (string)l.Attribute("y2") == "10");

            string[] texts = doc.Descendants(ns + "text").Select(t => t.Value).ToArray();
            // The scale texts from the axes, the chart and axis titles, the curve remark and the
            // text added at value position must all appear.
            foreach (string text in new[] { "0", "4", "10", "80", "100", "chart", "x", "left", "right", "left curve", "value text" })
                Assert.Contains(text, texts);
            // Single also requires exactly one script element.
            Assert.Contains("function _show", doc.Descendants(ns + "script").Single().Value);

            // Only a left axis is set, with no bottom axis: the two points then give no polyline
            // and no line element at all.
            SVGCurveChart2 empty = new SVGCurveChart2(200, 200);
            empty.SetLeftAxis(0, 10, 2);
            empty.Curves[empty.AddCurve(AxisPosition.Left)].AddPoint(1, 1);
            // LastCurve is the curve that AddCurve has just created.
            empty.LastCurve.AddPoint(2, 2);
            doc = XDocument.Parse(empty.DrawSVG());
            Assert.Empty(doc.Descendants(ns + "polyline"));
            Assert.Empty(doc.Descendants(ns + "line"));
        }

        [Fact]
        public void DateAxisGridRowsAreDrawnUnderTheAxis()
        {
            SVGCurveChart2 chart = new SVGCurveChart2(200, 200);
            chart.MarginBottom = 50;
            // The hour grid format gives a row of hours and a row of days beneath it.
            chart.SetBottomAxis(new DateTime(2026, 1, 1, 22, 0, 0), new DateTime(2026, 1, 2, 2, 0, 0), AxisScaleFormat.GridyyyyMMddHH, "hour");
            chart.SetLeftAxis(0, 10, 2);
            Curve curve = chart.Curves[chart.AddCurve(AxisPosition.Left)];
            curve.AddPoint(new DateTime(2026, 1, 1, 23, 0, 0), 2);
            curve.AddPoint(new DateTime(2026, 1, 2, 1, 0, 0), 8);

            XNamespace ns = "http://www.w3.org/2000/svg";
            XDocument doc = XDocument.Parse(chart.DrawSVG());
            // 45 px per hour from x 10; 14 px per unit up from the axis at y 150.
            Assert.Equal("55,122 145,38", doc.Descendants(ns + "polyline").Single().Attribute("points").Value.Trim());
            string[] texts = doc.Descendants(ns + "text").Select(t => t.Value).ToArray();
            // The first row holds the hours and the second row holds the day labels.
            foreach (string text in new[] { "22", "23", "2026-01-01", "2026-01-02" })
                Assert.Contains(text, texts);
            // Each row is closed by a line under it, one scale-text height apart.
            int rowHeight = chart.BottomAxis.ScaleTextHeight;
            // Lines spanning the plot width, x 10 to 190, close row 1 at 150 + h and row 2 at 150
            // + 2h.
            foreach (int row in new[] { 1, 2 })
                Assert.Contains(doc.Descendants(ns + "line"), l => (string)l.Attribute("x1") == "10" && (string)l.Attribute("x2") == "190"
                    && (string)l.Attribute("y1") == (150 + rowHeight * row).ToString());
        }

        [Fact]
        public void ValueAxesWithoutRangeAreRangedFromTheirCurves()
        {
            BMPCurveChart2 chart = new BMPCurveChart2(300, 300);
            chart.SetBottomAxis(1, 5, 1);
            chart.SetLeftAxis(double.NaN, double.NaN, double.NaN);
            chart.SetRightAxis(double.NaN, double.NaN, double.NaN);
            Curve left = chart.Curves[chart.AddCurve(AxisPosition.Left)];
            foreach (double value in new[] { 3.0, 12, 25, 31, 20 })
                left.AddPoint(left.DataPoints.Count + 1, value);
            Curve right = chart.Curves[chart.AddCurve(AxisPosition.Right)];
            right.AddPoint(1, 0.12);
            right.AddPoint(5, 0.15);
            // The ranging happens during the render, so the axis values are only read after
            // GetImageBinary.
            chart.GetImageBinary();

            // 3..31 spans 28: rounded to tens, ten steps.
            Assert.Equal(new[] { 0.0, 40, 4 }, new[] { chart.LeftAxis.Value0, chart.LeftAxis.Value1, chart.LeftAxis.StepValue });
            // 0..40 in steps of 4 gives 11 ticks, both ends included.
            Assert.Equal(11, chart.LeftAxis.ScaleCount);
            // 0.12..0.15 is kept as it is, and the step is a tenth of the 0.03 span.
            Assert.Equal(0.12, chart.RightAxis.Value0, 9);
            Assert.Equal(0.15, chart.RightAxis.Value1, 9);
            Assert.Equal(0.003, chart.RightAxis.StepValue, 9);
            // The step 0.003 has three decimals, so the scale format changes to three decimal
            // places.
            Assert.Equal(AxisScaleFormat.DecimalScale3, chart.RightAxis.ScaleFormat);

            // Value axes with no curve fall back to 0..10, step 1.
            BMPCurveChart2 empty = new BMPCurveChart2(300, 300);
            empty.SetBottomAxis(1, 5, 1);
            empty.SetLeftAxis(double.NaN, double.NaN, double.NaN);
            empty.SetRightAxis(double.NaN, double.NaN, double.NaN);
            empty.GetImageBinary();
            Assert.Equal(new[] { 0.0, 10, 1 }, new[] { empty.LeftAxis.Value0, empty.LeftAxis.Value1, empty.LeftAxis.StepValue });
            Assert.Equal(new[] { 0.0, 10, 1 }, new[] { empty.RightAxis.Value0, empty.RightAxis.Value1, empty.RightAxis.StepValue });
        }
    }
}
