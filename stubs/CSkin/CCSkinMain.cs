// Stand-in for the CSkin skin library (CSkin.dll, namespace CCWin), which can't be had here:
// the skinned form, a plain Form holding the skin settings that the program's designers set.
using System.Drawing;
using System.Windows.Forms;

namespace CCWin
{
    public class CCSkinMain : Form
    {
        public Size CloseBoxSize { get; set; }
        public Image CloseDownBack { get; set; }
        public Image CloseMouseBack { get; set; }
        public Image CloseNormlBack { get; set; }
        public Size MaxSize { get; set; }
        public Image MiniDownBack { get; set; }
        public Image MiniMouseBack { get; set; }
        public Image MiniNormlBack { get; set; }
        public Size MiniSize { get; set; }
        public bool Shadow { get; set; }
        public Color ShadowColor { get; set; }
        public int ShadowWidth { get; set; }
        public bool ShowBorder { get; set; }
        public bool ShowDrawIcon { get; set; }
        public Color TitleColor { get; set; }
    }
}
