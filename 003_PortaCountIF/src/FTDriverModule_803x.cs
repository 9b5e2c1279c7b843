using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Text;

using FitTestCommon;
using PortaCountModule;
using TranslationConnector;

namespace PortaCountIF
{
  /// <summary>
  /// Replaces characters that would break XML markup with look-alike characters instead of escaping
  /// them, e.g. "a&lt;b&amp;c" becomes "a(b-c".
  /// </summary>
  public static class xmlStringFilter
  {
    public static string filterXmlValueString(this string toFilter)
    {
        return  toFilter.Replace( '&', '-' ).Replace( '>', ')' ).Replace( '<', '(' );
    }
  }

  [PCMName("FTDriverModule_803x"),
   PCMDisplayName("PortaCount 8030/8038 Fit Test Driver"),
   PCMDescription("This enables fit testing with TELDEVIA PortaCount 8030 and 8038 model fit testers.")]
  class FTDriverModule_803x : FTDriverModuleBase, IPortaCountModule
  {
    private static int maxUnits = 4;
    private static readonly string configFileName = "FTDriverModule_803x.cfg";
    private static readonly string mismatchMessage = "MIXED_MODELS_DETECTED";
    private static readonly string mismatchCaption = "MIXED_MODEL_CAPTION";
    private static readonly string firmwareWarning = "803x_FIRMWARE_WARNING";
    private static readonly string fwWarningString = "fwWarning";


    private int connectedInstruments;
    private bool modelMismatch;
    private string firstModel = string.Empty;
    private string[] unitOrder;

    private bool allFirmwareUpToDate = true;
    private int firmwareWarnLevel = 3;

    private bool disableFirmwareWarning = true;
    private bool firmwareWarningIssued;
    private bool userPreferenceHideFirmwareWarning;


    // Init the PortaCount module
    public FTDriverModule_803x( string settingsFolder ) : base( settingsFolder )
    {
      supportedUnits = maxUnits;
      supportedModels = new string[] { "8030", "8038_N99", "8038_N95" };

      // Pre-load all of the available PortaCount model interface buffers
      PortaCountPool = new IPortaCount[supportedUnits];
      for ( int i = 0; i < supportedUnits; i++ )
      {
        PortaCountPool[i] = new PortaCount( i );
      }

      // Must run before the warning checks below, since it loads the saved hide preference.
      readConfig();

      // disable the firmware warning if the PCM's user preference has been set to hideFirmwareWarning
      if ( userPreferenceHideFirmwareWarning )
      {
        disableFirmwareWarning = true;
      }
      else
      {
        // if there is a translation for firmwareWarning then enable the firmware warning unless the PCM has preffered to hide it
        if ( firmwareWarning.Translate() != firmwareWarning )
        {
          disableFirmwareWarning = false;
        }
      }

      // set that the firmware warning has not been displayed yet.
      firmwareWarningIssued = false;
    }

    // Returns true if the module supports fit tests
    public bool SupportsFitTest() { return true; }

    // Returns true if the module supports daily checks
    public bool SupportsDailyCheck() { return true; }

    // Returns true if the module supports FastFit
    public bool SupportsFastFit() { return true; }

    // Returns true if the module supports realtime fit factor
    public bool SupportsRealtime() { return true; }

    // Returns true if the module can save fit test data on its own
    public bool CanSaveFitTests() { return true; }

    // Returns the number of connected instruments
    public int GetConnectedInstrumentCount() { return ( this.connectedInstruments ); }

    // Set up this module's configurable options
    public bool ModuleConfiguration()
    {
      // Re-arms the firmware warning so the next connect can show it again.
      this.firmwareWarningIssued = false;
      return true;
    }

    // Connect to the instruments and apply the unit order
    public bool Connect()
    {
      if ( connectInstruments() )
      {
        // Applied after connecting, since the saved order refers to the units just found.
        this.SelectUnitOrder( unitOrder );
        if ( modelMismatch )
        {
          String msg = String.Format( "{0}", String.Format(mismatchMessage.Translate(), firstModel ) );
          MessageBox.Show( msg, mismatchCaption.Translate(), MessageBoxButtons.OK, MessageBoxIcon.Warning );
        }

        this.checkFirmware();

        return true;
      }
      return false;
    }

    public bool PostConnectionConfiguration()
    {
      string[] newOrder = this.PromptForUnitOrder();

      // Clears every slot first so a prompt returning fewer entries leaves the rest empty; more
      // than supportedUnits entries would overflow the array.
      this.initUnitOrder();
      int i = 0;
      foreach ( string s in newOrder )
      {
        unitOrder[i++] = s;
      }

      bool retVal = this.SelectUnitOrder( unitOrder );
      this.writeConfig();
      return retVal;
    }

    public void Disconnect()
    {
    }

    private void checkFirmware()
    {
      //after connect check the firmware of the connected units
      allFirmwareUpToDate = true;

      // build a string of serial numbers with out-of-date firmware
      StringBuilder outOfDateFirmwareSNs = new StringBuilder();
      foreach (IPortaCount pc in PortaCountPool)
      {
        PortaCount portaCount = (PortaCount)pc;
        if (portaCount.IsConnected && (!PortaCount.versionSupportsFastFit(portaCount.FirmwareVersion)))
        {
          allFirmwareUpToDate = false;
          outOfDateFirmwareSNs.AppendLine("        " + portaCount.SN);
        }
      }

      // Shown at most once until ModuleConfiguration clears firmwareWarningIssued, and never when
      // no translation exists for the warning key.
      if (!userPreferenceHideFirmwareWarning && !disableFirmwareWarning && !firmwareWarningIssued && !allFirmwareUpToDate)
      {
        firmwareWarningIssued = true;
        string fwWarning = String.Format("{0}\n\n{1}", firmwareWarning.Translate(), outOfDateFirmwareSNs.ToString());
        _803xFTDriver.FirmwareWarningForm warningDlg = new _803xFTDriver.FirmwareWarningForm(fwWarning);
        warningDlg.ShowDialog();

        if (warningDlg.DoNotShowAgain)
        {
          userPreferenceHideFirmwareWarning = true;
        }

        // Saved even if the box was not ticked, so the settings line is rewritten after every
        // warning shown.
        writeConfig();
      }
    }

