using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.IO;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using QuabeLix;

namespace QuabeLix
{
    public class TeldeviaStringDBManager: Component
    {
        #region class members
        private readonly string defaultLanguageName = "English";
        private readonly string defaultLocaleName = "en-EN";

        string[] languageName;
        string[] localeName;
        int languageCount;

        bool languageFileLoaded;
        string[] keyList;
        /// <summary>
        /// Static field initializers run before instance ones, so every new instance starts with
        /// the shared global selection.
        /// </summary>
        int languageCode = globalLanguageSelection;   //default language is first in the list (index = 0)

        //Get property types with select properties w/ Public get and set
        static readonly string[] translatableProperty = { "Text", "ToolTipText" };   //A list of properties allowed for translation
        
        //Dictionary
        Dictionary<string, string> mnemonicDictionary = new Dictionary<string, string>(StringComparer.Ordinal); //Key to the string of the selected language
        Dictionary<string, string> stringDictionary = new Dictionary<string,string>(StringComparer.Ordinal);

        List<ObjectTranslationInfo> persistentListOfObjectsToTranslate = new List<ObjectTranslationInfo>();

        static int globalLanguageSelection = 0; //Global selection used to Create/Update language preference for components that don't use the Property Grid

        //File name
        string translationFileName = "xlation.data.tbl";
        #endregion

        #region constructor
        public TeldeviaStringDBManager()
        {
            // The language column is chosen at construction time and again each time the language
            // is set, since only one language is held in memory.
            LoadStringsFromFile(languageCode);
        }
        #endregion

        #region properties
        [Description("Name of the translation language file")]
        [Category("TeldeviaStringDBManager")]
        [Editor(typeof(FileNameEditor), typeof(UITypeEditor))]
        [DefaultValue("")]
        public string TranslationFileName
        {
            get { return translationFileName; }
            set { translationFileName = value; }
        }
        #endregion

        #region public api
        //Use this function to format a multi-line TextBox after or prior to translation
        public string TranslateDelimited(string text)
        {
            return text;
        }

        // These are the newer API methods 
        public Boolean Add(Object obj)
        {
            // The list only grows. Adding the same form twice records its controls twice.
            ListObjects(obj, ref persistentListOfObjectsToTranslate);
            UpdateStrings();

            return true;
        }


        public Boolean CaseSensitive
        {
            get { return true; }
            set { return; }    // default is true.
        }

        public int LanguageIdx
        {
            get { return languageCode; }
            set { languageCode = value; }
        }

        public Boolean SkipWhiteSpace
        {
            get { return true; }
            set { return; }   //default should be true so test path won't break in case this is turned off in the future.
        }

        public string GetAbsoluteString(int lan, int ids)
        {
            //OLD function:  This function was obsolete in the old DBManager.
            throw new Exception("Not implemented");
        }

        public int GetLanguageCode(int index)
        {
            return languageCode;  //current language
        }

        public int GetLanguageCodeStr(int index, ref string lanCodeStr)
        {
            int rc = 0;

            // With no file loaded, lanCodeStr is left unchanged and 0 is returned.
            if (languageName != null)
            {
                if (index < languageName.Length)
                {
                    lanCodeStr = languageName[index];
                    rc = index;
                }
                else  //default code
                {
                    lanCodeStr = languageName[languageCode];
                    rc = languageCode;
                }
            }

            return rc;
        }

        public string GetLanguageName(int lanCode)
        {
            return GetLanguageNameByIndex(lanCode);
        }

        //Used to get the language name from the indicated language index.  The index is zero origin (first language is zero)
        public string GetLanguageNameByIndex(int lanIndex)
        {
            string lanCodeStr = string.Empty;
            // Requires a loaded file, because languageName is null until then. A negative index
            // throws.
            if (lanIndex < languageName.Length)
            {
                lanCodeStr = languageName[lanIndex];
            }
            else  //default code
            {
                lanCodeStr = languageName[languageCode];
            }

            return lanCodeStr;
        }

        public int GetNumLanguages()
        {
            return languageName.Length;
        }

        public int GetNumStrings()
        {
            throw new Exception("Not implemented");
        }

