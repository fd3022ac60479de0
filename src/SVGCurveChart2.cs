using System.Text;

namespace altaTec.Graph
{
    /// <summary>
    /// Vector chart built on CurveChart2 with a fixed 10-pixel margin on every side.
    /// </summary>
    public class SVGCurveChart2 : CurveChart2
    {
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
        /// Returns an empty string: nothing is appended to the builder.
        /// </summary>
        public string DrawSVG()
        {
            StringBuilder sb = new StringBuilder();

            return sb.ToString();
        }


    }
}
