/*
 * Class-only attribute holding one display-name string, set by its constructor and read back only
 * through ToString.
 */
using System;

namespace FitTestData
{
    [AttributeUsage(System.AttributeTargets.Class)]
    public class FTDbDisplayNameAttribute : System.Attribute
    {
        private string _displayName;

        public FTDbDisplayNameAttribute(string DisplayName)
        {
            _displayName = DisplayName;
        }

        public override string ToString()
        {
            // A null passed to the constructor comes back as null.
            return _displayName;
        }
    }
}
