using System;
using System.Drawing;
using System.Windows.Forms;

namespace FitTestSelectionControls
{
    /// <summary>
    /// Record selector over a ProtocolSelectGridControl; it has no preset filters, only the user's own.
    /// </summary>
    public class ProtocolRecordSelector : RecordSelectorControl
    {
        private static string mySettingsFile = "protocolUserFilters.xml";
        private ProtocolSelectGridControl protocolSelectGridControl1;

        public ProtocolRecordSelector()
        {
            protocolSelectGridControl1 = new ProtocolSelectGridControl();
            SuspendLayout();
            protocolSelectGridControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            protocolSelectGridControl1.Location = new Point(3, 31);
            protocolSelectGridControl1.Name = "protocolSelectGridControl1";
            protocolSelectGridControl1.Size = new Size(526, 74);
            protocolSelectGridControl1.TabIndex = 4;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(protocolSelectGridControl1);
            Name = "ProtocolRecordSelector";
            Size = new Size(532, 108);
            ResumeLayout(false);

            recordSelectGridControl1 = protocolSelectGridControl1;
            settingsFileName = mySettingsFile;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            load();
        }
    }
}
