/*
 * Tests an external culture-file tool by running it under mono with the windir environment
 * variable pointed at a fresh temp folder. They check that it writes en-US24HR.nlp under
 * Globalization with 24-hour time patterns. They also check that, when that file already exists,
 * the tool first renames it to the first unused .tmpN name.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace FitPro.Tests
{
    public class CreateCustomCultureTests : IDisposable
    {
        /// <summary>
        /// A GUID in "N" format gives each test instance its own folder, so tests never share
        /// files.
        /// </summary>
        readonly string windir = Path.Combine(Path.GetTempPath(), "windir-" + Guid.NewGuid().ToString("N"));
        string Globalization => Path.Combine(windir, "Globalization");

        public void Dispose()
        {
            // The delete is recursive, so the files the tool wrote go too.
            Directory.Delete(windir, true);
        }

        // Runs bin/CreateCustomCulture.exe with %windir% pointing at the test folder.
        void Run()
        {
            string exe = Path.Combine(Path.GetDirectoryName(typeof(CreateCustomCultureTests).Assembly.Location), "CreateCustomCulture.exe");
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardError = true };
            psi.EnvironmentVariables["windir"] = windir;
            using (Process p = Process.Start(psi))
            {
                // Stderr is read to the end before waiting, so a full pipe cannot stall the child.
                string err = p.StandardError.ReadToEnd();
                p.WaitForExit();
                // On a nonzero exit, stderr becomes the failure message.
                Assert.True(p.ExitCode == 0, err);
            }
        }

        [Fact]
        public void SecondRunMovesTheEarlierCultureFileAside()
        {
            // Only windir exists here, so the tool must create Globalization itself.
            Directory.CreateDirectory(windir);
            Run();
            string nlp = Path.Combine(Globalization, "en-US24HR.nlp");
            string first = File.ReadAllText(nlp);
            Assert.Contains("en-US24HR", first);
            Assert.Contains("<LongTimePattern>HH:mm:ss</LongTimePattern>", first);
            Assert.Contains("<ShortTimePattern>HH:mm</ShortTimePattern>", first);

            Run();
            // The first run's output must now sit in tmp0, beside a fresh .nlp.
            Assert.Equal(first, File.ReadAllText(Path.Combine(Globalization, "en-US24HR.tmp0")));
            Assert.True(File.Exists(nlp));
        }

        [Fact]
        public void MoveAsideTakesTheFirstFreeName()
        {
            Directory.CreateDirectory(Globalization);
            File.WriteAllText(Path.Combine(Globalization, "en-US24HR.nlp"), "old");
            // With tmp0 already taken, the old .nlp is expected in tmp1.
            File.WriteAllText(Path.Combine(Globalization, "en-US24HR.tmp0"), "older");
            Run();
            Assert.Equal("older", File.ReadAllText(Path.Combine(Globalization, "en-US24HR.tmp0")));
            Assert.Equal("old", File.ReadAllText(Path.Combine(Globalization, "en-US24HR.tmp1")));
            Assert.Contains("en-US24HR", File.ReadAllText(Path.Combine(Globalization, "en-US24HR.nlp")));
        }
    }
}
