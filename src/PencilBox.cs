/*
 * Hands out one shared Pen and restyles it on each call: a nonnegative index picks a color from a
 * fixed palette, and a negative index picks a dash style. The other overload replaces that shared
 * pen.
 */
using System;
using System.Drawing;

namespace altaTec.Graph
{
    //画笔生成器，根据输入整数， 输出相应的画笔
    public class PencilBox
    {
        private Pen _pen = new Pen( Color.Black,1);
        //常用图形元素的颜色
        private Color[] _colorArray = new Color[]  { Color.Blue, Color.Red, Color.SpringGreen, Color.Violet, Color.YellowGreen, Color.Green, Color.Orange, Color.Yellow,Color.Tan };
        //根据线形序号，返回相应的画笔
        public Pen GetPen(int styleIndex)
        {
            int index = 0;
            if (styleIndex >= 0)
            {
                index = Math.Min(styleIndex,_colorArray.Length-1);
                _pen.Color = _colorArray[index];
            }
            else
            {
                // -1 maps to DashStyle 0 (Solid) and -3 to 2 (Dot); anything below -5 clamps to 4
                // (DashDotDot). The color set by earlier calls stays.
                index = Math.Min(Math.Abs(styleIndex) - 1, 4);
                _pen.DashStyle = (System.Drawing.Drawing2D.DashStyle)index;
            }
            return _pen;
        }

        public Pen GetPen(Color color, float width,System.Drawing.Drawing2D.DashStyle style)
        {
            _pen = new Pen(color, width);
            _pen.DashStyle = style;
            return _pen;
        }
    }
}
