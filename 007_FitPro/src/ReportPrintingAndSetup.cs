/*
 * Keeps page settings for two printers, one for reports and one for cards, in the shared
 * ReportSettingsManager instance, and builds printable documents from them. Setup methods turn the
 * stored values into a PageSettings, pass it by reference to a PrinterSetup dialog, and on
 * acceptance the matching Save method copies the edited values back and persists them through
 * StoreAllValuesToReportINIfile. Create methods cap the record count, load the matching page
 * settings and construct the document. Print methods wrap a Create call, optionally show a
 * PrintDialog, and print.
 */
using System;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using FitTestData;
using FitTestReportModule;
using TranslationConnector;

namespace FitPro {
	public class ReportPrintingAndSetup {
		/// <summary>
		/// Passes the phrase to the TranslationConnector Translate extension so user-visible
		/// messages are localized.
		/// </summary>
		static string GetString (string phrase) {
			return phrase.Translate ();
		}

		#region REPORT SETUP AND SAVING
		/// <summary>
		/// Nothing is saved when PrinterSetup returns false. The result of
		/// SaveReportPrinterSettings is not used; a persistence failure is reported to the user
		/// inside that method.
		/// </summary>
		public static void SetupReportPrinter (IWin32Window owner) {
			PageSettings currentPageSettings = GetReportPageSettings ();
			// Both variables start as the same object; the ref call below may replace
			// changedPageSettings with a different one.
			PageSettings changedPageSettings = currentPageSettings;

			if ( !PrinterSetup.SetupReportPrinter (owner, ref changedPageSettings) ) {
				return;
			}
			SaveReportPrinterSettings (owner, changedPageSettings);
		}

		static PageSettings GetReportPageSettings () {
			ReportSettingsManager Settings = ReportSettingsManager.instance;
			PageSettings pageSettings = new PageSettings ();
			// A stored report printer name is the sign that a configuration was saved before. With
			// no name, the else branch falls back to the system default printer's default page
			// settings.
			if ( !string.IsNullOrEmpty (Settings.m_strReportPrinterName) ) {
				pageSettings.PrinterSettings.PrinterName = Settings.m_strReportPrinterName;

				// PageSettings margins, like PaperSize dimensions, are in hundredths of an inch,
				// the same units SaveReportPrinterSettings stored.
				pageSettings.Margins.Bottom = Settings.m_nReportMarginBottom;
				pageSettings.Margins.Top = Settings.m_nReportMarginTop;
				pageSettings.Margins.Left = Settings.m_nReportMarginLeft;
				pageSettings.Margins.Right = Settings.m_nReportMarginRight;

				string paperName = Settings.m_strReportPaperName;
				int pageWidth = Settings.m_nReportPageWidth;
				int pageHeight = Settings.m_nReportPageHeight;
				PaperSize paperSize = new PaperSize (paperName, pageWidth, pageHeight);

				try {
					// Parses the stored enum name back into a PaperKind, for example "A4" to
					// PaperKind.A4. A missing or unknown name throws, and the paper keeps the kind
					// it got from the name-and-size constructor.
					paperSize.RawKind = (int)Enum.Parse (typeof (PaperKind), Settings.m_strReportPaperKind);
				}
				catch ( Exception ) {
					// No big deal, we don't need to specify on output
				}

				pageSettings.PaperSize = paperSize;
				pageSettings.Landscape = Settings.m_bReportLandscape;
			}
			else {
				PrinterSettings currePrintSettings = new PrinterSettings ();
				pageSettings = currePrintSettings.DefaultPageSettings;
			}

			return pageSettings;
		}

