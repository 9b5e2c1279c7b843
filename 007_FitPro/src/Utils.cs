using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
using FitTestData;


namespace FitPro
{
    public sealed class Utils
    {
        public static Utils instance = new Utils();

        public Utils()
        {

        }

        //Create an object that we can pass to the language translation library to format doubles.
        private IFormatProvider ciNumFormat = new System.Globalization.CultureInfo("en-US");
        
        //Possibly obsolete
        public void RemoveNonDigits(ref string strText)
        {
            if (strText == string.Empty)
                return;

            for (int i = 0; i < strText.Length; ++i)
            {
                if (char.IsDigit(strText, i) == false)
                {
                    // Everything from the first non-digit onward is dropped. For example, "12a34"
                    // gives "12".
                    strText = strText.Remove(i);
                    break;
                }
            }
        }

        public void MakeReadyForHTML(ref string strText)
        {
            strText = strText.Replace("&", "AND");
        }

        public string DT_AddOneSecond(string strTestDate)
        {
            string strDate = string.Empty;
            string hrDateString;
            string minDateString;
            string secDateString;
            string strTime = string.Empty;

            char[] separator = new[] { ' ' };
            // Input must be exactly "date time" with one space. For example, "01/02/2020 23:59:59"
            // gives "01/02/2020 24:00:00", since hour 24 is kept and only hours above 24 wrap to
            // 0. The date is never advanced.
            string[] dates = strTestDate.Split(separator);

            if (dates.GetLength(0) == 2)
            {
                strDate = dates[0];
                strTime = dates[1];
            }
            else
            {
                return "";
            }

            char[] input = new[] { ':' };
            string[] time = strTime.Split(input);

            if (time.GetLength(0) == 3)
            {
                hrDateString = time[0];
                minDateString = time[1];
                secDateString = time[2];
            }
            else
            {
                return "";
            }

            if (hrDateString == null || minDateString == null || secDateString == null)
                return "";

            int hrDate = 0;
            int minDate = 0;
            int secDate = 0;

            try
            {
                hrDate = Convert.ToInt32(hrDateString);
                minDate = Convert.ToInt32(minDateString);
                secDate = Convert.ToInt32(secDateString);
            }
            catch (Exception ex)
            {
                string strError = ex.Message;
                return "";
            }

            ++secDate; //Increment seconds for next start time
            if (secDate > 59)
            {
                secDate = 0;
                ++minDate; //Increment minute for next start time becstart second time was max (59 + 1 = 60)
            }

            if (minDate > 59)
            {
                minDate = 0;
                ++hrDate; //Increment minute for next start time becstart second time was max (59 + 1 = 60)
            }

            if (hrDate > 24)
            {
                hrDate = 0;
            }

            string output = string.Empty;
            string adjustedTime = string.Empty;

            try
            {
                adjustedTime = String.Format("{0}:{1}:{2}", hrDate.ToString("D2"), minDate.ToString("D2"), secDate.ToString("D2"));
                output = String.Format("{0} {1}", strDate, adjustedTime);
            }
            catch (Exception ex)
            {
                string strError = ex.Message;
                return "";
            }

            return output;
        }

        public string GetDefaultPrinterName()
        {
            Microsoft.Win32.RegistryKey key = null;
            const string registryPath = @"Software\Microsoft\Windows NT\CurrentVersion\Windows";
            bool boolWritePermissions = false;  

            key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(registryPath, boolWritePermissions);
            // Throws when the key is missing. The value is the raw Device string, not only the
            // printer name.
            String val = (String)key.GetValue("Device", "", Microsoft.Win32.RegistryValueOptions.None);
            
            return val;
        }

       
        public bool HasSQLDatabaseExt(string strFileName)
        {
            if (string.IsNullOrEmpty(strFileName))
                return false;

            // The match is ordinal and case-sensitive, and can be anywhere in the name.
            int index = strFileName.IndexOf(".mdf");

            if (index == -1)
                return false;

            return true;
        }

        public string GetFileNameWithoutPathOrExt(string strFilePathname)
        {
            string strFileName = "";

            if (string.IsNullOrEmpty(strFilePathname))
            {
                return strFileName;
            }

            int nPos = strFilePathname.LastIndexOf("\\");
            if (nPos != -1)
            {
                strFileName = strFilePathname.Substring(nPos + 1);
            }

            // Everything from the first dot is dropped. For example, "a.b.mdf" gives "a".
            nPos = strFileName.IndexOf(".");
            if (nPos != -1)
            {
                strFileName = strFileName.Substring(0, nPos);
            }
            return strFileName;
        }

