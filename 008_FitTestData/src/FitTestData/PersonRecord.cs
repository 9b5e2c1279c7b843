using System;
using System.Text;
using System.Reflection;

namespace FitTestData
{
    /// <summary>
    /// This class holds one tested person. It reads from and writes to exactly 15 delimited fields,
    /// with inactive last.
    /// </summary>
    public class PersonRecord
    {
        #region Constants

        /// <summary>
        /// Number of data fields expected for a person record.
        /// </summary>
        public const int ColumnCount = 15;
        
        #endregion

        /// <summary>
        /// Delimiter character for CSV formatted string.
        /// </summary>
        private char delimiter = '\t';

        #region Fields

        private string firstName = string.Empty;
        private string lastName = string.Empty;
        private string idNumber = string.Empty;
        private string company = string.Empty;
        private string location = string.Empty;
        private string note = string.Empty;
        private string customValue1 = string.Empty;
        private string customValue2 = string.Empty;
        private string customValue3 = string.Empty;
        private string customValue4 = string.Empty;
        private string customLabel1 = string.Empty;
        private string customLabel2 = string.Empty;
        private string customLabel3 = string.Empty;
        private string customLabel4 = string.Empty;
        private bool personInactive;
        private DateTime nextDueDate;

        #endregion

        /// <summary>  
        /// Default constructor.  
        /// </summary>  
        public PersonRecord()
        {
            nextDueDate = DateTime.Now;
        }

        /// <summary>  
        /// Constructor with parameters.  
        /// </summary>  
        /// <param name="record">Object to copy.</param>  
        public PersonRecord(PersonRecord record)
        {
            // The due date is set first because Copy overwrites it through the DueDate property.
            nextDueDate = DateTime.Now;
            Copy(record);
        }

        /// <summary>  
        /// Constructor with parameters.  
        /// </summary>  
        /// <param name="delimitedString">String to populate from.</param>  
        /// <exception cref="System.ArgumentException">
        /// If input string isn't valid</exception>
        public PersonRecord(string delimitedString)
        {
            nextDueDate = DateTime.Now;
            FromDelimitedString(delimitedString);
        }

        /// <summary>  
        /// Constructor with parameters.  
        /// </summary>  
        /// <param name="strArray">String array to populate from.</param>  
        /// <exception cref="System.ArgumentException">
        /// If input string isn't valid</exception>
        public PersonRecord(string[] strArray)
        {
            nextDueDate = DateTime.Now;
            FromStringArray(strArray);
        }

        /// <summary>  
        /// Copies the object.  
        /// </summary>  
        /// <param name="record">Object to copy from.</param>  
        public void Copy(PersonRecord record)
        {
            // The copy goes through the property setters, so strings are scrubbed again and
            // IdNumber is upper-cased again. Delimiter and DueDate are also copied.
            Type type = typeof(PersonRecord);
            System.Reflection.PropertyInfo[] properties = type.GetProperties();

            PersonRecord personRecord = this;
            foreach (System.Reflection.PropertyInfo prop in properties)
            {
                if (prop.CanWrite && prop.CanRead)
                {
                    prop.SetValue(personRecord, 
                        prop.GetValue(record, null), 
                        null);
                }
            }
        }

        /// <summary>  
        /// Gets or sets the last name.  
        /// </summary>  
        public string LastName
        {
            get { return lastName; }
            set { lastName = value.ScrubForXml(); }
        }

        /// <summary>  
        /// Gets or sets the first name.  
        /// </summary>  
        public string FirstName
        {
            get { return firstName; }
            set { firstName = value.ScrubForXml(); }
        }

        /// <summary>  
        /// Gets or sets an ID Number.  
        /// (Gets converted to all upper case.  While this shouldn't be
        /// required, it simplifies import/export and searching somewhat.)
        /// </summary>  
        public string IdNumber
        {
            get { return idNumber; }
            // Upper-casing uses the current culture, so results can differ on machines with other
            // culture settings.
            set { idNumber = value.ScrubForXml().ToUpper(); }
        }

