using System;
using System.IO;

namespace FitTestSettings
{
    /// <summary>
    /// The program's per-user folders. Both are created on first use and end with a path
    /// separator, because callers append file names to them directly.
    /// </summary>
    public class PersistentSettings
    {
        private static PersistentSettings instance;

        private PersistentSettings()
        {
            string root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FitPro");
            SettingsDirectory = CreateFolder(Path.Combine(root, "Settings"));
            DataDirectory = CreateFolder(Path.Combine(root, "Data"));
        }

        public static PersistentSettings Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PersistentSettings();
                }
                return instance;
            }
        }

        public string SettingsDirectory { get; private set; }

        public string DataDirectory { get; private set; }

        private static string CreateFolder(string folder)
        {
            Directory.CreateDirectory(folder);
            return folder + Path.DirectorySeparatorChar;
        }
    }
}
