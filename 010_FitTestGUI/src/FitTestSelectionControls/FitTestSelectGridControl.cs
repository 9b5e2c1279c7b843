/*
 * Sets up the generic record selection grid for fit-test records by filling the base class's
 * column and property tables in the constructor. defaultDisplayProperties names the four columns
 * shown at first. propertyNameTranslations and propertyType list the same fourteen property paths,
 * giving each a translated heading and a value type. CreateNewDataRow then seeds each new filter
 * row with fixed defaults.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TranslationConnector;

namespace FitTestSelectionControls
{
    public class FitTestSelectGridControl : RecordSelectGridControl
    {
        private System.ComponentModel.IContainer components;

        public FitTestSelectGridControl()
        {
            InitializeComponent();

            // Each of these four paths is also a key in both tables below.
            defaultDisplayProperties = new string[] {
                "Person.LastName", "Person.FirstName", "TestDateTime", "RetestDueDate"};

            propertyNameTranslations = new Dictionary<string, string>()
        {
            {"TestDateTime", "Test Date".Translate()},
            {"RetestDueDate", "Due Date".Translate()},
            {"TestPassed", "Overall Pass".Translate()},
            {"Person.LastName", "Last Name".Translate()},
            {"Person.FirstName", "First Name".Translate()},
            {"Person.IdNumber", "ID Number".Translate()},
            {"Person.Company", "Company".Translate()},
            {"Person.Location", "Location".Translate()},
            {"Person.Note", "Note".Translate()},
            {"Person.Custom1", "Custom1".Translate()},
            {"Person.Custom2", "Custom2".Translate()},
            {"Person.Custom3", "Custom3".Translate()},
            {"Person.Custom4", "Custom4".Translate()},
            {"Mask.Description", "Respirator".Translate()},
        };

            // Holds the same fourteen keys as propertyNameTranslations, pairing each with the type
            // of its values: two DateTime, one bool and the rest string.
            propertyType = new Dictionary<string, System.Type>()
        {
            {"TestDateTime", typeof (System.DateTime)},
            {"RetestDueDate", typeof (System.DateTime)},
            {"TestPassed", typeof (bool)},
            {"Person.LastName", typeof (string)},
            {"Person.FirstName", typeof (string)},
            {"Person.IdNumber", typeof (string)},
            {"Person.Company", typeof (string)},
            {"Person.Location", typeof (string)},
            {"Person.Note", typeof (string)},
            {"Person.Custom1", typeof (string)},
            {"Person.Custom2", typeof (string)},
            {"Person.Custom3", typeof (string)},
            {"Person.Custom4", typeof (string)},
            {"Mask.Description", typeof (string)},
        };
        }

        protected override DataRow CreateNewDataRow()
        {
            DataRow dataRow = base.CreateNewDataRow();
            // Columns are set by position: property, comparison, value, and a last column left
            // empty; the property defaults to the first entry of propertyNames.
            dataRow[0] = propertyNames[0];
            dataRow[1] = "less than";
            // Today's date as text in the current culture's short date format, with no time part.
            dataRow[2] = DateTime.Now.ToShortDateString();
            dataRow[3] = string.Empty;
            return dataRow;
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FitTestSelectGridControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FitTestSelectGridControl";
            this.Size = new System.Drawing.Size(476, 140);
            this.ResumeLayout(false);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
