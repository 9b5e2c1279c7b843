using System;
using System.Text;
using System.Reflection;

namespace FitTestData
{
    /// <summary>
    /// This class holds respirator details and the pass level. It reads from and writes to a fixed
    /// run of 8 delimited fields.
    /// </summary>
    public class MaskRecord
    {
        #region Constants

        /// <summary>  
        /// Maximum string length for the description.  
        /// (will be cast to this size if longer).
        /// </summary>  
        private const int maxDescriptionLength = 60;

        #endregion

        #region Delimited String Constants

        #region DS Constants

        /// <summary>
        /// Minimum number of data fields expected for a mask record.
        /// </summary>
        private const int dsMinFields = 8;

        /// <summary>
        /// Maximum number of data fields expected for a mask record.
        /// </summary>
        private const int dsMaxFields = 8;

        private const int dsManufacturer = 0;
        private const int dsModel = 1;
        private const int dsStyle = 2;
        private const int dsApproval = 3;
        private const int dsPassLevel = 4;
        private const int dsDescription = 5;
        private const int dsN95Class = 6;
        private const int dsAutoDescription = 7;

        #endregion

        #endregion

        #region Fields

        private string manufacturer;
        private string model;
        private string style;
        private string approval;
        /// <summary>
        /// A value of -1 means no pass level has been set. GenerateAutoDescription leaves the
        /// bracketed suffix off while it is negative.
        /// </summary>
        private int passLevel = -1;
        private string description;
        private bool n95Class;
        private bool autoDescription;

        /// <summary>  
        /// Delimiter character for CSV formatted string.  
        /// </summary>  
        private char delimiter = '\t';

        #endregion
        
        /// <summary>  
        /// Default constructor.  
        /// </summary>  
        public MaskRecord()
        {
        }

        /// <summary>  
        /// Constructor with parameters.  
        /// </summary>  
        /// <param name="delimitedString">String to populate from.</param>  
        /// <exception cref="System.ArgumentException">
        /// If input string isn't valid</exception>
        public MaskRecord(string delimitedString)
        {
            FromDelimitedString(delimitedString);
        }

        /// <summary>  
        /// Constructor with parameters.  
        /// </summary>  
        /// <param name="token">String array to populate from.</param>  
        /// <exception cref="System.ArgumentException">
        /// If input string isn't valid</exception>
        public MaskRecord(string[] token)
        {
            FromStringArray(token);
        }

        /// <summary>  
        /// Constructor with parameters.  
        /// </summary>  
        /// <param name="maskRecord">Object to copy.</param>  
        public MaskRecord(MaskRecord maskRecord)
        {
            Copy(maskRecord);
        }
        public bool IsEqualTo(object obj)
        {
            if (obj == null) return false;
            MaskRecord args = obj as MaskRecord;
            if (args == null) return false;
            // The check compares through the public properties. It does not override Equals, so
            // collections still compare by reference.
            return (this.Manufacturer == args.Manufacturer
                && this.Model == args.Model
                && this.Style == args.Style
                && this.Approval == args.Approval
                && this.PassLevel == args.PassLevel
                && this.Description == args.Description
                && this.N95Class == args.N95Class
                && this.AutoDescription == args.AutoDescription);
        }

        /// <summary>
        /// Copies an object.
        /// </summary>
        /// <param name="record">Object to copy.</param>
        public void Copy(MaskRecord record)
        {

            Type type = typeof(MaskRecord);
            // Only public read/write properties are copied. Delimiter is one of them, so it is
            // copied along with the data. ScrubForXml setters run on each string, so a null string
            // in the source throws.
            System.Reflection.PropertyInfo[] properties = type.GetProperties();

            MaskRecord maskRecord = this;
            foreach (System.Reflection.PropertyInfo prop in properties)
            {
                if (prop.CanWrite && prop.CanRead)
                {
                    prop.SetValue(maskRecord,
                        prop.GetValue(record, null),
                        null);
                }
            }
        }

 
        /// <summary>  
        /// Gets or sets the manufacturer of the mask.  
        /// </summary>  
        public string Manufacturer
        {
            get { return manufacturer; }
            set { manufacturer = value.ScrubForXml(); }
        }

        /// <summary>  
        /// Gets or sets the model of the mask.  
        /// </summary>  
        public string Model
        {
            get { return model; }
            set { model = value.ScrubForXml(); }
        }

        /// <summary>  
        /// Gets or sets the style of the mask.  
        /// </summary>  
        public string Style
        {
            get { return style; }
            set { style = value.ScrubForXml(); }
        }

        /// <summary>  
        /// Gets or sets the approval for the mask.  
        /// </summary>  
        public string Approval
        {
            get { return approval; }
            set { approval = value.ScrubForXml(); }
        }

        /// <summary>  
        /// Gets or sets the pass level that needs to be met for a test.  
        /// </summary>  
        public int PassLevel
        {
            get { return passLevel; }
            set { passLevel = value; }
        }

        /// <summary>  
        /// Gets or sets an alias for the Manual Description.  
        /// </summary>  
        public string Description
        {
            get
            {
                return ManualDescription;
            }
            set
            {
                ManualDescription = value;
            }
        }

        /// <summary>  
        /// Gets a key description of the mask, which includes class.  
        /// </summary>  
        public string DescriptionPlusN95Setting
        {
            get
            {
                string str = string.Format("{0} ({1})",
                    Description, (N95Class ? "N95" : "N99"));                    
                return str;
            }
        }

