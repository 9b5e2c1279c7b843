/*
 * Runs a background polling loop that, about once a second, advances a state machine which drives
 * the instrument through a settings check, initialisation, ambient purge, ambient sampling, mask
 * purge and mask sampling, then repeats from ambient purge. Each step reads a particle
 * concentration through the command interface and publishes concentrations, messages, warnings and
 * a fit factor into RTStatus. StartRealTimeThread starts the thread, StopRealtime or KillRealTime
 * end it, and PauseRealTime and RestartRealTime change the state the loop acts on, so these fields
 * are shared between the caller's thread and the polling thread. In count mode the machine loops
 * on ambient readings only.
 */
using System;

namespace FTDriverModule_8020M {
    class PC8020MRealTime {

        /// <summary>
        /// INIT starts at 1, so the default value 0 is not a named state and would fall through to
        /// the default case.
        /// </summary>
        enum TY_REALTIME_STATE { INIT = 1, AMBIENT, MASK, AMBIENTPURGE, MASKPURGE, SETTINGS, SERIALNUMBER, PAUSED, AMBIENTCONCENTRATION };

        /// <summary>
        /// Durations are counts of loop ticks, each about one second because of the Sleep(1000) in
        /// RealTime; the N95 set below is used instead when CompanionAttached is true.
        /// </summary>
        const int AST = 10;
        const int MST = 300;
        const int APT = 5;
        const int MPT = 11;

        const int N95AST = 15;
        const int N95MST = 300;
        const int N95APT = 6;
        const int N95MPT = 15;

        public bool RealtimeRun = false;
        float Ambient;
        float AverageAmbient;
        float Mask;
        float AverageMask;
        int AmbientTime;
        int MaskTime;
        int AmbientPurgeTime;
        int MaskPurgeTime;
        /// <summary>
        /// Allocated with AST (10) slots, but only indexes Beginning to End-1 (0 to 3) are ever
        /// used, giving a four-reading rolling mask average.
        /// </summary>
        float[] CircularBuffer;
        int Newest;
        int Oldest;
        int Current;
        int Beginning;
        int End;

        /// <summary>
        /// Fixed en-US culture so readings with a '.' decimal point parse the same whatever the
        /// machine's regional settings.
        /// </summary>
        System.Globalization.CultureInfo englishCulture = new System.Globalization.CultureInfo("en-US");

        System.Threading.Thread testThread = null;

        TY_REALTIME_STATE RealTimeState = TY_REALTIME_STATE.SETTINGS;

        private PC8020MCommandIF portaCount;

        /// <summary>
        /// Wall-clock seconds after which ReadRealTimeStatus calls RestartRealTime, unless the
        /// state is PAUSED.
        /// </summary>
        const int RESTART_TIME_SECONDS = 300;
        System.DateTime m_startTime;
        System.TimeSpan Runtime;
        bool m_companionAttached = false;
        bool m_abortRequested = false;
        public PortaCountIF.RTStatus RTStatus;

        public bool AbortRequested
        {
            get { return m_abortRequested; }
            set { m_abortRequested = value; }
        }

        public bool CompanionAttached {
            get { return m_companionAttached; }
            set { m_companionAttached = value; }
        }
        bool countMode = false;

        /// <summary>
        /// Only prepares state; no polling happens until StartRealTimeThread. The first tick goes
        /// to SETTINGS.
        /// </summary>
        public PC8020MRealTime(PC8020MCommandIF portaCount)
        {
            this.portaCount = portaCount;
            CircularBuffer = new float[AST];

            RealtimeRun = true;
            RealTimeState = TY_REALTIME_STATE.SETTINGS;

            RTStatus =  new PortaCountIF.RTStatus();
        }


        /// <summary>
        /// Interrupt makes the loop's Sleep throw ThreadInterruptedException, which RealTime treats
        /// as a stop; Abort is then called as well, and testThread is cleared whether or not a
        /// thread existed.
        /// </summary>
        public void KillRealTime() {
            if (testThread != null) {
                testThread.Interrupt();
                testThread.Abort();
            }
            testThread = null;
        }

        /// <summary>
        /// The null check keeps at most one polling thread; the abort flag is cleared so that a
        /// previous StopRealtime does not end the new loop at once, and IsBackground stops the
        /// thread from keeping the process alive.
        /// </summary>
        public void StartRealTimeThread()
        {
            if (testThread == null)
            {
                m_abortRequested = false;
                testThread = new System.Threading.Thread(new System.Threading.ThreadStart(RealTime));
                testThread.IsBackground = true;
                testThread.Start();
            }
        }

