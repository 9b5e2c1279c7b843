/*
 * Exception type with the usual three constructors, passing any message and inner exception
 * straight to the base Exception.
 */
using System;

namespace FitTestData
{
    public class IFitTestDatabaseLinkException : Exception
    {
        public IFitTestDatabaseLinkException() { }
        public IFitTestDatabaseLinkException(string message) : base(message) { }
        public IFitTestDatabaseLinkException(string message, Exception inner) : base(message, inner) { }
    }
}
