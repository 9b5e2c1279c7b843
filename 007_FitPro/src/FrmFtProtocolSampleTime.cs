/*
 * Edits the timing of one protocol record in a fixed-layout dialog: twelve exercise rows of mask
 * sample times, the mask purge, ambient sample and ambient purge times, and a checkbox that picks
 * protocol algorithm 1 or 0. Load sets the allowed ranges, fills the controls from the record and
 * shows the totals. Every value change rebuilds a fresh record from the controls through
 * editedRecord, recomputes the per-exercise and overall times, and enables Save only while that
 * record differs from the stored one. Save writes the edited values into the record passed in, and
 * Exit asks before dropping unsaved edits.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using FitTestData;
using PortaCountIF;

namespace FitPro
{
    public partial class FrmFtProtocolSampleTime : Form
    {
        /// <summary>
        /// Shared settings instance; Load reads its LanguageCode to pick the language of the form's
        /// strings.
        /// </summary>
        private FitProSettingsManager FPsetMgr = FitProSettingsManager.instance;
        /// <summary>
        /// The same object the caller passed in, not a copy, so Save's Copy call works on the
        /// caller's record. It may be null, and SetDialogData and recordHasChanged test for that.
        /// </summary>
        ProtocolRecord currentProtocol;

        bool AnyEntryChanged;
        bool readOnly;
        bool N95present;
        bool SaveProcess;
        bool LoadProcess;
        bool viewOnly;


        /// <summary>
        /// Read by Load to decide whether the fast-fit checkbox can be used; the constructor sets
        /// the backing field directly.
        /// </summary>
        public bool ViewOnly
        {
            set
            {
                viewOnly = value;
            }
            get
            {
                return viewOnly;
            }
        }
        /// <summary>
        /// These four arrays run in parallel: index i is screen row i+1 and Exercise[i] in the
        /// record, so their order must match the designer rows.
        /// </summary>
        TextBox[] nameFields;
        CheckBox[] excludeFields;
        NumericUpDown[] mstFields;
        TextBox[] totalFields;

        /// <summary>
        /// The Incl and Excl minimums are both 10, so an Exclude flag does not yet change the lower
        /// bound that MaskSampleTime_Validating checks.
        /// </summary>
        int minMaskSampleTimeIncl, minMaskSampleTimeExcl, maxMaskSampleTime, minMaskPurgeTime,
        maxMaskPurgeTime, minAmbientPurgeTime, maxAmbientPurgeTime, minAmbientSampleTime, maxAmbientSampleTime;

        private int mst = -1;
        private int ast = -1;
        private int apt = -1;
        private int totalTime = -1;

        String m_strMSTWarn;
        String m_strCaption;

        /// <summary>
        /// Cast when the form is constructed, so the first open form must be a FrmMainWindow or
        /// construction throws InvalidCastException.
        /// </summary>
        FrmMainWindow refPtr  = ((FrmMainWindow)Application.OpenForms[0]);

        /// <summary>
        /// InitializeComponent must run before the arrays are built, because before it the control
        /// fields are still null.
        /// </summary>
        public FrmFtProtocolSampleTime(ref ProtocolRecord protocolRecord, bool viewOnly)
        {
            this.viewOnly = viewOnly;

            this.currentProtocol = protocolRecord;

            InitializeComponent();

            nameFields = new TextBox[] { FFProtSt_TxtN1, FFProtSt_TxtN2, FFProtSt_TxtN3,
                FFProtSt_TxtN4, FFProtSt_TxtN5, FFProtSt_TxtN6, FFProtSt_TxtN7, FFProtSt_TxtN8,
                FFProtSt_TxtN9, FFProtSt_TxtN10, FFProtSt_TxtN11, FFProtSt_TxtN12 };

            excludeFields = new CheckBox[] { FFProtSt_ChkEx1Exclude, FFProtSt_ChkEx2Exclude,
                FFProtSt_ChkEx3Exclude, FFProtSt_ChkEx4Exclude, FFProtSt_ChkEx5Exclude, FFProtSt_ChkEx6Exclude, FFProtSt_ChkEx7Exclude, FFProtSt_ChkEx8Exclude,
                FFProtSt_ChkEx9Exclude, FFProtSt_ChkEx10Exclude, FFProtSt_ChkEx11Exclude, FFProtSt_ChkEx12Exclude};

            mstFields = new NumericUpDown[] { MaskSampleTime_1, MaskSampleTime_2, MaskSampleTime_3,
                MaskSampleTime_4, MaskSampleTime_5, MaskSampleTime_6, MaskSampleTime_7, MaskSampleTime_8,
                MaskSampleTime_9, MaskSampleTime_10, MaskSampleTime_11, MaskSampleTime_12 };

            totalFields = new TextBox[] { FFProtSt_TxtT1, FFProtSt_TxtT2, FFProtSt_TxtT3, FFProtSt_TxtT4, FFProtSt_TxtT5,
                FFProtSt_TxtT6, FFProtSt_TxtT7, FFProtSt_TxtT8, FFProtSt_TxtT9, FFProtSt_TxtT10, FFProtSt_TxtT11, FFProtSt_TxtT12};

        }

        private void FrmFtProtocolSampleTime_Load(object sender, EventArgs e)
        {

            // Replaces the designer's texts with translations for the configured language before
            // any strings are fetched.
            stringDBManager1.AddAndUpdateStrings(this, true, FPsetMgr.set.LanguageCode);

            // LoadProcess stays set while the controls are filled and is cleared before the final
            // CalculateTotals.
            LoadProcess = true;

            // The warning prefix gets a trailing space here, so the handlers can append a range
            // such as "10-99" straight after it.
            m_strMSTWarn = stringDBManager1.GetString(1529);
            m_strMSTWarn += " ";

            m_strCaption = stringDBManager1.GetString(51);

            minMaskPurgeTime = 11;
            maxMaskPurgeTime = 25;
            minAmbientPurgeTime = 4;
            maxAmbientPurgeTime = 25;
            minAmbientSampleTime = 5;
            maxAmbientSampleTime = 99;
            maxMaskSampleTime = 99;

            minMaskSampleTimeIncl = 10;
            minMaskSampleTimeExcl = 10;

            FFProtSt_LblMPT.Text = string.Format("({0}-{1})", minMaskPurgeTime, maxMaskPurgeTime);
            FFProtSt_LblAST.Text = string.Format("({0}-{1})", minAmbientSampleTime, maxAmbientSampleTime);
            FFProtSt_LblAPT.Text = string.Format("({0}-{1})", minAmbientPurgeTime, maxAmbientPurgeTime);
            FFProtSt_LblInclExRange.Text = string.Format("{0}-{1}", minMaskSampleTimeIncl, maxMaskSampleTime);

            // Applies the mask sample range to every NumericUpDown in the exercise group box,
            // which holds exactly the twelve MaskSampleTime fields.
            foreach (Control ctl in FFProtSt_GBExercises.Controls)
            {
                NumericUpDown c = ctl as NumericUpDown;
                if (c != null)
                {
                    c.Minimum = minMaskSampleTimeIncl;
                    c.Maximum = maxMaskSampleTime;
                }
            }

            // The designer leaves these three fields at their default range, so the limits are
            // applied here before SetDialogData clamps values into them.
            MaskPurgeTimeField.Minimum = minMaskPurgeTime;
            AmbientSampleTimeField.Minimum = minAmbientSampleTime;
            AmbientPurgeTimeField.Minimum = minAmbientPurgeTime;

            MaskPurgeTimeField.Maximum = maxMaskPurgeTime;
            AmbientSampleTimeField.Maximum = maxAmbientSampleTime;
            AmbientPurgeTimeField.Maximum = maxAmbientPurgeTime;

            var pcMgr = PortaCountManager.Instance;

            // Fast fit can be changed only when the dialog is editable and the shared manager
            // reports SupportsFastFit; otherwise the stored choice is shown but locked.
            if (ViewOnly || !pcMgr.SupportsFastFit)
            {
                useFastFitCheckbox.Enabled = false;
            }
            else
            {
                useFastFitCheckbox.Enabled = true;
            }

            if (currentProtocol != null)
            {
                // Setting Checked raises CheckedChanged, which runs TimingField_ValueChanged even
                // though the fields are not filled yet; the CalculateTotals call below gives the
                // final figures.
                useFastFitCheckbox.Checked = currentProtocol.ProtocolAlgorithm == 1;
            }

            SetDialogData();

            LoadProcess = false;
            CalculateTotals();
            AnyEntryChanged = false;
            // Save may already be enabled on opening. If a stored mask sample time of 5 was
            // clamped to 10 by SetDialogData, editedRecord differs from currentProtocol and
            // recordHasChanged is true.
            FFProtSt_BtnSave.Enabled = (viewOnly == false && recordHasChanged == true);
        }
        /// <summary>
        /// Each read builds a new ProtocolRecord from currentProtocol and overwrites its timing
        /// values with what the controls show. The (int) cast drops any fraction of the decimal
        /// Value. Non-timing data comes from currentProtocol unchanged.
        /// </summary>
        private ProtocolRecord editedRecord
        {
            get
            {
                ProtocolRecord protocolRecord = new ProtocolRecord(currentProtocol);

                protocolRecord.Exercise[11].MaskSampleTime = (int)MaskSampleTime_12.Value;
                protocolRecord.Exercise[10].MaskSampleTime = (int)MaskSampleTime_11.Value;
                protocolRecord.Exercise[9].MaskSampleTime = (int)MaskSampleTime_10.Value;
                protocolRecord.Exercise[8].MaskSampleTime = (int)MaskSampleTime_9.Value;
                protocolRecord.Exercise[7].MaskSampleTime = (int)MaskSampleTime_8.Value;
                protocolRecord.Exercise[6].MaskSampleTime = (int)MaskSampleTime_7.Value;
                protocolRecord.Exercise[5].MaskSampleTime = (int)MaskSampleTime_6.Value;
                protocolRecord.Exercise[4].MaskSampleTime = (int)MaskSampleTime_5.Value;
                protocolRecord.Exercise[3].MaskSampleTime = (int)MaskSampleTime_4.Value;
                protocolRecord.Exercise[2].MaskSampleTime = (int)MaskSampleTime_3.Value;
                protocolRecord.Exercise[1].MaskSampleTime = (int)MaskSampleTime_2.Value;
                protocolRecord.Exercise[0].MaskSampleTime = (int)MaskSampleTime_1.Value;
                protocolRecord.MaskPurgeTime = (int)MaskPurgeTimeField.Value;
                protocolRecord.AmbientSampleTime = (int)AmbientSampleTimeField.Value;
                protocolRecord.AmbientPurgeTime = (int)AmbientPurgeTimeField.Value;

                // Checked maps to algorithm 1 and unchecked to 0, the same mapping Load uses in
                // reverse.
                protocolRecord.ProtocolAlgorithm = this.useFastFitCheckbox.Checked ? 1 : 0;

                return protocolRecord;
            }
        }
        /// <summary>
        /// Rows whose exercise name is empty get blank, disabled fields. Their Value stays as it
        /// was, so editedRecord still reads that Value for them.
        /// </summary>
        private void SetDialogData()
        {
            for (int i = 0; i < mstFields.Length; i++)
            {
                if (currentProtocol != null &&
                    currentProtocol.Exercise[i].Name != string.Empty)
                {
                    nameFields[i].Text = currentProtocol.Exercise[i].Name;
                    // Clamps the stored time into the control's range before assigning it, since a
                    // Value outside Minimum..Maximum would throw. For example, 120 becomes
                    // Min(120,99)=99, then Max(99,10)=99, and 3 becomes Min(3,99)=3, then
                    // Max(3,10)=10.
                    mstFields[i].Value = Math.Max(Math.Min(currentProtocol.Exercise[i].MaskSampleTime, maxMaskSampleTime), minMaskSampleTimeIncl);
                    mstFields[i].Text = mstFields[i].Value.ToString();
                    mstFields[i].Enabled = !viewOnly;
                    // Only mirrors the record; the designer creates the exclude checkboxes
                    // disabled.
                    excludeFields[i].Checked = currentProtocol.Exercise[i].Exclude;
                }
                else
                {
                    mstFields[i].Text = string.Empty;
                    mstFields[i].Enabled = false;
                }
            }

            // The purge and ambient fields are filled only when the record has at least one
            // exercise; otherwise they are blanked and disabled along with the total test time.
            if ((currentProtocol != null) &&
                (currentProtocol.NumberOfExercises > 0))
            {
                MaskPurgeTimeField.Value = Math.Max(Math.Min(currentProtocol.MaskPurgeTime, maxMaskPurgeTime), minMaskPurgeTime);
                MaskPurgeTimeField.Enabled = !viewOnly;
                AmbientSampleTimeField.Value = Math.Max(Math.Min(currentProtocol.AmbientSampleTime, maxAmbientSampleTime), minAmbientSampleTime);
                AmbientSampleTimeField.Enabled = !viewOnly;
                AmbientSampleTimeField.Value = Math.Max(Math.Min(currentProtocol.AmbientSampleTime, maxAmbientSampleTime), minAmbientSampleTime);
                AmbientPurgeTimeField.Value = Math.Max(Math.Min(currentProtocol.AmbientPurgeTime, maxAmbientPurgeTime), minAmbientPurgeTime);
                AmbientPurgeTimeField.Enabled = !viewOnly;

                CalculateTotals();
            }
            else
            {
                MaskPurgeTimeField.Text = string.Empty;
                MaskPurgeTimeField.Enabled = false;
                AmbientSampleTimeField.Text = string.Empty;
                AmbientSampleTimeField.Enabled = false;
                AmbientPurgeTimeField.Text = string.Empty;
                AmbientPurgeTimeField.Enabled = false;
                FFProtSt_TxtTTT.Text = string.Empty;
            }
        }
        private void FFProtSt_BtnExit_Click(object sender, EventArgs e)
        {
            if (okToDiscardRecord() == true)
            {
                // With DialogResult set to None, the caller sees no OK result even if Save was
                // pressed before closing.
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                this.Close();
            }
        }

        private void FFProtSt_BtnSave_Click(object sender, EventArgs e)
        {
            // Overwrites the caller's record with the values now on screen. The dialog stays open,
            // and Save stays disabled until another change makes the record differ again.
            currentProtocol.Copy(editedRecord);
            FFProtSt_BtnSave.Enabled = false;
        }
        /// <summary>
        /// Prompts only when AnyEntryChanged is set and SaveProcess is not. In every case it clears
        /// AnyEntryChanged and disables Save afterwards.
        /// </summary>
        void SaveChanges()
        {
            if (AnyEntryChanged && !SaveProcess)
            {
                DialogResult result = MessageBox.Show(stringDBManager1.GetString(21),
                    stringDBManager1.GetString(124), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    FFProtSt_BtnSave_Click(null, null);
                }
            }
            AnyEntryChanged = false;
            FFProtSt_BtnSave.Enabled = false;
        }
        void CalculateTotals()
        {
            // Works on editedRecord, so the totals reflect the control values rather than the
            // stored record.
            ProtocolRecord protocol = editedRecord;
            int maskPurgeTime = protocol.MaskPurgeTime;
            int ambientPurgeTime = protocol.AmbientPurgeTime;
            int ambientSampleTime = protocol.AmbientSampleTime;

            int sum = 0;
            int duration = 0;

            int iX;

            // Writes one total per exercise into totalFields, so NumberOfExercises must not exceed
            // the twelve rows.
            for (iX = 0; iX < protocol.NumberOfExercises; iX++)
            {
                duration = protocol.ExerciseDuration(iX);
                totalFields[iX].Text = duration.ToString();
                sum += duration;
            }

            // The sum is in seconds; for example, 754 seconds gives a TimeSpan of 00:12:34, shown
            // as "12:34".
            TimeSpan ts = new TimeSpan(0, 0, sum);
            FFProtSt_TxtTTT.Text = ts.ToString(@"mm\:ss");
        }

        private void MaskSampleTime_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            NumericUpDown box = sender as NumericUpDown;
            if (box == null)
                return;
            // Gets the row from the control's name: "MaskSampleTime_3" splits into
            // "MaskSampleTime" and "3", giving index 2. Renaming the controls breaks this lookup.
            String[] numbers = box.Name.Split('_');
            int boxNumber = Convert.ToInt32(numbers[1]) - 1;

            bool dataOkay = true;
            try
            {

                int time = -1;

                // An empty Text leaves time at -1, which is below every minimum, so a blank field
                // is reported as out of range.
                if (!string.IsNullOrEmpty(box.Text))
                    time = Convert.ToInt32(box.Value);
                if ((currentProtocol.Exercise[boxNumber].Exclude && time < minMaskSampleTimeExcl) ||
                    (!currentProtocol.Exercise[boxNumber].Exclude && time < minMaskSampleTimeIncl) || time > maxMaskSampleTime)
                {
                    dataOkay = false;
                }
            }
            catch (Exception)
            {
                dataOkay = false;
            }
            if (!dataOkay)
            {
                string message = m_strMSTWarn;
                // Only the range shown in the message depends on the model. The name is compared
                // case-insensitively, and for that model the row's Exclude flag picks between two
                // ranges; all other models show 10-99.
                if (String.Compare(currentProtocol.Model, "8038_N95", true) == 0)
                {
                    if (currentProtocol.Exercise[boxNumber].Exclude)
                    {
                        message = m_strMSTWarn;
                        message += "21-99";
                        MessageBox.Show(message, m_strCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        message = m_strMSTWarn;
                        message += "50-99";
                        MessageBox.Show(message, m_strCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    message = m_strMSTWarn;
                    message += "10-99";
                    MessageBox.Show(message, m_strCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                e.Cancel = true;
            }
            e.Cancel = false;
        }


        /// <summary>
        /// Runs when focus leaves the mask purge field. It parses the displayed Text rather than
        /// Value, so non-numeric text throws inside the try and is reported like an out-of-range
        /// value. It only shows a warning; it does not change the value or hold focus.
        /// </summary>
        private void FFProtSt_TxtMPT_OnLeave(object sender, EventArgs e)
        {
            bool dataOkay = true;
            try
            {
                int time = -1;

                if (!string.IsNullOrEmpty(MaskPurgeTimeField.Text))
                    time = Convert.ToInt32(MaskPurgeTimeField.Text);
                if ((time < minMaskPurgeTime) || (time > maxMaskPurgeTime))
                {
                    dataOkay = false;
                }
            }
            catch (Exception)
            {
                dataOkay = false;
            }
            if (!dataOkay)
            {
                string message = stringDBManager1.GetString(1530);
                message += " ";
                message += "11-25";
                MessageBox.Show(message, m_strCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Same check as the mask purge handler, applied to the ambient sample time and its 5-99
        /// range.
        /// </summary>
        private void FFProtSt_TxtAST_OnLeave(object sender, EventArgs e)
        {
            bool dataOkay = true;
            try
            {
                int time = -1;

                if (!string.IsNullOrEmpty(AmbientSampleTimeField.Text))
                    time = Convert.ToInt32(AmbientSampleTimeField.Text);
                if ((time < minAmbientSampleTime) || (time > maxAmbientSampleTime))
                {
                    dataOkay = false;
                }
            }
            catch (Exception)
            {
                dataOkay = false;
            }
            if (!dataOkay)
            {
                string message = stringDBManager1.GetString(1531);
                message += " ";
                message += "5-99";
                MessageBox.Show(message, m_strCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Same check as the mask purge handler, applied to the ambient purge time and its 4-25
        /// range.
        /// </summary>
        private void FFProtSt_TxtAPT_OnLeave(object sender, EventArgs e)
        {
            bool dataOkay = true;
            try
            {
                int time = -1;

                if (!string.IsNullOrEmpty(AmbientPurgeTimeField.Text))
                    time = Convert.ToInt32(AmbientPurgeTimeField.Text);
                if ((time < minAmbientPurgeTime) || (time > maxAmbientPurgeTime))
                {
                    dataOkay = false;
                }
            }
            catch (Exception)
            {
                dataOkay = false;
            }
            if (!dataOkay)
            {
                string message = stringDBManager1.GetString(1532);
                message += " ";
                message += "4-25";
                MessageBox.Show(message, m_strCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Also wired to Validated on the three purge and ambient fields, so leaving any of them
        /// refreshes the totals.
        /// </summary>
        private void MaskSampleTime_Validated(object sender, EventArgs e)
        {
            CalculateTotals();
        }

        /// <summary>
        /// Shared by every timing field and by the fast-fit checkbox's CheckedChanged, so any edit
        /// recomputes the totals and the Save state together.
        /// </summary>
        private void TimingField_ValueChanged(object sender, EventArgs e)
        {
            CalculateTotals();
            CheckSaveEnable();
        }

        void CheckSaveEnable()
        {
            // Save is enabled only when the dialog is editable and the record rebuilt from the
            // controls differs from the stored one. Changing a value back to its stored setting
            // disables Save again.
            if ((viewOnly == true) ||
                    (currentProtocol.IsEqualTo(editedRecord) == true))
            {
                FFProtSt_BtnSave.Enabled = false;
            }
            else
            {
                FFProtSt_BtnSave.Enabled = (viewOnly == false);
            }
        }

        /// <summary>
        /// Returns true when there is nothing to lose or the user answers Yes. On No it moves focus
        /// to Save and returns false, and Exit keeps the dialog open.
        /// </summary>
        private bool okToDiscardRecord()
        {
            if ((viewOnly == false) &&
                (recordHasChanged == true))
            {
                DialogResult dialogResult = MessageBox.Show(stringDBManager1.GetString(21), stringDBManager1.GetString(28),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.No)
                {
                    FFProtSt_BtnSave.Focus();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// False when there is no record. Otherwise it compares a freshly built editedRecord with
        /// the stored one on each read.
        /// </summary>
        private bool recordHasChanged
        {
            get
            {
                return (currentProtocol != null) &&
                    (editedRecord.IsEqualTo(currentProtocol) == false);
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
    }
}
