using System;
using System.Windows.Forms;

namespace FitPro
{
	/// <summary>
	/// First card options page: the company line printed on every fit test card (report settings,
	/// section Card, CompanyLine). OK stores it in the report settings file; Cancel keeps the old
	/// line.
	/// </summary>
	public class FrmRpCardFirstTime : Form
	{
		private Label FRCrdFT_lbl1;
		private TextBox FRCrdFT_txtCompanyLine;
		private Button FRCrdFT_btnOK;
		private Button FRCrdFT_btnCancel;
		private QuabeLix.TeldeviaStringDBManager stringDBManager1;
		private ReportSettingsManager m_ReportSettingsMgr = ReportSettingsManager.instance;

		public FrmRpCardFirstTime()
		{
			InitializeComponent();
		}

		private void FrmRpCardFirstTime_Load(object sender, EventArgs e)
		{
			stringDBManager1.CaseSensitive = true;
			stringDBManager1.Add(this);
			stringDBManager1.SetCurrentLanguageByIndex(FitProSettingsManager.instance.set.LanguageCode);
			stringDBManager1.UpdateStrings();
			FRCrdFT_txtCompanyLine.Text = m_ReportSettingsMgr.m_strCompanyLine;
		}

		private void FRCrdFT_btnOK_Click(object sender, EventArgs e)
		{
			m_ReportSettingsMgr.m_strCompanyLine = FRCrdFT_txtCompanyLine.Text;
			m_ReportSettingsMgr.StoreAllValuesToReportINIfile();
		}

		private void InitializeComponent()
		{
			FRCrdFT_lbl1 = new Label();
			FRCrdFT_txtCompanyLine = new TextBox();
			FRCrdFT_btnOK = new Button();
			FRCrdFT_btnCancel = new Button();
			stringDBManager1 = new QuabeLix.TeldeviaStringDBManager();
			SuspendLayout();
			FRCrdFT_lbl1.AutoSize = true;
			FRCrdFT_lbl1.Location = new System.Drawing.Point(12, 15);
			FRCrdFT_lbl1.Name = "FRCrdFT_lbl1";
			FRCrdFT_lbl1.Text = "Company line printed on the fit test cards";
			FRCrdFT_txtCompanyLine.Location = new System.Drawing.Point(12, 40);
			FRCrdFT_txtCompanyLine.Name = "FRCrdFT_txtCompanyLine";
			FRCrdFT_txtCompanyLine.Size = new System.Drawing.Size(360, 20);
			FRCrdFT_btnOK.DialogResult = DialogResult.OK;
			FRCrdFT_btnOK.Location = new System.Drawing.Point(216, 75);
			FRCrdFT_btnOK.Name = "FRCrdFT_btnOK";
			FRCrdFT_btnOK.Size = new System.Drawing.Size(75, 23);
			FRCrdFT_btnOK.Text = "&OK";
			FRCrdFT_btnOK.Click += new EventHandler(FRCrdFT_btnOK_Click);
			FRCrdFT_btnCancel.DialogResult = DialogResult.Cancel;
			FRCrdFT_btnCancel.Location = new System.Drawing.Point(297, 75);
			FRCrdFT_btnCancel.Name = "FRCrdFT_btnCancel";
			FRCrdFT_btnCancel.Size = new System.Drawing.Size(75, 23);
			FRCrdFT_btnCancel.Text = "&Cancel";
			stringDBManager1.TranslationFileName = "xlation.data.tbl";
			AcceptButton = FRCrdFT_btnOK;
			CancelButton = FRCrdFT_btnCancel;
			ClientSize = new System.Drawing.Size(384, 110);
			Controls.Add(FRCrdFT_lbl1);
			Controls.Add(FRCrdFT_txtCompanyLine);
			Controls.Add(FRCrdFT_btnOK);
			Controls.Add(FRCrdFT_btnCancel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FrmRpCardFirstTime";
			StartPosition = FormStartPosition.CenterParent;
			Text = "Fit test card";
			Load += new EventHandler(FrmRpCardFirstTime_Load);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
