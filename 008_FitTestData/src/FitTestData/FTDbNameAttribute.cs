/*
 * Class-only attribute holding one module-name string from its constructor; ToString is the sole
 * way to read it back.
 */
using System;

namespace FitTestData
{
    [AttributeUsage(System.AttributeTargets.Class)]
    public class FTDbNameAttribute : System.Attribute
    {
        private string moduleName;

        public FTDbNameAttribute(string ModuleName)
        {
            moduleName = ModuleName;            
        }

        public override string ToString()
        {
            return moduleName;
        }
    }
}
