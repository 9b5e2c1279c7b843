using System;
using System.Text;

namespace FitTestData
{
    /// <summary>
    /// This class is a person record with list-display strings that can mask the ID number.
    /// </summary>
    public class PersonRecordFormatter : PersonRecord
    {
        private bool hideID;

        public PersonRecordFormatter()
            : base()
        {
            
        }

        public PersonRecordFormatter(PersonRecord record)
            : base()
        {
            // The fields are copied through the PersonRecord properties, so the formatter gets a
            // scrubbed snapshot and later changes to the source are not seen.
            CopyRecord(record);
        }

        public PersonRecordFormatter(PersonRecord record, bool hideID)
            : base()
        {
            this.hideID = hideID;

            CopyRecord(record);
        }

        private void CopyRecord(PersonRecord record)
        {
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
        /// Gets a string holding key information.  
        /// Used for displaying person record information in a record selection
        /// form.
        /// </summary>
        public string RecordSummary
        {
            get
            {
                // Every argument has its own placeholder, so Company and Custom4 are both shown
                // in the output.
                return String.Format("{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}",
                    LastName, FirstName, 
                    DisplayID, 
                    Company, Location, 
                    Custom1, Custom2, Custom3, Custom4);
            }
        }

        public bool HideIdNumber
        {
            get
            {
                return hideID;
            }
            set
            {
                hideID = value;
            }
        }

        /// <summary>
        /// Gets a string holding key information.  
        /// Used for displaying person record information in a list.
        /// </summary>
        public string RecordSummaryByLastName
        {
            get
            {
                return String.Format("{0}, {1}, {2}", 
                    LastName, FirstName, DisplayID);
            }
        }

        /// <summary>
        /// Gets a string holding key information.  
        /// Used for displaying person record information in a list.
        /// </summary>
        public string RecordSummaryByFirstName
        {
            get
            {
                return String.Format("{0} {1}, {2}",
                    FirstName, LastName, DisplayID);
            }
        }

        /// <summary>
        /// Gets a string holding key information.  
        /// Used for displaying person record information in a list.
        /// </summary>
        public string RecordSummaryByIdNumber
        {
            get
            {
                return String.Format("{0}: {1}, {2}",
                    DisplayID, LastName, FirstName);
            }
        }

        /// <summary>
        /// Gets a string holding key information.  
        /// Used for displaying person record information in a list.
        /// </summary>
        public string RecordSummaryByCompany
        {
            get
            {
                return String.Format("{0}: {1}, {2}, {3}", 
                    Company, LastName, FirstName, DisplayID);
            }
        }

        /// <summary>
        /// Gets a string holding key information.  
        /// Used for displaying person record information in a list.
        /// </summary>
        public string RecordSummaryByLocation
        {
            get
            {
                return String.Format("{0}: {1}, {2}, {3}",
                    Location, LastName, FirstName, DisplayID);
            }
        }

        /// <summary>
        /// Gets a string holding key information.  
        /// Used for displaying person record information in a list.
        /// </summary>
        public string RecordSummaryByCustom1
        {
            get
            {
                return String.Format("{0}: {1}, {2}, {3}",
                    Custom1, LastName, FirstName, DisplayID);
            }
        }

        /// <summary>
        /// Gets a string holding key information.  
        /// Used for displaying person record information in a list.
        /// </summary>
        public string RecordSummaryByCustom2
        {
            get
            {
                return String.Format("{0}: {1}, {2}, {3}",
                    Custom2, LastName, FirstName, DisplayID);
            }
        }

        /// <summary>
        /// Gets a string holding key information.  
        /// Used for displaying person record information in a list.
        /// </summary>
        public string RecordSummaryByCustom3
        {
            get
            {
                return String.Format("{0}: {1}, {2}, {3}",
                    Custom3, LastName, FirstName, DisplayID);
            }
        }

        /// <summary>
        /// Gets a string holding key information.  
        /// Used for displaying person record information in a list.
        /// </summary>
        public string RecordSummaryByCustom4
        {
            get
            {
                return String.Format("{0}: {1}, {2}, {3}",
                    Custom4, LastName, FirstName, DisplayID);
            }
        }

        /// <summary>
        /// Gets a preformatted display of the person's ID, which may be hidden
        /// if the setting indicates to hide it.
        /// </summary>
        private string DisplayID
        {
            get
            {
                string str;

                if (hideID)
                {
                    // Hide the ID, there may be opportunity later to make this
                    // a user option.
                    // (currently might want to show it to differentiate people
                    // with the same name in a search)
                    StringBuilder buffer = new StringBuilder();
                    // One asterisk is written for each character, so the length of the ID is still
                    // visible. For example, "AB123" becomes "*****".
                    for (int i = 0; i < IdNumber.Length; i++)
                    {
                        buffer.Append("*");
                    }
                    str = buffer.ToString();
                }
                else
                {
                    str = IdNumber;
                }

                return str;
            }
        }
    }
}
