using System.Drawing;
using System.Windows.Forms;

namespace TalviVia.MyClass
{
    /// <summary>
    /// A drop-down list that draws its own items: the box itself in Color1 on BackColor, the
    /// highlighted item in Color1 on Color2 and the others in Color4 on BackColor. Color3 is kept
    /// and not drawn.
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
            Color fore = (e.State & DrawItemState.ComboBoxEdit) != 0 ? Color1 : Color4;
            Color back = BackColor;
            if ((e.State & (DrawItemState.ComboBoxEdit | DrawItemState.Selected)) == DrawItemState.Selected)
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