		public static bool SaveReportPrinterSettings (IWin32Window owner, PageSettings pageSettings) {
			ReportSettingsManager Settings = ReportSettingsManager.instance;

			try {
				// Values are saved only for a named, valid printer; otherwise the method returns
				// false without persisting anything.
				if ( !string.IsNullOrEmpty (pageSettings.PrinterSettings.PrinterName) &&
						pageSettings.PrinterSettings.IsValid ) {
					Settings.m_nReportMarginBottom = pageSettings.Margins.Bottom;
					Settings.m_nReportMarginTop = pageSettings.Margins.Top;
					Settings.m_nReportMarginLeft = pageSettings.Margins.Left;
					Settings.m_nReportMarginRight = pageSettings.Margins.Right;

					Settings.m_nReportPageHeight = pageSettings.PaperSize.Height;
					Settings.m_nReportPageWidth = pageSettings.PaperSize.Width;
					Settings.m_strReportPaperName = pageSettings.PaperSize.PaperName;
					// The enum name is stored as text so GetReportPageSettings can parse it back
					// with Enum.Parse.
					Settings.m_strReportPaperKind = pageSettings.PaperSize.Kind.ToString ();
					Settings.m_bReportLandscape = pageSettings.Landscape;

					Settings.m_strReportPrinterName = pageSettings.PrinterSettings.PrinterName;

					// The in-memory settings are already updated at this point; only the persisted
					// copy may be stale when this fails.
					if ( !Settings.StoreAllValuesToReportINIfile () ) {
						string message = GetString ("Failed to save settings.");
						const string caption = "PROGRAM_DISPLAY_NAME";
						MessageBox.Show (owner, message,
							caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}

					return true;
				}
			}
			catch ( InvalidPrinterException ) {
			}

			return false;
		}
		#endregion REPORT SETUP AND SAVING

		#region CARD SETUP AND SAVING
		/// <summary>
		/// Same flow as SetupReportPrinter, but with the card printer's stored settings and dialog.
		/// </summary>
		public static void SetupCardPrinter (IWin32Window owner) {
			PageSettings currentPageSettings = GetCardPageSettings ();
			PageSettings changedPageSettings = currentPageSettings;

			if ( !PrinterSetup.SetupCardPrinter (owner, ref changedPageSettings) ) {
				return;
			}
			SaveCardPrinterSettings (owner, changedPageSettings);
		}

		static PageSettings GetCardPageSettings () {
			ReportSettingsManager Settings = ReportSettingsManager.instance;

			PrinterSettings printerSettings = new PrinterSettings ();
			printerSettings.PrinterName = Settings.m_strCardPrinterName;
			PageSettings pageSettings;
			// Unlike the report path, this decides by asking PrinterSettings whether the stored
			// card printer name is valid. The PageSettings is then built for that printer before
			// the stored margins and paper are applied.
			if ( printerSettings.IsValid ) {
				pageSettings = new PageSettings (printerSettings);

				pageSettings.Margins.Bottom = Settings.m_nCardMarginBottom;
				pageSettings.Margins.Top = Settings.m_nCardMarginTop;
				pageSettings.Margins.Left = Settings.m_nCardMarginLeft;
				pageSettings.Margins.Right = Settings.m_nCardMarginRight;

				string paperName = Settings.m_strCardPaperName;
				int pageWidth = Settings.m_nCardPageWidth;
				int pageHeight = Settings.m_nCardPageHeight;
				PaperSize paperSize = new PaperSize (paperName, pageWidth, pageHeight);

				try {
					paperSize.RawKind = (int)Enum.Parse (typeof (PaperKind), Settings.m_strCardPaperKind);
				}
				catch ( Exception ) {
					// No big deal, we don't need to specify on output
				}

				pageSettings.PaperSize = paperSize;
				pageSettings.Landscape = Settings.m_bCardLandscape;
			}
			else {
				printerSettings = new PrinterSettings ();
				pageSettings = printerSettings.DefaultPageSettings;
			}


			return pageSettings;
		}

		/// <summary>
		/// Mirrors SaveReportPrinterSettings but writes the card fields, and has no
		/// InvalidPrinterException handler.
		/// </summary>
		public static bool SaveCardPrinterSettings (IWin32Window owner, PageSettings pageSettings) {
			ReportSettingsManager Settings = ReportSettingsManager.instance;

			if ( !string.IsNullOrEmpty (pageSettings.PrinterSettings.PrinterName) &&
					pageSettings.PrinterSettings.IsValid ) {
				Settings.m_nCardMarginBottom = pageSettings.Margins.Bottom;
				Settings.m_nCardMarginTop = pageSettings.Margins.Top;
				Settings.m_nCardMarginLeft = pageSettings.Margins.Left;
				Settings.m_nCardMarginRight = pageSettings.Margins.Right;

				Settings.m_nCardPageHeight = pageSettings.PaperSize.Height;
				Settings.m_nCardPageWidth = pageSettings.PaperSize.Width;
				Settings.m_strCardPaperName = pageSettings.PaperSize.PaperName;
				Settings.m_strCardPaperKind = pageSettings.PaperSize.Kind.ToString ();
				Settings.m_bCardLandscape = pageSettings.Landscape;

				Settings.m_strCardPrinterName = pageSettings.PrinterSettings.PrinterName;

				if ( !Settings.StoreAllValuesToReportINIfile () ) {
					string message = GetString ("Failed to save settings.");
					const string caption = "PROGRAM_DISPLAY_NAME";
					MessageBox.Show (owner, message,
						caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
				return true;
			}
			return false;
		}
		#endregion CARD SETUP AND SAVING

		#region REPORT PRINTING
		public static void PrintFitTestRecordReport (FitTestDataRecord record, bool promptUser, bool setCopyCount) {
			Cursor.Current = Cursors.WaitCursor;
			FitProSettingsManager settingsManager = FitProSettingsManager.instance;

			// With setCopyCount true and AutoPrintCopies set to 3, the report is built with 3
			// copies; otherwise exactly 1.
			int numCopies = setCopyCount ? settingsManager.set.AutoPrintCopies : 1;

			FitTestReportDocument doc = CreateFitTestReportDocument (new[] { record }, ( short )numCopies);

			PrintDialog dialog = new PrintDialog ();
			dialog.AllowSomePages = false;
			dialog.ShowHelp = false;
			dialog.Document = doc;
			
			DialogResult result = DialogResult.OK;

			// With promptUser false, result stays OK and the document prints straight to the
			// stored report printer.
			if (promptUser)
				result = dialog.ShowDialog();

			if ( result == DialogResult.OK ) {
				doc.Print ();
			}
		}

		public static FitTestReportDocument CreateFitTestReportDocument(FitTestDataRecord[] records, short copyCount) {
			const int recordLimit = 1000;
			// With 1500 records, the user sees the limit message and only the first 1000 are kept.
			if ( records.Length > recordLimit ) {
				string message = string.Format (
					"REPORT_RECORD_LIMIT_REACHED".Translate (), recordLimit);
				MessageBox.Show (null, message,
					"PROGRAM_DISPLAY_NAME".Translate (), MessageBoxButtons.OK, MessageBoxIcon.Error);
				records = records.Take (recordLimit).ToArray ();
			}

			ReportSettingsManager settingsManager = ReportSettingsManager.instance;
			// A fresh PageSettings is built on each call, so setting Copies here does not change
			// the stored configuration.
			PageSettings settings = GetReportPageSettings ();
			settings.PrinterSettings.Copies = copyCount;

			FitProSettingsManager fitProSettingsManager = FitProSettingsManager.instance;

			// Whether the card and signature line appear comes from FitProSettingsManager, while
			// the company line comes from ReportSettingsManager.
			FitTestReportDocument doc = new FitTestReportDocument (
				records, settings,
				fitProSettingsManager.set.ShowRPCard,
				fitProSettingsManager.set.ShowRPSignatureLine,
				settingsManager.m_strCompanyLine);
			return doc;
		}
		#endregion REPORT PRINTING

		#region CARD PRINTING
		/// <summary>
		/// Same flow as PrintFitTestRecordReport, for a single record card; no copy count is
		/// applied.
		/// </summary>
		public static void PrintFitTestRecordRecordCard (FitTestDataRecord record, bool promptUser) {
			Cursor.Current = Cursors.WaitCursor;

			FitTestCardDocument doc = CreateFitTestCardDocument (new[] { record });

			PrintDialog dialog = new PrintDialog ();
			dialog.AllowSomePages = false;
			dialog.ShowHelp = false;
			dialog.Document = doc;
			
			DialogResult result = DialogResult.OK;

			if (promptUser)
				result = dialog.ShowDialog();

			if ( result == DialogResult.OK ) {
				doc.Print ();
			}
		}

		public static FitTestCardDocument CreateFitTestCardDocument(FitTestDataRecord[] records) {
			const int recordLimit = 1000;
			// The same 1000-record cap and message as CreateFitTestReportDocument apply.
			if ( records.Length > recordLimit ) {
				string message = string.Format (
					"REPORT_RECORD_LIMIT_REACHED".Translate (), recordLimit);
				MessageBox.Show (null, message,
					"PROGRAM_DISPLAY_NAME".Translate (), MessageBoxButtons.OK, MessageBoxIcon.Error);
				records = records.Take (recordLimit).ToArray ();
			}

			ReportSettingsManager settingsManager = ReportSettingsManager.instance;
			PageSettings settings = GetCardPageSettings ();

			FitTestCardDocument doc = new FitTestCardDocument (
				records, settings,
				settingsManager.m_strCompanyLine);
			return doc;
		}

		public static FitTestMultiCardDocument CreateFitTestMultiCardDocument (FitTestDataRecord[] records) {
			// Without any message, at most five records are kept; for example, 7 records become
			// the first 5.
			if ( records.Length > 5 ) {
				records = records.Take (5).ToArray ();
			}

			ReportSettingsManager settingsManager = ReportSettingsManager.instance;
			PageSettings settings = GetCardPageSettings ();

			FitTestMultiCardDocument doc = new FitTestMultiCardDocument (
				records, settings,
				settingsManager.m_strCompanyLine);

			return doc;
		}
		#endregion CARD PRINTING
	}
}
