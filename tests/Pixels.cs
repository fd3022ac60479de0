using System;
using System.Drawing;
using System.IO;

namespace altaTec.Graph.Tests
{
    /// <summary>
    /// Reads decoded images. GIF colours come back through the encoder's palette, so colours are
    /// compared with a tolerance and curves are looked for around a point.
    /// </summary>
    static class Pixels
    {
        public static Bitmap Decode(byte[] data)
        {
            return new Bitmap(new MemoryStream(data));
        }

        public static Bitmap Decode(Stream stream)
        {
            stream.Position = 0;
            return new Bitmap(stream);
        }

        public static Bitmap Load(string fileName)
        {
            return Decode(File.ReadAllBytes(fileName));
        }

        public static bool Near(Color actual, Color expected)
        {
            return Math.Abs(actual.R - expected.R) <= 40 && Math.Abs(actual.G - expected.G) <= 40 && Math.Abs(actual.B - expected.B) <= 40;
        }

        /// <summary>True when a pixel within two pixels of (x, y) is near the colour.</summary>
        public static bool Around(Bitmap bmp, int x, int y, Color expected)
        {
            for (int dx = -2; dx <= 2; dx++)
                for (int dy = -2; dy <= 2; dy++)
                    if (Near(bmp.GetPixel(x + dx, y + dy), expected))
                        return true;
            return false;
        }

        public static string TempFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
        }

        /// <summary>A plain picture file of one colour, to draw a chart over.</summary>
        public static string PictureFile(int width, int height, Color color)
        {
            string fileName = TempFile(".png");
            using (Bitmap bmp = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    g.Clear(color);
                bmp.Save(fileName, System.Drawing.Imaging.ImageFormat.Png);
            }
            return fileName;
        }
    }
}
