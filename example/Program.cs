/*
 * Reads an output folder and a list of numbers from the command line and draws the numbers as one
 * curve with CurveChart, saved as GIF and as SVG, and then with BMPCurveChart2, SVGCurveChart2 and
 * CCurveChart, printing each written path. Fill is the shared setup for the first four charts: it
 * sets the margins, the title, both axes, the point style and the titles of a curve that AddCurve
 * has just created, and then adds the numbers at X 1..n. CCurveChart takes its values as one array
 * matched to items that were added first.
 */
using System;
using System.IO;
using altaTec.Graph;

// Draws the numbers given on the command line as one curve with each chart class of
// altaTec.Graph and writes the files into the output folder.
// Usage: mono example.exe <output folder> <number> <number> ...
class Program
{
    static void Main(string[] args)
    {
        // Needs the folder and at least two numbers. Otherwise the program exits with code 1
        // before anything is written.
        if (args.Length < 3)
        {
            Console.Error.WriteLine("usage: example.exe <output folder> <number> <number> ...");
            Environment.Exit(1);
        }
        string folder = args[0];
        Directory.CreateDirectory(folder);
        // Every argument after the folder is a number: "out 3 5 8" gives three values.
        double[] numbers = new double[args.Length - 1];
        // The invariant culture makes "2.5" parse the same under any locale. Text that is not a
        // number throws a FormatException and stops the program.
        for (int i = 0; i < numbers.Length; i++)
            numbers[i] = double.Parse(args[i + 1], System.Globalization.CultureInfo.InvariantCulture);

        string path = Path.Combine(folder, "curvechart.gif");
        CurveChart chart = new CurveChart(600, 400);
        // AddCurve returns the index of the new curve in Curves, so Fill gets the curve object
        // itself.
        Fill(chart, chart.Curves[chart.AddCurve(AxisPosition.Left, 0)], numbers);
        chart.SaveImage(path);
        Console.WriteLine(path);

        // A chart keeps the texts queued by a render, so the SVG gets a chart of its own.
        path = Path.Combine(folder, "curvechart.svg");
        chart = new CurveChart(600, 400);
        Fill(chart, chart.Curves[chart.AddCurve(AxisPosition.Left, 0)], numbers);
        chart.SaveSvg(path);
        Console.WriteLine(path);

        path = Path.Combine(folder, "bmpcurvechart2.gif");
        BMPCurveChart2 bmpChart = new BMPCurveChart2(600, 400);
        Fill(bmpChart, bmpChart.Curves[bmpChart.AddCurve(AxisPosition.Left, 0)], numbers);
        bmpChart.SaveImage(path);
        Console.WriteLine(path);

        path = Path.Combine(folder, "svgcurvechart2.svg");
        SVGCurveChart2 svgChart = new SVGCurveChart2(600, 400);
        Fill(svgChart, svgChart.Curves[svgChart.AddCurve(AxisPosition.Left, 0)], numbers);
        // SVGCurveChart2 is saved by writing the text returned by DrawSVG, with no save call on
        // the chart.
        File.WriteAllText(path, svgChart.DrawSVG());
        Console.WriteLine(path);

        CCurveChart categoryChart = new CCurveChart(600, 400);
        for (int i = 0; i < numbers.Length; i++)
            categoryChart.AddItem("#" + (i + 1));
        // NaN for the minimum, maximum and step lets the chart range the left axis from the
        // values.
        categoryChart.SetLeftAxis(double.NaN, double.NaN, double.NaN);
        // The array needs one value per item added above; CCurveChartTests shows that a length
        // mismatch throws.
        categoryChart.AddCurve(AxisPosition.Left, numbers);
        categoryChart.SetCurveRemark("numbers");
        categoryChart.Title = "CCurveChart";
        path = Path.Combine(folder, "ccurvechart.gif");
        categoryChart.SaveImage(path);
        Console.WriteLine(path);
    }

    static void Fill(Chart chart, Curve curve, double[] numbers)
    {
        chart.MarginLeft = 50;
        chart.MarginRight = 100;
        chart.MarginTop = 40;
        chart.MarginBottom = 50;
        chart.Title = chart.GetType().Name;
        // The bottom axis runs from 1 to n, step 1, matching the X values that the loop below
        // assigns.
        chart.SetBottomAxis(1, numbers.Length, 1, "index");
        chart.SetLeftAxis(double.NaN, double.NaN, double.NaN, "value");
        curve.Remark = "numbers";
        curve.SetPointStyle(DataPointShape.SolidOval, 6, 6, System.Drawing.Color.Red);
        // With OnlyY and "F1" each point title shows only Y with one decimal, as "Y:2.5".
        curve.SetPointTitleFormat(PointTitleDisplayInfo.OnlyY, "", "F1");
        for (int i = 0; i < numbers.Length; i++)
            curve.AddPoint(i + 1, numbers[i]);
    }
}