        /*
         * Function: IsNumber
         * 
         * Description: This function parses the input to determine if any of the 
         * digits within the input strings are not numbers. If any of the characters within the
         * string are not a number or a decimal, then the function fails and returns false.
         */
        public bool IsNumber(string strNumber)
        {
            if (strNumber == string.Empty)
            {
                return false;
            }

            // Commas and dots are accepted in any number and position, so "1.,2" counts as a
            // number.
            foreach (char ch in strNumber)
            {
                if (char.IsDigit(ch) == false && ch != '.' && ch != ',')
                {
                    return false;
                }
            }
            return true;
        }

        /*
         * Function: CreateEnglish24HourCulture()
         * 
         * Description: This function is used to create a custom user culture.
         * This culture is required for SQL to log in the correct time format for the SQL
         * query performed on the test_result table. If the time is not in this format, the test_result table
         * cannot be decoded correctly and the test will not be shown in the detail criteria.
         */
        public void CreateEnglish24HourCulture()
        {
            // Registration is skipped when a user culture with this name already exists, because
            // Register fails for a name that is already registered.
            CultureInfo[] cultures = CultureInfo.GetCultures(CultureTypes.UserCustomCulture);

             //If we created the culture before, don't create it agail
            foreach (CultureInfo ci in cultures)
            {
                if (ci.Name == "en-US24HR")
                    return;
            }

            //Get %windir% variable require to find the path to the CustomCulture file required to load the culture
            string strPathToFile = System.IO.Path.Combine(Environment.GetEnvironmentVariable("windir"), "Globalization");

            //Get the full path to file require to create this culture if it exists
            string strFileName = System.IO.Path.Combine(strPathToFile, "en-US24HR.nlp");

            /* If the file exists rename it. We want to be sure the files C/C properly so regeneration of the file is required and this little hack helps us do that */
            if (File.Exists(strFileName))
            {
                // Any earlier culture file is renamed to the first free name, .tmp0, .tmp1 and so
                // on, so Register writes a new file.
                int nIndex = 0;
                string strFileTempName;
                do
                {
                    strFileTempName = System.IO.Path.Combine(strPathToFile, System.IO.Path.GetFileNameWithoutExtension(strFileName) + ".tmp" + nIndex);
                    if (!File.Exists(strFileTempName))
                    {
                        break;
                    }
                    nIndex++;
                } while (nIndex > 0);
                File.Move(strFileName, strFileTempName);  //Rename File

            }//if (File.Exists(strFileName))

            CultureAndRegionInfoBuilder cib = null;
            cib = new CultureAndRegionInfoBuilder("en-US24HR", CultureAndRegionModifiers.None);
            CultureInfo ciEng = new CultureInfo("en-US");
            cib.LoadDataFromCultureInfo(ciEng);

            // Region data is loaded after culture data. Only the time patterns are then changed,
            // to a 24-hour clock.
            RegionInfo riEng = new RegionInfo("US");
            cib.LoadDataFromRegionInfo(riEng);

            //Generate the full date string by calling the override from DateTimeFormatInfo API
            cib.GregorianDateTimeFormat.FullDateTimePattern = "dddd,MMMM dd,yyyy HH:mm:ss";

            //Change the short and long times for the culture
            cib.GregorianDateTimeFormat.LongTimePattern = "HH:mm:ss";
            cib.GregorianDateTimeFormat.ShortTimePattern = "HH:mm";

            // Register writes under %windir%\Globalization and needs administrative rights.
            cib.Register();
        }


        //Format the Fit Factor number to make sense to a human.  If no value present, display an empty string
        public string FormatFitFactor(string ffValue, bool N95present)
        {
            string resultString = string.Empty;
            if (ffValue != null && ffValue.Trim() != string.Empty)
            {

                IFormatProvider ciNumFormat = new System.Globalization.CultureInfo("en-US");
                double localValue = 0;
                // The value is parsed with en-US rules, so "1,234.5" reads as 1234.5. Text that
                // cannot be parsed gives an empty string.
                if (double.TryParse(ffValue, System.Globalization.NumberStyles.Number, ciNumFormat, out localValue))
                {
                    resultString = FormatFitFactor(localValue, N95present);
                }
            }
            return resultString;
        }
        public string FormatFitFactor(double ffValue, bool N95present)
        {
            // Values above 999000.875 are capped at 999000. For example, 1.2e6 gives "999000".
            if (ffValue > FitProConstants.MAX_DISP_FF)
                ffValue = FitProConstants.MAX_DISP_FF_PASSLVL;

            string strTemp;

            // Values under 10 are cut, not rounded, to one decimal place. For example, 9.99 gives
            // "9.9" instead of "10.0".
            if (ffValue < 10.0)   //need to play truncation game to make calculation worse.
            {
                ffValue *= 10;
                ffValue = Math.Truncate(ffValue);
                ffValue /= 10;

                strTemp = ffValue.ToString("f1");
            }
            else
            {
                // Values of 10 and above drop their fraction. For example, 123.9 gives "123". With
                // N95present, anything over 200 is shown as "200+".
                int myInt = (int)Math.Truncate(ffValue);
                strTemp = myInt.ToString("f0");
                if (N95present && myInt > 200)
                {
                    strTemp = "200+";
                }
            }
            return strTemp;
        }


