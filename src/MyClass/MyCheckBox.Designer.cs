namespace TalviVia.MyClass
{
    partial class MyCheckBox
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.checkFlow = new System.Windows.Forms.FlowLayoutPanel();
            this.checkImg = new System.Windows.Forms.PictureBox();
            this.checkLabel = new System.Windows.Forms.Label();
            this.checkFlow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkImg)).BeginInit();
            this.SuspendLayout();
            // 
            // checkFlow
            // 
            this.checkFlow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkFlow.AutoSize = true;
            this.checkFlow.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.checkFlow.Controls.Add(this.checkImg);
            this.checkFlow.Controls.Add(this.checkLabel);
            this.checkFlow.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.checkFlow.Location = new System.Drawing.Point(78, 0);
            this.checkFlow.Margin = new System.Windows.Forms.Padding(0);
            this.checkFlow.Name = "checkFlow";
            this.checkFlow.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.checkFlow.Size = new System.Drawing.Size(112, 25);
            this.checkFlow.TabIndex = 3;
            // 
            // checkImg
            // 
            this.checkImg.BackgroundImage = global::TalviVia.Properties.Resources._unchecked;
            this.checkImg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkImg.Location = new System.Drawing.Point(87, 0);
            this.checkImg.Margin = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.checkImg.Name = "checkImg";
            this.checkImg.Size = new System.Drawing.Size(25, 25);
            this.checkImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.checkImg.TabIndex = 1;
            this.checkImg.TabStop = false;
            this.checkImg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown);
            // 
            // checkLabel
            // 
            this.checkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkLabel.AutoSize = true;
            this.checkLabel.Font = new System.Drawing.Font("黑体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkLabel.Location = new System.Drawing.Point(0, 6);
            this.checkLabel.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.checkLabel.Name = "checkLabel";
            this.checkLabel.Size = new System.Drawing.Size(80, 18);
            this.checkLabel.TabIndex = 0;
            this.checkLabel.Text = "记住密码";
            this.checkLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.checkLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown);
            // 
            // MyCheckBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.Controls.Add(this.checkFlow);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MyCheckBox";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Size = new System.Drawing.Size(200, 25);
            this.checkFlow.ResumeLayout(false);
            this.checkFlow.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkImg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel checkFlow;
        private System.Windows.Forms.PictureBox checkImg;
        private System.Windows.Forms.Label checkLabel;
    }
}
