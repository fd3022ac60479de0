/*
 * Tests the lower-level rules. Axis.ComputeScale is checked for tick positions and texts, for the
 * choice of number format by step, and for the label rows of the date grid formats.
 * Common.AdjustRange is checked in its array, ref and enhanced forms. Curve point titles are
 * checked under each PointTitleDisplayInfo mode and for a date X axis.
 */
using System;
using System.Linq;
using Xunit;

namespace altaTec.Graph.Tests
{
    public class RuleTests
    {
        /// <summary>
        /// A left axis 200 px tall, running up from y 210 to y 10.
        /// </summary>
        static Axis LeftAxis(double value0, double value1, double step)
        {
            Axis axis = new Axis(AxisPosition.Left);
            axis.X0 = 10; axis.Y0 = 210; axis.X1 = 10; axis.Y1 = 10;
            axis.Value0 = value0; axis.Value1 = value1; axis.StepValue = step;
            return axis;
        }

        [Fact]
        public void ComputeScalePlacesTicksAndChoosesTheFormat()
        {
            Axis axis = LeftAxis(0, 200, 25);
            axis.ComputeScale();
            // 200 px for 200 units gives one pixel per unit.
            Assert.Equal(1.0, axis.Scale);
            // 0..200 in steps of 25 has 9 ticks, at 0, 25, ..., 200.
            Assert.Equal(9, axis.ScaleCount);
            Assert.Equal(new[] { 210, 185, 160 }, axis.Scales.Take(3).Select(s => s.Position));
            // An integer step gives the whole-number format.
            Assert.Equal(AxisScaleFormat.Int, axis.ScaleFormat);
            Assert.Equal("200", axis.GetScaleText(8));
            Assert.True(axis.Scales[0].IsFirst && axis.Scales[8].IsLast && !axis.Scales[4].IsLast);

            // A range that is not a multiple of the step has no tick at its end.
            axis = LeftAxis(0, 10, 3);
            axis.ComputeScale();
            Assert.Equal(new[] { "0", "3", "6", "9" }, axis.Scales.Select(s => s.Text));
            // An exact multiple of a fractional step keeps its tick at the end.
            axis = LeftAxis(0, 0.3, 0.1);
            axis.ComputeScale();
            Assert.Equal(4, axis.ScaleCount);

            // The step 2.25 needs two decimals.
            axis = LeftAxis(0, 9, 2.25);
            axis.ComputeScale();
            Assert.Equal(AxisScaleFormat.DecimalScale2, axis.ScaleFormat);
            Assert.Equal("2.25", axis.GetScaleText(1));
            // The step has six decimals, but the format chosen is four decimal places.
            axis = LeftAxis(0, 1, 0.123456);
            axis.ComputeScale();
            Assert.Equal(AxisScaleFormat.DecimalScale4, axis.ScaleFormat);

            // Value0 is not set; the positions show it taken as 0, with 5 units spread over 50 px.
            Axis bottom = new Axis(AxisPosition.Bottom);
            bottom.X0 = 10; bottom.X1 = 110; bottom.Value1 = 10; bottom.StepValue = 5;
            bottom.ComputeScale();
            Assert.Equal(new[] { 10, 60, 110 }, bottom.Scales.Select(s => s.Position));
        }

        [Theory]
        [InlineData(AxisScaleFormat.GridyyyyMMdd, "2026-01-30", "2026-02-03", 86400, "30 31 1 2 3", "2026/01 2026/02 2026/02")]
        [InlineData(AxisScaleFormat.GridyyyyMM, "2025-12-30", "2026-02-02", 86400, "12 1 2 2", "2025 2026 2026")]
        [InlineData(AxisScaleFormat.Gridyyyy, "2025-12-30", "2026-01-03", 86400, "2025 2026 2026", "")]
        [InlineData(AxisScaleFormat.GridyyyyMMddHH, "2026-01-01 22:00", "2026-01-02 01:00", 3600, "22 23 0 1", "2026-01-01 2026-01-02 2026-01-02")]
        public void DateGridFormatsFillTheirRows(AxisScaleFormat format, string from, string to, int step, string row1, string row2)
        {
            Axis axis = new Axis(AxisPosition.Bottom);
            axis.X0 = 0; axis.X1 = 400;
            axis.DataType = AxisDataType.DateTime;
            axis.ScaleFormat = format;
            // Axis values for dates are whole seconds: ticks divided by 10,000,000. The step 86400
            // is one day and 3600 is one hour.
            axis.Value0 = DateTime.Parse(from).Ticks / 10000000;
            axis.Value1 = DateTime.Parse(to).Ticks / 10000000;
            axis.StepValue = step;
            axis.ComputeScale();
            Assert.Equal(row1, string.Join(" ", axis.Scales.Select(s => s.Text)));
            Assert.Equal(row2, string.Join(" ", axis.Scales2th.Select(s => s.Text)));
            // No format here fills a third row, and Gridyyyy leaves the second row empty too.
            Assert.Empty(axis.Scales3th);
        }

