/*
 * Lets a user build a record search as grid rows, each holding a property, a comparison, a value
 * and a logic word, and turns those rows into a SearchExpression tree plus a list of columns to
 * show. The rows live in a DataTable bound to the grid. Table and grid change events funnel into
 * OnExpressionChanged, which rebuilds the expression and raises ExpressionChanged only when its
 * text or the column list differs from the cached previous result. Subclasses fill the property
 * translation and type maps before OnLoad, which creates a hidden date picker and then has
 * InitGrid build the table and grid columns. The row set can be saved and restored as
 * tab-delimited text or XML.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using FitTestData;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.IO;
using System.Threading;
using System.Drawing;
using System.Xml;
using TranslationConnector;

namespace FitTestSelectionControls
{
    [SuppressMessage("Microsoft.StyleCop.CSharp.Ordering", "SA1204:StaticElementsMustAppearBeforeInstanceElements", Justification = "Needs to be reorganized")]
    [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Needs to be reorganized")]
    public class RecordSelectGridControl : UserControl
    {
        /// <summary>
        /// The properties that are displayed by default
        /// </summary>
        protected string[] defaultDisplayProperties = new string[1];

        protected string[] propertyNames = new string[1];

        /// <summary>
        /// Maps each selectable property key to its translated label; subclasses fill it, and
        /// InitGrid binds it to the Field column so the grid shows labels but stores keys.
        /// </summary>
        protected Dictionary<string, string> propertyNameTranslations = new Dictionary<string, string>();

        /// <summary>
        /// Maps each property key to the value type that decides date handling in dtToExpression
        /// and the editor behaviour in HandleCellClicks.
        /// </summary>
        protected Dictionary<string, Type> propertyType = new Dictionary<string, Type>();

        /// <summary>
        /// Display texts for the joiners, index-aligned with joiners; the empty first entry is what
        /// an unset Logic cell matches, giving Joiner.None.
        /// </summary>
        protected string[] joinerNames = new string[] { "", TranslationExtentions.Translate("AND"), TranslationExtentions.Translate("OR") };

        /// <summary>
        /// Texts shown in the Comparison column and stored in the table; position i pairs with
        /// comparers[i], so both arrays must keep the same order and length, eight each.
        /// </summary>
        protected string[] comparerNames = new string[] {
            TranslationExtentions.Translate("EQUAL_TO"),
            TranslationExtentions.Translate("GREATER_THAN"),
            TranslationExtentions.Translate("LESS_THAN"),
            TranslationExtentions.Translate("STARTS_WITH"),
            TranslationExtentions.Translate("NOT_EQUAL_TO"),
            TranslationExtentions.Translate("GREATER_THAN_OR_EQUAL_TO"),
            TranslationExtentions.Translate("LESS_THAN_OR_EQUAL_TO"),
            " "
        };

        /// <summary>
        /// The last entry, NoOp, pairs with the blank text and is also where the findStringIndex
        /// fallback lands for unmatched text, so such rows add no criteria.
        /// </summary>
        private SearchCriteria.Comparer[] comparers = new SearchCriteria.Comparer[] {
            SearchCriteria.Comparer.EqualTo, SearchCriteria.Comparer.GreaterThan, SearchCriteria.Comparer.LessThan, SearchCriteria.Comparer.Like, SearchCriteria.Comparer.NotEqualTo,
            SearchCriteria.Comparer.GreaterThanOrEqualTo, SearchCriteria.Comparer.LessThanOrEqualTo,
            SearchCriteria.Comparer.NoOp
        };

        private SearchExpression.Joiner[] joiners = new SearchExpression.Joiner[] {
            SearchExpression.Joiner.None, SearchExpression.Joiner.And, SearchExpression.Joiner.Or
        };
        /// <summary>
        /// Backing store for the grid; InitGrid adds the columns Property, Comparison, Value and
        /// Logic, and the rest of the class reads them by index 0 to 3 in that order.
        /// </summary>
        private DataTable expressionParameterTable = new DataTable("ExpressionTable");
        protected DateTimePicker dtPicker;
        /// <summary>
        /// Defaults to the culture's short date pattern; the date picker and the Value column
        /// format read it in OnLoad, so a new value must be set before then to take effect there.
        /// </summary>
        private string shortDateFormat = String.Empty;
        /// <summary>
        /// A cache of the last valid expression formed
        /// </summary>
        private string lastSearchExpressionString = string.Empty;
        /// <summary>
        /// Comma-joined column list from the last rebuild, compared alongside
        /// lastSearchExpressionString in OnExpressionChanged.
        /// </summary>
        private string lastSearchColumns = string.Empty;

        /// <summary>
        /// Allows access to SN, TestDateTime, etc. 
        /// returns dictionary <"SN", "S/N"> or <"TestDate","Test Date"> like
        /// </summary>
        public Dictionary<string,string> PropertyNameMap {
            get {
                 return propertyNameTranslations;
            }
        }

        /// <summary>
        /// Raised by OnExpressionChanged only when the rebuilt expression text or column list
        /// differs from the previous rebuild.
        /// </summary>
        public event EventHandler<EventArgs> ExpressionChanged;

        #region Constructor/Static Methods
        protected RecordSelectGridControl()
        {
            this.InitializeComponent();
            // Both table events end in OnExpressionChanged, so edits made from code, loading and
            // clearing notify listeners as grid edits do.
            this.expressionParameterTable.ColumnChanged += new DataColumnChangeEventHandler(this.expressionParameterTable_ColumnChanged);
            this.expressionParameterTable.TableCleared += new DataTableClearEventHandler(this.expressionParameterTable_TableCleared);
            this.shortDateFormat = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
        }

        public string ShortDateFormat
        {
            get { return shortDateFormat; }
            set { shortDateFormat = value; }
        }
        #endregion

        /// <summary>
        /// Always returns true; the root expression and column list come from dtToExpression
        /// reading the current rows.
        /// </summary>
        public bool GetSearchExpressionAndDisplayColumns(out SearchExpression searchExpression, out string[] columnList)
        {
            return this.dtToExpression(out searchExpression, out columnList);
        }

        public void Clear()
        {
            // Removes the rows but keeps the columns added by InitGrid.
            this.expressionParameterTable.Rows.Clear();
        }

        #region Extract Expression Methods

        /// <summary>
        /// Writes each row as its four cells joined by tabs and ended by a newline, with null cells
        /// written as empty text; DelimitedTextToExpression reads this form back.
        /// </summary>
        public string ExpressionToDelimitedText()
        {
            StringBuilder result = new StringBuilder();
            foreach (DataRow row in this.expressionParameterTable.Rows)
            {
                result.AppendFormat("{0}\t{1}\t{2}\t{3}\n", row.ItemArray[0], row.ItemArray[1], row.ItemArray[2], row.ItemArray[3]);
            }
            return result.ToString();
        }

        public string ExpressionToXml()
        {
            StringWriter stringWriter = new StringWriter();
            // WriteSchema keeps the column names and types, so XmlToExpression can restore a table
            // with matching columns.
            expressionParameterTable.WriteXml(stringWriter, XmlWriteMode.WriteSchema);
            return stringWriter.ToString();
        }

        public Boolean XmlToExpression(string xml)
        {
            // DataTable.Clear raises TableCleared, which reaches OnExpressionChanged before the
            // new rows are read.
            expressionParameterTable.Clear();
            StringReader sr = new StringReader(xml);
            XmlReaderSettings settings = new XmlReaderSettings();
            // DTDs are refused and no resolver is set, so the reader does not fetch external
            // entities.
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(sr, settings))
            {
                expressionParameterTable.ReadXml(reader);
            }
            // Returns true whenever ReadXml did not throw.
            return true;
        }

        public void DelimitedTextToExpression(string value)
        {
            // Split keeps empty pieces, so the newline that ends text from
            // ExpressionToDelimitedText leaves a final empty piece; it becomes a row with an empty
            // Property, which dtToExpression skips.
            string[] rows = value.Split(new char[] { '\n' });
            this.expressionParameterTable.Rows.Clear();

            if (!String.IsNullOrEmpty(value))
            {
                foreach (string fileRow in rows)
                {
                    string thisRow = fileRow.Trim(new char[] { '\n' });
                    // Cells are filled by position from the tab-separated parts and stored as
                    // strings, so a date value comes back as text rather than a DateTime.
                    string[] parts = thisRow.Split(new char[] { '\t' });

                    DataRow dr = this.expressionParameterTable.NewRow();
                    for (int i = 0; i < parts.Length; i++)
                    {
                        dr[i] = parts[i];
                    }

                    this.expressionParameterTable.Rows.Add(dr);
                }
            }
        }

        public DataTable ExpressionParameterTable
        {
            get { return expressionParameterTable; }
            set { expressionParameterTable = value; }
        }
        #endregion

        #region Collections Of Properties and Fields

        public Dictionary<SearchCriteria.Comparer, String> ComparerMap
        {
            get
            {
                // Built afresh on each read by walking comparers and comparerNames in step.
                Dictionary<SearchCriteria.Comparer, String> result = new Dictionary<SearchCriteria.Comparer, String>();
                int index = 0;
                foreach (SearchCriteria.Comparer c in comparers)
                {
                    result.Add(c, comparerNames[index++]);
                }
                return result;
            }
        }

        public Dictionary<SearchExpression.Joiner, String> JoinerMap
        {
            get
            {
                // Built afresh on each read by walking joiners and joinerNames in step.
                Dictionary<SearchExpression.Joiner, String> result = new Dictionary<SearchExpression.Joiner, String>();
                int index = 0;
                foreach (SearchExpression.Joiner c in joiners)
                {
                    result.Add(c, joinerNames[index++]);
                }
                return result;
            }
        }
        #endregion

        #region Helper Methods
        protected SearchCriteria.Comparer getComparer(string key)
        {
            // Maps stored display text back to its enum by position; text matching no name falls
            // to the last index, NoOp.
            return comparers[findStringIndex(comparerNames, key)];
        }

        protected SearchExpression.Joiner getJoiner(string key)
        {
            // Empty text matches index 0, None; text matching no name falls to the last index, Or.
            return joiners[findStringIndex(joinerNames, key)];
        }

        /// <summary>
        /// Return index where value is found in a collection
        /// </summary>
        /// <param name="array">Collection to look in</param>
        /// <param name="key">Value to find</param>
        /// <returns>index from 0, the last index if not found</returns>
        protected int findStringIndex(string[] array, string key)
        {
            // Starts at -1, so an empty array returns -1; otherwise an unmatched key returns
            // Length - 1.
            int i = -1;
            foreach (string s in array)
            {
                i++;
                if (s == key)
                {
                    return i;
                }
            }
            return i;
        }

        protected void OnExpressionChanged(EventArgs e)
        {
            // Without subscribers nothing is rebuilt and the cache is left as it was.
            if (this.ExpressionChanged != null)
            {
                SearchExpression searchExpression;
                string[] cols;
                this.dtToExpression(out searchExpression, out cols);

                string colstring = String.Join(",", cols);
                // Both results are compared as text, so retyping the same Value rebuilds identical
                // text and raises nothing.
                if (searchExpression.ToString() != this.lastSearchExpressionString || colstring != lastSearchColumns)
                {
                    this.ExpressionChanged(this, e);
                }
                // The cache is refreshed even when no event fired.
                this.lastSearchExpressionString = searchExpression.ToString();
                this.lastSearchColumns = colstring;
            }
        }

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The picker is hidden and added to this control, not the grid; because the grid is
            // docked to fill from 0,0, cell rectangles from the grid serve directly as picker
            // positions.
            this.dtPicker = new DateTimePicker();
            this.dtPicker.Visible = false;
            this.dtPicker.Format = DateTimePickerFormat.Custom;
            this.dtPicker.CustomFormat = ShortDateFormat;
            this.dtPicker.Font = this.dataGridView1.DefaultCellStyle.Font;
            base.Controls.Add(this.dtPicker);
            this.dtPicker.ValueChanged += new System.EventHandler(this.dtPicker_ValueChanged);
            this.dtPicker.LostFocus += new System.EventHandler(this.dtPicker_LostFocus);
            // InitGrid runs after the picker exists and adds the table columns, so it may run only
            // once per table.
            this.InitGrid();
        }

        protected void InitGrid()
        {
            // The dictionary is copied to key/value pairs; ToArray below gives the combo column a
            // list it can bind, showing Value (the label) and storing Key in the Property cell.
            IEnumerable<KeyValuePair<String, string> > rows =
                this.propertyNameTranslations.Select(row => new KeyValuePair<String, string>(row.Key, row.Value));
                
            this.dataGridView1.DataError += new DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            // Committing on dirty state makes a combo box choice fire CellValueChanged at once
            // instead of when the cell is left.
            this.dataGridView1.CurrentCellDirtyStateChanged += new EventHandler(this.dataGridView1_CurrentCellDirtyStateChanged);
            this.dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);

            // Only the four columns built below are shown.
            this.dataGridView1.AutoGenerateColumns = false;
            // Column order fixes the ItemArray indices 0 to 3 that dtToExpression,
            // HandleCellClicks and the text export rely on.
            this.expressionParameterTable.Columns.Add("Property", typeof(String));
            this.expressionParameterTable.Columns.Add("Comparison", typeof(String));
            // Object lets one column hold typed text, DateTime values from the picker and bool
            // values from toggling.
            this.expressionParameterTable.Columns.Add("Value", typeof(Object));
            this.expressionParameterTable.Columns.Add("Logic", typeof(String));

            DataGridViewComboBoxColumn fieldNameColumn = new DataGridViewComboBoxColumn();
            fieldNameColumn.DataSource = rows.ToArray(); ;
            fieldNameColumn.DisplayMember = "Value";
            fieldNameColumn.ValueMember = "Key";
            fieldNameColumn.HeaderText = TranslationExtentions.Translate("Field");
            fieldNameColumn.DataPropertyName = "Property";
            fieldNameColumn.FlatStyle = FlatStyle.Flat;
            fieldNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            fieldNameColumn.MinimumWidth = 100;

            DataGridViewComboBoxColumn comparisonColumn = new DataGridViewComboBoxColumn();
            // Comparison and Logic cells store the translated display text itself; getComparer and
            // getJoiner map it back by position.
            comparisonColumn.DataSource = this.comparerNames;
            comparisonColumn.HeaderText = TranslationExtentions.Translate("Comparison");
            comparisonColumn.DataPropertyName = "Comparison";
            comparisonColumn.FlatStyle = FlatStyle.Flat;
            comparisonColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            comparisonColumn.MinimumWidth = 150;

            DataGridViewTextBoxColumn valueColumn = new DataGridViewTextBoxColumn();
            valueColumn.HeaderText = TranslationExtentions.Translate("Value");
            valueColumn.DataPropertyName = "Value";
            valueColumn.ReadOnly = false;
            valueColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            valueColumn.MinimumWidth = 100;
            // Typed values are limited to 25 characters.
            valueColumn.MaxInputLength = 25;

            DataGridViewComboBoxColumn logicColumn = new DataGridViewComboBoxColumn();
            logicColumn.DataSource = this.joinerNames;
            logicColumn.HeaderText = TranslationExtentions.Translate("Logic");
            logicColumn.DataPropertyName = "Logic";
            logicColumn.FlatStyle = FlatStyle.Flat;
            logicColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            logicColumn.MinimumWidth = 100;

            this.dataGridView1.DataSource = this.expressionParameterTable;

            // The new-row line is made again once all columns exist: Mono sizes AllCells columns
            // over a new-row line that lacks the cells of the columns still being added.
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { fieldNameColumn, comparisonColumn, valueColumn, logicColumn });
            this.dataGridView1.AllowUserToAddRows = true;
            // Column 2 is Value; the short date format shows DateTime values as dates without a
            // time part.
            this.dataGridView1.Columns[2].DefaultCellStyle.Format = this.ShortDateFormat;
        }

        #region Grid View Functions

        private void expressionParameterTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            this.OnExpressionChanged(new EventArgs());
        }

        private void expressionParameterTable_TableCleared(object sender, DataTableClearEventArgs e)
        {
            this.OnExpressionChanged(e);
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            this.OnExpressionChanged(e);
        }

        private void dataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Only combo box cells are committed on each change; text cells still commit when
            // editing ends.
            if (this.dataGridView1.CurrentCell is DataGridViewComboBoxCell)
            {
                dataGridView1.CommitEdit(DataGridViewDataErrorContexts.CurrentCellChange);
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);            
        }

        #endregion

        [SuppressMessage("Microsoft.StyleCop.CSharp.ReadabilityRules", "SA1134:DoNotUseAutoProperties", Justification = "This is a placeholder method.")]
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        #region Overridable Methods

        /// <summary>
        /// Adds a new row at bottom of the datagrid with some default values
        /// </summary>
        /// <returns></returns>
        protected virtual DataRow CreateNewDataRow()
        {
            // Cells follow the column order Property, Comparison, Value, Logic; Comparison gets
            // EQUAL_TO and Logic gets the empty joiner text.
            DataRow newRow = this.expressionParameterTable.NewRow();
            newRow[0] = this.propertyNames[0];
            newRow[1] = this.comparerNames[0];
            newRow[2] = string.Empty;
            newRow[3] = this.joinerNames[0];
            return newRow;
        }
        #endregion

        #region DataTable To SearchExpression
        /// <summary>
        /// Walks the rows in order and turns each into a SearchCriteria, or into a two-criteria
        /// group for a whole-day date match, appended to the current group headSearchExpression.
        /// manageExpressionList then regroups according to the row's Logic value.
        /// openSearchExpression starts as the same object as the head and ends as the root of the
        /// tree. Rows with a blank property are ignored, and rows with a NoOp comparison add their
        /// column but no criteria.
        /// </summary>
        private Boolean dtToExpression(out SearchExpression searchExpression, out string[] columnList)
        {
            //Get all rows; rows with an empty property name are skipped below
            IEnumerable<DataRow> rows = this.expressionParameterTable.AsEnumerable();

            //Initialize the base head searhc expression
            SearchExpression headSearchExpression = new SearchExpression();
            SearchExpression openSearchExpression = headSearchExpression;
            openSearchExpression.JoinOperator = SearchExpression.Joiner.None;

            // The column list starts with the defaults, then gains each used property not yet in
            // it, in row order.
            List<String> columns = new List<string>(this.defaultDisplayProperties);

            foreach (DataRow row in rows)
            {
                string propertyName = row.ItemArray[0].ToString();
                if (propertyName.Trim() == String.Empty)
                {
                    continue;
                }
                // Added before the comparer check, so a row with a blank comparison still adds its
                // property to the columns.
                if (!columns.Contains(propertyName))
                {
                    columns.Add(propertyName);
                }

                //Get criteria comparer
                SearchCriteria.Comparer comparer = this.getComparer(row.ItemArray[1].ToString());
                
                // skip malformed searchCriteria
                if (comparer == SearchCriteria.Comparer.NoOp)
                {
                    continue;
                }

                //Get value, if value type is date and its comparer is "equal" make it "between 00:00:00 and 23:59:59" of that day
                var propValue = row.ItemArray[2];

                // propertyType must hold every property chosen in the grid, since the indexer
                // throws KeyNotFoundException for a missing key. Only a real DateTime value of a
                // DateTime property reaches the day-range handling.
                if (propValue.ToString().Trim() != String.Empty && propertyType[propertyName] == typeof(DateTime) && propValue.GetType() == typeof(DateTime))
                {
                    if (comparer == SearchCriteria.Comparer.EqualTo || comparer == SearchCriteria.Comparer.NotEqualTo)
                    {
                        DateTime propDateTime = (DateTime)propValue;
                        // For a picked day D, EQUAL_TO becomes D 00:00:00 <= x <= D 23:59:59
                        // joined by And, and NOT_EQUAL_TO becomes x < D 00:00:00 or x > D 23:59:59
                        // joined by Or.
                        DateTime dateStathMin = new DateTime(propDateTime.Year, propDateTime.Month, propDateTime.Day, 0, 0, 0);
                        DateTime dateStathMax = new DateTime(propDateTime.Year, propDateTime.Month, propDateTime.Day, 23, 59, 59);
                        SearchExpression.Joiner j = SearchExpression.Joiner.None;
                        SearchCriteria se1;
                        SearchCriteria se2;
                        if (comparer == SearchCriteria.Comparer.EqualTo)
                        {
                            se1 = new SearchCriteria(propertyName, SearchCriteria.Comparer.GreaterThanOrEqualTo, dateStathMin);
                            se2 = new SearchCriteria(propertyName, SearchCriteria.Comparer.LessThanOrEqualTo, dateStathMax);
                            j = SearchExpression.Joiner.And;
                        }
                        else
                        {
                            se1 = new SearchCriteria(propertyName, SearchCriteria.Comparer.LessThan, dateStathMin);
                            se2 = new SearchCriteria(propertyName, SearchCriteria.Comparer.GreaterThan, dateStathMax);
                            j = SearchExpression.Joiner.Or;
                        }
                        // The pair is grouped under j and then joined like a single row, carrying
                        // the row's own joiner.
                        SearchExpression pairExpression = new SearchExpression();
                        pairExpression.JoinOperator = j;
                        pairExpression.Add(se1);
                        pairExpression.Add(se2);
                        headSearchExpression.Add(pairExpression);
                        // The row's Logic value is applied exactly as for a plain criteria row,
                        // and continue skips the single-criteria path below.
                        this.manageExpressionList(ref headSearchExpression, ref openSearchExpression, this.getJoiner(row.ItemArray[3].ToString()));
                        continue;
                    }
                }
                if (propertyType[propertyName] == typeof(DateTime))
                {
                    // Blank or non-DateTime values of a date property are searched as DBNull.
                    if (propValue.ToString().Trim() == String.Empty || propValue.GetType() != typeof(DateTime))
                    {
                        propValue = DBNull.Value;
                    }
                    else if (comparer == SearchCriteria.Comparer.GreaterThan || comparer == SearchCriteria.Comparer.LessThanOrEqualTo)
                    {
                        // GREATER_THAN and LESS_THAN_OR_EQUAL_TO use the end of the day, so > D
                        // means after all of D and <= D includes all of D.
                        DateTime dt = (DateTime)propValue;
                        propValue = new DateTime(dt.Year, dt.Month, dt.Day, 23, 59, 59);
                    }
                    else if (comparer == SearchCriteria.Comparer.GreaterThanOrEqualTo || comparer == SearchCriteria.Comparer.LessThan)
                    {
                        // GREATER_THAN_OR_EQUAL_TO and LESS_THAN use the start of the day, so >= D
                        // includes all of D and < D excludes all of it.
                        DateTime dt = (DateTime)propValue;
                        propValue = new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0);
                    }
                }
                else if (comparer == SearchCriteria.Comparer.Like && propValue.ToString() != String.Empty)
                {
                    // STARTS_WITH maps to Like, and appending % makes the value a prefix pattern,
                    // e.g. 12 becomes 12%; an empty value is left as it is.
                    propValue = propValue.ToString() + "%";
                }
                else if (propertyType[propertyName] == typeof(String))
                {
                    // Other String-typed values are passed as their text; Boolean values stay as
                    // stored.
                    propValue = propValue.ToString();
                }
                
                
                //Create a new search criteria
                //Add then new search expression to current search expression head of the tree
                SearchCriteria criteria = new SearchCriteria(propertyName, comparer, propValue);
                // The criteria joins the current group before manageExpressionList decides where
                // the next row's criteria go.
                headSearchExpression.Add(criteria);

                this.manageExpressionList(ref headSearchExpression, ref openSearchExpression, this.getJoiner(row.ItemArray[3].ToString()));
            }

            // The root is returned, not the last group; while every row shares one Logic value,
            // the root and the head remain one object.
            searchExpression = openSearchExpression;
            columnList = columns.ToArray();
            
            String s = searchExpression.ToString();
            return true;
        }

        /// <summary>
        /// Ensures the search tree is built in syntacticall correct fashion
        /// </summary>
        /// <param name="openSearchExpression">expression that needs logic sorting</param>
        /// <param name="existingExpression">expression tree head or child</param>
        /// <param name="currentJoinOperator">joiner type with which this tree is to be running</param>
        private void manageExpressionList(ref SearchExpression openSearchExpression, ref SearchExpression existingExpression, SearchExpression.Joiner currentJoinOperator)
        {
            // Here openSearchExpression is the current group (the caller's head) and
            // existingExpression is the root (the caller's open). A group's first Logic value sets
            // its joiner, and a later None changes nothing.
            if (openSearchExpression.JoinOperator == SearchExpression.Joiner.None)
            {
                openSearchExpression.JoinOperator = currentJoinOperator;
            }
            else if (currentJoinOperator != openSearchExpression.JoinOperator && currentJoinOperator != SearchExpression.Joiner.None)
            {
                // On the first switch the root is still the group itself, so a new root with the
                // new joiner is made. Example: rows A AND, B OR, then C with no Logic give root
                // Or[And[A,B], group[C]], that is (A and B) or C.
                if (object.ReferenceEquals(existingExpression, openSearchExpression))
                {
                    existingExpression = new SearchExpression();
                    existingExpression.JoinOperator = currentJoinOperator;
                }

                existingExpression.Add(openSearchExpression);
                // When the root joins differently from the new Logic value, the whole tree so far
                // is wrapped in a new root, so earlier groups bind tighter than later ones.
                if (existingExpression.JoinOperator != currentJoinOperator)
                {
                    SearchExpression newExpression = new SearchExpression();
                    newExpression.JoinOperator = currentJoinOperator;
                    newExpression.Add(existingExpression);
                    existingExpression = newExpression;
                }
                // The new empty group is placed in the root now, and later rows fill it through
                // the reference.
                openSearchExpression = new SearchExpression();
                existingExpression.Add(openSearchExpression);
            }
        }
        #endregion

        #region DateTime Grid Control
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            this.OnCellClick(e);
        }

        protected virtual void OnCellClick(DataGridViewCellEventArgs e)
        {
            HandleCellClicks(e);
        }

        private void HandleCellClicks(DataGridViewCellEventArgs e)
        {
            // xAdj narrows the picker by 2 pixels against the cell width, and xOffset moves it 1
            // pixel down from the cell's top.
            int xAdj = -2;
            int xOffset = 1;
            int rowIdx = e.RowIndex;
            int colIdx = e.ColumnIndex;
            // Clicks on headers, which give negative indexes, and on the new-row line are ignored.
            if (rowIdx < 0 || colIdx < 0)
            {
                return;
            }
            if (this.dataGridView1.Rows[rowIdx].IsNewRow)
            {
                return;
            }
            // Cell 0 holds the property key; a key missing from propertyType is treated as String.
            string propName = this.dataGridView1.Rows[rowIdx].Cells[0].Value.ToString();
            Type dataType;
            if (!this.propertyType.TryGetValue(propName, out dataType))
            {
                dataType = typeof(String);
            }
            if (colIdx == 2 && dataType == typeof(DateTime))
            {
                this.dataGridView1.CurrentCell.ReadOnly = false;
                // A click while the picker is already showing does nothing more. The picker starts
                // from the cell's parsed value, or from now when the value does not parse.
                if (!this.dtPicker.Visible)
                {
                    DateTime dt;
                    if (!DateTime.TryParse(this.dataGridView1.CurrentCell.Value.ToString(), out dt))
                    {
                        dt = DateTime.Now;
                    }
                    this.dtPicker.Value = dt;
                    Rectangle rectangle = this.dataGridView1.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                    Point loc = rectangle.Location;
                    loc.Y = loc.Y + xOffset;
                    this.dtPicker.Location = loc;
                    this.dtPicker.Width = rectangle.Width + xAdj;
                    this.dtPicker.Height = rectangle.Height;
                    this.dtPicker.Visible = true;
                    this.dtPicker.BringToFront();
                    this.dtPicker.Focus();                    

                }
            }
            else if (colIdx == 2 && dataType == typeof(bool))
            {
                // A bool value toggles on each click, and any other value, such as empty text,
                // becomes true; the cell is read-only so clicks toggle rather than open a text
                // editor.
                if (this.dataGridView1.CurrentCell.Value.GetType() == typeof(bool))
                {
                    bool b = (bool)this.dataGridView1.CurrentCell.Value;
                    this.dataGridView1.CurrentCell.Value = !b;
                }
                else
                {
                    this.dataGridView1.CurrentCell.Value = true;
                }
                this.dataGridView1.CurrentCell.ReadOnly = true;
            }
            else
            {
                // Text values stay, but anything else, such as a DateTime or bool left after the
                // property changed, is reset to empty text before editing.
                if (this.dataGridView1.CurrentCell.Value.GetType() != typeof(String))
                {
                    this.dataGridView1.CurrentCell.Value = String.Empty;
                }
                this.dataGridView1.CurrentCell.ReadOnly = false;
            }
        }


        private void dtPicker_LostFocus(object sender, EventArgs e)
        {
            // Losing focus both hides the picker and writes its date into the current cell.
            this.dtPicker.Visible = false;
            this.setCurrentCellDateTimeValue();
        }

        private void dtPicker_ValueChanged(object sender, EventArgs e)
        {
        }

        [SuppressMessage("Microsoft.StyleCop.CSharp.ReadabilityRules", "SA1122:UseStringEmptyForEmptyStrings", Justification = "Reviewed. Suppression is OK here.")]
        private void setCurrentCellDateTimeValue()
        {
            DateTime dtStrip;
            DateTime dt = this.dtPicker.Value;
            // Keeps only the date, at midnight; the Value column shows it through the short date
            // format.
            dtStrip = new DateTime(dt.Year, this.dtPicker.Value.Month, this.dtPicker.Value.Day);
            this.dataGridView1.CurrentCell.Value = dtStrip;

            this.OnExpressionChanged(new EventArgs());
        }
        #endregion

        #region COMPONENT DESIGN

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container, which owns the context menu, before the base
            // control disposes its child controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        [SuppressMessage("Microsoft.StyleCop.CSharp.ReadabilityRules", "SA1111:ClosingParenthesisMustBeOnLineOfLastParameter", Justification = "Reviewed. Suppression is OK here.")]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.RowClickMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteRowItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertRowItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.RowClickMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(456, 150);
            this.dataGridView1.TabIndex = 3;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            // 
            // RowClickMenu
            // 
            this.RowClickMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                    this.deleteRowItem, this.insertRowItem});
            this.RowClickMenu.Name = "RowClickMenu";
            this.RowClickMenu.ShowImageMargin = false;
            this.RowClickMenu.Size = new System.Drawing.Size(106, 48);
            // 
            // deleteRowItem
            // 
            this.deleteRowItem.Name = "deleteRowItem";
            this.deleteRowItem.Size = new System.Drawing.Size(105, 22);
            this.deleteRowItem.Text = "Delete row";
            // 
            // insertRowItem
            // 
            this.insertRowItem.Name = "insertRowItem";
            this.insertRowItem.Size = new System.Drawing.Size(105, 22);
            this.insertRowItem.Text = "Insert row";
            // 
            // RecordSelectGridControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView1);
            this.Name = "RecordSelectGridControl";
            this.Size = new System.Drawing.Size(456, 150);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.RowClickMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region COMPONENT Declarations
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ContextMenuStrip RowClickMenu;
        private System.Windows.Forms.ToolStripMenuItem deleteRowItem;
        private System.Windows.Forms.ToolStripMenuItem insertRowItem;
        #endregion
    }
}
