/*
 * Runs a timed fit test on a background thread against the particle counter behind portaCount,
 * measuring ambient and in-mask particle concentrations and turning them into per-exercise and
 * overall fit factors. InitiateFitTest stores the protocol and mask record, and StartFitTest
 * relies on them already being set when it launches FitTest on a new thread. FitTest calls
 * ReadFittestStatus about once a second. Each call advances a state machine through ambient purge,
 * ambient sample, mask purge and mask sample for each exercise, then the overall calculation, and
 * raises ftStatusChanged with FTStatus. The loop ends when the run stops, completes or aborts, or
 * when AbortRequested is set; testThread is then cleared so another test can start.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Threading;
using PortaCountIF;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace FTDriverModule_802x
{
    public class PC8020FitTest
    {
        /// <summary>
        /// Caps each exercise fit factor as it is computed, and caps the overall fit factor only
        /// after its pass/fail decision has been made.
        /// </summary>
        private const float MaxFitFactor = 999000;	// The Max display on Numeric LCD is 999,999

        /// <summary>
        /// FitTestState holds one of these steps, and each ReadFittestStatus tick runs the case for
        /// the current one and may move it on to the next.
        /// </summary>
        enum TY_FITTEST_STATE
        {
            FTM_INITIALIZE_TEST = 0,
            FTM_INITIALIZE_LOOP,
            FTM_AMBIENT_PURGE,
            FTM_AMBIENT_SAMPLE,
            FTM_MASK_PURGE,
            FTM_MASK_SAMPLE,
            FTM_EXERCISE_TERMINATE_WARNING,
            FTM_CALCULATE_OVERALL_FIT_FACTOR,
            FTM_OVERALL_TERMINATE_WARNING,
            FTM_SAVE_AND_PRINT,
            FTM_SETTINGS,
            FTM_WAIT1,
            FTM_WAIT2,
            FTM_SERIALNUMBER,
            FTM_N95COMPANION,
            FTM_N95,
            FTM_WAIT1N95,
            FTM_WAIT2N95
        }

        /// <summary>
        /// Only FTM_RUNNING drives the state machine. FTM_ABORTED makes ReadFittestStatus return
        /// false. STOPPED and COMPLETED make the next tick report IDLE with the done flag set,
        /// which ends the FitTest loop.
        /// </summary>
        enum TY_FITTEST_STATUS
        {
            FTM_N95CHANGED = 0,
            FTM_ABORTED,
            FTM_STOPPED,
            FTM_RUNNING,
            FTM_COMPLETED
        }

        /// <summary>
        /// MAX_NUM_OF_EX bounds the exercise index in FTM_INITIALIZE_LOOP. The concentration arrays
        /// are indexed by Exercise, which reaches 12 during the closing ambient sample, so they
        /// need more than 12 slots.
        /// </summary>
        const int	MAX_EXERCISE_NUM = 13,
            MIN_NUM_OF_EX = 1,
            MAX_NUM_OF_EX = 12,
            MAX_CONC_SAMPLES = 14;    // 13 Exercises + 1 for EXIT

        // parameters specific to protocol
        FitTestData.ProtocolRecord protocol;

        // mask ID
        FitTestData.MaskRecord maskRecord;

        /// <summary>
        /// Set by StartFitTest; when true, the test jumps to the overall calculation as soon as the
        /// running overall fit factor already falls below the pass level.
        /// </summary>
        private bool endOnFitFactorUnachievable;

        /// <summary>
        /// Slot k is summed second by second and then turned into an average. Slot 0 holds the
        /// ambient taken before the first exercise, slot k the ambient taken between exercise k-1
        /// and exercise k, and the last used slot the closing ambient.
        /// </summary>
        private float[] AmbientConcentration = new float[MAX_CONC_SAMPLES];
        /// <summary>
        /// Per-exercise in-mask concentration, summed each second of the mask sample and then
        /// divided by that exercise's MaskSampleTime.
        /// </summary>
        private float[] MaskConcentration = new float[MAX_CONC_SAMPLES];
        /// <summary>
        /// Per-exercise fit factor; it stays 0 for excluded exercises and for exercises not yet
        /// reached, which CalculateOverallFitFactor uses to skip them.
        /// </summary>
        private float[] FitFactor = new float[MAX_CONC_SAMPLES];
        /// <summary>
        /// Result of the most recently scored exercise only; it is overwritten on every exercise
        /// check.
        /// </summary>
        private bool FitFactorPassed = true;

        /// <summary>
        /// Counter readings are parsed with this fixed culture so a '.' decimal point is read the
        /// same way on any machine culture.
        /// </summary>
        private CultureInfo englishCulture = new CultureInfo("en-US");

        TY_FITTEST_STATE FitTestState = TY_FITTEST_STATE.FTM_INITIALIZE_LOOP;
        TY_FITTEST_STATUS FitTestRun = TY_FITTEST_STATUS.FTM_STOPPED;
        PC8020CommandIF portaCount = null;

        /// <summary>
        /// Running sum of 1/fit factor over scored, non-excluded exercises. It is reset when the
        /// last cycle finishes and again by CalculateOverallFitFactor, which rebuilds it.
        /// </summary>
        float SumOfPenetrations = 0;
        /// <summary>
        /// NumberOfExclusions counts the Exclude flags over every entry in protocol.Exercise. The
        /// overall fit factor divides NumberOfExercises minus this count by the penetration sum.
        /// </summary>
        int NumberOfExercises = 0, NumberOfExclusions = 0;
        float OverallFitFactor = 0;
        bool OverallPassed = false;
        /// <summary>
        /// Mean of AmbientConcentration over slots 0 to NumberOfExercises-1, computed once in
        /// FTM_CALCULATE_OVERALL_FIT_FACTOR.
        /// </summary>
        float AverageAmbient = 0;
        /// <summary>
        /// Set when FTM_INITIALIZE_LOOP runs out of exercises; it marks the current ambient sample
        /// as the closing one, after which the overall fit factor is calculated.
        /// </summary>
        bool LastOne = false;
        /// <summary>
        /// Index of the exercise being run. It also selects the slot in the concentration arrays
        /// and is advanced at the end of a mask sample, or in mask purge for an excluded exercise.
        /// </summary>
        int Exercise = 0;
        /// <summary>
        /// exerciseSecondCounter counts successful reads within the current phase and is reset at
        /// each phase change. CurrentTime and MaxTime are the elapsed and planned seconds of the
        /// current cycle, used for the progress percentage. AmbientSampleTime is the ambient sample
        /// length for this cycle.
        /// </summary>
        int exerciseSecondCounter = 0, CurrentTime = 0,
            AmbientSampleTime = 0, MaxTime = 0;

        /// <summary>
        /// Each state aborts the run when this reaches 3 without a successful read in between; any
        /// successful read resets it.
        /// </summary>
        int ConsecutiveReadFailures = 0;

        bool bLowAmbient = false;

        /// <summary>
        /// Polled at the start of every ReadFittestStatus tick, so a request set from another
        /// thread takes effect within about one second.
        /// </summary>
        public bool AbortRequested
        {
            get { return m_abortRequested; }
            set { m_abortRequested = value; }
        }

        /// <summary>
        /// Non-null exactly while TestIsRunning reports true. FitTest clears it on exit, and
        /// KillFitTest clears it as well.
        /// </summary>
        System.Threading.Thread testThread = null;
        bool m_abortRequested = false;

        /// <summary>
        /// FitTest refuses to run when nothing is subscribed, because this event is the only way
        /// results leave the test thread.
        /// </summary>
        public event EventHandler<FitTestStatusEventArgs> ftStatusChanged = null;
        /// <summary>
        /// Status record rebuilt at the start of each test and updated field by field on every tick
        /// before being wrapped in event args.
        /// </summary>
        PortaCountIF.FitTestStatus FTStatus;

        public PC8020FitTest(PC8020CommandIF portaCount)
        {
            this.portaCount = portaCount;
        }

        #region Start and initialize Fit Test

        /// <summary>
        /// Returns false without changing anything while a test thread exists. Otherwise it clears
        /// any earlier abort request and stores the protocol and mask record that the state machine
        /// reads throughout the run.
        /// </summary>
        public bool InitiateFitTest(FitTestData.ProtocolRecord protocol, FitTestData.FitTestDataRecord ID)
        {
            if (TestIsRunning)
            {
                return false;
            }
            m_abortRequested = false;

            this.protocol = protocol;
            this.maskRecord = ID.Mask;

            return true;
        }

        #endregion


        #region Kill Fit Test

        /// <summary>
        /// Based only on whether a thread reference is held, not on the FitTestRun status.
        /// </summary>
        public bool TestIsRunning
        {
            get { return testThread != null; }
        }

        // Only call this method when the program exits as part of the shutdown process.
        // This requires a hard stop via thread.Abort(), even though Microsoft considers it to be very BAD practice.
        public void KillFitTest()
        {
            if (testThread != null)
            {
                // Interrupt wakes the thread if it is blocked in Thread.Sleep; FitTest catches
                // ThreadInterruptedException there and treats it as the end of the loop.
                testThread.Interrupt();
                testThread.Abort();
            }
            // Cleared even when no thread existed, so TestIsRunning reports false afterwards.
            testThread = null;
        }

        #endregion

        #region Start Fit Test

        /// <summary>
        /// Refuses to start while a thread exists. It uses the protocol and mask stored earlier by
        /// InitiateFitTest, together with the early-end option passed here.
        /// </summary>
        public bool StartFitTest(FitTestData.FitTestDataRecord ID, bool endOnFitFactorUnachievable)
        {
            if (TestIsRunning)
            {
                // should not happen
                return false;
            }

            m_abortRequested = false;

            this.endOnFitFactorUnachievable = endOnFitFactorUnachievable;

            StartFitTestThread();

            return true;
        }

        #endregion

        /// <summary>
        /// The thread is marked as a background thread so it does not keep the process alive on
        /// exit. Nothing happens if a thread reference is already held.
        /// </summary>
        private void StartFitTestThread()
        {
            if (testThread == null)
            {
                Console.WriteLine("testThread == null");
                m_abortRequested = false;
                testThread = new Thread(new ThreadStart(FitTest));
                testThread.IsBackground = true;
                testThread.Start();
            }
        }

        #region Fit Test

        /// <summary>
        /// Thread body. It resets all per-test totals and arrays, then paces ReadFittestStatus to
        /// one tick per second, raising ftStatusChanged after each tick. On exit it writes a timing
        /// log, beeps twice unless the run ended with DATA_ERROR, and releases testThread.
        /// </summary>
        private void FitTest()
        {
            // Clearing testThread here keeps TestIsRunning false, so a later StartFitTest can try
            // again.
            if (ftStatusChanged == null)
            {
                testThread = null;
                return;
            }
            FTStatus = new FitTestStatus(0,0,0);
            FitTestRun = TY_FITTEST_STATUS.FTM_RUNNING;

            SumOfPenetrations = 0;
            NumberOfExercises = 0;
            NumberOfExclusions = 0;
            OverallFitFactor = 0;
            AverageAmbient = 0;
            LastOne = false;

            // The arrays must be zeroed because the sample states add into them with +=, and
            // CalculateOverallFitFactor treats a zero fit factor as not scored.
            for (int i=0;i<MAX_CONC_SAMPLES; i++)
            {
            	AmbientConcentration[i] = 0;
                MaskConcentration[i] = 0;
                FitFactor[i] = 0;
            }

            // Example: 8 exercises, 2 of them flagged Exclude, gives NumberOfExclusions 2, so
            // overall fit factors divide 6 by the penetration sum.
            NumberOfExercises = protocol.NumberOfExercises;
            foreach (FitTestData.Exercise exercise in protocol.Exercise)
            {
                NumberOfExclusions += exercise.Exclude ? 1 : 0;
            }

            Exercise = 0;
            MaxTime = CurrentTime = exerciseSecondCounter = 0;
            FitTestState = TY_FITTEST_STATE.FTM_INITIALIZE_LOOP;

            // ------ Common FT Multi-Unit Support
            bool ItIsRunningFlag = false;
            FTStatus.UnitNumber = 0;
            FTStatus.serialNumber = portaCount.PortaCountParams.GetSerialNumber();
            FTStatus.ipAddress = "N/A";
            FTStatus.fitTestOverallStatus = "IDLE";
            // Continuous data stays off between cycles; FTM_INITIALIZE_LOOP turns it on at the
            // start of each cycle, and the end of each mask sample turns it off.
            portaCount.DisableContinuousDataXmit();

            // Pacing: the elapsed time of each tick, including the event handlers, is measured. A
            // tick of 300 ms is followed by a 700 ms sleep, while a tick of 1250 ms adds 250 to
            // totalError, raises maxError to 250 if larger, and gets no sleep.
            var stopWatch = new Stopwatch();
            int totalError = 0, maxError = 0;
            stopWatch.Start();

            // The loop continues while ItIsRunningFlag is false; every exit path sets it to true.
            while (!ItIsRunningFlag)
            {
                try
                {
                    // A false return means an abort request, a null status or an aborted run. All
                    // of these are reported to subscribers as DATA_ERROR, which overwrites the
                    // IDLE set for an abort request.
                    if (!ReadFittestStatus())
                    {
                        //Something went wrong
                        ItIsRunningFlag = true;
                        FTStatus.fitTestStatus = "DATA_ERROR";
                        if (ftStatusChanged != null)
                        {
                            ftStatusChanged(this, new FitTestStatusEventArgs(FTStatus));
                        }
                    }
                    else
                    {
                        // Both conditions appear on the tick after FitTestRun leaves FTM_RUNNING,
                        // so the final status, with the done flag, is still sent before the loop
                        // ends.
                        if (FTStatus.fitTestDoneFlag || FTStatus.fitTestStatus == "IDLE")
                        {
                            ItIsRunningFlag = true;
                        }
                        if (ftStatusChanged != null)
                        {
                            ftStatusChanged(this, new FitTestStatusEventArgs(FTStatus));
                        }
                    }

                }
                catch (ThreadInterruptedException)
                {
                    ItIsRunningFlag = true;
                }

                if (!ItIsRunningFlag)
                {
                    stopWatch.Stop();
                    var sw_milliseconds = (int)stopWatch.ElapsedMilliseconds;
                    if (sw_milliseconds < 1000)
                    {
                        try
                        {
                            Thread.Sleep(1000 - sw_milliseconds);
                        }
                        catch (ThreadInterruptedException)
                        {
                            ItIsRunningFlag = true;
                        }
                    }
                    else if (sw_milliseconds > 1000)
                    {
                        var difference = sw_milliseconds - 1000;
                        totalError += difference;
                        if (difference > maxError)
                            maxError = difference;
                    }
                    stopWatch.Restart();
                }
            }
            // The report overwrites a file in the working directory; any file error is ignored so
            // it cannot prevent the beeps or the release of testThread.
            try
            {
                // Create the text for the timing report.
                var sbLogEntry = new StringBuilder();
                sbLogEntry.AppendFormat("{0} 8020/28 Fit Test timing report: \r\n", DateTime.Now.ToString());
                sbLogEntry.AppendFormat("Total test time error = {0}ms, maximum error = {1}ms \r\n \r\n", totalError, maxError);
                File.WriteAllText("FitPro8020TimingLog.txt", sbLogEntry.ToString());

                
                Console.WriteLine(sbLogEntry.ToString());
            }
            catch (Exception) { }

            // The two beeps 400 ms apart are given for completed or stopped runs, including a
            // low-ambient stop, but not for aborts or abort requests.
            if (FTStatus.fitTestStatus != "DATA_ERROR")
            {
                portaCount.SoundBeep(1);
                try
                {
                    Thread.Sleep(400);
                }
                catch (ThreadInterruptedException)
                {
                }
                portaCount.SoundBeep(1);
            }

            // Releasing the reference here lets TestIsRunning turn false, so the next test can
            // start.
            testThread = null;
        }

        #endregion
        
        /// <summary>
        /// Performs one one-second tick. While running, it refreshes the exercise fields, executes
        /// the current state, then updates the progress fields. Once the run has stopped or
        /// completed, it marks FTStatus as IDLE and done. It returns false only for a null status,
        /// an abort request or an aborted run.
        /// </summary>
        private bool ReadFittestStatus()
        {
            if (FTStatus == null)
            {
                return false;
            }

            // The status set here is later overwritten by FitTest with DATA_ERROR, because this
            // path returns false.
            if (m_abortRequested)
            {
                FTStatus.fitTestStatus = "IDLE";
                return false;  // Indicate failure so the calling method knows to quit.
            }

            string strConcentration = string.Empty;
            float concentration = 0.0f, ambientConc = 0.0f;

            bool retVal = true;

            if (FitTestRun == TY_FITTEST_STATUS.FTM_RUNNING)
            {
                // start of loop
                FTStatus.fitTestExersizeNumber = Exercise.ToString();
                // During the closing ambient sample Exercise can reach the length of
                // ExerciseStatus; the display name then falls back to the last entry. This block
                // also puts the current exercise entry back to IDLE on every tick until it is
                // scored.
                if (Exercise < FTStatus.ExerciseStatus.Length)
                {
                    FTStatus.fitTestName = protocol.Exercise[Exercise].Name;
                    FTStatus.ExerciseStatus[Exercise].Name = protocol.Exercise[Exercise].Name;
                    FTStatus.ExerciseStatus[Exercise].Status = "IDLE";
                    FTStatus.ExerciseStatus[Exercise].Exclude = (protocol.Exercise[Exercise].Exclude) ? "true" : "false";
                }
                else
                {
                    FTStatus.fitTestName = protocol.Exercise[(FTStatus.ExerciseStatus.Length - 1)].Name;
                }

                // move into the state machine
                switch (FitTestState)
                {
                    #region FTM_INITIALIZE_LOOP

                    // Starts a cycle for the current exercise while the index is below
                    // MAX_NUM_OF_EX and the exercise has a name. Otherwise it starts the closing
                    // ambient cycle. In every case the next state is ambient purge, unless the
                    // valve or data setup fails.
                    case TY_FITTEST_STATE.FTM_INITIALIZE_LOOP:
                        if (Exercise < MAX_NUM_OF_EX && protocol.Exercise[Exercise].Name != string.Empty)
                        {
                            CurrentTime = 0;
                            exerciseSecondCounter = 0;
                            FTStatus.fitTestExersizeNumber = Exercise.ToString();
                            // An excluded exercise has no mask phases, so its ambient sample is
                            // stretched to fill the exercise's mask sample time. Example:
                            // MaskSampleTime 60, AmbientPurgeTime 4, AmbientSampleTime 5 gives
                            // 60-9=51>0, so AmbientSampleTime becomes 56 and MaxTime 60. If
                            // MaskSampleTime is 9 or less, the protocol's ambient sample time is
                            // kept.
                            if (protocol.Exercise[Exercise].Exclude)
                            {
                                if (protocol.Exercise[Exercise].MaskSampleTime - (protocol.AmbientPurgeTime + protocol.AmbientSampleTime) > 0)
                                    AmbientSampleTime = protocol.Exercise[Exercise].MaskSampleTime - protocol.AmbientPurgeTime;
                                else
                                    AmbientSampleTime = protocol.AmbientSampleTime;

                                MaxTime = protocol.AmbientPurgeTime + AmbientSampleTime;
                            }
                            else
                            {
                                // A scored exercise's cycle covers ambient purge and sample, then
                                // mask purge and sample; MaxTime is their sum, used for the
                                // progress percentage.
                                AmbientSampleTime = protocol.AmbientSampleTime;
                                MaxTime = protocol.MaskPurgeTime + protocol.Exercise[Exercise].MaskSampleTime + protocol.AmbientPurgeTime + AmbientSampleTime;
                            }
                            portaCount.SoundBeep(1);
                            // Here InvokeExternalControl is called only when GetControl returns
                            // false; the closing branch below calls it only when GetControl
                            // returns true.
                            if (!portaCount.PortaCountParams.GetControl())
                            {
                                portaCount.InvokeExternalControl();
                            }
                        }
                        else // All exercises are done, start closing out final part of test
                        {
                            LastOne = true;
                            CurrentTime = 0;
                            exerciseSecondCounter = 0;
                            AmbientSampleTime = protocol.AmbientSampleTime;
                            MaxTime = AmbientSampleTime + protocol.AmbientPurgeTime;

                            portaCount.SoundBeep(1);
                            if (portaCount.PortaCountParams.GetControl())
                            {
                                portaCount.InvokeExternalControl();
                            }
                        }
                        // The valve is switched on for the ambient phases; it is switched off
                        // again in the ambient sample before any mask phase. Because of the
                        // short-circuit &&, a failed valve switch skips enabling data and aborts
                        // the run.
                        if (portaCount.SwitchValve_ON() && portaCount.EnableContinuousDataXmit())
                        {
                            FitTestState = TY_FITTEST_STATE.FTM_AMBIENT_PURGE;
                        }
                        else
                        {
                            FitTestRun = TY_FITTEST_STATUS.FTM_ABORTED;
                        }
                        break;
                    #endregion

                    #region FTM_MASK_PURGE

                    // For an excluded exercise, the mask phases are skipped: the index moves on
                    // and the next cycle begins. In that case, the time that would have gone to
                    // the mask sample has already been spent on the stretched ambient sample.
                    case TY_FITTEST_STATE.FTM_MASK_PURGE:
                        if (protocol.Exercise[Exercise].Exclude)
                        {	// if It is exercise, drop purge mask and go back to initialize on next exercise 
                            Exercise++; exerciseSecondCounter = 0;
                            portaCount.DisableContinuousDataXmit();
                            FitTestState = TY_FITTEST_STATE.FTM_INITIALIZE_LOOP;
                        }
                        else
                        {
                            FTStatus.fitTestStatus = "MASK_PURGE";
                            // Purge readings are only displayed, not accumulated. A failed read
                            // leaves the counters unchanged, so the purge lasts MaskPurgeTime
                            // successful reads rather than wall-clock seconds.
                            if (portaCount.GetParticleConcData(ref strConcentration))
                            {
                                float.TryParse(strConcentration, NumberStyles.Any, englishCulture, out concentration);
                                FTStatus.fitTestMaskConc = concentration.ToString("0.");
                                ConsecutiveReadFailures = 0;
                                exerciseSecondCounter++;
                                CurrentTime++;
                                if (exerciseSecondCounter >= protocol.MaskPurgeTime)
                                {
                                    exerciseSecondCounter = 0;
                                    FitTestState = TY_FITTEST_STATE.FTM_MASK_SAMPLE;
                                }
                            }
                            else if (++ConsecutiveReadFailures == 3)	// read error
                            {
                                FitTestRun = TY_FITTEST_STATUS.FTM_ABORTED;
                            }
                        }
                        break;

                    #endregion

                    #region FTM_MASK_SAMPLE

                    case TY_FITTEST_STATE.FTM_MASK_SAMPLE:
                        // Read concentration during mask Sample
                        FTStatus.fitTestStatus = "MASK_SAMPLE";
                        if (portaCount.GetParticleConcData(ref strConcentration))
                        {
                            float.TryParse(strConcentration, NumberStyles.Any, englishCulture, out concentration);
                            ConsecutiveReadFailures = 0;
                            MaskConcentration[Exercise] += concentration;
                            exerciseSecondCounter++;
                            CurrentTime++;
                            FTStatus.fitTestMaskConc = concentration.ToString("0.");
                            // After MaskSampleTime successful reads the sum becomes an average,
                            // the index moves to the next exercise and control returns to
                            // FTM_INITIALIZE_LOOP for the following ambient sample.
                            if (exerciseSecondCounter >= protocol.Exercise[Exercise].MaskSampleTime)
                            {
                                // A zero sum is replaced by this fixed small value, so the later
                                // fit factor division by the mask concentration never divides by
                                // zero.
                                if (MaskConcentration[Exercise] == 0)
                                    MaskConcentration[Exercise] = (float)0.5988024;

                                MaskConcentration[Exercise] = MaskConcentration[Exercise] / protocol.Exercise[Exercise].MaskSampleTime;
                                FTStatus.fitTestMaskConc = MaskConcentration[Exercise].ToString("0.");
                                Exercise++;
                                portaCount.DisableContinuousDataXmit();
                                exerciseSecondCounter = 0;
                                FitTestState = TY_FITTEST_STATE.FTM_INITIALIZE_LOOP;
                            }
                        }
                        else if (++ConsecutiveReadFailures == 3)	// read error
                        {
                            FitTestRun = TY_FITTEST_STATUS.FTM_ABORTED;
                        }
                        break;

                    #endregion

                    #region FTM_AMBIENT_PURGE

                    // Unlike the other states, the failure counter is raised before the read and
                    // reset on success, so it still reaches 3 only after three failed reads in a
                    // row.
                    case TY_FITTEST_STATE.FTM_AMBIENT_PURGE:
                        ConsecutiveReadFailures++;
                        FTStatus.fitTestStatus = "AMBIENT_PURGE";
                        if (portaCount.GetParticleConcData(ref strConcentration))
                        {
                            float.TryParse(strConcentration, NumberStyles.Any, englishCulture, out ambientConc);
                            FTStatus.fitTestAmbConc = ambientConc.ToString("0.");
                            ConsecutiveReadFailures = 0;

                            exerciseSecondCounter++;
                            CurrentTime++;

                            if (exerciseSecondCounter >= protocol.AmbientPurgeTime)
                            {
                                exerciseSecondCounter = 0;
                                FitTestState = TY_FITTEST_STATE.FTM_AMBIENT_SAMPLE;
                            }
                        }
                        else if (ConsecutiveReadFailures == 3)	// read error
                        {
                            FitTestRun = TY_FITTEST_STATUS.FTM_ABORTED;
                        }
                        break;

                    #endregion

                    #region FTM_AMBIENT_SAMPLE

                    // Averages the ambient reading into slot Exercise, then either checks for low
                    // ambient, moves from the first ambient sample to the first mask purge, or
                    // scores the exercise that has just finished.
                    case TY_FITTEST_STATE.FTM_AMBIENT_SAMPLE:
                        // Read concentration during ambient Sample
                        FTStatus.fitTestStatus = "AMBIENT_SAMPLE";
                        if (portaCount.GetParticleConcData(ref strConcentration))
                        {
                            float.TryParse(strConcentration, NumberStyles.Any, englishCulture, out ambientConc);
                            ConsecutiveReadFailures = 0;
                            AmbientConcentration[Exercise] += ambientConc;
                            exerciseSecondCounter++;
                            CurrentTime++;
                            FTStatus.fitTestAmbConc = ambientConc.ToString("0.");
                            if (exerciseSecondCounter >= AmbientSampleTime)
                            {
                                // avoid using zero for division
                                if (AmbientConcentration[Exercise] == 0)
                                    AmbientConcentration[Exercise] = (float)0.5988024;

                                AmbientConcentration[Exercise] = AmbientConcentration[Exercise] / AmbientSampleTime;
                                FTStatus.fitTestAmbConc = AmbientConcentration[Exercise].ToString("0.");

                                float minimumAmbientAmount, lowAmbient;

                                minimumAmbientAmount = 1000.0f;
                                lowAmbient = (maskRecord.N95Class == true) ? 70.0f : minimumAmbientAmount;

                                // The threshold is compared with the last one-second reading, not
                                // the average just stored: 70 for an N95-class mask, 1000
                                // otherwise. Setting FTM_STOPPED makes the next tick report IDLE
                                // and done, ending the loop.
                                if (ambientConc < lowAmbient)
                                {
                                    // failure: low ambient
                                    FitTestRun = TY_FITTEST_STATUS.FTM_STOPPED;
                                    bLowAmbient = true;
                                    FTStatus.lowParticleWarning = true;
                                    FTStatus.fitTestError = "ERROR_LOW_PARTICLE";
                                }
                                else
                                {
                                    // The first ambient sample has nothing to score yet; switching
                                    // the valve off leads straight into the first exercise's mask
                                    // purge.
                                    if (Exercise == 0)
                                    {
                                        if (!portaCount.SwitchValve_OFF())
                                        {
                                            FitTestRun = TY_FITTEST_STATUS.FTM_ABORTED;
                                        }
                                        else
                                        {

                                            exerciseSecondCounter = 0;
                                            FitTestState = TY_FITTEST_STATE.FTM_MASK_PURGE;
                                        }
                                    }
                                    else //----- just finished an exercise -- do check -----//
                                    {
                                        if (!protocol.Exercise[Exercise - 1].Exclude)
                                        {
                                            // Fit factor for the finished exercise: the mean of
                                            // the ambient before it and the ambient after it,
                                            // divided by its mask average. Example: ambients 3000
                                            // and 2800 with mask 5 give 5800/10 = 580, which
                                            // passes a pass level of 100.
                                            FitFactor[Exercise - 1] = (AmbientConcentration[Exercise] + AmbientConcentration[Exercise - 1])
                                                             / (float)(2 * MaskConcentration[Exercise - 1]);
                                            if (FitFactor[Exercise - 1] > MaxFitFactor)
                                            {
                                                FitFactor[Exercise - 1] = MaxFitFactor;
                                            }
                                            FTStatus.ExerciseStatus[Exercise - 1].FitFactor = FitFactor[Exercise - 1].ToString("0.");
                                            if (FitFactor[Exercise - 1] >= maskRecord.PassLevel)
                                            {
                                                FitFactorPassed = true;
                                            }
                                            else
                                            {
                                                FitFactorPassed = false;
                                            }
                                        }
                                        else
                                        {
                                            // An excluded exercise counts as passed, with a
                                            // displayed fit factor of 0, so it can never end the
                                            // test early.
                                            FitFactorPassed = true;
                                            FTStatus.ExerciseStatus[Exercise - 1].FitFactor = "0";
                                        }

                                        if (!portaCount.SwitchValve_OFF())
                                        {
                                            FitTestRun = TY_FITTEST_STATUS.FTM_ABORTED;
                                        }
                                        else
                                        {
                                            FTStatus.ExerciseStatus[Exercise - 1].Status = FitFactorPassed ? "PASS" : "FAIL";

                                            // With EndOnExerciseFFFail, one failed exercise ends
                                            // the test immediately as failed; the overall fit
                                            // factor is not calculated on this path.
                                            if (protocol.EndOnExerciseFFFail && !FitFactorPassed)
                                            {
                                                portaCount.SoundBeep(10);
                                                OverallPassed = false;
                                                FitTestState = TY_FITTEST_STATE.FTM_SAVE_AND_PRINT;
                                                FTStatus.terminateExerciseFail = true;
                                                FTStatus.fitTestError = "ERROR_EXERCISE_FAIL";
                                            }
                                            else
                                            {
                                                // These placeholders remain the overall value only
                                                // when the just-finished exercise is excluded;
                                                // otherwise they are replaced by the running
                                                // harmonic mean below.
                                                if (maskRecord.N95Class == true)
                                                {
                                                    OverallFitFactor = 200;
                                                }
                                                else
                                                {
                                                    OverallFitFactor = 1000000; // 1000000 is a signal to the display that it should display >999,999 since max display is 999, 999
                                                }
                                                if (!protocol.Exercise[Exercise - 1].Exclude)
                                                {
                                                    SumOfPenetrations += (float)1.0 / FitFactor[Exercise - 1];
                                                    // The numerator counts all non-excluded exercises,
                                                    // but the sum holds only those scored so far.
                                                    // Remaining exercises can only add penetration, so
                                                    // this value is an upper bound on the final result.
                                                    // Example: 8 exercises, first fit factor 5 gives
                                                    // 8/0.2 = 40, already below a pass level of 100.
                                                    OverallFitFactor = (NumberOfExercises - NumberOfExclusions) / SumOfPenetrations;
                                                }
                                                if (OverallFitFactor >= maskRecord.PassLevel)
                                                {
                                                    OverallPassed = true;
                                                }
                                                else
                                                {
                                                    OverallPassed = false;
                                                }

                                                // Because the bound above can only fall, a failing
                                                // value means the pass level can no longer be
                                                // reached, so the test jumps to the overall
                                                // calculation.
                                                if (endOnFitFactorUnachievable && !OverallPassed)
                                                {
                                                    portaCount.SoundBeep(10);
                                                    FitTestState = TY_FITTEST_STATE.FTM_CALCULATE_OVERALL_FIT_FACTOR;
                                                    FTStatus.terminateOverallFF = true;
                                                    FTStatus.fitTestError = "ERROR_OVERALL_FF_UNACHIEVABLE";
                                                }
                                                else if (LastOne)
                                                {
                                                    portaCount.DisableContinuousDataXmit();
                                                    FitTestState = TY_FITTEST_STATE.FTM_CALCULATE_OVERALL_FIT_FACTOR;
                                                    SumOfPenetrations = 0;
                                                }
                                                else
                                                {
                                                    // Exercise was already advanced at the end of the
                                                    // mask sample, so this purge belongs to the next
                                                    // exercise.
                                                    exerciseSecondCounter = 0;
                                                    FitTestState = TY_FITTEST_STATE.FTM_MASK_PURGE;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (++ConsecutiveReadFailures == 3)	// read error
                        {
                            FitTestRun = TY_FITTEST_STATUS.FTM_ABORTED;
                        }

                        break;

                    #endregion

                    #region FTM_CALCULATE_OVERALL_FIT_FACTOR

                    case TY_FITTEST_STATE.FTM_CALCULATE_OVERALL_FIT_FACTOR:
                        // Reusing Exercise as the loop index leaves it at NumberOfExercises, which
                        // later ticks show as the current exercise.
                        Exercise = 0;
                        while (Exercise < NumberOfExercises)
                        {
                            AverageAmbient += AmbientConcentration[Exercise];
                            Exercise++;
                        }
                        AverageAmbient /= NumberOfExercises;

                        CalculateOverallFitFactor();
                        // The pass decision uses the uncapped value; MaxFitFactor is applied only
                        // afterwards, for display.
                        if (OverallFitFactor >= maskRecord.PassLevel)
                        {
                            OverallPassed = true;
                        }
                        else
                        {
                            OverallPassed = false;
                        }

                        if (OverallFitFactor > MaxFitFactor)
                            OverallFitFactor = MaxFitFactor;

                        FTStatus.fitTestOverallFitFactor = OverallFitFactor.ToString("0.");
                        FTStatus.fitTestOverallStatus = OverallPassed ? "PASS" : "FAIL";

                        FitTestState = TY_FITTEST_STATE.FTM_SAVE_AND_PRINT;
                        break;
                        #endregion

                    #region FTM_SAVE_AND_PRINT

                    case TY_FITTEST_STATE.FTM_SAVE_AND_PRINT:
                        // The status changes only once; the following tick takes the non-running
                        // branch and reports IDLE and done.
                        if (FitTestRun == TY_FITTEST_STATUS.FTM_RUNNING)// save and print only saves once so test done button can be pushed multiple times
                        {
                            FitTestRun = TY_FITTEST_STATUS.FTM_COMPLETED;
                        }
                        break;
                        #endregion
                }

                // Example: 30 seconds into a 120-second cycle gives 25.
                int percentage = (int)(((float)CurrentTime / (float)MaxTime) * 100);

                FTStatus.fitTestSeconds = CurrentTime.ToString();
                FTStatus.fitTestTotalSeconds = MaxTime.ToString();
                FTStatus.fitTestProgressPercent = percentage.ToString();

                if (FitTestRun == TY_FITTEST_STATUS.FTM_ABORTED)
                {
                    retVal = false;  // Falure
                }
            }
            else
            {
                retVal = true;
                FTStatus.fitTestStatus = "IDLE";
                FTStatus.fitTestDoneFlag = true;
                portaCount.DisableContinuousDataXmit();
            }

            return retVal;
        }
        #region CalculateOverallFitFactor

        /// <summary>
        /// Rebuilds the penetration sum from exercise slots 0 to 11, so protocol.Exercise must have
        /// at least 12 entries. Each included term uses the displayed fit factor string, already
        /// rounded to a whole number. Unscored and excluded exercises are skipped, but the
        /// numerator still counts every non-excluded exercise. Example: fit factors 200 and 400
        /// with 2 counted exercises give 2/(0.005+0.0025) ≈ 267.
        /// </summary>
        private void CalculateOverallFitFactor()
        {
            SumOfPenetrations = 0;
            if (!protocol.Exercise[0].Exclude && FitFactor[0] != 0)
                SumOfPenetrations += (float)1.0 / float.Parse(FTStatus.ExerciseStatus[0].FitFactor);
            if (!protocol.Exercise[1].Exclude && FitFactor[1] != 0)
                SumOfPenetrations += (float)1.0 / float.Parse(FTStatus.ExerciseStatus[1].FitFactor);
            if (!protocol.Exercise[2].Exclude && FitFactor[2] != 0)
                SumOfPenetrations += (float)1.0 / float.Parse(FTStatus.ExerciseStatus[2].FitFactor);
            if (!protocol.Exercise[3].Exclude && FitFactor[3] != 0)
                SumOfPenetrations += (float)1.0 / float.Parse(FTStatus.ExerciseStatus[3].FitFactor);
            if (!protocol.Exercise[4].Exclude && FitFactor[4] != 0)
                SumOfPenetrations += (float)1.0 / float.Parse(FTStatus.ExerciseStatus[4].FitFactor);
            if (!protocol.Exercise[5].Exclude && FitFactor[5] != 0)
                SumOfPenetrations += (float)1.0 / float.Parse(FTStatus.ExerciseStatus[5].FitFactor);
            if (!protocol.Exercise[6].Exclude && FitFactor[6] != 0)
                SumOfPenetrations += (float)1.0 / float.Parse(FTStatus.ExerciseStatus[6].FitFactor);
            if (!protocol.Exercise[7].Exclude && FitFactor[7] != 0)
                SumOfPenetrations += (float)1.0 / float.Parse(FTStatus.ExerciseStatus[7].FitFactor);
            if (!protocol.Exercise[8].Exclude && FitFactor[8] != 0)
                SumOfPenetrations += (float)1.0 / float.Parse(FTStatus.ExerciseStatus[8].FitFactor);
            if (!protocol.Exercise[9].Exclude && FitFactor[9] != 0)
                SumOfPenetrations += (float)1.0 / float.Parse(FTStatus.ExerciseStatus[9].FitFactor);
            if (!protocol.Exercise[10].Exclude && FitFactor[10] != 0)
                SumOfPenetrations += (float)1.0 / float.Parse(FTStatus.ExerciseStatus[10].FitFactor);
            if (!protocol.Exercise[11].Exclude && FitFactor[11] != 0)
                SumOfPenetrations += (float)1.0 / float.Parse(FTStatus.ExerciseStatus[11].FitFactor);

            OverallFitFactor = (NumberOfExercises - NumberOfExclusions) / SumOfPenetrations;
        }

        #endregion
    }
}
