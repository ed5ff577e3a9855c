namespace TalviVia.Pages
{
    partial class UserAgreement
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserAgreement));
            this.CloseButton = new CCWin.SkinControl.SkinButton();
            this.UserAgreementRichTextBox = new AlphaUtils.AlphaRichTextBox();
            this.SuspendLayout();
            // 
            // CloseButton
            // 
            this.CloseButton.BackColor = System.Drawing.Color.Transparent;
            this.CloseButton.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.CloseButton.DownBack = global::TalviVia.Properties.Resources.loginBtn_click;
            this.CloseButton.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.CloseButton.Font = new System.Drawing.Font("黑体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CloseButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.CloseButton.Location = new System.Drawing.Point(515, 425);
            this.CloseButton.Margin = new System.Windows.Forms.Padding(0);
            this.CloseButton.MouseBack = global::TalviVia.Properties.Resources.loginBtn_hover;
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.NormlBack = global::TalviVia.Properties.Resources.loginBtn_normal;
            this.CloseButton.Radius = 10;
            this.CloseButton.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.CloseButton.Size = new System.Drawing.Size(110, 45);
            this.CloseButton.TabIndex = 43;
            this.CloseButton.Text = "关 闭";
            this.CloseButton.UseVisualStyleBackColor = false;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // UserAgreementRichTextBox
            // 
            this.UserAgreementRichTextBox.AlphaAmount = 128;
            this.UserAgreementRichTextBox.AlphaBackColor = System.Drawing.Color.DarkGray;
            this.UserAgreementRichTextBox.BackColor = System.Drawing.Color.Transparent;
            this.UserAgreementRichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.UserAgreementRichTextBox.CaretColor = System.Drawing.Color.Empty;
            this.UserAgreementRichTextBox.Font = new System.Drawing.Font("黑体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.UserAgreementRichTextBox.ForeColor = System.Drawing.Color.White;
            this.UserAgreementRichTextBox.Location = new System.Drawing.Point(75, 60);
            this.UserAgreementRichTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.UserAgreementRichTextBox.Name = "UserAgreementRichTextBox";
            this.UserAgreementRichTextBox.ReadOnly = true;
            this.UserAgreementRichTextBox.Size = new System.Drawing.Size(550, 345);
            this.UserAgreementRichTextBox.TabIndex = 45;
            this.UserAgreementRichTextBox.Text = "";
            // 
            // UserAgreement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = global::TalviVia.Properties.Resources.download;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(700, 507);
            this.CloseBoxSize = new System.Drawing.Size(25, 25);
            this.CloseDownBack = global::TalviVia.Properties.Resources.close_click;
            this.CloseMouseBack = global::TalviVia.Properties.Resources.close_move;
            this.CloseNormlBack = global::TalviVia.Properties.Resources.close_normal;
            this.Controls.Add(this.UserAgreementRichTextBox);
            this.Controls.Add(this.CloseButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserAgreement";
            this.ShowDrawIcon = false;
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.Load += new System.EventHandler(this.UserAgreement_Load);
            this.ResumeLayout(false);
        }

        private CCWin.SkinControl.SkinButton CloseButton;
        private AlphaUtils.AlphaRichTextBox UserAgreementRichTextBox;
    }
}
