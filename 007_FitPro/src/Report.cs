/*
 * Report holds one report's settings (name, table, columns, two filter slots and sort columns) and
 * turns them into SQL text and layout file names. GetRecordSelectionCriteria and
 * GetSortingCriteria each build a clause and cache it in a private field. GetFullQuery then
 * appends those cached clauses to m_strSQLBase, so the criteria and sort getters (or
 * SetRecordSelectionCriteria) must run first or the query uses whatever was cached before. The
 * ChangeToPropertyName and ChangeToDisplayName overloads map translated column captions to data
 * property paths and back, choosing a dictionary by the exact value of m_strTable.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;


using TranslationConnector;

using FitTestData;

namespace FitPro
{
	/// <summary>
	/// This class provides support for building and retrieving fitpro report information
	/// </summary>
	public class Report
	{
		/// <summary>
		/// The nine fixed reports 0-8 of the report settings file; a higher index is a user's custom report.
		/// </summary>
		public enum ReportType { ALLPEO, ALLRESP, BPASS, FTEST, DQNFT, FFT, FMATCH, RTFIT, COMBTEST }

		/// <summary>
		/// Report list positions (FitProConstants.REPORT_INDEX): the multi-respirator card and the last fixed report.
		/// </summary>
		public enum REPORT { MASKCHECK = (int)FitProConstants.REPORT_INDEX.FITTEST_MRCARD_INDEX, TEST_TAKEN = (int)FitProConstants.REPORT_INDEX.CUSTOM_RPT_INDEX }

		#region report properties

		/// <summary>
		/// readable report description
		/// </summary>
		public string m_strReportName;

		/// <summary>
		/// xml file name for the layout of this report
		/// </summary>
		public string m_strXMLReportName;

		/// <summary>
		/// database name
		/// </summary>
		public string m_strDatabase;
		/// <summary>
		/// table name
		/// </summary>
		public string m_strTable;
        
		/// <summary>
		/// the index for this report
		/// </summary>
		public int m_nReportIndex;

        /// <summary>
        /// the name array of the columns in the current report
        /// </summary>
        public List<String> columNames;

		/// <summary>
		/// Rebuilt from scratch by CreateFullQuery on every GetFullQuery call, so it never needs
		/// clearing elsewhere.
		/// </summary>
		private string m_strFullQuery;

		/// <summary>
		/// WHERE body without the keyword; written by GetRecordSelectionCriteria and
		/// SetRecordSelectionCriteria, emptied when bSelAllRecords is set to true, and read by
		/// CreateFullQuery.
		/// </summary>
		private string m_strRecSelCriteria;
		/// <summary>
		/// Full "ORDER BY ..." clause written by GetSortingCriteria and appended as-is by
		/// CreateFullQuery.
		/// </summary>
		private string m_strSortCriteria;

        /// <summary>
        /// count setter and getter
        /// </summary>
        public int nbrColumns
        {
            get    
            {
                return m_nbrColumns;  
            }
            set     
            {
                // Zero or negative counts are ignored and the old array stays. A positive count
                // replaces the whole array, discarding earlier names and widths; for example,
                // setting 3 yields three Column objects whose name and width are empty strings.
                if (value > 0)
                {
                    m_nbrColumns = value;
                    m_Columns = new Column[m_nbrColumns];

                    for (int i = 0; i < m_nbrColumns; i++)
                    {
                        m_Columns[i] = new Column();
                        m_Columns[i].m_strColName = "";
                        m_Columns[i].m_strWidth = "";
                    }
                }
            }
        }
		private int m_nbrColumns;
		
		public FitTestData.FitProConstants.TY_FITTEST	m_ftData;

		/// <summary>
		/// the columns used in the current report
		/// </summary>
		public Column[] m_Columns;
        public int		m_nbrSorts;
		/// <summary>
		/// Holds display column names as strings (GetSortingCriteria casts each entry to String).
		/// List order is sort priority: the first entry becomes the primary ORDER BY key.
		/// </summary>
		public ArrayList m_SortColNames;

		/// <summary>
		/// whether it is Landscape or Portrait
		/// </summary>
		public bool m_bLandscape;

		/// <summary>
		/// whether it is to select all the columns or not
		/// </summary>
		public bool m_bSelAllCols;

        /// <summary>
        /// Prop setter and getter
        /// </summary>
		public bool bSelAllRecords
		{
			get
			{
				return m_bSelAllRecords;
			}
			set 
			{
				// Setting true clears both filter slots and the cached criteria, so the next
				// GetFullQuery has no WHERE; setting false leaves the filters as they were.
				// Writing the public field m_bSelAllRecords directly skips this clearing.
				m_bSelAllRecords = value;
				if (m_bSelAllRecords)
				{
					m_strFilter0 = "";
					m_strFilter1 = "";
					m_strCondition0 = "";
					m_strCondition1 = "";
					m_strValue0 = "";
					m_strValue1 = "";
					m_strRecSelCriteria = "";
				}
			}
		}
		public bool m_bSelAllRecords;

		/// <summary>
		/// Keys are the results of TranslationExtentions.Translate, evaluated when the Report is
		/// constructed, so lookups must pass the caption in the language active at that moment. If
		/// two captions translate to the same text, the initializer throws ArgumentException for
		/// the duplicate key.
		/// </summary>
		private readonly Dictionary<string, string> displayNameToPropertyDaily = new Dictionary<string, string>()
		{
			{ TranslationExtentions.Translate("PortaCount S/N"), "SN" },
			{ TranslationExtentions.Translate("Test Date"), "TestDateTime" },
			{ TranslationExtentions.Translate("Min. Particle Result"), "MinParticleResult" },
			{ TranslationExtentions.Translate("Zero Count Result"), "ZeroCountResult" },
			{ TranslationExtentions.Translate("Max FF Result"), "MaxFFResult" },
			{ TranslationExtentions.Translate("Classifier Result (N95)"), "ClassifierResult" },
			{ TranslationExtentions.Translate("Ambient"), "Ambient" },
			{ TranslationExtentions.Translate("Sample"), "Sample" },
			{ TranslationExtentions.Translate("N95"), "N95Enabled" },
		};

		/// <summary>
		/// Shared by the People, Respirator and Protocol tables. Both "Model" and "Model Name" lead
		/// to "Model", and "Protocol" leads to "Name", so a Protocol caption resolves to a plain
		/// property of the protocol row.
		/// </summary>
		private readonly Dictionary<string, string> displayNameToProperty = new Dictionary<string, string>()
		{
			{ TranslationExtentions.Translate("Last Name"), "LastName" },
			{ TranslationExtentions.Translate("First Name"), "FirstName" },
			{ TranslationExtentions.Translate("ID Number"), "IdNumber" },
			{ TranslationExtentions.Translate("Company"), "Company" },
			{ TranslationExtentions.Translate("Location"), "Location" },
			{ TranslationExtentions.Translate("Due Date"), "DueDate" },
			{ TranslationExtentions.Translate("Note"), "Note" },
			{ TranslationExtentions.Translate("Custom1"), "Custom1" },
			{ TranslationExtentions.Translate("Custom2"), "Custom2" },
			{ TranslationExtentions.Translate("Custom3"), "Custom3" },
			{ TranslationExtentions.Translate("Custom4"), "Custom4" },
			{ TranslationExtentions.Translate("Inactive"), "PersonInactive" },
			{ TranslationExtentions.Translate( "Manufacturer"), "Manufacturer" },
			{ TranslationExtentions.Translate( "Model"), "Model" },
			{ TranslationExtentions.Translate( "Style"), "Style" },
			{ TranslationExtentions.Translate( "Approval"), "Approval" },
			{ TranslationExtentions.Translate( "Pass Level"), "PassLevel" },
			{ TranslationExtentions.Translate( "Description"), "Description" },
			{ TranslationExtentions.Translate("N95"), "N95Class" },
			{ TranslationExtentions.Translate( "Protocol"), "Name" },
			{ TranslationExtentions.Translate( "Model Name"), "Model" },
		};

		/// <summary>
		/// Values are dotted paths from a fit test into its related Person, Mask and Protocol
		/// objects, such as "Person.LastName"; only TestDateTime, RetestDueDate, TestPassed,
		/// MaskSize, OverallFitFactor, TestOperator and PortaCountSN are top-level.
		/// </summary>
		private readonly Dictionary<string, string> displayNameToPropertyFittest = new Dictionary<string, string>()
		{
			{ TranslationExtentions.Translate( "Test Date"), "TestDateTime" },
			{ TranslationExtentions.Translate( "Due Date"), "RetestDueDate" },
			{ TranslationExtentions.Translate( "Overall Pass"), "TestPassed" },
			{ TranslationExtentions.Translate( "Last Name"), "Person.LastName" },
			{ TranslationExtentions.Translate( "First Name"), "Person.FirstName" },
			{ TranslationExtentions.Translate( "ID Number"), "Person.IdNumber" },
			{ TranslationExtentions.Translate( "Company"), "Person.Company" },
			{ TranslationExtentions.Translate( "Location"), "Person.Location" },
			{ TranslationExtentions.Translate( "Note"), "Person.Note" },
			{ TranslationExtentions.Translate( "Custom1"), "Person.Custom1" },
			{ TranslationExtentions.Translate( "Custom2"), "Person.Custom2" },
			{ TranslationExtentions.Translate( "Custom3"), "Person.Custom3" },
			{ TranslationExtentions.Translate( "Custom4"), "Person.Custom4" },
			{ TranslationExtentions.Translate( "Respirator"), "Mask.Description" },
			{ TranslationExtentions.Translate( "Mask Size"), "MaskSize" },
			{ TranslationExtentions.Translate( "Overall Fit Factor"), "OverallFitFactor" },
			{ TranslationExtentions.Translate( "Operator"), "TestOperator" },
			{ TranslationExtentions.Translate( "Pass Level"), "Mask.PassLevel" },
			{ TranslationExtentions.Translate( "Protocol"), "Protocol.Name" },
			{ TranslationExtentions.Translate( "Approval"), "Mask.Approval" },
			{ TranslationExtentions.Translate( "PortaCount Serial Number"), "PortaCountSN" },
		};
		/// <summary>
		/// Inverse of displayNameToPropertyFittest, holding the same pairs with key and value
		/// swapped. An entry added to one map needs its twin here, or a round trip falls back to
		/// the unchanged name.
		/// </summary>
		private readonly Dictionary<string, string> propertyNameToDisplayFittest = new Dictionary<string, string>()
		{
			{ "TestDateTime", TranslationExtentions.Translate( "Test Date") },
			{ "RetestDueDate", TranslationExtentions.Translate( "Due Date") },
			{ "TestPassed", TranslationExtentions.Translate( "Overall Pass") },
			{ "Person.LastName", TranslationExtentions.Translate( "Last Name")},
			{ "Person.FirstName", TranslationExtentions.Translate( "First Name") },
			{ "Person.IdNumber", TranslationExtentions.Translate( "ID Number") },
			{ "Person.Company", TranslationExtentions.Translate( "Company") },
			{ "Person.Location", TranslationExtentions.Translate( "Location") },
			{ "Person.Note", TranslationExtentions.Translate( "Note") },
			{ "Person.Custom1", TranslationExtentions.Translate( "Custom1") },
			{ "Person.Custom2", TranslationExtentions.Translate( "Custom2") },
			{ "Person.Custom3", TranslationExtentions.Translate( "Custom3") 
				},
			{ "Person.Custom4", TranslationExtentions.Translate( "Custom4") },
			{ "Mask.Description", TranslationExtentions.Translate( "Respirator") },
			{ "MaskSize", TranslationExtentions.Translate( "Mask Size") },
			{ "OverallFitFactor", TranslationExtentions.Translate( "Overall Fit Factor") },
			{ "TestOperator", TranslationExtentions.Translate( "Operator") },
			{ "Mask.PassLevel", TranslationExtentions.Translate( "Pass Level") },
			{ "Protocol.Name", TranslationExtentions.Translate( "Protocol") },
			{ "Mask.Approval", TranslationExtentions.Translate("Approval") },
			{ "PortaCountSN", TranslationExtentions.Translate("PortaCount Serial Number") },
		};
		/// <summary>
		/// Inverse of displayNameToPropertyDaily for the Daily table.
		/// </summary>
		private readonly Dictionary<string, string> propertyNameToDisplayDaily = new Dictionary<string, string>()
		{
			{ "SN", TranslationExtentions.Translate("PortaCount S/N") },
			{ "TestDateTime", TranslationExtentions.Translate("Test Date") },
			{ "MinParticleResult", TranslationExtentions.Translate("Min. Particle Result") },
			{ "ZeroCountResult", TranslationExtentions.Translate("Zero Count Result") },
			{ "MaxFFResult", TranslationExtentions.Translate("Max FF Result") },
			{ "ClassifierResult", TranslationExtentions.Translate("Classifier Result (N95)") },
			{ "Ambient", TranslationExtentions.Translate("Ambient") },
			{ "Sample", TranslationExtentions.Translate("Sample") },
			{ "N95Enabled", TranslationExtentions.Translate("N95") },
		};
		/// <summary>
		/// Reverse map for People and Respirator only. Protocol names are resolved through
		/// propertyNameToDisplayProtocol instead, so "Name" has no entry here.
		/// </summary>
		private readonly Dictionary<string, string> propertyNameToDisplay = new Dictionary<string, string>()
		{
			{ "LastName", TranslationExtentions.Translate("Last Name") },
			{ "FirstName", TranslationExtentions.Translate("First Name") },
			{ "IdNumber", TranslationExtentions.Translate("ID Number") },
			{ "Company", TranslationExtentions.Translate("Company") },
			{ "Location", TranslationExtentions.Translate("Location") },
			{ "DueDate", TranslationExtentions.Translate("Due Date") },
			{ "Note", TranslationExtentions.Translate("Note") },
			{ "Custom1", TranslationExtentions.Translate("Custom1") },
			{ "Custom2", TranslationExtentions.Translate("Custom2") },
			{ "Custom3", TranslationExtentions.Translate("Custom3") },
			{ "Custom4", TranslationExtentions.Translate("Custom4") },
			{ "PersonInactive", TranslationExtentions.Translate("Inactive") },
			{ "Manufacturer", TranslationExtentions.Translate("Manufacturer") },
			{ "Model", TranslationExtentions.Translate("Model") },
			{ "Style", TranslationExtentions.Translate("Style") },
			{ "Approval", TranslationExtentions.Translate("Approval") },
			{ "PassLevel", TranslationExtentions.Translate("Pass Level") },
			{ "Description", TranslationExtentions.Translate("Description") },
			{ "N95Class", TranslationExtentions.Translate("N95") },
		};
		/// <summary>
		/// Used only by ChangeToDisplayName for the Protocol table. There, "Model" becomes the
		/// "Model Name" caption rather than the "Model" caption used for respirators.
		/// </summary>
		private readonly Dictionary<string, string> propertyNameToDisplayProtocol = new Dictionary<string, string>()
		{
			{ "Name", TranslationExtentions.Translate("Protocol") },
			{ "Model", TranslationExtentions.Translate("Model Name") },
		};

		/// <summary>
		/// SELECT text that CreateFullQuery extends with WHERE and ORDER BY. When it is empty, the
		/// full query is empty.
		/// </summary>
		public string m_strSQLBase;
		public string m_strFilter0;
		/// <summary>
		/// Compared to "System.DateTime" ignoring case; a match makes the first clause compare by
		/// date through SQL conversion.
		/// </summary>
		public string m_strFilter0DataType;
		public string m_strCondition0;
		public string m_strValue0;
		/// <summary>
		/// Joining word placed verbatim between the two clauses, such as "AND" or "OR". An empty
		/// value or the exact, case-sensitive text "NONE" drops the second slot.
		/// </summary>
		public string m_strFilterUnion;
		public string m_strFilter1;
		public string m_strFilter1DataType;
		public string m_strCondition1;
		public string m_strValue1;
		#endregion report properties

        /// <summary>
        /// constructor
        /// </summary>
        public Report()
		{
		    // Created here so GetSortingCriteria can read Count without a null check.
		    m_SortColNames = new ArrayList();
		}

		#region Record Selection

		/// <summary>
		/// generate record selection criteria from the filters and conditions 'and' or 'or' set
		/// </summary>
		/// <returns></returns>
        public string GetRecordSelectionCriteria()
        {
            // The first slot must have filter, condition and value, or no criteria are built; the
            // method returns an empty string and leaves m_strRecSelCriteria unchanged.
            if (String.IsNullOrEmpty(m_strFilter0)
                || String.IsNullOrEmpty(m_strCondition0)
                || String.IsNullOrEmpty(m_strValue0))
                return String.Empty;

            StringBuilder	sbFull = new StringBuilder("");

            // On SQL Server, converting to varchar with style 101 keeps only the month, day and
            // year, and converting back gives midnight. This makes a date column compare by whole
            // day, ignoring its time.
            if (!String.IsNullOrEmpty(m_strFilter0DataType) && String.Compare(m_strFilter0DataType, "System.DateTime", true) == 0)
            {
                sbFull.AppendFormat("(convert(datetime,convert(varchar,{0},101)) {1} '{2}')",
                    m_strFilter0, m_strCondition0, EscapeSqlValue(m_strValue0));
            }
            else
            {
                // Example: filter "LastName", condition "=", value "a'b" produces (LastName =
                // 'a''b').
                sbFull.AppendFormat("({0} {1} '{2}')",
                    m_strFilter0, m_strCondition0, EscapeSqlValue(m_strValue0));
            }
            // The second slot is used only when the joining word is set, is not "NONE", and all
            // three slot-1 fields are non-empty. Otherwise the result holds just the first clause.
            // With "AND", the result has the form (X = '1') AND (Y = '2').
            if (!String.IsNullOrEmpty(m_strFilterUnion) && m_strFilterUnion.CompareTo("NONE") != 0
                && !String.IsNullOrEmpty(m_strFilter1) 
                && !String.IsNullOrEmpty(m_strCondition1) 
                && !String.IsNullOrEmpty(m_strValue1))
            {
                sbFull.AppendFormat(" {0} ", m_strFilterUnion);

                if (!String.IsNullOrEmpty(m_strFilter1DataType) && String.Compare(m_strFilter1DataType, "System.DateTime", true) == 0)
                {
                    sbFull.AppendFormat("(convert(datetime,convert(varchar,{0},101)) {1} '{2}')",
                        m_strFilter1, m_strCondition1, EscapeSqlValue(m_strValue1));
                }
                else
                {
                    sbFull.AppendFormat("({0} {1} '{2}')",
                        m_strFilter1, m_strCondition1, EscapeSqlValue(m_strValue1));
                }
            }

            // Cached so CreateFullQuery can insert it after " WHERE ".
            m_strRecSelCriteria = sbFull.ToString();
            return m_strRecSelCriteria;
        }		

        /// <summary>
        /// double single quotes so a value stays inside its SQL string literal
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlValue(string value)
        {
            // Doubles each apostrophe: a'b becomes a''b, which SQL reads back as a'b inside the
            // quoted literal.
            return value.Replace("'", "''");
        }

		/// <summary>
		/// Stores caller-built text verbatim, replacing any generated criteria; it must omit the
		/// WHERE keyword because CreateFullQuery adds it.
		/// </summary>
		public void SetRecordSelectionCriteria(string strRecSelCriteria)
		{
			m_strRecSelCriteria = strRecSelCriteria;
		}

		#endregion Record Selection

		#region Sorting

		/// <summary>
		/// generate sorting expression according to sorting names
		/// </summary>
		/// <returns></returns>
        public String GetSortingCriteria()
        {
            StringBuilder sb = new StringBuilder("");

            // With no sort columns, an empty string is returned and the cached sort clause is not
            // rewritten.
            if (m_SortColNames.Count < 1)
            {
                return sb.ToString();
            }

            sb.Append("ORDER BY");
            // Entries are joined with commas, and each column carries a leading space. For a
            // People report with ["Location", "TestDate"], the result is "ORDER BY " plus
            // DB_PEOPLE_COLNAMES[5] plus " ASC, TestDate DESC": "TestDate" has no mapping, passes
            // through unchanged and matches TESTDATE.
            for (int i = 0; i < m_SortColNames.Count; i++)
            {
                if (i > 0)
                    sb.Append(",");

                String strCol = ConvertReportColToTableCol((String)m_SortColNames[i]);

                // The direction is decided on the converted table column name, ignoring case. Only
                // TESTDATE and DUEDATE sort newest first; every other column sorts ascending.
                if (String.Compare(strCol, "TESTDATE", true) == 0 || String.Compare(strCol, "DUEDATE", true) == 0)
                {
                    sb.AppendFormat(" {0} DESC", strCol);
                }
                else
                {
                    sb.AppendFormat(" {0} ASC", strCol);
                }
            }

            // Kept for CreateFullQuery, which appends it after the WHERE part.
            m_strSortCriteria = sb.ToString();

            return m_strSortCriteria;
        }

        /// <summary>
        /// convert the report or displayed column name into DB table column name
        /// For sorting purpose
        /// </summary>
        /// <param name="strRepColName"></param>
        /// <returns></returns>
        private String ConvertReportColToTableCol(String strRepColName)
        {
            // Matching is exact and case-sensitive against trimmed English captions, not the
            // translated captions used by the dictionaries above. Each hit picks a fixed position
            // in a FitProConstants column array, so reordering those arrays changes which column
            // is sorted.
            String ret = "";
            String strCol = strRepColName.Trim();

            if (m_nReportIndex == (int)FitTestData.FitProGlobals.RPT_TYPE.PEOPLE)
            {
                if (strCol.CompareTo("First Name") == 0)
                {
                    ret = FitTestData.FitProConstants.DB_PEOPLE_COLNAMES[1];
                }
                else if (strCol.CompareTo("Last Name") == 0)
                {
                    ret = FitTestData.FitProConstants.DB_PEOPLE_COLNAMES[2];
                }
                else if (strCol.CompareTo("ID Number") == 0)
                {
                    ret = FitTestData.FitProConstants.DB_PEOPLE_COLNAMES[3];
                }
                else if (strCol.CompareTo("Company") == 0)
                {
                    ret = FitTestData.FitProConstants.DB_PEOPLE_COLNAMES[4];
                }
                else if (strCol.CompareTo("Location") == 0)
                {
                    ret = FitTestData.FitProConstants.DB_PEOPLE_COLNAMES[5];
                }
            }
            else if (m_nReportIndex == (int)FitTestData.FitProGlobals.RPT_TYPE.RESPIRATOR)
            {
                if (strCol.CompareTo("Description") == 0)
                {
                    ret = FitTestData.FitProConstants.DB_RESP_COLNAMES[6];
                }
                else if (strCol.CompareTo("Manufacturer") == 0)
                {
                    ret = FitTestData.FitProConstants.DB_RESP_COLNAMES[1];
                }
                else if (strCol.CompareTo("Model") == 0)
                {
                    ret = FitTestData.FitProConstants.DB_RESP_COLNAMES[2];
                }
                else if (strCol.CompareTo("Style") == 0)
                {
                    ret = FitTestData.FitProConstants.DB_RESP_COLNAMES[3];
                }
                else if (strCol.CompareTo("Pass Level") == 0)
                {
                    ret = FitTestData.FitProConstants.DB_RESP_COLNAMES[5];
                }
                else if (strCol.CompareTo("Eff.<99%") == 0)
                {
                    ret = FitTestData.FitProConstants.DB_RESP_COLNAMES[7];
                }
            }
            else if (m_nReportIndex == (int)FitTestData.FitProGlobals.RPT_TYPE.FITTEST || m_nReportIndex == (int)FitTestData.FitProGlobals.RPT_TYPE.ADVANCED_TEST_SESSION)
            {
                if (strCol.CompareTo("First Name") == 0)
                {
                    ret = FitTestData.FitProConstants.DB_FITTEST_COLNAMES[4];
                }
                else if (strCol.CompareTo("Last Name") == 0)
                {
                    ret = FitTestData.FitProConstants.DB_FITTEST_COLNAMES[5];
                }
                else if (strCol.CompareTo("ID Number") == 0)
                {
                    ret = FitTestData.FitProConstants.DB_FITTEST_COLNAMES[6];
                }
                else if (strCol.CompareTo("Company") == 0)
                {
                    ret = FitTestData.FitProConstants.DB_FITTEST_COLNAMES[7];
                }
                else if (strCol.CompareTo("Location") == 0)
                {
                    ret = FitTestData.FitProConstants.DB_FITTEST_COLNAMES[8];
                }
                else if (strCol.CompareTo("Due Date") == 0)
                {
                    ret = FitTestData.FitProConstants.DB_FITTEST_COLNAMES[2];
                }
                else if (strCol.CompareTo("Respirator") == 0)
                {
                    ret = FitTestData.FitProConstants.DB_FITTEST_COLNAMES[24];
                }
            }
            else if (m_nReportIndex == (int)FitTestData.FitProGlobals.RPT_TYPE.DAILY)
            {
                if (strCol.CompareTo("Serial Number") == 0)
                {
                    ret = FitTestData.FitProConstants.DB_DAILY_COLNAMES[1];
                }
                else if (strCol.CompareTo("Date") == 0)
                {
                    ret = FitTestData.FitProConstants.DB_DAILY_COLNAMES[2];
                }
                else if (strCol.CompareTo("Particle") == 0)
                {
                    ret = FitTestData.FitProConstants.DB_DAILY_COLNAMES[3];
                }
                else if (strCol.CompareTo("Zero") == 0)
                {
                    ret = FitTestData.FitProConstants.DB_DAILY_COLNAMES[4];
                }
                else if (strCol.CompareTo("Max FF") == 0)
                {
                    ret = FitTestData.FitProConstants.DB_DAILY_COLNAMES[5];
                }
            }
            // When the report type is unknown or the caption is unmatched, the trimmed input is
            // used as the column name itself.
            if (String.IsNullOrEmpty(ret))
            {
                ret = strCol;
            }
            return ret;
        }

		#endregion Sorting

		#region XML File for Layout

		/// <summary>
		/// get XML file name. This XML file is for the template layout
		/// </summary>
		/// <returns></returns>
		public string GetXMLFileName()
		{
			// Derived lazily, only while empty. Once set, later changes to m_strReportName do not
			// update it.
			if(m_strXMLReportName == null || m_strXMLReportName.Length<1)
                CreateXMLReportName();

			return m_strXMLReportName;
		}

		private void CreateXMLReportName()
		{
			// Cleared first, so an empty or null report name yields an empty file name.
			m_strXMLReportName = "";

			if(m_strReportName == null || m_strReportName.Length<1)
				return;

			// Splitting on spaces and concatenating the pieces removes every space. Example: "All
			// People: Due (30)" becomes "AllPeople:Due(30)", and the replacements below turn it
			// into "AllPeople_Due_30_". No file extension is added.
			string[] strs = m_strReportName.Split(new char[]{' '});
			int nSize = strs.Length;
			for (int i=0; i<nSize;i++) 
			{
				m_strXMLReportName += strs[i];
			}

			m_strXMLReportName = m_strXMLReportName.Replace(':', '_');
			m_strXMLReportName = m_strXMLReportName.Replace('@', '_');
			m_strXMLReportName = m_strXMLReportName.Replace('#', '_');
			m_strXMLReportName = m_strXMLReportName.Replace('$', '_');
			m_strXMLReportName = m_strXMLReportName.Replace('%', '_');
			m_strXMLReportName = m_strXMLReportName.Replace('&', '_');
			m_strXMLReportName = m_strXMLReportName.Replace('*', '_');
			m_strXMLReportName = m_strXMLReportName.Replace('(', '_');
			m_strXMLReportName = m_strXMLReportName.Replace(')', '_');
			m_strXMLReportName = m_strXMLReportName.Replace('?', '_');
		}

		#endregion XML File for Layout
		#region Query String
		
		/// <summary>
		/// The full query for getting report data
		/// </summary>
		/// <returns></returns>
		public string GetFullQuery()
		{
			// Only reassembles the cached pieces; it does not call GetRecordSelectionCriteria or
			// GetSortingCriteria, so changed filters or sort columns appear only after those are
			// called again.
			CreateFullQuery();
			return m_strFullQuery;
		}

        /// <summary>
        /// Build the full query and store in the class field
        /// </summary>
		private void CreateFullQuery()
		{
			m_strFullQuery = "";

            // Without a base SELECT, no WHERE or ORDER BY is added and the full query stays empty.
            if (m_strSQLBase == null || m_strSQLBase.Length < 1)
                return;

			StringBuilder sb = new StringBuilder(m_strSQLBase);

			if(m_strRecSelCriteria !=null && m_strRecSelCriteria.Length >0)
			{
				sb.AppendFormat(" WHERE {0}", m_strRecSelCriteria);
			}

			if(m_strSortCriteria !=null && m_strSortCriteria.Length >0)
			{
				// The cached sort clause already starts with "ORDER BY", so only a separating
				// space is added.
				sb.AppendFormat(" {0}", m_strSortCriteria);
			}

			m_strFullQuery = sb.ToString();
		}
		#endregion Query String

		#region Classification
		/// <summary>
		/// Change a column name to a property name
		/// </summary>
		/// <param name="displayName"></param>
		/// <returns></returns>
		public string ChangeToPropertyName(string displayName)
		{
			string propertyName;
			// Falls back to the input when no mapping exists. On the "Fittest" table, the
			// translated "Respirator" becomes "Mask.Description". On "People", where that caption
			// is not a key, "Respirator" comes back unchanged.
			return ChangeToPropertyName(displayName, out propertyName) ? propertyName : displayName;
		}

		/// <summary>
		/// Changes a column name to a property name
		/// </summary>
		/// <param name="displayName"></param>
		/// <returns></returns>
		public bool ChangeToPropertyName(string displayName, out string propertyName)
		{
			// The switch matches m_strTable exactly and case-sensitively against the listed
			// spellings. Any other value, including null, hits default and reports no mapping.
			string strName = m_strTable;

			bool result = false;
			string name = string.Empty;

			switch (strName)
			{
				case "Daily":
					result = displayNameToPropertyDaily.TryGetValue(displayName, out name);
					break;

				case "People":
				case "Respirator":
				case "Protocol":
					result = displayNameToProperty.TryGetValue(displayName, out name);
					break;

				case "Fittest":
				case "FTfittest":
				case "fittest":
					result = displayNameToPropertyFittest.TryGetValue(displayName, out name);
					break;
				default:
					result = false;
					break;
			}
			// On a miss inside a known table, TryGetValue leaves name null; for an unknown table
			// it stays string.Empty. The string overload returns the input in both cases.
			propertyName = name;
			return result;
		}

		/// <summary>
		/// Change the property name back to differet types of column name
		/// </summary>
		/// <param name="propertyName"></param>
		/// <returns></returns>
		public string ChangeToDisplayName(string propertyName)
		{
			string displayName;
			// Reverse of ChangeToPropertyName(string): returns the caption when found, otherwise
			// the property name unchanged.
			return ChangeToDisplayName(propertyName, out displayName) ? displayName : propertyName;
		}


		/// <summary>
		/// Changes a property name back to different types of column names.
		/// </summary>
		/// <param name="propertyName"></param>
		/// <param name="displayName"></param>
		/// <returns></returns>
		public bool ChangeToDisplayName(string propertyName, out string displayName)
		{
			// Unlike the forward direction, Protocol has its own map here. "Model" turns into the
			// "Model Name" caption for Protocol but into the "Model" caption for People and
			// Respirator.
			string strName = m_strTable;

			bool result = false;
			string name = string.Empty;

			switch (strName)
			{
				case "Daily":
					result = propertyNameToDisplayDaily.TryGetValue(propertyName, out name);
					break;

                case "People":
					case "Respirator":
					result = propertyNameToDisplay.TryGetValue(propertyName, out name);
					break;
				case "Protocol":
					result = propertyNameToDisplayProtocol.TryGetValue(propertyName, out name);
					break;
				case "Fittest":
				case "FTfittest":
				case "fittest":
					result = propertyNameToDisplayFittest.TryGetValue(propertyName, out name);
					break;
				
				default:
					result = false;
					break;
			}
			// The same rule applies as in ChangeToPropertyName: null after a miss in a known
			// table, and string.Empty when m_strTable matches no case.
			displayName = name;
			return result;
		}
		#endregion
	}
}
