/*
 * Holds one test protocol: purge and sample timings, a fixed array of twelve exercise slots, a
 * retest period, an early-stop flag and a timing algorithm. It converts the protocol to and from a
 * fixed-layout delimited text row. Every constructor first calls initExercises, so the slot array
 * exists before parsing or copying fills it. FromDelimitedString trims and checks the row, then
 * passes the tokens to FromStringArray, which maps fixed column indexes to properties.
 * ToDelimitedString and DelimitedHeaderString write the same layout back. ExerciseDuration derives
 * each slot's timing from the shared timing fields and the algorithm.
 */
using System;
using System.Linq;
using System.Text;

namespace FitTestData
{
    public class ProtocolRecord
    {
        private const int dsName = 0;
        private const int dsModel = 1;
        private const int dsAmbientPurgeTime = 2;
        private const int dsAmbientSampleTime = 3;
        private const int dsMaskPurgeTime = 4;
        /// <summary>
        /// Exercise j takes three columns starting at 5 + j * 3: name, mask sample time and
        /// exclude, in the order the three ds*Offset constants give. With twelve slots the last
        /// exercise column is 5 + 11 * 3 + 2 = 40, so the period sits at 41.
        /// </summary>
        private const int dsExercises = 5; // offset to exercises
        private const int dsPeriod = 41; // index within datastring of these variables
        private const int dsEndOnExerciseFFFail = 42;
        private const int dsUsesFastFitAlgorithm = 43;
        private const int dsExNameOffset = 0;
        private const int dsExMaskSampleOffset = 1;
        private const int dsExExcludeOffset = 2;

        /// <summary>
        /// This is the minimum token count FromDelimitedString accepts, covering columns 0 through
        /// 42, the last being the early-stop flag. The algorithm column at index 43 is optional, so
        /// a full row from ToDelimitedString has 44 columns.
        /// </summary>
        public const int ColumnCount = 43;
        public const int MaxNumberOfExercises = 12;

        /// <summary>
        /// Cached count of named slots. Only the NumberOfExercises getter and FromStringArray
        /// refresh it, so it can lag behind direct edits to the array until the getter runs.
        /// </summary>
        int numberOfExercises;
        string name;
        string model;
        Exercise[] exercise;
        private int ambientPurgeTime = 30;
        private int ambientSampleTime = 30;
        private int maskPurgeTime = 30;
        private int monthsBetweenTests = 12;
        private bool endOnExerciseFFFail;
        private int protocolAlgorithm;
        /// <summary>
        /// Field initializers run before the constructor body, so the string constructor always
        /// parses with a tab. A row with another delimiter needs the parameterless constructor,
        /// then Delimiter set, then FromDelimitedString.
        /// </summary>
        private char delimiter = '\t';

        public string Name
        {
            // Both get and set replace &, < and > through ScrubForXml, so a name read back can
            // differ from the one assigned.
            get { return name.ScrubForXml(); }
            set { name = value.ScrubForXml(); }
        }
        public string Model
        {
            get { return model.ScrubForXml(); }
            set { model = value.ScrubForXml(); }
        }
        public int NumberOfExercises
        {
            get
            {
                // Counts slots whose name is neither null nor empty. Gaps are allowed, so a count
                // of 3 does not mean slots 0 to 2 are the filled ones.
                int count = 0;
                foreach(Exercise ex in exercise)
                {
                    if (!string.IsNullOrEmpty(ex.Name))
                    {
                        count++;
                    }
                }
                numberOfExercises = count;
                return numberOfExercises;
            }
        }
        public int LastNonEmptyExercise
        {
            get
            {
                // Scans from the top for the highest named slot. If nothing matches it stays 0,
                // the same result as when only slot 0 is named.
                int index = 0;
                for (int i = exercise.Length - 1; i >= 0; i--)
                {
                    if (exercise[i].Name != String.Empty)
                    {
                        index = i;
                        break;
                    }
                }
                return index;
            }
        }
        public int AmbientPurgeTime
        {
            get { return ambientPurgeTime; }
            set { ambientPurgeTime = value; }
        }
        public int AmbientSampleTime
        {
            get { return ambientSampleTime; }
            set { ambientSampleTime = value; }
        }
        public int MaskPurgeTime
        {
            get { return maskPurgeTime; }
            set { maskPurgeTime = value; }
        }
        public int ProtocolAlgorithm
        { 
            get { return protocolAlgorithm; }
            set
            {
                // Only the two defined algorithm values are kept; any other integer, such as 7, is
                // stored as ORIGINAL (0).
                switch (value)
                {
                    case ((int)Algorithm.ORIGINAL):
                    case ((int)Algorithm.FAST_FIT):
                        protocolAlgorithm = value;
                        break;
                    default:
                        protocolAlgorithm = ((int)Algorithm.ORIGINAL);
                        break;
                }
            }
        }
        public Exercise[] Exercise
        {
            get { return exercise; }
            set { exercise = value; }
        }
        public int MonthsBetweenTests
        {
            get { return monthsBetweenTests; }
            set { monthsBetweenTests = value; }
        }
        public bool EndOnExerciseFFFail
        {
            get { return endOnExerciseFFFail; }
            set { endOnExerciseFFFail = value; }
        }


