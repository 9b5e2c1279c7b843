using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FitPro.Tests
{
    /// <summary>
    /// Starts FitPro.exe the way the program starts (its Main, in a fresh AppDomain so its static
    /// settings are new) with an empty settings folder, and answers its dialogs as a user would.
    /// </summary>
    public class MainWindowTests
    {
        [Fact]
        public void FirstStartCreatesDefaultDatabaseAsksForProtocolAndSavesOnClose()
        {
            string bin = Path.GetDirectoryName(typeof(FrmMainWindow).Assembly.Location);
            string home = Path.Combine(Path.GetTempPath(), "fitpro-app-" + Guid.NewGuid().ToString("N"));
            string cwd = Environment.CurrentDirectory;
            AppDomain domain = AppDomain.CreateDomain("FitPro", null, new AppDomainSetup { ApplicationBase = bin });
            try
            {
                domain.SetData("config", Path.Combine(home, "config"));
                domain.DoCallBack(UserDriver.Install);
                domain.ExecuteAssembly(Path.Combine(bin, "FitPro.exe"));
                string[] seen = (string[])domain.GetData("seen");

                Assert.Contains("protocol dialog", seen);
                Assert.Contains("database Default", seen);
                Assert.Contains("exit confirmed", seen);
                string settings = File.ReadAllText(Path.Combine(home, "config", "FitPro", "Settings", "FitPro.xml"));
                Assert.Contains("<entry name=\"DefaultProtSet\">True</entry>", settings);
                Assert.Contains("<entry name=\"DefaultProtName\">OSHA 29CFR1910.134</entry>", settings);
                Assert.Contains("<entry name=\"ActiveDbName\">Default</entry>", settings);
                Assert.True(File.Exists(Path.Combine(home, "config", "FitPro", "Data", "Default.bak")), "no backup on close");
            }
            finally
            {
                AppDomain.Unload(domain);
                Environment.CurrentDirectory = cwd;
                if (Directory.Exists(home)) Directory.Delete(home, true);
            }
        }

        /// <summary>Runs inside the program's AppDomain: a timer that answers whatever window is open.</summary>
        public static class UserDriver
        {
            static List<string> seen = new List<string>();
            static string savedConfig;
            static Timer timer;
            static int ticks;

            public static void Install()
            {
                // PersistentSettings puts the settings under ApplicationData, i.e. XDG_CONFIG_HOME on
                // Mono; it is read once, when the main window's settings are built.
                savedConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", (string)AppDomain.CurrentDomain.GetData("config"));
                timer = new Timer { Interval = 300 };
                timer.Tick += Tick;
                timer.Start();
            }

            static void Tick(object sender, EventArgs e)
            {
                List<Form> forms = Application.OpenForms.Cast<Form>().ToList();
                FrmMainWindow main = forms.OfType<FrmMainWindow>().FirstOrDefault();
                if (main != null && savedConfig != "restored")
                {
                    Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", savedConfig);
                    savedConfig = "restored";
                }
                Form top = forms.LastOrDefault(f => f.Visible && f != main);
                if (++ticks > 300)
                {
                    // A window this driver does not expect: give up, so the test fails instead of hanging.
                    seen.Add("stuck at " + (top ?? main)?.Text);
                    timer.Stop();
                    Application.Exit();
                }
                else if (top is FrmSelectExerciseProtocol)
                {
                    seen.Add("protocol dialog");
                    ((Button)top.Controls.Find("FSEP_BtnNext", true)[0]).PerformClick();
                }
                else if (top != null && top.GetType().Name == "MessageBoxForm")
                {
                    // The exit question is confirmed; the daily check offer is declined.
                    bool exit = main != null && top.Text == main.translationManager.GetString(15);
                    seen.Add(exit ? "exit confirmed" : "message " + top.Text);
                    top.DialogResult = exit ? DialogResult.Yes : DialogResult.No;
                }
                else if (top == null && main != null && main.Enabled && !seen.Contains("closing"))
                {
                    seen.Add("database " + FitTestData.DatabaseManager.GetCurrentDatabase().DatabaseName);
                    seen.Add("closing");
                    // Closing asks a question in a modal box, so it runs after this tick returns.
                    main.BeginInvoke((MethodInvoker)main.Close);
                }
                AppDomain.CurrentDomain.SetData("seen", seen.ToArray());
            }
        }
    }
}
