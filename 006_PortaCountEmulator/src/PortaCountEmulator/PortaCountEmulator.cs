/*
 * Emulates a fit-test instrument behind its instrument interface, with no hardware. Commands are
 * only written to an on-screen console log, and all readings are generated. A fit test runs on a
 * worker thread that ticks once a second. Each tick advances a string-named state machine through
 * purge and sample phases and raises ftStatusChanged with the shared FTStatus. Concentrations and
 * fit factors come from a Random and are shaped by fault toggles that the console sends through
 * commandEvent. The daily check uses the same testThread field and m_abortRequested flag, so a new
 * worker of either kind starts only while that field is null.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Text;
using FitTestData;

using PortaCountIF;

namespace PortaCountEmulator
{
	/// <summary>
	/// Each instance stands for one numbered unit. UnitNumber tags the statuses it reports and is
	/// mixed into the seed of its random draws.
	/// </summary>
	public class PortaCountEmulator : IPortaCount
	{
		/// <summary>
		/// Reflects only the last argument passed to ConnectToHost; nothing else updates it.
		/// </summary>
		private bool m_isConnected;
		/// <summary>
		/// Shared by the fit-test and daily-check workers. Each worker sets it back to null as its
		/// last step, and TestIsRunning and both start methods decide from it.
		/// </summary>
		private Thread testThread;
		/// <summary>
		/// The workers poll m_abortRequested: LoadFittestStatus ends a fit test on it, and
		/// DailyCheck tests it at the top of each pass. The retry, continue and pause flags steer
		/// only DailyCheck.
		/// </summary>
		public bool m_abortRequested, m_retryRequested, m_continueRequested, m_paused;
		public NetworkStream stream;
		public TcpClient client;
		public DailyCheckStatus DCStatus;
		/// <summary>
		/// FitTest replaces this with a fresh object at the start of each test and then mutates it
		/// in place on every tick, so handlers receive the same object again and again.
		/// </summary>
		public FitTestStatus FTStatus;
		private ProtocolRecord protocol;
		private FitTestDataRecord fitTestRecord;
		private PortaCountEmulatorConsole console;
		private Thread consoleThread;
		private int unitNumber;
		private string m_sn = "Emulator";
		private string m_build = "??";
		private string m_model = "8038";
		private string m_IP = "0";
		/// <summary>
		/// Latest fault toggles from the console, replaced whole on each console command and read
		/// by the state machine on every tick. It is handed to ShowFaults on each new console.
		/// </summary>
		private PortaCountEmulatorConsoleCommandEventArgs commandEventArgs = new PortaCountEmulatorConsoleCommandEventArgs();
		/// <summary>
		/// Ticks since the current exercise began; it drives the progress percent and resets when
		/// an exercise ends or the test is done.
		/// </summary>
		int EmulatorStateCounter;
		/// <summary>
		/// Ticks spent in the current phase, compared against the protocol's phase times.
		/// </summary>
		int SubStateCounter;
		int ExerciseSeconds;
		string EmulatorState;
		int ExerciseCount;
		/// <summary>
		/// Upper bound on exercises and the length of exerciseMaskConc, which is indexed by
		/// ExerciseCount.
		/// </summary>
		int maxExercises = 12;
		int protocolTotal;
		bool endOnFitFactorUnachievable;
		bool endOfTest;
		int ambientConc;
		string m_lastCommandSent = string.Empty;
		private Random rnd = new Random(DateTime.Now.Millisecond);
		/// <summary>
		/// Mask concentration from the latest MASK_SAMPLE tick. The next grading divides by it, so
		/// its value carries across phases and into the next test.
		/// </summary>
		private float maskConc = 0.1f;
		/// <summary>
		/// Last mask concentration recorded for each exercise; DONE recomputes every exercise's fit
		/// factor from these against the final ambient reading.
		/// </summary>
		private float[] exerciseMaskConc = new float[12];
		private Random fakeCount = new Random();

		public PortaCountEmulator(int unitNumber)
		{

			DCStatus = new DailyCheckStatus(UnitNumber, 0, 0);
			FTStatus = new FitTestStatus(UnitNumber, 0, 0);
			this.unitNumber = unitNumber;
		}

		/// <summary>
		/// Runs on the console's thread. dataError latches true until the next FitTest clears it; a
		/// later command without DataError does not clear it.
		/// </summary>
		private void console_commandEvent(object sender, PortaCountEmulatorConsoleCommandEventArgs e)
		{
			commandEventArgs = e;
			if (e.DataError)
			{
				dataError = true;
			}
		}

		public int UnitNumber
		{
			get { return unitNumber; }
			// Setting the number also updates the console's unit number when a console exists.
			set 
			{
				unitNumber= value; 
				if(console != null)
				{
					console.UnitNumber = unitNumber;
				}

			}
		}

		public string FirmwareVersion
		{
			get { return m_build;}
		}

		#region IPortaCount Members
		/**********************************************
		* Console
		***********************************************/
		public bool ConnectToHost(bool connect)
		{
            // The previous console is detached first, so its commands stop reaching this emulator
            // and it shows as disconnected, whether or not a new one follows.
            if (console != null)
            {
                console.commandEvent -= new EventHandler<PortaCountEmulatorConsoleCommandEventArgs>(console_commandEvent);
                console.SetConnectStatus(false);
                System.Threading.Thread.Sleep(10);
            }


            if (connect)
            {
                console = new PortaCountEmulatorConsole();
                console.UnitNumber = unitNumber;
                console.ShowFaults(commandEventArgs);
                console.commandEvent += new EventHandler<PortaCountEmulatorConsoleCommandEventArgs>(console_commandEvent);

                // The console runs on its own background thread, so it gets its own message loop
                // and does not block the caller. It is not modal: Mono disables every other window
                // while a modal one is open. Being a background thread, it does not keep the
                // process alive.
                consoleThread = new Thread(
                    delegate()
                    {
                        System.Windows.Forms.Application.Run(console);
                    }
                );

                consoleThread.IsBackground = true;
                consoleThread.Start();

                System.Threading.Thread.Sleep(10);


                this.consoleWrite("ConnectToHost");
                console.SetConnectStatus(true);
            }
            // When connect is false the old console stays referenced, so later commands still
            // appear in its log.
            m_isConnected = connect;
			return m_isConnected;
		}
		/// <summary>
		/// Stands in for sending a command to the instrument: it records the command and shows it
		/// in the console log. It returns "OK" whether or not a console exists.
		/// </summary>
		public string consoleWrite(string strCommand)
		{
            m_lastCommandSent = strCommand;
            if (console != null)
            {
                console.CommandLog = strCommand;
            }
			return "OK";
		}
        /// <summary>
        /// Only model 8038 has an N95 variant; any other model gives an empty string.
        /// </summary>
        public string N95ModelNumber
        {
            get
            {
                if (m_model == "8038")
                {
                    return "8038_N95";
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// 8038 maps to its N99 variant, 8030 to itself, and any other model to an empty string.
        /// </summary>
        public string N99ModelNumber
        {
            get
            {
                if (m_model == "8038")
                {
                    return "8038_N99";
                }
                if (m_model == "8030")
                {
                    return m_model;
                }
                return string.Empty;
            }
        }

        public bool SupportsN95
        {
            get { return m_model == "8038"; }
        }

        public bool SupportsN99
        {
            get { return true; }
        }

        public string Model
        {
            get { return m_model; }
        }

        /// <summary>
        /// True while either a fit-test or a daily-check worker holds testThread.
        /// </summary>
        public bool TestIsRunning
        {
            get { return testThread != null; }
        }

		/// <summary>
		/// The serial number comes from the console, not from m_sn, and is empty while there is no
		/// console.
		/// </summary>
		public string SN
		{
			get 
			{ 
                if(console!= null)
                {
                    return console.SN;
                }
                return string.Empty;
			}
		}
		/**********************************************
		* System
		***********************************************/
		public string EmulatedModel
		{
			get {return m_model;}
			// Changing the model changes the N95 and N99 answers and is mirrored on the console.
			set 
			{
                m_model = value;
                if (console != null)
                {
                    console.ModelNumber = value;
                }
			}
		}
		public bool IsConnected
		{
			get {return m_isConnected;}
		}
		/**********************************************
		* Tests
		***********************************************/
		public void DeleteDB()
		{
			consoleWrite("DeleteDB");
		}
        public void CreateTempDB()
        {
            consoleWrite("CreateTempDB");
        }

		/// <summary>
		/// Stores the protocol that LoadFittestStatus reads for phase times, exercise names and the
		/// algorithm.
		/// </summary>
		public bool WriteProtocolID(ProtocolRecord protocol)
		{
			consoleWrite( string.Format("WriteProtocolID: {0}", protocol.Name));
			this.protocol = protocol;
			return true;
		}

		/// <summary>
		/// This and WriteFittestMask replace the same record; the state machine reads its Mask and
		/// PassLevel.
		/// </summary>
		public bool WriteFittestPeopleID(FitTestDataRecord ID)
		{
			consoleWrite(string.Format("WriteFittestPeopleID: {0}", ID.Person.LastName));
			this.fitTestRecord =ID;
			return true;
		}

		public bool WriteFittestMask(FitTestDataRecord ID)
		{
			consoleWrite(string.Format("WriteFittestMask: {0}", ID.Mask.Description));
			this.fitTestRecord =ID;
			return true;
		}

		/// <summary>
		/// Stores whether an unachievable overall fit factor should end the test; the grading steps
		/// read this flag.
		/// </summary>
		public bool WriteFittestDataBaseID_Start(FitTestDataRecord ID, bool EndOnFitFactorUnachievable)
		{
            this.endOnFitFactorUnachievable = EndOnFitFactorUnachievable;
			consoleWrite(string.Format("WriteFittestDataBaseID_Start"));
			this.fitTestRecord =ID;
			return true;
		}

        /// <summary>
        /// Fills DCStatus from a tagged reply only when the reply contains DAILYCHECK. Each field
        /// is read with GetFFValue, so a missing tag sets that field to "Error".
        /// </summary>
        private bool LoadDailyCheckStatus(string rtnString)
        {
            StringBuilder StringBuilderBuffer = new StringBuilder("");

            if (DCStatus == null) return false;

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
        /// Finds IndexNumber, then the first Value after it, and returns the text from the next
        /// '&gt;' up to the following '&lt;'. Example:
        /// "&lt;EX1&gt;&lt;FF&gt;150&lt;/FF&gt;&lt;/EX1&gt;" with "&lt;EX1&gt;" and "&lt;FF&gt;"
        /// finds "&lt;FF&gt;" at 5 and '&gt;' at 8, so it copies from 9 and returns "150".
        /// </summary>
        public string GetFFExValue(string rtnString, string IndexNumber, string Value)
        {
            StringBuilder StringBuilderBuffer = new StringBuilder("");
            int tempInt = 0;
            int strTempLoc = rtnString.IndexOf(IndexNumber, 0);

            if (strTempLoc < 0) return "Error";

            // The empty Value check happens only after the IndexNumber search. If Value is missing
            // after IndexNumber, "Error" is returned.
            if (Value.Length <= 0) return "Error";
            tempInt = rtnString.IndexOf(Value, strTempLoc);
            if (tempInt < 0) return "Error";
            tempInt = rtnString.IndexOf(">", tempInt) + 1;

            // IndexOf returns -1 when no '>' follows, and the +1 turns that into 0, so tempInt > 0
            // means a '>' was found.
            if (tempInt > 0)
            {
                // Copies characters until the next '<'; if none follows, the indexer throws
                // IndexOutOfRangeException.
                while (rtnString[tempInt] != '<')
                {
                    StringBuilderBuffer.Append(rtnString[tempInt++]);
                }
                return StringBuilderBuffer.ToString();

            }
            else
                return "Error";
        }
        /// <summary>
        /// Returns the text between the '&gt;' after the first match of Value and the next '&lt;'.
        /// Example: "&lt;A&gt;&lt;STATUS&gt;RUN&lt;/STATUS&gt;" with "&lt;STATUS&gt;" matches at 3,
        /// finds '&gt;' at 10 and returns "RUN". A match at position 0 is treated like no match.
        /// </summary>
        public string GetFFValue(string rtnString, string Value)
        {
            StringBuilder StringBuilderBuffer = new StringBuilder("");
            int lval = rtnString.IndexOf(Value, 0);

            if (Value.Length <= 0) return "Error";

            if (lval <= 0) return "Error";

            if (lval > 0)
            {
                lval = rtnString.IndexOf(">", lval) + 1;
                while (rtnString[lval] != '<')
                {
                    StringBuilderBuffer.Append(rtnString[lval++]);
                }
                return StringBuilderBuffer.ToString();
            }
            else
                return "Error";
        }

		/**********************************************
		* FitTest
		***********************************************/
        public bool InitiateFitTest(ProtocolRecord protocol, FitTestDataRecord ID)
		{
			// The sequence leaves m_abortRequested true: it is cleared, then StopFitTest sets it
			// again. A worker still running from an earlier test therefore ends at its next tick,
			// and StartFitTestThread sees the flag and waits for that worker.
			consoleWrite("InitiateFitTest");

			// clean up previous test
			m_abortRequested = false;
			StopFitTest();
            CreateTempDB();		

            // In this class each of these writes returns true. A null Person, Mask or protocol
            // throws in the log formatting instead of returning false.
            if (WriteFittestPeopleID(ID) == false)
			{
                return false;
			}
			// write mask name  to database
			if (WriteFittestMask(ID) == false)
			{
                return false;
			}
			// write description to database
			if (WriteProtocolID(protocol) == false)
			{
                return false;
			}

			return true;
		}

        /// <summary>
        /// Returns true even when a running worker keeps the new test from starting.
        /// </summary>
        public bool StartFitTest(FitTestDataRecord ID, bool EndOnFitFactorUnachievable)
		{
			consoleWrite("StartFitTest");
			
            if (WriteFittestDataBaseID_Start(ID, EndOnFitFactorUnachievable) == false) return false;	

            StartFitTestThread();
				       
            return true;
		}

        /// <summary>
        /// Interrupts the worker and waits 500 ms. It returns true only if the worker has cleared
        /// testThread by then.
        /// </summary>
        private bool StopTestThread()
        {
            consoleWrite("StopTestThread");
            if (testThread != null)
            {
                m_abortRequested = true;
                testThread.Interrupt();

                System.Threading.Thread.Sleep(500);
            }
            return testThread == null;
        }

        private bool ReadFittestStatus()
        {
            consoleWrite("ReadFittestStatus");
            return LoadFittestStatus("FITTEST");
        }

        public void StopFitTest()
        {
            consoleWrite("StopFitTest");
            StopFitTest(true);
        }

        /// <summary>
        /// Only raises the abort flag, whatever setAbortFlag is. The worker sees it on its next
        /// tick, reports IDLE and exits.
        /// </summary>
        public void StopFitTest(bool setAbortFlag)
        {
            consoleWrite("StopFitTest(bool setAbortFlag)");
            m_abortRequested = true;
        }

        /// <summary>
        /// Clears testThread at once, without waiting for the worker to finish.
        /// </summary>
        public void KillFitTest()
        {
            consoleWrite("KillFitTest()");
            if (testThread != null)
            {
                testThread.Interrupt();
                testThread.Abort();
            }
            this.testThread = null;
        }

        private void StartFitTestThread()
        {
            consoleWrite("StartFitTestThread()");
            // A worker that was asked to stop is woken and waited for, so the new test gets its
            // own worker.
            Thread previous = this.testThread;
            // Join returns once the old worker has run to its end, where it sets testThread to
            // null; that lets the check below start the new one.
            if (previous != null && this.m_abortRequested)
            {
                previous.Interrupt();
                previous.Join();
            }
            // A second start while a running worker exists does nothing. The running test
            // continues, and the new record and settings apply only to its later ticks.
            if (this.testThread == null)
            {
                this.m_abortRequested = false;
                this.testThread = new Thread(new ThreadStart(this.FitTest));
                this.testThread.Start();
            }
        }

        /// <summary>
        /// Written from the console's thread and read by the worker on every tick; when set, it
        /// ends the test with status DATA_ERROR.
        /// </summary>
        bool dataError;
		private void FitTest() 
		{
            // The unit number is mixed into the seed, so units that start in the same millisecond
            // draw different sequences.
            rnd = new Random(DateTime.Now.Millisecond + 57 * unitNumber);
            dataError = false;
			// read test data records until the end of the radio buffer delay timer times out
			if (ftStatusChanged != null)
			{
				bool EndOfRadioBufferDelayFlag = false;
				// All counters and the phase start fresh, so each test begins with an ambient
				// purge at exercise 0.
				this.ExerciseSeconds = this.SubStateCounter = this.EmulatorStateCounter = 0;
				EmulatorState = "AMBIENT_PURGE";
				ExerciseCount = 0;
				FTStatus = new FitTestStatus(UnitNumber, 0, 0);
				endOfTest = false;

				
				FTStatus.UnitNumber = UnitNumber;
				FTStatus.serialNumber = m_sn;
				FTStatus.ipAddress = this.m_IP;
				FTStatus.fitTestStatus = "START";
				for (int i = 0; i < maxExercises; i++)
				{
                    exerciseMaskConc[i] = 0;
				}
				while (EndOfRadioBufferDelayFlag == false) 
				{
					try
					{
						// One tick per second. An Interrupt during this sleep ends the loop
						// without a final status event.
						Thread.Sleep(1000);

						
						// send the data to the host here
						//
						// Load the tmp table with the FitTest data
						bool ret = ReadFittestStatus();
                        // A false read comes from an abort, which sets IDLE, or from a missing
                        // FTStatus. With dataError set, the final event reports DATA_ERROR
                        // instead.
                        if (ret == false || this.dataError)
                        {
                            EndOfRadioBufferDelayFlag = true;
                            FTStatus.fitTestStatus = (dataError) ? "DATA_ERROR" : "IDLE";
                            if (ftStatusChanged != null)
                            {
                                 ftStatusChanged(this, new FitTestStatusEventArgs(FTStatus));
                            }
                        }
                        else
                        {
                            // The tick that reaches DONE still raises its event below before the
                            // loop ends, so subscribers see the final fit factors.
                            if (FTStatus.fitTestDoneFlag == true ||
                                FTStatus.fitTestStatus == "IDLE" ||
                                (commandEventArgs.DataError))
                            {
                                EndOfRadioBufferDelayFlag = true;
                            }
                            // and signal any subscribers that we saw status
                            if (ftStatusChanged != null)
                            {
                                ftStatusChanged(this, new FitTestStatusEventArgs(this.FTStatus));
                            }
                        }
					}
					catch (ThreadInterruptedException)
					{
                        EndOfRadioBufferDelayFlag = true;
					}
				}
			}

			// Clearing testThread is what StartFitTestThread's Join and TestIsRunning rely on. The
			// display then shows the one-based unit number, such as "1" for unit 0.
			this.testThread = null;
			SetDisplay((1 + unitNumber).ToString());
		}
		private void SetDisplay(string text)
		{
			if(console != null)
			{
				console.Display = text;
			}
		}
        /// <summary>
        /// Advances the emulated test by one tick and fills FTStatus. The phases run AMBIENT_PURGE,
        /// AMBIENT_SAMPLE, MASK_PURGE and MASK_SAMPLE. ORIGINAL returns to AMBIENT_PURGE after each
        /// mask sample, while FAST_FIT moves from one mask sample straight to the next. An
        /// AMBIENT_SAMPLE reached after endOfTest leads to DONE.
        /// </summary>
        private bool LoadFittestStatus(string rtnString)
        {
            if (FTStatus == null) return false;

            if (m_abortRequested)
            {
                FTStatus.fitTestStatus = "IDLE";
                return false;
            }

            // Warnings set on earlier ticks are read here, so once set they stay set for the rest
            // of the test.
            bool lowAlcohol = FTStatus.lowAlcoholWarning;
            bool lowParticle = FTStatus.lowParticleWarning;

            FTStatus.fitTestSeconds = this.ExerciseSeconds.ToString();
            // Requires a stored protocol; with a null protocol this line throws on the worker
            // thread.
            int cycleDurationInSeconds = this.protocol.ExerciseDuration(this.ExerciseCount);
            FTStatus.fitTestTotalSeconds = cycleDurationInSeconds.ToString();
            FTStatus.fitTestExersizeNumber = this.ExerciseCount.ToString();
            // Exercise details are filled only while ExerciseCount is within the protocol's
            // exercises, so after the last one the previous name stays on the display.
            if (this.ExerciseCount <= this.protocol.LastNonEmptyExercise)
            {
                FTStatus.ExerciseStatus[this.ExerciseCount].Name = this.protocol.Exercise[this.ExerciseCount].Name;
                FTStatus.ExerciseStatus[this.ExerciseCount].Status = "IDLE";
                FTStatus.ExerciseStatus[this.ExerciseCount].Exclude = this.protocol.Exercise[this.ExerciseCount].Exclude.ToString();
                FTStatus.fitTestName = this.protocol.Exercise[ExerciseCount].Name;
                SetDisplay(FTStatus.ExerciseStatus[this.ExerciseCount].Name);
            }
            // Example: 15 ticks into a 60-second exercise gives 25. Ticks past the duration stay
            // at 100.
            int progress = Math.Min(100, (int)((float)this.EmulatorStateCounter / (float)cycleDurationInSeconds * 100.0f));
            FTStatus.fitTestProgressPercent = progress.ToString();
            switch (this.EmulatorState)
            {
                case "AMBIENT_PURGE":
                    FTStatus.fitTestStatus = "AMBIENT_PURGE";
                    FTStatus.fitTestAmbConc = "0";
                    // The post-increment compares the old count, so a phase with time T lasts T+1
                    // ticks. With AmbientPurgeTime 4, the switch happens on the fifth tick, when
                    // the old count is 4.
                    if (this.SubStateCounter++ >= this.protocol.AmbientPurgeTime)
                    {
                        EmulatorState = "AMBIENT_SAMPLE";
                        this.SubStateCounter = 0;
                    }
                    break;
                case "AMBIENT_SAMPLE":
                    FTStatus.fitTestStatus = "AMBIENT_SAMPLE";
                    // Next excludes its upper bound, so LowAmbient gives 0 to 9. N95-class masks
                    // get a lower range than other masks in both the high and the normal case.
                    if (commandEventArgs.LowAmbient)
                    {
                        ambientConc = rnd.Next(0, 10);
                    }
                    else if (commandEventArgs.HighAmbient)
                    {
                        if (fitTestRecord.Mask.N95Class)
                        {
                            ambientConc = rnd.Next(100000, 101000);
                        }
                        else
                        {
                            ambientConc = rnd.Next(500000, 505000);
                        }
                    }
                    else
                    {
                        if (fitTestRecord.Mask.N95Class)
                        {
                            ambientConc = rnd.Next(500, 700);
                        }
                        else
                        {
                            ambientConc = rnd.Next(9800, 10800);
                        }
                    }
                    FTStatus.fitTestAmbConc = ambientConc.ToString("0.");
                    // Grading happens only on the last tick of the ambient sample, using that
                    // tick's ambient value.
                    if (this.SubStateCounter++ >= this.protocol.AmbientSampleTime)
                    {
                        EmulatorState = (this.endOfTest) ? "DONE" : "MASK_PURGE";
                        this.SubStateCounter = 0;

                        // The tiny offset avoids dividing by zero; with PerfectFF the ratio is
                        // huge and is capped at 999000. Example: ambient 10000 and mask 50 give
                        // 199.999996, which Convert.ToInt32 rounds to 200.
                        double num = (maskConc + 0.000001);
                        double ffInDouble = (double)ambientConc / num;
                        if (ffInDouble > 999000.0) ffInDouble = 999000.0;
                        int ff = Convert.ToInt32(ffInDouble);
                        // N95-class fit factors are capped at 201.
                        if (fitTestRecord.Mask.N95Class)
                        {
                            if (ff > 201)
                            {
                                ff = 201;
                            }
                        }
                        bool status = (ff >= fitTestRecord.Mask.PassLevel);

                        if (lowAlcohol || commandEventArgs.LowAlcohol)
                        {
                            FTStatus.lowAlcoholWarning = true;
                        }

                        // LowAmbient ends the test with a low-particle error, even on the first
                        // ambient sample.
                        if (lowParticle || commandEventArgs.LowAmbient)
                        {
                            EmulatorState = "DONE";
                            FTStatus.lowParticleWarning = true;
                            FTStatus.fitTestError = "ERROR_LOW_PARTICLE";
                        }

                        // MASK_SAMPLE has already advanced ExerciseCount, so this grades exercise
                        // ExerciseCount-1 against the mask value just measured for it. The first
                        // ambient sample, at count 0, grades nothing.
                        if (ExerciseCount > 0)
                        {
                            // FFUnachievable ends the test only if the caller asked for that. It
                            // zeroes the fit factors of all graded exercises, and the current one
                            // is then overwritten below with ff and FAIL. Otherwise a failing
                            // exercise ends the test only if the protocol says so.
                            if (commandEventArgs.FFUnachievable && this.endOnFitFactorUnachievable)
                            {
                                EmulatorState = "DONE";
                                status = false;
                                for (int i = 0; i < ExerciseCount; i++)
                                {
                                    FTStatus.ExerciseStatus[i].FitFactor = "0.0";
                                }
                                FTStatus.terminateOverallFF = true;
                                FTStatus.fitTestError = "ERROR_OVERALL_FF_UNACHIEVABLE";
                            }
                            else if (status == false && this.protocol.EndOnExerciseFFFail)
                            {
                                EmulatorState = "DONE";
                                FTStatus.terminateExerciseFail = true;
                                FTStatus.fitTestError = "ERROR_EXERCISE_FAIL";
                            }

                            FTStatus.ExerciseStatus[ExerciseCount - 1].Status = (status) ? "PASS" : "FAIL";
                            FTStatus.ExerciseStatus[ExerciseCount - 1].FitFactor = ff.ToString("0.");
                        }
                    }
                    break;
                case "MASK_PURGE":
                    FTStatus.fitTestStatus = "MASK_PURGE";
                    FTStatus.fitTestMaskConc = "0";
                    if (this.SubStateCounter++ >= this.protocol.MaskPurgeTime)
                    {
                        EmulatorState = "MASK_SAMPLE";
                        this.SubStateCounter = 0;
                    }
                    break;
                case "MASK_SAMPLE":
                    FTStatus.fitTestStatus = "MASK_SAMPLE";
                    // PerfectFF gives 0. PoorFit or FFUnachievable gives a value just under
                    // ambient, so the fit factor is about 1. Otherwise the value is ambient over
                    // twice the pass level: ambient 10000 with PassLevel 100 gives 50, for a fit
                    // factor of 200.
                    if (commandEventArgs.PerfectFF)
                    {
                        maskConc = 0;
                    }
                    else if (commandEventArgs.PoorFit || commandEventArgs.FFUnachievable)
                    {
                        maskConc = ambientConc - rnd.Next(0, 50);
                    }
                    else
                    {
                        maskConc = (((float)ambientConc) / (float)(fitTestRecord.Mask.PassLevel * 2)); 
                    }

                    // Overwritten on every tick, so each exercise keeps the value from its last
                    // tick.
                    exerciseMaskConc[ExerciseCount] = maskConc;
                    FTStatus.fitTestMaskConc = string.Format("{0}", maskConc.ToString("0."));
                    // The phase ends after MaskSampleTime+1 ticks; then counters reset and the
                    // next exercise begins.
                    if (this.SubStateCounter++ >= this.protocol.Exercise[this.ExerciseCount].MaskSampleTime)
                    {
                        this.EmulatorStateCounter = 0;
                        this.SubStateCounter = 0;
                        this.ExerciseSeconds = 0;
                        this.ExerciseCount++;
                        // The protocol's exercise list is checked only while fewer than
                        // maxExercises exercises are done. Otherwise an empty name for the next
                        // exercise marks the end.
                        if ((this.ExerciseCount == this.maxExercises) || (this.protocol.Exercise[this.ExerciseCount].Name == string.Empty))
                        {
                            this.endOfTest = true;
                        }
                        // An algorithm other than these two leaves EmulatorState at MASK_SAMPLE,
                        // so the next exercise's mask sample follows with no grading.
                        switch (protocol.ProtocolAlgorithm)
                        {
                            case (int)FitTestData.ProtocolRecord.Algorithm.ORIGINAL:
                                EmulatorState = "AMBIENT_PURGE";
                                break;

                            // The OSHA_TELDEVIA algorithm goes straight to the next mask sample and
                            // grades the exercise here. Ambient is sampled again only at the end
                            // of the test.
                            case (int)FitTestData.ProtocolRecord.Algorithm.FAST_FIT:
                                // After the last exercise the route runs through AMBIENT_PURGE and
                                // AMBIENT_SAMPLE, where endOfTest leads to DONE. That ambient
                                // sample grades exercise ExerciseCount-1 again with a fresh
                                // ambient value.
                                EmulatorState = (endOfTest) ? "AMBIENT_PURGE" : "MASK_SAMPLE";

                                // Same fit-factor rule as in AMBIENT_SAMPLE, but it uses the
                                // ambient value from the last ambient sample and skips the
                                // low-particle check.
                                double num2 = (maskConc + 0.000001);
                                double ffInDouble2 = (double)ambientConc / num2;
                                if (ffInDouble2 > 999000.0) ffInDouble2 = 999000.0;
                                int ff2 = Convert.ToInt32(ffInDouble2);
                                if (fitTestRecord.Mask.N95Class)
                                {
                                    if (ff2 > 201)
                                    {
                                        ff2 = 201;
                                    }
                                }
                                bool status = (ff2 >= fitTestRecord.Mask.PassLevel);
                                if (lowAlcohol || commandEventArgs.LowAlcohol)
                                {
                                    FTStatus.lowAlcoholWarning = true;
                                }

                                if (commandEventArgs.FFUnachievable && this.endOnFitFactorUnachievable)
                                {
                                    EmulatorState = "DONE";
                                    status = false;
                                    for (int i = 0; i < ExerciseCount; i++)
                                    {
                                        FTStatus.ExerciseStatus[i].FitFactor = "0.0";
                                    }
                                    FTStatus.terminateOverallFF = true;
                                    FTStatus.fitTestError = "ERROR_OVERALL_FF_UNACHIEVABLE";
                                }
                                else if (status == false && this.protocol.EndOnExerciseFFFail)
                                {
                                    EmulatorState = "DONE";
                                    FTStatus.terminateExerciseFail = true;
                                    FTStatus.fitTestError = "ERROR_EXERCISE_FAIL";
                                }
                                FTStatus.ExerciseStatus[ExerciseCount - 1].Status = (status) ? "PASS" : "FAIL";
                                FTStatus.ExerciseStatus[ExerciseCount - 1].FitFactor = ff2.ToString("0.");
                                break;
                        }
                    }
                    break;
                // Sets the done flag that ends FitTest's loop after this tick's event.
                case "DONE":
                    this.endOfTest = true;
                    FTStatus.fitTestStatus = "IDLE";
                    FTStatus.fitTestDoneFlag = true;
                    double ffsAvg = 0.0f;
                    // Fit factors for all exercises are recomputed from the final ambientConc,
                    // replacing those set during grading, and no 201 cap applies to them. A zero
                    // mask value (PerfectFF) reports 999000. Example: ambient 10000 and mask 50
                    // give "200".
                    for (int i = 0; i < ExerciseCount; i++)
                    {
                        if (exerciseMaskConc[i] > 0)
                        {
                            FTStatus.ExerciseStatus[i].FitFactor = ((ambientConc) / exerciseMaskConc[i]).ToString("0.");
                        }
                        else
                        {
                            FTStatus.ExerciseStatus[i].FitFactor = (999000).ToString("0.");
                        }
                        // The formatted string is parsed back, so the average sums the rounded
                        // values.
                        double ff = Convert.ToDouble(FTStatus.ExerciseStatus[i].FitFactor);
                        ffsAvg += ff;
                    }
                    // The arithmetic mean of the exercise values: 200, 100 and 300 give 200. The
                    // caps follow, and the comparison uses the record's PassLevel, not the mask's.
                    double ffInDouble3 = ffsAvg / (float)ExerciseCount;
                    if (ffInDouble3 > 999000.0) ffInDouble3 = 999000.0;
                    if (fitTestRecord.Mask.N95Class)
                    {
                        if (ffInDouble3 > 201)
                        {
                            ffInDouble3 = 201;
                        }
                    }
                    FTStatus.fitTestOverallFitFactor = ffInDouble3.ToString("0.");
                    FTStatus.fitTestOverallStatus = ffInDouble3 >= fitTestRecord.PassLevel ? "PASS" : "FAIL";

                    this.EmulatorStateCounter = 0;
                    this.ExerciseSeconds = 0;
                    break;
            }
            // Both counters advance on every tick, including the DONE tick.
            this.ExerciseSeconds++;
            this.EmulatorStateCounter++;
            return true;
            }


        #region FitTestStatus Event
        // declare an event type for clients to listen in on
        public event EventHandler<FitTestStatusEventArgs> ftStatusChanged;

        #endregion
		
		#region IPortaCount Members

		/// <summary>
		/// Builds the write command, with bools written as True or False and numbers in the current
		/// culture, ends it with two carriage returns and only logs it. rtnString stays empty, so
		/// the ERROR check never matches and the result is always true.
		/// </summary>
		public bool WriteDailyCheckDefaults(bool n95Enable, bool valveCheckEnable, int particleLimit, int zeroLimit, int maxFFLimit, decimal minFFLowLimit, decimal minFFHighLimit, decimal classifierLimit)
		{
			string Command = "<MAIN><DAILYCHECK><N95_ENABLE COMMAND=\"WRITE\">" +
				n95Enable + "</N95_ENABLE>" + "<VALVECHECK_ENABLE COMMAND=\"WRITE\">" +
				valveCheckEnable + "</VALVECHECK_ENABLE>" +
				"<PARTICLE_LIMIT COMMAND=\"WRITE\">" + particleLimit + "</PARTICLE_LIMIT>" +
				"<ZERO_LIMIT COMMAND=\"WRITE\">" + zeroLimit + "</ZERO_LIMIT>" +
				"<MAXFF_LIMIT COMMAND=\"WRITE\">" + maxFFLimit + "</MAXFF_LIMIT>" +
				"<MINFF_LOWLIMIT COMMAND=\"WRITE\">" + minFFLowLimit + "</MINFF_LOWLIMIT>" +
				"<MINFF_HIGHLIMIT COMMAND=\"WRITE\">" + minFFHighLimit + "</MINFF_HIGHLIMIT>" +
				"<CLASSIFIER_LIMIT COMMAND=\"WRITE\">" + classifierLimit + "</CLASSIFIER_LIMIT>" +
				"<START/></DAILYCHECK></MAIN>" + "\r" + "\r";

			string rtnString = string.Empty;
            this.consoleWrite(Command);

			if (rtnString.Contains("ERROR"))
			{
				return false;
			}
			else
				return true;
		}

		/// <summary>
		/// Only logs, and always returns false, so DailyCheck takes its retry path on every pass.
		/// </summary>
		public bool ReadDailyCheckStatus()
		{
            this.consoleWrite("ReadDailyCheckStatus");
			
			return false;
		}

        #region DailyCheckStatus Event
        // declare an event type for clients to listen in on
        public event EventHandler<DailyCheckStatusChangedEventArgs> dcStatusChanged;
        #endregion
        
        

        /// <summary>
        /// These request flags are consumed by the DailyCheck loop, one per pass.
        /// </summary>
        public void RetryDailyCheck()
        {
            m_retryRequested = true;
        }
        public void ContinueDailyCheck()
        {
            m_continueRequested = true;
        }
        public void PauseDailyCheck(bool flag)
        {
            m_paused = flag;
        }
		/// <summary>
		/// Runs on the caller's thread and blocks it for about four seconds through the sleeps. The
		/// worker starts only if no worker holds testThread, yet the method returns true either
		/// way.
		/// </summary>
		public bool StartDailyCheck(bool n95Enable, bool valveCheckEnable, int particleLimit, int zeroLimit, int maxFFLimit, decimal minFFLowLimit, decimal minFFHighLimit, decimal classifierLimit)
		{
           
            this.m_abortRequested = false;
            //Abort running DailyCheck
            
            consoleWrite("DailyCheckStop");
            System.Threading.Thread.Sleep(1000);

            //Write DailyCheck Defaults
            WriteDailyCheckDefaults(n95Enable, valveCheckEnable, particleLimit, zeroLimit, maxFFLimit, minFFLowLimit, minFFHighLimit, classifierLimit);
            System.Threading.Thread.Sleep(1000);
            
            //Start the DailyCheck 
            consoleWrite("DailyCheckContinue");
            System.Threading.Thread.Sleep(1000);
            
            ReadDailyCheckStatus();
            System.Threading.Thread.Sleep(1000);
            StartDailyCheckThread();
            return true;
		}

        

		/// <summary>
		/// The worker notices the flag at its next loop check. It then still sleeps, reads once
		/// more and raises a final event before exiting.
		/// </summary>
		public void StopDailyCheck()
		{
			//Abort the DailyCheck
			this.m_abortRequested = true;
            consoleWrite("DailyCheckStop");
            consoleWrite("SetSystemUnLock");
			System.Threading.Thread.Sleep(1000);
		}
        public void KillDailyCheck()
        {
            if (testThread != null)
            {
                testThread.Interrupt();
                testThread.Abort();
            }
            this.testThread = null;
        }

        /// <summary>
        /// Clears the abort and retry flags but keeps any earlier continue or pause request.
        /// </summary>
        private void StartDailyCheckThread()
        {
            if (this.testThread == null)
            {
                this.m_abortRequested = false;
                this.m_retryRequested = false;
                this.testThread = new Thread(new ThreadStart(this.DailyCheck));
                this.testThread.Start();
            }
        }
        /// <summary>
        /// Polls about every 333 ms. Because ReadDailyCheckStatus returns false, no regular status
        /// event is raised, and the retry path below ends the loop.
        /// </summary>
        private void DailyCheck()
        {
            // read test data records until the end of the radio buffer delay timer times out
            if (this.dcStatusChanged != null)
            {
                bool EndOfRadioBufferDelayFlag = false;
                int retry = 0;

                while (this.m_abortRequested == false && EndOfRadioBufferDelayFlag == false)
                {
                    // A retry or continue request takes a whole pass in place of a status read;
                    // continue also lifts a pause.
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
                        this.m_paused = false;

                        Thread.Sleep(667);
                    }
                    else
                    {
                        try
                        {
                            Thread.Sleep(333);
                        }
                        catch (ThreadInterruptedException)
                        {
                            EndOfRadioBufferDelayFlag = true;
                            continue;
                        }


                        // send the data to the host here
                        //
                        this.DCStatus.UnitNumber = UnitNumber;
                        this.DCStatus.m_SN = m_sn;
                        this.DCStatus.m_IP = m_IP;

                        bool statusRead = ReadDailyCheckStatus();
                        if (statusRead == false)
                        {
                            // The post-increment compares the old count, so the old values 0 to 10
                            // pass. The twelfth failed read, after about four seconds, reports
                            // DATA_ERROR and ends the loop.
                            if (retry++ > 10)
                            {
                                DCStatus.m_Status = "DATA_ERROR";
                                dcStatusChanged(this, new DailyCheckStatusChangedEventArgs(this.DCStatus));
                                EndOfRadioBufferDelayFlag = true;
                                continue;
                            }
                        }

                        if (statusRead)
                        {
                            try
                            {
                                // While paused, reads still happen but no event is raised.
                                if (!m_paused)
                                {
                                    dcStatusChanged(this, new DailyCheckStatusChangedEventArgs(this.DCStatus));
                                }
                            }
                            catch (ThreadInterruptedException)
                            {
                                EndOfRadioBufferDelayFlag = true;
                            }
                        }
                    }
                }
                // After the loop DCStatus is raised once more, so a DATA_ERROR ending is reported
                // twice.
                Thread.Sleep(333);
                ReadDailyCheckStatus();
                dcStatusChanged(this, new DailyCheckStatusChangedEventArgs(this.DCStatus));
            }
            this.testThread = null;
        }

        /// <summary>
        /// Scripted progress: three stages each report 0 to 100 percent in steps of 10, which is 11
        /// events 333 ms apart. A stage -1 event then marks the end. An abort sends the current
        /// event before breaking out of both loops, and the end event is still raised.
        /// </summary>
        private void DailyCheckEmulator()
        {
            // read test data records until the end of the radio buffer delay timer times out
            if (this.dcStatusChanged != null)
            {
                for (int dcE = 0; dcE < 3; dcE++)
                {
                    for (int perCent = 0; perCent <= 100; perCent += 10)
                    {
                        dcStatusChanged(this, new DailyCheckStatusChangedEventArgs(new DailyCheckStatus(UnitNumber, dcE, perCent)));
                        if (m_abortRequested)
                        {
                            break;
                        }
                        Thread.Sleep(333);
                    }
                    if (m_abortRequested)
                    {
                        break;
                    }
                }
                dcStatusChanged(this, new DailyCheckStatusChangedEventArgs(new DailyCheckStatus(UnitNumber, -1, 0)));
            }
            this.testThread = null;
        }
        /// <summary>
        /// Same scripted sequence as DailyCheckEmulator, raised as fit-test statuses through
        /// ftStatusChanged.
        /// </summary>
        private void FitTestEmulator()
        {
            // read test data records until the end of the radio buffer delay timer times out
            if (this.ftStatusChanged != null)
            {
                for (int dcE = 0; dcE < 3; dcE++)
                {
                    for (int perCent = 0; perCent <= 100; perCent += 10)
                    {
                        ftStatusChanged(this, new FitTestStatusEventArgs(new FitTestStatus(UnitNumber, dcE, perCent)));
                        if (m_abortRequested)
                        {
                            break;
                        }
                        Thread.Sleep(333);
                    }
                    if (m_abortRequested)
                    {
                        break;
                    }
                }
                ftStatusChanged(this, new FitTestStatusEventArgs(new FitTestStatus(UnitNumber, -1, 0)));
            }
            this.testThread = null;
        }

        #endregion

        #region Realtime
        
        /// <summary>
        /// rtnString stays empty, so the OK check fails: the method always returns false after
        /// logging, without the 100 ms wait.
        /// </summary>
        public bool StartRealtimeCount(bool N95Enabled, bool CountMode)
		{
			string rtnString = string.Empty;
            this.consoleWrite("RealtimeStart");

			if(!rtnString.Contains("OK"))
			{
				return false;
			}
			Thread.Sleep(100);
			return true;
		}

		public void StopRealtimeCount()
		{
            this.consoleWrite("RealtimeStop");
			Thread.Sleep(100);
		}

		public int ReadRealtimeAmbientConcentration()
		{
			return -1; // not real, used for emulator
		}

		/// <summary>
		/// Returns a new default RTStatus on every call.
		/// </summary>
		public RTStatus ReadRealtimeStatus()
		{
			return new RTStatus();
		}

		
			
		#endregion

		#region System

		/// <summary>
		/// Always reports 1.
		/// </summary>
		public int CheckRuntime()
		{
            return 1;

		}


		#endregion

		#region Pump
		/// <summary>
		/// Accepts any pump setting and always reports success.
		/// </summary>
		public bool CPC_PumpEnable(bool enablePump)
		{
			return true;
		}
		#endregion

		#region Tube Lock
		/// <summary>
		/// Always answers UNSET, whatever LockUnit set.
		/// </summary>
		public string GetLockState()
		{
            return "UNSET";
		}

		/// <summary>
		/// The lock is shown only on the console; the method returns true with or without a
		/// console.
		/// </summary>
		public bool LockUnit(bool lockUnit)
		{
			if(this.console != null)
			{
				console.Lock = lockUnit;
			}
			return true;
		}
		#endregion
		#endregion
	}
}
