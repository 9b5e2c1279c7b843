using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Text.RegularExpressions;

using Microsoft.Win32;

using TranslationConnector;
using PortaCountIF;
using System.Reflection;
using FitTestCommon;


namespace FitTestGUI
{
    public partial class FitTestControl : UserControl
    {
        /// <summary>
        /// Regex character class matching any single '&lt;', '&gt;' or '&amp;';
        /// InputField_Validating rejects a field whose text contains one of them anywhere, for
        /// example "A&amp;B" or "&lt;x".
        /// </summary>
        const string filter = @"[\<\>\&]";
        #region Member Variables
        /// <summary>
        /// The record being prepared for the selected person; null means nobody is selected, which
        /// DoFlightCheck maps to NotSelected and which makes updateFitTestRecordFromFields a no-op.
        /// </summary>
        protected FitTestData.FitTestDataRecord selectedFitTestResult = null;
        protected FitTestData.MaskRecord selectedMask = null;
        /// <summary>
        /// The backing lists below are replaced wholesale through their properties, and each setter
        /// rebuilds the matching combo box at once.
        /// </summary>
        private List<FitTestData.PersonRecord> peopleList = new List<FitTestData.PersonRecord>();
        private FitTestData.CustomFieldRecord customFieldRecord = new FitTestData.CustomFieldRecord();
        private List<FitTestData.MaskRecord> maskList = new List<FitTestData.MaskRecord>();
        private List<string> maskSizeList = new List<string>();
        /// <summary>
        /// Baseline copy of the person as last loaded or saved; PersonRecordHasChanged compares the
        /// edited person in selectedFitTestResult against it.
        /// </summary>
        private FitTestData.PersonRecord selectedPerson = null;
        /// <summary>
        /// Station state machine value; DoFlightCheck, StartTest, StopTest and RedoTest move it,
        /// and ManageFieldStates reads it to enable or lock the inputs.
        /// </summary>
        protected FTReadyStatus readyStatus = FTReadyStatus.NotSelected;

        /// <summary>
        /// Zero-based station index; it selects the instrument from PortaCountManager and is shown
        /// one-based in the group box caption.
        /// </summary>
        protected int unitNumber = -1;

        /// <summary>
        /// Last status drawn on the PortaCountStatus label; DoFlightCheck reads it to notice a
        /// recovered connection or a completed daily check.
        /// </summary>
        protected PCStatus portaCountStatusFlag;
        /// <summary>
        /// History of instrument statuses, newest first and without duplicates, used to build the
        /// status message dialog; ClearPortaCountStatus empties it.
        /// </summary>
        protected List<PCStatus> pcStatusList = new List<PCStatus>();

        protected FTResultStatus fitTestResultStatus;
        /// <summary>
        /// Set from outside through DailyCheckIsCurrent; while false, DoFlightCheck keeps the
        /// station Disabled with a daily-check banner.
        /// </summary>
        private bool dailyCheckIsCurrent = true;
        /// <summary>
        /// Ambient concentration captured at the first mask purge of exercise 0, truncated to an
        /// integer, and compared with the ambient limit to latch highAmbient.
        /// </summary>
        protected int lastAmbient = 0;
        /// <summary>
        /// Error code from the instrument module; "_SHORT" or "_LONG" is appended to it to form
        /// translation keys for the banner and the dialog. ResetExercise clears it.
        /// </summary>
        private string moduleSpecificErrorString = "";

        /// <summary>
        /// Instrument for this station; DoFlightCheck, ClearPortaCountStatus and
        /// updateFitTestRecordFromFields dereference it, so it must be assigned before any of them
        /// runs.
        /// </summary>
        protected PortaCountIF.IPortaCount PortaCount;

        protected bool testPassed = false;
        protected bool testDone = false;

        /// <summary>
        /// Overall fit factor of the finished test, clamped to the range 0 to 999000 in
        /// testStatusUpdate and returned by GetOverallStatus.
        /// </summary>
        protected int overallFF = 0;

        /// <summary>
        /// Parallel per-exercise label arrays, indexed by zero-based exercise number;
        /// UpdateExerciseFieldVisibility touches twelve slots in each, and ResetExercise iterates
        /// both, so they must be assigned before Activate.
        /// </summary>
        protected Label[] ExStatus;
        protected Label[] ExFF;

        /// <summary>
        /// When fitFactorWarning is on, any fit factor at or above this level, overall or per
        /// exercise, marks the result as suspicious.
        /// </summary>
        protected int fitFactorWarningLevel = 0;
        protected bool fitFactorWarning = false;
        /// <summary>
        /// Ambient concentration limits: X applies when the selected mask is N95 class, Y
        /// otherwise.
        /// </summary>
        protected Point ambientMax;
        protected FitTestData.ProtocolRecord protocol = null;
        /// <summary>
        /// Latched true during a test once the first ambient reading reaches the limit; cleared
        /// only by StartTest and RedoTest, so the banner request repeats on every later status
        /// update.
        /// </summary>
        protected bool highAmbient = false;
        /// <summary>
        /// Chooses the mask display text: with N95 available, the mask combo shows and searches
        /// DescriptionPlusN95Setting instead of Description.
        /// </summary>
        protected bool n95Available = false;
        protected bool n99Available = false;

        /// <summary>
        /// Fonts used by the status labels; normal for idle and running states, underlined for
        /// final or warning states. They are not assigned in this code and must be set before a
        /// status is drawn.
        /// </summary>
        protected Font statusNormalFont;
        protected Font statusUnderlineFont;

        protected bool hideIdNumber = false;

        /// <summary>
        /// Per-field flags from UpdateCustomFields; a custom combo is enabled for a selected person
        /// only if its flag is true.
        /// </summary>
        private bool custom1Enabled = true, custom2Enabled = true, custom3Enabled = true, custom4Enabled = true;
        protected int lastSortSelection = 0;
        /// <summary>
        /// Placeholder values; PopulatePeopleList and PopulateMaskList overwrite these with the
        /// translated " &lt;...&gt;" command entries that the selection handlers compare against
        /// the combo text.
        /// </summary>
        protected string newPersonCommandText = "ADD_NEW_PERSON_CAPS";
        protected string newRespiratorCommandText = "ADD_NEW_RESPIRATOR_CAPS";

        /// <summary>
        /// Fixed en-US culture for parsing the instrument's numeric strings, so "123.5" parses the
        /// same whatever the machine's regional settings.
        /// </summary>
        protected CultureInfo culture = new CultureInfo("en-US");

        protected static int exerciseScrollThreshold = 6;
        /// <summary>
        /// Highest exercise number already scrolled into view in the current test; StartTest resets
        /// it to -1 so exercise 0 scrolls once, and each later exercise scrolls only the first time
        /// it becomes active.
        /// </summary>
        int currentExerciseNumber = -1;

        protected static string testSubjectText = "PERSON";

        /// <summary>
        /// While true, OnSelectPerson and OnMaskChanged return at once, so rebuilding a list or
        /// changing its sort does not act as a user selection.
        /// </summary>
        protected bool peopleSelectHandlerSuspended;
        protected bool maskSelectHandlerSuspended;

        /// <summary>
        /// Position last requested through the public Left and Top setters, kept apart from the
        /// actual position that FtcLeft and FtcTop may adjust.
        /// </summary>
        protected int RawTop;
        protected int RawLeft;

        #endregion Member Variables

        #region Standard Methods

        /// <summary>
        /// Parameterless constructor: unitNumber ends up 0 and PortaCount stays null, so Activate,
        /// which assigns the instrument, must run before anything that reads PortaCount.
        /// </summary>
        public FitTestControl()
        {
            fitFactorWarningLevel = 0;
            fitFactorWarning = false;
            // Default ambient limits of 100000 for both mask classes, the same value applied on
            // both X and Y.
            ambientMax = new Point(100000, 100000);

            hideIdNumber = false;

            InitializeComponent();

            unitNumber = 0;
        }

        /// <summary>
        /// Main constructor; the warning settings are stored before InitializeComponent and the
        /// instrument for the given unit is looked up right after, so the control is tied to one
        /// station from the start.
        /// </summary>
        public FitTestControl(int unitNumber, bool FitFactorWarning, int FitFactorWarningLevel, Point AmbientMax, bool HideIdNumber = false)
        {
            fitFactorWarningLevel = FitFactorWarningLevel;
            fitFactorWarning = FitFactorWarning;
            ambientMax = AmbientMax;

            hideIdNumber = HideIdNumber;

            InitializeComponent();

            this.unitNumber = unitNumber;
            PortaCount = PortaCountManager.Instance.unit(unitNumber);

        }

        /// <summary>
        /// Hides Control.Left rather than overriding it; the setter records the raw value and
        /// routes placement through the virtual FtcLeft, so a subclass can shift where the control
        /// really lands. Callers holding a Control reference bypass this and set base.Left
        /// directly.
        /// </summary>
        public int Left
        {
            set { this.RawLeft = value; this.FtcLeft = value; }
            get { return this.FtcLeft; }
        }
        /// <summary>
        /// Same scheme as Left: RawTop keeps the requested value and FtcTop decides the actual
        /// base.Top.
        /// </summary>
        public int Top
        {
            set { this.RawTop = value; this.FtcTop = value; }
            get { return this.FtcTop; }
        }
        /// <summary>
        /// Base behaviour places the control exactly where asked; overrides may apply an offset.
        /// </summary>
        protected virtual int FtcLeft
        {
            set { base.Left = value; }
            get { return base.Left; }
        }
        protected virtual int FtcTop
        {
            set { base.Top = value; }
            get { return base.Top; }
        }

        /// <summary>
        /// Layout hook with no base behaviour; subclasses may resize or move themselves from the
        /// display area size and the number of station controls.
        /// </summary>
        public virtual void RepositionControl(int displayAreaHeight, int displayAreaWidth, int numberOfControls)
        {
            //There's nothing to see here folks; move on.
        }

        /// <summary>
        /// Base behaviour ignores numberOfControls and reports the current size for both minimum
        /// and optimal layout.
        /// </summary>
        public virtual Size GetControlMinimumSize(int numberOfControls)
        {
            return new Size(this.Width, this.Height);
        }
        public virtual Size GetControlOptimalSize(int numberOfControls)
        {
            return new Size(this.Width, this.Height);
        }
        public virtual int MinimumHeight
        {
            get { return this.MinimumSize.Height; }
        }
        /// <summary>
        /// Reports MaximumSize.Height as the optimal height, so with no maximum set this is 0.
        /// </summary>
        public virtual int OptimalHeight
        {
            get { return this.MaximumSize.Height; }
        }

        #region Properties
        /// <summary>
        /// Assigning a new list rebuilds the people combo immediately, keeping the previously
        /// selected person if their display text is still found.
        /// </summary>
        public List<FitTestData.PersonRecord> PeopleList
        {
            get { return peopleList; }
            set
            {
                peopleList = value;
                PopulatePeopleList();
            }
        }
        /// <summary>
        /// Assigning a record repopulates the custom labels, combos and sort choices; a null record
        /// is stored but leaves the display untouched.
        /// </summary>
        public FitTestData.CustomFieldRecord CustomFieldRecord
        {
            get { return customFieldRecord; }
            set
            {
                customFieldRecord = value;
                UpdateCustomFields();
            }
        }
        public List<FitTestData.MaskRecord> MaskList
        {
            get { return maskList; }
            set
            {
                maskList = value;
                PopulateMaskList();
            }
        }

