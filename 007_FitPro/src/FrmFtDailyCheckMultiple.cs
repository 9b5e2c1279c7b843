/*
 * Hosts a DailyCheckControl that fills the dialog and runs the PortaCount daily check. The
 * constructor builds two DailyCheckParameters sets from the settings manager, one with N95Enabled
 * true and one with it false. It hands both sets to the control together with the PortaCount
 * manager and the current database. The control then drives the form through two events: a
 * settings request opens FrmFtDailyCheckTestSettings and pushes newly read parameter sets back
 * into the control, and an exit request closes the form. Load activates the control before
 * translating the form's text.
 */
using System;
using System.Windows.Forms;

using FitTestCommon;
using FitTestData;
using FitTestGUI;
using FitTestSettings;
using PortaCountModule;
using PortaCountIF;
using System.Globalization;
using TranslationConnector;

namespace FitPro
{
    public partial class FrmFtDailyCheckMultiple : Form
    {
        QuabeLix.TeldeviaStringDBManager stringManager = new QuabeLix.TeldeviaStringDBManager();
        FitProSettingsManager FPsetMgr = FitProSettingsManager.GetFitProSettingsManager();
        /// <summary>
        /// Fixed culture passed to every Convert call below, so stored settings are converted the
        /// same way whatever the user's regional settings are.
        /// </summary>
        CultureInfo culture = new CultureInfo("en-US");

        /// <summary>
        /// Created and docked to fill the form in the constructor; Load and both event handlers
        /// rely on it, so it must exist before the form loads.
        /// </summary>
        DailyCheckControl dailyCheckCtl = null;
        private bool _usingN95;

        public bool UsingN95
        {
            get { return _usingN95; }
            set { _usingN95 = value; }
        }

        public FrmFtDailyCheckMultiple(bool usingN95)
        {
            InitializeComponent();

            UsingN95 = usingN95;

            // DailyCheckParameters is filled field by field without new, which the compiler
            // accepts only for a struct whose fields are all assigned before it is passed on; a
            // new field in it needs a line here and in the settings handler.
            DailyCheckParameters ParameterSet99;
            DailyCheckParameters ParameterSetN95;

            ParameterSetN95.MinParticlePassLevel = Convert.ToInt32(FPsetMgr.set.DCN95MinAmbientParticleLevel, culture);
            ParameterSetN95.ZeroCountPassLevel = Convert.ToInt32(FPsetMgr.set.DCN95MaxParticlesZeroChk, culture);
            ParameterSetN95.MaxFFPassLevel = Convert.ToInt32(FPsetMgr.set.DCN95MaxFitFactorChk, culture);
            ParameterSetN95.N95Enabled = true;
            ParameterSetN95.MinFFLowLimit = Convert.ToDecimal(FPsetMgr.set.DCN95MinValveChkPassLevel, culture);
            ParameterSetN95.MinFFHighLimit = Convert.ToDecimal(FPsetMgr.set.DCN95MaxValveChkPassLevel, culture);
            ParameterSetN95.ClassifierLimit = Convert.ToDecimal(FPsetMgr.set.DCN95MaxClassifierLevel, culture);
            ParameterSetN95.HighConcLimit = FPsetMgr.set.HighConcentrationLimitN95;

            ParameterSet99.MinParticlePassLevel = Convert.ToInt32(FPsetMgr.set.DCMinAmbientParticleLevel, culture);
            ParameterSet99.ZeroCountPassLevel = Convert.ToInt32(FPsetMgr.set.DCMaxParticlesZeroChk, culture);
            ParameterSet99.MaxFFPassLevel = Convert.ToInt32(FPsetMgr.set.DCMaxFitFactorChk, culture);
            ParameterSet99.N95Enabled = false;
            ParameterSet99.MinFFLowLimit = Convert.ToDecimal(FPsetMgr.set.DCMinValveChkPassLevel, culture);
            ParameterSet99.MinFFHighLimit = Convert.ToDecimal(FPsetMgr.set.DCMaxValveChkPassLevel, culture);
            ParameterSet99.ClassifierLimit = Convert.ToDecimal(FPsetMgr.set.DCN95MaxClassifierLevel, culture);
            ParameterSet99.HighConcLimit = FPsetMgr.set.HighConcentrationLimitN99;


            // The 99 set goes in first and the N95 set second; after construction these sets
            // change only when the settings handler assigns new ones through Parameters and
            // ParametersN95.
            this.dailyCheckCtl = new DailyCheckControl(PortaCountManager.Instance, DatabaseManager.GetCurrentDatabase(), ParameterSet99, ParameterSetN95, true);


            // Add the control to the form
            Controls.Add(this.dailyCheckCtl);
            dailyCheckCtl.Dock = DockStyle.Fill;

            // Both events carry GuiTranslationEventArgs; the setting event uses its
            // TranslationPhrase as the N95 flag.
            dailyCheckCtl.DailyCheckSettingEvent +=
                    new EventHandler<GuiTranslationEventArgs>(dailyCheckCtl_DailyCheckSettingEvent);

            dailyCheckCtl.DailyCheckExitEvent +=
                new EventHandler<GuiTranslationEventArgs>(dailyCheckCtl_DailyCheckExitEvent);
        }

