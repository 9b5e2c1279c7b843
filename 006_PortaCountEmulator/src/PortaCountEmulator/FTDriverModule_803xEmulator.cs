/*
 * Simulates up to four PortaCount instruments so that fit tests can be demonstrated and practised
 * without hardware. The constructor fills a fixed pool with emulator instances. Configure loads
 * saved settings, shows a dialog, then saves what the user picked. Connect runs Configure the
 * first time, then switches on only the first configured pool slots and applies the unit order.
 * PostConnectionConfiguration asks for a new unit order and saves it. The settings file holds one
 * unit-order line per supported unit, then the instrument count, then the 8030 flag, and
 * readConfig and writeConfig both rely on that layout.
 */
namespace PortaCountEmulator
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;

    using PortaCountIF;

    [PCMDescriptionAttribute("This module enables fit test demo and training by simulating a PortaCount instrument.")]
    [PCMDisplayNameAttribute("PortaCount Emulator Fit Test Driver")]
    [PCMNameAttribute("FTDriverModule_803xEmulator")]
    class FTDriverModule_803xEmulator : FTDriverModuleBase, IPortaCountModule
    {
        #region Variables
        /// <summary>
        /// Sets the pool size, so it also sets how many unit-order lines begin the settings file.
        /// </summary>
        private static int maxUnits = 4;

        private bool Model8030Selected = true;

        private int numberOfPortaCountsToEmulate = 1;

        /// <summary>
        /// Holds one entry per pool slot, and an empty string marks a slot with no assigned unit.
        /// </summary>
        private string[] unitOrder;

        /// <summary>
        /// Set only at the end of Configure, so Connect shows the dialog only once for each
        /// instance.
        /// </summary>
        private bool instanceConfigured = false;

        private static readonly string configFileName = "FTDriverModule_803xEmulator.cfg";

        private bool enableFitTestSave = false;
        #endregion // Variables

        #region Public Methods
        public FTDriverModule_803xEmulator(string settingsFolder) : base(settingsFolder)
        {
            // This is the max number of instruments we will support.
            this.supportedUnits = maxUnits;

            this.supportedModels = new string[] { "8030", "8038_N99", "8038_N95" };

            this.PortaCountPool = new IPortaCount[supportedUnits];
            for (int i = 0; i < supportedUnits; i++)
            {
                // Each emulator is given its pool index.
                this.PortaCountPool[i] = new PortaCountEmulator(i);
            }
        }

        public int GetConnectedInstrumentCount()
        {
            // Reports only the number of units configured for emulation.
            return this.numberOfPortaCountsToEmulate;
        }

        public bool SupportsFitTest()
        {
            return true;
        }

        public bool SupportsDailyCheck()
        {
            return false;
        }

        public bool SupportsRealtime()
        {
            return false;
        }

        public bool SupportsFastFit()
        {
            return true;
        }

        public bool CanSaveFitTests()
        {
            return this.enableFitTestSave;
        }

        public bool ModuleConfiguration()
        {
            Configure();
            return true;
        }

        private void Configure()
        {
            // The return value is not checked. If the file is missing or unreadable, the dialog
            // opens with the current field values.
            readConfig();
            PortaCountEmulatorConfig configDlg = new PortaCountEmulatorConfig(this.numberOfPortaCountsToEmulate, Model8030Selected);
            // Blocks until the dialog closes, and the three settings are then read back from it.
            configDlg.ShowDialog();
            this.numberOfPortaCountsToEmulate = configDlg.GetInstrumentCount();
            this.Model8030Selected = configDlg.Get8030Selected();
            enableFitTestSave = configDlg.EnableFitTestSave();
            writeConfig();
            this.instanceConfigured = true;
        }

        public bool Connect()
        {
            if (!instanceConfigured)
                Configure();

            // Activate/deactivate the PortaCounts that are configured to be emulated.
            for (int i = 0; i < this.supportedUnits; i++)
            {
                PortaCountEmulator thisPC = this.PortaCountPool[i] as PortaCountEmulator;
                // Only slots below the configured count are connected. For example, a count of 2
                // connects slots 0 and 1, and slots 2 and 3 stay disconnected.
                thisPC.ConnectToHost(i < this.numberOfPortaCountsToEmulate);
                // Every slot gets the same model, and "8038" is used whenever 8030 is not
                // selected.
                thisPC.EmulatedModel = Model8030Selected ? "8030" : "8038";
            }

            this.SelectUnitOrder(unitOrder);

            return true;
        }

        public bool PostConnectionConfiguration()
        {
            string[] order = PromptForUnitOrder();
            // Clears every slot to empty before copying, so old ids do not carry over. The prompt
            // must return no more than supportedUnits ids, or the indexing throws.
            this.initUnitOrder();
            int i = 0;
            foreach(var id in order)
            {
                this.unitOrder[i++] = id;
            }

            bool retval = SelectUnitOrder(unitOrder);

            writeConfig();

            return retval;
        }

        private void initUnitOrder()
        {
            this.unitOrder = new string[this.supportedUnits];
            int i = 0;
            foreach (IPortaCount unit in this.PortaCountPool)
            {
                this.unitOrder[i++] = string.Empty;
            }
        }

        private bool readConfig()
        {
            // The names are joined with no separator, so SettingsFolder must already end with one.
            string fileName = string.Format("{0}{1}", this.SettingsFolder, configFileName);
            initUnitOrder();
            int line = 0;
            if (File.Exists(fileName))
            {
                try
                {
                    string[] fileLines = File.ReadAllLines(fileName);
                    line = 0;
                    for (line = 0; (line < unitOrder.Length) && (line < fileLines.Length); line++)
                    {
                        this.unitOrder[line] = fileLines[line];
                    }

                    // If the file is too short, indexing or conversion throws and the method
                    // returns false. Any fields assigned before the failure keep their new values.
                    this.numberOfPortaCountsToEmulate = Convert.ToInt32(fileLines[line++]);
                    this.Model8030Selected = Convert.ToBoolean(fileLines[line]);

                    // Finished.
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        private bool writeConfig()
        { 
            string fileName = string.Format("{0}{1}", SettingsFolder, configFileName);
            List<string> fileContents = new List<string>();
            // Writes the unit order first so that the layout matches what readConfig expects.
            fileContents.AddRange(this.unitOrder);
            fileContents.Add(this.numberOfPortaCountsToEmulate.ToString());
            fileContents.Add(this.Model8030Selected.ToString());

            try
            {
                System.IO.File.WriteAllLines(fileName, fileContents, System.Text.Encoding.UTF8);
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        public void Disconnect()
        {
            // Disconnects every pool slot, not only the configured ones.
            for (int i = 0; i < this.supportedUnits; i++)
            {
                PortaCountEmulator thisPC = this.PortaCountPool[i] as PortaCountEmulator;
                thisPC.ConnectToHost(false);
            }
        }
        #endregion
    }
}
