/*
 * Tests DataPointImage, which draws a single point marker. Each Draw method writes a GIF file 16
 * px wide into the temp folder, and the file must contain the foreground colour. The solid oval
 * must fill its centre and leave the corner in the background colour, and the shape None must draw
 * nothing. DrawShape paints on a Graphics from the caller at the origin set with SetOrigin,
 * keeping the margin clear.
 */
using System;
using System.Drawing;
using System.IO;
using Xunit;

namespace altaTec.Graph.Tests
{
    public class DataPointImageTests
    {
        /// <summary>
        /// Scans every pixel and stops at the first that is near the colour.
        /// </summary>
        static bool HasColour(Bitmap bmp, Color color)
        {
            for (int x = 0; x < bmp.Width; x++)
                for (int y = 0; y < bmp.Height; y++)
                    if (Pixels.Near(bmp.GetPixel(x, y), color))
                        return true;
            return false;
        }

        [Fact]
        public void DrawMethodsWriteMarkerFiles()
        {
            string folder = Path.GetTempPath();
            DataPointImage image = new DataPointImage(16, 16);
            image.ForegroundColor = Color.Blue;
            image.SetBgHtmlColor("#FFFF00");
            // A fresh name per run keeps the files apart from earlier runs in the shared temp
            // folder.
            string name = Guid.NewGuid().ToString("N");
            Action<string>[] draws =
            {
                f => image.DrawSolidOval(folder, f), f => image.DrawSolidRect(folder, f), f => image.DrawOval(folder, f, 2),
                f => image.DrawRect(folder, f, 2), f => image.DrawPlus(folder, f, 2), f => image.DrawCross(folder, f, 2),
                f => image.DrawTriangle(folder, f, 2), f => image.DrawSolidTriangle(folder, f), f => image.DrawRhombus(folder, f, 2),
                f => image.DrawSolidRhombus(folder, f)
            };
            for (int i = 0; i < draws.Length; i++)
            {
                // Each call writes the file name + i + ".gif" into the temp folder.
                draws[i](name + i + ".gif");
                Bitmap bmp = Pixels.Load(Path.Combine(folder, name + i + ".gif"));
                Assert.Equal(16, bmp.Width);
                Assert.True(HasColour(bmp, Color.Blue), "marker " + i);
            }
            Bitmap oval = Pixels.Load(Path.Combine(folder, name + "0.gif"));
            Assert.True(Pixels.Near(oval.GetPixel(8, 8), Color.Blue));
            // The corner outside the oval keeps the background that SetBgHtmlColor set.
            Assert.True(Pixels.Near(oval.GetPixel(0, 0), Color.Yellow));

            // The shape None produces an image with no foreground pixel.
            Bitmap none = Pixels.Decode(image.GetImageStream(DataPointShape.None, 1));
            Assert.False(HasColour(none, Color.Blue));
        }

        [Fact]
        public void DrawShapePaintsAtTheOriginInsideTheMargin()
        {
            Bitmap bmp = new Bitmap(50, 50);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                // The third argument is the margin, 5 px on each side of the 20 x 20 box.
                DataPointImage image = new DataPointImage(20, 20, 5);
                image.ForegroundColor = Color.Red;
                image.SetOrigin(20, 10);
                image.DrawShape(g, DataPointShape.SolidRect, 1);
            }
            // The box is 20..40 by 10..30; the margin of 5 leaves 25..35 by 15..25 painted.
            Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(30, 20).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(26, 16).ToArgb());
            // (22, 12) lies inside the box but within the margin, so it stays white.
            Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(22, 12).ToArgb());
            // (37, 20) lies in the right margin band, from 35 to 40, so it stays white.
            Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(37, 20).ToArgb());
        }
    }
}
