using System;
using System.Drawing.Printing;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using FitTestCommon;
using TranslationConnector;

namespace FitTestReportModule
{
    public class PrinterSetup
    {
        /// <summary>
        /// Looks up the translated text for a phrase key.
        /// </summary>
        private static string GetString(string phrase)
        {
            return phrase.Translate();
        }

        /// <summary>
        /// Picks and sets up the report printer. Returns false when no usable printer exists or a
        /// dialog fails. It may replace pageSettings with settings for a newly chosen printer.
        /// </summary>
        public static bool SetupReportPrinter(IWin32Window owner, ref PageSettings pageSettings)
        {
            string saveName = pageSettings.PrinterSettings.PrinterName;
            string firstPrinter = "";
            string defaultPrinter = "";
            string newSelectedPrinter = saveName;
            bool isNamedPrinterInstalled = false;
            PrinterSettings.StringCollection installedPrinters = PrinterSettings.InstalledPrinters;  // Get list of printers
            // With no printers installed, the user is told and false is returned without touching
            // pageSettings.
            if (installedPrinters.Count < 1)  // Make sure we have a printer, else exit
            {
                MessageBox.Show(owner, "NO_PRINTERS_INSTALLED".Translate(),
                                    "PROGRAM_DISPLAY_NAME".Translate(),
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else  // Make sure that the printer is installed
            {
                string msDefaultPrinter = string.Empty;
                PrinterSettings pSettings = new PrinterSettings();
                // A new PrinterSettings starts on the Windows default printer. If it is not valid,
                // there is no usable default.
                if (!pSettings.IsValid)
                {
                    msDefaultPrinter = "";
                }
                else
                {
                    msDefaultPrinter = pSettings.PrinterName;  //Windows default printer
                }
                int noPrinters = 0; // number of valid printers
                for (int i = 0; i < installedPrinters.Count; i++)
                {
                    // Count the number of valid printers.
                    pSettings = new PrinterSettings();
                    pSettings.PrinterName = installedPrinters[i];
                    if (pSettings.IsValid)
                    {
                        noPrinters++;
                        // Only the first valid printer in installation order is kept as the
                        // last-resort fallback.
                        if (noPrinters == 1)
                        {
                            firstPrinter = installedPrinters[i]; // First valid printer
                        }
                        // The name comparison ignores case, so "HP" and "hp" match. The default
                        // only counts if it is also installed and valid.
                        if (!string.IsNullOrEmpty(msDefaultPrinter) && string.Compare(msDefaultPrinter, installedPrinters[i], true) == 0)
                        {
                            defaultPrinter = msDefaultPrinter;
                        }
                        if (string.Compare(saveName, installedPrinters[i], true) == 0)
                        {
                            isNamedPrinterInstalled = true;
                            // The loop stops at the named printer. Any later printers are never
                            // checked, but by then neither the default nor the first printer is
                            // needed.
                            break;
                        }
                    }
                }
                if (!isNamedPrinterInstalled) // Previously named Printer not installed
                {
                    // Fallback order: the Windows default, then the first valid printer, otherwise
                    // fail. The caller's pageSettings is rebuilt for the chosen printer.
                    if (!string.IsNullOrEmpty(defaultPrinter))  // Use windows Default printer if exist
                    {
                        saveName = defaultPrinter;
                    }
                    else if (!string.IsNullOrEmpty(firstPrinter))  // Use first printer
                    {
                        saveName = firstPrinter;
                    }
                    else // No valid printers to use
                    {
                        MessageBox.Show(owner, "NO_VALID_PRINTERS_INSTALLED".Translate(),
                            "PROGRAM_DISPLAY_NAME".Translate(),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    pSettings = new PrinterSettings();
                    pSettings.PrinterName = saveName;
                    pageSettings = new PageSettings(pSettings);
                }
            }  // end else

            // Check if it is Vista or later OS, else using XP/Win2K dialog box
            OperatingSystem iSystemInfo = Environment.OSVersion;
            // Major version 6 and above is Vista or later. Older systems skip the selection form
            // and go straight to the page setup dialog.
            if (iSystemInfo.Version.Major > 5)  // Vista or later OS
            {
                // Vista printer settings dialog
                FormSettings formSettings = new FormSettings();
                formSettings.m_Selected_Printer = saveName;
                formSettings.m_OpenSetSettingsDlg = false;
                formSettings.m_SelectedPrinter = "Assigned Report Printer".Translate();
                formSettings.m_Title = "Report Printer Settings".Translate();
                // The form receives the full installed list, including printers that failed the
                // validity check above.
                formSettings.StringPrinters = PrinterSettings.InstalledPrinters;
                // pop up form
                try
                {
                    formSettings.ShowDialog();
                }
                catch    // exit if form cannot show
                {
                    // If the selection form cannot be shown, false is returned with no message to
                    // the user.
                    return false;
                }
                // Get new printer setting
                newSelectedPrinter = formSettings.m_Selected_Printer;
                if (saveName != newSelectedPrinter)  // if different printer selected, adjust pagesettings
                {
                    // Save printer settings to the printer
                    PrinterSettings pSettings = new PrinterSettings();
                    pSettings.PrinterName = newSelectedPrinter;
                    // The page settings are rebuilt from the new printer, and the caller sees them
                    // through the ref parameter.
                    pageSettings = new PageSettings(pSettings);
                }
                // Decide whether to call XP/Win2K printer setting
                if (!formSettings.m_OpenSetSettingsDlg)  // not open the Printer dialog box
                {
                    return true;
                }
            }
            // XP/Win2K printer settings dialog
            PageSetupDialog pgDialog = new PageSetupDialog();
            pgDialog.EnableMetric = true;
            pgDialog.PageSettings = pageSettings;
            pgDialog.PrinterSettings = pageSettings.PrinterSettings;
            // The page settings came from a printer that is not installed, so the dialog starts
            // from the chosen printer's defaults instead. This also covers the case where saveName
            // was replaced by the default or first printer.
            if (!isNamedPrinterInstalled)  // if new assigned printer
            {
                // set the page setting to default
                PageSettings psSettings = pgDialog.PrinterSettings.DefaultPageSettings;
                pgDialog.PageSettings = pageSettings = psSettings;
            }
            try
            {
                pgDialog.ShowDialog();
            }
            catch (Exception eError)
            {
                string msg = eError.Message;
                MessageBox.Show(owner, msg, "PROGRAM_DISPLAY_NAME".Translate(), MessageBoxButtons.OK);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Attempt to properly select the card printer, starting from the printer named in the page settings.
        /// 1) if the named printer is installed and valid, then use the named printer
        /// 2) if the printer name is empty, select the windows default printer
        /// 3) else select the first valid installed printer
        /// </summary>
        /// <param name="owner">the parent form</param>
        /// <param name="pageSettings">the pagesettings</param>
        /// <returns>true when all printer setups are completed normally. false a printer problem occurs</returns>
        public static bool SetupCardPrinter(IWin32Window owner, ref PageSettings pageSettings)
        {
            string saveName = pageSettings.PrinterSettings.PrinterName;
            string firstPrinter = "";
            string defaultPrinter = "";
            string newSelectedPrinter = saveName;
            bool isNamedPrinterInstalled = false;

            PrinterSettings.StringCollection installedPrinters = PrinterSettings.InstalledPrinters;  // Get list of printers
            if (installedPrinters.Count < 1)  // Make sure we have a printer, else exit
            {
                // This message box is shown without the owner window, unlike the others in this
                // method.
                MessageBox.Show("NO_PRINTERS_INSTALLED".Translate(),
                                    "PROGRAM_DISPLAY_NAME".Translate(),
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else  // Make sure that the printer is installed
            {
                string msDefaultPrinter = string.Empty;
                PrinterSettings pSettings = new PrinterSettings();
                if (!pSettings.IsValid)
                {
                    msDefaultPrinter = "";
                }
                else
                {
                    msDefaultPrinter = pSettings.PrinterName;  //Windows default printer
                }
                int noPrinters = 0; // number of valid printers
                for (int i = 0; i < installedPrinters.Count; i++)
                {
                    pSettings = new PrinterSettings();
                    pSettings.PrinterName = installedPrinters[i];
                    if (pSettings.IsValid)
                    {
                        noPrinters++;
                        if (noPrinters == 1)
                        {
                            firstPrinter = installedPrinters[i]; // First valid printer
                        }
                        // Unlike the report printer, the Windows default is only taken when no
                        // printer was named before. A named but missing printer falls back to the
                        // first valid printer instead.
                        if (!string.IsNullOrEmpty(msDefaultPrinter) && string.Compare(msDefaultPrinter, installedPrinters[i], true) == 0 && string.IsNullOrEmpty(saveName))
                        {
                            defaultPrinter = msDefaultPrinter;
                        }
                        if (string.Compare(saveName, installedPrinters[i], true) == 0)
                        {
                            isNamedPrinterInstalled = true;
                            // The loop stops at the named printer. Later printers are not checked,
                            // and by then no fallback is needed.
                            break;
                        }
                    }
                }
                if (!isNamedPrinterInstalled) // Previously named Printer not installed
                {
                    if (!string.IsNullOrEmpty(defaultPrinter))  // Use windows Default printer if exist
                    {
                        saveName = defaultPrinter;
                    }
                    else if (!string.IsNullOrEmpty(firstPrinter))  // Use first printer
                    {
                        saveName = firstPrinter;
                    }
                    else // No valid printers to use
                    {
                        MessageBox.Show(owner, "NO_VALID_PRINTERS_INSTALLED".Translate(),
                            "PROGRAM_DISPLAY_NAME".Translate(),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    pSettings = new PrinterSettings();
                    pSettings.PrinterName = saveName;
                    pageSettings = new PageSettings(pSettings);
                }
            }  // end else

            // Check if it is Vista or later OS, else using XP/Win2K dialog box
            OperatingSystem iSystemInfo = Environment.OSVersion;
            if (iSystemInfo.Version.Major > 5)  // Vista or later OS
            {
                // Vista printer settings dialog
                FormSettings formSettings = new FormSettings();
                formSettings.m_Selected_Printer = saveName;
                formSettings.m_OpenSetSettingsDlg = false;
                formSettings.m_SelectedPrinter = "Assigned Card Printer".Translate().Translate();
                formSettings.m_Title = "Card Printer Settings".Translate();
                formSettings.StringPrinters = PrinterSettings.InstalledPrinters;
                // pop up form
                try
                {
                    formSettings.ShowDialog();
                }
                catch    // exit if form cannot show
                {
                    // The failure message names the printer that was offered to the form.
                    string message = String.Format(GetString("PRINTER_SETUP_FAILURE_MSG") + " {0}", saveName);
                    MessageBox.Show(owner, message, GetString("PRINTER_SETUP_FAILURE_TITLE"));
                    return false;
                }
                // Get new printer setting
                newSelectedPrinter = formSettings.m_Selected_Printer;
                // When the user picks a different printer, this branch never returns early. The
                // page setup dialog then always follows, so the new printer's page settings get
                // confirmed.
                if (saveName != newSelectedPrinter)  // if different printer selected, adjust pagesettings
                {
                    // Save printer settings to the printer
                    PrinterSettings pSettings = new PrinterSettings();
                    pSettings.PrinterName = newSelectedPrinter;
                    // The page settings are rebuilt from the new printer, and the caller sees them
                    // through the ref parameter.
                    pageSettings = new PageSettings(pSettings);
                }
                else if (!formSettings.m_OpenSetSettingsDlg)  // not open the Printer dialog box for no change
                {
                    return true;
                }
            }
            // XP/Win2K printer settings dialog
            PageSetupDialog pgDialog = new PageSetupDialog();
            pgDialog.EnableMetric = true;
            pgDialog.PageSettings = pageSettings;
            pgDialog.PrinterSettings = pageSettings.PrinterSettings;
            // The page settings came from a printer that is not installed, so the dialog starts
            // from the chosen printer's defaults instead.
            if (!isNamedPrinterInstalled)  // if new assigned printer
            {
                // set the page setting to default
                PageSettings psSettings = pgDialog.PrinterSettings.DefaultPageSettings;
                pgDialog.PageSettings = pageSettings = psSettings;
            }
            try
            {
                pgDialog.ShowDialog();
            }
            catch (Exception)
            {
                // The failure message names the printer the dialog was set up with.
                string message = String.Format(GetString("PRINTER_SETUP_FAILURE_MSG") + " {0}", pgDialog.PrinterSettings.PrinterName);
                MessageBox.Show(owner, message, GetString("PRINTER_SETUP_FAILURE_TITLE"));
                return false;
            }
            return true;
        }
    }
}