        public List<string> MaskSizeList
        {
            get { return maskSizeList; }
            set
            {
                maskSizeList = value;
                PopulateMaskSizeList();
            }
        }
        /// <summary>
        /// Public entry point to re-run the readiness check after outside state, such as the
        /// daily-check flag, has changed.
        /// </summary>
        public void UpdateFields()
        {
            DoFlightCheck();
        }

       
        /// <summary>
        /// Applies the custom field definitions; Activate adds the five fixed sort keys first, so
        /// the four custom labels appended here become sort indices 5 to 8, matching cases 5 to 8
        /// in SetPeopleListSort.
        /// </summary>
        private void UpdateCustomFields()
        {
            if (customFieldRecord != null)
            {
                // The sort choices get the raw labels, while the field labels below get trimmed
                // text.
                PeopleSortSelection.Items.Add(customFieldRecord.CustomLabel1);
                PeopleSortSelection.Items.Add(customFieldRecord.CustomLabel2);
                PeopleSortSelection.Items.Add(customFieldRecord.CustomLabel3);
                PeopleSortSelection.Items.Add(customFieldRecord.CustomLabel4);

                Custom1Label.Text = customFieldRecord.CustomLabel1.Trim();
                Custom2Label.Text = customFieldRecord.CustomLabel2.Trim();
                Custom3Label.Text = customFieldRecord.CustomLabel3.Trim();
                Custom4Label.Text = customFieldRecord.CustomLabel4.Trim();

                // Company and Location are cleared and refilled here too, since their choice lists
                // come from the same record.
                Custom1Combo.Items.Clear();
                Custom2Combo.Items.Clear();
                Custom3Combo.Items.Clear();
                Custom4Combo.Items.Clear();
                CompanyCombo.Items.Clear();
                LocationCombo.Items.Clear();

                Custom1Combo.Items.AddRange(customFieldRecord.CustomData1.ToArray());
                Custom2Combo.Items.AddRange(customFieldRecord.CustomData2.ToArray());
                Custom3Combo.Items.AddRange(customFieldRecord.CustomData3.ToArray());
                Custom4Combo.Items.AddRange(customFieldRecord.CustomData4.ToArray());
                CompanyCombo.Items.AddRange(customFieldRecord.Companies.ToArray());
                LocationCombo.Items.AddRange(customFieldRecord.Locations.ToArray());

                // A custom field is disabled only when its label is blank and it has no choices;
                // for example a blank label with two choices stays enabled, as does a named label
                // with none. The result is also kept in customNEnabled for
                // UpdateTestSubjectDisplay.
                Custom1Combo.Enabled = custom1Enabled = (!(Custom1Label.Text == string.Empty && Custom1Combo.Items.Count == 0));
                Custom2Combo.Enabled = custom2Enabled = (!(Custom2Label.Text == string.Empty && Custom2Combo.Items.Count == 0));
                Custom3Combo.Enabled = custom3Enabled = (!(Custom3Label.Text == string.Empty && Custom3Combo.Items.Count == 0));
                Custom4Combo.Enabled = custom4Enabled = (!(Custom4Label.Text == string.Empty && Custom4Combo.Items.Count == 0));
            }
        }


        #endregion Properties
        #region Methods
        /// <summary>
        /// Brings the station into service; the order matters: sort choices exist before
        /// SelectedIndex 0 is set, the instrument is fetched before Reset and DoFlightCheck read
        /// it, and the mask list is built before the person list.
        /// </summary>
        public void Activate()
        {
            PeopleSortSelection.Items.Clear();
            PeopleSortSelection.Items.Add(GetString("Last Name"));
            PeopleSortSelection.Items.Add(GetString("First Name"));
            PeopleSortSelection.Items.Add(GetString("ID Number"));
            PeopleSortSelection.Items.Add(GetString("Company"));
            PeopleSortSelection.Items.Add(GetString("Location"));

            UpdateCustomFields();

            // Refetches the instrument for this unit, which also covers controls built with the
            // parameterless constructor.
            PortaCount = PortaCountManager.Instance.unit(unitNumber);

            // Caption is the translated "PERSON" text followed by the one-based station number, so
            // unit 0 is shown as 1.
            MainGroupBox.Text = string.Format("{0} {1}", testSubjectText.Translate(), unitNumber + 1);

            // Live readouts stay hidden until a test is Running, where ManageFieldStates shows
            // them.
            AmbientConcLabel.Visible = AmbientConcValue.Visible = MaskConcLabel.Visible = MaskConcValue.Visible = ProgressBarControl.Visible = false;

            // Due date cannot be set earlier than now; the initial value comes from the protocol's
            // retest interval, or now when no protocol is set yet.
            DueDatePicker.MinDate = DateTime.Now;
            DueDatePicker.Value = CalculateRetestDate(DateTime.Now);

            PopulateMaskList();
            PeopleSortSelection.SelectedIndex = 0;
            PopulatePeopleList();
            // Starts with no person selected, so Reset and DoFlightCheck below settle the station
            // into NotSelected or Disabled.
            PeopleRecordList.SelectedIndex = -1;
            Reset();
            DoFlightCheck();
            // Hooks validation last, after the fields have been filled, so the initial population
            // is not checked.
            subscribeInputFieldsToCommonEventHandler();
        }

        /// <summary>
        /// Text fields share one pair of handlers: Validating rejects markup characters, Validated
        /// normalises the text and copies it into the record. MaskSizeCombo gets only the
        /// Validating check, so its text is not trimmed or uppercased here.
        /// </summary>
        private void subscribeInputFieldsToCommonEventHandler()
        {
            this.CompanyCombo.Validated += new EventHandler(this.InputField_Validated);
            this.LocationCombo.Validated += new EventHandler(this.InputField_Validated);
            this.Custom1Combo.Validated += new EventHandler(this.InputField_Validated);
            this.Custom2Combo.Validated += new EventHandler(this.InputField_Validated);
            this.Custom3Combo.Validated += new EventHandler(this.InputField_Validated);
            this.Custom4Combo.Validated += new EventHandler(this.InputField_Validated);
            this.PeopleNoteTextBox.Validated += new EventHandler(this.InputField_Validated);
            
            this.CompanyCombo.Validating += new System.ComponentModel.CancelEventHandler(this.InputField_Validating);
            this.LocationCombo.Validating += new System.ComponentModel.CancelEventHandler(this.InputField_Validating);
            this.Custom1Combo.Validating += new System.ComponentModel.CancelEventHandler(this.InputField_Validating);
            this.Custom2Combo.Validating += new System.ComponentModel.CancelEventHandler(this.InputField_Validating);
            this.Custom3Combo.Validating += new System.ComponentModel.CancelEventHandler(this.InputField_Validating);
            this.Custom4Combo.Validating += new System.ComponentModel.CancelEventHandler(this.InputField_Validating);
            this.PeopleNoteTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.InputField_Validating);
            this.MaskSizeCombo.Validating += new System.ComponentModel.CancelEventHandler(this.InputField_Validating);
        }

