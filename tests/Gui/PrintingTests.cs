/*
 * Prints the fit test report, the card and the multi-card documents, each built from one fixed
 * record, to a CUPS queue. Each test then checks the text of the PDF that appears for the job.
 * PrintToPdf snapshots the PDF folder and runs the print action. It then polls for new PDFs,
 * extracting each with pdftotext until one contains the record's last name. The preview test
 * passes its own print action, so the job starts from the preview's toolbar instead of
 * document.Print.
 */
using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading;
using FitTestData;
using FitTestReportModule;
using Xunit;

namespace FitPro.Tests
{
    /// <summary>
    /// The 011 report and card documents printed to the CUPS queue "PDF" (cups-pdf), which writes
    /// each job as a PDF file named after the document into ~/PDF.
    /// </summary>
    public class PrintingTests
    {
        /// <summary>
        /// QueueSettings checks this name with PrinterSettings.IsValid before any document is
        /// built.
        /// </summary>
        private const string Queue = "PDF";

        private static FitTestDataRecord[] Records()
        {
            // The first default protocol is parsed as a comma-delimited string, so the printed
            // record carries a complete protocol.
            ProtocolRecord protocol = new ProtocolRecord { Delimiter = ',' };
            protocol.FromDelimitedString(DefaultProtocolSettings.Protocols[0]);
            // The last name PRINTED is the marker PrintToPdf looks for in every new PDF; changing
            // it here breaks all three tests.
            FitTestDataRecord record = new FitTestDataRecord
            {
                Person = new PersonRecord { LastName = "PRINTED", FirstName = "PAT", IdNumber = "P1", Company = "ACME" },
                Mask = new MaskRecord { Manufacturer = "MK", Model = "M3", Style = "HALF", Description = "MK M3 HALF", PassLevel = 100 },
                Protocol = protocol,
                TestDateTime = new DateTime(2024, 1, 2, 3, 4, 5),
                RetestDueDate = new DateTime(2025, 1, 2),
                OverallFitFactor = 250,
                TestPassed = true,
                PortaCountSN = "12345"
            };
            return new[] { record };
        }

        /// <summary>
        /// Prints the document on the queue and returns the text of the new PDF that cups-pdf
        /// wrote for it (pdftotext, from poppler-utils).
        /// </summary>
        private static string PrintToPdf(PrintDocument document, Action print = null)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            // PDFs already in the folder are excluded, so files left by earlier runs cannot
            // satisfy the search.
            string[] before = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf") : new string[0];
            // StandardPrintController prints without the status dialog that the default WinForms
            // controller shows, so no window is left waiting on the display.
            document.PrintController = new StandardPrintController();
            (print ?? document.Print)();
            // Polls every 200 ms for 150 rounds, about 30 seconds. A new PDF without PRINTED, such
            // as one still being written, is read again on later rounds.
            for (int i = 0; i < 150; i++)
            {
                Thread.Sleep(200);
                foreach (string file in Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf").Except(before) : new string[0])
                {
                    string text = PdfText(file);
                    if (text.Contains("PRINTED"))
                    {
                        return text;
                    }
                }
            }
            throw new TimeoutException("no PDF with the record in " + folder);
        }

        private static string PdfText(string file)
        {
            // With "-" as output, pdftotext writes the text to standard output. Reading it to the
            // end before WaitForExit keeps a full pipe from stalling the child process.
            ProcessStartInfo start = new ProcessStartInfo("pdftotext", "\"" + file + "\" -") { RedirectStandardOutput = true, UseShellExecute = false };
            using (Process process = Process.Start(start))
            {
                string text = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return text;
            }
        }

        private static PageSettings QueueSettings()
        {
            // A missing queue fails the test right here with a clear message instead of during
            // printing.
            PrinterSettings printer = new PrinterSettings { PrinterName = Queue };
            Assert.True(printer.IsValid, "CUPS queue " + Queue + " missing");
            // Page settings built from these printer settings bind each document to the queue.
            return new PageSettings(printer);
        }

        [Fact]
        public void FitTestReportPrintsToPdfQueue()
        {
            // The report must carry its title, the marker name and the mask description to count
            // as printed.
            string text = PrintToPdf(new FitTestReportDocument(Records(), QueueSettings(), true, true, "ACME Safety"));
            Assert.Contains("FIT TEST REPORT", text);
            Assert.Contains("PRINTED", text);
            Assert.Contains("MK M3 HALF", text);
        }

        [Fact]
        public void FitTestCardPrintsToPdfQueue()
        {
            string text = PrintToPdf(new FitTestCardDocument(Records(), QueueSettings(), "ACME Safety"));
            Assert.Contains("ACME Safety", text);
        }

        [Fact]
        public void PrintInThePreviewPrintsTheCard()
        {
            // The card is created outside the lambda because PrintToPdf sets the print controller
            // on this same object, the one the preview then prints.
            FitTestMultiCardDocument card = new FitTestMultiCardDocument(Records(), QueueSettings(), "ACME Safety");
            string text = PrintToPdf(card, () =>
            {
                using (ReportPreview preview = new ReportPreview(card, true, true, ReportPreview.PrinterSetupType.CARD))
                {
                    preview.Show();
                    // Pumps for a second so the preview can lay out before the first item of its
                    // private toolStrip is clicked.
                    GuiKit.Pump(1000);
                    GuiKit.Get<System.Windows.Forms.ToolStrip>(preview, "toolStrip").Items[0].PerformClick();
                }
            });
            Assert.Contains("ACME Safety", text);
        }
    }
}
