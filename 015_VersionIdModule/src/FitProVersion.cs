using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace VersionIdModule
{
    public class FitProVersion
    {
        /// <summary>
        /// Get string representing version
        /// </summary>
        /// <param name="show4thDigit">Show or suppress 4th digit, which contvrs the microsecond part of the date.</param>
        /// <returns>a string defining the version</returns>
        public static
        string VersionInformation(bool show4thDigit=false)
        {
            Assembly assy = Assembly.GetAssembly(typeof(FitProVersion));
            Version v = assy.GetName().Version;
            string vInfo;
            if(!show4thDigit)
            {
                vInfo = string.Format("{0}.{1}.{2}",v.Major, v.Minor, v.Build);
            }
            else
            {
                vInfo = string.Format("{0}.{1}.{2}.{3}",v.Major, v.Minor, v.Build, v.Revision);
            }
            return vInfo;

        }

        /// <summary>
        /// Get the date/time the build of this assembly was compiled. Returns result as a string.
        /// </summary>
        /// <returns>the build date/time as a string</returns>
        public static string BuildDateTime()
        {
            string resourceName = "VersionIdModule.Resources.BuildDate.txt";
            Assembly assy = Assembly.GetAssembly(typeof(FitProVersion));
            string dt;
            try
            {
                // GetManifestResourceStream returns null for an unknown name; the StreamReader
                // then throws and the catch supplies the fallback text.
                using (Stream resourceFileStream = assy.GetManifestResourceStream(resourceName))
                {
                    using (StreamReader reader = new StreamReader(resourceFileStream))
                    {
                        dt = reader.ReadToEnd();
                    }
                }
            }
            catch (Exception )
            {
                dt = "Unknown build information";
            }
            // The resource text is parsed with en-US rules, so month and day order follow US
            // conventions regardless of the machine's culture.
            CultureInfo cInfo = CultureInfo.CreateSpecificCulture("en-US");
            DateTime dtime;
            // If the resource is missing or unparsable, TryParse leaves dtime at
            // DateTime.MinValue, so the result is "01-Jan-0001" rather than the fallback text.
            DateTime.TryParse(dt, cInfo, DateTimeStyles.AssumeLocal,out dtime);
            return
                dtime.ToString("dd-MMM-yyyy");
        }

        /// <summary>
        /// Return a string containing a list of DLLs used in FitPro. This requires that 
        /// all the DLLs are in the same directory as the FitPro executable or any executable 
        /// that uses this class.
        /// </summary>
        /// <returns>A string </returns>
        public static string DllInformation()
        {
            //This code does not work for assemblies loaded into a context different
            // that the context of the calling assembly. There is no support
            // at present for that.
            List<string> toProcess = new List<string>();
            // not FileVersionInfo.GetVersionInfo(NameOfExecutable()) 
            // because that uses absolutely from the location of the executable, 
            // AKA. "c:\\FitPro_GUIapp/FitPro.exe" 
            //and FileVersionInfo.GetVersionInfo(name)considers the name relative to 
            // the directory from whence the command was issued, AKA. 
            // "C:\Users\<user>\AppData\Local\Temp\<guid>\FitPro.exe"
            toProcess.AddRange(System.IO.Directory.GetFiles(".", "FitPro.exe"));
            // Paths are relative to the current working directory, not the executable's folder, so
            // the list depends on where the process was started.
            toProcess.AddRange(System.IO.Directory.GetFiles(".", "*.dll"));
            StringBuilder moduleList = new StringBuilder();
            FileVersionInfo fvinfo;
            foreach (string nm in toProcess)
            {
                try
                {
                    fvinfo = FileVersionInfo.GetVersionInfo(nm);
                    // Only files whose CompanyName contains the maker's name are listed; this
                    // module itself is excluded by its InternalName.
                    if (!string.IsNullOrEmpty(fvinfo.CompanyName)
                        && fvinfo.CompanyName.Contains("TELDEVIA")
                        &&
                        fvinfo.InternalName != "VersionIdModule.dll"
                        )
                    {

                        moduleList.AppendFormat("    {0}, {1}\n", fvinfo.InternalName, fvinfo.FileVersion);
                    }
                }
                catch (Exception)
                {
                }
            }
            return moduleList.ToString();
        }


    }
}
