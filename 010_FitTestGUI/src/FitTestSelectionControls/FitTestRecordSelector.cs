/*
 * Provides a fit-test record selector by placing a fit-test grid inside the shared selector base
 * and filling its preset filter list. The constructor builds the child controls, then gives the
 * grid and the settings file name to base fields. OnLoad calls the inherited load after the base
 * load handling. initializeClassFilters adds one past-due filter, three month-range filters, three
 * due-before filters and five calendar-year filters. Each is built by formatting xmlDateTimeFormat
 * dates into one of four static XML templates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PortaCountModule;
using TranslationConnector;

namespace FitTestSelectionControls
{
    public class FitTestRecordSelector : RecordSelectorControl
    {
        private System.ComponentModel.IContainer components;
        private FitTestSelectGridControl fitTestSelectGridControl1;
        /// <summary>
        /// Name of the file for saved user filters; the constructor passes it to the base through
        /// settingsFileName.
        /// </summary>
        private static string mySettingsFile = "fitTestUserFilters.xml";
        /// <summary>
        /// Layout for the xs:dateTime values put into the templates; it keeps whole seconds and
        /// writes no time zone.
        /// </summary>
        private const string xmlDateTimeFormat = "yyyy-MM-ddTHH:mm:ss";

        public FitTestRecordSelector()
        {
            InitializeComponent();

            // Must come after InitializeComponent, which creates the grid; before that call the
            // field is still null.
            recordSelectGridControl1 = fitTestSelectGridControl1;
            settingsFileName = mySettingsFile;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            load();
        }

        protected override void initializeClassFilters()
        {
            DateTime firstOfThisMonth = DateTime.Now;
            DateTime firstOfNextMonth = DateTime.Now;
            DateTime today = DateTime.Now;

            // Past due means a retest due date at or before this moment, including the current
            // time of day.
            string pastDueFilter = getString("PAST_DUE");
            presetFilters.Add(pastDueFilter, String.Format(pastDueTemplate, today.ToString(FitTestRecordSelector.xmlDateTimeFormat)));
            // One range per calendar month, this month and the next two, so a run in March yields
            // March, April and May.
            for (int i = 0; i < 3; i++)
            {
                DateTime tDT = today.AddMonths(i);
                firstOfThisMonth = new DateTime(tDT.Year, today.AddMonths(i).Month, 1);
                // Holds midnight at the start of the month's last day, for example 31 March
                // 00:00:00 for March, used as the inclusive upper bound.
                firstOfNextMonth = new DateTime(firstOfThisMonth.Year, firstOfThisMonth.Month, DateTime.DaysInMonth(firstOfThisMonth.Year, firstOfThisMonth.Month));

                string label = string.Format("{0} {1}", getString("DUE_IN"), firstOfThisMonth.ToString("MMM yyyy"));
                string filter = String.Format(FitTestRecordSelector.dueDateRangeTemplate,
                    firstOfThisMonth.ToString(FitTestRecordSelector.xmlDateTimeFormat), firstOfNextMonth.ToString(FitTestRecordSelector.xmlDateTimeFormat));
                presetFilters.Add(label, filter);
            }

            // Cut-offs are the first day of each of the next three months, so in March they are 1
            // April, 1 May and 1 June.
            for (int i = 0; i < 3; i++)
            {
                DateTime tDT = today.AddMonths(i + 1);
                firstOfNextMonth = new DateTime(tDT.Year, today.AddMonths(i + 1).Month, 1);
                // The 1 is not a format specifier and is copied as is, so labels read as the
                // DUE_BEFORE text, then 1, the month and the year.
                string label = string.Format("{0} {1}", getString("DUE_BEFORE"), firstOfNextMonth.ToString("1 MMM yyyy"));
                string filter = String.Format(FitTestRecordSelector.dueByTemplate,
                    firstOfNextMonth.ToString(FitTestRecordSelector.xmlDateTimeFormat));
                presetFilters.Add(label, filter);
            }

            // Covers the current year and the four before it, each from 1 January 00:00:00 to 31
            // December 00:00:00 on TestDateTime.
            for (int i = 0; i < 5; i++)
            {
                DateTime tDT = today.AddYears(-i);
                firstOfThisMonth = new DateTime(tDT.Year, 1, 1);
                firstOfNextMonth = new DateTime(today.AddYears(-i).Year, 12, DateTime.DaysInMonth(firstOfThisMonth.Year, 12));
                string label = string.Format("{0} {1}", firstOfThisMonth.ToString("yyyy"), getString("Fit Tests"));
                string filter = String.Format(FitTestRecordSelector.testDateRangeTemplate,
                    firstOfThisMonth.ToString(FitTestRecordSelector.xmlDateTimeFormat), firstOfNextMonth.ToString(FitTestRecordSelector.xmlDateTimeFormat));
                presetFilters.Add(label, filter);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FitTestRecordSelector));
            fitTestSelectGridControl1 = new FitTestSelectGridControl();
            ((System.ComponentModel.ISupportInitialize)(this.userFilterDataSet)).BeginInit();
            SuspendLayout();
            // 
            // fitTestSelectGridControl1
            // 
            fitTestSelectGridControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            fitTestSelectGridControl1.Location = new System.Drawing.Point(3, 31);
            fitTestSelectGridControl1.Name = "fitTestSelectGridControl1";
            fitTestSelectGridControl1.Size = new System.Drawing.Size(526, 74);
            fitTestSelectGridControl1.TabIndex = 4;
            // 
            // FitTestRecordSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(fitTestSelectGridControl1);
            this.Name = "FitTestRecordSelector";
            this.Controls.SetChildIndex(fitTestSelectGridControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.userFilterDataSet)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        /// <summary>
        /// A single row: RetestDueDate at or before the {0} value.
        /// </summary>
        private static string pastDueTemplate = "<DocumentElement>\r\n" +
  "  <ExpressionTable>\r\n" +
    "    <Property>RetestDueDate</Property>\r\n" +
    "    <Comparison>is less than or equal to</Comparison>\r\n" +
    "    <Value xmlns:xs='http://www.w3.org/2001/XMLSchema' xsi:type='xs:dateTime' xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'>" +
      "{0}" +
    "</Value>\r\n" +
  "  </ExpressionTable>\r\n" +
"</DocumentElement>";

        /// <summary>
        /// A strict version of pastDueTemplate, so a record due exactly at the {0} cut-off is left
        /// out.
        /// </summary>
        private static string dueByTemplate = "<DocumentElement>\r\n" +
  "  <ExpressionTable>\r\n" +
    "    <Property>RetestDueDate</Property>\r\n" +
    "    <Comparison>is less than</Comparison>\r\n" +
    "    <Value xmlns:xs='http://www.w3.org/2001/XMLSchema' xsi:type='xs:dateTime' xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'>" +
      "{0}" +
    "</Value>\r\n" +
  "  </ExpressionTable>\r\n" +
"</DocumentElement>";

        /// <summary>
        /// Two rows joined by the AND in the first row: RetestDueDate from {0} to {1}, with both
        /// ends inclusive.
        /// </summary>
        private static string dueDateRangeTemplate = "<DocumentElement>\r\n" +
  "  <ExpressionTable>\r\n" +
    "    <Property>RetestDueDate</Property>\r\n" +
    "    <Comparison>is greater than or equal to</Comparison>\r\n" +
    "    <Value xmlns:xs='http://www.w3.org/2001/XMLSchema' xsi:type='xs:dateTime' xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'>" +
      "{0}" +
    "</Value>\r\n" +
    "    <Logic>AND</Logic>\r\n" +
  "  </ExpressionTable>\r\n" +
  "  <ExpressionTable>\r\n" +
    "    <Property>RetestDueDate</Property>\r\n" +
    "    <Comparison>is less than or equal to</Comparison>\r\n" +
    "    <Value xmlns:xs='http://www.w3.org/2001/XMLSchema' xsi:type='xs:dateTime' xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'>" +
      "{1}" +
    "</Value>\r\n" +
  "  </ExpressionTable>\r\n" +
"</DocumentElement>";

        /// <summary>
        /// Same range shape as dueDateRangeTemplate, but tested against TestDateTime.
        /// </summary>
        private static string testDateRangeTemplate = "<DocumentElement>\r\n" +
    "  <ExpressionTable>\r\n" +
    "    <Property>TestDateTime</Property>\r\n" +
    "    <Comparison>is greater than or equal to</Comparison>\r\n" +
    "    <Value xmlns:xs='http://www.w3.org/2001/XMLSchema' xsi:type='xs:dateTime' xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'>" +
      "{0}" +
    "</Value>\r\n" +
    "    <Logic>AND</Logic>\r\n" +
  "  </ExpressionTable>\r\n" +
  "  <ExpressionTable>\r\n" +
    "    <Property>TestDateTime</Property>\r\n" +
    "    <Comparison>is less than or equal to</Comparison>\r\n" +
    "    <Value xmlns:xs='http://www.w3.org/2001/XMLSchema' xsi:type='xs:dateTime' xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'>" +
      "{1}" +
    "</Value>\r\n" +
  "  </ExpressionTable>\r\n" +
"</DocumentElement>";
    }
}
