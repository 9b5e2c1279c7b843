using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using FitTestData;
using PortaCountIF;
using TranslationConnector;
using Xunit;

namespace FitPro.Tests
{
    /// <summary>
    /// The main window's menus and toolbar and the screens its menus open, translated by the
    /// program's own delegate and string manager from bin/xlation.data.tbl: none may show a string
    /// key in place of its text. The 803x unit's firmware is below 3, so its connect brings up the
    /// firmware warning, which the driver shows only when the warning's key has a text.
    /// </summary>
    public class StringTableTests
    {
        [Fact]
        public void ScreensShowTheirTextsNotTheirKeys()
        {
            string config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            using (TempFolder settings = new TempFolder())
            using (TempFolder data = new TempFolder())
            {
                try
                {
                    ProgramStart.Run(typeof(StringTableTests), "screens", settings, data);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
                }
            }
        }

        // A key: a word joined by underscores, a word in capitals (with a unit number), or a name of joined words.
        static readonly Regex key = new Regex(@"(^|\s)[A-Za-z][A-Za-z0-9]*_\w+|^(?!ASCII$)[A-Z]{4,}( \d+)?$|^[A-Z][a-z]+([A-Z][a-z]*)+\d*$");

        static void screens(string settings, string data)
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", settings);
            Assert.True(DatabaseManager.Initialize(settings, data, GuiKit.AccessModule, "Default"));
            PortaCountManager.SettingsFolder = settings;
            File.WriteAllText(settings + "PortaCountManager.cfg", "FTDriverModule_803x");
            // The protocol chosen at the first start, which the fit test screen opens with.
            FrmMainWindow.FPsetMgr.set.DefaultProtName = "OSHA 29CFR1910.134";
            HashSet<string> keys = new HashSet<string>(), seen = new HashSet<string>();
            using (StandIn803x unit = new StandIn803x("--serial 8030777 --model 8030 --firmware 2.9.0"))
            using (MainWindowKit kit = new MainWindowKit())
            {
                File.WriteAllText(settings + "FTDriverModule_803x.hosts", unit.Address);
                // As the main window's Load sets them up.
                TranslationExtentions.TranslationDelegate = (TranslationExtentions.TranslationMethod)Delegate.CreateDelegate(
                    typeof(TranslationExtentions.TranslationMethod), kit.Main, "StaticTranslationDelegate");
                kit.Main.translationManager.AddAndUpdateStrings(kit.Main, true, 0);
                keys.UnionWith(Texts(kit.Main).Where(t => key.IsMatch(t ?? "")));
                foreach (string item in new[] { "MenuDatabaseEditPeople", "MenuDatabaseEditRespirator", "MenuDatabaseEditFitTest", "MenuDatabaseEditProtocol",
                    "toolStripMenuItem2", "MenuSetupGlobalFitTestOptions", "MenuPortaCountFitTest", "MenuPortaCountDailyChecks" })
                {
                    Form last = null;
                    int ticks = 0;
                    kit.Click(item, form =>
                    {
                        // A form is read from the tick after it shows, once its Load has run.
                        if (form != last)
                        {
                            last = form;
                            return false;
                        }
                        seen.Add(form.GetType().Name);
                        List<string> texts = Texts(form).Concat(new[] { form.Text }).ToList();
                        if (form.GetType().Name == "MessageBoxForm")
                            texts.Add(GuiKit.Get<string>(form, "msgbox_text"));
                        keys.UnionWith(texts.Where(t => key.IsMatch(t ?? "")).Select(t => form.GetType().Name + ": " + t));
                        MethodInvoker close = () => form.DialogResult = DialogResult.Cancel;
                        if (form is FrmFtDailyCheckMultiple)
                        {
                            // The check is started, and the screen left once the unit's line shows a step.
                            DailyCheckControl check = GuiKit.Get<DailyCheckControl>(form, "dailyCheckCtl");
                            if (ticks++ == 0)
                                GuiKit.Get<Button>(check, "startButton").PerformClick();
                            if (!texts.Any(t => t.StartsWith("8030 8030777:")) && ticks < 300)
                                return false;
                            close = GuiKit.Get<Button>(check, "exitButton").PerformClick;
                        }
                        else if (form is FrmFtMultiple)
                            close = GuiKit.Get<Button>(GuiKit.Get<FitTestGlobalControl>(form, "fitTestGlobalCtl"), "exitButton").PerformClick;
                        else if (form.GetType().Name == "MessageBoxForm")
                            close = () => form.DialogResult = DialogResult.Yes;
                        // Closing may ask first: the question is answered on a later tick.
                        form.BeginInvoke(close);
                        last = null;
                        return false;
                    });
                }
            }
            Assert.True(keys.Count == 0, "shown as keys: " + string.Join("; ", keys));
            Assert.Contains("FirmwareWarningForm", seen);
            Assert.Contains("FrmFtDailyCheckMultiple", seen);
        }

        static IEnumerable<string> Texts(Control control)
        {
            foreach (Control c in control.Controls)
            {
                // Text boxes and combo boxes show data; a combo box's list is read.
                if (!(c is TextBoxBase || c is ComboBox))
                    yield return c.Text;
                IEnumerable<string> more = c is ComboBox ? ((ComboBox)c).Items.Cast<object>().Select(o => o.ToString())
                    : c is ToolStrip ? Items(((ToolStrip)c).Items)
                    : c is DataGridView ? ((DataGridView)c).Columns.Cast<DataGridViewColumn>().Select(col => col.HeaderText)
                    : Texts(c);
                foreach (string t in more)
                    yield return t;
            }
        }

        static IEnumerable<string> Items(ToolStripItemCollection items)
        {
            return items.Cast<ToolStripItem>().SelectMany(i => new[] { i.Text, i.ToolTipText }
                .Concat(i is ToolStripDropDownItem ? Items(((ToolStripDropDownItem)i).DropDownItems) : new string[0]));
        }
    }
}
