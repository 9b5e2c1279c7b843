using System.Windows.Forms;
using PortaCountIF;

namespace PortaCountIF
{
    /// <summary>
    /// Contract a plug-in module implements to expose its instruments and report which features it
    /// supports.
    /// </summary>
    public interface IPortaCountModule
    {
        #region PORTACOUNT_INSTRUMENTS
        int GetConnectedInstrumentCount();
        /// <summary>
        /// Returns the module's instruments as an array, separate from the count of connected ones.
        /// </summary>
        IPortaCount[] GetInstrumentPool();
        #endregion // #region PORTACOUNT_INSTRUMENTS

        #region INITIALIZATION
        /// Run PortaCount module configuration dialog
        bool ModuleConfiguration();

        /// Connect and initialize the PortaCount
        bool Connect();
        /// <summary>
        /// Part of initialization, declared between Connect and Disconnect.
        /// </summary>
        bool PostConnectionConfiguration();

        /// Release PortaCount and free unmanaged resources
        void Disconnect();
        #endregion // #region INITIALIZATION

        #region OPTIONS
        /// Gets supported model list of the plug-in module
        string[] SupportedModels();
        int NumberOfSupportedUnits();
        /// Gets whether the plug-in module supports fit test function or not
        bool SupportsFitTest();
        /// Gets whether the plug-in module supports daily check function or not
        bool SupportsDailyCheck();

        bool SupportsRealtime();
        #endregion // #region OPTIONS

        /// <summary>
        /// Declared outside the OPTIONS region, but like them reports one feature of the module.
        /// </summary>
        bool SupportsFastFit();

        #region PLUGIN_VERSION_INFORMATION
        string GetPlugInName();
        string GetPlugInDescription();
        string GetPlugInDisplayName();
        #endregion // #region PLUGIN_VERSION_INFORMATION
        bool CanSaveFitTests();
    }

}