        public ProtocolRecord()
        {
            initExercises();
        }

        public ProtocolRecord(ProtocolRecord rhs)
        {
            // Slots are created before copying so Copy writes into this record's own slot array. A
            // null rhs leaves the defaults.
            initExercises();
            // copy var-by-var from protocol
            if (rhs != null) this.Copy(rhs);
        }

        /// <summary>
        /// Copies every exercise slot by index, blank slots included, so gaps are preserved.
        /// </summary>
        public void Copy(ProtocolRecord rhs)
        {
            // Values go through the property setters, so names are scrubbed again and an
            // out-of-range algorithm falls back to ORIGINAL.
            this.AmbientPurgeTime = rhs.AmbientPurgeTime;
            this.AmbientSampleTime = rhs.AmbientSampleTime;
            this.MaskPurgeTime = rhs.MaskPurgeTime;
            this.Delimiter = rhs.Delimiter;
            this.EndOnExerciseFFFail = rhs.EndOnExerciseFFFail;
            this.Model = rhs.Model;
            this.MonthsBetweenTests = rhs.MonthsBetweenTests;
            this.Name = rhs.Name;
            this.ProtocolAlgorithm = rhs.ProtocolAlgorithm;
            // Fields are assigned into the Exercise objects already in this record's array; rhs's
            // objects are not put into it.
            for (int i = 0; i < Math.Min(this.exercise.Length, rhs.Exercise.Length); i++)
            {
                this.exercise[i].Name = rhs.Exercise[i].Name;
                this.exercise[i].Exclude = rhs.Exercise[i].Exclude;
                this.exercise[i].MaskSampleTime = rhs.Exercise[i].MaskSampleTime;
            }
        }

        /// <summary>
        /// Exercises are compared slot by slot over every slot, the same range Copy uses. Blank
        /// slots are compared by name only.
        /// </summary>
        public bool IsEqualTo(object obj)
        {
            // Takes object, so any argument type can be passed; null or a non-ProtocolRecord
            // returns false. This is a separate method, not an override of Equals.
            ProtocolRecord rhs = obj as ProtocolRecord;
            if (rhs == null) return false;

            bool returnValue = true;

            returnValue = returnValue && (this.AmbientPurgeTime == rhs.AmbientPurgeTime);
            returnValue = returnValue && (this.MaskPurgeTime == rhs.MaskPurgeTime);
            returnValue = returnValue && (this.AmbientSampleTime == rhs.AmbientSampleTime);
            returnValue = returnValue && (this.Delimiter == rhs.Delimiter);
            returnValue = returnValue && (this.EndOnExerciseFFFail == rhs.EndOnExerciseFFFail);
            returnValue = returnValue && (this.Model == rhs.Model);
            returnValue = returnValue && (this.MonthsBetweenTests == rhs.MonthsBetweenTests);
            returnValue = returnValue && (this.Name == rhs.Name);
            // NumberOfExercises is recomputed from each side's array here, so the comparison uses
            // current slot names, not a cached count.
            returnValue = returnValue && (this.NumberOfExercises == rhs.NumberOfExercises);
            returnValue = returnValue && this.ProtocolAlgorithm == rhs.ProtocolAlgorithm;

            for(int i = 0; returnValue && i < Math.Min(this.exercise.Length, rhs.Exercise.Length); i++)
            {
                returnValue = returnValue && (this.exercise[i].Name == rhs.Exercise[i].Name);
                // Once the names match, a blank slot on rhs is blank here too, so leftover mask
                // times and exclude flags in blank slots do not matter.
                if (string.IsNullOrEmpty(rhs.Exercise[i].Name)) continue;
                returnValue = returnValue && (this.exercise[i].Exclude == rhs.Exercise[i].Exclude);
                returnValue = returnValue && (this.exercise[i].MaskSampleTime == rhs.Exercise[i].MaskSampleTime);
            }

            return returnValue;
        }

        public ProtocolRecord(string delimitedString)
        {
            initExercises();
            FromDelimitedString(delimitedString);
        }

        public ProtocolRecord(string[] token)
        {
            initExercises();
            FromStringArray(token);
        }

        public string ProtocolModel
        {
            get { return String.Format("{0} ({1})", Name, Model); }
        }

