/*
 * Integration tests for the 8020M PortaCount driver against a Python instrument simulator on a
 * pseudo-terminal. The class fixture loads the FTDriverModule_8020M plug-in and starts the
 * simulator with the path of the module's cfg file. It then waits for the simulator's first output
 * line. Tests change the simulation by writing lines to the simulator's standard input and drive
 * the connected unit through the singleton PortaCountManager. Simulator settings carry over
 * between tests, so tests that read concentrations set the ambient first. Dispose disconnects the
 * unit before killing the process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Globalization;
using FitTestData;
using PortaCountIF;
using Xunit;

namespace FitPro.Tests
{
    /// <summary>
    /// Starts the 8020M stand-in (stubs/Instrument8020M) on a pseudo-terminal whose name it writes
    /// into the 8020M module's FTDriverModule_8020M.cfg. The test process needs
    /// LD_PRELOAD=bin/libptyshim.so (stubs/PtyShim), or SerialPort cannot open the pty.
    /// </summary>
    public sealed class Instrument8020MFixture : IDisposable
    {
        /// <summary>
        /// Found by plug-in name; Single throws unless exactly one loaded module has that name.
        /// </summary>
        public readonly IPortaCountModule Module;
        readonly Process instrument;

        public Instrument8020MFixture()
        {
            // Checked before anything starts, so a missing preload fails the whole test class at
            // construction with a message naming the library.
            if (!(Environment.GetEnvironmentVariable("LD_PRELOAD") ?? "").Contains("libptyshim"))
                throw new InvalidOperationException("LD_PRELOAD must name bin/libptyshim.so (stubs/PtyShim)");
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string cwd = Environment.CurrentDirectory;
            // The module list is read with the current directory at the test binaries folder. The
            // process-wide directory is restored in finally.
            Environment.CurrentDirectory = bin;
            try
            {
                // A settings folder is created only when none is set yet, so a folder already set
                // in this process, such as by the 803x fixture, is reused.
                if (PortaCountManager.SettingsFolder == null)
                {
                    string dir = Path.Combine(Path.GetTempPath(), "fitpro-8020m-" + Guid.NewGuid().ToString("N"));
                    Directory.CreateDirectory(dir);
                    PortaCountManager.SettingsFolder = dir + Path.DirectorySeparatorChar;
                }
                Module = PortaCountManager.Instance.PortaCountModules.Single(m => m.GetPlugInName() == "FTDriverModule_8020M");
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
            }
            // The cfg path comes from the module's own settings folder, so the simulator writes
            // the pty name into the file this module uses.
            string cfg = ((FTDriverModuleBase)Module).SettingsFolder + "FTDriverModule_8020M.cfg";
            string script = Path.Combine(bin, "..", "stubs", "Instrument8020M", "instrument8020m.py");
            // Ambient starts at 3000. Standard input is redirected for Simulate, and standard
            // output for the readiness line.
            instrument = Process.Start(new ProcessStartInfo("python3", $"\"{script}\" --ambient 3000 --cfg \"{cfg}\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            });
            // The first line (the pty name) comes once the cfg file is written.
            if (instrument.StandardOutput.ReadLine() == null)
                throw new InvalidOperationException("8020M stand-in did not start");
        }

        /// <summary>Changes the stand-in's simulation, e.g. "ratio 0.5".</summary>
        public void Simulate(string line)
        {
            // Each command is one line, flushed at once so the simulator has it before the test's
            // next step, for example "ambient 500" before a fit test starts.
            instrument.StandardInput.WriteLine(line);
            instrument.StandardInput.Flush();
        }

        public void Dispose()
        {
            // Closes the port while the stand-in still answers (the driver's finalizer would
            // otherwise write to a dead line at shutdown).
            ((FTDriverModule_8020M.PortaCount8020M)Module.GetInstrumentPool()[0]).ConnectToHost(false, null);
            // The process is killed only if it is still running, because Kill on an exited process
            // throws.
            if (!instrument.HasExited)
                instrument.Kill();
            instrument.Dispose();
        }
    }

    /// <summary>
    /// All tests in the class share one fixture instance, and so one simulator process and one
    /// module.
    /// </summary>
    public class Driver8020MTests : IClassFixture<Instrument8020MFixture>
    {
        readonly Instrument8020MFixture fx;

        public Driver8020MTests(Instrument8020MFixture fx)
        {
            this.fx = fx;
        }

        /// <summary>
        /// The 8020M module is selected on the shared singleton before every connect, because the
        /// 803x tests select their own module on the same manager.
        /// </summary>
        PortaCountManager Connect()
        {
            PortaCountManager mgr = PortaCountManager.Instance;
            mgr.SelectedModule = fx.Module;
            Assert.True(mgr.Connect());
            return mgr;
        }

        [Fact]
        public void Connect_ReadsSerialNumberAndFirmware()
        {
            PortaCountManager mgr = Connect();

            Assert.Equal(new[] { "21105" }, mgr.GetConnectedSerialNumberList());
            Assert.Equal("1.06.2", mgr.unit(0).FirmwareVersion);
            Assert.Equal("8020M", mgr.unit(0).Model);
        }

        [Fact]
        public void LockUnits_TakesAndReleasesExternalControl()
        {
            PortaCountManager mgr = Connect();

            Assert.True(mgr.LockUnits(true));
            Assert.Equal("REMOTE", mgr.unit(0).GetLockState());
            // Unlike the 803x test, the release result is not asserted, and the released state
            // reads LOCAL here.
            mgr.LockUnits(false);
            Assert.Equal("LOCAL", mgr.unit(0).GetLockState());
        }

        /// <summary>Runs a one-exercise fit test and returns every status the driver sent.</summary>
        List<FitTestStatus> RunFitTest(int ambient, double maskRatio, int algorithm = 0, bool endOnUnachievable = false)
        {
            fx.Simulate("ambient " + ambient);
            // The ratio is formatted in invariant culture, so 0.002 is never sent as 0,002 under a
            // comma-decimal locale.
            fx.Simulate("ratio " + maskRatio.ToString(CultureInfo.InvariantCulture));
            IPortaCount unit = Connect().unit(0);
            // One-second purge and sample times and a single two-second exercise keep each run
            // short; only Exercise[0] is named and timed.
            var protocol = new ProtocolRecord { AmbientPurgeTime = 1, AmbientSampleTime = 1, MaskPurgeTime = 1, ProtocolAlgorithm = algorithm };
            protocol.Exercise[0].Name = "Normal breathing";
            protocol.Exercise[0].MaskSampleTime = 2;
            var record = new FitTestDataRecord { Mask = new MaskRecord { PassLevel = 100 } };
            var seen = new List<FitTestStatus>();
            var done = new ManualResetEvent(false);
            EventHandler<FitTestStatusEventArgs> onStatus = (s, e) =>
            {
                FitTestStatus st = e.FitTestStatus;
                // Each status is copied field by field, exercise entries included, so the list
                // keeps the values as they were when each event fired even if the event's object
                // changes later.
                seen.Add(new FitTestStatus(0, 0, 0)
                {
                    fitTestStatus = st.fitTestStatus,
                    fitTestAmbConc = st.fitTestAmbConc,
                    fitTestMaskConc = st.fitTestMaskConc,
                    fitTestOverallStatus = st.fitTestOverallStatus,
                    fitTestOverallFitFactor = st.fitTestOverallFitFactor,
                    fitTestError = st.fitTestError,
                    ExerciseStatus = st.ExerciseStatus.Select(x => new FTExStatus { Status = x.Status, FitFactor = x.FitFactor }).ToArray(),
                });
                // Only a done flag or DATA_ERROR releases the wait; any other ending leaves it to
                // time out after 40 seconds.
                if (st.fitTestDoneFlag || st.fitTestStatus == "DATA_ERROR")
                    done.Set();
            };
            unit.ftStatusChanged += onStatus;
            try
            {
                Assert.True(unit.InitiateFitTest(protocol, record));
                Assert.True(unit.StartFitTest(record, endOnUnachievable));
                // After the done signal, the unit gets up to 50 × 100 ms to clear TestIsRunning,
                // so the next test does not connect while a run is still winding down.
                Assert.True(done.WaitOne(40000), "fit test did not finish");
                for (int i = 0; i < 50 && unit.TestIsRunning; i++)
                    Thread.Sleep(100);
            }
            finally
            {
                // The handler is removed even when an assert fails, so later runs on the same unit
                // do not add to this list.
                unit.ftStatusChanged -= onStatus;
            }
            return seen;
        }

        [Fact]
        public void FitTest_LowMaskConcentration_PassesWithComputedFitFactor()
        {
            List<FitTestStatus> seen = RunFitTest(3000, 0.002);

            // The valve chose the tube: ambient samples read ambient, mask samples read ambient x 0.002.
            Assert.InRange(float.Parse(seen.Last(s => s.fitTestStatus == "AMBIENT_SAMPLE").fitTestAmbConc, CultureInfo.InvariantCulture), 2700, 3300);
            Assert.InRange(float.Parse(seen.Last(s => s.fitTestStatus == "MASK_SAMPLE").fitTestMaskConc, CultureInfo.InvariantCulture), 5.4f, 6.6f);
            FitTestStatus last = seen.Last();
            Assert.Equal("PASS", last.fitTestOverallStatus);
            Assert.Equal("PASS", last.ExerciseStatus[0].Status);
            // The mask reads 3000 × 0.002 = 6 particles/cc, so the fit factor is 3000 / 6 = 500.
            // That falls inside 420–600 and above the pass level of 100.
            Assert.InRange(int.Parse(last.fitTestOverallFitFactor), 420, 600);
        }

        [Fact]
        public void FitTest_MaskConcentrationNearAmbient_Fails()
        {
            // Ratio 0.5 gives 3000 / 1500 = a fit factor of 2, far below the pass level of 100;
            // the assert accepts 2 or 3.
            FitTestStatus last = RunFitTest(3000, 0.5).Last();

            Assert.Equal("FAIL", last.fitTestOverallStatus);
            Assert.Equal("FAIL", last.ExerciseStatus[0].Status);
            Assert.InRange(int.Parse(last.fitTestOverallFitFactor), 2, 3);
        }

        [Fact]
        public void FastFit_FitFactorAbovePassLevel_PassesWhenEndingOnUnachievable()
        {
            // A ratio of 1/150 gives a fit factor near 150, above the pass level of 100. The run
            // uses FAST_FIT with endOnUnachievable set to true.
            FitTestStatus last = RunFitTest(3000, 1 / 150.0, (int)ProtocolRecord.Algorithm.FAST_FIT, true).Last();

            Assert.Equal("PASS", last.fitTestOverallStatus);
            Assert.InRange(int.Parse(last.fitTestOverallFitFactor), 120, 190);
        }

        [Fact]
        public void FitTest_AmbientBelow1000_StopsWithLowParticleError()
        {
            // Ambient 500 is below 1000, and the last status must carry ERROR_LOW_PARTICLE with
            // the unit back at IDLE.
            FitTestStatus last = RunFitTest(500, 0.002).Last();

            Assert.Equal("ERROR_LOW_PARTICLE", last.fitTestError);
            Assert.Equal("IDLE", last.fitTestStatus);
        }

        [Fact]
        public void DailyCheck_ParticleCheckPasses_AsksForHepaFilter()
        {
            fx.Simulate("ambient 3000");
            fx.Simulate("ratio 1"); // nothing on the mask tube yet: it samples room air
            IPortaCount unit = Connect().unit(0);
            // Only the count from the first ATTACH_HEPA status is kept; the null check stops later
            // ATTACH_HEPA events from overwriting it.
            string status = null, particleCount = null;
            var hepa = new ManualResetEvent(false);
            var idle = new ManualResetEvent(false);
            EventHandler<DailyCheckStatusChangedEventArgs> onStatus = (s, e) =>
            {
                status = e.DailyCheckStatus.m_Status;
                if (status == "ATTACH_HEPA" && particleCount == null)
                {
                    particleCount = e.DailyCheckStatus.m_ParticleCount;
                    hepa.Set();
                }
                if (status == "IDLE")
                    idle.Set();
            };
            unit.dcStatusChanged += onStatus;
            try
            {
                Assert.True(unit.StartDailyCheck(false, false, 1000, 1, 200, 0, 0, 0));
                Assert.True(hepa.WaitOne(40000), "daily check stopped at " + status);
                // The check is stopped at the HEPA prompt instead of continued. The IDLE wait
                // confirms within 5 seconds that the stop took effect.
                unit.StopDailyCheck();
                Assert.True(idle.WaitOne(5000));
            }
            finally
            {
                unit.dcStatusChanged -= onStatus;
            }

            // With ratio 1 the mask tube reads room air, so the particle count must lie within
            // 3000 ± 10 %.
            Assert.InRange(float.Parse(particleCount, CultureInfo.InvariantCulture), 2700, 3300);
        }

        [Fact]
        public void Realtime_CountMode_ReportsAmbientConcentration()
        {
            fx.Simulate("ambient 3000");
            IPortaCount unit = Connect().unit(0);

            Assert.True(unit.StartRealtimeCount(false, true));
            RTStatus rt = unit.ReadRealtimeStatus();
            // Polls up to 100 × 100 ms, about ten seconds, for count mode with a nonzero ambient.
            // rt keeps the last reading either way, so a timeout shows up in the asserts below.
            for (int i = 0; i < 100 && !(rt.CountMode && rt.AmbientConcentration > 0); i++)
            {
                Thread.Sleep(100);
                rt = unit.ReadRealtimeStatus();
            }
            unit.StopRealtimeCount();
            Thread.Sleep(2500); // the sampling thread ends after its current read and pause

            Assert.True(rt.CountMode);
            Assert.InRange(rt.AmbientConcentration, 2700, 3300);
        }
    }
}
