using System;

namespace TalviVia.MyClass
{
    /// <summary>
    /// Serial settings, kept in SerialConfig.ini beside LoginConfig.ini.
    /// </summary>
    class SerialConfig
    {
        public static string G_BAUDRATE = "38400";

        public static void LoadProfile()
        {
            IniFile file = new IniFile(AppDomain.CurrentDomain.BaseDirectory + "SerialConfig.ini");
            G_BAUDRATE = file.ReadString("SerialConfig", "BAUDRATE", "38400");
        }
    }
}
