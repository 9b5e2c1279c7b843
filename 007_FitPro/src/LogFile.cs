using System;
using System.IO;

namespace FitPro
{
    /// <summary>
    /// Appends time-stamped error lines to the program's log file.
    /// </summary>
    public class LogFile
    {
        private string fileName;

        public LogFile(string path)
        {
            fileName = path;
        }

        public void ErrorLog(string message)
        {
            File.AppendAllText(fileName, String.Format("{0} ERROR {1}{2}", DateTime.Now.ToString("s"), message, Environment.NewLine));
        }
    }
}
