/*
 * Configures the shared record grid to list protocols by their Name and Model properties, with a
 * translated column caption and a string type for each.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using FitTestCommon;
using TranslationConnector;

namespace FitTestSelectionControls
{
    public partial class ProtocolSelectGridControl : RecordSelectGridControl
    {
        public ProtocolSelectGridControl()
        {

            // The same two keys appear in all three collections, and they are filled before
            // InitializeComponent runs.
            defaultDisplayProperties = new String[] { @"Name", @"Model"};

            propertyNameTranslations = new Dictionary<string, string>()
            {
                { @"Name", @"Protocol".Translate() },
                { @"Model", @"Model Name".Translate() }
            };

            propertyType = new Dictionary<string, Type>()
            {
                { @"Name", typeof(string)},
                { @"Model", typeof(string) }
            };
            
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }
    }
}