        /// <summary>
        /// Blocks leaving a field whose text contains '&lt;', '&gt;' or '&amp;'; setting Cancel
        /// keeps focus in the field until the text is corrected, after the warning dialog closes.
        /// </summary>
        private void InputField_Validating(object sender, System.ComponentModel.CancelEventArgs e) 
        {
            Control ctrl = sender as Control;
            var isMatch = Regex.IsMatch(ctrl.Text, filter);
            if (isMatch) 
            {
                MessageBox.Show(this, GetString("ILLEGAL_CHAR_WARNING"), GetString("WARNING_NORMAL"));
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Runs once a field passes validation: trims and uppercases it, so " acme co " becomes
        /// "ACME CO", then pushes all field values into the selected record.
        /// </summary>
        private void InputField_Validated(object sender, EventArgs e)
        {
            Control ctrl = sender as Control;

            if (ctrl != null) 
            {
                ctrl.Text = ctrl.Text.Trim().ToUpper();
            }

            updateFitTestRecordFromFields();
        }
        
        /// <summary>
        /// Handles one status report from the instrument. It returns at once without a protocol or
        /// mask, since the ambient limit and exercise count depend on them. It updates the progress
        /// bar and phase text, latches warnings, colours each exercise up to the current one and,
        /// when the done flag is set, scores and records the finished test. Several branches set
        /// fitTestDoneFlag and the overall status on the passed object, so later steps in this call
        /// treat the test as finished.
        /// </summary>
        public virtual void testStatusUpdate(FitTestStatus status)
        {
            if ((protocol == null) || (selectedMask == null))
            {
                return;
            }

            // N95-class masks use ambientMax.X as the high-ambient limit, all others ambientMax.Y.
            int ambientMaxValue = selectedMask.N95Class ? ambientMax.X : ambientMax.Y;

            // int.Parse throws if the exercise number is missing or not an integer; the progress
            // percent below falls back to 0 instead.
            int testNumber = int.Parse(status.fitTestExersizeNumber, culture);
            int percent = 0;
            int.TryParse(status.fitTestProgressPercent, NumberStyles.Integer, culture, out percent);
            ProgressBarControl.Value = percent;
            // During ambient phases only the ambient reading is meaningful, so the mask reading is
            // blanked.
            if ((status.fitTestStatus == "AMBIENT_PURGE") || (status.fitTestStatus == "AMBIENT_SAMPLE"))
            {
                AmbientConcValue.Text = GetfloatToIntString(status.fitTestAmbConc);
                MaskConcValue.Text = string.Empty;
            }
            int seconds = 0;
            int totalSeconds = 0;
            int.TryParse(status.fitTestSeconds, out seconds);
            int.TryParse(status.fitTestTotalSeconds, out totalSeconds);
            // Elapsed seconds are capped at the total, so a report of 95 of 90 seconds shows
            // "90/90".
            seconds = Math.Min(seconds, totalSeconds);
            ProgressBarControl.Text = string.Format("{0}/{1} {2}", seconds, totalSeconds, "SEC_ABBREV".Translate());
            // Maps the phase string to a running status label; any phase not listed, including
            // error phases, shows the generic testing text until the done handling below replaces
            // it.
            switch (status.fitTestStatus)
            {
                case "AMBIENT_PURGE":
                    {
                        SetFTResultStatus(FTResultStatus.FTStatusTestingAmbientPurge, 0);
                        break;
                    }
                case "AMBIENT_SAMPLE":
                    {
                        SetFTResultStatus(FTResultStatus.FTStatusTestingAmbientSample, 0);
                        break;
                    }
                case "MASK_PURGE":
                    {
                        SetFTResultStatus(FTResultStatus.FTStatusTestingMaskPurge, 0);
                        break;
                    }
                case "MASK_SAMPLE":
                    {
                        SetFTResultStatus(FTResultStatus.FTStatusTestingMaskSample, 0);
                        break;
                    }
                default:
                    {
                        SetFTResultStatus(FTResultStatus.FTStatusTesting, 0);
                        break;
                    }
            }

            // The ambient reading at the first mask purge of exercise 0 decides high ambient for
            // the whole test; for example with a limit of 5000, a reading of "5200.7" gives 5200
            // and sets the latch.
            if (testNumber == 0 && status.fitTestStatus == "MASK_PURGE")
            {
                lastAmbient = (int)float.Parse(status.fitTestAmbConc, culture);
                if (lastAmbient >= ambientMaxValue)//if first ambient is high turn on the high ambient
                {
                    highAmbient = true;
                }
            }
            // Re-requested on every report once latched; SetPortaCountStatusDisplay ignores
            // repeats, so the banner changes only the first time.
            if (highAmbient == true)//High ambient banner
            {
                SetPortaCountStatusDisplay(PCStatus.PCStatusHighAmbient);
            }
            if (status.lowAlcoholWarning)
            {
                SetPortaCountStatusDisplay(PCStatus.PCStatusLowAlcohol);
            }

            // A data error ends the test: marking it done with overall status IDLE sends it down
            // the failure path below, where the unchanged DATA_ERROR phase selects the Stopped
            // result.
            if (status.fitTestStatus == "DATA_ERROR")
            {
                SetPortaCountStatusDisplay(PCStatus.PCStatusDataError);
                status.fitTestDoneFlag = true;
                status.fitTestOverallStatus = "IDLE";
            }

            if (status.fitTestStatus == "MODULE_SPECIFIC_ERROR")
            {
                // This error code is defined in the communcations module for the specific instrument that
                // we are currently using. We use this special error return as a mechanism that
                // allows us to add specific return error codes to instruments that have their
                // own communication module without having to re-work the entire FitTestGUI module
                // or other interface modules. What it means is a module specific error is present
                // we don't know what it is, but the string in 'fitTestError' has the code.
                // Hence we extract this code, and based on whatever unique information exists in
                // the instrument specific communications module.

                moduleSpecificErrorString = status.fitTestError;
                SetPortaCountStatusDisplay(PCStatus.PCStatusModuleError);
                status.fitTestDoneFlag = true;
                // Both the phase and overall status become IDLE, so the exercise loop below skips
                // every row and the test is scored as not passed.
                status.fitTestStatus = status.fitTestOverallStatus = "IDLE";
            }

            int numberExercises = protocol.NumberOfExercises;
            // Rows up to the current exercise number are refreshed on every report; later rows
            // keep their waiting colour. Nothing is refreshed while the phase is IDLE.
            for (int ii = 0; ii < numberExercises; ii++)
            {
                if (testNumber >= ii && status.fitTestStatus != "IDLE")
                {
                    // The current exercise while its own status is still IDLE is the one in
                    // progress: it shows live concentrations and the active colour, or, if the
                    // test ended during it, a cleared fit factor and the waiting colour.
                    if ((status.ExerciseStatus[ii].Status == "IDLE") && (testNumber == ii))
                    {
                        AmbientConcValue.Text = GetfloatToIntString(status.fitTestAmbConc);
                        MaskConcValue.Text = GetfloatToIntString(status.fitTestMaskConc);

                        if (!status.fitTestDoneFlag)
                        {
                            ExStatus[ii].BackColor = ExFF[ii].BackColor = FitTestGUIConstants.ActiveColor;
                            ExStatus[ii].ForeColor = ExFF[ii].ForeColor = Color.Black;
                            // Scrolls only when a higher exercise becomes active, so repeated
                            // reports for the same exercise do not keep pulling the panel back.
                            if (currentExerciseNumber < testNumber)
                            {
                                currentExerciseNumber = testNumber;
                                ExercisePanel.ScrollControlIntoView(ExStatus[ii]);
                            }
                        }
                        else
                        {
                            ExFF[ii].Text = string.Empty;
                            ExStatus[ii].BackColor = ExFF[ii].BackColor = FitTestGUIConstants.WaitColor;
                            ExStatus[ii].ForeColor = ExFF[ii].ForeColor = Color.Black;
                        }
                    }
                    else
                    {
                        // Finished or excluded exercises show their result and colour through the
                        // shared row renderer.
                        updateExerciseStatusDisplay(status, ii);
                    }
                }
            }
            // Scoring runs once the done flag is set, whether the instrument set it or one of the
            // error branches above did.
            if (status.fitTestDoneFlag == true)
            {
                // The test is done. Set the current exercise status to whatever
                // these are. If there was an error or if the test is to terminate
                // rapidly do not move this status to complete as this may skew the
                // database or any saved information regarding to the user.

                ProgressBarControl.Value = ProgressBarControl.Maximum;
                testDone = true;

                OverallStatus.ForeColor = Color.Black;

                // Field values are copied into the record first, so the saved person and mask data
                // match what is on screen when the result is stored.
                updateFitTestRecordFromFields();
                int ii = 0;
                double testValue = 0;
                // Parses the overall fit factor and truncates it, so "1234.9" gives 1234;
                // unparseable text gives 0, and the result is then clamped to 0 to 999000.
                if (double.TryParse(status.fitTestOverallFitFactor, System.Globalization.NumberStyles.Any, culture, out testValue))
                {
                    overallFF = (int)testValue;
                }
                else
                {
                    overallFF = 0;
                }

                if (overallFF < 0)
                {
                    overallFF = 0;
                }
                else if (overallFF > 999000)
                {
                    overallFF = 999000;
                }

                ii = 0;
                // Every exercise's fit factor and pass flag go into the record, excluded ones
                // included; only their on-screen rows are left as drawn. GetfloatToIntString
                // truncates, so "85.6" is stored as 85.
                for (; ii < protocol.NumberOfExercises; ii++)
                {
                    if (status.ExerciseStatus[ii].Exclude != "true")
                    {
                        updateExerciseStatusDisplay(status, ii);
                    }
                    selectedFitTestResult.Result[ii].FitFactor = int.Parse(GetfloatToIntString(status.ExerciseStatus[ii].FitFactor), culture);
                    selectedFitTestResult.Result[ii].Passed = (status.ExerciseStatus[ii].Status == "PASS");
                }

                float slowestFF = 0F;
                // Suspicious-result check: with warnings on, an overall fit factor at or above the
                // level alerts at once; otherwise the loop below stops at the first exercise whose
                // truncated fit factor reaches the level. For example with level 10000, overall
                // 500 and exercise values "200" and "12000", the second exercise raises the alert.
                bool exFFAlert = (overallFF >= fitFactorWarningLevel && fitFactorWarning);	// Alert if the overall or any one of the exercise results reaches the warning level.

                if (overallFF < fitFactorWarningLevel || !fitFactorWarning)
                {
                    // The overall is not within the parameters desired.
                    // Check if the exercise warning limits are within the 
                    // parameters desired.

                    ii = 0;
                    while (exFFAlert == false && ii < numberExercises)
                    {
                        exFFAlert = (float.TryParse(status.ExerciseStatus[ii].FitFactor, System.Globalization.NumberStyles.Any, culture, out slowestFF) && (int)slowestFF >= fitFactorWarningLevel) && fitFactorWarning;
                        ii++;
                    }
                }

                //Display the overall status

                if (status.fitTestOverallStatus == "PASS")
                {
                    testPassed = true;
                    if (exFFAlert)
                    {
                        SetFTResultStatus(FTResultStatus.FTStatusPerfectTest, overallFF);
                    }
                    else
                    {
                        SetFTResultStatus(FTResultStatus.FTStatusPassed, overallFF);
                    }
                }
                else if ((status.fitTestOverallStatus == "FAIL") || (status.fitTestOverallStatus == "IDLE"))
                {
                    testPassed = false;
                    if (status.terminateExerciseFail == true)
                    {
                        SetFTResultStatus(FTResultStatus.FTStatusExFailed, overallFF);
                    }
                    else if (status.terminateOverallFF == true)
                    {
                        SetFTResultStatus(FTResultStatus.FTStatusFFUnachievable, overallFF);
                    }
                    else if (status.lowParticleWarning == true)
                    {
                        SetFTResultStatus(FTResultStatus.FTStatusLowParticle, overallFF);
                        SetPortaCountStatusDisplay(PCStatus.PCStatusLowParticle);
                    }
                    else if (status.fitTestStatus == "DATA_ERROR")
                    {
                        SetFTResultStatus(FTResultStatus.FTStatusStopped, overallFF);
                    }
                    else
                    {
                        SetFTResultStatus(FTResultStatus.FTStatusFailed, overallFF);
                    }
                    ProgressBarControl.Value = 0;
                }

                // The record gets the final scored values, with the test time taken now and the
                // retest date from the picker as it currently stands.
                selectedFitTestResult.TestPassed = testPassed;

                selectedFitTestResult.OverallFitFactor = GetOverallStatus();
                selectedFitTestResult.TestPassed = TestPassed;
                selectedFitTestResult.TestDateTime = System.DateTime.Now;
                selectedFitTestResult.RetestDueDate = this.DueDatePicker.Value;
                selectedFitTestResult.PortaCountStatus = (int)PortaCountStatusFlag;
            }
        }

        /// <summary>
        /// Renders one exercise row from its reported status. Excluded rows show "Excl." with the
        /// pass colour; PASS rows show the fit factor, in the alert colour when warnings are on and
        /// the value reaches the warning level; FAIL rows use the fail colour; any other status
        /// leaves the row unchanged.
        /// </summary>
        private void updateExerciseStatusDisplay(FitTestStatus status, int exerciseIndex)
        {
            if (status.ExerciseStatus[exerciseIndex].Exclude == "true")
            {
                ExStatus[exerciseIndex].Text = string.Format("{0}. {1}", exerciseIndex + 1, protocol.Exercise[exerciseIndex].Name.Translate());
                ExFF[exerciseIndex].Text = "Excl.".Translate();
                ExStatus[exerciseIndex].BackColor = ExFF[exerciseIndex].BackColor = FitTestGUIConstants.PassColor;
                ExStatus[exerciseIndex].ForeColor = Color.Black;
                ExFF[exerciseIndex].ForeColor = Color.Black;
            }
            else
            {
                float ff = 0;
                bool exFFAlert = false;	// Alert if the exercise result reaches the warning level.
                if (status.ExerciseStatus[exerciseIndex].Status == "PASS")
                {
                    ff = 0;

                    exFFAlert = fitFactorWarning
                        && (float.TryParse(status.ExerciseStatus[exerciseIndex].FitFactor, System.Globalization.NumberStyles.Any, culture, out ff))
                        && !((int)ff < fitFactorWarningLevel);

                    ExStatus[exerciseIndex].Text =
                        string.Format("{0}. {1}", exerciseIndex + 1, status.ExerciseStatus[exerciseIndex].Name.Translate());
                    ExFF[exerciseIndex].Text =
                        string.Format("{0}", GetFitFactorDisplayString(status.ExerciseStatus[exerciseIndex].FitFactor, selectedMask.N95Class));
                    ExFF[exerciseIndex].BackColor = ExStatus[exerciseIndex].BackColor = exFFAlert ? FitTestGUIConstants.AlertColor : FitTestGUIConstants.PassColor;
                    ExFF[exerciseIndex].ForeColor = Color.Black;
                    ExStatus[exerciseIndex].ForeColor = Color.Black;

                    if (exFFAlert)
                    {
                        SetPortaCountStatusDisplay(PCStatus.PCStatusSuspiciousFF);
                    }
                    // A negative fit factor is treated as corrupt data: the row turns to the fail
                    // colour, a data error is flagged and the passed status is marked done and
                    // IDLE, so the caller scores it as not passed.
                    if (ff < 0)
                    {
                        ExFF[exerciseIndex].BackColor = ExStatus[exerciseIndex].BackColor = FitTestGUIConstants.FailColor;
                        SetPortaCountStatusDisplay(PCStatus.PCStatusDataError);
                        status.fitTestDoneFlag = true;
                        status.fitTestOverallStatus = "IDLE";
                    }
                }
                else if (status.ExerciseStatus[exerciseIndex].Status == "FAIL")
                {
                    ExStatus[exerciseIndex].Text =
                        string.Format("{0}. {1}", exerciseIndex + 1, status.ExerciseStatus[exerciseIndex].Name.Translate());
                    ExFF[exerciseIndex].Text =
                        string.Format("{0}", GetFitFactorDisplayString(status.ExerciseStatus[exerciseIndex].FitFactor, selectedMask.N95Class));
                    ExFF[exerciseIndex].BackColor = ExStatus[exerciseIndex].BackColor = FitTestGUIConstants.FailColor;
                    ExFF[exerciseIndex].ForeColor = Color.Black;
                    ExStatus[exerciseIndex].ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// Clears exercise rows and the previous result, then arms the station: Ready or Stopped
        /// become Running, while NotSelected, NotReady or Disabled become Disabled. A call while
        /// Running leaves the state as it is.
        /// </summary>
        public virtual void StartTest()
        {
            ResetExercise();
            testDone = testPassed = false;
            overallFF = 0;
            highAmbient = false;
            if (readyStatus == FTReadyStatus.Running)
            {
                return;
            }
            if (readyStatus == FTReadyStatus.Ready || readyStatus == FTReadyStatus.Stopped)
            {
                readyStatus = FTReadyStatus.Running;
            }
            else
            {
                readyStatus = FTReadyStatus.Disabled;
            }
            ManageFieldStates();
            currentExerciseNumber = -1;
        }
        /// <summary>
        /// Moves a Running station to Stopped; if a test phase was still displayed, the overall
        /// label changes to the stopped style, while a final result already shown is kept. Other
        /// states only refresh the field locks.
        /// </summary>
        public virtual void StopTest()
        {
            if (readyStatus == FTReadyStatus.Stopped)
            {
                return;
            }
            if (readyStatus == FTReadyStatus.Running)
            {
                readyStatus = FTReadyStatus.Stopped;
                if (fitTestResultStatus == FTResultStatus.FTStatusTesting
                    || fitTestResultStatus == FTResultStatus.FTStatusTestingAmbientPurge
                    || fitTestResultStatus == FTResultStatus.FTStatusTestingAmbientSample
                    || fitTestResultStatus == FTResultStatus.FTStatusTestingMaskPurge
                    || fitTestResultStatus == FTResultStatus.FTStatusTestingMaskSample)
                {
                    SetFTResultStatus(FTResultStatus.FTStatusStopped, 0);
                }
            }
            ManageFieldStates();
        }
        /// <summary>
        /// Prepares the same person and mask for another test: rows and flags are cleared and the
        /// station returns to Stopped, which DoFlightCheck keeps rather than promoting to Ready.
        /// From Disabled it instead does a full Reset back to NotSelected.
        /// </summary>
        public virtual void RedoTest()
        {
            ResetExercise();

            testDone = testPassed = false;
            overallFF = 0;
            highAmbient = false;

            if (readyStatus == FTReadyStatus.Disabled)
            {
                Reset();
                readyStatus = FTReadyStatus.NotSelected;
                DoFlightCheck();
            }
            else
            {
                readyStatus = FTReadyStatus.Stopped;
                ManageFieldStates();
            }
        }
        /// <summary>
        /// Drops the selected record and person text, clears exercise rows and instrument history,
        /// reloads the size choices and re-runs the readiness check, which ends in NotSelected or
        /// Disabled.
        /// </summary>
        public virtual void Reset()
        {
            selectedFitTestResult = null;
            PeopleRecordList.Text = string.Empty;
            ResetExercise();
            PopulateMaskSizeList();
            DoFlightCheck();
        }

        #region Custom Event Handling

        /// <summary>
        /// Events raised by the control: ErrorReport from OnErrorEvent, ReadyStatusChanged after
        /// every DoFlightCheck, PersonRecordChanged when a person's edits are saved, and the two
        /// Request events synchronously, so a handler can fill in the new person or respirator
        /// before the call returns.
        /// </summary>
        public event EventHandler<EventArgs> ErrorReport;
        public event EventHandler<MaskSelectionChangedEventArgs> MaskSelectionChanged;
        public event EventHandler<ReadyStatusChangedEventArgs> ReadyStatusChanged;
        public event EventHandler<PersonRecordChangedEventArgs> PersonRecordChanged;
        public event EventHandler<RequestAddNewPersonChangedEventArgs> RequestAddNewPerson;
        public event EventHandler<RequestAddNewRespiratorChangedEventArgs> RequestAddNewRespirator;

        #endregion Custom Event Handling

        #endregion Methods
        #region Properties

        /// <summary>
        /// Always reports that the control needs a refresh.
        /// </summary>
        public bool ControlNeedsRefresh { get { return true; } }

        public int FitFactorWarningLevel { get { return fitFactorWarningLevel; } set { fitFactorWarningLevel = value; } }
        public bool FitFactorWarning { get { return fitFactorWarning; } set { fitFactorWarning = value; } }
        public Point AmbientMax { get { return ambientMax; } set { ambientMax = value; } }
        public bool TestPassed { get { return testPassed; } set { testPassed = value; } }
        public bool TestDone { get { return testDone; } set { testDone = value; } }
        public bool DailyCheckIsCurrent { get { return dailyCheckIsCurrent; } set { dailyCheckIsCurrent = value; } }
        /// <summary>
        /// The setter stores the mask without raising MaskSelectionChanged or re-running
        /// DoFlightCheck, unlike a selection made through OnMaskChanged.
        /// </summary>
        public FitTestData.MaskRecord SelectedMask { get { return selectedMask; } set { selectedMask = value; } }
        public PCStatus PortaCountStatusFlag { get { return portaCountStatusFlag; } }
        public FTReadyStatus ReadyStatus { get { return readyStatus; } }
        /// <summary>
        /// Reading this copies the current field values into the record first, so callers get the
        /// on-screen edits; it returns null when no person is selected.
        /// </summary>
        public FitTestData.FitTestDataRecord FitTestResultRecord { get { this.updateFitTestRecordFromFields(); return selectedFitTestResult; } }
        #endregion Properties

        #endregion Standard Methods

        #region Additional Methods

        public int GetOverallStatus()
        {
            return overallFF;
        }
        /// <summary>
        /// Shows one row per protocol exercise in the fixed set of twelve slots, labelled
        /// one-based, for example "3. " followed by the translated exercise name; excluded
        /// exercises show "Excl." in their fit factor slot. Without a protocol the rows are left as
        /// they are.
        /// </summary>
        public virtual void UpdateExerciseFieldVisibility()
        {
            if (protocol == null)
            {
                return;
            }
            int numberExercises = protocol.NumberOfExercises;

            for (int i = 0; i < 12; i++)
            {
                bool visible = (numberExercises > i);
                ExFF[i].Visible = ExStatus[i].Visible = visible;
                string entry = visible ? string.Format("{0}. {1}", i + 1, protocol.Exercise[i].Name.Translate()) : "";
                ExStatus[i].Text = entry;
                entry = string.Format("{0}", protocol.Exercise[i].Exclude ? "Excl.".Translate() : string.Empty);
                ExFF[i].Text = entry;
            }
        }



        /// <summary>
        /// Installs the test protocol and instrument capabilities; the retest date and exercise
        /// rows are recalculated from it, the mask list is rebuilt only when asked, since N95
        /// availability changes its display text, and readiness is rechecked because a protocol is
        /// required for Ready.
        /// </summary>
        public virtual void SetProtocolParameters(FitTestData.ProtocolRecord protocol, bool N95Available, bool N99Available, bool refreshMask)
        {
            this.protocol = protocol;
            this.n95Available = N95Available;
            this.n99Available = N99Available;
            SetDueDate(CalculateRetestDate(System.DateTime.Now));
            UpdateExerciseFieldVisibility();
            if (refreshMask)
            {
                PopulateMaskList();
            }
            DoFlightCheck();
        }
        #endregion Additional Methods

        #region Protected Methods
        /// <summary>
        /// Returns the translated text for a key through the Translate extension.
        /// </summary>
        protected string GetString(string toTranslate)
        {
            return toTranslate.Translate();
        }


        protected virtual void SetDueDate(DateTime time)
        {
            DueDatePicker.Value = time;
        }

        protected void ClearFTResultStatus()
        {
            SetFTResultStatus(FTResultStatus.FTStatusIdle, 0);
        }

        /// <summary>
        /// Records the result status and styles the OverallStatus label to match. In-progress and
        /// idle states use white, normal font and a disabled label; final states use pass, fail or
        /// alert colours with the underlined font and an enabled label. The pass, fail, suspicious
        /// and unachievable cases format the fit factor with the selected mask's N95 class, so
        /// selectedMask must be set.
        /// </summary>
        protected void SetFTResultStatus(FTResultStatus ftResultStatus, int overallFitFactor)
        {
            this.fitTestResultStatus = ftResultStatus;
            switch (ftResultStatus)
            {
                case FTResultStatus.FTStatusIdle:
                    {
                        OverallStatus.BackColor = Color.White;
                        OverallStatus.ForeColor = Color.Black;
                        OverallStatus.Text = string.Empty;
                        OverallStatus.Font = statusNormalFont;
                        OverallStatus.Enabled = false;
                        break;
                    }
                case FTResultStatus.FTStatusTesting:
                    {
                        OverallStatus.BackColor = Color.White;
                        OverallStatus.ForeColor = Color.Black;
                        OverallStatus.Text = string.Format("{0}...", GetString("TESTING"));
                        OverallStatus.Font = statusNormalFont;
                        OverallStatus.Enabled = false;
                        break;
                    }
                case FTResultStatus.FTStatusPassed:
                    {
                        OverallStatus.BackColor = FitTestGUIConstants.PassColor;
                        OverallStatus.ForeColor = Color.Black;
                        OverallStatus.Text = string.Format("{0}: {1} {2}", GetString("PASS"), 
                                            GetString("OVERALL_FIT_FACTOR"), GetFitFactorDisplayString(overallFitFactor.ToString(), this.selectedMask.N95Class));
                        OverallStatus.Font = statusUnderlineFont;
                        OverallStatus.Enabled = true;
                        break;
                    }
                case FTResultStatus.FTStatusFailed:
                    {
                        OverallStatus.BackColor = FitTestGUIConstants.FailColor;
                        OverallStatus.ForeColor = Color.Black;
                        OverallStatus.Text = string.Format("{0}: {1} {2}", GetString("FAIL"),
                                          GetString("OVERALL_FIT_FACTOR"), GetFitFactorDisplayString(overallFitFactor.ToString(), this.selectedMask.N95Class));
                        OverallStatus.Font = statusUnderlineFont;
                        OverallStatus.Enabled = true;
                        break;
                    }
				// Suspicious result: same text as a pass, but in the alert colour.
				case FTResultStatus.FTStatusPerfectTest:
					{
						OverallStatus.BackColor = FitTestGUIConstants.AlertColor;
						OverallStatus.ForeColor = Color.Black;
						OverallStatus.Text = string.Empty;
						OverallStatus.Text = string.Format("{0}: {1} {2}", GetString("PASS"), GetString("OVERALL_FIT_FACTOR"), GetFitFactorDisplayString(overallFitFactor.ToString(), this.selectedMask.N95Class));
						OverallStatus.Font = statusUnderlineFont;
						OverallStatus.Enabled = true;
						break;
					}
				case FTResultStatus.FTStatusFFUnachievable:
                    {
                        OverallStatus.BackColor = FitTestGUIConstants.FailColor;
                        OverallStatus.ForeColor = Color.Black;
                        OverallStatus.Text = string.Format("{0}: {1} {2}", GetString("FAIL"), GetString("OVERALL_FIT_FACTOR"), GetFitFactorDisplayString(overallFitFactor.ToString(), this.selectedMask.N95Class));
                        OverallStatus.Font = statusUnderlineFont;
                        OverallStatus.Enabled = true;
                        break;
                    }
                // The exercise-fail text shows the raw integer fit factor, without the N95 "200+"
                // capping used by the other result texts.
                case FTResultStatus.FTStatusExFailed:
                    {
                        OverallStatus.BackColor = FitTestGUIConstants.FailColor;
                        OverallStatus.ForeColor = Color.Black;
                        OverallStatus.Text = string.Format("{0}: {1} {2}", GetString("FAIL"),
                                          GetString("OVERALL_FIT_FACTOR"), overallFitFactor);
                        OverallStatus.Font = statusUnderlineFont;
                        OverallStatus.Enabled = true;
                        break;
                    }
                case FTResultStatus.FTStatusLowParticle:
                    {
                        OverallStatus.BackColor = FitTestGUIConstants.FailColor;
                        OverallStatus.ForeColor = Color.Black;
                        OverallStatus.Text = string.Format("{0}", GetString("TEST_STOPPED"));
                        OverallStatus.Font = statusUnderlineFont;
                        OverallStatus.Enabled = true;
                        break;
                    }
                case FTResultStatus.FTStatusError:
                    {
                        OverallStatus.BackColor = FitTestGUIConstants.FailColor;
                        OverallStatus.ForeColor = Color.Black;
                        OverallStatus.Text = string.Format("{0}", GetString("ERROR"));
                        OverallStatus.Font = statusUnderlineFont;
                        OverallStatus.Enabled = true;
                        break;
                    }
                case FTResultStatus.FTStatusStopped:
                    {
                        OverallStatus.BackColor = FitTestGUIConstants.AlertColor;
                        OverallStatus.ForeColor = Color.Black;
                        OverallStatus.Text = GetString("TEST_STOPPED");
                        OverallStatus.Font = statusUnderlineFont;
                        OverallStatus.Enabled = true;
                        break;
                    }
                case FTResultStatus.FTStatusTestingAmbientPurge:
                    {
                        OverallStatus.BackColor = Color.White;
                        OverallStatus.ForeColor = Color.Black;
                        OverallStatus.Text = string.Format("{0}...", GetString("Ambient Purge"));
                        OverallStatus.Font = statusNormalFont;
                        OverallStatus.Enabled = false;
                        break;
                    }
                case FTResultStatus.FTStatusTestingAmbientSample:
                    {
                        OverallStatus.BackColor = Color.White;
                        OverallStatus.ForeColor = Color.Black;
                        OverallStatus.Text = string.Format("{0}...", GetString("Ambient Sample"));
                        OverallStatus.Font = statusNormalFont;
                        OverallStatus.Enabled = false;
                        break;
                    }
                case FTResultStatus.FTStatusTestingMaskPurge:
                    {
                        OverallStatus.BackColor = Color.White;
                        OverallStatus.ForeColor = Color.Black;
                        OverallStatus.Text = string.Format("{0}...", GetString("Mask Purge"));
                        OverallStatus.Font = statusNormalFont;
                        OverallStatus.Enabled = false;
                        break;
                    }
                case FTResultStatus.FTStatusTestingMaskSample:
                    {
                        OverallStatus.BackColor = Color.White;
                        OverallStatus.ForeColor = Color.Black;
                        OverallStatus.Text = string.Format("{0}...", GetString("Mask Sample"));
                        OverallStatus.Font = statusNormalFont;
                        OverallStatus.Enabled = false;
                        break;
                    }
                default:
                    {
                        OverallStatus.BackColor = Color.White;
                        OverallStatus.ForeColor = Color.Black;
                        OverallStatus.Text = string.Empty;
                        OverallStatus.Font = statusNormalFont;
                        OverallStatus.Enabled = false;
                        break;
                    }
            }
        }

        /// <summary>
        /// Shows a dialog explaining the current result status; the testing phases have no case and
        /// show nothing.
        /// </summary>
        protected virtual void DisplayOverallStatusMessage()
        {
            switch (fitTestResultStatus)
            {

				case FTResultStatus.FTStatusPerfectTest:
					{
						MessageBox.Show(this, GetString("FFSusWrn_Label1"), GetString("Test Status"));
						break;
					}
				case FTResultStatus.FTStatusIdle:
                    {
                        MessageBox.Show(this, GetString("OK"), GetString("Test Status"));
                        break;
                    }
                case FTResultStatus.FTStatusPassed:
                    {
						MessageBox.Show(this, GetString("TEST_COMPLETE_PASSED"), GetString("Test Status"));
						break;
					}
                case FTResultStatus.FTStatusFailed:
                    {
                        MessageBox.Show(this, GetString("TEST_COMPLETE_FAILED"), GetString("Test Status"));
                        break;
                    }
                case FTResultStatus.FTStatusFFUnachievable:
                    {
                        string testResultString = string.Format("{0}. {1}",
                           GetString("FIT_TEST_STOPPED"), GetString("OVERALL_FF_UNACHIEVABLE"));
                        MessageBox.Show(this, testResultString, GetString("Test Status"));
                        break;
                    }
                case FTResultStatus.FTStatusExFailed:
                    {
                        MessageBox.Show(this, GetString("EX_FF_BELOW_PASS"), GetString("Test Status"));
                        break;
                    }
                case FTResultStatus.FTStatusLowParticle:
                    {
                        MessageBox.Show(this, GetString("FT_STOP_LOW_AMBIENT"), GetString("Test Status"));
                        break;
                    }
                case FTResultStatus.FTStatusError:
                    {
                        MessageBox.Show(this, GetString("ERROR"), GetString("Test Status"));
                        break;
                    }
                case FTResultStatus.FTStatusStopped:
                    {
                        MessageBox.Show(this, GetString("FT_STOPPED"), GetString("Test Status"));
                        break;
                    }
            }
        }

        /// <summary>
        /// Draws an instrument status on the banner and records it in the history. A status not yet
        /// in pcStatusList is inserted at the front and drawn; a repeated status returns early
        /// unless it is OK or NotConnected, which always redraw. So once High Ambient has been
        /// shown, later repeats do not hide a newer Low Alcohol banner. The Hand cursor is set
        /// first and OK alone puts back the default.
        /// </summary>
        protected virtual void SetPortaCountStatusDisplay(PCStatus PortaCountStatusFlag)
        {
            PortaCountStatus.Cursor = Cursors.Hand;
            if (!pcStatusList.Contains(PortaCountStatusFlag))
            {
                pcStatusList.Insert(0, PortaCountStatusFlag);
            }
            else if (PortaCountStatusFlag != PCStatus.PCStatusOK && PortaCountStatusFlag != PCStatus.PCStatusNotConnected)
            {
                return;
            }
            switch (PortaCountStatusFlag)
            {
                case PCStatus.PCStatusOK:
                    {
                        PortaCountStatus.BackColor = FitTestGUIConstants.PassColor;
                        PortaCountStatus.ForeColor = Color.Black;
                        PortaCountStatus.Text = GetString("IDS_CONNECTED");
                        PortaCountStatus.Font = statusNormalFont;
                        PortaCountStatus.Cursor = Cursors.Default;
                        break;
                    }
                case PCStatus.PCStatusLowAlcohol:
                    {
                        PortaCountStatus.BackColor = FitTestGUIConstants.AlertColor;
                        PortaCountStatus.ForeColor = Color.Black;
                        PortaCountStatus.Text = string.Format("{0}", GetString("LOW_ALCOHOL"));
                        PortaCountStatus.Font = statusUnderlineFont;
                        break;
                    }
                case PCStatus.PCStatusHighAmbient:
                    {
                        PortaCountStatus.BackColor = FitTestGUIConstants.AlertColor;
                        PortaCountStatus.ForeColor = Color.Black;
                        PortaCountStatus.Text = string.Format("{0}", GetString("HIGH_AMBIENT_WARNING"));
                        PortaCountStatus.Font = statusUnderlineFont;
                        break;
                    }
                case PCStatus.PCStatusDataError:
                    {
                        PortaCountStatus.BackColor = FitTestGUIConstants.AlertColor;
                        PortaCountStatus.ForeColor = Color.Black;
                        PortaCountStatus.Text = string.Format("{0}", GetString("COMMUNICATION_ERROR"));
                        PortaCountStatus.Font = statusUnderlineFont;
                        break;
                    }
                case PCStatus.PCStatusLowParticle:
                    {
                        PortaCountStatus.BackColor = FitTestGUIConstants.AlertColor;
                        PortaCountStatus.ForeColor = Color.Black;
                        PortaCountStatus.Text = string.Format("{0}", GetString("PCR_LOW_PARTICLECOUNT_WARN"));
                        PortaCountStatus.Font = statusUnderlineFont;
                        break;
                    }
                case PCStatus.PCStatusNotConnected:
                    {
                        PortaCountStatus.BackColor = FitTestGUIConstants.AlertColor;
                        PortaCountStatus.ForeColor = Color.Black;
                        PortaCountStatus.Text = string.Format("{0}", GetString("IDS_DISCONNECTED"));
                        PortaCountStatus.Font = statusUnderlineFont;
                        break;
                    }
                case PCStatus.PCStatusNeedsDailyCheck:
                    {
                        PortaCountStatus.BackColor = FitTestGUIConstants.AlertColor;
                        PortaCountStatus.ForeColor = Color.Black;
                        PortaCountStatus.Text = string.Format("{0}", GetString("PortCount requires Daily check"));
                        PortaCountStatus.Font = statusUnderlineFont;
                        break;
                    }
                case PCStatus.PCStatusSuspiciousFF:
                    {
                        PortaCountStatus.BackColor = FitTestGUIConstants.AlertColor;
                        PortaCountStatus.ForeColor = Color.Black;
                        PortaCountStatus.Text = string.Format("{0}", GetString("FrmFtSuspectWarning"));
                        PortaCountStatus.Font = statusUnderlineFont;
                        break;
                    }
                case PCStatus.PCStatusModuleError:
                    {
                        PortaCountStatus.BackColor = FitTestGUIConstants.AlertColor;
                        PortaCountStatus.ForeColor = Color.Black;
                        // Module errors show a translated text whose key is the stored error code
                        // with "_SHORT" appended.
                        PortaCountStatus.Text = string.Format("{0}", GetString(moduleSpecificErrorString + "_SHORT"));
                        PortaCountStatus.Font = statusUnderlineFont;
                        break;
                    }
            }
            // Recorded only when the banner was actually redrawn, because repeats return above.
            this.portaCountStatusFlag = PortaCountStatusFlag;
        }

        /// <summary>
        /// Shows the accumulated instrument status history in a dialog, skipped when the history
        /// holds nothing but OK.
        /// </summary>
        protected virtual void DisplayPortaCountStatus()
        {
            string message = CreatePortaCountStatusMessage();
            if (message != string.Empty)
            {
                MessageBox.Show(this, CreatePortaCountStatusMessage(), GetString("PORTACOUNT_STATUS"));
            }
        }

        /// <summary>
        /// Creates the message to display.
        /// PCStatus mesages are added as they occur.
        /// The most recent PCStatus message is added to the top of the message string.
        /// </summary>
        protected virtual string CreatePortaCountStatusMessage()
        {
            StringBuilder messageToShow = new StringBuilder();
            // Walks pcStatusList in stored order, which is newest first, adding one bulleted line
            // per warning; OK adds nothing, so a history of only OK yields an empty string.
            foreach (PCStatus stat in pcStatusList)
            {
                switch (stat)
                {
                    case PCStatus.PCStatusLowAlcohol:
                        messageToShow.Append("• ");
                        messageToShow.AppendLine(GetString("LOW_ALCOHOL"));
                        break;
                    case PCStatus.PCStatusLowParticle:
                        messageToShow.Append("• ");
                        messageToShow.AppendLine(GetString("LOW_AMB_CONC_WARN"));
                        break;
                    case PCStatus.PCStatusHighAmbient:
                        messageToShow.Append("• ");
                        messageToShow.AppendLine(GetString("High ambient concentration"));
                        break;
                    case PCStatus.PCStatusNotConnected:
                        messageToShow.Append("• ");
                        messageToShow.AppendLine(GetString("IDS_DISCONNECTED"));
                        break;
                    case PCStatus.PCStatusNeedsDailyCheck:
                        messageToShow.Append("• ");
                        messageToShow.AppendLine(GetString("PortaCount needs Daily Check"));
                        break;
                    case PCStatus.PCStatusDataError:
                        messageToShow.Append("• ");
                        messageToShow.AppendLine(GetString("PORTACNT_COMM_ERR"));
                        break;
                    case PCStatus.PCStatusModuleError:
                        messageToShow.Append("• ");
                        messageToShow.AppendLine(GetString(moduleSpecificErrorString + "_LONG"));
                        break;
                    case PCStatus.PCStatusSuspiciousFF:
                        messageToShow.Append("• ");
                        messageToShow.AppendLine(GetString("FFSusWrn_Label1"));
                        break;
                    case PCStatus.PCStatusOK:
                        break;
                }
            }
            return messageToShow.ToString();
        }


        /// <summary>
        /// Returns the display to its pre-test look: progress empty, module error code cleared,
        /// every exercise label in the waiting colour, rows relabelled from the protocol,
        /// instrument history rebuilt from the current connection state and the result label set to
        /// idle.
        /// </summary>
        protected virtual void ResetExercise()
        {
            ProgressBarControl.Value = 0;
            moduleSpecificErrorString = "";
            foreach (Label ctlr in ExStatus)
            {
                ctlr.BackColor = FitTestGUIConstants.WaitColor;
            }
            foreach (Label ctlr in ExFF)
            {
                ctlr.BackColor = FitTestGUIConstants.WaitColor;
            }
            UpdateExerciseFieldVisibility();
            OverallStatus.BackColor = System.Windows.Forms.Control.DefaultBackColor;
            OverallStatus.Text = string.Empty;
            ClearPortaCountStatus();
            ClearFTResultStatus();
        }

        /// <summary>
        /// Rebuilds the people combo: index 0 is a blank entry, index 1 the translated add-new
        /// command and the people follow. The previous selection is found again by its display
        /// text, and the selected record is rebuilt from whatever ends up selected, which replaces
        /// any record in progress. Selection handling is suspended throughout so the rebuild is not
        /// treated as a user choice.
        /// </summary>
        protected virtual void PopulatePeopleList()
        {
            peopleSelectHandlerSuspended = true;
            FitTestData.PersonRecordFormatter pPerson = PeopleRecordList.SelectedItem as FitTestData.PersonRecordFormatter;
            List<FitTestData.PersonRecordFormatter> formattedPeopleList = new List<FitTestData.PersonRecordFormatter>();
            foreach (FitTestData.PersonRecord person in PeopleList)
            {
                formattedPeopleList.Add(new FitTestData.PersonRecordFormatter(person, hideIdNumber));
            }
            PeopleRecordList.Items.Clear();
            PeopleRecordList.SuspendLayout();
            PeopleRecordList.Items.Add(string.Empty);
            newPersonCommandText = string.Format(" <{0}...>", "ADD_NEW_PERSON_CAPS".Translate());
            PeopleRecordList.Items.Add(newPersonCommandText);
            PeopleRecordList.Items.AddRange(formattedPeopleList.ToArray());
            PeopleRecordList.SelectedIndex = findPersonInPeopleRecordList(pPerson);
            setSelectedPerson(PeopleRecordList.SelectedItem as FitTestData.PersonRecord);
            PeopleRecordList.ResumeLayout();
            peopleSelectHandlerSuspended = false;
        }

        /// <summary>
        /// Locates a person by the text the combo currently displays for them, read by reflection
        /// from the property named in DisplayMember, then takes the first item whose text starts
        /// with it, as ComboBox.FindString does. A null person gives -1; a failed property lookup
        /// leaves the search text empty.
        /// </summary>
        int findPersonInPeopleRecordList(FitTestData.PersonRecordFormatter personToFind)
        {
            if (personToFind == null)
            {
                return -1;                
            }
            string lookupText = string.Empty;
            try
            {
                lookupText = (typeof(FitTestData.PersonRecordFormatter).GetProperty(PeopleRecordList.DisplayMember).GetValue(personToFind, null)) as string;
            }
            catch (System.NullReferenceException)
            {
            }
            return PeopleRecordList.FindString(lookupText);
        }

        protected virtual void SetPeopleListSort()
        {
            int sortSelection = PeopleSortSelection.SelectedIndex;
            SetPeopleListSort(sortSelection);
        }
        /// <summary>
        /// Switches the people combo's display text to the chosen key and re-sorts by it; turning
        /// Sorted off and back on forces the re-sort. Indices 0 to 4 are the fixed keys and 5 to 8
        /// the custom fields added by UpdateCustomFields; any other index uses RecordSummary. The
        /// selected item is restored afterwards, and lastSortSelection is read from the sort combo
        /// rather than from the argument.
        /// </summary>
        public void SetPeopleListSort(int sortSelection)
        {
            peopleSelectHandlerSuspended = true;
            FitTestData.PersonRecord pPerson = PeopleRecordList.SelectedItem as FitTestData.PersonRecord;
            PeopleRecordList.Sorted = false;
            FitTestData.PersonRecord p = new FitTestData.PersonRecord();
            switch (sortSelection)
            {
                case 0:
                    {
                        PeopleRecordList.DisplayMember = "RecordSummaryByLastName";
                        break;
                    }
                case 1:
                    {
                        PeopleRecordList.DisplayMember = "RecordSummaryByFirstName";
                        break;
                    }
                case 2:
                    {
                        PeopleRecordList.DisplayMember = "RecordSummaryByIdNumber";
                        break;
                    }
                case 3:
                    {
                        PeopleRecordList.DisplayMember = "RecordSummaryByCompany";
                        break;
                    }
                case 4:
                    {
                        PeopleRecordList.DisplayMember = "RecordSummaryByLocation";
                        break;
                    }
                case 5:
                    {
                        PeopleRecordList.DisplayMember = "RecordSummaryByCustom1";
                        break;
                    }
                case 6:
                    {
                        PeopleRecordList.DisplayMember = "RecordSummaryByCustom2";
                        break;
                    }
                case 7:
                    {
                        PeopleRecordList.DisplayMember = "RecordSummaryByCustom3";
                        break;
                    }
                case 8:
                    {
                        PeopleRecordList.DisplayMember = "RecordSummaryByCustom4";
                        break;
                    }
                default:
                    {
                        PeopleRecordList.DisplayMember = "RecordSummary";
                        break;
                    }
            }
            PeopleRecordList.Sorted = true;
            PeopleRecordList.SelectedItem = pPerson;
            lastSortSelection = PeopleSortSelection.SelectedIndex;
            peopleSelectHandlerSuspended = false;
        }
        /// <summary>
        /// Copies the editable fields into the selected record: person text fields are trimmed and
        /// uppercased, custom labels only trimmed, the operator is cleared, and the instrument
        /// serial, current mask and protocol are attached. It does nothing when no person is
        /// selected.
        /// </summary>
        protected virtual void updateFitTestRecordFromFields()
        {
            if (selectedFitTestResult == null)
            {
                return;
            }

            selectedFitTestResult.MaskSize = this.MaskSizeCombo.Text;

            selectedFitTestResult.TestOperator = string.Empty;
            selectedFitTestResult.PortaCountSN = PortaCount.SN;
            selectedFitTestResult.Person.Location = LocationCombo.Text.Trim().ToUpper();
            selectedFitTestResult.Person.Company = CompanyCombo.Text.Trim().ToUpper();
            selectedFitTestResult.Person.Custom1 = Custom1Combo.Text.Trim().ToUpper();
            selectedFitTestResult.Person.Custom2 = Custom2Combo.Text.Trim().ToUpper();
            selectedFitTestResult.Person.Custom3 = Custom3Combo.Text.Trim().ToUpper();
            selectedFitTestResult.Person.Custom4 = Custom4Combo.Text.Trim().ToUpper();
            selectedFitTestResult.Person.Custom1Label = this.Custom1Label.Text.Trim();
            selectedFitTestResult.Person.Custom2Label = this.Custom2Label.Text.Trim();
            selectedFitTestResult.Person.Custom3Label = this.Custom3Label.Text.Trim();
            selectedFitTestResult.Person.Custom4Label = this.Custom4Label.Text.Trim();
            selectedFitTestResult.Person.Note = PeopleNoteTextBox.Text.Trim().ToUpper();
            selectedFitTestResult.Mask = selectedMask;
            selectedFitTestResult.Protocol = protocol;
        }

        /// <summary>
        /// Recomputes readyStatus, checked in priority order: a disconnected instrument or an
        /// outdated daily check disables the station, no selected record gives NotSelected, a
        /// protocol plus name, ID, mask type and non-blank mask size gives Ready, and anything else
        /// NotReady. Stopped is kept rather than promoted to Ready. It then updates the field locks
        /// and raises ReadyStatusChanged every time.
        /// </summary>
        protected virtual void DoFlightCheck()
        {
            // Recovery: if the banner still shows a disconnect or daily-check warning and that
            // condition has cleared, it returns to OK before the checks below run.
            if ((portaCountStatusFlag == PCStatus.PCStatusNotConnected)
                && (PortaCount.IsConnected == true))
            {
                SetPortaCountStatusDisplay(PCStatus.PCStatusOK);
            }
            else if ((portaCountStatusFlag == PCStatus.PCStatusNeedsDailyCheck)
                && (dailyCheckIsCurrent == true))
            {
                SetPortaCountStatusDisplay(PCStatus.PCStatusOK);
            }
            if (PortaCount.IsConnected == false)
            {
                SetPortaCountStatusDisplay(PCStatus.PCStatusNotConnected);
                readyStatus = FTReadyStatus.Disabled;
            }
            else if (dailyCheckIsCurrent == false)
            {
                SetPortaCountStatusDisplay(PCStatus.PCStatusNeedsDailyCheck);
                readyStatus = FTReadyStatus.Disabled;
            }
            else if (selectedFitTestResult == null)
            {
                readyStatus = FTReadyStatus.NotSelected;
            }
            else if ((protocol != null) && (LastNameField.Text != string.Empty) && (FirstNameField.Text != string.Empty)
                && (IdNumberField.Text != string.Empty) && (MaskTypeCombo.Text != string.Empty) && (MaskSizeCombo.Text.Trim() != string.Empty))//Entering min test data
            {
                if (readyStatus != FTReadyStatus.Stopped)
                {
                    readyStatus = FTReadyStatus.Ready;
                }
            }
            else
            {
                readyStatus = FTReadyStatus.NotReady;
            }

            ManageFieldStates();
            OnReadyStatusChange(new ReadyStatusChangedEventArgs(unitNumber, readyStatus));
        }

        /// <summary>
        /// Rebuilds the instrument history from scratch; with the list emptied, the status chosen
        /// here is always inserted and drawn.
        /// </summary>
        protected virtual void ClearPortaCountStatus()
        {
            pcStatusList.Clear();
            if (!PortaCount.IsConnected)
            {
                SetPortaCountStatusDisplay(PCStatus.PCStatusNotConnected);
            }
            else if (!dailyCheckIsCurrent)
            {
                SetPortaCountStatusDisplay(PCStatus.PCStatusNeedsDailyCheck);
            }
            else
            {
                SetPortaCountStatusDisplay(PCStatus.PCStatusOK);
            }
        }

        /// <summary>
        /// Rebuilds the mask combo with the add-new command followed by the masks, sorted by the
        /// displayed text, then re-selects the previous entry by exact text; if that text is no
        /// longer present, nothing is selected. The display property depends on n95Available.
        /// </summary>
        protected virtual void PopulateMaskList()
        {
            maskSelectHandlerSuspended = true;
            string selSave = MaskTypeCombo.Text;
            MaskTypeCombo.Items.Clear();
            MaskTypeCombo.Sorted = true;
            MaskTypeCombo.DisplayMember = "Description";
            if (n95Available)
            {
                MaskTypeCombo.DisplayMember = "DescriptionPlusN95Setting";
            }
            this.newRespiratorCommandText = string.Format(" <{0}...>", "ADD_NEW_RESPIRATOR_CAPS".Translate());
            MaskTypeCombo.Items.Add(newRespiratorCommandText);
            if (maskList.Count != 0)
            {
                MaskTypeCombo.SuspendLayout();
                MaskTypeCombo.Items.AddRange(maskList.ToArray());
            }
            MaskTypeCombo.SelectedIndex = MaskTypeCombo.FindStringExact(selSave);
            MaskTypeCombo.UpdateDropDownWidth();
            MaskTypeCombo.ResumeLayout();
            maskSelectHandlerSuspended = false;
        }

        /// <summary>
        /// Reloads the size choices from maskSizeList; any typed text in the combo is kept.
        /// </summary>
        protected virtual void PopulateMaskSizeList()
        {
            this.MaskSizeCombo.Items.Clear();

            this.MaskSizeCombo.SuspendLayout();
            this.MaskSizeCombo.Items.Clear();
            this.MaskSizeCombo.Items.AddRange(maskSizeList.ToArray());
            this.MaskSizeCombo.ResumeLayout();
        }

        /// <summary>
        /// Asks a listener to create a person; the event runs synchronously, and if the handler
        /// fills in e.Person the combo is moved to that person by display text. Without a listener
        /// nothing happens.
        /// </summary>
        protected virtual void AddNewPerson()
        {
            if (this.RequestAddNewPerson != null)
            {
                RequestAddNewPersonChangedEventArgs e = new RequestAddNewPersonChangedEventArgs();
                this.RequestAddNewPerson(this, e);
                if (e.Person != null)
                {
                    FitTestData.PersonRecordFormatter newPerson = new FitTestData.PersonRecordFormatter(e.Person);
                    int pos = findPersonInPeopleRecordList(newPerson);
                    PeopleRecordList.SelectedIndex = pos;
                }
            }
        }

        /// <summary>
        /// Asks a listener to create a respirator and, if one is returned, selects it by the same
        /// text property the combo displays, so the N95 setting decides which description is
        /// matched.
        /// </summary>
        protected virtual void AddNewRespirator()
        {
            if (this.RequestAddNewRespirator != null)
            {
                RequestAddNewRespiratorChangedEventArgs e = new RequestAddNewRespiratorChangedEventArgs();
                this.RequestAddNewRespirator(this, e);
                if (e.Respirator != null)
                {
                    if (n95Available)
                    {
                        MaskTypeCombo.SelectedIndex = MaskTypeCombo.FindStringExact(e.Respirator.DescriptionPlusN95Setting);
                    }
                    else
                    {
                        MaskTypeCombo.SelectedIndex = MaskTypeCombo.FindStringExact(e.Respirator.Description);
                    }
                }
            }
        }

        /// <summary>
        /// Enables, disables or shows fields for the current readyStatus. Disabled and Running lock
        /// every input, and only Running shows the live readouts and progress bar. NotSelected,
        /// NotReady and Ready leave the person and mask fields to the two display helpers. Stopped
        /// keeps person choice open but sorting closed, and once testDone is set it locks
        /// everything so a recorded result cannot be edited.
        /// </summary>
        protected virtual void ManageFieldStates()
        {
            switch (readyStatus)
            {
                case FTReadyStatus.Disabled:
                    {
                        // The display helpers run first to refresh field text, and the explicit
                        // disables that follow override the enable states they set.
                        UpdateTestSubjectDisplay();
                        UpdateMaskFieldDisplay();
                        PeopleRecordList.Enabled = false;
                        PeopleSortSelection.Enabled = false;
                        MaskTypeCombo.Enabled = false;
                        MaskSizeCombo.Enabled = false;
                        LocationCombo.Enabled = false;
                        CompanyCombo.Enabled = false;
                        Custom1Combo.Enabled = false;
                        Custom2Combo.Enabled = false;
                        Custom3Combo.Enabled = false;
                        Custom4Combo.Enabled = false;
                        DueDatePicker.Enabled = false;
                        PeopleNoteTextBox.Enabled = false;

                        AmbientConcLabel.Visible = AmbientConcValue.Visible
                        = MaskConcLabel.Visible = MaskConcValue.Visible = ProgressBarControl.Visible = false;
                        break;
                    }
                case FTReadyStatus.NotSelected:
                    {
                        PeopleRecordList.Enabled = true;
                        PeopleSortSelection.Enabled = true;
                        UpdateTestSubjectDisplay();
                        UpdateMaskFieldDisplay();
                        
                        AmbientConcLabel.Visible = AmbientConcValue.Visible
                            = MaskConcLabel.Visible = MaskConcValue.Visible = ProgressBarControl.Visible = false;
                        break;
                    }
                case FTReadyStatus.NotReady:
                    {
                        PeopleRecordList.Enabled = true;
                        PeopleSortSelection.Enabled = true;
                        UpdateTestSubjectDisplay();
                        UpdateMaskFieldDisplay();
                        
                        AmbientConcLabel.Visible = AmbientConcValue.Visible
                        = MaskConcLabel.Visible = MaskConcValue.Visible = ProgressBarControl.Visible = false;
                        break;
                    }
                case FTReadyStatus.Ready:
                    {
                        PeopleRecordList.Enabled = true;
                        PeopleSortSelection.Enabled = true;
                        UpdateTestSubjectDisplay();
                        UpdateMaskFieldDisplay();
                        
                        AmbientConcLabel.Visible = AmbientConcValue.Visible
                        = MaskConcLabel.Visible = MaskConcValue.Visible = ProgressBarControl.Visible = false;
                        break;
                    }
                case FTReadyStatus.Running:
                    {
                        PeopleRecordList.Enabled = false;
                        PeopleSortSelection.Enabled = false;
                        MaskTypeCombo.Enabled = false;
                        MaskSizeCombo.Enabled = false;
                        LocationCombo.Enabled = false;
                        CompanyCombo.Enabled = false;
                        Custom1Combo.Enabled = false;
                        Custom2Combo.Enabled = false;
                        Custom3Combo.Enabled = false;
                        Custom4Combo.Enabled = false;
                        DueDatePicker.Enabled = false;
                        PeopleNoteTextBox.Enabled = false;

                        AmbientConcLabel.Visible = AmbientConcValue.Visible
                        = MaskConcLabel.Visible = MaskConcValue.Visible = ProgressBarControl.Visible = true;
                        break;
                    }
                case FTReadyStatus.Stopped:
                    {
                        PeopleRecordList.Enabled = true;
                        PeopleSortSelection.Enabled = false;
                        UpdateTestSubjectDisplay();
                        UpdateMaskFieldDisplay();
                        
                        AmbientConcLabel.Visible = AmbientConcValue.Visible
                        = MaskConcLabel.Visible = MaskConcValue.Visible = ProgressBarControl.Visible = false;

                        if (testDone)
                        {
                            PeopleRecordList.Enabled = false;
                            PeopleSortSelection.Enabled = false;
                            MaskTypeCombo.Enabled = false;
                            MaskSizeCombo.Enabled = false;
                            LocationCombo.Enabled = false;
                            CompanyCombo.Enabled = false;
                            Custom1Combo.Enabled = false;
                            Custom2Combo.Enabled = false;
                            Custom3Combo.Enabled = false;
                            Custom4Combo.Enabled = false;
                            DueDatePicker.Enabled = false;
                            PeopleNoteTextBox.Enabled = false;
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Fills the person fields from the selected record, showing the ID as asterisks when
        /// hideIdNumber is set, or clears them all, mask selection included, when no person is
        /// selected. Fields are enabled only with a person selected, and the custom ones also need
        /// their flag from UpdateCustomFields.
        /// </summary>
        private void UpdateTestSubjectDisplay()
        {
            bool personSelected = false;
            if (selectedFitTestResult != null)
            {
                LastNameField.Text = selectedFitTestResult.Person.LastName;
                FirstNameField.Text = selectedFitTestResult.Person.FirstName;
                IdNumberField.Text = hideIdNumber ? "*******" : selectedFitTestResult.Person.IdNumber;
                LocationCombo.Text = selectedFitTestResult.Person.Location;
                CompanyCombo.Text = selectedFitTestResult.Person.Company;
                Custom1Combo.Text = selectedFitTestResult.Person.Custom1;
                Custom2Combo.Text = selectedFitTestResult.Person.Custom2;
                Custom3Combo.Text = selectedFitTestResult.Person.Custom3;
                Custom4Combo.Text = selectedFitTestResult.Person.Custom4;
                PeopleNoteTextBox.Text = selectedFitTestResult.Person.Note;
                personSelected = true;
            }
            else
            {
                LastNameField.Text = string.Empty;
                FirstNameField.Text = string.Empty;
                IdNumberField.Text = string.Empty;
                LocationCombo.Text = string.Empty;
                CompanyCombo.Text = string.Empty;
                Custom1Combo.Text = string.Empty;
                Custom2Combo.Text = string.Empty;
                Custom3Combo.Text = string.Empty;
                Custom4Combo.Text = string.Empty;
                MaskSizeCombo.Text = string.Empty;
                MaskTypeCombo.SelectedIndex = -1;
                PeopleNoteTextBox.Text = string.Empty;
                personSelected = false;
            }
            LocationCombo.Enabled = personSelected;
            CompanyCombo.Enabled = personSelected;
            Custom1Combo.Enabled = personSelected && custom1Enabled;
            Custom2Combo.Enabled = personSelected && custom2Enabled;
            Custom3Combo.Enabled = personSelected && custom3Enabled;
            Custom4Combo.Enabled = personSelected && custom4Enabled;
            DueDatePicker.Enabled = personSelected;
            PeopleNoteTextBox.Enabled = personSelected;
        }

        private void UpdateMaskFieldDisplay()
        {
            bool personSelected = (selectedFitTestResult != null);
            MaskTypeCombo.Enabled = personSelected;
            MaskSizeCombo.Enabled = personSelected;
        }

        /// <summary>
        /// Returns the test date at midnight plus the protocol's months between tests; AddMonths
        /// keeps the end of month, so the 31st plus one month lands on the last day of a shorter
        /// month. Without a protocol it returns the current time, time of day included.
        /// </summary>
        protected DateTime CalculateRetestDate(DateTime testDate)
        {
            if (protocol == null)
            {
                return DateTime.Now;
            }
            DateTime dateToReturn = new DateTime(testDate.Year, testDate.Month, testDate.Day);

            return dateToReturn.AddMonths(this.protocol.MonthsBetweenTests);
        }

        /// <summary>
        /// Parses with the en-US culture and truncates toward zero, so "85.9" gives "85" and "-0.5"
        /// gives "0"; unparseable text throws from float.Parse.
        /// </summary>
        protected virtual string GetfloatToIntString(string FloatStr)
        {
            int ii = 0;
            ii = (int)float.Parse(FloatStr, culture);
            return ii.ToString();
        }
        /// <summary>
        /// Formats a fit factor for display: N95-class values whose integer part is above 200 show
        /// "200+", so 250.3 does but 200.9 does not. Values under 10 are truncated to one decimal
        /// first and values of 10 or more to a whole number, so 123.9 gives "123"; the "0." pattern
        /// prints no fractional digits. Unparseable text shows "N/A".
        /// </summary>
        protected virtual string GetFitFactorDisplayString(string FloatStr, bool N95)//convert the float fit factor to string
        {
            double fit_ff = 0;
            if (double.TryParse(FloatStr, System.Globalization.NumberStyles.Any, culture, out fit_ff))
            {
                if(N95 &&  (int)fit_ff >200 )
                {
                    return "200+";
                }
                if (fit_ff < 10)
                {
                    fit_ff = Math.Truncate(fit_ff * 10) / 10;
                    return fit_ff.ToString("0.");
                }
                else
                {
                    fit_ff = Math.Truncate(fit_ff);
                    return fit_ff.ToString("0.");
                }
            }
            else
            {
                return "N/A";
            }
        }

        #region Event Raisers

        protected virtual void OnErrorEvent(object sender, string errorMsg)
        {
            if (this.ErrorReport != null)
            {
                this.ErrorReport(sender, new ErrorReportEventArgs(errorMsg));
            }
        }
        /// <summary>
        /// Handles a mask choice: a real mask becomes selectedMask, is announced through
        /// MaskSelectionChanged and readiness is rechecked; choosing the add-new entry asks for a
        /// new respirator. An empty choice only rechecks readiness and leaves the previous
        /// selectedMask in place. Nothing happens while list rebuilding has suspended the handler.
        /// </summary>
        protected virtual void OnMaskChanged(object sender, FitTestData.MaskRecord selectedMask)
        {
            if (this.maskSelectHandlerSuspended)
            {
                return;
            }
            // If the user is selecting a valid mask, do so..
            if (selectedMask != null)
            {
                this.selectedMask = selectedMask;
                if (this.MaskSelectionChanged != null)
                {
                    this.MaskSelectionChanged(sender, new MaskSelectionChangedEventArgs(selectedMask));
                }
                DoFlightCheck();
            }
            // If the user is adding a new mask, set it..
            else if (MaskTypeCombo.Text == newRespiratorCommandText)
            {
                AddNewRespirator();
            }
            // Otherwise, just 'do the flight check'
            else
            {
                DoFlightCheck();
            }
        }

        protected virtual void OnReadyStatusChange(ReadyStatusChangedEventArgs e)
        {
            if (this.ReadyStatusChanged != null)
            {
                this.ReadyStatusChanged(this, e);
            }
        }

        /// <summary>
        /// Announces a saved or new person and then rechecks readiness, since edited fields may
        /// complete or break the required data.
        /// </summary>
        protected virtual void OnPersonRecordChanged(object sender, FitTestData.PersonRecord person, bool addNew)
        {
            if (this.PersonRecordChanged != null)
            {
                this.PersonRecordChanged(sender, new PersonRecordChangedEventArgs(person, addNew));
            }
            DoFlightCheck();
        }

        /// <summary>
        /// Handles a person choice. If the current person has unsaved edits, the operator is asked
        /// whether to discard them, and answering No saves them first. A real person then gets a
        /// fresh record; the add-new entry asks a listener for a new person and snapshots the
        /// result; anything else clears the selection. Readiness is rechecked in every case.
        /// </summary>
        protected virtual void OnSelectPerson(object sender, EventArgs e)
        {
            if (peopleSelectHandlerSuspended)
            {
                return;
            }
            if (PersonRecordHasChanged)
            {
                DialogResult dr = MessageBox.Show(this, GetString("DISCARD_PEOPLE_RECORD_CHANGES"), GetString("Confirm"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.No)
                {
                    UpdatePersonInformation();
                }
            }
            FitTestData.PersonRecord newlySelectedPerson = PeopleRecordList.SelectedItem as FitTestData.PersonRecord;
            if (newlySelectedPerson != null)
            {
                setSelectedPerson(newlySelectedPerson);
            }
            // If there's an invalid selection but the text is the 'Add New Person' text, 
            // cause it to happen..
            else if (PeopleRecordList.Text == newPersonCommandText)
            {
                AddNewPerson();
                if ((this.selectedFitTestResult != null) && (this.selectedFitTestResult.Person != null))
                {
                    selectedPerson = new FitTestData.PersonRecord(selectedFitTestResult.Person);
                }
            }
            else
            {
                this.selectedFitTestResult = null;
                this.selectedPerson = null;
            }
            DoFlightCheck();
        }

        /// <summary>
        /// Starts a new record for the person from a copy, and stores a second copy as the
        /// unchanged baseline, so edits to the record never alter the baseline that
        /// PersonRecordHasChanged compares against.
        /// </summary>
        private void setSelectedPerson(FitTestData.PersonRecord person)
        {
            if (person != null)
            {
                this.selectedFitTestResult = new FitTestData.FitTestDataRecord();
                selectedFitTestResult.Person = new FitTestData.PersonRecord(person);
                selectedPerson = new FitTestData.PersonRecord(selectedFitTestResult.Person);
            }
            else 
            {
                PeopleRecordList.Text = string.Empty;
                this.selectedFitTestResult = null;
                this.selectedPerson = null;
            }
        }

        /// <summary>
        /// Saves on-screen person edits: reading FitTestResultRecord syncs the fields into the
        /// record first. Records with an empty ID are not saved; after a save the baseline is
        /// refreshed so the person no longer counts as changed.
        /// </summary>
        public void UpdatePersonInformation()
        {
            if ((selectedPerson == null) || (FitTestResultRecord == null))
            {
                return;
            }

            FitTestData.PersonRecord changedPerson = FitTestResultRecord.Person;
            if ((changedPerson != null) && (changedPerson.IdNumber != string.Empty))
            {
                OnPersonRecordChanged(this, changedPerson, false);
                selectedPerson = new FitTestData.PersonRecord(changedPerson);
            }
        }

        /// <summary>
        /// True when the on-screen person differs from the baseline; fields are synced into the
        /// record before IsEqualTo compares them. It is false when no person or baseline is set.
        /// </summary>
        public virtual bool PersonRecordHasChanged
        {
            get
            {
                if ((selectedFitTestResult == null) || (selectedPerson == null))
                {
                    return false;
                }
                updateFitTestRecordFromFields();
                return !(selectedFitTestResult.Person.IsEqualTo(selectedPerson));
            }
        }

        /// <summary>
        /// Warns when the mask combo is empty; since PopulateMaskList always adds the add-new
        /// entry, the count is zero only before the list has first been built.
        /// </summary>
        protected virtual void OnMaskListClick(object sender, EventArgs e)
        {
            if (MaskTypeCombo.Items.Count == 0)
            {
                MessageBox.Show(this, GetString("DATABASE_RESPIRATOR_EMPTY"), GetString("WARNING_NORMAL"));
            }
        }
        #endregion Event Raisers
        #endregion Protected Methods
    }
}
