/*
 * Configures the base record-selection grid for nine record properties. The constructor fills the
 * two maps that the base class reads: one from property keys to translated column labels, and one
 * from the same keys to value types. It also marks every key as a default display column. The base
 * class builds its Field choices, value editors and search criteria from these maps when the
 * control loads.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using FitTestData;
using System.Linq;
using System.Collections.Generic;
using TranslationConnector;

namespace FitTestSelectionControls
{
    [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "False Positive")]
    public class DailyCheckSelectGridControl : RecordSelectGridControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public DailyCheckSelectGridControl()
        {
            // The base constructor has already run, so the table handlers and date format exist
            // before these maps are filled. Both maps must be filled before OnLoad, when the base
            // binds the Field column to the translations.
            InitializeComponent();
            ////New readable names go in here
            this.propertyNameTranslations = new Dictionary<string,string>()
            {
                {"SN", TranslationExtentions.Translate("PortaCount S/N")},                
                {"TestDateTime", TranslationExtentions.Translate("Test Date")},
                {"MinParticleResult", TranslationExtentions.Translate("MIN_PARTICLE_RESULT")},
                {"ZeroCountResult", TranslationExtentions.Translate("ZERO_COUNT_RESULT")},
                {"MaxFFResult", TranslationExtentions.Translate("MAX_FF_RESULT")},
                {"ClassifierResult", TranslationExtentions.Translate("Classifier Result (N95)")},
                {"Ambient", TranslationExtentions.Translate("Ambient")},
                {"Sample",  TranslationExtentions.Translate("Sample")},
                {"N95Enabled", TranslationExtentions.Translate("N95")}
            };
            // The keys must match the translation keys, because the base indexes this map by
            // whatever property is chosen in the Field column. DateTime selects the date picker
            // and day-range handling, Boolean makes the value toggle on click, and String values
            // pass through as text.
            this.propertyType = new Dictionary<string, Type>()
            {
                {"SN", typeof(String)},  
                {"TestDateTime", typeof(DateTime)},  {"MinParticleResult", typeof(String)},  
                {"ZeroCountResult", typeof(String)},  {"MaxFFResult", typeof(String)}, {"ClassifierResult", typeof(string) }, 
                {"Ambient", typeof(String)},  {"Sample", typeof(String)},  {"N95Enabled", typeof(Boolean)}};
            // Every selectable property is a default, so the column list from a search is always
            // these nine keys in the map's enumeration order, and no extra column is ever
            // appended.
            this.defaultDisplayProperties = PropertyNameMap.Keys.ToArray();
        }

        [SuppressMessage("Microsoft.StyleCop.CSharp.ReadabilityRules", "SA1111:ClosingParenthesisMustBeOnLineOfLastParameter", Justification = "Reviewed. Suppression is OK here.")]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected override void Dispose(bool disposing)
        {
            // Releases this class's own container before the base class releases the one it
            // created.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
