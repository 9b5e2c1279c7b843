/*
 * Lets the user pick one of the available fit-test databases from a sorted drop-down list,
 * preselecting the active one when it is listed. Each selection change is copied into selectedDb,
 * which the Select handler uses and callers read afterwards through SelectedDatabase. When built
 * with setActive true, confirming also makes the choice the active database and warns if it cannot
 * be written to. The dialog closes with OK after a successful Select, or with Cancel from the
 * cancel button.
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
    public class DatabaseSelector : Form
    {
        /// <summary>
        /// Copy of the combo box selection; null while nothing is selected or the list is empty.
        /// </summary>
        DatabaseManager.DbInfo selectedDb;
        IFitTestDatabaseModule selectedModule;
        /// <summary>
        /// When true, confirming switches the active database instead of only returning the choice.
        /// </summary>
        bool setActive;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button SelectDbBtn;
        private System.Windows.Forms.ComboBox DatabaseNameField;
        private System.Windows.Forms.Button button1;

        public DatabaseSelector(bool setActive)
        {
            this.setActive = setActive;
            InitializeComponent();
        }

        /// <summary>
        /// Returns the database selected by the user in the list.
        /// </summary>
        public DatabaseManager.DbInfo SelectedDatabase { get { return selectedDb; } }

        private void DatabaseSelection_Load(object sender, EventArgs e)
        {
            this.TranslateForm();
            populateDatabaseList();
            // Matching is on display text, so the DbInfo string form must equal the list entry
            // text; setting the index raises SelectedIndexChanged, which fills selectedDb.
            selectDatabaseListItem(DatabaseManager.CurrentDatabaseInfo.ToString());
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
        private void SelectDbBtn_Click(object sender, EventArgs e)
        {
            if (selectedDb == null)
                return;
            try
            {
                if (setActive)
                {
                    DatabaseManager.SelectDatabase(selectedDb.Module, selectedDb.Name);
                    // Check whether database is writable
                    if (!DatabaseManager.TestDatabaseIsWritable(DatabaseManager.GetCurrentDatabase()))
                    {
                        // The read-only database stays selected, and the warning does not stop the
                        // dialog from closing with OK.
                        MessageBox.Show(this, "DATABASE_IS_READONLY".Translate(), "Warning"
                            .Translate(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (IFitTestDatabaseLinkException err)
            {
                MessageBox.Show(this, err.Message.Translate(), "Error".Translate(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Leaves the dialog open with no DialogResult set, so the user can pick another
                // database.
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void DatabaseNameField_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedDb = (DatabaseNameField.SelectedItem as DatabaseManager.DbInfo);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabaseSelector));
            this.SelectDbBtn = new System.Windows.Forms.Button();
            this.DatabaseNameField = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // SelectDbBtn
            // 
            this.SelectDbBtn.Location = new System.Drawing.Point(249, 39);
            this.SelectDbBtn.Name = "SelectDbBtn";
            this.SelectDbBtn.Size = new System.Drawing.Size(128, 25);
            this.SelectDbBtn.TabIndex = 1;
            this.SelectDbBtn.Text = "SELECT_BTN";
            this.SelectDbBtn.UseVisualStyleBackColor = true;
            this.SelectDbBtn.Click += new System.EventHandler(this.SelectDbBtn_Click);
            // 
            // DatabaseNameField
            // 
            this.DatabaseNameField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DatabaseNameField.Location = new System.Drawing.Point(12, 12);
            this.DatabaseNameField.Name = "DatabaseNameField";
            this.DatabaseNameField.Size = new System.Drawing.Size(363, 21);
            this.DatabaseNameField.Sorted = true;
            this.DatabaseNameField.TabIndex = 0;
            this.DatabaseNameField.SelectedIndexChanged += new System.EventHandler(this.DatabaseNameField_SelectedIndexChanged);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(249, 70);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(128, 25);
            this.button1.TabIndex = 2;
            this.button1.Text = "&Cancel";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // DatabaseSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(389, 107);
            this.ControlBox = false;
            this.Controls.Add(this.DatabaseNameField);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.SelectDbBtn);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DatabaseSelector";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select a Database";
            this.Load += new System.EventHandler(this.DatabaseSelection_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
