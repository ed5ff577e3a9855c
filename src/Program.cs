using log4net.Config;
using System;
using System.Windows.Forms;
using TalviVia.Pages;

namespace TalviVia
{
    static class Program
    {
        /// <summary>
        /// Opens the Login window. The message loop outlives it, since Login closes itself once the
        /// Download window is open; the windows' own close handlers end the process.
        /// </summary>
        [STAThread]
        static void Main()
        {
            XmlConfigurator.Configure();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            new Login().Show();
            Application.Run();
        }
    }
}
