using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using FitTestData;
using FitTestGUI;
using PortaCountIF;
using TranslationConnector;

namespace FitPro
{
    /// <summary>
    /// The fit test dashboard: one FitTestControlVertical per connected unit, side by side, and the
    /// commands for all of them. A finished test is saved and printed as the global options say.
    /// </summary>
    public class FitTestGlobalControl : UserControl
    {
        PortaCountManager portaCountManager;
        IFitTestDatabase database;
        FitProGlobalOptionParameters options;

        List<FitTestControl> unitControls = new List<FitTestControl>();
        List<IPortaCount> units = new List<IPortaCount>();
        List<ProtocolRecord> protocols = new List<ProtocolRecord>();
        List<PersonRecord> people = new List<PersonRecord>();
        List<EventHandler<FitTestStatusEventArgs>> statusHandlers = new List<EventHandler<FitTestStatusEventArgs>>();

        FlowLayoutPanel commandPanel = new FlowLayoutPanel();
        Panel unitPanel = new Panel();
        Label protocolLabel = new Label();
        Button startButton = new Button();
        Button stopButton = new Button();
        Button newTestButton = new Button();
        Button exitButton = new Button();

        public event EventHandler<EventArgs> ProtocolError;
        public event EventHandler<EventArgs> CloseRequested;
        public event EventHandler<PrintFitTestReportEventArgs> FitTestReportPrintEvent;

        /// <summary>
        /// ambientMax holds the high ambient limits (X for N95, Y for N99). The one caller passes
        /// false as the fourth argument; nothing gives it a meaning, so it is not used. The
        /// horizontal layout option is not followed: FitTestControl itself builds no controls,
        /// so every unit gets the vertical control.
        /// </summary>
        public FitTestGlobalControl(PortaCountManager portaCountManager, IFitTestDatabase database, Point ambientMax, bool unused, FitProGlobalOptionParameters options)
        {
            this.portaCountManager = portaCountManager;
            this.database = database;
            this.options = options;

            startButton.Text = "START";
            stopButton.Text = "STOP";
            newTestButton.Text = "NEW_TEST";
            exitButton.Text = "EXIT";
            startButton.Click += new EventHandler(startButton_Click);
            stopButton.Click += new EventHandler(stopButton_Click);
            newTestButton.Click += new EventHandler(newTestButton_Click);
            exitButton.Click += new EventHandler(exitButton_Click);
            protocolLabel.AutoSize = true;
            protocolLabel.Margin = new Padding(3, 9, 20, 3);
            commandPanel.Controls.AddRange(new Control[] { protocolLabel, startButton, stopButton, newTestButton, exitButton });
            commandPanel.Dock = DockStyle.Top;
            commandPanel.Height = 32;
            commandPanel.AutoSize = true;
            unitPanel.Dock = DockStyle.Fill;
            unitPanel.Resize += new EventHandler(unitPanel_Resize);
            Controls.Add(unitPanel);
            Controls.Add(commandPanel);

            for (int i = 0; i < portaCountManager.Units; i++)
            {
                IPortaCount unit = portaCountManager.unit(i);
                if (unit.IsConnected)
                {
                    FitTestControl ctl = new FitTestControlVertical(i, options.SuspectFF, options.SuspectFFlevel, ambientMax, options.HideIDnumber);
                    ctl.Top = 0;
                    ctl.Left = 0;
                    FitLabelsToText(ctl);
                    ctl.MaskSelectionChanged += new EventHandler<MaskSelectionChangedEventArgs>(ctl_MaskSelectionChanged);
                    ctl.RequestAddNewPerson += new EventHandler<RequestAddNewPersonChangedEventArgs>(ctl_RequestAddNewPerson);
                    ctl.RequestAddNewRespirator += new EventHandler<RequestAddNewRespiratorChangedEventArgs>(ctl_RequestAddNewRespirator);
                    ctl.PersonRecordChanged += new EventHandler<PersonRecordChangedEventArgs>(ctl_PersonRecordChanged);
                    unitPanel.Controls.Add(ctl);
                    unitControls.Add(ctl);
                    units.Add(unit);
                }
            }
            Size = MinimumSize = new Size(unitControls.Count == 0 ? 400 : unitControls[0].Width * unitControls.Count, MinimumHeight);
        }

