/*
 * Attributes that give a driver class its internal name, description and display name. Each
 * returns its value from ToString, which is how FTDriverModuleBase and the manager read them.
 */
using System;

namespace PortaCountIF
{
    /// <summary>
    /// Both readers look it up with inherit set to false, so it must sit on the concrete class
    /// itself. The name is what the manager compares against its saved default.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PCMNameAttribute : Attribute
    {
        private String moduleName;

        public PCMNameAttribute(String ModuleName)
        {
            moduleName = ModuleName;
        }

        public override string ToString()
        {
            return moduleName;
        }
    }

    /// <summary>
    /// Marks a driver class with the description that is shown to the user.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PCMDescriptionAttribute : Attribute
    {
        private String _description;

        public PCMDescriptionAttribute(String Description)
        {
            _description = Description;
        }

        public override string ToString()
        {
            return _description;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class PCMDisplayNameAttribute : Attribute
    {
        private String _displayName;

        public PCMDisplayNameAttribute(String DisplayName)
        {
            _displayName = DisplayName;
        }

        public override string ToString()
        {
            return _displayName;
        }
    }
}
