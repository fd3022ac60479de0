/*
 * Abstract base that holds a chart's configuration: output size, margins, title and text styling,
 * background color, three axes and a list of free text labels. Every axis setter goes through
 * SetAxis, which turns the axis on and stores its range in ascending order. Each caller then
 * adjusts that axis's scale string alignment. AddText overloads build a Label, place it either at
 * pixel coordinates or at values along two axes, append it to the shared label list and return it
 * for further styling. No drawing happens in these members; they only hold state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace altaTec.Graph
{
    //绘制图形的类，仅提供了一些公共的处理，如：坐标系，图形输出尺寸，背景色等
    public abstract class Chart      
    {
        protected string _title = "";
        protected int _width = 800;
        protected int _height = 600;
        protected string _titleFontColor = "#000000";
        protected Font _textFont = new Font("宋体", 9);
        protected Font _titleFont = new Font("宋体", 14);
        protected string _textColor = "#000000";
        protected int _titleOffsetX = 0;
        protected int _titleOffsetY = 0;
        /// <summary>
        /// Defaults match the 800x600 output size, but the pairs are stored separately, so changing
        /// Width or Height leaves these values as they were.
        /// </summary>
        protected int _coordX = 800; //坐标轴长度，这个参数是为了HTML的img绘制时能够保证坐标轴是成比例的         
        protected int _coordY = 600; //坐标轴高度，这个参数是为了HTML的img绘制时能够保证坐标轴是成比例的
        protected string _id = "";            

        protected int _marginTop;   //上边距
        protected int _marginLeft;  //左边距
        protected int _marginBottom;     //绘图区的下边距
        protected int _marginRight;      //绘图区的右边距

        /// <summary>
        /// Every AddText overload appends one Label here and returns it to the caller.
        /// </summary>
        protected List<Label> _labels = new List<Label>();  //文本对象集合  
        /// <summary>
        /// The Set*Axis methods enable an axis and give it a range, and the Remove*Axis methods
        /// turn the left or right axis off again.
        /// </summary>
        protected Axis _bottomAxis = new Axis(AxisPosition.Bottom);
        protected Axis _leftAxis = new Axis(AxisPosition.Left);
        protected Axis _rightAxis = new Axis(AxisPosition.Right);
        protected  Color _bgColor = Color.White;     //图形背景颜色

        public string ID { get { return _id; } set { _id = value; } }        

        public string Title { get { return _title; } set { _title = value; } }

        /// <summary>
        /// This and TitleFont, CoordX and CoordY have no getter, so only code in derived classes
        /// can read these values, through the fields.
        /// </summary>
        public string TitleFontColor { set { _titleFontColor = value; } } //标题字体颜色

        public Font TitleFont { set { _titleFont = value; } }  //标题字体

        public int TitleOffsetX { get { return _titleOffsetX; } set { _titleOffsetX = value; } }  //标题X偏移

        public int TitleOffsetY { get { return _titleOffsetY; } set { _titleOffsetY = value; } }  //标题Y偏移

        public string TextColor { get { return _textColor; } set { _textColor = value; } }  //文本颜色

        public Font TextFont { get { return _textFont; } set { _textFont = value; } }//文本字体
       
        public int MarginTop { get { return _marginTop; } set { _marginTop = value; } }       

        public int MarginBottom { get { return _marginBottom; } set { _marginBottom = value; } }

        public int MarginLeft { get { return _marginLeft; } set { _marginLeft = value; } }

        public int MarginRight { get { return _marginRight; } set { _marginRight = value; } }    

        public int Width { get { return _width; } set { _width = value; } }

        public int Height { get { return _height; } set { _height = value; } }

        public int CoordX { set { _coordX = value; } } //坐标轴长度，这个参数是为了HTML的img绘制时能够保证坐标轴是成比例的         

        public int CoordY { set { _coordY = value; } } //坐标轴高度，这个参数是为了HTML的img绘制时能够保证坐标轴是成比例的

        public Color BGColor { get { return _bgColor; } set { _bgColor = value; } }  //背景颜色

        //设定报表背景色
        public void SetBackgroundColor(string htmlColor)
        {
           // Accepts whatever ColorTranslator.FromHtml parses, for example "#FF0000" or a color
           // name such as "Red".
           _bgColor = ColorTranslator.FromHtml(htmlColor);
        }

        //获得报表背景色的HTML表示
        public string GetBackgroundColor()
        {
            // Named colors come back as their name, so the default Color.White returns "White",
            // while a color set from "#FFFFFF" returns "#FFFFFF".
            return ColorTranslator.ToHtml(_bgColor);
        }

        //设定底部坐标轴范围   
        //float _value0,  坐标轴起点的值
        //float _value1,  坐标轴终点的值
        //float _stepValue  标尺间值
        public void SetBottomAxis(double value0, double value1, double stepValue)
        {
            // Passing an empty title clears any title set earlier on the bottom axis, unlike the
            // title-less left and right overloads, which keep the old title.
            SetAxis(_bottomAxis, value0, value1, stepValue,"");
            _bottomAxis.ScaleStringFormat.Alignment = StringAlignment.Center;
        }

        public void SetBottomAxis(double value0, double value1, double stepValue,string title)
        {
            SetAxis(_bottomAxis, value0, value1, stepValue, title);
            _bottomAxis.ScaleStringFormat.Alignment = StringAlignment.Center;
        }
      
        //设定左侧坐标轴范围        
        public void SetLeftAxis(double value0, double value1, double stepValue)
        {         
            SetAxis(_leftAxis, value0, value1, stepValue);
            _leftAxis.ScaleStringFormat.LineAlignment = StringAlignment.Center;
            _leftAxis.ScaleStringFormat.Alignment = StringAlignment.Far;
        }

        public void SetLeftAxis(double value0, double value1, double stepValue,string title)
        {
            SetAxis(_leftAxis, value0, value1, stepValue, title);
            _leftAxis.ScaleStringFormat.LineAlignment = StringAlignment.Center;
            _leftAxis.ScaleStringFormat.Alignment = StringAlignment.Far;
        }

        public void SetLeftAxis(object value0, object value1, object stepValue)
        {
            double dValue0 = Double.NaN;
            double dValue1 = Double.NaN;
            double dStepValue = Double.NaN;
            try
            {
                dValue0 = Convert.ToDouble(value0);
                dValue1 = Convert.ToDouble(value1);
                dStepValue = Convert.ToDouble(stepValue);
            }
            catch { }

            SetAxis(_leftAxis, dValue0, dValue1, dStepValue);
            _leftAxis.ScaleStringFormat.LineAlignment = StringAlignment.Center;
            _leftAxis.ScaleStringFormat.Alignment = StringAlignment.Far;
        }
        
        //设定右侧坐标轴范围              
        public void SetRightAxis(double value0, double value1, double stepValue)
        {           
            SetAxis(_rightAxis, value0, value1, stepValue);
            // Only the vertical alignment is set for the right axis, so its horizontal Alignment
            // stays at whatever it was before.
            _rightAxis.ScaleStringFormat.LineAlignment = StringAlignment.Center;
        }

        public void SetRightAxis(object value0, object value1, object stepValue)
        {
            double dValue0 = Double.NaN;
            double dValue1 = Double.NaN;
            double dStepValue = Double.NaN;
            try
            {
                // Same conversion as the object overload of SetLeftAxis, with the same NaN results
                // when a value cannot be converted.
                dValue0 = Convert.ToDouble(value0);
                dValue1 = Convert.ToDouble(value1);
                dStepValue = Convert.ToDouble(stepValue);
            }
            catch { }

            SetAxis(_rightAxis, dValue0, dValue1, dStepValue);
            _rightAxis.ScaleStringFormat.LineAlignment = StringAlignment.Center;
        }

        public void SetRightAxis(double value0, double value1, double stepValue,string title)
        {
            SetAxis(_rightAxis, value0, value1, stepValue, title);
            _rightAxis.ScaleStringFormat.LineAlignment = StringAlignment.Center;
        }
        
        //设置坐标轴        
        protected void SetAxis(Axis axis, double value0, double value1, double stepValue, string title)
        {
            SetAxis(axis, value0, value1, stepValue);
            // The title is assigned after the range, so this overload always replaces the axis
            // title, even with an empty string.
            axis.Title = title;
        }

        protected void SetAxis(Axis axis, double value0, double value1, double stepValue)
        {
            // Enabling here undoes an earlier RemoveLeftAxis or RemoveRightAxis call.
            axis.Enable = true;
            // Arguments may come in either order: SetLeftAxis(100, 0, 10) stores Value0 as 0 and
            // Value1 as 100. The step is stored exactly as given, with no check for zero or sign.
            axis.Value0 = Math.Min(value0, value1);
            axis.Value1 = Math.Max(value0, value1);
            axis.StepValue = stepValue;
        }

        //删除右侧坐标轴
        public void RemoveRightAxis()
        {
            // Only Enable is cleared; the range, step and title stay, so a later SetRightAxis call
            // brings the axis back with them.
            _rightAxis.Enable = false;
        }

        //删除左侧坐标轴
        public void RemoveLeftAxis()
        {
            _leftAxis.Enable = false;
        }
      
        //添加文本
        public Label AddText(int left, int top, string text)
        {
            Label label = new Label();
            label.Left = left;
            label.Top = top;
            label.Text = text;
            _labels.Add(label);
            return label;
        }

        public Label AddText(double left, double top, string text)
        {
            // Convert.ToInt32 rounds to the nearest integer, and halves go to the even one: 10.5
            // becomes 10 and 11.5 becomes 12. Values outside the int range throw
            // OverflowException.
            return AddText(Convert.ToInt32(left), Convert.ToInt32(top), text);
        }

        //添加文本
        public Label AddText(int left, int top, string text, Font textFont)
        {
            // The base overload builds the label and adds it to the list, so the font is set on a
            // label that is already registered.
            Label label = AddText(left, top, text);
            label.TextFont = textFont;
            return label;
        }

        public Label AddText(double left, double top, string text, Font textFont)
        {
            return AddText(Convert.ToInt32(left), Convert.ToInt32(top), text,textFont);
        }

        //添加文本
        public Label AddText(int left, int top, string text, Font textFont, StringFormat textFormat)
        {
            Label label = AddText(left, top, text);
            label.TextFont = textFont;
            label.TextFormat = textFormat;
            return label;
        }

        public Label AddText(double left, double top, string text, Font textFont, StringFormat textFormat)
        {
            return AddText(Convert.ToInt32(left), Convert.ToInt32(top), text,textFont,textFormat);
        }

        public Label AddText(Axis axisX, Axis axisY, double valueX,double valueY, string text)
        {
            Label label = new Label();           
            label.Text = text;            
            // Position comes from Label.SetValue with the given axes and values; Left and Top are
            // not assigned here.
            label.SetValue(axisX,valueX,axisY,valueY);
            _labels.Add(label);
            return label;
        }

        public Label AddText(Axis axisX, Axis axisY, DateTime valueX, double valueY, string text)
        {
            Label label = new Label();
            label.Text = text;
            label.SetValue(axisX, valueX, axisY, valueY);
            _labels.Add(label);
            return label;
        }

        public Label AddText(AxisPosition axisX, AxisPosition axisY, double valueX, double valueY, string text)
        {
            Label label = new Label();
            label.Text = text;
            // Positions are resolved through GetAxis, so the label is tied to this chart's own
            // axis objects.
            label.SetValue(GetAxis(axisX), valueX, GetAxis(axisY), valueY);
            _labels.Add(label);
            return label;
        }

        public Label AddText(AxisPosition axisX, AxisPosition axisY, DateTime valueX, double valueY, string text)
        {
            Label label = new Label();
            label.Text = text;
            label.SetValue(GetAxis(axisX), valueX, GetAxis(axisY), valueY);
            _labels.Add(label);
            return label;
        }

        private Axis GetAxis(AxisPosition pos)
        {
            Axis axis;
            switch (pos)
            {
                case AxisPosition.Bottom:
                    axis = _bottomAxis;
                    break;
                case AxisPosition.Left:
                    axis =_leftAxis;
                    break;
                case AxisPosition.Right:
                    axis = _rightAxis;
                    break;
                default:
                    // Any position other than the three listed falls back to the bottom axis
                    // instead of throwing.
                    axis = _bottomAxis;
                    break;
            }
            return axis;
        }        
    }
}
