using System;
using System.Text;
using System.Globalization;
using System.Windows.Forms;

namespace FitTestData
{
    /// <summary>
    /// Data class for storing fit test records.
    /// </summary>
    public class FitTestDataRecord
    {

        #region Constants
        /// <summary>
        /// Minimum number of data fields expected for a fit test data record.
        /// </summary>
        private const int dsMinFields = 12;

        /// <summary>
        /// Maximum number of data fields expected for a fit test data record 
        /// without any optional blocks.
        /// </summary>
        private const int dsOptionalFields = 14;

        /// <summary>
        /// Maximum number of data fields expected for a fit test data record.
        /// </summary>
        private const int dsMaxFields = 98;

        /// <summary>
        /// Number of store exercise results.
        /// </summary>
        private const int MaxNumberOfExercises = 12;

        #endregion

        #region Fields

        /// <summary>
        /// Date and time of the test.
        /// </summary>
        private DateTime testDateTime = DateTime.Now;

        /// <summary>
        /// Due date for the next scheduled test.
        /// </summary>
        private DateTime retestDueDate = DateTime.Now;

        /// <summary>
        /// Respirator size (optional, can be left out as string.empty).
        /// </summary>
        private string maskSize = string.Empty;

        /// <summary>
        /// Pass/Fail status of the test.
        /// </summary>
        private bool testPassed;

        /// <summary>
        /// This is the Overall Fit Factor of the test--not the average of the
        /// exercises.
        /// </summary>
        private int overallFitFactor;
        
        /// <summary>
        /// Name of the person who performed the test.
        /// (not the person who was tested)
        /// </summary>
        private string testOperator = string.Empty;

        /// <summary>
        /// Pass/Fail count of the PortaCount found for the test.
        /// </summary>
        private int portaCountStatus;

        /// <summary>
        /// PortaCount serial number used for the test.
        /// </summary>
        private string portaCountSN = string.Empty;

        /// <summary>
        /// Internals indentifier number from the database.
        /// </summary>
        private int internalID = -1;

        /// <summary>
        /// Each of the 12 exercise results.
        /// </summary>
        private ExerciseResult[] exerciseResult = null;

        /// <summary>
        /// Data for the person who was tested.
        /// </summary>
        private PersonRecord personRecord;

        /// <summary>
        /// Data on the mask the person was tested with.
        /// </summary>
        private MaskRecord maskRecord;

        /// <summary>
        /// Protocol used for the test.
        /// </summary>
        private ProtocolRecord protocolRecord;
        
        /// <summary>
        /// Ambient average between before_test and after_test of 12 exercises.
        /// </summary>
        private string averageAmbient = "0.0";

        /// <summary>
        /// Delimiter character for CSV formatted string.
        /// </summary>
        private char delimiter = '\t';

        /// <summary>
        /// Date time format for comma separated record.
        /// </summary>
        private string[] dateTimeFormat = {
                                              "yyyy/MM/dd HH:mm:ss",
                                              "yyyy/dd/MM HH:mm:ss",
                                              "MM/dd/yyyy HH:mm:ss",
                                              "dd/MM/yyyy HH:mm:ss"
                                          };

        /// <summary>
        /// Date time format setting index to use.
        /// </summary>
        private int dateTimeFormatIndex = 2;

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public FitTestDataRecord()
        {
            // The three sub-records are created before the exercise array so that every member is
            // non-null even if nothing else is ever loaded.
            personRecord = new PersonRecord();
            maskRecord = new MaskRecord();
            protocolRecord = new ProtocolRecord();
            initExerciseResults();
        }

        /// <summary>
        /// Constructor with parameters.
        /// </summary>
        /// <param name="delimitedString">String to populate from.</param>
        /// <exception cref="System.ArgumentException">
        /// If input string isn't valid.</exception>
        public FitTestDataRecord(string delimitedString)
        {
            // Defaults are built first so that a parse which throws part-way still leaves a usable
            // record with non-null members.
            personRecord = new PersonRecord();
            maskRecord = new MaskRecord();
            protocolRecord = new ProtocolRecord();
            initExerciseResults();
            FromDelimitedString(delimitedString);
        }

