using System.Windows.Forms;
using System.Timers;
using System.Net.Sockets;

// Contains all enums used for describing the current tasks and results

namespace FitTestGUI
{
    // Current status of the FitTest software regarding the readiness to GO
    public enum FTReadyStatus
    {
        /// <summary>
        /// No member has an explicit value, so each takes its position from 0; inserting or
        /// reordering members renumbers every later one and changes any stored or compared integer.
        /// </summary>
        Disabled,                // Module is disabled by the user
        NotSelected,             // Test has not been selected
        NotReady,                // FT is not yet ready for the next tasks
        Ready,                   // FT is now ready and has programs loaded, etc.
        Running,                 // FT is now executing in the background, and LEDs are on.
        Stopped                  // Test has been stopped as a user was notified about an error, or
                                 // by an operator's request
    };


    // Possible statuses of a FitTest sample. This enum is also used by an UpdateResult
    // event, in order to output the current result
    public enum FTResultStatus
    {
        /// <summary>
        /// Idle is 0, so a new or zeroed FTResultStatus field reads as idle rather than as any
        /// outcome.
        /// </summary>
        FTStatusIdle,            // General idle status, program has just loaded
        FTStatusPassed,          // Fit test is complete, user passed
        FTStatusFailed,          // Fit test is complete, user failed and fit factor <= desired
        FTStatusLowParticle,     // Particle count is too low to achieve user's desired fit factor
        FTStatusError,           // Error occurred within FitTest, including both Q205 error and program error
        FTStatusPerfectTest,     // A perfect test
        /// <summary>
        /// Differs from FTStatusLowParticle in that the ambient count is high enough, yet the
        /// desired fit factor still cannot be reached.
        /// </summary>
        FTStatusFFUnachievable,  // If the particle count is high (meets FF Pass level in ambient), but it can't achieve the desired FF
        FTStatusExFailed,        // Exercise has not met pass criteria
        FTStatusTesting,         // Fit test is still in progress (2nd half of ambient in FF8, etc)
        FTStatusStopped,         // The test has been stopped by the operator and the results are to be ignored
        /// <summary>
        /// The four FTStatusTesting* stages come last, so adding a new outcome value here pushes
        /// them to new numbers; append after them instead.
        /// </summary>
        FTStatusTestingAmbientPurge,   // Only at time of first OnUpdateResult raised inside reported tests
        FTStatusTestingAmbientSample,  // The device is just about to begin sampling ambient
        FTStatusTestingMaskPurge,      // Ambient sampling finished, alert the user that they may place their mask on
        FTStatusTestingMaskSample      // The device is just about to begin sampling on the user's mask
    };

    // Status of the Portacount, which basically indicates whether there was an error, or
    // everything is normal and ready during test mode
    public enum PCStatus
    {
        /// <summary>
        /// OK is 0, so a default PCStatus value means no instrument condition has been reported.
        /// </summary>
        PCStatusOK,                // Nothing is wrong
        PCStatusLowAlcohol,        // Low alcohol warning
        /// <summary>
        /// This one value covers both the low particle warning and the ambient fit factor failure.
        /// </summary>
        PCStatusLowParticle,       // Low particle warning, which is at the same time the ambient FF failure
        PCStatusNotConnected,      // Portacount not connected to said port
        PCStatusNeedsDailyCheck,   // Portacount's BC is less than -25
        PCStatusLowAmbient,        // Ambient FF <= 2.4
        PCStatusHighAmbient,       // Ambient particle count >= 500
        PCStatusDataError,         // Data Error reported when enable test button was pressed
        PCStatusSuspiciousFF,      // "Suspicious Fit Factor" error
        PCStatusModuleError        // Generic module error
    };
}