        public string GetString(int ids)
        {
            string theString = string.Empty;
            // ids indexes the loaded rows directly. If no file was ever loaded, keyList is null
            // and this throws. Past the end it throws IndexOutOfRange.
            string key = keyList[ids];

            if (!languageFileLoaded || !mnemonicDictionary.TryGetValue(key, out theString))
            {
                theString = ids.ToString();
            }

            return theString;
        }
        //Does the dictionary have the specified key
        public string GetString(string key)
        {
            string value;

            if (DictionariesTryGetValue(key, out value))
            {
                return value;
            }
            else
            {
                return key;
            }
        }

        public bool DictionariesTryGetValue(string key, out string value)
        {
            string theString;
            value = string.Empty;
            bool rc = false;

            // Lookup order: first the text as a key, then the text as first-language text mapped
            // back to its key. For example, if the key "IDS_OK" has "OK" in column 1 and "Ja" in
            // the selected column, both "IDS_OK" and "OK" resolve to "Ja".
            if (mnemonicDictionary.TryGetValue(key, out theString))  
            {
                value = theString;    //updated language translation
                rc = true;
            }
            else if (stringDictionary.TryGetValue(key, out theString))
            {
                if (mnemonicDictionary.TryGetValue(theString, out value))
                {
                    rc = true;
                }
                else
                {
                    // On a miss, the input text itself comes back while the method returns false,
                    // so callers can show the untranslated text.
                    value = key;
                    rc = false;
                }
            }
            else  //Not found in translation, but display it.
            {
                value = key;
                rc = false;
            }
            return rc;
        }


        public Boolean Initialize()
        {
            return true;
        }

        protected void OnLanguageChanged()
        {
            return;
        }

        public Boolean SetCurrentLanguage(int lanCode)
        {
            return SetCurrentLanguageByIndex(lanCode);
        }

        //Used to set the current language index (i.e. the language to be displayed when the UpdateStrings() method is called)
        //This function should be used before the UpdateString() method is called.
        //Versions 3.0 and later use a zero-origin language index (English is zero index)
        public Boolean SetCurrentLanguageByIndex(int lanIndex)
        {
            // No range check is made here. An index past the file's columns finds no strings
            // when the file is read.
            languageCode = lanIndex;

            //Load the language files.
            //This way SetCurrentLanguage(new language); UpdateForms();
            //will load the new language before updating the forms.
            LoadStringsFromFile(languageCode);
            UpdateStrings();

            return true;
        }

        public bool UpdateStrings()
        {
            UpdateStringsFromObjectDictionary(persistentListOfObjectsToTranslate);

            return true;
        }
        #endregion

        #region other public api
        /// <param name="form">The parent form.</param>
        public void AddAndUpdateStrings(Control form, Boolean caseSensitive, int languageCode)
        {
            CaseSensitive = true;
            Add(form);
            // SetCurrentLanguageByIndex already calls UpdateStrings, so the form is updated twice.
            SetCurrentLanguageByIndex(languageCode);
            UpdateStrings();
        }
        /// <param name="form">The parent form.</param>
        public bool UpdateStringsOneTime(Control form, Boolean caseSensitive, int languageCode)
        {
            CaseSensitive = true;
            SetCurrentLanguageByIndex(languageCode);
            // A temporary list is used, so these objects are translated once and are not kept for
            // later language changes.
            List<ObjectTranslationInfo> listOfObjectsToTranslate = new List<ObjectTranslationInfo>();
            ListObjects(form, ref listOfObjectsToTranslate);
            UpdateStringsFromObjectDictionary(listOfObjectsToTranslate);
            listOfObjectsToTranslate.Clear();

            return true;
        }

        /// <summary>
        /// Used to get the language name from the indicated language index.  The index is zero origin (first language is zero)
        /// </summary>
        /// <returns>language code (i.e. English)</returns>
        public string LanguageName(int languageIndex)
        {
            string resultString;

            if (languageIndex < languageName.Length)
            {
                resultString = languageName[languageIndex];
            }
            else if(languageName.Length > 0)  //default code
            {
                resultString = languageName[0];
            }
            else
            {
                resultString = defaultLanguageName; 
            }


            // Only the part before the first space or hyphen is kept. For example, "English - US"
            // gives "English".
            String[] s = resultString.Split(' ', '-');
            return s[0];
        }

        /// <summary>
        /// Used to get the locale from the indicated language index.  The index is zero origin (first language is zero)
        /// </summary>
        /// <returns>locale string (i.e. en-EN)</returns>
        public string GetLocaleString(int languageCode)
        {
            string resultString;
            // Index 0 falls through to the first locale anyway, so the result is the same.
            if (languageCode > 0 && languageCode < localeName.Length)
            {
                resultString = localeName[languageCode];
            }
            else if (localeName.Length > 0)  //default code
            {
                resultString = localeName[0];
            }
            else
            {
                resultString = defaultLocaleName;
            }

            return resultString;
        }
        #endregion