        /// <summary>  
        /// Gets or sets the manual name for the mask.  
        /// </summary>  
        public string ManualDescription
        {
            get { return description; }
            set
            {
                string s = value.ScrubForXml();
                // Values are cut to 60 characters after scrubbing, and the cut is silent with no
                // error.
                description = s.Substring(0, Math.Min(s.Length,
                        maxDescriptionLength));
            }
        }

        /// <summary>  
        /// Gets or sets a value indicating whether the mask is a N95 class.  
        /// </summary>  
        public bool N95Class
        {
            get { return n95Class; }
            set { n95Class = value; }
        }

        /// <summary>  
        /// Gets or sets a value indicating whether to automatically assign the 
        /// description based on the manufacturer, model, and style of the mask.
        /// </summary>  
        public bool AutoDescription
        {
            get { return autoDescription; }
            set { autoDescription = value; }
        }

        #region CSV Methods

        /// <summary>  
        /// Gets or sets the delimiter character for this object.  
        /// </summary>  
        public char Delimiter
        {
            get
            {
                return delimiter;
            }
            set
            {
                delimiter = value;
            }
        }

        /// <summary>
        /// Gets the number of columns a valid input string would have.
        /// </summary>
        public static int ColumnCount
        {
            get { return dsMaxFields; }
        }

        /// <summary>  
        /// Sets data in the object based on a delimited string.  
        /// </summary>  
        /// <param name="delimitedString">String to set object properties from.  
        /// </param>  
        /// <exception cref="System.ArgumentException">
        /// If input string isn't valid.</exception>
        public void FromDelimitedString(string delimitedString)
        {
            string[] tk = DbTools.SplitDelimited(delimitedString.Trim(), delimiter);
            if (tk.Length < dsMinFields || tk.Length > dsMaxFields)
            {
                throw new ArgumentException("Input String Invalid");
            }

            char[] stripChars = {'"', ' '};
            for (int i=0; i < tk.Length; i++)
            {
                tk[i] = tk[i].Trim(stripChars);
            }

            FromStringArray(tk);
        }

        /// <summary>  
        /// Sets data in the object based on an array of strings.  
        /// </summary>  
        /// <param name="token">Array of strings to set is set by.</param>  
        /// <exception cref="System.ArgumentException">
        /// If input string isn't valid.</exception>
        public void FromStringArray(string[] token)
        {
            try
            {
                Manufacturer = token[dsManufacturer];
                Model = token[dsModel];
                Style = token[dsStyle];
                Approval = token[dsApproval];
                // Convert.ToInt32 accepts null as 0, but an empty string throws and is reported as
                // an invalid input.
                PassLevel = System.Convert.ToInt32(token[dsPassLevel]);
                Description = token[dsDescription];
                // Boolean.Parse accepts only "True" or "False", ignoring case. ToDelimitedString
                // writes bools in exactly that form.
                N95Class = Boolean.Parse(token[dsN95Class]);
                AutoDescription = Boolean.Parse(token[dsAutoDescription]);
            }
            catch (Exception)
            {
                throw new ArgumentException("Input String Invalid");
            }
        }

        /// <summary>  
        /// Gets a delimited string from a delimiter character.  
        /// </summary>  
        /// <param name="delimiter">Character to delimit string with.</param>  
        public static string DelimitedHeaderString(char delimiter)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("\"{1}\"{0}\"{2}\"{0}\"{3}\"{0}\"{4}\"{0}\"{5}\""
                + "{0}\"{6}\"{0}\"{7}\"{0}\"{8}\"",
                delimiter, "Manufacturer", "Model",
                "Style", "Approval", "PassLevel",
                "Description", "N95Class", "AutoDescription");

            return sb.ToString();
        }
       
        /// <summary>  
        /// Gets a string holding all the mask data delimited by a  
        /// predetermined character.  
        /// </summary>  
        /// <returns>String of delimited mask data</returns>  
        public string ToDelimitedString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("\"{1}\"{0}\"{2}\"{0}\"{3}\"{0}\"{4}\"{0}\"{5}\""
                + "{0}\"{6}\"{0}\"{7}\"{0}\"{8}\"",
                delimiter, Manufacturer, Model,
                Style, Approval, PassLevel,
                Description, N95Class, AutoDescription);

            return sb.ToString();
        }

        #endregion

        #region Description Methods

        /// <summary>  
        /// Generates a description for the mask based on its properties.  
        /// </summary>  
        /// <returns>A description of the mask</returns>  
        public string GenerateAutoDescription()
        {
            if (passLevel >= 0)
            {
                string descAdd;
                descAdd = string.Format(" [{0}]", passLevel);

                // The pass level goes at the end.
                string description;
                // The pass-level suffix is kept by shortening the name part. For example, " [100]"
                // is 6 characters, so the name part is capped at 54 and the result fits in 60.
                description = String.Format("{0} {1} {2}",
                        manufacturer, model, style);
                description = description.Substring(0, Math.Min(
                    description.Length, maxDescriptionLength - descAdd.Length));
                return string.Format("{0}{1}", description, descAdd);                
            }
            else
            {
                string description;
                description = String.Format("{0} {1} {2}",
                        manufacturer, model, style);
                description = description.Substring(0, 
                    Math.Min(description.Length, maxDescriptionLength));
                return description;
            }
        }

        #endregion
    }
}
