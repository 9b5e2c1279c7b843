using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FitTestData;
using ReusableProgressForm;

using TranslationConnector;

namespace FitTestGUI {
	public partial class DatabaseRestore : Form {

		IFitTestDatabase destinationDB = null;

		static string connectCommandString = "New Link";
		string newLinkCommandText = connectCommandString;
	
		public DatabaseRestore() {
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);

			// Built here rather than in the field initializer so the text is translated. It must
			// be set before populateDatabaseList, and the selection handler compares against this
			// same string.
			newLinkCommandText= string.Format("<{0}...>", connectCommandString.Translate());
			populateDatabaseList();
		}

		private void populateDatabaseList() {
			databaseList.Items.Clear();
			var dbList = DatabaseManager.GetAvailableDatabases().ToArray();
			try {
				Array.Sort(dbList, delegate(DatabaseManager.DbInfo x, DatabaseManager.DbInfo y) { return String.Compare(x.Name, y.Name); });
			} catch (Exception) { }
			databaseList.SuspendLayout();
			databaseList.Items.AddRange(dbList);
			databaseList.Items.Add(newLinkCommandText);
			databaseList.ResumeLayout();
		}

		private void databaseList_SelectedIndexChanged(object sender, EventArgs e) {
			if (databaseList.SelectedItem == null) return;

			// Determine what string the user selected
			var selectedDatabase = databaseList.SelectedItem as DatabaseManager.DbInfo;
			if (selectedDatabase == null) {
				//It wasn't a DbInfo object. It should be our accepted user strings.
				var selectedItem = databaseList.SelectedItem;
				if (selectedItem != null) {
					// Object.Equals on two strings compares their values, so the entry matches
					// even though the list holds its own reference.
					if (Object.Equals(selectedItem, newLinkCommandText))
						ConnectToDataSource();
				}
			}
		}

		private void ConnectToDataSource() {
			DatabaseConnector selectNewDatabase = new DatabaseConnector();
			var result = System.Windows.Forms.DialogResult.None;
			try {
				result = selectNewDatabase.ShowDialog();
			} catch (FitTestData.IFitTestDatabaseLinkException Ex) {
				MessageBox.Show(Ex.Message.Translate());
				result = System.Windows.Forms.DialogResult.Abort;
			}
			if (result != System.Windows.Forms.DialogResult.OK) {
				databaseList.SelectedIndex = 0; //Reset the index to the first item
				return;
			}
			var selectedDatabase = selectNewDatabase.SelectedDatabase;
			// The list is rebuilt so the new link appears, then the entry whose text matches the
			// new DbInfo's ToString is selected.
			populateDatabaseList();
			databaseList.SelectedIndex = databaseList.FindStringExact(selectedDatabase.ToString());
		}

		private void button1_Click(object sender, EventArgs e) {
			Close();
		}