        /// <summary>
        /// The control is scaled to the screen font, which leaves its labels lower than the lines
        /// of their own fonts, and Mono draws no text in a label lower than its line (and border):
        /// each such label is made as high as its line, and shown over what it then overlaps.
        /// </summary>
        static void FitLabelsToText(Control control)
        {
            foreach (Control child in control.Controls)
            {
                Label label = child as Label;
                int line = label == null ? 0 : label.Font.Height + (label.BorderStyle == BorderStyle.None ? 1 : 2);
                if (line > child.Height)
                {
                    child.Height = line;
                    child.BringToFront();
                }
                FitLabelsToText(child);
            }
        }

        public int MinimumHeight
        {
            get { return commandPanel.Height + (unitControls.Count == 0 ? 0 : unitControls[0].MinimumHeight); }
        }

        public int OptimalHeight
        {
            get { return commandPanel.Height + (unitControls.Count == 0 ? 0 : unitControls[0].OptimalHeight); }
        }

        /// <summary>
        /// Loads the protocol, the people and respirators into every unit, reads whether each unit's
        /// daily check is current (a module without daily checks cannot have one, so it is not
        /// asked for), and listens to the units. ProtocolError is raised when the selected protocol
        /// has no record for a unit's model.
        /// </summary>
        public void Activate()
        {
            protocolLabel.Text = string.Format("{0}: {1}", "IDS_28".Translate(), database.SelectedProtocolName);
            SearchExpression se = new SearchExpression("Name", SearchCriteria.Comparer.EqualTo, database.SelectedProtocolName);
            if (!database.SearchProtocol(se, out protocols, null))
            {
                protocols = new List<ProtocolRecord>();
            }
            foreach (IPortaCount unit in units)
            {
                if (ProtocolFor(unit, null) == null)
                {
                    if (ProtocolError != null)
                    {
                        ProtocolError(this, EventArgs.Empty);
                    }
                    return;
                }
            }

            CustomFieldRecord customFields;
            database.GetCustomLabelConfig(out customFields);
            LoadPeople();
            List<MaskRecord> masks;
            database.SearchMask(new SearchExpression(), out masks, null);

            for (int i = 0; i < unitControls.Count; i++)
            {
                FitTestControl ctl = unitControls[i];
                IPortaCount unit = units[i];
                ctl.CustomFieldRecord = customFields;
                ctl.PeopleList = people;
                ctl.MaskList = masks;
                // The database has no column for the result: it holds only the checks that
                // passed (DailyCheckControl saves a check when it is done), so the last one is
                // taken as passed and IsCurrent applies the 12-hour rule. With none, the empty
                // record's old date makes it not current.
                DailyCheckRecord lastCheck = database.GetLastDailyCheck(unit.SN);
                lastCheck.DailyCheckPassed = true;
                ctl.DailyCheckIsCurrent = !portaCountManager.SupportsDailyCheck || lastCheck.IsCurrent;
                ctl.Activate();
                ctl.SetProtocolParameters(ProtocolFor(unit, null), unit.SupportsN95, unit.SupportsN99, true);
                // A driver may raise the event with a helper object as sender, so each unit gets its own handler.
                EventHandler<FitTestStatusEventArgs> handler = (sender, e) => unit_ftStatusChanged(unit, e);
                statusHandlers.Add(handler);
                unit.ftStatusChanged += handler;
            }
            unitPanel_Resize(this, EventArgs.Empty);
        }

        public void Deactivate()
        {
            StopRunningTests();
            for (int i = 0; i < statusHandlers.Count; i++)
            {
                units[i].ftStatusChanged -= statusHandlers[i];
            }
        }

