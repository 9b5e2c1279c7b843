using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using FitTestData;

namespace SqlDatabaseModule
{
    /// <summary>
    /// Asks for the link name, the server, the catalog and the login of a SQL Server database.
    /// With "create" checked, OK first creates the catalog by running CreateDatabaseScript.
    /// </summary>
    public partial class SelectSqlDatabase : Form
    {
        /// <summary>
        /// The values that ModuleManager.BrowseForDatabase stores as catalog Parameter1-5.
        /// </summary>
        public class SqlDatabaseSelection
        {
            public string DatabaseName = string.Empty;
            public string Server = string.Empty;
            public string CatalogName = string.Empty;
            public bool UseLoginPassword = false;
            public string Login = string.Empty;
            public string Password = string.Empty;
        }

        private SqlDatabaseSelection selectedDB = new SqlDatabaseSelection();

        public SelectSqlDatabase(DatabasePersistentSettings catalog, string dataFolder)
        {
            InitializeComponent();
        }

        public SqlDatabaseSelection SelectedDB
        {
            get { return selectedDB; }
        }

        /// <summary>
        /// Runs the creation script batch by batch (split on GO) on the server's master catalog.
        /// </summary>
        private bool createCatalog(out string error)
        {
            error = string.Empty;
            StringBuilder connectionString = new StringBuilder();
            connectionString.Append("Provider=SQLOLEDB;");
            connectionString.AppendFormat("Data Source={0};", selectedDB.Server);
            connectionString.Append("Initial Catalog=master;");
            if (selectedDB.UseLoginPassword)
            {
                connectionString.AppendFormat("User Id={0};Password={1};", selectedDB.Login, selectedDB.Password);
            }
            else
            {
                connectionString.Append("Trusted_connection=Yes;");
            }
            connectionString.Append("Connect Timeout=10;");

            OleDbConnection connection = new OleDbConnection(connectionString.ToString());
            try
            {
                connection.Open();
                OleDbCommand command = new OleDbCommand();
                command.Connection = connection;
                string script = string.Format(CreateDatabaseScript.Script, selectedDB.CatalogName);
                foreach (string batch in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline))
                {
                    if (batch.Trim().Length > 0)
                    {
                        command.CommandText = batch;
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (InvalidOperationException ex)
            {
                error = ex.Message;
            }
            catch (OleDbException ex)
            {
                error = ex.Message;
            }
            finally
            {
                connection.Close();
            }
            return error.Length == 0;
        }

        private void useLoginCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            loginTextBox.Enabled = useLoginCheckBox.Checked;
            passwordTextBox.Enabled = useLoginCheckBox.Checked;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            selectedDB.DatabaseName = nameTextBox.Text.Trim();
            selectedDB.Server = serverTextBox.Text.Trim();
            selectedDB.CatalogName = catalogTextBox.Text.Trim();
            selectedDB.UseLoginPassword = useLoginCheckBox.Checked;
            selectedDB.Login = loginTextBox.Text;
            selectedDB.Password = passwordTextBox.Text;

            if (selectedDB.DatabaseName.Length == 0 || selectedDB.Server.Length == 0 || selectedDB.CatalogName.Length == 0)
            {
                MessageBox.Show(this, "Enter a name, a server and a catalog.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string error;
            if (createCheckBox.Checked && !createCatalog(out error))
            {
                MessageBox.Show(this, error, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
