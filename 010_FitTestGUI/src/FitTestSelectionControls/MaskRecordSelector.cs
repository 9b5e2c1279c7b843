/*
 * Puts a MaskSelectGridControl inside the shared record selector. The constructor places the grid,
 * anchored on all sides, under the selector's own controls. It then stores the grid and the mask
 * settings file name in the base class fields, which the base load uses once OnLoad has run.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FitTestSelectionControls
{
    /// <summary>
    /// Record selector over a MaskSelectGridControl; it has no preset filters, only the user's own.
    /// </summary>
    public class MaskRecordSelector : RecordSelectorControl
    {
        private static string mySettingsFile = "maskUserFilters.xml";
        private MaskSelectGridControl maskSelectGridControl1;

        public MaskRecordSelector()
        {
            maskSelectGridControl1 = new MaskSelectGridControl();
            SuspendLayout();
            maskSelectGridControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            maskSelectGridControl1.Location = new Point(3, 31);
            maskSelectGridControl1.Name = "maskSelectGridControl1";
            maskSelectGridControl1.Size = new Size(526, 74);
            maskSelectGridControl1.TabIndex = 4;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(maskSelectGridControl1);
            Name = "MaskRecordSelector";
            Size = new Size(532, 108);
            ResumeLayout(false);

            // Both fields are filled before the control can load, because load is only called from
            // OnLoad.
            recordSelectGridControl1 = maskSelectGridControl1;
            settingsFileName = mySettingsFile;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            load();
        }
    }
}
