using System.Drawing;

namespace altaTec.Graph
{
    /// <summary>
    /// A text item on the chart, placed either by pixel (Left and Top) or by axis values once
    /// SetValue has been called.
    /// </summary>
    public class Label
    {
        #region 私有变量
        /// <summary>
        /// 标签的宽度
        /// </summary>
        private int _width;

        /// <summary>
        /// 标签的高度
        /// </summary>
        private int _height;

        /// <summary>
        /// 标签左上角的X坐标
        /// </summary>
        private int _left;

        /// <summary>
        /// 标签左上角的Y坐标
        /// </summary>
        private int _top;
 
        /// <summary>
        /// 字体色
        /// </summary>
        private System.Drawing.Color _fontColor = System.Drawing.Color.Black;

        /// <summary>
        /// 字体
        /// </summary>
        private System.Drawing.Font _textFont = new System.Drawing.Font("宋体", 9);

        /// <summary>
        /// 是否是框体本身指定的字体
        /// </summary>
        private bool _hasSetFont = false;

        /// <summary>
        /// 标签文字
        /// </summary>
        private string _text;

        /// <summary>
        /// 文字格式
        /// </summary>
        private StringFormat _stringFormat = new StringFormat();

        /// <summary>
        /// 使用轴坐标
        /// </summary>
        private bool _enableAxis = false;

        /// <summary>
        /// 坐标系X
        /// </summary>
        private Axis _axisX;

        /// <summary>
        /// 坐标系Y
        /// </summary>
        private Axis _axisY;

        /// <summary>
        /// X坐标
        /// </summary>
        private double _valueX;

        /// <summary>
        /// Y坐标
        /// </summary>
        private double _valueY;
        #endregion
        #region 属性
        /// <summary>
        /// 标签的宽度
        /// </summary>
        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }

        /// <summary>
        /// 标签的高度
        /// </summary>
        public int Height
        {
            get { return _height; }
            set { _height = value; }
        }

        /// <summary>
        /// 标签左上角的X坐标
        /// </summary>
        public int Left
        {
            get { return _left; }
            set { _left = value; }
        }

        /// <summary>
        /// 标签左上角的Y坐标
        /// </summary>
        public int Top
        {
            get { return _top; }
            set { _top = value; }
        }

        /// <summary>
        /// 使用轴坐标
        /// </summary>
        public bool EnableAxis
        {
            get { return _enableAxis; }
            set { _enableAxis = value; }
        }

        /// <summary>
        /// 字体色
        /// </summary>
        public Color FontColor
        {
            get { return _fontColor; }
            set
            {
                // Setting the colour through this property marks the label as having its own font
                // settings. FontHtmlColor and SetFontColor change the colour without setting that
                // flag.
                _fontColor = value;
                _hasSetFont = true;
            }
        }

        /// <summary>
        /// 客户端HTML的颜色，(#00f)
        /// </summary>
        public string FontHtmlColor
        {
            // ColorTranslator.ToHtml may give a named colour such as "Black" instead of a hex
            // value.
            get { return ColorTranslator.ToHtml(_fontColor); }
            set
            {
                _fontColor = ColorTranslator.FromHtml(value);
            }
        }

        /// <summary>
        /// 字体
        /// </summary>
        public Font TextFont
        {
            get { return _textFont; }
            set
            {
                _textFont = value;
                _hasSetFont = true;
            }
        }

        /// <summary>
        /// 标签文字
        /// </summary>
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        /// <summary>
        /// 是否是框体本身指定的字体
        /// </summary>
        public bool HasSetFont
        {
            get { return _hasSetFont; }
            set { _hasSetFont = value; }
        }

        /// <summary>
        /// 文本格式化
        /// </summary>
        public StringFormat TextFormat
        {
            get { return _stringFormat; }
            set { _stringFormat = value; }
        }

        /// <summary>
        /// 坐标系X
        /// </summary>
        public Axis AxisX
        {
            get { return _axisX; }
        }

        /// <summary>
        /// 坐标系Y
        /// </summary>
        public Axis AxisY
        {
            get { return _axisY; }
        }

        /// <summary>
        /// X坐标
        /// </summary>
        public double ValueX
        {
            get { return _valueX; }
        }

        /// <summary>
        /// Y坐标
        /// </summary>
        public double ValueY
        {
            get { return _valueY; }
        }
        #endregion
        #region 方法

        /// <summary>
        /// 指定相对坐标
        /// </summary>
        /// <param name="axisX">对应X轴</param>
        /// <param name="valueX">X坐标的值</param>
        /// <param name="axisY">对应Y轴</param>
        /// <param name="valueY">Y坐标的值</param>
        public void SetValue(Axis axisX, double valueX, Axis axisY, double valueY)
        {
            _axisX = axisX;
            _axisY = axisY;
            _valueX = valueX;
            _valueY = valueY;
            // After this call, ComputeLabels overwrites Left and Top from the axis values on every
            // layout.
            _enableAxis = true;
        }

        /// <summary>
        /// 设置日期型坐标
        /// </summary>
        /// <param name="axisX">对应X轴</param>
        /// <param name="valueX">X坐标的值</param>
        /// <param name="axisY">对应Y轴</param>
        /// <param name="valueY">Y坐标的值</param>
        public void SetValue(Axis axisX, System.DateTime valueX, Axis axisY, double valueY)
        {
            _axisX = axisX;
            _axisY = axisY;
            // Converts to whole seconds, the same unit the date axis uses for its range.
            _valueX = valueX.Ticks / System.TimeSpan.TicksPerSecond;
            _valueY = valueY;
            _enableAxis = true;
        }

        /// <summary>
        /// 设置字体色
        /// </summary>
        public void SetFontColor(Color color)
        {
            _fontColor = color;
        }

        /// <summary>
        /// 设置字体色
        /// </summary>
        /// <param name="htmlColor">htmlColor</param>
        public void SetFontColor(string htmlColor)
        {
            _fontColor = ColorTranslator.FromHtml(htmlColor);
        }

        #endregion
    }
}