        /// <summary>
        /// Handling the Daily Check Setting Event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">GuiTranslationEventArgs e</param>
        void dailyCheckCtl_DailyCheckSettingEvent(object sender, GuiTranslationEventArgs e)
        {
            FrmFtDailyCheckTestSettings dcSetting = new FrmFtDailyCheckTestSettings();

            // Only the exact string "Y" selects N95 mode; "y", null or any other value opens the
            // settings dialog with UsingN95 false, since string == is case-sensitive.
            if (e.TranslationPhrase == "Y")
            {
                dcSetting.UsingN95 = true;
            }
            else
            {
                dcSetting.UsingN95 = false;
            }
            // Both flags are set before ShowDialog so the dialog has them when it opens.
            dcSetting.DisplayN95CheckBox = false;
            dcSetting.CalledFromDailyCheckTest = true;

            // ShowDialog blocks until the settings dialog closes, so everything below reads
            // whatever the settings manager holds after the dialog has finished.
            dcSetting.ShowDialog();

            DailyCheckParameters ParameterSet99;
            DailyCheckParameters ParameterSetN95;


            // Same setting-to-field mapping as in the constructor; a change to which setting feeds
            // which field has to be made in both places.
            ParameterSetN95.MinParticlePassLevel = Convert.ToInt32(FPsetMgr.set.DCN95MinAmbientParticleLevel, culture);
            ParameterSetN95.ZeroCountPassLevel = Convert.ToInt32(FPsetMgr.set.DCN95MaxParticlesZeroChk, culture);
            ParameterSetN95.MaxFFPassLevel = Convert.ToInt32(FPsetMgr.set.DCN95MaxFitFactorChk, culture);
            ParameterSetN95.N95Enabled = true;
            ParameterSetN95.MinFFLowLimit = Convert.ToDecimal(FPsetMgr.set.DCN95MinValveChkPassLevel, culture);
            ParameterSetN95.MinFFHighLimit = Convert.ToDecimal(FPsetMgr.set.DCN95MaxValveChkPassLevel, culture);
            ParameterSetN95.ClassifierLimit = Convert.ToDecimal(FPsetMgr.set.DCN95MaxClassifierLevel, culture);
            ParameterSetN95.HighConcLimit = FPsetMgr.set.HighConcentrationLimitN95;

            ParameterSet99.MinParticlePassLevel = Convert.ToInt32(FPsetMgr.set.DCMinAmbientParticleLevel, culture);
            ParameterSet99.ZeroCountPassLevel = Convert.ToInt32(FPsetMgr.set.DCMaxParticlesZeroChk, culture);
            ParameterSet99.MaxFFPassLevel = Convert.ToInt32(FPsetMgr.set.DCMaxFitFactorChk, culture);
            ParameterSet99.N95Enabled = false;
            ParameterSet99.MinFFLowLimit = Convert.ToDecimal(FPsetMgr.set.DCMinValveChkPassLevel, culture);
            ParameterSet99.MinFFHighLimit = Convert.ToDecimal(FPsetMgr.set.DCMaxValveChkPassLevel, culture);
            ParameterSet99.ClassifierLimit = Convert.ToDecimal(FPsetMgr.set.DCN95MaxClassifierLevel, culture);
            ParameterSet99.HighConcLimit = FPsetMgr.set.HighConcentrationLimitN99;

            dailyCheckCtl.Parameters = ParameterSet99;
            dailyCheckCtl.ParametersN95 = ParameterSetN95;

            // After the new sets are assigned, DCParameters is pointed at the non-N95 set,
            // whichever mode the dialog was opened in.
            dailyCheckCtl.DCParameters = dailyCheckCtl.Parameters;
        }

        /// <summary>
        /// Handling the Daily Check Exit Event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">GuiTranslationEventArgs e</param>
        void dailyCheckCtl_DailyCheckExitEvent(object sender, GuiTranslationEventArgs e)
        {
            // The control's exit request is the way this dialog is closed, since the form has no
            // control box of its own.
            this.Close();
        }

        private void FrmFtDailyCheckMultiple_TranslateFormEvent(object sender, GuiTranslationEventArgs e)
        {
            // Updates the given control's strings for the language code from the settings, using
            // the event's case-sensitivity flag.
            stringManager.AddAndUpdateStrings(e.TranslationControl, e.CaseSensitive, FPsetMgr.set.LanguageCode);
        }



        private void FrmFtDailyCheckMultiple_Load(object sender, EventArgs e)
        {
            // The control is activated first, then the form's text is translated.
            this.dailyCheckCtl.Activate();
            this.TranslateForm();
        }
    }
}
