namespace FitTestReportModule
{
    using System.Linq;
    using System.Drawing.Printing;
    using System.Drawing;
    using FitTestData;

    /// <summary>
    /// Generates a 4 x 3 (inch) document containing one test per page
    /// </summary>
    public class FitTestCardDocument : PrintDocument
    {
        /// <summary>
        /// Specifies the maximum number of records that can be printed.
        /// </summary>
        public const int MaximumRecords = 1000;

        /// <summary>
        /// Zero-based index of the next record to draw; each printed page advances it by one, so
        /// page N of the run shows records[N - 1].
        /// </summary>
        private int recordIndex;
        private bool firstPage = true;
        private int PageLeft;
        private int PageTop;
        private int PageWidth;
        private int PageHeight;
        private string companyInfo = string.Empty;
        /// <summary>
        /// Preview until OnBeginPrint records the real action, so the origin shift in OnPrintPage
        /// keys off the current job.
        /// </summary>
        private PrintAction printAction = System.Drawing.Printing.PrintAction.PrintToPreview;
        System.Drawing.RectangleF printableArea;
        private FitTestDataRecord[] records;
        /// <summary>
        /// One past the last record index to print; HasMorePages stays true while recordIndex is
        /// below it.
        /// </summary>
        private int ToPage;

        /// <summary>
        /// Construct documnet with records and page settings.
        /// </summary>
        /// <param name="records"></param>
        /// <param name="pageSettings"></param>
        /// <param name="companyInfo"></param>
        public FitTestCardDocument(FitTestDataRecord[] records, System.Drawing.Printing.PageSettings pageSettings, string companyInfo)
        {
            this.records = records;
            this.OriginAtMargins = false;
            this.CompanyInfo = companyInfo;
            // Printer settings are taken from the page settings so the page range chosen with them
            // applies to this document.
            PrinterSettings = pageSettings.PrinterSettings;
            //Copy page settings.
            DefaultPageSettings = pageSettings;
        }

        /// <summary>
        /// Get/set company info
        /// </summary>
        public string CompanyInfo
        {
            get { return companyInfo; }
            set { companyInfo = value; }
        }

        /// <summary>
        /// Get/set records
        /// </summary>
        public FitTestDataRecord[] Records
        {
            get { return records; }
            set { records = value; }
        }

        /// <summary>
        /// Overrides OnBeginPrint
        /// </summary>
        /// <param name="e"></param>
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            // Only a preview gets its origin moved to the printable area in OnPrintPage, so the
            // action must be known before the first page.
            printAction = e.PrintAction;//Used in OnPrintPage to translate to center of print area

            //If no recordss to print cancel now
            if (records == null || records.Length == 0)
                e.Cancel = true;

            //If no records selected, set document PrintRange to all
            //othewise use the PageRange values obtained from user on PageSetup dlg.
            int FirstPage = 1;

            // Without a chosen range every record is printed; a null array gives zero pages.
            ToPage = records == null ? 0 : records.Length;
            if (PrinterSettings.PrintRange == PrintRange.SomePages)
            {
                // FromPage and ToPage are 1-based and read as record numbers, so pages 2 to 4
                // print records[1] to records[3]. The end is clamped to the record count.
                FirstPage = PrinterSettings.FromPage;
                ToPage = System.Math.Min(PrinterSettings.ToPage, records == null ? 0 : records.Length);
                if (FirstPage > ToPage)
                    e.Cancel = true;
            }

            this.recordIndex = FirstPage - 1;

            // Reset so the page geometry is measured again on every print or preview run.
            firstPage = true;
            base.OnBeginPrint(e);
        }

        /// <summary>
        /// Overrides OnPrintPage. Calculates coordinates to draw in center of available area 
        /// also determines whether more pages are in document to print.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            //Get Page Drawing area dimensions. Take into account the
            //The possibility of being in Landscape mode.
            //This information is used to position print images inside printable area
            //and determine the Clip rectangle size and position.
            //NOTE: IsHidden does not work correctly in OnBeginPage.
            //      Create variable firstPage to determine when First page to print.
            if (firstPage)
            {
                // Width and height are swapped in landscape because PrintableArea keeps the
                // portrait orientation.
                float w = (!e.PageSettings.Landscape ? e.PageSettings.PrintableAreaOrPaper().Width : e.PageSettings.PrintableAreaOrPaper().Height);
                float h = (!e.PageSettings.Landscape ? e.PageSettings.PrintableAreaOrPaper().Height : e.PageSettings.PrintableAreaOrPaper().Width);
                //Note printableArea is adjusted for rotation while
                //the defaultPageSetting.PrintableArea is not!!!
                printableArea = new RectangleF(e.PageSettings.PrintableAreaOrPaper().X, e.PageSettings.PrintableAreaOrPaper().Y, w, h);
                int pageWidth = (int)printableArea.Width;
                this.PageHeight = (int)printableArea.Height;
                this.PageLeft = e.PageSettings.Margins.Left;
                this.PageTop = e.PageSettings.Margins.Top;
                // The usable width takes away both side margins, while the height keeps the full
                // printable height.
                this.PageWidth = pageWidth - (PageLeft + e.PageSettings.Margins.Right);
            }

            //Unlike StandardPrintController translate Origin ot printable area Origin.
            //Drawing and ClipPath are offset printable area origin (not page 0,0 origin).
            if (printAction == PrintAction.PrintToPreview)
            {
                // Preview draws from the page corner, so shift to the printable-area origin and
                // clip to it to match the printed output.
                e.Graphics.TranslateTransform(printableArea.X, printableArea.Y);
                e.Graphics.SetClip(new Rectangle(0, 0, (int)printableArea.Width, (int)printableArea.Height));
            }

            // Only the Y of the offset point is used by the renderer.
            FitTestCardRenderer.DrawCard(records[recordIndex], companyInfo, new Point(0, 0),
                    new Rectangle(PageLeft, PageTop, PageWidth, PageHeight), e);

            // Set flag to indicate if there are more pages
            e.HasMorePages = (++recordIndex) < ToPage;

            // Later pages reuse the geometry measured on the first page.
            firstPage = false;
            base.OnPrintPage(e);
        }

    } //End of class FitTestCardDocument
}
