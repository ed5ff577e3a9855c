using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.NetworkInformation;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Data;
using System.Web;
using TalviVia.MyClass;
using TalviVia.Properties;
using Newtonsoft.Json;

namespace TalviVia.Pages
{
    public class Login : CCWin.CCSkinMain
    {
        MyClass.OpaqueCommand opaqueCommand = new MyClass.OpaqueCommand();

        private bool f_loginSuccess;
        private UserAgreement userAgreement;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label UserAgreementLabel;
        private System.Windows.Forms.PictureBox LogoPic;
        private System.Windows.Forms.Label HintLabel;
        private CCWin.SkinControl.SkinPanel Menu;
        private CCWin.SkinControl.SkinToolStrip MenuToolStrip;
        private System.Windows.Forms.ToolStripButton MinButton;
        private System.Windows.Forms.ToolStripButton CloseButton;
        private System.Windows.Forms.ToolStripDropDownButton Language;
        private System.Windows.Forms.ToolStripMenuItem CN;
        private System.Windows.Forms.ToolStripMenuItem EN;
        private CCWin.SkinControl.SkinGroupBox userInfoGroupBox;
        private System.Windows.Forms.Label CompanyNameLabel;
        private System.Windows.Forms.PictureBox userPictureBox;
        private System.Windows.Forms.PictureBox passwordPictureBox;
        private CCWin.SkinControl.SkinButton LoginButton;
        private System.Windows.Forms.FlowLayoutPanel agreementFlow;
        private System.Windows.Forms.FlowLayoutPanel passwordFlow;
        private System.Windows.Forms.FlowLayoutPanel usernameFlow;
        private CCWin.SkinControl.SkinAlphaWaterTextBox UserNameTextBox;
        private CCWin.SkinControl.SkinAlphaWaterTextBox PasswordTextBox;
        private MyClass.MyCheckBox RememberCheckBox;

        public Login()
        {
            InitializeComponent();
        }

