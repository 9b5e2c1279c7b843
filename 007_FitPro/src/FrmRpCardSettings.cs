/*
 * Edits one text line of the fit test card settings through a pair of delegates. The public
 * constructor binds them to the method line, and the protected one lets a subclass bind any other
 * line. Load localizes the controls and reads the line into the text box. OK writes the text back
 * through the store delegate and then saves the whole report settings file, so Cancel writes
 * nothing.
 */
using System;
using System.Windows.Forms;

namespace FitPro
{
	/// <summary>
	/// Second card options page: the test method line printed on every fit test card (report settings,
	/// section Card, MethodLine). OK stores it in the report settings file; Cancel keeps the old
	/// line. The first page (FrmRpCardFirstTime) is the same form for the company line.
	/// </summary>
	public class FrmRpCardSettings : Form
	{
		private Label FRCrd_lbl1;
		private TextBox FRCrd_txtLine;
		private Button FRCrd_btnOK;
		private Button FRCrd_btnCancel;
		private QuabeLix.TeldeviaStringDBManager stringDBManager1;
		private ReportSettingsManager m_ReportSettingsMgr = ReportSettingsManager.instance;
		private readonly Func<string> readLine;
		private readonly Action<string> storeLine;

		public FrmRpCardSettings()
			: this("Test method line printed on the fit test cards")
		{
			readLine = () => m_ReportSettingsMgr.m_strMethodLine;
			storeLine = line => m_ReportSettingsMgr.m_strMethodLine = line;
		}

		protected FrmRpCardSettings(string lineLabel, Func<string> readLine, Action<string> storeLine)
			: this(lineLabel)
		{
			this.readLine = readLine;
			this.storeLine = storeLine;
		}

		/// <summary>
		/// Every constructor chains here. InitializeComponent must run before the label text is
		/// set, because the controls are null until then.
		/// </summary>
		private FrmRpCardSettings(string lineLabel)
		{
			InitializeComponent();
			FRCrd_lbl1.Text = lineLabel;
			Name = GetType().Name;
		}

		private void FrmRpCardSettings_Load(object sender, EventArgs e)
		{
			stringDBManager1.CaseSensitive = true;
			stringDBManager1.Add(this);
			stringDBManager1.SetCurrentLanguageByIndex(FitProSettingsManager.instance.set.LanguageCode);
			stringDBManager1.UpdateStrings();
			FRCrd_txtLine.Text = readLine();
		}

		private void FRCrd_btnOK_Click(object sender, EventArgs e)
		{
			storeLine(FRCrd_txtLine.Text);
			m_ReportSettingsMgr.StoreAllValuesToReportINIfile();
		}

		private void InitializeComponent()
		{
			FRCrd_lbl1 = new Label();
			FRCrd_txtLine = new TextBox();
			FRCrd_btnOK = new Button();
			FRCrd_btnCancel = new Button();
			stringDBManager1 = new QuabeLix.TeldeviaStringDBManager();
			SuspendLayout();
			FRCrd_lbl1.AutoSize = true;
			FRCrd_lbl1.Location = new System.Drawing.Point(12, 15);
			FRCrd_lbl1.Name = "FRCrd_lbl1";
			FRCrd_txtLine.Location = new System.Drawing.Point(12, 40);
			FRCrd_txtLine.Name = "FRCrd_txtLine";
			FRCrd_txtLine.Size = new System.Drawing.Size(360, 20);
			FRCrd_btnOK.DialogResult = DialogResult.OK;
			FRCrd_btnOK.Location = new System.Drawing.Point(216, 75);
			FRCrd_btnOK.Name = "FRCrd_btnOK";
			FRCrd_btnOK.Size = new System.Drawing.Size(75, 23);
			FRCrd_btnOK.Text = "&OK";
			FRCrd_btnOK.Click += new EventHandler(FRCrd_btnOK_Click);
			FRCrd_btnCancel.DialogResult = DialogResult.Cancel;
			FRCrd_btnCancel.Location = new System.Drawing.Point(297, 75);
			FRCrd_btnCancel.Name = "FRCrd_btnCancel";
			FRCrd_btnCancel.Size = new System.Drawing.Size(75, 23);
			FRCrd_btnCancel.Text = "&Cancel";
			stringDBManager1.TranslationFileName = "xlation.data.tbl";
			AcceptButton = FRCrd_btnOK;
			CancelButton = FRCrd_btnCancel;
			ClientSize = new System.Drawing.Size(384, 110);
			Controls.Add(FRCrd_lbl1);
			Controls.Add(FRCrd_txtLine);
			Controls.Add(FRCrd_btnOK);
			Controls.Add(FRCrd_btnCancel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Fit test card";
			Load += new EventHandler(FrmRpCardSettings_Load);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
