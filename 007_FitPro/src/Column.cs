namespace FitPro
{
    /// <summary>
    /// One column of a report: its name and its width as written to the report settings file.
    /// </summary>
    public class Column
    {
        public string m_strColName;
        public string m_strWidth;
    }
}
