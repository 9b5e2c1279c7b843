/*
 * A dialog in which the user picks a browsable database module and, through that module's own
 * browse routine, chooses a database link. On load it translates the form, fills the combo box
 * with translated module names in the order the manager returns them, and selects the current
 * database's module, or the first one. The combo index is used directly as an index into
 * moduleList, so both must keep the same order. A successful browse exposes the result through
 * SelectedDatabase with DialogResult OK; exit returns Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using FitTestData;
using TranslationConnector;

namespace FitTestGUI {
	public partial class DatabaseConnector : Form {
		public DatabaseConnector() {
			InitializeComponent();
		}

		DatabaseManager.DbInfo selectedDb;
		public DatabaseManager.DbInfo SelectedDatabase {
			get {
				return selectedDb;
			}
		}

		IFitTestDatabaseModule selectedModule;

		List<IFitTestDatabaseModule> moduleList;


		private void DatabaseSelection_Load(object sender, EventArgs e) {
			this.TranslateForm();
			populateModuleList();
			selectModuleListItem(DatabaseManager.CurrentDatabaseInfo.DisplayName.Translate());
		}

		/// <summary>
		/// Populates the list of browsable database modules
		/// </summary>
		private void populateModuleList() {
			ModuleList.Items.Clear();
			// Sorting is kept off so combo indexes stay aligned with moduleList.
			ModuleList.Sorted = false;
			moduleList = DatabaseManager.GetBrowsableModules();
			foreach (IFitTestDatabaseModule module in moduleList)
				ModuleList.Items.Add(module.PlugInDisplayName.Translate());
		}

		/// <summary>
		/// Finds the named list item and selects it, 
		/// if the name wasn't found, it selects the first item in the list.
		/// </summary>
		private void selectModuleListItem(string name) {
			int idx = 0;
			if ((idx = ModuleList.FindStringExact(name)) >= 0)
				ModuleList.SelectedIndex = idx;
			else
				ModuleList.SelectedIndex = (ModuleList.Items.Count > 0) ? 0 : -1;
		}


		//
		//  New Database button was clicked
		//
		private void NewDbBtn_Click(object sender, EventArgs e) {
			if (selectedModule != null) {
				// The form is disabled while the module's browse UI runs, and the returned name
				// and module identifiers form the new DbInfo.
				Enabled = false;
				string newDbName;
				if (selectedModule.BrowseForDatabase(out newDbName, this)) {
					selectedDb = new DatabaseManager.DbInfo(newDbName, selectedModule.PlugInName, selectedModule.PlugInDisplayName);
					DialogResult = DialogResult.OK;
					Close();
				}
				Enabled = true;
			}
		}

		private void button1_Click(object sender, EventArgs e) {
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void ModuleList_SelectedIndexChanged(object sender, EventArgs e) {
			if (ModuleList.SelectedIndex < 0 || ModuleList.SelectedIndex > moduleList.Count)
				selectedModule = null;
			else
				selectedModule = moduleList[ModuleList.SelectedIndex];
			if (selectedModule != null) {
				// The label keeps its old text when no module is selected.
				ModuleDescriptionLabel.Text = selectedModule.PlugInDescription.Translate();
			}
		}


		private void button2_Click(object sender, EventArgs e) {

		}
	}
}
