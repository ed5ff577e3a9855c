/*
 * Drives a firmware burn over a serial port. On load it sets the language, starts a 5 ms polling
 * timer that passes received bytes to SerialService, and fills the port and product lists.
 * Choosing a product sets Common.chipType and the unlock address, reads boot images from Res\DATA
 * into Common, and refills the software list; choosing a software entry sets Common.softwareId and
 * shows the remaining burns and expiry. Start opens the port, disables the inputs and runs
 * DownloadThreadMethod on a background thread. StopDownload closes the port, re-enables the inputs
 * and fetches product info from the server again.
 */
using CCWin.SkinControl;
using TalviVia.MyClass;

using log4net.Config;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace TalviVia
{
    public partial class DownloadForm : CCWin.CCSkinMain
    {
        /// <summary>
        /// Static so the timer callback, the static StopDownload and the download thread can all
        /// reach the same port object.
        /// </summary>
        public static SerialPortService spService = new SerialPortService();
        /// <summary>
        /// Polled every 5 ms once the form loads; it is stopped before the process is killed on
        /// exit.
        /// </summary>
        public static HighAccurateTimer timer_RX = new HighAccurateTimer();
        /// <summary>
        /// Set in the constructor so that the static StopDownload and RefreshProductInfo can reach
        /// the form's controls; it stays null until a form has been constructed.
        /// </summary>
        public static DownloadForm downloadForm;
        /// <summary>
        /// Holds the thread from the most recent StartButton_Click; StopButton_Click and
        /// StopDownload check it for null before using it.
        /// </summary>
        public static Thread downloadThread;
        /// <summary>
        /// Maps each product name shown in ProductComboBox to its ProductContent; a duplicate name
        /// makes Hashtable.Add throw during InitProduct.
        /// </summary>
        Hashtable bootHash = new Hashtable();
        /// <summary>
        /// Maps each software authCode shown in NonStandardComboBox to its authId, and is rebuilt
        /// whenever the product changes.
        /// </summary>
        Hashtable nonStandardHash = new Hashtable();


        public DownloadForm()
        {
            InitializeComponent();
            // Store this instance so static members can marshal UI work back to it.
            downloadForm = this;
        }

        /// <summary>
        /// Serialises the body of Timer_RXdataIsr, so two ticks cannot run the receive logic at the
        /// same time.
        /// </summary>
        private static readonly object DataProcessLock = new object();
        private void DownloadForm_Load(object sender, EventArgs e)
        {
            // InitPage has to run first, because InitSerial and InitProduct read their prompt and
            // error texts from Common.Lang_H, which LoadLanguage fills.
            InitPage();
            timer_RX.Interval = 5;
            timer_RX.Tick += Timer_RXdataIsr;
            // The timer starts before any port is opened, so early ticks simply find no buffered
            // data.
            timer_RX.Start();
            InitSerial();
            // Filling the products selects index 0, which raises the designer-wired
            // ProductComboBox_SelectedIndexChanged and loads the boot files.
            InitProduct();

        }



        /// <summary>
        /// 接收串口数据定时器
        /// </summary>
        /// <param name="sender"></param>
        private void Timer_RXdataIsr(object sender)
        {
            lock (DataProcessLock)
            {
                // In receiveType 1 the callback waits until spService reports a complete frame. It
                // then calls ReceiveMessage with null and clears the buffer.
                if (SerialService.receiveType == 1) // STM32
                {

                    if (spService.GetRxOverFlag() == 1)
                    {
                        SerialService.ReceiveMessage(null);
                        spService.ClrRxdata();
                    }
                }
                else //335
                {
                    byte[] inputData = null;
                    byte[] tem = spService.GetRxData();
                    // In the other mode, each tick copies whatever has been buffered so far. For
                    // example, 12 buffered bytes give a 12-byte array.
                    int len = spService.GetRxLength();

                    inputData = new byte[len];
                    if (tem != null)
                    {
                        Array.Copy(tem, 0, inputData, 0, len);
                        // The buffer is cleared only after the bytes have been copied out, so
                        // ReceiveMessage works on its own array.
                        spService.ClrRxdata();
                    }
                    // Ticks with nothing received skip ReceiveMessage entirely.
                    if (inputData.Length >= 1)
                    {
                        SerialService.ReceiveMessage(inputData);
                    }
                }

            }

        }



        #region 页面初始化
        private void InitPage()
        {
            string lang = LanguageXML.GetDefaultLanguage();
            // Only "CN" and "EN" update the menu checks, but any returned code is still passed to
            // LoadLanguage.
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
            Common.LoadLanguage(lang);

            this.StepRichTextBox.Text = "";
            // Replaces whatever the step box held with the localized hint.
            this.StepRichTextBox.Text = (string)Common.Lang_H["talvivia_hint"];

        }

        private void InitSerial()
        {
            // Loads SerialConfig, which must happen before OpenSerial reads G_BAUDRATE.
            SerialConfig.LoadProfile();

            string[] portsString = SerialPort.GetPortNames();

            if (portsString == null)
            {
                MessageBox.Show(this, (string)Common.Lang_H["no_port"]);
                return;
            }
            this.SerialComboBox.Items.Clear();
            // Index 0 is a prompt, not a port. OpenSerial rejects it because GetPortNames never
            // returns that text.
            this.SerialComboBox.Items.Add((string)Common.Lang_H["selet_port"]);

            foreach (string each in portsString)
            {

                this.SerialComboBox.Items.Add(each);
            }
            this.SerialComboBox.SelectedIndex = 0;

        }

        private bool OpenSerial()
        {
            // If the port is already open, this returns true without looking at the current
            // selection.
            if (!spService.IsOpen())
            {

                string portName = this.SerialComboBox.SelectedItem.ToString();
                // Ports are listed again at this point, so a device that was unplugged after the
                // list was built is rejected here.
                if (!SerialPort.GetPortNames().Contains(portName))
                {
                    MessageBox.Show(this, (string)Common.Lang_H["selet_port"]);
                    return false;
                }
                int port_baud = 0;
                int port_dataBit;
                StopBits port_stopBit;
                Parity port_parity;

                try
                {
                    port_baud = Convert.ToInt32(SerialConfig.G_BAUDRATE);
                }
                catch (Exception e)
                {
                    // On an unparsable G_BAUDRATE the error is logged and shown, and execution
                    // continues with port_baud still 0.
                    Common.log.Error("波特率设置错误：" + e.Message);
                    MessageBox.Show(this, (string)Common.Lang_H["bandrate_err"]);
                }
                // The frame format is fixed at 8 data bits, one stop bit and no parity; only the
                // baud rate comes from the profile.
                port_dataBit = 8;
                port_stopBit = StopBits.One;
                port_parity = Parity.None;
                spService.Init(portName, port_baud, port_dataBit, port_stopBit, port_parity);
                try
                {
                    spService.OpenPort();
                    return true;
                }
                catch (Exception e)
                {
                    // Any OpenPort exception is logged and shown, and the method returns false, so
                    // StartButton_Click starts no thread.
                    Common.log.Error("打开串口异常：" + e.Message);
                    MessageBox.Show(this, (string)Common.Lang_H["port_err"]);
                    return false;
                }
            }

            return true;

        }

        private void SerialComboBox_Click(object sender, EventArgs e)
        {

            // The list is rebuilt on every click so that newly attached ports appear. This also
            // resets the selection to the prompt.
            this.SerialComboBox.Items.Clear();
            this.SerialComboBox.Items.Add((string)Common.Lang_H["selet_port"]);
            foreach (string each in SerialPort.GetPortNames())
            {
                this.SerialComboBox.Items.Add(each);
            }
            this.SerialComboBox.SelectedIndex = 0;

        }

        private void InitProduct()
        {
            bootHash.Clear();
            this.ProductComboBox.Items.Clear();
            // Product names come from Common.productModelJson. The same name serves both as the
            // display text and as the bootHash key.
            foreach (var productCon in Common.productModelJson.content)
            {
                this.ProductComboBox.Items.Add(productCon.name);
                bootHash.Add(productCon.name, productCon);

            }
            if (this.ProductComboBox.Items.Count > 0)
            {
                this.ProductComboBox.SelectedIndex = 0;
            }
            else
            {
                // With no products the selection handler never runs, so no boot files or chip type
                // are loaded.
                MessageBox.Show(this, (string)Common.Lang_H["no_pro"]);
            }
        }

        private byte[] ReadFile(string path)
        {

            byte[] binFile = null;
            // The file is opened before the try, so a missing or locked file throws out to the
            // caller, where LoadBoot's catch ends the process.
            FileStream fs_fs = new FileStream(path, FileMode.Open, System.IO.FileAccess.Read);
            BinaryReader r_fs = new BinaryReader(fs_fs);

            // The whole file is read in one call, with its length cast to int.
            int len_fs = (int)fs_fs.Length;
            try
            {
                binFile = r_fs.ReadBytes(len_fs);

            }
            catch (Exception e)
            {
                Common.log.Error("Boot文件初始化异常" + e.Message);
                MessageBox.Show(this, (string)Common.Lang_H["file_err"]);
                // A failed read kills the process immediately rather than returning null.
                System.Diagnostics.Process.GetCurrentProcess().Kill();
                Environment.Exit(Environment.ExitCode);
            }
            finally
            {
                r_fs.Close();
                fs_fs.Close();
            }
            return binFile;
        }


        #endregion

        #region 刷新界面

        public void RefreshStepUI(string step, bool newline)
        {
            // Invoke marshals onto the UI thread, so the download thread can call this. When
            // newline is true, "\r\n" goes before the step only if the box already has text. For
            // example, "A" then "B" with newline gives "A\r\nB".
            this.StepRichTextBox.Invoke((MethodInvoker)(() =>
            {
                if (newline)
                {
                    if (this.StepRichTextBox.TextLength == 0)
                    {
                        this.StepRichTextBox.AppendText(step);

                    }
                    else
                    {
                        this.StepRichTextBox.AppendText("\r\n" + step);

                    }

                }
                else
                {
                    this.StepRichTextBox.AppendText(step);
                }
            }));
        }


        public void RefreshProgress(int value)
        {
            // Marshals the progress value onto the UI thread so the download thread can update the
            // bar.
            this.DownloadProgressBar.Invoke((MethodInvoker)(() =>
            {
                this.DownloadProgressBar.Value = value;
            }));
        }

        public void RefreshProductInfo(int burnTimes,string expiryDate)
        {
            this.Invoke((MethodInvoker)(() =>
            {
                // Both labels are written inside one Invoke, so the count and date update
                // together.
                this.BurnTimes.Text = burnTimes + string.Empty;
                this.ExpiryDate.Text = expiryDate;
            }));
        }

        public string GetSecretKey(string line)
        {
            // Takes the first 32 characters; a shorter line makes Substring throw
            // ArgumentOutOfRangeException.
            return line.Substring(0, 32);
        }


        public void MessageBoxUI(string str)
        {
            // Shows the box modally on the UI thread; a calling worker thread blocks until it is
            // dismissed.
            this.Invoke((MethodInvoker)(() =>
            {
                MessageBox.Show(this, str);
            }));
        }

        public byte[] SecretKeyToByte()
        {
            string secretKey = Common.secretKeyStr;
            // A null or empty Common.secretKeyStr yields null instead of an array.
            if (secretKey == "" || secretKey == null)
            {
                return null;
            }
            int len = secretKey.Length;
            // Each pair of hex digits becomes one byte, so "0A1B" gives { 0x0A, 0x1B }. With an
            // odd length the last Substring(i, 2) runs past the end and throws.
            byte[] bytes = new byte[len / 2];

            for (int i = 0; i < len; i += 2)

            {
                bytes[i / 2] = System.Convert.ToByte(secretKey.Substring(i, 2), 16);

            }

            return bytes;
        }

        #endregion

        #region 按键

        private void DownloadForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clicking OK stops the timer and kills the process outright. Cancel sets e.Cancel so
            // the form stays open.
            if (MessageBox.Show(this, "真的要退出程序吗？", "退出程序", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
            {
                timer_RX.Stop();
                System.Diagnostics.Process.GetCurrentProcess().Kill();
                Environment.Exit(Environment.ExitCode);
            }
            else
            {
                e.Cancel = true;
            }

        }

        private void ProductComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Flags the selection change through Common.f_hexChange for code that reads it.
            Common.f_hexChange = true;
            LoadBoot();

        }
        /// <summary>
        /// 获取默认Boot文件
        /// </summary>
        private void LoadBoot()
        {
            // All three buffers are cleared first, so a product with fewer boot files cannot keep
            // the bytes of the previous one.
            Common.bootBytes = null;
            Common.bootBytes_1 = null;
            Common.bootBytes_2 = null;

            string productConName = this.ProductComboBox.SelectedItem.ToString();
            // The displayed name is the key into bootHash that InitProduct filled.
            string productNum = ((ProductContent)bootHash[productConName]).productNum;
            // chipType 0 sends DownloadThreadMethod to the boot-file paths, and chipType 1 sends
            // it to the STM32 path. Unknown chips fall back to the same settings as TMS320F28335.
            switch (productNum)
            {
                case "TMS320F28335":
                    Common.chipType = 0;
                    Common.unlockKeyAddr = "0X33FFF8"; //旧产品unlockKey
                    break;
                case "TMS320F28034":
                    Common.chipType = 0;
                    Common.unlockKeyAddr = "0X3F7FF8";
                    break;
                case "TMS320F28062":
                    Common.chipType = 0;
                    Common.unlockKeyAddr = "0X3F7FF8";
                    break;
                case "TMS320F28069":
                    Common.chipType = 0;
                    Common.unlockKeyAddr = "0X3F7FF8";
                    break;
                case "TMS320F280045":
                    Common.chipType = 0;
                    Common.unlockKeyAddr = "0X078040";
                    break;
                case "AVP32F335":
                    Common.chipType = 0;
                    Common.unlockKeyAddr = "0X33FFF8";
                    break;
                case "STM32":
                    Common.chipType = 1;
                    Common.unlockKeyAddr = null; // STM32 无此项
                    break;
                default:
                    Common.chipType = 0;
                    Common.unlockKeyAddr = "0X33FFF8";
                    break;
            }

            // The path is built from the current working directory, not the executable's folder.
            string binFileDir = System.Environment.CurrentDirectory + "\\Res\\DATA";

            List<string> bootFileNameList = ((ProductContent)bootHash[productConName]).bootNameList;
            List<ProductChildren> productChildrenList = ((ProductContent)bootHash[productConName]).children;
            // 加载非标机子列表
            LoadNonStandard(productChildrenList);
            try
            {
                // A null bootNameList loads nothing and leaves Common.f_boottype as the previous
                // product set it.
                if (bootFileNameList != null)
                {
                    // One file loads into bootBytes with f_boottype 1; two files load into
                    // bootBytes_1 and bootBytes_2 with f_boottype 2.
                    if (bootFileNameList.Count == 1)
                    {
                        string boot_path = binFileDir + "\\" + bootFileNameList[0];

                        Common.bootBytes = ReadFile(boot_path);
                        Common.f_boottype = 1;
                    }
                    else if (bootFileNameList.Count == 2)
                    {
                        string boot_path_1 = binFileDir + "\\" + bootFileNameList[0];
                        string boot_path_2 = binFileDir + "\\" + bootFileNameList[1];

                        Common.bootBytes_1 = ReadFile(boot_path_1);
                        Common.bootBytes_2 = ReadFile(boot_path_2);
                        Common.f_boottype = 2;
                    }
                    else // 非法 or STM32
                    {
                        // Zero files or more than two still set f_boottype 1, but with no boot
                        // bytes.
                        Common.bootBytes = null;
                        Common.f_boottype = 1;
                    }
                }
            }
            catch (Exception e)
            {
                Common.log.Error(e.Message);
                MessageBox.Show(this, e.Message);
                // Any failure while loading boot files ends the process.
                System.Diagnostics.Process.GetCurrentProcess().Kill();
                Environment.Exit(Environment.ExitCode);
            }

        }

        private void LoadNonStandard(List<ProductChildren> productChildren)
        {
            this.NonStandardComboBox.Items.Clear();
            nonStandardHash.Clear();
            // softwareId is cleared before refilling, so it stays null if the new product has no
            // software entries.
            Common.softwareId = null;
            foreach (ProductChildren child in productChildren)
            {
                this.NonStandardComboBox.Items.Add(child.authCode);
                // A duplicate authCode within one product makes Hashtable.Add throw.
                nonStandardHash.Add(child.authCode,child.authId);
            }
            if (this.NonStandardComboBox.Items.Count > 0)
            {
                // Selecting index 0 raises NonStandardComboBox_SelectedIndexChanged, which sets
                // softwareId and the info labels.
                this.NonStandardComboBox.SelectedIndex = 0;
            }
            else
            {
                MessageBox.Show(this, (string)Common.Lang_H["no_pro"]);
            }

        }

        private void NonStandardComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            Common.f_hexChange = true;

            string nonStandardName = this.NonStandardComboBox.SelectedItem.ToString();
            // The authId stored for this authCode becomes the software id used for the burn.
            Common.softwareId = (string)this.nonStandardHash[nonStandardName];
            // The entry is looked up by authCode in Common.productInfoDic, which
            // RefreshProductInfo rebuilds from the server.
            ProductInfo productInfo = Common.productInfoDic[nonStandardName];
            int burnNum = productInfo.burnNum;
            // The expiry date is startTime plus effDay days; for example, effDay 30 puts it 30
            // days after the start. It is shown as yyyy-MM-dd.
            DateTime expiryDate = DateTime.Parse(productInfo.startTime).AddDays(productInfo.effDay);
            string endTime = expiryDate.ToString("yyyy-MM-dd");
            RefreshProductInfo(burnNum,endTime);
        }

        private void StartButton_Click(object sender, EventArgs e)
        {
            // Both lists must be non-empty. Otherwise no product or software has been selected,
            // and the burn settings are unset.
            if (this.ProductComboBox.Items.Count==0||this.NonStandardComboBox.Items.Count==0) 
            {
                MessageBox.Show(this, (string)Common.Lang_H["select_pro"]);
                return;
            }
            if (OpenSerial())
            {
                this.StepRichTextBox.Clear();
                // The step log and the progress bar are reset before each run.
                this.DownloadProgressBar.Value = 0;

                // Clears the SerialService flags left over from a previous run before the new
                // thread starts.
                SerialService.ResetFlag();

                DisableControl();
                // Start() is called without an argument, so DownloadThreadMethod receives null.
                downloadThread = new Thread(new ParameterizedThreadStart(DownloadThreadMethod));
                // As a background thread it does not keep the process alive once the form exits.
                downloadThread.IsBackground = true;
                downloadThread.Start();

            }
        }
        /// <summary>
        /// 烧录期间不能进行的操作
        /// </summary>
        public void DisableControl()
        {
            // StopButton is left enabled so that a running burn can still be stopped.
            this.Invoke((MethodInvoker)(() =>
            {
                this.SerialComboBox.Enabled = false;
                this.ProductComboBox.Enabled = false;
                this.NonStandardComboBox.Enabled = false;
                this.StartButton.Enabled = false;
            }));
        }
        /// <summary>
        /// 烧录结束可进行的操作
        /// </summary>
        public void EnableControl()
        {
            // Undoes DisableControl; StopDownload calls it, possibly from a thread other than the
            // UI thread.
            this.Invoke((MethodInvoker)(() =>
            {
                this.SerialComboBox.Enabled = true;
                this.ProductComboBox.Enabled = true;
                this.NonStandardComboBox.Enabled = true;
                this.StartButton.Enabled = true;
            }));
        }



        private void DownloadThreadMethod(object parameter)
        {
            // chipType 0 with an f_boottype other than 1 or 2 starts no transfer.
            if (Common.chipType == 0)
            {
                if (Common.f_boottype == 1)
                {
                    SerialService.DownloadProcess_335();
                }
                else if (Common.f_boottype == 2)
                {
                    SerialService.DownloadProcess_034();
                }
            }
            else if (Common.chipType == 1)
            {
                // chipType 1 runs the STM32 path whatever f_boottype holds. This method does not
                // re-enable the controls itself; StopDownload does.
                SerialService.DownloadProcess_stm32();
            }

        }

        /// <summary>
        /// 外部调用，停止烧录
        /// </summary>
        public static void StopDownload()
        {
            if (downloadThread != null)
            {
                try
                {
                    // If the download thread itself calls this, Abort raises ThreadAbortException
                    // in that thread. The catch then does the cleanup, and the exception is raised
                    // again at the end of the catch, so the lines after it do not run. Called from
                    // another thread, the catch is skipped and the lines after it do the cleanup.
                    downloadThread.Abort();
                }
                catch (ThreadAbortException e)
                {
                    Console.WriteLine(e.Message);
                    spService.ClosePort();
                    downloadForm.EnableControl();                 
                    // Cleanup inside the catch, for the case where the calling thread is the one
                    // being aborted.
                    RefreshProductInfo();
                }
            }
            // Cleanup for the case where the thread is null or Abort returned normally.
            spService.ClosePort();
            downloadForm.EnableControl();
            RefreshProductInfo();
        }

        public static void RefreshProductInfo()
        {
            IDictionary<string,string> parameters = new Dictionary<string,string>();
            // Sends Common.vkey to the server's getShaoLuMsg endpoint.
            parameters.Add("vkey",Common.vkey);
            string productInfoUrl = Common.BaseUrl + "getShaoLuMsg";
            try
            {
                HttpWebResponse response = Http.CreatePostHttpResponse(productInfoUrl, parameters, 10000, null, null);
                if (response == null)
                {
                    // A null response leaves the dictionary and labels as they were.
                    return;
                }
                string productInfosStr = Http.GetResponseString(response);
                ProductInfoJson productInfoJson = JsonExplain.StrToJson<ProductInfoJson>(productInfosStr);
                // The dictionary is rebuilt from the reply before status is checked, so it is
                // replaced even when status is not "1".
                Common.productInfoDic.Clear();
                foreach (ProductInfo productInfo in productInfoJson.list)
                {
                    Common.productInfoDic.Add(productInfo.authCode, productInfo);
                }
                if (productInfoJson.status.Equals("1"))
                {
                    // The selected item is read through Invoke because this method may run on the
                    // download thread.
                    string nonStandardName = downloadForm.Invoke((Func<object>)(() => downloadForm.NonStandardComboBox.SelectedItem)).ToString();
                    ProductInfo productInfo = Common.productInfoDic[nonStandardName];
                    int burnNum = productInfo.burnNum;
                    DateTime expiryDate = DateTime.Parse(productInfo.startTime).AddDays(productInfo.effDay);
                    string endTime = expiryDate.ToString("yyyy-MM-dd");
                    downloadForm.Invoke((MethodInvoker)(() =>
                    {
                        downloadForm.BurnTimes.Text = burnNum + string.Empty;
                        downloadForm.ExpiryDate.Text = endTime;
                    }));
                }

            }
            catch (Exception e)
            {
                // Network and parse errors are only logged, and the labels keep their old values.
                Common.log.Error("产品烧录信息获取网络异常：" + e.Message);
            }

        }

        /// <summary>
        /// 手动停止烧录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StopButton_Click(object sender, EventArgs e)
        {
            // Stopping is cooperative: this sets Common.f_stopdownload and shows a notice, but
            // does not abort the thread or close the port. Further clicks do nothing while the
            // flag is already set.
            if (!Common.f_stopdownload)
            {
                if (downloadThread != null)
                {
                    if (downloadThread.IsAlive)
                    {
                        downloadForm.RefreshStepUI((string)Common.Lang_H["discontinuing"], true);

                    }

                }
                Common.f_stopdownload = true;
            }

        }

        #endregion

        private void MinButton_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            // Killing the process here skips the FormClosing confirmation.
            timer_RX.Stop();
            System.Diagnostics.Process.GetCurrentProcess().Kill();
            Environment.Exit(Environment.ExitCode);
        }

        private void Language_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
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
            // The clicked item's Name ("CN" or "EN") is used as the language code.
            Common.LoadLanguage(e.ClickedItem.Name);

            this.StepRichTextBox.Text = "";
            // Switching language replaces the step box text with the hint, so any log of the
            // current run is lost.
            this.StepRichTextBox.Text = (string)Common.Lang_H["talvivia_hint"];

        }

        private void StartButton_MouseLeave(object sender, EventArgs e)
        {
            // On leave, the text returns to white at alpha 190.
            this.StartButton.ForeColor = Color.FromArgb(190, Color.White);
        }

        private void StartButton_MouseMove(object sender, MouseEventArgs e)
        {
            // While the pointer is over the button, the text turns dark gray.
            this.StartButton.ForeColor = Color.FromArgb(102, 102, 102);
        }
    }
}
