/*
 * Adapts one 8020M instrument to the IPortaCount interface. All traffic goes through one
 * PC8020MCommandIF created in the constructor, and that same instance is shared with three helper
 * objects for fit tests, daily checks and real-time counting. Most fit-test, daily-check and
 * real-time calls are forwarded to those helpers, and the helpers' status events are raised again
 * through this object's own events. Connecting performs handshake reads of the serial number and
 * firmware and keeps the firmware string. The class also contains its own polling loop and two
 * emulators. These raise status events from a background thread held in testThread and are steered
 * by the public flag fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using FitTestData;
using PortaCountIF;

namespace FTDriverModule_8020M
{
    public class PortaCount8020M : PortaCountIF.IPortaCount
    {
        #region constants and members

        /// <summary>
        /// Background thread for this class's own daily-check loop or emulators. The loop sets it
        /// back to null on exit, and StartDailyCheckThread starts a new thread only while it is
        /// null.
        /// </summary>
        private Thread testThread;
        private ProtocolRecord protocol;
        private FitTestDataRecord fitTestRecord;
        private PC8020MCommandIF pcIF;
        private bool supportsN95;
        private bool endOnFitFactorUnachievable;
        private PC8020MFitTest fitTestObject;
        private PC8020MDailyTest dailyTestObject;
        private PC8020MRealTime realTimeObject;
        /// <summary>
        /// Flags written by callers and read by the DailyCheck and emulator loops on the background
        /// thread. The retry and continue flags are reset by the loop once it has acted on them.
        /// </summary>
        public bool m_abortRequested = false;
        public bool m_retryRequested = false;
        public bool m_continueRequested = false;
        public bool m_paused = false;
        public DailyCheckStatus DCStatus;
        public FitTestStatus FTStatus;
        public PC8020MCommandIF CommandIF { get { return pcIF; } set { pcIF = value; } }
        private int unitNumber = 0;
        public int UnitNumber { get { return unitNumber; } set { unitNumber = value; } }
        private string m_build = "";
        public string FirmwareVersion { get { return m_build; } }
        private string m_model = "";
        private string m_IP = "0";
        private string m_lastCommandSent = string.Empty;

        #endregion




        /// <summary>
        /// The command interface is created first because all three helpers receive this same
        /// instance. Subscribing to the fit-test and daily-check helper events is what lets their
        /// progress reach this object's subscribers.
        /// </summary>
        public PortaCount8020M(int unitNumber)
        {
            this.unitNumber = 0;
            pcIF = new PC8020MCommandIF();
            DCStatus = new DailyCheckStatus(UnitNumber, 0, 0);
            FTStatus = new FitTestStatus(UnitNumber, 0, 0);

            fitTestObject = new PC8020MFitTest(pcIF);
            fitTestObject.ftStatusChanged += new EventHandler<FitTestStatusEventArgs>(fitTestObject_ftStatusChanged);

            dailyTestObject = new PC8020MDailyTest(pcIF);
            dailyTestObject.dcStatusChanged += new EventHandler<DailyCheckStatusChangedEventArgs>(dailyTestObject_dcStatusChanged);

            realTimeObject = new PC8020MRealTime(pcIF);
        }

        #region Events
        /// <summary>
        /// Encapsulated event. FitTest
        /// </summary>
        private EventHandler<FitTestStatusEventArgs> m_FTStatusChanged;
        /// <summary>
        /// Lock-free subscription. Each pass combines the handler with a snapshot of the field, and
        /// CompareExchange publishes the result only if the field still equals that snapshot.
        /// Otherwise the loop retries with the value another thread stored, so concurrent adds and
        /// removes are not lost.
        /// </summary>
        public event EventHandler<FitTestStatusEventArgs> ftStatusChanged
        {
            add
            {
                EventHandler<FitTestStatusEventArgs> snapshot = m_FTStatusChanged;
                EventHandler<FitTestStatusEventArgs> prevSnapshot;
                do
                {
                    prevSnapshot = snapshot;
                    EventHandler<FitTestStatusEventArgs> newEvent = (EventHandler<FitTestStatusEventArgs>)Delegate.Combine(prevSnapshot, value);
                    snapshot = System.Threading.Interlocked.CompareExchange(ref m_FTStatusChanged, newEvent, prevSnapshot);
                } while (snapshot != prevSnapshot);
            }
            remove
            {
                EventHandler<FitTestStatusEventArgs> snapshot = m_FTStatusChanged;
                EventHandler<FitTestStatusEventArgs> prevSnapshot;
                do
                {
                    prevSnapshot = snapshot;
                    EventHandler<FitTestStatusEventArgs> newEvent = (EventHandler<FitTestStatusEventArgs>)Delegate.Remove(prevSnapshot, value);
                    snapshot = System.Threading.Interlocked.CompareExchange(ref m_FTStatusChanged, newEvent, prevSnapshot);
                } while (snapshot != prevSnapshot);
            }
        }

        /// <summary>
        /// Encapsulated event. FitTest Daily Check
        /// </summary>
        private EventHandler<DailyCheckStatusChangedEventArgs> m_DCStatusChanged;
        /// <summary>
        /// Same compare-and-swap pattern as ftStatusChanged, applied to the daily-check handler
        /// list.
        /// </summary>
        public event EventHandler<DailyCheckStatusChangedEventArgs> dcStatusChanged
        {

            add
            {
                EventHandler<DailyCheckStatusChangedEventArgs> snapshot = m_DCStatusChanged;
                EventHandler<DailyCheckStatusChangedEventArgs> prevSnapshot;
                do
                {
                    prevSnapshot = snapshot;
                    EventHandler<DailyCheckStatusChangedEventArgs> newEvent = (EventHandler<DailyCheckStatusChangedEventArgs>)Delegate.Combine(prevSnapshot, value);
                    snapshot = System.Threading.Interlocked.CompareExchange(ref m_DCStatusChanged, newEvent, prevSnapshot);
                } while (snapshot != prevSnapshot);
            }
            remove
            {
                EventHandler<DailyCheckStatusChangedEventArgs> snapshot = m_DCStatusChanged;
                EventHandler<DailyCheckStatusChangedEventArgs> prevSnapshot;
                do
                {
                    prevSnapshot = snapshot;
                    EventHandler<DailyCheckStatusChangedEventArgs> newEvent = (EventHandler<DailyCheckStatusChangedEventArgs>)Delegate.Remove(prevSnapshot, value);
                    snapshot = System.Threading.Interlocked.CompareExchange(ref m_DCStatusChanged, newEvent, prevSnapshot);
                } while (snapshot != prevSnapshot);
            }
        }
        /// <summary>
        /// Passes the helper's original sender and arguments through unchanged. When nothing is
        /// subscribed, the helper's event is dropped.
        /// </summary>
        private void fitTestObject_ftStatusChanged(object sender, FitTestStatusEventArgs e)
        {
            if (m_FTStatusChanged != null)
            {
                m_FTStatusChanged(sender, e);
            }
        }

        /// <summary>
        /// Re-raises the daily-check helper's event the same way; without subscribers it is
        /// dropped.
        /// </summary>
        private void dailyTestObject_dcStatusChanged(object sender, DailyCheckStatusChangedEventArgs e)
        {
            if (m_DCStatusChanged != null)
            {
                m_DCStatusChanged(sender, e);
            }
        }

        #endregion


        /// <summary>
        /// Finalize for memory cleanup
        /// </summary>
        ~PortaCount8020M()
        {
            // Closes the serial link when the garbage collector finalizes this object, so a unit
            // that was never explicitly disconnected still gives up its port.
            if (pcIF != null)
            {
                pcIF.Disconnect();
            }
        }

        #region IPortaCount Interface             

        /// <summary>
        /// Connect to the PortaCount. Send handshake commands
        /// </summary>
        /// <param name="connect">Connect or Disconnect.</param>
        /// <param name="port">Port to connect to</param>
        /// <returns></returns>
        public bool ConnectToHost(bool connect, string port)
        {
            // With connect true, the port is opened and continuous transmission is switched off
            // before the request/response reads that follow. A failed serial-number or firmware
            // read closes the link. The return value is the link state after all of this, so a
            // failed handshake read yields false even though the port was opened.
            if (pcIF == null)
            {
                return false;
            }
            if (connect)
            {
                if (pcIF.Connect(port))
                {
                    pcIF.DisableContinuousDataXmit();
                    String S; 
                    if (!pcIF.ReadSerialNumber(out S))
                    {
                        pcIF.Disconnect();
                    }
                    if (!pcIF.ReadFirmwareVersion(out S))
                    {
                        pcIF.Disconnect();
                    }
                    else
                    {
                        // The firmware string is stored only when the read succeeds; otherwise
                        // FirmwareVersion keeps its previous value, empty at first.
                        m_build = S;
                    }
                }
            }
            else if (!connect)
            {
                pcIF.Disconnect();
            }
            return IsConnected;
        }

        /// <summary>
        /// Returns "OK" without sending anything, so the command names passed here by other methods
        /// have no effect on the instrument.
        /// </summary>
        public string consoleWrite(string strCommand)
        {
            return "OK";
        }
        public void DeleteDB()
        {
        }

        public void CreateTempDB()
        {
        }


        /// <summary>
        /// This and the following Write methods only store the record or flag for later use and
        /// send nothing to the instrument, so they always return true.
        /// </summary>
        public bool WriteProtocolID(ProtocolRecord protocol)
        {
            this.protocol = protocol;            
            return true;
        }

        public bool WriteFittestPeopleID(FitTestDataRecord ID)
        {
            fitTestRecord = ID;
            return true;
        }
        public bool WriteFittestMask(FitTestDataRecord ID)
        {
            fitTestRecord = ID;
            return true;
        }
        public bool WriteFittestDataBaseID_Start(FitTestDataRecord ID, bool EndOnFitFactorUnachievable)
        {
            endOnFitFactorUnachievable = EndOnFitFactorUnachievable;
            fitTestRecord = ID;
            return true;
        }

        /// <summary>
        /// Returns false unless the reply contains DAILYCHECK. Each field is taken with GetFFValue,
        /// so a tag missing from the reply becomes the text "Error" in that field. For example,
        /// "DAILYCHECK&lt;STATUS&gt;PASS&lt;/STATUS&gt;" sets m_Status to "PASS".
        /// </summary>
        private bool LoadDailyCheckStatus(string rtnString)
        {
            if (DCStatus == null)
            {
                return false;
            }
            if (rtnString.Contains("DAILYCHECK"))
            {
                DCStatus.m_Status = GetFFValue(rtnString, "<STATUS>");
                DCStatus.m_Done = GetFFValue(rtnString, "<DONE>");
                DCStatus.m_ParticlePass = GetFFValue(rtnString, "<PARTICLE_PASS>");
                DCStatus.m_ZeroPass = GetFFValue(rtnString, "<ZERO_PASS>");
                DCStatus.m_MAXFFPass = GetFFValue(rtnString, "<MAXFF_PASS>");
                DCStatus.m_Seconds = GetFFValue(rtnString, "<SECONDS>");
                DCStatus.m_TotalSeconds = GetFFValue(rtnString, "<TOTAL_SECONDS>");
                DCStatus.LowAlcoholWarning = GetFFValue(rtnString, "<LOW_ALCOHOL_WARNING>");

                DCStatus.m_ParticleCount = GetFFValue(rtnString, "<PARTICLE_COUNT>");
                DCStatus.m_ZeroCount = GetFFValue(rtnString, "<ZERO_COUNT>");
                DCStatus.m_MaxFitFactor = GetFFValue(rtnString, "<MAX_FITFACTOR>");
                DCStatus.m_AmbientConcentration = GetFFValue(rtnString, "<AMB_CONC>");
                DCStatus.m_MaskConcentration = GetFFValue(rtnString, "<MASK_CONC>");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Finds IndexNumber first and searches for the Value tag only from there, which selects
        /// the tag inside one record. It then skips to the '&gt;' after that tag and copies
        /// characters up to the next '&lt;'. For example, with
        /// "&lt;1&gt;&lt;FF&gt;95&lt;/FF&gt;&lt;2&gt;&lt;FF&gt;120&lt;/FF&gt;", IndexNumber
        /// "&lt;2&gt;" and Value "&lt;FF&gt;", the result is "120". It returns "Error" if the scope
        /// or the tag is absent, or if Value is empty.
        /// </summary>
        public string GetFFExValue(string rtnString, string IndexNumber, string Value)
        {
            StringBuilder resultSb = new StringBuilder("");
            int workIndex = 0;
            int scopeIndex = rtnString.IndexOf(IndexNumber, 0);
            if (scopeIndex < 0)
            {
                return "Error";
            }
            if (Value.Length <= 0)
            {
                return "Error";
            }
            workIndex = rtnString.IndexOf(Value, scopeIndex);
            if (workIndex < 0)
            {
                return "Error";
            }
            workIndex = rtnString.IndexOf(">", workIndex) + 1;
            if (workIndex > 0)
            {
                while (rtnString[workIndex] != '<')
                {
                    resultSb.Append(rtnString[workIndex++]);
                }
                return resultSb.ToString();
            }
            else
            {
                return "Error";
            }
        }
        /// <summary>
        /// Unscoped form of GetFFExValue: it takes the first occurrence of the tag and copies the
        /// text between that tag's closing '&gt;' and the next '&lt;'. It returns "Error" when the
        /// tag is not found or Value is empty.
        /// </summary>
        public string GetFFValue(string rtnString, string Value)
        {
            StringBuilder resultSb = new StringBuilder("");
            int workIndex = rtnString.IndexOf(Value, 0);
            if (Value.Length <= 0)
            {
                return "Error";
            }
            if (workIndex <= 0)
            {
                return "Error";
            }
            if (workIndex > 0)
            {
                workIndex = rtnString.IndexOf(">", workIndex) + 1;
                while (rtnString[workIndex] != '<')
                {
                    resultSb.Append(rtnString[workIndex++]);
                }
                return resultSb.ToString();
            }
            else
            {
                return "Error";
            }
        }

        /// <summary>
        /// Reads the current command interface, which may have been replaced through the CommandIF
        /// setter.
        /// </summary>
        public bool IsConnected
        {
            get { return pcIF.IsConnected; }
        }
        public string SN
        {
            get
            {                
                return pcIF.PortaCountParams.GetSerialNumber();
            }
        }
        public string Model
        {
            get
            {
                // SupportsN95 is always false, so Model always returns the N99 model number
                // "8020M".
                if (this.SupportsN95)
                {
                    return N95ModelNumber;
                }
                else
                {
                    return N99ModelNumber;
                }
            }
        }
        public bool SupportsN95 { get { return false; } }
        public bool SupportsN99 { get { return true; } }

        public string N95ModelNumber
        {
            get { return "NOT_SUPPORTED"; }
        }
        public string N99ModelNumber
        {
            get { return "8020M"; }
        }
        public bool TestIsRunning { get { return fitTestObject.TestIsRunning; } }
        public bool InitiateFitTest(ProtocolRecord protocol, FitTestDataRecord ID)
        {
            // The helper's abort flag is set through StopFitTest before the protocol and record
            // are handed to the helper's InitiateFitTest.
            m_abortRequested = false;
            StopFitTest();
            return fitTestObject.InitiateFitTest(protocol, ID);            
        }

        public bool StartFitTest(FitTestDataRecord ID, bool EndOnFitFactorUnachievable)
        {
            return fitTestObject.StartFitTest(ID, EndOnFitFactorUnachievable);
        }

        /// <summary>
        /// Both overloads only set the helper's abort flag; the test ends when the helper acts on
        /// it.
        /// </summary>
        public void StopFitTest()
        {
            fitTestObject.AbortRequested = true;
        }
        public void StopFitTest(bool setAbortFlag)
        {
            StopFitTest();  
        }

        /// <summary>
        /// Forwards to the helper's hard stop, unlike the flag-based StopFitTest.
        /// </summary>
        public void KillFitTest()
        {
            fitTestObject.KillFitTest();
        }
        public bool ReadDailyCheckStatus()
        {
            consoleWrite("ReadDailyCheckStatus");
            return false;
        }
        public void RetryDailyCheck()
        {
            // The helper is put into its retry state and its thread is started. m_retryRequested
            // is separately set for this class's own loop.
            dailyTestObject.SetRetryState();
            dailyTestObject.StartDailyCheckThread();
            m_retryRequested = true;
        }

        public void ContinueDailyCheck()
        {
            // Like RetryDailyCheck, but puts the helper into its new state and sets
            // m_continueRequested.
            dailyTestObject.SetNewState();
            dailyTestObject.StartDailyCheckThread();
            m_continueRequested = true;
        }

        public void PauseDailyCheck(bool flag)
        {
            // While set, DailyCheck keeps polling but does not raise status events.
            m_paused = flag;
        }

        public bool StartDailyCheck(bool n95Enable, bool valveCheckEnable, int particleLimit, int zeroLimit, int maxFFLimit, decimal minFFLowLimit, decimal minFFHighLimit, decimal classifierLimit)
        {
            return dailyTestObject.StartDailyCheck(n95Enable, valveCheckEnable, particleLimit, zeroLimit, maxFFLimit, minFFLowLimit, minFFHighLimit, classifierLimit);
        }
        public void StopDailyCheck()
        {            
            // Sets abort on both the helper and this class's own loop, then blocks the caller for
            // one second before returning.
            dailyTestObject.AbortRequested = true;
            m_abortRequested = true;
            consoleWrite("DailyCheckStop");
            consoleWrite("SetSystemUnLock");
            Thread.Sleep(1000);
        }

        public void KillDailyCheck()
        {
            // Interrupts and then aborts any background thread, and sets testThread to null so a
            // new one can start.
            if (testThread != null)
            {
                testThread.Interrupt();
                testThread.Abort();
            }
            testThread = null;
        }

        /// <summary>
        /// Start the Daily Check testing thread
        /// </summary>
        private void StartDailyCheckThread()
        {
            // Clears the abort and retry flags before starting, so an earlier stop or retry does
            // not immediately end or redirect the new loop.
            if (testThread == null)
            {
                m_abortRequested = false;
                m_retryRequested = false;
                testThread = new Thread(new ThreadStart(DailyCheck));
                testThread.Start();
            }
        }

        /// <summary>
        /// Runs only if a daily-check subscriber exists when it starts. Each normal pass waits 333
        /// ms, reads status and raises an event. A pending retry or continue takes priority over
        /// polling and waits 667 ms instead. After the loop ends, one last read is made and one
        /// last event is raised, so subscribers see the final state even after an abort.
        /// </summary>
        private void DailyCheck()
        {
            if (m_DCStatusChanged != null)
            {
                bool stopTest = false;
                int failedReads = 0;
                while (!m_abortRequested && !stopTest)
                {
                    if (m_retryRequested)
                    {
                        consoleWrite("DailyCheckRetry");
                        m_retryRequested = false;
                        Thread.Sleep(667);
                    }
                    else if (m_continueRequested)
                    {
                        consoleWrite("DailyCheckContinue");
                        m_continueRequested = false;
                        m_paused = false;
                        Thread.Sleep(667);
                    }
                    else
                    {
                        Thread.Sleep(333);
                        DCStatus.UnitNumber = UnitNumber;
                        DCStatus.m_IP = m_IP;
                        bool status = ReadDailyCheckStatus();

                        if (!status)
                        {
                            // The post-increment compares the old count and failedReads is never
                            // reset, so DATA_ERROR is reported on the 12th failed read in total:
                            // failures 1 to 11 see old values 0 to 10.
                            if (failedReads++ > 10)
                            {
                                DCStatus.m_Status = "DATA_ERROR";
                                m_DCStatusChanged(this, new DailyCheckStatusChangedEventArgs(DCStatus));
                                stopTest = true;
                                continue;
                            }
                        }

                        if (status)
                        {
                            try
                            {
                                if (!m_paused)
                                {
                                    m_DCStatusChanged(this, new DailyCheckStatusChangedEventArgs(DCStatus));
                                }
                            }
                            catch (ThreadInterruptedException)
                            {
                                stopTest = true;
                            }
                        }
                    }
                }
                Thread.Sleep(333);
                ReadDailyCheckStatus();
                m_DCStatusChanged(this, new DailyCheckStatusChangedEventArgs(DCStatus));
            }
            testThread = null;
        }        

        #region Emulation

        /// <summary>
        /// EMU_DELAY is 1000 * 20 / 10 = 2000, so each sleep is 2000 / 6 = 333 ms. Three steps,
        /// each with p = 0, 10, ..., 100, give 33 progress events, about 11 seconds in total. A
        /// final event with step -1 marks the end, and it is sent even after an abort.
        /// </summary>
        private void DailyCheckEmulator()
        {
            const int EMU_STEPS = 10;
            const int EMU_DELAY = 1000 * 20 / EMU_STEPS;
            if (m_DCStatusChanged != null)
            {
                int totalSteps = 3;
                for (int i = 0; i < totalSteps; i++)
                {
                    for (int p = 0; p <= 100; p += EMU_STEPS)
                    {
                        m_DCStatusChanged(this, new DailyCheckStatusChangedEventArgs(new DailyCheckStatus(UnitNumber, i, p)));
                        if (m_abortRequested)
                        {
                            break;
                        }
                        else
                        {
                            Thread.Sleep(EMU_DELAY / 6);
                        }
                    }
                    if (m_abortRequested)
                    {
                        break;
                    }
                }
                m_DCStatusChanged(this, new DailyCheckStatusChangedEventArgs(new DailyCheckStatus(UnitNumber, -1, 0)));
            }
            testThread = null;
        }

        /// <summary>
        /// Same timing and event sequence as DailyCheckEmulator, but raised as fit-test status: 33
        /// progress events, then a step -1 end marker.
        /// </summary>
        private void FitTestEmulator()
        {
            const int EMU_STEPS = 10;
            const int EMU_DELAY = 1000 * 20 / EMU_STEPS;
            if (m_FTStatusChanged != null)
            {
                int nIterations = 3;
                for (int i = 0; i < nIterations; i++)
                {
                    for (int p = 0; p <= 100; p += EMU_STEPS)
                    {

                        m_FTStatusChanged(this, new FitTestStatusEventArgs(new FitTestStatus(UnitNumber, i, p)));

                        if (m_abortRequested)
                        {
                            break;
                        }
                        else
                        {
                            Thread.Sleep(EMU_DELAY / 6);
                        }
                    }
                    if (m_abortRequested)
                    {
                        break;
                    }
                }
                m_FTStatusChanged(this, new FitTestStatusEventArgs(new FitTestStatus(UnitNumber, -1, 0)));
            }
            testThread = null;
        }
        #endregion

        /// <summary>
        /// Count mode is set before the restart so that the restarted thread uses it. The 100 ms
        /// sleep gives the thread time to begin before the method returns true.
        /// </summary>
        public bool StartRealtimeCount(bool N95Enabled, bool CountMode)
        {
            consoleWrite("RealtimeStart");
            realTimeObject.CountMode = CountMode;
            realTimeObject.RestartRealTime();
            realTimeObject.StartRealTimeThread();
            Thread.Sleep(100);
            return true;
        }

        public void StopRealtimeCount()
        {
            realTimeObject.StopRealtime();
        }
        public int ReadRealtimeAmbientConcentration()
        {
            // Always -1; real-time values come through ReadRealtimeStatus instead.
            return -1;
        }

        public RTStatus ReadRealtimeStatus()
        {
            return realTimeObject.RTStatus;
        }

        public int CheckRuntime()
        {
            return 1;
        }

        public bool CPC_PumpEnable(bool enablePump)
        {
            return true;
        }

        /// <summary>
        /// Both branches overwrite the initial "UNSET", so the result is always "REMOTE" or
        /// "LOCAL", depending on whether the instrument parameters report external control.
        /// </summary>
        public string GetLockState()
        {
            string lockState = "UNSET";
            if (pcIF.PortaCountParams.GetControl())
            {
                lockState = "REMOTE";
            }
            else
            {
                lockState = "LOCAL";
            }
            return lockState;
        }
        /// <summary>
        /// The return value is the control state after the request, not whether the request
        /// succeeded. A successful unlock therefore returns false.
        /// </summary>
        public bool LockUnit(bool lockUnit)
        {
            if (lockUnit)
            {
                pcIF.InvokeExternalControl();
            }
            else
            {
                pcIF.ReleaseFromExternalControl();
            }

            if (pcIF.PortaCountParams.GetControl())
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// "Use this for the emulator to set model numbers"
        /// </summary>
        public string EmulatedModel
        {
            get { return m_model; }
            set { m_model = value; }
        }


        #endregion
    }
}
