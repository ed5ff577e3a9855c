using log4net;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using System.Windows.Forms;

namespace TalviVia.MyClass
{
    /// <summary>
    /// State and helpers shared by the forms, the serial protocol and the hex parser.
    /// </summary>
    class Common
    {
        public static readonly ILog log = LogManager.GetLogger("TalviVia");

        /// <summary>
        /// Hints of the current language, keyed by lowercase name.
        /// </summary>
        public static Hashtable Lang_H;

        /// <summary>
        /// The web service's address, from App.config; each call appends its name to it.
        /// </summary>
        public static string BaseUrl = ConfigurationManager.AppSettings["BaseUrl"];

        #region 登录信息
        public static string vkey;
        public static ProductModelJson productModelJson;
        /// <summary>
        /// Burn information by authCode.
        /// </summary>
        public static Dictionary<string, ProductInfo> productInfoDic = new Dictionary<string, ProductInfo>();
        /// <summary>
        /// Boot files found in Res/DATA at start, and their MD5 by file name.
        /// </summary>
        public static List<string> bootList = new List<string>();
        public static Dictionary<string, string> bootHash = new Dictionary<string, string>();
        /// <summary>
        /// authId of the selected variant.
        /// </summary>
        public static string softwareId;
        #endregion

        #region 烧录
        public static int chipType;             //0 C2000  1 STM32
        public static string unlockKeyAddr;
        public static int f_boottype;           //boot文件个数
        public static bool f_hexChange;         //产品或软件已更换，须重新下载hex
        public static bool f_stopdownload;      //停止烧录
        public static bool f_download;          //已退出boot
        public static byte[] bootBytes;
        public static byte[] bootBytes_1;
        public static byte[] bootBytes_2;
        public static byte[] sendingBoot;
        public static HexStruct[] hexStructs;
        public static int hexLength;
        public static byte[] flashCheck;
        public static string secretKeyStr;
        public static string hexFileName;
        public static string hexFileVersion;
        public static STMSettings settings = new STMSettings();
        public static byte versionCode;
        public static byte hardwareCode;
        #endregion

        #region 通道加密
        /// <summary>
        /// Fixed bytes of the channel cipher, shared with the device.
        /// </summary>
        public static byte A1 = 0x5A;
        public static byte A2 = 0x3C;
        public static byte B = 0xA7;
        /// <summary>
        /// The device's random byte, and the key built from it that answers its challenge.
        /// </summary>
        public static byte C;
        public static byte[] EncryptionKey;

        public static byte[] BuildKey(byte c)
        {
            return new byte[] { (byte)(c ^ A1), (byte)(c + A2), (byte)(c ^ B), (byte)~c };
        }

        public static byte[] DataEncryption(byte[] data, byte a1, byte a2, byte b)
        {
            byte[] result = new byte[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                result[i] = (byte)(((data[i] ^ a1) + a2) ^ b);
            }
            return result;
        }

        public static byte[] DataDecryption(byte[] data, byte a1, byte a2, byte b)
        {
            byte[] result = new byte[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                result[i] = (byte)(((data[i] ^ b) - a2) ^ a1);
            }
            return result;
        }
        #endregion

        public static byte[] MergerArray(byte[] first, byte[] second)
        {
            byte[] result = new byte[first.Length + second.Length];
            first.CopyTo(result, 0);
            second.CopyTo(result, first.Length);
            return result;
        }

        public static bool BytesCompare_Base64(byte[] first, byte[] second)
        {
            return Convert.ToBase64String(first) == Convert.ToBase64String(second);
        }

        /// <summary>
        /// Stores lang as the language of later starts (null keeps the stored one), then reloads
        /// the hints and translates every open form.
        /// </summary>
        public static void LoadLanguage(string lang)
        {
            string result;
            if (lang != null)
            {
                LanguageXML.SetDefaultLanguage(lang, out result);
            }
            ReloadSettings();
            foreach (Form form in Application.OpenForms)
            {
                LanguageXML.LoadLanguage(form, out result);
            }
            ReloadSettings();
        }

        /// <summary>
        /// Mono's configuration systems ignore RefreshSection (and System.Web swaps in its own one
        /// once HttpUtility is used), so appSettings that LanguageXML saves would stay unseen until
        /// the next start. This hands ConfigurationManager a fresh client system holding the file
        /// as it is now, opened as LanguageXML opens it. Outside Mono that system has no cfg field
        /// and RefreshSection does the work.
        /// </summary>
        private static void ReloadSettings()
        {
            Type client = typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem");
            FieldInfo cfg = client?.GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance);
            if (cfg != null)
            {
                object system = Activator.CreateInstance(client, true);
                cfg.SetValue(system, ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None));
                typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, system);
            }
        }
    }
}
