/*
 * Shows a fixed message about duplicate report column choices, translated on load, and closes when
 * OK is pressed.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using FitTestSettings;

namespace FitPro
{
    public partial class FrmNoDuplicates : Form
    {
        public FrmNoDuplicates()
        {
            InitializeComponent();
        }

        private void FND_btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmNoDuplicates_Load(object sender, EventArgs e)
        {
            // Case sensitivity is set before the form is added; the strings are then switched to
            // the language index stored in the settings.
            stringDBManager1.CaseSensitive = true;
            stringDBManager1.Add(this);
            FitProSettingsManager fitProSetings = FitProSettingsManager.instance;
            stringDBManager1.SetCurrentLanguageByIndex(fitProSetings.set.LanguageCode);
            stringDBManager1.UpdateStrings();
        }
    }
}
