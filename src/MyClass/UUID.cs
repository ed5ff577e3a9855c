using System;
using System.IO;

namespace TalviVia.MyClass
{
    class UUID
    {
        /// <summary>
        /// A stable id of this machine: the MD5 of its machine id where the system keeps one, else
        /// of its name.
        /// </summary>
        public static string GetUUID()
        {
            string idFile = "/etc/machine-id";
            string id = File.Exists(idFile) ? File.ReadAllText(idFile).Trim() : Environment.MachineName;
            return EncryptHelper.GetStringMD5(id);
        }
    }
}
