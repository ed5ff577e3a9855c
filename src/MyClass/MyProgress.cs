/*
 * Draws a flat progress bar: setting Value repaints the control, and OnPaint fills a left-aligned
 * share of its width.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TalviVia.MyClass
{
    /// <summary>
    /// A progress bar that fills Value percent of its width in ForeColor over a translucent
    /// BackColor.
    /// </summary>
    public class MyProgress : Control
    {
        private int value;

        public MyProgress()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public int Value
        {
            get { return value; }
            set
            {
                this.value = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (SolidBrush brush = new SolidBrush(ForeColor))
            {
                // The fill width uses integer arithmetic: a width of 250 and a Value of 37 give
                // 250 * 37 / 100 = 92 px. Value is not clamped, so values over 100 fill the whole
                // bar.
                e.Graphics.FillRectangle(brush, 0, 0, Width * value / 100, Height);
            }
        }
    }
}