    // Find all of the connected instruments and initialize the PortaCount buffers
    private bool connectInstruments()
    {
      bool hasInstruments = false;
      modelMismatch = false;
      connectedInstruments = 0;
      ArrayList commPortNames = findAllUSBcommPorts();

      firstModel = string.Empty;

      for ( int i = 0; i < supportedUnits; i++ )
      {
        PortaCount pc = PortaCountPool[i] as PortaCount;

        if ( i < commPortNames.Count )
        {
          pc.UnitNumber = i;

          // Each pool slot is paired with the gateway address at the same position, so unit
          // numbering follows the order the network interfaces are enumerated in.
          if ( pc.Connect( (string) commPortNames[i] ) )
          {
            if ( string.IsNullOrEmpty( firstModel ) )
            {
              firstModel = pc.Model;
            }

            // The first unit that connects fixes the model; any later unit of a different model is
            // unlocked and disconnected and does not count toward connectedInstruments.
            if ( pc.Model == firstModel )
            {
              hasInstruments = true;
              ++connectedInstruments;
            }
            else
            {
              modelMismatch = true;
              pc.LockUnit( false );
              pc.Connect( null );
            }
          }
        }
        else
        {
          // Slots without a discovered address are explicitly disconnected so a unit from an
          // earlier connect does not stay active.
          pc.Connect( null );
        }
      }
      return hasInstruments;
    }


    private void initUnitOrder()
    {
      unitOrder = new string[supportedUnits];
      int i = 0;
      foreach ( IPortaCount pc in PortaCountPool )
      {
        unitOrder[i++] = string.Empty;
      }

    }


    // Read the configuration from the configuration file
    private bool readConfig()
    {
      string configFile = string.Format( "{0}{1}", this.SettingsFolder, configFileName );

      this.initUnitOrder();
      int i = 0;

      if ( File.Exists( configFile ) )
      {
        try
        {
          // read the comm port order and config info for fwWarning
          string[] lines = File.ReadAllLines( configFile );
          i = 0;
          // Copies saved unit ports in order; stops at whichever runs out first, so i ends as the
          // index of the first line after the unit order (e.g. 4 lines of order plus one settings
          // line leaves i = 4).
          for ( i = 0; i < unitOrder.Length && i < lines.Length; i++ )
          {
            unitOrder[i] = lines[i];
          }

          // get the firmware warning config info at the last line of the config file
          userPreferenceHideFirmwareWarning = false;
          // The firmware line is only read from the position right after the unit order; a shorter
          // file leaves the preference false.
          if ( lines.Length > i )
          {
            string[] firmwareCfg = lines[i].Split( ',' );
            // find the firmware warning config line
            if ( firmwareCfg.Length == 3 && firmwareCfg[0] == fwWarningString )
            {
              bool hideFW = false;
              int firmwareWarnSetting = 0;

              int.TryParse( firmwareCfg[1], out firmwareWarnSetting );
              // A saved hide preference is honoured only when its warn level is not above the
              // current firmwareWarnLevel (3); a level that fails to parse counts as 0 and is
              // accepted.
              if ( firmwareWarnLevel >= firmwareWarnSetting && bool.TryParse( firmwareCfg[2], out hideFW ) )
              {
                userPreferenceHideFirmwareWarning = hideFW;
              }
            }
          }

          return ( true );
        }
        catch ( Exception )
        {
          return false;
        }
      }
      else
      {
        return false;
      }
    }


    // Write the configuration to the configuration file
    private bool writeConfig()
    {
      string configFile = string.Format("{0}{1}", this.SettingsFolder, configFileName);

      List<string> lines = new List<string>();

      // unitOrder always has supportedUnits entries, empty strings included, which keeps the
      // settings line at a fixed index.
      lines.AddRange(unitOrder);
      // Written after the unit order so readConfig finds it at index supportedUnits, as
      // "fwWarning,3,True" or "fwWarning,3,False".
      lines.Add(string.Format( "{0},{1},{2}", fwWarningString, firmwareWarnLevel, userPreferenceHideFirmwareWarning.ToString() ));

      try
      {
        File.WriteAllLines(configFile, lines, Encoding.UTF8);
        return (true);
      }
      catch (Exception)
      {
        return false;
      }
    }


    // Return a list of the network interfaces' gateway addresses on the 169.254 network
    private ArrayList findAllUSBcommPorts()
    {
      ArrayList candidates = new ArrayList();
      String currentAddr = "";

      // A settings file naming the instrument addresses, one a line, replaces the gateway scan.
      string hostsFile = this.SettingsFolder + "FTDriverModule_803x.hosts";
      if (File.Exists(hostsFile))
      {
        return new ArrayList(File.ReadAllLines(hostsFile));
      }

      foreach (System.Net.NetworkInformation.NetworkInterface nic in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces() )
      {
        foreach (System.Net.NetworkInformation.GatewayIPAddressInformation item in nic.GetIPProperties().GatewayAddresses)
        {
          currentAddr = item.Address.ToString();
          // Only link-local gateway addresses are kept; these are taken as the USB-networked
          // instruments.
          if (currentAddr.Contains("169.254."))
          {
            candidates.Add(currentAddr);
          }
        }
      }

      return (candidates);
    }

  }
}
