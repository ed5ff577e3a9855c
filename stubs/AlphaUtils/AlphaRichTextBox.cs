// Stand-in for AlphaUtils.AlphaRichTextBox, a rich text box on a translucent back, which can't be
// had here: a RichTextBox that accepts a transparent BackColor and keeps the alpha settings that
// the program's designer sets.
using System.Drawing;
using System.Windows.Forms;

namespace AlphaUtils
{
    public class AlphaRichTextBox : RichTextBox
    {
        public AlphaRichTextBox()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public int AlphaAmount { get; set; }
        public Color AlphaBackColor { get; set; }
        public Color CaretColor { get; set; }
    }
}
