/*
 * Prints fit test results as one page per record, using the callbacks that PrintDocument raises
 * for each print or preview job. OnBeginPrint turns the job's page range into a starting record
 * index and an exclusive end (ToPage). Each OnPrintPage call then draws records[recordIndex] top
 * to bottom through FitTestReport, advances the index, and asks for another page until the end is
 * reached. The draw helpers share a vertical cursor (linePos), the column positions computed per
 * page, a row-height field and one StringFormat, so each helper sets the alignment it needs before
 * drawing. Page geometry is measured once per job, on the first page.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Printing;
using FitTestData;
using FitTestCommon;
using ReportTranslation;

namespace FitTestReportModule
{
    /// <summary>
    /// Pages are produced only through the PrintDocument event cycle, either by Print() or by a
    /// preview control rendering the document, never by calling the draw methods directly.
    /// </summary>
    public class FitTestReportDocument : PrintDocument
    {
        public const int MaximumRecords = 1000;    // Maximum number of records to be printed in a batch

        /// <summary>
        /// Minimum height of every table row; the row helpers grow a row past this when the
        /// measured text is taller.
        /// </summary>
        private const int lineHeight = 18;      // In pixels
        /// <summary>
        /// Horizontal gap between the label and value columns of the upper table, and subtracted
        /// from each lower-table column width so that adjacent cells do not touch.
        /// </summary>
        private const int columnSpace = 15;

        /// <summary>
        /// Both defaults are overwritten by the constructor through the public properties.
        /// </summary>
        private bool includeCard = true;
        private string companyInfo = string.Empty;

        /// <summary>
        /// Set on each OnBeginPrint and cleared after every page, so page geometry is read from the
        /// page settings only once per job.
        /// </summary>
        private bool firstPage = true;

        private FitTestDataRecord[] records;
        private bool includeSignatureLines;

        // Report Info
        private RectangleF printableArea;

        /// <summary>
        /// Zero-based index of the record that the next page will draw; OnBeginPrint sets it to
        /// FromPage - 1, and FitTestReport increments it after each page.
        /// </summary>
        private int recordIndex;

        // Table display properties
        private int PageLeft, PageTop, linePos;
        /// <summary>
        /// PageWidth is the printable width less the left and right margins, and every column
        /// layout is derived from it.
        /// </summary>
        private int PageWidth, PageHeight;
        /// <summary>
        /// Height of the row just drawn; each row helper resets it to lineHeight and then raises it
        /// to the tallest measured cell before moving linePos.
        /// </summary>
        private int measuredLineHeight;

        /// <summary>
        /// X positions of the four upper-table columns: label, value, right label, right value.
        /// </summary>
        private int T1C1, T1C2, T1C3, T1C4;
        /// <summary>
        /// All four widths are fixed at 150 on every page.
        /// </summary>
        private int T1C1W, T1C2W, T1C3W, T1C4W;

        /// <summary>
        /// X positions of the lower table's exercise, duration, fit factor and pass columns,
        /// derived from fractions of PageWidth.
        /// </summary>
        private int T2C1, T2C2, T2C3, T2C4;
        private int T2C1W, T2C2W, T2C3W, T2C4W;

        private Font titleFont = new Font("Arial", 10, FontStyle.Bold | FontStyle.Underline);
        private Font regularFont = new Font("Arial", 8f, FontStyle.Regular);
        private Font boldFont = new Font("Arial", 8, FontStyle.Bold);
        private Font boldUnderlineFont = new Font("Arial", 8, FontStyle.Bold | FontStyle.Underline);

        /// <summary>
        /// Shared by every helper, and each one sets Alignment and LineAlignment before use,
        /// because a value left over from the previous helper would otherwise apply.
        /// </summary>
        private StringFormat sf = new StringFormat(StringFormatFlags.NoClip); // NoClip: Mono printer graphics clip layout-rectangle text away

        /// <summary>
        /// Captured in OnBeginPrint, because preview output needs an extra origin shift and clip in
        /// FitTestReport.
        /// </summary>
        private PrintAction printAction = PrintAction.PrintToPreview;
        /// <summary>
        /// Exclusive upper bound for recordIndex; printing stops once the incremented index reaches
        /// it.
        /// </summary>
        private int ToPage;

        //////////////////////////////////////////////////////////////////////////////////
        // Constructor
        //
        public FitTestReportDocument(FitTestDataRecord[] records, PageSettings pageSettings, bool includeCard, 
                                        bool includeSignatureLine, string companyInfo)
        {
            // Class properties
            this.Records = records;
            // The property setters only store values, so the constructor's assignments behave the
            // same as assigning the fields.
            this.IncludeCard = includeCard;
            this.IncludeSignatureLines = includeSignatureLine;
            // With OriginAtMargins false, the graphics origin is not moved to the margins, so the
            // layout adds Margins.Left and Margins.Top itself through PageLeft and PageTop.
            this.OriginAtMargins = false;
            this.CompanyInfo = companyInfo;

            // Establish the page settings
            this.PrinterSettings = pageSettings.PrinterSettings;
            // The margins and paper size read on the first page come from these settings.
            this.DefaultPageSettings = pageSettings;
        }

        //////////////////////////////////////////////////////////////////////////////////
        // OnBeginPrint
        //
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            // Saved before anything else so the page code knows whether it is drawing for preview.
            this.printAction = e.PrintAction;

            // With nothing to print, the job is cancelled.
            if (records == null || records.Length == 0)
            {
                e.Cancel = true;
            }

            int start = 1;
            // One page per record, so the record count is the page count when the whole range is
            // printed.
            this.ToPage = this.records == null ? 0 : this.records.Length;
            // For a page range, page numbers map directly onto 1-based record positions. For
            // example, with 5 records and pages 2 to 3, start is 2 and ToPage is min(3, 5) = 3, so
            // the records at indices 1 and 2 are printed.
            if (this.PrinterSettings.PrintRange == PrintRange.SomePages)
            {
                start = this.PrinterSettings.FromPage;
                ToPage = Math.Min(this.PrinterSettings.ToPage, ToPage);
                // A range starting beyond the last available page leaves nothing to print, so the
                // job is cancelled.
                if (start > ToPage)
                    e.Cancel = true;
            }

            // Converts the 1-based starting page into the zero-based record index.
            recordIndex = start - 1;

            // Resetting here makes a second job on the same document, such as a print after a
            // preview, re-read the page geometry.
            firstPage = true;

            base.OnBeginPrint(e);
        }

        //////////////////////////////////////////////////////////////////////////////////
        // OnPrintPage
        //
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            // Draws the current record, advances recordIndex and sets e.HasMorePages.
            FitTestReport(e);

            // Cleared only after the first page is drawn, so the geometry computed on it is reused
            // for every later page of the job.
            firstPage = false;

            base.OnPrintPage(e);
        }

        //////////////////////////////////////////////////////////////////////////////////
        // OnEndPrint
        //
        protected override void OnEndPrint(PrintEventArgs e)
        {
            // Nothing of this class's own is released here; the override only forwards to the base
            // class.
            base.OnEndPrint(e);
        }

        //////////////////////////////////////////////////////////////////////////////////
        // FitTestReport
        //
        private void FitTestReport(PrintPageEventArgs e)
        {
            // Geometry fields are filled only on a job's first page and kept in fields for later
            // pages.
            if (firstPage)
            {
                // We must do this manually since x50 printers will print the same value for 
                // width and 35mm when in landscape mode (Width is height when in landscape mode)
                var width = e.PageSettings.Landscape ? e.PageSettings.PrintableAreaOrPaper().Height : e.PageSettings.PrintableAreaOrPaper().Width;
                var height = e.PageSettings.Landscape ? e.PageSettings.PrintableAreaOrPaper().Width : e.PageSettings.PrintableAreaOrPaper().Height;

                // The origin is kept from the page settings while the width and height use the
                // landscape-corrected values above.
                printableArea = new RectangleF(e.PageSettings.PrintableAreaOrPaper().X, e.PageSettings.PrintableAreaOrPaper().Y, width, height);
                
                int PrintableWidth = (int)printableArea.Width;
                PageHeight = (int)printableArea.Height;

                // Width of the page
                PageLeft = e.PageSettings.Margins.Left;
                PageTop = e.PageSettings.Margins.Top;
                // For example, a printable width of 850 with left and right margins of 100 each
                // gives PageWidth = 850 - (100 + 100) = 650.
                PageWidth = PrintableWidth - (PageLeft + e.PageSettings.Margins.Right);
            }

            // In preview, drawing is shifted by the printable area's offset and clipped to its
            // size, while the printer path draws without this shift.
            if (this.printAction == PrintAction.PrintToPreview)
            {
                e.Graphics.TranslateTransform(printableArea.X, printableArea.Y);
                e.Graphics.SetClip(new Rectangle(0, 0, (int)printableArea.Width, (int)printableArea.Height));
            }

            // Column widths on first table
            T1C1W = 150;
            // All four upper-table columns stay 150 wide whatever the page width, which keeps the
            // labels aligned from page to page.
            T1C2W = 150;
            T1C3W = 150;
            T1C4W = 150;

            // Page Components
            T1C1 = PageLeft;
            // The first two columns run from the left edge and the last two are anchored to the
            // right edge. For example, with PageLeft 100 and PageWidth 650: T1C2 = 265, T1C3 = 100
            // + 650 - 315 = 435, and T1C4 = 600, so the right column ends at 750.
            T1C2 = PageLeft + T1C1W + columnSpace;
            T1C3 = PageLeft + PageWidth - (T1C4W + T1C3W + columnSpace);
            T1C4 = PageLeft + PageWidth - T1C4W;

            // Every page starts its cursor at the top margin, and each drawing step below moves it
            // down.
            linePos = PageTop;
            measuredLineHeight = 0;

            // Blank gap inserted between groups of rows, half of lineHeight.
            int spacer = 9;     // Size of a blank line

            // Trimming is turned off so that the text is not cut short with an ellipsis.
            sf.Trimming = StringTrimming.None;      // No ellipsis
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Near;

            // Title of report & date
            e.Graphics.DrawString("FIT TEST REPORT".Translate(), titleFont, Brushes.Black, new Rectangle(PageLeft, linePos, PageWidth, lineHeight), sf); linePos += lineHeight;

            sf.Alignment = StringAlignment.Center;
            // This line shows the date of printing, not the test date, which appears later under
            // TEST DATE.
            e.Graphics.DrawString(DateTime.Now.ToShortDateString(), boldFont, Brushes.Black, new Rectangle(PageLeft, linePos, PageWidth, lineHeight), sf); linePos += lineHeight;

            // Read once because it changes how fit factors are shown in both the exercise rows and
            // the summary.
            bool n95Class = records[recordIndex].Mask.N95Class;

            // Detail
            sf.LineAlignment = StringAlignment.Center;

            // Row 1
            DrawTable1Row("ID NUMBER".Translate(), records[recordIndex].Person.IdNumber, string.Empty, string.Empty, e);
            // The right-hand pair of each person row shows a custom field label next to its value,
            // so empty custom fields leave those cells blank.
            DrawTable1Row("LAST NAME".Translate(), records[recordIndex].Person.LastName,
                                      records[recordIndex].Person.Custom1Label, records[recordIndex].Person.Custom1, e);
            DrawTable1Row("FIRST NAME".Translate(), records[recordIndex].Person.FirstName,
                                      records[recordIndex].Person.Custom2Label, records[recordIndex].Person.Custom2, e);
            DrawTable1Row("COMPANY".Translate(), records[recordIndex].Person.Company, 
                                      records[recordIndex].Person.Custom3Label, records[recordIndex].Person.Custom3, e);
            DrawTable1Row("LOCATION".Translate(), records[recordIndex].Person.Location,
                                      records[recordIndex].Person.Custom4Label, records[recordIndex].Person.Custom4, e);

            linePos += spacer;

            // Row 2
            string testTime = string.Format("{0} {1}", records[recordIndex].TestDateTime.ToShortDateString(),
                                                     records[recordIndex].TestDateTime.ToString("HH:mm"));
            // The test time is the short date followed by the 24-hour time, for example a date
            // followed by 14:05.
            DrawTable1Row("TEST DATE".Translate(), testTime, "PORTACOUNT S/N".Translate(), records[recordIndex].PortaCountSN, e);

            DrawTable1Row("DUE DATE".Translate(), records[recordIndex].RetestDueDate.ToShortDateString(), "N95 COMPANION".Translate(), 
                                      records[recordIndex].Mask.N95Class ? "Y".Translate() : "N".Translate(), e);

            linePos += spacer;

            // Row 3                        
            DrawTable1Row("RESPIRATOR".Translate(), records[recordIndex].Mask.Description, 
                                      "PROTOCOL".Translate(), records[recordIndex].ProtocolName, e);
            // The pass level is formatted with no fractional digits.
            DrawTable1Row("MANUFACTURER".Translate(), records[recordIndex].Mask.Manufacturer,
                                      "PASS LEVEL".Translate(), records[recordIndex].Mask.PassLevel.ToString("0."), e);
            DrawTable1Row("MODEL".Translate(), records[recordIndex].Mask.Model, string.Empty, string.Empty, e);
            DrawTable1Row("MASK STYLE".Translate(), records[recordIndex].Mask.Style, 
                                      "APPROVAL".Translate(), records[recordIndex].Mask.Approval, e);

            // This row prints N95Class a second time, as translated True or False, unlike the Y or
            // N used for N95 COMPANION.
            DrawTable1Row("MASK SIZE".Translate(), records[recordIndex].MaskSize, 
                                      "EFFICIENCY<99%".Translate(), records[recordIndex].Mask.N95Class ? "True".Translate() : "False".Translate(), e);

            // The blank line separates the upper table from the exercise table.
            linePos += lineHeight;

            // Table 2
            T2C1 = PageLeft;
            // The first column takes a third of the width and the next two take a quarter each.
            // With PageWidth 650, columns start at PageLeft plus 0, 216, 378 and 540.
            T2C2 = T2C1 + PageWidth / 3;
            T2C3 = T2C2 + PageWidth / 4;
            T2C4 = T2C3 + PageWidth / 4;

            // Widths are the column steps less columnSpace, for example 216 - 15 = 201 and 162 -
            // 15 = 147 when PageWidth is 650.
            T2C1W = (PageWidth / 3) - columnSpace;
            T2C2W = (PageWidth / 4) - columnSpace;
            T2C3W = T2C2W;
            T2C4W = T2C2W;

            // The header row uses the bold underlined font, selected by the true flag.
            DrawTable2Row("EXERCISE".Translate(), "MBX_DURATION".Translate(), "FIT FACTOR".Translate(), "PASS".Translate(), e, true);

            // Translate the exercise names, too            
            for (int i = 0; i < records[recordIndex].Protocol.NumberOfExercises; i++)
            {
                string ff = records[recordIndex].Result[i].FitFactor.ToString();

                // Excluded exercises show a translated exclusion marker instead of a fit factor,
                // and their pass cell is left empty.
                if (records[recordIndex].Protocol.Exercise[i].Exclude)
                {
                    ff = "Excl.".Translate();
                }
                else if (n95Class)
                {
                    // In N95 mode, values above 200 are shown as "200+". For example, 150 prints
                    // as 150, while 250 prints as 200+.
                    ff = records[recordIndex].Result[i].FitFactor <= 200 ? records[recordIndex].Result[i].FitFactor.ToString() : "200+";
                }

                DrawTable2Row(records[recordIndex].Protocol.Exercise[i].Name.Translate(),
                              records[recordIndex].Protocol.ExerciseDuration(
                                                i).ToString(), ff, records[recordIndex].Protocol.Exercise[i].Exclude ? string.Empty :
                                                                         records[recordIndex].Result[i].Passed ? "Y".Translate() : "N".Translate(), e, false);
            }

            // Summary
            string overallResult = records[recordIndex].OverallFitFactor.ToString();

            if (n95Class)
            {
                // The same cap applies as for each exercise: exactly 200 prints as 200 in both
                // places, and 201 prints as 200+.
                overallResult = records[recordIndex].OverallFitFactor > 200 ? "200+" : records[recordIndex].OverallFitFactor.ToString();
            }

            linePos += spacer;

            // The summary has no duration value, so DrawTable2Summary places the overall fit
            // factor and result under the fit factor and pass columns.
            DrawTable2Summary("OVERALL FF".Translate(), overallResult, records[recordIndex].TestPassed ? "Y".Translate() : "N".Translate(), e);
            
            // The fixed lineHeight and spacer advances here are applied whether or not a signature
            // block follows.
            linePos += lineHeight;

            linePos += spacer;

            // Signature Area
            if (includeSignatureLines)
            {
                // The person's name is passed as first name then last name, separated by a space.
                DrawSignatureBlock(records[recordIndex].TestOperator, string.Format("{0} {1}", records[recordIndex].Person.FirstName, records[recordIndex].Person.LastName),
                                                        e);
            }

            // DrawSignatureBlock leaves linePos at the last signature line, so this advance clears
            // the name printed beneath it before the note.
            linePos += lineHeight;
            linePos += spacer;

            // Note
            DrawNote(records[recordIndex].Person.Note, e);

            // Card
            if (includeCard)
            {
                // The card is positioned from a fixed point and the page bounds, not from linePos,
                // so its placement does not depend on how tall the tables above it became.
                FitTestCardRenderer.DrawCard(records[recordIndex], companyInfo, new Point(0, 750), 
                             new Rectangle(PageLeft, PageTop, PageWidth, PageHeight), e);
            }

            // Advances to the next record and requests another page only while the new index is
            // below ToPage; with ToPage 3 and index 2, the increment makes 3 and printing ends.
            e.HasMorePages = (++recordIndex < ToPage);
        }

        //////////////////////////////////////////////////////////////////////////////////
        // DrawTable1Row
        //
        private void DrawTable1Row(string column1, string column2, string column3, string column4, PrintPageEventArgs e)
        {
            // Rectangles start at the base row height, and each cell is then re-created with the
            // running measured height, so later cells in a row can be taller than earlier ones.
            Rectangle r1 = new Rectangle(T1C1, linePos, T1C1W, lineHeight);
            Rectangle r2 = new Rectangle(T1C2, linePos, T1C2W, lineHeight);
            Rectangle r3 = new Rectangle(T1C3, linePos, T1C3W, lineHeight);
            Rectangle r4 = new Rectangle(T1C4, linePos, T1C4W, lineHeight);

            measuredLineHeight = lineHeight;

            sf.LineAlignment = StringAlignment.Center;

            // COLUMN 1
            sf.Alignment = StringAlignment.Far;
            // MeasureString is given the column width, so long text wraps and its height grows.
            // Adding 3 gives padding, and rounding keeps integer pixels; for example, a wrapped
            // cell measuring 26.4 makes the row max(18, 29) = 29 high.
            measuredLineHeight = Math.Max(measuredLineHeight, (int)Math.Round(e.Graphics.MeasureString(column1, boldFont, r1.Size.Width, sf).Height + 3));
            r1 = new Rectangle(T1C1, linePos, T1C1W, measuredLineHeight);
            e.Graphics.DrawString(column1, boldFont, Brushes.Black, r1, sf);

            // COLUMN 2
            sf.Alignment = StringAlignment.Near;
            measuredLineHeight = Math.Max(measuredLineHeight, (int)Math.Round(e.Graphics.MeasureString(column2, boldFont, r2.Size.Width, sf).Height + 3));
            r2 = new Rectangle(T1C2, linePos, T1C2W, measuredLineHeight);
            // Labels in columns 1 and 3 are bold and right-aligned toward their values, while the
            // values in columns 2 and 4 are regular and left-aligned.
            e.Graphics.DrawString(column2, regularFont, Brushes.Black, r2, sf);

            // COLUMN 3
            sf.Alignment = StringAlignment.Far;
            measuredLineHeight = Math.Max(measuredLineHeight, (int)Math.Round(e.Graphics.MeasureString(column3, boldFont, r3.Size.Width, sf).Height + 3));
            r3 = new Rectangle(T1C3, linePos, T1C3W, measuredLineHeight);
            e.Graphics.DrawString(column3, boldFont, Brushes.Black, r3, sf);
           
            // COLUMN 4
            sf.Alignment = StringAlignment.Near;
            measuredLineHeight = Math.Max(measuredLineHeight, (int)Math.Round(e.Graphics.MeasureString(column4, boldFont, r4.Size.Width, sf).Height + 3));
            r4 = new Rectangle(T1C4, linePos, T1C4W, measuredLineHeight);
            e.Graphics.DrawString(column4, regularFont, Brushes.Black, r4, sf);

            // The cursor moves by the tallest cell measured in this row.
            linePos += measuredLineHeight;
        }

        //////////////////////////////////////////////////////////////////////////////////
        // DrawTable2Row
        //
        private void DrawTable2Row(string column1, string column2, string column3, string column4, PrintPageEventArgs e, bool header)
        {
            Rectangle r1 = new Rectangle(T2C1, linePos, T2C1W, lineHeight);
            Rectangle r2 = new Rectangle(T2C2, linePos, T2C2W,
                                         lineHeight);
            Rectangle r3 = new Rectangle(T2C3, linePos, T2C3W, lineHeight);
            Rectangle r4 = new Rectangle(T2C4, linePos, T2C4W, lineHeight);

            measuredLineHeight = lineHeight;

            // The header row uses the bold underlined font; exercise rows use the regular font.
            Font f = header ? boldUnderlineFont : regularFont;

            measuredLineHeight = lineHeight;

            sf.LineAlignment = StringAlignment.Center;

            // COLUMN 1
            sf.Alignment = StringAlignment.Near; 
            // The exercise name is left-aligned, while the other three columns are centred so
            // their values sit under their headers.
            measuredLineHeight = Math.Max(measuredLineHeight, (int)Math.Round(e.Graphics.MeasureString(column1, f, r1.Size.Width, sf).Height + 3));
            r1 = new Rectangle(T2C1, linePos, T2C1W, measuredLineHeight);
            e.Graphics.DrawString(column1, f, Brushes.Black, r1, sf);

            // COLUMN 2
            sf.Alignment = StringAlignment.Center;       
            measuredLineHeight = Math.Max(measuredLineHeight, (int)Math.Round(e.Graphics.MeasureString(column2, f, r2.Size.Width, sf).Height + 3));
            r2 = new Rectangle(T2C2, linePos, T2C2W, measuredLineHeight);
            e.Graphics.DrawString(column2, f, Brushes.Black, r2, sf);

            // COLUMN 3
            sf.Alignment = StringAlignment.Center;   
            measuredLineHeight = Math.Max(measuredLineHeight, (int)Math.Round(e.Graphics.MeasureString(column3, f, r3.Size.Width, sf).Height + 3));
            r3 = new Rectangle(T2C3, linePos, T2C3W, measuredLineHeight);
            e.Graphics.DrawString(column3, f, Brushes.Black, r3, sf);

            // COLUMN 4
            sf.Alignment = StringAlignment.Center;   
            measuredLineHeight = Math.Max(measuredLineHeight, (int)Math.Round(e.Graphics.MeasureString(column4, f, r4.Size.Width, sf).Height + 3));
            r4 = new Rectangle(T2C4, linePos, T2C4W, measuredLineHeight);
            e.Graphics.DrawString(column4, f, Brushes.Black, r4, sf);

            // The cursor moves by the tallest cell measured in this row.
            linePos += measuredLineHeight;
        }

        //////////////////////////////////////////////////////////////////////////////////
        // DrawTable2Summary
        //
        private void DrawTable2Summary(string column1, string column2, string column3, PrintPageEventArgs e)
        {
            // There is no rectangle for the duration column; the three values go to columns 1, 3
            // and 4.
            Rectangle r1 = new Rectangle(T2C1, linePos, T2C1W, lineHeight);
            Rectangle r3 = new Rectangle(T2C3, linePos, T2C3W, lineHeight);
            Rectangle r4 = new Rectangle(T2C4, linePos, T2C4W, lineHeight);

            measuredLineHeight = lineHeight;

            // Draw the Overall FF
            measuredLineHeight = lineHeight;

            sf.LineAlignment = StringAlignment.Center;

            // COLUMN 1
            sf.Alignment = StringAlignment.Near;
            // The label is measured and drawn in bold, and the values in columns 3 and 4 are drawn
            // in the regular font.
            measuredLineHeight = Math.Max(measuredLineHeight, (int)Math.Round(e.Graphics.MeasureString(column1, boldFont, r1.Size.Width, sf).Height + 3));
            r1 = new Rectangle(T2C1, linePos, T2C1W, measuredLineHeight);
            e.Graphics.DrawString(column1, boldFont, Brushes.Black, r1, sf);

            // COLUMN 2
            sf.Alignment = StringAlignment.Center;
            measuredLineHeight = Math.Max(measuredLineHeight, (int)Math.Round(e.Graphics.MeasureString(column2, boldFont, r3.Size.Width, sf).Height + 3));
            r3 = new Rectangle(T2C3, linePos, T2C3W, measuredLineHeight);
            e.Graphics.DrawString(column2, regularFont, Brushes.Black, r3, sf);

            // COLUMN 3
            sf.Alignment = StringAlignment.Center;
            measuredLineHeight = Math.Max(measuredLineHeight, (int)Math.Round(e.Graphics.MeasureString(column3, boldFont, r4.Size.Width, sf).Height + 3));
            r4 = new Rectangle(T2C4, linePos, T2C4W, measuredLineHeight);
            e.Graphics.DrawString(column3, regularFont, Brushes.Black, r4, sf);

            linePos += measuredLineHeight;
        }

        //////////////////////////////////////////////////////////////////////////////////
        // DrawSignatureBlock
        //
        private void DrawSignatureBlock(string fitTestOperator, string personFirstLast, PrintPageEventArgs e)
        {
            // The operator signature line is 250 wide, wider than the 150-wide value column it
            // starts in.
            int requiredWidth = 250;

            // Reuses the upper table's column positions so the signature labels line up with the
            // labels above.
            Rectangle r1 = new Rectangle(T1C1, linePos, T1C1W, lineHeight);
            Rectangle r2 = new Rectangle(T1C2, linePos, requiredWidth, lineHeight);
            Rectangle r3 = new Rectangle(T1C3, linePos, T1C3W, lineHeight);
            Rectangle r4 = new Rectangle(T1C4, linePos, T1C4W, lineHeight);

            measuredLineHeight = lineHeight;

            sf.LineAlignment = StringAlignment.Center;

            string value = "FIT TEST OPERATOR".Translate();

            // COLUMN 1
            sf.Alignment = StringAlignment.Far;
            measuredLineHeight = Math.Max(measuredLineHeight, (int)Math.Round(e.Graphics.MeasureString(value, boldFont, r1.Size.Width, sf).Height + 3));
            r1 = new Rectangle(T1C1, linePos, T1C1W, measuredLineHeight);
            e.Graphics.DrawString(value, boldFont, Brushes.Black, r1, sf);

            value = "DATE".Translate();

            // COLUMN 3
            sf.Alignment = StringAlignment.Far;
            measuredLineHeight = Math.Max(measuredLineHeight, (int)Math.Round(e.Graphics.MeasureString(value, boldFont, r3.Size.Width, sf).Height + 3));
            r3 = new Rectangle(T1C3, linePos, T1C3W, measuredLineHeight);
            e.Graphics.DrawString(value, boldFont, Brushes.Black, r3, sf);

            // The cursor now sits at the bottom of the label row, and the signature lines are
            // drawn on that y.
            linePos += measuredLineHeight;

            // Draw the signature lines
            e.Graphics.DrawLine(Pens.Black, r2.Left, linePos, r2.Right, linePos);
            // The date line spans column 4's width of 150.
            e.Graphics.DrawLine(Pens.Black, r4.Left, linePos, r4.Right, linePos);

            // Column 2 - Fit Test Operator Name
            value = fitTestOperator;

            sf.Alignment = StringAlignment.Center;
            // The height starts again from lineHeight here, so the measurement for the name under
            // the line is independent of the label row.
            measuredLineHeight = Math.Max(lineHeight, (int)Math.Round(e.Graphics.MeasureString(value, regularFont, r2.Size.Width, sf).Height + 3));
            r2 = new Rectangle(T1C2, linePos, requiredWidth, measuredLineHeight);
            e.Graphics.DrawString(value, regularFont, Brushes.Black, r2, sf);

            // Two fixed line heights are added, independent of how tall the operator's name
            // measured.
            linePos += lineHeight;
            linePos += lineHeight;

            // Column 1
            value = "NAME".Translate();

            sf.Alignment = StringAlignment.Far;         
            // The second label row also starts its height from lineHeight.
            measuredLineHeight = Math.Max(lineHeight, (int)Math.Round(e.Graphics.MeasureString(value, boldFont, r1.Size.Width, sf).Height + 3));
            r1 = new Rectangle(T1C1, linePos, T1C1W, measuredLineHeight);
            e.Graphics.DrawString(value, boldFont, Brushes.Black, r1, sf);

            value = "DATE".Translate();

            sf.Alignment = StringAlignment.Far;      
            measuredLineHeight = Math.Max(measuredLineHeight, (int)Math.Round(e.Graphics.MeasureString(value, boldFont, r3.Size.Width, sf).Height + 3));
            r3 = new Rectangle(T1C3, linePos, T1C3W, measuredLineHeight);
            e.Graphics.DrawString(value, boldFont, Brushes.Black, r3, sf);

            linePos += measuredLineHeight;

            // Draw the signature lines
            e.Graphics.DrawLine(Pens.Black, r2.Left, linePos, r2.Right, linePos);
            // The person's lines are drawn at the bottom of the second label row, in the same way
            // as the operator's lines.
            e.Graphics.DrawLine(Pens.Black, r4.Left, linePos, r4.Right, linePos);

            // Column 2 - Person Name
            value = personFirstLast;
            
            sf.Alignment = StringAlignment.Center;
            // The person's name is drawn under the line, but linePos is not advanced here; the
            // caller adds the space after it.
            measuredLineHeight = Math.Max(measuredLineHeight, (int)Math.Round(e.Graphics.MeasureString(value, regularFont, r2.Size.Width, sf).Height + 3));
            r2 = new Rectangle(T1C2, linePos, requiredWidth, measuredLineHeight);
            e.Graphics.DrawString(value, regularFont, Brushes.Black, r2, sf);
        }

        //////////////////////////////////////////////////////////////////////////////////
        // DrawNote
        //
        private void DrawNote(string note, PrintPageEventArgs e)
        {
            // The label is the translated word followed by a colon.
            string header = string.Format("{0}:", "NOTE".Translate());

            SizeF size = e.Graphics.MeasureString(header, boldFont, PageWidth, sf); 

            // The label width is the measured text width plus a 2 pixel gap, so the note text
            // begins right after the label on the same line.
            int labelWidth = (int)(size.Width) + 2;

            Rectangle r1 = new Rectangle(PageLeft, linePos, labelWidth, lineHeight);
            // The note gets the rest of the page width and a box two lines high, where longer text
            // wraps within that width.
            Rectangle r2 = new Rectangle(PageLeft + labelWidth, linePos, PageWidth - labelWidth, lineHeight * 2);

            // Top-left alignment makes the first line of the note level with the label.
            sf.LineAlignment = StringAlignment.Near;
            sf.Alignment = StringAlignment.Near;

            e.Graphics.DrawString(header, boldFont, Brushes.Black, r1, sf);
            e.Graphics.DrawString(note, regularFont, Brushes.Black, r2, sf);
        }

        #region Properties

        /// <summary>
        /// Passed unchanged to the card renderer when a card is drawn.
        /// </summary>
        public string CompanyInfo
        {
            get { return companyInfo; }
            set { companyInfo = value; }
        }

        /// <summary>
        /// OnBeginPrint overwrites this, so setting it before printing does not change the first
        /// record printed; during a job it holds the index of the next record to draw.
        /// </summary>
        public int RecordIndex
        {
            get { return recordIndex; }
            set { recordIndex = value; }
        }

        /// <summary>
        /// When false, no card is rendered on any page.
        /// </summary>
        public bool IncludeCard
        {
            get { return includeCard; }
            set { includeCard = value; }
        }

        /// <summary>
        /// When false, the whole signature block is skipped, but FitTestReport still applies the
        /// fixed advances that follow it.
        /// </summary>
        public bool IncludeSignatureLines
        {
            get { return includeSignatureLines; }
            set { includeSignatureLines = value; }
        }

        /// <summary>
        /// Read at OnBeginPrint to size the job, so a new array takes effect from the next print or
        /// preview.
        /// </summary>
        public FitTestDataRecord[] Records
        {
            get { return records; }
            set { records = value; }
        }

        #endregion
    }
}
