/*
 * Gives report types names whose values are the report indexes of FitProConstants.REPORT_INDEX, so
 * an RPT_TYPE cast to int is that index.
 */
namespace FitTestData
{
    /// <summary>
    /// Report index values, in the order of FitProConstants.REPORT_INDEX.
    /// </summary>
    public class FitProGlobals
    {
        public enum RPT_TYPE
        {
            PEOPLE = (int)FitProConstants.REPORT_INDEX.PEOPLE_RPT_INDEX,
            RESPIRATOR = (int)FitProConstants.REPORT_INDEX.RESPIR_RPT_INDEX,
            DAILY = (int)FitProConstants.REPORT_INDEX.DAILYCHK_RPT_INDEX,
            FITTEST = (int)FitProConstants.REPORT_INDEX.FITTEST_RPT_INDEX,
            /// <summary>
            /// The advanced test session report uses the index named FITTEST_MRCARD_INDEX.
            /// </summary>
            ADVANCED_TEST_SESSION = (int)FitProConstants.REPORT_INDEX.FITTEST_MRCARD_INDEX
        }
    }
}
