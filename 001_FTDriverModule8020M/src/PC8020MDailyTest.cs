/*
 * Runs an instrument daily check as a one-second polling state machine on a background thread,
 * made of a particle stage, a zero stage that first waits at an ATTACH_HEPA prompt, and a maximum
 * fit factor stage. Each stage is a purge step followed by a sampling step on the ambient or mask
 * valve. StartDailyCheck takes control of the instrument, stores the limits and starts DailyTest.
 * DailyTest calls ReadDailyCheckStatus once per loop and raises dcStatusChanged with the shared
 * DailyCheckStatus. DailyTestState holds the current step and Mode the stage, while the private
 * fields carry readings, sums and countdowns from one tick to the next; SetNewState and
 * SetRetryState write Continue and the status that the polling thread reads.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PortaCountIF;

namespace FTDriverModule_8020M
{
    /// <summary>
    /// Holds one check run at a time; all run state lives in instance fields that StartDailyCheck
    /// resets before each run.
    /// </summary>
    class PC8020MDailyTest
    {  
        #region Constants
        /// <summary>
        /// Durations here are counts of polling ticks, one ReadDailyCheckStatus call each and at
        /// least a second apart. The N95 values are chosen when a companion unit is reported
        /// attached, and the plain values otherwise.
        /// </summary>
        const int AMBIENTPURGETIMEPC = 5;
        const int AMBIENTSAMPLETIMEPC = 5;

        /// <summary>
        /// Base mask purge length for the zero stage without a companion; GetZCMaskPurgeTime raises
        /// it for higher ambient readings.
        /// </summary>
        const int MASKPURGETIMEZC = 11;
        /// <summary>
        /// Sample length of the zero stage; the fit factor stage also divides the zero stage's
        /// SumMask by it to get an average mask reading.
        /// </summary>
        const int MASKSAMPLETIMEZC = 30;

        const int AMBIENTPURGETIMEMFF = 5;
        const int AMBIENTSAMPLETIMEMFF = 5;

        const int AMBIENTPURGETIMEVC = 5;
        const int AMBIENTSAMPLETIMEVC = 60;
        const int MASKPURGETIMEVC = 5;
        const int MASKSAMPLETIMEVC = 60;

        const int N95AMBIENTPURGETIMEPC = 6;
        const int N95AMBIENTSAMPLETIMEPC = 15;

        const int N95MASKPURGETIMEZC = 30;
        const int N95MASKSAMPLETIMEZC = 30;

        const int N95AMBIENTPURGETIMEMFF = 6;
        const int N95AMBIENTSAMPLETIMEMFF = 15;

        const int N95AMBIENTPURGETIMEVC = 6;
        const int N95AMBIENTSAMPLETIMEVC = 60;
        const int N95MASKPURGETIMEVC = 6;
        const int N95MASKSAMPLETIMEVC = 60;

        const int SEC_IN_MIN = 60;
        /// <summary>
        /// Multiplies the summed zero-stage readings, not their average: 30 readings summing to 10
        /// give a zero result of 6.
        /// </summary>
        const float COUNT_PER_CC_TO_NUMBER_FACTOR = 0.6f;
        #endregion constants

        #region Private Variables

        private bool n95Enable = false;
        private bool valveCheckEnable = false;
        private int particleLimit = 0;
        private int zeroLimit = 0;
        private int maxFFLimit = 0;
        private decimal minFFLowLimit = 0;
        private decimal minFFHighLimit = 0;
        private decimal classifierLimit = 0;

        /// <summary>
        /// Latest ambient reading; when the particle or fit factor sampling ends it is replaced by
        /// that step's average, which GetZCMaskPurgeTime then reads.
        /// </summary>
        private float Ambient = 0.0f;
        private float Mask = 0.0f;
        /// <summary>
        /// TryParse target; a reading is copied to Ambient or Mask only when the parse succeeds, so
        /// an unparsable reading repeats the previous value.
        /// </summary>
        private float inputTmp = 0.0f;
        /// <summary>
        /// SumAmbient is cleared at each ambient sample step, but SumMask only at the mask sample
        /// step, so the fit factor stage reuses the zero stage's mask sum.
        /// </summary>
        private float SumAmbient = 0;
        private float SumMask = 0;
        private float MinAmbient;
        private float MinMask;
        private float MaxAmbient;
        private float MaxMask;

        private Boolean ParticleCheckPass = false;
        private Boolean ZeroCheckPass = false;
        private Boolean MaxFitFactorPass = false;
        private Boolean MinFitFactorPass = false;

        private float ParticleCheckResult = 0;
        private float ZeroCheckResult = 0;
        private float MaxFitFactorResult = 0;
        private float MinFitFactorResult = 0;

        private System.Threading.Thread testThread = null;

        private enum TY_DCT_STATE { IDLE, IDLEPC, IDLEZC, IDLEMFFC, PC, ZC, MFFC, VC, MAXFITFACTOR, MINFITFACTOR, AMBIENTTUBEPURGE, AMBIENTTUBESAMPLE, MASKTUBEPURGE, MASKTUBESAMPLE, RESULTS, OPENFILE, DC_SETTINGS, SAVERECORD,
                                DOAMBIENTTUBEPURGE, DOAMBIENTTUBESAMPLE,DOMASKTUBEPURGE ,DOMASKTUBESAMPLE}
        ;

        /// <summary>
        /// Current step of the state machine; Mode selects which stage's durations, statuses and
        /// result logic that step uses.
        /// </summary>
        private TY_DCT_STATE DailyTestState = TY_DCT_STATE.IDLE;

        private PC8020MCommandIF portaCount = null;
        /// <summary>
        /// Elapsed ticks in the current stage, published as m_Seconds; it is not reset between
        /// purge and sample, so it climbs to the stage's m_TotalSeconds.
        /// </summary>
        private int Value = 0;
        /// <summary>
        /// Remaining ticks of the current purge or sample step; GetZCMaskPurgeTime also writes it.
        /// </summary>
        private int Time = 0;
        /// <summary>
        /// Gate checked in the IDLE step: while false the machine waits in its idle mode. Failures
        /// set it true, so the failed stage reruns on the next tick.
        /// </summary>
        private Boolean Continue = false;
        private Boolean CompanionAttached = false;
        private Boolean Advanced = false;
        /// <summary>
        /// StartDailyCheck treats any Mode other than IDLEPC after InitiateDailyCheck as a failure
        /// to take control.
        /// </summary>
        private TY_DCT_STATE Mode = TY_DCT_STATE.IDLEPC;

        /// <summary>
        /// A fixed culture keeps decimal parsing and formatting of readings independent of the
        /// machine's regional settings.
        /// </summary>
        System.Globalization.CultureInfo englishCulture = new System.Globalization.CultureInfo("en-US");

        #endregion Private Variables

        /// <summary>
        /// Raised on the polling thread, not the caller's thread, with the same DCStatus object
        /// after every tick; DailyTest exits at once without polling if nothing is subscribed when
        /// it starts.
        /// </summary>
        public event EventHandler<DailyCheckStatusChangedEventArgs> dcStatusChanged;

        /// <summary>
        /// Setting this true ends the polling loop at its next check, after which DailyTest raises
        /// one final IDLE status.
        /// </summary>
        public bool AbortRequested
        {
            get { return m_abortRequested; }
            set { m_abortRequested = value;}
        }
        

        private bool m_abortRequested = false;
        
        /// <summary>
        /// Filled by ReadDailyCheckStatus and published by the event; it is null until
        /// StartDailyCheck runs, and SetRetryState and SetNewState dereference it.
        /// </summary>
        private PortaCountIF.DailyCheckStatus DCStatus = null;

        public PC8020MDailyTest(PC8020MCommandIF portaCount)
        {
            this.portaCount = portaCount;
        }

        /// <summary>
        /// True from StartDailyCheckThread until DailyTest returns or KillDailyTest runs, both of
        /// which clear testThread.
        /// </summary>
        public bool TestIsRunning
        {
            get
            {
                return testThread != null;
            }
        }

        /// <summary>
        /// Interrupt wakes the thread from its one-second Sleep, where the
        /// ThreadInterruptedException handler ends the loop.
        /// </summary>
        public void KillDailyTest()
        {
            if (testThread != null)
            {
                testThread.Interrupt();
                testThread.Abort();
            }
            testThread = null;
        }

        /// <summary>
        /// Order matters: after the limits are stored, InitializeAllVariables resets Mode to IDLE,
        /// so Mode is IDLEPC afterwards only if InitiateDailyCheck got the instrument connected,
        /// under external control and with continuous transmission off. If any of those fails, the
        /// method returns false without starting the thread.
        /// </summary>
        public Boolean StartDailyCheck(bool n95Enable, bool valveCheckEnable, int particleLimit, int zeroLimit, int maxFFLimit,decimal minFFLowLimit, decimal minFFHighLimit, decimal classifierLimit)
        {
            this.n95Enable = n95Enable;
            this.valveCheckEnable = valveCheckEnable;
            this.particleLimit = particleLimit;
            this.zeroLimit = zeroLimit;
            this.maxFFLimit = maxFFLimit;
            this.minFFLowLimit = minFFLowLimit;
            this.minFFHighLimit = minFFHighLimit;
            this.classifierLimit = classifierLimit;

            InitializeAllVariables();

            InitiateDailyCheck();
            if (Mode != TY_DCT_STATE.IDLEPC)
            {
                return false;
            }

            // The first read runs the IDLEPC branch with Continue still false, which zeroes the
            // seconds counter and clears firstTime without starting the particle stage.
            DCStatus = new PortaCountIF.DailyCheckStatus(0, 0, 0);
            ReadDailyCheckStatus();

            // Continue is set only after that read, so the polling thread's first tick starts the
            // particle stage; DailyTest then replaces DCStatus with a fresh object.
            Continue = true;
            StartDailyCheckThread(); // start the thread that polls the daily check status
            return true;
        }

        /// <summary>
        /// Changes only the reported status and seconds. After a failure, DailyTestState and Mode
        /// are already back at that stage's idle mode with Continue true, so the rerun comes from
        /// the state machine, and its next tick rewrites the status set here. Any other status
        /// keeps its text.
        /// </summary>
        public void SetRetryState()
        {
            Continue = true;
            switch (DCStatus.m_Status)
            {
                case "PARTICLE_FAIL":
                    DCStatus.m_Status= "PARTICLE_MASK_PURGE";
                    break;
                case "ZERO_FAIL":
                    DCStatus.m_Status="ZERO_MASK_PURGE";
                    break;
                case "MAXFF_FAIL":
                    DCStatus.m_Status="MAXFF_AMB_PURGE";
                    break;
            }
            DCStatus.m_Seconds="0";
        }

        /// <summary>
        /// Acts only while the status is ATTACH_HEPA, the zero stage's wait in IDLEZC: setting
        /// Continue lets the next tick start the mask purge. Any other status leaves everything
        /// unchanged.
        /// </summary>
        public void SetNewState()
        {
            switch(DCStatus.m_Status)
            {
                case "ATTACH_HEPA":
                    Continue = true;
                    DCStatus.m_Status= "ZERO_MASK_PURGE";
                    break;
            }
        }

        /// <summary>
        /// Each instrument call must succeed before the next is tried, and only full success sets
        /// Mode to IDLEPC. CompanionAttached stays false when the companion status query fails.
        /// </summary>
        private void InitiateDailyCheck()
        {
            if (portaCount.IsConnected)
            {
                if (portaCount.InvokeExternalControl())
                {
                    if (portaCount.DisableContinuousDataXmit())
                    {
                        Continue = false;
                        DailyTestState = TY_DCT_STATE.IDLE;
                        Mode = TY_DCT_STATE.IDLEPC;
                        Value = 0;

                        if (portaCount.CheckN95CompStatus())
                        {
                            CompanionAttached = portaCount.PortaCountParams.GetN95CompAttached();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks the zero-stage mask purge length from Ambient, which here holds the particle
        /// stage's average. With a companion: 30 below 70, 40 below 500, 50 up to and including
        /// 5000, 60 above, so 800 gives 50. Without one: 11 below 1000, 30 below 10000, 40 up to
        /// and including 50000, 50 above, so 1200 gives 30. The result is also stored in Time.
        /// </summary>
        private int GetZCMaskPurgeTime()
        {
            if (CompanionAttached)
            {
                Time = 30;
                if (Ambient >= 70 && Ambient < 500)
                {
                    Time = 40;
                }
                else if (Ambient >= 500 && Ambient <= 5000)
                {
                    Time = 50;
                }
                else if (Ambient > 5000)
                {
                    Time = 60;
                }
            }
            else
            {
                Time = MASKPURGETIMEZC;
                if (Ambient >= 1000 && Ambient < 10000)
                {
                    Time = 30;
                }
                else if (Ambient >= 10000 && Ambient <= 50000)
                {
                    Time = 40;
                }
                else if (Ambient > 50000)
                {
                    Time = 50;
                }
            }

            return (Time);
        }

        /// <summary>
        /// Resets every per-run reading, sum, result and flag so a new run starts from zero. Mode
        /// becomes IDLE, which InitiateDailyCheck must change for the start to succeed, and
        /// InitiateDailyCheck also sets DailyTestState back to IDLE on success.
        /// </summary>
        private void InitializeAllVariables()
        {
            Ambient = 0.0f;
            Mask = 0.0f;
            SumAmbient = 0;
            SumMask = 0;
            MinAmbient = 0;
            MinMask = 0;
            MaxAmbient = 0;
            MaxMask = 0;
            ParticleCheckPass = false;
            ZeroCheckPass = false;
            MaxFitFactorPass = false;
            MinFitFactorPass = false;
            ParticleCheckResult = 0;
            ZeroCheckResult = 0;
            MaxFitFactorResult = 0;
            MinFitFactorResult = 0;
            Value = 0;
            Time = 0;
            Mode = TY_DCT_STATE.IDLE;
            CompanionAttached = false;
            Continue = false;
            Advanced = false;
            firstTime = true;
        }

        /// <summary>
        /// Does nothing while a thread exists, so a second run cannot start until the first clears
        /// testThread. The abort flag is cleared for the new run, and the thread is a background
        /// thread so it does not keep the process alive.
        /// </summary>
        public void StartDailyCheckThread()
        {
            if (testThread == null)
            {
                m_abortRequested = false;
                testThread = new System.Threading.Thread(DailyTest);
                testThread.IsBackground = true;
                testThread.Start();
            }
        }

        private void DailyTest()
        {
            if (dcStatusChanged != null)
            {
                // A fresh status object for this run, replacing the one StartDailyCheck used for
                // its first read.
                DCStatus = new PortaCountIF.DailyCheckStatus(0, 0, 0);
                Boolean testIsDone = false;

                // Failed reads are counted over the whole run and the count is never reset. The
                // post-increment compares the old count, so only the fifth failure, with an old
                // count of 4, ends the run.
                int getStatusErrorCount = 0;
                while (!m_abortRequested && !testIsDone)
                {
                    try
                    {
                        DCStatus.UnitNumber = 0;
                        DCStatus.m_SN = portaCount.PortaCountParams.GetSerialNumber();
                        //Status information
                        bool readStatus = ReadDailyCheckStatus();
                        // A read fails when a particle reading can't be fetched in most sampling
                        // steps; that step then repeats on the next tick without using up its
                        // time.
                        if (!readStatus)
                        {
                            if (getStatusErrorCount++ > 3)
                            {
                                // DATA_ERROR is published first; setting the abort flag then makes
                                // the code after the loop publish IDLE as well.
                                testIsDone = true;
                                DCStatus.m_Status = "DATA_ERROR";
                                if (dcStatusChanged != null)
                                {
                                    dcStatusChanged(this, new DailyCheckStatusChangedEventArgs(DCStatus));
                                }
                                m_abortRequested = true;
                                System.Threading.Thread.Sleep(1000);
                                continue;
                            }
                        }
                        // DONE and IDLE are final, but the status is still published once before
                        // the loop ends.
                        if (DCStatus.m_Status == "DONE" || DCStatus.m_Status == "IDLE")
                        {
                            testIsDone = true;
                        }
                        if(dcStatusChanged!=null)
                        {
                            dcStatusChanged(this, new DailyCheckStatusChangedEventArgs(DCStatus));
                        }

                        // This sleep sets the tick length in which all step durations are counted;
                        // KillDailyTest's Interrupt lands here.
                        System.Threading.Thread.Sleep(1000);
                    }
                    catch (ThreadInterruptedException)
                    {
                        testIsDone = true;
                    }
                }

                if (m_abortRequested)
                {
                    DCStatus.m_Status = "IDLE";
                    if (dcStatusChanged != null)
                    {
                        dcStatusChanged(this, new DailyCheckStatusChangedEventArgs(DCStatus));
                    }
                }
            }
                // Continuous transmission is turned off on every exit, including when nobody was
                // subscribed. Clearing testThread lets TestIsRunning report false and lets a new
                // thread start.
                portaCount.DisableContinuousDataXmit();
            testThread = null;
        }

        //Convert the Low Alcohol status from binary to string 
        

        void CheckLowAlcoholStatus()
        {
            // The warning is only ever set to "true"; nothing in this class clears it within a
            // run.
            if (portaCount.GetInstrumentStatus() && !portaCount.PortaCountParams.GetAlcoholLevelStatus())
            {
                DCStatus.LowAlcoholWarning = "true"; // low alcohol warning
            }
        }

        //Read the status report and the particles readings, and parse the data, convert the data to string state and store them in the data struct
        private bool firstTime = true;
        /// <summary>
        /// Advances the state machine by one step per call. Setup steps only choose a duration and
        /// the next step. The DO steps take one reading per call and count Time down, moving on the
        /// call after Time reaches 0, so a 5-tick purge takes 6 calls. Returns false when DCStatus
        /// is missing, an abort is pending, or a reading can't be fetched.
        /// </summary>
        private bool ReadDailyCheckStatus()
        {
            if (DCStatus == null)
            {
                return false;
            }

            if (m_abortRequested)
            {
                DCStatus.m_Status = "IDLE";
                return false;
            }

            switch (DailyTestState)
            {
                case TY_DCT_STATE.IDLE:
                    // Every idle tick turns continuous transmission off; it is turned on again
                    // only when a stage starts.
                    portaCount.DisableContinuousDataXmit();   //turn of the cont mode

                    switch (Mode)
                    {
                        case TY_DCT_STATE.IDLEPC:
                            // firstTime makes the seconds reset happen once per wait instead of
                            // every tick. It is set true again when the stage starts, so a later
                            // return to IDLEPC resets again.
                            if (firstTime)
                            {
                                DCStatus.m_Seconds = "0";
                                Value = 0;
                                firstTime = false;
                            }
                            if (Continue)
                            {
                                firstTime = true;
                                Mode = TY_DCT_STATE.PC;
                                DailyTestState = TY_DCT_STATE.AMBIENTTUBEPURGE;
                                DCStatus.m_Status = "PARTICLE_MASK_PURGE";

                                // Total equals purge plus sample ticks: 6+15=21 with a companion,
                                // 5+5=10 without.
                                DCStatus.m_TotalSeconds =  CompanionAttached == true ? 21.ToString(englishCulture) : 10.ToString(englishCulture);
                                DCStatus.m_Seconds = "0";
                                Value = 0;
                                CheckLowAlcoholStatus();
                                portaCount.EnableContinuousDataXmit();
                                portaCount.SwitchValveToAmbient();
                            }
                            break;

                        // Waits for SetNewState, or reruns at once after a zero failure because
                        // Continue is then already true; the status is rewritten to ATTACH_HEPA on
                        // every tick here.
                        case TY_DCT_STATE.IDLEZC:
                            //Quick Test with no HEPA attached.
                            DCStatus.m_Status = "ATTACH_HEPA";
                            Time = GetZCMaskPurgeTime();
                            if (CompanionAttached)
                            {
                                // Total is the purge plus the 30-tick mask sample, which is the
                                // same with or without a companion: a purge of 30 gives 60.
                                DCStatus.m_TotalSeconds = (Time + 30).ToString(englishCulture);
                            }
                            else
                            {
                                DCStatus.m_TotalSeconds = (Time + 30).ToString(englishCulture);
                            }
                            DCStatus.m_Seconds = "0";
                            Value = 0;

                            if (Continue)
                            {
                                Mode = TY_DCT_STATE.ZC;
                                DailyTestState = TY_DCT_STATE.MASKTUBEPURGE;
                                CheckLowAlcoholStatus();
                                portaCount.EnableContinuousDataXmit();
                                portaCount.SwitchValveToMask();
                            }
                            break;

                        // Reached after a passed zero stage with Continue still true from
                        // SetNewState, so it normally starts on the next tick; after MAXFF_FAIL it
                        // reruns the same way.
                        case TY_DCT_STATE.IDLEMFFC:
                            DCStatus.m_TotalSeconds = CompanionAttached == true ? 21.ToString(englishCulture) : 10.ToString(englishCulture);
                            DCStatus.m_Seconds = "0";
                            Value = 0;
                            DCStatus.m_Status = "MAXFF_AMB_PURGE";

                            if (Continue)
                            {
                                Mode = TY_DCT_STATE.MFFC;
                                DailyTestState = TY_DCT_STATE.AMBIENTTUBEPURGE;
                                CheckLowAlcoholStatus();
                                portaCount.EnableContinuousDataXmit();
                                portaCount.SwitchValveToAmbient();
                            }
                            break;
                    }
                    break;

                case TY_DCT_STATE.MAXFITFACTOR:
                    Mode = DailyTestState;
                    portaCount.SwitchValveToAmbient();
                    portaCount.EnableContinuousDataXmit();
                    DailyTestState = TY_DCT_STATE.AMBIENTTUBEPURGE;
                    break;

                case TY_DCT_STATE.MINFITFACTOR:
                    Mode = DailyTestState;
                    portaCount.SwitchValveToAmbient();
                    portaCount.EnableContinuousDataXmit();
                    DailyTestState = TY_DCT_STATE.MASKTUBEPURGE;
                    break;

                case TY_DCT_STATE.AMBIENTTUBEPURGE:
                    switch (Mode)
                    {
                        case TY_DCT_STATE.PC:
                            DCStatus.m_Status = "PARTICLE_MASK_PURGE";
                            {
                                if (CompanionAttached)
                                {
                                    Time = (int)N95AMBIENTPURGETIMEPC;
                                }
                                else
                                {
                                    Time = AMBIENTPURGETIMEPC;
                                }

                                // In the particle stage the valve goes to the mask side for both
                                // purge and sample, matching the PARTICLE_MASK status names; the
                                // fit factor stage stays on ambient.
                                portaCount.SwitchValveToMask();
                            }
                            break;

                        case TY_DCT_STATE.MFFC:
                            DCStatus.m_Status = "MAXFF_AMB_PURGE";
                            if (CompanionAttached)
                            {
                                Time = N95AMBIENTPURGETIMEMFF;
                            }
                            else
                            {
                                Time = AMBIENTPURGETIMEMFF;
                            }

                            portaCount.SwitchValveToAmbient();
                            break;
                    }
                    DailyTestState = TY_DCT_STATE.DOAMBIENTTUBEPURGE;
                    break;

                case TY_DCT_STATE.AMBIENTTUBESAMPLE:
                    {
                        switch (Mode)
                        {
                            case TY_DCT_STATE.PC:
                                DCStatus.m_Status = "PARTICLE_MASK_SAMPLE";
                                {
                                    if (CompanionAttached)
                                    {
                                        Time = N95AMBIENTSAMPLETIMEPC;
                                    }
                                    else
                                    {
                                        Time = AMBIENTSAMPLETIMEPC;
                                    }
                                }
                                break;

                            case TY_DCT_STATE.MFFC:
                                DCStatus.m_Status = "MAXFF_AMB_SAMPLE";
                                if (CompanionAttached)
                                {
                                    Time = N95AMBIENTSAMPLETIMEMFF;
                                }
                                else
                                {
                                    Time = AMBIENTSAMPLETIMEMFF;
                                }
                                break;
                        }
                        // Cleared so the average covers only this sampling step.
                        SumAmbient = 0;
                        DailyTestState = TY_DCT_STATE.DOAMBIENTTUBESAMPLE;
                        break;
                    }


                case TY_DCT_STATE.MASKTUBEPURGE:
                    switch (Mode)
                    {
                        case TY_DCT_STATE.ZC:
                            {
                                // Recomputed from the same Ambient as at the ATTACH_HEPA prompt,
                                // so the purge matches the total shown there.
                                Time = GetZCMaskPurgeTime();
                                DCStatus.m_Status = "ZERO_MASK_PURGE";
                                break;
                            }
                    }
                    DailyTestState = TY_DCT_STATE.DOMASKTUBEPURGE;
                    portaCount.SwitchValveToMask();
                    break;

                case TY_DCT_STATE.MASKTUBESAMPLE:
                    switch (Mode)
                    {
                        case TY_DCT_STATE.ZC:
                            DCStatus.m_Status = "ZERO_MASK_SAMPLE";
                            if (CompanionAttached)
                            {
                                Time = N95MASKSAMPLETIMEZC;
                            }
                            else
                            {
                                Time = MASKSAMPLETIMEZC;
                            }
                            break;
                    }
                    // Cleared only here, so the fit factor stage reads the sum that this step
                    // leaves behind.
                    SumMask = 0;
                    DailyTestState = TY_DCT_STATE.DOMASKTUBESAMPLE;
                    break;

                case TY_DCT_STATE.DOAMBIENTTUBEPURGE:
                    if (Time > 0)
                    {
                        string particleData = "";
                        if (portaCount.GetParticleConcData(ref particleData))
                        {
                            if (float.TryParse(particleData, System.Globalization.NumberStyles.Any, englishCulture, out inputTmp))
                            {
                                Ambient = inputTmp;
                            }

                            DCStatus.m_MaskConcentration = Ambient.ToString(englishCulture);
                            DCStatus.m_AmbientConcentration = Ambient.ToString(englishCulture);
                            DCStatus.m_ParticleCount = Ambient.ToString(englishCulture);
                            Value++;
                            DCStatus.m_Seconds = Value.ToString(englishCulture);
                           
                        }
                        else
                        {
                            // Returning before Time-- means the tick is retried, and it counts
                            // toward DailyTest's failure limit.
                            return false;
                        }
                        Time--;
                    }
                    else
                    {
                        DailyTestState = TY_DCT_STATE.AMBIENTTUBESAMPLE;
                    }

                    break;

                case TY_DCT_STATE.DOAMBIENTTUBESAMPLE:
                    if (Time > 0)
                    {
                        string particleData = "";
                        if (portaCount.GetParticleConcData(ref particleData))
                        {
                            if (float.TryParse(particleData, System.Globalization.NumberStyles.Any, englishCulture, out inputTmp))
                            {
                                Ambient = inputTmp;
                            }

                            DCStatus.m_MaskConcentration = Ambient.ToString(englishCulture);
                            DCStatus.m_AmbientConcentration = Ambient.ToString(englishCulture);
                            DCStatus.m_ParticleCount = Ambient.ToString(englishCulture);
                            // A tick whose text fails to parse adds the previous Ambient again, so
                            // the sum always has one term per counted tick.
                            SumAmbient = SumAmbient + Ambient;
                            Value++;
                            DCStatus.m_Seconds = Value.ToString(englishCulture);
                        }
                        else
                        {
                            return false;
                        }
                        Time--;
                    }
                    else
                    {
                        switch (Mode)
                        {
                            case TY_DCT_STATE.PC:
                                if (CompanionAttached)
                                {
                                    // Divides by the configured sample length, which equals the
                                    // number of summed readings. Without a companion, readings of
                                    // 1200, 1300, 1250, 1150 and 1100 give 6000/5 = 1200.
                                    MaxAmbient = SumAmbient / N95AMBIENTSAMPLETIMEPC;
                                }
                                else
                                {
                                    MaxAmbient = SumAmbient / AMBIENTSAMPLETIMEPC;
                                }


                                Ambient = MaxAmbient;
                                ParticleCheckResult = Ambient;
                                DCStatus.m_ParticleCount = ParticleCheckResult.ToString(englishCulture);

                                // The particle stage passes when the average is at least the
                                // limit.
                                if (ParticleCheckResult >= particleLimit)
                                {
                                    ParticleCheckPass = true;
                                    Continue = false;
                                    // Continue is cleared on a pass, so the machine waits at
                                    // ATTACH_HEPA for SetNewState.
                                    DailyTestState = TY_DCT_STATE.IDLE;
                                    Mode = TY_DCT_STATE.IDLEZC;
                                }
                                else
                                {
                                    ParticleCheckPass = false;
                                    DCStatus.m_Status = "PARTICLE_FAIL";
                                    // Continue stays true, so the next tick restarts the particle
                                    // stage, and PARTICLE_FAIL is published for that one tick
                                    // only.
                                    Continue = true;
                                    DailyTestState = TY_DCT_STATE.IDLE;
                                    Mode = TY_DCT_STATE.IDLEPC;
                                }

                                break;

                            case TY_DCT_STATE.MFFC:
                                if (CompanionAttached)
                                {
                                    MaxAmbient = SumAmbient / N95AMBIENTSAMPLETIMEMFF;
                                }
                                else
                                {
                                    MaxAmbient = SumAmbient / AMBIENTSAMPLETIMEMFF;
                                }
                                Ambient = MaxAmbient;

                                if (CompanionAttached)
                                {
                                    // The zero stage's average mask reading: its 30-sample SumMask
                                    // divided by 30.
                                    MaxMask = SumMask / N95MASKSAMPLETIMEZC;
                                }
                                else
                                {
                                    MaxMask = SumMask / MASKSAMPLETIMEZC;
                                }
                                Mask = MaxMask;
                                // A zero average is replaced by 0.01 so the division below stays
                                // finite, which limits the ratio to ambient times 100.
                                if (Mask == 0)
                                {
                                    Mask = 0.01f;
                                }

                                // An ambient average of 3000 with SumMask 3 gives Mask 0.1 and a
                                // fit factor of 30000. With SumMask 0 it is 3000/0.01 = 300000,
                                // and 20000/0.01 = 2000000 is clipped to 999000.
                                MaxFitFactorResult = Ambient / Mask;
                                if (MaxFitFactorResult > 999000)
                                {
                                    MaxFitFactorResult = 999000;
                                }
                                // Formatted with the thread's current culture, unlike the other
                                // values, which use englishCulture.
                                DCStatus.m_MaxFitFactor = MaxFitFactorResult.ToString();

                                if (MaxFitFactorResult >= maxFFLimit)
                                {
                                    MaxFitFactorPass = true;
                                    // A pass ends the run: DONE makes DailyTest stop, and
                                    // SAVERECORD has no case in the switch, so any later call only
                                    // returns true.
                                    portaCount.DisableContinuousDataXmit();
                                    DailyTestState = TY_DCT_STATE.SAVERECORD;
                                    Mode = TY_DCT_STATE.SAVERECORD;

                                    DCStatus.m_Status = "DONE";
                                }
                                else
                                {
                                    MaxFitFactorPass = false;
                                    DCStatus.m_Status = "MAXFF_FAIL";
                                    Continue = true;
                                    DailyTestState = TY_DCT_STATE.IDLE;
                                    // The fit factor stage reruns on the next tick, since Continue
                                    // is true.
                                    Mode = TY_DCT_STATE.IDLEMFFC;
                                }
                                break;
                        }
                    }
                    break;

                // Unlike the other DO steps, a failed fetch here does not return false; Time still
                // counts down, so this purge always lasts its set number of ticks.
                case TY_DCT_STATE.DOMASKTUBEPURGE:
                    if (Time > 0)
                    {
                        string particleData = "";
                        if (portaCount.GetParticleConcData(ref particleData))
                        {
                            if (float.TryParse(particleData, System.Globalization.NumberStyles.Any, englishCulture, out inputTmp))
                            {
                                Mask = inputTmp;
                            }

                            DCStatus.m_MaskConcentration = Mask.ToString(englishCulture);
                            DCStatus.m_ParticleCount = Mask.ToString(englishCulture);
                            DCStatus.m_ZeroCount = Mask.ToString(englishCulture);
                            Value++;
                            DCStatus.m_Seconds = Value.ToString(englishCulture);
                            
                        }
                        Time--;
                    }
                    else
                    {
                        DailyTestState = TY_DCT_STATE.MASKTUBESAMPLE;
                    }

                    break;

                case TY_DCT_STATE.DOMASKTUBESAMPLE:
                    if (Time > 0)
                    {
                        string particleData = "";
                        if (portaCount.GetParticleConcData(ref particleData))
                        {
                            if (float.TryParse(particleData, System.Globalization.NumberStyles.Any, englishCulture, out inputTmp))
                            {
                                Mask = inputTmp;
                            }

                            DCStatus.m_MaskConcentration = Mask.ToString(englishCulture);
                            DCStatus.m_ParticleCount = Mask.ToString(englishCulture);
                            DCStatus.m_ZeroCount = Mask.ToString(englishCulture);
                            SumMask = SumMask + Mask;
                            Value++;
                            DCStatus.m_Seconds = Value.ToString(englishCulture);
                        }
                        else
                        {
                            return false;
                        }
                        Time--;
                    }
                    else
                    {
                        switch (Mode)
                        {
                            case TY_DCT_STATE.ZC:
                                // The zero result is the sum times 0.6, not an average: 30
                                // readings of 0.5 sum to 15 and give 9.
                                MaxMask = SumMask * COUNT_PER_CC_TO_NUMBER_FACTOR;
                                Mask = MaxMask;
                                ZeroCheckResult = Mask;
                                DCStatus.m_ParticleCount = ZeroCheckResult.ToString(englishCulture);
                                DCStatus.m_ZeroCount = ZeroCheckResult.ToString(englishCulture);

                                // The zero stage passes at or below the limit.
                                if (ZeroCheckResult <= zeroLimit)
                                {
                                    ZeroCheckPass = true;
                                    // Continue is left unchanged, true from SetNewState, so the
                                    // fit factor stage starts on the next tick without waiting.
                                    DailyTestState = TY_DCT_STATE.IDLE;
                                    Mode = TY_DCT_STATE.IDLEMFFC;
                                }
                                else
                                {
                                    ZeroCheckPass = false;
                                    DCStatus.m_Status = "ZERO_FAIL";
                                    // Back to IDLEZC with Continue true: the next tick overwrites
                                    // ZERO_FAIL with ATTACH_HEPA and starts the zero stage again.
                                    Continue = true;
                                    DailyTestState = TY_DCT_STATE.IDLE;
                                    Mode = TY_DCT_STATE.IDLEZC;
                                }
                                break;
                        }
                    }
                    break;

                case TY_DCT_STATE.RESULTS:
                    DailyTestState = TY_DCT_STATE.IDLE; // idle
                    break;
            }
            return true;
            
        }

    }
}
