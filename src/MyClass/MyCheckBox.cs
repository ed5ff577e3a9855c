/*
 * A custom checkbox control that shows a text label beside a picture box whose background image
 * marks the checked state. Pressing the mouse on either the label or the image toggles the state,
 * and the Checked setter keeps the image in step with the stored flag.
 */
using System.ComponentModel;
using System.Windows.Forms;
using TalviVia.Properties;

namespace TalviVia.MyClass
{
    public partial class MyCheckBox : UserControl
    {

        public MyCheckBox()
        {
            InitializeComponent();
        }

        [DefaultValue("")]
        // 属性名称
        [DisplayName("CheckText")]
        [Description("属性:CheckText")]
        public string CheckText
        {
            get
            {
                // The label itself holds the text, so no separate field is kept.
                return this.checkLabel.Text;
            }
            set
            {
                this.checkLabel.Text = value;
            }
        }

        bool isChecked = false;
        [Category("重要属性")]
        [Description("组件是否处于选中状态")]
        public bool Checked
        {
            get { return isChecked; }
            set
            {
                // The image is swapped before the flag is stored.
                if (value)
                {
                    checkImg.BackgroundImage = Resources._checked;
                }
                else
                {
                    checkImg.BackgroundImage = Resources._unchecked;
                }
                isChecked = value;
            }
        }

        private void ChangeState()
        {
            // Toggles by assigning the opposite value through the Checked setter, which also swaps
            // the image.
            if (Checked)
            {
                Checked = false;
                checkImg.BackgroundImage = Resources._unchecked;
            }
            else
            {
                Checked = true;
                checkImg.BackgroundImage = Resources._checked;
            }
        }

        private void MouseDown(object sender, MouseEventArgs e)
        {
            // The label and the image both route their MouseDown to this handler, so the control
            // toggles on press rather than on release.
            ChangeState();
        }
    }
}
