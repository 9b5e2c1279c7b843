using System;
using System.IO;
using System.Windows.Forms;

namespace FitPro
{
    static class Program
    {
        /// <summary>
        /// The plug-in loaders scan the current folder ("*Database.dll", "*FTDriver.dll"), so it is
        /// set to the exe's folder before the main window is built.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Environment.CurrentDirectory = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            Application.Run(new FrmMainWindow());
        }
    }
}