        /// <summary>
        /// Constructor with parameters.
        /// </summary>
        /// <param name="token">String array to populate from.</param>
        /// <exception cref="System.ArgumentException">
        /// If input string isn't valid.</exception>
        public FitTestDataRecord(string[] token)
        {
            // Defaults are built first so that FromStringArray can index into exerciseResult,
            // which it never allocates itself.
            personRecord = new PersonRecord();
            maskRecord = new MaskRecord();
            protocolRecord = new ProtocolRecord();
            initExerciseResults();
            FromStringArray(token);
        }

        /// <summary>
        /// Constructor with parameters.
        /// </summary>
        /// <param name="fitTestDataRecord">Object to copy.</param>
        public FitTestDataRecord(FitTestDataRecord fitTestDataRecord)
        {
            // The base initializers are skipped on purpose, because Copy replaces every member
            // including the exercise array.
            Copy(fitTestDataRecord);
        }

        #endregion

        /// <summary>
        /// Copies the object.
        /// </summary>
        /// <param name="fitTestDataRecord">Object to copy from.</param>
        public void Copy(FitTestDataRecord fitTestDataRecord)
        {
            // This is a deep copy. The person, protocol and mask records and each exercise result
            // are rebuilt, so edits to the copy never reach the source.
            AverageAmbient = fitTestDataRecord.AverageAmbient;

            TestDateTime = fitTestDataRecord.TestDateTime;
            RetestDueDate = fitTestDataRecord.RetestDueDate;
            MaskSize = fitTestDataRecord.MaskSize;
            TestOperator = fitTestDataRecord.TestOperator;
            TestPassed = fitTestDataRecord.TestPassed;
            OverallFitFactor = fitTestDataRecord.OverallFitFactor;
            PortaCountSN = fitTestDataRecord.PortaCountSN;
            PortaCountStatus = fitTestDataRecord.PortaCountStatus;
            InternalID = fitTestDataRecord.InternalID;
            Person = new PersonRecord(fitTestDataRecord.Person);
            Protocol = new ProtocolRecord(fitTestDataRecord.Protocol);
            Mask = new MaskRecord(fitTestDataRecord.Mask);
            // A fresh array is made here because this method may run from the copy constructor,
            // where exerciseResult is still null.
            exerciseResult = new ExerciseResult[MaxNumberOfExercises];
            // The loop runs over Result, which is the array just allocated, so it always covers 12
            // entries. The source must also hold at least 12 exercise results.
            for (int index = 0; index < Result.Length; index++)
            {
                exerciseResult[index] 
                    = new ExerciseResult(fitTestDataRecord.exerciseResult[index]);
            }

        }

        /// <summary>
        /// Gets or sets the index of the date time format to export the data 
        /// object as a delimited string.
        /// </summary>
        public int DateTimeFormatIndex
        {
            get
            {
                return dateTimeFormatIndex;
            }
            set
            {
                // An out-of-range index falls back to 0 rather than throwing. For example, setting
                // 7 stores 0, and export then uses "yyyy/MM/dd HH:mm:ss".
                int val = value;
                if ((val >= dateTimeFormat.Length) || (val < 0))
                {
                    val = 0;
                }

                dateTimeFormatIndex = val;
            }
        }

        /// <summary>
        /// Gets or sets the date and time of a test.
        /// (trims milliseconds off)
        /// </summary>
        public DateTime TestDateTime
        {
            get
            {
                // Rebuilding from the parts drops milliseconds and ticks, and the Kind becomes
                // Unspecified. Two times taken a few milliseconds apart therefore compare equal
                // after a round trip.
                return new DateTime(testDateTime.Year, testDateTime.Month, 
                    testDateTime.Day, testDateTime.Hour, testDateTime.Minute, 
                    testDateTime.Second);
            }
            set
            {
                testDateTime = new DateTime(value.Year, value.Month, value.Day,
                    value.Hour, value.Minute, value.Second);
            }
        }