        /// <summary>  
        /// Gets or sets of a company the person is associated with.  
        /// </summary>  
        public string Company
        {
            get { return company; }
            set { company = value.ScrubForXml(); }
        }

        /// <summary>  
        /// Gets or sets a location associated with the person.  
        /// </summary>                
        public string Location
        {
            get { return location; }
            set { location = value.ScrubForXml(); }
        }

        /// <summary>  
        /// Gets or sets a note associated with the person.  
        /// </summary>  
        public string Note
        {
            get { return note; }
            set { note = value.ScrubForXml(); }
        }

        /// <summary>  
        /// Gets or sets custom property value 1. 
        /// </summary> 
        public string Custom1
        {
            get { return customValue1; }
            set { customValue1 = value.ScrubForXml(); }
        }

        /// <summary>  
        /// Gets or sets custom property value 2. 
        /// </summary> 
        public string Custom2
        {
            get { return customValue2; }
            set { customValue2 = value.ScrubForXml(); }
        }

        /// <summary>  
        /// Gets or sets custom property value 3. 
        /// </summary> 
        public string Custom3
        {
            get { return customValue3; }
            set { customValue3 = value.ScrubForXml(); }
        }

        /// <summary>  
        /// Gets or sets custom property value 4. 
        /// </summary> 
        public string Custom4
        {
            get { return customValue4; }
            set { customValue4 = value.ScrubForXml(); }
        }

        /// <summary>  
        /// Gets or sets custom property label 1. 
        /// </summary> 
        public string Custom1Label
        {
            get { return customLabel1; }
            set { customLabel1 = value.ScrubForXml(); }
        }

        /// <summary>  
        /// Gets or sets custom property label 2. 
        /// </summary> 
        public string Custom2Label
        {
            get { return customLabel2; }
            set { customLabel2 = value.ScrubForXml(); }
        }

        /// <summary>  
        /// Gets or sets custom property label 3. 
        /// </summary> 
        public string Custom3Label
        {
            get { return customLabel3; }
            set { customLabel3 = value.ScrubForXml(); }
        }

        /// <summary>  
        /// Gets or sets custom property label 4. 
        /// </summary> 
        public string Custom4Label
        {
            get { return customLabel4; }
            set { customLabel4 = value.ScrubForXml(); }
        }

        /// <summary>  
        /// Gets or sets a value indicattive of whether the person is inactive.  
        /// </summary>                
        public bool PersonInactive
        {
            get { return personInactive; }
            set { personInactive = value; }
        }

