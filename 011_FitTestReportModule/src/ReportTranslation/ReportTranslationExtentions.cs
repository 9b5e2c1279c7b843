/*
 * Resolves report strings by checking the report-specific table first and falling back to
 * TranslationConnector's Translate only when the key is missing there; TranslateForm and Truncate
 * pass straight through to TranslationConnector.
 */
using System.Windows.Forms;
using TranslationConnector;

namespace ReportTranslation
{
    public static class ReportTranslationExtentions
    {
        public static string Translate(this string key)
        {
            string value = null;
            if (!ReportTranslationTable.Lookup(key, out value))
            {
                // On a miss, Lookup has already set value to the key, but the fallback result
                // replaces it here.
                value = TranslationExtentions.Translate(key);
            }
            return value;
        }

        public static void TranslateForm(this Control theControl)
        {
            TranslationExtentions.TranslateForm(theControl);
        }


        /// <summary>
        /// Truncate a string to specified length
        /// </summary>
        public static string Truncate(this string value, int maxLength)
        {
            return TranslationExtentions.Truncate(value, maxLength);
        }
    }
}
