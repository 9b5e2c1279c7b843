/*
 * Sets up throwaway Access databases through DatabaseManager and drives WinForms forms from tests.
 * NewDatabase initializes DatabaseManager against a new temp folder, then creates a freshly named
 * database and looks up its listing; People and Masks read records back with an empty search.
 * Forms are driven by reading their private control fields through reflection, clicking, and
 * pumping the message loop. Answering polls the open forms on a WinForms timer, so it can answer
 * message boxes that the action raises modally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FitTestData;

namespace FitPro.Tests
{
    /// <summary>
    /// Drives the 010 and 011 forms as a user would under Xvfb: Access databases opened through
    /// DatabaseManager, the forms' own controls clicked, message boxes answered.
    /// </summary>
    internal static class GuiKit
    {
        /// <summary>
        /// The same module name creates the database and filters GetAvailableDatabases, so the
        /// lookup in NewDatabase can only match the database just created.
        /// </summary>
        public const string AccessModule = "FitTestAccessModule";
        /// <summary>
        /// Serializes the change of the process-wide current directory and the Initialize call, so
        /// two tests calling NewDatabase at once cannot see each other's working directory.
        /// </summary>
        private static readonly object gate = new object();

        /// <summary>A new empty Access database, linked under a fresh name as the program links one.</summary>
        public static IFitTestDatabase NewDatabase(out DatabaseManager.DbInfo info)
        {
            lock (gate)
            {
                string previous = Environment.CurrentDirectory;
                // Initialize runs with the current directory set to the folder holding the test
                // assembly. The directory is shared by the whole process, so the finally block
                // puts the previous one back even if Initialize throws.
                Environment.CurrentDirectory = Path.GetDirectoryName(typeof(GuiKit).Assembly.Location);
                try
                {
                    // Each call gets its own folder under the temp path, ending in a separator,
                    // for example /tmp/FitProGui-<32 hex digits>/. The same folder is passed as
                    // both Initialize roots.
                    string root = Path.Combine(Path.GetTempPath(), "FitProGui-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
                    Directory.CreateDirectory(root);
                    DatabaseManager.Initialize(root, root, AccessModule, "GuiDefault");
                }
                finally
                {
                    Environment.CurrentDirectory = previous;
                }
            }
            // The name is "Gui" plus the first eight hex digits of a new GUID, such as
            // Gui3f2a9c01. Single below throws if that name is missing, or listed twice, for this
            // module.
            string name = "Gui" + Guid.NewGuid().ToString("N").Substring(0, 8);
            IFitTestDatabase database = DatabaseManager.CreateDatabaseInstance(AccessModule, name);
            info = DatabaseManager.GetAvailableDatabases().Single(d => d.Name == name && d.Module == AccessModule);
            return database;
        }

        public static IFitTestDatabase NewDatabase()
        {
            DatabaseManager.DbInfo info;
            return NewDatabase(out info);
        }

        public static PersonRecord Person(string lastName, string firstName, string id)
        {
            return new PersonRecord { LastName = lastName, FirstName = firstName, IdNumber = id, Company = "ACME" };
        }

        public static List<PersonRecord> People(IFitTestDatabase database)
        {
            List<PersonRecord> people;
            // Passes an empty SearchExpression with a null third argument. A false result throws
            // through Assert instead of handing back the out list.
            Assert(database.SearchPeople(new SearchExpression(), out people, null));
            return people;
        }

        public static List<MaskRecord> Masks(IFitTestDatabase database)
        {
            List<MaskRecord> masks;
            Assert(database.SearchMask(new SearchExpression(), out masks, null));
            return masks;
        }

        private static void Assert(bool ok)
        {
            if (!ok) throw new InvalidOperationException("search failed");
        }

        /// <summary>A private field of a form, e.g. one of its controls.</summary>
        public static T Get<T>(object owner, string field)
        {
            // Only non-public instance fields visible on the owner's runtime type are found;
            // private fields of base classes are not. An unknown name makes GetField return null,
            // so GetValue throws NullReferenceException, and a wrong T throws
            // InvalidCastException.
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static void Pump(int milliseconds = 200)
        {
            // Messages are processed at least once, then again in 10 ms steps until the time is
            // up. The default 200 ms gives about 20 passes, and zero or a negative time still
            // gives one.
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            } while (DateTime.Now < end);
        }

        /// <summary>
        /// Disposes the forms earlier tests left open, so that a main window opened next is
        /// Application.OpenForms[0], where the program's forms look for it.
        /// </summary>
        public static void CloseOpenForms()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                // A form owned by another thread is disposed on that thread through BeginInvoke;
                // any other form is disposed at once.
                if (form.InvokeRequired) form.BeginInvoke(new MethodInvoker(form.Dispose)); else form.Dispose();
            }
            // Waits up to 50 × 100 ms, about five seconds, for OpenForms to empty while queued
            // disposals run. It returns quietly if forms remain.
            for (int i = 0; i < 50 && Application.OpenForms.Count > 0; i++)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
        }

        public static void Click(Form form, string button)
        {
            // After the click, a 200 ms pump lets the handlers, and any forms they open, run
            // before the test looks at the result.
            Get<Button>(form, button).PerformClick();
            Pump();
        }

        /// <summary>
        /// Runs action, answering every message box it shows with answer(text). Returns the texts
        /// in the order shown.
        /// </summary>
        public static List<string> Answering(Func<string, DialogResult> answer, Action action)
        {
            List<string> texts = new List<string>();
            // Remembers the boxes already answered, so a box still visible on a later tick is
            // neither recorded nor answered twice.
            HashSet<Form> answered = new HashSet<Form>();
            // A WinForms timer fires on this thread's message loop. It keeps ticking while the
            // action is blocked in a modal message box's nested loop, and that is how the box gets
            // answered.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // Message boxes are recognized by type name and only once visible. Their text
                    // is read from the private msgbox_text field. Setting DialogResult on a modal
                    // form closes it and returns that value to the code that showed it.
                    if (form.GetType().Name == "MessageBoxForm" && form.Visible && answered.Add(form))
                    {
                        string text = (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                        texts.Add(text);
                        form.DialogResult = answer(text);
                    }
                }
            };
            timer.Start();
            try
            {
                action();
                // The extra pump lets boxes that come up after the action returns, for example
                // through posted messages, still be answered before the timer stops.
                Pump();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return texts;
        }

        public static List<string> AnsweringYes(Action action)
        {
            // Every box is answered Yes whatever its text, and the texts are still collected.
            return Answering(text => DialogResult.Yes, action);
        }
    }
}
