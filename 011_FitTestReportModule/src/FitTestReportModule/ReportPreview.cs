using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using FitTestReportModule.Properties;
using TranslationConnector;

namespace FitTestReportModule
{
    /// <summary>
    /// Shows a report or card document page by page, with print and printer setup buttons. The
    /// page settings in force when it closes are in PageSettings.
    /// </summary>
    public class ReportPreview : Form
    {
        public enum PrinterSetupType { REGULAR_PRINTER, CARD }

        private PrintDocument document;
        private PrintController printController;
        private PrinterSetupType setupType;
        private PrintPreviewControl previewControl;
        private ToolStrip toolStrip;

        public ReportPreview(PrintDocument document, bool showPrintButton, bool showSetupButton, PrinterSetupType setupType)
        {
            this.document = document;
            // Mono's preview leaves its preview controller on the document; Print restores this one.
            printController = document.PrintController;
            this.setupType = setupType;
            previewControl = new PrintPreviewControl { Dock = DockStyle.Fill, Document = document, AutoZoom = true };
            toolStrip = new ToolStrip { Dock = DockStyle.Top };
            ToolStripButton printButton = new ToolStripButton("Print".Translate(), null, printButton_Click) { Visible = showPrintButton };
            ToolStripButton setupButton = new ToolStripButton("Printer Setup".Translate(), null, setupButton_Click) { Visible = showSetupButton };
            toolStrip.Items.AddRange(new ToolStripItem[] {
                printButton, setupButton, new ToolStripSeparator(),
                new ToolStripButton(null, Resources.left, (s, e) => showPage(-1)) { ToolTipText = "Previous Page".Translate() },
                new ToolStripButton(null, Resources.right, (s, e) => showPage(1)) { ToolTipText = "Next Page".Translate() },
                new ToolStripButton(null, Resources.zoomin, (s, e) => zoom(1.25)) { ToolTipText = "Zoom In".Translate() },
                new ToolStripButton(null, Resources.zoomout, (s, e) => zoom(0.8)) { ToolTipText = "Zoom Out".Translate() } });
            Controls.Add(previewControl);
            Controls.Add(toolStrip);
            ClientSize = new Size(800, 900);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Print Preview".Translate();
        }

        public PageSettings PageSettings
        {
            get { return document.DefaultPageSettings; }
        }

        private void showPage(int step)
        {
            previewControl.StartPage = Math.Max(0, previewControl.StartPage + step);
        }

        private void zoom(double factor)
        {
            previewControl.Zoom = previewControl.Zoom * factor;
        }

        private void printButton_Click(object sender, EventArgs e)
        {
            document.PrintController = printController;
            document.Print();
        }

        private void setupButton_Click(object sender, EventArgs e)
        {
            PageSettings pageSettings = document.DefaultPageSettings;
            bool ok = setupType == PrinterSetupType.CARD
                ? PrinterSetup.SetupCardPrinter(this, ref pageSettings)
                : PrinterSetup.SetupReportPrinter(this, ref pageSettings);
            if (ok)
            {
                document.PrinterSettings = pageSettings.PrinterSettings;
                document.DefaultPageSettings = pageSettings;
                previewControl.InvalidatePreview();
            }
        }
    }
}