        // duration in seconds...
        public int ExerciseDuration(int exerciseIndex)
        {
            // Result is in seconds. An index above LastNonEmptyExercise, even one past the array
            // length, takes the else branch and never indexes the array.
            if (exerciseIndex < 0) return 0;
            int duration = 0;
            if (exerciseIndex <= this.LastNonEmptyExercise)
            {
                if (this.Exercise[exerciseIndex].Exclude)
                {
                    // An excluded slot takes the longer of ambient purge plus sample and its own
                    // mask sample: with defaults, max(30 + 30, 50) = 60 s.
                    duration = Math.Max(this.AmbientPurgeTime + this.AmbientSampleTime, this.Exercise[exerciseIndex].MaskSampleTime);
                }
                else
                {
                    // An algorithm value that matches neither case leaves duration at 0.
                    switch ((Algorithm)this.ProtocolAlgorithm)
                    {
                        case Algorithm.ORIGINAL:
                            // ORIGINAL repeats the full mask purge, ambient purge, ambient sample
                            // and mask sample for every slot: 30 + 30 + 30 + 50 = 140 s with
                            // defaults.
                            duration = this.MaskPurgeTime + this.AmbientPurgeTime + this.AmbientSampleTime + this.Exercise[exerciseIndex].MaskSampleTime;
                            break;

                        case Algorithm.FAST_FIT:
                            // FAST_FIT charges the full cycle only on slot 0 (140 s with
                            // defaults). Later slots take only their mask sample time, 50 s by
                            // default.
                            if(exerciseIndex == 0)
                            { 
                                duration = this.MaskPurgeTime + this.AmbientPurgeTime + this.AmbientSampleTime + this.Exercise[exerciseIndex].MaskSampleTime;
                            }
                            else
                            {
                                duration = this.Exercise[exerciseIndex].MaskSampleTime;
                            }

                            break;
                    }
                }
            }
            else
            {
                // Past the last named slot only an ambient purge and sample are counted: 30 + 30 =
                // 60 s with defaults.
                duration = this.AmbientPurgeTime + this.AmbientSampleTime;
            }
            return duration;
        }

        public enum Algorithm
        {
            ORIGINAL = 0,
            FAST_FIT
        }

        void initExercises()
        {
            // Replaces the array with twelve new slots, each with a 50 s mask sample and not
            // excluded. Only slot 0 is given a name here.
            Exercise = new Exercise[MaxNumberOfExercises];
            for (int i = 0; i < MaxNumberOfExercises; ++i)
            {
                Exercise[i] = new FitTestData.Exercise();
                Exercise[i].MaskSampleTime = 50;
                Exercise[i].Exclude = false;
            }
            Exercise[0].Name = "EX1";
        }
        /// <summary>
        /// A delimiting character for field values of the object in string form.
        /// </summary>
        ///
        /// <value>
        /// The delimiter. NEEDS TO BE SET BEFORE EXECUTING FUNCTION TO GET DELIMITED STRING VALUE.
        /// </value>

        public char Delimiter
        {
            get { return delimiter; }
            set { delimiter = value; }
        }

        public void FromDelimitedString(string delimitedString)
        {
            // parse the string
            string[] token = DbTools.SplitDelimited(delimitedString.Trim(), delimiter);

            // Fewer than 43 tokens means the early-stop column is missing. The optional algorithm
            // column is not required at this point.
            if (token.Length < ColumnCount)
            {
                throw new ArgumentException("Invalid input string");
            }

            // Strips the double quotes and spaces that ToDelimitedString puts around each field,
            // so "30" becomes 30 before numeric parsing.
            char[] trimSet = new char[] { '"', ' ' };
            for (int i = 0; i < token.Length; ++i)
            {
                token[i] = token[i].Trim(trimSet);
            }

            FromStringArray(token);
        }

        public void FromStringArray(string[] token)
        {
            // Any SystemException from a missing index, a bad number, a bad boolean or an unknown
            // algorithm name is rethrown as ArgumentException. Properties assigned before the
            // failing token keep their new values.
            try
            {
                Name = token[dsName];
                Model = token[dsModel];
                AmbientPurgeTime = Convert.ToInt32(token[dsAmbientPurgeTime]);
                AmbientSampleTime = Convert.ToInt32(token[dsAmbientSampleTime]);
                MaskPurgeTime = Convert.ToInt32(token[dsMaskPurgeTime]);
                MonthsBetweenTests = Convert.ToInt32(token[dsPeriod]);
                EndOnExerciseFFFail = bool.Parse(token[dsEndOnExerciseFFFail]);
                // A row with only 43 columns keeps the current algorithm value.
                if(token.Length > dsUsesFastFitAlgorithm)
                {
                    protocolAlgorithm = (int)((Algorithm)Enum.Parse(typeof(Algorithm), token[dsUsesFastFitAlgorithm]));
                }

                int exerciseCount = 0;

                for (int j = 0; j < ProtocolRecord.MaxNumberOfExercises; ++j)
                {
                    // Slot j's name is at 5 + j * 3. For j = 2 that is column 11, with mask time
                    // at 12 and exclude at 13.
                    string exerciseName = token[dsExercises + j * 3];

                    if (exerciseName.Trim() != String.Empty)
                    {
                        Exercise[j].Name = exerciseName.Trim();
                        Exercise[j].MaskSampleTime = Convert.ToInt32(token[dsExercises + j * 3 + 1]);
                        Exercise[j].Exclude = Boolean.Parse(token[dsExercises + j * 3 + 2]);

                        ++exerciseCount;
                    }
                    else
                    {
                        // A blank slot only has its name cleared; its mask time and exclude flag
                        // keep their earlier values.
                        Exercise[j].Name = string.Empty;
                    }
                }

                numberOfExercises = exerciseCount;
            }
            catch (SystemException)
            {
                throw new ArgumentException("Invalid input string");
            }
        }

