/*
 * Class-only attribute that keeps the description given to its constructor and returns that same
 * text, unchanged, from ToString.
 */
using System;

namespace FitTestData
{
    [AttributeUsage(AttributeTargets.Class)]
    public class FTDbDescriptionAttribute : Attribute
    {
        private string description;

        public FTDbDescriptionAttribute(string Description)
        {
            description = Description;
        }

        public override string ToString()
        {
            return description;
        }
    }
}
