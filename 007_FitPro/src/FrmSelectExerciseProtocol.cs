/*
 * A dialog that asks the user to choose a default exercise protocol and, optionally, the interface
 * language. On load, it creates one radio button and one description label per default protocol,
 * translates the form, and then fills the language combo box. Selecting the stored language there
 * raises the change handler, which switches the string table, saves LanguageCode to settings and
 * sets the thread culture. Next saves the checked protocol's name as the default and writes the
 * settings to the INI file; Exit closes with Cancel.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using FitTestData;
using TranslationConnector;


namespace FitPro
{
    public class FrmSelectExerciseProtocol : Form
    {
        /// <summary>
        /// Language index into the string manager; it is kept equal to the combo box index.
        /// </summary>
        private int LanguageIdx; // Current language index (from the file)
        /// <summary>
        /// radioButtons and labels are parallel: entry i of each belongs to protocol i of the list.
        /// </summary>
        private RadioButton[] radioButtons;  // one per default protocol
        private Label[] labels;              // radio button decriptions

        private FitProSettingsManager FPsetMgr = FitProSettingsManager.GetFitProSettingsManager();

        private System.ComponentModel.IContainer components = null;
        private Label selProtocolLabel;
        private Button FSEP_BtnExit;
        private Button FSEP_BtnNext;
        private GroupBox groupBoxLanguage;
        private ComboBox FFGlbOpt_CbxLangChoice;
        private QuabeLix.TeldeviaStringDBManager stringDBManager1;

        /////////////////////////
        // Public Methods
        /////////////////////////

        public FrmSelectExerciseProtocol()
        {
            InitializeComponent();            
        }

        private void FrmSelectExerciseProtocol_Load(object sender, EventArgs e)
        {
            List<string[]> list = DefaultProtocolSettings.GetNamesAndDescriptionsOfDefaultProtocols();
            AddProtocolRadioButtonsAnddescriptions(list);


            this.TranslateForm();
            SetupLanguageSelection();
        } // End of FrmSelectExerciseProtocol_Load()


        /////////////////////////
        // Private Methods
        /////////////////////////
        private void AddProtocolRadioButtonsAnddescriptions(List<string[]> list)
        {
            int n_exerciseprotocols = list.Count; 
            radioButtons = new RadioButton[n_exerciseprotocols];
            labels = new Label[n_exerciseprotocols];
            // Rows are placed relative to the prompt label: with it at (14,23), startx is 18 and
            // starty 73, so row i's button sits at (18, 73+70i) and its description at (208,
            // 73+70i).
            Point locationPoint = selProtocolLabel.Location;
            int startx = locationPoint.X+4;
            int starty = locationPoint.Y+50;
            int i = 0;
            foreach (string[] pair in list)
            {
                radioButtons[i] = new RadioButton();
                radioButtons[i].Text = pair[0];  // procol name
                radioButtons[i].Size = new System.Drawing.Size(185,19);
                radioButtons[i].Location = new System.Drawing.Point(startx, starty + i * 70);
                this.Controls.Add(radioButtons[i]);
                labels[i] = new Label();
                labels[i].Text = pair[1].Translate();
                labels[i].Size = new System.Drawing.Size(350, 60);
                labels[i].Location = new System.Drawing.Point(startx+190, starty + i * 70);
                this.Controls.Add(labels[i]);
                i++;
            } //  End of foreach loop
            // All buttons share the form as their container, so WinForms keeps exactly one
            // checked; checking the first gives Next a name even if the user makes no choice.
            radioButtons[0].Checked = true; // the first one will be selected by default
        } // End of  AddProtocolRadioButtonsAnddescriptions()

        void SetupLanguageSelection()
        {
            //IMPORTANT!!!
            //You must set this line if you want to work with multiple MCLCs
            stringDBManager1.CaseSensitive = true;

            stringDBManager1.Add(this); // register this form with the String Manager
            LanguageIdx = FPsetMgr.set.LanguageCode;
            // Put all the available languages in the combo box
            String strLang = stringDBManager1.GetLanguageNameByIndex(LanguageIdx);
            // Languages are added in index order, so a combo box index is also a language index
            // for the string manager.
            for (int idx = 0; idx < stringDBManager1.GetNumLanguages(); idx++)
            {
                FFGlbOpt_CbxLangChoice.Items.Add(stringDBManager1.GetLanguageNameByIndex(idx));
            }

            // Get data for the current language
            stringDBManager1.SetCurrentLanguageByIndex(LanguageIdx);

            // Select the current language in the combo box
            if (LanguageIdx >= 0 && LanguageIdx < FFGlbOpt_CbxLangChoice.Items.Count)
            {
                // Setting SelectedIndex here raises FSEP_CbxLangChoice_SelectedIndexChanged, which
                // applies the strings and the culture; an out-of-range stored code leaves nothing
                // selected and skips that step.
                FFGlbOpt_CbxLangChoice.SelectedIndex = LanguageIdx;
            }

        } // End of void SetupLanguageSelection()

        // This function is called when the user changes the FFG language 
        private void FSEP_CbxLangChoice_SelectedIndexChanged(object sender, EventArgs e)
        {
            LanguageIdx = FFGlbOpt_CbxLangChoice.SelectedIndex;

            // SelectedIndex is -1 when nothing is selected, and the string manager then falls back
            // to language 0.
            if (LanguageIdx >= 0 && LanguageIdx < this.stringDBManager1.GetNumLanguages())
            {
                this.stringDBManager1.SetCurrentLanguageByIndex(LanguageIdx);
            }
            else
            {
                this.stringDBManager1.SetCurrentLanguageByIndex(0);
            }

            this.stringDBManager1.UpdateStrings();

            // Saved in the shared settings so that other forms, such as the card setup dialog,
            // load the same language.
            FPsetMgr.set.LanguageCode = LanguageIdx;

            // The default locale for the project
            Thread.CurrentThread.CurrentCulture =
                new CultureInfo(this.stringDBManager1.GetLocaleString(LanguageIdx));
        } // End of FSEP_CbxLangChoice_SelectedIndexChanged()

        private void FSEP_BtnNext_Click(object sender, EventArgs e)
        {
            string strProtocolName = string.Empty;
            for( int i=0; i<radioButtons.Length; i++)
            {
                if (radioButtons[i].Checked == true)
                {
                    strProtocolName = radioButtons[i].Text;
                    break;
                }
            }
            // The default protocol is stored by its displayed name.
            FPsetMgr.set.DefaultProtName = strProtocolName;
            FPsetMgr.set.DefaultProtSet = true;
            FPsetMgr.StoreAllValuesToINIfile();


            this.DialogResult = DialogResult.OK;
            Close();
        } // End of  FSEP_BtnNext_Click()

        private void FSEP_BtnExit_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        } // End of FSEP_BtnExit_Click()

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSelectExerciseProtocol));
            this.selProtocolLabel = new System.Windows.Forms.Label();
            this.FSEP_BtnExit = new System.Windows.Forms.Button();
            this.FSEP_BtnNext = new System.Windows.Forms.Button();
            this.groupBoxLanguage = new System.Windows.Forms.GroupBox();
            this.FFGlbOpt_CbxLangChoice = new System.Windows.Forms.ComboBox();
            this.stringDBManager1 = new QuabeLix.TeldeviaStringDBManager();
            this.groupBoxLanguage.SuspendLayout();
            this.SuspendLayout();
            // 
            // selProtocolLabel
            // 
            this.selProtocolLabel.Location = new System.Drawing.Point(14, 23);
            this.selProtocolLabel.Name = "selProtocolLabel";
            this.selProtocolLabel.Size = new System.Drawing.Size(543, 32);
            this.selProtocolLabel.TabIndex = 0;
            this.selProtocolLabel.Text = "SEL_DEF_PROT_MSG";
            // 
            // FSEP_BtnExit
            // 
            this.FSEP_BtnExit.Location = new System.Drawing.Point(585, 134);
            this.FSEP_BtnExit.Name = "FSEP_BtnExit";
            this.FSEP_BtnExit.Size = new System.Drawing.Size(106, 23);
            this.FSEP_BtnExit.TabIndex = 6;
            this.FSEP_BtnExit.Text = "&Exit";
            this.FSEP_BtnExit.UseVisualStyleBackColor = true;
            this.FSEP_BtnExit.Click += new System.EventHandler(this.FSEP_BtnExit_Click);
            // 
            // FSEP_BtnNext
            // 
            this.FSEP_BtnNext.Location = new System.Drawing.Point(585, 176);
            this.FSEP_BtnNext.Name = "FSEP_BtnNext";
            this.FSEP_BtnNext.Size = new System.Drawing.Size(106, 23);
            this.FSEP_BtnNext.TabIndex = 7;
            this.FSEP_BtnNext.Text = "&Next >>";
            this.FSEP_BtnNext.UseVisualStyleBackColor = true;
            this.FSEP_BtnNext.Click += new System.EventHandler(this.FSEP_BtnNext_Click);
            // 
            // groupBoxLanguage
            // 
            this.groupBoxLanguage.Controls.Add(this.FFGlbOpt_CbxLangChoice);
            this.groupBoxLanguage.Location = new System.Drawing.Point(563, 6);
            this.groupBoxLanguage.Name = "groupBoxLanguage";
            this.groupBoxLanguage.Size = new System.Drawing.Size(128, 49);
            this.groupBoxLanguage.TabIndex = 8;
            this.groupBoxLanguage.TabStop = false;
            this.groupBoxLanguage.Text = "Language";
            // 
            // FFGlbOpt_CbxLangChoice
            // 
            this.FFGlbOpt_CbxLangChoice.FormattingEnabled = true;
            this.FFGlbOpt_CbxLangChoice.Location = new System.Drawing.Point(10, 14);
            this.FFGlbOpt_CbxLangChoice.Name = "FFGlbOpt_CbxLangChoice";
            this.FFGlbOpt_CbxLangChoice.Size = new System.Drawing.Size(105, 21);
            this.FFGlbOpt_CbxLangChoice.TabIndex = 0;
            this.FFGlbOpt_CbxLangChoice.SelectedIndexChanged += new System.EventHandler(this.FSEP_CbxLangChoice_SelectedIndexChanged);
            // 
            // stringDBManager1
            // 
            this.stringDBManager1.CaseSensitive = true;
            this.stringDBManager1.LanguageIdx = 0;
            this.stringDBManager1.SkipWhiteSpace = true;
            this.stringDBManager1.TranslationFileName = "xlation.data.tbl";
            // 
            // FrmSelectExerciseProtocol
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(703, 211);
            this.Controls.Add(this.groupBoxLanguage);
            this.Controls.Add(this.FSEP_BtnNext);
            this.Controls.Add(this.FSEP_BtnExit);
            this.Controls.Add(this.selProtocolLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmSelectExerciseProtocol";
            this.Text = "SEL_DEF_PROT_TITLE";
            this.Load += new System.EventHandler(this.FrmSelectExerciseProtocol_Load);
            this.groupBoxLanguage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    } // End of class FrmSelectExerciseProtocol
} // End of namespace FitPro