        #region inner working functions
        private void UpdateStringsFromObjectDictionary(List<ObjectTranslationInfo> listOfObjectsToTranslate)
        {

            foreach (ObjectTranslationInfo objectInfo in listOfObjectsToTranslate)
            {
                string translatedKeyString;
                if ( languageFileLoaded &&  DictionariesTryGetValue(objectInfo.ObjectKey, out translatedKeyString) )
                {
                    // The property is set by name through reflection. ObjectKey keeps the text
                    // captured when the object was listed, so the language can be switched again
                    // and again without losing the original key.
                    objectInfo.ObjectReference.GetType().GetProperty(objectInfo.PropertyName).SetValue(objectInfo.ObjectReference, translatedKeyString, null);
                }
            }
        }

        private void ListObjects(Object theControl, ref List<ObjectTranslationInfo> listOfObjectsToTranslate)
        {
            Type controlType = theControl.GetType();

            foreach( String propertyName in translatableProperty)
            {
                //Does the object have the specified property name (if not, the control is most likely not of interest to this routine.
                if (controlType.GetProperty(propertyName) != null)
                {
                    PropertyInfo pi = controlType.GetProperty("Name");

                    if (pi != null)
                    {
                        Object nameObject = pi.GetValue(theControl, null);
                        if (nameObject != null)
                        {
                        
                            String controlPropertyObject = (String)controlType.GetProperty(propertyName).GetValue(theControl, null);

                            //Can we find this property name in the translation dictionary?
                            string translatedKeyString;
                            // Only properties that have a translation at listing time are
                            // recorded, so objects added before a file is loaded are never
                            // translated later.
                            if (languageFileLoaded && controlPropertyObject != null && DictionariesTryGetValue(controlPropertyObject, out translatedKeyString)) 
                            {
                                listOfObjectsToTranslate.Add(new ObjectTranslationInfo(theControl, controlPropertyObject, propertyName));
                            }
                        }
                    }
                }
            }

            //If it's a web browser, we have to handle it separately.
            //We can skip this class and move on without incident.
            if (theControl.GetType().Name != "AxWebBrowser")   //if this object is not "AxHostWebBrowser" then we need to process all it's child objects
            {
                try
                {
                    PropertyInfo[] childControls = theControl.GetType().GetProperties();

                    foreach (var childControlPropertyInfo in childControls)
                    {
                        if (childControlPropertyInfo.GetIndexParameters().Length == 0)
                        {
                            // A getter that throws ends the whole child walk for this object,
                            // because the catch sits outside the loop.
                            var controlsEnumerable = childControlPropertyInfo.GetValue(theControl, null);
                            if (controlsEnumerable is System.Collections.IEnumerable)
                            {
                                foreach (var childControl in (System.Collections.IEnumerable)controlsEnumerable)
                                {
                                    ListObjects(childControl, ref listOfObjectsToTranslate);
                                }
                            }
                        }
                    }
                }
                catch (System.Reflection.TargetInvocationException)
                {
                }
            }
        }//end ListObjects()  


