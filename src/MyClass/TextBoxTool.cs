/*
 * Extension methods set or clear a TextBox's grey hint text by sending the Win32 EM_SETCUEBANNER
 * message to its window handle; an empty string removes the hint.
 */
using CCWin.SkinControl;
using System;
using System.Runtime.InteropServices;

namespace TalviVia.MyClass
{
    static class TextBoxTool
    {
        /// <summary>
        /// 设定文本框水印(vista操作系统以上可用)
        /// Tip:需添加命名空间:using System.Runtime.InteropServices;
        /// </summary>
        private const int EM_SETCUEBANNER = 0x1501;
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern Int32 SendMessage(IntPtr hWnd, int msg, int wParam, [MarshalAs(UnmanagedType.LPWStr)] string lParam);
        public static void SetWatermark(this System.Windows.Forms.TextBox textBox, string watermark)
        {
            // wParam 0 hides the hint once the box has focus, and reading Handle creates the
            // window if it does not exist yet.
            SendMessage(textBox.Handle, EM_SETCUEBANNER, 0, watermark);
        }

        //----------设定指定的文本框清除水印
        public static void ClearWatermark(this System.Windows.Forms.TextBox textBox)
        {
            SendMessage(textBox.Handle, EM_SETCUEBANNER, 0, string.Empty);
        }
    }
}
