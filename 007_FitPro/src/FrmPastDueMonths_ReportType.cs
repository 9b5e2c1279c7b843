namespace FitPro
{
    /// <summary>
    /// Which due report FrmPastDueMonths asks the month count for.
    /// </summary>
    public enum FrmPastDueMonths_ReportType
    {
        PastDue,
        NextDue
    }
}
