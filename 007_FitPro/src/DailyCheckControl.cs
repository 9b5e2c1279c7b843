/*
 * Runs the daily check on the connected units from one shared set of buttons. Activate builds five
 * lists that share one index per unit: the unit, its status label, the limits its current run
 * started with, whether it is running, and its status handler. Driver status arrives on another
 * thread, is copied and passed to StatusUpdate on the UI thread. StatusUpdate enables CONTINUE or
 * RETRY, ends the run, and saves a record when the status is DONE. Closing the control stops the
 * runs and removes the handlers by the same index.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

using FitTestData;
using FitTestGUI;
using PortaCountIF;
using TranslationConnector;

namespace FitPro
{
    /// <summary>
    /// Runs the daily check on every connected unit, one status line each. A check that ends DONE
    /// is saved as passed; the unit is then stopped, because some drivers poll until stopped.
    /// </summary>
    public class DailyCheckControl : UserControl
    {
        PortaCountManager portaCountManager;
        IFitTestDatabase database;
        bool valveCheckEnable;
        /// <summary>
        /// Numbers from the driver are parsed with en-US rules, so "12.5" reads as 12.5 whatever
        /// the system culture is.
        /// </summary>
        CultureInfo culture = new CultureInfo("en-US");

        List<IPortaCount> units = new List<IPortaCount>();
        List<Label> statusLabels = new List<Label>();
        List<DailyCheckParameters> runParameters = new List<DailyCheckParameters>();
        /// <summary>
        /// Start, continue, retry and stop act only on units marked here. StatusUpdate ignores the
        /// status of a unit not marked.
        /// </summary>
        List<bool> running = new List<bool>();
        List<EventHandler<DailyCheckStatusChangedEventArgs>> statusHandlers = new List<EventHandler<DailyCheckStatusChangedEventArgs>>();

        FlowLayoutPanel commandPanel = new FlowLayoutPanel();
        FlowLayoutPanel unitPanel = new FlowLayoutPanel();
        CheckBox n95CheckBox = new CheckBox();
        Button startButton = new Button();
        Button continueButton = new Button();
        Button retryButton = new Button();
        Button stopButton = new Button();
        Button settingsButton = new Button();
        Button exitButton = new Button();

        /// <summary>
        /// Parameters and DCParameters both start as the constructor's N99 set. Only DCParameters
        /// and ParametersN95 are read when a check starts.
        /// </summary>
        public DailyCheckParameters Parameters;
        public DailyCheckParameters ParametersN95;
        public DailyCheckParameters DCParameters;

        public event EventHandler<GuiTranslationEventArgs> DailyCheckSettingEvent;
        public event EventHandler<GuiTranslationEventArgs> DailyCheckExitEvent;

        public DailyCheckControl(PortaCountManager portaCountManager, IFitTestDatabase database, DailyCheckParameters parameters, DailyCheckParameters parametersN95, bool valveCheckEnable)
        {
            this.portaCountManager = portaCountManager;
            this.database = database;
            this.valveCheckEnable = valveCheckEnable;
            Parameters = DCParameters = parameters;
            ParametersN95 = parametersN95;

            n95CheckBox.Text = "N95";
            startButton.Text = "START";
            continueButton.Text = "CONTINUE";
            retryButton.Text = "RETRY";
            stopButton.Text = "STOP";
            settingsButton.Text = "IDS_103";
            exitButton.Text = "EXIT";
            settingsButton.AutoSize = true;
            startButton.Click += new EventHandler(startButton_Click);
            continueButton.Click += new EventHandler(continueButton_Click);
            retryButton.Click += new EventHandler(retryButton_Click);
            stopButton.Click += new EventHandler(stopButton_Click);
            settingsButton.Click += new EventHandler(settingsButton_Click);
            exitButton.Click += new EventHandler(exitButton_Click);
            commandPanel.Controls.AddRange(new Control[] { n95CheckBox, startButton, continueButton, retryButton, stopButton, settingsButton, exitButton });
            commandPanel.Dock = DockStyle.Top;
            commandPanel.Height = 32;
            unitPanel.Dock = DockStyle.Fill;
            unitPanel.FlowDirection = FlowDirection.TopDown;
            Controls.Add(unitPanel);
            Controls.Add(commandPanel);
        }

        /// <summary>
        /// One line per connected unit; the N95 choice is offered only if a unit supports it.
        /// </summary>
        public void Activate()
        {
            // Only units connected at this moment get a line. A unit that connects later is not
            // shown until Activate runs again.
            for (int i = 0; i < portaCountManager.Units; i++)
            {
                IPortaCount unit = portaCountManager.unit(i);
                if (unit.IsConnected)
                {
                    Label status = new Label();
                    status.AutoSize = true;
                    status.Text = string.Format("{0} {1}", unit.Model, unit.SN);
                    unitPanel.Controls.Add(status);
                    statusLabels.Add(status);
                    units.Add(unit);
                    runParameters.Add(DCParameters);
                    running.Add(false);
                    // A driver may raise the event with a helper object as sender, so each unit gets its own handler.
                    EventHandler<DailyCheckStatusChangedEventArgs> handler = (sender, e) => unit_dcStatusChanged(unit, e);
                    statusHandlers.Add(handler);
                    unit.dcStatusChanged += handler;
                }
            }
            // Exists is false on an empty list, so the checkbox is disabled when no unit is
            // connected.
            n95CheckBox.Enabled = units.Exists(u => u.SupportsN95);
            // These are enabled only by StatusUpdate, on ATTACH_HEPA or on a status ending in
            // _FAIL.
            continueButton.Enabled = retryButton.Enabled = false;
        }

        void startButton_Click(object sender, EventArgs e)
        {
            // One set of limits is used for every unit started by this click.
            DailyCheckParameters p = n95CheckBox.Checked ? ParametersN95 : DCParameters;
            for (int i = 0; i < units.Count; i++)
            {
                if (!running[i])
                {
                    // The set is stored per unit, so the saved record shows the limits this run
                    // used, even if the checkbox changes later.
                    runParameters[i] = p;
                    // running takes the driver's return value, so a unit that refuses to start
                    // stays idle and can be started again.
                    running[i] = units[i].StartDailyCheck(p.N95Enabled, valveCheckEnable, p.MinParticlePassLevel, p.ZeroCountPassLevel,
                        p.MaxFFPassLevel, p.MinFFLowLimit, p.MinFFHighLimit, p.ClassifierLimit);
                }
            }
        }

        void continueButton_Click(object sender, EventArgs e)
        {
            // Disabled first; the next ATTACH_HEPA status enables it again.
            continueButton.Enabled = false;
            for (int i = 0; i < units.Count; i++)
            {
                if (running[i])
                {
                    units[i].ContinueDailyCheck();
                }
            }
        }

        void retryButton_Click(object sender, EventArgs e)
        {
            retryButton.Enabled = false;
            for (int i = 0; i < units.Count; i++)
            {
                if (running[i])
                {
                    units[i].RetryDailyCheck();
                }
            }
        }

        void stopButton_Click(object sender, EventArgs e)
        {
            StopRunningChecks();
        }

        /// <summary>
        /// The flag is cleared before the driver is told to stop, so any status still queued for
        /// that unit is dropped by StatusUpdate.
        /// </summary>
        void StopRunningChecks()
        {
            for (int i = 0; i < units.Count; i++)
            {
                if (running[i])
                {
                    running[i] = false;
                    units[i].StopDailyCheck();
                }
            }
        }

        void settingsButton_Click(object sender, EventArgs e)
        {
            if (DailyCheckSettingEvent != null)
            {
                // "Y" or "N" tells the handler which limit set, N95 or N99, to edit.
                DailyCheckSettingEvent(this, new GuiTranslationEventArgs(n95CheckBox.Checked ? "Y" : "N", false, "default"));
            }
        }

        void exitButton_Click(object sender, EventArgs e)
        {
            if (DailyCheckExitEvent != null)
            {
                DailyCheckExitEvent(this, new GuiTranslationEventArgs(string.Empty, false, "default"));
            }
        }

        /// <summary>
        /// Mono does not dock a control in a form that sizes itself (AutoSize), so the control
        /// takes its parent's client area, as Dock Fill gives it.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            if (Parent != null)
            {
                Size = Parent.ClientSize;
            }
            base.OnParentChanged(e);
        }

        /// <summary>
        /// However the form closes, running checks are stopped and the units left alone.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            StopRunningChecks();
            for (int i = 0; i < units.Count; i++)
            {
                // statusHandlers holds the same delegate instance that was added, at the same
                // index, so -= removes it.
                units[i].dcStatusChanged -= statusHandlers[i];
            }
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// The driver reuses its status object, so the values are copied on its thread.
        /// </summary>
        void unit_dcStatusChanged(IPortaCount unit, DailyCheckStatusChangedEventArgs e)
        {
            DailyCheckStatus s = e.DailyCheckStatus;
            // The strings are taken out now, because the driver may change this object before the
            // queued update runs.
            string[] values = { s.m_Status, s.m_Seconds, s.m_TotalSeconds, s.m_ParticleCount, s.m_ZeroCount, s.m_MaxFitFactor, s.m_ClassifierRatio, s.m_AmbientConcentration, s.m_MaskConcentration };
            // Before the handle exists, or after it is destroyed, the status is dropped, because
            // BeginInvoke needs a handle.
            if (IsHandleCreated)
            {
                BeginInvoke((MethodInvoker)(() => StatusUpdate(unit, values)));
            }
        }

        void StatusUpdate(IPortaCount unit, string[] values)
        {
            // The unit is always in units, because only handlers made in Activate call this
            // method.
            int i = units.IndexOf(unit);
            if (!running[i])
            {
                return;
            }
            string status = values[0];
            // With values[1] "30" and values[2] "120", the line reads "<model> <sn>: <translated
            // status> 30/120 <translated seconds abbreviation>".
            statusLabels[i].Text = string.Format("{0} {1}: {2} {3}/{4} {5}", unit.Model, unit.SN, status.Translate(), values[1], values[2], "SEC_ABBREV".Translate());
            if (status == "ATTACH_HEPA")
            {
                continueButton.Enabled = true;
            }
            else if (status.EndsWith("_FAIL"))
            {
                retryButton.Enabled = true;
            }
            else if (status == "DONE" || status == "IDLE" || status == "DATA_ERROR")
            {
                running[i] = false;
                if (status == "DONE")
                {
                    // Stopped first, because some drivers keep polling after DONE until they are
                    // stopped.
                    unit.StopDailyCheck();
                    // The limits this run started with, from startButton_Click, not the current
                    // checkbox choice.
                    DailyCheckParameters p = runParameters[i];
                    DailyCheckRecord record = new DailyCheckRecord();
                    record.SN = unit.SN;
                    record.TestDateTime = DateTime.Now;
                    record.N95Enabled = p.N95Enabled;
                    record.MinParticlePassLevel = p.MinParticlePassLevel;
                    record.ZeroCountPassLevel = p.ZeroCountPassLevel;
                    record.MaxFFPassLevel = p.MaxFFPassLevel;
                    record.ClassifierMaxLevel = (double)p.ClassifierLimit;
                    // The casts cut off the fraction: "12.9" is saved as 12.
                    record.MinParticleResult = (int)Number(values[3]);
                    record.ZeroCountResult = (int)Number(values[4]);
                    record.MaxFFResult = (int)Number(values[5]);
                    // The classifier result alone keeps its fraction.
                    record.ClassifierResult = Number(values[6]);
                    record.Ambient = (int)Number(values[7]);
                    record.Sample = (int)Number(values[8]);
                    // Only DONE reaches this code, so every stored record is a passed check.
                    record.DailyCheckPassed = true;
                    database.SaveDailyCheckRecord(record);
                }
            }
        }

        double Number(string value)
        {
            double d = 0;
            // On failure TryParse sets d to 0, so an empty or unreadable value is saved as 0.
            // NumberStyles.Any accepts group separators, so "1,234" reads as 1234.
            double.TryParse(value, NumberStyles.Any, culture, out d);
            return d;
        }
    }
}