        /// <summary>
        /// Gets the time component of TestDateTime.
        /// </summary>
        public String TestTime
        {
            get
            {
                return testDateTime.ToString("HH:mm");
            }
        }

        /// <summary>
        /// Gets or sets the recommended due date for retesting.
        /// (trims milliseconds off)
        /// </summary>
        public DateTime RetestDueDate
        {
            get
            {
                return new DateTime(retestDueDate.Year, retestDueDate.Month, 
                    retestDueDate.Day, retestDueDate.Hour, retestDueDate.Minute, 
                    retestDueDate.Second);
            }
            set
            {
                retestDueDate = new DateTime(value.Year, value.Month, value.Day,
                    value.Hour, value.Minute, value.Second);
            }
        }

        /// <summary>
        /// Gets or sets the size of the mask worn by the test subject.
        /// </summary>
        public string MaskSize
        {
            get
            {
                return maskSize;
            }
            set
            {
                // ScrubForXml is called on the incoming value, so the setters expect a non-null
                // string.
                maskSize = value.ScrubForXml();
            }
        }

        /// <summary>
        /// Gets or sets the operator of the test (not the test subject).
        /// (test the equipment was operated by)
        /// </summary>
        public string TestOperator
        {
            get
            {
                return testOperator;
            }
            set
            {
                testOperator = value.ScrubForXml();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a test was passed or failed.
        /// </summary>
        public bool TestPassed
        {
            get
            {
                return testPassed;
            }
            set
            {
                testPassed = value;
            }
        }

        /// <summary>
        /// Gets a value indicating the Pass Level that was in use at the 
        /// completion of the test.
        /// </summary>
        public int PassLevel
        {
            get
            {
                return Mask.PassLevel;
            }
        }

        /// <summary>
        /// Gets or sets the integer value of the Overall Fit Factor 
        /// (doesn't cap at "200+" for actual semi, must use maskRecord.N95Class)
        /// </summary>        
        public int OverallFitFactor
        {
            get
            {
                return overallFitFactor;
            }
            set
            {
                overallFitFactor = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicateing the Pass/Fail sstatus of the 
        /// PortaCount unit for the test.
        /// </summary>
        public int PortaCountStatus
        {
            get
            {
                return portaCountStatus;
            }
            set
            {
                portaCountStatus = value;
            }
        }

        /// <summary>
        /// Gets or sets the serial number of the PortaCount used for a test.
        /// </summary>
        public string PortaCountSN
        {
            get
            {
                return portaCountSN;
            }
            set
            {
                portaCountSN = value.ScrubForXml();
            }

        }


        /// <summary>
        /// Gets the exercise results for a test.
        /// </summary>
        public ExerciseResult[] Result
        {
            get { return exerciseResult; }
        }

        /// <summary>
        /// Gets or sets the data on the mask used for the test.
        /// </summary>
        public MaskRecord Mask
        {
            get { return maskRecord; }
            set { maskRecord = value; }
        }

        /// <summary>
        /// Gets or sets the data on the protocol used for the test.
        /// </summary>
        public ProtocolRecord Protocol
        {
            get { return protocolRecord; }
            set { protocolRecord = value; }
        }

        /// <summary>
        /// Gets or sets the data on the person who was tested.
        /// </summary>
        public PersonRecord Person
        {
            get { return personRecord; }
            set { personRecord = value; }
        }

        /// <summary>
        /// Gets the value of PersonRecord.IdNumber buried in PersonRecord.
        /// </summary>
        public string IdNumber
        {
            get { return personRecord.IdNumber; }
        }

        /// <summary>
        /// Gets the name value of ProtocolRecord.Name buried in ProtocolRecord.
        /// </summary>
        public string ProtocolName
        {
            get { return protocolRecord.Name; }
        }

        /// <summary>
        /// Gets the manual description of the name of the mask,which is buried 
        /// in MaskRecord.
        /// </summary>
        public string MaskType
        {
            get { return maskRecord.ManualDescription; }
        }

        /// <summary>
        /// Gets or sets the average of ambient particulate levels taken during
        /// exercises.
        /// </summary>
        public string AverageAmbient
        {
            get { return averageAmbient; }
            set { averageAmbient = value; }
        }

        /// <summary>
        /// Gets a string representing part key pieces of data useful for 
        /// identifying a fit test data record.
        /// </summary>
        public string DateIdName
        {
            get
            {
                string str = string.Format("{0}, {1}, {2}, {3}",
                        TestDateTime.ToShortDateString(), IdNumber,
                        Person.LastName, Person.FirstName);                                            
                return str;
            }
        }

        /// <summary>
        /// Gets or sets the internal identifier from the database.
        /// </summary>
        public int InternalID
        {
            get
            {
                return internalID;
            }
            set
            {
                internalID = value;
            }
        }

        /// <summary>
        /// Gets a string holding key test record information.  
        /// Used for displaying fit test record information in a record selection
        /// form.
        /// </summary>
        public string RecordSummary
        {
            get
            {
                return String.Format("{0}, {1}, {2}, {3}, {4}", 
                    personRecord.LastName, personRecord.FirstName, 
                    personRecord.IdNumber, 
                    testDateTime.ToShortDateString(), maskRecord.Description);
            }
        }

        /// <summary>
        /// Gets a string holding key test record information.  
        /// Used for displaying fit test record information object in a lists.
        /// </summary>
        public string RecordSummaryByLastName
        {
            get
            {
                return String.Format("{0}: {1}", Person.LastName, RecordSummary);
            }
        }

        /// <summary>
        /// Gets a string holding key test record information.  
        /// Used for displaying fit test record information object in a lists.
        /// </summary>
        public string RecordSummaryByFirstName
        {
            get
            {
                return String.Format("{0}: {1}", Person.FirstName,
                    RecordSummary);
            }
        }

        /// <summary>
        /// Gets a string holding key test record information.  
        /// Used for displaying fit test record information object in a lists.
        /// </summary>
        public string RecordSummaryByIdNumber
        {
            get
            {
                return String.Format("{0}: {1}", Person.IdNumber, RecordSummary);
            }
        }

        /// <summary>
        /// Gets a string holding key test record information.  
        /// Used for displaying fit test record information object in a lists.
        /// </summary>
        public string RecordSummaryByCompany
        {
            get
            {
                return String.Format("{0}: {1}", Person.Company, RecordSummary);
            }
        }

        /// <summary>
        /// Gets a string holding key test record information.  
        /// Used for displaying fit test record information object in a lists.
        /// </summary>
        public string RecordSummaryByLocation
        {
            get
            {
                return String.Format("{0}: {1}", Person.Location, 
                    RecordSummary);
            }
        }

        /// <summary>
        /// Gets a string holding key test record information.  
        /// Used for displaying fit test record information object in a lists.
        /// </summary>
        public string RecordSummaryByTestDate
        {
            get
            {
                return String.Format("{0}: {1}", 
                    TestDateTime.ToString("yyyy-MM-dd"), RecordSummary);
            }
        }

        /// <summary>
        /// Gets a string holding key test record information.  
        /// Used for displaying fit test record information object in a lists.
        /// </summary>
        public string RecordSummaryByDueDate
        {
            get
            {
                return String.Format("{0}: {1}", 
                    RetestDueDate.ToString("yyyy-MM-dd"), RecordSummary);
            }
        }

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
        /// If input string isn't valid.</exception>
        public void FromDelimitedString(string delimitedString)
        {
            // The count is checked before trimming, so a trailing delimiter adds an empty token
            // that counts toward the limit of 98.
            string[] token = DbTools.SplitDelimited(delimitedString, delimiter);
            if ((token.Length < dsMinFields) || (token.Length > dsMaxFields))
            {
                throw new System.ArgumentException("Input String Invalid");
            }

            char[] trimChars = {'"', ' '};
            for (int i=0; i<token.Length; i++)
            {   
                // Quotes and spaces are removed from both ends of each token, which undoes the
                // quoting that ToDelimitedString adds.
                token[i] = token[i].Trim(trimChars);
            }

            FromStringArray(token);
        }

        /// <summary>
        /// Sets data in the object based on an array of strings.
        /// </summary>
        /// <param name="token">Array of strings to set is set by.</param>
        /// <exception cref="System.ArgumentException">
        /// If input string isn't valid.</exception>
        public void FromStringArray(string[] token)
        {
            // Dates are read with the selected date time format first, and otherwise parsed as
            // en-US whatever the machine culture is.
            CultureInfo culture = new CultureInfo("en-US");
            int tk = 0;
            // Every parse or index failure, including running out of tokens, comes out as the same
            // ArgumentException. Fields read before the failure keep their new values.
            try
            {
                char[] trimChars = {'"', ' '};

                // The field is assigned directly here, so milliseconds are not trimmed until the
                // TestDateTime getter is used.
                testDateTime = parseDateTime(token[tk++], culture);
                RetestDueDate = parseDateTime(token[tk++], culture);
                maskSize = token[tk++].Trim(trimChars);                                
                testOperator = token[tk++].Trim(trimChars);
                testPassed = DbTools.ParseDbBool(token[tk++]);
                string tmp = token[tk++].Trim(trimChars);
                // "200+" is the export form of a capped fit factor. It reads back as 201, so the
                // value is no longer "above 200" but exactly 201.
                overallFitFactor = tmp == "200+" ? 201 : DbTools.ParseDbInt(tmp);                
                portaCountSN = token[tk++].Trim(trimChars);
                // Each exercise takes two tokens, fit factor then pass flag. This means 7 + 24 =
                // 31 tokens come before the person block.
                for (int i=0; i < exerciseResult.Length; i++)
                {
                    string test = token[tk++].Trim(trimChars);
                    // This uses Convert.ToInt32 where the overall value uses DbTools.ParseDbInt,
                    // so a blank exercise fit factor throws here.
                    exerciseResult[i].FitFactor = test == "200+" ? 201 : System.Convert.ToInt32(test);
                    exerciseResult[i].Passed 
                        = DbTools.ParseDbBool(token[tk++].Trim(trimChars));
                }
                // The person block is copied without trimming. PersonRecord trims its own tokens.
                string[] personToken = new string[PersonRecord.ColumnCount];
                for (int i = 0; i < PersonRecord.ColumnCount; i++)
                {
                    personToken[i] = token[tk++];
                }
                personRecord = new PersonRecord(personToken);
                string[] maskToken = new string[MaskRecord.ColumnCount];
                for (int i = 0; i < MaskRecord.ColumnCount; i++)
                {
                    maskToken[i] = token[tk++];
                }
                maskRecord = new MaskRecord(maskToken);
                // The protocol block is the rest: 43 tokens, or 44 with the algorithm, so a full
                // record has 31 + 15 + 8 + 44 = 98 fields.
                string[] protocolToken = new string[token.Length - tk];
                for (int i = 0; i < protocolToken.Length; i++)
                {
                    protocolToken[i] = token[tk++];
                }
                protocolRecord = new ProtocolRecord(protocolToken);
            }
            catch (System.Exception)
            {
                throw new System.ArgumentException("Input String Invalid");
            }           

        }

        /// <summary>
        /// Gets a delimited string from a delimiter character.
        /// </summary>
        /// <param name="delimiter">Character to delimit string with.</param>
        public static string DelimitedHeaderString(char delimiter)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("\"{1}\"{0}\"{2}\"{0}\"{3}\"{0}\"{4}\"{0}\"{5}\"{0}\"{6}\"{0}\"{7}\"",
                delimiter, "TestDateTime", "DueDate", "MaskSize",
                "TestOperator", "Pass", "OverallFitFactor",
                "PortaCountSN");

            // The field order here has to stay the same as in ToDelimitedString and
            // FromStringArray.
            for (int i = 0; i < 12; i++)
            {
                sb.AppendFormat("{0}\"Ex.{1} FitFactor\"{0}\"Ex.{1} Result\"",
                    delimiter, i + 1);
            }
            sb.Append(delimiter);
            sb.Append(PersonRecord.DelimitedHeaderString(delimiter));
            sb.Append(delimiter);
            sb.Append(MaskRecord.DelimitedHeaderString(delimiter));
            sb.Append(delimiter);
            sb.Append(ProtocolRecord.DelimitedHeaderString(delimiter));

            return sb.ToString();
        }

        /// <summary>
        /// Gets a string holding all the fit test data delimited by a 
        /// predetermined character.
        /// </summary>
        /// <returns>String of delimited fit test data</returns>
        public string ToDelimitedString()
        {
            StringBuilder sb = new StringBuilder();
            // Each field is wrapped in quotes; a delimiter or quote inside a value is not
            // escaped, and import splits only where a quote meets the delimiter.
            sb.AppendFormat("\"{1}\"{0}\"{2}\"{0}\"{3}\"{0}\"{4}\"{0}\"{5}\"{0}\"{6}\"{0}\"{7}\"",
                delimiter,
                TestDateTime.ToString(dateTimeFormat[dateTimeFormatIndex]), 
                RetestDueDate.ToString(dateTimeFormat[dateTimeFormatIndex]),
                maskSize, testOperator, 
                testPassed ? "PASS" : "FAIL",
                maskRecord.N95Class && overallFitFactor > 200 ? "200+" : overallFitFactor.ToString(),
                portaCountSN);

            for (int i = 0; i < exerciseResult.Length; i++)
            {
                string test = maskRecord.N95Class && exerciseResult[i].FitFactor > 200 ? "200+" : exerciseResult[i].FitFactor.ToString();
                sb.AppendFormat("{0}\"{1}\"{0}\"{2}\"",
                    delimiter, test, 
                    exerciseResult[i].Passed ? "PASS" : "FAIL");
            }
                
            sb.Append(delimiter);
            // The shared delimiter is pushed into each child record before it is serialized, so
            // that all blocks split the same way.
            personRecord.Delimiter = delimiter;
            sb.Append(personRecord.ToDelimitedString());
            sb.Append(delimiter);
            maskRecord.Delimiter = delimiter;
            sb.Append(maskRecord.ToDelimitedString());
            sb.Append(delimiter);
            protocolRecord.Delimiter = delimiter;
            sb.Append(protocolRecord.ToDelimitedString());

            return sb.ToString();
        }

        /// <summary>
        /// Parses a date using the selected date time format, falling back to
        /// a general parse with the given culture.
        /// </summary>
        private DateTime parseDateTime(string text, CultureInfo culture)
        {
            DateTime result;
            if (DbTools.TryParseExportDate(text, dateTimeFormat[dateTimeFormatIndex], culture, out result))
            {
                return result;
            }
            return DateTime.Parse(text, culture, DateTimeStyles.None);
        }

        /// <summary>
        /// Initializes the exercise result array with appropriate number of
        /// elements.
        /// </summary>
        private void initExerciseResults()
        {
            exerciseResult = new ExerciseResult[MaxNumberOfExercises];
            for(int counter = 0;
                counter < MaxNumberOfExercises;
                counter++)
            {
                exerciseResult[counter] = new ExerciseResult();  
            }         
        }
    }


}