        /// <summary>
        /// Running tests are stopped; the host then closes through CloseRequested.
        /// </summary>
        public void RequestExit()
        {
            StopRunningTests();
            if (CloseRequested != null)
            {
                CloseRequested(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The protocol record for the unit's model: the N95 one for an N95 respirator.
        /// </summary>
        ProtocolRecord ProtocolFor(IPortaCount unit, MaskRecord mask)
        {
            string model = (mask != null && mask.N95Class) ? unit.N95ModelNumber : unit.N99ModelNumber;
            return protocols.Find(p => p.Model == model);
        }

        void LoadPeople()
        {
            if (!database.SearchPeople(new SearchExpression(), out people, null))
            {
                people = new List<PersonRecord>();
            }
        }

        void StopRunningTests()
        {
            for (int i = 0; i < unitControls.Count; i++)
            {
                if (unitControls[i].ReadyStatus == FTReadyStatus.Running)
                {
                    units[i].StopFitTest();
                    unitControls[i].StopTest();
                }
            }
        }

        void startButton_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < unitControls.Count; i++)
            {
                FitTestControl ctl = unitControls[i];
                if (ctl.ReadyStatus == FTReadyStatus.Ready || ctl.ReadyStatus == FTReadyStatus.Stopped)
                {
                    FitTestDataRecord record = ctl.FitTestResultRecord;
                    ctl.StartTest();
                    if (!units[i].InitiateFitTest(record.Protocol, record) || !units[i].StartFitTest(record, options.TerminateOnFailOvFF))
                    {
                        ctl.StopTest();
                    }
                }
            }
        }

        void stopButton_Click(object sender, EventArgs e)
        {
            StopRunningTests();
        }

        void newTestButton_Click(object sender, EventArgs e)
        {
            foreach (FitTestControl ctl in unitControls)
            {
                if (ctl.ReadyStatus != FTReadyStatus.Running)
                {
                    ctl.Reset();
                }
            }
        }

        void exitButton_Click(object sender, EventArgs e)
        {
            RequestExit();
        }

        /// <summary>
        /// Status comes on the driver's thread; the unit's control is updated on this one.
        /// </summary>
        void unit_ftStatusChanged(IPortaCount unit, FitTestStatusEventArgs e)
        {
            if (IsHandleCreated)
            {
                BeginInvoke((MethodInvoker)(() => TestStatusUpdate(unit, e.FitTestStatus)));
            }
        }

        /// <summary>
        /// Only a test that ended with an overall PASS or FAIL is saved or printed; one that ended
        /// on an error is not. Saving also needs the module to allow it.
        /// </summary>
        void TestStatusUpdate(IPortaCount unit, FitTestStatus status)
        {
            FitTestControl ctl = unitControls[units.IndexOf(unit)];
            if (ctl.ReadyStatus != FTReadyStatus.Running)
            {
                return;
            }
            ctl.testStatusUpdate(status);
            if (!ctl.TestDone)
            {
                return;
            }
            ctl.StopTest();
            FitTestDataRecord record = ctl.FitTestResultRecord;
            bool passed = ctl.TestPassed;
            if (status.fitTestOverallStatus != "PASS" && status.fitTestOverallStatus != "FAIL")
            {
                return;
            }
            if (portaCountManager.CanSaveFitTests && (options.SaveAll || (options.SavePassed && passed)))
            {
                database.AddNewTestResultRecord(record);
            }
            if (FitTestReportPrintEvent != null && (options.PrintAll || (options.PrintPassed && passed)))
            {
                FitTestReportPrintEvent(this, new PrintFitTestReportEventArgs(record, false, options.PrintOneCard));
            }
        }

        void ctl_MaskSelectionChanged(object sender, MaskSelectionChangedEventArgs e)
        {
            IPortaCount unit = units[unitControls.IndexOf((FitTestControl)sender)];
            ((FitTestControl)sender).SetProtocolParameters(ProtocolFor(unit, e.Mask), unit.SupportsN95, unit.SupportsN99, false);
        }

        void ctl_RequestAddNewPerson(object sender, RequestAddNewPersonChangedEventArgs e)
        {
            PeopleEditorForm editor = new PeopleEditorForm(database, null, true, options.HideIDnumber, false);
            editor.ShowDialog(this);
            LoadPeople();
            foreach (FitTestControl ctl in unitControls)
            {
                ctl.PeopleList = people;
            }
            e.Person = editor.SelectedPerson;
        }

        void ctl_RequestAddNewRespirator(object sender, RequestAddNewRespiratorChangedEventArgs e)
        {
            RespiratorEditorForm editor = new RespiratorEditorForm(database, null, RespiratorEditorForm.StartState.AddNew);
            editor.ShowDialog(this);
            List<MaskRecord> masks;
            database.SearchMask(new SearchExpression(), out masks, null);
            foreach (FitTestControl ctl in unitControls)
            {
                ctl.MaskList = masks;
            }
            e.Respirator = editor.SelectedMask;
        }

        void ctl_PersonRecordChanged(object sender, PersonRecordChangedEventArgs e)
        {
            PersonRecord original = people.Find(p => p.IdNumber == e.Person.IdNumber);
            if (original != null && database.UpdatePersonRecord(original, e.Person))
            {
                LoadPeople();
            }
        }

        void unitPanel_Resize(object sender, EventArgs e)
        {
            foreach (FitTestControl ctl in unitControls)
            {
                ctl.Height = unitPanel.ClientSize.Height;
                ctl.RepositionControl(unitPanel.ClientSize.Height, unitPanel.ClientSize.Width, unitControls.Count);
            }
        }
    }
}