        public static string DelimitedHeaderString(char delimiter)
        {
            // return a header string to be used for identifying fields in the
            // delimiter-separted string

            StringBuilder sb = new StringBuilder();
            
            // Writes 44 quoted titles in the order ToDelimitedString writes values: five leading
            // fields, three per exercise, then period, early-stop flag and algorithm.
            sb.AppendFormat("\"{1}\"{0}\"{2}\"{0}\"{3}\"{0}\"{4}\"{0}\"{5}\"",
                delimiter,
                "ProtocolName",
                "Model",
                "AmbientPurge",
                "AmbientSample",
                "MaskPurge");

            for (int ex = 0; ex < ProtocolRecord.MaxNumberOfExercises; ++ex)
            {
                // Titles are numbered from one, so slot 0 produces Exercise1, MaskSample1 and
                // Exclude1.
                sb.AppendFormat("{0}\"Exercise{1}\"{0}\"MaskSample{1}\"{0}\"Exclude{1}\"", delimiter, ex + 1);
            }

            sb.AppendFormat("{0}\"{1}\"{0}\"{2}\"{0}\"{3}\"", delimiter, 
                "Period",
                "EndOnExFFfail", "Algorithm");

            return sb.ToString();
        }

        public string ToDelimitedString()
        {
            StringBuilder sb = new StringBuilder();

            // Every field is wrapped in double quotes, which FromDelimitedString trims off again.
            // The Delimiter here must match the one the reader splits on.
            sb.AppendFormat("\"{1}\"{0}\"{2}\"{0}\"{3}\"{0}\"{4}\"{0}\"{5}\"",
                    delimiter,
                    Name,
                    Model,
                    AmbientPurgeTime,
                    AmbientSampleTime,
                    MaskPurgeTime);

            for (int ex = 0; ex < ProtocolRecord.MaxNumberOfExercises; ++ex)
            {
                // A blank slot still writes three empty quoted fields, so later columns keep their
                // fixed indexes.
                if (Exercise[ex].Name.Trim() != string.Empty)
                {
                    sb.AppendFormat("{0}\"{1}\"{0}\"{2}\"{0}\"{3}\"",
                                    delimiter,
                        Exercise[ex].Name, 
                        Exercise[ex].MaskSampleTime, 
                        Exercise[ex].Exclude);
                }
                else
                {
                    sb.AppendFormat("{0}\"{1}\"{0}\"{2}\"{0}\"{3}\"",
                                    delimiter,
                        string.Empty, string.Empty, string.Empty);
                }
            }
            // Booleans are written as True or False, which bool.Parse accepts. The algorithm is
            // written as its enum name, which Enum.Parse reads back.
            sb.AppendFormat("{0}\"{1}\"{0}\"{2}\"{0}\"{3}\"",
                            delimiter,
                            MonthsBetweenTests,
                            EndOnExerciseFFFail,
                            ((Algorithm)this.ProtocolAlgorithm).ToString());

            return sb.ToString();
        }

        public void NormalizeExercises()
        {
            //ensure there are no spaces between populated exercise slots
            Exercise[] normalized = new Exercise[exercise.Length];
            // Named slots move to the front in their original order, keeping the array length. For
            // example, named slots 0, 2 and 5 become slots 0, 1 and 2.
            int count = 0;
            for (int i = 0; i < exercise.Length; i++)
            {
                // Null entries are skipped like blank ones. The same Exercise objects are moved,
                // not copied.
                if (exercise[i] != null && exercise[i].Name.Trim() != string.Empty)
                {
                    normalized[count++] = exercise[i];
                }
            }
            for (int j = count; j < normalized.Length; j++)
            {
                // Trailing slots get new Exercise objects with that class's own defaults, not the
                // 50 s mask time that initExercises sets.
                normalized[j] = new Exercise();
            }
            // Replaces the array reference, so an array taken earlier from the Exercise property
            // no longer reflects this record.
            exercise = normalized;
        }
    }
}
