/*
 * Draws a filled shape in place of normal label content: a block arrow pointing right, left, up or
 * down, or a solid rectangle, chosen by an integer code and painted in the label's ForeColor. The
 * arrow outlines are built from fractions of the current Width and Height, so they scale with the
 * control on every repaint. A separate static helper turns an array of strings into an array of
 * doubles and uses 0 for anything that does not parse.
 */
using System;

namespace Evaporate.Common
{
    public class CusLabel : System.Windows.Forms.Label
    {
        //0:右向き矢印（固定）
        //1:左向き矢印（固定）
        //2:上向き矢印（固定）
        //3:下向き矢印（固定）
        //4:塗りつぶし矩形
        //5:塗りつぶし矩形
        private int _Type = 0;
        /// <summary>
        /// Any integer is accepted. Codes other than 0 to 5 leave only the base label drawing. The
        /// setter only stores the value and does not invalidate the control, so a new shape shows
        /// on the next repaint.
        /// </summary>
        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        /// <summary>
        /// The shape is painted after base.OnPaint, so it covers any label text.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            System.Drawing.Graphics g = e.Graphics;
            System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(this.ForeColor);
            using System.Drawing.Pen pen = new System.Drawing.Pen(brush, 1);
            using System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
            System.Collections.Generic.List<System.Drawing.PointF> ptfs = new System.Collections.Generic.List<System.Drawing.PointF>();

            // For codes 0 to 3, each case only collects outline points, and the polygon is filled
            // once after the switch. The points split the box into thirds. For a right arrow at
            // 30×30, the shaft runs from y=10 to y=20 between x=0 and x=20, and the head goes from
            // (20,0) to the tip (30,15) to (20,30).
            switch (Type)
            {
                case 0:
                    ptfs.Add(new System.Drawing.PointF(0, Height * 1f / 3));
                    ptfs.Add(new System.Drawing.PointF(Width * 1f * 2 / 3, Height * 1f / 3));
                    ptfs.Add(new System.Drawing.PointF(Width * 1f * 2 / 3, 0));
                    ptfs.Add(new System.Drawing.PointF(Width, Height * 1f / 2));
                    ptfs.Add(new System.Drawing.PointF(Width * 1f * 2 / 3, Height));
                    ptfs.Add(new System.Drawing.PointF(Width * 1f * 2 / 3, Height * 1f * 2 / 3));
                    ptfs.Add(new System.Drawing.PointF(0, Height * 1f * 2 / 3));
                    ptfs.Add(new System.Drawing.PointF(0, Height * 1f / 3));
                    break;
                case 1:
                    ptfs.Add(new System.Drawing.PointF(Width, Height * 1f / 3));
                    ptfs.Add(new System.Drawing.PointF(Width, Height * 1f * 2 / 3));
                    ptfs.Add(new System.Drawing.PointF(Width * 1f / 3, Height * 1f * 2 / 3));
                    ptfs.Add(new System.Drawing.PointF(Width * 1f / 3, Height));
                    ptfs.Add(new System.Drawing.PointF(0, Height * 1f / 2));
                    ptfs.Add(new System.Drawing.PointF(Width * 1f / 3, 0));
                    ptfs.Add(new System.Drawing.PointF(Width * 1f / 3, Height * 1f / 3));
                    ptfs.Add(new System.Drawing.PointF(Width, Height * 1f / 3));
                    ptfs.Add(new System.Drawing.PointF(Width, Height * 1f / 3));
                    break;
                case 2:
                    ptfs.Add(new System.Drawing.PointF(Width * 1f / 3, Height));
                    ptfs.Add(new System.Drawing.PointF(Width * 1f * 2 / 3, Height));
                    ptfs.Add(new System.Drawing.PointF(Width * 1f * 2 / 3, Height * 1f / 3));
                    ptfs.Add(new System.Drawing.PointF(Width, Height * 1f / 3));
                    ptfs.Add(new System.Drawing.PointF(Width * 1f / 2, 0));
                    ptfs.Add(new System.Drawing.PointF(0, Height * 1f / 3));
                    ptfs.Add(new System.Drawing.PointF(Width * 1f / 3, Height * 1f / 3));
                    ptfs.Add(new System.Drawing.PointF(Width * 1f / 3, Height));
                    break;
                case 3:
                    ptfs.Add(new System.Drawing.PointF(Width * 1f / 3, 0));
                    ptfs.Add(new System.Drawing.PointF(Width * 1f * 2 / 3, 0));
                    ptfs.Add(new System.Drawing.PointF(Width * 1f * 2 / 3, Height * 1f * 2 / 3));
                    ptfs.Add(new System.Drawing.PointF(Width, Height * 1f * 2 / 3));
                    ptfs.Add(new System.Drawing.PointF(Width * 1f / 2, Height));
                    ptfs.Add(new System.Drawing.PointF(0, Height * 1f * 2 / 3));
                    ptfs.Add(new System.Drawing.PointF(Width * 1f / 3, Height * 1f * 2 / 3));
                    ptfs.Add(new System.Drawing.PointF(Width * 1f / 3, 0));
                    break;
                case 4:
                    // Codes 4 and 5 fill the whole client rectangle directly and add no points, so
                    // the path fill below is skipped for them.
                    g.FillRectangle(brush, new System.Drawing.Rectangle(0, 0, this.Width, this.Height));
                    break;
                case 5:
                    g.FillRectangle(brush, new System.Drawing.Rectangle(0, 0, this.Width, this.Height));
                    break;
            }

            // Only the arrow codes reach AddPolygon. FillPath then paints the closed outline with
            // the same ForeColor brush.
            if (Type == 0 || Type == 1 || Type == 2 || Type == 3)
            {
                if (ptfs.Count > 0)
                {
                    gp.AddPolygon(ptfs.ToArray());
                    g.FillPath(brush, gp);
                }
            }
            brush.Dispose();
        }
    }
    public class StrArrConverter
    {
        /// <summary>
        /// 文字列配列を数値配列に変換します。
        /// </summary>
        public static double[] ToDoubleArr(string[] inputArray,string arrName)
        {
            // The result has the same length as the input. The loop starts at 1, so element 0 is
            // never written and stays 0, matching the slot-1-and-up indexing of the calculation
            // arrays. A null input throws at Length.
            double[] result= new double[inputArray.Length];
           
            for (int i = 1; i <= inputArray.Length - 1; i++)
            {
                    double iResult;

                    // TryParse follows the current culture's number format. Null, empty and
                    // non-numeric strings all become 0, so a bad entry looks the same as a real
                    // zero. For example, {"x","1.5","abc"} gives {0,1.5,0}.
                    if (double.TryParse(inputArray[i], out iResult))
                    {
                        result[i] = iResult;
                    }
                    else
                    {
                        result[i] = 0;
                    }
            }
            return result;
        }
    }
}
