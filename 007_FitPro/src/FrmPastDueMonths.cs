/*
 * Modal prompt for a month count from 1 to 99, built for one report type that picks its caption
 * and prompt text on load. OK parses and range-checks the entry before closing with
 * DialogResult.OK, while Cancel and every failed check reset the count to 0. NumberOfMonths
 * therefore holds a usable value only after a successful OK.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace FitPro
{
    public partial class FrmPastDueMonths : Form
    {
        short m_NbrMonths;                          // exposed via the NumberOfMonths property
        FrmPastDueMonths_ReportType m_type;

        public short NumberOfMonths { get { return m_NbrMonths; } }
        FitProSettingsManager FPsetMgr = FitProSettingsManager.instance;

        /// <summary>
        /// Constructor requiring the report type in the constructor
        /// </summary>
        /// <param name="type">The report type</param>
        public FrmPastDueMonths(FrmPastDueMonths_ReportType type)
        {
            InitializeComponent();
            m_type = type;
        }

        private void FPDmon_btnOK_Click(object sender, EventArgs e)
        {
            string sNbrMonths = FPDmon_txtBox.Text;

            try
            {
                // A value outside short range, such as 40000, throws here and is reported by the
                // catch below.
                m_NbrMonths = System.Convert.ToInt16(sNbrMonths, 10);
            }
            catch
            {
                MessageBox.Show(stringDBManager1.GetString(113), stringDBManager1.GetString(25), MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_NbrMonths = 0;
                return;
            }

            // Values like 0 or 150 parse fine but are rejected here, and resetting to 0 keeps the
            // rejected value out of NumberOfMonths.
            if (m_NbrMonths < 1 || m_NbrMonths > 99)
            {
                MessageBox.Show(stringDBManager1.GetString(114), stringDBManager1.GetString(25), MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_NbrMonths = 0;
                return;
            }


            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void FPDmon_btnCancel_Click(object sender, EventArgs e)
        {
            m_NbrMonths = 0;
            this.DialogResult = DialogResult.Cancel;
            this.Close();                
        }

        private void FrmPastDueMonths_Load(object sender, EventArgs e)
        {
            // Any report type other than these two keeps the designer's default texts.
            switch (m_type)
            {
                case FrmPastDueMonths_ReportType.PastDue:
                    this.Text = "Past due months";
                    FPDmon_label.Text = stringDBManager1.GetString(1653);
                    FPDmon_months.Text = stringDBManager1.GetString(1655);
                    break;
                case FrmPastDueMonths_ReportType.NextDue:
                    this.Text = "Next due months";
                    FPDmon_label.Text = stringDBManager1.GetString(1654);
                    FPDmon_months.Text = stringDBManager1.GetString(1655);
                    break;
            }

            // This runs after the switch, so the form is registered and translated with the texts
            // for its report type already set.
            stringDBManager1.CaseSensitive = true;
            stringDBManager1.Add(this);
            stringDBManager1.SetCurrentLanguageByIndex(FPsetMgr.set.LanguageCode);
            stringDBManager1.UpdateStrings();
        }

        private void FPDmon_txtBox_TextChanged(object sender, EventArgs e)
        {
            string sTxt = FPDmon_txtBox.Text;
            Utils utls = Utils.instance;

            if (!utls.IsNumber(sTxt))
            {
                utls.RemoveNonDigits(ref sTxt);
                // Assigning the changed text raises TextChanged again with the filtered string.
                FPDmon_txtBox.Text = sTxt;
            }
        }

    }
}
