/*
 * A dialog for choosing the serial port that the PC8020MCommandIF manager talks through. On load
 * it fills a drop-down list with the manager's serial port names and preselects the port it was
 * given. Picking an entry records it and enables Test. Test reconnects the manager to the chosen
 * entry, while Search calls the manager's Connect with no port and then selects whatever port it
 * reports. Save closes with OK so the caller can read SelectedPort; Exit asks before discarding a
 * changed port, disconnects and closes with Cancel.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using TranslationConnector;

namespace FTDriverModule_8020M
{
    public class PC8020MPortConfig : Form
    {
        #region Private Member Variables

        PC8020MCommandIF CommMgr;       // Main Communciation manager
        /// <summary>
        /// Current choice, updated by list selection, Test and Search, and read through
        /// SelectedPort after the dialog closes.
        /// </summary>
        string port = string.Empty;     // saved selected port
        /// <summary>
        /// Compared with port in Exit to decide whether to ask before discarding; only the
        /// two-argument constructor sets it.
        /// </summary>
        string originalPort;            // original port

        private System.ComponentModel.IContainer components = null;
        private Button SaveButton;
        private Button ExitButton;
        private ComboBox comboBox1;
        private GroupBox groupBox1;
        private Button SearchButton;
        private Button TestButton;

        #endregion

        #region Properties
                
        /// <summary>
        /// Port selected by the user
        /// </summary>
        public string SelectedPort
        {
            get { return port; }
            set { port = value; }
        }
        #endregion

        #region Constructors and OnLoad

        /// <summary>
        /// Constructor
        /// </summary>
        public PC8020MPortConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="CommMgr">Main Communication manager</param>
        /// <param name="port">Original port</param>
        public PC8020MPortConfig(PC8020MCommandIF CommMgr, string port)
        {
            this.CommMgr = CommMgr;
            // Both start equal, so Exit only asks for confirmation once a selection, Test or
            // Search has changed port.
            originalPort = this.port = port;
            InitializeComponent();
        }

        /// <summary>
        /// This is called when the form is shown.  It:
        /// 1. Gets the names of available serial ports
        /// 2. Selects the current port in the list
        /// </summary>
        /// <param name="e">Event args</param>
        protected override void OnLoad(EventArgs e)
        {
            this.TranslateForm();
            // Test stays off until an entry is selected; setting SelectedIndex below raises
            // SelectedIndexChanged, which turns it on when the port is found.
            TestButton.Enabled = false;
            string[] portNames = CommMgr.SerialPortNames;

            // With no port names the list stays empty, nothing is selected and Test remains
            // disabled.
            if (portNames.Length > 0)
            {
                comboBox1.Items.AddRange(portNames);
                // FindStringExact returns -1 when port is not in the list, so nothing is selected
                // and port keeps its passed value.
                int index = comboBox1.FindStringExact(port);
                comboBox1.SelectedIndex = index;
            }
            base.OnLoad(e);
        }
        #endregion

        #region Events

        /// <summary>
        /// Exit saving the current selected port
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args</param>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            // Unlike Exit, Save does not call Disconnect, leaving the connection as Test or Search
            // left it.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Exit without saving
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args</param>
        private void ExitButton_Click(object sender, EventArgs e)
        {
            // Answering No keeps the dialog open with the current choice; the same translated text
            // serves as message and caption.
            if (originalPort != port)
                if (MessageBox.Show(this, "MBX_DISCARD_CHANGES".Translate(), "MBX_DISCARD_CHANGES".Translate(), 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
            CommMgr.Disconnect();
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Updates selected port to display the test button properly
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args</param>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null when SelectedIndex is -1, which disables Test.
            if (comboBox1.SelectedItem != null)
            {
                TestButton.Enabled = true;
                port = comboBox1.SelectedItem.ToString();
            }
            else
                TestButton.Enabled = false;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// TestButton click event handling method
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args</param>
        private void TestButton_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            string msg = string.Empty;

            // Any existing connection is closed first; the 500 ms sleep runs on the UI thread, so
            // the dialog is unresponsive meanwhile.
            CommMgr.Disconnect();
            System.Threading.Thread.Sleep(500);

            // Test is only enabled while an item is selected, so SelectedItem is non-null here.
            if (CommMgr.Connect(comboBox1.SelectedItem.ToString()))
            {
                msg = string.Format("{0}: {1}", "Connected".Translate(), CommMgr.PortName);
                // On success port takes the manager's PortName rather than the list text.
                port = CommMgr.PortName;
            }
            else
                msg = string.Format("{0}: {1}", "Portacount not detected".Translate(), CommMgr.PortName);

            // Display message to the user
            MessageBox.Show(this, msg, "PROGRAM_DISPLAY_NAME".Translate(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

        }

        /// <summary>
        /// SearchButton click event handling method
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args</param>
        private void SearchButton_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            string msg = string.Empty;

            CommMgr.Disconnect();
            // If the reported PortName is not in the list, FindStringExact gives -1, nothing is
            // selected and Test is disabled.
            if (CommMgr.Connect())
            {
                msg = string.Format("{0}: {1}", "Connected".Translate(), CommMgr.PortName);
                port = CommMgr.PortName;
                comboBox1.SelectedIndex = comboBox1.FindStringExact(port);
                TestButton.Enabled = comboBox1.SelectedItem != null;
            }
            else
                msg = string.Format("{0}", "Portacount not detected".Translate(), CommMgr.PortName);

            // Display message to the user
            MessageBox.Show(this, msg, "PROGRAM_DISPLAY_NAME".Translate(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        #endregion        

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Control texts are set as keys such as SELECT_COM_PORT; with ControlBox off the title bar
        /// has no close button.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PC8020MPortConfig));
            this.SaveButton = new Button();
            this.ExitButton = new Button();
            this.comboBox1 = new ComboBox();
            this.groupBox1 = new GroupBox();
            this.SearchButton = new Button();
            this.TestButton = new Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new Point(186, 130);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new Size(75, 23);
            this.SaveButton.TabIndex = 0;
            this.SaveButton.Text = "&Save";
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new EventHandler(this.SaveButton_Click);
            // 
            // ExitButton
            // 
            this.ExitButton.Location = new Point(267, 130);
            this.ExitButton.Name = "ExitButton";
            this.ExitButton.Size = new Size(75, 23);
            this.ExitButton.TabIndex = 1;
            this.ExitButton.Text = "E&xit";
            this.ExitButton.UseVisualStyleBackColor = true;
            this.ExitButton.Click += new EventHandler(this.ExitButton_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new Point(20, 30);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(151, 21);
            this.comboBox1.TabIndex = 0;
            this.comboBox1.SelectedIndexChanged += new EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.SearchButton);
            this.groupBox1.Controls.Add(this.TestButton);
            this.groupBox1.Controls.Add(this.comboBox1);
            this.groupBox1.Location = new Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(330, 112);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "SELECT_COM_PORT";
            // 
            // SearchButton
            // 
            this.SearchButton.Location = new Point(219, 68);
            this.SearchButton.Name = "SearchButton";
            this.SearchButton.Size = new Size(89, 23);
            this.SearchButton.TabIndex = 2;
            this.SearchButton.Text = "&Search";
            this.SearchButton.UseVisualStyleBackColor = true;
            this.SearchButton.Click += new EventHandler(this.SearchButton_Click);
            // 
            // TestButton
            // 
            this.TestButton.Location = new Point(219, 28);
            this.TestButton.Name = "TestButton";
            this.TestButton.Size = new Size(89, 23);
            this.TestButton.TabIndex = 1;
            this.TestButton.Text = "&Test";
            this.TestButton.UseVisualStyleBackColor = true;
            this.TestButton.Click += new EventHandler(this.TestButton_Click);
            // 
            // PC8020MPortConfig
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(355, 167);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ExitButton);
            this.Controls.Add(this.SaveButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PC8020MPortConfig";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "PORTACOUNT_COMMUNICATION";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
