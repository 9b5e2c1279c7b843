/*
 * Shows one report in an embedded WebBrowser control and prints it. An XML data file in the temp
 * folder is run through an XSLT stylesheet from the application's language subfolder, and the
 * resulting HTML is written to one of two alternating temp files that the browser then loads. The
 * constructor first picks a printer and page setup from ReportSettingsManager through
 * ReadReportSettings or ReadCardSettings, and the Print Setup and Print dialogs can later change
 * it; all of this is kept in m_PrintDoc. Each time a page finishes loading, the DocumentComplete
 * handler copies m_PrintDoc's margins, orientation, paper size, copies and column widths into the
 * live HTML DOM, so anything that changes those values must be in place before navigation
 * completes. For the fit test report and the passing card, a whole set of records can be printed:
 * the next-record handler and a posted PrintNextInSet call alternate, one load and one print per
 * record.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Security;
using FitTestData;
using mshtml;

namespace FitPro
{
    /// <summary>
    /// The constructor does not read the public fields m_FTDataSet and m_bUseDefColWidth, so the
    /// caller can set them after construction. Only the print, navigation and column-width code
    /// reads them.
    /// </summary>
    public class FrmRpView : Form
    {
        [Guid("3050f669-98b5-11cf-bb82-00aa00bdce0b")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        [ComImport]
        [ComVisible(true)]
        private interface IHTMLElementRender
        {
            void DrawToDC([In] IntPtr hDC);

            void SetDocumentPrinter(
                [In, MarshalAs(UnmanagedType.BStr)] string bstrPrinterName,
                [In] IntPtr hDC);
        }

        /// <summary>
        /// FRView_btnPrint_Click sets this once the print dialog is accepted: true for the MR card
        /// and passing card reports, false for every other report.
        /// </summary>
        public bool PrintCard
        {
            get { return printCard; }
            set { printCard = value; }
        }
        private bool printCard;
        private string m_strHTMLName;
        /// <summary>
        /// True while a multi-record print run is under way. While it is set, each DocumentComplete
        /// (through Test) posts PrintNextInSet. The next-record handler clears it when there is no
        /// data, and PrintNextInSet clears it once every row has been printed.
        /// </summary>
        private bool m_bPrintingSet;
        /// <summary>
        /// Counts the records printed in the current run. It is compared with the row count of
        /// m_FTDataSet.Tables[0] to decide whether to move to the next record or to end the run.
        /// </summary>
        private int m_nPrintCnt;
        /// <summary>
        /// Row source for record stepping: table 0's rows are the records that the next/previous
        /// buttons and set printing walk through, by zero-based index. It may be null, and the
        /// navigation and print code checks for that before using it.
        /// </summary>
        public DataSet m_FTDataSet;
        /// <summary>
        /// Once true, SetColumnWidths uses GetDefaultColWidth instead of each column's saved width.
        /// The reset button sets it, and nothing in this class clears it, so every later page load
        /// keeps the defaults.
        /// </summary>
        public bool m_bUseDefColWidth;
        /// <summary>
        /// Zero-based row index passed to GenerateFitTestReport or GenerateFitTestCard.
        /// FRView_btnPrint_Click can set it to -1 so that the next-record handler's increment lands
        /// on row 0.
        /// </summary>
        private Int16 m_currFTRecord;
        /// <summary>
        /// These two images are copied from the application folder into the temp folder, where the
        /// generated HTML files are written.
        /// </summary>
        private readonly string leftArrowImageName = "shrink.gif";
        private readonly string rightArrowImageName = "expand.gif";
        /// <summary>
        /// Private report generator. The navigation handlers load localized captions into it and
        /// then ask it for one record's report; DisplayReport runs only when that call returns
        /// true.
        /// </summary>
        private DBreportManager repMgr = new DBreportManager();
        /// <summary>
        /// Holds the chosen printer name, paper size, margins, orientation and copies. The
        /// browser's ExecWB does the printing, and the settings reach the page through
        /// SetMarginsAndOrient.
        /// </summary>
        private PrintDocument m_PrintDoc;
        /// <summary>
        /// Base name of the report data, without extension. DisplayReport reads
        /// "&lt;temp&gt;\&lt;name&gt;.xml" and, for standard reports, the stylesheet
        /// "&lt;name&gt;.xsl".
        /// </summary>
        private string m_strXMLReportName;
        private ReportSettingsManager m_ReportSettingsMgr;
        /// <summary>
        /// Report index chosen at construction. It decides the settings source, whether the record
        /// buttons work, how column widths are handled and what is saved on exit; -1 means no
        /// report was loaded.
        /// </summary>
        private int m_nCurrentIndex;
        private int m_nColumnCnt;
        private Column[] m_Columns;
        private string m_strCompanyLine;
        private string m_strMethodLine;
        /// <summary>
        /// Alternates between TempReportA.htm and TempReportB.htm on each successful DisplayReport,
        /// so consecutive displays write to different files.
        /// </summary>
        private string m_strHtmlName;
        /// <summary>
        /// FrmRpView_Load overwrites both values with the form and browser sizes at first show. The
        /// landscape handler keeps their difference as the space beside the browser.
        /// </summary>
        int initialWidth = 1010;    // initial width of form when newly opened
        int initialBrowserWidth = 820;  // initial width of IE browser control when newly opened

        private IContainer components;
        private AxSHDocVw.AxWebBrowser axWebBrowser1;
        private Button FRView_btnPrintSetup;
        private Button FRView_btnPrintPreview;
        private Button FRView_btnPrint;
        private Button FRView_btnExit;
        private PrintPreviewDialog printPreviewDialog1;
        private PageSetupDialog pageSetupDialog1;
        private RadioButton FRView_radioPortrait;
        private RadioButton FRView_Landscape;
        private QuabeLix.TeldeviaStringDBManager stringDBManager1;
        private Button FRView_btnPrevRep;
        private Button FRView_btnNextRep;
        private Button FRView_btnResetColWidths;
        private Panel panel1;

        /// <summary>
        /// Print and Print Preview refuse to run unless this file exists in the application folder,
        /// and they pass its path as the input argument of every ExecWB print or preview command.
        /// </summary>
        public static string TemplatePrintReportPath
        {
            get
            {
                return Path.Combine(Application.StartupPath, "templatePrint_Report.htm");
            }
        }

        // Constructor()
        public FrmRpView(int reportIndex)
        {
            // Must run first, because the rest of the constructor uses stringDBManager1, the
            // buttons and the radio buttons it creates.
            InitializeComponent();
            m_strHtmlName = "TempReportA.htm";
            m_bPrintingSet = false;     // set to false untill user clicks print with more than one report
            m_nPrintCnt = 0;            // nbr of prints
            m_currFTRecord = 0;         // index from FitTest db to be used in report
            // The language code from the shared settings selects the string table, so
            // GetString(1606) below returns the localized word used in the caption.
            FitProSettingsManager fSettings = FitProSettingsManager.instance;
            stringDBManager1.SetCurrentLanguage(fSettings.set.LanguageCode);
            m_ReportSettingsMgr = ReportSettingsManager.instance;
            // A fresh PrintDocument with new settings objects. ReadReportSettings or
            // ReadCardSettings then fills in its printer name, paper size and margins.
            m_PrintDoc = new PrintDocument();
            m_PrintDoc.PrinterSettings = new PrinterSettings();
            m_PrintDoc.DefaultPageSettings = new PageSettings();
            // Caption is "<report word>: <database>". It uses the report-settings database name
            // when one is set and otherwise falls back to the active database name.
            string strReport = stringDBManager1.GetString(1606);
            if (string.IsNullOrEmpty(m_ReportSettingsMgr.m_strRepDBName))
            {
                Text = string.Format("{0}: {1}", strReport,
                        fSettings.set.ActiveDbName);
            }
            else
            {
                Text = string.Format("{0}: {1}", strReport,
                        m_ReportSettingsMgr.m_strRepDBName);
            }
            // Index -1 stops after the caption: no printer settings are read, no report is shown,
            // and m_nCurrentIndex keeps its default of 0.
            if (reportIndex == -1)
                return;
            // if report index is 5.Fit Test or 6.Passing Card then show the navigate buttons
            if (reportIndex == FitProConstants.FitTestReport || reportIndex == FitProConstants.PassCard)
            {
                FRView_btnNextRep.Visible = true;
                FRView_btnPrevRep.Visible = true;
                FRView_btnPrevRep.Enabled = false;
                FRView_btnNextRep.Enabled = true;
                FRView_btnResetColWidths.Enabled = false;
            }
            else
            {
                FRView_btnNextRep.Visible = false;
                FRView_btnPrevRep.Visible = false;
                FRView_btnPrevRep.Enabled = false;
                FRView_btnNextRep.Enabled = false;
                // Index 7 is the MR card, whose column widths cannot be reset. The fit test report
                // and passing card branch above disables the button as well.
                if (reportIndex == 7)
                {
                    FRView_btnResetColWidths.Enabled = false;
                }
                else
                {
                    FRView_btnResetColWidths.Enabled = true;
                }
            }

            // Both card types (7 and 6) go through ReadCardSettings, which also shrinks the form
            // to card size. Every other index, including the fit test report and custom reports,
            // uses the report printer settings.
            int nIndex = reportIndex;
            m_nCurrentIndex = reportIndex;
            switch (nIndex)
            {
                case FitProConstants.MRCardReport:      // 7. Mask Fit Result
                    ReadCardSettings();
                    break;
                case FitProConstants.PassCard:  // Passing Card
                    ReadCardSettings();
                    break;
                default:
                    ReadReportSettings();
                    break;
            }
            if (reportIndex <= 8)
            {
                // 0,1,2,3,4 standard reports, 5,6 FitTest and passing card,7 MRcard, 8 AvgComp: 
                m_strXMLReportName = FitProConstants.XML_ReportName[reportIndex];
            }
            else
            {
                // we're here because the user clicked a custom report
                Report rep = m_ReportSettingsMgr.GetReportByIndex(reportIndex);
                // For a custom report, the XML name comes from the Report entry. A missing entry
                // or a null or empty name becomes "".
                if (rep != null)
                    m_strXMLReportName = rep.m_strXMLReportName;
                else
                    m_strXMLReportName = "";
                if (m_strXMLReportName == null || m_strXMLReportName.Length < 1)
                    m_strXMLReportName = "";
                // With no stored XML name, one is built by removing the spaces from the report's
                // display name, so "Leak Summary 2" becomes "LeakSummary2". It is written back to
                // the Report so the entry carries it from then on.
                if (m_strXMLReportName.Length < 1 && rep != null &&
                    rep.m_strReportName.Length > 0)
                {
                    string[] strSplit = rep.m_strReportName.Split(' ');
                    int cnt = strSplit.Length;
                    for (int ii = 0; ii < cnt; ii++)
                        m_strXMLReportName += strSplit[ii];
                    if (m_strXMLReportName.Length > 0)
                    {
                        rep.m_strXMLReportName = m_strXMLReportName;
                    }
                }
                // no xml report name, nothing to display
                if (m_strXMLReportName.Length < 1)
                    return;
            }
            // Transform the xml data using the Xslt and show the result in axWebBrowser1
            DisplayReport(reportIndex, m_strXMLReportName);
        }

        /// <summary>
        /// Transforms "&lt;temp&gt;\&lt;name&gt;.xml" with the matching stylesheet and loads the
        /// resulting HTML into the browser. Navigation is asynchronous: print settings and column
        /// widths are applied later, in the DocumentComplete handler. An empty name does nothing,
        /// and every failure is reported in a message box instead of being thrown.
        /// </summary>
        private void DisplayReport(int reportIndex, string strXMLReportName)
        {
            XPathDocument xp;
            StreamReader xslReader;
            XsltArgumentList parms;
            XslCompiledTransform xslt;
            XmlReader reader2;
            StringWriter results;

            string strResults = "";
            FitProSettingsManager fSettings = FitProSettingsManager.instance;
            // The language name is used as the subfolder of the application folder that holds the
            // .xsl stylesheets.
            string strLangDirName = stringDBManager1.LanguageName(fSettings.set.LanguageCode);
            if (!string.IsNullOrEmpty(strXMLReportName))
            {
                // Path.GetTempPath returns the path with a trailing separator, so the name and
                // ".xml" can be appended directly.
                string dir = Path.GetTempPath();

                StringBuilder xmlStr = new StringBuilder();
                xmlStr.AppendFormat(@"{0}{1}{2}", dir, strXMLReportName, ".xml");
                StringBuilder xslStr = new StringBuilder();

                // Index 8 and above use the shared CustomReport.xsl. Index 8 therefore takes its
                // data name from XML_ReportName[8] but its stylesheet from the custom path;
                // indices 0 to 7 use "<StartupPath>\<lang>\<name>.xsl".
                if (reportIndex >= 8)
                {
                    xslStr.AppendFormat(@"{0}\{1}\CustomReport.xsl", Application.StartupPath, strLangDirName);
                }
                else
                {
                    // in the app dir, the language sub-dir holds the .xsl files
                    xslStr.AppendFormat(@"{0}\{1}\{2}.{3}", Application.StartupPath, strLangDirName, 
                        strXMLReportName, "xsl");
                }
                // Each image is copied only when it exists in the application folder and is not
                // already in the temp folder, so an existing copy is never replaced. A copy
                // failure shows a message but does not stop the report from being displayed.
                try
                {
                    string fromPath = Path.Combine(Application.StartupPath, leftArrowImageName);
                    string toPath = Path.Combine(Path.GetTempPath(), leftArrowImageName);
                    string fromPath1 = Path.Combine(Application.StartupPath, rightArrowImageName);
                    string toPath1 = Path.Combine(Path.GetTempPath(), rightArrowImageName);
                    if (File.Exists(fromPath) && !File.Exists(toPath))
                    {
                        File.Copy(fromPath, toPath, false);
                    }
                    if (File.Exists(fromPath1) && !File.Exists(toPath1))
                    {
                        File.Copy(fromPath1, toPath1, false);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                try
                {
                    // With DtdProcessing.Ignore, a DOCTYPE in the data file is skipped instead of
                    // making XmlReader.Create throw, as it would under the default Prohibit
                    // setting.
                    XmlReaderSettings xmlSettings = new XmlReaderSettings();
                    xmlSettings.DtdProcessing = DtdProcessing.Ignore;
                    using (XmlReader xmlReader = XmlReader.Create(xmlStr.ToString(), xmlSettings))
                    {
                        // XPathDocument loads the whole file into memory, so the reader can be
                        // disposed as soon as the using block ends.
                        xp = new XPathDocument(xmlReader);	// XML-picture result
                    }
                    // The stylesheet is read through an XmlReader over the file's stream. The
                    // argument list stays empty, so the stylesheet gets no parameters.
                    xslReader = new StreamReader(xslStr.ToString());
                    reader2 = XmlReader.Create(xslReader.BaseStream);
                    parms = new System.Xml.Xsl.XsltArgumentList();	// XSLT conditional params
                    results = new System.IO.StringWriter();	// transformation results to HTML
                    xslt = new System.Xml.Xsl.XslCompiledTransform();
                    xslt.Load(reader2);
                    // The full HTML output is collected in memory in a StringWriter and then
                    // written to the temp file in one call.
                    xslt.Transform(xp, parms, results);
                    strResults = results.ToString();
                    // Target is the temp folder plus the current alternating name, e.g.
                    // "<temp>\TempReportA.htm" on the first display.
                    string path = string.Format(@"{0}{1}", dir, m_strHtmlName);
                    StreamWriter writer = new System.IO.StreamWriter(path);
                    if (writer != null)
                    {
                        string strInfo;
                        strInfo = string.Format("DisplayReport()\n\t...Writing report to {0}",path);
                        Console.WriteLine(strInfo);
                        writer.Write(strResults);
                        writer.Close();
                        strInfo = string.Format("DisplayReport()\n\t...Closed the streamwriter for {0}",path);
                        Console.WriteLine(strInfo);
                    }
                    // Navigate returns before the page is loaded. SetMarginsAndOrient,
                    // SetColumnWidths and the next step of a set print all wait for
                    // DocumentComplete.
                    axWebBrowser1.Navigate(path);
                    string strMsg = string.Format("\tCalled axWebBrowser1.Navigate() for {0}",m_strHtmlName);
                    Console.WriteLine(strMsg);
                    // Switches the name only after a successful navigate. Starting from A, the
                    // first display writes A and leaves B for the next one; after that they
                    // alternate.
                    if (m_strHtmlName.CompareTo("TempReportA.htm") == 0)
                    {
                        m_strHtmlName = "TempReportB.htm";
                    }
                    else
                    {
                        m_strHtmlName = "TempReportA.htm";
                    }
                }
                catch (Exception ex)
                {
                    // Covers missing data or stylesheet files, transform errors and write errors.
                    // m_strHtmlName is then not switched, and the browser keeps its previous page.
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Copies m_PrintDoc's page setup into the loaded page. Hidden elements found by id receive
        /// orientation, paper size, copies and margins as text, and the first rule of style sheets
        /// 0 and 1 gets the margins in inches. Any element that is missing is skipped, and any
        /// exception ends the method silently, leaving the changes made so far in place.
        /// </summary>
        private void SetMarginsAndOrient()
        {
            try
            {
                IHTMLDocument3 dHTML3 = (IHTMLDocument3)axWebBrowser1.Document;
                // The printerOrientation is programatically entered into the reports htm files.
                // It may not exist for customer added reports.
                IHTMLElement eleOrient = dHTML3.getElementById("printerOrientation");
                if (eleOrient != null)
                {
                    if (m_PrintDoc.DefaultPageSettings.Landscape)
                    {
                        eleOrient.innerText = "landscape";
                    }
                    else
                    {
                        eleOrient.innerText = "portrait";
                    }
                }
                // PageSettings margins are in hundredths of an inch, so dividing by 100 gives
                // inches: a left margin of 75 becomes 0.75 and is written as "0.75in".
                double marginLeft = m_PrintDoc.DefaultPageSettings.Margins.Left / 100.0;
                double marginRight = m_PrintDoc.DefaultPageSettings.Margins.Right / 100.0;
                double marginTop = m_PrintDoc.DefaultPageSettings.Margins.Top / 100.0;
                double marginBottom = m_PrintDoc.DefaultPageSettings.Margins.Bottom / 100.0;
                // PaperSize is also in hundredths of an inch, but these values are written later
                // as they are, with two decimals: a width of 850 gives "850.00".
                double pageWidth = m_PrintDoc.DefaultPageSettings.PaperSize.Width;
                double pageHeight = m_PrintDoc.DefaultPageSettings.PaperSize.Height;
                // The US-English culture keeps the decimal separator a point in the CSS and
                // element text under every UI culture; a comma culture would otherwise produce
                // "0,75in".
                CultureInfo ci = new CultureInfo(FitProConstants.US_ENGLISH_CI);
                IHTMLDocument2 doc = (IHTMLDocument2)axWebBrowser1.Document;
                IHTMLStyleSheet pStyleSheet = null;
                IHTMLStyleSheet pStyleSheet1;
                // The style sheet collection's item takes its index as a boxed object by
                // reference. 0 selects the first sheet, and the cast unboxes it for the length
                // check.
                object vStyleSheet = 0;
                if (doc != null)
                {
                    if (doc.styleSheets != null)
                    {
                        if (doc.styleSheets.length > (int)vStyleSheet)
                        {
                            pStyleSheet = (IHTMLStyleSheet)doc.styleSheets.item(ref vStyleSheet);
                        }
                    }
                    if (pStyleSheet != null)
                    {
                        // we want to edit/adjust page left, top, bottom and right margins
                        pStyleSheet.rules.item(0).style.marginBottom = marginBottom.ToString(ci) + "in";
                        pStyleSheet.rules.item(0).style.marginTop = marginTop.ToString(ci) + "in";
                        pStyleSheet.rules.item(0).style.marginLeft = marginLeft.ToString(ci) + "in";
                        pStyleSheet.rules.item(0).style.marginRight = marginRight.ToString(ci) + "in";
                    }
                    // When there is a second style sheet, its first rule gets the same four
                    // margins.
                    vStyleSheet = 1;
                    if (doc.styleSheets.length > 1)
                    {
                        pStyleSheet1 = (IHTMLStyleSheet)doc.styleSheets.item(ref vStyleSheet);
                        if (pStyleSheet1 != null)
                        {
                            // we want to edit/adjust page left, top, bottom and right margins
                            pStyleSheet1.rules.item(0).style.marginBottom = marginBottom.ToString(ci) + "in";
                            pStyleSheet1.rules.item(0).style.marginTop = marginTop.ToString(ci) + "in";
                            pStyleSheet1.rules.item(0).style.marginLeft = marginLeft.ToString(ci) + "in";
                            pStyleSheet1.rules.item(0).style.marginRight = marginRight.ToString(ci) + "in";
                        }
                    }
                }
                // pageWidth and pageHeight are filled only when the page has elements with those
                // ids. Custom report pages may not have them.
                eleOrient = dHTML3.getElementById("pageWidth");
                if (eleOrient != null)
                {
                    pageWidth = m_PrintDoc.DefaultPageSettings.PaperSize.Width;
                    eleOrient.innerText = pageWidth.ToString("F", ci);
                }
                eleOrient = dHTML3.getElementById("pageHeight");
                if (eleOrient != null)
                {
                    pageHeight = m_PrintDoc.DefaultPageSettings.PaperSize.Height;
                    eleOrient.innerText = pageHeight.ToString("F", ci);
                }
                eleOrient = dHTML3.getElementById("printerCopies");
                if (eleOrient != null)
                {
                    // Copies below 1 are raised to 1. Int16 with format "F" writes two decimals,
                    // so 2 copies gives "2.00".
                    Int16 cnt = m_PrintDoc.PrinterSettings.Copies;
                    if (cnt < 1)
                    {
                        cnt = 1;
                    }
                    eleOrient.innerText = cnt.ToString("F", ci);
                }
                // The margins are recalculated from m_PrintDoc and written as plain inch numbers
                // without a unit, e.g. 50 becomes "0.50".
                eleOrient = dHTML3.getElementById("printerMarginLeft");
                marginLeft = m_PrintDoc.DefaultPageSettings.Margins.Left / 100.0;
                if (eleOrient != null)
                {
                    eleOrient.innerText = marginLeft.ToString("F", ci);
                }
                eleOrient = dHTML3.getElementById("printerMarginRight");
                marginRight = m_PrintDoc.DefaultPageSettings.Margins.Right / 100.0;
                if (eleOrient != null)
                {
                    eleOrient.innerText = marginRight.ToString("F", ci);
                }
                eleOrient = dHTML3.getElementById("printerMarginTop");
                marginTop = m_PrintDoc.DefaultPageSettings.Margins.Top / 100.0;
                if (eleOrient != null)
                {
                    eleOrient.innerText = marginTop.ToString("F", ci);
                }
                eleOrient = dHTML3.getElementById("printerMarginBottom");
                marginBottom = m_PrintDoc.DefaultPageSettings.Margins.Bottom / 100.0;
                if (eleOrient != null)
                {
                    eleOrient.innerText = marginBottom.ToString("F", ci);
                }
            }
            catch (Exception ex)
            {
                // Failures here, such as a missing document or a cast that fails while the page is
                // still loading, are swallowed so that DocumentComplete processing continues.
                string str = ex.Message;
            }
        }

        /// <summary>
        /// Card layout: orientation can no longer be changed, the form becomes 850 by 700, and the
        /// browser becomes card-sized.
        /// </summary>
        private void SetToCardSize()
        {
            FRView_Landscape.Enabled = false;
            FRView_radioPortrait.Enabled = false;
            this.Width = 850;
            this.Height = 700;
            axWebBrowser1.Width = 325;
            axWebBrowser1.Height = 205;
            // Horizontal centring: 850 / 2 - 325 / 2 = 425 - 162 = 263 pixels from the left.
            int left = this.Width / 2;
            left -= axWebBrowser1.Width / 2;
            axWebBrowser1.Left = left;
            // Vertical position subtracts the full browser height from the middle: 700 / 2 - 205 =
            // 145, so the card sits above centre.
            int top = this.Height / 2;
            top -= axWebBrowser1.Height;
            axWebBrowser1.Top = top;
        }

        /// <summary>
        /// Chooses the report printer. The saved report printer wins if it is installed and valid,
        /// then the valid system default printer, then the first valid installed printer. Saved
        /// margins, paper size and the browser printer change are applied only when the saved
        /// printer itself is found. With a fallback printer, only the name is set and the page
        /// settings keep the new PageSettings values.
        /// </summary>
        private void ReadReportSettings()
        {
            string lastGoodName = "";
            string nextGoodName = "";
            bool bFoundSaved = false;
            string savedName;

            // Comparisons with this name are case-insensitive. A null or empty name matches no
            // installed printer and so always leads to the fallback path.
            savedName = m_ReportSettingsMgr.m_strReportPrinterName;

            PrinterSettings.StringCollection sc = PrinterSettings.InstalledPrinters;
            string strDefaultPrinterName = Utils.instance.GetDefaultPrinterName();
            PrinterSettings p10 = new 	PrinterSettings();
            // As in ReadCardSettings: the Device value is "name,driver,port"; only the name is a
            // printer name.
            int nDefIndex = strDefaultPrinterName.IndexOf(',');
            if (nDefIndex != -1)
                strDefaultPrinterName = strDefaultPrinterName.Substring(0, nDefIndex);
            p10.PrinterName = strDefaultPrinterName;
            // Check to make sure printer is installed and valid
            if (p10.IsValid == false)
            {
                strDefaultPrinterName = "";
            }
            // With no installed printers, the method returns before orientation, column data and
            // the method and company lines are read, and it shows no message.
            if (sc.Count < 1)
                return;
            int nValidCnt = 0;

            // Scans the installed printers in order, counting valid ones. It remembers the first
            // valid printer and whether the default printer is among them, and stops at the first
            // match for the saved name.
            for (int ii = 0; ii < sc.Count; ++ii)
            {
                PrinterSettings p1 = new 	PrinterSettings();
                p1.PrinterName = sc[ii];
                // Check to make sure printer is installed and valid
                if (p1.IsValid == true)
                {
                    ++nValidCnt;
                    // lastGoodName is set only for the first valid printer, so it holds the first
                    // usable printer in the list, not the last.
                    if (nValidCnt == 1)
                    {
                        lastGoodName = sc[ii];
                    }
                    if ((string.IsNullOrEmpty(strDefaultPrinterName) == false) &&
                        (string.Compare(strDefaultPrinterName, sc[ii], true) == 0))
                    {
                        PrinterSettings p11 = new 	PrinterSettings();
                        p11.PrinterName = sc[ii];
                        if (p11.IsValid == true)
                        {
                            nextGoodName = strDefaultPrinterName;
                        }
                    }
                    // A match stops the scan immediately, so printers after it are never checked.
                    // nextGoodName may then stay empty, but it is only needed when the saved
                    // printer is missing.
                    if (string.Compare(savedName, sc[ii], true) == 0)
                    {
                        bFoundSaved = true;
                        break;
                    }
                }
            }
            // Fallback example: saved "P3" is not installed, the default "P2" is valid, and "P1"
            // is listed first. nextGoodName is "P2", so P2 is chosen even though P1 was the first
            // valid printer.
            if (bFoundSaved == false)
            {
                if (!string.IsNullOrEmpty(nextGoodName))
                {
                    savedName = nextGoodName;
                }
                else if (!string.IsNullOrEmpty(lastGoodName))
                {
                    savedName = lastGoodName;
                }
                else
                {
                    // Reached only when installed printers exist but none is valid. The method
                    // returns before the orientation radios and column data are set up.
                    MessageBox.Show("There are no printers available.", "Fit Pro", 
                            MessageBoxButtons.OK);
                    return;
                }
                m_PrintDoc.DefaultPageSettings.PrinterSettings.PrinterName = savedName;
            }
            else
            {
                // must set the printer Name first
                m_PrintDoc.DefaultPageSettings.PrinterSettings.PrinterName = savedName;
                m_PrintDoc.DefaultPageSettings.Margins.Bottom = m_ReportSettingsMgr.m_nReportMarginBottom;
                m_PrintDoc.DefaultPageSettings.Margins.Top = m_ReportSettingsMgr.m_nReportMarginTop;
                m_PrintDoc.DefaultPageSettings.Margins.Left = m_ReportSettingsMgr.m_nReportMarginLeft;
                m_PrintDoc.DefaultPageSettings.Margins.Right = m_ReportSettingsMgr.m_nReportMarginRight;
                m_PrintDoc.PrinterSettings.PrinterName = m_ReportSettingsMgr.m_strReportPrinterName;
                m_ReportSettingsMgr.ChangeIEPrinter(savedName, true);
                string strPaperName = m_ReportSettingsMgr.m_strReportPaperName;
                int nWidth = m_ReportSettingsMgr.m_nReportPageWidth;
                int nHeight = m_ReportSettingsMgr.m_nReportPageHeight;
                // Rebuilds the paper from the saved name and size. PaperSize width and height are
                // in hundredths of an inch.
                m_PrintDoc.DefaultPageSettings.PaperSize = new PaperSize(strPaperName, nWidth, nHeight);
            }
            m_strMethodLine = m_ReportSettingsMgr.m_strMethodLine;
            m_strCompanyLine = m_ReportSettingsMgr.m_strCompanyLine;

            // Setting Checked raises the radio's CheckedChanged handler. That handler sets the
            // form and browser widths even though no page has loaded yet; its try block absorbs
            // the missing document.
            FRView_Landscape.Enabled = true;
            FRView_radioPortrait.Enabled = true;
            Report report = m_ReportSettingsMgr.GetReportByIndex(this.m_nCurrentIndex);
            if (report != null)
            {
                m_PrintDoc.DefaultPageSettings.Landscape = report.m_bLandscape;
                if (report.m_bLandscape == false)
                {
                    FRView_radioPortrait.Checked = true;
                }
                else
                {
                    FRView_Landscape.Checked = true;
                }
                m_nColumnCnt = report.nbrColumns;
                m_Columns = report.m_Columns;
            }
            else
            {
                // Without a Report entry for this index, the page falls back to portrait, and the
                // column count and columns stay unset.
                m_PrintDoc.DefaultPageSettings.Landscape = false;
                FRView_radioPortrait.Checked = true;
            }
        }

        /// <summary>
        /// Card version of the printer choice, with the same saved, default, first-valid order. The
        /// saved name and the margins, paper and orientation come from the passing-card or MR-card
        /// fields, chosen by m_nCurrentIndex. Unlike ReadReportSettings, it finds no valid printer
        /// without a message, and the form is resized to card size on both the found and the
        /// fallback paths.
        /// </summary>
        private void ReadCardSettings()
        {
            string lastGoodName = "";
            string nextGoodName = "";
            bool bFoundSaved = false;
            string savedName = "";

            PrinterSettings.StringCollection sc = PrinterSettings.InstalledPrinters;
            string strDefaultPrinterName = Utils.instance.GetDefaultPrinterName();
            PrinterSettings p10 = new PrinterSettings();
            // Let's make sure we are not dealing with a Windows test printer on port prn:
            int nDefIndex = strDefaultPrinterName.IndexOf(',');
            if (nDefIndex != -1)
                strDefaultPrinterName = strDefaultPrinterName.Substring(0, nDefIndex);
            p10.PrinterName = strDefaultPrinterName;
            // Check to make sure printer is installed and valid
            if (p10.IsValid == false)
            {
                strDefaultPrinterName = "";
            }

            // No installed printers: a message is shown and SetToCardSize is skipped, so the form
            // keeps its designer size.
            if (sc.Count < 1)
            {
                MessageBox.Show("There are no printers available.", "Fit Pro", 
                        MessageBoxButtons.OK);
                return;
            }

            // Only indices 6 and 7 have card settings. Any other index leaves m_PrintDoc unchanged
            // and the form at full size.
            if (m_nCurrentIndex == FitProConstants.PassCard)     // 6 Passing Card
            {
                savedName = m_ReportSettingsMgr.m_strCardPrinterName;
            }
            else if (m_nCurrentIndex == FitProConstants.MRCardReport)  // 7 MR Fit Card
            {
                savedName = m_ReportSettingsMgr.m_strMRCardPrinterName;
            }
            else
            {
                return;
            }
            // Same scan as in ReadReportSettings: the first valid printer, whether the default
            // printer is present and valid, and a case-insensitive stop at the saved name.
            int nValidCnt = 0;

            for (int ii = 0; ii < sc.Count; ++ii)
            {
                PrinterSettings p1 = new 	PrinterSettings();
                p1.PrinterName = sc[ii];
                // Check to make sure printer is installed and valid
                if (p1.IsValid == true)
                {
                    ++nValidCnt;
                    if (nValidCnt == 1)
                    {
                        lastGoodName = sc[ii];
                    }
                    if ((string.IsNullOrEmpty(strDefaultPrinterName) == false) &&
                        (string.Compare(strDefaultPrinterName, sc[ii], true) == 0))
                    {
                        PrinterSettings p11 = new 	PrinterSettings();
                        p11.PrinterName = sc[ii];
                        if (p11.IsValid == true)
                        {
                            nextGoodName = strDefaultPrinterName;
                        }
                    }
                    if (string.Compare(savedName, sc[ii], true) == 0)
                    {
                        bFoundSaved = true;
                        break;
                    }
                }
            }
            // Fallback takes the default printer first, then the first valid one. Only the printer
            // name changes; the margins and paper stay at the PageSettings values.
            if (bFoundSaved == false)
            {
                if (!string.IsNullOrEmpty(nextGoodName))
                {
                    savedName = nextGoodName;
                }
                else if (!string.IsNullOrEmpty(lastGoodName))
                {
                    savedName = lastGoodName;
                }
                else
                {
                    // No valid printer at all: returns silently, before SetToCardSize and before
                    // the method and company lines are copied.
                    return;
                }
                m_PrintDoc.DefaultPageSettings.PrinterSettings.PrinterName = savedName;
            }
            else
            {
                string strPaperName;
                int nWidth;
                int nHeight;

                // must set the printer Name first
                m_PrintDoc.DefaultPageSettings.PrinterSettings.PrinterName = savedName;
                // The saved printer was found, so the margins come from whichever card type is
                // open. Index 6 uses the passing-card fields, and index 7 uses the MR-card fields.
                if (m_nCurrentIndex == FitProConstants.PassCard)	// 6
                {
                    m_PrintDoc.DefaultPageSettings.Margins.Bottom = m_ReportSettingsMgr.m_nCardMarginBottom;
                    m_PrintDoc.DefaultPageSettings.Margins.Top = m_ReportSettingsMgr.m_nCardMarginTop;
                    m_PrintDoc.DefaultPageSettings.Margins.Left = m_ReportSettingsMgr.m_nCardMarginLeft;
                    m_PrintDoc.DefaultPageSettings.Margins.Right = m_ReportSettingsMgr.m_nCardMarginRight;
                }	
                else if (m_nCurrentIndex == FitProConstants.MRCardReport)	// 7
                {
                    m_PrintDoc.DefaultPageSettings.Margins.Bottom = m_ReportSettingsMgr.m_nMRCardMarginBottom;
                    m_PrintDoc.DefaultPageSettings.Margins.Top = m_ReportSettingsMgr.m_nMRCardMarginTop;
                    m_PrintDoc.DefaultPageSettings.Margins.Left = m_ReportSettingsMgr.m_nMRCardMarginLeft;
                    m_PrintDoc.DefaultPageSettings.Margins.Right = m_ReportSettingsMgr.m_nMRCardMarginRight;
                }
                m_ReportSettingsMgr.ChangeIEPrinter(savedName, true);
                strPaperName = "";
                nWidth = 0;
                nHeight = 0;
                if (m_nCurrentIndex == FitProConstants.PassCard)	// 6
                {
                    strPaperName = m_ReportSettingsMgr.m_strCardPaperName;
                    nWidth = m_ReportSettingsMgr.m_nCardPageWidth;
                    nHeight = m_ReportSettingsMgr.m_nCardPageHeight;
                    // Card orientation comes from the stored setting, because SetToCardSize
                    // disables the orientation radios for cards.
                    m_PrintDoc.DefaultPageSettings.Landscape = m_ReportSettingsMgr.m_bCardLandscape;
                }
                else if (m_nCurrentIndex == FitProConstants.MRCardReport)	// 7
                {
                    strPaperName = m_ReportSettingsMgr.m_strMRCardPaperName;
                    nWidth = m_ReportSettingsMgr.m_nMRCardPageWidth;
                    nHeight = m_ReportSettingsMgr.m_nMRCardPageHeight;
                    m_PrintDoc.DefaultPageSettings.Landscape = m_ReportSettingsMgr.m_bMRCardLandscape;
                }
                m_PrintDoc.DefaultPageSettings.PaperSize = new PaperSize(strPaperName, nWidth, nHeight);
            }
            // Runs on both the found and the fallback paths, after m_PrintDoc is set, and resizes
            // the form and browser to card size.
            SetToCardSize();

            m_strMethodLine = m_ReportSettingsMgr.m_strMethodLine;
            m_strCompanyLine = m_ReportSettingsMgr.m_strCompanyLine;

            // Cards have no column widths to apply or save, so the column data is cleared.
            m_nColumnCnt = 0;
            m_Columns = null;
        }

        private void SaveReportSettings()
        {
        }

        private void SaveCardSettings()
        {
        }

        /// <summary>
        /// Opens page setup with m_PrintDoc's current values. On OK it copies the results back,
        /// raises each margin to at least the printer's hard margin, refreshes the browser printer
        /// and pushes the new values into the loaded page with SetMarginsAndOrient, without
        /// reloading it. Failing before the dialog opens shows the error and returns.
        /// </summary>
        private void FRView_btnPrintSetup_Click(object sender, EventArgs e)
        {
            try
            {
                pageSetupDialog1.PrinterSettings = new PrinterSettings();
                pageSetupDialog1.PrinterSettings.PrinterName = m_PrintDoc.DefaultPageSettings.PrinterSettings.PrinterName;
                pageSetupDialog1.PageSettings = new PageSettings(pageSetupDialog1.PrinterSettings);
                pageSetupDialog1.PageSettings.PaperSize = m_PrintDoc.DefaultPageSettings.PaperSize;
                pageSetupDialog1.PageSettings.Landscape = m_PrintDoc.DefaultPageSettings.Landscape;
                // The hard margins are the printer's unprintable edge. HardMarginX serves for both
                // left and right and HardMarginY for top and bottom; e.g. a saved left margin of
                // 10 with a hard margin of 25 is shown as 25.
                double leftMargin = (double)m_PrintDoc.DefaultPageSettings.HardMarginX;
                double topMargin = (double)m_PrintDoc.DefaultPageSettings.HardMarginY;
                pageSetupDialog1.PageSettings.Margins.Left = Math.Max(m_PrintDoc.DefaultPageSettings.Margins.Left,
                    Convert.ToInt32(leftMargin));
                pageSetupDialog1.PageSettings.Margins.Right = Math.Max(m_PrintDoc.DefaultPageSettings.Margins.Right,
                    Convert.ToInt32(leftMargin));
                pageSetupDialog1.PageSettings.Margins.Top = Math.Max(m_PrintDoc.DefaultPageSettings.Margins.Top,
                    Convert.ToInt32(topMargin));
                pageSetupDialog1.PageSettings.Margins.Bottom = Math.Max(m_PrintDoc.DefaultPageSettings.Margins.Bottom,
                    Convert.ToInt32(topMargin));
            }
            catch (Exception ex)
            {
                // If preparing the dialog fails, for example because the stored printer name or
                // paper size is rejected, the dialog is not shown at all.
                MessageBox.Show(ex.Message);
                return;
            }
            // Cancel leaves m_PrintDoc and the page untouched.
            if (pageSetupDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    m_PrintDoc.DefaultPageSettings.PrinterSettings.PrinterName = pageSetupDialog1.PrinterSettings.PrinterName;
                    m_PrintDoc.DefaultPageSettings.PaperSize = pageSetupDialog1.PageSettings.PaperSize;
                    m_PrintDoc.DefaultPageSettings.Landscape = pageSetupDialog1.PageSettings.Landscape;
                    // The hard margins are read after the printer name and paper have been copied,
                    // so they reflect the printer just chosen. Convert.ToInt32 rounds the float
                    // value to the nearest integer.
                    double leftMargin = (double)m_PrintDoc.DefaultPageSettings.HardMarginX;
                    double topMargin = (double)m_PrintDoc.DefaultPageSettings.HardMarginY;
                    m_PrintDoc.DefaultPageSettings.Margins.Left = Math.Max(pageSetupDialog1.PageSettings.Margins.Left,
                        Convert.ToInt32(leftMargin));
                    m_PrintDoc.DefaultPageSettings.Margins.Right = Math.Max(pageSetupDialog1.PageSettings.Margins.Right,
                        Convert.ToInt32(leftMargin));
                    m_PrintDoc.DefaultPageSettings.Margins.Top = Math.Max(pageSetupDialog1.PageSettings.Margins.Top,
                        Convert.ToInt32(topMargin));
                    m_PrintDoc.DefaultPageSettings.Margins.Bottom = Math.Max(pageSetupDialog1.PageSettings.Margins.Bottom,
                        Convert.ToInt32(topMargin));
                    m_PrintDoc.PrinterSettings.Copies = pageSetupDialog1.PrinterSettings.Copies;
                    // Card reports skip the radio update because their radios are disabled. For
                    // other reports, checking a radio runs its handler, which edits the page and
                    // resizes the form.
                    switch (m_nCurrentIndex)
                    {
                        case FitProConstants.MRCardReport:	// 7
                        case FitProConstants.PassCard:		// 6
                            SaveCardSettings();
                            break;
                        default:
                            SaveReportSettings();
                            if (pageSetupDialog1.PageSettings.Landscape == true)
                            {
                                FRView_Landscape.Checked = true;
                            }
                            else
                            {
                                FRView_radioPortrait.Checked = true;
                            }
                            break;
                    }
                    // SetMarginsAndOrient edits the page that is currently loaded, so the new
                    // setup shows without another DisplayReport.
                    m_ReportSettingsMgr.ChangeIEPrinter(m_PrintDoc.PrinterSettings.PrinterName, true);
                    SetMarginsAndOrient();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Preview needs the template print page. Without it, strings 1656 and 1657 are shown with
        /// caption 1658, and nothing else happens.
        /// </summary>
        private void FRView_btnPrintPreview_Click(object sender, EventArgs e)
        {
            string file = TemplatePrintReportPath;
            if (!File.Exists(file))
            {
                string strData_Path = stringDBManager1.GetString(1656);
                string strWrite_Your_Report = stringDBManager1.GetString(1657);
                string strMsg = string.Format("{0}\n{1}", strData_Path, strWrite_Your_Report);
                string strCustomReports = stringDBManager1.GetString(1658);
                MessageBox.Show(strMsg, strCustomReports, 
                        MessageBoxButtons.OK);
                return;
            }
            // Preview runs through ExecWB without the browser's own prompt. The template path is
            // the input argument and the output argument is an empty string.
            SHDocVw.OLECMDID cmdID = SHDocVw.OLECMDID.OLECMDID_PRINTPREVIEW;
            SHDocVw.OLECMDEXECOPT cmdEX = SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER;
            // The browser control does not print the top and bottom headers and footers
            // that a regular IE browser prints, so the margin sums may look different.
            Object obj1 = TemplatePrintReportPath;
            Object obj2 = "";
            axWebBrowser1.ExecWB(cmdID, cmdEX, ref obj1, ref obj2);
        }

        private void ChangeIEPageSetupSetting()
        {
            string pageSetupKeyName = @"Software\Microsoft\Internet Explorer\PageSetup";
            bool bWrite = true;
            RegistryKey pageSetupKey = null;
            string shrinkToFit = "Shrink_To_Fit";
            object shrinkToFitValue = "no";
            string marginTopName = "margin_top";
            object marginTopValue = "0.006";
            string marginRightName = "margin_right";
            object marginRightValue = "0.006";
            string marginBottomName = "margin_bottom";
            object marginBottomValue = "0.01";
            string marginLeftName = "margin_left";
            object marginLeftValue = "0.006";
            try
            {
                pageSetupKey = Registry.CurrentUser.OpenSubKey(pageSetupKeyName, bWrite);
                pageSetupKey.SetValue(shrinkToFit, shrinkToFitValue);
                pageSetupKey.SetValue(marginTopName, marginTopValue);
                pageSetupKey.SetValue(marginRightName, marginRightValue);
                pageSetupKey.SetValue(marginBottomName, marginBottomValue);
                pageSetupKey.SetValue(marginLeftName, marginLeftValue);
            }
            catch (SecurityException ex)
            {
                string str = ex.Message;
            }
            if (pageSetupKey != null)
                pageSetupKey.Close();
        }

        /// <summary>
        /// Shows a PrintDialog preloaded from m_PrintDoc and copies the accepted choices back; card
        /// reports also store them into the card fields of ReportSettingsManager. It then either
        /// prints the current page through ExecWB, once per copy, or, for the fit test report and
        /// passing card with data rows, starts a set run that prints every record in turn. A
        /// missing template page stops the method before any dialog.
        /// </summary>
        private void FRView_btnPrint_Click(object sender, System.EventArgs e)
        {
            Console.WriteLine("Report View....user clicked Print button.\n");

            // A new click always starts from an empty run, even if an earlier set run never
            // completed.
            m_bPrintingSet = false;     // set to false untill user clicks print with more than one report
            m_nPrintCnt = 0;            // nbr of prints
            string file = TemplatePrintReportPath;
            if (!File.Exists(file))
            {
                string strData_Path = stringDBManager1.GetString(1656);
                string strWrite_Your_Report = stringDBManager1.GetString(1657);
                string strMsg = string.Format("{0}\n{1}", strData_Path, strWrite_Your_Report);
                string strCustomReports = stringDBManager1.GetString(1658);
                MessageBox.Show(strMsg, strCustomReports, 
                        MessageBoxButtons.OK);
                return;
            }
            string strIVersion = m_ReportSettingsMgr.GetIEVersion();
            if(strIVersion==null || strIVersion=="")
            {
                strIVersion = "7";
            }
            else if (strIVersion.StartsWith("8"))	// some XP machines have 8, not 9
            {
                strIVersion = "8";
            }
            else
            {
                strIVersion = "7";
            }
            DialogResult result;
            // The dialog starts from m_PrintDoc's printer, orientation, paper and margins, so what
            // was set in Print Setup is what the user sees.
            PrintDialog printDlg = new PrintDialog();
            try
            {
                printDlg.PrinterSettings.PrinterName = m_PrintDoc.PrinterSettings.PrinterName;
                printDlg.PrinterSettings.DefaultPageSettings.Landscape = m_PrintDoc.DefaultPageSettings.Landscape;
                printDlg.PrinterSettings.DefaultPageSettings.PaperSize = m_PrintDoc.DefaultPageSettings.PaperSize;
                printDlg.PrinterSettings.DefaultPageSettings.Margins.Left = m_PrintDoc.DefaultPageSettings.Margins.Left;
                printDlg.PrinterSettings.DefaultPageSettings.Margins.Right = m_PrintDoc.DefaultPageSettings.Margins.Right;
                printDlg.PrinterSettings.DefaultPageSettings.Margins.Top = m_PrintDoc.DefaultPageSettings.Margins.Top;
                printDlg.PrinterSettings.DefaultPageSettings.Margins.Bottom = m_PrintDoc.DefaultPageSettings.Margins.Bottom;
                result = printDlg.ShowDialog();
            }
            catch (Exception)
            {
                // Any exception while preparing or showing the dialog ends the print. The message
                // joins strings 1609 and 1610 with the printer name that was being set.
                string strError = stringDBManager1.GetString(1609);
                string str = stringDBManager1.GetString(1610);
                string strTmp = string.Format("{0} {1} {2}", strError, str, printDlg.PrinterSettings.PrinterName);
                MessageBox.Show(strTmp);
                return;
            }
            if (result == DialogResult.Cancel)
            {
                return;
            }
            // On OK, the dialog's choices replace m_PrintDoc's values. Card reports also write the
            // printer, margins, paper name and size, and orientation into the card fields so they
            // can be stored on exit.
            if (result == DialogResult.OK)
            {
                if (m_nCurrentIndex == FitProConstants.MRCardReport || m_nCurrentIndex == FitProConstants.PassCard)
                {
                    PrintCard = true;
                    m_PrintDoc.PrinterSettings.PrinterName = printDlg.PrinterSettings.PrinterName;
                    m_PrintDoc.DefaultPageSettings.Landscape = printDlg.PrinterSettings.DefaultPageSettings.Landscape;
                    m_PrintDoc.DefaultPageSettings.Margins.Right = printDlg.PrinterSettings.DefaultPageSettings.Margins.Right;
                    m_PrintDoc.DefaultPageSettings.Margins.Left = printDlg.PrinterSettings.DefaultPageSettings.Margins.Left;
                    m_PrintDoc.DefaultPageSettings.Margins.Top = printDlg.PrinterSettings.DefaultPageSettings.Margins.Top;
                    m_PrintDoc.DefaultPageSettings.Margins.Bottom = printDlg.PrinterSettings.DefaultPageSettings.Margins.Bottom;
                    m_PrintDoc.DefaultPageSettings.PaperSize = printDlg.PrinterSettings.DefaultPageSettings.PaperSize;
                    m_ReportSettingsMgr.m_strCardPrinterName = printDlg.PrinterSettings.PrinterName;
                    m_ReportSettingsMgr.m_nCardMarginBottom = printDlg.PrinterSettings.DefaultPageSettings.Margins.Bottom;
                    m_ReportSettingsMgr.m_nCardMarginTop = printDlg.PrinterSettings.DefaultPageSettings.Margins.Top;
                    m_ReportSettingsMgr.m_nCardMarginLeft = printDlg.PrinterSettings.DefaultPageSettings.Margins.Left;
                    m_ReportSettingsMgr.m_nCardMarginRight = printDlg.PrinterSettings.DefaultPageSettings.Margins.Right;
                    m_ReportSettingsMgr.m_strCardPaperName = printDlg.PrinterSettings.DefaultPageSettings.PaperSize.PaperName;
                    m_ReportSettingsMgr.m_nCardPageHeight = printDlg.PrinterSettings.DefaultPageSettings.PaperSize.Height;
                    m_ReportSettingsMgr.m_nCardPageWidth = printDlg.PrinterSettings.DefaultPageSettings.PaperSize.Width;
                    m_ReportSettingsMgr.m_bCardLandscape = printDlg.PrinterSettings.DefaultPageSettings.Landscape;
                }
                else
                {
                    PrintCard = false;
                    m_PrintDoc.PrinterSettings.PrinterName = printDlg.PrinterSettings.PrinterName;
                    m_PrintDoc.DefaultPageSettings.Landscape = printDlg.PrinterSettings.DefaultPageSettings.Landscape;
                    m_PrintDoc.DefaultPageSettings.PaperSize = printDlg.PrinterSettings.DefaultPageSettings.PaperSize;
                    m_PrintDoc.DefaultPageSettings.Margins.Top = printDlg.PrinterSettings.DefaultPageSettings.Margins.Top;
                    m_PrintDoc.DefaultPageSettings.Margins.Bottom = printDlg.PrinterSettings.DefaultPageSettings.Margins.Bottom;
                    m_PrintDoc.DefaultPageSettings.Margins.Left = printDlg.PrinterSettings.DefaultPageSettings.Margins.Left;
                    m_PrintDoc.DefaultPageSettings.Margins.Right = printDlg.PrinterSettings.DefaultPageSettings.Margins.Right;
                }
                // Copies and the browser printer are updated for both card and report printing.
                m_PrintDoc.PrinterSettings.Copies = printDlg.PrinterSettings.Copies;
                m_ReportSettingsMgr.ChangeIEPrinter(printDlg.PrinterSettings.PrinterName, true);
            }
            // bUsePrintCmd decides whether the current page is printed directly here. It is turned
            // off only when a set run has to rewind to the first record.
            bool bUsePrintCmd = true;
            if (m_nCurrentIndex == FitProConstants.FitTestReport || m_nCurrentIndex == FitProConstants.PassCard)
            {
                // if we generated a report from the toolbar, then m_FTDataSet will be null
                if ((m_FTDataSet != null) && (m_FTDataSet.Tables != null) && (m_FTDataSet.Tables[0].Rows.Count > 0))
                {
                    // A set run starts only for the fit test report or the passing card, and only
                    // when the data set has at least one row in table 0.
                    m_bPrintingSet = true;
                    // for FT report, the FIRST page in the set must be shown
                    if (m_currFTRecord != 0)
                    {
                        // When another record is on screen, setting -1 makes the next-record call
                        // below step to row 0. That record then prints from its DocumentComplete
                        // through PrintNextInSet. Example: viewing row 2 of 3, the record goes to
                        // -1, the next call shows row 0, and its load prints it.
                        m_currFTRecord = -1;
                        bUsePrintCmd = false;
                    }
                }
            }
            // Direct print of the page on screen. In a set run this happens only when row 0 is
            // already showing.
            if (bUsePrintCmd == true)
            {
                // Each copy is a separate ExecWB print without a prompt, so copies are produced by
                // repeating the command.
                for (int ii = 0; ii < printDlg.PrinterSettings.Copies; ++ii)
                {
                    SHDocVw.OLECMDID cmdID = SHDocVw.OLECMDID.OLECMDID_PRINT;
                    SHDocVw.OLECMDEXECOPT cmdEX = SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER;
                    // The browser control does not print the top and bottom headers and footers
                    // that a regular IE browser prints, so the margin sums may look different.
                    Object obj1 = TemplatePrintReportPath;
                    Object obj2 = "";
                    Console.WriteLine("btnPrint_Click()....about to call axWebBrowser1.ExecWB() to print");
                    axWebBrowser1.ExecWB(cmdID, cmdEX, ref obj1, ref obj2);
                    Console.WriteLine("bntPrint_Click()....just called axWebBrowser1.ExecWB() to print.");

                    // Lets the browser handle pending window messages between print commands and
                    // before moving on.
                    for(int zz=0; zz<5; ++zz)
                        System.Windows.Forms.Application.DoEvents();
                }
                // Only a set run counts prints. Example with 3 rows starting on row 0: the count
                // becomes 1 here, and the next-record call below loads row 1 to continue.
                if (m_bPrintingSet == true)
                {
                    ++m_nPrintCnt;	// we've printed one report; m_nPrintCnt is used in DocumentComplete
                }
                string strInfo = string.Format("bntPrint_Click()....we have printed {0} reports.", m_nPrintCnt.ToString());
                Console.WriteLine(strInfo);
            }
            // In a set run, waits 100 ms, then advances if rows remain. PrintNextInSet takes over
            // from the next DocumentComplete.
            if (m_bPrintingSet == true)
            {
                Thread.Sleep(100);
                if (m_nPrintCnt < m_FTDataSet.Tables[0].Rows.Count)
                {
                    FRView_btnNextRep_Click(null, null);
                }
            }
        }

        /// <summary>
        /// One step of a set run, posted from Test after each page load. It prints the record on
        /// screen, counts it and moves to the next record, whose load posts the next step. When the
        /// count reaches the row count, the next call to this method ends the run.
        /// </summary>
        private void PrintNextInSet()
        {
            Console.WriteLine("PrintNextInSet()");
            // Only the fit test report and the passing card take part in set runs. For any other
            // index this method does nothing.
            if (m_nCurrentIndex == FitProConstants.FitTestReport || m_nCurrentIndex == FitProConstants.PassCard)
            {
                // End of the run. Example with 3 rows: after the third print the count is 3, no
                // further record is loaded, and the next posted call lands here, resetting the
                // count and the flag.
                if ((m_FTDataSet == null) || (m_FTDataSet.Tables == null)
                    || (m_nPrintCnt >= m_FTDataSet.Tables[0].Rows.Count) )
                {
                    m_nPrintCnt = 0; // number of reports in the set of reports
                    m_bPrintingSet = false; 
                    return;
                }
                // One ExecWB print per record here, without a prompt, using the same template
                // argument as the Print button.
                SHDocVw.OLECMDID cmdID = SHDocVw.OLECMDID.OLECMDID_PRINT;
                SHDocVw.OLECMDEXECOPT cmdEX = SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER;
                Object obj1 = TemplatePrintReportPath;
                Object obj2 = "";
                axWebBrowser1.ExecWB(cmdID, cmdEX, ref obj1, ref obj2);
                ++m_nPrintCnt;	// we've printed one report; m_nPrintCnt is used in DocumentComplete
                string strInfo = string.Format("\tPrintNextInSet()....Just called axWebBrowser1.ExecWB() to print. We have printed {0} reports.", m_nPrintCnt);
                Console.WriteLine(strInfo);
                // Pumps messages twice and sleeps 50 ms so the print command is processed before
                // the next record's navigation starts.
                for (int ii = 0; ii < 2; ++ii )
                    System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(50);
                // Moves on only while rows remain. Navigation raises the next DocumentComplete,
                // which posts this method again.
                if (m_nPrintCnt < m_FTDataSet.Tables[0].Rows.Count)
                {
                    FRView_btnNextRep_Click(null, null);
                }
            }
        }

        private void PrintCurrentReport_IE8()
        {
                SHDocVw.OLECMDID cmdID = SHDocVw.OLECMDID.OLECMDID_PRINT;
                SHDocVw.OLECMDEXECOPT cmdEX = SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_PROMPTUSER;
                Object obj1 = TemplatePrintReportPath;
                Object obj2 = "";
                axWebBrowser1.ExecWB(cmdID, cmdEX, ref obj1, ref obj2);
        }

        /// <summary>
        /// Reads the column widths and orientation from the live page before
        /// StoreAllValuesToReportINIfile writes the settings, so this order must be kept.
        /// DialogResult OK tells the caller the dialog was used.
        /// </summary>
        private void FRView_btnExit_Click(object sender, EventArgs e)
        {
            // save and restore the settings made here by the user
            SaveColumnWidthsAndOrient();
            m_ReportSettingsMgr.StoreAllValuesToReportINIfile();
            DialogResult = DialogResult.OK; // means we may have done some printing and control may be changed in calling form
            Close();
        }

        /// <summary>
        /// Applies column widths to the loaded page. Style sheet 2 holds one width rule per column
        /// starting at rule 4, plus more rules whose positions depend on the report kind. Standard
        /// reports 0 to 4 and custom reports (8 and above) use different rule layouts; cards, the
        /// fit test report and -1 are skipped. Every rule index is checked against rules.length
        /// first, and any exception is swallowed.
        /// </summary>
        private void SetColumnWidths()
        {
            Report report;
            // This branch covers indices 0 to 4: -1, 5, 6 and 7 are excluded and the index must be
            // below 8.
            if (m_nCurrentIndex != -1 && m_nCurrentIndex != FitProConstants.PassCard &&
                m_nCurrentIndex != FitProConstants.MRCardReport && m_nCurrentIndex != FitProConstants.FitTestReport &&
                m_nCurrentIndex < 8)
            {
                try
                {
                    report = m_ReportSettingsMgr.GetReportByIndex(m_nCurrentIndex);
                    int nCols = report.nbrColumns;
                    IHTMLDocument2 doc = (IHTMLDocument2)axWebBrowser1.Document;
                    if (doc == null)
                        return;
                    object vStyleSheet = new object();
                    // Index 2 selects the third style sheet in the page, the one the existing
                    // comment says holds the column widths.
                    vStyleSheet = 2;	// we set in our html file, the column width style in styleSheets(2)
                    HTMLStyleSheetsCollection pSSC;
                    IHTMLStyleSheet pStyleSheet = null;
                    HTMLStyleSheetRule pRule;
                    pSSC = doc.styleSheets;
                    if (pSSC == null)
                        return;
                    pStyleSheet = (IHTMLStyleSheet)doc.styleSheets.item(ref vStyleSheet);
                    if ((pStyleSheet == null) || (pStyleSheet.rules == null))
                        return;
                    // Width source per column: the report's default width after a reset, otherwise
                    // the width saved for that column in the Report.
                    for (int ii = 0; ii < nCols; ++ii)
                    {
                        string strWidth;
                        if (m_bUseDefColWidth == true)
                        {
                            strWidth = GetDefaultColWidth(report.m_nReportIndex);
                        }
                        else
                        {
                            strWidth = report.m_Columns[ii].m_strWidth;
                        }
                        // Rule ii + 4 is the column's first width rule. If it does not exist, the
                        // remaining columns are not touched.
                        if ((ii + 4) >= pStyleSheet.rules.length)
                            break;
                        pRule = pStyleSheet.rules.item(ii + 4);
                        if (pRule != null)
                            pRule.style.width = strWidth;
                        // The rule indices depend on the number of columns; check against rules.length
                        if ((2 * ii + 4 + nCols) < pStyleSheet.rules.length)
                        {
                            // Standard layout, two more rules per column at 2*ii + 4 + nCols and
                            // 2*ii + 5 + nCols, and one at 3*nCols + 5 + ii. With 3 columns,
                            // column 1 sets rules 5, 9, 10 and 15.
                            pRule = pStyleSheet.rules.item(2 * ii + 4 + nCols);
                            if (pRule != null)
                                pRule.style.width = strWidth;
                            if ((2 * ii + 5 + nCols) < pStyleSheet.rules.length)
                            {
                                pRule = pStyleSheet.rules.item(2 * ii + 5 + nCols);
                                if (pRule != null)
                                    pRule.style.width = strWidth;
                                // The last rule is written only when the pair before it existed,
                                // because the checks are nested.
                                if ((3 * nCols + 5 + ii) < pStyleSheet.rules.length)
                                {
                                    pRule = pStyleSheet.rules.item(3 * nCols + 5 + ii);
                                    if (pRule != null)
                                        pRule.style.width = strWidth;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors such as a missing Report or missing column entries leave the page's
                    // widths as the stylesheet defined them.
                    string str = ex.Message;
                }
            }
            else if (m_nCurrentIndex >= 8) // custom reports processing
            {
                // Custom layout, indices 8 and above: rules ii + 4, 2*ii + 10 and 2*ii + 11,
                // independent of the column count. Column 1 sets rules 5, 12 and 13.
                try
                {
                    report = m_ReportSettingsMgr.GetReportByIndex(this.m_nCurrentIndex);
                    int nCols = report.nbrColumns;
                    IHTMLDocument2 doc = (IHTMLDocument2)axWebBrowser1.Document;
                    if (doc == null)
                        return;
                    object vStyleSheet = new object();
                    vStyleSheet = 2;	// we set in our html file, the column width style in styleSheets(2)
                    HTMLStyleSheetsCollection pSSC;
                    IHTMLStyleSheet pStyleSheet = null;
                    HTMLStyleSheetRule pRule;
                    pSSC = doc.styleSheets;
                    if (pSSC == null)
                        return;
                    pStyleSheet = (IHTMLStyleSheet)doc.styleSheets.item(ref vStyleSheet);
                    if ((pStyleSheet == null) || (pStyleSheet.rules == null))
                        return;
                    for (int ii = 0; ii < nCols; ++ii)
                    {
                        string strWidth;
                        if (m_bUseDefColWidth == true)
                            strWidth = GetDefaultColWidth(report.m_nReportIndex);
                        else
                            strWidth = report.m_Columns[ii].m_strWidth;
                        // An empty saved width falls back to 1.5in for custom reports only; the
                        // standard branch writes whatever is stored.
                        if (string.IsNullOrEmpty(strWidth))
                            strWidth = "1.5in";
                        if ((ii + 4) >= pStyleSheet.rules.length)
                            break;
                        pRule = pStyleSheet.rules.item(ii + 4);
                        if (pRule != null)
                            pRule.style.width = strWidth;
                        if ((2 * ii + 10) < pStyleSheet.rules.length)
                        {
                            pRule = pStyleSheet.rules.item(2 * ii + 10);
                            if (pRule != null)
                                pRule.style.width = strWidth;
                            if ((2 * ii + 11) < pStyleSheet.rules.length)
                            {
                                pRule = pStyleSheet.rules.item(2 * ii + 11);
                                if (pRule != null)
                                    pRule.style.width = strWidth;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    string str = ex.Message;
                }
            }
        }

        /// <summary>
        /// Default width for each standard report: 1.25in for reports 1 to 3, and 1.5in for 0, 4
        /// and any other index, including custom reports.
        /// </summary>
        private string GetDefaultColWidth(int repIndex)
        {
            string strW = "1.5in";
            switch (repIndex)
            {
                case 0:
                    strW = "1.5in";
                    break;
                case 1:
                    strW = "1.25in";
                    break;
                case 2:
                    strW = "1.25in";
                    break;
                case 3:
                    strW = "1.25in";
                    break;
                case 4:
                    strW = "1.5in";
                    break;
            }
            return strW;
        }

        /// <summary>
        /// Reverse of SetColumnWidths: reads each column's first width rule (ii + 4 in style sheet
        /// 2) back into report.m_Columns, then stores the current orientation in the Report.
        /// StoreAllValuesToReportINIfile persists both.
        /// </summary>
        private void SaveColumnWidthsAndOrient()
        {
            // Cards, the fit test report and -1 are excluded. Unlike SetColumnWidths there is no
            // upper bound, so custom reports save through the same rule ii + 4.
            if (m_nCurrentIndex != -1 && m_nCurrentIndex != FitProConstants.PassCard &&
                m_nCurrentIndex != FitProConstants.MRCardReport && m_nCurrentIndex != FitProConstants.FitTestReport)
            {
                try
                {
                    Report report;
                    report = this.m_ReportSettingsMgr.GetReportByIndex(m_nCurrentIndex);
                    string strW;
                    int nCols = report.nbrColumns;
                    IHTMLDocument2 doc = (IHTMLDocument2)axWebBrowser1.Document;
                    if (doc == null)
                        return;
                    HTMLStyleSheetsCollection pSSC;
                    IHTMLStyleSheet pStyleSheet = null;
                    HTMLStyleSheetRule pRule;
                    pSSC = doc.styleSheets;
                    object vStyleSheet = 2;
                    if (pSSC != null)
                        pStyleSheet = (IHTMLStyleSheet)pSSC.item(ref vStyleSheet);

                    // Without the style sheet or its rules, widths are not saved, but the
                    // orientation below still is.
                    if ((pStyleSheet != null) && (pStyleSheet.rules != null))
                    {
                        for (int ii = 0; ii < nCols; ++ii)	// #rows
                        {
                            // Only the first rule of each column is read. SetColumnWidths writes
                            // the same width to all of a column's rules, so the first one is
                            // enough.
                            if ((ii + 4) >= pStyleSheet.rules.length)
                                break;
                            try
                            {
                                pRule = pStyleSheet.rules.item(ii + 4);
                                if (pRule != null)
                                {
                                    // style.width comes back as an object, e.g. "1.25in". A null
                                    // width, or an error reading it, stores 1.5in for that column.
                                    if (pRule.style.width != null)
                                    {
                                        strW = pRule.style.width.ToString();	// val ends with "in"
                                        report.m_Columns[ii].m_strWidth = strW;
                                    }
                                    else
                                        report.m_Columns[ii].m_strWidth = "1.5in";
                                }
                            }
                            catch (Exception)
                            {
                                report.m_Columns[ii].m_strWidth = "1.5in";
                            }
                        }
                    }

                    // Saves the orientation from m_PrintDoc, which the radio handlers and the
                    // dialogs keep up to date. A failure here, such as a missing Report, is shown
                    // in a message box.
                    report.m_bLandscape = this.m_PrintDoc.DefaultPageSettings.Landscape;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// CheckedChanged also fires on the radio being unchecked, so the work runs only for the
        /// radio that became checked.
        /// </summary>
        private void FRView_radioPortrait_CheckedChanged(object sender, EventArgs e)
        {
            if (FRView_radioPortrait.Checked == true)
            {
                try
                {
                    IHTMLDocument3 dHTML3 = (IHTMLDocument3)axWebBrowser1.Document;
                    if (dHTML3 != null)
                    {
                        // Writes "800" into the page's winWidth element and "portrait" into
                        // printerOrientation, so the page knows the layout. Either element may be
                        // absent.
                        IHTMLElement printMargin = dHTML3.getElementById("winWidth");
                        if (printMargin != null)
                            printMargin.innerText = "800";
                        IHTMLElement printOrient = dHTML3.getElementById("printerOrientation");
                        if (printOrient != null)
                            printOrient.innerText = "portrait";
                        // m_PrintDoc switches to portrait only when a document is loaded. Before
                        // the first page, only the sizes below change.
                        m_PrintDoc.DefaultPageSettings.Landscape = false;
                    }
                }
                catch
                {
                }

                // Restores the form and browser to the widths captured at load, or to the field
                // defaults before that.
                this.Width = initialWidth;
                axWebBrowser1.Width = initialBrowserWidth;
            }
        }

        /// <summary>
        /// Landscape counterpart: writes "1000" and "landscape" into the page and widens the
        /// browser. With no document loaded, the getElementById call throws, the catch swallows it,
        /// and m_PrintDoc keeps its orientation.
        /// </summary>
        private void FRView_Landscape_CheckedChanged(object sender, EventArgs e)
        {
            if (FRView_Landscape.Checked == true)
            {
                try
                {
                    IHTMLDocument3 dHTML3 = (IHTMLDocument3)axWebBrowser1.Document;
                    IHTMLElement printMargin = dHTML3.getElementById("winWidth");
                    if (printMargin != null)
                        printMargin.innerText = "1000";
                    IHTMLElement printOrient = dHTML3.getElementById("printerOrientation");
                    if (printOrient != null)
                        printOrient.innerText = "landscape";
                    m_PrintDoc.DefaultPageSettings.Landscape = true;
                }
                catch
                {
                }
                // Form width is the browser width plus the original side space. With the field
                // defaults, 1080 + (1010 - 820) = 1270.
                axWebBrowser1.Width = 1080;   // We want landscape, since the {fit test report} is quite wide
                this.Width = axWebBrowser1.Width + (initialWidth - initialBrowserWidth);   
            }
        }

        /// <summary>
        /// Registers the form's controls with the string manager for translation, then records the
        /// sizes the orientation handlers return to.
        /// </summary>
        private void FrmRpView_Load(object sender, EventArgs e)
        {
            stringDBManager1.CaseSensitive = true;
            stringDBManager1.Add(this);
            FitProSettingsManager fSettings = FitProSettingsManager.instance;
            stringDBManager1.SetCurrentLanguageByIndex(fSettings.set.LanguageCode);
            stringDBManager1.UpdateStrings();
            // The reset button's text comes from a string key rather than a numeric id.
            FRView_btnResetColWidths.Text = stringDBManager1.GetString("RESET_REPORT_COLUMN_WIDTHS");
            // next two values are constant for life of this object
            initialWidth = Width;
            // Captured at first show, after the constructor has run, so they hold whatever size
            // the card sizing or an orientation handler set during construction.
            initialBrowserWidth = axWebBrowser1.Width;
            // The designer sets AutoSize with GrowAndShrink, which would size the form to its
            // controls. Turning it off lets the handlers' Width assignments take effect.
            AutoSize = false;
        }

        /// <summary>
        /// Steps to the next data row, updates the buttons, regenerates that record's report and
        /// displays it. FRView_btnPrint_Click and PrintNextInSet also call it directly to drive set
        /// printing. For any index other than 5 or 6 it does nothing.
        /// </summary>
        private void FRView_btnNextRep_Click(object sender, EventArgs e)
        {
            string strXMLReportName;
            // the navigate buttons are only used for the Fit Test report and the Passing Card
            if (m_nCurrentIndex == FitProConstants.FitTestReport)	// Index == 5
                strXMLReportName = FitProConstants.XML_ReportName[FitProConstants.FitTestReport];
            else if (m_nCurrentIndex == FitProConstants.PassCard)	// Index == 6
                strXMLReportName = FitProConstants.XML_ReportName[FitProConstants.PassCard];
            else
                return;
            Console.WriteLine("FRView_btnNextRep_Click()");
            // With no data set or no rows, both buttons are disabled and any set run is ended.
            if ((m_FTDataSet == null) || (m_FTDataSet.Tables[0].Rows.Count < 1))
            {
                FRView_btnPrevRep.Enabled = false;
                FRView_btnNextRep.Enabled = false;
                m_bPrintingSet = false; // set to false untill user clicks print with more than one report
                return;
            }
            // The index stops at the last row: with 3 rows it goes 0, 1, 2 and stays at 2. From
            // -1, set by the print handler, it goes to 0.
            int cnt = m_FTDataSet.Tables[0].Rows.Count;
            if (m_currFTRecord < (cnt - 1))
                ++m_currFTRecord;
            string msg = string.Format("\tFRView_btnNextRep_Click()....m_currFTRecord = {0}", 
                m_currFTRecord.ToString());
            Console.WriteLine(msg);
            // Prev is enabled whenever the index is past row 0; Next is disabled once the last row
            // is reached.
            if (m_currFTRecord > 0)
            {
                FRView_btnPrevRep.Enabled = true;
            }
            else
            {
                FRView_btnPrevRep.Enabled = false;
            }
            if (m_currFTRecord == (cnt - 1))
            {
                FRView_btnNextRep.Enabled = false;
            }
            // fill internal DBreportManager, since the database is not really involved in reporting process.
            repMgr.strFittest_Caption = stringDBManager1.GetString(25);
            repMgr.strReqEmpty = stringDBManager1.GetString(54);
            repMgr.strErrorAccessingDB = stringDBManager1.GetString(33);
            repMgr.strFit_Pro = stringDBManager1.GetString(51);
            if (m_nCurrentIndex == FitProConstants.FitTestReport)
            {
                // The report is displayed only if the generator succeeds. Otherwise the previous
                // page stays, and a set run waiting for DocumentComplete does not advance.
                if (repMgr.GenerateFitTestReport(m_currFTRecord, ref m_FTDataSet))
                {
                    DisplayReport(m_nCurrentIndex, strXMLReportName);
                }
            }
            else if (m_nCurrentIndex == FitProConstants.PassCard)
            {
                if (repMgr.GenerateFitTestCard(m_currFTRecord, ref m_FTDataSet))
                {
                    DisplayReport(m_nCurrentIndex, strXMLReportName);
                }
            }
        }

        /// <summary>
        /// Mirrors the next-record handler: steps back one row, stopping at 0, updates the buttons
        /// and redisplays. It does not change set-run state.
        /// </summary>
        private void FRView_btnPrevRep_Click(object sender, EventArgs e)
        {
            string strXMLReportName;
            if (m_nCurrentIndex == FitProConstants.FitTestReport)	// Index == 5
                strXMLReportName = FitProConstants.XML_ReportName[FitProConstants.FitTestReport];
            else if (m_nCurrentIndex == FitProConstants.PassCard)	// Index == 6
                strXMLReportName = FitProConstants.XML_ReportName[FitProConstants.PassCard];
            else
                return;
            if ((m_FTDataSet == null) || (m_FTDataSet.Tables[0].Rows.Count < 1))
            {
                FRView_btnPrevRep.Enabled = false;
                FRView_btnNextRep.Enabled = false;
                return;
            }
            int cnt = m_FTDataSet.Tables[0].Rows.Count;
            // Decrements only above 0, so from row 0 the same record is regenerated and shown
            // again.
            if (m_currFTRecord > 0)
                --m_currFTRecord;
            // Next is enabled again whenever the index is before the last row. Prev is disabled on
            // reaching row 0.
            if (m_currFTRecord < (cnt - 1))
            {
                FRView_btnNextRep.Enabled = true;
            }
            if (m_currFTRecord == 0)
            {
                FRView_btnPrevRep.Enabled = false;
            }

            // fill internal DBreportManager, since the database is not really involved in reporting process.
            repMgr.strFittest_Caption = stringDBManager1.GetString(25);
            repMgr.strReqEmpty = stringDBManager1.GetString(54);
            repMgr.strErrorAccessingDB = stringDBManager1.GetString(33);
            repMgr.strFit_Pro = stringDBManager1.GetString(51);
            if (m_nCurrentIndex == FitProConstants.FitTestReport)
            {
                if (repMgr.GenerateFitTestReport(m_currFTRecord, ref m_FTDataSet))
                {
                    DisplayReport(m_nCurrentIndex, strXMLReportName);
                }
            }
            else if (m_nCurrentIndex == FitProConstants.PassCard)
            {
                if (repMgr.GenerateFitTestCard(m_currFTRecord, ref m_FTDataSet))
                {
                    DisplayReport(m_nCurrentIndex, strXMLReportName);
                }
            }
        }

        private void axWebBrowser1_NavigateComplete2(object sender,
            AxSHDocVw.DWebBrowserEvents2_NavigateComplete2Event e)
        {
        }

        /// <summary>
        /// Called from DocumentComplete for every finished load. It writes the card page size into
        /// the page when a card is open, applies margins, orientation and column widths, and in a
        /// set run posts the next print step.
        /// </summary>
        private void Test()
        {
            CultureInfo ci = new CultureInfo(FitProConstants.US_ENGLISH_CI);
            if (m_nCurrentIndex == FitProConstants.PassCard || m_nCurrentIndex == FitProConstants.MRCardReport)
            {
                // Card paper outside 100 to 400 hundredths of an inch is replaced, width by 215
                // and height by 340, so the values written are always within that range.
                int width = m_PrintDoc.DefaultPageSettings.PaperSize.Width;
                int height = m_PrintDoc.DefaultPageSettings.PaperSize.Height;
                // protect vs. a bad setting, so we can print
                if (width < 100 || width > 400)
                    width = 215;
                if (height < 100 || height > 400)
                    height = 340;
                // Converts hundredths to inches: 215 by 340 becomes 2.15 by 3.40.
                float w = width / 100.0f;
                float h = height / 100.0f;
                try
                {
                    IHTMLDocument3 dHTML3 = (IHTMLDocument3)axWebBrowser1.Document;
                    if (dHTML3 != null)
                    {
                        // The height goes into pageWidth and the width into pageHeight: with 2.15
                        // by 3.40, pageWidth gets "3.40in" and pageHeight gets "2.15in".
                        IHTMLElement printOrient = dHTML3.getElementById("pageWidth");
                        if (printOrient != null)
                            printOrient.innerText = h.ToString("F2",ci) + "in";
                        printOrient = dHTML3.getElementById("pageHeight");
                        if (printOrient != null)
                            printOrient.innerText = w.ToString("F2", ci) + "in";
                    }
                }
                catch
                {
                }
            }
            // Runs for every report type, so a Print Setup change or a new record always reaches
            // the page after a load.
            SetMarginsAndOrient();
            SetColumnWidths();
            Console.WriteLine("DocumentComplete().");
            // Set runs continue from here: each finished load of a record posts one print step.
            if (m_bPrintingSet == true)	// only if user clicked print with more than one report
            {
                Console.WriteLine("DocumentComplete()...about to call delegate PrintNextInSet()");
                // BeginInvoke queues PrintNextInSet on the UI thread to run after this event
                // handler returns, so printing is not started from inside the browser's own
                // DocumentComplete callback.
                this.BeginInvoke(new PrintNextInSetDelegate(PrintNextInSet));
            }
        }

        /// <summary>
        /// Signature used by BeginInvoke to queue PrintNextInSet.
        /// </summary>
        private delegate void PrintNextInSetDelegate();

        /// <summary>
        /// Fires after each Navigate, including each DisplayReport for a new record. All page
        /// updates go through Test.
        /// </summary>
        private void axWebBrowser1_DocumentComplete(object sender, AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEvent e)
        {
            Test();
        }

        /// <summary>
        /// The flag stays set, so the defaults are also applied on every later page load.
        /// </summary>
        private void FRView_btnResetColWidths_Click(object sender, EventArgs e)
        {
            // reset all widths to their default values
            m_bUseDefColWidth = true;
            SetColumnWidths();
        }

        private void FrmRpView_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_FTDataSet = null;
            repMgr = null;
            GC.Collect();
        }

        /// <summary>
        /// Standard designer disposal of the component container, then the base Form disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the action buttons and the orientation panel are anchored top-right at
        /// x 862, the record buttons sit above the browser, and the browser is at (37,46), 810 by
        /// 670. It wires Click, CheckedChanged, Load, NavigateComplete2 and DocumentComplete.
        /// ControlBox is off, so the title bar has no close box and the Exit button is the close
        /// control that saves the report settings.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmRpView));
            FRView_btnPrintSetup = new Button();
            FRView_btnPrintPreview = new Button();
            FRView_btnPrint = new Button();
            FRView_btnExit = new Button();
            printPreviewDialog1 = new PrintPreviewDialog();
            pageSetupDialog1 = new PageSetupDialog();
            FRView_radioPortrait = new RadioButton();
            FRView_Landscape = new RadioButton();
            FRView_btnNextRep = new Button();
            FRView_btnPrevRep = new Button();
            FRView_btnResetColWidths = new Button();
            panel1 = new Panel();
            axWebBrowser1 = new AxSHDocVw.AxWebBrowser();
            stringDBManager1 = new QuabeLix.TeldeviaStringDBManager();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(axWebBrowser1)).BeginInit();
            SuspendLayout();
            // 
            // FRView_btnPrintSetup
            // 
            FRView_btnPrintSetup.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
            FRView_btnPrintSetup.Location = new Point(862, 76);
            FRView_btnPrintSetup.Name = "FRView_btnPrintSetup";
            FRView_btnPrintSetup.Size = new Size(117, 32);
            FRView_btnPrintSetup.TabIndex = 1;
            FRView_btnPrintSetup.Text = "Print &Setup...";
            FRView_btnPrintSetup.UseVisualStyleBackColor = true;
            FRView_btnPrintSetup.Click += new EventHandler(FRView_btnPrintSetup_Click);
            // 
            // FRView_btnPrintPreview
            // 
            FRView_btnPrintPreview.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
            FRView_btnPrintPreview.Location = new Point(862, 121);
            FRView_btnPrintPreview.Name = "FRView_btnPrintPreview";
            FRView_btnPrintPreview.Size = new Size(117, 32);
            FRView_btnPrintPreview.TabIndex = 2;
            FRView_btnPrintPreview.Text = "Print P&review...";
            FRView_btnPrintPreview.UseVisualStyleBackColor = true;
            FRView_btnPrintPreview.Click += new EventHandler(FRView_btnPrintPreview_Click);
            // 
            // FRView_btnPrint
            // 
            FRView_btnPrint.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
            FRView_btnPrint.Location = new Point(862, 166);
            FRView_btnPrint.Name = "FRView_btnPrint";
            FRView_btnPrint.Size = new Size(117, 32);
            FRView_btnPrint.TabIndex = 3;
            FRView_btnPrint.Text = "&Print";
            FRView_btnPrint.UseVisualStyleBackColor = true;
            FRView_btnPrint.Click += new EventHandler(FRView_btnPrint_Click);
            // 
            // FRView_btnExit
            // 
            FRView_btnExit.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
            FRView_btnExit.Location = new Point(862, 534);
            FRView_btnExit.Name = "FRView_btnExit";
            FRView_btnExit.Size = new Size(117, 32);
            FRView_btnExit.TabIndex = 4;
            FRView_btnExit.Text = "&Exit";
            FRView_btnExit.UseVisualStyleBackColor = true;
            FRView_btnExit.Click += new EventHandler(FRView_btnExit_Click);
            // 
            // printPreviewDialog1
            // 
            printPreviewDialog1.AutoScrollMargin = new Size(0, 0);
            printPreviewDialog1.AutoScrollMinSize = new Size(0, 0);
            printPreviewDialog1.ClientSize = new Size(400, 300);
            printPreviewDialog1.Enabled = true;
            printPreviewDialog1.Icon = ((Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            printPreviewDialog1.Name = "printPreviewDialog1";
            printPreviewDialog1.Visible = false;
            // 
            // FRView_radioPortrait
            // 
            FRView_radioPortrait.AutoSize = true;
            FRView_radioPortrait.Location = new Point(19, 12);
            FRView_radioPortrait.Name = "FRView_radioPortrait";
            FRView_radioPortrait.Size = new Size(58, 17);
            FRView_radioPortrait.TabIndex = 5;
            FRView_radioPortrait.TabStop = true;
            FRView_radioPortrait.Text = "Portrait";
            FRView_radioPortrait.UseVisualStyleBackColor = true;
            FRView_radioPortrait.CheckedChanged += new EventHandler(FRView_radioPortrait_CheckedChanged);
            // 
            // FRView_Landscape
            // 
            FRView_Landscape.AutoSize = true;
            FRView_Landscape.Location = new Point(19, 46);
            FRView_Landscape.Name = "FRView_Landscape";
            FRView_Landscape.Size = new Size(78, 17);
            FRView_Landscape.TabIndex = 6;
            FRView_Landscape.TabStop = true;
            FRView_Landscape.Text = "Landscape";
            FRView_Landscape.UseVisualStyleBackColor = true;
            FRView_Landscape.CheckedChanged += new EventHandler(FRView_Landscape_CheckedChanged);
            // 
            // FRView_btnNextRep
            // 
            FRView_btnNextRep.Image = ((Image)(Properties.Resources.nextRep));
            FRView_btnNextRep.Location = new Point(415, 4);
            FRView_btnNextRep.Name = "FRView_btnNextRep";
            FRView_btnNextRep.Size = new Size(39, 31);
            FRView_btnNextRep.TabIndex = 8;
            FRView_btnNextRep.UseVisualStyleBackColor = true;
            FRView_btnNextRep.Click += new EventHandler(FRView_btnNextRep_Click);
            // 
            // FRView_btnPrevRep
            // 
            FRView_btnPrevRep.Image = ((Image)(Properties.Resources.prevRep));
            FRView_btnPrevRep.Location = new Point(370, 4);
            FRView_btnPrevRep.Name = "FRView_btnPrevRep";
            FRView_btnPrevRep.Size = new Size(39, 31);
            FRView_btnPrevRep.TabIndex = 7;
            FRView_btnPrevRep.UseVisualStyleBackColor = true;
            FRView_btnPrevRep.Click += new EventHandler(FRView_btnPrevRep_Click);
            // 
            // FRView_btnResetColWidths
            // 
            FRView_btnResetColWidths.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
            FRView_btnResetColWidths.Location = new Point(862, 206);
            FRView_btnResetColWidths.Name = "FRView_btnResetColWidths";
            FRView_btnResetColWidths.Size = new Size(117, 58);
            FRView_btnResetColWidths.TabIndex = 9;
            FRView_btnResetColWidths.Text = "Reset Report Column Widths";
            FRView_btnResetColWidths.UseVisualStyleBackColor = true;
            FRView_btnResetColWidths.Click += new EventHandler(FRView_btnResetColWidths_Click);
            // 
            // panel1
            // 
            panel1.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
            panel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            panel1.Controls.Add(FRView_radioPortrait);
            panel1.Controls.Add(FRView_Landscape);
            panel1.Location = new Point(862, 278);
            panel1.Name = "panel1";
            panel1.Size = new Size(117, 86);
            panel1.TabIndex = 10;
            // 
            // axWebBrowser1
            // 
            axWebBrowser1.Enabled = true;
            axWebBrowser1.Location = new Point(37, 46);
            axWebBrowser1.OcxState = ((AxHost.State)(resources.GetObject("axWebBrowser1.OcxState")));
            axWebBrowser1.Size = new Size(810, 670);
            axWebBrowser1.TabIndex = 0;
            axWebBrowser1.NavigateComplete2 += new AxSHDocVw.DWebBrowserEvents2_NavigateComplete2EventHandler(axWebBrowser1_NavigateComplete2);
            axWebBrowser1.DocumentComplete += new AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEventHandler(axWebBrowser1_DocumentComplete);
            // 
            // stringDBManager1
            // 
            stringDBManager1.CaseSensitive = true;
            stringDBManager1.LanguageIdx = 0;
            stringDBManager1.SkipWhiteSpace = true;
            stringDBManager1.TranslationFileName = "xlation.data.tbl";
            // 
            // FrmRpView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ClientSize = new Size(994, 744);
            ControlBox = false;
            Controls.Add(panel1);
            Controls.Add(FRView_btnResetColWidths);
            Controls.Add(FRView_btnNextRep);
            Controls.Add(FRView_btnPrevRep);
            Controls.Add(FRView_btnExit);
            Controls.Add(FRView_btnPrint);
            Controls.Add(FRView_btnPrintPreview);
            Controls.Add(FRView_btnPrintSetup);
            Controls.Add(axWebBrowser1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            MinimumSize = new Size(1000, 772);
            Name = "FrmRpView";
            StartPosition = FormStartPosition.CenterParent;
            Text = "FitPro  Report Database:";
            Load += new EventHandler(FrmRpView_Load);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(axWebBrowser1)).EndInit();
            ResumeLayout(false);
        }
    }
}
