/*
 * Removes a stored database link, optionally together with the file behind it. Picking an entry
 * enables Delete and asks DatabaseManager.ModuleCanDeleteBackingFile whether the delete-file
 * option can be offered. Deleting is refused for the active database and needs a Yes confirmation.
 * After a deletion the list is reloaded so the user can remove more links, and the dialog closes
 * only through Exit, with a Cancel result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PortaCountModule;

using TranslationConnector;
using FitTestData;

namespace FitTestGUI
{
    public class DeleteDatabaseLink : Form
    {
        /// <summary>
        /// Copy of the combo box selection; null when nothing is chosen, which keeps Delete
        /// disabled.
        /// </summary>
        DatabaseManager.DbInfo selectedDb;
        IFitTestDatabaseModule selectedModule;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox DatabaseNameField;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.RadioButton radioDeleteLink;
        private System.Windows.Forms.RadioButton radioDeleteFile;

        public DeleteDatabaseLink()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the database selected by the user in the list.
        /// </summary>
        public DatabaseManager.DbInfo SelectedDatabase { get { return selectedDb; } }

        private void DatabaseSelection_Load(object sender, EventArgs e)
        {
            this.TranslateForm();
            // Nothing is selected after loading, so Delete stays off until the user picks an
            // entry.
            button2.Enabled = false;
            populateDatabaseList();
        }
        private void populateDatabaseList()
        {
            DatabaseNameField.Items.Clear();
            DatabaseManager.DbInfo[] dbs = DatabaseManager.GetAvailableDatabases().ToArray();
            DatabaseNameField.Items.AddRange(dbs);

        }
        private void selectDatabaseListItem(string name)
        {
            int idx = -1;
            if ((idx = DatabaseNameField.FindStringExact(name)) >= 0)
            {
                DatabaseNameField.SelectedIndex = idx;
            }
            else
            {
                // default
                DatabaseNameField.SelectedIndex = DatabaseNameField.Items.Count > 0 ? 0 : -1;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void DatabaseNameField_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedDb = (DatabaseNameField.SelectedItem as DatabaseManager.DbInfo);

            if (selectedDb == null)
            {
                button2.Enabled = false;
                return;
            }

            button2.Enabled = true;

            // The radio state is reset on every selection: when the module cannot delete files,
            // the choice is forced back to link-only, so a file option checked for an earlier
            // entry cannot carry over.
            if (DatabaseManager.ModuleCanDeleteBackingFile(selectedDb))
            {
                radioDeleteFile.Enabled = true;
            }
            else
            {
                // Checking this radio clears radioDeleteFile, because both sit in the same
                // container.
                radioDeleteLink.Checked = true;
                radioDeleteFile.Enabled = false;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            if (selectedDb == null)
                return;

            //
            // Check if the user is trying to remove the active database
            //
            if ((selectedDb.Module == DatabaseManager.CurrentDatabaseInfo.Module) && (selectedDb.Name == DatabaseManager.CurrentDatabaseInfo.Name))
            {
                string msg = String.Format("{0}.", "CANNOT_DELETE_DATABASE_LINK".Translate());
                MessageBox.Show(this, msg, "REMOVE_LINK".Translate());
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            if (MessageBox.Show("CONFIRM_DELETE".Translate(), "REMOVE_LINK".Translate(), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // The last argument can be true only when the delete-file radio is checked, and
                // that radio is enabled only for modules that can delete the backing file.
                DatabaseManager.DeleteDatabaseLink(selectedDb.Module, selectedDb.Name, radioDeleteFile.Checked);
                // Rebuilds the list from DatabaseManager so the removed link no longer appears and
                // the dialog can be reused.
                populateDatabaseList();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.DatabaseNameField = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.radioDeleteLink = new System.Windows.Forms.RadioButton();
            this.radioDeleteFile = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // DatabaseNameField
            // 
            this.DatabaseNameField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DatabaseNameField.Location = new System.Drawing.Point(13, 29);
            this.DatabaseNameField.Name = "DatabaseNameField";
            this.DatabaseNameField.Size = new System.Drawing.Size(400, 21);
            this.DatabaseNameField.Sorted = true;
            this.DatabaseNameField.TabIndex = 0;
            this.DatabaseNameField.SelectedIndexChanged += new System.EventHandler(this.DatabaseNameField_SelectedIndexChanged);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(328, 157);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(85, 25);
            this.button1.TabIndex = 4;
            this.button1.Text = "E&xit";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "LINK_NAME";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(328, 126);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(85, 25);
            this.button2.TabIndex = 3;
            this.button2.Text = "&Delete";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // radioDeleteLink
            // 
            this.radioDeleteLink.AutoSize = true;
            this.radioDeleteLink.Checked = true;
            this.radioDeleteLink.Location = new System.Drawing.Point(15, 67);
            this.radioDeleteLink.Name = "radioDeleteLink";
            this.radioDeleteLink.Size = new System.Drawing.Size(132, 17);
            this.radioDeleteLink.TabIndex = 1;
            this.radioDeleteLink.TabStop = true;
            this.radioDeleteLink.Text = "DELETE_LINK_ONLY";
            this.radioDeleteLink.UseVisualStyleBackColor = true;
            // 
            // radioDeleteFile
            // 
            this.radioDeleteFile.AutoSize = true;
            this.radioDeleteFile.Location = new System.Drawing.Point(15, 98);
            this.radioDeleteFile.Name = "radioDeleteFile";
            this.radioDeleteFile.Size = new System.Drawing.Size(154, 17);
            this.radioDeleteFile.TabIndex = 2;
            this.radioDeleteFile.Text = "DELETE_LINK_AND_FILE";
            this.radioDeleteFile.UseVisualStyleBackColor = true;
            // 
            // DeleteDatabaseLink
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(426, 194);
            this.ControlBox = false;
            this.Controls.Add(this.radioDeleteFile);
            this.Controls.Add(this.radioDeleteLink);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.DatabaseNameField);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.DoubleBuffered = true;
            this.Name = "DeleteDatabaseLink";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "REMOVE_LINK";
            this.Load += new System.EventHandler(this.DatabaseSelection_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
