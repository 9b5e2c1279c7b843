/*
 * Lets the user pick one of the available databases and write its people, respirator, protocol,
 * fit test and daily check records to one comma-delimited UTF-8 text file. Clicking the select
 * button checks the path and selection, opens the chosen database, then starts a background thread
 * running ExportRecords while a modal progress dialog blocks the click handler. The worker reports
 * progress through CopyProgress and ends by storing a message and result flag in shared fields
 * through SetThreadTaskStatus, which closes the dialog. The click handler then reads those fields
 * to show a success or error box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using FitTestData;
using ReusableProgressForm;
using TranslationConnector;

namespace FitTestGUI {
	public partial class DatabaseBackup : Form {
		/// <summary>
		/// A new one is created for each export, and both the worker thread and the UI thread use
		/// it.
		/// </summary>
		ProgressForm ReusableProgressForm;
		bool dbCopyOverwrite;
		/// <summary>
		/// These two fields are written by the worker in SetThreadTaskStatus and read by the click
		/// handler after ShowDialog returns.
		/// </summary>
		string ThreadTaskMessage = string.Empty;
		bool ThreadTaskResult = true;

		/// <summary>
		/// Opened by the click handler and read by ExportRecords on the worker thread.
		/// </summary>
		IFitTestDatabase sourceDB = null;

		public DatabaseBackup() {
			InitializeComponent();
		}

		/// <summary>
		/// FindStringExact matches item text, which is DbInfo.ToString(); if the current database
		/// isn't listed, -1 leaves nothing selected.
		/// </summary>
		protected override void OnLoad(EventArgs e) {
			populateDatabaseList();
			databaseList.SelectedIndex = databaseList.FindStringExact(
					 DatabaseManager.CurrentDatabaseInfo.ToString()
			);
			base.OnLoad(e);
		}

		/// <summary>
		/// Trimmed, so a path of only spaces counts as empty and the export does not start.
		/// </summary>
		string ExportPath {
			get { return exportFilePathField.Text.Trim(); }
		}
		private void selectDatabaseBtn_Click(object sender, EventArgs e) {
			string dstDbFile = ExportPath;

			if (string.IsNullOrEmpty(dstDbFile)) return;
			if (databaseList.SelectedItem == null) return;

			// If file exists, confirm whether to overwrite
			if (System.IO.File.Exists(dstDbFile)) {
				if (MessageBox.Show(this, "DST_FILE_EXISTS_OVERWRITE".Translate(), "Confirm".Translate(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
					return;
			}

			// Open the source database
			var sourceModule = databaseList.SelectedItem as DatabaseManager.DbInfo;
			sourceDB = DatabaseManager.CreateDatabaseInstance(sourceModule.Module, sourceModule.Name);
			if (sourceDB == null)
				return; // Could not load the selected plugin

			// Reset so the outcome of a previous run is not shown again.
			ThreadTaskMessage = string.Empty;
			ThreadTaskResult = true;

			// Create and launch a ProgressForm
			ReusableProgressForm = new ProgressForm();
			ReusableProgressForm.Text = "COPY_STATUS".Translate();
			ReusableProgressForm.Status = "PLEASE_WAIT".Translate();
			// IsBackground lets the process exit without waiting for this thread.
			Thread progressThreadExport = new Thread(ExportRecords);
			progressThreadExport.IsBackground = true;
			progressThreadExport.Start();

			// Blocks until SetThreadTaskStatus closes the dialog from the worker, so the fields
			// below hold the final outcome.
			ReusableProgressForm.ShowDialog();

			if (ThreadTaskMessage != string.Empty && ThreadTaskResult)  //Successful export
				MessageBox.Show(this, ThreadTaskMessage.Translate(), "PROGRAM_DISPLAY_NAME".Translate(), MessageBoxButtons.OK, MessageBoxIcon.Information);
			else if (!ThreadTaskResult)
				MessageBox.Show(this, ThreadTaskMessage.Translate(), "ERROR".Translate(), MessageBoxButtons.OK, MessageBoxIcon.Error);
		}


		/// <summary>
		/// Tables are written in a fixed order, each after its header line; a table export
		/// returning false clears success but later tables still run, while an exception skips the
		/// remaining tables and its message becomes the error.
		/// </summary>
		void ExportRecords() {
			bool success = true;
			Cursor.Current = Cursors.WaitCursor;

			string err = string.Empty;
			if ((sourceDB != null) && !string.IsNullOrEmpty(ExportPath)) {
				try {
					// Export Delimiter
					var Encoding = System.Text.Encoding.UTF8; //Everything wants to be UTF-8 these days.
					var ExportDelimiter = ',';
					// Export DATE format.
					var ExportDateFormatID = DbTools.FitTestExportDateFormatID.YyyyMmDd;
					DbToolsProgressDelegate Progress = CopyProgress;

					// Delete the exported file, incase it already exists
					System.IO.File.Delete(ExportPath);

					// Save File Type
					System.IO.File.WriteAllText(ExportPath, "FitProV3.0.0\r\n");

					// Headers are whole lines so DatabaseRestore can find each section by exact
					// line match.
					System.IO.File.AppendAllLines(ExportPath, new[] { "PEOPLE" });
					// Export People Table
					if (!FitTestData.DbTools.ExportPeopleRecords(sourceDB, ExportPath, null, ExportDelimiter, Encoding, out err, Progress, true))
						success = false;

					System.IO.File.AppendAllLines(ExportPath, new[] { "RESPIRATORS" });
					// Export Masks Table
					if (!FitTestData.DbTools.ExportMaskRecords(sourceDB, ExportPath, null, ExportDelimiter, Encoding, out err, Progress, true))
						success = false;

					System.IO.File.AppendAllLines(ExportPath, new[] { "PROTOCOLS" });
					// Export Protocols Table
					if (!FitTestData.DbTools.ExportProtocolRecords(sourceDB, ExportPath, null, ExportDelimiter, Encoding, out err, Progress, true))
						success = false;

					System.IO.File.AppendAllLines(ExportPath, new[] { "FITTESTS" });
					// Export FitTest Table
					if (!FitTestData.DbTools.ExportFitTestRecords(ExportDateFormatID, sourceDB, ExportPath, null, ExportDelimiter, Encoding, out err, Progress, true))
						success = false;

					System.IO.File.AppendAllLines(ExportPath, new[] { "DAILYCHECKS" });
					// Export DailyChecks Table
					if (!FitTestData.DbTools.ExportDailyCheckRecords(sourceDB, ExportPath, null, ExportDelimiter, Encoding, out err, Progress, true))
						success = false;
				} catch (Exception ex) {
					success = false;
					err = ex.Message;
				}
			} else {
				// Reached when no database was opened or the path is empty.
				success = false;
				err = "No Database selected".Translate();
			}
			if (success) {
				// For example, the message is the translated success text, a space, then the
				// export path.
				string displayMessage = string.Format("{0} {1}", "DB_EXCHANGE_EXPORT_SUCCESS".Translate(), ExportPath);
				SetThreadTaskStatus(displayMessage, true);
			} else SetThreadTaskStatus(string.Format("{0}: {1}", "DB_EXCHANGE_EXPORT_FAILURE".Translate(), err), false);
		}

		/// <summary>
		/// Fields are set before Invoke, which runs Close on the UI thread and so ends ShowDialog
		/// in the click handler.
		/// </summary>
		void SetThreadTaskStatus(string message, bool success) {
			ThreadTaskMessage = message;
			ThreadTaskResult = success;
			this.Invoke(new Action(() => { ReusableProgressForm.Close(); }));
		}

		/// <summary>
		/// A negative percent switches to marquee and shows only the text; otherwise ("Exporting",
		/// 40) sets the bar to 40 and the status to the translated text plus " 40%". Nothing is
		/// posted until the dialog's handle exists.
		/// </summary>
		void CopyProgress(string text, int percentDone) {
			if (ReusableProgressForm.IsHandleCreated) {
				ReusableProgressForm.BeginInvoke(new Action(
					    () => {
						    if (percentDone < 0) {
							    ReusableProgressForm.MarqueeStyle = true;
							    ReusableProgressForm.Status = text.Translate();
						    } else {
							    ReusableProgressForm.MarqueeStyle = false;
							    ReusableProgressForm.Percent = percentDone;
							    ReusableProgressForm.Status = string.Format("{0} {1}%", text.Translate(), percentDone);
						    }

					    }));
			}
		}

		private void populateDatabaseList() {
			databaseList.Items.Clear();
			var dbList = DatabaseManager.GetAvailableDatabases().ToArray();
			try {
				// Any exception while sorting by Name is ignored and the array is added in
				// whatever order it holds.
				Array.Sort(dbList, delegate(DatabaseManager.DbInfo x, DatabaseManager.DbInfo y) { return String.Compare(x.Name, y.Name); });
			} catch (Exception) { }
			databaseList.SuspendLayout();
			databaseList.Items.AddRange(dbList);
			databaseList.ResumeLayout();
		}

		private void databaseList_SelectedIndexChanged(object sender, EventArgs e) {
		}

		private void fileBrowseBtn_Click(object sender, EventArgs e) {
			try {
				// An invalid path throws here; the catch lets the dialog open without these
				// settings.
				exportSaveFileDialog.InitialDirectory = Path.GetDirectoryName(exportFilePathField.Text);
				exportSaveFileDialog.FileName = Path.GetFileName(exportFilePathField.Text);
			} catch (ArgumentException) {
			} catch (System.IO.PathTooLongException) {
			}
			// Only Cancel is treated as abandoning; any other result copies the chosen file name
			// into the field.
			if (exportSaveFileDialog.ShowDialog() == DialogResult.Cancel)
				return;

			exportFilePathField.Text = exportSaveFileDialog.FileName;
		}

		private void button1_Click(object sender, EventArgs e) {
			Close();
		}
	}
}
