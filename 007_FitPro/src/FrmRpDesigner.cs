/*
 * Dialog that lists canned and custom reports and keeps each list box row aligned with the report
 * at the same index in ReportSettingsManager. Whenever the selection changes, it regenerates that
 * report's data through DBreportManager. UpdateSelectedTableStatus fills m_nRowCnt (and
 * fitTestList for the fit-test types), enables or disables the buttons and refreshes the details
 * box. View then opens FrmRpView, asks for a month range first, or previews documents built from
 * fitTestList. Create and Modify chain dialogs in which Cancel discards the work and Ignore steps
 * back one page. An embedded web browser turns report XML into HTML with XSL, adjusts margins and
 * column widths once the page loads, and prints it; other helpers export report XML to CSV.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using AxSHDocVw;
using FitTestData;
using FitTestGUI;
using FitTestReportModule;
using mshtml;
using SHDocVw;
using System.Collections.Generic;

namespace FitPro
{
	public class FrmRpDesigner : Form
	{
		public event EventHandler<EventArgs> DatabaseSelectionChanged;

		/// <summary>
		/// Name of the temporary HTML file the next LoadBrowser call writes; it alternates between
		/// two names after every successful navigation.
		/// </summary>
		private string m_strHTMLName;

		private string m_strReportTitle;

		private string m_strTableName;

		/// <summary>
		/// Index of the report the rest of the form works on. It is set from the list selection or
		/// from a newly created report, and read by UpdateDetailsBox and SetColumnWidths.
		/// </summary>
		private int m_IndexReport;

		/// <summary>
		/// Record count of the last generated report, shown in the details box; for the
		/// multi-respirator card it is only 0 or 1.
		/// </summary>
		private int m_nRowCnt;

		/// <summary>
		/// Database name shown in the details box, taken from the current database or, when that
		/// name is empty, from the application settings.
		/// </summary>
		private string m_strRepDBPath;

		private string m_strRepConnStr;

		private FitTestData.IFitTestDatabase database;

		private ReportSettingsManager m_ReportSettingsMgr;

		private DBreportManager m_DBRepMgr;

		private DataSet m_FTDataSet;

		/// <summary>
		/// True while the Load handler fills and selects the list, so the SelectedIndexChanged
		/// handler does not regenerate reports half way through loading.
		/// </summary>
		private bool m_bLoading;

		private PrintDialog m_PrintDlg;

		/// <summary>
		/// Default printer name captured at construction and handed back to ChangeIEPrinter when
		/// the form closes.
		/// </summary>
		private string m_strPrevPrinter;
	    private FitProSettingsManager FPsetMgr = FitProSettingsManager.instance;
	    /// <summary>
	    /// Fit-test records produced by the last fit-test generation; the View previews read this
	    /// list, so it must be filled by a selection or modify step first.
	    /// </summary>
	    private List<FitTestDataRecord> fitTestList = new List<FitTestDataRecord>();

		/// <summary>
		/// Transform object reused across LoadBrowser calls; LoadBrowser recreates it if it is null
		/// before loading a style sheet.
		/// </summary>
		private System.Xml.Xsl.XslCompiledTransform xslt;

	    private Cursor prevCursor;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button FRDesgnr_btnSelectDB;
		private System.Windows.Forms.Button FRDesgnr_btnModReport;
		private System.Windows.Forms.Button FRDesgnr_btnVwReport;
		private System.Windows.Forms.Button FRDesgnr_btnCreateNewRep;
		private System.Windows.Forms.Button FRDesgnr_btnDelReport;
		private System.Windows.Forms.Button FRDesgnr_btnExit;
		private System.Windows.Forms.TextBox FRDesgnr_txtbxReportDetails;
		private System.Windows.Forms.GroupBox FRCrdDesgnr_GrpBx1;
		private System.Windows.Forms.GroupBox FRDesgnr_GrpBx2;
		private System.Windows.Forms.ListBox FRDesgnr_lbReportList;
		private QuabeLix.TeldeviaStringDBManager stringDBManager1;
		private AxSHDocVw.AxWebBrowser axWebBrowser1;
        
		/// <summary>
		/// Captures the current database and default printer before the form is shown; the chosen
		/// database name also goes into the shared report settings.
		/// </summary>
		public FrmRpDesigner()
		{
			InitializeComponent();
			m_strHTMLName = "TempReportA.htm";
			prevCursor = Cursor.Current;
			m_ReportSettingsMgr = ReportSettingsManager.instance;
			m_DBRepMgr = new DBreportManager();
			database = DatabaseManager.GetCurrentDatabase();
			m_ReportSettingsMgr.m_strRepDBName = database.DatabaseName;
			m_strPrevPrinter = m_ReportSettingsMgr.GetDefaultPrinterName();
			m_PrintDlg = new PrintDialog();
			m_PrintDlg.PrinterSettings = new System.Drawing.Printing.PrinterSettings();

			// The settings database name is used only as a fallback when the current database
			// reports an empty name.
			if (string.IsNullOrEmpty(m_ReportSettingsMgr.m_strRepDBName))
			{
				m_strRepDBPath = FPsetMgr.set.ActiveDbName;
			}
			else
			{
				m_strRepDBPath = m_ReportSettingsMgr.m_strRepDBName;
			}

			m_nRowCnt = 0;
		}
        
        private void FrmRpDesigner_Load(object sender, EventArgs e)
        {
            // Positions the browser at the form's right edge, past the report buttons; it is used
            // for rendering and printing rather than for interaction.
            axWebBrowser1.Left = this.Width - 2;
            // Setting SelectedIndex below raises SelectedIndexChanged; this flag makes that
            // handler return early so the reports are generated only once, by the explicit call at
            // the end.
            m_bLoading = true;
            xslt = new XslCompiledTransform(false);
            stringDBManager1.CaseSensitive = true;
            stringDBManager1.Add(this);
            stringDBManager1.SetCurrentLanguageByIndex(FPsetMgr.set.LanguageCode);
            
            if (m_ReportSettingsMgr != null)
            {
                int nNumOfReports = m_ReportSettingsMgr.ReportSet.RPnumOfReports;
                // The stored report count is trusted only when it matches the real array length;
                // otherwise the array length wins and is written back.
                if (nNumOfReports != this.m_ReportSettingsMgr.m_ReportList.Length)
                {
                    nNumOfReports = (short)this.m_ReportSettingsMgr.m_ReportList.Length;
                    m_ReportSettingsMgr.ReportSet.RPnumOfReports = nNumOfReports;
                }
                // Rows are inserted at the same index as the report so list positions and report
                // indexes stay identical, which every other handler relies on.
                for (int i = 0; i < nNumOfReports; i++)
				{
					Report r = m_ReportSettingsMgr.GetReportByIndex(i);
					if (!string.IsNullOrEmpty(r.m_strReportName))
						FRDesgnr_lbReportList.Items.Insert(i, stringDBManager1.GetString(r.m_strReportName));
					else
					{
						// A report with no name is dropped; stepping i and the count back
						// re-examines the slot the next report shifted into. With reports A, "",
						// B: A goes in at 0, the empty one is removed, and B is then inserted at
						// 1.
						m_ReportSettingsMgr.RemoveReportByIndex(i);
						i--;
						nNumOfReports--;
					}
				}
			}
			
			this.Text = stringDBManager1.GetString("IDS_SELECT_REPORT");
			
			// The saved selection is restored only if it still exists; otherwise the first row is
			// chosen, and an empty list keeps no selection.
			if (FRDesgnr_lbReportList.Items.Count > m_ReportSettingsMgr.ReportSet.RPreportSelIndex)
				FRDesgnr_lbReportList.SelectedIndex = m_ReportSettingsMgr.ReportSet.RPreportSelIndex;
			else
			{
				if (FRDesgnr_lbReportList.Items.Count > 0)
					FRDesgnr_lbReportList.SelectedIndex = 0;
			}
			
			m_bLoading = false;
			UpdateSelectedTableStatus();
		}

		/// <summary>
		/// Returns true when a row's text matches the title; ListBox.FindStringExact compares
		/// without regard to case and returns -1 when nothing matches.
		/// </summary>
		public bool IsInList(string strTitle)
		{
			int index = FRDesgnr_lbReportList.FindStringExact(strTitle);
			if (index != -1)
				return true;

			return false;
		}
		
		/// <summary>
		/// Shows the selected report. The two dated reports first ask for a month count and
		/// generate their data here; fit-test entries open a print preview of fitTestList;
		/// everything else opens FrmRpView modally with the report index.
		/// </summary>
		void FRDesgnr_btnVwReport_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			int selIndex = FRDesgnr_lbReportList.SelectedIndex;

			if (selIndex == -1)
			{
				return;
			}
			m_strReportTitle = FRDesgnr_lbReportList.Text;

			// get number of past due months from user
			if (selIndex == 3)
			{
				// Past-due range: from midnight nMonths before today up to today. With nMonths = 6
				// the start is midnight six months back, and the end becomes today at 23:59:59
				// after the two additions below.
				FrmPastDueMonths months = new FrmPastDueMonths(FrmPastDueMonths_ReportType.PastDue);
				if (months.ShowDialog() == DialogResult.OK)
				{
					short nMonths = months.NumberOfMonths;
					DateTime currDt = System.DateTime.Now;
					DateTime refDt = new DateTime(currDt.Year, currDt.Month, currDt.Day);
					DateTime pastDt = refDt.AddMonths(-nMonths);

					// go to the end of the day refDt
					refDt = refDt.AddMinutes(1439);
					refDt = refDt.AddSeconds(59);

					// The details box is refreshed with the new count even when generation fails;
					// only then does the method stop without opening the viewer.
					Report rep = m_ReportSettingsMgr.GetReportByIndex(selIndex);
					bool bStatus = m_DBRepMgr.GeneratePastDueReport(ref pastDt, ref refDt, ref rep, ref m_nRowCnt);
					ShowPastDueReportDetails();
					if (!bStatus)
					{
						return;
					}
				}
				else
				{
					return;
				}
			}
            else if (selIndex == 2)
            {
                // Next-due range runs forward: from midnight today to 23:59:59 on the day nMonths
                // ahead, so with nMonths = 3 the window covers the next three months inclusive of
                // that last day.
                FrmPastDueMonths nowDue = new FrmPastDueMonths(FrmPastDueMonths_ReportType.NextDue);
                if (nowDue.ShowDialog() == DialogResult.OK)
                {
                    short nMonths = nowDue.NumberOfMonths;
                    DateTime currDt = System.DateTime.Now;
                    // Time of day is dropped so the range starts at midnight and every record
                    // dated today is included.
                    DateTime nowDt = new DateTime(currDt.Year, currDt.Month, currDt.Day);
                    // get the next due nMonths months time period
                    DateTime nextMonthsDt = nowDt.AddMonths(nMonths);

                    // go to the end of the day refDt
                    DateTime refDt = nextMonthsDt.AddMinutes(1439).AddSeconds(59);

                    Report rep = m_ReportSettingsMgr.GetReportByIndex(selIndex);
                    bool bStatus = m_DBRepMgr.GenerateNextDueReport(ref nowDt, ref refDt, ref rep, ref m_nRowCnt);
                    ShowNextDueReportDetails();
                    if (!bStatus)
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            else if (selIndex == 5)
            {
                // These previews use fitTestList as left by the last selection or modify step; no
                // new query runs here.
                PreviewFitTestReport();
                return;
            }
            else if (selIndex == 6)
            {
                PreviewFitTestCard();
                return;
            }
            else if (selIndex == 7)
            {
                PreviewFitTestMultiCard();
                return;
            }

			FrmRpView view = new FrmRpView(selIndex);
			if (view.ShowDialog() == DialogResult.OK)
			{
				if (view != null)
				{
					view = null;
				}

				// After the viewer is closed with OK, a collection is forced to release the
				// viewer's resources.
				GC.Collect();
			}
		}
        
        /// <summary>
        /// Builds a fit-test report document from a snapshot array of fitTestList, shows it in a
        /// preview that can print, and stores the page settings the user chose in the preview.
        /// </summary>
        void PreviewFitTestReport()
      {
            short repFormat = 1;
          FitTestReportDocument printDocument = ReportPrintingAndSetup.CreateFitTestReportDocument(fitTestList.ToArray(), repFormat);
            ReportPreview preview = new ReportPreview(printDocument, true, true, ReportPreview.PrinterSetupType.REGULAR_PRINTER);
            preview.ShowDialog();
            ReportPrintingAndSetup.SaveReportPrinterSettings(this, preview.PageSettings);
      }
        
        /// <summary>
        /// Same flow as the report preview but with the card document and the card printer setup,
        /// saving the card printer settings afterwards.
        /// </summary>
        void PreviewFitTestCard()
        {
            FitTestCardDocument printDocument = ReportPrintingAndSetup.CreateFitTestCardDocument(fitTestList.ToArray());
            ReportPreview preview = new ReportPreview(printDocument, true, true, ReportPreview.PrinterSetupType.CARD);
            preview.ShowDialog();
            ReportPrintingAndSetup.SaveCardPrinterSettings(this, preview.PageSettings);
        }

        /// <summary>
        /// Multi-record card variant; it shares the card printer setup and saved card settings with
        /// the single card preview.
        /// </summary>
        void PreviewFitTestMultiCard()
        {
            FitTestMultiCardDocument printDocument = ReportPrintingAndSetup.CreateFitTestMultiCardDocument(fitTestList.ToArray());
            ReportPreview preview = new ReportPreview(printDocument, true, true, ReportPreview.PrinterSetupType.CARD);
            preview.ShowDialog();
            ReportPrintingAndSetup.SaveCardPrinterSettings(this, preview.PageSettings);
        }
        
        /// <summary>
        /// Resolves the base XML file name for a report. Indexes 0 to 8 use the fixed name table;
        /// later indexes use the report's stored name or derive one by removing the spaces from its
        /// display name, e.g. "Monthly Summary" becomes "MonthlySummary". A derived name is cached
        /// on the report.
        /// </summary>
        string GetReportXMLFileName(int index)
        {
            string strXMLname = "";

            if (index <= 8)
            {
                strXMLname = FitProConstants.XML_ReportName[index];
            }
            else
            {
                Report rep = m_ReportSettingsMgr.GetReportByIndex(index);
                if (rep != null)
                {
                    strXMLname = rep.m_strXMLReportName;
                }

                if (string.IsNullOrEmpty(strXMLname))
                {
                    string[] strVect = rep.m_strReportName.Split(' ');
                    int nRow = strVect.Length;
                    for (int i = 0; i < nRow; i++)
                        strXMLname += strVect[i];

                    if (strXMLname.Length > 0)
                        rep.m_strXMLReportName = strXMLname;

                }
            }

            return strXMLname;
        }

		/// <summary>
		/// Shows the title dialog owned by this form and returns the entered title; cancel and a
		/// null title both become an empty string, so callers only need a length check.
		/// </summary>
		string PromptForTitle()
		{
			string title = "";
			FrmRpTitle titleDlg = new FrmRpTitle();
			titleDlg.Owner = this;
			
			if (titleDlg.ShowDialog() == DialogResult.OK)
			{
			    title = titleDlg.ReportTitle;
			}
			else
			{
				title = "";
			}
			
			if (title == null)
			{
				title = "";
			}

			return title;
		}
		
		/// <summary>
		/// Shows the table picker and returns the chosen table name, or an empty string on cancel
		/// or null.
		/// </summary>
		string PromptForTable()
		{
			string tableName = "";
            FrmRpQuerySelectTables tableDlg = new FrmRpQuerySelectTables();
			
			if (tableDlg.ShowDialog() == DialogResult.OK)
			{
			    tableName = tableDlg.TableName;
			}
			else
			{
				tableName = "";
			}
			
			if (tableName == null)
			{
				tableName = "";
			}
			
			return tableName;
		}
		
		/// <summary>
		/// Wizard for a new custom report: title, table, columns, record criteria, then sort.
		/// Cancel at any page removes both the list row and the report, and Ignore acts as Back. On
		/// finish the report data is generated once.
		/// </summary>
		void FRDesgnr_btnCreateNewRep_Click(object sender, EventArgs e)
		{
			int index;
			DialogResult result;
			
			string strTitle = PromptForTitle();
			
			if (strTitle != null && strTitle.Length > 0)
			{
				// The new row's index becomes the report index, so the custom report must be added
				// at exactly this position to keep the list and the settings aligned.
				index = FRDesgnr_lbReportList.Items.Add(strTitle);
				m_strReportTitle = strTitle;
				m_IndexReport = index;
			}
			else
			{
				return;
			}

			m_ReportSettingsMgr.AddCustomReport(m_IndexReport, m_strReportTitle);
			Report rep = m_ReportSettingsMgr.GetReportByIndex(m_IndexReport);
			
			// If the settings manager did not produce a report at that index, the row added above
			// is taken out again so the two stay in step.
			if (rep == null)
			{
				MessageBox.Show(stringDBManager1.GetString(34), stringDBManager1.GetString(51), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				FRDesgnr_lbReportList.Items.RemoveAt(m_IndexReport);
				return;
			}

			// Outer loop is the table page; continuing it after a Back from columns shows the
			// table picker again.
			while (true)
			{		
				string strSelTable;

				strSelTable = PromptForTable();

				if (string.IsNullOrEmpty(strSelTable))
				{
					FRDesgnr_lbReportList.Items.RemoveAt(m_IndexReport);
					m_ReportSettingsMgr.RemoveReportByIndex(m_IndexReport);
					return;
				}

				// oddball check to fix an outdated INI that we don't want to update for whatever reason
				if (string.Compare(strSelTable, "Fittest", true) == 0)
					strSelTable = "FTfittest";

				m_strTableName = strSelTable;
				// The table is written into the report before the column dialog opens, since that
				// dialog edits the same report by reference.
				rep.m_strTable = m_strTableName;

				bool bBackToTable = false;

				// start of column select loop
				while (true)
				{
					FrmRpQuerySelectColumns columns = new FrmRpQuerySelectColumns(ref rep);
					result = columns.ShowDialog();

					if (result == DialogResult.Cancel)
					{
						FRDesgnr_lbReportList.Items.RemoveAt(m_IndexReport);
						m_ReportSettingsMgr.RemoveReportByIndex(m_IndexReport);
						return;
					}

					// Back out to table selection
					if (result == DialogResult.Ignore)
					{
						bBackToTable = true;
						break;
					}

					bool bBackToColumns = false;

					// start of criteria selection loop
					do
					{
						FrmRecordSelectionCriteria select = new FrmRecordSelectionCriteria(ref rep, this.database);
						
						result = select.ShowDialog();
						if (result == DialogResult.Cancel)
						{
							FRDesgnr_lbReportList.Items.RemoveAt(m_IndexReport);
							m_ReportSettingsMgr.RemoveReportByIndex(m_IndexReport);
							return;
						}
						
						// Back out to column selection
						if (result == DialogResult.Ignore)
						{
							bBackToColumns = true;
							break;
						}
						
						FrmRpQuerySort sortDlg = new FrmRpQuerySort(ref rep);
						result = sortDlg.ShowDialog();
						
						if (result == DialogResult.Cancel)
						{
							FRDesgnr_lbReportList.Items.RemoveAt(m_IndexReport);
							m_ReportSettingsMgr.RemoveReportByIndex(m_IndexReport);
							return;
						}
						
					} while (result == DialogResult.Ignore);

					if (bBackToColumns)
					{
						continue;
					}
					
					break;

				} // end of column select loop

				if (bBackToTable)
				{
					continue;
				}

				break;

            } // end of outmost while(true)

			// Selecting the new row on success raises SelectedIndexChanged, which regenerates the
			// report and updates the buttons and details.
			if (!this.m_DBRepMgr.GenerateCustomReport(ref rep, ref this.m_nRowCnt))
			{
				this.FRDesgnr_btnVwReport.Enabled = false;
			}
			else
			{
				FRDesgnr_lbReportList.SelectedIndex = m_IndexReport;
			}
		}
		
		/// <summary>
		/// Lets the user pick another database; if creating it fails with a link error, the
		/// translated message is shown and nothing changes.
		/// </summary>
		void FRDesgnr_btnSelectDB_Click(object sender, EventArgs e)
		{
			DatabaseSelector selector = new DatabaseSelector(false);
			
			if (selector.ShowDialog() == DialogResult.OK)
			{
				Cursor.Current = Cursors.WaitCursor;
				FitTestData.IFitTestDatabase newDB;
				try
				{
					newDB = DatabaseManager.CreateDatabaseInstance(selector.SelectedDatabase.Module, selector.SelectedDatabase.Name);
				}
				catch (FitTestData.IFitTestDatabaseLinkException exc)
				{
					MessageBox.Show(this, stringDBManager1.GetString(exc.Message), stringDBManager1.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return;
				}
				
				// The new instance replaces the current one only when a current database is
				// already set; the report manager, settings name and displayed name then all
				// follow this.database.
				if (this.database != null)
					this.database = newDB;
				
				this.m_DBRepMgr.Database = this.database;
				m_ReportSettingsMgr.m_strRepDBName = database.DatabaseName;
				m_strRepDBPath = database.DatabaseName;
				UpdateSelectedTableStatus();
				UpdateDetailsBox();
			}
		}
		
		/// <summary>
		/// Clears the database name and connection string in the shared settings before storing
		/// them to the INI file, so they are saved empty; Close then raises FormClosing, which
		/// restores the printer.
		/// </summary>
		void FRDesgnr_btnExit_Click(object sender, EventArgs e)
		{
			m_strRepDBPath = string.Empty;
			m_strRepConnStr = string.Empty;
			m_ReportSettingsMgr.m_strRepDBName = string.Empty;
			m_ReportSettingsMgr.m_strRepDBConnStr = string.Empty;
			m_ReportSettingsMgr.StoreAllValuesToReportINIfile();
			Close();
		}
		
		/// <summary>
		/// Deletes the selected report after a Yes/No confirmation. Row and report are removed at
		/// the same index to keep them aligned, and the report's temporary XML file is deleted as
		/// well. Only indexes above 8 have this button enabled.
		/// </summary>
		void FRDesgnr_btnDelReport_Click(object sender, EventArgs e)
		{
			int nSelIndex = FRDesgnr_lbReportList.SelectedIndex;
			if (nSelIndex != -1)
			{
				DialogResult r = MessageBox.Show(stringDBManager1.GetString(19), stringDBManager1.GetString(51), MessageBoxButtons.YesNo);
				if (r == DialogResult.No)
					return;

				// The row text is read before removal because it is needed to build the XML file
				// name.
				string strSelect = (string)FRDesgnr_lbReportList.Items[nSelIndex];

				FRDesgnr_lbReportList.Items.RemoveAt(nSelIndex);
				m_ReportSettingsMgr.RemoveReportByIndex(nSelIndex);

				// Remove asociated file
				DeleteXMLReportFile(strSelect);
			}
		}
		
		/// <summary>
		/// Builds the temp XML path from the report title with every space removed plus ".xml",
		/// e.g. "My Report" gives MyReport.xml in the temp folder. This matches the name
		/// GetReportXMLFileName derives by splitting on spaces.
		/// </summary>
		void DeleteXMLReportFile(string strReport)
		{
			string strName = "";

			int nRow = strReport.Length;
			for (int i = 0; i < nRow; i++)
			{
				if (strReport[i] != ' ')
					strName += strReport[i];
			}
			strName += ".xml";

			// Path.GetTempPath returns a path ending in a directory separator, so plain
			// concatenation forms a valid file path.
			string strTempFilePath = Path.GetTempPath();
			strTempFilePath += strName;

			try
			{
				// File.Delete does not throw when the file is absent; other I/O errors are shown
				// to the user and otherwise ignored.
				File.Delete(strTempFilePath);
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}
		
		/// <summary>
		/// Regenerates the selected report's data and updates the buttons and details box. It does
		/// nothing while loading or when no row is selected.
		/// </summary>
		void UpdateSelectedTableStatus()
		{
			if (m_bLoading)
			{
				return;
			}

			Cursor.Current = Cursors.WaitCursor;
			int nSelIndex = FRDesgnr_lbReportList.SelectedIndex;

			if (nSelIndex == -1)
			{
				return;
			}
			m_IndexReport = nSelIndex;

			// The canned reports are not delete-able
			if (nSelIndex <= 8)
			{
				FRDesgnr_btnDelReport.Enabled = false;
			}
			else
			{
				FRDesgnr_btnDelReport.Enabled = true;
			}

			// Indexes 2 and 3 get their data only after the month prompt in View, so there is
			// nothing to modify in advance.
			if (nSelIndex == 3 || nSelIndex == 2)
			{ // prompt for the months of past due
				FRDesgnr_btnModReport.Enabled = false;
			}
			else
			{
				FRDesgnr_btnModReport.Enabled = true;
			}

			Report rep = m_ReportSettingsMgr.GetReportByIndex(nSelIndex);

			// check to see if report needs to be created
			if (rep == null && nSelIndex > 8)
			{ // creates a custom report
				FRDesgnr_btnCreateNewRep_Click(null, null);
				return;
			}

			if (rep != null)
				m_strTableName = rep.m_strTable;

			m_nRowCnt = 0;
			bool bStatus = false;
			// Each case fills m_nRowCnt through its generator. Next-due and past-due only reset
			// it, since their data depends on the month prompt. Indexes up to 8 without a case
			// leave bStatus false.
			switch (nSelIndex)
			{
				case FitProConstants.TE_PEOPLE:
					bStatus = m_DBRepMgr.GeneratePeopleReport(ref rep, ref m_nRowCnt);
					break;

				case FitProConstants.TE_RESP:
					bStatus = m_DBRepMgr.GenerateRespiratorReport(ref rep, ref m_nRowCnt);
					break;

				case FitProConstants.TE_DAILYCHECK:
					bStatus = m_DBRepMgr.GenerateDailyCheckReport(ref rep, ref m_nRowCnt);
					break;

				case FitProConstants.TE_NEXTDUE:
					m_nRowCnt = 0; // the rest are done later
					break;

				case FitProConstants.TE_PASTDUE:
					m_nRowCnt = 0; // the rest are done later
					break;

				case FitProConstants.TE_FITTEST:
                    bStatus = m_DBRepMgr.GenerateFittestReportList(ref rep, out fitTestList);
                    m_nRowCnt = fitTestList.Count;
					break;
                    
                case FitProConstants.TE_MRFITTEST:
                    bStatus = m_DBRepMgr.GenerateMRFittestCard(out fitTestList);
                    // The multi-respirator card counts as one printable item whenever any record
                    // exists.
                    m_nRowCnt = fitTestList.Count > 0 ? 1 : 0;
                    break;

                case FitProConstants.TE_INDIVIDUALFITTEST:
                    bStatus = m_DBRepMgr.GenerateFittestReportList(ref rep, out fitTestList);
                    m_nRowCnt = fitTestList.Count;
                    break;

                case FitProConstants.TE_SAMPLECUSTOM:
                    bStatus = m_DBRepMgr.GenerateSampleCustomReport(ref rep, ref m_nRowCnt);
                    break;

                default:
                if (nSelIndex > 8)
                    bStatus = m_DBRepMgr.GenerateCustomReport(ref rep, ref m_nRowCnt);
                    break;
			}


			if (bStatus)
			{
				FRDesgnr_btnVwReport.Enabled = true;
			}
			else
			{ // Generate report failed
				FRDesgnr_btnVwReport.Enabled = false;
			}

			// more cases that can still get the view button enabled
			if (nSelIndex == 3 || nSelIndex == 2)
			{ // prompt for the months of past due
				FRDesgnr_btnVwReport.Enabled = true;
			}

			UpdateDetailsBox();
		}

		/// <summary>
		/// Selection handler for the report list; the work happens in UpdateSelectedTableStatus.
		/// </summary>
		private void OnSelectedIndexChanged(Object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			UpdateSelectedTableStatus();
		}

		/// <summary>
		/// Edits the criteria and sort of an existing report and then regenerates it. The sample
		/// custom entry opens the full create wizard instead, and the multi-respirator card only
		/// has its records reloaded.
		/// </summary>
		private void FRDesgnr_btnModReport_Click(object sender, EventArgs e)
		{
			DialogResult result;
			Report rep = null;
			bool btStatus = false;

			int selIndex = FRDesgnr_lbReportList.SelectedIndex;

			if (selIndex == FitProConstants.TE_SAMPLECUSTOM)
			{
				FRDesgnr_btnCreateNewRep_Click(null, null);
				return;
			}

			if (m_ReportSettingsMgr != null)
			{
				rep = m_ReportSettingsMgr.GetReportByIndex(selIndex);
			};

			if (rep == null)
			{
				return;
			}

			if (selIndex == FitProConstants.TE_MRFITTEST)
			{
                ModifyMultiRespFTCard(ref rep);
				return;
			}

			// start of criteria selection loop
			do
			{
				FrmRecordSelectionCriteria select = new FrmRecordSelectionCriteria(ref rep, this.database);
				select.HideBackButton();	// hide the back button

				result = select.ShowDialog();

				if (result == DialogResult.Cancel)
				{
					return;
				}

				// Individual fit-test reports have no sort page; the loop ends right after
				// criteria.
				if (selIndex == FitProConstants.TE_INDIVIDUALFITTEST)
				{
					break;
				}

				FrmRpQuerySort sortDlg = new FrmRpQuerySort(ref rep);
				result = sortDlg.ShowDialog();

				if (result == DialogResult.Cancel)
				{
					return;
				}
				
				// Back out to Criteria View
				if (result == DialogResult.Ignore)
				{
				    continue;
				}


			} while (result == DialogResult.Ignore);

			// Clear text box
			FRDesgnr_txtbxReportDetails.Clear();

			Cursor.Current = Cursors.WaitCursor;
			// Report types not listed here with index 8 or lower leave btStatus false, which
			// disables View below.
			switch (selIndex)
			{
			    case FitProConstants.TE_PEOPLE:
				    btStatus = m_DBRepMgr.GeneratePeopleReport(ref rep, ref m_nRowCnt);
				    break;

			    case FitProConstants.TE_RESP:
				    btStatus = m_DBRepMgr.GenerateRespiratorReport(ref rep, ref m_nRowCnt);
				    break;

			    case FitProConstants.TE_DAILYCHECK:
				    btStatus = m_DBRepMgr.GenerateDailyCheckReport(ref rep, ref m_nRowCnt);
				    break;

			    case FitProConstants.TE_FITTEST:
                    btStatus = m_DBRepMgr.GenerateFittestReportList(ref rep, out fitTestList);
                    m_nRowCnt = fitTestList.Count;
				    break;

			    case FitProConstants.TE_INDIVIDUALFITTEST:
                    btStatus = m_DBRepMgr.GenerateFittestReportList(ref rep, out fitTestList);
                    m_nRowCnt = fitTestList.Count;
			        break;

			    default:
				    if (selIndex > 8)
					    btStatus = m_DBRepMgr.GenerateCustomReport(ref rep, ref m_nRowCnt);
				    break;
			}

			if (btStatus)
			{
				FRDesgnr_btnVwReport.Enabled = true;
			}
			else
			{
				FRDesgnr_btnVwReport.Enabled = false;
			}


			UpdateDetailsBox();
		}

		/// <summary>
		/// Rewrites the details box: the database line, then a total line for individual fit tests,
		/// a records line for other reports, and nothing more for past-due and next-due. Those two
		/// get their counts from the Show*Details methods after the month prompt.
		/// </summary>
		void UpdateDetailsBox()
		{
			Cursor.Current = Cursors.WaitCursor;
			FitProSettingsManager FPsetMgr = FitProSettingsManager.instance;

			FRDesgnr_txtbxReportDetails.Clear();
			// Language is reapplied from the settings before lookups, so the labels follow the
			// current language choice.
			stringDBManager1.SetCurrentLanguage(FPsetMgr.set.LanguageCode);
			string strAppendText = stringDBManager1.GetString("REPORT_DATABASE");
			strAppendText += " ";
			strAppendText += m_strRepDBPath;
			FRDesgnr_txtbxReportDetails.AppendText(strAppendText);

			if (m_IndexReport == FitProConstants.TE_INDIVIDUALFITTEST)
			{
				string strTotal = stringDBManager1.GetString(1404);
				// For example, with a count of 42 this appends a new line holding the looked-up
				// label, a space and 42.
				strAppendText = string.Format("\r\n{0} {1}", strTotal, m_nRowCnt);
			}
			else if (m_IndexReport != FitProConstants.TE_PASTDUE && m_IndexReport != FitProConstants.TE_NEXTDUE)
			{
				string typeRecords = stringDBManager1.GetString(1607);
				strAppendText = string.Format("\r\n{0}: {1}", typeRecords, m_nRowCnt);
			}
			else
			{
				strAppendText = "";
			}

			if (strAppendText != "")
				FRDesgnr_txtbxReportDetails.AppendText(strAppendText);
		}
		
		/// <summary>
		/// Replaces the details box after a past-due query with the database line and the record
		/// count from m_nRowCnt.
		/// </summary>
		void ShowPastDueReportDetails()
		{
			FRDesgnr_txtbxReportDetails.Clear();
			string strDb = stringDBManager1.GetString(1608);
			string strAppendText = string.Format("{0}: {1}", strDb, m_strRepDBPath);
			FRDesgnr_txtbxReportDetails.AppendText(strAppendText);
			string typeRecords = stringDBManager1.GetString(1607);
			strAppendText = string.Format("\r\n{0}: {1}", typeRecords, m_nRowCnt);
			FRDesgnr_txtbxReportDetails.AppendText(strAppendText);
		}
		
		/// <summary>
		/// Same layout as the past-due details, used after a next-due query.
		/// </summary>
		void ShowNextDueReportDetails()
		{
			FRDesgnr_txtbxReportDetails.Clear();
			string strDb = stringDBManager1.GetString(1608);
			string strAppendText = string.Format("{0}: {1}", strDb, m_strRepDBPath);
			FRDesgnr_txtbxReportDetails.AppendText(strAppendText);
            string typeRecords = stringDBManager1.GetString(1607);
			strAppendText = string.Format("\r\n{0}: {1}", typeRecords, m_nRowCnt);
			FRDesgnr_txtbxReportDetails.AppendText(strAppendText);
		}



		/// <summary>
		/// Reloads the multi-respirator card records into fitTestList. On failure View is disabled
		/// and the count is zero; otherwise the count is 1 when any record exists.
		/// </summary>
		void ModifyMultiRespFTCard(ref Report rep)
		{
		    bool bStatus = m_DBRepMgr.GenerateMRFittestCard(out fitTestList);
            if (!bStatus)
            {
                FRDesgnr_btnVwReport.Enabled = false;
                m_nRowCnt = 0;
                return;
            }

		    FRDesgnr_btnVwReport.Enabled = true;
		    m_nRowCnt = fitTestList.Count > 0 ? 1 : 0;
		}

		/// <summary>
		/// Renders a report into the browser. It locates the report's XML in the temp folder and an
		/// XSL file in the language folder under the start-up path, transforms them into an HTML
		/// temp file and navigates to it. Printing follows from the DocumentComplete handler.
		/// </summary>
		void LoadBrowser(int repIndex)
		{
			string xmlname = GetReportXMLFileName(repIndex);

			if (string.IsNullOrEmpty(xmlname))
			{
				string errormsg = stringDBManager1.GetString("UNABLE_PRINT_REPORT");
                string title = stringDBManager1.GetString(51);
                MessageBox.Show(errormsg, title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}

			StringBuilder relXMLpath = new StringBuilder();
			relXMLpath.AppendFormat("{0}{1}{2}", Path.GetTempPath(), xmlname, ".xml");
	
			FitProSettingsManager FPsetMgr = FitProSettingsManager.instance;
			string LanguageDir = stringDBManager1.LanguageName(FPsetMgr.set.LanguageCode);
			StringBuilder xslPath = new StringBuilder();

			// Index 8 and above share one custom style sheet; lower indexes use a style sheet
			// named after their XML file.
			if (repIndex >= 8)
			{
			    xslPath.AppendFormat("{0}\\{1}\\CustomReport.xsl", Application.StartupPath, LanguageDir);
			}
            else
            {
				xslPath.AppendFormat("{0}\\{1}\\{2}.{3}", Application.StartupPath, LanguageDir,  xmlname, "xsl");
			}
            
            // Both files must exist; otherwise a looked-up error message is shown and nothing is
            // loaded.
            if (!File.Exists(relXMLpath.ToString()) || !File.Exists(xslPath.ToString()))
            {
				// report the error
				string errormsg = stringDBManager1.GetString(1537);
                string title = stringDBManager1.GetString(51);
                MessageBox.Show(errormsg, title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}
			
			XPathDocument doc = null;
			StreamReader strReader = null;
			
			System.Xml.XmlReader xslRdr = null;
			StringWriter fileWriter = null;
			
			try
			{
				// DTDs are parsed but, with no XmlResolver, external resources referenced from the
				// XML are not fetched.
				XmlReaderSettings xmlSettings = new XmlReaderSettings();
				xmlSettings.DtdProcessing = DtdProcessing.Parse;
				xmlSettings.XmlResolver = null;
				using (System.Xml.XmlReader xmlRdr = System.Xml.XmlReader.Create(relXMLpath.ToString(), xmlSettings))
				{
					doc = new XPathDocument(xmlRdr);
				}
				strReader = new StreamReader(xslPath.ToString());
				xslRdr = System.Xml.XmlReader.Create(strReader.BaseStream);
				fileWriter = new StringWriter();

                if (xslt == null)
                    xslt = new System.Xml.Xsl.XslCompiledTransform(false);
				
				xslt.Load(xslRdr);
				
				// The HTML is built in memory first and written out only after the transform
				// succeeds.
				xslt.Transform(doc, null, fileWriter);
				string strFinalXML = fileWriter.ToString();
				
				string tempfile = string.Format("{0}{1}", Path.GetTempPath(), m_strHTMLName);
				StreamWriter htmlWriter = new StreamWriter(tempfile);
				
				if (htmlWriter != null)
				{
					htmlWriter.Write(strFinalXML);
					htmlWriter.Close();
				}
				
				// Navigation is asynchronous; DocumentComplete fires later, after the page is
				// loaded.
				axWebBrowser1.Navigate(tempfile);
					
				// Switch the temp html to make sure we flush back and force
				if (m_strHTMLName.CompareTo("TempReportA.htm") == 0)
				{
					m_strHTMLName = "TempReportB.htm";
				}
	 			else
				{
					m_strHTMLName = "TempReportA.htm";
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				// References are dropped and a collection plus pending finalizers are run so that
				// readers and writers not closed here are finalized before returning.
				doc = null;
				strReader = null;
				xslRdr = null;
				fileWriter = null;
				relXMLpath = null;
				xslPath = null;
				GC.Collect();
				GC.WaitForPendingFinalizers();
			}
		} // ************** End of LoadBrowser ***************	

		/// <summary>
		/// Routes a CSV export by report type; types without a writer, custom reports included,
		/// return false.
		/// </summary>
		bool ExportCSV(int repIndex, string strXMLPath, string strExportPathName)
		{
			if (repIndex == FitProConstants.TE_PEOPLE)
			{
				return CreatePeopleReportCSV(strXMLPath, strExportPathName);
			}
			else if (repIndex == FitProConstants.TE_RESP)
			{
				return CreateRespReportCSV(strXMLPath, strExportPathName);
			}
			else if (repIndex == FitProConstants.TE_NEXTDUE)
			{
				return CreateNextDueReportCSV(strXMLPath, strExportPathName);
			}
			else if (repIndex == FitProConstants.TE_PASTDUE)
			{
				return CreatePastDueReportCSV(strXMLPath, strExportPathName);
			}
			else if (repIndex == FitProConstants.TE_FITTEST)
			{
				return CreateFTReportCSV(strXMLPath, strExportPathName);
			}
			else if (repIndex == FitProConstants.TE_DAILYCHECK)
			{
				return CreateDailyReportCSV(strXMLPath, strExportPathName);
			}

			return false;
		}

		/// <summary>
		/// Writes one CSV line per Person element, taking its first five child nodes in order as
		/// last name, first name, ID, company and location. Missing children become empty fields,
		/// so a person with three children gives "Smith,Ann,123,,". Returns false with a message
		/// when there are no people or anything throws.
		/// </summary>
		bool CreatePeopleReportCSV(string strXMLPath, string strExportPathName)
		{
			XmlDocument doc;
			StreamWriter strmWriter;
			XmlNodeList personVect;
			
			try
			{
				doc = new XmlDocument();
				doc.XmlResolver = null;
				// UnicodeEncoding writes UTF-16 with a byte order mark at the start of the file.
				System.Text.Encoding encoding = new System.Text.UnicodeEncoding(); 
				strmWriter = new StreamWriter(strExportPathName, false, encoding);
				
				doc.Load(strXMLPath);
				personVect = doc.GetElementsByTagName("Person");
				
				// An export with zero Person elements counts as a failure rather than producing a
				// header-only file.
				if (personVect.Count < 1) 
				{
					string errormsg = "Failed to export People Report to CSV file.";
                    string title = stringDBManager1.GetString(51);
                    MessageBox.Show(errormsg, title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return false;
				}

				// write the header - NOTE: for FitPro Compatibility, don't write any quotes out
				strmWriter.WriteLine("LAST NAME,FIRST NAME,ID NUMBER,COMPANY,LOCATION" );

				// write the report data
				for (int i = 0; i < personVect.Count; i++)
				{
					XmlNodeList fieldVect = personVect[i].ChildNodes;
				
					string nameLast = "";
				    string nameFirst = "";
                    string IDNum = "";
                    string Company = "";
					string Location = "";
					
					if (fieldVect.Count > 0)
					{
						XmlNode tempNode = fieldVect.Item(0);
						if (tempNode != null)
							nameLast = tempNode.InnerText;
					}

					if (fieldVect.Count > 1)
					{
						XmlNode tempNode = fieldVect.Item(1);
						if (tempNode != null)
							nameFirst = tempNode.InnerText;
					}

					if (fieldVect.Count > 2)
					{
						XmlNode tempNode = fieldVect.Item(2);
						if (tempNode != null)
							IDNum = tempNode.InnerText;
					}
					
					if (fieldVect.Count > 3)
					{
						XmlNode tempNode = fieldVect.Item(3);
						if (tempNode != null)
							Company = tempNode.InnerText;
					}

					if (fieldVect.Count > 4)
					{
						XmlNode tempNode = fieldVect.Item(4);
						if (tempNode != null)
							Location = tempNode.InnerText;
					}

					// create the comma separated value record
					string strRecord = string.Format("{0},{1},{2},{3},{4}", nameLast, nameFirst, IDNum, Company, Location);
					strmWriter.WriteLine(strRecord);
				}
				
				// flush and close the file
				strmWriter.Flush();
				strmWriter.Close();
			}
			catch (Exception)
			{
                string errormsg ="Failed to export People Report to CSV file.";
				string title = stringDBManager1.GetString(51);
				MessageBox.Show(errormsg, title, MessageBoxButtons.OK, MessageBoxIcon.Stop);			
			
				return false;
			}

			return true;
		}

		/// <summary>
		/// Same positional five-column export as the people report, but over Respirator elements
		/// and with the same header line.
		/// </summary>
		bool CreateRespReportCSV(string strXMLPath, string strExportPathName)
		{
			XmlDocument doc;
			StreamWriter strmWriter;
			XmlNodeList respVect;
			
			try
			{
				doc = new XmlDocument();
				doc.XmlResolver = null;
				System.Text.Encoding encoding = new System.Text.UnicodeEncoding(); 
				strmWriter = new StreamWriter(strExportPathName, false, encoding);
				
				doc.Load(strXMLPath);
				respVect = doc.GetElementsByTagName("Respirator");
				
				if (respVect.Count < 1) 
				{
					string errormsg = "Failed to export Respirator Report to CSV file.";
                    string title = stringDBManager1.GetString(51);
                    MessageBox.Show(errormsg, title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return false;
				}
				
				// write the header - note no spaces and no delimitors for FitPro backwards compatibility
				strmWriter.WriteLine("LAST NAME,FIRST NAME,ID NUMBER,COMPANY,LOCATION" );
				
				// write the report data
				for (int i = 0; i < respVect.Count; i++)
				{
					XmlNodeList fieldVect = respVect[i].ChildNodes;
				
					string nameLast = "";
				    string nameFirst = "";
                    string IDNum = "";
                    string Company = "";
					string Location = "";
					
					if (fieldVect.Count > 0)
					{
						XmlNode tempNode = fieldVect.Item(0);
						if (tempNode != null)
							nameLast = tempNode.InnerText;
					}

					if (fieldVect.Count > 1)
					{
						XmlNode tempNode = fieldVect.Item(1);
						if (tempNode != null)
							nameFirst = tempNode.InnerText;
					}

					if (fieldVect.Count > 2)
					{
						XmlNode tempNode = fieldVect.Item(2);
						if (tempNode != null)
							IDNum = tempNode.InnerText;
					}
					
					if (fieldVect.Count > 3)
					{
						XmlNode tempNode = fieldVect.Item(3);
						if (tempNode != null)
							Company = tempNode.InnerText;
					}

					if (fieldVect.Count > 4)
					{
						XmlNode tempNode = fieldVect.Item(4);
						if (tempNode != null)
							Location = tempNode.InnerText;
					}

					// create the comma separated value record
					string strRecord = string.Format("{0},{1},{2},{3},{4}", nameLast, nameFirst, IDNum, Company, Location);
					strmWriter.WriteLine(strRecord);
				}
				
				// flush and close the file
				strmWriter.Flush();
				strmWriter.Close();
			}
			catch (Exception)
			{
				string title = stringDBManager1.GetString(51);
                string errormsg = "Failed to export Respirator Report to CSV file.";
				MessageBox.Show(errormsg, title, MessageBoxButtons.OK, MessageBoxIcon.Stop);			
			
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns false, which ExportCSV passes on to its caller as a failed export.
		/// </summary>
		bool CreateNextDueReportCSV(string strXMLPath, string strExportPathName)
		{
			return false;
		}

		bool CreatePastDueReportCSV(string strXMLPath, string strExportPathName)
		{
			return false;
		}

		bool CreateFTReportCSV(string strXMLPath, string strExportPathName)
		{
			return false;
		}

		bool CreateDailyReportCSV(string strXMLPath, string strExportPathName)
		{
			return false;
		}

		/// <summary>
		/// Routes a PDF export by report type; every creator it can call returns false, as does any
		/// other type.
		/// </summary>
		bool ExportPDF(int repIndex, string strXMLPath, string strExportPathName)
		{
			if (repIndex == FitProConstants.TE_PEOPLE)
			{
				return CreatePeopleReportPDF(strXMLPath, strExportPathName);
			}
			else if (repIndex == FitProConstants.TE_RESP)
			{
				return CreateRespReportPDF(strXMLPath, strExportPathName);
			}
			else if (repIndex == FitProConstants.TE_NEXTDUE)
			{
				return CreateNextDueReportPDF(strXMLPath, strExportPathName);
			}
			else if (repIndex == FitProConstants.TE_PASTDUE)
			{
				return CreatePastDueReportPDF(strXMLPath, strExportPathName);
			}
			else if (repIndex == FitProConstants.TE_FITTEST)
			{
				return CreateFTReportPDF(strXMLPath, strExportPathName);
			}
			else if (repIndex == FitProConstants.TE_DAILYCHECK)
			{
				return CreateDailyReportPDF(strXMLPath, strExportPathName);
			}

			return false;
		}

		bool CreatePeopleReportPDF(string trXMLPath, string strExportPathName)
		{
			return false;
		}

		bool CreateRespReportPDF(string strXMLPath, string strExportPathName)
		{
			return false;
		}

		bool CreateNextDueReportPDF(string strXMLPath, string strExportPathName)
		{
			return false;
		}

		bool CreatePastDueReportPDF(string strXMLPath, string strExportPathName)
		{
			return false;
		}

		bool CreateFTReportPDF(string strXMLPath, string strExportPathName)
		{
			return false;
		}
		
		bool CreateDailyReportPDF(string strXMLPath, string strExportPathName)
		{
			return false;
		}


		/// <summary>
		/// Returns false for every report.
		/// </summary>
		bool ExportXLS(int repIndex, string strXMLPath, string strExportPathName)
		{
			return false;
		}

		/// <summary>
		/// Same resolution as GetReportXMLFileName, except that a custom report with an empty
		/// display name yields an empty string instead of being split.
		/// </summary>
		string GetXMLFileName(int reportIndex)
		{
			Report rep = null;
			string strXML = "";

			if (reportIndex <= 8)
			{
				strXML = FitTestData.FitProConstants.XML_ReportName[reportIndex];
			}
			else
			{
				rep = m_ReportSettingsMgr.GetReportByIndex(reportIndex);
				if (rep != null)
					strXML = rep.m_strXMLReportName;
				else
					strXML = "";

				if (string.IsNullOrEmpty(strXML))
				{
					if (!string.IsNullOrEmpty(rep.m_strReportName))
					{
						string[] strVect = rep.m_strReportName.Split(' ');
						int nRow = strVect.Length;
						for (int i = 0; i < nRow; i++)
							strXML += strVect[i];

						if (strXML.Length > 0)
							rep.m_strXMLReportName = strXML;
					}
				}
			}

			return strXML;
		}

		private void axWebBrowser1_NavigateComplete2(object sender, AxSHDocVw.DWebBrowserEvents2_NavigateComplete2Event e)
		{
		}

		/// <summary>
		/// Once the HTML is loaded, page margins, orientation and column widths are applied, then
		/// the page is printed once per copy set in the print dialog without prompting the user.
		/// FrmRpView.TemplatePrintReportPath is passed as the print command's input argument.
		/// </summary>
		private void axWebBrowser1_DocumentComplete(object sender, AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEvent e)
		{
			SetMarginsAndOrient();
			SetColumnWidths();
			// A copy count of zero or less runs the loop no times, so nothing is printed.
			short nCopies = m_PrintDlg.PrinterSettings.Copies;
			for (int i = 0; i < nCopies; i++)
			{
				OLECMDID cmdID = OLECMDID.OLECMDID_PRINT;
				OLECMDEXECOPT cmdexecopt = OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER;
				object ref1 = FrmRpView.TemplatePrintReportPath;
				object ref2 = "";
				axWebBrowser1.ExecWB(cmdID, cmdexecopt, ref ref1, ref ref2);
			}
		}

        /// <summary>
        /// Copies each column's stored width into the page's third style sheet. Canned tabular
        /// reports and custom reports use different rule layouts, and every rule index is checked
        /// against the rule count before use. Errors are caught and discarded so a layout mismatch
        /// never stops printing.
        /// </summary>
        private void SetColumnWidths()
		{
			Report rep;
			// Fit-test reports are excluded; other canned reports below the sample custom index
			// use a layout that depends on the column count.
			if (m_IndexReport != -1 && m_IndexReport != FitProConstants.TE_INDIVIDUALFITTEST && 
                        m_IndexReport != FitProConstants.TE_MRFITTEST && m_IndexReport != FitProConstants.TE_FITTEST &&
                        m_IndexReport < FitProConstants.TE_SAMPLECUSTOM)
			{
				try
				{
					rep = m_ReportSettingsMgr.GetReportByIndex(m_IndexReport);
					int columnCount = rep.nbrColumns;
					IHTMLDocument2 doc = axWebBrowser1.Document as IHTMLDocument2;
					if (doc == null)
					{
						return;
					}
					object strt = new object();
					// Style sheet collections take a boxed index by reference; 2 selects the third
					// sheet.
					strt = 2;
					HTMLStyleSheetsCollection styles = doc.styleSheets;
					if (styles == null)
					{
						return;
					}
					IHTMLStyleSheet sheet = (IHTMLStyleSheet)doc.styleSheets.item(ref strt);
					if (sheet != null && sheet.rules != null)
					{
						// Layout for n columns: header i at rule i+4, data rules at 2i+4+n and
						// 2i+5+n, footer at 3n+5+i. With n = 3, headers are 4 to 6, column 0 data
						// is 7 and 8, column 2 data is 11 and 12, and footers are 14 to 16.
						for (int i = 0; i < columnCount; ++i)
						{
							string columnWidth = rep.m_Columns[i].m_strWidth;
							// Once a header rule falls past the last rule, later columns cannot
							// fit either, so the loop stops.
							if (i + 4 >= sheet.rules.length)
								break;
							// set the column header widths to that in the report
							IHTMLStyleSheetRule headerRule = sheet.rules.item(i + 4);
							if (headerRule != null)
								headerRule.style.width = columnWidth;
							if (2*i + 4 + columnCount < sheet.rules.length)
							{
								// set the column data widths to those in the report
								IHTMLStyleSheetRule dataRule = sheet.rules.item(2*i + 4 + columnCount);
								if (dataRule != null)
									dataRule.style.width = columnWidth;
								if ((2*i) + 5 + columnCount < sheet.rules.length)
								{
									IHTMLStyleSheetRule dataRule2 = sheet.rules.item((2 * i) + 5 + columnCount);
									if (dataRule2 != null)
										dataRule2.style.width = columnWidth;
									if (((3 * columnCount) + 5 + i) < sheet.rules.length)
									{
										IHTMLStyleSheetRule footerRule = sheet.rules.item((3 * columnCount) + 5 + i);
										if (footerRule != null)
											footerRule.style.width = columnWidth;

									}

								}

							}

						}

					}

				}
				catch (Exception exc)
				{
					string message = exc.Message;
				}
			}
            else if (m_IndexReport >= FitProConstants.TE_SAMPLECUSTOM)
			{ // walk the custom reports
				try
				{
					rep = m_ReportSettingsMgr.GetReportByIndex(m_IndexReport);
					int customCount = rep.nbrColumns;
					IHTMLDocument2 doc = axWebBrowser1.Document as IHTMLDocument2;
					if (doc == null)
					{
						return;
					}
					object strt = new object();
					strt = 2;
					HTMLStyleSheetsCollection styles = doc.styleSheets;
					if (styles == null)
					{
						return;
					}
					IHTMLStyleSheet customSheet = (IHTMLStyleSheet)doc.styleSheets.item(ref strt);
					if (customSheet != null && customSheet.rules != null)
					{
						for (int i = 0; i < customCount; ++i)
						{
							string columnWidth = rep.m_Columns[i].m_strWidth;
							if (i + 4 >= customSheet.rules.length)
								break;
							// set the column header widths to that in the report
							IHTMLStyleSheetRule headerRule = customSheet.rules.item(i + 4);
							if (headerRule != null)
								headerRule.style.width = columnWidth;
							if (2 * i + 10 < customSheet.rules.length)
							{
								// set the column data widths to those in the report
								IHTMLStyleSheetRule dataRule = customSheet.rules.item(2 * i + 10);
								if (dataRule != null)
									dataRule.style.width = columnWidth;
								if (2 * i + 11 < customSheet.rules.length)
								{
									IHTMLStyleSheetRule dataRule2 = customSheet.rules.item(2 * i + 11);
									if (dataRule2 != null)
										dataRule2.style.width = columnWidth;
								}
							}
						}
					}
				}
				catch (Exception exc)
				{
					string message = exc.Message;
				}
			}
		}

        /// <summary>
        /// Writes the print dialog's orientation, margins, paper size and copy count into the
        /// loaded page: margins go into the first rule of style sheets 0 and 1, the other values
        /// into elements found by id. Every step is skipped when its target is missing, and errors
        /// are discarded.
        /// </summary>
        private void SetMarginsAndOrient()
		{
			double ftLeft;
			double ftRight;
			double ftTop;
			double ftBottom;
			double ftPageWidth;
			double ftPageHeight;


			try
			{
				IHTMLDocument3 mydoc = axWebBrowser1.Document as IHTMLDocument3;
				IHTMLElement element = mydoc.getElementById("printerOrientation") as IHTMLElement;
				if (element != null)
				{
					if (m_PrintDlg.PrinterSettings.DefaultPageSettings.Landscape)
					{
						element.innerText = "landscape";
					}
					else
					{
						element.innerText = "portrait";
					}

				}

				// Page settings margins are in hundredths of an inch; dividing by 100 gives
				// inches, so 75 becomes 0.75 and is written as "0.75in".
				ftLeft = m_PrintDlg.PrinterSettings.DefaultPageSettings.Margins.Left / 100.0;
				ftRight = m_PrintDlg.PrinterSettings.DefaultPageSettings.Margins.Right / 100.0;
				ftTop = m_PrintDlg.PrinterSettings.DefaultPageSettings.Margins.Top / 100.0;
				ftBottom = m_PrintDlg.PrinterSettings.DefaultPageSettings.Margins.Bottom / 100.0;
				ftPageWidth = m_PrintDlg.PrinterSettings.DefaultPageSettings.PaperSize.Width;
				ftPageHeight = m_PrintDlg.PrinterSettings.DefaultPageSettings.PaperSize.Height;
				// Numbers are formatted with this fixed culture so the decimal separator does not
				// depend on the user's regional settings.
				System.Globalization.CultureInfo myCI = new System.Globalization.CultureInfo(FitProConstants.US_ENGLISH_CI, false);
				
				IHTMLDocument2 hdoc = axWebBrowser1.Document as IHTMLDocument2;
				IHTMLStyleSheet sh1 = null;
				IHTMLStyleSheet sh;
				object strt = 0;
				if (hdoc != null)
				{
					if (hdoc.styleSheets != null && hdoc.styleSheets.length > (int)strt)
					{
						sh1 = (IHTMLStyleSheet)hdoc.styleSheets.item(ref strt);
					}
					if (sh1 != null)
					{
						sh1.rules.item(0).style.marginBottom = ftBottom.ToString(myCI) + "in";
						sh1.rules.item(0).style.marginTop = ftTop.ToString(myCI) + "in";
						sh1.rules.item(0).style.marginLeft = ftLeft.ToString(myCI) + "in";
						sh1.rules.item(0).style.marginRight = ftRight.ToString(myCI) + "in";
					}
					strt = 1;
					// The second style sheet is optional; only its first rule is changed when it
					// exists.
					if (hdoc.styleSheets.length > 1)
					{
						sh = (IHTMLStyleSheet)hdoc.styleSheets.item(ref strt);
						if (sh != null)
						{
							sh.rules.item(0).style.marginBottom = ftBottom.ToString(myCI) + "in";
							sh.rules.item(0).style.marginTop = ftTop.ToString(myCI) + "in";
							sh.rules.item(0).style.marginLeft = ftLeft.ToString(myCI) + "in";
							sh.rules.item(0).style.marginRight = ftRight.ToString(myCI) + "in";
						}
					}
				}
				element = mydoc.getElementById("pageWidth")as IHTMLElement;
				if (element != null)
				{
					ftPageWidth = (double)m_PrintDlg.PrinterSettings.DefaultPageSettings.PaperSize.Width;
					// Paper sizes are also in hundredths of an inch and are written with two
					// decimals under US English formatting, e.g. 850 becomes "850.00".
					element.innerText = ftPageWidth.ToString("F", myCI);
				}
				element = mydoc.getElementById("pageHeight") as IHTMLElement;
				if (element != null)
				{
					ftPageHeight = (double)m_PrintDlg.PrinterSettings.DefaultPageSettings.PaperSize.Height;
					element.innerText = ftPageHeight.ToString("F", myCI);
				}
				element = mydoc.getElementById("printerCopies") as IHTMLElement;
				if (element != null)
				{
					short nCopies = m_PrintDlg.PrinterSettings.Copies;
					// The page is never told fewer than one copy, even if the dialog reports zero.
					if (nCopies < 1)
						nCopies = 1;
					element.innerText = nCopies.ToString("F", myCI);
				}
			}
			catch (Exception ex)
			{
				string error = ex.Message;
			}
		}

        /// <summary>
        /// Restores the default printer captured at construction, but only if one was found.
        /// </summary>
        private void FrmRpDesigner_FormClosing(object sender, FormClosingEventArgs e)
        {
            if(!string.IsNullOrEmpty(m_strPrevPrinter))
                m_ReportSettingsMgr.ChangeIEPrinter(m_strPrevPrinter,true);
        }

		/// <summary>
		/// Disposes the designer component container along with the form when disposing explicitly.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-generated layout: creates the buttons, list, details box, browser and string
		/// manager, wires their events, and sets the string manager to the translation table and
		/// case-sensitive lookup.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRpDesigner));
			this.FRDesgnr_btnSelectDB = new System.Windows.Forms.Button();
			this.FRDesgnr_btnModReport = new System.Windows.Forms.Button();
			this.FRDesgnr_btnVwReport = new System.Windows.Forms.Button();
			this.FRDesgnr_btnCreateNewRep = new System.Windows.Forms.Button();
			this.FRDesgnr_btnDelReport = new System.Windows.Forms.Button();
			this.FRDesgnr_btnExit = new System.Windows.Forms.Button();
			this.FRDesgnr_txtbxReportDetails = new System.Windows.Forms.TextBox();
			this.FRCrdDesgnr_GrpBx1 = new System.Windows.Forms.GroupBox();
			this.FRDesgnr_lbReportList = new System.Windows.Forms.ListBox();
			this.FRDesgnr_GrpBx2 = new System.Windows.Forms.GroupBox();
			this.axWebBrowser1 = new AxSHDocVw.AxWebBrowser();
			this.stringDBManager1 = new QuabeLix.TeldeviaStringDBManager();
			this.FRCrdDesgnr_GrpBx1.SuspendLayout();
			this.FRDesgnr_GrpBx2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).BeginInit();
			this.SuspendLayout();
			// 
			// FRDesgnr_btnSelectDB
			// 
			this.FRDesgnr_btnSelectDB.Location = new System.Drawing.Point(542, 83);
			this.FRDesgnr_btnSelectDB.Name = "FRDesgnr_btnSelectDB";
			this.FRDesgnr_btnSelectDB.Size = new System.Drawing.Size(124, 35);
			this.FRDesgnr_btnSelectDB.TabIndex = 0;
			this.FRDesgnr_btnSelectDB.Text = "Select &Database";
			this.FRDesgnr_btnSelectDB.UseVisualStyleBackColor = true;
			this.FRDesgnr_btnSelectDB.Click += new System.EventHandler(this.FRDesgnr_btnSelectDB_Click);
			// 
			// FRDesgnr_btnModReport
			// 
			this.FRDesgnr_btnModReport.Location = new System.Drawing.Point(542, 129);
			this.FRDesgnr_btnModReport.Name = "FRDesgnr_btnModReport";
			this.FRDesgnr_btnModReport.Size = new System.Drawing.Size(124, 35);
			this.FRDesgnr_btnModReport.TabIndex = 1;
			this.FRDesgnr_btnModReport.Text = "&Modify Report";
			this.FRDesgnr_btnModReport.UseVisualStyleBackColor = true;
			this.FRDesgnr_btnModReport.Click += new System.EventHandler(this.FRDesgnr_btnModReport_Click);
			// 
			// FRDesgnr_btnVwReport
			// 
			this.FRDesgnr_btnVwReport.Location = new System.Drawing.Point(542, 175);
			this.FRDesgnr_btnVwReport.Name = "FRDesgnr_btnVwReport";
			this.FRDesgnr_btnVwReport.Size = new System.Drawing.Size(124, 35);
			this.FRDesgnr_btnVwReport.TabIndex = 2;
			this.FRDesgnr_btnVwReport.Text = "&View Report";
			this.FRDesgnr_btnVwReport.UseVisualStyleBackColor = true;
			this.FRDesgnr_btnVwReport.Click += new System.EventHandler(this.FRDesgnr_btnVwReport_Click);
			// 
			// FRDesgnr_btnCreateNewRep
			// 
			this.FRDesgnr_btnCreateNewRep.Location = new System.Drawing.Point(542, 221);
			this.FRDesgnr_btnCreateNewRep.Name = "FRDesgnr_btnCreateNewRep";
			this.FRDesgnr_btnCreateNewRep.Size = new System.Drawing.Size(124, 35);
			this.FRDesgnr_btnCreateNewRep.TabIndex = 3;
			this.FRDesgnr_btnCreateNewRep.Text = "&Create New Report";
			this.FRDesgnr_btnCreateNewRep.UseVisualStyleBackColor = true;
			this.FRDesgnr_btnCreateNewRep.Click += new System.EventHandler(this.FRDesgnr_btnCreateNewRep_Click);
			// 
			// FRDesgnr_btnDelReport
			// 
			this.FRDesgnr_btnDelReport.Location = new System.Drawing.Point(542, 267);
			this.FRDesgnr_btnDelReport.Name = "FRDesgnr_btnDelReport";
			this.FRDesgnr_btnDelReport.Size = new System.Drawing.Size(124, 35);
			this.FRDesgnr_btnDelReport.TabIndex = 4;
			this.FRDesgnr_btnDelReport.Text = "Dele&te Report";
			this.FRDesgnr_btnDelReport.UseVisualStyleBackColor = true;
			this.FRDesgnr_btnDelReport.Click += new System.EventHandler(this.FRDesgnr_btnDelReport_Click);
			// 
			// FRDesgnr_btnExit
			// 
			this.FRDesgnr_btnExit.Location = new System.Drawing.Point(549, 585);
			this.FRDesgnr_btnExit.Name = "FRDesgnr_btnExit";
			this.FRDesgnr_btnExit.Size = new System.Drawing.Size(108, 30);
			this.FRDesgnr_btnExit.TabIndex = 7;
			this.FRDesgnr_btnExit.Text = "&Exit";
			this.FRDesgnr_btnExit.UseVisualStyleBackColor = true;
			this.FRDesgnr_btnExit.Click += new System.EventHandler(this.FRDesgnr_btnExit_Click);
			// 
			// FRDesgnr_txtbxReportDetails
			// 
			this.FRDesgnr_txtbxReportDetails.AcceptsReturn = true;
			this.FRDesgnr_txtbxReportDetails.AcceptsTab = true;
			this.FRDesgnr_txtbxReportDetails.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.FRDesgnr_txtbxReportDetails.Location = new System.Drawing.Point(18, 19);
			this.FRDesgnr_txtbxReportDetails.Multiline = true;
			this.FRDesgnr_txtbxReportDetails.Name = "FRDesgnr_txtbxReportDetails";
			this.FRDesgnr_txtbxReportDetails.ReadOnly = true;
			this.FRDesgnr_txtbxReportDetails.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.FRDesgnr_txtbxReportDetails.Size = new System.Drawing.Size(480, 131);
			this.FRDesgnr_txtbxReportDetails.TabIndex = 9;
			// 
			// FRCrdDesgnr_GrpBx1
			// 
			this.FRCrdDesgnr_GrpBx1.Controls.Add(this.FRDesgnr_lbReportList);
			this.FRCrdDesgnr_GrpBx1.Location = new System.Drawing.Point(12, 26);
			this.FRCrdDesgnr_GrpBx1.Name = "FRCrdDesgnr_GrpBx1";
			this.FRCrdDesgnr_GrpBx1.Size = new System.Drawing.Size(516, 351);
			this.FRCrdDesgnr_GrpBx1.TabIndex = 5;
			this.FRCrdDesgnr_GrpBx1.TabStop = false;
			this.FRCrdDesgnr_GrpBx1.Text = "Report List";
			// 
			// FRDesgnr_lbReportList
			// 
			this.FRDesgnr_lbReportList.FormattingEnabled = true;
			this.FRDesgnr_lbReportList.Location = new System.Drawing.Point(18, 28);
			this.FRDesgnr_lbReportList.Name = "FRDesgnr_lbReportList";
			this.FRDesgnr_lbReportList.Size = new System.Drawing.Size(480, 303);
			this.FRDesgnr_lbReportList.TabIndex = 0;
			this.FRDesgnr_lbReportList.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
			// 
			// FRDesgnr_GrpBx2
			// 
			this.FRDesgnr_GrpBx2.Controls.Add(this.FRDesgnr_txtbxReportDetails);
			this.FRDesgnr_GrpBx2.Location = new System.Drawing.Point(12, 392);
			this.FRDesgnr_GrpBx2.Name = "FRDesgnr_GrpBx2";
			this.FRDesgnr_GrpBx2.Size = new System.Drawing.Size(516, 170);
			this.FRDesgnr_GrpBx2.TabIndex = 6;
			this.FRDesgnr_GrpBx2.TabStop = false;
			this.FRDesgnr_GrpBx2.Text = "Report Details";
			// 
			// axWebBrowser1
			// 
			this.axWebBrowser1.Enabled = true;
			this.axWebBrowser1.Location = new System.Drawing.Point(685, -5);
			this.axWebBrowser1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWebBrowser1.OcxState")));
			this.axWebBrowser1.Size = new System.Drawing.Size(771, 670);
			this.axWebBrowser1.TabIndex = 14;
			this.axWebBrowser1.NavigateComplete2 += new AxSHDocVw.DWebBrowserEvents2_NavigateComplete2EventHandler(this.axWebBrowser1_NavigateComplete2);
			this.axWebBrowser1.DocumentComplete += new AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEventHandler(this.axWebBrowser1_DocumentComplete);
			// 
			// stringDBManager1
			// 
			this.stringDBManager1.CaseSensitive = true;
			this.stringDBManager1.LanguageIdx = 0;
			this.stringDBManager1.SkipWhiteSpace = true;
			this.stringDBManager1.TranslationFileName = "xlation.data.tbl";
			// 
			// FrmRpDesigner
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(681, 640);
			this.ControlBox = false;
			this.Controls.Add(this.axWebBrowser1);
			this.Controls.Add(this.FRDesgnr_btnExit);
			this.Controls.Add(this.FRDesgnr_btnDelReport);
			this.Controls.Add(this.FRDesgnr_btnCreateNewRep);
			this.Controls.Add(this.FRDesgnr_btnVwReport);
			this.Controls.Add(this.FRDesgnr_btnModReport);
			this.Controls.Add(this.FRDesgnr_btnSelectDB);
			this.Controls.Add(this.FRCrdDesgnr_GrpBx1);
			this.Controls.Add(this.FRDesgnr_GrpBx2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmRpDesigner";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Report               ";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmRpDesigner_FormClosing);
			this.Load += new System.EventHandler(this.FrmRpDesigner_Load);
			this.FRCrdDesgnr_GrpBx1.ResumeLayout(false);
			this.FRDesgnr_GrpBx2.ResumeLayout(false);
			this.FRDesgnr_GrpBx2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// COM interface declared by its interface id; since it derives from IUnknown, the two
		/// methods must stay in this order to match the native method table.
		/// </summary>
		[System.Runtime.InteropServices.ComImport]
		[System.Runtime.InteropServices.ComVisible(true)]
		[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
		[System.Runtime.InteropServices.Guid("3050f669-98b5-11cf-bb82-00aa00bdce0b")]
		private interface IHTMLElementRender
		{
			void DrawToDC([System.Runtime.InteropServices.In] IntPtr hDC);
			void SetDocumentPrinter([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPrinterName, [System.Runtime.InteropServices.In] IntPtr hDC);
		}

		/// <summary>
		/// Parameterless delegate with no result, declared for a callback when printing ends.
		/// </summary>
		private delegate void PrintingEndedDelegate();

	}
} // end of namespace rptdlg