        /*
         * Function: Significant3digits
         * 
         * Description: All FitTest reports are required to have the significant 3 digits rule. The 
         * FitTest application calculates a number with decimal precision. The associated
         * number is converted to a significant number of digits and assigned to report values. For
         * example, the number 123.33333 would be converted to 123 whereas 2.133333 would be converted to
         * 2.1. In cases where the value is greater than 999000, the value is limited to 999000 to prevent
         * the user from having to support FitFactors greater than 1,000,000. 
         */
        public string Significant3digits(string ConcValue)
        {
            // The value is parsed with en-US rules whatever the thread culture is. Bad input
            // throws FormatException.
            double newVal = Convert.ToDouble(ConcValue, ciNumFormat);
            return Significant3digits(newVal);
        }
        public string Significant3digits(double ConcValue)
        {
            if (ConcValue > 999000.875)
                ConcValue = 999000;

            string strTemp;

            // Same truncation as FormatFitFactor. For example, 2.1333 gives "2.1" and 123.33 gives
            // "123".
            if (ConcValue < 10.0)
            {
                ConcValue *= 10;
                ConcValue = Math.Truncate(ConcValue);
                ConcValue /= 10;
                strTemp = ConcValue.ToString("f1");
            }
            else
            {
                strTemp = ((int)Math.Truncate(ConcValue)).ToString("f0");
            }
            return strTemp;
        }


        /*
         * Function : RemoveReservedCharacters
         * 
         * Description: This function applies quality control to the file path to be 
         * used by the qualitative ReportGUI. All reserved characters are eliminate
         * and extra '.' are eliminated. The last .xx file extension is maintained.
         */
        public string RemoveReservedCharacters(string strFilePath)
        {
            string newString = strFilePath;
            int index = -1;

            if (string.IsNullOrEmpty(strFilePath)) 
                return strFilePath;

            // Each invalid path character is removed only once, at its first position. This result
            // is replaced further down by the file-name part.
            foreach (char strChar in Path.GetInvalidPathChars())
            {                
                index = newString.IndexOf(strChar);
                if (index != -1)
                {
                    newString = newString.Remove(index, 1);
                }
            }

            string strFileName = "";
            string strDirOnly = "";
            // Only the part after the last backslash is cleaned. The directory is put back
            // unchanged.
            int nPos = strFilePath.LastIndexOf("\\");

            //Seperate dir and file name
            if (nPos != -1)
            {
                strFileName = strFilePath.Substring(nPos + 1);
                strDirOnly = strFilePath.Substring(0, nPos);
            }
            else
            {
                strFileName = strFilePath;
            }

            newString = strFileName;
            int count = 0;

            //Remove invalid characters
            foreach (char strChar in newString)
            {
                index = -1;

                //Allow '\', Allow ':' Allow '.' Allow '_' Allow Letters and Digits
                if (strChar != '\\' && strChar != ':' && strChar != '.' && strChar != '_' && char.IsLetterOrDigit(strChar) == false)
                {                    
                    index = newString.IndexOf(strChar);
                }

                //Found an invalid character
                if (index != -1)
                {
                    newString = newString.Remove(index, 1);
                }
            }

            foreach (char strChar in newString)
            {
                index = -1;

                //Remove ':' characters
                if (strChar == ':' )
                {
                    index = newString.IndexOf(strChar);
                }

                //Found an invalid character
                if (index != -1)
                {
                    newString = newString.Remove(index, 1);
                }

            }

            //Remove extra '.' until we reach one '.'
            foreach (char strChar in newString)
            {
                index = -1;
                if (strChar == '.')
                {
                    ++count;  //Count the number of '.' characters
                }
                if (count > 1) //More than one found: eliminate extraneous ones
                {
                    index = newString.IndexOf(strChar);
                    if (index != -1)
                    {
                        newString = newString.Remove(index, 1);
                        --count;
                    }
                }
            }
            index = -1;
            // Leading digits are removed. For example, "12ab.pdf" gives "ab.pdf".
            while (index + 1 < newString.Length && char.IsDigit(newString[index + 1]) == true)  //Eliminate numeric characters to the left of the first period
            {
                newString = newString.Remove(index + 1, 1);
            }
            string final = "";

            if (nPos != -1)
            {
                final = String.Format("{0}\\{1}", strDirOnly, newString);
            }
            else
            {
                final = newString;
            }

            return final;
        }



    } //end class

}//end namespace