        /// <summary>
        /// Only ThreadInterruptedException is caught, so any other exception thrown by
        /// ReadRealTimeStatus (for example a parse failure) leaves the loop without reaching the
        /// cleanup below.
        /// </summary>
        void RealTime() {
            bool interrupted = false;

            m_startTime = System.DateTime.Now;
            RTStatus.CountMode = false;

            while (!interrupted && !m_abortRequested)
            {
                try
                {
                    ReadRealTimeStatus();
                    System.Threading.Thread.Sleep(1000);
                }
                catch (System.Threading.ThreadInterruptedException)
                {
                    interrupted = true;
                }
            }

            // Cleanup after a normal stop: streaming is turned off and testThread is cleared so
            // StartRealTimeThread can create a new thread.
            portaCount.DisableContinuousDataXmit();
            testThread = null;
        }

        public bool CountMode
        {
            get { return countMode; }
            set { countMode = value; }
        }

        /// <summary>
        /// Waits up to 100 polls of 2 ms for the thread to finish and reports whether it did. If
        /// the thread is already gone, the first check exits with i at 99 and returns true; if it
        /// is still alive after all 100 polls, i ends at -1 and the result is false. Because the
        /// loop sleeps 1000 ms between ticks, the thread can take longer than this wait to notice
        /// the flag, so false does not mean it will not stop.
        /// </summary>
        public bool StopRealtime()
        {
            m_abortRequested = true;
            int i = 100;
            while ((i-- > 0) && (testThread!=null) && (testThread.IsAlive))
            {
                System.Threading.Thread.Sleep(2);
            }
            return (i>0);
        }

        /// <summary>
        /// Resets the 300-second clock, re-enables RealtimeRun after a failed read and clears the
        /// mask average. It also sends any state but SETTINGS, including PAUSED, back to INIT, so
        /// it is the way out of a pause, while a pending SETTINGS step still runs first.
        /// </summary>
        public void RestartRealTime()
        {
            m_startTime = System.DateTime.Now;
            RealtimeRun = true;
            if (RealTimeState != TY_REALTIME_STATE.SETTINGS)
                RealTimeState = TY_REALTIME_STATE.INIT;

            Beginning = 0;
            End = 4;

            Newest = Beginning;
            Current = Beginning;

            // Zeroes slots 0 to 3, so the next mask averages start from zeros.
            Current = 0;
            while (Current < End)
            {
                CircularBuffer[Current] = 0;
                Current++;
            }
            if (RTStatus != null)
                RTStatus.FitFactor = 0;
        }
        /// <summary>
        /// The loop keeps ticking but the PAUSED case does nothing, and the periodic restart is
        /// skipped while paused; only RestartRealTime moves the state on.
        /// </summary>
        public void PauseRealTime()
        {
            RealTimeState = TY_REALTIME_STATE.PAUSED;
        }

