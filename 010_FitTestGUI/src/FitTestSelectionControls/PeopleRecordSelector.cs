/*
 * Specialises the shared record selector for people: it hands the designer-built people grid and
 * its own settings file to the base class, then builds a set of ready-made filters. Each preset is
 * an XML expression list over PersonInactive and DueDate, stored in presetFilters under a label
 * from getString. The date-based presets take their bounds from the clock at the moment
 * initializeClassFilters runs.
 */
using System;
using System.Windows.Forms;

using FitTestCommon;
using TranslationConnector;

namespace FitTestSelectionControls
{
    public partial class PeopleRecordSelector : RecordSelectorControl
    {
        static string mySettingsFile = @"personUserFilters.xml";

        public PeopleRecordSelector()
        {
            // InitializeComponent must run first, because it creates peopleSelectGridControl1,
            // which is then handed to the base as its grid.
            InitializeComponent();
            base.recordSelectGridControl1 = this.peopleSelectGridControl1;
            base.settingsFileName = mySettingsFile;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.load();
        }

        /// <summary>
        /// Local time with no zone suffix, matching the xs:dateTime values in the templates;
        /// midnight on the first of a month comes out as yyyy-MM-01T00:00:00.
        /// </summary>
        private const string xmlDateTimeFormat = "yyyy-MM-ddTHH:mm:ss";

        static string InactiveRecordTemplate = @"<DocumentElement>
  <ExpressionTable>
    <Property>PersonInactive</Property>
    <Comparison>is equal to</Comparison>
<Value xmlns:xs='http://www.w3.org/2001/XMLSchema' xsi:type='xs:boolean' xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'>true</Value>
  </ExpressionTable>
</DocumentElement>";

        static string ActiveRecordTemplate = @"<DocumentElement>
  <ExpressionTable>
    <Property>PersonInactive</Property>
    <Comparison>is equal to</Comparison>
    <Value xmlns:xs='http://www.w3.org/2001/XMLSchema' xsi:type='xs:boolean' xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'>false</Value>
  </ExpressionTable>
</DocumentElement>";

        /// <summary>
        /// {0} is the current time including its clock part, so a person matches when the due date
        /// is at or before now; the AND Logic joins this row to the next, which limits matches to
        /// active people.
        /// </summary>
        static string pastDueTemplate = @"<DocumentElement>
  <ExpressionTable>
    <Property>DueDate</Property>
    <Comparison>is less than or equal to</Comparison>
    <Value xmlns:xs='http://www.w3.org/2001/XMLSchema' xsi:type='xs:dateTime' xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'>{0}</Value>
    <Logic>AND</Logic>
</ExpressionTable>
  <ExpressionTable>
    <Property>PersonInactive</Property>
    <Comparison>is equal to</Comparison>
    <Value xmlns:xs='http://www.w3.org/2001/XMLSchema' xsi:type='xs:boolean' xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'>false</Value>
  </ExpressionTable>
</DocumentElement>";

        /// <summary>
        /// {0} is filled with midnight on the first of a later month, so the strict less-than keeps
        /// every due date before that month starts.
        /// </summary>
        static string dueByTemplate = @"<DocumentElement>
  <ExpressionTable>
    <Property>DueDate</Property>
    <Comparison>is less than</Comparison>
    <Value xmlns:xs='http://www.w3.org/2001/XMLSchema' xsi:type='xs:dateTime' xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'>{0}</Value>
    <Logic>AND</Logic>
</ExpressionTable>
  <ExpressionTable>
    <Property>PersonInactive</Property>
    <Comparison>is equal to</Comparison>
    <Value xmlns:xs='http://www.w3.org/2001/XMLSchema' xsi:type='xs:boolean' xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'>false</Value>
  </ExpressionTable>
</DocumentElement>";

        /// <summary>
        /// {0} and {1} take the first and last day of one month; both come from dates built with no
        /// time part, so each bound sits at midnight.
        /// </summary>
        static string dueDateRangeTemplate = @"<DocumentElement>
  <ExpressionTable>
    <Property>DueDate</Property>
    <Comparison>is greater than or equal to</Comparison>
    <Value xmlns:xs='http://www.w3.org/2001/XMLSchema' xsi:type='xs:dateTime' xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'>{0}</Value>
    <Logic>AND</Logic>
  </ExpressionTable>
  <ExpressionTable>
    <Property>DueDate</Property>
    <Comparison>is less than or equal to</Comparison>
    <Value xmlns:xs='http://www.w3.org/2001/XMLSchema' xsi:type='xs:dateTime' xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'>{1}</Value>
    <Logic>AND</Logic>
</ExpressionTable>
  <ExpressionTable>
    <Property>PersonInactive</Property>
    <Comparison>is equal to</Comparison>
    <Value xmlns:xs='http://www.w3.org/2001/XMLSchema' xsi:type='xs:boolean' xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'>false</Value>
  </ExpressionTable>
</DocumentElement>";

        protected override void initializeClassFilters()
        {

            DateTime firstDayOfMonth = DateTime.Now;
            DateTime lastDayOfMonth = DateTime.Now;

            DateTime today = DateTime.Now;
            int currentMonth = today.Month;

            presetFilters.Add(getString("ACTIVE_RECORDS"), ActiveRecordTemplate);
            presetFilters.Add(getString("INACTIVE_RECORDS"), InactiveRecordTemplate);
            presetFilters.Add(getString("PAST_DUE"), String.Format(pastDueTemplate, today.ToString(xmlDateTimeFormat)));

            int i;//current month
            for (i = 0; i < 3; i++)
            {
                // i counts months ahead of today, so 0, 1 and 2 give this month and the next two;
                // the year comes from newDate, so in November i = 2 yields January of the
                // following year.
                DateTime newDate = today.AddMonths(i);
                firstDayOfMonth = new DateTime(newDate.Year, today.AddMonths(i).Month, 1);
                lastDayOfMonth = new DateTime(firstDayOfMonth.Year, firstDayOfMonth.Month, DateTime.DaysInMonth(firstDayOfMonth.Year, firstDayOfMonth.Month));

                String s = String.Format("{0} {1}", getString("DUE_IN"), firstDayOfMonth.ToString("MMM yyyy"));

                presetFilters.Add(s, String.Format(dueDateRangeTemplate, firstDayOfMonth.ToString(xmlDateTimeFormat), lastDayOfMonth.ToString(xmlDateTimeFormat)));
            }

            for (i = 0; i < 3; i++)
            {
                // i + 1 adds one more month, so the three presets end at the start of next month,
                // the month after it and the third month ahead.
                DateTime newDate = today.AddMonths(i + 1);
                DateTime firstDayOfNextMonth = new DateTime(newDate.Year, today.AddMonths(i + 1).Month, 1);
                // The 1 is not a date format specifier, so it is printed as is and the label names
                // the first day of the month.
                String s = String.Format("{0} {1}", getString("DUE_BEFORE"), firstDayOfNextMonth.ToString("1 MMM yyyy"));
                presetFilters.Add(s, String.Format(dueByTemplate, firstDayOfNextMonth.ToString(xmlDateTimeFormat)));
            }

        }
    }
}
