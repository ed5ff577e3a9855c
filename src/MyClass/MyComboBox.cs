using System.Drawing;
using System.Windows.Forms;

namespace TalviVia.MyClass
{
    /// <summary>
    /// A drop-down list that draws its own items: the highlighted one in Color1 on Color2, the
    /// others in Color3 on Color4, and the box itself in ForeColor on BackColor.
    /// </summary>
    public class MyComboBox : ComboBox
    {
        public Color Color1 { get; set; }
        public Color Color2 { get; set; }
        public Color Color3 { get; set; }
        public Color Color4 { get; set; }

        public bool IsDroppedDown
        {
            get { return DroppedDown; }
            set { DroppedDown = value; }
        }

        public bool Soreted
        {
            get { return Sorted; }
            set { Sorted = value; }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0)
            {
                return;
            }
            Color fore = Color3;
            Color back = Color4;
            if ((e.State & DrawItemState.ComboBoxEdit) != 0)
            {
                fore = ForeColor;
                back = BackColor;
            }
            else if ((e.State & DrawItemState.Selected) != 0)
            {
                fore = Color1;
                back = Color2;
            }
            using (SolidBrush brush = new SolidBrush(back))
            {
                e.Graphics.FillRectangle(brush, e.Bounds);
            }
            TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), Font, e.Bounds, fore, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            base.OnDrawItem(e);
        }
    }
}
