/*
 * Turns fit-test database contents into XML files in the user's temp folder, each named from an
 * entry of FitProConstants.XML_ReportName or from the Report object, for the report screens to
 * read. Each public Generate method reads sort columns and up to two filters from a Report,
 * converts the filters with GenerateSearchExpress, and searches the shared IFitTestDatabase. It
 * copies the hits into a DataTable, then either serializes it with DataSet.WriteXml and patches in
 * a current_date element, or writes the XML line by line as UTF-16. The fit-test report and card
 * take two steps: a set builder fills a table addressed only by column position, then
 * GenerateFitTestReport or GenerateFitTestCard copies one row into a TY_FITTEST for an XML writer,
 * so both sides must agree on column order. Most methods return a bool and pass a row count back
 * through a ref parameter, and construction needs the main window to be the first open form.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using FitTestData;
using TranslationConnector;
using QuabeLix;
using Application = System.Windows.Forms.Application;
using Exception = System.Exception;
using MessageBox = System.Windows.Forms.MessageBox;
using Path = System.IO.Path;
using SearchCriteria = FitTestData.SearchCriteria;
using SearchExpression = FitTestData.SearchExpression;

using static TranslationConnector.TranslationExtentions;

#endregion

#region Using Directives


#endregion

namespace FitPro
{
    /// <summary>
    /// Holds the database handle, the filter lookup tables and the settings manager used by every
    /// report method. From construction on, each instance is registered with the main window's
    /// translation manager.
    /// </summary>
    internal class DBreportManager
    {
        #region Databse objects

        #region Private members

        #region Global translations

        public string strLangName;
        public string strReqEmpty;
        public string strFittest_Caption;
        public string strErrorAccessingDB;
        public string strFit_Pro;

        #endregion // Global translations

        /// <summary>
        /// Borrowed from the main window in the constructor rather than created here, so this
        /// instance shares the application's translation manager.
        /// </summary>
        private TeldeviaStringDBManager stringDBManager1;
        /// <summary>
        /// Main window taken from the first entry of the open-forms list; only the constructor
        /// reads it.
        /// </summary>
        private FrmMainWindow refPtr;
        /// <summary>
        /// Search target of every query method. It is set from DatabaseManager at construction and
        /// can be replaced through the Database property, which later searches then use.
        /// </summary>
        private FitTestData.IFitTestDatabase database;

        #region Database accessor

        /// <summary>
        /// Translates the condition text stored in a Report into a comparer. Symbolic and
        /// spelled-out forms map to the same comparer, e.g. "&gt;=" and "GREATER THAN OR EQUAL TO";
        /// "!=" has no spelled-out key and LIKE has no symbol. Keys use the default case-sensitive
        /// comparer, so "like" in lower case is not found, and TryGetValue then leaves the comparer
        /// at its enum default.
        /// </summary>
        readonly Dictionary<string, SearchCriteria.Comparer> searchCriteriaMap =
            new Dictionary<string, SearchCriteria.Comparer>
            {
                { ">", SearchCriteria.Comparer.GreaterThan },
                { "GREATER THAN", SearchCriteria.Comparer.GreaterThan },
                { ">=", SearchCriteria.Comparer.GreaterThanOrEqualTo },
                { "GREATER THAN OR EQUAL TO", SearchCriteria.Comparer.GreaterThanOrEqualTo },
                { "<", SearchCriteria.Comparer.LessThan },
                { "LESS THAN", SearchCriteria.Comparer.LessThan },
                { "<=", SearchCriteria.Comparer.LessThanOrEqualTo },
                { "LESS THAN OR EQUAL TO", SearchCriteria.Comparer.LessThanOrEqualTo },
                { "=", SearchCriteria.Comparer.EqualTo },
                { "EQUAL TO", SearchCriteria.Comparer.EqualTo },
                { "!=", SearchCriteria.Comparer.NotEqualTo },
                { "LIKE", SearchCriteria.Comparer.Like }
            };

        /// <summary>
        /// Maps the union text of a Report to a joiner. Both lookups in this class consult it only
        /// after checking that the text is exactly AND or OR, so the NONE entry is not reached
        /// there.
        /// </summary>
        readonly Dictionary<string, SearchExpression.Joiner> searchExpressionMap =
            new Dictionary<string, SearchExpression.Joiner>
            {
                { "AND", SearchExpression.Joiner.And },
                { "OR", SearchExpression.Joiner.Or },
                { "NONE", SearchExpression.Joiner.None }
            };

        #endregion // Database accessor

        #endregion // Private members

        #region Public members

        #region Database accessor

        /// <summary>
        /// Wraps the same field the searches read, so assigning another database here redirects
        /// every later report. GenerateMRFittestCard passes this property to its dialog.
        /// </summary>
        public FitTestData.IFitTestDatabase Database { get => database; set => database = value; }

        #endregion // Database accessor

        /// <summary>
        /// Field initializers run before the constructor body, so this settings manager is already
        /// set when the constructor reads LanguageCode from it.
        /// </summary>
        public FitProSettingsManager FPsetMgr = FitProSettingsManager.GetFitProSettingsManager();

        #endregion // Public members

        #endregion // Database objects

        #region Database implementation

        /// <summary>
        /// Needs the application's main window to be open. It is fetched as the first open form and
        /// cast, which throws if that form is of another type or if no form is open at all.
        /// </summary>
        public DBreportManager()
        {
            // Takes the database that DatabaseManager reports as current at the moment this
            // instance is created.
            database = DatabaseManager.GetCurrentDatabase();

            // Index 0 of OpenForms is the earliest opened form that is still open; the cast makes
            // FrmMainWindow a requirement for that slot.
            refPtr = (FrmMainWindow)Application.OpenForms[0];

            // Reuses the main window's translation manager instead of creating one, so the case
            // and language settings below act on that shared instance.
            stringDBManager1 = refPtr.translationManager;

            // Case sensitivity is set on the shared manager, so it also holds for anything else
            // registered with it.
            stringDBManager1.CaseSensitive = true;

            // Registers this instance with the translation manager before the language is chosen
            // and strings are updated.
            stringDBManager1.Add(this);

            // The language index comes from the saved settings, and in this constructor it is set
            // before UpdateStrings is called.
            stringDBManager1.SetCurrentLanguageByIndex(FPsetMgr.@set.LanguageCode);

            stringDBManager1.UpdateStrings();
        }


        #region Public Methods

        public bool SetConnectionString(string strConn)
        {
            return true;
        }

        private bool OpenDbConnection()
        {
            return true;
        }

        /// <summary>
        /// Removes leading and trailing spaces and tabs in place and leaves inner ones alone; null
        /// or empty input comes back unchanged. Example: a tab, a space, then "ab c", then a space
        /// becomes "ab c".
        /// </summary>
        private void TrimWhiteSpace(ref string strText)
        {
            if (string.IsNullOrEmpty(strText))
            {
                return;
            }

            // nStart ends as the number of leading blanks; the scan stops at the first character
            // that is neither space nor tab.
            var nLen = strText.Length;
            var nStart = 0;
            while (nStart < nLen)
            {
                if (strText[nStart] == ' ' || strText[nStart] == '\t')
                {
                    ++nStart;
                }
                else
                {
                    break;
                }
            }

            // No cut is made when nothing leads or when the whole string is blank (nStart equals
            // nLen). A blank string is then emptied by the trailing loop, e.g. three spaces end as
            // an empty string.
            if (nStart > 0 && nStart < nLen)
            {
                strText = strText.Substring(nStart);
            }

            nLen = strText.Length;
            // EndsWith on an emptied string is false, so the loop stops once the text is gone.
            // nLen is refreshed each pass because the string shrinks by one character.
            while (strText.EndsWith(" ") || strText.EndsWith("\t"))
            {
                strText = strText.Substring(0, nLen - 1);
                nLen = strText.Length;
            }
        }


        /// <summary>
        /// Builds the search for a Report's first filter (m_strFilter0, m_strCondition0,
        /// m_strValue0) and, when m_strFilterUnion is AND or OR, for a second one from the matching
        /// 1 fields. Date values are widened to whole days and boolean values parsed, so the search
        /// gets typed values; other types pass the value text through. Parse failures throw out of
        /// this method to the caller.
        /// </summary>
        private void GenerateSearchExpress(ref Report rep, out SearchExpression searchExpress)
        {
            // Filter values are parsed with the en-US culture, so dates are read month first
            // whatever the user's culture; the stored value text has to be in that format.
            var enCulture = new CultureInfo("en-US");

            // A condition text missing from the map leaves cond0 at the enum's default value
            // instead of failing.
            searchCriteriaMap.TryGetValue(rep.m_strCondition0, out var cond0);
            var expr0 = new SearchExpression();

            // An equality test on a date column becomes a whole-day range: a value at any time on
            // day D turns into two criteria in the same expression, at least D 00:00:00 and at
            // most D 23:59:59. The null check plus string compare picks this path only for columns
            // typed System.DateTime.
            if (cond0 == SearchCriteria.Comparer.EqualTo && rep.m_strFilter0DataType != null &&
                rep.m_strFilter0DataType == "System.DateTime")
            {
                // special case, if = then range for any time that day

                var dtVal0 = DateTime.Parse(rep.m_strValue0, enCulture);

                //------- add as GTE
                var dt0 = new DateTime(dtVal0.Year, dtVal0.Month, dtVal0.Day, 0, 0, 0);
                // Lower bound: midnight at the start of the parsed day, with the time part of the
                // filter value dropped.
                var crit0 = new SearchCriteria(rep.m_strFilter0, SearchCriteria.Comparer.GreaterThanOrEqualTo, dt0);
                expr0.Add(crit0);

                //------- add as LTE
                var dt1 = new DateTime(dtVal0.Year, dtVal0.Month, dtVal0.Day, 23, 59, 59);
                // Upper bound: 23:59:59 on the same day, added after the lower bound to the same
                // expression.
                var crit1 = new SearchCriteria(rep.m_strFilter0, SearchCriteria.Comparer.LessThanOrEqualTo, dt1);
                expr0.Add(crit1);
            }
            else
            {
                // local FDB columns don't need Translation

                SearchCriteria crit0;

                // bool.Parse accepts True or False in any letter case, ignoring surrounding white
                // space, and throws FormatException on other text such as 1 or yes.
                if (rep.m_strFilter0DataType != null && rep.m_strFilter0DataType == "System.Boolean")
                {
                    crit0 = new SearchCriteria(rep.m_strFilter0, cond0, bool.Parse(rep.m_strValue0));
                }
                else if (rep.m_strFilter0DataType == "System.DateTime")
                {
                    // Other comparers on a date column keep their comparer but swap the value for
                    // either the start or the end of the parsed day.
                    var dtVal0 = DateTime.Parse(rep.m_strValue0, enCulture);

                    // dt0yr0 is 00:00:00 and dt0yr1 is 23:59:59 of the parsed day.
                    var dt0yr0 = new DateTime(dtVal0.Year, dtVal0.Month, dtVal0.Day, 0, 0, 0);
                    var dt0yr1 = new DateTime(dtVal0.Year, dtVal0.Month, dtVal0.Day, 23, 59, 59);

                    // The bound makes whole days behave as one unit: > D uses the end, so day D is
                    // excluded and matches start the next day; >= D uses the start, so all of D is
                    // included; < D uses the start, excluding all of D; <= D uses the end,
                    // including all of D. Remaining comparers, such as != or LIKE, get the raw
                    // value text.
                    if (cond0 == SearchCriteria.Comparer.GreaterThan)
                    {
                        // ">"
                        // use year1
                        crit0 = new SearchCriteria(rep.m_strFilter0, cond0, dt0yr1);
                    }
                    else if (cond0 == SearchCriteria.Comparer.GreaterThanOrEqualTo)
                    {
                        // ">=" (GTE)
                        // use year0
                        crit0 = new SearchCriteria(rep.m_strFilter0, cond0, dt0yr0);
                    }
                    else if (cond0 == SearchCriteria.Comparer.LessThan)
                    {
                        // "<" (LT)

                        // use year0
                        crit0 = new SearchCriteria(rep.m_strFilter0, cond0, dt0yr0);
                    }
                    else if (cond0 == SearchCriteria.Comparer.LessThanOrEqualTo)
                    {
                        // "<=" (LTE)

                        // use year1
                        crit0 = new SearchCriteria(rep.m_strFilter0, cond0, dt0yr1);
                    }
                    else
                    {
                        // should be "=" (Equals)
                        crit0 = new SearchCriteria(rep.m_strFilter0, cond0, rep.m_strValue0);
                    }
                }
                else
                {
                    // Any other column type, or no type at all, passes the value text unchanged as
                    // the criterion value.
                    crit0 = new SearchCriteria(rep.m_strFilter0, cond0, rep.m_strValue0);
                }

                // Replaces the empty expr0 made above with an expression holding only this
                // criterion and no joiner; the date-range branch instead keeps expr0 and adds two
                // criteria to it.
                expr0 = new SearchExpression(crit0, SearchExpression.Joiner.None);
            }

            // Only the exact upper-case texts OR and AND add the second filter. NONE, null, empty
            // or any other text leave the search with filter 0 alone.
            if (rep.m_strFilterUnion == "OR" || rep.m_strFilterUnion == "AND")
            {
                // This lookup cannot miss, since both keys just tested are in the map.
                searchExpressionMap.TryGetValue(rep.m_strFilterUnion, out var exp0);
                searchExpress = new SearchExpression();
                var joinedExpr0 = new SearchExpression();
                // The join operator is set on the outer expression, which will hold the first
                // filter's expression and the second filter's expression as its two parts.
                searchExpress.JoinOperator = exp0;

                // The second condition is looked up like the first; an unknown text likewise
                // leaves the comparer at the enum default.
                searchCriteriaMap.TryGetValue(rep.m_strCondition1, out var cond1);

                SearchCriteria crit1;
                // Same whole-day expansion as for filter 0: equality on a date gives two criteria
                // in joinedExpr0, from 00:00:00 to 23:59:59 of the parsed day.
                if (cond1 == SearchCriteria.Comparer.EqualTo && rep.m_strFilter1DataType != null &&
                    rep.m_strFilter1DataType == "System.DateTime")
                {
                    // The second value is parsed with the same en-US culture; a malformed date
                    // throws FormatException.
                    var dtVal1 = DateTime.Parse(rep.m_strValue1, enCulture);

                    var dt1yr0 = new DateTime(dtVal1.Year, dtVal1.Month, dtVal1.Day, 0, 0, 0);
                    var crit0 = new SearchCriteria(rep.m_strFilter1, SearchCriteria.Comparer.GreaterThanOrEqualTo, dt1yr0);
                    joinedExpr0.Add(crit0);
                    var dt1yr1 = new DateTime(dtVal1.Year, dtVal1.Month, dtVal1.Day, 23, 59, 59);
                    var critLte = new SearchCriteria(rep.m_strFilter1, SearchCriteria.Comparer.LessThanOrEqualTo, dt1yr1);
                    joinedExpr0.Add(critLte);
                }
                else
                {
                    // Boolean values of the second filter are parsed as strictly as for filter 0.
                    if (rep.m_strFilter1DataType != null && rep.m_strFilter1DataType == "System.Boolean")
                    {
                        crit1 = new SearchCriteria(rep.m_strFilter1, cond1, bool.Parse(rep.m_strValue1));
                    }
                    else if (rep.m_strFilter1DataType == "System.DateTime")
                    {
                        // For the ordering comparers on a date the bound rule matches filter 0: >
                        // and <= use 23:59:59 of the day, >= and < use 00:00:00.
                        var dtVal1 = DateTime.Parse(rep.m_strValue1, enCulture);

                        var dt1yr0 = new DateTime(dtVal1.Year, dtVal1.Month, dtVal1.Day, 0, 0, 0);
                        var dt1yr1 = new DateTime(dtVal1.Year, dtVal1.Month, dtVal1.Day, 23, 59, 59);

                        // Example: > on day D becomes > D 23:59:59, so the earliest match lies on
                        // the next day.
                        if (cond1 == SearchCriteria.Comparer.GreaterThan)
                        {
                            // ">"

                            // use year1
                            crit1 = new SearchCriteria(rep.m_strFilter1, cond1, dt1yr1);
                        }
                        else if (cond1 == SearchCriteria.Comparer.GreaterThanOrEqualTo)
                        {
                            // ">=" (GTE)

                            // use year0
                            crit1 = new SearchCriteria(rep.m_strFilter1, cond1, dt1yr0);
                        }
                        else if (cond1 == SearchCriteria.Comparer.LessThan)
                        {
                            // "<" (LT)

                            // use year0
                            crit1 = new SearchCriteria(rep.m_strFilter1, cond1, dt1yr0);
                        }
                        else if (cond1 == SearchCriteria.Comparer.LessThanOrEqualTo)
                        {
                            // "<=" (LTE)

                            // use year1
                            crit1 = new SearchCriteria(rep.m_strFilter1, cond1, dt1yr1);
                        }
                        else
                        {
                            // should be "=" (Equals)
                            crit1 = new SearchCriteria(rep.m_strFilter1, cond1, rep.m_strValue1);
                        }
                    }
                    else
                    {
                        // Values that are neither dates nor booleans go through as text.
                        crit1 = new SearchCriteria(rep.m_strFilter1, cond1, rep.m_strValue1);
                    }

                    // On every path except date equality, the single criterion becomes the only
                    // member of joinedExpr0.
                    joinedExpr0.Add(crit1);
                }

                // The first filter's expression is added before the second, so their order is kept
                // in the combined search.
                searchExpress.Add(expr0);
                searchExpress.Add(joinedExpr0);
            }
            else
            {
                // Without a valid union, expr0 is wrapped in an outer expression with no joiner,
                // so callers get the same two-level shape in both cases.
                searchExpress = new SearchExpression(expr0, SearchExpression.Joiner.None);
            }
        }

        /// <summary>
        /// Fills a table of active people for the people report. It returns false with a null table
        /// and a zero count when the database holds nobody, when the search matches nobody, or when
        /// every match is inactive. On success nRowCnt equals the table's row count.
        /// </summary>
        private bool QueryPeopleTable(ref Report rep, ref int nRowCnt, out DataTable queryTable)
        {
            // Column names come from fixed positions in DB_PEOPLE_COLNAMES. The order of these
            // five variables sets the table's column order, which must match the order of the
            // values added per row below.
            var personLastName_COLNAME = FitProConstants.DB_PEOPLE_COLNAMES[2];
            var personFirstName_COLNAME = FitProConstants.DB_PEOPLE_COLNAMES[1];
            var personID_COLNAME = FitProConstants.DB_PEOPLE_COLNAMES[3];
            var personCompany_COLNAME = FitProConstants.DB_PEOPLE_COLNAMES[4];
            var personLocation_COLNAME = FitProConstants.DB_PEOPLE_COLNAMES[5];

            var personList = new List<PersonRecord>();

            // get a list of all the people that fit the relative values
            database.SearchPeople(null, out personList);

            // The first search, unfiltered and unsorted, only checks that the people table is not
            // empty; its results are dropped before the real search.
            if (personList.Count <= 0)
            {
                nRowCnt = 0;
                queryTable = null;
                return false;
            }

            string[] sortColName;

            // get sorting assignments
            if (rep.m_nbrSorts > 0)
            {
                // Takes the first m_nbrSorts entries of m_SortColNames in order, so that
                // collection must hold at least that many items; the first name listed is the
                // primary sort key.
                sortColName = new string[rep.m_nbrSorts];
                for (var i = 0; i < rep.m_nbrSorts; i++)
                {
                    sortColName[i] = rep.m_SortColNames[i].ToString();
                }
            }
            else
            {
                // default
                sortColName = new string[2];
                // With no sorts chosen, people are ordered by last name and then first name.
                sortColName[0] = "LastName";
                sortColName[1] = "FirstName";
            }

            // Drops the results of the existence check before the real search.
            personList.Clear();
            SearchExpression searchExpress;
            // Selecting all records ignores the filter fields entirely; only the sort order
            // applies.
            if (rep.m_bSelAllRecords)
            {
                database.SearchPeople(null, out personList, sortColName);
            }
            else
            {
                searchExpress = new SearchExpression();

                // The filter text becomes a typed search here. A bad date or boolean value throws
                // FormatException, which GeneratePeopleReport catches and shows.
                GenerateSearchExpress(ref rep, out searchExpress);

                database.SearchPeople(searchExpress, out personList, sortColName);
            }

            // A filter can match nobody even though people exist.
            if (personList.Count <= 0)
            {
                nRowCnt = 0;
                queryTable = null;
                return false;
            }

            // The table name Person becomes the element name of each row when the data set is
            // written with WriteXml.
            var personTable = new DataTable("Person");

            personTable.Columns.Add(personLastName_COLNAME, typeof(string));
            personTable.Columns.Add(personFirstName_COLNAME, typeof(string));
            personTable.Columns.Add(personID_COLNAME, typeof(string));
            personTable.Columns.Add(personCompany_COLNAME, typeof(string));
            personTable.Columns.Add(personLocation_COLNAME, typeof(string));
            foreach (var p in personList)
            {
                // Inactive people are left out of the report even when the filter or select-all
                // matched them.
                if (p.PersonInactive)
                {
                    continue;
                }

                personTable.Rows.Add(p.LastName, p.FirstName, p.IdNumber, p.Company, p.Location);
            }

            // If every match was inactive the table is empty and the method fails as if nothing
            // had matched.
            if (personTable.Rows.Count <= 0)
            {
                nRowCnt = 0;
                queryTable = null;
                return false;
            }

            // nRowCnt counts only the active people in the table, which can be fewer than the
            // search hits.
            nRowCnt = personTable.Rows.Count;
            queryTable = personTable;
            return true;
        }

        /// <summary>
        /// Writes the people report XML to the temp folder and stamps it with today's date. It
        /// returns false with nRowCnt 0 when no active person matches; any exception from the query
        /// or the write is shown in a message box and also returns false.
        /// </summary>
        public bool GeneratePeopleReport(ref Report rep, ref int nRowCnt)
        {
            nRowCnt = 0;

            // The file name is the temp path, XML_ReportName[0] and .xml. Path.GetTempPath ends
            // with a separator, so plain concatenation yields a valid path; an existing file is
            // overwritten.
            var xmlFileName = String.Format("{0}{1}{2}", Path.GetTempPath(), FitProConstants.XML_ReportName[0], ".xml");
            try
            {
                var peopleTable = new DataTable();
                // nRowCnt is filled by the query; on failure it is reset to 0 here as well.
                if (!QueryPeopleTable(ref rep, ref nRowCnt, out peopleTable))
                {
                    nRowCnt = 0;
                    return false;
                }

                // The data set name, XML_ReportName[0], becomes the root element, under which
                // WriteXml puts one Person element per row with a child element per column.
                var peopleDataSet = new DataSet(FitProConstants.XML_ReportName[0]);
                peopleDataSet.Tables.Add(peopleTable);

                peopleDataSet.WriteXml(xmlFileName);
            }
            catch (Exception ex)
            {
                var strMsg = String.Format("Error: {0}", ex.Message);
                MessageBox.Show(strMsg);
                return false;
            }

            // The file just written is read back so a current_date element can be inserted, which
            // WriteXml does not produce.
            var doc = new XmlDocument();
            // A null resolver keeps the document from fetching external resources, such as a
            // referenced DTD, while loading.
            doc.XmlResolver = null;

            try
            {
                // Load failures are shown to the user and end the method with false.
                doc.Load(xmlFileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }

            XmlElement node;
            // Reuses a current_date element found anywhere in the document; otherwise a new one is
            // created.
            var tagList = doc.GetElementsByTagName("current_date");
            if (tagList.Count < 1)
            {
                node = doc.CreateElement("current_date");
                // The new element goes in front of the first row, making the date the root's first
                // child; AppendChild covers a root with no children.
                if (doc.DocumentElement.FirstChild != null)
                {
                    doc.DocumentElement.InsertBefore(node, doc.DocumentElement.FirstChild);
                }
                else
                {
                    doc.DocumentElement.AppendChild(node);
                }
            }
            else
            {
                node = (XmlElement)tagList.Item(0);
            }

            var dtNow = DateTime.Now;
            // ToShortDateString uses the current culture, so the stamped date's format follows the
            // user's settings.
            node.InnerText = dtNow.ToShortDateString();

            // Saving overwrites the file written by WriteXml, now with the date element.
            doc.Save(xmlFileName);
            return true;
        }

        /// <summary>
        /// Fills the respirator report table from the mask records, sorted by the Report's sort
        /// columns or by Manufacturer. It returns false with a null table when there are no masks
        /// or the search finds none; unlike the people table, no record is skipped.
        /// </summary>
        private bool QueryRespiratorTable(ref Report rep, ref int nRowCnt, out DataTable queryTable)
        {
            // get a list of all the people that fit the relative values
            var maskList = new List<MaskRecord>();

            // Unfiltered search used only to check that any mask exists.
            database.SearchMask(null, out maskList);

            if (maskList.Count <= 0)
            {
                nRowCnt = 0;
                queryTable = null;
                return false;
            }

            string[] sortColName;

            // get sorting assignments
            if (rep.m_nbrSorts > 0)
            {
                // Sort column names are taken from the Report as for the people table, so
                // m_SortColNames must hold at least m_nbrSorts entries.
                sortColName = new string[rep.m_nbrSorts];
                for (var i = 0; i < rep.m_nbrSorts; i++)
                {
                    sortColName[i] = rep.m_SortColNames[i].ToString();
                }
            }
            else
            {
                // default
                sortColName = new string[1];
                // The default order is by manufacturer alone.
                sortColName[0] = "Manufacturer";
            }

            maskList.Clear();
            SearchExpression searchExpress;
            // Select-all skips the filter fields; otherwise the Report's filters become a typed
            // search, and parse errors are caught by GenerateRespiratorReport.
            if (rep.m_bSelAllRecords)
            {
                database.SearchMask(null, out maskList, sortColName);
            }
            else
            {
                searchExpress = new SearchExpression();

                GenerateSearchExpress(ref rep, out searchExpress);

                database.SearchMask(searchExpress, out maskList, sortColName);
            }

            // A filter that matches no mask ends the method here.
            if (maskList.Count <= 0)
            {
                nRowCnt = 0;
                queryTable = null;
                return false;
            }

            var maskTable = new DataTable("Respirator");

            // Every column is text; the pass level and class values are turned into strings with
            // ToString when rows are added.
            maskTable.Columns.Add("DESCRIPTION", typeof(string));
            maskTable.Columns.Add("MANUFACTURER", typeof(string));
            maskTable.Columns.Add("MASKMODEL", typeof(string));
            maskTable.Columns.Add("MASKSTYLE", typeof(string));
            maskTable.Columns.Add("FFPASSLEVEL", typeof(string));
            maskTable.Columns.Add("N95ENABLE", typeof(string));
            foreach (var mask in maskList)
            {
                // Values follow the column order declared above: description, manufacturer, model,
                // style, pass level, class flag.
                maskTable.Rows.Add(mask.Description, mask.Manufacturer, mask.Model, mask.Style, mask.PassLevel.ToString(),
                    mask.N95Class.ToString());
            }

            if (maskTable.Rows.Count <= 0)
            {
                nRowCnt = 0;
                queryTable = null;
                return false;
            }

            // nRowCnt equals the number of masks found, since every hit becomes a row.
            nRowCnt = maskTable.Rows.Count;
            queryTable = maskTable;
            return true;
        }

        /// <summary>
        /// Writes the respirator report XML under XML_ReportName[1] in the temp folder, then
        /// reloads it to add today's date. Query and write errors are shown in a message box; a
        /// load failure returns false without one.
        /// </summary>
        public bool GenerateRespiratorReport(ref Report rep, ref int nRowCnt)
        {
            nRowCnt = 0;

            // Same naming scheme as the people report, using entry 1 of XML_ReportName.
            var xmlFileName = String.Format("{0}{1}{2}", Path.GetTempPath(), FitProConstants.XML_ReportName[1], ".xml");
            try
            {
                var maskTable = new DataTable();
                if (!QueryRespiratorTable(ref rep, ref nRowCnt, out maskTable))
                {
                    nRowCnt = 0;
                    return false;
                }

                // WriteXml puts one Respirator element per mask under a root named after
                // XML_ReportName[1].
                var maskDataSet = new DataSet(FitProConstants.XML_ReportName[1]);
                maskDataSet.Tables.Add(maskTable);

                maskDataSet.WriteXml(xmlFileName);
            }
            catch (Exception ex)
            {
                var strMsg = String.Format("Error: {0}", ex.Message);
                MessageBox.Show(strMsg);
                return false;
            }

            var doc = new XmlDocument();
            doc.XmlResolver = null;

            try
            {
                doc.Load(xmlFileName);
            }
            catch (Exception ex)
            {
                // The load error text is kept in a local only; the user sees no message for this
                // failure.
                var strMsg = ex.Message;
                return false;
            }

            XmlElement node;
            // Date stamping matches the people report: reuse current_date if present, otherwise
            // insert it as the root's first child.
            var tagList = doc.GetElementsByTagName("current_date");
            if (tagList.Count < 1)
            {
                node = doc.CreateElement("current_date");
                if (doc.DocumentElement.FirstChild != null)
                {
                    doc.DocumentElement.InsertBefore(node, doc.DocumentElement.FirstChild);
                }
                else
                {
                    doc.DocumentElement.AppendChild(node);
                }
            }
            else
            {
                node = (XmlElement)tagList.Item(0);
            }

            var dtNow = DateTime.Now;
            // The stamped date uses the current culture's short date format.
            node.InnerText = dtNow.ToShortDateString();

            doc.Save(xmlFileName);
            return true;
        }

        /// <summary>
        /// Lets the user pick records in a modal setup dialog built on the current database. It
        /// returns true only when the dialog closes with OK and at least one record is selected,
        /// and respList then holds the dialog's SelectedMasks. In every other case respList is the
        /// empty list created on entry.
        /// </summary>
        public bool GenerateMRFittestCard(out List<FitTestDataRecord> respList)
        {
            respList = new List<FitTestDataRecord>();
            // The dialog receives the Database property, so it searches the same database as the
            // rest of this class.
            var fitTestSetDlg = new FrmRpMRCardSetup2(Database);

            // Any result other than OK, such as Cancel or closing the window, is treated like a
            // cancel.
            if (fitTestSetDlg.ShowDialog() == DialogResult.OK)
            {
                if (fitTestSetDlg.SelectedMasks.Count > 0)
                {
                    respList = fitTestSetDlg.SelectedMasks;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Fills the daily check table, sorted by the Report's columns or by TestDateTime. It
        /// returns false with a null table when no checks exist or none match. Exceptions here,
        /// including bad filter values, are caught neither in this method nor in
        /// GenerateDailyCheckReport.
        /// </summary>
        private bool QueryDailyCheckTable(ref Report rep, ref int nRowCnt, out DataTable queryTable)
        {
            var checkList = new List<DailyCheckRecord>();

            // unsorted
            database.SearchDailyCheck(null, out checkList);

            // Only an empty check table stops the method here; an empty filtered result is caught
            // later by the row count.
            if (checkList.Count <= 0)
            {
                nRowCnt = 0;
                queryTable = null;
                return false;
            }

            string[] sortColName;

            // get sorting assignments
            if (rep.m_nbrSorts > 0)
            {
                sortColName = new string[rep.m_nbrSorts];
                for (var i = 0; i < rep.m_nbrSorts; i++)
                {
                    sortColName[i] = rep.m_SortColNames[i].ToString();
                }
            }
            else
            {
                // default
                sortColName = new string[1];
                // The default sort is by test time.
                sortColName[0] = "TestDateTime";
            }

            checkList.Clear();
            SearchExpression searchExpress;
            // Select-all ignores the filters; otherwise the filter fields become a typed search
            // through GenerateSearchExpress.
            if (rep.m_bSelAllRecords)
            {
                database.SearchDailyCheck(null, out checkList, sortColName);
            }
            else
            {
                searchExpress = new SearchExpression();

                GenerateSearchExpress(ref rep, out searchExpress);

                database.SearchDailyCheck(searchExpress, out checkList, sortColName);
            }

            var checkTable = new DataTable("DailyChecks");

            // GenerateDailyCheckReport reads these columns back by position: 0 serial number, 1
            // test time, 2 to 4 measured values as text, 5 the class flag as Y or N.
            checkTable.Columns.Add("SERIALNO", typeof(string));
            // TESTDATE keeps the DateTime type so the writer can cast it back; the other columns
            // hold text.
            checkTable.Columns.Add("TESTDATE", typeof(DateTime));
            checkTable.Columns.Add("PARTICLE", typeof(string));
            checkTable.Columns.Add("ZERO", typeof(string));
            checkTable.Columns.Add("MAXFF", typeof(string));
            checkTable.Columns.Add("N95", typeof(string));

            foreach (var check in checkList)
            {
                // MAXFF is capped for display only when the class flag is set: with N95Enabled
                // true, a MaxFFResult of 250 is stored as 200+, while the same value without the
                // flag keeps its ToString text. 200 itself is never capped, because the test is
                // strictly greater.
                checkTable.Rows.Add(check.SN, check.TestDateTime,
                    check.MinParticleResult.ToString(), check.ZeroCountResult.ToString(),
                    check.N95Enabled && check.MaxFFResult > 200 ? "200+" : check.MaxFFResult.ToString(),
                    check.N95Enabled ? "Y" : "N"
                    );
            }

            // An empty search result reaches this point with zero rows and fails here.
            if (checkTable.Rows.Count <= 0)
            {
                nRowCnt = 0;
                queryTable = null;
                return false;
            }

            nRowCnt = checkTable.Rows.Count;
            queryTable = checkTable;
            return true;
        }


        /// <summary>
        /// Writes the daily check report as hand-built UTF-16 XML under XML_ReportName[4] in the
        /// temp folder, one record element per row, with the fractional part of the measured values
        /// cut off. It returns false with nRowCnt 0 when nothing matches, and false when a write
        /// fails. Exceptions from the query or from opening the file are not caught here.
        /// </summary>
        public bool GenerateDailyCheckReport(ref Report rep, ref int nRowCnt)
        {
            nRowCnt = 0;

            var queryTable = new DataTable();
            if (!QueryDailyCheckTable(ref rep, ref nRowCnt, out queryTable))
            {
                nRowCnt = 0;
                return false;
            }

            // The data set only wraps the table for the positional reads below; it is never
            // serialized.
            var dataSet = new DataSet("DailyCheckReport");
            dataSet.Tables.Add(queryTable);

            if (dataSet.Tables[0] == null)
            {
                nRowCnt = 0;
                return false;
            }

            // File name: temp path, XML_ReportName[4] and .xml; an existing file is overwritten,
            // since the writer is opened without append.
            var xmlFileName = String.Format("{0}{1}{2}", Path.GetTempPath(), FitProConstants.XML_ReportName[4], ".xml");

            var nColumns = dataSet.Tables[0].Columns.Count;

            // UnicodeEncoding writes UTF-16 little-endian with a byte order mark, matching the
            // Unicode encoding named in the header line.
            System.Text.Encoding unicode = new UnicodeEncoding();
            var output = new StreamWriter(xmlFileName, false, unicode);
            try
            {

                // write header
                output.WriteLine("<?xml version=\"1.0\" encoding=\"Unicode\"?>");
                output.WriteLine("<DailyChecks>");

                var dateStr = DateTime.Now.ToShortDateString();
                output.WriteLine("<current_date>{0}</current_date>", dateStr);

                // nRowCnt was set by the query to the table's row count, so the loop visits every
                // row.
                for (var i = 0; i < nRowCnt; i++)
                {
                    output.WriteLine("<record>");
                    string strSN;
                    // A null serial number is written as an empty element.
                    if (dataSet.Tables[0].Rows[i].ItemArray[0] != DBNull.Value)
                    {
                        strSN = (string)dataSet.Tables[0].Rows[i].ItemArray.GetValue(0);
                    }
                    else
                    {
                        strSN = "";
                    }

                    output.WriteLine("<SERIALNO>{0}</SERIALNO>", strSN);

                    // A null test time omits the TESTDATE element entirely; a present one is
                    // written with DateTime.ToString, so its format follows the current culture.
                    if (dataSet.Tables[0].Rows[i].ItemArray[1] != DBNull.Value)
                    {
                        var dt1 = (DateTime)dataSet.Tables[0].Rows[i].ItemArray.GetValue(1);
                        output.WriteLine("<TESTDATE>{0}</TESTDATE>", dt1.ToString());
                    }

                    // for Particle, Zero, & MaxFF, strip off fractional portion
                    string strParticle;
                    // A null measured value is written as 0.
                    if (dataSet.Tables[0].Rows[i].ItemArray[2] != DBNull.Value)
                    {
                        strParticle = (string)dataSet.Tables[0].Rows[i].ItemArray.GetValue(2);
                    }
                    else
                    {
                        strParticle = "0";
                    }

                    // Comma and period both count as separators, so the cut works for cultures
                    // that format decimals either way. The value is truncated, not rounded: 12.7
                    // or 12,7 becomes 12.
                    var seps = new[] { ',', '.' };
                    var index = strParticle.IndexOfAny(seps);
                    if (index != -1)
                    {
                        strParticle = strParticle.Substring(0, index);
                    }

                    output.WriteLine("<PARTICLE>{0}</PARTICLE>", strParticle);

                    string strZero;
                    if (dataSet.Tables[0].Rows[i].ItemArray[3] != DBNull.Value)
                    {
                        strZero = (string)dataSet.Tables[0].Rows[i].ItemArray.GetValue(3);
                    }
                    else
                    {
                        strZero = "0";
                    }

                    // The zero count is truncated the same way.
                    index = strZero.IndexOfAny(seps);
                    if (index != -1)
                    {
                        strZero = strZero.Substring(0, index);
                    }

                    output.WriteLine("<ZERO>{0}</ZERO>", strZero);

                    string strMaxFF;
                    if (dataSet.Tables[0].Rows[i].ItemArray[4] != DBNull.Value)
                    {
                        strMaxFF = (string)dataSet.Tables[0].Rows[i].ItemArray.GetValue(4);
                    }
                    else
                    {
                        strMaxFF = "0";
                    }

                    // MAXFF is truncated the same way; the text 200+ has no separator and passes
                    // through unchanged.
                    index = strMaxFF.IndexOfAny(seps);
                    if (index != -1)
                    {
                        strMaxFF = strMaxFF.Substring(0, index);
                    }

                    output.WriteLine("<MAXFF>{0}</MAXFF>", strMaxFF);

                    // The class column holds Y or N from the table builder; a null still gets an
                    // empty N95 element, so every record has the same children.
                    if (dataSet.Tables[0].Rows[i].ItemArray[5] != DBNull.Value)
                    {
                        var strN95 = dataSet.Tables[0].Rows[i].ItemArray.GetValue(5).ToString();
                        output.WriteLine("<N95>{0}</N95>", strN95);
                    }
                    else
                    {
                        output.WriteLine("<N95></N95>");
                    }
                    output.WriteLine("</record>");
                }

                output.WriteLine("</DailyChecks>");
            }
            catch (Exception ex)
            {
                var strErrMsg = ex.Message;
                // On a write error the file is closed and the method returns false, with the
                // partly written file left in place and nRowCnt still set to the row count.
                output?.Close();
                return false;
            }

            output?.Close();
            return true;
        }

        /// <summary>
        /// Writes the next-due report as hand-built UTF-16 XML under XML_ReportName[2]. It lists
        /// passed fit tests whose retest due date falls from startDate to endDate inclusive, for
        /// active people only. It returns false when nothing matches; any exception inside is shown
        /// in a message box and returns false.
        /// </summary>
        public bool GenerateNextDueReport(ref DateTime startDate, ref DateTime endDate, ref Report rep, ref int nRowCnt)
        {
            nRowCnt = 0;

            string strXMLName = FitProConstants.XML_ReportName[2];
            // The path is the temp folder, XML_ReportName[2] and .xml.
            var strXMLPathName = String.Format("{0}{1}{2}", Path.GetTempPath(), strXMLName, ".xml");

            var personLastName_COLNAME = FitProConstants.DB_FITTEST_COLNAMES[5];
            var personFirstName_COLNAME = FitProConstants.DB_FITTEST_COLNAMES[4];
            var personID_COLNAME = FitProConstants.DB_FITTEST_COLNAMES[6]; // ID is a reserved word in Access
            var personCompany_COLNAME = FitProConstants.DB_FITTEST_COLNAMES[7];
            // The respirator column has a fixed name, while the others take names from
            // DB_FITTEST_COLNAMES; only positions matter when the rows are written out.
            var rspName_COLNAME = "RESPNAME";
            var dueDate_COLNAME = FitProConstants.DB_FITTEST_COLNAMES[2];

            try
            {
                // open a database to not-inactive people
                DataSet pplds;

                // Active people are fetched as a data set: everyone whose PersonInactive is not
                // true.
                database.SearchPeople(new SearchExpression("PersonInactive", SearchCriteria.Comparer.NotEqualTo, true), out pplds);

                // open a db to people & their last fittest, and get last due date
                DataSet fitds;
                // All fit test rows are loaded unfiltered; the date window and the pass filter are
                // applied in memory by the query below.
                database.SearchFitTestData(null, out fitds);

                // create datatable
                var personTable = new DataTable("Person");

                personTable.Columns.Add(personLastName_COLNAME, typeof(string));
                personTable.Columns.Add(personFirstName_COLNAME, typeof(string));
                personTable.Columns.Add(personID_COLNAME, typeof(string));
                personTable.Columns.Add(personCompany_COLNAME, typeof(string));
                personTable.Columns.Add(rspName_COLNAME, typeof(string));
                personTable.Columns.Add(dueDate_COLNAME, typeof(DateTime));

                // get person inactive and fittest as enumerable lists
                var start = startDate;
                // The ref dates are copied into locals because C# forbids using ref parameters
                // inside query expressions and lambdas.
                var end = endDate;

                // The inner query keeps passed tests whose ReTestDueDate lies in the window,
                // inclusive at both ends, sorted by due date newest first, then last name, first
                // name, ID and respirator description. The join matches each to an active person
                // by IdNumber and also requires equal first and last names; Join keeps the inner
                // query's order. A null ReTestDueDate or TestPassed makes Field throw, which the
                // catch below reports.
                var query =
                    (from r in (from fit in fitds.Tables[0].AsEnumerable()
                                where fit.Field<DateTime>("ReTestDueDate") >= start &&
                                        fit.Field<DateTime>("ReTestDueDate") <= end && fit.Field<bool>("TestPassed")
                                orderby fit.Field<DateTime>("ReTestDueDate") descending,
                                        fit.Field<string>("Person.LastName"),
                                        fit.Field<string>("Person.FirstName"),
                                        fit.Field<string>("Person.IdNumber"),
                                        fit.Field<string>("Mask.Description")
                                select fit)
                     join p in pplds.Tables[0].AsEnumerable()
                     on r.Field<string>("Person.IdNumber") equals p.Field<string>("IdNumber")
                     where r.Field<string>("Person.LastName") == p.Field<string>("LastName") &&
                           r.Field<string>("Person.FirstName") == p.Field<string>("FirstName")
                     select new
                     {
                         // The anonymous type's members are added in the table's column order:
                         // last name, first name, ID, company, respirator, due date.
                         LNameCol = r["Person.LastName"],
                         FNameCol = r["Person.FirstName"],
                         IDCol = r["Person.IdNumber"],
                         CompanyCol = r["Person.Company"],
                         RESPNAME = r["Mask.Description"],
                         DueDateCol = r["ReTestDueDate"]
                     });

                foreach (var item in query)
                {
                    personTable.Rows.Add(item.LNameCol, item.FNameCol, item.IDCol, item.CompanyCol, item.RESPNAME,
                        item.DueDateCol);
                }

                // No passed test due within the window for an active person means no report, and
                // nRowCnt stays 0.
                if (personTable.Rows.Count == 0)
                {
                    return false;
                }

                // write out the data subset
                nRowCnt = personTable.Rows.Count;

                // Data set named people; its table is read back by position when the XML is
                // written.
                var peopleDataSet = new DataSet("people");
                peopleDataSet.Tables.Add(personTable);

                if (peopleDataSet.Tables == null || peopleDataSet.Tables.Count == 0)
                {
                    return false;
                }

                var tmp = peopleDataSet.Tables[0].Rows[0].ItemArray;

                // The writer overwrites any existing file in UTF-16 and is closed at the end of
                // the try block.
                System.Text.Encoding unicode = new UnicodeEncoding();
                var output = new StreamWriter(strXMLPathName, false, unicode);

                // write header
                output.WriteLine("<?xml version=\"1.0\" encoding=\"unicode\"?>");
                output.WriteLine("<people>");

                var dateStr = DateTime.Now;
                // current_date comes before the person elements and uses the current culture's
                // short date.
                output.WriteLine("<current_date>{0}</current_date>", dateStr.ToShortDateString());

                // One person element per row in the query's order, so a person with several
                // respirators gets one element for each.
                for (var i = 0; i < nRowCnt; i++)
                {
                    string lastName, firstName, iD, company, description, dueDate;
                    if (peopleDataSet.Tables[0].Rows[i].ItemArray[0] != DBNull.Value)
                    {
                        lastName = (string)peopleDataSet.Tables[0].Rows[i].ItemArray.GetValue(0);
                    }
                    else
                    {
                        lastName = "";
                    }

                    if (peopleDataSet.Tables[0].Rows[i].ItemArray[1] != DBNull.Value)
                    {
                        firstName = (string)peopleDataSet.Tables[0].Rows[i].ItemArray.GetValue(1);
                    }
                    else
                    {
                        firstName = "";
                    }

                    if (peopleDataSet.Tables[0].Rows[i].ItemArray[2] != DBNull.Value)
                    {
                        iD = (string)peopleDataSet.Tables[0].Rows[i].ItemArray.GetValue(2);
                    }
                    else
                    {
                        iD = "";
                    }

                    if (peopleDataSet.Tables[0].Rows[i].ItemArray[3] != DBNull.Value)
                    {
                        company = (string)peopleDataSet.Tables[0].Rows[i].ItemArray.GetValue(3);
                        // Company and respirator text have & replaced by AND before writing; name
                        // and ID fields are written as stored.
                        MakeReadyForHTML(ref company);
                    }
                    else
                    {
                        company = "";
                    }

                    if (peopleDataSet.Tables[0].Rows[i].ItemArray[4] != DBNull.Value)
                    {
                        description = (string)peopleDataSet.Tables[0].Rows[i].ItemArray.GetValue(4);
                        MakeReadyForHTML(ref description);
                    }
                    else
                    {
                        description = "";
                    }

                    // A null due date is written as an empty nextduedate element.
                    if (peopleDataSet.Tables[0].Rows[i].ItemArray[5] != DBNull.Value)
                    {
                        var dDate = (DateTime)peopleDataSet.Tables[0].Rows[i].ItemArray.GetValue(5);
                        dueDate = dDate.ToShortDateString();
                    }
                    else
                    {
                        dueDate = "";
                    }

                    output.WriteLine("<person>");
                    output.WriteLine("<lastname>{0}</lastname>", lastName);
                    output.WriteLine("<firstname>{0}</firstname>", firstName);
                    output.WriteLine("<id>{0}</id>", iD);
                    output.WriteLine("<company>{0}</company>", company);
                    output.WriteLine("<description>{0}</description>", description);
                    output.WriteLine("<nextduedate>{0}</nextduedate>", dueDate);
                    output.WriteLine("</person>");
                }

                output.WriteLine("</people>");

                output?.Close();
            }
            catch (Exception ex)
            {
                // Errors in the searches, the query or the writing land here and are shown to the
                // user.
                var strMsg = String.Format("Error: {0}", ex.Message);
                MessageBox.Show(strMsg);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes the past-due report from the same in-window, passed, active-person query as
        /// GenerateNextDueReport, but merges rows so that within each run of rows for one person
        /// every respirator description appears once. Output goes to XML_ReportName[3] in the temp
        /// folder, and nRowCnt ends as the number of person elements written, not the number of
        /// query rows.
        /// </summary>
        public bool GeneratePastDueReport(ref DateTime startDate, ref DateTime endDate, ref Report rep, ref int nRowCnt)
        {
            nRowCnt = 0;

            // create temp structure to prevent multiple reports for the same named person with different
            //  due dates

            // as record is sorted by due date -- alternating names might not catch all instances
            //  of a single fittester with multiple fittests in the result

            var arList = new ArrayList();

            // Same temp-path naming, using entry 3 of XML_ReportName.
            var strXMLName = FitProConstants.XML_ReportName[3];
            var xmlFileName = String.Format("{0}{1}{2}", Path.GetTempPath(), strXMLName, ".xml");

            var personLastName_COLNAME = FitProConstants.DB_FITTEST_COLNAMES[5];
            var personFirstName_COLNAME = FitProConstants.DB_FITTEST_COLNAMES[4];
            var personID_COLNAME = FitProConstants.DB_FITTEST_COLNAMES[6]; // ID is a reserved word in Access
            var personCompany_COLNAME = FitProConstants.DB_FITTEST_COLNAMES[7];
            var rspName_COLNAME = "RESPNAME";
            var dueDate_COLNAME = FitProConstants.DB_FITTEST_COLNAMES[2];

            try
            {
                // open a database to not-inactive people
                DataSet pplds;

                // Same active-people search as in the next-due report.
                database.SearchPeople(new SearchExpression("PersonInactive", SearchCriteria.Comparer.NotEqualTo, true), out pplds);

                // open a db to people & their last fittest, and get last due date
                DataSet fitds;
                database.SearchFitTestData(null, out fitds);

                // create datatable
                var personTable = new DataTable("Person");

                personTable.Columns.Add(personLastName_COLNAME, typeof(string));
                personTable.Columns.Add(personFirstName_COLNAME, typeof(string));
                personTable.Columns.Add(personID_COLNAME, typeof(string));
                personTable.Columns.Add(personCompany_COLNAME, typeof(string));
                personTable.Columns.Add(rspName_COLNAME, typeof(string));
                personTable.Columns.Add(dueDate_COLNAME, typeof(DateTime));

                // get person inactive and fittest as enumerable lists
                var start = startDate;
                // Locals stand in for the ref dates, which a query expression cannot capture.
                var end = endDate;

                // Same query as GenerateNextDueReport: passed tests due within the window, newest
                // due date first, joined to active people by ID and names.
                var query =
                    (from r in (from fit in fitds.Tables[0].AsEnumerable()
                                where fit.Field<DateTime>("ReTestDueDate") >= start &&
                                        fit.Field<DateTime>("ReTestDueDate") <= end && fit.Field<bool>("TestPassed")
                                orderby fit.Field<DateTime>("ReTestDueDate") descending,
                                        fit.Field<string>("Person.LastName"),
                                        fit.Field<string>("Person.FirstName"),
                                        fit.Field<string>("Person.IdNumber"),
                                        fit.Field<string>("Mask.Description")
                                select fit)
                     join p in pplds.Tables[0].AsEnumerable()
                     on r.Field<string>("Person.IdNumber") equals p.Field<string>("IdNumber")
                     where r.Field<string>("Person.LastName") == p.Field<string>("LastName") &&
                           r.Field<string>("Person.FirstName") == p.Field<string>("FirstName")
                     select new
                     {
                         LNameCol = r["Person.LastName"],
                         FNameCol = r["Person.FirstName"],
                         IDCol = r["Person.IdNumber"],
                         CompanyCol = r["Person.Company"],
                         RESPNAME = r["Mask.Description"],
                         DueDateCol = r["ReTestDueDate"]
                     });

                foreach (var item in query)
                {
                    personTable.Rows.Add(item.LNameCol, item.FNameCol, item.IDCol, item.CompanyCol, item.RESPNAME,
                        item.DueDateCol);
                }

                if (personTable.Rows.Count == 0)
                {
                    return false;
                }

                // nRows keeps the query row count, because nRowCnt is reused below to count the
                // entries written.
                var nRows = personTable.Rows.Count;

                var peopleDataSet = new DataSet("people");
                peopleDataSet.Tables.Add(personTable);

                if (peopleDataSet.Tables == null || peopleDataSet.Tables.Count == 0)
                {
                    return false;
                }

                var tmp = peopleDataSet.Tables[0].Rows[0].ItemArray;

                System.Text.Encoding unicode = new UnicodeEncoding();
                var output = new StreamWriter(xmlFileName, false, unicode);

                // write header
                output.WriteLine("<?xml version=\"1.0\" encoding=\"unicode\"?>");
                output.WriteLine("<people>");

                var dateStr = DateTime.Now;
                output.WriteLine("<current_date>{0}</current_date>", dateStr.ToShortDateString());

                // Reset here; it grows by one per person element written.
                nRowCnt = 0;

                string lastName;
                string firstName;
                string iD;
                string company;
                string description;
                DateTime dueDate;

                // Rows are walked in query order. arList holds the pending entries of the person
                // currently being read, and they are written when a different person appears or at
                // the last row.
                for (var i = 0; i < nRows; i++)
                {
                    // Every field is reset per row, so a null cell yields an empty string instead
                    // of the previous row's text.
                    lastName = "";
                    firstName = "";
                    iD = "";
                    company = "";
                    description = "";
                    if (peopleDataSet.Tables[0].Rows[i].ItemArray[0] != DBNull.Value)
                    {
                        lastName = (string)peopleDataSet.Tables[0].Rows[i].ItemArray.GetValue(0);
                    }

                    if (peopleDataSet.Tables[0].Rows[i].ItemArray[1] != DBNull.Value)
                    {
                        firstName = (string)peopleDataSet.Tables[0].Rows[i].ItemArray.GetValue(1);
                    }

                    if (peopleDataSet.Tables[0].Rows[i].ItemArray[2] != DBNull.Value)
                    {
                        iD = (string)peopleDataSet.Tables[0].Rows[i].ItemArray.GetValue(2);
                    }

                    if (peopleDataSet.Tables[0].Rows[i].ItemArray[3] != DBNull.Value)
                    {
                        company = (string)peopleDataSet.Tables[0].Rows[i].ItemArray.GetValue(3);
                    }

                    if (peopleDataSet.Tables[0].Rows[i].ItemArray[4] != DBNull.Value)
                    {
                        description = (string)peopleDataSet.Tables[0].Rows[i].ItemArray.GetValue(4);
                    }

                    if (peopleDataSet.Tables[0].Rows[i].ItemArray[5] != DBNull.Value)
                    {
                        dueDate = (DateTime)peopleDataSet.Tables[0].Rows[i].ItemArray.GetValue(5);
                    }
                    else
                    {
                        // A null due date becomes DateTime.MinValue, which is written as that
                        // value's short date text.
                        dueDate = DateTime.MinValue;
                    }

                    // The first row always starts the first pending group.
                    if (i == 0)
                    {
                        var rec = new PastDueRec();
                        rec.strLastName = lastName;
                        rec.strFirstName = firstName;
                        rec.strIDNumber = iD;
                        rec.strCompany = company;
                        rec.strRespName = description;
                        rec.dtDueDate = dueDate;
                        arList.Add(rec);
                    }
                    else if (arList.Count > 0)
                    {
                        var rec0 = (PastDueRec)arList[0];
                        // Same person means last name, first name and ID equal to the group's
                        // first entry, each compared ignoring case.
                        if (string.Compare(rec0.strLastName, lastName, true) == 0 &&
                            string.Compare(rec0.strFirstName, firstName, true) == 0 &&
                            string.Compare(rec0.strIDNumber, iD, true) == 0)
                        {
                            // see if this is a new fittester or one we've already encountered
                            var bFound = false;
                            // Scans every held entry for one with the same respirator description,
                            // ignoring case; a match sets bFound, so this row adds no new entry.
                            for (var j = 0; j < arList.Count; j++)
                            {
                                rec0 = (PastDueRec)arList[j];
                                if (string.Compare(rec0.strRespName, description, true) == 0)
                                {
                                    bFound = true;

                                    if (rec0.dtDueDate.CompareTo(dueDate) < 0)
                                    {
                                        rec0.strLastName = lastName;
                                        rec0.strFirstName = firstName;
                                        rec0.strIDNumber = iD;
                                        rec0.strCompany = company;

                                        rec0.dtDueDate = dueDate;
                                    }
                                }
                            }

                            // A respirator not yet held for this person becomes a new pending
                            // entry.
                            if (!bFound)
                            {
                                var rec = new PastDueRec();
                                rec.strLastName = lastName;
                                rec.strFirstName = firstName;
                                rec.strIDNumber = iD;
                                rec.strCompany = company;
                                rec.strRespName = description;
                                rec.dtDueDate = dueDate;
                                arList.Add(rec);
                            }
                        }
                        else
                        {
                            // new person / write prior out
                            for (var j = 0; j < arList.Count; j++)
                            {
                                // A different person closes the group: each held entry is written
                                // as a person element, with & in company and respirator replaced,
                                // and counted.
                                rec0 = (PastDueRec)arList[j];

                                output.WriteLine("<person>");
                                output.WriteLine("<lastname>{0}</lastname>", rec0.strLastName);
                                output.WriteLine("<firstname>{0}</firstname>", rec0.strFirstName);
                                output.WriteLine("<id>{0}</id>", rec0.strIDNumber);
                                var ctemp = rec0.strCompany;
                                MakeReadyForHTML(ref ctemp);
                                output.WriteLine("<company>{0}</company>", ctemp);
                                var rtemp = rec0.strRespName;
                                MakeReadyForHTML(ref rtemp);
                                output.WriteLine("<description>{0}</description>", rtemp);
                                output.WriteLine("<nextduedate>{0}</nextduedate>", rec0.dtDueDate.ToShortDateString());
                                output.WriteLine("</person>");

                                nRowCnt++;
                            }

                            // The group is emptied and restarted with the current row, so the new
                            // person's first row is kept.
                            arList.Clear();

                            // hole new *new* person
                            var rectemp = new PastDueRec();
                            rectemp.strLastName = lastName;
                            rectemp.strFirstName = firstName;
                            rectemp.strIDNumber = iD;
                            rectemp.strCompany = company;
                            rectemp.strRespName = description;
                            rectemp.dtDueDate = dueDate;
                            arList.Add(rectemp);
                        }
                    }
                    else
                    {
                        // just hold the new person
                        var rec = new PastDueRec();
                        rec.strLastName = lastName;
                        rec.strFirstName = firstName;
                        rec.strIDNumber = iD;
                        rec.strCompany = company;
                        rec.strRespName = description;
                        rec.dtDueDate = dueDate;
                        arList.Add(rec);
                    }

                    // After the last row has been merged or started, the pending group is written;
                    // without this the final person would be missing. Example: rows A with mask1,
                    // A with mask1, A with mask2, B with mask1 give A's two entries when B arrives
                    // and B's one entry here, so nRowCnt ends at 3.
                    if (i == nRows - 1)
                    {
                        // last group pending
                        for (var j = 0; j < arList.Count; j++)
                        {
                            var recPending = (PastDueRec)arList[j];

                            output.WriteLine("<person>");
                            output.WriteLine("<lastname>{0}</lastname>", recPending.strLastName);
                            output.WriteLine("<firstname>{0}</firstname>", recPending.strFirstName);
                            output.WriteLine("<id>{0}</id>", recPending.strIDNumber);
                            var ctemp = recPending.strCompany;
                            MakeReadyForHTML(ref ctemp);
                            output.WriteLine("<company>{0}</company>", ctemp);
                            var rtemp = recPending.strRespName;
                            MakeReadyForHTML(ref rtemp);
                            output.WriteLine("<description>{0}</description>", rtemp);
                            output.WriteLine("<nextduedate>{0}</nextduedate>",
                                recPending.dtDueDate.ToShortDateString());
                            output.WriteLine("</person>");

                            nRowCnt++;
                        }
                    }
                }

                // The root closes after every group has been written.
                output.WriteLine("</people>");

                output?.Close();
            }
            catch (Exception ex)
            {
                var strMsg = String.Format("Error: {0}", ex.Message);
                MessageBox.Show(strMsg);
                return false;
            }

            return true;
        }

        /// <summary>
        /// One pending entry of the past-due report. It is stored boxed in the ArrayList, so
        /// casting an element back yields a copy of the struct.
        /// </summary>
        public struct PastDueRec
        {
            public string strLastName;
            public string strFirstName;
            public string strIDNumber;
            public string strCompany;
            public string strRespName;
            public DateTime dtDueDate;
        }

        /// <summary>
        /// Builds the positional fit-test table from a sorted, optionally filtered search, returns
        /// it in FTDataSet and writes the report for its first row through GenerateFitTestReport.
        /// It returns false when nothing is found, leaving nRowCnt 0. Exceptions, including bad
        /// filter values or records with fewer than 12 exercises or results, are not caught here.
        /// </summary>
        public bool GenerateFittestReportSet(ref Report rep, ref DataSet FTDataSet, ref int nRowCnt)
        {
            nRowCnt = 0;
            // An empty report name is filled in on the Report itself, so the caller sees
            // XML_ReportName[5] afterwards.
            if (string.IsNullOrEmpty(rep.m_strXMLReportName))
            {
                rep.m_strXMLReportName = FitProConstants.XML_ReportName[5];
            }

            // fitTestName is built from the Report's name, while GenerateFitTestReport builds its
            // own path from XML_ReportName[5].
            var fitTestName = String.Format("{0}{1}{2}", Path.GetTempPath(), rep.m_strXMLReportName, ".xml");

            if (string.IsNullOrEmpty(fitTestName))
            {
                return false;
            }

            var fitTestList = new List<FitTestDataRecord>();

            // Unfiltered search used only to check that any fit test exists.
            database.SearchFitTestData(null, out fitTestList);
            if (fitTestList.Count <= 0)
            {
                return false;
            }

            string[] sortColName;

            // get sorting assignments
            if (rep.m_nbrSorts > 0)
            {
                sortColName = new string[rep.m_nbrSorts];
                for (var i = 0; i < rep.m_nbrSorts; i++)
                {
                    sortColName[i] = rep.m_SortColNames[i].ToString();
                }
            }
            else
            {
                // default
                sortColName = new string[1];
                // The default sort is by test date and time.
                sortColName[0] = "TestDateTime";
            }

            fitTestList.Clear();
            SearchExpression searchExpress;
            // Select-all ignores the filters; otherwise GenerateSearchExpress turns the Report's
            // filters into a typed search.
            if (rep.m_bSelAllRecords)
            {
                database.SearchFitTestData(null, out fitTestList, sortColName);
            }
            else
            {
                searchExpress = new SearchExpression();

                GenerateSearchExpress(ref rep, out searchExpress);

                database.SearchFitTestData(searchExpress, out fitTestList, sortColName);
            }

            if (fitTestList.Count <= 0)
            {
                return false;
            }

            // 95 columns named 0 to 94 and addressed only by index: 0 to 5 person fields, 6 test
            // time, 7 retest due date, 8 respirator, 9 serial number, 10 class flag, 11 overall
            // pass, 12 overall fit factor, 13 size, 14 operator, 15 to 20 mask fields, 21 and 22
            // protocol name and model, 23 to 25 protocol times, 26 to 61 twelve exercises of three
            // columns, 62 to 85 twelve results of two, 86 average ambient, 87 to 94 four custom
            // pairs.
            var fitTestTable = new DataTable("Fittest");
            for (var i = 0; i < 95; i++)
            {
                // Columns 6 and 7 are typed DateTime, so GenerateFitTestReport can cast them back
                // and format the dates.
                if (i == 6 || i == 7)
                {
                    fitTestTable.Columns.Add(Convert.ToString(i), typeof(DateTime));
                }
                else
                {
                    // Boolean columns: 10, 11, each exercise's exclude flag at 28 + 3k and each
                    // result's pass flag at 63 + 2k, for k from 0 to 11. GenerateFitTestReport
                    // casts these with (bool), which needs this type. Example: exercise 4's
                    // exclude flag is column 28 + 12 = 40.
                    switch (i)
                    {
                        case 10:
                        case 11:
                        case 28:
                        case 31:
                        case 34:
                        case 37:
                        case 40:
                        case 43:
                        case 46:
                        case 49:
                        case 52:
                        case 55:
                        case 58:
                        case 61:
                        case 63:
                        case 65:
                        case 67:
                        case 69:
                        case 71:
                        case 73:
                        case 75:
                        case 77:
                        case 79:
                        case 81:
                        case 83:
                        case 85:
                            fitTestTable.Columns.Add(Convert.ToString(i), typeof(bool));
                            break;
                        default:
                            // All other columns are text; the table converts values such as fit
                            // factors and protocol times to strings on insert.
                            fitTestTable.Columns.Add(Convert.ToString(i), typeof(string));
                            break;
                    }
                }
            }

            foreach (var r in fitTestList)
            {
                // Values are given strictly in column order; exercise k fills 26 + 3k to 28 + 3k
                // and result k fills 62 + 2k and 63 + 2k. Every record must expose at least 12
                // exercises and 12 results, or the indexing throws.
                fitTestTable.Rows.Add(r.Person.IdNumber,
                    r.Person.LastName,
                    r.Person.FirstName,
                    r.Person.Company,
                    r.Person.Location,
                    r.Person.Note,
                    r.TestDateTime,
                    r.RetestDueDate,
                    r.Mask.Description,
                    r.PortaCountSN,
                    r.Mask.N95Class,
                    r.TestPassed,
                    r.OverallFitFactor,
                    r.MaskSize,
                    r.TestOperator,
                    r.Mask.Manufacturer,
                    r.Mask.Model,
                    r.Mask.Style,
                    r.Mask.Approval,
                    r.Mask.PassLevel,
                    r.Mask.Description,
                    r.Protocol.Name,
                    r.Protocol.Model,
                    r.Protocol.MaskPurgeTime,
                    r.Protocol.AmbientPurgeTime,
                    r.Protocol.AmbientSampleTime,
                    r.Protocol.Exercise[0].Name,
                    r.Protocol.Exercise[0].MaskSampleTime,
                    r.Protocol.Exercise[0].Exclude,
                    r.Protocol.Exercise[1].Name,
                    r.Protocol.Exercise[1].MaskSampleTime,
                    r.Protocol.Exercise[1].Exclude,
                    r.Protocol.Exercise[2].Name,
                    r.Protocol.Exercise[2].MaskSampleTime,
                    r.Protocol.Exercise[2].Exclude,
                    r.Protocol.Exercise[3].Name,
                    r.Protocol.Exercise[3].MaskSampleTime,
                    r.Protocol.Exercise[3].Exclude,
                    r.Protocol.Exercise[4].Name,
                    r.Protocol.Exercise[4].MaskSampleTime,
                    r.Protocol.Exercise[4].Exclude,
                    r.Protocol.Exercise[5].Name,
                    r.Protocol.Exercise[5].MaskSampleTime,
                    r.Protocol.Exercise[5].Exclude,
                    r.Protocol.Exercise[6].Name,
                    r.Protocol.Exercise[6].MaskSampleTime,
                    r.Protocol.Exercise[6].Exclude,
                    r.Protocol.Exercise[7].Name,
                    r.Protocol.Exercise[7].MaskSampleTime,
                    r.Protocol.Exercise[7].Exclude,
                    r.Protocol.Exercise[8].Name,
                    r.Protocol.Exercise[8].MaskSampleTime,
                    r.Protocol.Exercise[8].Exclude,
                    r.Protocol.Exercise[9].Name,
                    r.Protocol.Exercise[9].MaskSampleTime,
                    r.Protocol.Exercise[9].Exclude,
                    r.Protocol.Exercise[10].Name,
                    r.Protocol.Exercise[10].MaskSampleTime,
                    r.Protocol.Exercise[10].Exclude,
                    r.Protocol.Exercise[11].Name,
                    r.Protocol.Exercise[11].MaskSampleTime,
                    r.Protocol.Exercise[11].Exclude,
                    r.Result[0].FitFactor,
                    r.Result[0].Passed,
                    r.Result[1].FitFactor,
                    r.Result[1].Passed,
                    r.Result[2].FitFactor,
                    r.Result[2].Passed,
                    r.Result[3].FitFactor,
                    r.Result[3].Passed,
                    r.Result[4].FitFactor,
                    r.Result[4].Passed,
                    r.Result[5].FitFactor,
                    r.Result[5].Passed,
                    r.Result[6].FitFactor,
                    r.Result[6].Passed,
                    r.Result[7].FitFactor,
                    r.Result[7].Passed,
                    r.Result[8].FitFactor,
                    r.Result[8].Passed,
                    r.Result[9].FitFactor,
                    r.Result[9].Passed,
                    r.Result[10].FitFactor,
                    r.Result[10].Passed,
                    r.Result[11].FitFactor,
                    r.Result[11].Passed,
                    r.AverageAmbient,
                    r.Person.Custom1Label,
                    r.Person.Custom1,
                    r.Person.Custom2Label,
                    r.Person.Custom2,
                    r.Person.Custom3Label,
                    r.Person.Custom3,
                    r.Person.Custom4Label,
                    r.Person.Custom4
                );
            }

            // No rows means no report.
            if (fitTestTable.Rows.Count == 0)
            {
                return false;
            }

            // FTDataSet is replaced by a new data set holding only this table, so the caller's
            // reference now points to it.
            FTDataSet = new DataSet();
            FTDataSet.Tables.Add(fitTestTable);
            if (FTDataSet == null)
            {
                return false;
            }

            if (FTDataSet.Tables == null)
            {
                return false;
            }

            // nRowCnt is the number of fit tests in the table.
            nRowCnt = FTDataSet.Tables[0].Rows.Count;
            if (nRowCnt < 1)
            {
                return false;
            }

            // Only row 0, the first record in the chosen sort order, is written; the whole table
            // stays available to the caller through FTDataSet for other rows.
            return GenerateFitTestReport(0, ref FTDataSet);
        }

        /// <summary>
        /// Returns the sorted, optionally filtered fit test records as a list, without building a
        /// table or a file. It returns true even when the list is empty, so callers must check the
        /// count.
        /// </summary>
        public bool GenerateFittestReportList(ref Report rep, out List<FitTestDataRecord> recordList)
        {
            recordList = new List<FitTestDataRecord>();

            string[] sortColName = null;

            // get sorting assignments
            if (rep.m_nbrSorts > 0)
            {
                // Sort columns come from the Report, so m_SortColNames must hold at least
                // m_nbrSorts items; by default the list is ordered by TestDateTime.
                sortColName = new string[rep.m_nbrSorts];
                for (var i = 0; i < rep.m_nbrSorts; i++)
                {
                    sortColName[i] = rep.m_SortColNames[i].ToString();
                }
            }
            else
            {
                // default
                sortColName = new string[1];
                sortColName[0] = "TestDateTime";
            }

            SearchExpression searchExpress;
            if (rep.m_bSelAllRecords)
            {
                database.SearchFitTestData(null, out recordList, sortColName);
            }
            else
            {
                searchExpress = new SearchExpression();

                // Filter parse errors throw out of this method to the caller.
                GenerateSearchExpress(ref rep, out searchExpress);

                database.SearchFitTestData(searchExpress, out recordList, sortColName);
            }

            return true;
        }

        /// <summary>
        /// Copies row i of the 95-column table built by GenerateFittestReportSet into a TY_FITTEST
        /// and writes it with CreateFitTestXMLFile to XML_ReportName[5] in the temp folder. Null
        /// text cells become empty strings, null times 0, null exclude flags false and null pass
        /// flags true. Returns false for a missing data set, an index past the last row, or a
        /// failed write.
        /// </summary>
        public bool GenerateFitTestReport(int i, ref DataSet FTDataSet)
        {
            var strXMLName = FitProConstants.XML_ReportName[5];
            var strXMLPathName = String.Format("{0}{1}{2}", Path.GetTempPath(), strXMLName, ".xml");

            if (FTDataSet == null)
            {
                return false;
            }

            if (FTDataSet.Tables == null)
            {
                return false;
            }

            // Table 0 must exist; with no tables the indexer throws.
            var nRowCnt = FTDataSet.Tables[0].Rows.Count;

            // i is zero-based: with 3 rows, i = 2 passes and i = 3 fails, since 3 < 4.
            if (nRowCnt < i + 1)
            {
                return false;
            }

            // A fresh record per call; its exercise and result arrays are filled by index below,
            // so TY_FITTEST must provide at least 12 slots in each.
            var ftData = new FitProConstants.TY_FITTEST();

            // Columns 0 to 5 carry the person's ID, last name, first name, company, location and
            // note; ToString copes with any cell type here.
            if (FTDataSet.Tables[0].Rows[i].ItemArray[0] != DBNull.Value)
            {
                ftData.m_person.m_IDNUMBER = FTDataSet.Tables[0].Rows[i].ItemArray[0].ToString();
            }
            else
            {
                ftData.m_person.m_IDNUMBER = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[1] != DBNull.Value)
            {
                ftData.m_person.m_LASTNAME = FTDataSet.Tables[0].Rows[i].ItemArray[1].ToString();
            }
            else
            {
                ftData.m_person.m_LASTNAME = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[2] != DBNull.Value)
            {
                ftData.m_person.m_FIRSTNAME = FTDataSet.Tables[0].Rows[i].ItemArray[2].ToString();
            }
            else
            {
                ftData.m_person.m_FIRSTNAME = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[3] != DBNull.Value)
            {
                ftData.m_person.m_COMPANY = FTDataSet.Tables[0].Rows[i].ItemArray[3].ToString();
            }
            else
            {
                ftData.m_person.m_COMPANY = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[4] != DBNull.Value)
            {
                ftData.m_person.m_LOCATION = FTDataSet.Tables[0].Rows[i].ItemArray[4].ToString();
            }
            else
            {
                ftData.m_person.m_LOCATION = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[5] != DBNull.Value)
            {
                ftData.m_person.m_PEOPNOTE = FTDataSet.Tables[0].Rows[i].ItemArray[5].ToString();
            }
            else
            {
                ftData.m_person.m_PEOPNOTE = "";
            }

            // Column 6, the test time, becomes short date plus short time in the current culture;
            // CreateFitTestXMLFile parses this text back with the same culture.
            if (FTDataSet.Tables[0].Rows[i].ItemArray[6] != DBNull.Value)
            {
                var date0 = (DateTime)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(6);
                var s0 = date0.ToShortDateString();
                var s1 = date0.ToShortTimeString();
                ftData.m_TESTDATE = String.Format("{0} {1}", s0, s1);
            }
            else
            {
                ftData.m_TESTDATE = "";
            }

            // Column 7 keeps only the due date's short date text.
            if (FTDataSet.Tables[0].Rows[i].ItemArray[7] != DBNull.Value)
            {
                var date0 = (DateTime)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(7);
                ftData.m_DUEDATE = date0.ToShortDateString();
            }
            else
            {
                ftData.m_DUEDATE = "";
            }

            // Column 8 is the respirator description and 9 the serial number; the (string) casts
            // need text cells, which the string-typed columns provide.
            if (FTDataSet.Tables[0].Rows[i].ItemArray[8] != DBNull.Value)
            {
                ftData.m_RESPNAME = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(8);
            }
            else
            {
                ftData.m_RESPNAME = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[9] != DBNull.Value)
            {
                ftData.m_SERIALNO = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(9);
            }
            else
            {
                ftData.m_SERIALNO = "";
            }

            // Column 10, the class flag, goes to m_resp.m_N95ENABLE; the extra empty-text test
            // means only a real boolean reaches the cast, anything else gives false.
            if (FTDataSet.Tables[0].Rows[i].ItemArray[10] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(10).ToString() != string.Empty)
            {
                ftData.m_resp.m_N95ENABLE = (bool)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(10);
            }
            else
            {
                ftData.m_resp.m_N95ENABLE = false;
            }

            // Column 11 is the overall pass flag; null means not passed.
            if (FTDataSet.Tables[0].Rows[i].ItemArray[11] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(11).ToString() != string.Empty)
            {
                ftData.m_OVERALLPAS = (bool)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(11);
            }
            else
            {
                ftData.m_OVERALLPAS = false;
            }

            // Column 12 holds the overall fit factor as text.
            if (FTDataSet.Tables[0].Rows[i].ItemArray[12] != DBNull.Value)
            {
                ftData.m_OVERALLFF = FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(12).ToString();
            }
            else
            {
                ftData.m_OVERALLFF = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[13] != DBNull.Value)
            {
                ftData.m_MASKSIZE = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(13);
            }
            else
            {
                ftData.m_MASKSIZE = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[14] != DBNull.Value)
            {
                ftData.m_OPERATOR = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(14);
            }
            else
            {
                ftData.m_OPERATOR = "";
            }

            // Columns 15 to 20 are the mask's manufacturer, model, style, approval, pass level and
            // description.
            if (FTDataSet.Tables[0].Rows[i].ItemArray[15] != DBNull.Value)
            {
                ftData.m_resp.m_MANUFACTUR = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(15);
            }
            else
            {
                ftData.m_resp.m_MANUFACTUR = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[16] != DBNull.Value)
            {
                ftData.m_resp.m_MASKMODEL = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(16);
            }
            else
            {
                ftData.m_resp.m_MASKMODEL = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[17] != DBNull.Value)
            {
                ftData.m_resp.m_MASKSTYLE = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(17);
            }
            else
            {
                ftData.m_resp.m_MASKSTYLE = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[18] != DBNull.Value)
            {
                ftData.m_resp.m_APPROVAL = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(18);
            }
            else
            {
                ftData.m_resp.m_APPROVAL = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[19] != DBNull.Value)
            {
                ftData.m_resp.m_FFPASSLEV = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(19);
            }
            else
            {
                ftData.m_resp.m_FFPASSLEV = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[20] != DBNull.Value)
            {
                ftData.m_resp.m_DESCRIPT = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(20);
            }
            else
            {
                ftData.m_resp.m_DESCRIPT = "";
            }

            // Column 21 is the protocol name and 22 its model name, which CreateFitTestXMLFile
            // checks when setting the Companion element.
            if (FTDataSet.Tables[0].Rows[i].ItemArray[21] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_NAME = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(21);
            }
            else
            {
                ftData.m_prot.m_PROTO_NAME = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[22] != DBNull.Value)
            {
                ftData.m_prot.m_MODEL_NAME = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(22);
            }
            else
            {
                ftData.m_prot.m_MODEL_NAME = "";
            }

            // Columns 23, 24 and 25 hold the protocol times. They are parsed with
            // DbTools.ParseDbInt and narrowed to short, and CreateFitTestXMLFile adds them up to
            // offset each exercise's duration.
            if (FTDataSet.Tables[0].Rows[i].ItemArray[23] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_MPT = (short)FitTestData.DbTools.ParseDbInt(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(23));
            }
            else
            {
                ftData.m_prot.m_PROTO_MPT = 0;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[24] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_APT = (short)FitTestData.DbTools.ParseDbInt(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(24));
            }
            else
            {
                ftData.m_prot.m_PROTO_APT = 0;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[25] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_AST = (short)FitTestData.DbTools.ParseDbInt(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(25));
            }
            else
            {
                ftData.m_prot.m_PROTO_AST = 0;
            }

            // Exercise block: exercise k's name, sample time and exclude flag sit at 26 + 3k, 27 +
            // 3k and 28 + 3k. Example: exercise 1 uses 29, 30 and 31.
            if (FTDataSet.Tables[0].Rows[i].ItemArray[26] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_EX_NAME[0] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(26);
            }
            else
            {
                ftData.m_prot.m_PROTO_EX_NAME[0] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[27] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_MST[0] = (short)FitTestData.DbTools.ParseDbInt(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(27));
            }
            else
            {
                ftData.m_prot.m_PROTO_MST[0] = 0;
            }

            // A null exclude flag means the exercise counts; only a real boolean can mark it
            // excluded.
            if (FTDataSet.Tables[0].Rows[i].ItemArray[28] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(28).ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_EXCLD[0] = (bool)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(28);
            }
            else
            {
                ftData.m_prot.m_PROTO_EXCLD[0] = false;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[29] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_EX_NAME[1] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(29);
            }
            else
            {
                ftData.m_prot.m_PROTO_EX_NAME[1] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[30] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_MST[1] = (short)FitTestData.DbTools.ParseDbInt(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(30));
            }
            else
            {
                ftData.m_prot.m_PROTO_MST[1] = 0;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[31] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(31).ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_EXCLD[1] = (bool)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(31);
            }
            else
            {
                ftData.m_prot.m_PROTO_EXCLD[1] = false;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[32] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_EX_NAME[2] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(32);
            }
            else
            {
                ftData.m_prot.m_PROTO_EX_NAME[2] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[33] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_MST[2] = (short)FitTestData.DbTools.ParseDbInt(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(33));
            }
            else
            {
                ftData.m_prot.m_PROTO_MST[2] = 0;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[34] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(34).ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_EXCLD[2] = (bool)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(34);
            }
            else
            {
                ftData.m_prot.m_PROTO_EXCLD[2] = false;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[35] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_EX_NAME[3] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(35);
            }
            else
            {
                ftData.m_prot.m_PROTO_EX_NAME[3] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[36] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_MST[3] = (short)FitTestData.DbTools.ParseDbInt(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(36));
            }
            else
            {
                ftData.m_prot.m_PROTO_MST[3] = 0;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[37] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(37).ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_EXCLD[3] = (bool)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(37);
            }
            else
            {
                ftData.m_prot.m_PROTO_EXCLD[3] = false;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[38] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_EX_NAME[4] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(38);
            }
            else
            {
                ftData.m_prot.m_PROTO_EX_NAME[4] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[39] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_MST[4] = (short)FitTestData.DbTools.ParseDbInt(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(39));
            }
            else
            {
                ftData.m_prot.m_PROTO_MST[4] = 0;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[40] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(40).ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_EXCLD[4] = (bool)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(40);
            }
            else
            {
                ftData.m_prot.m_PROTO_EXCLD[4] = false;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[41] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_EX_NAME[5] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(41);
            }
            else
            {
                ftData.m_prot.m_PROTO_EX_NAME[5] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[42] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_MST[5] = (short)FitTestData.DbTools.ParseDbInt(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(42));
            }
            else
            {
                ftData.m_prot.m_PROTO_MST[5] = 0;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[43] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(43).ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_EXCLD[5] = (bool)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(43);
            }
            else
            {
                ftData.m_prot.m_PROTO_EXCLD[5] = false;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[44] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_EX_NAME[6] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(44);
            }
            else
            {
                ftData.m_prot.m_PROTO_EX_NAME[6] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[45] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_MST[6] = (short)FitTestData.DbTools.ParseDbInt(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(45));
            }
            else
            {
                ftData.m_prot.m_PROTO_MST[6] = 0;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[46] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(46).ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_EXCLD[6] = (bool)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(46);
            }
            else
            {
                ftData.m_prot.m_PROTO_EXCLD[6] = false;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[47] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_EX_NAME[7] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(47);
            }
            else
            {
                ftData.m_prot.m_PROTO_EX_NAME[7] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[48] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(48).ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_MST[7] = (short)FitTestData.DbTools.ParseDbInt(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(48));
            }
            else
            {
                ftData.m_prot.m_PROTO_MST[7] = 0;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[49] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(49).ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_EXCLD[7] = (bool)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(49);
            }
            else
            {
                ftData.m_prot.m_PROTO_EXCLD[7] = false;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[50] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_EX_NAME[8] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(50);
            }
            else
            {
                ftData.m_prot.m_PROTO_EX_NAME[8] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[51] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(51).ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_MST[8] = (short)FitTestData.DbTools.ParseDbInt(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(51));
            }
            else
            {
                ftData.m_prot.m_PROTO_MST[8] = 0;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[52] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(52).ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_EXCLD[8] = (bool)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(52);
            }
            else
            {
                ftData.m_prot.m_PROTO_EXCLD[8] = false;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[53] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_EX_NAME[9] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(53);
            }
            else
            {
                ftData.m_prot.m_PROTO_EX_NAME[9] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[54] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(54).ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_MST[9] = (short)FitTestData.DbTools.ParseDbInt(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(54));
            }
            else
            {
                ftData.m_prot.m_PROTO_MST[9] = 0;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[55] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(55).ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_EXCLD[9] = (bool)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(55);
            }
            else
            {
                ftData.m_prot.m_PROTO_EXCLD[9] = false;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[56] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_EX_NAME[10] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(56);
            }
            else
            {
                ftData.m_prot.m_PROTO_EX_NAME[10] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[57] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(57).ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_MST[10] = (short)FitTestData.DbTools.ParseDbInt(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(57));
            }
            else
            {
                ftData.m_prot.m_PROTO_MST[10] = 0;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[58] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(58).ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_EXCLD[10] = (bool)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(58);
            }
            else
            {
                ftData.m_prot.m_PROTO_EXCLD[10] = false;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[59] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_EX_NAME[11] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(59);
            }
            else
            {
                ftData.m_prot.m_PROTO_EX_NAME[11] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[60] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(60).ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_MST[11] = (short)FitTestData.DbTools.ParseDbInt(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(60));
            }
            else
            {
                ftData.m_prot.m_PROTO_MST[11] = 0;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[61] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(61).ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_EXCLD[11] = (bool)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(61);
            }
            else
            {
                ftData.m_prot.m_PROTO_EXCLD[11] = false;
            }

            // Result block: result k's fit factor and pass flag sit at 62 + 2k and 63 + 2k, e.g.
            // result 11 uses 84 and 85.
            if (FTDataSet.Tables[0].Rows[i].ItemArray[62] != DBNull.Value)
            {
                ftData.m_results.m_FITFACT[0] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(62);
            }
            else
            {
                ftData.m_results.m_FITFACT[0] = "";
            }

            // A null pass flag defaults to true, unlike the exclude and overall flags, which
            // default to false.
            if (FTDataSet.Tables[0].Rows[i].ItemArray[63] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(63).ToString() != string.Empty)
            {
                ftData.m_results.m_PASS[0] = (bool)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(63);
            }
            else
            {
                ftData.m_results.m_PASS[0] = true;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[64] != DBNull.Value)
            {
                ftData.m_results.m_FITFACT[1] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(64);
            }
            else
            {
                ftData.m_results.m_FITFACT[1] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[65] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(65).ToString() != string.Empty)
            {
                ftData.m_results.m_PASS[1] = (bool)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(65);
            }
            else
            {
                ftData.m_results.m_PASS[1] = true;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[66] != DBNull.Value)
            {
                ftData.m_results.m_FITFACT[2] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(66);
            }
            else
            {
                ftData.m_results.m_FITFACT[2] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[67] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(67).ToString() != string.Empty)
            {
                ftData.m_results.m_PASS[2] = (bool)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(67);
            }
            else
            {
                ftData.m_results.m_PASS[2] = true;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[68] != DBNull.Value)
            {
                ftData.m_results.m_FITFACT[3] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(68);
            }
            else
            {
                ftData.m_results.m_FITFACT[3] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[69] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(69).ToString() != string.Empty)
            {
                ftData.m_results.m_PASS[3] = (bool)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(69);
            }
            else
            {
                ftData.m_results.m_PASS[3] = true;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[70] != DBNull.Value)
            {
                ftData.m_results.m_FITFACT[4] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(70);
            }
            else
            {
                ftData.m_results.m_FITFACT[4] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[71] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(71).ToString() != string.Empty)
            {
                ftData.m_results.m_PASS[4] = (bool)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(71);
            }
            else
            {
                ftData.m_results.m_PASS[4] = true;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[72] != DBNull.Value)
            {
                ftData.m_results.m_FITFACT[5] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(72);
            }
            else
            {
                ftData.m_results.m_FITFACT[5] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[73] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(73).ToString() != string.Empty)
            {
                ftData.m_results.m_PASS[5] = (bool)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(73);
            }
            else
            {
                ftData.m_results.m_PASS[5] = true;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[74] != DBNull.Value)
            {
                ftData.m_results.m_FITFACT[6] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(74);
            }
            else
            {
                ftData.m_results.m_FITFACT[6] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[75] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(75).ToString() != string.Empty)
            {
                ftData.m_results.m_PASS[6] = (bool)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(75);
            }
            else
            {
                ftData.m_results.m_PASS[6] = true;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[76] != DBNull.Value)
            {
                ftData.m_results.m_FITFACT[7] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(76);
            }
            else
            {
                ftData.m_results.m_FITFACT[7] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[77] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(77).ToString() != string.Empty)
            {
                ftData.m_results.m_PASS[7] = (bool)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(77);
            }
            else
            {
                ftData.m_results.m_PASS[7] = true;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[78] != DBNull.Value)
            {
                ftData.m_results.m_FITFACT[8] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(78);
            }
            else
            {
                ftData.m_results.m_FITFACT[8] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[79] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(79).ToString() != string.Empty)
            {
                ftData.m_results.m_PASS[8] = (bool)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(79);
            }
            else
            {
                ftData.m_results.m_PASS[8] = true;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[80] != DBNull.Value)
            {
                ftData.m_results.m_FITFACT[9] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(80);
            }
            else
            {
                ftData.m_results.m_FITFACT[9] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[81] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(81).ToString() != string.Empty)
            {
                ftData.m_results.m_PASS[9] = (bool)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(81);
            }
            else
            {
                ftData.m_results.m_PASS[9] = true;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[82] != DBNull.Value)
            {
                ftData.m_results.m_FITFACT[10] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(82);
            }
            else
            {
                ftData.m_results.m_FITFACT[10] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[83] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(83).ToString() != string.Empty)
            {
                ftData.m_results.m_PASS[10] = (bool)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(83);
            }
            else
            {
                ftData.m_results.m_PASS[10] = true;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[84] != DBNull.Value)
            {
                ftData.m_results.m_FITFACT[11] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(84);
            }
            else
            {
                ftData.m_results.m_FITFACT[11] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[85] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(85).ToString() != string.Empty)
            {
                ftData.m_results.m_PASS[11] = (bool)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(85);
            }
            else
            {
                ftData.m_results.m_PASS[11] = true;
            }

            // Column 86 is the average ambient value as text.
            if (FTDataSet.Tables[0].Rows[i].ItemArray[86] != DBNull.Value)
            {
                ftData.m_AVGAMBIENT = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(86);
            }
            else
            {
                ftData.m_AVGAMBIENT = "";
            }

            // Columns 87 to 94 hold four custom label and value pairs; CreateFitTestXMLFile
            // decides from them whether each label is shown.
            if (FTDataSet.Tables[0].Rows[i].ItemArray[87] != DBNull.Value)
            {
                ftData.m_person.m_CUSTOM1LABEL = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(87);
            }
            else
            {
                ftData.m_person.m_CUSTOM1LABEL = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[88] != DBNull.Value)
            {
                ftData.m_person.m_CUSTOM1DATA = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(88);
            }
            else
            {
                ftData.m_person.m_CUSTOM1DATA = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[89] != DBNull.Value)
            {
                ftData.m_person.m_CUSTOM2LABEL = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(89);
            }
            else
            {
                ftData.m_person.m_CUSTOM2LABEL = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[90] != DBNull.Value)
            {
                ftData.m_person.m_CUSTOM2DATA = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(90);
            }
            else
            {
                ftData.m_person.m_CUSTOM2DATA = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[91] != DBNull.Value)
            {
                ftData.m_person.m_CUSTOM3LABEL = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(91);
            }
            else
            {
                ftData.m_person.m_CUSTOM3LABEL = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[92] != DBNull.Value)
            {
                ftData.m_person.m_CUSTOM3DATA = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(92);
            }
            else
            {
                ftData.m_person.m_CUSTOM3DATA = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[93] != DBNull.Value)
            {
                ftData.m_person.m_CUSTOM4LABEL = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(93);
            }
            else
            {
                ftData.m_person.m_CUSTOM4LABEL = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[94] != DBNull.Value)
            {
                ftData.m_person.m_CUSTOM4DATA = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(94);
            }
            else
            {
                ftData.m_person.m_CUSTOM4DATA = "";
            }

            // nRowCnt is a local here; only the return value tells the caller that writing failed.
            if (!CreateFitTestXMLFile(strXMLPathName, ref ftData))
            {
                nRowCnt = 0;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies row i of the 86-column card table built by GenerateFittestCardSet into a
        /// TY_FITTEST and writes a card with CreateFittestCardXMLFile to XML_ReportName[6]. The
        /// card layout has no protocol model column, so from column 22 on each index is one lower
        /// than in GenerateFitTestReport, and no custom fields follow the average ambient value.
        /// Flags are read with Convert.ToBoolean, which accepts booleans and the text True or
        /// False.
        /// </summary>
        public bool GenerateFitTestCard(int i, ref DataSet FTDataSet)
        {
            var strXMLName = FitProConstants.XML_ReportName[6];
            var strXMLPathName = String.Format("{0}{1}{2}", Path.GetTempPath(), strXMLName, ".xml");

            if (FTDataSet == null)
            {
                return false;
            }

            if (FTDataSet.Tables == null)
            {
                return false;
            }

            // Only the presence of some row is checked; callers in this class pass i = 0.
            var nRowCnt = FTDataSet.Tables[0].Rows.Count;
            if (nRowCnt < 1)
            {
                return false;
            }

            var tmp = FTDataSet.Tables[0].Rows[0].ItemArray;

            var ftData = new FitProConstants.TY_FITTEST();

            if (FTDataSet.Tables[0].Rows[i].ItemArray[0] != DBNull.Value)
            {
                ftData.m_person.m_IDNUMBER = FTDataSet.Tables[0].Rows[i].ItemArray[0].ToString();
            }
            else
            {
                ftData.m_person.m_IDNUMBER = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[1] != DBNull.Value)
            {
                ftData.m_person.m_LASTNAME = FTDataSet.Tables[0].Rows[i].ItemArray[1].ToString();
            }
            else
            {
                ftData.m_person.m_LASTNAME = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[2] != DBNull.Value)
            {
                ftData.m_person.m_FIRSTNAME = FTDataSet.Tables[0].Rows[i].ItemArray[2].ToString();
            }
            else
            {
                ftData.m_person.m_FIRSTNAME = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[3] != DBNull.Value)
            {
                ftData.m_person.m_COMPANY = FTDataSet.Tables[0].Rows[i].ItemArray[3].ToString();
            }
            else
            {
                ftData.m_person.m_COMPANY = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[4] != DBNull.Value)
            {
                ftData.m_person.m_LOCATION = FTDataSet.Tables[0].Rows[i].ItemArray[4].ToString();
            }
            else
            {
                ftData.m_person.m_LOCATION = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[5] != DBNull.Value)
            {
                ftData.m_person.m_PEOPNOTE = FTDataSet.Tables[0].Rows[i].ItemArray[5].ToString();
            }
            else
            {
                ftData.m_person.m_PEOPNOTE = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[6] != DBNull.Value)
            {
                var date0 = (DateTime)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(6);
                var s0 = date0.ToShortDateString();
                var s1 = date0.ToShortTimeString();
                ftData.m_TESTDATE = String.Format("{0} {1}", s0, s1);
            }
            else
            {
                ftData.m_TESTDATE = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[7] != DBNull.Value)
            {
                var date0 = (DateTime)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(7);
                ftData.m_DUEDATE = date0.ToShortDateString();
            }
            else
            {
                ftData.m_DUEDATE = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[8] != DBNull.Value)
            {
                ftData.m_RESPNAME = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(8);
            }
            else
            {
                ftData.m_RESPNAME = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[9] != DBNull.Value)
            {
                ftData.m_SERIALNO = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(9);
            }
            else
            {
                ftData.m_SERIALNO = "";
            }

            // Column 10 feeds m_prot.m_N95present here, not the mask's m_N95ENABLE. It is a text
            // column in the card layout, and Convert.ToBoolean handles its True or False text.
            if (FTDataSet.Tables[0].Rows[i].ItemArray[10] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(10).ToString() != string.Empty)
            {
                ftData.m_prot.m_N95present = Convert.ToBoolean(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(10));
            }
            else
            {
                ftData.m_prot.m_N95present = false;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[11] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(11).ToString() != string.Empty)
            {
                ftData.m_OVERALLPAS = Convert.ToBoolean(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(11));
            }
            else
            {
                ftData.m_OVERALLPAS = false;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[12] != DBNull.Value)
            {
                ftData.m_OVERALLFF = FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(12).ToString();
            }
            else
            {
                ftData.m_OVERALLFF = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[13] != DBNull.Value)
            {
                ftData.m_MASKSIZE = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(13);
            }
            else
            {
                ftData.m_MASKSIZE = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[14] != DBNull.Value)
            {
                ftData.m_OPERATOR = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(14);
            }
            else
            {
                ftData.m_OPERATOR = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[15] != DBNull.Value)
            {
                ftData.m_resp.m_MANUFACTUR = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(15);
            }
            else
            {
                ftData.m_resp.m_MANUFACTUR = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[16] != DBNull.Value)
            {
                ftData.m_resp.m_MASKMODEL = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(16);
            }
            else
            {
                ftData.m_resp.m_MASKMODEL = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[17] != DBNull.Value)
            {
                ftData.m_resp.m_MASKSTYLE = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(17);
            }
            else
            {
                ftData.m_resp.m_MASKSTYLE = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[18] != DBNull.Value)
            {
                ftData.m_resp.m_APPROVAL = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(18);
            }
            else
            {
                ftData.m_resp.m_APPROVAL = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[19] != DBNull.Value)
            {
                ftData.m_resp.m_FFPASSLEV = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(19);
            }
            else
            {
                ftData.m_resp.m_FFPASSLEV = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[20] != DBNull.Value)
            {
                ftData.m_resp.m_DESCRIPT = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(20);
            }
            else
            {
                ftData.m_resp.m_DESCRIPT = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[21] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_NAME = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(21);
            }
            else
            {
                ftData.m_prot.m_PROTO_NAME = "";
            }


            // Column 22 is the first protocol time in this layout and is read into m_PROTO_MPT; 23
            // and 24 follow.
            if (FTDataSet.Tables[0].Rows[i].ItemArray[22] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray[22].ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_MPT = (short)FitTestData.DbTools.ParseDbInt(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(22));
            }
            else
            {
                ftData.m_prot.m_PROTO_MPT = 0;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[23] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_APT = (short)FitTestData.DbTools.ParseDbInt(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(23));
            }
            else
            {
                ftData.m_prot.m_PROTO_APT = 0;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[24] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_AST = (short)FitTestData.DbTools.ParseDbInt(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(24));
            }
            else
            {
                ftData.m_prot.m_PROTO_AST = 0;
            }

            // Exercise block shifted by one: exercise k's name, sample time and exclude flag are
            // at 25 + 3k, 26 + 3k and 27 + 3k, matching the boolean columns 27, 30 and onward
            // declared by GenerateFittestCardSet.
            if (FTDataSet.Tables[0].Rows[i].ItemArray[25] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_EX_NAME[0] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(25);
            }
            else
            {
                ftData.m_prot.m_PROTO_EX_NAME[0] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[26] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_MST[0] = (short)FitTestData.DbTools.ParseDbInt(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(26));
            }
            else
            {
                ftData.m_prot.m_PROTO_MST[0] = 0;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[27] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(27).ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_EXCLD[0] = Convert.ToBoolean(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(27));
            }
            else
            {
                ftData.m_prot.m_PROTO_EXCLD[0] = false;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[28] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_EX_NAME[1] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(28);
            }
            else
            {
                ftData.m_prot.m_PROTO_EX_NAME[1] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[29] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_MST[1] = (short)FitTestData.DbTools.ParseDbInt(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(29));
            }
            else
            {
                ftData.m_prot.m_PROTO_MST[1] = 0;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[30] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(30).ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_EXCLD[1] = Convert.ToBoolean(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(30));
            }
            else
            {
                ftData.m_prot.m_PROTO_EXCLD[1] = false;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[31] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_EX_NAME[2] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(31);
            }
            else
            {
                ftData.m_prot.m_PROTO_EX_NAME[2] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[32] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_MST[2] = (short)FitTestData.DbTools.ParseDbInt(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(32));
            }
            else
            {
                ftData.m_prot.m_PROTO_MST[2] = 0;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[33] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(33).ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_EXCLD[2] = Convert.ToBoolean(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(33));
            }
            else
            {
                ftData.m_prot.m_PROTO_EXCLD[2] = false;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[34] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_EX_NAME[3] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(34);
            }
            else
            {
                ftData.m_prot.m_PROTO_EX_NAME[3] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[35] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_MST[3] = (short)FitTestData.DbTools.ParseDbInt(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(35));
            }
            else
            {
                ftData.m_prot.m_PROTO_MST[3] = 0;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[36] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(36).ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_EXCLD[3] = Convert.ToBoolean(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(36));
            }
            else
            {
                ftData.m_prot.m_PROTO_EXCLD[3] = false;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[37] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_EX_NAME[4] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(37);
            }
            else
            {
                ftData.m_prot.m_PROTO_EX_NAME[4] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[38] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_MST[4] = (short)FitTestData.DbTools.ParseDbInt(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(38));
            }
            else
            {
                ftData.m_prot.m_PROTO_MST[4] = 0;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[39] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(39).ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_EXCLD[4] = Convert.ToBoolean(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(39));
            }
            else
            {
                ftData.m_prot.m_PROTO_EXCLD[4] = false;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[40] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_EX_NAME[5] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(40);
            }
            else
            {
                ftData.m_prot.m_PROTO_EX_NAME[5] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[41] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_MST[5] = (short)FitTestData.DbTools.ParseDbInt(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(41));
            }
            else
            {
                ftData.m_prot.m_PROTO_MST[5] = 0;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[42] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(42).ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_EXCLD[5] = Convert.ToBoolean(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(42));
            }
            else
            {
                ftData.m_prot.m_PROTO_EXCLD[5] = false;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[43] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_EX_NAME[6] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(43);
            }
            else
            {
                ftData.m_prot.m_PROTO_EX_NAME[6] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[44] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_MST[6] = (short)FitTestData.DbTools.ParseDbInt(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(44));
            }
            else
            {
                ftData.m_prot.m_PROTO_MST[6] = 0;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[45] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(45).ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_EXCLD[6] = Convert.ToBoolean(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(45));
            }
            else
            {
                ftData.m_prot.m_PROTO_EXCLD[6] = false;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[46] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(46).ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_EX_NAME[7] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(46);
            }
            else
            {
                ftData.m_prot.m_PROTO_EX_NAME[7] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[47] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_MST[7] = (short)FitTestData.DbTools.ParseDbInt(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(47));
            }
            else
            {
                ftData.m_prot.m_PROTO_MST[7] = 0;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[48] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(48).ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_EXCLD[7] = Convert.ToBoolean(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(48));
            }
            else
            {
                ftData.m_prot.m_PROTO_EXCLD[7] = false;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[49] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_EX_NAME[8] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(49);
            }
            else
            {
                ftData.m_prot.m_PROTO_EX_NAME[8] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[50] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray[50].ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_MST[8] = (short)FitTestData.DbTools.ParseDbInt(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(50));
            }
            else
            {
                ftData.m_prot.m_PROTO_MST[8] = 0;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[51] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(51).ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_EXCLD[8] = Convert.ToBoolean(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(51));
            }
            else
            {
                ftData.m_prot.m_PROTO_EXCLD[8] = false;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[52] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_EX_NAME[9] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(52);
            }
            else
            {
                ftData.m_prot.m_PROTO_EX_NAME[9] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[53] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray[53].ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_MST[9] = (short)FitTestData.DbTools.ParseDbInt(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(53));
            }
            else
            {
                ftData.m_prot.m_PROTO_MST[9] = 0;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[54] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(54).ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_EXCLD[9] = Convert.ToBoolean(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(54));
            }
            else
            {
                ftData.m_prot.m_PROTO_EXCLD[9] = false;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[55] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_EX_NAME[10] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(55);
            }
            else
            {
                ftData.m_prot.m_PROTO_EX_NAME[10] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[56] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray[56].ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_MST[10] = (short)FitTestData.DbTools.ParseDbInt(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(56));
            }
            else
            {
                ftData.m_prot.m_PROTO_MST[10] = 0;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[57] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(57).ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_EXCLD[10] = Convert.ToBoolean(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(57));
            }
            else
            {
                ftData.m_prot.m_PROTO_EXCLD[10] = false;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[58] != DBNull.Value)
            {
                ftData.m_prot.m_PROTO_EX_NAME[11] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(58);
            }
            else
            {
                ftData.m_prot.m_PROTO_EX_NAME[11] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[59] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray[59].ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_MST[11] = (short)FitTestData.DbTools.ParseDbInt(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(59));
            }
            else
            {
                ftData.m_prot.m_PROTO_MST[11] = 0;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[60] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(60).ToString() != string.Empty)
            {
                ftData.m_prot.m_PROTO_EXCLD[11] = Convert.ToBoolean(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(60));
            }
            else
            {
                ftData.m_prot.m_PROTO_EXCLD[11] = false;
            }

            // Result block: fit factor at 61 + 2k and pass flag at 62 + 2k; null pass flags
            // default to true.
            if (FTDataSet.Tables[0].Rows[i].ItemArray[61] != DBNull.Value)
            {
                ftData.m_results.m_FITFACT[0] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(61);
            }
            else
            {
                ftData.m_results.m_FITFACT[0] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[62] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(62).ToString() != string.Empty)
            {
                ftData.m_results.m_PASS[0] = Convert.ToBoolean(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(62));
            }
            else
            {
                ftData.m_results.m_PASS[0] = true;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[63] != DBNull.Value)
            {
                ftData.m_results.m_FITFACT[1] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(63);
            }
            else
            {
                ftData.m_results.m_FITFACT[1] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[64] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(64).ToString() != string.Empty)
            {
                ftData.m_results.m_PASS[1] = Convert.ToBoolean(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(64));
            }
            else
            {
                ftData.m_results.m_PASS[1] = true;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[65] != DBNull.Value)
            {
                ftData.m_results.m_FITFACT[2] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(65);
            }
            else
            {
                ftData.m_results.m_FITFACT[2] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[66] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(66).ToString() != string.Empty)
            {
                ftData.m_results.m_PASS[2] = Convert.ToBoolean(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(66));
            }
            else
            {
                ftData.m_results.m_PASS[2] = true;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[67] != DBNull.Value)
            {
                ftData.m_results.m_FITFACT[3] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(67);
            }
            else
            {
                ftData.m_results.m_FITFACT[3] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[68] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(68).ToString() != string.Empty)
            {
                ftData.m_results.m_PASS[3] = Convert.ToBoolean(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(68));
            }
            else
            {
                ftData.m_results.m_PASS[3] = true;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[69] != DBNull.Value)
            {
                ftData.m_results.m_FITFACT[4] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(69);
            }
            else
            {
                ftData.m_results.m_FITFACT[4] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[70] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(70).ToString() != string.Empty)
            {
                ftData.m_results.m_PASS[4] = Convert.ToBoolean(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(70));
            }
            else
            {
                ftData.m_results.m_PASS[4] = true;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[71] != DBNull.Value)
            {
                ftData.m_results.m_FITFACT[5] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(71);
            }
            else
            {
                ftData.m_results.m_FITFACT[5] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[72] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(72).ToString() != string.Empty)
            {
                ftData.m_results.m_PASS[5] = Convert.ToBoolean(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(72));
            }
            else
            {
                ftData.m_results.m_PASS[5] = true;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[73] != DBNull.Value)
            {
                ftData.m_results.m_FITFACT[6] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(73);
            }
            else
            {
                ftData.m_results.m_FITFACT[6] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[74] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(74).ToString() != string.Empty)
            {
                ftData.m_results.m_PASS[6] = Convert.ToBoolean(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(74));
            }
            else
            {
                ftData.m_results.m_PASS[6] = true;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[75] != DBNull.Value)
            {
                ftData.m_results.m_FITFACT[7] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(75);
            }
            else
            {
                ftData.m_results.m_FITFACT[7] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[76] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(76).ToString() != string.Empty)
            {
                ftData.m_results.m_PASS[7] = Convert.ToBoolean(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(76));
            }
            else
            {
                ftData.m_results.m_PASS[7] = true;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[77] != DBNull.Value)
            {
                ftData.m_results.m_FITFACT[8] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(77);
            }
            else
            {
                ftData.m_results.m_FITFACT[8] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[78] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(78).ToString() != string.Empty)
            {
                ftData.m_results.m_PASS[8] = Convert.ToBoolean(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(78));
            }
            else
            {
                ftData.m_results.m_PASS[8] = true;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[79] != DBNull.Value)
            {
                ftData.m_results.m_FITFACT[9] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(79);
            }
            else
            {
                ftData.m_results.m_FITFACT[9] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[80] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(80).ToString() != string.Empty)
            {
                ftData.m_results.m_PASS[9] = Convert.ToBoolean(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(80));
            }
            else
            {
                ftData.m_results.m_PASS[9] = true;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[81] != DBNull.Value)
            {
                ftData.m_results.m_FITFACT[10] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(81);
            }
            else
            {
                ftData.m_results.m_FITFACT[10] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[82] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(82).ToString() != string.Empty)
            {
                ftData.m_results.m_PASS[10] = Convert.ToBoolean(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(82));
            }
            else
            {
                ftData.m_results.m_PASS[10] = true;
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[83] != DBNull.Value)
            {
                ftData.m_results.m_FITFACT[11] = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(83);
            }
            else
            {
                ftData.m_results.m_FITFACT[11] = "";
            }

            if (FTDataSet.Tables[0].Rows[i].ItemArray[84] != DBNull.Value && FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(84).ToString() != string.Empty)
            {
                ftData.m_results.m_PASS[11] = Convert.ToBoolean(FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(84));
            }
            else
            {
                ftData.m_results.m_PASS[11] = true;
            }

            // Column 85, the last one, is the average ambient value.
            if (FTDataSet.Tables[0].Rows[i].ItemArray[85] != DBNull.Value)
            {
                ftData.m_AVGAMBIENT = (string)FTDataSet.Tables[0].Rows[i].ItemArray.GetValue(85);
            }
            else
            {
                ftData.m_AVGAMBIENT = "";
            }

            // CreateFittestCardXMLFile reads only the person, dates, operator, protocol name, mask
            // and overall result fields; the exercise data copied above does not appear on the
            // card.
            if (!CreateFittestCardXMLFile(strXMLPathName, ref ftData))
            {
                nRowCnt = 0;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes a fit test card as hand-built UTF-16 XML: shortened name, ID, test and next test
        /// dates, operator, protocol, method line, mask data, overall result and company line.
        /// Returns false for an empty path or a failed write.
        /// </summary>
        public bool CreateFittestCardXMLFile(string strXMLPathName, ref FitProConstants.TY_FITTEST ftData)
        {
            if (string.IsNullOrEmpty(strXMLPathName))
            {
                return false;
            }

            // The method and company lines come from the shared report settings.
            var repSettingsMgr = ReportSettingsManager.instance;

            var dt0 = DateTime.Now;
            var sdate0 = dt0.ToShortDateString();
            var xdate0 = String.Format("<current_date>{0}</current_date>", sdate0);

            // handle names that are too long for the card
            var lastName = ftData.m_person.m_LASTNAME;
            // Trimmed lengths decide the shortening below.
            lastName = lastName.Trim();

            RemoveLeadingAndTrailingTabs(ref lastName);

            var nLenLast = lastName.Length;

            var firstName = ftData.m_person.m_FIRSTNAME;
            firstName = firstName.Trim();

            RemoveLeadingAndTrailingTabs(ref firstName);

            var nLenFirst = firstName.Length;

            // Keeps the card's name line short: a last name over 15 characters is cut to its first
            // 14 and shown alone; one of 13 to 15 characters is shown alone; otherwise, if first
            // plus last exceed 15, the first name shrinks to its initial and a period. Example: a
            // first name of 9 and a last name of 8 characters total 17, so the card shows the
            // initial, a period and the last name.
            if (nLenLast > 15)
            {
                lastName = lastName.Substring(0, 14);
                firstName = string.Empty;
            }
            else if (nLenLast > 12)
            {
                firstName = string.Empty;
            }
            else if ((nLenLast + nLenFirst) > 15)
            {
                // Taking one character is safe: this branch means the last name has at most 12
                // characters while the sum exceeds 15, so the first name has at least 4.
                firstName = firstName.Substring(0, 1);
                firstName += ".";
            }

            string xmlFullName;
            // Without a first name only the last name is written, with no leading space.
            if (string.IsNullOrEmpty(firstName))
            {
                xmlFullName = string.Format("<fullname>{0}</fullname>", lastName);
            }
            else
            {
                xmlFullName = string.Format("<fullname>{0} {1}</fullname>", firstName, lastName);
            }

            // The ID is trimmed but never shortened.
            var xmlIDnumber = string.Format("<idnumber>{0}</idnumber>", ftData.m_person.m_IDNUMBER.Trim());
            // Test and due dates are parsed back with the current culture they were formatted in;
            // an empty date throws.
            dt0 = DateTime.Parse(ftData.m_TESTDATE, CultureInfo.CurrentCulture);
            // The card shows the test date only, without the time part stored in m_TESTDATE.
            var sdate = dt0.ToShortDateString();
            var xdate = String.Format("<testdate>{0}</testdate>", sdate);
            dt0 = DateTime.Parse(ftData.m_DUEDATE, CultureInfo.CurrentCulture);
            var sdate1 = dt0.ToShortDateString();
            var xdate1 = String.Format("<next_testdate>{0}</next_testdate>", sdate1);

            var xmlOperator = string.Format("<operator>{0}</operator>", ftData.m_OPERATOR.Trim());
            var xmlProtocol = string.Format("<protocol>{0}</protocol>", ftData.m_prot.m_PROTO_NAME.Trim());
            // The method line is the configured text from report settings, trimmed.
            var xmlMethod = string.Format("<method>{0}</method>", repSettingsMgr.m_strMethodLine.Trim());

            var mfgDesc = ftData.m_resp.m_MANUFACTUR.Trim();
            // Ampersands in the manufacturer become AND; model, style and size are only trimmed.
            MakeReadyForHTML(ref mfgDesc);
            var xmlResMfg = string.Format("<resp_mfg>{0}</resp_mfg>", mfgDesc);
            var xmlResMod = string.Format("<resp_model>{0}</resp_model>", ftData.m_resp.m_MASKMODEL.Trim());
            var xmlResStyl = string.Format("<resp_style>{0}</resp_style>", ftData.m_resp.m_MASKSTYLE.Trim());
            var xmlResSize = string.Format("<resp_size>{0}</resp_size>", ftData.m_MASKSIZE.Trim());
            // The overall fit factor and pass level are written as stored, without trimming.
            var xmlResOvFF = string.Format("<results_overall>{0}</results_overall>", ftData.m_OVERALLFF);
            var xmlResPasLev = string.Format("<results_passlevel>{0}</results_passlevel>", ftData.m_resp.m_FFPASSLEV);

            string xmlResPas;
            // Overall pass becomes Y or N.
            if (ftData.m_OVERALLPAS)
            {
                xmlResPas = "<results_passed>Y</results_passed>";
            }
            else
            {
                xmlResPas = "<results_passed>N</results_passed>";
            }

            var compLine = repSettingsMgr.m_strCompanyLine.Trim();
            // Ampersand replacement also applies to the configured company line.
            MakeReadyForHTML(ref compLine);
            var xmlCoLine = string.Format("<company_line>{0}</company_line>", compLine);

            System.Text.Encoding unicode = new UnicodeEncoding();
            // The writer is created before the try, so a failure to open the file throws out of
            // this method instead of returning false.
            var output = new StreamWriter(strXMLPathName, false, unicode);

            // write header
            try
            {
                output.WriteLine("<?xml version=\"1.0\" encoding=\"Unicode\"?>");
                // Elements are written in a fixed order under fittest_card, current_date first.
                output.WriteLine("<fittest_card>");
                output.WriteLine(xdate0);

                output.WriteLine(xmlFullName);
                output.WriteLine(xmlIDnumber);

                output.WriteLine(xdate);

                output.WriteLine(xdate1);

                output.WriteLine(xmlOperator);
                output.WriteLine(xmlProtocol);
                output.WriteLine(xmlMethod);
                output.WriteLine(xmlResMfg);
                output.WriteLine(xmlResMod);
                output.WriteLine(xmlResStyl);
                output.WriteLine(xmlResSize);
                output.WriteLine(xmlResOvFF);
                output.WriteLine(xmlResPasLev);
                output.WriteLine(xmlResPas);
                output.WriteLine(xmlCoLine);

                output.WriteLine("</fittest_card>");
            }
            catch (Exception ex)
            {
                // A write error closes the file and returns false without telling the user.
                var strMsg = ex.Message;
                output?.Close();
                return false;
            }

            output?.Close();
            return true;
        }

        /// <summary>
        /// Strips tabs only, one at a time from each end, and leaves spaces alone, e.g. two tabs,
        /// ab, one tab becomes ab. A null string throws.
        /// </summary>
        void RemoveLeadingAndTrailingTabs(ref string strText)
        {
            while (strText.StartsWith("\t"))
            {
                strText = strText.Substring(1);
            }

            while (strText.EndsWith("\t"))
            {
                strText = strText.Substring(0, strText.Length - 1);
            }
        }

        /// <summary>
        /// Writes the full fit test report XML: person fields, dates, result summary, mask data, a
        /// fixed method line, the company line, class flag, four custom pairs, and one exercise
        /// element per named exercise with its duration, fit factor and pass mark. Returns false
        /// for an empty path; a write error is shown in a message box and returns false. Unparsable
        /// dates throw before the file is opened.
        /// </summary>
        public bool CreateFitTestXMLFile(string strXMLPathName, ref FitProConstants.TY_FITTEST ftData)
        {
            if (string.IsNullOrEmpty(strXMLPathName))
            {
                return false;
            }

            var dt0 = DateTime.Now;
            var sdate0 = dt0.ToShortDateString();
            var xdate0 = String.Format("<current_date>{0}</current_date>", sdate0);

            var repSettingsMgr = ReportSettingsManager.instance;
            string strSig;
            // The signature element carries visible or hidden according to the report settings
            // flag.
            if (repSettingsMgr.m_bShowSig)
            {
                strSig = String.Format("<signature>visible</signature>");
            }
            else
            {
                strSig = String.Format("<signature>hidden</signature>");
            }

            // Name and ID are written as stored; only company, note, manufacturer and the custom
            // fields go through the ampersand replacement.
            var xIDnum = string.Format("<IDnumber>{0}</IDnumber>", ftData.m_person.m_IDNUMBER);
            var xLName = string.Format("<LastName>{0}</LastName>", ftData.m_person.m_LASTNAME);
            var xFName = string.Format("<FirstName>{0}</FirstName>", ftData.m_person.m_FIRSTNAME);
            // FullName is first name, a space and last name, so with an empty first name it starts
            // with a space.
            var xFullName = string.Format("<FullName>{0} {1}</FullName>", ftData.m_person.m_FIRSTNAME,
                ftData.m_person.m_LASTNAME);

            var tmp = ftData.m_person.m_COMPANY;
            MakeReadyForHTML(ref tmp);
            var xCo = string.Format("<Company>{0}</Company>", tmp);
            var xLoc = string.Format("<Location>{0}</Location>", ftData.m_person.m_LOCATION);
            var tmp2 = ftData.m_person.m_PEOPNOTE;
            MakeReadyForHTML(ref tmp2);
            var xPnote = string.Format("<PeopleNote>{0}</PeopleNote>", tmp2);
            // The company line is taken unmodified from settings here, while the card trims it and
            // replaces ampersands.
            var xCompLine = string.Format("<CompanyLine>{0}</CompanyLine>", repSettingsMgr.m_strCompanyLine);
            // The test time text built by GenerateFitTestReport is parsed back in the current
            // culture, so the culture must not change between the two steps.
            dt0 = DateTime.Parse(ftData.m_TESTDATE, CultureInfo.CurrentCulture);

            //as set by front end proc  --  eg '11/19' & '10:11 AM'
            var sTestDt = dt0.ToShortDateString();
            var sTestDt1 = dt0.ToShortDateString();
            var sTestDt2 = dt0.ToShortTimeString();
            dt0 = DateTime.Parse(ftData.m_DUEDATE, CultureInfo.CurrentCulture);
            var sDueDt = dt0.ToShortDateString();
            // CardTestDate holds the date alone, TestDate the date and time, DueDate the due date,
            // all in the current culture's short formats.
            var xCardTestDt = string.Format("<CardTestDate>{0}</CardTestDate>", sTestDt);
            var xTestDt = string.Format("<TestDate>{0} {1}</TestDate>", sTestDt1, sTestDt2);
            var xDueDt = string.Format("<DueDate>{0}</DueDate>", sDueDt);
            var xSN = string.Format("<SerialNo>{0}</SerialNo>", ftData.m_SERIALNO);
            string xN95;
            string sModel;
            // Companion is Y when the trimmed protocol model name equals the literal below or the
            // mask's class flag is set; with no model name the class flag alone decides.
            if (ftData.m_prot.m_MODEL_NAME != string.Empty)
            {
                sModel = ftData.m_prot.m_MODEL_NAME.Trim();
                if (sModel == "8038_N95" || ftData.m_resp.m_N95ENABLE)
                {
                    xN95 = String.Format("<Companion>Y</Companion>");
                }
                else
                {
                    xN95 = String.Format("<Companion>N</Companion>");
                }
            }
            else
            {
                if (ftData.m_resp.m_N95ENABLE)
                {
                    xN95 = String.Format("<Companion>Y</Companion>");
                }
                else
                {
                    xN95 = String.Format("<Companion>N</Companion>");
                }
            }

            var xProt = string.Format("<ProtocolName>{0}</ProtocolName>", ftData.m_prot.m_PROTO_NAME);
            var xPassLev = string.Format("<FFpassLevel>{0}</FFpassLevel>", ftData.m_resp.m_FFPASSLEV);

            var xOverFF = string.Format("<OverallFF>{0}</OverallFF>", ftData.m_OVERALLFF);
            string xOverPassed;
            if (ftData.m_OVERALLPAS)
            {
                xOverPassed = String.Format("<OverallPass>Y</OverallPass>");
            }
            else
            {
                xOverPassed = String.Format("<OverallPass>N</OverallPass>");
            }

            var xOp = string.Format("<Operator>{0}</Operator>", ftData.m_OPERATOR);
            var xDescr = string.Format("<Description>{0}</Description>", ftData.m_resp.m_DESCRIPT);
            var tmp1 = ftData.m_resp.m_MANUFACTUR;
            MakeReadyForHTML(ref tmp1);
            var xMfg = string.Format("<Manufacturer>{0}</Manufacturer>", tmp1);
            var xModel = string.Format("<Model>{0}</Model>", ftData.m_resp.m_MASKMODEL);
            var xStyle = string.Format("<MaskStyle>{0}</MaskStyle>", ftData.m_resp.m_MASKSTYLE);
            var xApprov = string.Format("<Approval>{0}</Approval>", ftData.m_resp.m_APPROVAL);
            var xSize = string.Format("<MaskSize>{0}</MaskSize>", ftData.m_MASKSIZE);

            // The method element is fixed text, not the method line from report settings that the
            // card uses.
            var xMeth = String.Format("<method>QNFT using TELDEVIA PortaCount</method>");

            string xCus1L;
            // A custom label is shown when it has data or when the label differs from its
            // placeholder, CUSTOM1 here; only a placeholder label without data gives an empty
            // element. Example: a label Dept with no data is still shown.
            if (ftData.m_person.m_CUSTOM1DATA != "" || ftData.m_person.m_CUSTOM1LABEL != "CUSTOM1")
            {
                xCus1L = string.Format("<Custom1Label>{0}</Custom1Label>", ftData.m_person.m_CUSTOM1LABEL);
            }
            else
            {
                xCus1L = String.Format("<Custom1Label></Custom1Label>");
            }

            // Ampersand replacement runs on the whole element string; the tag names contain no
            // ampersand, so only the content changes.
            tmp = xCus1L;
            MakeReadyForHTML(ref tmp);
            xCus1L = tmp;

            string xCus1D;
            // Custom data is written whenever it is non-empty.
            if (ftData.m_person.m_CUSTOM1DATA != "")
            {
                xCus1D = string.Format("<Custom1Data>{0}</Custom1Data>", ftData.m_person.m_CUSTOM1DATA);
            }
            else
            {
                xCus1D = String.Format("<Custom1Data></Custom1Data>");
            }

            tmp = xCus1D;
            MakeReadyForHTML(ref tmp);
            xCus1D = tmp;

            string xCus2L;
            // Pairs 2 to 4 follow the same rules with their own placeholders, CUSTOM2 to CUSTOM4.
            if (ftData.m_person.m_CUSTOM2DATA != "" || ftData.m_person.m_CUSTOM2LABEL != "CUSTOM2")
            {
                xCus2L = string.Format("<Custom2Label>{0}</Custom2Label>", ftData.m_person.m_CUSTOM2LABEL);
            }
            else
            {
                xCus2L = String.Format("<Custom2Label></Custom2Label>");
            }

            tmp = xCus2L;
            MakeReadyForHTML(ref tmp);
            xCus2L = tmp;

            string xCus2D;
            if (ftData.m_person.m_CUSTOM2DATA != "")
            {
                xCus2D = string.Format("<Custom2Data>{0}</Custom2Data>", ftData.m_person.m_CUSTOM2DATA);
            }
            else
            {
                xCus2D = String.Format("<Custom2Data></Custom2Data>");
            }

            tmp = xCus2D;
            MakeReadyForHTML(ref tmp);
            xCus2D = tmp;

            string xCus3L;
            if (ftData.m_person.m_CUSTOM3DATA != "" || ftData.m_person.m_CUSTOM3LABEL != "CUSTOM3")
            {
                xCus3L = string.Format("<Custom3Label>{0}</Custom3Label>", ftData.m_person.m_CUSTOM3LABEL);
            }
            else
            {
                xCus3L = String.Format("<Custom3Label></Custom3Label>");
            }

            tmp = xCus3L;
            MakeReadyForHTML(ref tmp);
            xCus3L = tmp;

            string xCus3D;
            if (ftData.m_person.m_CUSTOM3DATA != "")
            {
                xCus3D = string.Format("<Custom3Data>{0}</Custom3Data>", ftData.m_person.m_CUSTOM3DATA);
            }
            else
            {
                xCus3D = String.Format("<Custom3Data></Custom3Data>");
            }

            tmp = xCus3D;
            MakeReadyForHTML(ref tmp);
            xCus3D = tmp;

            string xCus4L;
            if (ftData.m_person.m_CUSTOM4DATA != "" || ftData.m_person.m_CUSTOM4LABEL != "CUSTOM4")
            {
                xCus4L = string.Format("<Custom4Label>{0}</Custom4Label>", ftData.m_person.m_CUSTOM4LABEL);
            }
            else
            {
                xCus4L = String.Format("<Custom4Label></Custom4Label>");
            }

            tmp = xCus4L;
            MakeReadyForHTML(ref tmp);
            xCus4L = tmp;

            string xCus4D;
            if (ftData.m_person.m_CUSTOM4DATA != "")
            {
                xCus4D = string.Format("<Custom4Data>{0}</Custom4Data>", ftData.m_person.m_CUSTOM4DATA);
            }
            else
            {
                xCus4D = String.Format("<Custom4Data></Custom4Data>");
            }

            tmp = xCus4D;
            MakeReadyForHTML(ref tmp);
            xCus4D = tmp;

            // Class carries the boolean's ToString text, True or False, not Y or N.
            var xClass = string.Format("<Class>{0}</Class>", ftData.m_resp.m_N95ENABLE.ToString());
            var npreTest = ftData.m_prot.m_PROTO_MPT;
            var nEx0 = ftData.m_prot.m_PROTO_AST;
            var nEx1 = ftData.m_prot.m_PROTO_APT;
            // Sum of the three protocol times read from columns 23 to 25; short operands add as
            // int. Example: 4 + 5 + 4 gives 13.
            var iTotal_Time = npreTest + nEx0 + nEx1;

            System.Text.Encoding unicode = new UnicodeEncoding();
            // As with the card, the writer is opened before the try, so a failure to create the
            // file throws to the caller.
            var output = new StreamWriter(strXMLPathName, false, unicode);

            // write header
            try
            {
                output.WriteLine("<?xml version=\"1.0\" encoding=\"Unicode\"?>");
                output.WriteLine("<fittest>");
                output.WriteLine(xdate0);
                output.WriteLine(strSig);
                output.WriteLine(xIDnum);
                output.WriteLine(xLName);
                output.WriteLine(xFName);
                output.WriteLine(xFullName);
                output.WriteLine(xCo);
                output.WriteLine(xLoc);
                output.WriteLine(xPnote);
                output.WriteLine(xCardTestDt);
                output.WriteLine(xTestDt);
                output.WriteLine(xDueDt);
                output.WriteLine(xSN);
                output.WriteLine(xN95);
                output.WriteLine(xProt);
                output.WriteLine(xPassLev);
                output.WriteLine(xOverFF);
                output.WriteLine(xOverPassed);
                output.WriteLine(xOp);
                output.WriteLine(xDescr);
                output.WriteLine(xMfg);
                output.WriteLine(xModel);
                output.WriteLine(xStyle);
                output.WriteLine(xApprov);
                output.WriteLine(xSize);
                output.WriteLine(xMeth);
                output.WriteLine(xCompLine);
                output.WriteLine(xClass);
                output.WriteLine(xCus1L);
                output.WriteLine(xCus1D);
                output.WriteLine(xCus2L);
                output.WriteLine(xCus2D);
                output.WriteLine(xCus3L);
                output.WriteLine(xCus3D);
                output.WriteLine(xCus4L);
                output.WriteLine(xCus4D);

                // Exercises are written only when both the name and the exclude arrays exist.
                if (ftData.m_prot.m_PROTO_EX_NAME != null && ftData.m_prot.m_PROTO_EXCLD != null)
                {
                    for (var i = 0; i < ftData.m_prot.m_PROTO_EX_NAME.Length; i++)
                    {
                        // The list ends at the first empty name; later slots are not written even
                        // if they hold names.
                        if (string.IsNullOrEmpty(ftData.m_prot.m_PROTO_EX_NAME[i]))
                        {
                            break;
                        }

                        output.WriteLine("<exercise>");
                        output.WriteLine("<name>{0}</name>", ftData.m_prot.m_PROTO_EX_NAME[i]);
                        // The exclude element is written only while i is inside the exclude array.
                        if (i < ftData.m_prot.m_PROTO_EXCLD.Length)
                        {
                            output.WriteLine("<exclude>{0}</exclude>", ftData.m_prot.m_PROTO_EXCLD[i]);
                        }

                        var nX = 0;
                        if (ftData.m_prot.m_PROTO_EXCLD[i])
                        {
                            // a test could have only the 1-minute pretest excluded earlier
                            if (ftData.m_prot.m_PROTO_MST[i] < nEx0 + nEx1)
                            {
                                // An excluded exercise shows its own sample time, but never less
                                // than the two ambient times together. Example: with 5 and 4, a
                                // sample time of 0 shows 9 and a sample time of 30 shows 30.
                                nX = nEx0 + nEx1;
                            }
                            else
                            {
                                nX = ftData.m_prot.m_PROTO_MST[i];
                            }

                            output.WriteLine("<durationsec>{0}</durationsec>", nX.ToString());
                            output.WriteLine("<fitfactor>Excl.</fitfactor>");
                            output.WriteLine("<pass></pass>");
                        }
                        else
                        {
                            // A counted exercise's duration is its sample time plus all three
                            // protocol times, e.g. 30 + 13 gives 43.
                            nX = iTotal_Time + ftData.m_prot.m_PROTO_MST[i];
                            output.WriteLine("<durationsec>{0}</durationsec>", nX.ToString());
                            output.WriteLine("<fitfactor>{0}</fitfactor>", ftData.m_results.m_FITFACT[i]);
                            // The pass mark comes from the result slot with the same index as the
                            // exercise.
                            if (ftData.m_results.m_PASS[i])
                            {
                                output.WriteLine("<pass>Y</pass>");
                            }
                            else
                            {
                                output.WriteLine("<pass>N</pass>");
                            }
                        }

                        output.WriteLine("</exercise>");
                    }
                }

                output.WriteLine("</fittest>");
            }
            catch (Exception ex)
            {
                // The file is closed before the message box appears, so it is released while the
                // message is shown.
                output?.Close();
                MessageBox.Show(ex.Message);
                return false;
            }

            output?.Close();
            return true;
        }

        /// <summary>
        /// Replaces every &amp; with the upper-case text AND, e.g. R&amp;D becomes RANDD, so
        /// hand-written XML gets no bare ampersand; other characters are left as they are. Null
        /// input throws.
        /// </summary>
        private void MakeReadyForHTML(ref string str)
        {
            // replace '&' with 'and'
            str = str.Replace("&", "AND");
        }

        /// <summary>
        /// Builds the 86-column card table from a fit-test data set search, newest first by its
        /// first column, returns it in FTCardDataSet and writes the card for row 0 through
        /// GenerateFitTestCard. Filters go in as raw text without the whole-day date handling of
        /// GenerateSearchExpress, and the Report's sort columns are not used. Returns false when
        /// nothing is found.
        /// </summary>
        public bool GenerateFittestCardSet(ref Report rep, ref DataSet FTCardDataSet, ref int nRowCnt)
        {
            // An empty report name is filled in on the Report with XML_ReportName[6];
            // GenerateFitTestCard writes to the path built from that same entry.
            if (string.IsNullOrEmpty(rep.m_strXMLReportName))
            {
                rep.m_strXMLReportName = FitProConstants.XML_ReportName[6];
            }

            var fitTestName = String.Format("{0}{1}{2}", Path.GetTempPath(), rep.m_strXMLReportName, ".xml");

            if (string.IsNullOrEmpty(fitTestName))
            {
                return false;
            }

            var fitTestDs = new DataSet();

            // Select-all loads every fit test as a data set.
            if (rep.m_bSelAllRecords)
            {
                database.SearchFitTestData(null, out fitTestDs);
            }
            else
            {
                // Filter 0 becomes one criterion with the raw value text; an unknown condition
                // leaves the comparer at its enum default.
                searchCriteriaMap.TryGetValue(rep.m_strCondition0, out var crit0Comp);
                var expr0 = new SearchCriteria(rep.m_strFilter0, crit0Comp, rep.m_strValue0);
                var query0 = new SearchExpression(expr0, SearchExpression.Joiner.None);
                // With AND or OR, the joiner goes on the expression holding filter 0, and filter 1
                // is added to that same expression.
                if (rep.m_strFilterUnion == "OR" || rep.m_strFilterUnion == "AND")
                {
                    searchExpressionMap.TryGetValue(rep.m_strFilterUnion, out var joiner);
                    query0 = new SearchExpression(expr0, joiner);
                    searchCriteriaMap.TryGetValue(rep.m_strCondition1, out var crit1Comp);
                    var expr1 = new SearchCriteria(rep.m_strFilter1, crit1Comp, rep.m_strValue1);
                    query0.Add(expr1);
                }

                database.SearchFitTestData(query0, out fitTestDs);
            }

            // No table or no rows means no card.
            if (fitTestDs.Tables.Count < 1)
            {
                return false;
            }

            if (fitTestDs.Tables[0].Rows.Count == 0)
            {
                return false;
            }

            // Source column names are collected by position so the query below can address columns
            // by index; the source table must have at least 88 columns, since index 87 is read.
            string[] col = new string[fitTestDs.Tables[0].Columns.Count];
            for (var i = 0; i < fitTestDs.Tables[0].Columns.Count; i++)
            {
                col[i] = fitTestDs.Tables[0].Columns[i].ColumnName;
            }

            // 86 columns named 0 to 85; 6 and 7 are DateTime and the boolean columns are listed in
            // the switch, matching the indices GenerateFitTestCard reads as flags.
            var fitTestTable = new DataTable("Fittest");
            for (var i = 0; i < 86; i++)
            {
                if (i == 6 || i == 7)
                {
                    fitTestTable.Columns.Add(Convert.ToString(i), typeof(DateTime));
                }
                else
                {
                    // Booleans: 11, each exclude flag at 27 + 3k and each pass flag at 62 + 2k for
                    // k from 0 to 11; column 10 stays text.
                    switch (i)
                    {
                        case 11:
                        case 27:
                        case 30:
                        case 33:
                        case 36:
                        case 39:
                        case 42:
                        case 45:
                        case 48:
                        case 51:
                        case 54:
                        case 57:
                        case 60:
                        case 62:
                        case 64:
                        case 66:
                        case 68:
                        case 70:
                        case 72:
                        case 74:
                        case 76:
                        case 78:
                        case 80:
                        case 82:
                        case 84:
                            fitTestTable.Columns.Add(Convert.ToString(i), typeof(bool));
                            break;
                        default:
                            fitTestTable.Columns.Add(Convert.ToString(i), typeof(string));
                            break;
                    }
                }
            }

            // Rows are sorted by the first source column read as DateTime, newest first, so row 0
            // of the new table is the latest by that column; a null in it makes Field throw.
            var query =
                (from r in fitTestDs.Tables[0].AsEnumerable().OrderByDescending(r => r.Field<DateTime>(col[0]))
                 select new
                 {
                     // Member cN fills target column N - 1 of the new table, so c1 is column 0 and
                     // c86 column 85; the col index on each line picks the source column that
                     // feeds it.
                     c1 = r[col[6]],
                     c2 = r[col[5]],
                     c3 = r[col[4]],
                     c4 = r[col[7]],
                     c5 = r[col[8]],
                     c6 = r[col[9]],
                     c7 = r[col[0]],
                     c8 = r[col[2]],
                     c9 = r[col[16]],
                     c10 = r[col[86]],
                     c11 = r[col[87]],
                     c12 = r[col[85]],
                     c13 = r[col[84]],
                     c14 = r[col[13]],
                     c15 = r[col[3]],
                     c16 = r[col[10]],
                     c17 = r[col[11]],
                     c18 = r[col[12]],
                     c19 = r[col[14]],
                     c20 = r[col[15]],
                     c21 = r[col[16]],
                     c22 = r[col[17]],
                     c23 = r[col[21]],
                     c24 = r[col[19]],
                     c25 = r[col[20]],
                     c26 = r[col[22]],
                     c27 = r[col[23]],
                     c28 = r[col[24]],
                     c29 = r[col[27]],
                     c30 = r[col[28]],
                     c31 = r[col[29]],
                     c32 = r[col[32]],
                     c33 = r[col[33]],
                     c34 = r[col[34]],
                     c35 = r[col[37]],
                     c36 = r[col[38]],
                     c37 = r[col[39]],
                     c38 = r[col[42]],
                     c39 = r[col[43]],
                     c40 = r[col[44]],
                     c41 = r[col[47]],
                     c42 = r[col[48]],
                     c43 = r[col[49]],
                     c44 = r[col[52]],
                     c45 = r[col[53]],
                     c46 = r[col[54]],
                     c47 = r[col[57]],
                     c48 = r[col[58]],
                     c49 = r[col[59]],
                     c50 = r[col[62]],
                     c51 = r[col[63]],
                     c52 = r[col[64]],
                     c53 = r[col[67]],
                     c54 = r[col[68]],
                     c55 = r[col[69]],
                     c56 = r[col[72]],
                     c57 = r[col[73]],
                     c58 = r[col[74]],
                     c59 = r[col[77]],
                     c60 = r[col[78]],
                     c61 = r[col[79]],
                     c62 = r[col[25]],
                     c63 = r[col[26]],
                     c64 = r[col[30]],
                     c65 = r[col[31]],
                     c66 = r[col[35]],
                     c67 = r[col[36]],
                     c68 = r[col[40]],
                     c69 = r[col[41]],
                     c70 = r[col[45]],
                     c71 = r[col[46]],
                     c72 = r[col[50]],
                     c73 = r[col[51]],
                     c74 = r[col[55]],
                     c75 = r[col[56]],
                     c76 = r[col[60]],
                     c77 = r[col[61]],
                     c78 = r[col[65]],
                     c79 = r[col[66]],
                     c80 = r[col[70]],
                     c81 = r[col[71]],
                     c82 = r[col[75]],
                     c83 = r[col[76]],
                     c84 = r[col[80]],
                     c85 = r[col[81]],
                     c86 = r[col[83]]
                 });

            // Rows are added in the sorted order, and the table converts each value to its column
            // type.
            foreach (var f in query)
            {
                fitTestTable.Rows.Add(
                    f.c1, f.c2, f.c3, f.c4, f.c5, f.c6, f.c7, f.c8, f.c9, f.c10,
                    f.c11, f.c12, f.c13, f.c14, f.c15, f.c16, f.c17, f.c18, f.c19, f.c20,
                    f.c21, f.c22, f.c23, f.c24, f.c25, f.c26, f.c27, f.c28, f.c29, f.c30,
                    f.c31, f.c32, f.c33, f.c34, f.c35, f.c36, f.c37, f.c38, f.c39, f.c40,
                    f.c41, f.c42, f.c43, f.c44, f.c45, f.c46, f.c47, f.c48, f.c49, f.c50,
                    f.c51, f.c52, f.c53, f.c54, f.c55, f.c56, f.c57, f.c58, f.c59, f.c60,
                    f.c61, f.c62, f.c63, f.c64, f.c65, f.c66, f.c67, f.c68, f.c69, f.c70,
                    f.c71, f.c72, f.c73, f.c74, f.c75, f.c76, f.c77, f.c78, f.c79, f.c80,
                    f.c81, f.c82, f.c83, f.c84, f.c85, f.c86
                );
            }

            if (fitTestTable.Rows.Count == 0)
            {
                return false;
            }

            // FTCardDataSet is replaced with a data set holding only the new table.
            FTCardDataSet = new DataSet();
            FTCardDataSet.Tables.Add(fitTestTable);

            if (FTCardDataSet == null)
            {
                return false;
            }

            if (FTCardDataSet.Tables == null)
            {
                return false;
            }

            nRowCnt = FTCardDataSet.Tables[0].Rows.Count;
            if (nRowCnt < 1)
            {
                return false;
            }

            // Writes the card only for row 0, the newest record; the caller keeps the table for
            // the other rows.
            return GenerateFitTestCard(0, ref FTCardDataSet);
        }

        /// <summary>
        /// Stamps today's date into an existing sample custom report file, XML_ReportName[8] in the
        /// temp folder, and saves it; nothing is queried. Returns false if the file is missing or
        /// cannot be loaded.
        /// </summary>
        public bool GenerateSampleCustomReport(ref Report rep, ref int nRowCnt)
        {
            nRowCnt = 0;

            var xmlFileName = String.Format("{0}{1}{2}", Path.GetTempPath(), FitProConstants.XML_ReportName[8], ".xml");

            if (!File.Exists(xmlFileName))
            {
                return false;
            }

            var doc = new XmlDocument();
            // External resources are not resolved while loading.
            doc.XmlResolver = null;

            try
            {
                doc.Load(xmlFileName);
            }
            catch (Exception ex)
            {
                var strMsg = ex.Message;
                return false;
            }

            XmlElement node;
            var tagList = doc.GetElementsByTagName("current_date");
            // Reuses a current_date element found anywhere in the document, or else adds one.
            if (tagList.Count < 1)
            {
                node = doc.CreateElement("current_date");
                // Unlike the other reports, the new element goes after the root's first child and
                // so becomes its second child; with no children, InsertAfter given a null
                // reference node inserts at the start.
                doc.DocumentElement.InsertAfter(node, doc.DocumentElement.FirstChild);
            }
            else
            {
                node = (XmlElement)tagList.Item(0);
            }

            var dtToday = DateTime.Now;
            // Short date in the current culture, as in the other reports.
            node.InnerText = dtToday.ToShortDateString();

            doc.Save(xmlFileName);
            return true;
        }

        /// <summary>
        /// Writes a user-defined report. The Report names a table and columns, which are searched
        /// with its sort and filters and written as hand-built UTF-16 XML with numbered heading and
        /// column elements. Returns false with nRowCnt 0 for an unknown table name or an empty
        /// result; other errors are shown in a message box and return false.
        /// </summary>
        public bool GenerateCustomReport(ref Report rep, ref int nRowCnt)
        {
            nRowCnt = 0;

            // The table name is matched case-sensitively by the switches below.
            var strTable = rep.m_strTable;

            var cols = new string[rep.nbrColumns];

            var colList = new List<string>();
            for (var i = 0; i < rep.nbrColumns; i++)
            {
                // Blank column names among the first nbrColumns entries are skipped, so cols can
                // be shorter than nbrColumns.
                if (!string.IsNullOrEmpty(rep.m_Columns[i].m_strColName))
                {
                    colList.Add(rep.m_Columns[i].m_strColName);
                }
            }

            cols = colList.ToArray();

            // Declared outside the try so the catch can close a file that was already opened.
            StreamWriter output = null;

            try
            {
                var queryDs = new DataSet("report");

                string[] sortColName;

                // get sorting assignments
                if (rep.m_nbrSorts > 0)
                {
                    sortColName = new string[rep.m_nbrSorts];
                    for (var i = 0; i < rep.m_nbrSorts; i++)
                    {
                        sortColName[i] = rep.m_SortColNames[i].ToString();
                    }
                }
                else
                {
                    // default
                    sortColName = new string[cols.Length];
                    // With no sort chosen, the report sorts by all selected columns in their
                    // listed order.
                    for (var i = 0; i < cols.Length; i++)
                    {
                        sortColName[i] = cols[i];
                    }
                }

                if (rep.m_bSelAllRecords)
                {
                    // Each table name calls the matching search with the chosen columns and sort,
                    // and three spellings reach the fit test search. Any other name leaves queryDs
                    // as the empty report data set.
                    switch (strTable)
                    {
                        case "Daily":
                            database.SearchDailyCheck(null, out queryDs, cols, sortColName);
                            break;
                        case "People":
                            database.SearchPeople(null, out queryDs, cols, sortColName);
                            break;
                        case "Protocol":
                            database.SearchProtocol(null, out queryDs, cols, sortColName);
                            break;
                        case "Respirator":
                            database.SearchMask(null, out queryDs, cols, sortColName);
                            break;
                        case "Fittest":
                        case "FTfittest":
                        case "fittest":
                            database.SearchFitTestData(null, out queryDs, cols, sortColName);
                            break;
                    }
                }
                else
                {
                    // Filters go through GenerateSearchExpress; bad filter values throw into the
                    // catch below.
                    var query = new SearchExpression();

                    GenerateSearchExpress(ref rep, out query);

                    switch (strTable)
                    {
                        case "Daily":
                            database.SearchDailyCheck(query, out queryDs, cols, sortColName);
                            break;
                        case "People":
                            database.SearchPeople(query, out queryDs, cols, sortColName);
                            break;
                        case "Protocol":
                            database.SearchProtocol(query, out queryDs, cols, sortColName);
                            break;
                        case "Respirator":
                            database.SearchMask(query, out queryDs, cols, sortColName);
                            break;
                        case "Fittest":
                        case "FTfittest":
                        case "fittest":
                            database.SearchFitTestData(query, out queryDs, cols, sortColName);
                            break;
                    }
                }

                // An unknown table leaves no table in the data set and ends the method here.
                if (queryDs.Tables.Count < 1)
                {
                    return false;
                }

                nRowCnt = queryDs.Tables[0].Rows.Count;
                if (nRowCnt < 1)
                {
                    return false;
                }

                // The file name comes from the Report itself, placed in the temp folder with .xml
                // appended.
                var strXML = rep.GetXMLFileName();

                var xmlFileName = String.Format("{0}{1}{2}", Path.GetTempPath(), strXML, ".xml");

                System.Text.Encoding unicode = new UnicodeEncoding();
                output = new StreamWriter(xmlFileName, false, unicode);

                // write header
                output.WriteLine("<?xml version=\"1.0\" encoding=\"unicode\"?>");
                output.WriteLine("<report>");
                var dtToday = DateTime.Now;
                output.WriteLine("<current_date>{0}</current_date>", dtToday.ToShortDateString());
                // The title is the report name as stored, written without ampersand replacement.
                output.WriteLine("<title>{0}</title>", rep.m_strReportName);
                // NumberCols takes rep.nbrColumns, which includes blank entries that cols leaves
                // out.
                output.WriteLine("<NumberCols>{0}</NumberCols>", rep.nbrColumns.ToString());
                for (var i = 0; i < cols.Length; i++)
                {
                    var j = i + 1;
                    // Headings are numbered from 1 and use each column's display name passed
                    // through Translate.
                    var strCol = rep.ChangeToDisplayName(cols[i]).Translate();
                    output.WriteLine("<col{0}heading>{1}</col{0}heading>", j.ToString(), strCol);
                }

                for (var i = 0; i < nRowCnt; i++)
                {
                    output.WriteLine("<record>");
                    // Cell k is result column k - 1, so headings line up with cells only when the
                    // search returns the chosen columns in the order given.
                    for (var j = 0; j < queryDs.Tables[0].Columns.Count; j++)
                    {
                        var k = j + 1;

                        // The column's CLR type name picks the formatting; names are compared
                        // ignoring case.
                        var strColType = queryDs.Tables[0].Columns[j].DataType.Name;
                        // Null cells become empty elements.
                        if (queryDs.Tables[0].Rows[i].ItemArray.GetValue(j) == DBNull.Value)
                        {
                            output.WriteLine("<col{0}></col{0}>", k.ToString());
                        }
                        else if (string.Compare(strColType, "Single", true) == 0)
                        {
                            // Null cells are written empty above, so this cast sees a value.
                            var value = (Single)queryDs.Tables[0].Rows[i].ItemArray.GetValue(j);

                            // F0 rounds to a whole number rather than cutting, e.g. 12.7 gives 13
                            // and 12.3 gives 12, unlike the daily check report.
                            var str = value.ToString("F0");
                            output.WriteLine("<col{0}>{1}</col{0}>", k.ToString(), str);
                        }
                        else if (string.Compare(strColType, "Double", true) == 0)
                        {
                            var value = (Double)queryDs.Tables[0].Rows[i].ItemArray.GetValue(j);

                            var str = value.ToString("F0");
                            output.WriteLine("<col{0}>{1}</col{0}>", k.ToString(), str);
                        }
                        else if (string.Compare(strColType, "DateTime", true) == 0)
                        {
                            // Dates print as short dates only; the time part is dropped.
                            var dtVal = (DateTime)queryDs.Tables[0].Rows[i].ItemArray.GetValue(j);
                            var str = dtVal.ToShortDateString();
                            output.WriteLine("<col{0}>{1}</col{0}>", k.ToString(), str);
                        }
                        else
                        {
                            // Any other value goes through ToString, with & replaced by AND.
                            var str = queryDs.Tables[0].Rows[i].ItemArray.GetValue(j).ToString();
                            MakeReadyForHTML(ref str);
                            output.WriteLine("<col{0}>{1}</col{0}>", k.ToString(), str);
                        }
                    }

                    output.WriteLine("</record>");
                }

                output.WriteLine("</report>");
                output?.Close();
            }
            catch (Exception ex)
            {
                var strMsg = String.Format("Error: {0}", ex.Message);
                MessageBox.Show(strMsg);
                // Closes an opened file before returning; a partly written file stays on disk.
                output?.Close();
                return false;
            }

            return true;
        }

        #endregion

        #endregion // Database implementation
    }
}
