/*
 * Draws one data point marker, such as a filled oval, an outlined triangle or a cross, onto a
 * small bitmap and delivers it as a GIF stream or as a file. The Draw methods pick a shape and
 * forward it to Save, which takes a stream from GetImageStream, decodes it and writes it to disk.
 * GetImageStream clears a new bitmap and calls DrawShape, which can also paint onto a Graphics
 * supplied by the caller. Size, margin, origin and colours are read at drawing time.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.IO;

namespace altaTec.Graph
{
    public class DataPointImage
    {
        private int _width, _height;
        private Color _fgColor = Color.Black;
        private Color _imgBgColor = Color.White;
        /// <summary>
        /// Offset of the marker box within the drawing surface; nonzero values suit drawing onto a
        /// larger Graphics through DrawShape.
        /// </summary>
        private int _originLeft = 0;
        private int _originTop = 0;
        /// <summary>
        /// Blank border on every side; the marker box shrinks by twice this value in each
        /// direction.
        /// </summary>
        private int _margin = 0;

        public DataPointImage(int width, int height)
        {
            _width = width;
            _height = height;
        }

        public DataPointImage(int width, int height, int margin)
        {
            _width = width;
            _height = height;
            _margin = margin;
        }

        public Color ForegroundColor
        {
            get { return _fgColor; }
            set { _fgColor = value; }
        }

        public int Width
        {
            get { return _width; }
        }

        public int Height
        {
            get { return _height; }
        }

        public int Margin
        {
            get { return _margin; }
            set { _margin = value; }
        }

        public Color BackgroundColor
        {
            get { return _imgBgColor; }
            set { _imgBgColor = value; }
        }


        /// <summary>
        /// Reads and writes the background as an HTML colour string, such as "#FF0000" or a colour
        /// name.
        /// </summary>
        public string BackgroundHtmlColor
        {
            get { return ColorTranslator.ToHtml(_imgBgColor); }
            set { _imgBgColor = ColorTranslator.FromHtml(value); }
        }

        /// <summary>
        /// 坐标原点 X 
        /// </summary>
        public int OriginLeft
        {
            get { return _originLeft; }
            set { _originLeft = value; }
        }

        /// <summary>
        /// 坐标原点 Y 
        /// </summary>
        public int OriginTop
        {
            get { return _originTop; }
            set { _originTop = value; }
        }



        public string GetBgHtmlColor()
        {
            return ColorTranslator.ToHtml(_imgBgColor);
        }

        public void SetBgHtmlColor(string htmlColor)
        {
            _imgBgColor = ColorTranslator.FromHtml(htmlColor);
        }

        #region function DrawShape

        public void DrawSolidOval(string imgPath, string fileName)
        {
            Save(imgPath, fileName, DataPointShape.SolidOval);
        }

        public void DrawSolidRect(string imgPath, string fileName)
        {
            Save(imgPath, fileName, DataPointShape.SolidRect);
        }

        // outline 
        public void DrawOval(string imgPath, string fileName, float penWidth)
        {
            Save(imgPath, fileName, DataPointShape.Oval, penWidth);
        }

        //outline
        public void DrawRect(string imgPath, string fileName, float penWidth)
        {
            Save(imgPath, fileName, DataPointShape.Rect, penWidth);
        }


        public void DrawPlus(string imgPath, string fileName, float penWidth)
        {
            Save(imgPath, fileName, DataPointShape.Plus, penWidth);
        }

        public void DrawCross(string imgPath, string fileName, float penWidth)
        {
            Save(imgPath, fileName, DataPointShape.Cross, penWidth);
        }

        // outline
        public void DrawTriangle(string imgPath, string fileName, float penWidth)
        {
            Save(imgPath, fileName, DataPointShape.Triangle, penWidth);
        }

        public void DrawSolidTriangle(string imgPath, string fileName)
        {
            Save(imgPath, fileName, DataPointShape.SolidTriangle);
        }


        // outline
        public void DrawRhombus(string imgPath, string fileName, float penWidth)
        {
            Save(imgPath, fileName, DataPointShape.Rhombus, penWidth);
        }


        public void DrawSolidRhombus(string imgPath, string fileName)
        {
            Save(imgPath, fileName, DataPointShape.SolidRhombus);
        }
        #endregion 

        #region save image
        /// <summary>
        /// Outlined shapes get a 1-pixel pen through this overload; filled shapes ignore the pen
        /// width.
        /// </summary>
        public void Save(string imgPath, string fileName, DataPointShape shape)
        {
            Save(imgPath, fileName, shape, 1.0f);
        }

        /// <summary>
        /// Writes to imgPath combined with fileName. The decoded bitmap keeps GIF as its raw
        /// format, and Save with only a path writes in that format whatever extension fileName has.
        /// </summary>
        public void Save(string imgPath, string fileName, DataPointShape shape, float penWidth)
        {
            using (MemoryStream ms = GetImageStream(shape, penWidth))
            {
                // The stream comes back positioned at its end.
                ms.Position = 0;
                // A Bitmap made from a stream reads from it while it lives, so the stream's using
                // block encloses the bitmap's.
                using (Bitmap bm = new Bitmap(ms))
                    bm.Save(Path.Combine(imgPath, fileName));
            }
        }

        /// <summary>
        /// Returns a new GIF stream that the caller owns and must dispose. Its position is left at
        /// the end, so it must be rewound before reading; strokeWeight is the pen width for
        /// outlined shapes.
        /// </summary>
        public MemoryStream GetImageStream(DataPointShape shape, float strokeWeight)
        {
            Bitmap bm = new Bitmap(_width, _height);
            Graphics g = Graphics.FromImage(bm);

            // Antialiased edges blend the foreground into the background colour before GIF
            // encoding reduces the image to a palette.
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // A new Bitmap starts out transparent, so clearing it sets every pixel to the
            // background.
            g.Clear(_imgBgColor);
            DrawShape(g, shape, strokeWeight);



            MemoryStream ms = new MemoryStream();
            bm.Save(ms, ImageFormat.Gif);

            bm.Dispose();
            g.Dispose();
            return ms;
        }

        #endregion


        /// <summary>
        /// Paints the marker into the box left inside the margin; a 12 by 12 image with margin 2
        /// and origin 0 gives an 8 by 8 box at (2, 2). A shape with no case here, such as None,
        /// draws nothing and leaves only the background.
        /// </summary>
        public void DrawShape(Graphics g, DataPointShape shape, float strokeWeight)
        {
            Point[] pts = new Point[] { };
            SolidBrush brush = new SolidBrush(_fgColor);
            Pen pen = new Pen(_fgColor, strokeWeight);
            // Inset keeps the stroke of the outlined closed shapes inside the box rather than
            // centred on its edge, so wide pens are not clipped at the bitmap border.
            pen.Alignment = PenAlignment.Inset;

            int imageWidth = _width - _margin * 2;
            int imageHeight = _height - _margin * 2;
            int left = _originLeft + _margin;
            int top = _originTop + _margin;
            switch (shape)
            {
                case DataPointShape.SolidOval:
                    g.FillEllipse(brush, left, top, imageWidth, imageHeight);
                    break;
                case DataPointShape.SolidRect:
                    g.FillRectangle(brush, left, top, imageWidth, imageHeight);
                    break;
                case DataPointShape.Oval:
                    g.DrawEllipse(pen, left, top, imageWidth, imageHeight);
                    break;
                case DataPointShape.Rect:
                    g.DrawRectangle(pen, left, top, imageWidth, imageHeight);
                    break;
                case DataPointShape.Triangle:
                    pts = new Point[3];
                    // Apex at the top centre, base along the bottom edge; integer halving puts the
                    // apex 4 pixels into a box 9 pixels wide.
                    pts[0] = new Point(imageWidth / 2 + left, top);
                    pts[1] = new Point(left, imageHeight + top);
                    pts[2] = new Point(left + imageWidth, imageHeight + top);
                    g.DrawPolygon(pen, pts);
                    break;
                case DataPointShape.SolidTriangle:
                    pts = new Point[3];
                    pts[0] = new Point(imageWidth / 2 + left, top);
                    pts[1] = new Point(left, imageHeight + top);
                    pts[2] = new Point(left + imageWidth, imageHeight + top);
                    g.FillPolygon(brush, pts);
                    break;
                case DataPointShape.Cross:
                    // Cross joins opposite corners, while Plus joins the midpoints of opposite
                    // edges.
                    g.DrawLine(pen, left, top, left + imageWidth, top + imageHeight);
                    g.DrawLine(pen, left, top + imageHeight, left + imageWidth, top);
                    break;
                case DataPointShape.Plus:
                    g.DrawLine(pen, left, top + imageHeight / 2, left + imageWidth, top + imageHeight / 2);
                    g.DrawLine(pen, left + imageWidth / 2, top, left + imageWidth / 2, top + imageHeight);
                    break;
                case DataPointShape.Rhombus:
                    pts = new Point[4];
                    // Corners sit at the middle of each edge, in the order left, bottom, right,
                    // top.
                    pts[0] = new Point(left, top + imageHeight / 2);
                    pts[1] = new Point(left + imageWidth / 2, top + imageHeight);
                    pts[2] = new Point(left + imageWidth, top + imageHeight / 2);
                    pts[3] = new Point(left + imageWidth / 2, top);
                    g.DrawPolygon(pen, pts);
                    break;
                case DataPointShape.SolidRhombus:
                    pts = new Point[4];
                    pts[0] = new Point(left, top + imageHeight / 2);
                    pts[1] = new Point(left + imageWidth / 2, top + imageHeight);
                    pts[2] = new Point(left + imageWidth, top + imageHeight / 2);
                    pts[3] = new Point(left + imageWidth / 2, top);
                    g.FillPolygon(brush, pts);
                    break;
            }
            // Brush and pen are released here; the Graphics stays with the caller.
            brush.Dispose();
            pen.Dispose();
        }

        public void SetOrigin(int left, int top)
        {
            _originTop = top;
            _originLeft = left;
        }

    }
}
