/*
 * Discovers instrument driver modules at run time and fronts the selected one as a lazily created
 * single instance. Construction loads every type implementing IPortaCountModule from matching DLLs
 * in the working directory. It then reads the last chosen module name from a config file in
 * SettingsFolder, selects that module or the last one found, and saves the choice. Selecting a
 * module caches its unit pool and unit count, which the unit access, pump, lock and status members
 * loop over. SettingsFolder must be set before Instance is first read.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.IO;

namespace PortaCountIF
{
    /// <summary>
    /// Groups a module type with its name, description and display name.
    /// </summary>
    public struct PCMPlugInInfo
    {
        public Type type;
        public String name;
        public String description;
        public String displayName;

        public PCMPlugInInfo(Type type, String name, String description, String displayName)
        {
            this.type = type;
            this.name = name;
            this.description = description;
            this.displayName = displayName;
        }
    }

    public sealed class PortaCountManager
    {

        const string configFileName = "PortaCountManager.cfg";
        const int maxUnits = 4;

        #region --- Singelton ---

        private static PortaCountManager instance = null;
        private List<IPortaCountModule> portaCountModules = new List<IPortaCountModule>();
        private IPortaCount[] PortaCountPool;
        private bool locked;
        
        /// <summary>
        /// Throws when no module could be loaded, so Instance fails rather than returning a manager
        /// with nothing selected.
        /// </summary>
        private PortaCountManager()
        {
            LoadPlugs();

            if (portaCountModules.Count == 0)
            {
                throw new Exception("No PortaCount Fit Test Driver Modules Found"); 
            }

            IPortaCountModule module = null;

            readConfig();
            
            // Stops at the module whose name matches the configured default; with no match the
            // loop runs out and the last loaded module is kept.
            foreach (IPortaCountModule m in portaCountModules)
            {
                module = m;
                if (module.GetPlugInName() == defaultPlugIn) break;
            }

            // The setter also persists the chosen name, so the config file reflects it even when
            // the stored default matched no module.
            SelectedModule = module;
            
            writeConfig();
        }

        private static string settingsFolder;

        private Boolean readConfig()
        {
            // SettingsFolder and the file name are joined with no separator, so the folder string
            // needs its trailing separator for the file to sit inside it.
            String filename = String.Format("{0}{1}", SettingsFolder, configFileName);

            if (File.Exists(filename))
            {
                try
                {
                    String[] lines = File.ReadAllLines(filename);

                    if (lines.Length > 0)
                    {
                        // Only the first line is used; an empty file keeps the built-in default
                        // yet still returns true.
                        defaultPlugIn = lines[0];
                    }

                    return true;
                }
                catch (Exception)
                {
                    // A read failure reports false and leaves defaultPlugIn unchanged.
                    return false;
                }
            }
            return false;
        }

        private Boolean writeConfig()
        {
            String filename = String.Format("{0}{1}", SettingsFolder, configFileName);

            try
            {
                // Overwrites the whole file with just the module name; write errors are caught and
                // reported as false.
                System.IO.File.WriteAllText(
                    filename,
                    defaultPlugIn,
                    System.Text.Encoding.UTF8);
                return true;
            }
            catch (Exception)
            { 
                return false;
            }
        }

        #endregion

        #region --- Props ---
        private int m_units;
        IPortaCountModule selectedModule = null;
        String defaultPlugIn = "FTDriverModule_803x";

        public List<IPortaCountModule> PortaCountModules
        {
            get { return portaCountModules; }
        }

        public IPortaCountModule SelectedModule
        {
            // The previous module is disconnected before switching; on the first selection there
            // is none. The new module's pool and unit count are cached here, so later calls work
            // on the array the module returned at this moment.
            set
            {
                if (selectedModule != null)
                    selectedModule.Disconnect();

                selectedModule = value;
                PortaCountPool = selectedModule.GetInstrumentPool();
                m_units = selectedModule.NumberOfSupportedUnits();
                defaultPlugIn = selectedModule.GetPlugInName();

                writeConfig();
            }

            get
            {
                return selectedModule;
            }
        }

        public String[] SupportedModels
        {
            get { return selectedModule.SupportedModels(); }
        }

        public static String SettingsFolder
        {
            set { settingsFolder = value; }
            get { return settingsFolder; }
        }

        /// <summary>
        /// Checks the settings folder on every read, then builds the manager on first use. A
        /// constructor exception leaves instance null, so the next read tries again.
        /// </summary>
        public static PortaCountManager Instance
        {
            get 
            {
                if (settingsFolder == null)
                    throw new Exception("Settings folder not set");

                if (instance == null)
                    instance = new PortaCountManager();
                
                return instance; }
        }
        #endregion

        #region --- Methods ---
        public bool ModuleConfiguration()
        {
            return selectedModule.ModuleConfiguration();
        }

        public bool Connect()
        {
            return selectedModule.Connect();
        }

        public bool PostConnectionConfiguration()
        {
            return selectedModule.PostConnectionConfiguration();
        }

        public int Units
        {
            get { return m_units; }
        }

        public IPortaCount unit(int unitIndex)
        {
            return PortaCountPool[unitIndex];
        }

        /// <summary>
        /// Renumbers the connected units by position. If the unit in slot 1 has the given serial,
        /// it then swaps slots 0 and 1 and renumbers both. The pool must hold at least two entries.
        /// </summary>
        public void SetUnit1(string sn)
        {
            InitUnits();
            if (PortaCountPool[1].SN == sn)
            {
                IPortaCount u = PortaCountPool[0];
                PortaCountPool[0] = PortaCountPool[1];
                PortaCountPool[1] = u;
                
                PortaCountPool[0].UnitNumber = 0;
                PortaCountPool[1].UnitNumber = 1;
            }
        }

        /// <summary>
        /// Disconnected units keep whatever UnitNumber they already had.
        /// </summary>
        public void InitUnits() 
        {
            for (int i = 0; i < m_units; i++)
                if (PortaCountPool[i].IsConnected)
                    PortaCountPool[i].UnitNumber = i;
        }

        public bool GetUnit(int unitIndex, out IPortaCount unit)
        {
            // Only the upper bound is checked; an index at or above Units yields null and false.
            if (unitIndex < m_units)
            {
                unit = PortaCountPool[unitIndex];
                return true;
            }
            else
            {
                unit = null;
                return false;
            }
        }

        public bool TestIsRunning
        {
            get
            {
                bool bt = false;
                for (int i = 0; i < m_units; i++)
                    bt = bt || PortaCountPool[i].TestIsRunning;
                return bt;
            }
        }

        public bool CPC_PumpEnable(bool enablePumps)
        {
            bool r = true;
            for (int i = 0; i < m_units; i++)
                r = PortaCountPool[i].CPC_PumpEnable(enablePumps) ? r : false;

            // Blocks the caller for two seconds after enabling, not after disabling.
            if (enablePumps)
                System.Threading.Thread.Sleep(2000);

            return r;
        }

        public bool LockUnits(bool lockUnits)
        {
            bool r = true;
            for (int i = 0; i < m_units; i++)
                r = r && PortaCountPool[i].LockUnit(lockUnits);

            locked = r;
            return r;
        }

        public void SendKeepAlive()
        { 
        
        }

        public int NumberOfSupportedUnits
        {
            get { return selectedModule.NumberOfSupportedUnits(); }
        }

        public String[] GetConnectedSerialNumberList()
        {
            List<String> serialNumberList = new List<String>(m_units);

            // Walks the whole pool array rather than only the first Units entries.
            foreach (IPortaCount unit in PortaCountPool)
            {
                if(unit.IsConnected)
                {
                    serialNumberList.Add(unit.SN);
                }
            }

            String[] sl = new String[serialNumberList.Count];

            for (int i = 0; i < serialNumberList.Count; i++)
            {
                sl[i] = serialNumberList[i];
            }

            return sl;
        }

        /// <summary>
        /// These capability checks read false while no module is selected.
        /// </summary>
        public bool SupportsFitTest
        {
            get { return SelectedModule != null && SelectedModule.SupportsFitTest(); }
        }

        public bool SupportsDailyCheck
        {
            get { return SelectedModule != null && SelectedModule.SupportsDailyCheck(); }
        }

        public bool SupportsRealtime
        {
            get { return SelectedModule != null && SelectedModule.SupportsRealtime(); }
        }

        public bool SupportsFastFit
        {
            get { return SelectedModule != null && SelectedModule.SupportsFastFit(); }
        }

        public bool CanSaveFitTests
        {
            get { return SelectedModule != null && SelectedModule.CanSaveFitTests(); }
        }
        #endregion

        #region  --- Plugin Laoder ---

        private void LoadPlugs()
        {
            // Searches the process's current working directory for file names ending in
            // FTDriver.dll.
            string[] files = Directory.GetFiles(".", "*FTDriver.dll");
            Assembly LoadedAssembly = null;

            portaCountModules.Clear();

            foreach (string file in files)
            {
                LoadedAssembly = null;
                try
                {
                    LoadedAssembly = Assembly.LoadFrom(file);
                }
                catch (BadImageFormatException)
                {
                    // Files that are not loadable .NET assemblies are skipped.
                    continue;
                }

                // If GetTypes throws, the empty array stays and that assembly contributes no
                // modules.
                Type[] ModuleTypes = new Type[0];
                try
                {
                    ModuleTypes = LoadedAssembly.GetTypes();
                }
                catch (Exception)
                {
                }

                string name = string.Empty;
                string description = string.Empty;
                string displayname = string.Empty;

                foreach (Type ModuleType in ModuleTypes)
                {
                    // Matches the interface by its simple name, and every matching type in the
                    // assembly is instantiated.
                    if (ModuleType.GetInterface("IPortaCountModule") != null)
                    {
                        object[] attr = ModuleType.GetCustomAttributes(typeof(PCMNameAttribute), false);
                        if (attr.Length > 0)
                        {
                            name = attr[0].ToString();
                        }

                        object[] desc = ModuleType.GetCustomAttributes(typeof(PCMDescriptionAttribute), false);
                        if (desc.Length > 0)
                        {
                            description = desc[0].ToString();
                        }

                        object[] displayName = ModuleType.GetCustomAttributes(typeof(PCMDisplayNameAttribute), false);
                        if (displayName.Length > 0)
                        {
                            displayname = displayName[0].ToString();
                        }

                        portaCountModules.Add(instantiatePortaCountModuleByType(ModuleType));
                    }
                }
            }
        }

        /// <summary>
        /// Passes SettingsFolder as the sole constructor argument, so each module type needs a
        /// public constructor taking one string. If there is none, the exception escapes LoadPlugs
        /// and the manager constructor.
        /// </summary>
        IPortaCountModule instantiatePortaCountModuleByType(Type type)
        {
            IPortaCountModule moduleInstance = null;
            moduleInstance = (IPortaCountModule)Activator.CreateInstance(type, SettingsFolder);
            return moduleInstance;
        }
        #endregion
    }
}
