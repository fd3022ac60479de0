/*
 * Tests CCurveChart, the chart that places values at named items instead of numeric X values.
 * CategoryChart builds a three-item, two-curve chart with known pixel positions. The tests render
 * it to GIF bytes, to files and over a picture, then check pixels there. They also check that a
 * style set before rendering survives repeated renders without adding curves, that a bottom title
 * changes the pixels under the axis, and that date axes and curves without a value array are
 * refused.
 */
using System;
using System.Drawing;
using Xunit;

namespace altaTec.Graph.Tests
{
    public class CCurveChartTests
    {
        // 300 x 300 with 50 px margins: items 1..3 at x 100, 150, 200; 20 px per unit up from
        // y 250 on the left axis (0..10).
        static CCurveChart CategoryChart()
        {
            CCurveChart chart = new CCurveChart(300, 300);
            chart.AddItem("a");
            chart.AddItem("b", "id-b");
            chart.AddItem("c");
            chart.SetLeftAxis(0, 10, 2);
            // Each value array has one entry per item. The pixel y is 250 - 20v, so 2, 8 and 4
            // land at y 210, 90 and 170.
            chart.AddCurve(AxisPosition.Left, new double[] { 2, 8, 4 });
            chart.AddCurve(AxisPosition.Left, new double[] { 9, 9, 9 });
            chart.SetCurveRemark("first", "second");
            return chart;
        }

        /// <summary>
        /// A looser colour test than Pixels.Near: any pixel in the 5 x 5 block around (x, y) whose
        /// green exceeds both red and blue by more than 40 passes.
        /// </summary>
        static bool Greenish(Bitmap bmp, int x, int y)
        {
            for (int dx = -2; dx <= 2; dx++)
                for (int dy = -2; dy <= 2; dy++)
                {
                    Color c = bmp.GetPixel(x + dx, y + dy);
                    if (c.G > c.R + 40 && c.G > c.B + 40)
                        return true;
                }
            return false;
        }

        [Fact]
        public void CategoryChartGifOutputs()
        {
            // PencilBox colours: blue for the first curve, red for the second.
            Action<Bitmap, Color> check = (bmp, background) =>
            {
                // The first curve runs from (100, 210) to (150, 90), so its midpoint is (125,
                // 150).
                Assert.True(Pixels.Around(bmp, 125, 150, Color.Blue), "first curve between a and b");
                // The second curve is flat at value 9, y = 250 - 180 = 70, and x 175 lies between
                // items b and c.
                Assert.True(Pixels.Around(bmp, 175, 70, Color.Red), "second curve");
                // x 260 lies in the right margin, past the last item at 200, so only the
                // background shows there.
                Assert.True(Pixels.Near(bmp.GetPixel(260, 200), background), "background");
            };
            check(Pixels.Decode(CategoryChart().GetImageBinary()), Color.White);
            string file = Pixels.TempFile(".gif");
            CategoryChart().SaveImage(file);
            check(Pixels.Load(file), Color.White);
            // Saving with a picture path draws the chart over that picture, so the cyan of the
            // picture is the expected background.
            string picture = Pixels.PictureFile(300, 300, Color.Cyan);
            CategoryChart().SaveImage(file, picture);
            check(Pixels.Load(file), Color.Cyan);
            CategoryChart().SaveImage(file, Image.FromFile(picture));
            check(Pixels.Load(file), Color.Cyan);
        }

        [Fact]
        public void StyleSetBeforeTheRenderIsDrawnAndRendersDoNotStackCurves()
        {
            CCurveChart chart = CategoryChart();
            // Argument 1 addresses Curves[0]: the asserts below find green at the first curve's
            // midpoint and the remark "styled" on Curves[0], replacing "first".
            chart.SetCurveStyle(1, Color.Green, DataPointShape.SolidRect, "styled");
            Bitmap bmp = Pixels.Decode(chart.GetImageBinary());
            Assert.True(Greenish(bmp, 125, 150));
            // The curves from the value arrays exist once the render has run.
            Assert.Equal(2, chart.Curves.Count);

            // After a second render there are still two curves of three points each, and the style
            // still holds. Rendering rebuilds the curves rather than appending to them.
            bmp = Pixels.Decode(chart.GetImageBinary());
            Assert.Equal(2, chart.Curves.Count);
            Assert.Equal(3, chart.Curves[0].DataPoints.Count);
            Assert.True(Greenish(bmp, 125, 150));
            Assert.Equal("styled", chart.Curves[0].Remark);
            Assert.Equal("second", chart.Curves[1].Remark);
        }

        [Fact]
        public void BottomTitleIsDrawnUnderTheAxis()
        {
            Bitmap plain = Pixels.Decode(CategoryChart().GetImageBinary());
            CCurveChart chart = CategoryChart();
            chart.BottomAxis.Title = "TITLE";
            Bitmap titled = Pixels.Decode(chart.GetImageBinary());

            // The title starts four fifths along the axis, one scale text below it.
            int changed = 0;
            for (int x = 250; x < 300; x++)
                for (int y = 255; y < 300; y++)
                    if (plain.GetPixel(x, y) != titled.GetPixel(x, y))
                        changed++;
            // The title must change more than 20 pixels of the strip; the count is given as the
            // failure message.
            Assert.True(changed > 20, changed.ToString());
        }

        [Fact]
        public void CategoryChartRefusesWhatItCannotDraw()
        {
            CCurveChart chart = CategoryChart();
            // Two values for three items are refused.
            Assert.Throws<Exception>(() => chart.AddCurve(AxisPosition.Left, new double[] { 1, 2 }));
            // A date range on the bottom axis is refused.
            Assert.Throws<Exception>(() => chart.SetBottomAxis(DateTime.Today, DateTime.Today.AddDays(3), AxisScaleFormat.GridyyyyMMdd, "d"));
            // The AddCurve overloads without a value array, whether bare, with a pen or with a
            // colour index, all throw.
            Assert.Throws<Exception>(() => chart.AddCurve(AxisPosition.Left));
            Assert.Throws<Exception>(() => chart.AddCurve(AxisPosition.Left, Pens.Black));
            Assert.Throws<Exception>(() => chart.AddCurve(AxisPosition.Left, 1));
        }
    }
}
