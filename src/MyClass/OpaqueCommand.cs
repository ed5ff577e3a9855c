/*
 * Covers a control with one translucent panel per instance. The first show builds the panel,
 * optionally with a marquee bar centred in it, and docks it to fill the control. Later shows only
 * make it visible and bring it to the front, and hide only makes it invisible.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TalviVia.MyClass
{
    /// <summary>
    /// A layer that covers a window while it waits, with a running bar in its middle.
    /// </summary>
    class OpaqueCommand
    {
        private Panel layer;

        public void ShowOpaqueLayer(Control control, int alpha, bool showLoadingImage, Color color)
        {
            // The layer is built only once, so the control, alpha, colour and image flag passed in
            // later calls are ignored; each window to be covered needs its own instance.
            if (layer == null)
            {
                layer = new Panel { Dock = DockStyle.Fill, BackColor = Color.FromArgb(alpha, color) };
                if (showLoadingImage)
                {
                    ProgressBar loading = new ProgressBar { Style = ProgressBarStyle.Marquee, Size = new Size(200, 16), Anchor = AnchorStyles.None };
                    // The bar is centred from the control's client size at the moment of creation,
                    // and Anchor None keeps it in the middle when the control is resized.
                    loading.Location = new Point((control.ClientSize.Width - loading.Width) / 2, (control.ClientSize.Height - loading.Height) / 2);
                    layer.Controls.Add(loading);
                }
                control.Controls.Add(layer);
            }
            layer.Visible = true;
            layer.BringToFront();
        }

        public void HideOpaqueLayer()
        {
            if (layer != null)
            {
                layer.Visible = false;
            }
        }
    }
}
