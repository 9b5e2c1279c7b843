namespace FitPro
{
	/// <summary>
	/// First card options page: the company line printed on every fit test card (report settings,
	/// section Card, CompanyLine), on the form of the second page.
	/// </summary>
	public class FrmRpCardFirstTime : FrmRpCardSettings
	{
		public FrmRpCardFirstTime()
			: base("Company line printed on the fit test cards",
				() => ReportSettingsManager.instance.m_strCompanyLine,
				line => ReportSettingsManager.instance.m_strCompanyLine = line)
		{
		}
	}
}
