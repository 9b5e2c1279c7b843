/*
 * Holds the outcome of one exercise, a pass flag and an integer fit factor, which can be set, read
 * or copied.
 */
namespace FitTestData
{
    public class ExerciseResult
    {
        private bool passed;
        private int fitFactor;

        /// <summary>
        /// Leaves passed false and fitFactor zero, the C# field defaults.
        /// </summary>
        public ExerciseResult()
        {
        }

        public ExerciseResult(bool passed, int fitFactor)
        {
            this.passed = passed;
            this.fitFactor = fitFactor;
        }

        public ExerciseResult(ExerciseResult exerciseResult)
        {
            Copy(exerciseResult);
        }

        /// <summary>
        /// Overwrites both fields from the source; a null source throws NullReferenceException.
        /// </summary>
        public void Copy(ExerciseResult exerciseResult)
        {
            passed = exerciseResult.passed;
            fitFactor = exerciseResult.fitFactor;
        }

        public bool Passed
        {
            get { return passed; }
            set { passed = value; }
        }

        public int FitFactor
        {
            get { return fitFactor; }
            set { fitFactor = value; }
        }

    }
}
