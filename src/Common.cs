using System;
using System.Drawing;

namespace altaTec.Graph
{

    /// <summary>
    /// 公共类
    /// </summary>
    public class Common
    {
        /// <summary>
        /// 根据坐标最大值与最小值,计算合适的坐标范围
        /// </summary>
        /// <param name="v0">最小值</param>
        /// <param name="v1">最大值</param>
        /// <returns>{调整后最小值,调整后最大值,调整后刻度间的差值}</returns>
        public static double[] AdjustRange(double v0, double v1)
        {
            #region 代码
            double[] s = new double[3];
            double d = Math.Abs(v0 - v1);
            double u = 0;
            s[0] = Math.Min(v0, v1);
            s[1] = Math.Max(v0, v1);
            int l;
            // For a span under 1, u comes from the position of the first nonzero digit in the
            // span's text. For 0.03 that index is 3, so u is 0.01. The text is that of a decimal,
            // which has no exponent form, so 2E-05 reads 0.00002 and gives u 0.00001.
            if (Math.Truncate(d) == 0)
            {
                l = Convert.ToString((decimal)d).IndexOfAny(new char[] { '1', '2', '3', '4', '5', '6', '7', '8', '9' });
                // For a span of exactly 0 no digit is found, so l is -1 and u becomes 100; both
                // ends are rounded to hundreds.
                u = Math.Pow(10, -1 * (l - 1));
            }
            else
            {
                l = Math.Truncate(d).ToString().Length;
                u = Math.Pow(10, l - 1);
            }
            s[0] = Math.Floor(s[0] / u) * u;
            s[1] = Math.Ceiling(s[1] / u) * u;
            s[2] = Math.Abs(s[0] - s[1]) / 10;
            return s;
            #endregion
        }

        /// <summary>
        /// 根据坐标最大值与最小值,计算合适的坐标范围
        /// </summary>
        /// <param name="v0">最小值</param>
        /// <param name="v1">最大值</param>
        /// <returns>刻度间的差值</returns>
        public static double AdjustRange(ref double v0, ref double v1)
        {
            #region 代码
            double s = 0;
            double d = Math.Abs(v0 - v1);
            double u = 0;
            double k = v0;
            double l = v1;
            v0 = Math.Min(k, l);
            v1 = Math.Max(k, l);
            int f;
            if (Math.Truncate(d) == 0)
            {
                // Reads the text of d as a decimal, which has no exponent form, so a span such as
                // 1E-05 gives its first digit's decimal position.
                f = Convert.ToString((decimal)d).IndexOfAny(new char[] { '1', '2', '3', '4', '5', '6', '7', '8', '9' });
                u = Math.Pow(10, -1 * (f - 1));
            }
            else
            {
                f = Math.Truncate(d).ToString().Length;
                u = Math.Pow(10, f - 1);
            }
            v0 = Math.Floor(v0 / u) * u;
            v1 = Math.Ceiling(v1 / u) * u;
            s = Math.Abs(v0 - v1) / 10;
            return s;
            #endregion
        }

        /// <summary>
        /// 为坐标调整范围（增强版）
        /// </summary>
        /// <param name="v0">坐标轴的最小值</param>
        /// <param name="v1">坐标轴的最大值</param>
        /// <param name="s">调整后的步长</param>
        public static void AdjustRange(ref double v0, ref double v1, out double s)
        {
            // Allows at most 10 steps.
            AdjustRange(ref v0, ref v1, out s, 10);
        }

        /// <summary>
        /// 为坐标调整范围（增强版）
        /// </summary>
        /// <param name="v0">坐标轴的最小值</param>
        /// <param name="v1">坐标轴的最大值</param>
        /// <param name="s">调整后的步长</param>
        /// <param name="maxAxisNum">坐标轴的最多坐标系的数量</param>
        public static void AdjustRange(ref double v0, ref double v1, out double s, int maxAxisNum)
        {
            s = 0;
            int i, j;
            double p;
            double[] r = 
            {
                1, 2, 2.5, 5, 10, 20, 25, 50, 100, 200,250, 500
            };
            double d = Math.Abs(v1 - v0);
            double g;
            //首先对坐标轴的最大与最小值进行排序
            if (v0 > v1)
            {
                g = v0;
                v0 = v1;
                v1 = g;
            }

            // A span under 1 is widened to exactly 1, centred on the old midpoint: 4.8 to 5.2
            // becomes 4.5 to 5.5.
            if (d < 1)//这种情况下，需要延长v1，缩短v0，来扩大合理范围
            {
                v1 = v1 + (1 - d) / 2;
                v0 = v0 - (1 - d) / 2;
            }
            d = v1 - v0;

            //决定刻度间的差值（1,2,5组成基本数，进行上下调节）
            i = (int)(Math.Log(d) / Math.Log(10)) - 2;
            p = Math.Pow(10, i);
            double s0 = 0;
            for (j = 0; j < r.Length; j++)
            {
                double s1 = p * r[j];
                if ((int)(d / s1) + 1 <= maxAxisNum)
                {
                    s0 = r[j];
                    break;
                }
            }
            // If no step in the table fits, s0 stays 0 and s becomes 0; the divisions below then
            // give non-finite values.
            s = p * s0;

            // Lowers v0 to one whole step below the first multiple of s at or above it, so the
            // minimum always gains some margin: 3 with s = 5 gives 0, and 5 gives 0 as well.
            v0 = ((int)Math.Ceiling(v0 / s) - 1) * s;
            d = v0;
            // Raises v1 to the first multiple of s at or above it. If 99 steps are not enough, v1
            // is left as it was and does not line up with the steps.
            for (j = 1; j < 100; j++)//确定v1
            {
                if (v0 + s * j >= v1)//这里还不能用==，，，因为v1可能并未对其
                {
                    v1 = v0 + s * j;
                    return;
                }
            }
        }

        /// <summary>  
        /// Color对象转Html颜色字符串  
        /// </summary>  
        /// <param name="c">Color对象</param>  
        /// <returns>Html颜色字符串</returns>  
        public static string ToHtml(Color c)
        {
            // Writes the colour as #RRGGBB hex with alpha dropped; Red gives "#FF0000".
            return string.Format("#{0:X2}{1:X2}{2:X2}", c.R, c.G, c.B);
        } 
    }
}
