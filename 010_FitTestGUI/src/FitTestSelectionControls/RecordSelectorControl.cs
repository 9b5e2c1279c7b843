using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FitTestData;
using TranslationConnector;

namespace FitTestSelectionControls
{
    /// <summary>
    /// A record selection grid with a filter bar above it. The bar offers the subclass's preset
    /// filters and the user's own saved filters, which are kept in SettingsFolder/settingsFileName.
    /// A subclass adds its grid at y = 31, assigns recordSelectGridControl1 and settingsFileName,
    /// and calls load() from its OnLoad.
    /// </summary>
    public class RecordSelectorControl : UserControl
    {
        protected RecordSelectGridControl recordSelectGridControl1;
        protected string settingsFileName;

        /// <summary>
        /// One table, UserFilter(Name, Filter), the filter being the grid's expression XML.
        /// </summary>
        protected DataSet userFilterDataSet = new DataSet("UserFilters");

        /// <summary>
        /// Display name to filter XML; filled by initializeClassFilters.
        /// </summary>
        protected Dictionary<string, string> presetFilters = new Dictionary<string, string>();

        private Label filterLabel;
        private ComboBox filterComboBox;
        private Button saveFilterButton;
        private Button deleteFilterButton;
        private DataTable userFilters;

        public event EventHandler<EventArgs> ExpressionChanged;
        public event EventHandler<EventArgs> PresetChanged;

        public RecordSelectorControl()
        {
            userFilters = userFilterDataSet.Tables.Add("UserFilter");
            userFilters.Columns.Add("Name", typeof(string));
            userFilters.Columns.Add("Filter", typeof(string));

            filterLabel = new Label { Location = new Point(3, 7), AutoSize = true, Text = getString("Filter") };
            filterComboBox = new ComboBox { Location = new Point(60, 4), Width = 250 };
            saveFilterButton = new Button { Location = new Point(316, 3), Size = new Size(75, 23), Text = getString("Save") };
            deleteFilterButton = new Button { Location = new Point(397, 3), Size = new Size(75, 23), Text = getString("Delete") };
            filterComboBox.SelectionChangeCommitted += filterComboBox_SelectionChangeCommitted;
            saveFilterButton.Click += saveFilterButton_Click;
            deleteFilterButton.Click += deleteFilterButton_Click;
            Controls.AddRange(new Control[] { filterLabel, filterComboBox, saveFilterButton, deleteFilterButton });
        }

        /// <summary>
        /// Folder of the user filter file; it ends with a path separator or is joined with one.
        /// </summary>
        public string SettingsFolder { get; set; }

        public Dictionary<string, string> PropertyNameMap
        {
            get { return recordSelectGridControl1.PropertyNameMap; }
        }

        public bool GetSearchExpressionAndDisplayColumns(out SearchExpression searchExpression, out string[] columnList)
        {
            return recordSelectGridControl1.GetSearchExpressionAndDisplayColumns(out searchExpression, out columnList);
        }

        protected string getString(string key)
        {
            return key.Translate();
        }

        protected virtual void initializeClassFilters()
        {
        }

        private string UserFilterFile
        {
            get { return string.IsNullOrEmpty(SettingsFolder) ? null : Path.Combine(SettingsFolder, settingsFileName); }
        }

        /// <summary>
        /// Builds the presets, reads the user's filters and passes on the grid's changes.
        /// </summary>
        protected void load()
        {
            presetFilters.Clear();
            initializeClassFilters();
            userFilters.Clear();
            if (UserFilterFile != null && File.Exists(UserFilterFile))
            {
                userFilterDataSet.ReadXml(UserFilterFile);
            }
            fillFilterList();
            recordSelectGridControl1.ExpressionChanged -= recordSelectGridControl1_ExpressionChanged;
            recordSelectGridControl1.ExpressionChanged += recordSelectGridControl1_ExpressionChanged;
        }

        private void fillFilterList()
        {
            filterComboBox.Items.Clear();
            foreach (string name in presetFilters.Keys)
            {
                filterComboBox.Items.Add(name);
            }
            foreach (DataRow row in userFilters.Rows)
            {
                filterComboBox.Items.Add(row["Name"]);
            }
        }

        private DataRow findUserFilter(string name)
        {
            foreach (DataRow row in userFilters.Rows)
            {
                if ((string)row["Name"] == name)
                {
                    return row;
                }
            }
            return null;
        }

        private void saveUserFilters()
        {
            if (UserFilterFile != null)
            {
                userFilterDataSet.WriteXml(UserFilterFile, XmlWriteMode.WriteSchema);
            }
        }

        private void recordSelectGridControl1_ExpressionChanged(object sender, EventArgs e)
        {
            if (ExpressionChanged != null)
            {
                ExpressionChanged(this, e);
            }
        }

        private void filterComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            string name = filterComboBox.SelectedItem as string;
            string filter;
            if (name == null || !presetFilters.TryGetValue(name, out filter))
            {
                DataRow row = findUserFilter(name);
                if (row == null)
                {
                    return;
                }
                filter = (string)row["Filter"];
            }
            recordSelectGridControl1.XmlToExpression(filter);
            if (PresetChanged != null)
            {
                PresetChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Stores the grid's expression under the name typed in the filter box. Preset names are
        /// not overwritten.
        /// </summary>
        private void saveFilterButton_Click(object sender, EventArgs e)
        {
            string name = filterComboBox.Text.Trim();
            if (name.Length == 0 || presetFilters.ContainsKey(name))
            {
                return;
            }
            DataRow row = findUserFilter(name) ?? userFilters.Rows.Add(name, null);
            row["Filter"] = recordSelectGridControl1.ExpressionToXml();
            saveUserFilters();
            fillFilterList();
            filterComboBox.Text = name;
        }

        private void deleteFilterButton_Click(object sender, EventArgs e)
        {
            DataRow row = findUserFilter(filterComboBox.Text.Trim());
            if (row == null)
            {
                return;
            }
            userFilters.Rows.Remove(row);
            saveUserFilters();
            fillFilterList();
        }
    }
}
