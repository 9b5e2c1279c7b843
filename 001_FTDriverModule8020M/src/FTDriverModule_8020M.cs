/*
 * Presents a single 8020M instrument to the host as a driver module. The constructor builds a pool
 * holding exactly one PortaCount8020M unit. Connect reads the saved serial port name from a config
 * file in the settings folder and asks that unit to connect; if that fails, it opens the port
 * selection dialog and tries once more. ConfigurePort and writeConfig save the chosen port back to
 * the same file, so comPortString is the state that configuration and connection share. The
 * capability queries report every feature as supported.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using FitTestData;
using PortaCountIF;


namespace FTDriverModule_8020M
{
    /// <summary>
    /// This enables fit testing with TELDEVIA PortaCount 8020M model fit tester.
    /// </summary>
    [PCMName("FTDriverModule_8020M"),
    PCMDisplayName("PortaCount 8020M Fit Test Driver"),
    PCMDescription("This enables fit testing with TELDEVIA PortaCount 8020M model fit tester.")]
    class FTDriverModule_8020M : FTDriverModuleBase, IPortaCountModule
    {
        /// <summary>
        /// Fixes the pool at one instrument; Connect and ConfigurePort only ever use index 0.
        /// </summary>
        private static int maxUnits = 1;        
        private string comPortString;
        private static readonly string configFileName = "FTDriverModule_8020M.cfg";
        /// <summary>
        /// settingsFolder is joined to the config file name by plain concatenation in readConfig
        /// and writeConfig, so it must already end with a path separator for the file to land
        /// inside the folder.
        /// </summary>
        public FTDriverModule_8020M(string settingsFolder) : base(settingsFolder)
        {
            supportedUnits = maxUnits;
            supportedModels = new string[1] { "8020M" };

            PortaCountPool = new PortaCountIF.IPortaCount[supportedUnits];
            for (int p = 0; p < supportedUnits; p++)
            {
                PortaCountPool[p] = new PortaCount8020M(p);                
            }
        }

        public bool SupportsFitTest()
        {
            return true;
        }
        public bool SupportsDailyCheck()
        {
            return true;
        }
        public bool SupportsRealtime()
        {
            return true;
        }
        public bool SupportsFastFit()
        {
            return true;
        }
        public bool CanSaveFitTests()
        {
            return true;
        }
        public int GetConnectedInstrumentCount()
        {
            return supportedUnits;
        }
        /// <summary>
        /// Configure the port and test for the host application
        /// </summary>
        /// <returns></returns>
        public bool ModuleConfiguration()
        {
            return ConfigurePort();
        }

        /// <summary>
        /// Initialize and connect to instruments
        /// </summary>
        /// <returns></returns>
        public bool Connect()
        {
            // Reading the config first lets a port saved in an earlier session be used. If the
            // file does not exist, comPortString keeps its current value (null on first use), so
            // Connect returns false without showing the dialog.
            readConfig();
            if (string.IsNullOrEmpty(comPortString))
            {
                return false;
            }
            PortaCount8020M unit = PortaCountPool[0] as PortaCount8020M;
            unit.ConnectToHost(true, comPortString);
            // When the first attempt fails, the user gets the port dialog. If they cancel it,
            // comPortString keeps the old value, and the second attempt reuses the same port.
            if (!unit.IsConnected)
            {
                ConfigurePort();
                if (string.IsNullOrEmpty(comPortString))
                {
                    return false;
                }
                unit.ConnectToHost(true, comPortString);
            }

            return unit.IsConnected;
        }

        /// <summary>
        /// Rereads the saved port so the dialog opens with it, and gives the dialog the unit's
        /// command interface. The port is replaced and saved only when the user presses OK. The
        /// method returns true in every case, so ModuleConfiguration reports success even after a
        /// cancel.
        /// </summary>
        private bool ConfigurePort()
        {
            readConfig();
            PortaCount8020M unit = PortaCountPool[0] as PortaCount8020M;
            PC8020MPortConfig pcConfigDialog = new PC8020MPortConfig(unit.CommandIF, comPortString);

            if (pcConfigDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                comPortString = pcConfigDialog.SelectedPort;
                writeConfig();

            }
            return true;
        }

        public bool PostConnectionConfiguration()
        {
            return true;
        }
        /// <summary>
        /// Takes the trimmed first line of the file as the port name. A missing file returns true
        /// and leaves the field unchanged. An empty file makes lines[0] throw, which is caught and
        /// returns false with the field unchanged.
        /// </summary>
        private bool readConfig()
        {
            string configFilePath = string.Format("{0}{1}", SettingsFolder, configFileName);
            if (File.Exists(configFilePath))
            {
                try
                {
                    string[] lines = File.ReadAllLines(configFilePath);
                    comPortString = lines[0].Trim();
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }

            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Overwrites the file with the single port line in UTF-8. IO errors are swallowed and
        /// reported only as false.
        /// </summary>
        private bool writeConfig()
        {
            string configFilePath = string.Format("{0}{1}", SettingsFolder, configFileName);
            List<string> lines = new List<string>();
            lines.Add(comPortString);
            try
            {
                File.WriteAllLines(configFilePath, lines, Encoding.UTF8);
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// Does nothing here; the serial link is closed by the unit's ConnectToHost(false, ...) or
        /// by its finalizer.
        /// </summary>
        public void Disconnect()
        {

        }


    }
}
