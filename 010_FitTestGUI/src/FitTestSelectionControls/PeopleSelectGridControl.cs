/*
 * Sets up the base query grid for person records by filling three base fields: the properties
 * shown by default, a map from each property name to its translated column caption, and a map from
 * each property name to its value type. The two maps list the same twelve properties: ten strings,
 * one bool and one DateTime.
 */
using System;
using System.Collections.Generic;
using TranslationConnector;

namespace FitTestSelectionControls
{
    /// <summary>
    /// Query grid for person records. The presets of PeopleRecordSelector filter on
    /// PersonInactive and DueDate, so both are offered here.
    /// </summary>
    public class PeopleSelectGridControl : RecordSelectGridControl
    {
        public PeopleSelectGridControl()
        {
            // LastName, FirstName and IdNumber are the columns shown by default, and all three
            // also have captions and types below.
            defaultDisplayProperties = new string[] { "LastName", "FirstName", "IdNumber" };

            // Captions are translated once, when the control is built, so a later language change
            // does not relabel an existing grid.
            propertyNameTranslations = new Dictionary<string, string>()
            {
                { "LastName", "Last Name".Translate() },
                { "FirstName", "First Name".Translate() },
                { "IdNumber", "ID Number".Translate() },
                { "Company", "Company".Translate() },
                { "Location", "Location".Translate() },
                { "Note", "Note".Translate() },
                { "Custom1", "Custom1".Translate() },
                { "Custom2", "Custom2".Translate() },
                { "Custom3", "Custom3".Translate() },
                { "Custom4", "Custom4".Translate() },
                { "PersonInactive", "Inactive".Translate() },
                { "DueDate", "Due Date".Translate() }
            };

            propertyType = new Dictionary<string, Type>()
            {
                { "LastName", typeof(string) },
                { "FirstName", typeof(string) },
                { "IdNumber", typeof(string) },
                { "Company", typeof(string) },
                { "Location", typeof(string) },
                { "Note", typeof(string) },
                { "Custom1", typeof(string) },
                { "Custom2", typeof(string) },
                { "Custom3", typeof(string) },
                { "Custom4", typeof(string) },
                { "PersonInactive", typeof(bool) },
                { "DueDate", typeof(DateTime) }
            };
        }
    }
}
