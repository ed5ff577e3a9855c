// Stand-in for the CSkin skin library (CSkin.dll, namespace CCWin), which can't be had here:
// the skinned controls, each the Windows Forms control it extends with the skin settings that the
// program's designers set. SkinButton shows its state images and SkinAlphaWaterTextBox its water
// text; the other settings are kept and not drawn.
using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinClass;

namespace CCWin.SkinControl
{
    public class SkinButton : Button
    {
        private Image normlBack;

        public SkinButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            BackgroundImageLayout = ImageLayout.Stretch;
        }

        public ControlState ControlState { get; set; }
        public DrawStyle DrawType { get; set; }
        public Image DownBack { get; set; }
        public Image MouseBack { get; set; }
        public int Radius { get; set; }
        public RoundStyle RoundStyle { get; set; }

        public Image NormlBack
        {
            get { return normlBack; }
            set { normlBack = value; BackgroundImage = value; }
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            BackgroundImage = MouseBack;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            BackgroundImage = normlBack;
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            BackgroundImage = DownBack;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            BackgroundImage = MouseBack;
            base.OnMouseUp(e);
        }
    }

    public class SkinPanel : Panel
    {
        public ControlState ControlState { get; set; }
        public Image DownBack { get; set; }
        public Image MouseBack { get; set; }
        public Image NormlBack { get; set; }
    }

    public class SkinGroupBox : GroupBox
    {
        public Color BorderColor { get; set; }
        public int Radius { get; set; }
        public Color RectBackColor { get; set; }
        public RoundStyle RoundStyle { get; set; }
        public Color TitleBorderColor { get; set; }
        public Color TitleRectBackColor { get; set; }
        public RoundStyle TitleRoundStyle { get; set; }
    }

    public class SkinToolStrip : ToolStrip
    {
        public Color Arrow { get; set; }
        public Color Back { get; set; }
        public int BackRadius { get; set; }
        public Rectangle BackRectangle { get; set; }
        public Color Base { get; set; }
        public Color BaseFore { get; set; }
        public bool BaseForeAnamorphosis { get; set; }
        public int BaseForeAnamorphosisBorder { get; set; }
        public Color BaseForeAnamorphosisColor { get; set; }
        public Point BaseForeOffset { get; set; }
        public Color BaseHoverFore { get; set; }
        public bool BaseItemAnamorphosis { get; set; }
        public Color BaseItemBorder { get; set; }
        public bool BaseItemBorderShow { get; set; }
        public Image BaseItemDown { get; set; }
        public Color BaseItemHover { get; set; }
        public Image BaseItemMouse { get; set; }
        public Image BaseItemNorml { get; set; }
        public Color BaseItemPressed { get; set; }
        public int BaseItemRadius { get; set; }
        public RoundStyle BaseItemRadiusStyle { get; set; }
        public Color BaseItemSplitter { get; set; }
        public TabControl BindTabControl { get; set; }
        public Color DropDownImageSeparator { get; set; }
        public Color Fore { get; set; }
        public Color HoverFore { get; set; }
        public bool ItemAnamorphosis { get; set; }
        public Color ItemBorder { get; set; }
        public bool ItemBorderShow { get; set; }
        public Color ItemHover { get; set; }
        public Color ItemPressed { get; set; }
        public int ItemRadius { get; set; }
        public RoundStyle ItemRadiusStyle { get; set; }
        public RoundStyle RadiusStyle { get; set; }
        public bool SkinAllColor { get; set; }
        public bool TitleAnamorphosis { get; set; }
        public Color TitleColor { get; set; }
        public int TitleRadius { get; set; }
        public RoundStyle TitleRadiusStyle { get; set; }
    }

    public class SkinAlphaWaterTextBox : TextBox
    {
        private const int WM_PAINT = 0x000F;

        public int BackAlpha { get; set; }
        public Color WaterColor { get; set; }
        public Font WaterFont { get; set; }

        private string waterText = "";
        public string WaterText
        {
            get { return waterText; }
            set { waterText = value; Invalidate(); }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT && TextLength == 0 && !string.IsNullOrEmpty(waterText))
            {
                using (Graphics g = CreateGraphics())
                {
                    TextRenderer.DrawText(g, waterText, WaterFont ?? Font, ClientRectangle, WaterColor,
                        TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                }
            }
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            Invalidate();
            base.OnTextChanged(e);
        }
    }

    public class SkinTabControl : TabControl { }

    public class SkinTabPage : TabPage { }

    public class SkinFlowLayoutPanel : FlowLayoutPanel { }

    public class SkinDataGridView : DataGridView { }
}
