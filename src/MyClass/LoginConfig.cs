/*
 * Holds login fields in static members and persists them to LoginConfig.ini in the application
 * base directory. LoadProfile fills the fields from the file and SaveProfile writes their current
 * values back, each opening a fresh IniFile. The ini keys are MD5 strings of fixed names, and the
 * save flag holds output of EncryptHelper.RSA_Encryption rather than plain text.
 */
using System;
using System.Windows.Forms;

namespace TalviVia.MyClass
{
    class LoginConfig
    {
        #region 配置
        /// <summary>
        /// These are empty until LoadProfile runs or a caller assigns them; both profile methods
        /// read and write them as they stand.
        /// </summary>
        public static string G_USERNAME = "";
        public static string G_PASSWORD = "";
        /// <summary>
        /// 是否保存密码(RSA加密)
        /// </summary>
        public static string G_ISSAVE = EncryptHelper.RSA_Encryption("NO");
        #endregion
        
        #region 私有
        private static IniFile _file;

        /// <summary>
        /// 键名MD5加密，防止Ini文件改数据
        /// </summary>
        private static readonly string username = EncryptHelper.GetStringMD5("USERNAME");
        private static readonly string password = EncryptHelper.GetStringMD5("PASSWORD");
        private static readonly string is_save = EncryptHelper.GetStringMD5("ISSAVE");
        #endregion

        /// <summary>
        /// 打开加载Ini文件
        /// </summary>
        public static void LoadProfile()
        {
            // The path is built from the application base directory, not the current directory.
            // The credentials are read with an empty default, and the flag with the encrypted "NO"
            // as its default.
            _file = new IniFile(AppDomain.CurrentDomain.BaseDirectory + "LoginConfig.ini");
            G_USERNAME = _file.ReadString("LoginConfig", username, "");
            G_PASSWORD = _file.ReadString("LoginConfig", password, "");
            G_ISSAVE = _file.ReadString("LoginConfig", is_save, EncryptHelper.RSA_Encryption("NO"));
        }

        /// <summary>
        /// 保存Ini文件
        /// </summary>
        public static void SaveProfile()
        {
            // Writes whatever the static fields hold at call time, so callers set G_USERNAME,
            // G_PASSWORD and G_ISSAVE first.
            _file = new IniFile(AppDomain.CurrentDomain.BaseDirectory + "LoginConfig.ini");
            _file.WriteString("LoginConfig", username, LoginConfig.G_USERNAME);
            _file.WriteString("LoginConfig", password, LoginConfig.G_PASSWORD);
            _file.WriteString("LoginConfig", is_save, LoginConfig.G_ISSAVE);
        }
    }
}
