/*
 * Runs a respirator fit test on a particle-counting instrument through PC8020MCommandIF and
 * reports progress through the ftStatusChanged event. InitiateFitTest stores the protocol and mask
 * record, then StartFitTest starts a background thread whose FitTest loop calls ReadFittestStatus
 * about once a second. Each call moves a state machine that alternates ambient and mask sampling
 * for each exercise, averages the per-second readings, and turns them into exercise fit factors
 * and an overall fit factor, which is a harmonic mean. The thread handle, counters and FTStatus
 * are instance fields, so an instance runs one test at a time; the loop ends on completion, a
 * low-particle stop, a failed read, an interrupt, or AbortRequested.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Runtime.InteropServices;
using System.Globalization;

using FitTestCommon;
using PortaCountIF;

namespace FTDriverModule_8020M
{
    /// <summary>
    /// Holds every per-test accumulator as a field; FitTest resets them at the start of each run,
    /// so results stay readable after the thread ends until the next test begins.
    /// </summary>
    public class PC8020MFitTest
    {
        /// <summary>
        /// Caps each exercise fit factor in UpdateExerciseStatus, and caps the overall one only
        /// after the pass/fail comparison has been made.
        /// </summary>
        private const float MaxFitFactor = 999000;
        private const int MAX_EXERCISE_NUM = 13;
        private const int MIN_NUM_OF_EX = 1;
        /// <summary>
        /// INITIALIZE_LOOP treats Exercise reaching this value, or an exercise with an empty name,
        /// as the end of the protocol.
        /// </summary>
        private const int MAX_NUM_OF_EX = 12;

        private FitTestData.ProtocolRecord protocol;
        private FitTestData.MaskRecord maskRecord;
        private bool endOnFitFactorUnachievable;
        /// <summary>
        /// Indexed by Exercise: slot i holds the ambient average taken before exercise i, so slot
        /// i+1 is also the ambient after it; 14 slots cover twelve exercises plus the closing
        /// ambient.
        /// </summary>
        private float[] AmbientConcentration = new float[14];
        private float[] MaskConcentration = new float[14];
        private float[] FitFactor = new float[14];
        private const int MAX_CONC_SAMPLES = 14;
        /// <summary>
        /// Running sum of 1/fitFactor over scored exercises; CalculateExerciseFitFactor uses it for
        /// the early estimate and CalculateOverallFitFactor rebuilds it from scratch.
        /// </summary>
        private float SumOfPenetrations;
        private int NumberOfExercises;
        /// <summary>
        /// Counted over every entry of protocol.Exercise in FitTest, then subtracted from
        /// NumberOfExercises to get the number of scored exercises.
        /// </summary>
        private int NumberOfExclusions;
        private float OverallFitFactor;
        private bool OverallPassed;
        private float AverageAmbient;
        /// <summary>
        /// Set once INITIALIZE_LOOP runs out of exercises; it marks the closing ambient measurement
        /// that leads to the overall calculation.
        /// </summary>
        private bool LastOne;

        /// <summary>
        /// Zero-based current exercise; it advances after a mask sample finishes, or in MASK_PURGE
        /// when an excluded exercise is skipped.
        /// </summary>
        private int Exercise;
        /// <summary>
        /// Seconds of good readings in the current phase; reset on each phase change so that
        /// phase-length comparisons start from zero.
        /// </summary>
        private int exerciseSecondCounter;
        /// <summary>
        /// Seconds counted across the current exercise's phases; together with MaxTime it drives
        /// fitTestSeconds and the progress percentage.
        /// </summary>
        private int CurrentTime;
        /// <summary>
        /// Usually protocol.AmbientSampleTime, but stretched for an excluded exercise so that its
        /// ambient-only pass lasts as long as its mask sample would have.
        /// </summary>
        private int AmbientSampleTime;
        private int MaxTime;

        private PC8020MCommandIF portaCount;

        /// <summary>
        /// Reset on every good read; a third consecutive failure sets FitTestRun to
        /// FTM_INTERRUPTED.
        /// </summary>
        private int ConsecutiveReadFailures;

        /// <summary>
        /// Instrument strings are parsed with en-US rules, so a '.' decimal separator parses the
        /// same whatever the machine's culture is.
        /// </summary>
        private CultureInfo englishCulture = new CultureInfo("en-US");

        /// <summary>
        /// Most recent ambient average; shown while the mask is sampled, and used as the closing
        /// ambient for algorithm 1.
        /// </summary>
        private float LastAmbient;

        private Thread testThread;

        /// <summary>
        /// Polled at the start of every ReadFittestStatus tick; setting it true ends the loop on
        /// the next tick with status IDLE and the normal end beeps.
        /// </summary>
        private bool m_abortRequested;
        public bool AbortRequested
        {
            get { return m_abortRequested; }
            set { m_abortRequested = value; }
        }

        /// <summary>
        /// ReadFittestStatus moves through INITIALIZE_LOOP, AMBIENT_PURGE, AMBIENT_SAMPLE,
        /// MASK_PURGE, MASK_SAMPLE for each exercise, then CALCULATE_OVERALL_FIT_FACTOR and
        /// SAVE_AND_PRINT.
        /// </summary>
        private enum TY_FITTEST_STATE
        {
            FTM_INITIALIZE_TEST,
            FTM_INITIALIZE_LOOP,
            FTM_AMBIENT_PURGE,
            FTM_AMBIENT_SAMPLE,
            FTM_MASK_PURGE,
            FTM_MASK_SAMPLE,
            FTM_EXERCISE_TERMINATE_WARNING,
            FTM_CALCULATE_OVERALL_FIT_FACTOR,
            FTM_OVERALL_TERMINATE_WARNING,
            FTM_SAVE_AND_PRINT,
            FTM_SETTINGS,          // In caliration sequence
            FTM_WAIT1,             // In caliration sequence
            FTM_WAIT2,             // In caliration sequence
            FTM_SERIALNUMBER,      // In caliration sequence
            FTM_N95COMPANION,	   // In caliration sequence	
            FTM_N95,               // In caliration sequence
            FTM_WAIT1N95,          // In caliration sequence
            FTM_WAIT2N95,          // In caliration sequence
        } ;

        private TY_FITTEST_STATE FitTestState = TY_FITTEST_STATE.FTM_INITIALIZE_LOOP;

        /// <summary>
        /// RUNNING keeps the state machine stepping; any other value makes the next tick set
        /// fitTestDoneFlag, and INTERRUPTED makes ReadFittestStatus return false at once.
        /// </summary>
        private TY_FITTEST_STATUS FitTestRun = TY_FITTEST_STATUS.FTM_STOPPED;


        public PC8020MFitTest(PC8020MCommandIF portaCount)
        {
            this.portaCount = portaCount;
        }

        /// <summary>
        /// Must come before StartFitTest, because the test thread reads protocol and maskRecord and
        /// StartFitTest does not set them; it is refused while a thread exists.
        /// </summary>
        public bool InitiateFitTest(FitTestData.ProtocolRecord protocol, FitTestData.FitTestDataRecord ID)
        {
            if (TestIsRunning)
                return false;
            m_abortRequested = false;
            this.protocol = protocol;
            this.maskRecord = ID.Mask;
            return true;
        }

        /// <summary>
        /// True from thread creation until FitTest clears testThread at its end, or until
        /// KillFitTest clears it.
        /// </summary>
        public bool TestIsRunning
        {
            get { return testThread != null ? true : false; }
        }

        /// <summary>
        /// Interrupt wakes the thread from Thread.Sleep, where FitTest catches
        /// ThreadInterruptedException and leaves its loop; Abort then ends the thread, and the
        /// handle is dropped so a new test can start.
        /// </summary>
        public void KillFitTest()
        {
            if (testThread != null)
            {
                testThread.Interrupt();    // break sleeping threads
                testThread.Abort();        // Kill the thread
            }
            testThread = null;
        }

        /// <summary>
        /// Returns false without starting anything if a test thread already exists; the flag set
        /// here decides whether CalculateExerciseFitFactor stops early once a pass has become
        /// impossible.
        /// </summary>
        public bool StartFitTest(FitTestData.FitTestDataRecord ID,
            bool endOnFitFactorUnachievable)
        {
            if (TestIsRunning)
                return false;
            m_abortRequested = false;
            this.endOnFitFactorUnachievable = endOnFitFactorUnachievable;
            StartFitTestThread();
            return true;
        }

        /// <summary>
        /// The thread is a background thread, so it does not keep the process alive when the
        /// application exits.
        /// </summary>
        private void StartFitTestThread()
        {
            if (testThread == null)
            {
                m_abortRequested = false;
                testThread = new Thread(new ThreadStart(FitTest));
                testThread.Name = "FitTestThread";
                testThread.IsBackground = true;
                testThread.Start();
            }
        }

        /// <summary>
        /// Thread body: resets all accumulators, then runs a loop paced to about one second per
        /// tick in which each ReadFittestStatus call is followed by a ftStatusChanged event, until
        /// the test reports done, fails, or is interrupted.
        /// </summary>
        private void FitTest()
        {
            // With no subscriber the whole test is skipped and the thread just clears testThread
            // and ends.
            if (ftStatusChanged != null)
            {
                FTStatus = new PortaCountIF.FitTestStatus(0, 0, 0);
                FitTestRun = TY_FITTEST_STATUS.FTM_RUNNING;
                SumOfPenetrations = 0.0f;
                NumberOfExercises = 0;
                NumberOfExclusions = 0;
                OverallFitFactor = 0.0f;
                AverageAmbient = 0.0f;
                LastOne = false;
                for (int loopIndex = 0; loopIndex < MAX_CONC_SAMPLES; loopIndex++)
                {
                    AmbientConcentration[loopIndex] = 0.0f;
                    MaskConcentration[loopIndex] = 0.0f;
                    FitFactor[loopIndex] = 0.0f;
                }

                // The number of scored exercises used in the fit factor formulas is
                // NumberOfExercises minus NumberOfExclusions.
                NumberOfExercises = protocol.NumberOfExercises;
                foreach (FitTestData.Exercise ex in protocol.Exercise)
                {
                    NumberOfExclusions += ex.Exclude ? 1 : 0;
                }
                Exercise = 0;
                MaxTime = CurrentTime = exerciseSecondCounter = 0;

                FitTestState = TY_FITTEST_STATE.FTM_INITIALIZE_LOOP;

                bool ExitLoop = false;
                FTStatus.UnitNumber = 0;
                FTStatus.serialNumber = portaCount.PortaCountParams.GetSerialNumber();
                FTStatus.ipAddress = "N/A";
                FTStatus.fitTestOverallStatus = "IDLE"; // Default status
                // Data streaming stays off until INITIALIZE_LOOP turns it on together with the
                // valve switch.
                portaCount.DisableContinuousDataXmit();
                var sw = new Stopwatch();
                // Record how far ticks overran one second: totalError is the sum of overruns,
                // maxError the worst one.
                int totalError = 0;
                int maxError = 0;
                sw.Start();
                while (!ExitLoop)
                {
                    Boolean status;
                    try
                    {
                        status = ReadFittestStatus();
                        // False means FTStatus was null or FitTestRun became FTM_INTERRUPTED
                        // during this tick.
                        if (status == false)
                        {
                            ExitLoop = true;
                            FTStatus.fitTestStatus = "DATA_ERROR";
                            if (ftStatusChanged != null)
                                ftStatusChanged(this, new FitTestStatusEventArgs(FTStatus));
                        }
                        else
                        {
                            // fitTestDoneFlag is set on the first tick after FitTestRun leaves
                            // RUNNING; IDLE is what an abort request reports.
                            if (FTStatus.fitTestDoneFlag || (FTStatus.fitTestStatus == "IDLE"))
                            {
                                ExitLoop = true;
                                FTStatus.fitTestStatus = "IDLE";
                            }
                            if (ftStatusChanged != null)
                                ftStatusChanged(this, new FitTestStatusEventArgs(FTStatus));
                        }
                    }
                    catch (ThreadInterruptedException)
                    {
                        // Raised when KillFitTest interrupts the thread during a read.
                        ExitLoop = true;
                    }
                    if (!ExitLoop)
                    {
                        // Tick pacing: work time is measured and the rest of the second is slept.
                        // For example, a 300 ms tick sleeps 700 ms, so each tick lasts about one
                        // second.
                        sw.Stop();
                        int ms = (int)sw.ElapsedMilliseconds;
                        if (ms < 1000)
                        {
                            try
                            {
                                Thread.Sleep(1000 - ms);
                            }
                            catch (ThreadInterruptedException)
                            {
                                ExitLoop = true;
                            }
                        }
                        else if (ms > 1000)
                        {
                            // For example, a tick that took 1250 ms adds 250 to totalError, skips
                            // the sleep, and the next tick starts at once.
                            int error = (ms - 1000);
                            totalError += error;
                            if (error > maxError)
                            {
                                maxError = error;
                            }
                        }
                        sw.Restart();
                    }
                }
                // Two beeps 400 ms apart mark a normal end, an abort or a low-particle stop, but
                // not a data error.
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
            }

            // Clearing the handle lets TestIsRunning report false so another test can be started.
            testThread = null;
        }

        /// <summary>
        /// One tick of the state machine: handles at most one state per call and reads at most one
        /// concentration value, then updates the timing and progress fields of FTStatus.
        /// </summary>
        private bool ReadFittestStatus()
        {
            if (FTStatus == null)
                return false;

            // Reporting IDLE makes FitTest leave its loop after this tick's event.
            if (m_abortRequested)
            {
                FTStatus.fitTestStatus = "IDLE";
                return true;
            }

            string s1;

            float ExerciseConcentration;
            // This local hides the AmbientConcentration array field, so the array is always
            // reached as this.AmbientConcentration below.
            float AmbientConcentration;
            bool TestStatus = true;


            s1 = string.Empty;
            ExerciseConcentration = 0.0f;
            AmbientConcentration = 0.0f;
            TestStatus = true;

            // Outside RUNNING nothing is sampled; the else branch only marks the test done.
            if (FitTestRun == TY_FITTEST_STATUS.FTM_RUNNING)
            {
                FTStatus.fitTestExersizeNumber = Exercise.ToString();
                // During the closing ambient Exercise is past the last status entry, so the last
                // entry's name is shown instead.
                if (Exercise < FTStatus.ExerciseStatus.Length)
                {
                    FTStatus.fitTestName = protocol.Exercise[Exercise].Name;
                    FTStatus.ExerciseStatus[Exercise].Name = protocol.Exercise[Exercise].Name;
                    FTStatus.ExerciseStatus[Exercise].Status = "IDLE";
                    FTStatus.ExerciseStatus[Exercise].Exclude = protocol.Exercise[Exercise].Exclude ? "true" : "false";
                }
                else
                {
                    FTStatus.fitTestName = protocol.Exercise[FTStatus.ExerciseStatus.Length - 1].Name;
                }
                switch (FitTestState)
                {

                    case TY_FITTEST_STATE.FTM_INITIALIZE_LOOP:
                        {
                            // Sets up the next exercise; when none is left, the else branch
                            // prepares the closing ambient measurement.
                            if ((Exercise < MAX_NUM_OF_EX) && protocol.Exercise[Exercise].Name != string.Empty)
                            {
                                CurrentTime = 0;
                                exerciseSecondCounter = 0;
                                FTStatus.fitTestExersizeNumber = Exercise.ToString();
                                // Algorithm 0, and the first exercise of any algorithm, sample the
                                // ambient before the mask; later exercises of algorithm 1 sample
                                // only the mask.
                                if (Exercise == 0 || (protocol.ProtocolAlgorithm == 0))
                                {
                                    if (protocol.Exercise[Exercise].Exclude)
                                    {
                                        // An excluded exercise samples only ambient, stretched to
                                        // its mask sample time. Example: MaskSampleTime 60,
                                        // AmbientPurgeTime 4, AmbientSampleTime 5 gives 60-9=51>0,
                                        // so AmbientSampleTime=56 and MaxTime=60.
                                        if ((protocol.Exercise[Exercise].MaskSampleTime - (protocol.AmbientPurgeTime + protocol.AmbientSampleTime)) > 0)
                                        {
                                            AmbientSampleTime = protocol.Exercise[Exercise].MaskSampleTime - protocol.AmbientPurgeTime;
                                        }
                                        else
                                            AmbientSampleTime = protocol.AmbientSampleTime;

                                        MaxTime = protocol.AmbientPurgeTime + AmbientSampleTime;
                                    }
                                    else
                                    {
                                        AmbientSampleTime = protocol.AmbientSampleTime;
                                        MaxTime = protocol.MaskPurgeTime + protocol.Exercise[Exercise].MaskSampleTime + protocol.AmbientPurgeTime + AmbientSampleTime;
                                    }
                                }
                                else
                                {
                                    // For algorithm 1 after the first exercise, the exercise
                                    // consists of MASK_SAMPLE alone, so its length is just the
                                    // mask sample time.
                                    AmbientSampleTime = protocol.AmbientSampleTime;
                                    MaxTime = protocol.Exercise[Exercise].MaskSampleTime;
                                }

                                portaCount.SoundBeep(1);
                                // InvokeExternalControl is called here only when GetControl
                                // reports false, and before the closing ambient only when it
                                // reports true.
                                if (portaCount.PortaCountParams.GetControl() == false)
                                    portaCount.InvokeExternalControl();
                            }
                            else
                            {
                                LastOne = true;
                                CurrentTime = 0;
                                exerciseSecondCounter = 0;
                                AmbientSampleTime = protocol.AmbientSampleTime;
                                MaxTime = AmbientSampleTime + protocol.AmbientPurgeTime;
                                portaCount.SoundBeep(1);
                                if (portaCount.PortaCountParams.GetControl() == true)
                                    portaCount.InvokeExternalControl();
                            }
                            // A failed instrument status interrupts the test; a bad alcohol level
                            // only raises a warning.
                            if (portaCount.GetInstrumentStatus())
                            {
                                if (portaCount.PortaCountParams.GetAlcoholLevelStatus() == false)
                                {
                                    FTStatus.lowAlcoholWarning = true;
                                }
                            }
                            else
                                FitTestRun = TY_FITTEST_STATUS.FTM_INTERRUPTED;

                            // The ambient valve leads to AMBIENT_PURGE; the mask valve, used for
                            // later algorithm 1 exercises, goes straight to MASK_SAMPLE with no
                            // mask purge. A failure in either switch or in enabling streaming
                            // interrupts the test.
                            if ((protocol.ProtocolAlgorithm == 0) || (Exercise == 0) || LastOne)
                            {
                                if (portaCount.SwitchValveToAmbient() && portaCount.EnableContinuousDataXmit())
                                {
                                    FitTestState = TY_FITTEST_STATE.FTM_AMBIENT_PURGE;
                                }
                                else
                                    FitTestRun = TY_FITTEST_STATUS.FTM_INTERRUPTED;
                            }
                            else
                                if (portaCount.SwitchValveToMask() && portaCount.EnableContinuousDataXmit())
                                {
                                    FitTestState = TY_FITTEST_STATE.FTM_MASK_SAMPLE;
                                }
                                else
                                    FitTestRun = TY_FITTEST_STATUS.FTM_INTERRUPTED;
                        }
                        break;

                    case TY_FITTEST_STATE.FTM_MASK_PURGE:
                        FTStatus.fitTestAmbConc = LastAmbient.ToString(ftStatusAmbientConcentrationFormat);
                        // An excluded exercise gets no mask sampling; its MaskConcentration slot
                        // stays 0 and the next exercise starts.
                        if (protocol.Exercise[Exercise].Exclude)
                        {
                            Exercise++;
                            exerciseSecondCounter = 0;
                            portaCount.DisableContinuousDataXmit();
                            FitTestState = TY_FITTEST_STATE.FTM_INITIALIZE_LOOP;
                        }
                        else
                        {
                            FTStatus.fitTestStatus = "MASK_PURGE";
                            if (portaCount.GetParticleConcData(ref s1))
                            {
                                // If parsing fails the reading counts as 0 for this second.
                                float.TryParse(s1, NumberStyles.Any, englishCulture, out ExerciseConcentration);
                                FTStatus.fitTestMaskConc = ExerciseConcentration.ToString("0.0");
                                ConsecutiveReadFailures = 0;
                                exerciseSecondCounter++;
                                CurrentTime++;
                                // Only successful reads advance the purge clock, so failed seconds
                                // make the phase last longer.
                                if (exerciseSecondCounter >= protocol.MaskPurgeTime)
                                {
                                    exerciseSecondCounter = 0;
                                    FitTestState = TY_FITTEST_STATE.FTM_MASK_SAMPLE;
                                }
                            }
                            else
                                if (++ConsecutiveReadFailures == 3)
                                    FitTestRun = TY_FITTEST_STATUS.FTM_INTERRUPTED;
                        }
                        break;

                    case TY_FITTEST_STATE.FTM_MASK_SAMPLE:
                        FTStatus.fitTestStatus = "MASK_SAMPLE";
                        if (portaCount.GetParticleConcData(ref s1))
                        {
                            float.TryParse(s1, NumberStyles.Any, englishCulture, out ExerciseConcentration);
                            ConsecutiveReadFailures = 0;
                            // Per-second readings are summed here and divided by the sample time
                            // once the phase ends.
                            MaskConcentration[Exercise] += ExerciseConcentration;
                            exerciseSecondCounter++;
                            CurrentTime++;
                            FTStatus.fitTestMaskConc = ExerciseConcentration.ToString("0.00");
                            FTStatus.fitTestAmbConc = LastAmbient.ToString(ftStatusAmbientConcentrationFormat);
                            if (exerciseSecondCounter >= protocol.Exercise[Exercise].MaskSampleTime)
                            {
                                // A zero sum is replaced by a fixed nonzero value so that
                                // calculateFitFactor never divides by a zero mask average.
                                if (MaskConcentration[Exercise] == 0.0f)
                                    MaskConcentration[Exercise] = 0.5988024f;
                                // Example: readings summing to 120 over a MaskSampleTime of 60
                                // give a mask average of 2.00.
                                MaskConcentration[Exercise] = MaskConcentration[Exercise] / protocol.Exercise[Exercise].MaskSampleTime;
                                FTStatus.fitTestMaskConc = MaskConcentration[Exercise].ToString("0.00");
                                // Exercise now points one past the exercise just sampled, so the
                                // scoring calls pass Exercise and index the mask with Exercise -
                                // 1.
                                Exercise++;
                                // Algorithm 1 scores each exercise at once against the first
                                // ambient only; UpdateExerciseStatus re-scores it in
                                // CALCULATE_OVERALL_FIT_FACTOR using the closing ambient.
                                if (protocol.ProtocolAlgorithm == 1)
                                {
                                    this.AmbientConcentration[Exercise] = this.AmbientConcentration[0];
                                    if (!CalculateExerciseFitFactor(Exercise, this.AmbientConcentration[0], this.AmbientConcentration[0], MaskConcentration[Exercise - 1]))
                                    {
                                        // CalculateExerciseFitFactor has already set the state to
                                        // SAVE_AND_PRINT, so the return to INITIALIZE_LOOP below
                                        // is skipped.
                                        break;
                                    }
                                }
                                portaCount.DisableContinuousDataXmit();
                                exerciseSecondCounter = 0;
                                FitTestState = TY_FITTEST_STATE.FTM_INITIALIZE_LOOP;
                            }
                        }
                        else
                            if (++ConsecutiveReadFailures == 3)
                                FitTestRun = TY_FITTEST_STATUS.FTM_INTERRUPTED;
                        break;

                    case TY_FITTEST_STATE.FTM_AMBIENT_PURGE:
                        // Counted before the read and cleared on success, so the check below sees
                        // the same consecutive-failure count as the other states.
                        ConsecutiveReadFailures++;
                        FTStatus.fitTestStatus = "AMBIENT_PURGE";
                        if (portaCount.GetParticleConcData(ref s1))
                        {
                            float.TryParse(s1, NumberStyles.Any, englishCulture, out AmbientConcentration);
                            FTStatus.fitTestAmbConc = AmbientConcentration.ToString(ftStatusAmbientConcentrationFormat);
                            ConsecutiveReadFailures = 0;
                            exerciseSecondCounter++;
                            CurrentTime++;
                            if (exerciseSecondCounter >= protocol.AmbientPurgeTime)
                            {
                                exerciseSecondCounter = 0;
                                // Clears the slot before AMBIENT_SAMPLE starts adding readings
                                // into it.
                                this.AmbientConcentration[Exercise] = 0.0f;
                                FitTestState = TY_FITTEST_STATE.FTM_AMBIENT_SAMPLE;
                            }
                        }
                        else
                            if (ConsecutiveReadFailures == 3)
                                FitTestRun = TY_FITTEST_STATUS.FTM_INTERRUPTED;
                        break;

                    case TY_FITTEST_STATE.FTM_AMBIENT_SAMPLE:
                        FTStatus.fitTestStatus = "AMBIENT_SAMPLE";
                        if (portaCount.GetParticleConcData(ref s1))
                        {
                            float.TryParse(s1, NumberStyles.Any, englishCulture, out AmbientConcentration);
                            ConsecutiveReadFailures = 0;
                            // The array slot collects the sum; the local keeps only this second's
                            // reading.
                            this.AmbientConcentration[Exercise] += AmbientConcentration;
                            exerciseSecondCounter++;
                            CurrentTime++;
                            FTStatus.fitTestAmbConc = AmbientConcentration.ToString(ftStatusAmbientConcentrationFormat);
                            if (exerciseSecondCounter >= AmbientSampleTime)
                            {
                                if (this.AmbientConcentration[Exercise] == 0.0f)
                                    this.AmbientConcentration[Exercise] = 0.5988024f;
                                // Example: a sum of 50000 over an AmbientSampleTime of 5 gives an
                                // average of 10000, stored in the slot and in LastAmbient.
                                LastAmbient = this.AmbientConcentration[Exercise] = this.AmbientConcentration[Exercise] / AmbientSampleTime;

                                float dBOF;
                                float dN95OF;
                                dBOF = (float)1000;
                                // The minimum is 70 for N95-class masks and 1000 otherwise; it is
                                // compared with the last one-second reading, not with the average.
                                dN95OF = maskRecord.N95Class ? (float)70.0 : dBOF;
                                if (AmbientConcentration < dN95OF)
                                {
                                    // STOPPED, not INTERRUPTED: the next tick sets the done flag
                                    // and the test ends without a data error, with the warning
                                    // flags left in FTStatus.
                                    FitTestRun = TY_FITTEST_STATUS.FTM_STOPPED;
                                    FTStatus.lowParticleWarning = true;
                                    FTStatus.fitTestError = "ERROR_LOW_PARTICLE";
                                }
                                else
                                {
                                    // After the first ambient there is nothing to score yet, so
                                    // the test moves straight to the mask.
                                    if (Exercise == 0)
                                    {
                                        if (portaCount.SwitchValveToMask())
                                        {
                                            exerciseSecondCounter = 0;
                                            FitTestState = TY_FITTEST_STATE.FTM_MASK_PURGE;
                                        }
                                        else
                                            FitTestRun = TY_FITTEST_STATUS.FTM_INTERRUPTED;
                                    }
                                    else
                                    {
                                        // This ambient closes the previous exercise: its fit
                                        // factor averages this ambient and the one before, divided
                                        // by that exercise's mask average. For algorithm 1 the
                                        // closing ambient skips this, because the overall state
                                        // re-scores every exercise.
                                        if ((protocol.ProtocolAlgorithm == 1 && LastOne) ||
                                            CalculateExerciseFitFactor(Exercise, this.AmbientConcentration[Exercise],
                                            this.AmbientConcentration[Exercise - 1], MaskConcentration[Exercise - 1]))
                                        {
                                            if (LastOne)
                                            {
                                                portaCount.DisableContinuousDataXmit();
                                                FitTestState = TY_FITTEST_STATE.FTM_CALCULATE_OVERALL_FIT_FACTOR;
                                                // The running sum from the early estimates is
                                                // cleared; CalculateOverallFitFactor rebuilds it
                                                // from the displayed exercise fit factors.
                                                SumOfPenetrations = 0.0f;
                                            }
                                            else
                                            {
                                                exerciseSecondCounter = 0;
                                                if (portaCount.SwitchValveToMask())
                                                {
                                                    FitTestState = TY_FITTEST_STATE.FTM_MASK_PURGE;
                                                }
                                                else
                                                    FitTestRun = TY_FITTEST_STATUS.FTM_INTERRUPTED;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                            if (++ConsecutiveReadFailures == 3)
                                FitTestRun = TY_FITTEST_STATUS.FTM_INTERRUPTED;
                        break;

                    case TY_FITTEST_STATE.FTM_CALCULATE_OVERALL_FIT_FACTOR:
                        FTStatus.fitTestAmbConc = LastAmbient.ToString(ftStatusAmbientConcentrationFormat);
                        // Algorithm 0 averages the ambient slots 0 to NumberOfExercises-1;
                        // AverageAmbient is added to, so it relies on the reset in FitTest.
                        if (protocol.ProtocolAlgorithm == 0)
                        {
                            for (int AmbientIndex = 0; AmbientIndex < NumberOfExercises; AmbientIndex++)
                                AverageAmbient += this.AmbientConcentration[AmbientIndex];
                            AverageAmbient = AverageAmbient / NumberOfExercises;
                        }
                        else
                        {
                            // Algorithm 1 scores every exercise against the mean of the first and
                            // closing ambients, since each mask sample falls between them.
                            AverageAmbient = (this.AmbientConcentration[0] + LastAmbient) / 2;
                            for (int ExerciseIndex = 1; ExerciseIndex <= NumberOfExercises; ExerciseIndex++)
                                UpdateExerciseStatus(ExerciseIndex, this.AmbientConcentration[0], LastAmbient, MaskConcentration[ExerciseIndex - 1]);
                        }
                        CalculateOverallFitFactor();
                        // Pass/fail uses the uncapped value, and the cap is applied only to what
                        // is displayed.
                        if (OverallFitFactor >= maskRecord.PassLevel)
                            OverallPassed = true;
                        else
                            OverallPassed = false;
                        if (OverallFitFactor > MaxFitFactor)
                            OverallFitFactor = MaxFitFactor;
                        FTStatus.fitTestOverallFitFactor = OverallFitFactor.ToString(ftStatusOverallFitFactorFormat);
                        FTStatus.fitTestOverallStatus = OverallPassed ? "PASS" : "FAIL";
                        FitTestState = TY_FITTEST_STATE.FTM_SAVE_AND_PRINT;
                        break;

                    case TY_FITTEST_STATE.FTM_SAVE_AND_PRINT:
                        // COMPLETED only replaces RUNNING, so the next tick ends the loop through
                        // fitTestDoneFlag.
                        if (FitTestRun == TY_FITTEST_STATUS.FTM_RUNNING)
                            FitTestRun = TY_FITTEST_STATUS.FTM_COMPLETED;
                        break;
                }
                // Float division: CurrentTime 30 and MaxTime 120 give 25 percent.
                int fitTestProgressPercent = (int)(((float)CurrentTime / MaxTime) * 100);

                FTStatus.fitTestSeconds = CurrentTime.ToString();
                FTStatus.fitTestTotalSeconds = MaxTime.ToString();
                FTStatus.fitTestProgressPercent = fitTestProgressPercent.ToString();

                if (FitTestRun == TY_FITTEST_STATUS.FTM_INTERRUPTED)
                    TestStatus = false;
            }
            else
            {
                // Reached once FitTestRun is anything other than RUNNING; FitTest sees the flag
                // and leaves its loop after this tick's event.
                FTStatus.fitTestDoneFlag = true;
                portaCount.DisableContinuousDataXmit();
            }
            return TestStatus;
        }

        /// <summary>
        /// Mean of the two ambients divided by the mask concentration, rounded up. Example:
        /// ambients 5000 and 7000 with mask 10 give ceil(12000/20) = 600.
        /// </summary>
        private float calculateFitFactor(float ambient1,
            float ambient2,
            float maskConcentration)
        {
            return (float)Math.Ceiling((ambient1 + ambient2) / (2 * maskConcentration));
        }

        /// <summary>
        /// exerciseIndex is one-based: it fills slot exerciseIndex-1 of FitFactor and of
        /// FTStatus.ExerciseStatus and marks that exercise PASS or FAIL against
        /// maskRecord.PassLevel.
        /// </summary>
        private bool UpdateExerciseStatus(int exerciseIndex, float ambient1, float ambient2, float maskConcentration)
        {
            bool Status = true;

            if (!protocol.Exercise[exerciseIndex - 1].Exclude)
            {
                FitFactor[exerciseIndex - 1] =
                    calculateFitFactor(ambient1, ambient2, maskConcentration);
                if (FitFactor[exerciseIndex - 1] > MaxFitFactor)
                    FitFactor[exerciseIndex - 1] = MaxFitFactor;
                FTStatus.ExerciseStatus[exerciseIndex - 1].FitFactor = FitFactor[exerciseIndex - 1].ToString(ftStatusExerciseFitFactorFormat);
                if (FitFactor[exerciseIndex - 1] >= maskRecord.PassLevel)
                    Status = true;
                else
                    Status = false;
            }
            else
            {
                // Excluded exercises always show PASS with a fit factor of 0, and the overall
                // calculations skip them.
                Status = true;
                FitFactor[exerciseIndex - 1] = 0.0f;
                FTStatus.ExerciseStatus[exerciseIndex - 1].FitFactor = "0";
            }

            FTStatus.ExerciseStatus[exerciseIndex - 1].Status =
                Status ? "PASS" : "FAIL";
            return Status;
        }

        /// <summary>
        /// Scores one exercise, then returns false after setting SAVE_AND_PRINT and an error when
        /// the test should stop early: either this exercise failed and EndOnExerciseFFFail is set,
        /// or the overall pass can no longer be reached and endOnFitFactorUnachievable is set.
        /// </summary>
        private bool CalculateExerciseFitFactor(int exerciseIndex, float ambient1, float ambient2, float maskConcentration)
        {
            bool returnValue = true;
            // Checked before the overall estimate is touched, so a failing exercise ends the test
            // even if the overall could still pass.
            bool Status = UpdateExerciseStatus(exerciseIndex, ambient1, ambient2, maskConcentration);

            //------------------------------------------------------------------------
            // Terminate due to Exercise Fail
            //------------------------------------------------------------------------
            if (protocol.EndOnExerciseFFFail && !Status)
            {
                portaCount.SoundBeep(10);
                OverallPassed = false;
                FitTestState = TY_FITTEST_STATE.FTM_SAVE_AND_PRINT;
                FTStatus.terminateExerciseFail = true;
                FTStatus.fitTestError = "ERROR_EXERCISE_FAIL";
                returnValue = false;
                return returnValue;
            }

            //------------------------------------------------------------------------
            // Terminate due to Overall Achievable
            //------------------------------------------------------------------------
            if (maskRecord.N95Class)
                OverallFitFactor = (float)200.0;
            else
                OverallFitFactor = (float)1000000.0;

            // The estimate treats every exercise not yet scored as having no penetration. Example:
            // 8 scored exercises and a first fit factor of 20 give a sum of 0.05 and an estimate
            // of 8/0.05 = 160, so PassLevel 100 is still reachable. When nothing is added, the 200
            // or 1000000 default above stands.
            if (!protocol.Exercise[Exercise - 1].Exclude && FitFactor[Exercise - 1] != 0.0)
            {
                SumOfPenetrations += 1.0F / FitFactor[Exercise - 1];
                OverallFitFactor = (float)(NumberOfExercises - NumberOfExclusions) / SumOfPenetrations;
            }
            if (OverallFitFactor >= maskRecord.PassLevel)
                OverallPassed = true;
            else
                OverallPassed = false;
            // Once this estimate falls below PassLevel it cannot rise again, because each later
            // exercise only adds penetration.
            if (endOnFitFactorUnachievable && !OverallPassed)
            {
                portaCount.SoundBeep(10);
                FitTestState = TY_FITTEST_STATE.FTM_SAVE_AND_PRINT;
                FTStatus.terminateOverallFF = true;
                FTStatus.fitTestError = "ERROR_OVERALL_FF_UNACHIEVABLE";
                returnValue = false;
                return returnValue;
            }
            returnValue = true;
            return returnValue;
        }

        /// <summary>
        /// Harmonic mean over the scored exercises, built from the displayed whole-number fit
        /// factors rather than the float array. Example: 200, 400 and 400 give 0.005+0.0025+0.0025
        /// = 0.01, so 3/0.01 = 300.
        /// </summary>
        private void CalculateOverallFitFactor()
        {
            int maxEx;
            maxEx = MAX_NUM_OF_EX;
            SumOfPenetrations = 0.0f;
            // Scans all twelve slots; excluded or zero-valued slots add nothing to the sum.
            for (int exIndex = 0; exIndex < maxEx; exIndex++)
                if (!protocol.Exercise[exIndex].Exclude && FitFactor[exIndex] != 0.0)
                {
                    SumOfPenetrations +=
                        1.0f / float.Parse(FTStatus.ExerciseStatus[exIndex].FitFactor);
                }
            // If no slot contributed, the float division gives infinity, which the caller caps at
            // MaxFitFactor.
            OverallFitFactor = (NumberOfExercises - NumberOfExclusions) / SumOfPenetrations;
        }

        /// <summary>
        /// The "0." format shows a whole number, rounded, with no decimal part.
        /// </summary>
        static readonly string ftStatusAmbientConcentrationFormat = "0.";
        static readonly string ftStatusExerciseFitFactorFormat = "0.";
        static readonly string ftStatusOverallFitFactorFormat = "0.";

        /// <summary>
        /// Raised on the test thread once per tick, so handlers that update a form must marshal to
        /// the UI thread themselves.
        /// </summary>
        public event EventHandler<FitTestStatusEventArgs> ftStatusChanged;

        /// <summary>
        /// Created anew by FitTest for each test; ReadFittestStatus returns false while it is null.
        /// </summary>
        private FitTestStatus FTStatus;

        /// <summary>
        /// Run-level outcome, separate from the step-by-step TY_FITTEST_STATE.
        /// </summary>
        private enum TY_FITTEST_STATUS
        {
            FTM_N95CHANGED,
            FTM_INTERRUPTED,
            FTM_STOPPED,
            FTM_RUNNING,
            FTM_COMPLETED,

        }

    }
}
