/*
 * Presents a dialog where the user picks either all records or up to two field, comparison and
 * value conditions joined by AND or OR, and turns that choice into a SQL-style WHERE fragment kept
 * on a Report. The constructor picks the table and resets the column lists in the shared settings
 * singleton. Load fills the field and comparison combos from those lists and restores any filter
 * already saved on the Report. Picking a field queries the database for that column's distinct
 * values to fill the value combo. Next checks the selections, builds the criteria text, writes
 * each part back to the Report and reports the button pressed through DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TranslationConnector;
using QuabeLix;

namespace FitPro
{
    /// <summary>
    /// The caller reads DialogResult: OK from Next, Ignore from Back, Cancel from Exit. On OK it
    /// reads the filter parts written to theReport and the text in strCriteria.
    /// </summary>
    public class FrmRecordSelectionCriteria : Form
    {
        /// <summary>
        /// Table whose columns are offered. It is set once in the constructor, where any case of
        /// "Fittest" becomes "FTfittest" so the later switch statements find it.
        /// </summary>
        private string m_strTableName;
        /// <summary>
        /// Report whose saved filter Load restores and Next overwrites. The constructor and Load
        /// dereference it, so it must be non-null by then.
        /// </summary>
        public Report theReport;
        /// <summary>
        /// Data type of each field, kept at the same index as the field combos. FillFieldComboBoxes
        /// stores Type objects, whose ToString gives names such as "System.DateTime" that Next
        /// compares against. AddFieldItem stores plain strings instead.
        /// </summary>
        private System.Collections.ArrayList m_arrlDataType;
        /// <summary>
        /// Source table of each field. Only AddFieldItem fills it, at the same index as the field
        /// combos.
        /// </summary>
        private System.Collections.ArrayList m_arrlTable;
        /// <summary>
        /// Localised comparison labels, read once in the constructor. ConvertToSymbol and
        /// GetComparisonIndex rely on the order in which Load adds them to the compare combos:
        /// equal, greater, greater-or-equal, less, less-or-equal.
        /// </summary>
        String equalTo;
        String greaterThan;
        String greaterThanOrEqualTo;
        String lessThan;
        String lessThanOrEqualTo;
        /// <summary>
        /// Source of the value lists. GetSelectedFieldDataset sends each table to one of its search
        /// methods.
        /// </summary>
        private FitTestData.IFitTestDatabase database;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton FRSC_radioAllRecords;
        private System.Windows.Forms.RadioButton FRSC_radioSelectedRecords;
        private System.Windows.Forms.ComboBox FRSC_cmboBxField1;
        private System.Windows.Forms.ComboBox FRSC_cmboBxCompare1;
        private System.Windows.Forms.ComboBox FRSC_cmboBxValue1;
        private System.Windows.Forms.RadioButton FRSC_radioNONE;
        private System.Windows.Forms.RadioButton FRSC_radioAND;
        private System.Windows.Forms.RadioButton FRSC_radioOR;
        private System.Windows.Forms.ComboBox FRSC_cmboBxField2;
        private System.Windows.Forms.ComboBox FRSC_cmboBxCompare2;
        private System.Windows.Forms.ComboBox FRSC_cmboBxValue2;
        private System.Windows.Forms.GroupBox FRSC_grpBx1;
        private System.Windows.Forms.GroupBox FRSC_grpBx2;
        private System.Windows.Forms.Button FRSC_btnBack;
        private System.Windows.Forms.Button FRSC_btnNext;
        private System.Windows.Forms.Button FRSC_btnExit;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private QuabeLix.TeldeviaStringDBManager stringDBManager1;
        private System.Windows.Forms.TextBox FRSC_txtBxDateFormat;

        /// <summary>
        /// Criteria text built by the last Next that passed its checks in selected-records mode. It
        /// stays empty when all records are chosen.
        /// </summary>
        public string strCriteria
        {
            get { return m_strCriteria; }
        }
        private string m_strCriteria = "";
        /// <summary>
        /// Shared settings singleton. The constructor overwrites its column lists, so any later
        /// reader of those lists sees the lists this form chose.
        /// </summary>
        private FitProSettingsManager FPsetMgr = FitProSettingsManager.instance;
        //-------------------------------------------------------------

        /// <summary>
        /// Constructor
        /// </summary>
        public FrmRecordSelectionCriteria(ref Report rep, FitTestData.IFitTestDatabase database)
        {
            // The controls must exist before the string manager can register the form and before
            // any line below touches them.
            InitializeComponent();
            this.database = database;

            // Registering the form and calling UpdateStrings translates the control texts. The
            // comparison labels read next come from the same language.
            stringDBManager1.CaseSensitive = true;
            stringDBManager1.Add(this);
            stringDBManager1.SetCurrentLanguageByIndex(FPsetMgr.set.LanguageCode);
            stringDBManager1.UpdateStrings();
            equalTo = stringDBManager1.GetString("EQUAL TO");
            greaterThan = stringDBManager1.GetString("GREATER THAN");
            greaterThanOrEqualTo = stringDBManager1.GetString("GREATER THAN OR EQUAL TO");
            lessThan = stringDBManager1.GetString("LESS THAN");
            lessThanOrEqualTo = stringDBManager1.GetString("LESS THAN OR EQUAL TO");

            m_arrlDataType = new System.Collections.ArrayList();
            m_arrlTable = new System.Collections.ArrayList();
            // theReport must be set before the next statement reads it, so rep is expected to be
            // non-null.
            if (rep != null)
            {
                theReport = rep;
            }
            // A mask-check report that has no table yet falls back to the fit test table.
            if (theReport.m_nReportIndex == (int)Report.REPORT.MASKCHECK &&
                string.IsNullOrEmpty(theReport.m_strTable))
            {
                theReport.m_strTable = "FTfittest";
            }

            //Initialize table name
            m_strTableName = theReport.m_strTable;
            // The comparison ignores case, so "fittest" and "FITTEST" also become "FTfittest".
            if (string.Compare(m_strTableName, "Fittest", true) == 0)
            {
                m_strTableName = "FTfittest";
            }

            // Custom people columns are offered only when the database keeps an inactive flag and
            // the report index is past TEST_TAKEN. The same test in GetSelectedFieldDataset
            // decides whether inactive people are searched.
            if (database.SupportsInactiveFlag && theReport.m_nReportIndex
                > (int)Report.REPORT.TEST_TAKEN)
            {
                FPsetMgr.set.peopleCol =
                        new List<string>(FitTestData.FitProConstants.CUSTOM_PEOPLE_DISPLAY_COL);
            }
            else
            {
                FPsetMgr.set.peopleCol =
                        new List<string>(FitTestData.FitProConstants.PEOPLE_DISPLAY_COL);
            }

            // The other lists are reset to fresh copies of the constants on every construction.
            // Edits made to these lists elsewhere do not carry over, and they do not touch the
            // constants.
            FPsetMgr.set.dailyCol =
                new List<string>(FitTestData.FitProConstants.DAILY_DISPLAY_COL);

            FPsetMgr.set.respiratorCol =
                new List<string>(FitTestData.FitProConstants.RESPIRATOR_DISPLAY_COL);

            FPsetMgr.set.protocolCol =
                new List<string>(FitTestData.FitProConstants.PROTOCOL_DISPLAY_COL);

            FPsetMgr.set.fittestCol =
                new List<string>(FitTestData.FitProConstants.FITTEST_DISPLAY_COL);
        }

        /// <summary>
        /// Maps a comparison symbol, after trimming, to its localised label. Any other input, such
        /// as "==" or an empty string, gives an empty string.
        /// </summary>
        private string GetDisplayString(string strSymbols)
        {
            string stTmp = strSymbols.Trim();
            string stTmpDisplay = "";
            if (stTmp.CompareTo(">") == 0)
            {
                stTmpDisplay = greaterThan;
            }
            if (stTmp.CompareTo("<") == 0)
            {
                stTmpDisplay = lessThan;
            }
            if (stTmp.CompareTo(">=") == 0)
            {
                stTmpDisplay=greaterThanOrEqualTo;
            }
            if (stTmp.CompareTo("<=") == 0)
            {
                stTmpDisplay = lessThanOrEqualTo;
            }
            if (stTmp.CompareTo("=") == 0)
            {
                stTmpDisplay=equalTo;
            }
            return stTmpDisplay;
        }//end of GetDisplayString

        /// <summary>
        /// Hiding Back removes the only path that returns DialogResult.Ignore.
        /// </summary>
        public void HideBackButton()
        {
            FRSC_btnBack.Visible = false;
        }

        /// <summary>
        /// Fills both field combos with the same translated display names in the same order, so one
        /// index names the same field in either combo and in m_arrlDataType. The type list is
        /// cleared here but the combos are not, so they are expected to be empty on entry. A table
        /// with no names leaves both selections at -1.
        /// </summary>
        private void FillFieldComboBoxes()
        {
            m_arrlDataType.Clear();
            m_arrlTable.Clear();
            List<String> displayNames = GenerateTableColDisplayName(m_strTableName);
            foreach(String displayName in displayNames)
            {
                FRSC_cmboBxField1.Items.Add(displayName);
                // The index returned by Field2 becomes the slot in m_arrlDataType. Next reads that
                // slot with Field1's index, which matches because both combos receive the same
                // items.
                int nIndex=FRSC_cmboBxField2.Items.Add(displayName);
                //add data type
                m_arrlDataType.Insert(nIndex, GetFieldType(displayName));
            }
            if (FRSC_cmboBxField1.Items.Count > 0)
                FRSC_cmboBxField1.SelectedIndex = 0;
            else
                FRSC_cmboBxField1.SelectedIndex = -1;
            if (FRSC_cmboBxField2.Items.Count > 0)
                FRSC_cmboBxField2.SelectedIndex = 0;
            else
                FRSC_cmboBxField2.SelectedIndex = -1;
        }//end of FillFieldComboBoxes

        /// <summary>
        /// Infers a field's type by comparing its display name exactly, case included, with
        /// translated labels. Two date labels give DateTime, three flag labels give Boolean and
        /// anything else gives String. For example, the translated "Due Date" yields
        /// typeof(DateTime), whose ToString is "System.DateTime".
        /// </summary>
        private Type GetFieldType(String fieldName)
        {
            DateTime t = DateTime.Now;
            bool b = true;
            if (fieldName == TranslationConnector.TranslationExtentions.Translate("Test Date")
                || fieldName == TranslationConnector.TranslationExtentions.Translate("Due Date"))
            {
                return t.GetType();
            }
            if (fieldName == TranslationConnector.TranslationExtentions.Translate("N95")
                || fieldName == TranslationConnector.TranslationExtentions.Translate("Overall Pass")
                || fieldName == TranslationConnector.TranslationExtentions.Translate("Inactive")
                )
            {
                return b.GetType();
            }
            return "1234".GetType();
        }


        /// <summary>
        /// Returns information in a table as user friendly displayable format
        /// </summary>
        /// <param name="tableName">Name of the table</param>
        /// <returns>Information in the table as string list</returns>
        private List<String> GenerateTableColDisplayName(String tableName)
        {
            List<String> retList = new List<String>();
            // Switches on m_strTableName. Matching is case-sensitive, and a table that matches no
            // case falls through to an empty list.
            switch (m_strTableName)
            {
                case "Daily":
                    foreach (String str in FPsetMgr.set.dailyCol)
                    {
                        retList.Add(TranslationConnector.TranslationExtentions.Translate(str));
                    }
                    break;
                case "People":
                    foreach (String str in FPsetMgr.set.peopleCol)
                    {
                        retList.Add(TranslationConnector.TranslationExtentions.Translate(str));
                    }
                    break;
                case "Protocol":
                    foreach (String str in FPsetMgr.set.protocolCol)
                    {
                        retList.Add(TranslationConnector.TranslationExtentions.Translate(str));
                    }
                    break;
                case "Respirator":
                    foreach (String str in FPsetMgr.set.respiratorCol)
                    {
                        retList.Add(TranslationConnector.TranslationExtentions.Translate(str));
                    }
                    break;
                case "Fittest":
                case "FTfittest":
                case "fittest":
                    foreach (String str in FPsetMgr.set.fittestCol)
                    {
                        retList.Add(TranslationConnector.TranslationExtentions.Translate(str));
                    }
                    break;
            }
            return retList;
 
        }

        /// <summary>
        /// Clears both field combos, so indices restart at 0, then adds a fixed list of
        /// untranslated column names, each tagged with the table it comes from.
        /// </summary>
        private void AddFittestFieldsToComboBoxes()
        {
            FRSC_cmboBxField1.Items.Clear();
            FRSC_cmboBxField2.Items.Clear();

            //People
            AddFieldItem("LASTNAME", "FTfittest", "LASTNAME");
            AddFieldItem("FIRSTNAME", "FTfittest", "FIRSTNAME");
            AddFieldItem("IDNUMBER", "FTfittest", "IDNUMBER");
            AddFieldItem("COMPANY", "FTfittest", "COMPANY");
            AddFieldItem("LOCATION", "FTfittest", "LOCATION");
            AddFieldItem("PEOPLENOTE", "FTfittest", "PEOPLENOTE");
            AddFieldItem("CUSTOM1LABEL", "FTfittest", "CUSTOM1LABEL");
            AddFieldItem("CUSTOM1DATA", "FTfittest", "CUSTOM1DATA");
            AddFieldItem("CUSTOM2LABEL", "FTfittest", "CUSTOM2LABEL");
            AddFieldItem("CUSTOM2DATA", "FTfittest", "CUSTOM2DATA");
            AddFieldItem("CUSTOM3LABEL", "FTfittest", "CUSTOM3LABEL");
            AddFieldItem("CUSTOM3DATA", "FTfittest", "CUSTOM3DATA");
            AddFieldItem("CUSTOM4LABEL", "FTfittest", "CUSTOM4LABEL");
            AddFieldItem("CUSTOM4DATA", "FTfittest", "CUSTOM4DATA");

            //Test 
            AddFieldItem("TESTDATE", "FTfittest", "TESTDATE");
            AddFieldItem("DUEDATE", "FTfittest", "DUEDATE");
            AddFieldItem("OPERATOR", "FTfittest", "OPERATOR");

            //Respirator
            AddFieldItem("RESPNAME", "FTfittest", "RESPNAME");

            AddFieldItem("MANUFACTURER", "FTrespirator", "MANUFACTURER");
            AddFieldItem("MASKMODEL", "FTrespirator", "MASKMODEL");
            AddFieldItem("MASKSTYLE", "FTrespirator", "MASKSTYLE");
            AddFieldItem("MASKSIZE", "FTfittest", "MASKSIZE");
            AddFieldItem("APPROVAL", "FTrespirator", "APPROVAL");
            AddFieldItem("FFPASSLEVEL", "FTrespirator", "FFPASSLEVEL");
            AddFieldItem("N95ENABLE", "FTrespirator", "N95ENABLE");

            //FitTest
            AddFieldItem("AVGAMBIENT", "FTfittest", "AVGAMBIENT");
            AddFieldItem("OVERALLFF", "FTfittest", "OVERALLFF");
            AddFieldItem("OVERALLPASS", "FTfittest", "OVERALLPASS");
            AddFieldItem("SERIALNO", "FTfittest", "SERIALNO");

            //Protocol
            AddFieldItem("MODEL", "FTprotocol", "MODEL");
            AddFieldItem("PROTOCOLNAME", "FTprotocol", "PROTOCOLNAME");
            AddFieldItem("AMBIENTPURGE", "FTprotocol", "AMBIENTPURGE");
            AddFieldItem("AMBIENTSAMPLE", "FTprotocol", "AMBIENTSAMPLE");
            AddFieldItem("MASKPURGE", "FTprotocol", "MASKPURGE");
            AddFieldItem("PERIOD", "FTprotocol", "PERIOD");
        }//end of AddFittestFieldsToComboBoxes

        /// <summary>
        /// Adds one field to both combos and inserts its type and table at Field1's index, which
        /// keeps the three lists aligned while they grow together. The type is the text "datetime"
        /// for TESTDATE or DUEDATE, matched ignoring case, and "string" for every other field.
        /// </summary>
        private void AddFieldItem(string strName, string strTable, string strField)
        {
            int nIndex = FRSC_cmboBxField1.Items.Add(strName);
            FRSC_cmboBxField2.Items.Add(strName);
            
            string strDType = "string";
            if (string.Compare(strField, "TESTDATE", true) == 0 ||
                string.Compare(strField, "DUEDATE", true) == 0)
            {
                strDType = "datetime";
            }
            m_arrlDataType.Insert(nIndex, strDType);
            m_arrlTable.Insert(nIndex, strTable);
        }//end of AddFieldItem

        /// <summary>
        /// Removes later repeats of each item and keeps the first one. It reads items by moving
        /// SelectedIndex, so it leaves the last item selected. Example: for [A, B, A, A], the A at
        /// index 2 is removed and the index steps back, so the shifted A is checked and removed
        /// too, giving [A, B].
        /// </summary>
        private void RemoveDuplicateItems(ComboBox ctrCombo)
        {
            for (int nIndexOfFirst = 0; nIndexOfFirst < ctrCombo.Items.Count; nIndexOfFirst++)
            {
                ctrCombo.SelectedIndex = nIndexOfFirst;
                string strFirst = ctrCombo.SelectedItem.ToString();
                for (int nIndexOfSecond = nIndexOfFirst + 1; nIndexOfSecond < ctrCombo.Items.Count; nIndexOfSecond++)
                {
                    ctrCombo.SelectedIndex = nIndexOfSecond;
                    string strSecond = ctrCombo.SelectedItem.ToString();
                    if (strFirst == strSecond)
                    {
                        ctrCombo.Items.RemoveAt(nIndexOfSecond);
                        // Step back so the item that moved into this slot is compared on the next
                        // pass.
                        nIndexOfSecond--;
                    }
                }
            }
        }//end of RemoveDuplicateItems

        /// <summary>
        /// Builds a one-column DataSet holding the distinct values of strCol from the first table
        /// of original. The new column takes the type of the source table's first column, so strCol
        /// is expected to be that column, as the single-column queries in this form provide.
        /// </summary>
        private void RemoveDuplicateRow(
            DataSet original,
            out DataSet newSet, 
            string strCol)
        {
            // With no tables in, the result is a DataSet with no tables. The callers' Tables[0]
            // access then throws inside their try block.
            if (original.Tables.Count == 0)
            {
                newSet = new DataSet();
                return;
            }

            DataTable table = new DataTable();
            table.Columns.Add(strCol, original.Tables[0].Columns[0].DataType);
            // DataRowComparer.Default compares every value of a row, so rows are distinct across
            // all columns. With one queried column, that gives the distinct values of strCol.
            IEnumerable<DataRow> distinctIds = original.Tables[0].AsEnumerable().Distinct(DataRowComparer.Default);
            var props = distinctIds.Select(r => new { COL = r[strCol] });
            foreach (var p in props)
            {
                table.Rows.Add(p.COL);
            }
            newSet = new DataSet();
            newSet.Tables.Add(table);
        }

        /// <summary>
        /// Asks theReport for the property name used in the criteria text. With no report it
        /// returns false and an empty name.
        /// </summary>
        private bool ChangeToPropertyName(string tableName, string displayName, out string propertyName)
        {
            bool ret = false;
            if (theReport != null)
            {
                ret = theReport.ChangeToPropertyName(displayName, out propertyName);
            }
            else
            {
                propertyName = string.Empty;
            }
            return ret;
        }
 
        /// <summary>
        /// Reverse of ChangeToPropertyName. Load uses it to find a saved filter's field in the
        /// combos, and it returns false with an empty name when there is no report.
        /// </summary>
        private bool ChangeToDisplayName(string tableName, string propertyName, out string displayName)
        {
            bool ret = false;
            if (theReport != null)
            {
                ret = theReport.ChangeToDisplayName(propertyName, out displayName);
            }
            else
            {
                displayName = string.Empty;
            }
            return ret;
        }

        /// <summary>
        /// Reloads the first value list with the distinct values of the field chosen in row 1. The
        /// display name is mapped to a property name, the database is queried for that one column,
        /// duplicates are dropped, and each value is turned into text according to its column type.
        /// </summary>
        private void FillValue1ComboBox()
        {
            int idx = FRSC_cmboBxField1.SelectedIndex;

            // No field is selected, as after EnableCombo1Boxes(false), so the list is left as it
            // is.
            if (idx == -1)
            {
                return;
            }

            DataSet ds = new DataSet();
            DataSet dsOriginal = new DataSet();

            String[] sel = new String[1];
            // If the name can't be mapped, ds stays a DataSet with no tables. The Tables[0] access
            // below then throws and the catch shows its message.
            if (ChangeToPropertyName(m_strTableName,
                    FRSC_cmboBxField1.SelectedItem.ToString().Trim(), out sel[0]))
            {
                if (GetSelectedFieldDataset(m_strTableName, out dsOriginal, sel))
                {
                    RemoveDuplicateRow(dsOriginal, out ds, sel[0]);
                }
                else
                {
                    // A failed query shows the error and leaves the current value list untouched.
                    MessageBox.Show(this,
                        TranslationExtentions.Translate("MBX_ERROR_ACCESSING_DB"),
                        TranslationExtentions.Translate("MBX_ERROR_ACCESSING_DB"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }
            }

            // Clearing both the items and the text removes a value typed for the previous field.
            FRSC_cmboBxValue1.Items.Clear();
            FRSC_cmboBxValue1.Text = "";
            try
            {
                int nRow = ds.Tables[0].Rows.Count;
                if (ds.Tables[0] != null)
                {
                    Type rowDataType = ds.Tables[0].Columns[0].DataType;

                    // The branches match on the type name and ignore its case.
                    if (string.Compare(rowDataType.Name, "DateTime", true) == 0)
                    {
                        for (int i = 0; i < nRow; i++)
                        {
                            DateTime oriDT = (DateTime)ds.Tables[0].Rows[i].ItemArray[0];
                            string strTmp = oriDT.ToShortDateString();
                            // Only dates are checked for repeats. Two rows on the same day at
                            // 09:00 and 14:30 hold different DateTime values but give the same
                            // short date string, so one entry is shown.
                            if (FRSC_cmboBxValue1.FindStringExact(strTmp) == -1)
                            {
                                FRSC_cmboBxValue1.Items.Add(strTmp);
                            }
                        }
                    }
                    else if (string.Compare(rowDataType.Name, "Single", true) == 0)
                    {
                        for (int i = 0; i < nRow; i++)
                        {
                            float oriDT = (float)ds.Tables[0].Rows[i].ItemArray[0];
                            // F0 rounds to a whole number, so 12.4 and 11.6 both appear as "12"
                            // and both are listed. A DBNull value fails the cast and lands in the
                            // catch.
                            string strTmp = oriDT.ToString("F0");

                            FRSC_cmboBxValue1.Items.Add(strTmp);
                        }
                    }
                    else if (string.Compare(rowDataType.Name, "Double", true) == 0)
                    {
                        for (int i = 0; i < nRow; i++)
                        {
                            double oriDT = (double)ds.Tables[0].Rows[i].ItemArray[0];
                            string strTmp = oriDT.ToString("F0");

                            FRSC_cmboBxValue1.Items.Add(strTmp);
                        }
                    }
                    else if (string.Compare(rowDataType.Name, "Boolean", true) == 0)
                    {
                        for (int i = 0; i < nRow; i++)
                        {
                            // Boolean values appear as True or False, and that text is what Next
                            // later puts into the criteria.
                            string strTmp = ds.Tables[0].Rows[i].ItemArray[0].ToString();
                            FRSC_cmboBxValue1.Items.Add(strTmp);
                        }
                    }
                    else if (string.Compare(rowDataType.Name, "String", true) == 0)
                    {
                        for (int i = 0; i < nRow; i++)
                        {
                            string strTmp = ds.Tables[0].Rows[i].ItemArray[0].ToString();
                            FRSC_cmboBxValue1.Items.Add(strTmp);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < nRow; i++)
                        {
                            string strTmp = ds.Tables[0].Rows[i].ItemArray[0].ToString();
                            FRSC_cmboBxValue1.Items.Add(strTmp);
                        }
                    }

                }

            }
            catch(Exception exp)
            {
                // Any failure while filling is shown as its raw message, and the list keeps
                // whatever was added before the failure.
                MessageBox.Show(exp.Message);
            }

            // Preselect the first value, so that Next's check for a selected value passes whenever
            // the list has entries.
            if (FRSC_cmboBxValue1.Items.Count > 0 && 
                FRSC_cmboBxValue1.SelectedIndex == -1)
            {
                FRSC_cmboBxValue1.SelectedIndex = 0;
            }
        } //end of FillValue1ComboBox

        /// <summary>
        /// Runs the search that matches tableName, passing cols as both the requested and the
        /// returned columns and no filter, except for people as noted below. A table name not
        /// listed here is searched as fit test data. The result is the search's own success flag.
        /// </summary>
        private bool GetSelectedFieldDataset(string tableName, out DataSet dataSet, String[] cols)
        {
            bool ret = true;
            if (tableName == "Daily")
            {
                // Daily checks return the search result here directly; every other branch stores
                // its result in ret.
                return database.SearchDailyCheck(null, out dataSet, cols, cols);
            }
            else if (tableName == "People")
            {
                // Without the inactive flag, or for report indexes up to TEST_TAKEN, only people
                // who are not inactive are searched, as the people reports list them.
                if (database.SupportsInactiveFlag && theReport.m_nReportIndex
                    > (int)Report.REPORT.TEST_TAKEN)
                {
                    ret = database.SearchPeople(null, out dataSet, cols, cols);
                }
                else
                {
                    FitTestData.SearchExpression sexpExpInactiveFlag =
                            new FitTestData.SearchExpression(
                                    "PersonInactive",
                                    FitTestData.SearchCriteria.Comparer.NotEqualTo,
                                    true);
                    ret = database.SearchPeople(sexpExpInactiveFlag, out dataSet, cols, cols);
                }
            }
            else if (tableName == "Protocol")
            {
                ret = database.SearchProtocol(null, out dataSet, cols, cols);
            }
            else if (tableName == "Respirator")
            {
                ret = database.SearchMask(null, out dataSet, cols, cols);
            }
            else if (tableName == "Fittest" || 
                tableName == "FTfittest" || 
                tableName == "fittest")
            {
                ret = database.SearchFitTestData(null, out dataSet, cols, cols);
            }
            else
            {
                ret = database.SearchFitTestData(null, out dataSet, cols, cols);
            }
            return ret;
        }//end of GetSelectedFieldDataset

        /// <summary>
        /// Same steps as FillValue1ComboBox, for the second row. Change the two methods together so
        /// both rows list values in the same way.
        /// </summary>
        private void FillValue2ComboBox()
        {
            int idx = FRSC_cmboBxField2.SelectedIndex;
            if (idx == -1)
            {
                return;
            }
            DataSet ds = new DataSet();
            DataSet dsOriginal = new DataSet();

            String[] sel = new String[1];
            if (ChangeToPropertyName(m_strTableName,
                    FRSC_cmboBxField2.SelectedItem.ToString().Trim(), out sel[0]))
            {
                if (GetSelectedFieldDataset(m_strTableName, out dsOriginal, sel))
                {
                    RemoveDuplicateRow(dsOriginal, out ds, sel[0]);
                }
                else
                {
                    MessageBox.Show(this,
                        TranslationExtentions.Translate("MBX_ERROR_ACCESSING_DB"),
                        TranslationExtentions.Translate("MBX_ERROR_ACCESSING_DB"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }
            }

            FRSC_cmboBxValue2.Items.Clear();
            FRSC_cmboBxValue2.Text = "";
            try
            {
                int nRow = ds.Tables[0].Rows.Count;
                if (ds.Tables[0] != null)
                {
                    Type rowDataType = ds.Tables[0].Columns[0].DataType;

                    if (string.Compare(rowDataType.Name, "DateTime", true) == 0)
                    {
                        for (int i = 0; i < nRow; i++)
                        {
                            DateTime oriDT = (DateTime)ds.Tables[0].Rows[i].ItemArray[0];
                            string strTmp = oriDT.ToShortDateString();
                            if (FRSC_cmboBxValue2.FindStringExact(strTmp) == -1)
                            {
                                FRSC_cmboBxValue2.Items.Add(strTmp);
                            }
                        }
                    }
                    else if (string.Compare(rowDataType.Name, "Single", true) == 0)
                    {
                        for (int i = 0; i < nRow; i++)
                        {
                            float oriDT = (float)ds.Tables[0].Rows[i].ItemArray[0];
                            string strTmp = oriDT.ToString("F0");

                            FRSC_cmboBxValue2.Items.Add(strTmp);
                        }
                    }
                    else if (string.Compare(rowDataType.Name, "Double", true) == 0)
                    {
                        for (int i = 0; i < nRow; i++)
                        {
                            double oriDT = (double)ds.Tables[0].Rows[i].ItemArray[0];
                            string strTmp = oriDT.ToString("F0");

                            FRSC_cmboBxValue2.Items.Add(strTmp);
                        }
                    }
                    else if (string.Compare(rowDataType.Name, "Boolean", true) == 0)
                    {
                        for (int i = 0; i < nRow; i++)
                        {
                            string strTmp = ds.Tables[0].Rows[i].ItemArray[0].ToString();
                            FRSC_cmboBxValue2.Items.Add(strTmp);
                        }
                    }
                    else if (string.Compare(rowDataType.Name, "String", true) == 0)
                    {
                        for (int i = 0; i < nRow; i++)
                        {
                            string strTmp = ds.Tables[0].Rows[i].ItemArray[0].ToString();
                            FRSC_cmboBxValue2.Items.Add(strTmp);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < nRow; i++)
                        {
                            string strTmp = ds.Tables[0].Rows[i].ItemArray[0].ToString();
                            FRSC_cmboBxValue2.Items.Add(strTmp);
                        }
                    }

                }

            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
            if (FRSC_cmboBxValue2.Items.Count > 0 && 
                FRSC_cmboBxValue2.SelectedIndex == -1)
            {
                FRSC_cmboBxValue2.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Disabling clears the row's selections, which makes FillValue1ComboBox and Next treat the
        /// row as empty. Enabling selects the first item of any empty combo. Setting SelectedIndex
        /// in code does not raise SelectionChangeCommitted, so the value list is not reloaded here,
        /// and callers call FillValue1ComboBox themselves.
        /// </summary>
        private void EnableCombo1Boxes(bool bVal)
        {
            FRSC_cmboBxField1.Enabled = bVal;
            FRSC_cmboBxCompare1.Enabled = bVal;
            FRSC_cmboBxValue1.Enabled = bVal;

            if (!bVal)
            {
                FRSC_cmboBxField1.SelectedIndex = -1;
                FRSC_cmboBxCompare1.SelectedIndex = -1;
                FRSC_cmboBxValue1.SelectedIndex = -1;
                return;
            }

            if (FRSC_cmboBxField1.Items.Count > 0 &&
                FRSC_cmboBxField1.SelectedIndex == -1)
            {
                FRSC_cmboBxField1.SelectedIndex = 0;
            }
            if (FRSC_cmboBxCompare1.Items.Count > 0 &&
            FRSC_cmboBxCompare1.SelectedIndex == -1)
            {
                FRSC_cmboBxCompare1.SelectedIndex = 0;
            }
            if (FRSC_cmboBxValue1.Items.Count > 0 && FRSC_cmboBxValue1.SelectedIndex == -1)
            {
                FRSC_cmboBxValue1.SelectedIndex = 0;
            }
        }

        private void EnableRadio2Buttons(bool bVal)
        {
            FRSC_radioAND.Enabled=bVal;
            FRSC_radioNONE.Enabled=bVal;
            FRSC_radioOR.Enabled=bVal;
        }

        /// <summary>
        /// Mirror of EnableCombo1Boxes for the second row. radioNONE_CheckedChanged calls
        /// FillValue2ComboBox after it for the same reason.
        /// </summary>
        private void EnableCombo2Boxes(bool bVal)
        {
            FRSC_cmboBxField2.Enabled = bVal;
            FRSC_cmboBxCompare2.Enabled = bVal;
            FRSC_cmboBxValue2.Enabled = bVal;
            
            if(!bVal)
            {
                FRSC_cmboBxField2.SelectedIndex = -1;
                FRSC_cmboBxCompare2.SelectedIndex = -1;
                FRSC_cmboBxValue2.SelectedIndex = -1;
                return;
            }

            if (FRSC_cmboBxField2.Items.Count > 0 && FRSC_cmboBxField2.SelectedIndex == -1)
            {
                FRSC_cmboBxField2.SelectedIndex = 0;
            }
            if (FRSC_cmboBxCompare2.Items.Count > 0 &&
                FRSC_cmboBxCompare2.SelectedIndex == -1)
            {
                FRSC_cmboBxCompare2.SelectedIndex = 0;
            }
            if (FRSC_cmboBxValue2.Items.Count > 0 && FRSC_cmboBxValue2.SelectedIndex == -1)
            {
                FRSC_cmboBxValue2.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Ignore tells the caller to go back one step. Nothing on theReport changes here.
        /// </summary>
        private void FRSC_btnBack_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Ignore;
            this.Close();
        }//end of FRSC_btnBack_Click

        /// <summary>
        /// Each combo of row 1 must have a selection, and so must each combo of row 2 when AND or
        /// OR is chosen. The first empty one shows an error and the form stays open. The WHERE
        /// fragment is built in sbTmp, and its parts are copied to theReport so Load can restore
        /// them.
        /// </summary>
        private void FRSC_btnNext_Click(object sender, EventArgs e)
        {
            if (FRSC_radioAllRecords.Checked)
            {
                // Only theReport.bSelAllRecords changes here. Saved filter parts stay on
                // theReport, so Load reopens the form in selected-records mode with those parts
                // restored.
                theReport.bSelAllRecords = true;
            }
            else
            {
                if (FRSC_cmboBxField1.SelectedIndex == -1)
                {
                    MessageBox.Show(stringDBManager1.GetString(117),
                                   stringDBManager1.GetString(51),
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Error);
                    return;
                }
                if (FRSC_cmboBxCompare1.SelectedIndex == -1)
                {
                    MessageBox.Show(stringDBManager1.GetString(119),
                                   stringDBManager1.GetString(51),
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Error);
                    return;
                }
                if (FRSC_cmboBxValue1.SelectedIndex == -1)
                {
                    MessageBox.Show(stringDBManager1.GetString(115),
                                   stringDBManager1.GetString(51),
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Error);
                    return;
                }

                string tmp0;
                // The mapped property name becomes the column text in the criteria.
                ChangeToPropertyName(m_strTableName, FRSC_cmboBxField1.Text.Trim(), out tmp0);
                int idx1 = FRSC_cmboBxField1.SelectedIndex;
                int cmpr1 = FRSC_cmboBxCompare1.SelectedIndex;
                // The symbol comes from the compare combo's position.
                string val1 = ConvertToSymbol(cmpr1);
                // The value is taken from Text, not from the selected item, so anything the user
                // typed over a selection is what gets used.
                string condition1 = FRSC_cmboBxValue1.Text;
                // Field1's index reads the type slot that FillFieldComboBoxes filled through
                // Field2. This works because both combos hold the same items.
                string dType1 = m_arrlDataType[idx1].ToString();
                //Convert the date and time value to the English time and date
                String englishDateFormat = "en-US";
                System.Globalization.CultureInfo cultUs = new System.Globalization.CultureInfo(englishDateFormat);
                // englishDateFormat is reused to hold the locale name for the current language.
                // cultRcd reads the user's date text in that locale, and cultUs is the fixed form
                // that is stored and sent on.
                englishDateFormat = stringDBManager1.GetLocaleString(FPsetMgr.set.LanguageCode);
                System.Globalization.CultureInfo cultRcd = new System.Globalization.CultureInfo(englishDateFormat);

                System.Text.StringBuilder sbTmp = new System.Text.StringBuilder();
                System.Text.StringBuilder sbTmpDD = new System.Text.StringBuilder();
                // The type text is "System.DateTime" when FillFieldComboBoxes stored
                // typeof(DateTime).
                if (string.Compare(dType1, "System.DateTime", true) == 0)
                {
                    // The value is parsed in cultRcd and rewritten with the en-US short date
                    // pattern M/d/yyyy. A culture that writes the day first therefore has its day
                    // and month put into US order before the text reaches the query and theReport.
                    DateTime dt = DateTime.Parse(condition1, cultRcd);
                    condition1 = dt.ToString(cultUs.DateTimeFormat.ShortDatePattern, cultUs);
                    // Converting to varchar with style 101 keeps only the date, and converting
                    // back gives midnight of that day, so the column's time of day is ignored.
                    // With compare index 2 and column c, the text reads
                    // (CONVERT(datetime,CONVERT(varchar,c,101)) >= 'M/d/yyyy').
                    sbTmp.AppendFormat("(CONVERT(datetime,CONVERT(varchar,{0},101)) {1} '{2}')", tmp0, val1, condition1);
                    DateTime noHourDT = new DateTime(dt.Year, dt.Month, dt.Day,0,0,0);

                    string st1 = noHourDT.ToString(cultUs.DateTimeFormat.ShortDatePattern);
                    string st2 = noHourDT.ToLongTimeString();
                    string noHourstrData = String.Format("{0} {1}", st1, st2);
                    
                    sbTmpDD.AppendFormat("({0} {1} '{2}')", tmp0, val1, noHourstrData);
                }
                else
                {
                    // Single quotes are doubled so the value stays one SQL string literal: it's
                    // becomes 'it''s'.
                    sbTmp.AppendFormat("({0} {1} '{2}')", tmp0, val1, condition1.Replace("'", "''"));
                }

                // For dates, the stored value is in en-US form, which is why Load parses it with
                // en-US.
                theReport.m_strFilter0 = tmp0;
                theReport.m_strFilter0DataType = dType1;
                theReport.m_strCondition0 = val1;
                theReport.m_strValue0 = condition1;
                theReport.m_bSelAllRecords = false;
                // With NONE, the second row's saved parts are cleared so Load does not restore an
                // old second condition.
                if (FRSC_radioNONE.Checked)
                {
                    m_strCriteria = sbTmp.ToString();
                    theReport.SetRecordSelectionCriteria(m_strCriteria);
                    theReport.m_strFilterUnion = "NONE";
                    theReport.m_strFilter1 = "";
                    theReport.m_strFilter1DataType = "";
                    theReport.m_strValue1 = "";
                    theReport.m_strCondition1 = "";
                }
                else
                {
                    // Row 2 is checked only after row 1's parts have been written to theReport, so
                    // an error return here leaves those parts written.
                    if (FRSC_cmboBxField2.SelectedIndex == -1)
                    {
                        MessageBox.Show(stringDBManager1.GetString(118),
                                       stringDBManager1.GetString(51),
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                        return;
                    }
                    if (FRSC_cmboBxCompare2.SelectedIndex == -1)
                    {
                        MessageBox.Show(stringDBManager1.GetString(120),
                                       stringDBManager1.GetString(51),
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                        return;
                    }
                    if (FRSC_cmboBxValue2.SelectedIndex == -1)
                    {
                        MessageBox.Show(stringDBManager1.GetString(116),
                                       stringDBManager1.GetString(51),
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                        return;
                    }
                    // The union word goes between the two parenthesised conditions, as in (a =
                    // 'x') AND (b > '5'). m_strFilterUnion is set only in these two branches.
                    if (FRSC_radioOR.Checked)
                    {
                        sbTmp.Append(" OR ");
                        theReport.m_strFilterUnion = "OR";
                    }
                    else if (FRSC_radioAND.Checked)
                    {
                        sbTmp.Append(" AND ");
                        theReport.m_strFilterUnion = "AND";
                    }

                    string tmp;
                    ChangeToPropertyName(m_strTableName, FRSC_cmboBxField2.Text.Trim(), out tmp);
                    int idx = FRSC_cmboBxField2.SelectedIndex;
                    int cmpr = FRSC_cmboBxCompare2.SelectedIndex;
                    string val = ConvertToSymbol(cmpr);
                    string condition = FRSC_cmboBxValue2.Text;
                    string dType = m_arrlDataType[idx].ToString();
                    if (string.Compare(dType, "System.DateTime", true) == 0)
                    {
                        // Same date conversion and time stripping as row 1.
                        condition = DateTime.Parse(condition, cultRcd).ToString(cultUs.DateTimeFormat.ShortDatePattern, cultUs);
                        sbTmp.AppendFormat("(convert(datetime,convert(varchar,{0},101)) {1} '{2}')", tmp, val, condition);
                    }
                    else
                    {
                        sbTmp.AppendFormat("({0} {1} '{2}')", tmp, val, condition.Replace("'", "''"));
                    }

                    m_strCriteria = sbTmp.ToString();
                    theReport.m_strFilter1 = tmp;
                    theReport.m_strFilter1DataType = dType;
                    theReport.m_strCondition1 = val;
                    theReport.m_strValue1 = condition;
                    // The criteria text is handed to theReport only after every check has passed.
                    theReport.SetRecordSelectionCriteria(m_strCriteria);
                }
            }

            // OK is set only when the checks passed; every validation failure returns before this
            // line with the form still open.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }//end of FRSC_btnNext_Click

        private void FRSC_btnExit_Click(object sender, EventArgs e)
        {
            // Cancel makes no change of its own to theReport.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }//end of FRSC_btnExit_Click

        /// <summary>
        /// Responds to mouse click on field 1 combo box
        /// </summary>
        private void FRSC_cmboBxField1_SelectionChanged(object sender, EventArgs e)
        {
            // Only the user's picks raise SelectionChangeCommitted. Load calls this handler
            // directly after setting the index in code.
            if (FRSC_cmboBxField1.SelectedIndex == -1)
            {
                return;
            }
            FillValue1ComboBox();
        }// end of FRSC_cmboBxField1_SelectionChanged

        /// <summary>
        /// Responds to mouse click on field 2 combo box
        /// </summary>
        private void FRSC_cmboBxField2_SelectionChanged(object sender, EventArgs e)
        {
            if (FRSC_cmboBxField2.SelectedIndex == -1)
            {
                return;
            }
            FillValue2ComboBox();
        }//end of FRSC_cmboBxField2_SelectionChanged

        /// <summary>
        /// Responds to the selection of 'selected records' radio box
        /// </summary>
        private void FRSC_radioSelectedRecords_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both when this radio is checked and when All records takes the
            // check away, so bEnable covers both directions.
            bool bEnable = FRSC_radioSelectedRecords.Checked;
            Cursor.Current = Cursors.WaitCursor;
            EnableCombo1Boxes(bEnable);
            // When disabling, row 1 was just cleared to -1, so this call returns at once. When
            // enabling, it loads values for the field that EnableCombo1Boxes preselected.
            FillValue1ComboBox();
            EnableRadio2Buttons(bEnable);
            // Row 2 is enabled only when NONE is not checked. The union radios all start
            // unchecked, so on first display this counts as not NONE.
            if (bEnable && !FRSC_radioNONE.Checked)
            {
                EnableCombo2Boxes(true);
            }
            if (!bEnable)
            {
                EnableCombo2Boxes(false);
            }
            
        } //end of FRSC_radioSelectedRecords_CheckedChanged

        /// <summary>
        /// Reponds to the selection of 'all records' radio box
        /// </summary>
        private void FRSC_radioAllRecords_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Responds to 'AND' radio box
        /// </summary>
        private void FRSC_radioAND_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Responds to 'OR' radio box
        /// </summary>
        private void FRSC_radioOR_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Responds to 'none' radio box
        /// </summary>
        private void FRSC_radioNONE_CheckedChanged(object sender, EventArgs e)
        {
            // Checking NONE disables and clears row 2, and FillValue2ComboBox then returns at
            // once. Unchecking it enables row 2, preselects its first field and loads that field's
            // values.
            Cursor.Current = Cursors.WaitCursor;
            bool bEnable = FRSC_radioNONE.Checked;
            EnableCombo2Boxes(!bEnable);
            FillValue2ComboBox();
        }//end of FRSC_radioNONE_CheckedChanged

        /// <summary>
        /// Converts from numbers (0-4) to symbols
        /// </summary>
        private string ConvertToSymbol(int index)
        {
            string strRetSym = "";
            int nIndex = index;
            // The case order matches the order in which Load adds labels to the compare combos, so
            // a SelectedIndex of 3, "less than", gives "<". Any other index, including -1, gives
            // an empty string.
            switch (nIndex)
            {
                case 0:
                    strRetSym = "=";
                    break;
                case 1:
                    strRetSym = ">";
                    break;
                case 2:
                    strRetSym = ">=";
                    break;
                case 3:
                    strRetSym = "<";
                    break;
                case 4:
                    strRetSym = "<=";
                    break;

            }
            return strRetSym;
        }//end of ConvertToSymbol

        /// <summary>
        /// Inverse of ConvertToSymbol. It accepts either the localised label or the symbol, ignores
        /// case, and returns the position in the compare combos. Null, empty or unknown text gives
        /// -1.
        /// </summary>
        private int GetComparisonIndex(string strComparison)
        {
            if (string.IsNullOrEmpty(strComparison))
            {
                return -1;
            }
            if (string.Compare(strComparison, equalTo, true) == 0 ||
                string.Compare(strComparison, "=", true) == 0)
            {
                return 0;
            }
            if (string.Compare(strComparison, greaterThan, true) == 0 ||
                string.Compare(strComparison, ">", true) == 0)
            {
                return 1;
            }
            if (string.Compare(strComparison, greaterThanOrEqualTo, true) == 0 ||
                string.Compare(strComparison, ">=", true) == 0)
            {
                return 2;
            }
            if (string.Compare(strComparison, lessThan, true) == 0 ||
                string.Compare(strComparison, "<", true) == 0)
            {
                return 3;
            }
            if (string.Compare(strComparison, lessThanOrEqualTo, true) == 0 ||
                string.Compare(strComparison, "<=", true) == 0)
            {
                return 4;
            }

            return -1;
        }

        /// <summary>
        /// Runs after the constructor. It fills the field and comparison combos, then restores
        /// theReport's saved filter. Setting radio buttons in code fires their CheckedChanged
        /// handlers, which enable, clear or fill rows as a side effect, so the order of the steps
        /// below matters.
        /// </summary>
        private void FrmRecordSelectionCriteria_Load(object sender, EventArgs e)
        {
            // Repeats the constructor's string manager setup before the controls are filled.
            stringDBManager1.CaseSensitive = true;
            stringDBManager1.Add(this);
            stringDBManager1.SetCurrentLanguageByIndex(FPsetMgr.set.LanguageCode);
            stringDBManager1.UpdateStrings();
            FillFieldComboBoxes();

            FRSC_cmboBxCompare1.Items.Add(equalTo);
            FRSC_cmboBxCompare1.Items.Add(greaterThan);
            FRSC_cmboBxCompare1.Items.Add(greaterThanOrEqualTo);
            FRSC_cmboBxCompare1.Items.Add(lessThan);
            FRSC_cmboBxCompare1.Items.Add(lessThanOrEqualTo);
            // Row 1 starts on the first comparison. Row 2 has none until EnableCombo2Boxes or a
            // restored filter selects one.
            FRSC_cmboBxCompare1.SelectedIndex = 0;

            FRSC_cmboBxCompare2.Items.Add(equalTo);
            FRSC_cmboBxCompare2.Items.Add(greaterThan);
            FRSC_cmboBxCompare2.Items.Add(greaterThanOrEqualTo);
            FRSC_cmboBxCompare2.Items.Add(lessThan);
            FRSC_cmboBxCompare2.Items.Add(lessThanOrEqualTo);
            FRSC_cmboBxCompare2.SelectedIndex = -1;

            // The first condition is restored only when its field, comparison and value are all
            // saved.
            if (!String.IsNullOrEmpty(theReport.m_strFilter0) &&
                !String.IsNullOrEmpty(theReport.m_strCondition0) &&
                !String.IsNullOrEmpty(theReport.m_strValue0))
            {
                // Checking this radio runs radioSelectedRecords_CheckedChanged. That handler
                // enables row 1, loads values for the first field and, since NONE is not checked
                // yet, enables row 2.
                FRSC_radioSelectedRecords.Checked = true;

                string strDisplayName;
                ChangeToDisplayName(m_strTableName, theReport.m_strFilter0, out strDisplayName);
                // FindStringExact ignores case. With no match, the first field that
                // FillFieldComboBoxes selected stays selected.
                int nIndex = FRSC_cmboBxField1.FindStringExact(strDisplayName);
                if (nIndex != -1)
                {
                    FRSC_cmboBxField1.SelectedIndex = nIndex;
                    // Setting SelectedIndex in code raises no SelectionChangeCommitted, so the
                    // handler is called directly to load values for the restored field.
                    FRSC_cmboBxField1_SelectionChanged(null, null); //Update values
                }
                // The saved comparison is normally the symbol Next stored; ">=" gives index 2.
                nIndex = GetComparisonIndex(theReport.m_strCondition0);
                if (nIndex != -1)
                {
                    FRSC_cmboBxCompare1.SelectedIndex = nIndex;
                }
                
                String dataType = theReport.m_strFilter0;
                String displayType = theReport.m_strFilter0DataType;
                //Special Date handling
                if (String.Compare(displayType, "System.DateTime", true) == 0 ||
                    String.Compare(dataType, "DUEDATE", true) == 0 ||
                    String.Compare(dataType, "TESTDATE", true) == 0)
                {
                    // Next saved the date in en-US form, but the value list shows dates through
                    // ToShortDateString in the current culture. The saved text is therefore parsed
                    // as en-US and reformatted before the list is searched.
                    string englishDateFormat = "en-US";
                    System.Globalization.CultureInfo cultUs = new System.Globalization.CultureInfo(englishDateFormat);
                    string cond1 = theReport.m_strValue0;
                    DateTime lclDT = DateTime.Parse(cond1, cultUs);
                    cond1 = lclDT.ToShortDateString();
                    nIndex = FRSC_cmboBxValue1.FindStringExact(cond1);
                }
                else
                {
                    nIndex = FRSC_cmboBxValue1.FindStringExact(theReport.m_strValue0);
                }
                // A saved value that is no longer among the queried values leaves the first value
                // selected.
                if (nIndex != -1)
                {
                    FRSC_cmboBxValue1.SelectedIndex = nIndex;
                }

            }//Filter exp 0
            else
            {
                // SelectedRecords was never checked, so checking this radio runs no handler that
                // would disable the rows. Every row control is therefore disabled here directly.
                FRSC_radioAllRecords.Checked = true;
                EnableCombo1Boxes(false);
                EnableCombo2Boxes(false);
                EnableRadio2Buttons(false);
            }

            // The second condition is restored only in selected-records mode, and only when its
            // field, comparison, value and union are all saved. Otherwise NONE is checked, and its
            // handler disables and clears row 2.
            if (FRSC_radioSelectedRecords.Checked &&
                !String.IsNullOrEmpty(theReport.m_strFilter1) &&
                !String.IsNullOrEmpty(theReport.m_strCondition1) &&
                !String.IsNullOrEmpty(theReport.m_strValue1) &&
                !String.IsNullOrEmpty(theReport.m_strFilterUnion))
            {
                if (theReport.m_strFilterUnion.CompareTo("AND") == 0)
                {
                    // Checking AND or OR leaves NONE unchecked, so row 2, which the
                    // selected-records handler enabled earlier, stays enabled.
                    FRSC_radioAND.Checked = true;
                }
                else if (theReport.m_strFilterUnion.CompareTo("OR") == 0)
                {
                    FRSC_radioOR.Checked = true;
                }

                if (theReport.m_strFilterUnion.CompareTo("NONE") != 0)
                {
                    string strDisplayName;
                    ChangeToDisplayName(m_strTableName, theReport.m_strFilter1, out strDisplayName);
                    int nIndex = FRSC_cmboBxField2.FindStringExact(strDisplayName);
                    // Unlike row 1, a -1 result is applied and clears the field, and the handler
                    // then returns without loading values.
                    FRSC_cmboBxField2.SelectedIndex = nIndex;
                    FRSC_cmboBxField2_SelectionChanged(null, null); //Update values

                    nIndex = GetComparisonIndex(theReport.m_strCondition1);
                    // A -1 result here leaves row 2 without a comparison, and Next rejects that.
                    FRSC_cmboBxCompare2.SelectedIndex = nIndex;

                    String dataType = theReport.m_strFilter1;
                    String displayType = theReport.m_strFilter1DataType;
                    //Special Date handling
                    if (String.Compare(displayType, "System.DateTime", true) == 0 ||
                        String.Compare(dataType, "DUEDATE", true) == 0 ||
                        String.Compare(dataType, "TESTDATE", true) == 0)
                    {
                        string englishDateFormat = "en-US";
                        System.Globalization.CultureInfo cultUs = new System.Globalization.CultureInfo(englishDateFormat);
                        string cond2 = theReport.m_strValue1;
                        cond2 = DateTime.Parse(cond2, cultUs).ToShortDateString();
                        nIndex = FRSC_cmboBxValue2.FindStringExact(cond2);
                    }
                    else
                    {
                        nIndex = FRSC_cmboBxValue2.FindStringExact(theReport.m_strValue1);
                    }
                    if (nIndex != -1)
                    {
                        FRSC_cmboBxValue2.SelectedIndex = nIndex;
                    }
                }
                else
                {
                    // A saved union of NONE is treated as no second condition, even when
                    // second-row parts are stored.
                    FRSC_radioNONE.Checked = true;
                }
            }//Filter exp 1
            else
            {
                // In selected-records mode, checking NONE disables and clears row 2 through its
                // handler, reversing the enable done by the selected-records handler. In
                // all-records mode, row 2 is already disabled.
                FRSC_radioNONE.Checked = true;
            }
        }

        /// <summary>
        /// Disposes the designer components together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates and places the controls, and hooks the field combos to
        /// SelectionChangeCommitted so only the user's picks reload values. It also wires the
        /// buttons, radios and Load handler, and creates the date-format box hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRecordSelectionCriteria));
            this.FRSC_radioAllRecords = new System.Windows.Forms.RadioButton();
            this.FRSC_radioSelectedRecords = new System.Windows.Forms.RadioButton();
            this.FRSC_cmboBxField1 = new System.Windows.Forms.ComboBox();
            this.FRSC_cmboBxCompare1 = new System.Windows.Forms.ComboBox();
            this.FRSC_cmboBxValue1 = new System.Windows.Forms.ComboBox();
            this.FRSC_radioNONE = new System.Windows.Forms.RadioButton();
            this.FRSC_radioAND = new System.Windows.Forms.RadioButton();
            this.FRSC_radioOR = new System.Windows.Forms.RadioButton();
            this.FRSC_cmboBxField2 = new System.Windows.Forms.ComboBox();
            this.FRSC_cmboBxCompare2 = new System.Windows.Forms.ComboBox();
            this.FRSC_cmboBxValue2 = new System.Windows.Forms.ComboBox();
            this.FRSC_grpBx1 = new System.Windows.Forms.GroupBox();
            this.FRSC_grpBx2 = new System.Windows.Forms.GroupBox();
            this.FRSC_btnBack = new System.Windows.Forms.Button();
            this.FRSC_btnNext = new System.Windows.Forms.Button();
            this.FRSC_btnExit = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.stringDBManager1 = new QuabeLix.TeldeviaStringDBManager();
            this.FRSC_txtBxDateFormat = new System.Windows.Forms.TextBox();
            this.FRSC_grpBx1.SuspendLayout();
            this.FRSC_grpBx2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // FRSC_radioAllRecords
            // 
            this.FRSC_radioAllRecords.AutoSize = true;
            this.FRSC_radioAllRecords.Location = new System.Drawing.Point(29, 20);
            this.FRSC_radioAllRecords.Name = "FRSC_radioAllRecords";
            this.FRSC_radioAllRecords.Size = new System.Drawing.Size(74, 17);
            this.FRSC_radioAllRecords.TabIndex = 0;
            this.FRSC_radioAllRecords.TabStop = true;
            this.FRSC_radioAllRecords.Text = "All records";
            this.FRSC_radioAllRecords.UseVisualStyleBackColor = true;
            this.FRSC_radioAllRecords.CheckedChanged += new System.EventHandler(this.FRSC_radioAllRecords_CheckedChanged);
            // 
            // FRSC_radioSelectedRecords
            // 
            this.FRSC_radioSelectedRecords.AutoSize = true;
            this.FRSC_radioSelectedRecords.Location = new System.Drawing.Point(199, 20);
            this.FRSC_radioSelectedRecords.Name = "FRSC_radioSelectedRecords";
            this.FRSC_radioSelectedRecords.Size = new System.Drawing.Size(105, 17);
            this.FRSC_radioSelectedRecords.TabIndex = 1;
            this.FRSC_radioSelectedRecords.TabStop = true;
            this.FRSC_radioSelectedRecords.Text = "Selected records";
            this.FRSC_radioSelectedRecords.UseVisualStyleBackColor = true;
            this.FRSC_radioSelectedRecords.CheckedChanged += new System.EventHandler(this.FRSC_radioSelectedRecords_CheckedChanged);
            // 
            // FRSC_cmboBxField1
            // 
            this.FRSC_cmboBxField1.FormattingEnabled = true;
            this.FRSC_cmboBxField1.Location = new System.Drawing.Point(11, 33);
            this.FRSC_cmboBxField1.Name = "FRSC_cmboBxField1";
            this.FRSC_cmboBxField1.Size = new System.Drawing.Size(187, 21);
            this.FRSC_cmboBxField1.TabIndex = 2;
            this.FRSC_cmboBxField1.SelectionChangeCommitted += new System.EventHandler(this.FRSC_cmboBxField1_SelectionChanged);
            // 
            // FRSC_cmboBxCompare1
            // 
            this.FRSC_cmboBxCompare1.FormattingEnabled = true;
            this.FRSC_cmboBxCompare1.Location = new System.Drawing.Point(208, 33);
            this.FRSC_cmboBxCompare1.Name = "FRSC_cmboBxCompare1";
            this.FRSC_cmboBxCompare1.Size = new System.Drawing.Size(187, 21);
            this.FRSC_cmboBxCompare1.TabIndex = 3;
            // 
            // FRSC_cmboBxValue1
            // 
            this.FRSC_cmboBxValue1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.FRSC_cmboBxValue1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.FRSC_cmboBxValue1.FormattingEnabled = true;
            this.FRSC_cmboBxValue1.Location = new System.Drawing.Point(405, 33);
            this.FRSC_cmboBxValue1.Name = "FRSC_cmboBxValue1";
            this.FRSC_cmboBxValue1.Size = new System.Drawing.Size(187, 21);
            this.FRSC_cmboBxValue1.TabIndex = 4;
            // 
            // FRSC_radioNONE
            // 
            this.FRSC_radioNONE.AutoSize = true;
            this.FRSC_radioNONE.Location = new System.Drawing.Point(29, 21);
            this.FRSC_radioNONE.Name = "FRSC_radioNONE";
            this.FRSC_radioNONE.Size = new System.Drawing.Size(56, 17);
            this.FRSC_radioNONE.TabIndex = 5;
            this.FRSC_radioNONE.TabStop = true;
            this.FRSC_radioNONE.Text = "NONE";
            this.FRSC_radioNONE.UseVisualStyleBackColor = true;
            this.FRSC_radioNONE.CheckedChanged += new System.EventHandler(this.FRSC_radioNONE_CheckedChanged);
            // 
            // FRSC_radioAND
            // 
            this.FRSC_radioAND.AutoSize = true;
            this.FRSC_radioAND.Location = new System.Drawing.Point(118, 21);
            this.FRSC_radioAND.Name = "FRSC_radioAND";
            this.FRSC_radioAND.Size = new System.Drawing.Size(48, 17);
            this.FRSC_radioAND.TabIndex = 6;
            this.FRSC_radioAND.TabStop = true;
            this.FRSC_radioAND.Text = "AND";
            this.FRSC_radioAND.UseVisualStyleBackColor = true;
            this.FRSC_radioAND.CheckedChanged += new System.EventHandler(this.FRSC_radioAND_CheckedChanged);
            // 
            // FRSC_radioOR
            // 
            this.FRSC_radioOR.AutoSize = true;
            this.FRSC_radioOR.Location = new System.Drawing.Point(199, 21);
            this.FRSC_radioOR.Name = "FRSC_radioOR";
            this.FRSC_radioOR.Size = new System.Drawing.Size(41, 17);
            this.FRSC_radioOR.TabIndex = 7;
            this.FRSC_radioOR.TabStop = true;
            this.FRSC_radioOR.Text = "OR";
            this.FRSC_radioOR.UseVisualStyleBackColor = true;
            this.FRSC_radioOR.CheckedChanged += new System.EventHandler(this.FRSC_radioOR_CheckedChanged);
            // 
            // FRSC_cmboBxField2
            // 
            this.FRSC_cmboBxField2.FormattingEnabled = true;
            this.FRSC_cmboBxField2.Location = new System.Drawing.Point(11, 33);
            this.FRSC_cmboBxField2.Name = "FRSC_cmboBxField2";
            this.FRSC_cmboBxField2.Size = new System.Drawing.Size(187, 21);
            this.FRSC_cmboBxField2.TabIndex = 8;
            this.FRSC_cmboBxField2.SelectionChangeCommitted += new System.EventHandler(this.FRSC_cmboBxField2_SelectionChanged);
            // 
            // FRSC_cmboBxCompare2
            // 
            this.FRSC_cmboBxCompare2.FormattingEnabled = true;
            this.FRSC_cmboBxCompare2.Location = new System.Drawing.Point(208, 33);
            this.FRSC_cmboBxCompare2.Name = "FRSC_cmboBxCompare2";
            this.FRSC_cmboBxCompare2.Size = new System.Drawing.Size(187, 21);
            this.FRSC_cmboBxCompare2.TabIndex = 9;
            // 
            // FRSC_cmboBxValue2
            // 
            this.FRSC_cmboBxValue2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.FRSC_cmboBxValue2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.FRSC_cmboBxValue2.FormattingEnabled = true;
            this.FRSC_cmboBxValue2.Location = new System.Drawing.Point(405, 33);
            this.FRSC_cmboBxValue2.Name = "FRSC_cmboBxValue2";
            this.FRSC_cmboBxValue2.Size = new System.Drawing.Size(187, 21);
            this.FRSC_cmboBxValue2.TabIndex = 10;
            // 
            // FRSC_grpBx1
            // 
            this.FRSC_grpBx1.Controls.Add(this.FRSC_cmboBxField1);
            this.FRSC_grpBx1.Controls.Add(this.FRSC_cmboBxCompare1);
            this.FRSC_grpBx1.Controls.Add(this.FRSC_cmboBxValue1);
            this.FRSC_grpBx1.Location = new System.Drawing.Point(12, 80);
            this.FRSC_grpBx1.Name = "FRSC_grpBx1";
            this.FRSC_grpBx1.Size = new System.Drawing.Size(602, 74);
            this.FRSC_grpBx1.TabIndex = 11;
            this.FRSC_grpBx1.TabStop = false;
            this.FRSC_grpBx1.Text = "#1 Select Records";
            // 
            // FRSC_grpBx2
            // 
            this.FRSC_grpBx2.Controls.Add(this.FRSC_cmboBxField2);
            this.FRSC_grpBx2.Controls.Add(this.FRSC_cmboBxCompare2);
            this.FRSC_grpBx2.Controls.Add(this.FRSC_cmboBxValue2);
            this.FRSC_grpBx2.Location = new System.Drawing.Point(12, 216);
            this.FRSC_grpBx2.Name = "FRSC_grpBx2";
            this.FRSC_grpBx2.Size = new System.Drawing.Size(602, 74);
            this.FRSC_grpBx2.TabIndex = 12;
            this.FRSC_grpBx2.TabStop = false;
            this.FRSC_grpBx2.Text = "#2 Select Records";
            // 
            // FRSC_btnBack
            // 
            this.FRSC_btnBack.Location = new System.Drawing.Point(289, 328);
            this.FRSC_btnBack.Name = "FRSC_btnBack";
            this.FRSC_btnBack.Size = new System.Drawing.Size(91, 23);
            this.FRSC_btnBack.TabIndex = 13;
            this.FRSC_btnBack.Text = "<<&Back";
            this.FRSC_btnBack.UseVisualStyleBackColor = true;
            this.FRSC_btnBack.Click += new System.EventHandler(this.FRSC_btnBack_Click);
            // 
            // FRSC_btnNext
            // 
            this.FRSC_btnNext.Location = new System.Drawing.Point(398, 328);
            this.FRSC_btnNext.Name = "FRSC_btnNext";
            this.FRSC_btnNext.Size = new System.Drawing.Size(91, 23);
            this.FRSC_btnNext.TabIndex = 14;
            this.FRSC_btnNext.Text = "&Next>>";
            this.FRSC_btnNext.UseVisualStyleBackColor = true;
            this.FRSC_btnNext.Click += new System.EventHandler(this.FRSC_btnNext_Click);
            // 
            // FRSC_btnExit
            // 
            this.FRSC_btnExit.Location = new System.Drawing.Point(513, 328);
            this.FRSC_btnExit.Name = "FRSC_btnExit";
            this.FRSC_btnExit.Size = new System.Drawing.Size(91, 23);
            this.FRSC_btnExit.TabIndex = 15;
            this.FRSC_btnExit.Text = "&Exit";
            this.FRSC_btnExit.UseVisualStyleBackColor = true;
            this.FRSC_btnExit.Click += new System.EventHandler(this.FRSC_btnExit_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.FRSC_radioSelectedRecords);
            this.panel1.Controls.Add(this.FRSC_radioAllRecords);
            this.panel1.Location = new System.Drawing.Point(23, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(409, 54);
            this.panel1.TabIndex = 16;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.FRSC_radioOR);
            this.panel2.Controls.Add(this.FRSC_radioAND);
            this.panel2.Controls.Add(this.FRSC_radioNONE);
            this.panel2.Location = new System.Drawing.Point(23, 160);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(409, 50);
            this.panel2.TabIndex = 17;
            // 
            // stringDBManager1
            // 
            this.stringDBManager1.CaseSensitive = true;
            this.stringDBManager1.LanguageIdx = 0;
            this.stringDBManager1.SkipWhiteSpace = true;
            this.stringDBManager1.TranslationFileName = "xlation.data.tbl";
            // 
            // FRSC_txtBxDateFormat
            // 
            this.FRSC_txtBxDateFormat.BackColor = System.Drawing.SystemColors.Control;
            this.FRSC_txtBxDateFormat.Location = new System.Drawing.Point(446, 32);
            this.FRSC_txtBxDateFormat.Name = "FRSC_txtBxDateFormat";
            this.FRSC_txtBxDateFormat.Size = new System.Drawing.Size(168, 20);
            this.FRSC_txtBxDateFormat.TabIndex = 18;
            this.FRSC_txtBxDateFormat.Visible = false;
            // 
            // FrmRecordSelectionCriteria
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(626, 382);
            this.ControlBox = false;
            this.Controls.Add(this.FRSC_txtBxDateFormat);
            this.Controls.Add(this.FRSC_btnExit);
            this.Controls.Add(this.FRSC_btnNext);
            this.Controls.Add(this.FRSC_btnBack);
            this.Controls.Add(this.FRSC_grpBx1);
            this.Controls.Add(this.FRSC_grpBx2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRecordSelectionCriteria";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Criteria to Select Records";
            this.Load += new System.EventHandler(this.FrmRecordSelectionCriteria_Load);
            this.FRSC_grpBx1.ResumeLayout(false);
            this.FRSC_grpBx2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