        private void Login_Load(object sender, EventArgs e)
        {
            // Failures here go only to the console. A throw in InitPage or LoadProfile skips the
            // rest, and no saved user is shown.
            try
            {
                InitPage();
                LoginConfig.LoadProfile();
                // The boot files' MD5 come before the saved user, whose restore may throw.
                CalBootInfo();
                InitUserInfo();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        //初始化页面信息
        private void InitPage()
        {
            Icon = null;    //无图标
            this.BackgroundImage = Resources.login;
            //语言显示----------------------
            string lang = LanguageXML.GetDefaultLanguage();
            // Any other code leaves both items unchecked but is still passed to LoadLanguage.
            if (lang.Equals("CN"))
            {
                CN.Checked = true;
                EN.Checked = false;
            }
            else if (lang.Equals("EN"))
            {
                CN.Checked = false;
                EN.Checked = true;
            }
            //-------------------------------
            Common.LoadLanguage(lang);
            // Set after LoadLanguage has reloaded Lang_H so they show the new language.
            UserNameTextBox.WaterText = (string)Common.Lang_H["username_water"];
            PasswordTextBox.WaterText = (string)Common.Lang_H["password_water"];
            RememberCheckBox.CheckText = (string)Common.Lang_H["remember_password"];
        }

        //获取当前配置信息
        private void InitUserInfo()
        {
            string isSave = EncryptHelper.RSA_Decrypt(LoginConfig.G_ISSAVE);
            string userName = EncryptHelper.RSA_Decrypt(LoginConfig.G_USERNAME);
            string passWord = EncryptHelper.RSA_Decrypt(LoginConfig.G_PASSWORD);
            UserNameTextBox.Text = userName;
            // Only the exact text "YES" restores the password; any other text clears it.
            if(isSave == "YES")
            {
                RememberCheckBox.Checked = true;
                PasswordTextBox.Text = passWord;
            }
            else
            {
                RememberCheckBox.Checked = false;
                PasswordTextBox.Text = "";
            }
        }

        //登录按钮
        private void LoginButton_Click(object sender, EventArgs e)
        {
            HintInvisible();
            if (CheckInput())
            {
                // Saved before the login runs, so the entered user, and a remembered password, are
                // kept even when the login fails.
                SaveUserInfo();
                // The network calls run off the UI thread so the window stays responsive; every
                // control access there goes through Invoke.
                Thread thread = new Thread(LoginEvent);
                thread.Start();
            }  
            else
                HintVisible((string)Common.Lang_H["checknull"]);
        }

        //保存密码
        private void SaveUserInfo()
        {
            if (RememberCheckBox.Checked)
            {
                LoginConfig.G_ISSAVE = EncryptHelper.RSA_Encryption("YES");
                LoginConfig.G_USERNAME = EncryptHelper.RSA_Encryption(UserNameTextBox.Text.Trim());
                LoginConfig.G_PASSWORD = EncryptHelper.RSA_Encryption(PasswordTextBox.Text.Trim());
            }
            else
            {
                LoginConfig.G_ISSAVE = EncryptHelper.RSA_Encryption("NO");
                LoginConfig.G_USERNAME = EncryptHelper.RSA_Encryption(UserNameTextBox.Text.Trim());
                LoginConfig.G_PASSWORD = EncryptHelper.RSA_Encryption("");
            }
            LoginConfig.SaveProfile();
        }

        //输入检测
        private bool CheckInput()
        {
            string username = UserNameTextBox.Text.Trim();
            string password = PasswordTextBox.Text.Trim();
            // Both fields are tested after Trim, so input of only spaces counts as empty.
            if (username == "" || username == null)
                return false;
            if (password == "" || password == null)
                return false;
            return true;
        }

        //登录
        private void LoginEvent(object obj)
        {
            // Disables the inputs and the button. Each failure path calls Load_Stop; on success
            // the form closes instead.
            Load_Start();
            string uuid = UUID.GetUUID();
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            // Controls are read through Invoke because this runs on a worker thread.
            string name = HttpUtility.UrlEncode((string)this.Invoke(new Func<string>(() => UserNameTextBox.Text.Trim())), Encoding.UTF8);
            string password = HttpUtility.UrlEncode((string)this.Invoke(new Func<string>(() => PasswordTextBox.Text.Trim())), Encoding.UTF8);
            // Name and password are URL-encoded before RSA, and CreatePostHttpResponse encodes the
            // values once more.
            parameters.Add("username", EncryptHelper.RSA_Encryption(name));
            parameters.Add("password", EncryptHelper.RSA_Encryption(password));
            parameters.Add("uuid", uuid);
            string url = Common.BaseUrl + "login";
            try
            {
                HttpWebResponse response = Http.CreatePostHttpResponse(url, parameters, 10000, null, null);
                if (response == null)
                {
                    Load_Stop();
                    HintVisible((string)Common.Lang_H["network_hint"]);
                    return;
                }
                LoginJson loginJson = JsonExplain.StrToJson<LoginJson>(Http.GetResponseString(response));
                // Stored before the status check, so it is replaced even when the login is
                // refused.
                Common.vkey = loginJson.vkey;
                if (loginJson.status == "1")           //登录成功
                {
                    // Boot files are refreshed before the product calls. A boot failure only shows
                    // a hint and does not stop the login.
                    GetBootInfo();
                    // Both calls must succeed, and the && skips GetProductInfo when the model call
                    // fails. Every failure path has already stopped the loader and shown its hint.
                    if (GetProductModel() && GetProductInfo())
                    {
                        LoginSuccess();
                    }
                }
                else if (loginJson.status == "2")      //密码校验未通过
                {
                    Load_Stop();
                    HintVisible((string)Common.Lang_H["login_err_1"]);
                }
                else if (loginJson.status == "3")      //账号未授权
                {
                    Load_Stop();
                    HintVisible((string)Common.Lang_H["login_err_2"]);
                }
                else if (loginJson.status == "4")      //该账户绑定MAC与本机不一致
                {
                    Load_Stop();
                    HintVisible((string)Common.Lang_H["login_err_3"]);
                }
                else if (loginJson.status == "5")      //该账户绑定UUID与本机不一致
                {
                    Load_Stop();
                    HintVisible((string)Common.Lang_H["login_err_4"]);
                }
                else
                {
                    Load_Stop();
                    HintVisible((string)Common.Lang_H["login_err_5"]);
                }
            }
            catch (Exception err)
            {
                Load_Stop();
                Common.log.Error("登录网络异常：" + err.Message);
                HintVisible((string)Common.Lang_H["check_network"]);
            }
        }

        /// <summary>
        /// n is the 1-based line holding the column names; earlier lines are skipped and each later
        /// line becomes a row. Fields are split at every comma, with no quoting. A repeated name
        /// gets its index appended: "a,b,a" gives columns a, b, a2. A row with more fields than the
        /// header throws.
        /// </summary>
        public static DataTable CsvToDataTable(string filePath,int n)
        {
            DataTable dataTable = new DataTable();
            StreamReader sr = new System.IO.StreamReader(filePath, System.Text.Encoding.Default, false);
            int j= 0;
            while (!sr.EndOfStream)
            {
                j++;
                string str = sr.ReadLine();
                string[] ColumnValues = str.Split(new char[] { ',' });
                #region
                if (j == n)
                {
                    for (int l = 0; l < ColumnValues.Length; l++)
                    {
                        DataColumn column = new DataColumn();
                        column.DataType = Type.GetType("System.String");
                        column.ColumnName = ColumnValues[l];
                        if (dataTable.Columns.Contains(ColumnValues[l]))
                        {
                            column.ColumnName = ColumnValues[l] + l.ToString();
                        }
                        dataTable.Columns.Add(column);
                    }
                }
                #endregion
                if (j >= n + 1)
                {
                    DataRow row = dataTable.NewRow();
                    for (int m = 0; m < ColumnValues.Length; m++)
                    {
                        row[m] = ColumnValues[m];
                    }
                    dataTable.Rows.Add(row);
                }
            }
            sr.Close();
            return dataTable;
        }
        //获取产品型号
        private bool GetProductModel()
        {
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("vkey", Common.vkey);

            // Only status "1" returns true; every other status stops the loader and shows its
            // hint.
            string url = Common.BaseUrl + "findProductByPc";
            {
                try
                {
                    HttpWebResponse response = Http.CreatePostHttpResponse(url, parameters, 10000, null, null);
                    if (response == null)
                    {
                        Load_Stop();
                        HintVisible((string)Common.Lang_H["network_hint"]);
                        return false;
                    }
                    Common.productModelJson = JsonExplain.StrToJson<ProductModelJson>(Http.GetResponseString(response));
                    if (Common.productModelJson.status.Equals("1"))       //获取成功
                    {
                        return true;
                    }
                    else if (Common.productModelJson.status.Equals("2"))   //vkey参数对应账号未激活
                    {
                        Load_Stop();
                        HintVisible((string)Common.Lang_H["pro_err_1"]);
                    }
                    else if (Common.productModelJson.status.Equals("4"))   //该账户绑定MAC与本机不一致
                    {
                        Load_Stop();
                        HintVisible((string)Common.Lang_H["pro_err_2"]);
                    }
                    else        //用户量超时
                    {
                        Load_Stop();
                        HintVisible((string)Common.Lang_H["pro_err_3"]);
                    }
                }
                catch (Exception err)
                {
                    Load_Stop();
                    Common.log.Error("产品型号获取网络异常：" + err.Message);
                    HintVisible((string)Common.Lang_H["check_network"]);
                }
            }
            return false;
        }
        //获取产品信息
        private bool GetProductInfo()
        {
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("vkey", Common.vkey);

            string url = Common.BaseUrl + "getShaoLuMsg";
            {
                try
                {
                    HttpWebResponse response = Http.CreatePostHttpResponse(url, parameters, 10000, null, null);
                    if (response == null)
                    {
                        Load_Stop();
                        HintVisible((string)Common.Lang_H["network_hint"]);
                        return false;
                    }
                    ProductInfoJson productInfoJson = JsonExplain.StrToJson<ProductInfoJson>(Http.GetResponseString(response));
                    // Cleared and refilled before the status is checked, so a refused answer still
                    // replaces the dictionary. Add throws on a repeated authCode, and the catch
                    // below then shows the network hint.
                    Common.productInfoDic.Clear();
                    foreach (ProductInfo productInfo in productInfoJson.list)
                    {
                        Common.productInfoDic.Add(productInfo.authCode, productInfo);
                    }
                    if (productInfoJson.status.Equals("1"))       //获取成功
                    {
                        return true;
                    }
                    else if (productInfoJson.status.Equals("2"))   //vkey参数对应账号未激活
                    {
                        Load_Stop();
                        HintVisible((string)Common.Lang_H["pro_err_1"]);
                    }
                    else if (productInfoJson.status.Equals("4"))   //该账户绑定MAC与本机不一致
                    {
                        Load_Stop();
                        HintVisible((string)Common.Lang_H["pro_err_2"]);
                    }
                    else        //用户量超时
                    {
                        Load_Stop();
                        HintVisible((string)Common.Lang_H["pro_err_3"]);
                    }
                }
                catch (Exception err)
                {
                    Load_Stop();
                    Common.log.Error("产品烧录信息获取网络异常：" + err.Message);
                    HintVisible((string)Common.Lang_H["check_network"]);
                }
            }
            return false;
        }
        //获取Boot
        private void GetBootInfo()
        {
            string url = Common.BaseUrl + "findBootList";
            try
            {
                // No Load_Stop in this method: the loader keeps running because the login goes on
                // to the product calls.
                HttpWebResponse response = Http.CreatePostHttpResponse(url, null, 10000, null, null);
                if (response == null)
                {
                    HintVisible((string)Common.Lang_H["network_hint"]);
                    return;
                }
                BootJson bootJson = JsonExplain.StrToJson<BootJson>(Http.GetResponseString(response));
                if (bootJson.status.Equals("1"))
                {
                    UpdateBoot(bootJson);
                }
                else
                    HintVisible((string)Common.Lang_H["boot_err"]);
            }
            catch (Exception err)
            {
                Common.log.Error("Boot获取网络异常：" + err.Message);
                HintVisible((string)Common.Lang_H["check_network"]);
            }
        }
        //Boot更新
        private void UpdateBoot(BootJson bootJson)
        {
            // The same folder CalBootInfo hashes, built from the current directory rather than the
            // executable's folder. The two must match for the MD5 comparison to hold.
            string root = System.Environment.CurrentDirectory + @"\Res\DATA";
            foreach (BootContent bootContent in bootJson.content)
            {
                string bootPath = ResolveBootPath(root, bootContent.bootName);
                if (bootPath == null)
                {
                    Common.log.Error("Boot文件名无效：" + bootContent.bootName);
                    continue;
                }
                // Checked first because bootHash holds only the files found at start. An unknown
                // name is downloaded with no comparison.
                if (Common.bootList.Contains(bootContent.bootName))
                {
                    if (!bootContent.MD5.Equals(Common.bootHash[bootContent.bootName]))     //MD5不匹配
                    {
                        Http.FileDownload(bootContent.bootUrl, bootPath);
                    }
                }
                else
                {
                    Http.FileDownload(bootContent.bootUrl, bootPath);
                }
            }
        }

        //Boot文件路径，须位于Boot目录内
        private static string ResolveBootPath(string root, string bootName)
        {
            // Names with separators or other invalid characters are refused before any path is
            // built.
            if (string.IsNullOrEmpty(bootName) || bootName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                return null;
            string baseDir = Path.GetFullPath(root).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // Example: with root C:\app\Res\DATA, "a.bin" gives C:\app\Res\DATA\a.bin and is kept,
            // while ".." resolves to C:\app\Res and is refused. A target equal to the folder
            // itself is refused too. Case is ignored, as in Windows paths.
            string target = Path.GetFullPath(Path.Combine(baseDir, bootName));
            if (!target.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase) || target.Length == baseDir.Length)
                return null;
            return target;
        }

        //登录成功
        private void LoginSuccess()
        {
            this.Invoke(new MethodInvoker(() =>
            {
                // Set before Close so Login_FormClosing lets this close through without the quit
                // prompt.
                f_loginSuccess = true;
                DownloadForm downloadForm = new DownloadForm();
                downloadForm.Show();
                Close();
            }));
        }

        //启动加载界面
        private void Load_Start()
        {
            this.Invoke(new MethodInvoker(() =>
            {
                UserNameTextBox.Enabled = false;
                PasswordTextBox.Enabled = false;
                LoginButton.Enabled = false;
                LoginButton.NormlBack = Resources.loginBtn_click;
                // With alpha 0 the window stays visible under the layer while the layer blocks its
                // clicks.
                opaqueCommand.ShowOpaqueLayer(this, 0, true, Color.White);
            }));
        }

        //关闭加载界面
        private void Load_Stop()
        {
            this.Invoke(new MethodInvoker(() =>
            {
                UserNameTextBox.Enabled = true;
                PasswordTextBox.Enabled = true;
                LoginButton.Enabled = true;
                LoginButton.NormlBack = Resources.loginBtn_normal;
                opaqueCommand.HideOpaqueLayer();
            }));
        }

        //错误提示
        private void HintVisible(string str)
        {
            // Invoke lets worker-thread calls update the label; from the UI thread it runs
            // directly.
            this.Invoke(new MethodInvoker(() =>
            {
                HintLabel.Text = str;
            }));
        }

        //消除错误提示
        private void HintInvisible()
        {
            this.Invoke(new MethodInvoker(() =>
            {
                HintLabel.Text = "";
            }));
        }

        /// <summary>
        /// 关闭窗口退出程序
        /// </summary>
        private void Login_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (f_loginSuccess)
            {
                // Reset so a later close goes through the quit prompt again.
                f_loginSuccess = false;
                return;
            }
            if (System.Windows.Forms.MessageBox.Show(this, "真的要退出程序吗？", "退出程序", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // Kill ends the process at once, worker threads included.
                Process.GetCurrentProcess().Kill();
                Environment.Exit(Environment.ExitCode);
            }
            else
                e.Cancel = true;
        }

        //计算Boot的MD5值
        private void CalBootInfo()
        {
            Common.bootList.Clear();
            Common.bootHash.Clear();
            // Only top-level files are read. A missing folder throws here; Login_Load catches it
            // and the saved user is then not restored.
            String root = System.Environment.CurrentDirectory + @"\Res\DATA";
            DirectoryInfo folder = new DirectoryInfo(root);
            foreach (FileInfo file in folder.GetFiles())
            {
                // The stream is closed only after GetFileMD5 returns.
                FileStream bootFile = new FileStream(root + @"\" + file.Name, FileMode.Open, FileAccess.Read);
                string str = EncryptHelper.GetFileMD5(bootFile);
                Common.bootList.Add(file.Name);
                // Keys are file names, unique within one folder, so Add cannot collide after the
                // Clear above.
                Common.bootHash.Add(file.Name, str);
                bootFile.Close();
            }
        }
        //--------------SkinMainMenu监听----------------------------------
        //点击LOGO
        private void LogoPic_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example/");
        }
        //点击用户协议
        private void UserAgreement_Click(object sender, EventArgs e)
        {
            // Only one agreement window at a time; a closed, disposed one is replaced on the next
            // click.
            if (userAgreement == null || userAgreement.IsDisposed)
            {
                userAgreement = new UserAgreement();
                userAgreement.Show(this);
            }
        }
        //最小化
        private void MinButton_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;    //窗口最小化
        }
        //关闭
        private void CloseButton_Click(object sender, EventArgs e)
        {
            // Ends the process without the quit prompt of Login_FormClosing.
            Process.GetCurrentProcess().Kill();
            System.Environment.Exit(System.Environment.ExitCode);
        }
        //选择语言
        private void Language_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The item names double as the language codes passed to LoadLanguage.
            if (e.ClickedItem.Name.Equals("CN"))
            {
                CN.Checked = true;
                EN.Checked = false;
            }
            else if (e.ClickedItem.Name.Equals("EN"))
            {
                CN.Checked = false;
                EN.Checked = true;
            }
            // As in InitPage, the hints are set after LoadLanguage has reloaded Lang_H.
            Common.LoadLanguage(e.ClickedItem.Name);
            UserNameTextBox.WaterText = (string)Common.Lang_H["username_water"];
            PasswordTextBox.WaterText = (string)Common.Lang_H["password_water"];
            RememberCheckBox.CheckText = (string)Common.Lang_H["remember_password"];
        }
        //进入Button
        private void LoginButton_MouseLeave(object sender, EventArgs e)
        {
            LoginButton.ForeColor = Color.FromArgb(190, Color.White);
        }

