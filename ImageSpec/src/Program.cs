/*
 * Starts the program: loads the logging setup from the startup folder, then runs FormUserControl
 * until it closes.
 */
using System;
using System.IO;
using log4net.Config;
using System.Windows.Forms;

namespace ImageSpec
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Reads log4net.config from the exe's folder, so it does not depend on the working
            // directory.
            XmlConfigurator.Configure(new FileInfo(Path.Combine(Application.StartupPath, "log4net.config")));
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormUserControl());
        }
    }
}
