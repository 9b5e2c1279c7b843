/*
 * Exception whose message names the given type and appends the caller's text after a line break.
 */
using System;

namespace FitTestData
{
    public class FTDbNotValidException : System.Exception
    {
        public FTDbNotValidException(Type type, string Message)
            : base("The fit test database plug-in " + type.Name + " is not valid\n" + Message)
        {
            
        }
    }
}
