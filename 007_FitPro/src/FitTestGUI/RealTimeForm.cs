/*
 * Polls the connected counters on a timer and shows ambient, mask and fit-factor readings for four
 * unit slots, both as labels and as a rolling chart. Load builds per-slot control arrays,
 * configures the chart, starts a quarter-second timer and sets the enable boxes from each unit's
 * connection state. RefreshRun starts or stops each unit's real-time count to match its checkbox,
 * and StopRunning halts all units and the companion pump. UpdateTimer_Tick reads each running
 * unit's status and appends one chart point. The running array records which units were started,
 * and every start or stop path updates it together with the unit call.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Timers;

//PortaCountIF
using PortaCountIF;
using FitPro;
using FitTestSettings;

namespace FitTestGUI
{
    public partial class RealtimeForm : Form
    {
        #region GUI Translation
        /// <summary>
        /// This event will request for the entire form to be translated
        /// </summary>
        private event EventHandler<GuiTranslationEventArgs> TranslateFormEvent;

        /// <summary>
        /// This event will request for a single string to be translated
        /// </summary>
        private event EventHandler<GuiTranslationEventArgs> TranslateStringEvent;
        /// <summary>
        /// Shared settings instance; its LanguageCode selects the language both in Load and in form
        /// translation requests.
        /// </summary>
        private static FitPro.FitProSettingsManager FPsetMgr = FitPro.FitProSettingsManager.GetFitProSettingsManager();

        // Allows us to manage multiple languages at run time
        QuabeLix.TeldeviaStringDBManager stringManager = new QuabeLix.TeldeviaStringDBManager();

        /// <summary>
        /// Subscribes the form's own handlers to both translation events, so GetString and the
        /// Load-time form translation find a handler once the constructor has run.
        /// </summary>
        public RealtimeForm()
        {
            InitializeComponent();
            TranslateFormEvent += new EventHandler<GuiTranslationEventArgs>(realTime_TranslateFormEvent);
            TranslateStringEvent += new EventHandler<GuiTranslationEventArgs>(realTime_TranslateStringEvent);

        }

        #endregion GUI Translation

        #region Translation Methods


        /// <summary>
        /// Looks up the phrase in stringManager and writes the result back into the same event
        /// args, which is how GetString receives its answer.
        /// </summary>
        private void realTime_TranslateStringEvent(object sender, GuiTranslationEventArgs e)
        {
            // Obtain a requested string for this form
            string targetString = this.stringManager.GetString(e.TranslationPhrase);
            e.TranslationPhrase = targetString;
        }


        /// <summary>
        /// Registers the given control's strings with stringManager in the current language, so
        /// later lookups through realTime_TranslateStringEvent can resolve them.
        /// </summary>
        void realTime_TranslateFormEvent(object sender, GuiTranslationEventArgs e)
        {
            // Request the translation of the form
            stringManager.AddAndUpdateStrings(e.TranslationControl, e.CaseSensitive, FPsetMgr.@set.LanguageCode);
        }

        #endregion Translation Methods


        IFormatProvider ciNumFormat_USA = new System.Globalization.CultureInfo("en-US");        // Converts values using US defaults, not current locale.

        PersistentSettings m_programSettings = PersistentSettings.Instance;

        /// <summary>
        /// Single manager for all units; unit(i) uses the same slot index as the control arrays
        /// below, and Units bounds every per-unit loop.
        /// </summary>
        PortaCountManager m_pcMgr = PortaCountManager.Instance;

        Color okBackColor = Color.LawnGreen;
        Color okForeColor = Color.Black;
        Color badBackColor = Color.Red;
        Color badForeColor = Color.Black;

        private short Port = FitTestData.FitProConstants.PortaCountIPaddressPort;
        /// <summary>
        /// Appended to the no-units message in RefreshRun.
        /// </summary>
        private String Host = FrmMainWindow.Host;

        /// <summary>
        /// Supplies FormatFitFactor for the fit-factor labels.
        /// </summary>
        private FitPro.Utils utility = FitPro.Utils.instance;

        /// <summary>
        /// Per-slot control arrays built in Load; index i refers to unit i, so a unit's checkbox
        /// and labels are reached by the same index.
        /// </summary>
        CheckBox[] unitEnable;
        Label[] concentrationStatus;
        Label[] maskStatus;
        Label[] fitfactorStatus;
        Label[] lowAlcoholWarning;
        /// <summary>
        /// True for a slot once StartRealtimeCount has succeeded and until the unit is stopped;
        /// RefreshRun compares it with the checkbox to decide whether to start or stop, and the
        /// tick polls only slots marked true.
        /// </summary>
        bool[] running;

        /// <summary>
        /// Time label for the newest chart point, rebuilt on each tick for every running unit; the
        /// hour is unpadded while minutes and seconds take two digits, e.g. 9:05:07.
        /// </summary>
        string CurrentTime;

        /// <summary>
        /// Set at the end of Load; RefreshRun does nothing until then because it indexes the arrays
        /// that Load builds.
        /// </summary>
        bool formLoaded = false;

        #region Window Events
        /// <summary>
        /// The order matters: the arrays and running must exist before RefreshRun and before the
        /// first tick. No tick can run before Load returns, because the Windows Forms timer ticks
        /// on the UI thread.
        /// </summary>
        private void RealtimeForm_Load(object sender, EventArgs e)
        {
            int languageIndex = FPsetMgr.@set.LanguageCode;

            // The designer-created manager translates the form's controls by language index, while
            // the stringManager field serves the event-based lookups.
            this.translationManager.CaseSensitive = true;
            this.translationManager.Add(this);
            this.translationManager.SetCurrentLanguageByIndex(languageIndex);
            this.translationManager.UpdateStrings();

            // Translate the form
            if (this.TranslateFormEvent != null)
            {
                this.TranslateFormEvent(this, new GuiTranslationEventArgs(this, true, ""));
            }

            unitEnable = new CheckBox[4];

            unitEnable[0] = PortaCountEnable1;
            unitEnable[1] = PortaCountEnable2;
            unitEnable[2] = PortaCountEnable3;
            unitEnable[3] = PortaCountEnable4;

            concentrationStatus = new Label[4];

            concentrationStatus[0] = Status1;
            concentrationStatus[1] = Status2;
            concentrationStatus[2] = Status3;
            concentrationStatus[3] = Status4;

            maskStatus = new Label[4];

            maskStatus[0] = mask1;
            maskStatus[1] = mask2;
            maskStatus[2] = mask3;
            maskStatus[3] = mask4;

            fitfactorStatus = new Label[4];

            fitfactorStatus[0] = fitfactor1;
            fitfactorStatus[1] = fitfactor2;
            fitfactorStatus[2] = fitfactor3;
            fitfactorStatus[3] = fitfactor4;

            lowAlcoholWarning = new Label[4];
            lowAlcoholWarning[0] = LowAlcoholLabel1;
            lowAlcoholWarning[1] = LowAlcoholLabel2;
            lowAlcoholWarning[2] = LowAlcoholLabel3;
            lowAlcoholWarning[3] = LowAlcoholLabel4;

            // keeps track of which units are running.
            running = new bool[unitEnable.Length];

            // Configure Image Out
            Pego1.PeConfigure.PrepareImages = true;                              // Defer Image Drawing
            Pego1.PeConfigure.CacheBmp = true;                          // Cache Bmp for best performance

            // Define Data Points, SubSets [datasets and Channels],
            Pego1.PeData.Subsets = 4;         // Graph1 - This is for example purposes, it allocates the [][] arrays to a specified storage capacity

            //ProEssentialsV7 panels follow the following color convention for SubSets of *SubSetColors[colors][#]
            // 1st = blue, 2nd = green, 3rd = red, and black for all other SubSets.
            //but can be defined by the users at their convenience
            Pego1.PeColor.SubsetColors[0] = Color.FromArgb(0, 0, 198);     //1st = blue
            Pego1.PeColor.SubsetColors[1] = Color.FromArgb(0, 198, 0);     //2nd = green
            Pego1.PeColor.SubsetColors[2] = Color.FromArgb(198, 0, 0);     //3rd = red 
            Pego1.PeColor.SubsetColors[3] = Color.FromArgb(0, 0, 0);    //black for all other SubSets.

            // Define Data Points, Data Sources,
            Pego1.PeData.Points = 30;          // Graph1 - This is for example purposes, it allocates the [][] arrays to a specified storage capacity
            // Shows 30 points, the same as the data capacity, with the view set to start at the
            // last points.
            Pego1.PeUserInterface.Scrollbar.PointsToGraph = 30;
            Pego1.PeUserInterface.Scrollbar.PointsToGraphInit = Gigasoft.ProEssentials.Enums.PointsToGraphInit.Last;
            Pego1.PePlot.Method = Gigasoft.ProEssentials.Enums.GraphPlottingMethod.SpecificPlotMode;
            Pego1.PeData.AutoScaleData = false;
            Pego1.PeData.ScaleForYData = 0.0;        // 0.0 for auto-scale, Otherwise define size for Y axis.

            // Set Text Strings
            Pego1.PeString.MainTitle = translationManager.GetString(49);
            Pego1.PeString.XAxisLabel = translationManager.GetString(1625);
            Pego1.PeString.YAxisLabel = translationManager.GetString(49);
            Pego1.PeString.SubTitle = " ";

            // Set Graph
            Pego1.PeGrid.Configure.ManualScaleControlY = Gigasoft.ProEssentials.Enums.ManualScaleControl.MinMax;
            // Both Y axes start on fixed log scales from 1 to 1,000,000; InitializeFitFactorChart
            // sets these ranges again for the current mode each time RefreshRun runs.
            Pego1.PeGrid.Configure.ManualMinY = 1;
            Pego1.PeGrid.Option.LogScaleExpLabels = false;
            Pego1.PeGrid.Option.AxisFormatY = "|000,|";		//thousands separator added.
            Pego1.PeGrid.Configure.ManualScaleControlRY = Gigasoft.ProEssentials.Enums.ManualScaleControl.MinMax;
            Pego1.PeGrid.Configure.ManualMinRY = 1;
            Pego1.PeGrid.Configure.RYAxisScaleControl = Gigasoft.ProEssentials.Enums.ScaleControl.Log;
            Pego1.PeString.RYAxisLabel = translationManager.GetString(49);
            Pego1.PeGrid.Configure.ManualMaxRY = 1000000;
            Pego1.PeGrid.Option.AxisFormatRY = "|000,|";		//thousands separator added.
            Pego1.PeGrid.Option.ForceRightYAxis = true;
            Pego1.PeGrid.Option.ShowRYAxis = Gigasoft.ProEssentials.Enums.ShowAxis.All;
            Pego1.PeGrid.Configure.YAxisScaleControl = Gigasoft.ProEssentials.Enums.ScaleControl.Log;
            Pego1.PeGrid.Configure.ManualMaxY = 1000000;
            Pego1.PeGrid.Configure.ManualMaxDataString = "0000.000";
            Pego1.PeGrid.Configure.ManualMaxPointLabel = "00:00:00xx";

            // Append Style Functions
            Pego1.PePlot.DataShadows = Gigasoft.ProEssentials.Enums.DataShadows.None;
            Pego1.PePlot.SubsetLineTypes[0] = Gigasoft.ProEssentials.Enums.LineType.MediumSolid;
            Pego1.PePlot.SubsetLineTypes[1] = Gigasoft.ProEssentials.Enums.LineType.LineAreaFill;
            Pego1.PePlot.SubsetLineTypes[2] = Gigasoft.ProEssentials.Enums.LineType.VertFiveQuartersBar;
            Pego1.PePlot.SubsetLineTypes[3] = Gigasoft.ProEssentials.Enums.LineType.VertOneQuartersBar;
            Pego1.PeString.SubsetLabels[0] = "PortaCount 1";
            Pego1.PeString.SubsetLabels[1] = "PortaCount 2";
            Pego1.PeString.SubsetLabels[2] = "PortaCount 3";
            Pego1.PeString.SubsetLabels[3] = "PortaCount 4";
            Pego1.PePlot.Allow.StackedData = false;
            Pego1.PeUserInterface.Dialog.PointsToGraph = false;      // Disable built-in Dialog box
            Pego1.PePlot.Allow.Histogram = false;
            Pego1.PeUserInterface.Allow.FocalRect = false;          // Turns off cross hairs and labeling.

            Pego1.PeGrid.LineControl = Gigasoft.ProEssentials.Enums.GridLineControl.Both;                      // enables vertical gridlines

            // Set Precision to 1 Decimal
            Pego1.PeData.Precision = Gigasoft.ProEssentials.Enums.DataPrecision.OneDecimal;

            // Index 29 is the last of the 30 points set above.
            Pego1.PeString.PointLabels[29] = "";

            Pego1.PeData.Y[0, 0] = 0;
            Pego1.PeData.Y[0, 1] = 0;
            Pego1.PeData.Y[0, 2] = 0;
            Pego1.PeData.Y[0, 3] = 0;

            // Adjust Display for looks
            Pego1.PeColor.BitmapGradientMode = true;
            Pego1.PeColor.QuickStyle = Gigasoft.ProEssentials.Enums.QuickStyle.MediumInset;
            Pego1.PeFont.Fixed = true;
            Pego1.PeFont.MainTitle.Bold = true;
            Pego1.PeFont.SubTitle.Bold = true;
            Pego1.PeFont.Label.Bold = true;
            Pego1.PeConfigure.TextShadows = Gigasoft.ProEssentials.Enums.TextShadows.Light;
            Pego1.PeFont.FontSize = Gigasoft.ProEssentials.Enums.FontSize.Medium;
            Pego1.PeSpecial.DpiX = 600;
            Pego1.PeSpecial.DpiY = 600;

            Pego1.PeUserInterface.Allow.Customization = false;
            Pego1.PeUserInterface.Allow.Popup = false;
            Pego1.PeUserInterface.Allow.UserInterface = Gigasoft.ProEssentials.Enums.AllowUserInterface.NoDialogs;

            // Overrides the 1000 ms interval set in the designer.
            UpdateTimer.Interval = 250; // a quarter of a second.
            UpdateTimer.Enabled = true;

            formLoaded = true;

            // Runs before the enable boxes are checked, so it only resets the displays and chart
            // and sets up the pump and the N95 box; no unit starts yet because every box is still
            // unchecked from the designer.
            RefreshRun();

            // Apply data to the UI elements
            for (int i = 0; i < m_pcMgr.Units; i++)               
            {
                running[i] = false;

                // Setting Checked raises PortaCountEnable_CheckedChanged even on a disabled box;
                // with formLoaded now true and running[i] false, that nested RefreshRun starts
                // unit i. A disconnected unit is left unchecked and disabled, so the user cannot
                // check it here.
                unitEnable[i].Checked = m_pcMgr.unit(i).IsConnected;
                unitEnable[i].Enabled = m_pcMgr.unit(i).IsConnected;
            }
        }

        /// <summary>
        /// Resolves a display string through TranslateStringEvent and returns the key itself when
        /// no handler is attached; for example GetString("Mask Purge") returns whatever
        /// stringManager maps that phrase to.
        /// </summary>
        private string GetString(string key)
        {
            if (this.TranslateStringEvent != null)
            {
                GuiTranslationEventArgs e = new GuiTranslationEventArgs(key, true, "");
                this.TranslateStringEvent(this, e);

                return e.TranslationPhrase;
            }

            return key;
        }

        /// <summary>
        /// Blanks the ambient, mask and fit-factor labels of all four slots and turns them white;
        /// the low-alcohol warnings keep their current visibility.
        /// </summary>
        private void InitializeDataFields()
        {
            for (int i = 0; i < 4; i++)
            {               
                concentrationStatus[i].BackColor = Color.White;
                concentrationStatus[i].Text = String.Empty;

                maskStatus[i].BackColor = Color.White;
                maskStatus[i].Text = String.Empty;

                fitfactorStatus[i].BackColor = Color.White;
                fitfactorStatus[i].Text = String.Empty;
            }
        }

        /// <summary>
        /// Resets the chart for the current checkbox states and clears its data. Only concentration
        /// mode with N95 narrows both axes to 1..10,000; the other two cases use 1..1,000,000, and
        /// all cases use log scales.
        /// </summary>
        private void InitializeFitFactorChart()
        {
            Pego1.PeData.Y[0, 0] = 0;
            Pego1.PeData.Y[0, 1] = 0;
            Pego1.PeData.Y[0, 2] = 0;
            Pego1.PeData.Y[0, 3] = 0;
            Pego1.PeData.AutoScaleData = false;

            Pego1.PeGrid.Option.AxisFormatY = "|,|";
            Pego1.PeGrid.Option.AxisFormatRY = "|,|";

            if (!ConcentrationModeCheck.Checked)
            {
                Pego1.PeGrid.Configure.ManualMinY = 1;
                Pego1.PeGrid.Configure.ManualMinRY = 1;
                Pego1.PeGrid.Configure.ManualMaxY = 1000000;
                Pego1.PeGrid.Configure.ManualMaxRY = 1000000;

                Pego1.PeString.MainTitle = translationManager.GetString(49);
                Pego1.PeString.YAxisLabel = translationManager.GetString(49);
                Pego1.PeString.RYAxisLabel = translationManager.GetString(49);
                Pego1.PeGrid.Configure.RYAxisScaleControl = Gigasoft.ProEssentials.Enums.ScaleControl.Log;
                Pego1.PeGrid.Configure.YAxisScaleControl = Gigasoft.ProEssentials.Enums.ScaleControl.Log;
            }
            else
            {
                Pego1.PeString.MainTitle = translationManager.GetString(1663);
                // An empty translation falls back to the literal English title; the same check
                // follows for each axis label.
                if (Pego1.PeString.MainTitle == "")
                {
                    Pego1.PeString.MainTitle = "AMBIENT CONCENTRATION";
                }

                Pego1.PeString.YAxisLabel = translationManager.GetString(1663);
                if (Pego1.PeString.YAxisLabel == "")
                {
                    Pego1.PeString.YAxisLabel = "AMBIENT CONCENTRATION";
                }

                Pego1.PeString.RYAxisLabel = translationManager.GetString(1663);
                if (Pego1.PeString.RYAxisLabel == "")
                {
                    Pego1.PeString.RYAxisLabel = "AMBIENT CONCENTRATION";
                }

                if (N95Enabled.Checked)
                {
                    Pego1.PeGrid.Configure.ManualMinY = 1;
                    Pego1.PeGrid.Configure.ManualMinRY = 1;
                    Pego1.PeGrid.Configure.ManualMaxY = 10000;
                    Pego1.PeGrid.Configure.ManualMaxRY = 10000;
                    Pego1.PeGrid.Configure.YAxisScaleControl = Gigasoft.ProEssentials.Enums.ScaleControl.Log;
                    Pego1.PeGrid.Configure.RYAxisScaleControl = Gigasoft.ProEssentials.Enums.ScaleControl.Log;
                }
                else
                {
                    Pego1.PeGrid.Configure.ManualMinY = 1;
                    Pego1.PeGrid.Configure.ManualMinRY = 1;
                    Pego1.PeGrid.Configure.ManualMaxY = 1000000;
                    Pego1.PeGrid.Configure.ManualMaxRY = 1000000;
                    Pego1.PeGrid.Configure.YAxisScaleControl = Gigasoft.ProEssentials.Enums.ScaleControl.Log;
                    Pego1.PeGrid.Configure.RYAxisScaleControl = Gigasoft.ProEssentials.Enums.ScaleControl.Log;
                }
            }
            // Clears all appended points, so readings from the previous mode are not drawn beside
            // new ones, then rebuilds the image with the new settings.
            Pego1.PeData.Y.Clear();
            Pego1.PeFunction.ReinitializeResetImage();
        }

        /// <summary>
        /// Brings each unit's run state in line with its checkbox after the displays and chart are
        /// reset. A failed start unchecks a box, which raises CheckedChanged and calls RefreshRun
        /// again; that nested call finds the slot idle and unchecked and leaves it alone.
        /// </summary>
        private void RefreshRun()
        {
            if (!formLoaded)
            {
                return;
            }

            // re-initialize the data fields: concentrations, mask, fit factors
            InitializeDataFields();
            InitializeFitFactorChart();

            if (m_pcMgr.Units > 0)
            {
                // The companion pump is switched on whenever at least one unit exists; StopRunning
                // switches it off.
                m_pcMgr.CPC_PumpEnable(true);
                ConcentrationModeCheck.Visible = true;

                // Only unit 0's capabilities set the N95 box for all units: N95-only units force
                // it checked and disabled, units with both N95 and N99 support let the user
                // choose, and other units force it unchecked and disabled. N95Enabled is wired to
                // Click, not CheckedChanged, so these programmatic changes do not call back into
                // RefreshRun.
                if (m_pcMgr.unit(0).SupportsN95)
                {
                    if (!m_pcMgr.unit(0).SupportsN99)
                    {
                        N95Enabled.Checked = true;
                        N95Enabled.Enabled = false;
                    }
                    else
                    {
                        N95Enabled.Enabled = true;
                    }
                    N95Enabled.Visible = true;
                }
                else
                {
                    N95Enabled.Visible = true;
                    N95Enabled.Enabled = false;
                    N95Enabled.Checked = false;
                }
            }
            else
            {
                // With no units only this message is shown, and the loop below does nothing.
                MessageBox.Show(translationManager.GetString(1426) + Host);
            }

            for (int i = 0; i < m_pcMgr.Units; i++)
            {
                // Stops a connected unit that is running but whose box was cleared, and starts a
                // connected, idle unit whose box is checked; every other combination, including a
                // disconnected unit, is left unchanged.
                if ((m_pcMgr.unit(i).IsConnected) && (running[i] == true) && (unitEnable[i].Checked == false))
                {
                    m_pcMgr.unit(i).StopRealtimeCount();

                    running[i] = false;
                }
                else if ((m_pcMgr.unit(i).IsConnected) && (running[i] == false) && (unitEnable[i].Checked == true))
                {
                    // The N95 and concentration flags are passed only at start, which is why
                    // CheckedChanged stops every unit before calling RefreshRun again.
                    running[i] = m_pcMgr.unit(i).StartRealtimeCount(
                        N95Enabled.Checked,
                        ConcentrationModeCheck.Checked);
                    
                    if (running[i] == false)
                    {
                        // a failure to start running has occurred, leave the checkbox unchecked
                        unitEnable[i].Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Stops every connected unit, marks every slot idle whether connected or not, then
        /// switches off the pump. The checkboxes keep their state, so a RefreshRun that follows
        /// restarts exactly the checked units.
        /// </summary>
        private void StopRunning()
        {
            for (int i = 0; i < m_pcMgr.Units; i++)
            {
                if (m_pcMgr.unit(i).IsConnected)
                {
                    m_pcMgr.unit(i).StopRealtimeCount();
                }

                running[i] = false;
            }

            // Turn off companion mode's pump
            m_pcMgr.CPC_PumpEnable(false);
        }

        /// <summary>
        /// Polls each running unit once per tick, fills its labels and collects one value per slot
        /// for the chart, while idle slots are blanked. The shared status text is overwritten for
        /// each running unit, so the phase of the highest-indexed running unit is the one left on
        /// screen.
        /// </summary>
        private void UpdateTimer_Tick(object sender, EventArgs e)
        {
            // Created fresh on each tick, so any slot that is not running contributes 0 to the
            // appended point.
            float[] fitFactorChannels = new float[4];

            for (int i = 0; i < m_pcMgr.Units; i++)
            {
                if (running[i])
                {
                    // One status read per running unit on each 250 ms tick.
                    RTStatus status = m_pcMgr.unit(i).ReadRealtimeStatus();
                    int integerConcentration = 0;
                    float floatConcentration = 0.0f;

                    // Set on every tick, so the warning follows the latest status in both
                    // directions.
                    if (status.LowAlcoholWarning)
                    {
                        lowAlcoholWarning[i].Visible = true;
                    }
                    else
                    {
                        lowAlcoholWarning[i].Visible = false;
                    }

                    // In count mode only the ambient reading is shown, and the mask and fit-factor
                    // labels are blanked whatever status.Message says.
                    if (status.CountMode)
                    {
                        integerConcentration = doubleToInt(status.AmbientConcentration);
                        FFRealTm_txtBxStatus.Text =  GetString("Ambient Sample");
                        concentrationStatus[i].Text = Convert.ToString(integerConcentration);
                        maskStatus[i].BackColor = Color.White;
                        maskStatus[i].Text = String.Empty;
                        fitfactorStatus[i].BackColor = Color.White;
                        fitfactorStatus[i].Text = String.Empty;
                    }
                    else // if not count mode
                    {
                        concentrationStatus[i].BackColor = Color.White;

                        // Outside count mode the message string decides which readings change, and
                        // labels that the matching case does not set keep their previous text. An
                        // unrecognised message changes only the status text, but the fit factor is
                        // still written below.
                        switch(status.Message)
                        {
                            case "AMBIENT_SAMPLE":
                            {
                                integerConcentration = doubleToInt(status.AmbientConcentration);
                                concentrationStatus[i].Text = Convert.ToString(integerConcentration);
                                FFRealTm_txtBxStatus.Text =  GetString("Ambient Sample");
                            }
                            break;

                            case "MASK_PURGE":
                            {
                                floatConcentration = (float)status.MaskConcentration;
                                // Above 10 the mask value is rounded to a whole number, otherwise
                                // it is shown with two decimals: 12.6 shows as 13, 3.456 as 3.46,
                                // and exactly 10 as 10.00.
                                maskStatus[i].Text = (floatConcentration>10) ? floatConcentration.ToString("0.") : floatConcentration.ToString("0.00");
                                FFRealTm_txtBxStatus.Text =  GetString("Mask Purge");

                                integerConcentration = doubleToInt(status.AmbientConcentration);
                                concentrationStatus[i].Text = Convert.ToString(integerConcentration);
                            }
                            break;

                            case "MASK_SAMPLE":
                            {
                                floatConcentration = (float)status.MaskConcentration;
                                maskStatus[i].Text = (floatConcentration>10) ? floatConcentration.ToString("0.") : floatConcentration.ToString("0.00");
                                FFRealTm_txtBxStatus.Text =  GetString("Mask Sample");
                            }
                            break;

                            default:
                            {
                               FFRealTm_txtBxStatus.Text =  GetString("Initializing test");
                            }
                            break;
                        }

                        // The formatted text depends on the N95 box as well as on the value.
                        fitfactorStatus[i].Text = utility.FormatFitFactor(status.FitFactor, N95Enabled.Checked);
                    }

                    // get the time using computer clock here.
                    CurrentTime =  DateTime.Now.Hour.ToString(ciNumFormat_USA) + ":" +
                                DateTime.Now.Minute.ToString("00.") + ":" +
                                DateTime.Now.Second.ToString("00.");

                    // Count mode plots the rounded ambient concentration; otherwise the raw fit
                    // factor is plotted.
                    if (status.CountMode)
                    {
                        fitFactorChannels[i] = integerConcentration;
                    }
                    else
                    {
                        fitFactorChannels[i] = (float)status.FitFactor;
                    }
                    // Values below 1, including -1 from a failed doubleToInt, are raised to 1, the
                    // minimum of both log axes, so every running unit plots inside the visible
                    // range.
                    if (fitFactorChannels[i] < 1)
                    {
                        fitFactorChannels[i] = 1;
                    }
                }
                else
                {
                    concentrationStatus[i].BackColor = Color.White;
                    concentrationStatus[i].Text = String.Empty;

                    maskStatus[i].BackColor = Color.White;
                    maskStatus[i].Text = String.Empty;

                    fitfactorStatus[i].BackColor = Color.White;
                    fitfactorStatus[i].Text = String.Empty;
                }
            }

            // One point of every subset per tick, once all units have filled their slots.
            if (Array.IndexOf(running, true) >= 0)
            {
                // Append the current time as the label of the new point.
                Gigasoft.ProEssentials.Api.PEvsetW(Pego1.PeSpecial.HObject, 3277, CurrentTime, 1);

                //Make the call to PEset() to set the Y data values...
                Gigasoft.ProEssentials.Api.PEvsetW(Pego1.PeSpecial.HObject, 3276, fitFactorChannels, 1);
            }
        }

        /// <summary>
        /// Rounds to the nearest integer with Convert.ToInt32, which sends halves to the even
        /// neighbour (2.5 gives 2, 3.5 gives 4), and returns -1 when the value lies outside the
        /// Int32 range.
        /// </summary>
        private int doubleToInt(double value)
        {
            int retVal = -1;

            try
            {
                retVal = Convert.ToInt32(value);
            }
            catch (OverflowException)
            {
                retVal = -1;
            } // catch
            return retVal;
        } // doubleToInt

        /// <summary>
        /// The timer is disabled first, so no further tick runs while units are stopped and the
        /// form closes.
        /// </summary>
        private void CloseBtn_Click(object sender, EventArgs e)
        {
            UpdateTimer.Enabled = false;
            StopRunning();
            this.Close();
        }
        #endregion Window Events

        /// <summary>
        /// Only the toggled unit changes state, because RefreshRun leaves alone every unit whose
        /// box matches its running flag.
        /// </summary>
        private void PortaCountEnable_CheckedChanged(object sender, EventArgs e)
        {
            RefreshRun();
        }

        /// <summary>
        /// Shared Click handler of the N95 and concentration boxes. StartRealtimeCount takes both
        /// flags only at start, so StopRunning clears running first and RefreshRun then restarts
        /// every checked, connected unit with the new settings.
        /// </summary>
        private void CheckedChanged(object sender, EventArgs e)
        {
            StopRunning();
            RefreshRun();
        }

        /// <summary>
        /// Runs the same stop-then-start cycle as CheckedChanged, which also resets the labels and
        /// chart and restarts the checked units with the current settings.
        /// </summary>
        private void refresh_Click(object sender, EventArgs e)
        {
            StopRunning();
            RefreshRun();
        }
    }
}
