using System;

namespace FitTestGUI
{
    /// <summary>
    /// Wrapper class to facilitate passing message from logger
    /// to event handler.
    /// </summary>
    public class ErrorReportEventArgs : EventArgs
    {
        private string message;

        /// <summary>
        /// The message is stored as given, with no null or empty check, so handlers must accept
        /// either.
        /// </summary>
        public ErrorReportEventArgs(string errorMessage)
        {
            message = errorMessage;
        }

        public string Message
        {
            get { return message; }
            // Settable, so a handler can change the text later handlers will see.
            set { message = value; }
        }    
    }
}
