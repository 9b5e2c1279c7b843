using System.Drawing;
using System.Windows.Forms;

namespace ReusableProgressForm
{
    /// <summary>
    /// Modal progress window. A worker thread updates it through BeginInvoke and closes it
    /// through Invoke(Close).
    /// </summary>
    public class ProgressForm : Form
    {
        private Label statusLabel;
        private ProgressBar progressBar;

        public ProgressForm()
        {
            statusLabel = new Label { Location = new Point(12, 12), Size = new Size(360, 20) };
            progressBar = new ProgressBar { Location = new Point(12, 40), Size = new Size(360, 20), Minimum = 0, Maximum = 100 };
            Controls.Add(statusLabel);
            Controls.Add(progressBar);
            ClientSize = new Size(384, 72);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        public string Status
        {
            get { return statusLabel.Text; }
            set { statusLabel.Text = value; }
        }

        /// <summary>
        /// 0 to 100.
        /// </summary>
        public int Percent
        {
            get { return progressBar.Value; }
            set { progressBar.Value = value; }
        }

        /// <summary>
        /// True shows a running bar for work of unknown length.
        /// </summary>
        public bool MarqueeStyle
        {
            get { return progressBar.Style == ProgressBarStyle.Marquee; }
            set { progressBar.Style = value ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks; }
        }
    }
}
