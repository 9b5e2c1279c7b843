/*
 * A single-column fit-test panel built on FitTestControl. The constructor builds the designer
 * layout, then hands its labels, combos, panels and progress bar to the base-class properties, so
 * the shared base logic fills and reads them. Each instance sits in its own screen column chosen
 * by unitNumber. It reports its minimum and optimal size from its MinimumSize and MaximumSize plus
 * margin. The event handlers only forward user actions to base-class methods. ManageFieldStates
 * tracks the previous ready status so the input panel scrolls back to the top once, when a test
 * starts running.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using FitTestCommon;
using SmoothProgressBar;
using System.Drawing;
using FitTestData;
namespace FitTestGUI
{
    /// <summary>
    /// Implementation of FitTestControl that uses the single-column controls
    /// </summary>
    public class FitTestControlVertical : FitTestControl
    {
        //Prevents the display from scrolling whenever the test terminates on an input exercise
        FTReadyStatus lastStatus;

        //Implementation of the sort selection control
        private SortSelector sortSelector = new SortSelector();

        /// <summary>
        /// Constructor -- saves control array indexing number, creates references to controls
        /// </summary>
        public FitTestControlVertical(int unitNumber, bool FitFactorWarning, int FitFactorWarningLevel, Point AmbientMax, bool HideIdNumber = false)
            : base(unitNumber, FitFactorWarning, FitFactorWarningLevel, AmbientMax, HideIdNumber)
        {
            // This must run before the assignments below, because every designer field stays null
            // until InitializeComponent creates it.
            InitializeComponent();
            this.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left);
            InputPanel.Visible = true;
            exercisePanel.Visible = true;

            // The two arrays are index-aligned: element i of ExStatus and element i of ExFF form
            // one row in the exercise panel, with rows placed 16 pixels apart. This fixes the
            // panel at twelve exercise rows.
            ExStatus = new Label[] { ExStatus1, ExStatus2, ExStatus3, ExStatus4, ExStatus5, ExStatus6, ExStatus7, ExStatus8, ExStatus9, ExStatus10, ExStatus11, ExStatus12 };
            ExFF = new Label[] { ExFF1, ExFF2, ExFF3, ExFF4, ExFF5, ExFF6, ExFF7, ExFF8, ExFF9, ExFF10, ExFF11, ExFF12 };

            // These settings run after InitializeComponent, so they replace the designer's yellow
            // background, goldenrod text and 14-point font on the same bar.
            ProgressBarControl = this.smoothProgressBar1;
            ProgressBarControl.Maximum = 100;
            ProgressBarControl.FontColor = Color.Black;
            ProgressBarControl.FontSize = 8;
            ProgressBarControl.BackColor = FitTestGUIConstants.ActiveColor;
            ProgressBarControl.ProgressBarColor = FitTestGUIConstants.PassColor;

            // The sort combo comes from the sortSelector field rather than from the designer
            // layout.
            PeopleSortSelection = sortSelector.SortSelectionComboBox;
            Custom1Label = custom1Label;
            Custom2Label = custom2Label;
            Custom3Label = custom3Label;
            Custom4Label = custom4Label;
            Custom1Combo = custom1Combo;
            Custom2Combo = custom2Combo;
            Custom3Combo = custom3Combo;
            Custom4Combo = custom4Combo;
            CompanyCombo = companyCombo;
            LocationCombo = locationCombo;
            MainGroupBox = mainGroupBox;
            AmbientConcLabel = ambientConcLabel;
            AmbientConcValue = ambientConcValue;
            MaskConcLabel = maskConcLabel;
            MaskConcValue = maskConcValue;
            DueDatePicker = dueDatePicker;
            OverallStatus = overallStatus;
            MaskSizeCombo = maskSizeCombo;
            PortaCountStatus = portaCountStatusControl;
            PeopleNoteTextBox = tbx_peopleNote;
            
            PeopleRecordList = peopleRecordList;
            // The name and ID fields are labels, so these values are displayed only and cannot be
            // edited in this panel.
            LastNameField = lastNameStatus;
            FirstNameField = firstNameStatus;
            IdNumberField = idNumberStatus;
            MaskTypeCombo = maskType;
            ExercisePanel = exercisePanel;
            // This is captured after InitializeComponent, so it is the 9-point font the designer
            // gave overallStatus; the underline variant is derived from it.
            statusNormalFont = OverallStatus.Font;
            statusUnderlineFont = new Font(statusNormalFont, FontStyle.Underline);
        }

        /// <summary>
        /// Sets the controls Left value relative to its index number and a starting position
        /// </summary>
        protected override int FtcLeft
        {
            get
            {
                return base.FtcLeft;
            }
            set
            {
                // The setter offsets the value by one control width per unit. For example, value
                // 10, Width 313 and unitNumber 2 give 636. The getter returns the stored value
                // unchanged, so for any unit above 0, reading the property back does not give the
                // value that was set.
                base.FtcLeft = value + this.Width * unitNumber;
            }
        }
        /// <summary>
        /// Sets the controls Top value to 0
        /// </summary>
        protected override int FtcTop
        {
            get
            {
                return base.FtcTop;
            }
            set
            {
                // Unlike FtcLeft, the top position passes through unchanged, so every unit shares
                // the same row.
                base.FtcTop = value;
            }
        }

        /// <summary>
        /// Repositions the control based on the onscreen area and the overall number of controls
        /// </summary>
        public override void RepositionControl(int displayAreaHeight, int displayAreaWidth, int numberOfControls)
        {
            //Layout manager seems to interfere with this function -- suspend it while repositioning
            this.SuspendLayout();

            // Integer division splits the area into equal columns; a numberOfControls of 0 throws
            // DivideByZeroException. For example, 1000 pixels across 3 controls gives 333 per
            // column.
            int controlWidth = displayAreaWidth / numberOfControls;
            // A hidden control keeps its previous height and position.
            if (this.Visible)
            {
                // The height is only ever reduced here. Windows Forms still clamps it to
                // MinimumSize, so it never drops below 550.
                if (this.Height > displayAreaHeight)
                {
                    this.Height = displayAreaHeight;
                }
                // This centres the control inside its column. With 333-pixel columns and Width
                // 313, unit 1 gets 333 + 10 = 343. It writes base.FtcLeft directly, so the
                // override's extra Width*unitNumber offset is not added a second time. If the
                // column is narrower than Width, the offset is negative and neighbouring units
                // overlap.
                base.FtcLeft = (unitNumber * controlWidth) + ((controlWidth - this.Width) / 2);
            }

            this.ResumeLayout();

        }

        /// <summary>
        /// Returns the minimum size required by this control
        /// </summary>
        public override Size GetControlMinimumSize(int numberOfControls)
        {
            // The width covers every unit side by side, and the height counts from this control's
            // Top. For example, Top 20 with 3 units gives 939 by 574.
            return new Size(this.Width * numberOfControls, Top + MinimumHeight);
        }

        /// <summary>
        /// Returns the optimal size for all information to be displayed 
        /// </summary>
        public override Size GetControlOptimalSize(int numberOfControls)
        {
            return new Size(this.Width * numberOfControls, Top + OptimalHeight);
        }

        /// <summary>
        /// This is the height at which the control stops fitting vertically 
        /// </summary>
        public override int MinimumHeight
        {
            get
            {
                // With the designer's MinimumSize height of 550 and Padding(2) margin, this gives
                // 550 + 4 = 554.
                return this.MinimumSize.Height + this.Margin.Vertical;
            }
        }

        /// <summary>
        /// This is the height at which the control has stopped growing; everything else is padding
        /// </summary>
        public override int OptimalHeight
        {
            get
            {
                // With the designer's MaximumSize height of 678, this gives 678 + 4 = 682.
                return this.MaximumSize.Height + this.Margin.Vertical;
            }
        }

        #region callbacks for controls
        /// <summary>
        /// Callback for OverallStatus click -- display status message
        /// </summary>
        private void OverallStatus_Click(object sender, EventArgs e)
        {
            DisplayOverallStatusMessage();
        }

        /// <summary>
        /// Callback for PortaCountStatus click -- display disconnection message
        /// </summary>
        private void PortaCountStatus_Click(object sender, EventArgs e)
        {
            DisplayPortaCountStatus();
        }

        /// <summary>
        /// Callback for MaskType field selection
        /// </summary>
        private void MaskType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // If nothing is selected, or the item is not a MaskRecord, the as cast passes null to
            // OnMaskChanged.
            OnMaskChanged(this, MaskTypeCombo.SelectedItem as MaskRecord);
        }

        /// <summary>
        /// New callback for any change in the mask size if a combo was edited directly
        /// </summary>
        private void MaskSizeCombo_Validated(object sender, EventArgs e)
        {
            // The designer wires this handler to maskSizeCombo.TextChanged, so it runs on every
            // keystroke and on every programmatic text change, not only on validation.
            DoFlightCheck();
        }
        

        /// <summary>
        /// Callback for peopleList index changed -- notifies the Main Form
        /// </summary>
        private void PeopleRecordList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The sender passed on is the people combo itself.
            OnSelectPerson(sender, e);
        }

        /// <summary>
        /// Callback for peopleSortSelection index changed -- sorts the peopleRecordList by the
        /// appropriate selection.
        /// </summary>
        private void peopleSortSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list is re-sorted through the base class each time the sort selection changes.
            SetPeopleListSort();
        }

        /// <summary>
        /// Callback for maskType click -- enumerates the available masks list 
        /// </summary>
        private void MaskType_Click(object sender, EventArgs e)
        {
            OnMaskListClick(sender, e);
        }

        /// <summary>
        /// Callback for panel size change.  This sets the border around the Exercise/Results Panel.
        /// </summary>
        private void Panel_SizeChanged(object sender, EventArgs e)
        {
            // The border is shown only while the panel's vertical scrollbar is visible. Each
            // branch also checks the current style, so the property is set only when it actually
            // changes.
            if (exercisePanel.VerticalScroll.Visible && exercisePanel.BorderStyle == System.Windows.Forms.BorderStyle.None)
                exercisePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            else if (!exercisePanel.VerticalScroll.Visible && exercisePanel.BorderStyle != System.Windows.Forms.BorderStyle.None)
                exercisePanel.BorderStyle = System.Windows.Forms.BorderStyle.None;

            // InputPanel reaches this handler through StyleChanged rather than SizeChanged.
            // Setting BorderStyle can raise StyleChanged again, and the current-style checks make
            // that second pass do nothing.
            if (InputPanel.VerticalScroll.Visible && InputPanel.BorderStyle == System.Windows.Forms.BorderStyle.None)
                InputPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            else if (!InputPanel.VerticalScroll.Visible && InputPanel.BorderStyle != System.Windows.Forms.BorderStyle.None)
                InputPanel.BorderStyle = System.Windows.Forms.BorderStyle.None;
        }
        #endregion


        /// <summary>
        /// Overrides the ManageFieldStates to provide additional support for the unique control
        /// </summary>
        protected override void ManageFieldStates()
        {
            // The base-class field handling runs first; the code below only adds the scroll reset.
            base.ManageFieldStates();
            // This fires only on the transition into Running, not on every call while running. The
            // user can therefore scroll the input panel during a test without it snapping back
            // each update.
            if (readyStatus != lastStatus && readyStatus == FTReadyStatus.Running)
            {
                // Point (0,0) scrolls the panel to its top-left corner.
                InputPanel.AutoScrollPosition = new System.Drawing.Point(0, 0);
                InputPanel.Refresh();             
            }
            // The status is recorded on every call, so the next change into Running is detected.
            lastStatus = readyStatus;
        }
  
        #region FTC Controls
        private System.Windows.Forms.GroupBox mainGroupBox;
        private System.Windows.Forms.Label LastNameLabel;
        private System.Windows.Forms.Label IdNumberLabel;
        private System.Windows.Forms.Label firstNameStatus;
        private System.Windows.Forms.Label lastNameStatus;
        private System.Windows.Forms.Label custom3Label;
        private System.Windows.Forms.Label LocationLabel;
        private System.Windows.Forms.Label FirstNameLabel;
        private System.Windows.Forms.ComboBox custom3Combo;
        private System.Windows.Forms.ComboBox locationCombo;
        private System.Windows.Forms.Label portaCountStatusControl;
        private System.Windows.Forms.Label maskTypeLabel;
        private BetterComboBox maskType;
        private System.Windows.Forms.Label overallStatus;
        private System.Windows.Forms.Label MaskSizeLabel;
        private System.Windows.Forms.Label custom1Label;
        private System.Windows.Forms.ComboBox custom1Combo;
        private System.Windows.Forms.Label custom2Label;
        private System.Windows.Forms.ComboBox custom2Combo;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label custom4Label;
        private System.Windows.Forms.ComboBox custom4Combo;
        private System.Windows.Forms.Label CompanyLabel;
        private System.Windows.Forms.ComboBox companyCombo;
        private System.Windows.Forms.ComboBox maskSizeCombo;
        /// <summary>
        /// label2 to label8 and label1 are red asterisks beside fields; label2, label3 and label4
        /// start hidden.
        /// </summary>
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// This container owns toolTip1 and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel InputPanel;
        private System.Windows.Forms.Label TestDueLabel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label testStatusLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label ambientConcLabel;
        private System.Windows.Forms.Label maskConcLabel;
        private System.Windows.Forms.Label ambientConcValue;
        private System.Windows.Forms.Label maskConcValue;
        private System.Windows.Forms.Label FT_LblFitFactor;
        private System.Windows.Forms.Label FT_LblExercise;
        private System.Windows.Forms.Panel exercisePanel;
        /// <summary>
        /// The ExFF labels start hidden with placeholder text, as do the ExStatus labels.
        /// </summary>
        private System.Windows.Forms.Label ExFF12;
        private System.Windows.Forms.Label ExFF11;
        private System.Windows.Forms.Label ExFF10;
        private System.Windows.Forms.Label ExFF9;
        private System.Windows.Forms.Label ExFF8;
        private System.Windows.Forms.Label ExFF7;
        private System.Windows.Forms.Label ExFF6;
        private System.Windows.Forms.Label ExFF5;
        private System.Windows.Forms.Label ExFF4;
        private System.Windows.Forms.Label ExFF3;
        private System.Windows.Forms.Label ExFF2;
        private System.Windows.Forms.Label ExFF1;
        private System.Windows.Forms.Label ExStatus1;
        private System.Windows.Forms.Label ExStatus2;
        private System.Windows.Forms.Label ExStatus3;
        private System.Windows.Forms.Label ExStatus4;
        private System.Windows.Forms.Label ExStatus5;
        private System.Windows.Forms.Label ExStatus6;
        private System.Windows.Forms.Label ExStatus7;
        private System.Windows.Forms.Label ExStatus8;
        private System.Windows.Forms.Label ExStatus9;
        private System.Windows.Forms.Label ExStatus10;
        private System.Windows.Forms.Label ExStatus11;
        private System.Windows.Forms.Label ExStatus12;
        /// <summary>
        /// This is the only protected field here. The designer sets it to force uppercase text with
        /// a 128-character limit.
        /// </summary>
        protected System.Windows.Forms.TextBox tbx_peopleNote;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker dueDatePicker;

        private BetterComboBox peopleRecordList;
        private System.Windows.Forms.Label idNumberStatus;
        /// <summary>
        /// The bar starts hidden and is exposed to the base class as ProgressBarControl.
        /// </summary>
        private SmoothProgressBar.SmoothProgressBar smoothProgressBar1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here. The child controls are disposed by
            // base.Dispose through the Controls collection.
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
            this.components = new System.ComponentModel.Container();
            this.mainGroupBox = new System.Windows.Forms.GroupBox();
            this.FT_LblFitFactor = new System.Windows.Forms.Label();
            this.FT_LblExercise = new System.Windows.Forms.Label();
            this.ambientConcValue = new System.Windows.Forms.Label();
            this.maskConcValue = new System.Windows.Forms.Label();
            this.ambientConcLabel = new System.Windows.Forms.Label();
            this.maskConcLabel = new System.Windows.Forms.Label();
            this.peopleRecordList = new BetterComboBox();
            this.InputPanel = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.tbx_peopleNote = new System.Windows.Forms.TextBox();
            this.dueDatePicker = new System.Windows.Forms.DateTimePicker();
            this.idNumberStatus = new System.Windows.Forms.Label();
            this.locationCombo = new System.Windows.Forms.ComboBox();
            this.companyCombo = new System.Windows.Forms.ComboBox();
            this.custom3Combo = new System.Windows.Forms.ComboBox();
            this.maskType = new BetterComboBox();
            this.custom4Combo = new System.Windows.Forms.ComboBox();
            this.custom2Combo = new System.Windows.Forms.ComboBox();
            this.IdNumberLabel = new System.Windows.Forms.Label();
            this.LastNameLabel = new System.Windows.Forms.Label();
            this.FirstNameLabel = new System.Windows.Forms.Label();
            this.LocationLabel = new System.Windows.Forms.Label();
            this.CompanyLabel = new System.Windows.Forms.Label();
            this.maskSizeCombo = new System.Windows.Forms.ComboBox();
            this.custom1Label = new System.Windows.Forms.Label();
            this.custom1Combo = new System.Windows.Forms.ComboBox();
            this.maskTypeLabel = new System.Windows.Forms.Label();
            this.custom2Label = new System.Windows.Forms.Label();
            this.MaskSizeLabel = new System.Windows.Forms.Label();
            this.custom3Label = new System.Windows.Forms.Label();
            this.TestDueLabel = new System.Windows.Forms.Label();
            this.custom4Label = new System.Windows.Forms.Label();
            this.lastNameStatus = new System.Windows.Forms.Label();
            this.firstNameStatus = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.exercisePanel = new System.Windows.Forms.Panel();
            this.ExFF12 = new System.Windows.Forms.Label();
            this.ExFF11 = new System.Windows.Forms.Label();
            this.ExFF10 = new System.Windows.Forms.Label();
            this.ExFF9 = new System.Windows.Forms.Label();
            this.ExFF8 = new System.Windows.Forms.Label();
            this.ExFF7 = new System.Windows.Forms.Label();
            this.ExFF6 = new System.Windows.Forms.Label();
            this.ExFF5 = new System.Windows.Forms.Label();
            this.ExFF4 = new System.Windows.Forms.Label();
            this.ExFF3 = new System.Windows.Forms.Label();
            this.ExFF2 = new System.Windows.Forms.Label();
            this.ExFF1 = new System.Windows.Forms.Label();
            this.ExStatus1 = new System.Windows.Forms.Label();
            this.ExStatus2 = new System.Windows.Forms.Label();
            this.ExStatus3 = new System.Windows.Forms.Label();
            this.ExStatus4 = new System.Windows.Forms.Label();
            this.ExStatus5 = new System.Windows.Forms.Label();
            this.ExStatus6 = new System.Windows.Forms.Label();
            this.ExStatus7 = new System.Windows.Forms.Label();
            this.ExStatus8 = new System.Windows.Forms.Label();
            this.ExStatus9 = new System.Windows.Forms.Label();
            this.ExStatus10 = new System.Windows.Forms.Label();
            this.ExStatus11 = new System.Windows.Forms.Label();
            this.ExStatus12 = new System.Windows.Forms.Label();
            this.overallStatus = new System.Windows.Forms.Label();
            this.portaCountStatusControl = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.testStatusLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.smoothProgressBar1 = new SmoothProgressBar.SmoothProgressBar();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.mainGroupBox.SuspendLayout();
            this.InputPanel.SuspendLayout();
            this.exercisePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainGroupBox
            // 
            this.mainGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mainGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.mainGroupBox.Controls.Add(this.FT_LblFitFactor);
            this.mainGroupBox.Controls.Add(this.FT_LblExercise);
            this.mainGroupBox.Controls.Add(this.ambientConcValue);
            this.mainGroupBox.Controls.Add(this.maskConcValue);
            this.mainGroupBox.Controls.Add(this.ambientConcLabel);
            this.mainGroupBox.Controls.Add(this.maskConcLabel);
            this.mainGroupBox.Controls.Add(this.peopleRecordList);
            this.mainGroupBox.Controls.Add(this.InputPanel);
            this.mainGroupBox.Controls.Add(this.exercisePanel);
            this.mainGroupBox.Controls.Add(this.overallStatus);
            this.mainGroupBox.Controls.Add(this.portaCountStatusControl);
            this.mainGroupBox.Controls.Add(this.label6);
            this.mainGroupBox.Controls.Add(this.testStatusLabel);
            this.mainGroupBox.Controls.Add(this.label1);
            this.mainGroupBox.Controls.Add(this.smoothProgressBar1);
            this.mainGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mainGroupBox.Location = new System.Drawing.Point(2, 2);
            this.mainGroupBox.Margin = new System.Windows.Forms.Padding(8);
            this.mainGroupBox.Name = "mainGroupBox";
            this.mainGroupBox.Padding = new System.Windows.Forms.Padding(8);
            this.mainGroupBox.Size = new System.Drawing.Size(309, 546);
            this.mainGroupBox.TabIndex = 0;
            this.mainGroupBox.TabStop = false;
            this.mainGroupBox.Text = "Test Subject 1";
            // 
            // FT_LblFitFactor
            // 
            this.FT_LblFitFactor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.FT_LblFitFactor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FT_LblFitFactor.Location = new System.Drawing.Point(144, 324);
            this.FT_LblFitFactor.Name = "FT_LblFitFactor";
            this.FT_LblFitFactor.Size = new System.Drawing.Size(143, 15);
            this.FT_LblFitFactor.TabIndex = 80;
            this.FT_LblFitFactor.Text = "IDS_FIT_FACTOR";
            this.FT_LblFitFactor.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // FT_LblExercise
            // 
            this.FT_LblExercise.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FT_LblExercise.Location = new System.Drawing.Point(3, 324);
            this.FT_LblExercise.Name = "FT_LblExercise";
            this.FT_LblExercise.Size = new System.Drawing.Size(135, 15);
            this.FT_LblExercise.TabIndex = 79;
            this.FT_LblExercise.Text = "IDS_EXERCISE";
            // 
            // ambientConcValue
            // 
            this.ambientConcValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ambientConcValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ambientConcValue.Location = new System.Drawing.Point(98, 500);
            this.ambientConcValue.Name = "ambientConcValue";
            this.ambientConcValue.Size = new System.Drawing.Size(50, 14);
            this.ambientConcValue.TabIndex = 76;
            this.ambientConcValue.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // maskConcValue
            // 
            this.maskConcValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.maskConcValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.maskConcValue.Location = new System.Drawing.Point(242, 500);
            this.maskConcValue.Name = "maskConcValue";
            this.maskConcValue.Size = new System.Drawing.Size(50, 14);
            this.maskConcValue.TabIndex = 76;
            this.maskConcValue.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // ambientConcLabel
            // 
            this.ambientConcLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ambientConcLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ambientConcLabel.Location = new System.Drawing.Point(6, 500);
            this.ambientConcLabel.Name = "ambientConcLabel";
            this.ambientConcLabel.Size = new System.Drawing.Size(92, 14);
            this.ambientConcLabel.TabIndex = 76;
            this.ambientConcLabel.Text = "AMBIENT_CONC";
            this.ambientConcLabel.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // maskConcLabel
            // 
            this.maskConcLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.maskConcLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.maskConcLabel.Location = new System.Drawing.Point(154, 500);
            this.maskConcLabel.Name = "maskConcLabel";
            this.maskConcLabel.Size = new System.Drawing.Size(90, 14);
            this.maskConcLabel.TabIndex = 76;
            this.maskConcLabel.Text = "MASK_CONC";
            this.maskConcLabel.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // peopleRecordList
            // 
            this.peopleRecordList.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.peopleRecordList.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.peopleRecordList.BackColor = System.Drawing.SystemColors.Window;
            this.peopleRecordList.DropDownWidth = 300;
            this.peopleRecordList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.peopleRecordList.ForeColor = System.Drawing.SystemColors.ControlText;
            this.peopleRecordList.FormattingEnabled = true;
            this.peopleRecordList.Location = new System.Drawing.Point(16, 16);
            this.peopleRecordList.Name = "peopleRecordList";
            this.peopleRecordList.Size = new System.Drawing.Size(285, 25);
            this.peopleRecordList.Sorted = true;
            this.peopleRecordList.TabIndex = 0;
            this.peopleRecordList.SelectedIndexChanged += new System.EventHandler(this.PeopleRecordList_SelectedIndexChanged);
            // 
            // InputPanel
            // 
            this.InputPanel.AutoScroll = true;
            this.InputPanel.AutoScrollMargin = new System.Drawing.Size(0, 6);
            this.InputPanel.BackColor = System.Drawing.Color.Transparent;
            this.InputPanel.Controls.Add(this.label5);
            this.InputPanel.Controls.Add(this.tbx_peopleNote);
            this.InputPanel.Controls.Add(this.dueDatePicker);
            this.InputPanel.Controls.Add(this.idNumberStatus);
            this.InputPanel.Controls.Add(this.locationCombo);
            this.InputPanel.Controls.Add(this.companyCombo);
            this.InputPanel.Controls.Add(this.custom3Combo);
            this.InputPanel.Controls.Add(this.maskType);
            this.InputPanel.Controls.Add(this.custom4Combo);
            this.InputPanel.Controls.Add(this.custom2Combo);
            this.InputPanel.Controls.Add(this.IdNumberLabel);
            this.InputPanel.Controls.Add(this.LastNameLabel);
            this.InputPanel.Controls.Add(this.FirstNameLabel);
            this.InputPanel.Controls.Add(this.LocationLabel);
            this.InputPanel.Controls.Add(this.CompanyLabel);
            this.InputPanel.Controls.Add(this.maskSizeCombo);
            this.InputPanel.Controls.Add(this.custom1Label);
            this.InputPanel.Controls.Add(this.custom1Combo);
            this.InputPanel.Controls.Add(this.maskTypeLabel);
            this.InputPanel.Controls.Add(this.custom2Label);
            this.InputPanel.Controls.Add(this.MaskSizeLabel);
            this.InputPanel.Controls.Add(this.custom3Label);
            this.InputPanel.Controls.Add(this.TestDueLabel);
            this.InputPanel.Controls.Add(this.custom4Label);
            this.InputPanel.Controls.Add(this.lastNameStatus);
            this.InputPanel.Controls.Add(this.firstNameStatus);
            this.InputPanel.Controls.Add(this.label8);
            this.InputPanel.Controls.Add(this.label7);
            this.InputPanel.Controls.Add(this.label4);
            this.InputPanel.Controls.Add(this.label3);
            this.InputPanel.Controls.Add(this.label2);
            this.InputPanel.Location = new System.Drawing.Point(5, 40);
            this.InputPanel.MaximumSize = new System.Drawing.Size(328, 282);
            this.InputPanel.MinimumSize = new System.Drawing.Size(300, 105);
            this.InputPanel.Name = "InputPanel";
            this.InputPanel.Size = new System.Drawing.Size(300, 282);
            this.InputPanel.TabIndex = 0;
            this.InputPanel.StyleChanged += new System.EventHandler(this.Panel_SizeChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 261);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(50, 16);
            this.label5.TabIndex = 76;
            this.label5.Text = "NOTE";
            // 
            // tbx_peopleNote
            // 
            this.tbx_peopleNote.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbx_peopleNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbx_peopleNote.Location = new System.Drawing.Point(54, 261);
            this.tbx_peopleNote.MaxLength = 128;
            this.tbx_peopleNote.Multiline = true;
            this.tbx_peopleNote.Name = "tbx_peopleNote";
            this.tbx_peopleNote.Size = new System.Drawing.Size(220, 100);
            this.tbx_peopleNote.TabIndex = 10;
            // 
            // dueDatePicker
            // 
            this.dueDatePicker.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dueDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dueDatePicker.Location = new System.Drawing.Point(145, 149);
            this.dueDatePicker.MinDate = new System.DateTime(1999, 1, 1, 0, 0, 0, 0);
            this.dueDatePicker.Name = "dueDatePicker";
            this.dueDatePicker.Size = new System.Drawing.Size(130, 23);
            this.dueDatePicker.TabIndex = 5;
            // 
            // idNumberStatus
            // 
            this.idNumberStatus.BackColor = System.Drawing.Color.Transparent;
            this.idNumberStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.idNumberStatus.Location = new System.Drawing.Point(145, 41);
            this.idNumberStatus.Name = "idNumberStatus";
            this.idNumberStatus.Size = new System.Drawing.Size(130, 16);
            this.idNumberStatus.TabIndex = 74;
            this.idNumberStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // locationCombo
            // 
            this.locationCombo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.locationCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.locationCombo.FormattingEnabled = true;
            this.locationCombo.Location = new System.Drawing.Point(145, 128);
            this.locationCombo.MaxLength = 25;
            this.locationCombo.Name = "locationCombo";
            this.locationCombo.Size = new System.Drawing.Size(130, 25);
            this.locationCombo.TabIndex = 4;
            // 
            // companyCombo
            // 
            this.companyCombo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.companyCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.companyCombo.FormattingEnabled = true;
            this.companyCombo.Location = new System.Drawing.Point(145, 106);
            this.companyCombo.MaxLength = 25;
            this.companyCombo.Name = "companyCombo";
            this.companyCombo.Size = new System.Drawing.Size(130, 25);
            this.companyCombo.TabIndex = 3;
            // 
            // custom3Combo
            // 
            this.custom3Combo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.custom3Combo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.custom3Combo.FormattingEnabled = true;
            this.custom3Combo.Location = new System.Drawing.Point(145, 214);
            this.custom3Combo.MaxLength = 25;
            this.custom3Combo.Name = "custom3Combo";
            this.custom3Combo.Size = new System.Drawing.Size(130, 25);
            this.custom3Combo.TabIndex = 8;
            // 
            // maskType
            // 
            this.maskType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maskType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.maskType.FormattingEnabled = true;
            this.maskType.Location = new System.Drawing.Point(145, 60);
            this.maskType.Name = "maskType";
            this.maskType.Size = new System.Drawing.Size(130, 25);
            this.maskType.TabIndex = 1;
            this.maskType.SelectedIndexChanged += new System.EventHandler(this.MaskType_SelectedIndexChanged);
            this.maskType.Click += new System.EventHandler(this.MaskType_Click);
            // 
            // custom4Combo
            // 
            this.custom4Combo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.custom4Combo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.custom4Combo.FormattingEnabled = true;
            this.custom4Combo.Location = new System.Drawing.Point(145, 236);
            this.custom4Combo.MaxLength = 25;
            this.custom4Combo.Name = "custom4Combo";
            this.custom4Combo.Size = new System.Drawing.Size(130, 25);
            this.custom4Combo.TabIndex = 9;
            // 
            // custom2Combo
            // 
            this.custom2Combo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.custom2Combo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.custom2Combo.DropDownWidth = 187;
            this.custom2Combo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.custom2Combo.Location = new System.Drawing.Point(145, 192);
            this.custom2Combo.MaxDropDownItems = 18;
            this.custom2Combo.MaxLength = 25;
            this.custom2Combo.Name = "custom2Combo";
            this.custom2Combo.Size = new System.Drawing.Size(130, 25);
            this.custom2Combo.TabIndex = 7;
            // 
            // IdNumberLabel
            // 
            this.IdNumberLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.IdNumberLabel.Location = new System.Drawing.Point(3, 42);
            this.IdNumberLabel.Name = "IdNumberLabel";
            this.IdNumberLabel.Size = new System.Drawing.Size(129, 16);
            this.IdNumberLabel.TabIndex = 1;
            this.IdNumberLabel.Text = "ID Number";
            // 
            // LastNameLabel
            // 
            this.LastNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LastNameLabel.Location = new System.Drawing.Point(3, 22);
            this.LastNameLabel.Name = "LastNameLabel";
            this.LastNameLabel.Size = new System.Drawing.Size(129, 16);
            this.LastNameLabel.TabIndex = 1;
            this.LastNameLabel.Text = "Last Name";
            // 
            // FirstNameLabel
            // 
            this.FirstNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FirstNameLabel.Location = new System.Drawing.Point(3, 2);
            this.FirstNameLabel.Name = "FirstNameLabel";
            this.FirstNameLabel.Size = new System.Drawing.Size(129, 16);
            this.FirstNameLabel.TabIndex = 1;
            this.FirstNameLabel.Text = "First Name";
            // 
            // LocationLabel
            // 
            this.LocationLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LocationLabel.Location = new System.Drawing.Point(3, 131);
            this.LocationLabel.Name = "LocationLabel";
            this.LocationLabel.Size = new System.Drawing.Size(121, 16);
            this.LocationLabel.TabIndex = 1;
            this.LocationLabel.Text = "Location";
            // 
            // CompanyLabel
            // 
            this.CompanyLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CompanyLabel.Location = new System.Drawing.Point(3, 109);
            this.CompanyLabel.Name = "CompanyLabel";
            this.CompanyLabel.Size = new System.Drawing.Size(121, 16);
            this.CompanyLabel.TabIndex = 1;
            this.CompanyLabel.Text = "Company";
            // 
            // maskSizeCombo
            // 
            this.maskSizeCombo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.maskSizeCombo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.maskSizeCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.maskSizeCombo.FormattingEnabled = true;
            this.maskSizeCombo.Location = new System.Drawing.Point(145, 83);
            this.maskSizeCombo.MaxDropDownItems = 15;
            this.maskSizeCombo.MaxLength = 25;
            this.maskSizeCombo.Name = "maskSizeCombo";
            this.maskSizeCombo.Size = new System.Drawing.Size(130, 25);
            this.maskSizeCombo.TabIndex = 2;
            this.maskSizeCombo.TextChanged += new System.EventHandler(this.MaskSizeCombo_Validated);
            // 
            // custom1Label
            // 
            this.custom1Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.custom1Label.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.custom1Label.Location = new System.Drawing.Point(3, 173);
            this.custom1Label.Name = "custom1Label";
            this.custom1Label.Size = new System.Drawing.Size(136, 16);
            this.custom1Label.TabIndex = 1;
            this.custom1Label.Text = "Custom1";
            // 
            // custom1Combo
            // 
            this.custom1Combo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.custom1Combo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.custom1Combo.FormattingEnabled = true;
            this.custom1Combo.Location = new System.Drawing.Point(145, 170);
            this.custom1Combo.MaxDropDownItems = 15;
            this.custom1Combo.MaxLength = 25;
            this.custom1Combo.Name = "custom1Combo";
            this.custom1Combo.Size = new System.Drawing.Size(130, 25);
            this.custom1Combo.TabIndex = 6;
            // 
            // maskTypeLabel
            // 
            this.maskTypeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.maskTypeLabel.Location = new System.Drawing.Point(3, 63);
            this.maskTypeLabel.Name = "maskTypeLabel";
            this.maskTypeLabel.Size = new System.Drawing.Size(129, 16);
            this.maskTypeLabel.TabIndex = 1;
            this.maskTypeLabel.Text = "Respirator";
            // 
            // custom2Label
            // 
            this.custom2Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.custom2Label.Location = new System.Drawing.Point(3, 195);
            this.custom2Label.Name = "custom2Label";
            this.custom2Label.Size = new System.Drawing.Size(136, 16);
            this.custom2Label.TabIndex = 1;
            this.custom2Label.Text = "Custom2";
            // 
            // MaskSizeLabel
            // 
            this.MaskSizeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaskSizeLabel.Location = new System.Drawing.Point(3, 86);
            this.MaskSizeLabel.Name = "MaskSizeLabel";
            this.MaskSizeLabel.Size = new System.Drawing.Size(129, 16);
            this.MaskSizeLabel.TabIndex = 1;
            this.MaskSizeLabel.Text = "Mask Size";
            // 
            // custom3Label
            // 
            this.custom3Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.custom3Label.Location = new System.Drawing.Point(3, 217);
            this.custom3Label.Name = "custom3Label";
            this.custom3Label.Size = new System.Drawing.Size(136, 16);
            this.custom3Label.TabIndex = 1;
            this.custom3Label.Text = "Custom3";
            // 
            // TestDueLabel
            // 
            this.TestDueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TestDueLabel.Location = new System.Drawing.Point(3, 151);
            this.TestDueLabel.Name = "TestDueLabel";
            this.TestDueLabel.Size = new System.Drawing.Size(136, 16);
            this.TestDueLabel.TabIndex = 1;
            this.TestDueLabel.Text = "FFstep3_LblDueDate";
            // 
            // custom4Label
            // 
            this.custom4Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.custom4Label.Location = new System.Drawing.Point(3, 239);
            this.custom4Label.Name = "custom4Label";
            this.custom4Label.Size = new System.Drawing.Size(136, 16);
            this.custom4Label.TabIndex = 1;
            this.custom4Label.Text = "Custom4";
            // 
            // lastNameStatus
            // 
            this.lastNameStatus.BackColor = System.Drawing.Color.Transparent;
            this.lastNameStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lastNameStatus.Location = new System.Drawing.Point(145, 21);
            this.lastNameStatus.Name = "lastNameStatus";
            this.lastNameStatus.Size = new System.Drawing.Size(130, 16);
            this.lastNameStatus.TabIndex = 5;
            this.lastNameStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // firstNameStatus
            // 
            this.firstNameStatus.BackColor = System.Drawing.Color.Transparent;
            this.firstNameStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.firstNameStatus.Location = new System.Drawing.Point(145, 1);
            this.firstNameStatus.Name = "firstNameStatus";
            this.firstNameStatus.Size = new System.Drawing.Size(130, 16);
            this.firstNameStatus.TabIndex = 10;
            this.firstNameStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label8.ForeColor = System.Drawing.Color.Red;
            this.label8.Location = new System.Drawing.Point(134, 87);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(12, 16);
            this.label8.TabIndex = 68;
            this.label8.Text = "*";
            this.label8.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label7.ForeColor = System.Drawing.Color.Red;
            this.label7.Location = new System.Drawing.Point(134, 64);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(12, 16);
            this.label7.TabIndex = 67;
            this.label7.Text = "*";
            this.label7.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(134, 43);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(12, 16);
            this.label4.TabIndex = 64;
            this.label4.Text = "*";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label4.Visible = false;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(134, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(12, 16);
            this.label3.TabIndex = 63;
            this.label3.Text = "*";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label3.Visible = false;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(134, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(12, 16);
            this.label2.TabIndex = 62;
            this.label2.Text = "*";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label2.Visible = false;
            // 
            // exercisePanel
            // 
            this.exercisePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.exercisePanel.AutoScroll = true;
            this.exercisePanel.BackColor = System.Drawing.Color.Transparent;
            this.exercisePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.exercisePanel.Controls.Add(this.ExFF12);
            this.exercisePanel.Controls.Add(this.ExFF11);
            this.exercisePanel.Controls.Add(this.ExFF10);
            this.exercisePanel.Controls.Add(this.ExFF9);
            this.exercisePanel.Controls.Add(this.ExFF8);
            this.exercisePanel.Controls.Add(this.ExFF7);
            this.exercisePanel.Controls.Add(this.ExFF6);
            this.exercisePanel.Controls.Add(this.ExFF5);
            this.exercisePanel.Controls.Add(this.ExFF4);
            this.exercisePanel.Controls.Add(this.ExFF3);
            this.exercisePanel.Controls.Add(this.ExFF2);
            this.exercisePanel.Controls.Add(this.ExFF1);
            this.exercisePanel.Controls.Add(this.ExStatus1);
            this.exercisePanel.Controls.Add(this.ExStatus2);
            this.exercisePanel.Controls.Add(this.ExStatus3);
            this.exercisePanel.Controls.Add(this.ExStatus4);
            this.exercisePanel.Controls.Add(this.ExStatus5);
            this.exercisePanel.Controls.Add(this.ExStatus6);
            this.exercisePanel.Controls.Add(this.ExStatus7);
            this.exercisePanel.Controls.Add(this.ExStatus8);
            this.exercisePanel.Controls.Add(this.ExStatus9);
            this.exercisePanel.Controls.Add(this.ExStatus10);
            this.exercisePanel.Controls.Add(this.ExStatus11);
            this.exercisePanel.Controls.Add(this.ExStatus12);
            this.exercisePanel.Location = new System.Drawing.Point(4, 342);
            this.exercisePanel.MaximumSize = new System.Drawing.Size(300, 195);
            this.exercisePanel.MinimumSize = new System.Drawing.Size(300, 68);
            this.exercisePanel.Name = "exercisePanel";
            this.exercisePanel.Size = new System.Drawing.Size(300, 68);
            this.exercisePanel.TabIndex = 7;
            this.exercisePanel.SizeChanged += new System.EventHandler(this.Panel_SizeChanged);
            // 
            // ExFF12
            // 
            this.ExFF12.AutoEllipsis = true;
            this.ExFF12.BackColor = System.Drawing.Color.White;
            this.ExFF12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ExFF12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.ExFF12.Location = new System.Drawing.Point(220, 176);
            this.ExFF12.Name = "ExFF12";
            this.ExFF12.Size = new System.Drawing.Size(60, 17);
            this.ExFF12.TabIndex = 86;
            this.ExFF12.Text = "999000";
            this.ExFF12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ExFF12.Visible = false;
            // 
            // ExFF11
            // 
            this.ExFF11.AutoEllipsis = true;
            this.ExFF11.BackColor = System.Drawing.Color.White;
            this.ExFF11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ExFF11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.ExFF11.Location = new System.Drawing.Point(220, 160);
            this.ExFF11.Name = "ExFF11";
            this.ExFF11.Size = new System.Drawing.Size(60, 17);
            this.ExFF11.TabIndex = 85;
            this.ExFF11.Text = "999000";
            this.ExFF11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ExFF11.Visible = false;
            // 
            // ExFF10
            // 
            this.ExFF10.AutoEllipsis = true;
            this.ExFF10.BackColor = System.Drawing.Color.White;
            this.ExFF10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ExFF10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.ExFF10.Location = new System.Drawing.Point(220, 144);
            this.ExFF10.Name = "ExFF10";
            this.ExFF10.Size = new System.Drawing.Size(60, 17);
            this.ExFF10.TabIndex = 84;
            this.ExFF10.Text = "999000";
            this.ExFF10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ExFF10.Visible = false;
            // 
            // ExFF9
            // 
            this.ExFF9.AutoEllipsis = true;
            this.ExFF9.BackColor = System.Drawing.Color.White;
            this.ExFF9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ExFF9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.ExFF9.Location = new System.Drawing.Point(220, 128);
            this.ExFF9.Name = "ExFF9";
            this.ExFF9.Size = new System.Drawing.Size(60, 17);
            this.ExFF9.TabIndex = 83;
            this.ExFF9.Text = "999000";
            this.ExFF9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ExFF9.Visible = false;
            // 
            // ExFF8
            // 
            this.ExFF8.AutoEllipsis = true;
            this.ExFF8.BackColor = System.Drawing.Color.White;
            this.ExFF8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ExFF8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.ExFF8.Location = new System.Drawing.Point(220, 112);
            this.ExFF8.Name = "ExFF8";
            this.ExFF8.Size = new System.Drawing.Size(60, 17);
            this.ExFF8.TabIndex = 82;
            this.ExFF8.Text = "999000";
            this.ExFF8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ExFF8.Visible = false;
            // 
            // ExFF7
            // 
            this.ExFF7.AutoEllipsis = true;
            this.ExFF7.BackColor = System.Drawing.Color.White;
            this.ExFF7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ExFF7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.ExFF7.Location = new System.Drawing.Point(220, 96);
            this.ExFF7.Name = "ExFF7";
            this.ExFF7.Size = new System.Drawing.Size(60, 17);
            this.ExFF7.TabIndex = 81;
            this.ExFF7.Text = "999000";
            this.ExFF7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ExFF7.Visible = false;
            // 
            // ExFF6
            // 
            this.ExFF6.AutoEllipsis = true;
            this.ExFF6.BackColor = System.Drawing.Color.White;
            this.ExFF6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ExFF6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.ExFF6.Location = new System.Drawing.Point(220, 80);
            this.ExFF6.Name = "ExFF6";
            this.ExFF6.Size = new System.Drawing.Size(60, 17);
            this.ExFF6.TabIndex = 80;
            this.ExFF6.Text = "999000";
            this.ExFF6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ExFF6.Visible = false;
            // 
            // ExFF5
            // 
            this.ExFF5.AutoEllipsis = true;
            this.ExFF5.BackColor = System.Drawing.Color.White;
            this.ExFF5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ExFF5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.ExFF5.Location = new System.Drawing.Point(220, 64);
            this.ExFF5.Name = "ExFF5";
            this.ExFF5.Size = new System.Drawing.Size(60, 17);
            this.ExFF5.TabIndex = 79;
            this.ExFF5.Text = "999000";
            this.ExFF5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ExFF5.Visible = false;
            // 
            // ExFF4
            // 
            this.ExFF4.AutoEllipsis = true;
            this.ExFF4.BackColor = System.Drawing.Color.White;
            this.ExFF4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ExFF4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.ExFF4.Location = new System.Drawing.Point(220, 48);
            this.ExFF4.Name = "ExFF4";
            this.ExFF4.Size = new System.Drawing.Size(60, 17);
            this.ExFF4.TabIndex = 78;
            this.ExFF4.Text = "999000";
            this.ExFF4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ExFF4.Visible = false;
            // 
            // ExFF3
            // 
            this.ExFF3.AutoEllipsis = true;
            this.ExFF3.BackColor = System.Drawing.Color.White;
            this.ExFF3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ExFF3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.ExFF3.Location = new System.Drawing.Point(220, 32);
            this.ExFF3.Name = "ExFF3";
            this.ExFF3.Size = new System.Drawing.Size(60, 17);
            this.ExFF3.TabIndex = 77;
            this.ExFF3.Text = "999000";
            this.ExFF3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ExFF3.Visible = false;
            // 
            // ExFF2
            // 
            this.ExFF2.AutoEllipsis = true;
            this.ExFF2.BackColor = System.Drawing.Color.White;
            this.ExFF2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ExFF2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.ExFF2.Location = new System.Drawing.Point(220, 16);
            this.ExFF2.Name = "ExFF2";
            this.ExFF2.Size = new System.Drawing.Size(60, 17);
            this.ExFF2.TabIndex = 76;
            this.ExFF2.Text = "999000";
            this.ExFF2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ExFF2.Visible = false;
            // 
            // ExFF1
            // 
            this.ExFF1.AutoEllipsis = true;
            this.ExFF1.BackColor = System.Drawing.Color.White;
            this.ExFF1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ExFF1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.ExFF1.Location = new System.Drawing.Point(220, 0);
            this.ExFF1.Name = "ExFF1";
            this.ExFF1.Size = new System.Drawing.Size(60, 17);
            this.ExFF1.TabIndex = 2;
            this.ExFF1.Text = "999000";
            this.ExFF1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ExFF1.Visible = false;
            // 
            // ExStatus1
            // 
            this.ExStatus1.AutoEllipsis = true;
            this.ExStatus1.BackColor = System.Drawing.Color.White;
            this.ExStatus1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ExStatus1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.ExStatus1.Location = new System.Drawing.Point(0, 0);
            this.ExStatus1.Name = "ExStatus1";
            this.ExStatus1.Size = new System.Drawing.Size(221, 17);
            this.ExStatus1.TabIndex = 2;
            this.ExStatus1.Text = "-";
            this.ExStatus1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ExStatus1.Visible = false;
            // 
            // ExStatus2
            // 
            this.ExStatus2.AutoEllipsis = true;
            this.ExStatus2.BackColor = System.Drawing.Color.White;
            this.ExStatus2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ExStatus2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.ExStatus2.Location = new System.Drawing.Point(0, 16);
            this.ExStatus2.Name = "ExStatus2";
            this.ExStatus2.Size = new System.Drawing.Size(221, 17);
            this.ExStatus2.TabIndex = 2;
            this.ExStatus2.Text = "-";
            this.ExStatus2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ExStatus2.Visible = false;
            // 
            // ExStatus3
            // 
            this.ExStatus3.AutoEllipsis = true;
            this.ExStatus3.BackColor = System.Drawing.Color.White;
            this.ExStatus3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ExStatus3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.ExStatus3.Location = new System.Drawing.Point(0, 32);
            this.ExStatus3.Name = "ExStatus3";
            this.ExStatus3.Size = new System.Drawing.Size(221, 17);
            this.ExStatus3.TabIndex = 2;
            this.ExStatus3.Text = "-";
            this.ExStatus3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ExStatus3.Visible = false;
            // 
            // ExStatus4
            // 
            this.ExStatus4.AutoEllipsis = true;
            this.ExStatus4.BackColor = System.Drawing.Color.White;
            this.ExStatus4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ExStatus4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.ExStatus4.Location = new System.Drawing.Point(0, 48);
            this.ExStatus4.Name = "ExStatus4";
            this.ExStatus4.Size = new System.Drawing.Size(221, 17);
            this.ExStatus4.TabIndex = 2;
            this.ExStatus4.Text = "-";
            this.ExStatus4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ExStatus4.Visible = false;
            // 
            // ExStatus5
            // 
            this.ExStatus5.AutoEllipsis = true;
            this.ExStatus5.BackColor = System.Drawing.Color.White;
            this.ExStatus5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ExStatus5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.ExStatus5.Location = new System.Drawing.Point(0, 64);
            this.ExStatus5.Name = "ExStatus5";
            this.ExStatus5.Size = new System.Drawing.Size(221, 17);
            this.ExStatus5.TabIndex = 2;
            this.ExStatus5.Text = "-";
            this.ExStatus5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ExStatus5.Visible = false;
            // 
            // ExStatus6
            // 
            this.ExStatus6.AutoEllipsis = true;
            this.ExStatus6.BackColor = System.Drawing.Color.White;
            this.ExStatus6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ExStatus6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.ExStatus6.Location = new System.Drawing.Point(0, 80);
            this.ExStatus6.Name = "ExStatus6";
            this.ExStatus6.Size = new System.Drawing.Size(221, 17);
            this.ExStatus6.TabIndex = 2;
            this.ExStatus6.Text = "-";
            this.ExStatus6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ExStatus6.Visible = false;
            // 
            // ExStatus7
            // 
            this.ExStatus7.AutoEllipsis = true;
            this.ExStatus7.BackColor = System.Drawing.Color.White;
            this.ExStatus7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ExStatus7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.ExStatus7.Location = new System.Drawing.Point(0, 96);
            this.ExStatus7.Name = "ExStatus7";
            this.ExStatus7.Size = new System.Drawing.Size(221, 17);
            this.ExStatus7.TabIndex = 2;
            this.ExStatus7.Text = "-";
            this.ExStatus7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ExStatus7.Visible = false;
            // 
            // ExStatus8
            // 
            this.ExStatus8.AutoEllipsis = true;
            this.ExStatus8.BackColor = System.Drawing.Color.White;
            this.ExStatus8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ExStatus8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.ExStatus8.Location = new System.Drawing.Point(0, 112);
            this.ExStatus8.Name = "ExStatus8";
            this.ExStatus8.Size = new System.Drawing.Size(221, 17);
            this.ExStatus8.TabIndex = 2;
            this.ExStatus8.Text = "-";
            this.ExStatus8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ExStatus8.Visible = false;
            // 
            // ExStatus9
            // 
            this.ExStatus9.AutoEllipsis = true;
            this.ExStatus9.BackColor = System.Drawing.Color.White;
            this.ExStatus9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ExStatus9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.ExStatus9.Location = new System.Drawing.Point(0, 128);
            this.ExStatus9.Name = "ExStatus9";
            this.ExStatus9.Size = new System.Drawing.Size(221, 17);
            this.ExStatus9.TabIndex = 2;
            this.ExStatus9.Text = "-";
            this.ExStatus9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ExStatus9.Visible = false;
            // 
            // ExStatus10
            // 
            this.ExStatus10.AutoEllipsis = true;
            this.ExStatus10.BackColor = System.Drawing.Color.White;
            this.ExStatus10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ExStatus10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.ExStatus10.Location = new System.Drawing.Point(0, 144);
            this.ExStatus10.Name = "ExStatus10";
            this.ExStatus10.Size = new System.Drawing.Size(221, 17);
            this.ExStatus10.TabIndex = 2;
            this.ExStatus10.Text = "-";
            this.ExStatus10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ExStatus10.Visible = false;
            // 
            // ExStatus11
            // 
            this.ExStatus11.AutoEllipsis = true;
            this.ExStatus11.BackColor = System.Drawing.Color.White;
            this.ExStatus11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ExStatus11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.ExStatus11.Location = new System.Drawing.Point(0, 160);
            this.ExStatus11.Name = "ExStatus11";
            this.ExStatus11.Size = new System.Drawing.Size(221, 17);
            this.ExStatus11.TabIndex = 2;
            this.ExStatus11.Text = "-";
            this.ExStatus11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ExStatus11.Visible = false;
            // 
            // ExStatus12
            // 
            this.ExStatus12.AutoEllipsis = true;
            this.ExStatus12.BackColor = System.Drawing.Color.White;
            this.ExStatus12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ExStatus12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.ExStatus12.Location = new System.Drawing.Point(0, 176);
            this.ExStatus12.Name = "ExStatus12";
            this.ExStatus12.Size = new System.Drawing.Size(221, 17);
            this.ExStatus12.TabIndex = 2;
            this.ExStatus12.Text = "-";
            this.ExStatus12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ExStatus12.Visible = false;
            // 
            // overallStatus
            // 
            this.overallStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.overallStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.overallStatus.Cursor = System.Windows.Forms.Cursors.Hand;
            this.overallStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.overallStatus.Location = new System.Drawing.Point(16, 433);
            this.overallStatus.Name = "overallStatus";
            this.overallStatus.Size = new System.Drawing.Size(277, 22);
            this.overallStatus.TabIndex = 1;
            this.overallStatus.Text = "-";
            this.overallStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.overallStatus.Click += new System.EventHandler(this.OverallStatus_Click);
            // 
            // portaCountStatusControl
            // 
            this.portaCountStatusControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.portaCountStatusControl.BackColor = System.Drawing.Color.LawnGreen;
            this.portaCountStatusControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.portaCountStatusControl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.portaCountStatusControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.portaCountStatusControl.ForeColor = System.Drawing.Color.Black;
            this.portaCountStatusControl.Location = new System.Drawing.Point(16, 475);
            this.portaCountStatusControl.Name = "portaCountStatusControl";
            this.portaCountStatusControl.Size = new System.Drawing.Size(277, 22);
            this.portaCountStatusControl.TabIndex = 2;
            this.portaCountStatusControl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.portaCountStatusControl.Click += new System.EventHandler(this.PortaCountStatus_Click);
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(16, 458);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(277, 14);
            this.label6.TabIndex = 4;
            this.label6.Text = "PORTACOUNT_STATUS";
            this.label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // testStatusLabel
            // 
            this.testStatusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.testStatusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.testStatusLabel.Location = new System.Drawing.Point(16, 413);
            this.testStatusLabel.Name = "testStatusLabel";
            this.testStatusLabel.Size = new System.Drawing.Size(277, 14);
            this.testStatusLabel.TabIndex = 4;
            this.testStatusLabel.Text = "TEST_STATUS";
            this.testStatusLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(4, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(12, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "*";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // smoothProgressBar1
            // 
            this.smoothProgressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.smoothProgressBar1.BackColor = System.Drawing.Color.Yellow;
            this.smoothProgressBar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.smoothProgressBar1.FontColor = System.Drawing.Color.Goldenrod;
            this.smoothProgressBar1.FontSize = 14;
            this.smoothProgressBar1.Location = new System.Drawing.Point(16, 517);
            this.smoothProgressBar1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.smoothProgressBar1.Maximum = 100;
            this.smoothProgressBar1.Minimum = 0;
            this.smoothProgressBar1.Name = "smoothProgressBar1";
            this.smoothProgressBar1.ProgressBarColor = System.Drawing.Color.LawnGreen;
            this.smoothProgressBar1.Size = new System.Drawing.Size(277, 22);
            this.smoothProgressBar1.TabIndex = 75;
            this.smoothProgressBar1.Value = 0;
            this.smoothProgressBar1.Visible = false;
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 1000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // FitTestControlVertical
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(14F, 29F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.mainGroupBox);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximumSize = new System.Drawing.Size(313, 678);
            this.MinimumSize = new System.Drawing.Size(313, 550);
            this.Name = "FitTestControlVertical";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(313, 550);
            this.mainGroupBox.ResumeLayout(false);
            this.InputPanel.ResumeLayout(false);
            this.InputPanel.PerformLayout();
            this.exercisePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion

    }
}
