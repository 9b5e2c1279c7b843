/*
 * Integration tests for the 803x PortaCount driver against simulator processes run under mono,
 * each on its own loopback address. The class fixture loads the FTDriverModule_803x plug-in and
 * starts one main simulator. Before connecting, each test writes the simulators it wants into the
 * module's hosts file, and the tests expect the unit indexes to follow that order. Tests that need
 * a different instrument, such as one locked by another host or one with older firmware, start an
 * extra simulator in a using block and stop it at the end.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Globalization;
using FitTestData;
using PortaCountIF;
using Xunit;

namespace FitPro.Tests
{
    /// <summary>
    /// Runs the 803x stand-in (stubs/Instrument803x, bin/Instrument803xStandIn.exe) on free loopback
    /// addresses; the driver's port 3603/3602 is fixed, so each stand-in gets its own 127.0.0.x, which
    /// the test writes into the module's FTDriverModule_803x.hosts settings file.
    /// </summary>
    public sealed class Instrument803xFixture : IDisposable
    {
        public readonly IPortaCountModule Module;
        /// <summary>
        /// This 8030 simulator, serial 8030111 with firmware 3.2.1, is the one most tests connect
        /// to; it lives as long as the fixture.
        /// </summary>
        public readonly StandIn803x Main;

        public Instrument803xFixture()
        {
            string cwd = Environment.CurrentDirectory;
            // As in the 8020M fixture, the module list is read with the current directory at the
            // binaries folder and a settings folder is set only if none exists.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            try
            {
                if (PortaCountManager.SettingsFolder == null)
                {
                    string dir = Path.Combine(Path.GetTempPath(), "fitpro-803x-" + Guid.NewGuid().ToString("N"));
                    Directory.CreateDirectory(dir);
                    PortaCountManager.SettingsFolder = dir + Path.DirectorySeparatorChar;
                }
                Module = PortaCountManager.Instance.PortaCountModules.Single(m => m.GetPlugInName() == "FTDriverModule_803x");
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
            }
            Main = new StandIn803x("--serial 8030111 --model 8030 --firmware 3.2.1");
        }

        /// <summary>Points the driver at these stand-ins, one unit slot each.</summary>
        public void Hosts(params StandIn803x[] units)
        {
            File.WriteAllLines(((FTDriverModuleBase)Module).SettingsFolder + "FTDriverModule_803x.hosts", units.Select(u => u.Address));
        }

        public void Dispose()
        {
            Main.Dispose();
        }
    }

    public sealed class StandIn803x : IDisposable
    {
        /// <summary>
        /// The driver's ports are fixed, so this 127.0.0.x address is what tells one simulator
        /// apart from another.
        /// </summary>
        public readonly string Address;
        readonly Process process;

        public StandIn803x(string options)
        {
            Address = FreeLoopbackAddress();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Instrument803xStandIn.exe");
            // Every simulator gets tick 25, ambient 5000 and fit 400, followed by the caller's
            // options, such as serial, model, firmware or the host holding the lock.
            process = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" --address {Address} --tick 25 --ambient 5000 --fit 400 {options}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            });
            // Blocks until the first line on standard output. If the stream ends first, the
            // process's standard error goes into the exception message.
            if (process.StandardOutput.ReadLine() == null)
                throw new InvalidOperationException("803x stand-in did not start: " + process.StandardError.ReadToEnd());
        }

        static string FreeLoopbackAddress()
        {
            for (int x = 20; x < 250; x++)
            {
                IPAddress a = IPAddress.Parse("127.0.0." + x);
                var listeners = new[] { new TcpListener(a, 3603), new TcpListener(a, 3602) };
                try
                {
                    // A SocketException from either Start moves on to the next address. The
                    // finally block stops both listeners, which frees the ports for the simulator.
                    foreach (TcpListener l in listeners) l.Start();
                    return a.ToString();
                }
                catch (SocketException) { }
                finally
                {
                    foreach (TcpListener l in listeners) l.Stop();
                }
            }
            throw new InvalidOperationException("no free loopback address for ports 3603/3602");
        }

        public void Dispose()
        {
            if (!process.HasExited)
                process.Kill();
            process.Dispose();
        }
    }

    public class Driver803xTests : IClassFixture<Instrument803xFixture>
    {
        readonly Instrument803xFixture fx;

        public Driver803xTests(Instrument803xFixture fx)
        {
            this.fx = fx;
        }

        /// <summary>
        /// The hosts file is rewritten before every connect, so each test connects only to the
        /// units it names, in that order.
        /// </summary>
        PortaCountManager Connect(params StandIn803x[] units)
        {
            fx.Hosts(units);
            PortaCountManager mgr = PortaCountManager.Instance;
            mgr.SelectedModule = fx.Module;
            Assert.True(mgr.Connect());
            return mgr;
        }

        /// <summary>
        /// Parses in invariant culture, so the driver's dot-decimal strings read the same under any
        /// locale.
        /// </summary>
        static float Number(string s)
        {
            return float.Parse(s, CultureInfo.InvariantCulture);
        }

        /// <summary>Runs a fit test of two exercises on the unit and returns its last status.</summary>
        static FitTestStatus RunFitTest(IPortaCount unit, ProtocolRecord.Algorithm algorithm)
        {
            // Two-second purges, a three-second ambient sample and two five-second exercises; the
            // protocol model is taken from the unit's N99ModelNumber.
            var protocol = new ProtocolRecord { Name = "Quick", Model = unit.N99ModelNumber, AmbientPurgeTime = 2, AmbientSampleTime = 3, MaskPurgeTime = 2 };
            protocol.ProtocolAlgorithm = (int)algorithm;
            protocol.Exercise[0].Name = "Normal breathing";
            protocol.Exercise[1].Name = "Deep breathing";
            protocol.Exercise[0].MaskSampleTime = protocol.Exercise[1].MaskSampleTime = 5;
            var record = new FitTestDataRecord { Mask = new MaskRecord { Model = "M1", PassLevel = 100 }, MaskSize = "M" };
            FitTestStatus last = null;
            var done = new ManualResetEvent(false);
            EventHandler<FitTestStatusEventArgs> onStatus = (s, e) =>
            {
                last = e.FitTestStatus;
                // MODULE_SPECIFIC_ERROR also ends the wait, because FastFit_NeedsFirmware3 expects
                // its refused run to end with that status.
                if (last.fitTestDoneFlag || last.fitTestStatus == "DATA_ERROR" || last.fitTestStatus == "MODULE_SPECIFIC_ERROR")
                    done.Set();
            };
            unit.ftStatusChanged += onStatus;
            try
            {
                Assert.True(unit.InitiateFitTest(protocol, record));
                Assert.True(unit.StartFitTest(record, false));
                // The message is built before Assert runs, so last?. keeps it from throwing when
                // no status arrived within 30 seconds.
                Assert.True(done.WaitOne(30000), "fit test did not finish: " + last?.fitTestStatus);
                for (int i = 0; i < 50 && unit.TestIsRunning; i++)
                    Thread.Sleep(100);
            }
            finally
            {
                unit.ftStatusChanged -= onStatus;
            }
            // The event's own object is returned, not a copy, unlike the 8020M tests.
            return last;
        }

        [Fact]
        public void Connect_ReadsSerialNumberModelAndFirmware()
        {
            PortaCountManager mgr = Connect(fx.Main);

            Assert.Equal(new[] { "8030111" }, mgr.GetConnectedSerialNumberList());
            Assert.Equal("8030", mgr.unit(0).Model);
            Assert.Equal("3.2.1", mgr.unit(0).FirmwareVersion);
        }

        [Fact]
        public void LockUnits_LocksAndUnlocks()
        {
            PortaCountManager mgr = Connect(fx.Main);

            Assert.True(mgr.LockUnits(true));
            Assert.Equal("REMOTE", mgr.unit(0).GetLockState());
            Assert.True(mgr.LockUnits(false));
            Assert.Equal("UNLOCK", mgr.unit(0).GetLockState());
        }

        [Fact]
        public void LockUnits_UnitLockedByAnotherHost_IsRefused()
        {
            using (var other = new StandIn803x("--serial 8030222 --locked-by OTHERHOST"))
            {
                PortaCountManager mgr = Connect(other);

                Assert.False(mgr.LockUnits(true));
                Assert.Equal("LOCAL", mgr.unit(0).GetLockState());
            }
        }

        [Fact]
        public void FitTest_RunsToEndWithExerciseFitFactors()
        {
            FitTestStatus last = RunFitTest(Connect(fx.Main).unit(0), ProtocolRecord.Algorithm.ORIGINAL);

            // The stand-in's subject seals at 400 (+-30 % per exercise) against 5000 particles/cc.
            Assert.True(last.fitTestDoneFlag);
            Assert.Equal("NONE", last.fitTestError);
            Assert.Equal("PASS", last.fitTestOverallStatus);
            for (int i = 0; i < 2; i++)
            {
                Assert.Equal("PASS", last.ExerciseStatus[i].Status);
                // A seal of 400 ± 30 % spans 280 to 520, inside the asserted 250–570.
                Assert.InRange(Number(last.ExerciseStatus[i].FitFactor), 250, 570);
            }
            Assert.InRange(Number(last.fitTestOverallFitFactor), 250, 570);
            // Ambient must be 5000 particles/cc, give or take 300.
            Assert.InRange(Number(last.fitTestAmbConc), 4700, 5300);
        }

        [Fact]
        public void FastFit_NeedsFirmware3()
        {
            using (var old = new StandIn803x("--serial 8030333 --firmware 2.5.0"))
            {
                // Main is listed first and old second, so unit(0) has firmware 3.2.1 and unit(1)
                // has 2.5.0, as the FirmwareVersion assert confirms.
                PortaCountManager mgr = Connect(fx.Main, old);

                // The older unit runs first; its run ends through the MODULE_SPECIFIC_ERROR branch
                // of RunFitTest's handler, and then the newer unit runs the same protocol.
                FitTestStatus refused = RunFitTest(mgr.unit(1), ProtocolRecord.Algorithm.FAST_FIT);
                FitTestStatus ran = RunFitTest(mgr.unit(0), ProtocolRecord.Algorithm.FAST_FIT);

                Assert.Equal("2.5.0", mgr.unit(1).FirmwareVersion);
                Assert.Equal("MODULE_SPECIFIC_ERROR", refused.fitTestStatus);
                Assert.Equal("803x_FAST_FIT_FIRMWARE_ERROR", refused.fitTestError);
                Assert.True(ran.fitTestDoneFlag);
                Assert.Equal("PASS", ran.ExerciseStatus[1].Status);
            }
        }

        [Fact]
        public void DailyCheck_RunsToResult()
        {
            IPortaCount unit = Connect(fx.Main).unit(0);
            DailyCheckStatus last = null;
            var done = new ManualResetEvent(false);
            EventHandler<DailyCheckStatusChangedEventArgs> onStatus = (s, e) =>
            {
                last = e.DailyCheckStatus;
                // Continuing from inside the handler answers the HEPA prompt on the spot, so the
                // check runs on to its result without the test stepping in.
                if (last.m_Status == "ATTACH_HEPA")
                    unit.ContinueDailyCheck(); // the user has put the HEPA filter on
                // Any status ending in FAIL ends the wait as well as DONE and DATA_ERROR, so a
                // failed step shows up in the DONE assert below instead of as a timeout.
                if (last.m_Status == "DONE" || last.m_Status.EndsWith("FAIL") || last.m_Status == "DATA_ERROR")
                    done.Set();
            };
            unit.dcStatusChanged += onStatus;
            try
            {
                // The asserts below require the reported maximum fit factor to reach at least the
                // 25000 passed here.
                Assert.True(unit.StartDailyCheck(false, false, 1000, 30, 25000, 0.8m, 1.2m, 0.1m));
                Assert.True(done.WaitOne(30000), "daily check stopped at " + last?.m_Status);
                Assert.Equal("DONE", last.m_Status);
                Assert.Equal("true", last.m_Done);
                Assert.Equal("true", last.m_ParticlePass);
                Assert.Equal("true", last.m_ZeroPass);
                Assert.Equal("true", last.m_MAXFFPass);
                Assert.InRange(Number(last.m_ParticleCount), 4700, 5300);
                Assert.True(Number(last.m_MaxFitFactor) >= 25000);
            }
            finally
            {
                // StopDailyCheck runs even after a pass, and the unit gets up to 5 seconds to go
                // idle before the handler is removed.
                unit.StopDailyCheck();
                for (int i = 0; i < 50 && unit.TestIsRunning; i++)
                    Thread.Sleep(100);
                unit.dcStatusChanged -= onStatus;
            }
        }

        [Fact]
        public void Realtime_ReadsCountsAndFitFactor()
        {
            IPortaCount unit = Connect(fx.Main).unit(0);

            Assert.True(unit.StartRealtimeCount(false, false));
            RTStatus rt = unit.ReadRealtimeStatus();
            // Polls up to 50 × 100 ms for a nonzero fit factor; the last reading is asserted
            // either way.
            for (int i = 0; i < 50 && rt.FitFactor == 0; i++)
            {
                Thread.Sleep(100);
                rt = unit.ReadRealtimeStatus();
            }
            unit.StopRealtimeCount();

            Assert.InRange(rt.AmbientConcentration, 4700, 5300);
            // Ambient 5000 over a fit of 400 gives 12.5 particles/cc in the mask, inside 10–14,
            // and 5000 / 12.5 = 400 lies inside 340–470.
            Assert.InRange(rt.MaskConcentration, 10, 14);
            Assert.InRange(rt.FitFactor, 340, 470);
        }
    }
}
