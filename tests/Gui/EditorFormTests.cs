/*
 * GUI tests that drive the database editor forms in-process: each test gets a database, opens a
 * form, shows it and pumps messages with GuiKit.Pump, then types into controls found by name and
 * clicks buttons. GuiKit.AnsweringYes and GuiKit.Answering wrap a click, answer each message box
 * it raises, and return the strings those boxes showed, which the tests compare with keys such as
 * CONFIRM_RECORD_SAVE. Results are read back from the database rather than from the form. Type
 * sets a named control's Text, and Press raises a key press through the protected OnKeyPress of
 * Control.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FitTestData;
using FitTestGUI;
using PortaCountIF;
using Xunit;

namespace FitPro.Tests
{
    /// <summary>The people, respirator and custom field editors of 010 on an Access database.</summary>
    public class EditorFormTests
    {
        /// <summary>
        /// Setting Text raises the control's TextChanged as typing would, but no key events.
        /// </summary>
        private static void Type(Form form, string field, string text)
        {
            GuiKit.Get<Control>(form, field).Text = text;
        }

        [Fact]
        public void PeopleEditorAddsEditsAndDeletesAPerson()
        {
            IFitTestDatabase database = GuiKit.NewDatabase();
            // Opened with no person, so the typed fields make a new entry.
            using (PeopleEditorForm form = new PeopleEditorForm(database, null, true, false, false))
            {
                form.Show();
                // Pump processes the messages the Show queued before any field is typed.
                GuiKit.Pump();
                Type(form, "FEditPer_TbxLastName", "doe");
                Type(form, "FEditPer_TbxFirstName", "jane");
                Type(form, "FEditPer_TbxIDnumber", "id1");
                // Save raises exactly one box; the lower-case input comes back upper-cased, "doe"
                // as "DOE" and "id1" as "ID1".
                Assert.Equal(new[] { "CONFIRM_RECORD_SAVE" }, GuiKit.AnsweringYes(() => GuiKit.Click(form, "FEditPer_BtnSave")));
                PersonRecord saved = GuiKit.People(database).Single();
                Assert.Equal("DOE", saved.LastName);
                Assert.Equal("ID1", saved.IdNumber);

                // The saved person is selected in the list; a changed company is written back.
                Type(form, "FEditPer_CbxCompany", "acme");
                // The second save updates the same record: Single() below would fail if it had
                // added another.
                GuiKit.AnsweringYes(() => GuiKit.Click(form, "FEditPer_BtnSave"));
                Assert.Equal("ACME", GuiKit.People(database).Single().Company);

                Assert.Equal(new[] { "CONFIRM_DELETE_RECORD" }, GuiKit.AnsweringYes(() => GuiKit.Click(form, "FEditPer_BtnDelete")));
                Assert.Empty(GuiKit.People(database));
            }
        }

        [Fact]
        public void PeopleEditorKeepsTheCustomLabelsAfterADelete()
        {
            IFitTestDatabase database = GuiKit.NewDatabase();
            CustomFieldRecord labels;
            // The labels are read before the editor opens, so they can be compared after the
            // delete.
            Assert.True(database.GetCustomLabelConfig(out labels));
            PersonRecord person = GuiKit.Person("DOE", "JANE", "ID1");
            Assert.True(database.AddNewTestSubjectRecord(person));
            // This time the editor opens on the stored person instead of null.
            using (PeopleEditorForm form = new PeopleEditorForm(database, person, false, false, false))
            {
                form.Show();
                GuiKit.Pump();
                GuiKit.AnsweringYes(() => GuiKit.Click(form, "FEditPer_BtnDelete"));
                Assert.Empty(GuiKit.People(database));
                Assert.NotEmpty(labels.CustomLabel1);
                // After the delete the Custom1 box still shows the stored, non-empty label instead
                // of being emptied.
                Assert.Equal(labels.CustomLabel1, GuiKit.Get<Control>(form, "FEditPer_CbxCustom1").Text);
            }
        }

        [Fact]
        public void PeopleEditorRefusesMissingFieldsAndStripsIllegalCharacters()
        {
            IFitTestDatabase database = GuiKit.NewDatabase();
            using (PeopleEditorForm form = new PeopleEditorForm(database, null, true, false, false))
            {
                form.Show();
                GuiKit.Pump();
                Type(form, "FEditPer_TbxLastName", "doe");
                Type(form, "FEditPer_TbxFirstName", "jane");
                // With no ID number the save is refused with a single message, and no confirmation
                // follows.
                Assert.Equal(new[] { "MBX_REQUIRED_PEOPLE" }, GuiKit.AnsweringYes(() => GuiKit.Click(form, "FEditPer_BtnSave")));

                // Illegal characters are removed on request and nothing is saved by that click.
                Type(form, "FEditPer_TbxIDnumber", "a<b");
                // The '<' in "a<b" brings up the removal question; answering yes strips it,
                // leaving "ab".
                Assert.Equal(new[] { "ILLEGAL_CHAR_REMOVE" }, GuiKit.AnsweringYes(() => GuiKit.Click(form, "FEditPer_BtnSave")));
                Assert.Equal("ab", GuiKit.Get<Control>(form, "FEditPer_TbxIDnumber").Text);
                Assert.Empty(GuiKit.People(database));

                // Declining the confirmation saves nothing either.
                GuiKit.Answering(text => DialogResult.No, () => GuiKit.Click(form, "FEditPer_BtnSave"));
                Assert.Empty(GuiKit.People(database));
            }
        }

        [Fact]
        public void PeopleEditorWithHiddenIdsLoadsThePersonPickedAfterASort()
        {
            IFitTestDatabase database = GuiKit.NewDatabase();
            Assert.True(database.AddNewTestSubjectRecord(GuiKit.Person("DOE", "JANE", "ID1")));
            Assert.True(database.AddNewTestSubjectRecord(GuiKit.Person("ROE", "RICK", "ID2")));
            using (PeopleEditorForm form = new PeopleEditorForm(database, null, false, true, false))
            {
                form.Show();
                GuiKit.Pump();
                // The ID sort is skipped while IDs are hidden: the list sorts by company.
                GuiKit.Get<ComboBox>(form, "peopleSortSelection").SelectedIndex = 2;
                // Pump lets the new sort order take effect before an item is picked.
                GuiKit.Pump();
                ComboBox list = GuiKit.Get<ComboBox>(form, "PeopleRecordList");
                // The person is picked by object, not by index, so the sort order does not affect
                // which record the fields must then show.
                list.SelectedItem = list.Items.Cast<PersonRecord>().Single(p => p.LastName == "ROE");
                GuiKit.Pump();
                Assert.Equal("ROE", GuiKit.Get<Control>(form, "FEditPer_TbxLastName").Text);
            }
        }

        [Fact]
        public void ProtocolEditorSavesTheMonthsItShows()
        {
            // One private folder serves as both the settings and the data root, and
            // PortaCountManager is pointed at it too.
            string root = Path.Combine(Path.GetTempPath(), "FitProGui-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(root);
            Assert.True(DatabaseManager.Initialize(root, root, GuiKit.AccessModule, "Default"));
            PortaCountManager.SettingsFolder = root;
            IFitTestDatabase database = DatabaseManager.GetCurrentDatabase();
            List<ProtocolRecord> protocols;
            Assert.True(database.SearchProtocol(null, out protocols, null));
            // Every protocol whose name starts with CSA is copied with MonthsBetweenTests 6 and
            // written over the original.
            foreach (ProtocolRecord csa in protocols.Where(p => p.Name.StartsWith("CSA")))
                Assert.True(database.UpdateProtocolRecord(csa, new ProtocolRecord(csa) { MonthsBetweenTests = 6 }));
            string model;
            // The editor opens on a protocol of 12 months; the user picks the one of 6, edits and saves.
            using (FrmDbProtocolTable form = new FrmDbProtocolTable("OSHA", "", false))
            {
                form.Show();
                GuiKit.Pump();
                ComboBox list = GuiKit.Get<ComboBox>(form, "FDPrTbl_CbxProtList");
                // The model shown is kept so the read-back below takes the CSA record of that
                // model.
                model = GuiKit.Get<ComboBox>(form, "FDPrTbl_CbxModelName").Text;
                // FindString gives the index of the first entry beginning with "CSA".
                list.SelectedIndex = list.FindString("CSA");
                GuiKit.Pump();
                Type(form, "FDPrTbl_TbxEx1Name", "QUIET BREATHING");
                GuiKit.AnsweringYes(() => GuiKit.Click(form, "FDPrTbl_BtnSave"));
            }
            Assert.True(database.SearchProtocol(null, out protocols, null));
            ProtocolRecord saved = protocols.Single(p => p.Name.StartsWith("CSA") && p.Model == model);
            Assert.Equal("QUIET BREATHING", saved.Exercise[0].Name);
            // Still 6, the months of the chosen protocol, not the 12 of the one the editor opened
            // on.
            Assert.Equal(6, saved.MonthsBetweenTests);
        }

        [Fact]
        public void RespiratorEditorAddsEditsAndDeletesARespirator()
        {
            IFitTestDatabase database = GuiKit.NewDatabase();
            // AddNew with no record opens the editor for a new respirator.
            using (RespiratorEditorForm form = new RespiratorEditorForm(database, null, RespiratorEditorForm.StartState.AddNew))
            {
                form.Show();
                GuiKit.Pump();
                Type(form, "FDRspTbl_TbxManufac", "maker");
                Type(form, "FDRspTbl_TbxModel", "m1");
                Type(form, "FDRspTbl_TbxStyle", "half");
                // The pass level is typed as text and comes back as the number 100.
                Type(form, "FDRspTbl_TbxFFpassLvl", "100");
                Type(form, "FDRspTbl_TbxDescrip", "maker m1 half");
                Assert.Equal(new[] { "CONFIRM_RECORD_SAVE" }, GuiKit.AnsweringYes(() => GuiKit.Click(form, "FDRspTbl_BtnSave")));
                // Found by the upper-cased manufacturer; the new database may already hold other
                // respirators.
                MaskRecord saved = GuiKit.Masks(database).Single(m => m.Manufacturer == "MAKER");
                Assert.Equal(100, saved.PassLevel);

                Type(form, "FDRspTbl_TbxFFpassLvl", "500");
                GuiKit.AnsweringYes(() => GuiKit.Click(form, "FDRspTbl_BtnSave"));
                // The record is updated in place: Single would throw on a second MAKER.
                Assert.Equal(500, GuiKit.Masks(database).Single(m => m.Manufacturer == "MAKER").PassLevel);

                Assert.Equal(new[] { "CONFIRM_DELETE_RECORD" }, GuiKit.AnsweringYes(() => GuiKit.Click(form, "FDRspTbl_BtnDelete")));
                Assert.DoesNotContain(GuiKit.Masks(database), m => m.Manufacturer == "MAKER");
            }
        }

        [Fact]
        public void RespiratorEditorRefusesIncompleteRecords()
        {
            IFitTestDatabase database = GuiKit.NewDatabase();
            // A fresh database may already hold respirators, so the count is compared instead of
            // expected to be empty.
            int before = GuiKit.Masks(database).Count;
            using (RespiratorEditorForm form = new RespiratorEditorForm(database, null, RespiratorEditorForm.StartState.AddNew))
            {
                form.Show();
                GuiKit.Pump();
                Type(form, "FDRspTbl_TbxManufac", "maker");
                Type(form, "FDRspTbl_TbxModel", "m1");
                Type(form, "FDRspTbl_TbxDescrip", "no style");
                Type(form, "FDRspTbl_TbxFFpassLvl", "100");
                // Style is left empty, and the save stops at this one message without a
                // confirmation.
                Assert.Equal(new[] { "MBX_RESP_REQEMPTY_CAPTION" }, GuiKit.AnsweringYes(() => GuiKit.Click(form, "FDRspTbl_BtnSave")));
                Assert.Equal(before, GuiKit.Masks(database).Count);
            }
        }

        [Fact]
        public void CustomFieldLabelsAreSavedAndReadBack()
        {
            IFitTestDatabase database = GuiKit.NewDatabase();
            using (CustomFieldConfig form = new CustomFieldConfig(database))
            {
                form.Show();
                GuiKit.Pump();
                Type(form, "FuserConfg_txtBxCustFieldName1", "Shift");
                Type(form, "FuserConfg_txtBxCustFieldName4", "Badge");
                // Clicked without an answering wrapper, since this save is expected to raise no
                // message box.
                GuiKit.Click(form, "FuserConfg_BtnSave");
            }
            CustomFieldRecord labels;
            Assert.True(database.GetCustomLabelConfig(out labels));
            // Compared after Trim, so padding in the stored label does not matter.
            Assert.Equal("Shift", labels.CustomLabel1.Trim());
            Assert.Equal("Badge", labels.CustomLabel4.Trim());

            // A new editor shows the stored labels.
            using (CustomFieldConfig form = new CustomFieldConfig(database))
            {
                form.Show();
                GuiKit.Pump();
                Assert.Equal("Shift", GuiKit.Get<Control>(form, "FuserConfg_txtBxCustFieldName1").Text.Trim());
            }
        }

        [Fact]
        public void CustomListEditKeepsAnItemRenamedInTheListOnExit()
        {
            using (CustomFieldConfigEdit form = new CustomFieldConfigEdit())
            {
                // The item is added before Show, so it is in place when the form loads.
                form.csLedit.AddRange(new[] { "ACME" });
                form.Show();
                GuiKit.Pump();
                // Enter on the list opens the item's edit box, Enter in the box takes the text.
                ListBox list = GuiKit.Get<ListBox>(form, "FrmUCfgEdit_LbxUserCfgData");
                // '\r' is Enter; Press sends it through OnKeyPress so the form's own KeyPress
                // handling runs as for a typed key.
                Press(list, '\r');
                TextBox box = GuiKit.Get<TextBox>(form, "editBox");
                box.Text = "ACME WEST";
                Press(box, '\r');
                // Exit asks whether to discard; No saves.
                Assert.Equal(new[] { "MBX_DISCARD_CHANGES" }, GuiKit.Answering(text => DialogResult.No, () => GuiKit.Click(form, "FrmUCfgEdit_BtnExit")));
                // Answering No to the discard question closes with DialogResult.OK, and the
                // renamed item replaces the old one in csLedit.
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(new object[] { "ACME WEST" }, form.csLedit.ToArray());
            }
        }

        private static void Press(Control control, char key)
        {
            // OnKeyPress is protected on Control, so it is reached by reflection; it raises the
            // KeyPress event the form handles.
            typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(control, new object[] { new KeyPressEventArgs(key) });
            // Pumping lets whatever the handler queued take effect before the test's next step.
            GuiKit.Pump();
        }
    }
}
