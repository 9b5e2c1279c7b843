/*
 * Sets up a record-selection grid for masks by filling three tables inherited from
 * RecordSelectGridControl before running the designer layout. The tables give the default columns,
 * translated header text and each property's value type, all keyed by property name.
 */
using System;
using System.Collections.Generic;
using TranslationConnector;

namespace FitTestSelectionControls
{
    public partial class MaskSelectGridControl : RecordSelectGridControl
    {
        public MaskSelectGridControl()
        {
            // Only these three are shown by default; the other keys exist just in the tables
            // below.
            defaultDisplayProperties = new string[] { "Description", "N95Class", "PassLevel" };

            // Keys stay untranslated, so PassLevel shows as translated "Pass Level" and N95Class
            // as "N95".
            propertyNameTranslations = new Dictionary<string, string>()
            {
                { "Manufacturer", "Manufacturer".Translate() },
                { "Model", "Model".Translate() },
                { "Style", "Style".Translate() },
                { "Approval", "Approval".Translate() },
                { "PassLevel", "Pass Level".Translate() },
                { "Description", "Description".Translate() },
                { "N95Class", "N95".Translate() }
            };

            // N95Class is the only bool; every other property is a string.
            propertyType = new Dictionary<string, Type>()
            {
                { "Manufacturer", typeof(string) },
                { "Model", typeof(string) },
                { "Style", typeof(string) },
                { "Approval", typeof(string) },
                { "PassLevel", typeof(string) },
                { "Description", typeof(string) },
                { "N95Class", typeof(bool) }
            };

            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }
    }
}
