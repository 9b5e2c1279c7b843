using System;
using System.Windows.Forms;

namespace FitPro
{
	/// <summary>
	/// Second card options page: the test method line printed on every fit test card (report settings,
	/// section Card, MethodLine). OK stores it in the report settings file; Cancel keeps the old
	/// line.
	/// </summary>
	public class FrmRpCardSettings : Form
	{
		private Label FRCrdSet_lbl1;
		private TextBox FRCrdSet_txtMethodLine;
		private Button FRCrdSet_btnOK;
		private Button FRCrdSet_btnCancel;
		private QuabeLix.TeldeviaStringDBManager stringDBManager1;
		private ReportSettingsManager m_ReportSettingsMgr = ReportSettingsManager.instance;

		public FrmRpCardSettings()
		{
			InitializeComponent();
		}

		private void FrmRpCardSettings_Load(object sender, EventArgs e)
		{
			stringDBManager1.CaseSensitive = true;
			stringDBManager1.Add(this);
			stringDBManager1.SetCurrentLanguageByIndex(FitProSettingsManager.instance.set.LanguageCode);
			stringDBManager1.UpdateStrings();
			FRCrdSet_txtMethodLine.Text = m_ReportSettingsMgr.m_strMethodLine;
		}

		private void FRCrdSet_btnOK_Click(object sender, EventArgs e)
		{
			m_ReportSettingsMgr.m_strMethodLine = FRCrdSet_txtMethodLine.Text;
			m_ReportSettingsMgr.StoreAllValuesToReportINIfile();
		}

		private void InitializeComponent()
		{
			FRCrdSet_lbl1 = new Label();
			FRCrdSet_txtMethodLine = new TextBox();
			FRCrdSet_btnOK = new Button();
			FRCrdSet_btnCancel = new Button();
			stringDBManager1 = new QuabeLix.TeldeviaStringDBManager();
			SuspendLayout();
			FRCrdSet_lbl1.AutoSize = true;
			FRCrdSet_lbl1.Location = new System.Drawing.Point(12, 15);
			FRCrdSet_lbl1.Name = "FRCrdSet_lbl1";
			FRCrdSet_lbl1.Text = "Test method line printed on the fit test cards";
			FRCrdSet_txtMethodLine.Location = new System.Drawing.Point(12, 40);
			FRCrdSet_txtMethodLine.Name = "FRCrdSet_txtMethodLine";
			FRCrdSet_txtMethodLine.Size = new System.Drawing.Size(360, 20);
			FRCrdSet_btnOK.DialogResult = DialogResult.OK;
			FRCrdSet_btnOK.Location = new System.Drawing.Point(216, 75);
			FRCrdSet_btnOK.Name = "FRCrdSet_btnOK";
			FRCrdSet_btnOK.Size = new System.Drawing.Size(75, 23);
			FRCrdSet_btnOK.Text = "&OK";
			FRCrdSet_btnOK.Click += new EventHandler(FRCrdSet_btnOK_Click);
			FRCrdSet_btnCancel.DialogResult = DialogResult.Cancel;
			FRCrdSet_btnCancel.Location = new System.Drawing.Point(297, 75);
			FRCrdSet_btnCancel.Name = "FRCrdSet_btnCancel";
			FRCrdSet_btnCancel.Size = new System.Drawing.Size(75, 23);
			FRCrdSet_btnCancel.Text = "&Cancel";
			stringDBManager1.TranslationFileName = "xlation.data.tbl";
			AcceptButton = FRCrdSet_btnOK;
			CancelButton = FRCrdSet_btnCancel;
			ClientSize = new System.Drawing.Size(384, 110);
			Controls.Add(FRCrdSet_lbl1);
			Controls.Add(FRCrdSet_txtMethodLine);
			Controls.Add(FRCrdSet_btnOK);
			Controls.Add(FRCrdSet_btnCancel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FrmRpCardSettings";
			StartPosition = FormStartPosition.CenterParent;
			Text = "Fit test card";
			Load += new EventHandler(FrmRpCardSettings_Load);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