        /// <summary>
        /// Performs one step of the state machine per call. Most states count their timer down on
        /// each tick and, on reaching zero, reset that timer for the next cycle and move to the
        /// following state, so each phase takes its count plus one transition tick.
        /// </summary>
        void ReadRealTimeStatus()
        {
            string particleConc = "";
            double ff = 0;
            // CountMode is copied to RTStatus on every tick, so a change made by a caller shows up
            // on the next tick.
            RTStatus.CountMode = CountMode;
            if (RealtimeRun)
            {
                Runtime = (System.DateTime.Now) - m_startTime;
                if (Runtime.TotalSeconds >= RESTART_TIME_SECONDS && RealTimeState != TY_REALTIME_STATE.PAUSED)
                {
                    RestartRealTime();
                }
                switch (RealTimeState)
                {
                    case TY_REALTIME_STATE.SETTINGS:

                        // The && chain stops at the first failing call, so CompanionAttached keeps
                        // its previous value unless every step succeeds; the buffer reset and the
                        // move to INIT happen either way.
                        if (portaCount.IsConnected && portaCount.InvokeExternalControl() && portaCount.DisableContinuousDataXmit() && portaCount.CheckN95CompStatus())
                        {
                            CompanionAttached = portaCount.PortaCountParams.GetN95CompAttached();
                        }

                        Beginning = 0;
                        End = 4;

                        Newest = Beginning;
                        Current = Beginning;

                        Current = 0;
                        while (Current < End)
                        {
                            CircularBuffer[Current] = 0;
                            Current++;
                        }

                        RealTimeState = TY_REALTIME_STATE.INIT;

                        break;

                    case TY_REALTIME_STATE.PAUSED:

                        break;

                    // LowAlcoholWarning is cleared only here; the valve switches later in the
                    // cycle can set it but never clear it.
                    case TY_REALTIME_STATE.INIT:
                        RTStatus.LowAlcoholWarning = false;
                        portaCount.InvokeExternalControl();
                        if (portaCount.GetInstrumentStatus() && !portaCount.PortaCountParams.GetAlcoholLevelStatus())
                        {
                            RTStatus.LowAlcoholWarning = true;
                        }

                        if (portaCount.PortaCountParams.GetAutoDataXmit() == false) {
                            portaCount.EnableContinuousDataXmit();
                        }

                        Ambient = -1;
                        AverageAmbient = 0;
                        Mask = -1;

                        // Count mode skips purging and sampling and streams ambient readings only;
                        // the timers below are still loaded.
                        if (CountMode)
                        {
                            RealTimeState = TY_REALTIME_STATE.AMBIENTCONCENTRATION;
                        }
                        else
                        {
                            RealTimeState = TY_REALTIME_STATE.AMBIENTPURGE;
                        }

                        if (CompanionAttached)
                        {
                            AmbientTime = N95AST;
                            MaskTime = N95MST;
                            AmbientPurgeTime = N95APT;
                            MaskPurgeTime = N95MPT;
                        }
                        else
                        {
                            AmbientTime = AST;
                            MaskTime = MST;
                            AmbientPurgeTime = APT;
                            MaskPurgeTime = MPT;
                        }

                        portaCount.SwitchValveToAmbient();

                        break;


                    // The counter only drops on a successful read, and a failed read does not
                    // clear RealtimeRun here, so the purge simply waits. With APT 5 it takes five
                    // successful reads, then one more tick to reset the counter and move to
                    // AMBIENT.
                    case TY_REALTIME_STATE.AMBIENTPURGE:

                        if (AmbientPurgeTime > 0)
                        {
                            if (portaCount.GetParticleConcData(ref particleConc))
                            {
                                RTStatus.AmbientConcentration = Double.Parse(particleConc, englishCulture);

                                RTStatus.Message = "AMBIENT_SAMPLE";
                                AmbientPurgeTime--;
                            }

                        }
                        else {
                            if (CompanionAttached)
                            {
                                AmbientPurgeTime = N95APT;
                            }
                            else
                            {
                                AmbientPurgeTime = APT;
                            }
                            RealTimeState = TY_REALTIME_STATE.AMBIENT;
                        }

                        break;

                    // Sums AST readings and then averages them. A failed read stops the run but
                    // still uses up a tick, and the sum is always divided by the full count.
                    // Example: ten readings totalling 1500 give Ambient 1500 / 10 = 150.
                    case TY_REALTIME_STATE.AMBIENT:
                        if (AmbientTime > 0)
                        {
                            if (portaCount.GetParticleConcData(ref particleConc) == true)
                            {
                                Ambient = float.Parse(particleConc, englishCulture);
                                AverageAmbient += Ambient;
                                RTStatus.AmbientConcentration = Ambient;
                            }
                            else
                            {
                                RealtimeRun = false;
                            }
                            AmbientTime--;
                        }
                        else
                        {
                            // A zero sum is replaced with a fixed non-zero constant before
                            // dividing.
                            if (AverageAmbient == 0)
                            {
                                AverageAmbient = (float)0.5988024;
                            }
                            if (CompanionAttached)
                            {
                                Ambient = AverageAmbient / N95AST;
                            }
                            else
                            {
                                Ambient = AverageAmbient / AST;
                            }

                            RTStatus.AmbientConcentration = Ambient;

                            if (CompanionAttached)
                            {
                                AmbientTime = N95AST;
                            }
                            else
                            {
                                AmbientTime = AST;
                            }
                            RealTimeState = TY_REALTIME_STATE.MASKPURGE;
                            RTStatus.Message = "MASK_PURGE";

                            // Streaming is turned off before the alcohol check and the valve
                            // switch and turned back on afterwards; the same order is used for the
                            // switch back to ambient.
                            portaCount.DisableContinuousDataXmit();
                            if (portaCount.GetInstrumentStatus() && !portaCount.PortaCountParams.GetAlcoholLevelStatus())
                            {
                                RTStatus.LowAlcoholWarning = true;
                            }
                            portaCount.SwitchValveToMask();
                            portaCount.EnableContinuousDataXmit();
                        }

                        break;

                    // Unlike the ambient purge, a failed read here sets RealtimeRun false, after
                    // which every tick only disables streaming until RestartRealTime is called.
                    case TY_REALTIME_STATE.MASKPURGE:
                        if (MaskPurgeTime > 0)
                        {
                            if (portaCount.GetParticleConcData(ref particleConc) == true)
                            {
                                MaskPurgeTime--;
                                RTStatus.MaskConcentration = Double.Parse(particleConc, englishCulture);
                                RTStatus.Message = "MASK_PURGE";
                            }
                            else
                            {
                                RealtimeRun = false;
                            }
                        }
                        else
                        {
                            if (CompanionAttached)
                            {
                                MaskPurgeTime = N95MPT;
                            }
                            else
                            {
                                MaskPurgeTime = MPT;
                            }
                            RealTimeState = TY_REALTIME_STATE.MASK;
                            RTStatus.Message = "MASK_SAMPLE";
                        }
                        break;

                    // Each reading overwrites slot Newest, and the fit factor uses the mean of all
                    // four slots. Just after a reset the zeros dilute it: a first reading of 100
                    // gives Mask 100 / 4 = 25, and with Ambient 150 the fit factor is 6.
                    case TY_REALTIME_STATE.MASK:
                        if (MaskTime > 0)
                        {
                            if (portaCount.GetParticleConcData(ref particleConc) == true)
                            {
                                RTStatus.MaskConcentration = Double.Parse(particleConc, englishCulture);
                                Mask = float.Parse(particleConc, englishCulture);
                                CircularBuffer[Newest] = Mask;
                                Mask = 0;
                                Current = 0;

                                while (Current < End)
                                {
                                    Mask += CircularBuffer[Current];
                                    Current++;
                                }

                                // Without this, Mask would be 0 and Ambient / Mask would give
                                // infinity or NaN, since float division by zero does not throw.
                                if (Mask == 0)
                                {
                                    Mask = (float)0.5988024;
                                }

                                Mask = Mask / End;

                                // Newest cycles 0, 1, 2, 3, 0, so the oldest of the four readings
                                // is overwritten next.
                                if (Newest < End - 1)
                                {
                                    Newest++;
                                }
                                else
                                {
                                    Newest = 0;
                                }

                                ff = Ambient / Mask;
                                if (CompanionAttached && ff > 200)
                                {
                                    ff = 201; // cap ff at 200 for n95
                                }

                                RTStatus.FitFactor = ff;
                            }
                            else
                            {
                                RealtimeRun = false;
                            }

                            MaskTime--;
                        }
                        else
                        {
                            if (CompanionAttached)
                            {
                                MaskTime = N95MST;
                            }
                            else
                            {
                                MaskTime = MST;
                            }
                            // The ambient sum is cleared here because the AMBIENT state adds to it
                            // without resetting it first.
                            AverageAmbient = 0;
                            RealTimeState = TY_REALTIME_STATE.AMBIENTPURGE;

                            portaCount.DisableContinuousDataXmit();
                            if (portaCount.GetInstrumentStatus() && !portaCount.PortaCountParams.GetAlcoholLevelStatus())
                            {
                                RTStatus.LowAlcoholWarning = true;
                            }
                            portaCount.SwitchValveToAmbient();
                            portaCount.EnableContinuousDataXmit();
                        }
                        break;

                    // Streams ambient readings with no timers or state change. AverageAmbient
                    // keeps growing here, and only INIT or the end of a mask phase clears it.
                    case TY_REALTIME_STATE.AMBIENTCONCENTRATION:
                        if (portaCount.GetParticleConcData(ref particleConc) == true)
                        {
                            Ambient = float.Parse(particleConc, englishCulture);
                            AverageAmbient += Ambient;
                            RTStatus.CountMode = true;
                            RTStatus.AmbientConcentration = Ambient;
                        }
                        else
                        {
                            RealtimeRun = false;
                        }

                        break;

                    default:

                        break;
                }
            }
            else
            {
                // While RealtimeRun is false, each tick sends the disable command again and no
                // state step runs until RestartRealTime sets the flag back to true.
                portaCount.DisableContinuousDataXmit();
            }
            
        }
    }
}