        [Fact]
        public void AdjustRangeRoundsTheEndsToTheSpan()
        {
            // The ends may come in reversed. 47 and 3 become 0..50, and the array holds minimum,
            // maximum and step.
            Assert.Equal(new[] { 0.0, 50, 5 }, Common.AdjustRange(47, 3));
            // A small span keeps its ends, and the step is a tenth of the span.
            double[] small = Common.AdjustRange(0.12, 0.15);
            Assert.Equal(0.12, small[0], 9);
            Assert.Equal(0.15, small[1], 9);
            Assert.Equal(0.003, small[2], 9);
            // A span whose text has an exponent (2E-05) is rounded to its own digit too.
            double[] tiny = Common.AdjustRange(0.00001, 0.00003);
            Assert.Equal(0.00003, tiny[1], 12);
            Assert.Equal(0.000002, tiny[2], 12);

            double v0 = 47, v1 = 3;
            // The ref form orders and rounds the ends in place and returns the step.
            Assert.Equal(5, Common.AdjustRange(ref v0, ref v1));
            Assert.Equal(new[] { 0.0, 50 }, new[] { v0, v1 });
            v0 = 0.00001; v1 = 0.00003;
            Assert.Equal(0.000002, Common.AdjustRange(ref v0, ref v1), 12);

            // The enhanced form picks a 1-2-2.5-5 step for at most maxAxisNum steps and lowers the
            // minimum by one step.
            double s;
            // 3..97 gives 0..100 in steps of 10.
            v0 = 3; v1 = 97;
            Common.AdjustRange(ref v0, ref v1, out s);
            Assert.Equal(new[] { 0.0, 100, 10 }, new[] { v0, v1, s });
            v0 = 0; v1 = 100;
            // With at most 5 steps over 0..100 the step becomes 25, and the minimum drops by one
            // step to -25.
            Common.AdjustRange(ref v0, ref v1, out s, 5);
            Assert.Equal(new[] { -25.0, 100, 25 }, new[] { v0, v1, s });
            // A span under 1 is widened to 1 around its middle.
            v0 = 5.2; v1 = 4.8;
            // The ends are given reversed; the result is 4.4..5.6 with step 0.2.
            Common.AdjustRange(ref v0, ref v1, out s);
            Assert.Equal(0.2, s, 9);
            Assert.Equal(4.4, v0, 9);
            Assert.Equal(5.6, v1, 9);
        }

        [Fact]
        public void PointTitlesFollowTheirFormat()
        {
            CurveChart chart = new CurveChart(200, 200);
            Curve curve = chart.Curves[chart.AddCurve(AxisPosition.Left)];
            curve.AddPoint(3, 2.5);
            // MakePointTitles has to run after each format change before Title reflects it.
            Func<string> title = () => { curve.MakePointTitles(); return curve.DataPoints[0].Title; };

            curve.SetPointTitleFormat(PointTitleDisplayInfo.All, "F0", "F2");
            // All gives "x,y", here X with F0 and Y with F2.
            Assert.Equal("3,2.50", title());
            // The format string puts Y ({1}) before X ({0}).
            curve.SetPointTitleFormat(PointTitleDisplayInfo.AppendAll, "F1", "F0", "{1} at {0}");
            Assert.Equal("3 at 3.0", title());
            // OnlyX prefixes the text with "X:", and a null Y format is accepted.
            curve.SetPointTitleFormat(PointTitleDisplayInfo.OnlyX, "F0", null);
            Assert.Equal("X:3", title());
            // The lowercase format "f1" is accepted.
            curve.SetPointTitleFormat(PointTitleDisplayInfo.OnlyY, null, "f1");
            Assert.Equal("Y:2.5", title());
            curve.SetPointTitleFormat(PointTitleDisplayInfo.None, null, null);
            Assert.Equal("", title());

            // AppendOnlyY with "N2" throws a plain Exception, and its message is compared exactly.
            Exception error = Assert.Throws<Exception>(() => curve.SetPointTitleFormat(PointTitleDisplayInfo.AppendOnlyY, "", "N2"));
            Assert.Equal("标准数字格式字符串错误", error.Message);

            // With a date bottom axis the X format is applied as a date pattern.
            chart.SetBottomAxis(new DateTime(2026, 2, 1), new DateTime(2026, 2, 9), AxisScaleFormat.GridyyyyMMdd, "");
            Curve dated = chart.Curves[chart.AddCurve(AxisPosition.Left)];
            dated.AddPoint(new DateTime(2026, 2, 3, 12, 0, 0), 1);
            dated.SetPointTitleFormat(PointTitleDisplayInfo.All, "MM-dd HH", "F0");
            dated.MakePointTitles();
            Assert.Equal("02-03 12,1", dated.DataPoints[0].Title);
        }
    }
}
