/*
 * Edits three daily-check thresholds that are stored as strings in the shared settings object: a
 * minimum ambient particle level, a zero-check maximum and a maximum fit factor check, with a
 * separate stored set for N95 mode chosen by UsingN95. The caller sets the public flags before
 * showing the form. Load then localizes the strings, builds the culture used for number parsing
 * and fills the boxes through GetDefaultSettings. Typing marks the form dirty and enables Save.
 * Save runs the three range validators in order and writes the box texts back only if all of them
 * pass; toggling the N95 checkbox reloads the other set, and Exit prompts while edits are pending.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using FitTestData;

namespace FitPro
{
/// <summary>
/// Until Save copies them into the settings object, edits exist only in the three text boxes. Load
/// reads the public flags once, so they must be set before the form is shown.
/// </summary>
public class FrmFtDailyCheckTestSettings : Form
{
    // Instance Variables
    FrmMainWindow refPtr = (FrmMainWindow)Application.OpenForms[0];
    /// <summary>
    /// Used here only for the language code in Load; the other methods fetch their own reference
    /// through GetFitProSettingsManager.
    /// </summary>
    FitProSettingsManager FPsetMgr = FitProSettingsManager.instance;
    /// <summary>
    /// When false, Load hides the N95 checkbox, so the mode passed in through UsingN95 cannot be
    /// switched from this form.
    /// </summary>
    public bool DisplayN95CheckBox = true;
    /// <summary>
    /// Dirty flag that every text change sets; it is cleared after Load, a mode switch or a
    /// successful save, and Exit asks before closing only while it is true.
    /// </summary>
    bool m_anyEntryChanged;
    /// <summary>
    /// Selects which of the two stored sets of three values is shown, validated and written; the
    /// caller may preset it, and the checkbox handler overwrites it.
    /// </summary>
    public bool UsingN95;
    /// <summary>
    /// When true, Load disables the N95 checkbox, which locks the mode for the life of the form.
    /// </summary>
    public bool CalledFromDailyCheckTest = false;
    /// <summary>
    /// Culture built in Load from the language code; every Convert call in the validators parses
    /// with it, so Load must have run before Save.
    /// </summary>
    IFormatProvider ciNumFormat;

    private IContainer components = null;
    private Button FFDlySet_btnSave;
    private Button FFDlySet_btnExit;
    private GroupBox FFDlySet_grpBx1;
    private GroupBox FFDlySet_grpBx2;
    private GroupBox FFDlySet_grpBx3;
    private Button FFDlySet_btnReset1;
    private Label FFDlySet_lbl1;
    private Button FFDlySet_btnReset2;
    private Label FFDlySet_lbl2;
    private Button FFDlySet_btnReset3;
    private Label FFDlySet_lbl3;
    private TextBox FFDlySet_txtBx1;
    private TextBox FFDlySet_txtBx2;
    private TextBox FFDlySet_txtBx3;
    private QuabeLix.TeldeviaStringDBManager stringDBManager1;
    private CheckBox FFDlySet_ChkUsingN95;

    #region Constructors and Destructors

    public FrmFtDailyCheckTestSettings()
    {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion

	#region Events
    /// <summary>
    /// Order matters here. Assigning Checked can raise CheckedChanged, and GetDefaultSettings fills
    /// the boxes, which raises each TextChanged and marks the form dirty, so the dirty flag and the
    /// Save button are reset last.
    /// </summary>
    private void FrmFtDailyCheckTestSettings_Load(object sender, EventArgs e)
    {
        // Update the GUI strings once before the screen is shown
        stringDBManager1.UpdateStringsOneTime(this, true, FPsetMgr.set.LanguageCode);

        // Account for the different languages and their separators,
        // which in turn also requires the number parsing to use the same separator
        string localeId = stringDBManager1.GetLocaleString(FPsetMgr.set.LanguageCode);
        // Example: under a culture whose decimal separator is a comma, "2,5" parses as 2.5 in the
        // validators, and the string limits are parsed with the same culture.
        this.ciNumFormat = new CultureInfo(localeId);

        if (!DisplayN95CheckBox)
        {
            FFDlySet_ChkUsingN95.Visible = false;
        }
        FFDlySet_ChkUsingN95.Checked = UsingN95;
        GetDefaultSettings();
        // In N95 mode the third value still loads and is still validated, but it cannot be edited
        // here, so Save passes only if the stored value equals the fixed N95 constant.
        if (UsingN95)
        {
            this.Text = stringDBManager1.GetString("DAILYCHECK_SETTINGS_N95");
            this.Update();
            FFDlySet_txtBx3.Enabled = false;
            FFDlySet_btnReset3.Enabled = false;
        }
        // The N95 checkbox cannot be changed when called from the Daily Check test.
        if (CalledFromDailyCheckTest)
        {
            FFDlySet_ChkUsingN95.Enabled = false;
        }
        else
        {
            FFDlySet_ChkUsingN95.Enabled = true;
        }

        m_anyEntryChanged = false;
        FFDlySet_btnSave.Enabled = false;
    }
	
    /// <summary>
    /// While edits are pending the user is asked. On No, SaveChangesToSettings runs, and it leaves
    /// Save enabled only when a validation failed, so an enabled Save means nothing was written and
    /// the form stays open. Yes, or having no pending edits, closes without saving.
    /// </summary>
    private void FFDlySet_btnExit_Click(object sender, EventArgs e)
    {
        DialogResult answer;
        if (m_anyEntryChanged)
        {
            answer = MessageBox.Show(stringDBManager1.GetString(21), stringDBManager1.GetString("Daily Check"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (answer == DialogResult.No)
            {
                SaveChangesToSettings();
                if (FFDlySet_btnSave.Enabled)
                {
                    // SaveChangesToSettings cleared the flag before validating, so it is set again
                    // here to keep the later prompt.
                    m_anyEntryChanged = true;
                    return;
                }
            }
        }
        m_anyEntryChanged = false;
        this.Close();
    }

    private void FFDlySet_btnSave_Click(object sender, EventArgs e)
    {
        SaveChangesToSettings();
    }

    /// <summary>
    /// Copies the stored strings for the current mode into the boxes and sets the hint labels,
    /// without parsing them. Each assignment raises TextChanged, so callers must clear the dirty
    /// flag and disable Save afterwards.
    /// </summary>
    public void GetDefaultSettings()
    {
         FitProSettingsManager FPsetMgr = FitProSettingsManager.GetFitProSettingsManager();

        if(UsingN95)
        {
            FFDlySet_txtBx1.Text = FPsetMgr.set.DCN95MinAmbientParticleLevel;
            FFDlySet_txtBx2.Text = FPsetMgr.set.DCN95MaxParticlesZeroChk;
            FFDlySet_txtBx3.Text = FPsetMgr.set.DCN95MaxFitFactorChk;
            FFDlySet_lbl1.Text = stringDBManager1.GetString("VALUE_GTEQ_30");
            FFDlySet_lbl2.Text = stringDBManager1.GetString("VALUE_ONE_TO_THIRTY");
            // The third box gets no hint in N95 mode, where Load and the checkbox handler disable
            // that box.
            FFDlySet_lbl3.Text = "";
        }
        else
        {
            FFDlySet_txtBx1.Text = FPsetMgr.set.DCMinAmbientParticleLevel;
            FFDlySet_txtBx2.Text = FPsetMgr.set.DCMaxParticlesZeroChk;
            FFDlySet_txtBx3.Text = FPsetMgr.set.DCMaxFitFactorChk;
            FFDlySet_lbl1.Text = stringDBManager1.GetString("VALUE_GTEQ_1000");
            FFDlySet_lbl2.Text = stringDBManager1.GetString("VALUE_ONE_TO_THIRTY");
            FFDlySet_lbl3.Text = stringDBManager1.GetString("VALUE_GTEQ_10000");
        }

    }
    #endregion

	#region Save/Reset Info

    /// <summary>
    /// Validates the boxes in form order and stops at the first failure, focusing that box and
    /// leaving Save enabled. Settings are written only after all three checks pass, so a partial
    /// write cannot happen. On success Save is disabled, which the Exit handler reads as its
    /// success signal.
    /// </summary>
    private void SaveChangesToSettings()
    {
        this.UseWaitCursor = true;
        m_anyEntryChanged = false;
        FitProSettingsManager FPsetMgr = FitProSettingsManager.GetFitProSettingsManager();

        if (!ValidatePCLevel())
        {
            FFDlySet_txtBx1.Focus();
            // Resetting the dialog result to None keeps a modal showing open after a failed check.
            this.DialogResult = DialogResult.None;
            this.UseWaitCursor = false;
            return;
        }

        if (!ValidateZCLevel())
        {
            FFDlySet_txtBx2.Focus();
            this.DialogResult = DialogResult.None;
            this.UseWaitCursor = false;
            return;
        }

        if (!ValidateMFFCLevel())
        {
            FFDlySet_txtBx3.Focus();
            this.DialogResult = DialogResult.None;
            this.UseWaitCursor = false;
            return;
        }
        
        // The raw box text is stored, so any formatting that parsed, such as a leading zero in
        // "0050", is kept as typed.
        if (UsingN95)
        {
            FPsetMgr.set.DCN95MinAmbientParticleLevel = FFDlySet_txtBx1.Text;
            FPsetMgr.set.DCN95MaxParticlesZeroChk = FFDlySet_txtBx2.Text;
            FPsetMgr.set.DCN95MaxFitFactorChk = FFDlySet_txtBx3.Text;
        }
        else
        {
            FPsetMgr.set.DCMinAmbientParticleLevel = FFDlySet_txtBx1.Text;
            FPsetMgr.set.DCMaxParticlesZeroChk = FFDlySet_txtBx2.Text;
            FPsetMgr.set.DCMaxFitFactorChk = FFDlySet_txtBx3.Text;
        }

        m_anyEntryChanged = false;
        FFDlySet_btnSave.Enabled = false;
        this.UseWaitCursor = false;
    }

    /// <summary>
    /// Parses the first box with ciNumFormat and checks it against a floor and a ceiling. The N95
    /// limits are numeric constants, while the standard limits are strings parsed in the same
    /// culture. The bounds are inclusive, because only &lt; and &gt; fail. Empty or non-numeric
    /// text throws FormatException, and either caught exception is shown by its message and fails
    /// the check.
    /// </summary>
    private bool ValidatePCLevel()
    {
        string sPcLevel = FFDlySet_txtBx1.Text;
        if (UsingN95)
        {
            try
            {
                // Min AAP level is 30 ppc for N95
                if (Convert.ToDouble(sPcLevel, ciNumFormat) < FitProConstants.MIN_N95_PC_FF)
                {
                    MessageBox.Show(stringDBManager1.GetString("PARTICLE_CHECK_SETTING_RANGE_ERROR"), stringDBManager1.GetString(103),
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                // Ceiling for AAP level
                if (Convert.ToDouble(sPcLevel, ciNumFormat) > FitProConstants.MAX_N95_PC_FF)
                {
                    MessageBox.Show(stringDBManager1.GetString("PARTICLE_CHECK_SETTING_RANGE_ERROR"), stringDBManager1.GetString(103),
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            catch (FormatException ef1)
            {
                MessageBox.Show(ef1.Message);
                return false;
            }
            catch (OverflowException over1)
            {
                MessageBox.Show(over1.Message);
                return false;
            }
        }
        else
        {
            try
            {
                if (Convert.ToDouble(sPcLevel, ciNumFormat) < Convert.ToDouble(FitProConstants.PCMINIMUM, ciNumFormat))
                {
                    MessageBox.Show(stringDBManager1.GetString("PARTICLE_CHECK_SETTING_RANGE_ERROR"), stringDBManager1.GetString(103),
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                // Ceiling for AAP level
                if (Convert.ToDouble(sPcLevel, ciNumFormat) > Convert.ToDouble(FitProConstants.PCMAXIMUM, ciNumFormat))
                {
                    MessageBox.Show(stringDBManager1.GetString("PARTICLE_CHECK_SETTING_RANGE_ERROR"), stringDBManager1.GetString(103),
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            catch (FormatException ef1)
            {
                MessageBox.Show(ef1.Message);
                return false;
            }
            catch (OverflowException over1)
            {
                MessageBox.Show(over1.Message);
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Uses the same parse-and-range scheme for the second box, with one message for either bound.
    /// MaxLength 2 caps typed entries at two characters, so typed digits never exceed 99, but text
    /// set by code, such as a stored value, is not limited by MaxLength.
    /// </summary>
    private bool ValidateZCLevel()
    {
        string sZcLevel = FFDlySet_txtBx2.Text;
        if (UsingN95)
        {
            try
            {
                // ZC Max is 30
                if (Convert.ToDouble(sZcLevel, ciNumFormat) < FitProConstants.MIN_N95_ZC_FF || Convert.ToDouble(sZcLevel, ciNumFormat) > FitProConstants.MAX_N95_ZC_FF)
                {
                    MessageBox.Show(stringDBManager1.GetString(1649), stringDBManager1.GetString(103),
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            catch (FormatException ef1)
            {
                MessageBox.Show(ef1.Message);
                return false;
            }
            catch (OverflowException over1)
            {
                MessageBox.Show(over1.Message);
                return false;
            }
        }
        else
        {
            try
            {
                if (Convert.ToDouble(sZcLevel, ciNumFormat) < Convert.ToDouble(FitProConstants.ZCMINIMUM, ciNumFormat) || Convert.ToDouble(sZcLevel, ciNumFormat) > Convert.ToDouble(FitProConstants.ZCMAXIMUM, ciNumFormat))
                {
                    MessageBox.Show(stringDBManager1.GetString(1649), stringDBManager1.GetString(103),
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            catch (FormatException ef1)
            {
                MessageBox.Show(ef1.Message);
                return false;
            }
            catch (OverflowException over1)
            {
                MessageBox.Show(over1.Message);
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// In N95 mode the value must equal the constant exactly and is parsed as an integer, so text
    /// with a fractional part such as "12.5" throws FormatException rather than failing a range
    /// test. Standard mode applies an inclusive double range like the other checks.
    /// </summary>
    private bool ValidateMFFCLevel()
    {
        string sMffcLevel = FFDlySet_txtBx3.Text;
        if (UsingN95)
        {
            try
            {
                if (Convert.ToInt32(sMffcLevel, ciNumFormat) != FitProConstants.MAX_FF_N95_VALUE)
                {
                    MessageBox.Show(stringDBManager1.GetString("MAX_FF_CHECK_SETTING_RANGE_ERROR"), stringDBManager1.GetString(103),
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            catch (FormatException ef1)
            {
                MessageBox.Show(ef1.Message);
                return false;
            }
            catch (OverflowException over1)
            {
                MessageBox.Show(over1.Message);
                return false;
            }
        }
        else
        {
            try
            {
                if (Convert.ToDouble(sMffcLevel, ciNumFormat) < Convert.ToDouble(FitProConstants.MFFMINIMUM, ciNumFormat)
                    || Convert.ToDouble(sMffcLevel, ciNumFormat) > Convert.ToDouble(FitProConstants.MFFMAXIMUM, ciNumFormat))
                {
                    MessageBox.Show(stringDBManager1.GetString("MAX_FF_CHECK_SETTING_RANGE_ERROR"), stringDBManager1.GetString(103),
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            catch (FormatException ef1)
            {
                MessageBox.Show(ef1.Message);
                return false;
            }
            catch (OverflowException over1)
            {
                MessageBox.Show(over1.Message);
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// When IsNumber rejects the text, the box is filtered through Utils. Writing a different text
    /// back raises TextChanged again, so this handler reruns on the filtered string. Any change,
    /// including those made by GetDefaultSettings and the Reset buttons, enables Save and marks the
    /// form dirty.
    /// </summary>
    private void FFDlySet_txtBx1_TextChanged(object sender, EventArgs e)
    {
        Utils utilObj = Utils.instance;
        string str = FFDlySet_txtBx1.Text;
        //validate input
        if (!utilObj.IsNumber(str))
        {
            utilObj.RemoveNonDigits(ref str);
            FFDlySet_txtBx1.Text = str;
        }
        FFDlySet_btnSave.Enabled = true;
        m_anyEntryChanged = true;
    }

    /// <summary>
    /// Same filtering and dirty marking as the first box, for the zero-check value.
    /// </summary>
    private void FFDlySet_txtBx2_TextChanged(object sender, EventArgs e)
    {
        Utils utilObj = Utils.instance;
        string str = FFDlySet_txtBx2.Text;
        //validate input
        if (!utilObj.IsNumber(str))
        {
            utilObj.RemoveNonDigits(ref str);
            FFDlySet_txtBx2.Text = str;
        }
        FFDlySet_btnSave.Enabled = true;
        m_anyEntryChanged = true;
    }

    /// <summary>
    /// Same filtering and dirty marking as the first box, for the fit factor value.
    /// </summary>
    private void FFDlySet_txtBx3_TextChanged(object sender, EventArgs e)
    {
        Utils utilObj = Utils.instance;
        string str = FFDlySet_txtBx3.Text;
        //validate input
        if (!utilObj.IsNumber(str))
        {
            utilObj.RemoveNonDigits(ref str);
            FFDlySet_txtBx3.Text = str;
        }
        FFDlySet_btnSave.Enabled = true;
        m_anyEntryChanged = true;
    }
	#endregion
	#region Reset Buttons and Checkbox options

    /// <summary>
    /// Puts the mode's default text in the box without saving anything. The resulting TextChanged
    /// enables Save, so the default still has to be saved to take effect.
    /// </summary>
    private void FFDlySet_btnReset1_Click(object sender, EventArgs e)
    {
        FitProSettingsManager FPsetMgr = FitProSettingsManager.GetFitProSettingsManager();
        if (UsingN95)
        {
            FFDlySet_txtBx1.Text = FitProConstants.N95PCDEFAULT;
        }
        else
        {
            FFDlySet_txtBx1.Text = FitProConstants.PCDEFAULT;
        }
    }

    /// <summary>
    /// Same reset for the zero-check box; the value is only written to settings by a later Save.
    /// </summary>
    private void FFDlySet_btnReset2_Click(object sender, EventArgs e)
    {
        if (UsingN95)
        {
            FFDlySet_txtBx2.Text = FitProConstants.N95ZCDEFAULT;
        }
        else
        {
            FFDlySet_txtBx2.Text = FitProConstants.ZCDEFAULT;
        }
    }

    /// <summary>
    /// Same reset for the fit factor box; in N95 mode Load and the checkbox handler disable this
    /// button.
    /// </summary>
    private void FFDlySet_btnReset3_Click(object sender, EventArgs e)
    {
        if (UsingN95)
        {
            FFDlySet_txtBx3.Text = FitProConstants.N95MFFDEFAULT;
        }
        else
        {
            FFDlySet_txtBx3.Text = FitProConstants.MFFDEFAULT;
        }
    }

    /// <summary>
    /// Switching mode reloads the boxes from the other stored set, so unsaved edits are dropped
    /// without a prompt. The dirty flag is cleared last because the reload itself raised
    /// TextChanged. This handler also runs when Load assigns Checked a value different from its
    /// current one.
    /// </summary>
    private void FFDlySet_ChkUsingN95_CheckedChanged(object sender, EventArgs e)
    {
        if (FFDlySet_ChkUsingN95.Checked)
        {
            UsingN95 = true;
        }
        else
        {
            UsingN95 = false;
        }
        GetDefaultSettings();
        FFDlySet_txtBx3.Enabled = !UsingN95;
        FFDlySet_btnReset3.Enabled = !UsingN95;
        m_anyEntryChanged = false;
        FFDlySet_btnSave.Enabled = false;
    }

    /// <summary>
    /// Marks the form dirty and enables Save, like the text handlers.
    /// </summary>
    private void FFDlySet_TbxVCMin_ValueChanged(object sender, EventArgs e)
    {
        FFDlySet_btnSave.Enabled = true;
        m_anyEntryChanged = true;
    }

    private void FFDlySet_TbxVCMax_ValueChanged(object sender, EventArgs e)
    {
        FFDlySet_btnSave.Enabled = true;
        m_anyEntryChanged = true;
    }

    #endregion

    #region Windows Form Designer generated code

    /// <summary>
    /// Designer layout. Save starts disabled here, and the label texts set here are replaced by
    /// GetDefaultSettings during Load. stringDBManager1 gets its translation file name here, before
    /// Load asks it for strings.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFtDailyCheckTestSettings));
        this.FFDlySet_btnSave = new System.Windows.Forms.Button();
        this.FFDlySet_btnExit = new System.Windows.Forms.Button();
        this.FFDlySet_grpBx1 = new System.Windows.Forms.GroupBox();
        this.FFDlySet_txtBx1 = new System.Windows.Forms.TextBox();
        this.FFDlySet_btnReset1 = new System.Windows.Forms.Button();
        this.FFDlySet_lbl1 = new System.Windows.Forms.Label();
        this.FFDlySet_grpBx2 = new System.Windows.Forms.GroupBox();
        this.FFDlySet_txtBx2 = new System.Windows.Forms.TextBox();
        this.FFDlySet_btnReset2 = new System.Windows.Forms.Button();
        this.FFDlySet_lbl2 = new System.Windows.Forms.Label();
        this.FFDlySet_grpBx3 = new System.Windows.Forms.GroupBox();
        this.FFDlySet_txtBx3 = new System.Windows.Forms.TextBox();
        this.FFDlySet_btnReset3 = new System.Windows.Forms.Button();
        this.FFDlySet_lbl3 = new System.Windows.Forms.Label();
        this.FFDlySet_ChkUsingN95 = new System.Windows.Forms.CheckBox();
        this.stringDBManager1 = new QuabeLix.TeldeviaStringDBManager();
        this.FFDlySet_grpBx1.SuspendLayout();
        this.FFDlySet_grpBx2.SuspendLayout();
        this.FFDlySet_grpBx3.SuspendLayout();
        this.SuspendLayout();
        // 
        // FFDlySet_btnSave
        // 
        this.FFDlySet_btnSave.Enabled = false;
        this.FFDlySet_btnSave.Location = new System.Drawing.Point(263, 413);
        this.FFDlySet_btnSave.Name = "FFDlySet_btnSave";
        this.FFDlySet_btnSave.Size = new System.Drawing.Size(75, 23);
        this.FFDlySet_btnSave.TabIndex = 4;
        this.FFDlySet_btnSave.Text = "&Save";
        this.FFDlySet_btnSave.UseVisualStyleBackColor = true;
        this.FFDlySet_btnSave.Click += new System.EventHandler(this.FFDlySet_btnSave_Click);
        // 
        // FFDlySet_btnExit
        // 
        this.FFDlySet_btnExit.Location = new System.Drawing.Point(344, 413);
        this.FFDlySet_btnExit.Name = "FFDlySet_btnExit";
        this.FFDlySet_btnExit.Size = new System.Drawing.Size(75, 23);
        this.FFDlySet_btnExit.TabIndex = 5;
        this.FFDlySet_btnExit.Text = "&Exit";
        this.FFDlySet_btnExit.UseVisualStyleBackColor = true;
        this.FFDlySet_btnExit.Click += new System.EventHandler(this.FFDlySet_btnExit_Click);
        // 
        // FFDlySet_grpBx1
        // 
        this.FFDlySet_grpBx1.Controls.Add(this.FFDlySet_txtBx1);
        this.FFDlySet_grpBx1.Controls.Add(this.FFDlySet_btnReset1);
        this.FFDlySet_grpBx1.Controls.Add(this.FFDlySet_lbl1);
        this.FFDlySet_grpBx1.Location = new System.Drawing.Point(24, 23);
        this.FFDlySet_grpBx1.Name = "FFDlySet_grpBx1";
        this.FFDlySet_grpBx1.Size = new System.Drawing.Size(395, 94);
        this.FFDlySet_grpBx1.TabIndex = 0;
        this.FFDlySet_grpBx1.TabStop = false;
        this.FFDlySet_grpBx1.Text = "Minimum ambient particle level";
        // 
        // FFDlySet_txtBx1
        // 
        this.FFDlySet_txtBx1.Location = new System.Drawing.Point(62, 30);
        this.FFDlySet_txtBx1.MaxLength = 6;
        this.FFDlySet_txtBx1.Name = "FFDlySet_txtBx1";
        this.FFDlySet_txtBx1.Size = new System.Drawing.Size(76, 20);
        this.FFDlySet_txtBx1.TabIndex = 0;
        this.FFDlySet_txtBx1.TextChanged += new System.EventHandler(this.FFDlySet_txtBx1_TextChanged);
        // 
        // FFDlySet_btnReset1
        // 
        this.FFDlySet_btnReset1.Location = new System.Drawing.Point(157, 30);
        this.FFDlySet_btnReset1.Name = "FFDlySet_btnReset1";
        this.FFDlySet_btnReset1.Size = new System.Drawing.Size(75, 20);
        this.FFDlySet_btnReset1.TabIndex = 1;
        this.FFDlySet_btnReset1.Text = "Reset";
        this.FFDlySet_btnReset1.UseVisualStyleBackColor = true;
        this.FFDlySet_btnReset1.Click += new System.EventHandler(this.FFDlySet_btnReset1_Click);
        // 
        // FFDlySet_lbl1
        // 
        this.FFDlySet_lbl1.AutoSize = true;
        this.FFDlySet_lbl1.Location = new System.Drawing.Point(62, 69);
        this.FFDlySet_lbl1.Name = "FFDlySet_lbl1";
        this.FFDlySet_lbl1.Size = new System.Drawing.Size(116, 13);
        this.FFDlySet_lbl1.TabIndex = 0;
        this.FFDlySet_lbl1.Text = "Value must be >= 1000";
        // 
        // FFDlySet_grpBx2
        // 
        this.FFDlySet_grpBx2.Controls.Add(this.FFDlySet_txtBx2);
        this.FFDlySet_grpBx2.Controls.Add(this.FFDlySet_btnReset2);
        this.FFDlySet_grpBx2.Controls.Add(this.FFDlySet_lbl2);
        this.FFDlySet_grpBx2.Location = new System.Drawing.Point(24, 134);
        this.FFDlySet_grpBx2.Name = "FFDlySet_grpBx2";
        this.FFDlySet_grpBx2.Size = new System.Drawing.Size(395, 94);
        this.FFDlySet_grpBx2.TabIndex = 1;
        this.FFDlySet_grpBx2.TabStop = false;
        this.FFDlySet_grpBx2.Text = "Zero Check: Maximum particles allowed in 30 s";
        // 
        // FFDlySet_txtBx2
        // 
        this.FFDlySet_txtBx2.Location = new System.Drawing.Point(62, 32);
        this.FFDlySet_txtBx2.MaxLength = 2;
        this.FFDlySet_txtBx2.Name = "FFDlySet_txtBx2";
        this.FFDlySet_txtBx2.Size = new System.Drawing.Size(76, 20);
        this.FFDlySet_txtBx2.TabIndex = 0;
        this.FFDlySet_txtBx2.TextChanged += new System.EventHandler(this.FFDlySet_txtBx2_TextChanged);
        // 
        // FFDlySet_btnReset2
        // 
        this.FFDlySet_btnReset2.Location = new System.Drawing.Point(157, 32);
        this.FFDlySet_btnReset2.Name = "FFDlySet_btnReset2";
        this.FFDlySet_btnReset2.Size = new System.Drawing.Size(75, 20);
        this.FFDlySet_btnReset2.TabIndex = 1;
        this.FFDlySet_btnReset2.Text = "Reset";
        this.FFDlySet_btnReset2.UseVisualStyleBackColor = true;
        this.FFDlySet_btnReset2.Click += new System.EventHandler(this.FFDlySet_btnReset2_Click);
        // 
        // FFDlySet_lbl2
        // 
        this.FFDlySet_lbl2.AutoSize = true;
        this.FFDlySet_lbl2.Location = new System.Drawing.Point(62, 68);
        this.FFDlySet_lbl2.Name = "FFDlySet_lbl2";
        this.FFDlySet_lbl2.Size = new System.Drawing.Size(113, 13);
        this.FFDlySet_lbl2.TabIndex = 0;
        this.FFDlySet_lbl2.Text = "Value must be 1 to 30 ";
        // 
        // FFDlySet_grpBx3
        // 
        this.FFDlySet_grpBx3.Controls.Add(this.FFDlySet_txtBx3);
        this.FFDlySet_grpBx3.Controls.Add(this.FFDlySet_btnReset3);
        this.FFDlySet_grpBx3.Controls.Add(this.FFDlySet_lbl3);
        this.FFDlySet_grpBx3.Location = new System.Drawing.Point(24, 245);
        this.FFDlySet_grpBx3.Name = "FFDlySet_grpBx3";
        this.FFDlySet_grpBx3.Size = new System.Drawing.Size(395, 94);
        this.FFDlySet_grpBx3.TabIndex = 2;
        this.FFDlySet_grpBx3.TabStop = false;
        this.FFDlySet_grpBx3.Text = "Max Fit Factor check: Minimum Fit Factor";
        // 
        // FFDlySet_txtBx3
        // 
        this.FFDlySet_txtBx3.Location = new System.Drawing.Point(62, 34);
        this.FFDlySet_txtBx3.MaxLength = 6;
        this.FFDlySet_txtBx3.Name = "FFDlySet_txtBx3";
        this.FFDlySet_txtBx3.Size = new System.Drawing.Size(76, 20);
        this.FFDlySet_txtBx3.TabIndex = 0;
        this.FFDlySet_txtBx3.TextChanged += new System.EventHandler(this.FFDlySet_txtBx3_TextChanged);
        // 
        // FFDlySet_btnReset3
        // 
        this.FFDlySet_btnReset3.Location = new System.Drawing.Point(157, 32);
        this.FFDlySet_btnReset3.Name = "FFDlySet_btnReset3";
        this.FFDlySet_btnReset3.Size = new System.Drawing.Size(75, 20);
        this.FFDlySet_btnReset3.TabIndex = 1;
        this.FFDlySet_btnReset3.Text = "Reset";
        this.FFDlySet_btnReset3.UseVisualStyleBackColor = true;
        this.FFDlySet_btnReset3.Click += new System.EventHandler(this.FFDlySet_btnReset3_Click);
        // 
        // FFDlySet_lbl3
        // 
        this.FFDlySet_lbl3.AutoSize = true;
        this.FFDlySet_lbl3.Location = new System.Drawing.Point(62, 70);
        this.FFDlySet_lbl3.Name = "FFDlySet_lbl3";
        this.FFDlySet_lbl3.Size = new System.Drawing.Size(125, 13);
        this.FFDlySet_lbl3.TabIndex = 0;
        this.FFDlySet_lbl3.Text = "Value must be >= 10,000";
        // 
        // FFDlySet_ChkUsingN95
        // 
        this.FFDlySet_ChkUsingN95.AutoSize = true;
        this.FFDlySet_ChkUsingN95.Location = new System.Drawing.Point(24, 359);
        this.FFDlySet_ChkUsingN95.Name = "FFDlySet_ChkUsingN95";
        this.FFDlySet_ChkUsingN95.Size = new System.Drawing.Size(168, 17);
        this.FFDlySet_ChkUsingN95.TabIndex = 3;
        this.FFDlySet_ChkUsingN95.Text = "Daily Check settings for *N95*";
        this.FFDlySet_ChkUsingN95.UseVisualStyleBackColor = true;
        this.FFDlySet_ChkUsingN95.CheckedChanged += new System.EventHandler(this.FFDlySet_ChkUsingN95_CheckedChanged);
        // 
        // stringDBManager1
        // 
        this.stringDBManager1.CaseSensitive = true;
        this.stringDBManager1.LanguageIdx = 0;
        this.stringDBManager1.SkipWhiteSpace = true;
        this.stringDBManager1.TranslationFileName = "xlation.data.tbl";
        // 
        // FrmFtDailyCheckTestSettings
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoSize = true;
        this.ClientSize = new System.Drawing.Size(442, 467);
        this.ControlBox = false;
        this.Controls.Add(this.FFDlySet_ChkUsingN95);
        this.Controls.Add(this.FFDlySet_grpBx3);
        this.Controls.Add(this.FFDlySet_grpBx2);
        this.Controls.Add(this.FFDlySet_grpBx1);
        this.Controls.Add(this.FFDlySet_btnExit);
        this.Controls.Add(this.FFDlySet_btnSave);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Name = "FrmFtDailyCheckTestSettings";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Daily Check Settings";
        this.Load += new System.EventHandler(this.FrmFtDailyCheckTestSettings_Load);
        this.FFDlySet_grpBx1.ResumeLayout(false);
        this.FFDlySet_grpBx1.PerformLayout();
        this.FFDlySet_grpBx2.ResumeLayout(false);
        this.FFDlySet_grpBx2.PerformLayout();
        this.FFDlySet_grpBx3.ResumeLayout(false);
        this.FFDlySet_grpBx3.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion

}
}
