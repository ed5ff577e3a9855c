namespace TalviVia
{
    partial class DownloadForm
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadForm));
            this.PortLabel = new System.Windows.Forms.Label();
            this.ProductLabel = new System.Windows.Forms.Label();
            this.NonStandardLabel = new System.Windows.Forms.Label();
            this.Menu = new CCWin.SkinControl.SkinPanel();
            this.MenuToolStrip = new CCWin.SkinControl.SkinToolStrip();
            this.Language = new System.Windows.Forms.ToolStripDropDownButton();
            this.CN = new System.Windows.Forms.ToolStripMenuItem();
            this.EN = new System.Windows.Forms.ToolStripMenuItem();
            this.MinButton = new System.Windows.Forms.ToolStripButton();
            this.CloseButton = new System.Windows.Forms.ToolStripButton();
            this.WelcomeLabel = new System.Windows.Forms.Label();
            this.StartButton = new CCWin.SkinControl.SkinButton();
            this.StopButton = new CCWin.SkinControl.SkinButton();
            this.StepRichTextBox = new CCWin.SkinControl.SkinAlphaWaterTextBox();
            this.NonStandardComboBox = new TalviVia.MyClass.MyComboBox();
            this.ProductComboBox = new TalviVia.MyClass.MyComboBox();
            this.SerialComboBox = new TalviVia.MyClass.MyComboBox();
            this.DownloadProgressBar = new TalviVia.MyClass.MyProgress();
            this.BurnTimesLabel = new System.Windows.Forms.Label();
            this.ExpiryDateLabel = new System.Windows.Forms.Label();
            this.ExpiryDate = new System.Windows.Forms.Label();
            this.BurnTimes = new System.Windows.Forms.Label();
            this.Menu.SuspendLayout();
            this.MenuToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // PortLabel
            // 
            this.PortLabel.AutoSize = true;
            this.PortLabel.BackColor = System.Drawing.Color.Transparent;
            this.PortLabel.Font = new System.Drawing.Font("黑体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PortLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.PortLabel.Location = new System.Drawing.Point(75, 55);
            this.PortLabel.Margin = new System.Windows.Forms.Padding(0);
            this.PortLabel.Name = "PortLabel";
            this.PortLabel.Size = new System.Drawing.Size(82, 24);
            this.PortLabel.TabIndex = 0;
            this.PortLabel.Text = "串口号";
            // 
            // ProductLabel
            // 
            this.ProductLabel.AutoSize = true;
            this.ProductLabel.BackColor = System.Drawing.Color.Transparent;
            this.ProductLabel.Font = new System.Drawing.Font("黑体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ProductLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.ProductLabel.Location = new System.Drawing.Point(75, 130);
            this.ProductLabel.Margin = new System.Windows.Forms.Padding(0);
            this.ProductLabel.Name = "ProductLabel";
            this.ProductLabel.Size = new System.Drawing.Size(106, 24);
            this.ProductLabel.TabIndex = 37;
            this.ProductLabel.Text = "产品型号";
            // 
            // NonStandardLabel
            // 
            this.NonStandardLabel.AutoSize = true;
            this.NonStandardLabel.BackColor = System.Drawing.Color.Transparent;
            this.NonStandardLabel.Font = new System.Drawing.Font("黑体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.NonStandardLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.NonStandardLabel.Location = new System.Drawing.Point(75, 205);
            this.NonStandardLabel.Margin = new System.Windows.Forms.Padding(0);
            this.NonStandardLabel.Name = "NonStandardLabel";
            this.NonStandardLabel.Size = new System.Drawing.Size(106, 24);
            this.NonStandardLabel.TabIndex = 38;
            this.NonStandardLabel.Text = "产品软件";
            // 
            // Menu
            // 
            this.Menu.BackColor = System.Drawing.Color.Transparent;
            this.Menu.Controls.Add(this.MenuToolStrip);
            this.Menu.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.Menu.DownBack = null;
            this.Menu.Location = new System.Drawing.Point(527, 4);
            this.Menu.Margin = new System.Windows.Forms.Padding(0);
            this.Menu.MouseBack = null;
            this.Menu.Name = "Menu";
            this.Menu.NormlBack = null;
            this.Menu.Size = new System.Drawing.Size(110, 25);
            this.Menu.TabIndex = 39;
            // 
            // MenuToolStrip
            // 
            this.MenuToolStrip.Arrow = System.Drawing.Color.Black;
            this.MenuToolStrip.Back = System.Drawing.Color.White;
            this.MenuToolStrip.BackRadius = 4;
            this.MenuToolStrip.BackRectangle = new System.Drawing.Rectangle(10, 10, 10, 10);
            this.MenuToolStrip.Base = System.Drawing.Color.Transparent;
            this.MenuToolStrip.BaseFore = System.Drawing.Color.Black;
            this.MenuToolStrip.BaseForeAnamorphosis = false;
            this.MenuToolStrip.BaseForeAnamorphosisBorder = 4;
            this.MenuToolStrip.BaseForeAnamorphosisColor = System.Drawing.Color.White;
            this.MenuToolStrip.BaseForeOffset = new System.Drawing.Point(0, 0);
            this.MenuToolStrip.BaseHoverFore = System.Drawing.Color.White;
            this.MenuToolStrip.BaseItemAnamorphosis = true;
            this.MenuToolStrip.BaseItemBorder = System.Drawing.Color.FromArgb(60, 148, 212);
            this.MenuToolStrip.BaseItemBorderShow = true;
            this.MenuToolStrip.BaseItemDown = ((System.Drawing.Image)(resources.GetObject("MenuToolStrip.BaseItemDown")));
            this.MenuToolStrip.BaseItemHover = System.Drawing.Color.FromArgb(60, 148, 212);
            this.MenuToolStrip.BaseItemMouse = ((System.Drawing.Image)(resources.GetObject("MenuToolStrip.BaseItemMouse")));
            this.MenuToolStrip.BaseItemNorml = null;
            this.MenuToolStrip.BaseItemPressed = System.Drawing.Color.FromArgb(60, 148, 212);
            this.MenuToolStrip.BaseItemRadius = 4;
            this.MenuToolStrip.BaseItemRadiusStyle = ((CCWin.SkinClass.RoundStyle)((((CCWin.SkinClass.RoundStyle.LeftTop | CCWin.SkinClass.RoundStyle.LeftBottom) 
            | CCWin.SkinClass.RoundStyle.RightTop) 
            | CCWin.SkinClass.RoundStyle.RightBottom)));
            this.MenuToolStrip.BaseItemSplitter = System.Drawing.Color.FromArgb(60, 148, 212);
            this.MenuToolStrip.BindTabControl = null;
            this.MenuToolStrip.DropDownImageSeparator = System.Drawing.Color.FromArgb(197, 197, 197);
            this.MenuToolStrip.Fore = System.Drawing.Color.Black;
            this.MenuToolStrip.GripMargin = new System.Windows.Forms.Padding(2, 2, 4, 2);
            this.MenuToolStrip.HoverFore = System.Drawing.Color.White;
            this.MenuToolStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.MenuToolStrip.ItemAnamorphosis = true;
            this.MenuToolStrip.ItemBorder = System.Drawing.Color.FromArgb(60, 148, 212);
            this.MenuToolStrip.ItemBorderShow = true;
            this.MenuToolStrip.ItemHover = System.Drawing.Color.FromArgb(60, 148, 212);
            this.MenuToolStrip.ItemPressed = System.Drawing.Color.FromArgb(60, 148, 212);
            this.MenuToolStrip.ItemRadius = 4;
            this.MenuToolStrip.ItemRadiusStyle = ((CCWin.SkinClass.RoundStyle)((((CCWin.SkinClass.RoundStyle.LeftTop | CCWin.SkinClass.RoundStyle.LeftBottom) 
            | CCWin.SkinClass.RoundStyle.RightTop) 
            | CCWin.SkinClass.RoundStyle.RightBottom)));
            this.MenuToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Language,
            this.MinButton,
            this.CloseButton});
            this.MenuToolStrip.Location = new System.Drawing.Point(0, 0);
            this.MenuToolStrip.Name = "MenuToolStrip";
            this.MenuToolStrip.RadiusStyle = ((CCWin.SkinClass.RoundStyle)((((CCWin.SkinClass.RoundStyle.LeftTop | CCWin.SkinClass.RoundStyle.LeftBottom) 
            | CCWin.SkinClass.RoundStyle.RightTop) 
            | CCWin.SkinClass.RoundStyle.RightBottom)));
            this.MenuToolStrip.Size = new System.Drawing.Size(110, 25);
            this.MenuToolStrip.SkinAllColor = true;
            this.MenuToolStrip.TabIndex = 0;
            this.MenuToolStrip.Text = "skinToolStrip1";
            this.MenuToolStrip.TitleAnamorphosis = true;
            this.MenuToolStrip.TitleColor = System.Drawing.Color.FromArgb(209, 228, 236);
            this.MenuToolStrip.TitleRadius = 4;
            this.MenuToolStrip.TitleRadiusStyle = ((CCWin.SkinClass.RoundStyle)((((CCWin.SkinClass.RoundStyle.LeftTop | CCWin.SkinClass.RoundStyle.LeftBottom) 
            | CCWin.SkinClass.RoundStyle.RightTop) 
            | CCWin.SkinClass.RoundStyle.RightBottom)));
            // 
            // Language
            // 
            this.Language.AutoSize = false;
            this.Language.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Language.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CN,
            this.EN});
            this.Language.Image = global::TalviVia.Properties.Resources.drop;
            this.Language.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Language.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.Language.Name = "Language";
            this.Language.ShowDropDownArrow = false;
            this.Language.Size = new System.Drawing.Size(25, 25);
            this.Language.Visible = false;
            this.Language.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.Language_DropDownItemClicked);
            // 
            // CN
            // 
            this.CN.Name = "CN";
            this.CN.Size = new System.Drawing.Size(152, 26);
            this.CN.Text = "简体中文";
            // 
            // EN
            // 
            this.EN.Name = "EN";
            this.EN.Size = new System.Drawing.Size(152, 26);
            this.EN.Text = "English";
            // 
            // MinButton
            // 
            this.MinButton.AutoSize = false;
            this.MinButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.MinButton.Image = global::TalviVia.Properties.Resources.min;
            this.MinButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MinButton.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.MinButton.Name = "MinButton";
            this.MinButton.Size = new System.Drawing.Size(25, 25);
            this.MinButton.Click += new System.EventHandler(this.MinButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.AutoSize = false;
            this.CloseButton.BackColor = System.Drawing.Color.Transparent;
            this.CloseButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CloseButton.Image = global::TalviVia.Properties.Resources.close;
            this.CloseButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CloseButton.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(25, 25);
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // WelcomeLabel
            // 
            this.WelcomeLabel.BackColor = System.Drawing.Color.Transparent;
            this.WelcomeLabel.Font = new System.Drawing.Font("黑体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.WelcomeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.WelcomeLabel.Location = new System.Drawing.Point(0, 395);
            this.WelcomeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.WelcomeLabel.Name = "WelcomeLabel";
            this.WelcomeLabel.Size = new System.Drawing.Size(700, 24);
            this.WelcomeLabel.TabIndex = 40;
            this.WelcomeLabel.Text = "欢迎使用HP-OTA客户端";
            this.WelcomeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // StartButton
            // 
            this.StartButton.BackColor = System.Drawing.Color.Transparent;
            this.StartButton.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.StartButton.DownBack = global::TalviVia.Properties.Resources.loginBtn_click;
            this.StartButton.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.StartButton.Font = new System.Drawing.Font("黑体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.StartButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.StartButton.Location = new System.Drawing.Point(350, 435);
            this.StartButton.Margin = new System.Windows.Forms.Padding(0);
            this.StartButton.MouseBack = global::TalviVia.Properties.Resources.loginBtn_hover;
            this.StartButton.Name = "StartButton";
            this.StartButton.NormlBack = global::TalviVia.Properties.Resources.loginBtn_normal;
            this.StartButton.Radius = 10;
            this.StartButton.RoundStyle = ((CCWin.SkinClass.RoundStyle)((((CCWin.SkinClass.RoundStyle.LeftTop | CCWin.SkinClass.RoundStyle.LeftBottom) 
            | CCWin.SkinClass.RoundStyle.RightTop) 
            | CCWin.SkinClass.RoundStyle.RightBottom)));
            this.StartButton.Size = new System.Drawing.Size(112, 45);
            this.StartButton.TabIndex = 41;
            this.StartButton.Text = "升 级";
            this.StartButton.UseVisualStyleBackColor = false;
            this.StartButton.Click += new System.EventHandler(this.StartButton_Click);
            this.StartButton.MouseLeave += new System.EventHandler(this.StartButton_MouseLeave);
            this.StartButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.StartButton_MouseMove);
            // 
            // StopButton
            // 
            this.StopButton.BackColor = System.Drawing.Color.Transparent;
            this.StopButton.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.StopButton.DownBack = global::TalviVia.Properties.Resources.loginBtn_click;
            this.StopButton.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.StopButton.Font = new System.Drawing.Font("黑体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.StopButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.StopButton.Location = new System.Drawing.Point(513, 435);
            this.StopButton.Margin = new System.Windows.Forms.Padding(0);
            this.StopButton.MouseBack = global::TalviVia.Properties.Resources.loginBtn_hover;
            this.StopButton.Name = "StopButton";
            this.StopButton.NormlBack = global::TalviVia.Properties.Resources.loginBtn_normal;
            this.StopButton.Radius = 10;
            this.StopButton.RoundStyle = ((CCWin.SkinClass.RoundStyle)((((CCWin.SkinClass.RoundStyle.LeftTop | CCWin.SkinClass.RoundStyle.LeftBottom) 
            | CCWin.SkinClass.RoundStyle.RightTop) 
            | CCWin.SkinClass.RoundStyle.RightBottom)));
            this.StopButton.Size = new System.Drawing.Size(112, 45);
            this.StopButton.TabIndex = 42;
            this.StopButton.Text = "取 消";
            this.StopButton.UseVisualStyleBackColor = false;
            this.StopButton.Click += new System.EventHandler(this.StopButton_Click);
            // 
            // StepRichTextBox
            // 
            this.StepRichTextBox.BackAlpha = ((byte)(64));
            this.StepRichTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(169)))), ((int)(((byte)(169)))));
            this.StepRichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.StepRichTextBox.Font = new System.Drawing.Font("黑体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.StepRichTextBox.ForeColor = System.Drawing.Color.White;
            this.StepRichTextBox.Location = new System.Drawing.Point(350, 55);
            this.StepRichTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.StepRichTextBox.Multiline = true;
            this.StepRichTextBox.Name = "StepRichTextBox";
            this.StepRichTextBox.ReadOnly = true;
            this.StepRichTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.StepRichTextBox.Size = new System.Drawing.Size(275, 320);
            this.StepRichTextBox.TabIndex = 43;
            this.StepRichTextBox.WaterColor = System.Drawing.Color.Transparent;
            this.StepRichTextBox.WaterFont = new System.Drawing.Font("微软雅黑", 8.5F);
            this.StepRichTextBox.WaterText = "";
            // 
            // NonStandardComboBox
            // 
            this.NonStandardComboBox.BackColor = System.Drawing.Color.Black;
            this.NonStandardComboBox.BackgroundImage = global::TalviVia.Properties.Resources.loginBtn_hover;
            this.NonStandardComboBox.Color1 = System.Drawing.Color.White;
            this.NonStandardComboBox.Color2 = System.Drawing.Color.DimGray;
            this.NonStandardComboBox.Color3 = System.Drawing.Color.White;
            this.NonStandardComboBox.Color4 = System.Drawing.Color.PaleGoldenrod;
            this.NonStandardComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.NonStandardComboBox.DropDownHeight = 200;
            this.NonStandardComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.NonStandardComboBox.DropDownWidth = 255;
            this.NonStandardComboBox.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.NonStandardComboBox.IsDroppedDown = false;
            this.NonStandardComboBox.Location = new System.Drawing.Point(80, 230);
            this.NonStandardComboBox.Margin = new System.Windows.Forms.Padding(0);
            this.NonStandardComboBox.MaxDropDownItems = 20;
            this.NonStandardComboBox.Name = "NonStandardComboBox";
            this.NonStandardComboBox.SelectedIndex = -1;
            this.NonStandardComboBox.SelectedItem = null;
            this.NonStandardComboBox.Size = new System.Drawing.Size(255, 32);
            this.NonStandardComboBox.Soreted = false;
            this.NonStandardComboBox.TabIndex = 49;
            this.NonStandardComboBox.SelectedIndexChanged += new System.EventHandler(this.NonStandardComboBox_SelectedIndexChanged);
            // 
            // ProductComboBox
            // 
            this.ProductComboBox.BackColor = System.Drawing.Color.Black;
            this.ProductComboBox.BackgroundImage = global::TalviVia.Properties.Resources.loginBtn_hover;
            this.ProductComboBox.Color1 = System.Drawing.Color.White;
            this.ProductComboBox.Color2 = System.Drawing.Color.DimGray;
            this.ProductComboBox.Color3 = System.Drawing.Color.White;
            this.ProductComboBox.Color4 = System.Drawing.Color.PaleGoldenrod;
            this.ProductComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.ProductComboBox.DropDownHeight = 200;
            this.ProductComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ProductComboBox.DropDownWidth = 255;
            this.ProductComboBox.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ProductComboBox.IsDroppedDown = false;
            this.ProductComboBox.Location = new System.Drawing.Point(80, 155);
            this.ProductComboBox.Margin = new System.Windows.Forms.Padding(0);
            this.ProductComboBox.MaxDropDownItems = 20;
            this.ProductComboBox.Name = "ProductComboBox";
            this.ProductComboBox.SelectedIndex = -1;
            this.ProductComboBox.SelectedItem = null;
            this.ProductComboBox.Size = new System.Drawing.Size(255, 32);
            this.ProductComboBox.Soreted = false;
            this.ProductComboBox.TabIndex = 48;
            this.ProductComboBox.SelectedIndexChanged += new System.EventHandler(this.ProductComboBox_SelectedIndexChanged);
            // 
            // SerialComboBox
            // 
            this.SerialComboBox.BackColor = System.Drawing.Color.Black;
            this.SerialComboBox.BackgroundImage = global::TalviVia.Properties.Resources.loginBtn_hover;
            this.SerialComboBox.Color1 = System.Drawing.Color.White;
            this.SerialComboBox.Color2 = System.Drawing.Color.DimGray;
            this.SerialComboBox.Color3 = System.Drawing.Color.Black;
            this.SerialComboBox.Color4 = System.Drawing.Color.PaleGoldenrod;
            this.SerialComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.SerialComboBox.DropDownHeight = 200;
            this.SerialComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SerialComboBox.DropDownWidth = 255;
            this.SerialComboBox.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.SerialComboBox.ForeColor = System.Drawing.Color.White;
            this.SerialComboBox.IsDroppedDown = false;
            this.SerialComboBox.Location = new System.Drawing.Point(80, 80);
            this.SerialComboBox.Margin = new System.Windows.Forms.Padding(0);
            this.SerialComboBox.MaxDropDownItems = 20;
            this.SerialComboBox.Name = "SerialComboBox";
            this.SerialComboBox.SelectedIndex = -1;
            this.SerialComboBox.SelectedItem = null;
            this.SerialComboBox.Size = new System.Drawing.Size(255, 32);
            this.SerialComboBox.Soreted = false;
            this.SerialComboBox.TabIndex = 47;
            this.SerialComboBox.Click += new System.EventHandler(this.SerialComboBox_Click);
            // 
            // DownloadProgressBar
            // 
            this.DownloadProgressBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.DownloadProgressBar.ForeColor = System.Drawing.Color.White;
            this.DownloadProgressBar.Location = new System.Drawing.Point(79, 454);
            this.DownloadProgressBar.Margin = new System.Windows.Forms.Padding(0);
            this.DownloadProgressBar.Name = "DownloadProgressBar";
            this.DownloadProgressBar.Size = new System.Drawing.Size(256, 26);
            this.DownloadProgressBar.TabIndex = 46;
            // 
            // BurnTimesLabel
            // 
            this.BurnTimesLabel.AutoSize = true;
            this.BurnTimesLabel.BackColor = System.Drawing.Color.Transparent;
            this.BurnTimesLabel.Font = new System.Drawing.Font("黑体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BurnTimesLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.BurnTimesLabel.Location = new System.Drawing.Point(75, 280);
            this.BurnTimesLabel.Margin = new System.Windows.Forms.Padding(0);
            this.BurnTimesLabel.Name = "BurnTimesLabel";
            this.BurnTimesLabel.Size = new System.Drawing.Size(103, 15);
            this.BurnTimesLabel.TabIndex = 50;
            this.BurnTimesLabel.Text = "剩余烧录次数";
            // 
            // ExpiryDateLabel
            // 
            this.ExpiryDateLabel.AutoSize = true;
            this.ExpiryDateLabel.BackColor = System.Drawing.Color.Transparent;
            this.ExpiryDateLabel.Font = new System.Drawing.Font("黑体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ExpiryDateLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.ExpiryDateLabel.Location = new System.Drawing.Point(75, 315);
            this.ExpiryDateLabel.Margin = new System.Windows.Forms.Padding(0);
            this.ExpiryDateLabel.Name = "ExpiryDateLabel";
            this.ExpiryDateLabel.Size = new System.Drawing.Size(71, 15);
            this.ExpiryDateLabel.TabIndex = 52;
            this.ExpiryDateLabel.Text = "截止日期";
            // 
            // ExpiryDate
            // 
            this.ExpiryDate.BackColor = System.Drawing.Color.Transparent;
            this.ExpiryDate.Font = new System.Drawing.Font("黑体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ExpiryDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.ExpiryDate.Location = new System.Drawing.Point(245, 315);
            this.ExpiryDate.Margin = new System.Windows.Forms.Padding(0);
            this.ExpiryDate.Name = "ExpiryDate";
            this.ExpiryDate.Size = new System.Drawing.Size(90, 15);
            this.ExpiryDate.TabIndex = 53;
            this.ExpiryDate.Text = "2022-07-28";
            this.ExpiryDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BurnTimes
            // 
            this.BurnTimes.BackColor = System.Drawing.Color.Transparent;
            this.BurnTimes.Font = new System.Drawing.Font("黑体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BurnTimes.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.BurnTimes.Location = new System.Drawing.Point(245, 280);
            this.BurnTimes.Margin = new System.Windows.Forms.Padding(0);
            this.BurnTimes.Name = "BurnTimes";
            this.BurnTimes.Size = new System.Drawing.Size(90, 15);
            this.BurnTimes.TabIndex = 54;
            this.BurnTimes.Text = "0";
            this.BurnTimes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // DownloadForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::TalviVia.Properties.Resources.download;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(700, 507);
            this.CloseBoxSize = new System.Drawing.Size(25, 25);
            this.CloseDownBack = ((System.Drawing.Image)(resources.GetObject("$this.CloseDownBack")));
            this.CloseMouseBack = ((System.Drawing.Image)(resources.GetObject("$this.CloseMouseBack")));
            this.CloseNormlBack = ((System.Drawing.Image)(resources.GetObject("$this.CloseNormlBack")));
            this.ControlBox = false;
            this.Controls.Add(this.BurnTimes);
            this.Controls.Add(this.ExpiryDate);
            this.Controls.Add(this.ExpiryDateLabel);
            this.Controls.Add(this.BurnTimesLabel);
            this.Controls.Add(this.NonStandardComboBox);
            this.Controls.Add(this.ProductComboBox);
            this.Controls.Add(this.SerialComboBox);
            this.Controls.Add(this.DownloadProgressBar);
            this.Controls.Add(this.StepRichTextBox);
            this.Controls.Add(this.StopButton);
            this.Controls.Add(this.StartButton);
            this.Controls.Add(this.WelcomeLabel);
            this.Controls.Add(this.Menu);
            this.Controls.Add(this.NonStandardLabel);
            this.Controls.Add(this.ProductLabel);
            this.Controls.Add(this.PortLabel);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MiniDownBack = ((System.Drawing.Image)(resources.GetObject("$this.MiniDownBack")));
            this.MinimizeBox = false;
            this.MiniMouseBack = ((System.Drawing.Image)(resources.GetObject("$this.MiniMouseBack")));
            this.MiniNormlBack = ((System.Drawing.Image)(resources.GetObject("$this.MiniNormlBack")));
            this.MiniSize = new System.Drawing.Size(25, 25);
            this.Name = "DownloadForm";
            this.Shadow = false;
            this.ShadowColor = System.Drawing.Color.White;
            this.ShowDrawIcon = false;
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.TitleColor = System.Drawing.Color.White;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DownloadForm_FormClosing);
            this.Load += new System.EventHandler(this.DownloadForm_Load);
            this.Menu.ResumeLayout(false);
            this.Menu.PerformLayout();
            this.MenuToolStrip.ResumeLayout(false);
            this.MenuToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label PortLabel;
        private System.Windows.Forms.Label ProductLabel;
        private System.Windows.Forms.Label NonStandardLabel;
        private CCWin.SkinControl.SkinPanel Menu;
        private CCWin.SkinControl.SkinToolStrip MenuToolStrip;
        private System.Windows.Forms.ToolStripDropDownButton Language;
        private System.Windows.Forms.ToolStripButton MinButton;
        private System.Windows.Forms.ToolStripButton CloseButton;
        private System.Windows.Forms.ToolStripMenuItem CN;
        private System.Windows.Forms.ToolStripMenuItem EN;
        private System.Windows.Forms.Label WelcomeLabel;
        private CCWin.SkinControl.SkinButton StartButton;
        private CCWin.SkinControl.SkinButton StopButton;
        private CCWin.SkinControl.SkinAlphaWaterTextBox StepRichTextBox;
        private TalviVia.MyClass.MyProgress DownloadProgressBar;
        private TalviVia.MyClass.MyComboBox SerialComboBox;
        private TalviVia.MyClass.MyComboBox ProductComboBox;
        private TalviVia.MyClass.MyComboBox NonStandardComboBox;
        private System.Windows.Forms.Label BurnTimesLabel;
        private System.Windows.Forms.Label ExpiryDateLabel;
        private System.Windows.Forms.Label ExpiryDate;
        private System.Windows.Forms.Label BurnTimes;
    }
}
