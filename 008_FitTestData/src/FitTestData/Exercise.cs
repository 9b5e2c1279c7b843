using System;

namespace FitTestData
{
    /// <summary>
    /// Exercise
    /// </summary>
    public class Exercise
    {
        /// <summary>
        /// Column count for ExerciseSets table
        /// </summary>
        public const int ColumnCount = 3; // Excerise, Time, Pass

        private string name;
        private int maskSampleTime;
        private bool exclude;
        /// <summary>
        /// Exercise name
        /// </summary>	
        public string Name
        {
            get { return name; }
            // Names are stored only after ScrubForXml, so Name can read back differently from what
            // was assigned.
            set { name = value.ScrubForXml(); }
        }
        /// <summary>
        /// Mask Sample Time
        /// </summary>	
        public int MaskSampleTime
        {
            set { maskSampleTime = value; }
            get 
            {
                // An unnamed exercise always reports 0, whatever was stored; setting 30 with an
                // empty name still reads back 0.
                if (Name != String.Empty)
                    return maskSampleTime;
                else
                    return 0;
            }
        }
        /// <summary>
        /// Exclude
        /// </summary>	
        public bool Exclude
        {
            set { exclude = value; }
            get { return exclude; }
        }
        /// <summary>
        /// Default constructor
        /// </summary>
        public Exercise()
        {
            Name = String.Empty;
            MaskSampleTime = 0;
            Exclude = false;
        }
        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="rhs">Reference to copy from</param>
        public Exercise(Exercise rhs)
        {
            // rhs must not be null; values go through the properties, so the name is scrubbed
            // again.
            Copy(rhs);
        }

      /// <summary>
      /// Copy the object
      /// </summary>
      /// <param name="rhs">Reference to copy from</param>
      public void Copy(Exercise rhs)
      {
          Name = rhs.Name;
          // Reads through the getter, so an unnamed source copies as 0 rather than its stored
          // time.
          MaskSampleTime = rhs.MaskSampleTime;
          Exclude = rhs.Exclude;
      }
    }
}