        /// <summary>  
        /// Gets or sets the due date.  
        /// </summary>                
        public DateTime DueDate
        {
            get { return nextDueDate; }
            set { nextDueDate = value; }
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
        /// Sets data in the object based on a delimited string.  
        /// </summary>  
        /// <param name="delimitedString">String to set object properties from.  
        /// </param>  
        /// <exception cref="System.ArgumentException">
        /// If input string isn't valid</exception>
        public void FromDelimitedString(string delimitedString)
        {
            string[] tk = DbTools.SplitDelimited(delimitedString, delimiter);
            // Only a minimum count is checked. Extra tokens are accepted and ignored.
            if (tk.Length < ColumnCount)
            {
                throw new ArgumentException("Input String Invalid");
            }

            char[] stripChars = { '"', ' ' };
            for (int i = 0; i < tk.Length; i++)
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
        /// If input string isn't valid</exception>
        public void FromStringArray(string[] token)
        {
            int tk = 0;

            try
            {
                char[] trimChars = { '"', ' ' };

                // The field order is name, first name, ID, company, location, note, then
                // label/value pairs, then inactive. It has to stay the same as the header and
                // ToDelimitedString.
                LastName = token[tk++].Trim(trimChars);
                FirstName = token[tk++].Trim(trimChars);
                IdNumber = token[tk++].Trim(trimChars);
                Company = token[tk++].Trim(trimChars);
                Location = token[tk++].Trim(trimChars);
                Note = token[tk++].Trim(trimChars);
                Custom1Label = token[tk++].Trim(trimChars);
                Custom1 = token[tk++].Trim(trimChars);
                Custom2Label = token[tk++].Trim(trimChars);
                Custom2 = token[tk++].Trim(trimChars);
                Custom3Label = token[tk++].Trim(trimChars);
                Custom3 = token[tk++].Trim(trimChars);
                Custom4Label = token[tk++].Trim(trimChars);
                Custom4 = token[tk++].Trim(trimChars);
                string tmp = token[tk++].Trim(trimChars);
                // DueDate is not part of the delimited form, so it keeps its constructor value
                // when a record is imported.
                personInactive = DbTools.ParseDbBool(tmp);
            }
            catch (Exception)
            {
                throw new ArgumentException("Input String Invalid");
            }
        }

        /// <summary>
        /// Gets a string holding key information.  
        /// Used for debugging mostly.
        /// </summary>
        /// <returns>ID Number of person.</returns>
        public override string ToString()
        {
            return IdNumber;
        }


        /// <summary>  
        /// Gets a delimited string from a delimiter character.  
        /// </summary>  
        /// <param name="delimiter">Character to delimit string with.</param>  
        public static string DelimitedHeaderString(char delimiter)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("\"{1}\"{0}\"{2}\"{0}\"{3}\"{0}\"{4}\"{0}\"{5}"
                    + "\"{0}\"{6}\"{0}\"{7}\"{0}\"{8}\"{0}\"{9}\"{0}\"{10}" 
                    + "\"{0}\"{11}\"{0}\"{12}\"{0}\"{13}\"{0}\"{14}\"{0}\"{15}\"",
                delimiter, "LastName", "FirstName",
                "IdNumber", "Company",
                "Location", "Note", 
                "CustomLabel1", "CustomValue1",
                "CustomLabel2", "CustomValue2",
                "CustomLabel3", "CustomValue3",
                "CustomLabel4", "CustomValue4",
                "PersonInactive");

            return sb.ToString();
        }

        /// <summary>  
        /// Gets a string holding all the person data delimited by a  
        /// predetermined character.  
        /// </summary>  
        /// <returns>String of delimited person data</returns>  
        public string ToDelimitedString()
        {
            string customValue1 = Custom1;
            string customValue2 = Custom2;
            string customValue3 = Custom3;
            string customValue4 = Custom4;
            string customLabel1 = Custom1Label;
            string customLabel2 = Custom2Label;
            string customLabel3 = Custom3Label;
            string customLabel4 = Custom4Label;


            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("\"{1}\"{0}\"{2}\"{0}\"{3}\"{0}\"{4}\"{0}\"{5}"
                    + "\"{0}\"{6}\"{0}\"{7}\"{0}\"{8}\"{0}\"{9}\"{0}\"{10}"
                    + "\"{0}\"{11}\"{0}\"{12}\"{0}\"{13}\"{0}\"{14}\"{0}\"{15}\"",                
                delimiter,
                LastName, FirstName,
                IdNumber, company,
                Location, Note.Replace("\n", " ").Replace("\r", " "),
                Custom1Label, customValue1, Custom2Label, customValue2,
                Custom3Label, customValue3, Custom4Label, customValue4,
                personInactive);

            return sb.ToString();
        }

        /// <summary>
        /// Determines equality.
        /// </summary>
        /// <param name="obj">Object to do comparison to.</param>
        /// <returns>A boolean indicating whether the objects are the same or
        /// not.</returns>
        public bool IsEqualTo(object obj)
        {
            bool status = false;

            if (obj == null)
            {
                return status;
            }

            PersonRecord pr = obj as PersonRecord;
            if (pr == null)
            {
                return status;
            }

            // Custom labels and DueDate are left out of the comparison, so records differing only
            // in those fields are treated as equal.
            status = (FirstName == pr.FirstName && LastName == pr.LastName
                && IdNumber == pr.IdNumber && Company == pr.Company
                && Location == pr.Location && Note == pr.Note
                && Custom1 == pr.Custom1 && Custom2 == pr.Custom2
                && Custom3 == pr.Custom3 && Custom4 == pr.Custom4
                && PersonInactive == pr.PersonInactive);

            return status;
        }

        #endregion
    }
}
