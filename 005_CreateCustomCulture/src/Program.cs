/*
 * Registers a user custom culture named en-US24HR, copied from the en-US culture and US region but
 * with 24-hour time patterns, unless a custom culture of that name already exists. Any existing
 * en-US24HR.nlp file in the Windows Globalization folder is first renamed to a free numbered .tmp
 * name.
 */
using System;
using System.Globalization;
using System.IO;

namespace CreateCustomCulture
{
    class Program
    {
        static void Main(string[] args)
        {
            CreateEnglish24HourCulture();
        }
        static void CreateEnglish24HourCulture()
        {
            // Check to see if culture already exists.
            CultureInfo[] Cultures =
              CultureInfo.GetCultures(CultureTypes.UserCustomCulture);
            // Registering a name that is already registered throws, so finding a match ends the
            // method.
            foreach (CultureInfo customCi in Cultures)
            {
                if (customCi.Name == "en-US24HR")
                    return;
            }

            // Get the name of the customization file.
            string customizationPath = 
              Path.Combine(System.Environment.GetEnvironmentVariable("windir"), "Globalization");

            string fileName = Path.Combine(customizationPath, "en-US24HR.nlp");
            if (File.Exists(fileName))
            {
                // Create an available name to move the customization data file.
                string saveFileName;
                int hi = 0;
                // Tries en-US24HR.tmp0, .tmp1 and so on, stopping at the first name not present;
                // if only .tmp0 exists, the file moves to en-US24HR.tmp1.
                while (true)
                {
                    saveFileName = Path.Combine(customizationPath,
                      Path.GetFileNameWithoutExtension(fileName) +
                            ".tmp" + hi.ToString());
                    if (File.Exists(saveFileName))
                    {
                        hi++;
                        // This break is reached only if incrementing hi overflows to a negative
                        // value.
                        if (!(hi > 0))
                            break;
                    }
                    else 
                        break;
                }
                File.Move(fileName, saveFileName);
            }

            // Populate a CultureAndRegionInfoBuilder object.
            CultureAndRegionInfoBuilder en_US24HR;
            en_US24HR =
              new CultureAndRegionInfoBuilder("en-US24HR",
              CultureAndRegionModifiers.None);
            CultureInfo ciEnglish = new CultureInfo("en-US");
            // The culture and region data are loaded first so that the pattern assignments below
            // replace the copied en-US values.
            en_US24HR.LoadDataFromCultureInfo(ciEnglish);
            RegionInfo riEnglish = new RegionInfo("US");
            en_US24HR.LoadDataFromRegionInfo(riEnglish);
            en_US24HR.GregorianDateTimeFormat.FullDateTimePattern =
              "dddd,MMMM dd,yyyy HH:mm:ss";
            // HH gives hours 00 to 23, so 3:05:09 PM is shown as 15:05:09.
            en_US24HR.GregorianDateTimeFormat.LongTimePattern = "HH:mm:ss";
            en_US24HR.GregorianDateTimeFormat.ShortTimePattern = "HH:mm";
            // Registering saves the culture so that later processes can create it by name.
            en_US24HR.Register();
        }
    }
}