        private bool LoadStringsFromFile(int languageIndex)
        {
            string projectRootFileName = Path.GetDirectoryName(Application.ExecutablePath);
            string filePathname = string.Format("{0}{1}{2}", projectRootFileName, Path.DirectorySeparatorChar, translationFileName);

            // If the file is missing, the dictionaries and arrays from any earlier load are kept
            // as they were, and languageFileLoaded keeps its value.
            if (!File.Exists(filePathname))
            {
                return false;  //No translation
            }

            // Both dictionaries are rebuilt for the selected language on every load, because only
            // that language's column is stored.
            stringDictionary.Clear();
            mnemonicDictionary.Clear();

            languageCount = 0;

            string[] lines = File.ReadAllLines(filePathname, System.Text.Encoding.Unicode);   //Old 2.x code used System.Text.Encoding.Unicode
            char[] StringTableTrimChars = { '\"', ' ', '\t' };
            int state = 0;
            keyList = new string[lines.Length];
            // The first two non-blank rows with at least two tab-separated cells hold language
            // names and locales; every later such row is a string entry, and its entry number is
            // the count of rows before it minus this offset.
            int rowOffset = 2;   //Language Names, Locales 
            int i = 0;

            // Blank lines, and lines with fewer than two tab-separated cells, are skipped without
            // advancing the row count, so they never use up a key slot or shift later entries.
            foreach (string line in lines)
            {
                if (line.Trim() != string.Empty)
                {
                    String[] stringsSeparatedByTab = line.Split('\t');

                    if (stringsSeparatedByTab.Length >= 2)
                    {
                        switch (state)
                        {
                            // Column 0 of the header row is a label. Language names begin in
                            // column 1, so language index 0 maps to column 1.
                            case 0:  /* LANGUAGE NAME */

                                languageName = new string[stringsSeparatedByTab.Length - 1];
                                i = 1;
                                for (; i < stringsSeparatedByTab.Length; i++)
                                {
                                    if (stringsSeparatedByTab[i].Trim() == string.Empty)
                                    {
                                        break;
                                    }
                                    languageName[i - 1] = stringsSeparatedByTab[i].Trim(StringTableTrimChars);
                                }

                                // Reading stops at the first empty cell, so trailing tabs leave no
                                // empty names. For example, "Lang\tEnglish\tDeutsch\t\t" gives i =
                                // 3 and two names.
                                Array.Resize(ref languageName, i - 1);
                                languageCount = languageName.Length;
                                break;
                            case 1:  /* LANGUAGE LOCALE */	
                                localeName = new string[stringsSeparatedByTab.Length - 1];
                                i = 1;
                                for (; i < stringsSeparatedByTab.Length; i++)
                                {
                                    if (stringsSeparatedByTab[i].Trim() == string.Empty)
                                    {
                                        break;
                                    }
                                    localeName[i - 1] = stringsSeparatedByTab[i].Trim(StringTableTrimChars);
                                }

                                Array.Resize(ref localeName, i - 1);
                                break;

                            default:  
                                // Entry numbers start at 0 on the first string row. keyList is
                                // sized to the total line count, so it always has room for every
                                // entry.
                                int theMapId = state - rowOffset;

                                string theKeyString = stringsSeparatedByTab[0].Trim(StringTableTrimChars);
                                // The selected language's column is languageIndex + 1. A row with
                                // fewer cells than that has no string for this language. Doubled quotes
                                // ("") become a single quote.
                                string theLocaleString = null;
                                if (languageIndex + 1 < stringsSeparatedByTab.Length)
                                {
                                    theLocaleString = stringsSeparatedByTab[languageIndex + 1].Trim(StringTableTrimChars).Replace("\"\"", "\"");
                                }
                                keyList[theMapId] = theKeyString;

                                string  valueContent;
                                // When a key repeats, the first row that has it wins in both
                                // dictionaries.
                                if (theLocaleString != null && !mnemonicDictionary.TryGetValue(theKeyString, out valueContent))
                                {
                                    //It didn't already exist - add it
                                    mnemonicDictionary.Add(theKeyString, theLocaleString);
                                }

                                // Column 1 is the first language's text. Mapping it back to its
                                // key lets controls whose text is still in the first language be
                                // found and translated into any other language.
                                string theValueColumn1 = stringsSeparatedByTab[1].Trim(StringTableTrimChars).Replace("\"\"", "\"");

                                //Is it an exiting entry? (ignore it if it is)
                                if (!stringDictionary.TryGetValue(theValueColumn1, out valueContent))
                                {
                                    stringDictionary.Add(theValueColumn1, theKeyString);
                                }
                                break;
                        }
                        state++;
                    }
                }//end if more than zero

            }//end foreach line

            // Loading only counts as done when both header rows were read and at least one
            // language name exists. A file with data rows but no headers stays unloaded.
            if (languageName != null &&
                localeName != null &&
                languageCount > 0 &&
                keyList != null)
            {
                languageFileLoaded = true;
            }
            return languageFileLoaded;
        }//end LoadStringsFromFile()

        #endregion

        //Holds an object reference together with the key and the name of the property to translate
        private class ObjectTranslationInfo
        {
            public Object ObjectReference;
            public String ObjectKey;
            public String PropertyName;

            public ObjectTranslationInfo(Object objectReference, String objectKey, String propertyName)
            {
                this.ObjectReference = objectReference;
                this.ObjectKey = objectKey;
                this.PropertyName = propertyName;
            }
        }

   }//end class TeldeviaStringDBManager
}//end namespace QuabeLix
