/*
 * Lazily loads report translations from a tab-separated Unicode text file beside the executable
 * into a static ordinal dictionary, and answers lookups from it. Lookup triggers the load on first
 * use, and if the file is absent the load is retried on every later lookup.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

namespace ReportTranslation
{
    public class ReportTranslationTable
    {
        const string translationFileName = "CustomReportTranslation.txt";

        static Dictionary<String, String> stringDictionary = new Dictionary<string, string>(StringComparer.Ordinal);

        static bool TableLoaded = false;

        private ReportTranslationTable() { }

        public static bool Lookup(string key, out string value)
        {
            // Force load of the translation table
            if (!TableLoaded) { TableLoaded = LoadStringsFromFile(); }

            if (stringDictionary.TryGetValue(key, out value))
            {
                return true;
            }
            // On a miss the key itself becomes the value, so callers always get displayable text.
            value = key;
            return false;
        }

        static bool LoadStringsFromFile()
        {
            var filePath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            string fileName = string.Format("{0}{1}{2}", filePath, System.IO.Path.DirectorySeparatorChar, translationFileName);
            if (!System.IO.File.Exists(fileName))
            {
                return false;
            }
            char controlChar = '\t';    // used to separate translation and new phrases

            stringDictionary.Clear();
            string[] stringsInFile = System.IO.File.ReadAllLines(fileName, System.Text.Encoding.Unicode);

            char[] trimChars = new char[] { '"', ' ', controlChar };
            foreach (string theString in stringsInFile)
            {
                if (theString.Trim() == string.Empty) continue;

                var temp = theString.Split(controlChar);
                if (temp.Length >= 2)
                {
                    // The first tab-separated column is the key and the second is the returned
                    // text; further columns are ignored, and quotes, spaces and tabs are trimmed
                    // from both ends.
                    var translation = temp[0].Trim(trimChars);
                    var phrase = temp[1].Trim(trimChars);
                    // Duplicate keys keep their first occurrence, and filePath is reused here only
                    // as a throwaway out target.
                    if (!stringDictionary.TryGetValue(translation, out filePath))
                    {
                        stringDictionary.Add(translation, phrase);
                    }
                }
            }
            return true;
        }                  
    }
}