		private void fileBrowseBtn_Click(object sender, EventArgs e) {
			openFileDialog1.CheckFileExists = true;
			openFileDialog1.DefaultExt = "txt";
			openFileDialog1.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
			openFileDialog1.FilterIndex = 1;
			openFileDialog1.RestoreDirectory = true;
	
			if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				restoreFilePathField.Text = openFileDialog1.FileName;
			}
		}

		private void RestoreBtn_Click(object sender, EventArgs e) {
			Restore();	
		}

		void Restore() {
			
			string restoreFile = restoreFilePathField.Text.Trim();
			if (!System.IO.File.Exists(restoreFile))
				return;

			if (databaseList.SelectedItem == null) 
				return;

			// Create a db instance for assigning the migrated data
			// to the selected database
			var destinationDbInfo = databaseList.SelectedItem as DatabaseManager.DbInfo;
			if (destinationDbInfo == null)
				return;
			destinationDB = DatabaseManager.CreateDatabaseInstance(destinationDbInfo.Module, destinationDbInfo.Name);
			if (destinationDB == null)
				return; // Could not load the selected plugin

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			ParseInputFile(restoreFile);
		}

		enum parsingStatus {
			Success,
			GeneralError,
			InvalidFile,
			PeopleError,
			ProtocolError,
			MaskError,
			FitTestError,
			DailyCheckError,
			CustomError //Custom Error String,
		};

		/// <summary>
		/// Reads the sections in the fixed order written by DatabaseBackup. Each header must match
		/// exactly. ReadLine strips the CR/LF, so "FitProV3.0.0\r\n" from the export compares
		/// equal.
		/// </summary>
		parsingStatus ParseInputFile(string fileName) {
			StreamReader file = new StreamReader(fileName);
						
			List <FitTestData.PersonRecord> importedPeople = new List <FitTestData.PersonRecord>();
			List <FitTestData.MaskRecord> importedMasks = new List <FitTestData.MaskRecord>();
			List <FitTestData.ProtocolRecord> importedProtocols = new List <FitTestData.ProtocolRecord>();
			List <FitTestData.FitTestDataRecord> importedFitTests = new List <FitTestData.FitTestDataRecord>();
			List <FitTestData.DailyCheckRecord> importedDailyChecks = new List <FitTestData.DailyCheckRecord>();
			
			//Check File.
			string line;
			line = file.ReadLine();
			if (line == null || line != "FitProV3.0.0") //is it a valid file
				return parsingStatus.InvalidFile;

			//Check People Header
			line = file.ReadLine();
			if (line == null || line != "PEOPLE") //error reading the file
				return parsingStatus.PeopleError;

			//Read and Prepare People
			line = file.ReadLine();
			while ((line = file.ReadLine()) != null) {
				if (line == "RESPIRATORS")
					break; //If we found the term we were looking for then start adding Masks
				
				PersonRecord newPerson = new FitTestData.PersonRecord();
				newPerson.Delimiter = ',';

				try {
					newPerson.FromDelimitedString(line);
					importedPeople.Add(newPerson);
				} catch (ArgumentException) { }

			}

			//Check Masks Header
			if (line == null || line != "RESPIRATORS") //error reading the file
				return parsingStatus.MaskError;

			line = file.ReadLine();
			while ((line = file.ReadLine()) != null) {
				if (line == "PROTOCOLS")
					break; //If we found the term we were looking for then start adding Protocols
				
				MaskRecord newRespirator = new FitTestData.MaskRecord();
				newRespirator.Delimiter = ',';

				try {
					newRespirator.FromDelimitedString(line);
					importedMasks.Add(newRespirator);
				} catch (ArgumentException) { }
			}


			//Check Protocol Header
			if (line == null || line != "PROTOCOLS") //error reading the file
				return parsingStatus.ProtocolError;

			line = file.ReadLine();
			while ((line = file.ReadLine()) != null) {
				if (line == "FITTESTS")
					break; //If we found the term we were looking for then start adding Fit Tests
				
				ProtocolRecord newProtocol = new FitTestData.ProtocolRecord();
				newProtocol.Delimiter = ',';

				try {
					newProtocol.FromDelimitedString(line);
					importedProtocols.Add(newProtocol);
				} catch (ArgumentException) { }
			}


			//Check FitTest Header
			if (line == null || line != "FITTESTS") //error reading the file
				return parsingStatus.FitTestError;
		
			line = file.ReadLine();
			while ((line = file.ReadLine()) != null) {
				if (line == "DAILYCHECKS")
					break; //If we found the term we were looking for then stop adding Tests
				
				FitTestDataRecord newFitTest = new FitTestData.FitTestDataRecord();
				newFitTest.Delimiter = ',';

				try {
					newFitTest.FromDelimitedString(line);
					importedFitTests.Add(newFitTest);
				} catch (ArgumentException) { }
			}

			//Check Daily Check Header
			if (line == null || line != "DAILYCHECKS") //error reading the file
				return parsingStatus.DailyCheckError;
			
			line = file.ReadLine();
			// Daily checks have no closing header and run to the end of the file.
			while ((line = file.ReadLine()) != null) {
				DailyCheckRecord newDailyCheck = new FitTestData.DailyCheckRecord();
				newDailyCheck.Delimiter = ',';
				
				try {
					newDailyCheck.FromDelimitedString(line);
					importedDailyChecks.Add(newDailyCheck);
				} catch (ArgumentException) { }
			}

			file.Close();

			// Write the parsed records into the chosen database, skipping those it already holds.
			foreach (PersonRecord record in importedPeople) destinationDB.AddNewTestSubjectRecord(record, true);
			foreach (MaskRecord record in importedMasks) destinationDB.AddNewMaskRecord(record, true);
			foreach (ProtocolRecord record in importedProtocols) destinationDB.AddNewProtocolRecord(record, true);
			foreach (FitTestDataRecord record in importedFitTests) destinationDB.AddNewTestResultRecord(record, true);
			foreach (DailyCheckRecord record in importedDailyChecks) destinationDB.SaveDailyCheckRecord(record, true);
			return parsingStatus.Success;
		}
	}
}
