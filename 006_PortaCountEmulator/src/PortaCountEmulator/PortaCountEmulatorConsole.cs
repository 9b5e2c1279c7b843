using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PortaCountEmulator
{
    /// <summary>
    /// The window of one emulated unit. It shows what the host sends and lets the user inject the
    /// faults that the simulation reads from commandEvent. The setters are called from other
    /// threads: they store the value and the form shows it on its own thread. It holds no text
    /// box, because Mono's caret drawing fails on a second UI thread.
    /// </summary>
    class PortaCountEmulatorConsole : Form
    {
        public event EventHandler<PortaCountEmulatorConsoleCommandEventArgs> commandEvent;

        private readonly object sync = new object();
        private List<string> pendingLog = new List<string>();
        private int unitNumber;
        private string sn = string.Empty;
        private string model = string.Empty;
        private string display = string.Empty;
        private bool connected, locked, closeRequested;

        private Label labelStatus = new Label();
        private Label labelDisplay = new Label();
        private Label labelSN = new Label();
        private ListBox listLog = new ListBox();
        private RadioButton radioGoodFit = new RadioButton();
        private RadioButton radioPoorFit = new RadioButton();
        private RadioButton radioPerfectFF = new RadioButton();
        private RadioButton radioFFUnachievable = new RadioButton();
        private CheckBox checkLowAlcohol = new CheckBox();
        private CheckBox checkLowAmbient = new CheckBox();
        private CheckBox checkHighAmbient = new CheckBox();
        private Button buttonDataError = new Button();

        public PortaCountEmulatorConsole()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            ClientSize = new Size(420, 330);

            Label labelSNCaption = new Label();
            labelSNCaption.Text = "Serial number";
            labelSNCaption.SetBounds(10, 12, 90, 20);
            labelSN.Name = "labelSN";
            labelSN.SetBounds(100, 12, 150, 20);
            labelStatus.SetBounds(10, 38, 400, 20);
            labelDisplay.Name = "labelDisplay";
            labelDisplay.BorderStyle = BorderStyle.Fixed3D;
            labelDisplay.TextAlign = ContentAlignment.MiddleCenter;
            labelDisplay.SetBounds(10, 60, 400, 40);

            int y = 110;
            foreach (RadioButton radio in new RadioButton[] { radioGoodFit, radioPoorFit, radioPerfectFF, radioFFUnachievable })
            {
                radio.SetBounds(10, y, 190, 22);
                radio.CheckedChanged += new EventHandler(fault_Changed);
                y += 24;
            }
            y = 110;
            foreach (CheckBox check in new CheckBox[] { checkLowAlcohol, checkLowAmbient, checkHighAmbient })
            {
                check.SetBounds(210, y, 200, 22);
                check.CheckedChanged += new EventHandler(fault_Changed);
                y += 24;
            }
            radioGoodFit.Name = "radioGoodFit";
            radioGoodFit.Text = "Good fit";
            radioGoodFit.Checked = true;
            radioPoorFit.Name = "radioPoorFit";
            radioPoorFit.Text = "Poor fit";
            radioPerfectFF.Name = "radioPerfectFF";
            radioPerfectFF.Text = "Perfect fit";
            radioFFUnachievable.Name = "radioFFUnachievable";
            radioFFUnachievable.Text = "Fit factor unachievable";
            checkLowAlcohol.Name = "checkLowAlcohol";
            checkLowAlcohol.Text = "Low alcohol";
            checkLowAmbient.Name = "checkLowAmbient";
            checkLowAmbient.Text = "Low ambient";
            checkHighAmbient.Name = "checkHighAmbient";
            checkHighAmbient.Text = "High ambient";
            buttonDataError.Name = "buttonDataError";
            buttonDataError.Text = "Data error";
            buttonDataError.SetBounds(210, y, 120, 25);
            buttonDataError.Click += delegate { raiseCommand(true); };

            listLog.SetBounds(10, 210, 400, 110);

            Controls.AddRange(new Control[] { labelSNCaption, labelSN, labelStatus, labelDisplay, radioGoodFit, radioPoorFit,
                radioPerfectFF, radioFFUnachievable, checkLowAlcohol, checkLowAmbient, checkHighAmbient, buttonDataError, listLog });
        }

        /// <summary>
        /// The first number given also names the unit's serial number, which then stays with this
        /// console when the units are put in another order.
        /// </summary>
        public int UnitNumber
        {
            set
            {
                lock (sync)
                {
                    unitNumber = value;
                    if (sn.Length == 0)
                        sn = string.Format("Emulator{0}", value + 1);
                }
                changed();
            }
        }

        public string SN
        {
            get { lock (sync) { return sn; } }
        }

        public string ModelNumber
        {
            set { lock (sync) { model = value; } changed(); }
        }

        public string Display
        {
            set { lock (sync) { display = value; } changed(); }
        }

        public bool Lock
        {
            set { lock (sync) { locked = value; } changed(); }
        }

        /// <summary>
        /// Appends one line to the log.
        /// </summary>
        public string CommandLog
        {
            set { lock (sync) { pendingLog.Add(value); } changed(); }
        }

        /// <summary>
        /// Shows the faults the unit already runs with, so that they outlast a reconnect (the
        /// program reconnects before each fit test).
        /// </summary>
        public void ShowFaults(PortaCountEmulatorConsoleCommandEventArgs faults)
        {
            radioPoorFit.Checked = faults.PoorFit;
            radioPerfectFF.Checked = faults.PerfectFF;
            radioFFUnachievable.Checked = faults.FFUnachievable;
            checkLowAlcohol.Checked = faults.LowAlcohol;
            checkLowAmbient.Checked = faults.LowAmbient;
            checkHighAmbient.Checked = faults.HighAmbient;
        }

        /// <summary>
        /// A disconnected unit closes its console.
        /// </summary>
        public void SetConnectStatus(bool connected)
        {
            lock (sync)
            {
                this.connected = connected;
                closeRequested = !connected;
            }
            changed();
        }

        /// <summary>
        /// Also sends the faults shown, so the unit follows a new console.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            updateControls();
            raiseCommand(false);
        }

        private void changed()
        {
            // Before the handle exists, OnLoad shows the stored values.
            if (IsHandleCreated)
            {
                try
                {
                    BeginInvoke(new MethodInvoker(updateControls));
                }
                catch (InvalidOperationException)
                {
                    // The window is already gone.
                }
            }
        }

        private void updateControls()
        {
            lock (sync)
            {
                Text = string.Format("Emulator Console - Unit {0}", unitNumber + 1);
                labelStatus.Text = string.Format("Model {0}    {1}    {2}", model,
                    connected ? "Connected" : "Disconnected", locked ? "Locked" : "Unlocked");
                labelDisplay.Text = display;
                labelSN.Text = sn;
                if (pendingLog.Count > 0)
                {
                    listLog.Items.AddRange(pendingLog.ToArray());
                    pendingLog.Clear();
                }
                // Disposed, not closed: Mono refuses to close a window that a modal dialog has
                // disabled, e.g. while the driver is switched in Setup.
                if (closeRequested)
                    Dispose();
            }
        }

        void fault_Changed(object sender, EventArgs e)
        {
            raiseCommand(false);
        }

        private void raiseCommand(bool dataError)
        {
            PortaCountEmulatorConsoleCommandEventArgs args = new PortaCountEmulatorConsoleCommandEventArgs(
                checkLowAlcohol.Checked, radioPerfectFF.Checked, radioFFUnachievable.Checked, checkLowAmbient.Checked, checkHighAmbient.Checked);
            args.GoodFit = radioGoodFit.Checked;
            args.PoorFit = radioPoorFit.Checked;
            args.DataError = dataError;
            if (commandEvent != null)
                commandEvent(this, args);
        }
    }
}
