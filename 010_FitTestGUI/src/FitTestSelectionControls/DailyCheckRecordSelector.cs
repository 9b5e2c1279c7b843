/*
 * Wraps a DailyCheckSelectGridControl in the shared record selector. The constructor lays the grid
 * out below the selector's own controls, then hands the grid and the daily check settings file
 * name to the base class fields. When the control loads, it runs the base OnLoad and then the base
 * class's load.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FitTestSelectionControls
{
    /// <summary>
    /// Record selector over a DailyCheckSelectGridControl; it has no preset filters, only the user's own.
    /// </summary>
    public class DailyCheckRecordSelector : RecordSelectorControl
    {
        private static string mySettingsFile = "dailyCheckUserFilters.xml";
        private DailyCheckSelectGridControl dailyCheckSelectGridControl1;

        public DailyCheckRecordSelector()
        {
            dailyCheckSelectGridControl1 = new DailyCheckSelectGridControl();
            SuspendLayout();
            dailyCheckSelectGridControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dailyCheckSelectGridControl1.Location = new Point(3, 31);
            dailyCheckSelectGridControl1.Name = "dailyCheckSelectGridControl1";
            dailyCheckSelectGridControl1.Size = new Size(526, 74);
            dailyCheckSelectGridControl1.TabIndex = 4;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(dailyCheckSelectGridControl1);
            Name = "DailyCheckRecordSelector";
            Size = new Size(532, 108);
            ResumeLayout(false);

            // load runs only from OnLoad, after the constructor, by which time both base fields
            // hold the grid and file name set here.
            recordSelectGridControl1 = dailyCheckSelectGridControl1;
            settingsFileName = mySettingsFile;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            load();
        }
    }
}