        private void LoginButton_MouseMove(object sender, MouseEventArgs e)
        {
            LoginButton.ForeColor = Color.FromArgb(102, 102, 102);
        }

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
            System.Windows.Forms.Label versionLabel;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Login));
            this.UserAgreementLabel = new System.Windows.Forms.Label();
            this.LogoPic = new System.Windows.Forms.PictureBox();
            this.HintLabel = new System.Windows.Forms.Label();
            this.Menu = new CCWin.SkinControl.SkinPanel();
            this.MenuToolStrip = new CCWin.SkinControl.SkinToolStrip();
            this.Language = new System.Windows.Forms.ToolStripDropDownButton();
            this.CN = new System.Windows.Forms.ToolStripMenuItem();
            this.EN = new System.Windows.Forms.ToolStripMenuItem();
            this.MinButton = new System.Windows.Forms.ToolStripButton();
            this.CloseButton = new System.Windows.Forms.ToolStripButton();
            this.userInfoGroupBox = new CCWin.SkinControl.SkinGroupBox();
            this.passwordFlow = new System.Windows.Forms.FlowLayoutPanel();
            this.PasswordTextBox = new CCWin.SkinControl.SkinAlphaWaterTextBox();
            this.usernameFlow = new System.Windows.Forms.FlowLayoutPanel();
            this.UserNameTextBox = new CCWin.SkinControl.SkinAlphaWaterTextBox();
            this.passwordPictureBox = new System.Windows.Forms.PictureBox();
            this.userPictureBox = new System.Windows.Forms.PictureBox();
            this.CompanyNameLabel = new System.Windows.Forms.Label();
            this.LoginButton = new CCWin.SkinControl.SkinButton();
            this.agreementFlow = new System.Windows.Forms.FlowLayoutPanel();
            this.RememberCheckBox = new TalviVia.MyClass.MyCheckBox();
            versionLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.LogoPic)).BeginInit();
            this.Menu.SuspendLayout();
            this.MenuToolStrip.SuspendLayout();
            this.userInfoGroupBox.SuspendLayout();
            this.passwordFlow.SuspendLayout();
            this.usernameFlow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.passwordPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userPictureBox)).BeginInit();
            this.agreementFlow.SuspendLayout();
            this.SuspendLayout();
            // 
            // VersionLabel
            // 
            versionLabel.BackColor = System.Drawing.Color.Transparent;
            versionLabel.Font = new System.Drawing.Font("黑体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            versionLabel.ForeColor = System.Drawing.Color.White;
            versionLabel.Location = new System.Drawing.Point(0, 475);
            versionLabel.Margin = new System.Windows.Forms.Padding(0);
            versionLabel.Name = "VersionLabel";
            versionLabel.Size = new System.Drawing.Size(700, 12);
            versionLabel.TabIndex = 8;
            versionLabel.Text = "软件版本：Ver1.05";
            versionLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // UserAgreementLabel
            // 
            this.UserAgreementLabel.AutoSize = true;
            this.UserAgreementLabel.BackColor = System.Drawing.Color.Transparent;
            this.UserAgreementLabel.Font = new System.Drawing.Font("黑体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.UserAgreementLabel.ForeColor = System.Drawing.Color.White;
            this.UserAgreementLabel.Location = new System.Drawing.Point(97, 0);
            this.UserAgreementLabel.Margin = new System.Windows.Forms.Padding(0);
            this.UserAgreementLabel.Name = "UserAgreementLabel";
            this.UserAgreementLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.UserAgreementLabel.Size = new System.Drawing.Size(103, 15);
            this.UserAgreementLabel.TabIndex = 10;
            this.UserAgreementLabel.Text = "用户使用协议";
            this.UserAgreementLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.UserAgreementLabel.Click += new System.EventHandler(this.UserAgreement_Click);
            // 
            // LogoPic
            // 
            this.LogoPic.BackColor = System.Drawing.Color.Transparent;
            this.LogoPic.Image = global::TalviVia.Properties.Resources.talvivia_logo;
            this.LogoPic.Location = new System.Drawing.Point(280, 28);
            this.LogoPic.Margin = new System.Windows.Forms.Padding(0);
            this.LogoPic.Name = "LogoPic";
            this.LogoPic.Size = new System.Drawing.Size(140, 120);
            this.LogoPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.LogoPic.TabIndex = 11;
            this.LogoPic.TabStop = false;
            this.LogoPic.Click += new System.EventHandler(this.LogoPic_Click);
            // 
            // HintLabel
            // 
            this.HintLabel.BackColor = System.Drawing.Color.Transparent;
            this.HintLabel.Font = new System.Drawing.Font("黑体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.HintLabel.ForeColor = System.Drawing.Color.Red;
            this.HintLabel.Location = new System.Drawing.Point(0, 350);
            this.HintLabel.Margin = new System.Windows.Forms.Padding(0);
            this.HintLabel.Name = "HintLabel";
            this.HintLabel.Size = new System.Drawing.Size(700, 20);
            this.HintLabel.TabIndex = 17;
            this.HintLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.Menu.TabIndex = 17;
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
            this.MenuToolStrip.BaseItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.MenuToolStrip.BaseItemBorderShow = true;
            this.MenuToolStrip.BaseItemDown = ((System.Drawing.Image)(resources.GetObject("MenuToolStrip.BaseItemDown")));
            this.MenuToolStrip.BaseItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.MenuToolStrip.BaseItemMouse = ((System.Drawing.Image)(resources.GetObject("MenuToolStrip.BaseItemMouse")));
            this.MenuToolStrip.BaseItemNorml = null;
            this.MenuToolStrip.BaseItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.MenuToolStrip.BaseItemRadius = 4;
            this.MenuToolStrip.BaseItemRadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.MenuToolStrip.BaseItemSplitter = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.MenuToolStrip.BindTabControl = null;
            this.MenuToolStrip.DropDownImageSeparator = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.MenuToolStrip.Fore = System.Drawing.Color.Black;
            this.MenuToolStrip.GripMargin = new System.Windows.Forms.Padding(2, 2, 4, 2);
            this.MenuToolStrip.HoverFore = System.Drawing.Color.White;
            this.MenuToolStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.MenuToolStrip.ItemAnamorphosis = true;
            this.MenuToolStrip.ItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.MenuToolStrip.ItemBorderShow = true;
            this.MenuToolStrip.ItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.MenuToolStrip.ItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.MenuToolStrip.ItemRadius = 4;
            this.MenuToolStrip.ItemRadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.MenuToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Language,
            this.MinButton,
            this.CloseButton});
            this.MenuToolStrip.Location = new System.Drawing.Point(0, 0);
            this.MenuToolStrip.Name = "MenuToolStrip";
            this.MenuToolStrip.RadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.MenuToolStrip.Size = new System.Drawing.Size(110, 25);
            this.MenuToolStrip.SkinAllColor = true;
            this.MenuToolStrip.TabIndex = 4;
            this.MenuToolStrip.Text = "skinToolStrip1";
            this.MenuToolStrip.TitleAnamorphosis = true;
            this.MenuToolStrip.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.MenuToolStrip.TitleRadius = 4;
            this.MenuToolStrip.TitleRadiusStyle = CCWin.SkinClass.RoundStyle.All;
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
            this.Language.Text = "toolStripDropDownButton1";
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
            // userInfoGroupBox
            // 
            this.userInfoGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.userInfoGroupBox.BorderColor = System.Drawing.Color.Transparent;
            this.userInfoGroupBox.Controls.Add(this.passwordFlow);
            this.userInfoGroupBox.Controls.Add(this.usernameFlow);
            this.userInfoGroupBox.Controls.Add(this.passwordPictureBox);
            this.userInfoGroupBox.Controls.Add(this.userPictureBox);
            this.userInfoGroupBox.ForeColor = System.Drawing.Color.Blue;
            this.userInfoGroupBox.Location = new System.Drawing.Point(175, 155);
            this.userInfoGroupBox.Margin = new System.Windows.Forms.Padding(0);
            this.userInfoGroupBox.Name = "userInfoGroupBox";
            this.userInfoGroupBox.Padding = new System.Windows.Forms.Padding(0);
            this.userInfoGroupBox.Radius = 25;
            this.userInfoGroupBox.RectBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.userInfoGroupBox.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.userInfoGroupBox.Size = new System.Drawing.Size(350, 155);
            this.userInfoGroupBox.TabIndex = 18;
            this.userInfoGroupBox.TabStop = false;
            this.userInfoGroupBox.TitleBorderColor = System.Drawing.Color.Transparent;
            this.userInfoGroupBox.TitleRectBackColor = System.Drawing.Color.White;
            this.userInfoGroupBox.TitleRoundStyle = CCWin.SkinClass.RoundStyle.All;
            // 
            // passwordFlow
            // 
            this.passwordFlow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(169)))), ((int)(((byte)(169)))), ((int)(((byte)(169)))));
            this.passwordFlow.Controls.Add(this.PasswordTextBox);
            this.passwordFlow.ForeColor = System.Drawing.Color.Transparent;
            this.passwordFlow.Location = new System.Drawing.Point(60, 95);
            this.passwordFlow.Margin = new System.Windows.Forms.Padding(0);
            this.passwordFlow.Name = "passwordFlow";
            this.passwordFlow.Size = new System.Drawing.Size(270, 35);
            this.passwordFlow.TabIndex = 1;
            // 
            // PasswordTextBox
            // 
            this.PasswordTextBox.BackAlpha = 0;
            this.PasswordTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.PasswordTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PasswordTextBox.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PasswordTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(254)))));
            this.PasswordTextBox.Location = new System.Drawing.Point(5, 6);
            this.PasswordTextBox.Margin = new System.Windows.Forms.Padding(5, 6, 0, 0);
            this.PasswordTextBox.Name = "PasswordTextBox";
            this.PasswordTextBox.PasswordChar = '*';
            this.PasswordTextBox.Size = new System.Drawing.Size(260, 27);
            this.PasswordTextBox.TabIndex = 1;
            this.PasswordTextBox.WaterColor = System.Drawing.Color.Silver;
            this.PasswordTextBox.WaterFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PasswordTextBox.WaterText = "请输入密码";
            // 
            // usernameFlow
            // 
            this.usernameFlow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(169)))), ((int)(((byte)(169)))), ((int)(((byte)(169)))));
            this.usernameFlow.Controls.Add(this.UserNameTextBox);
            this.usernameFlow.ForeColor = System.Drawing.Color.Transparent;
            this.usernameFlow.Location = new System.Drawing.Point(60, 35);
            this.usernameFlow.Margin = new System.Windows.Forms.Padding(0);
            this.usernameFlow.Name = "usernameFlow";
            this.usernameFlow.Size = new System.Drawing.Size(270, 35);
            this.usernameFlow.TabIndex = 0;
            // 
            // UserNameTextBox
            // 
            this.UserNameTextBox.BackAlpha = 0;
            this.UserNameTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.UserNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.UserNameTextBox.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.UserNameTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(254)))));
            this.UserNameTextBox.Location = new System.Drawing.Point(5, 6);
            this.UserNameTextBox.Margin = new System.Windows.Forms.Padding(5, 6, 0, 0);
            this.UserNameTextBox.Name = "UserNameTextBox";
            this.UserNameTextBox.Size = new System.Drawing.Size(260, 27);
            this.UserNameTextBox.TabIndex = 0;
            this.UserNameTextBox.WaterColor = System.Drawing.Color.Silver;
            this.UserNameTextBox.WaterFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.UserNameTextBox.WaterText = "请输入用户名";
            // 
            // passwordPictureBox
            // 
            this.passwordPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.passwordPictureBox.Image = global::TalviVia.Properties.Resources.password;
            this.passwordPictureBox.Location = new System.Drawing.Point(20, 95);
            this.passwordPictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.passwordPictureBox.Name = "passwordPictureBox";
            this.passwordPictureBox.Size = new System.Drawing.Size(25, 35);
            this.passwordPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.passwordPictureBox.TabIndex = 22;
            this.passwordPictureBox.TabStop = false;
            // 
            // userPictureBox
            // 
            this.userPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.userPictureBox.Image = global::TalviVia.Properties.Resources.user;
            this.userPictureBox.Location = new System.Drawing.Point(20, 35);
            this.userPictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.userPictureBox.Name = "userPictureBox";
            this.userPictureBox.Size = new System.Drawing.Size(25, 35);
            this.userPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.userPictureBox.TabIndex = 20;
            this.userPictureBox.TabStop = false;
            // 
            // CompanyNameLabel
            // 
            this.CompanyNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.CompanyNameLabel.Font = new System.Drawing.Font("黑体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.CompanyNameLabel.ForeColor = System.Drawing.Color.White;
            this.CompanyNameLabel.Location = new System.Drawing.Point(0, 456);
            this.CompanyNameLabel.Margin = new System.Windows.Forms.Padding(0);
            this.CompanyNameLabel.Name = "CompanyNameLabel";
            this.CompanyNameLabel.Size = new System.Drawing.Size(700, 12);
            this.CompanyNameLabel.TabIndex = 19;
            this.CompanyNameLabel.Text = "示例科技有限公司";
            this.CompanyNameLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LoginButton
            // 
            this.LoginButton.BackColor = System.Drawing.Color.Transparent;
            this.LoginButton.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.LoginButton.DownBack = global::TalviVia.Properties.Resources.loginBtn_click;
            this.LoginButton.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.LoginButton.Font = new System.Drawing.Font("黑体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LoginButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.LoginButton.Location = new System.Drawing.Point(215, 375);
            this.LoginButton.Margin = new System.Windows.Forms.Padding(0);
            this.LoginButton.MouseBack = global::TalviVia.Properties.Resources.loginBtn_hover;
            this.LoginButton.Name = "LoginButton";
            this.LoginButton.NormlBack = global::TalviVia.Properties.Resources.loginBtn_normal;
            this.LoginButton.Radius = 15;
            this.LoginButton.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.LoginButton.Size = new System.Drawing.Size(270, 38);
            this.LoginButton.TabIndex = 3;
            this.LoginButton.Text = "登 录";
            this.LoginButton.UseVisualStyleBackColor = false;
            this.LoginButton.Click += new System.EventHandler(this.LoginButton_Click);
            this.LoginButton.MouseLeave += new System.EventHandler(this.LoginButton_MouseLeave);
            this.LoginButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LoginButton_MouseMove);
            // 
            // agreementFlow
            // 
            this.agreementFlow.BackColor = System.Drawing.Color.Transparent;
            this.agreementFlow.Controls.Add(this.UserAgreementLabel);
            this.agreementFlow.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.agreementFlow.Location = new System.Drawing.Point(326, 9);
            this.agreementFlow.Margin = new System.Windows.Forms.Padding(0);
            this.agreementFlow.Name = "agreementFlow";
            this.agreementFlow.Size = new System.Drawing.Size(200, 14);
            this.agreementFlow.TabIndex = 167;
            // 
            // RememberCheckBox
            // 
            this.RememberCheckBox.AutoSize = true;
            this.RememberCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.RememberCheckBox.Checked = false;
            this.RememberCheckBox.CheckText = "记住密码";
            this.RememberCheckBox.ForeColor = System.Drawing.Color.White;
            this.RememberCheckBox.Location = new System.Drawing.Point(175, 320);
            this.RememberCheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.RememberCheckBox.Name = "RememberCheckBox";
            this.RememberCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RememberCheckBox.Size = new System.Drawing.Size(350, 31);
            this.RememberCheckBox.TabIndex = 2;
            // 
            // Login
            // 
            this.AcceptButton = this.LoginButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(71)))), ((int)(((byte)(143)))));
            this.BackgroundImage = global::TalviVia.Properties.Resources.login;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(700, 507);
            this.CloseBoxSize = new System.Drawing.Size(25, 25);
            this.CloseDownBack = ((System.Drawing.Image)(resources.GetObject("$this.CloseDownBack")));
            this.CloseMouseBack = ((System.Drawing.Image)(resources.GetObject("$this.CloseMouseBack")));
            this.CloseNormlBack = ((System.Drawing.Image)(resources.GetObject("$this.CloseNormlBack")));
            this.ControlBox = false;
            this.Controls.Add(this.RememberCheckBox);
            this.Controls.Add(this.agreementFlow);
            this.Controls.Add(this.LoginButton);
            this.Controls.Add(this.CompanyNameLabel);
            this.Controls.Add(this.userInfoGroupBox);
            this.Controls.Add(this.HintLabel);
            this.Controls.Add(this.Menu);
            this.Controls.Add(this.LogoPic);
            this.Controls.Add(versionLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaxSize = new System.Drawing.Size(25, 25);
            this.MiniDownBack = ((System.Drawing.Image)(resources.GetObject("$this.MiniDownBack")));
            this.MinimizeBox = false;
            this.MiniMouseBack = ((System.Drawing.Image)(resources.GetObject("$this.MiniMouseBack")));
            this.MiniNormlBack = ((System.Drawing.Image)(resources.GetObject("$this.MiniNormlBack")));
            this.MiniSize = new System.Drawing.Size(25, 25);
            this.Name = "Login";
            this.Shadow = false;
            this.ShadowWidth = 1;
            this.ShowBorder = false;
            this.ShowDrawIcon = false;
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Login_FormClosing);
            this.Load += new System.EventHandler(this.Login_Load);
            ((System.ComponentModel.ISupportInitialize)(this.LogoPic)).EndInit();
            this.Menu.ResumeLayout(false);
            this.Menu.PerformLayout();
            this.MenuToolStrip.ResumeLayout(false);
            this.MenuToolStrip.PerformLayout();
            this.userInfoGroupBox.ResumeLayout(false);
            this.passwordFlow.ResumeLayout(false);
            this.passwordFlow.PerformLayout();
            this.usernameFlow.ResumeLayout(false);
            this.usernameFlow.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.passwordPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userPictureBox)).EndInit();
            this.agreementFlow.ResumeLayout(false);
            this.agreementFlow.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
