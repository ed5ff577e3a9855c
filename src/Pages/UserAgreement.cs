/*
 * Shows the user agreement in a read-only rich text box assembled from prompt strings in
 * MyClass.Common.Lang_H. The title is centred in a larger font, followed by the subtitle, hint and
 * body, with a right-aligned company name at the end. The strings are captured when the form is
 * constructed, the text is built on Load, and the close button only closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace TalviVia.Pages
{
    public partial class UserAgreement : CCWin.CCSkinMain
    {
        /// <summary>
        /// Field initializers run before the constructor, so Common.Lang_H must already hold the
        /// prompt table when this form is created. The keys are lowercase to match ReadXMLPrompt.
        /// </summary>
        private string title = (string)MyClass.Common.Lang_H["title"];
        private string subtitle = (string)MyClass.Common.Lang_H["subtitle"];
        private string hint = (string)MyClass.Common.Lang_H["hint"];
        /// <summary>
        /// The body is content_1 through content_7 joined in order; string concatenation turns any
        /// missing one into an empty string.
        /// </summary>
        private string content = (string)MyClass.Common.Lang_H["content_1"] + (string)MyClass.Common.Lang_H["content_2"] + (string)MyClass.Common.Lang_H["content_3"] + (string)MyClass.Common.Lang_H["content_4"] + (string)MyClass.Common.Lang_H["content_5"] + (string)MyClass.Common.Lang_H["content_6"] + (string)MyClass.Common.Lang_H["content_7"];
        private string companyname = (string)MyClass.Common.Lang_H["companyname"];
        public UserAgreement()
        {
            InitializeComponent();
        }

        private void UserAgreement_Load(object sender, EventArgs e)
        {
            MyClass.Common.LoadLanguage(null);
            InitUserAgreement();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitUserAgreement()
        {
            // The title is appended first so that the range from 0 to title.Length covers exactly
            // it. That selection then centres its paragraph and gets a 16-pixel font.
            this.UserAgreementRichTextBox.AppendText(title);
            this.UserAgreementRichTextBox.Select(0, title.Length);
            this.UserAgreementRichTextBox.SelectionAlignment = HorizontalAlignment.Center;
            this.UserAgreementRichTextBox.SelectionFont = new Font("黑体", 16, FontStyle.Regular, GraphicsUnit.Pixel, 134);
            this.UserAgreementRichTextBox.AppendText(subtitle);
            this.UserAgreementRichTextBox.AppendText(hint);
            this.UserAgreementRichTextBox.AppendText(content);
            // This must run before companyname is appended, because alignment is a paragraph
            // setting. The start is the end of the text already present, past content's last line
            // break: lengths 4+6+10+100 give 120. It assumes the box holds exactly these four
            // strings.
            this.UserAgreementRichTextBox.Select(title.Length + subtitle.Length + hint.Length + content.Length, companyname.Length);
            this.UserAgreementRichTextBox.SelectionAlignment = HorizontalAlignment.Right;
            this.UserAgreementRichTextBox.AppendText(companyname);
        }
    }
}
