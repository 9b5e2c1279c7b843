// Stand-in for the AMS.Profile library (Profile / Xml): settings kept as sections and entries
// in an XML file. Only the members FitProSettingsManager and ReportSettingsManager call.
using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace AMS.Profile
{
    /// <summary>A settings store of sections holding named entries.</summary>
    public abstract class Profile
    {
        protected Profile(string fileName)
        {
            Name = fileName;
        }

        /// <summary>The file that holds the settings.</summary>
        public string Name { get; }

        /// <summary>The stored text of an entry, or null when the file, section or entry is missing.</summary>
        protected abstract string Read(string section, string entry);

        /// <summary>Creates the file, section and entry as needed and stores the text.</summary>
        protected abstract void Write(string section, string entry, string value);

        public string GetValue(string section, string entry, string defaultValue)
        {
            return Read(section, entry) ?? defaultValue;
        }

        public int GetValue(string section, string entry, int defaultValue)
        {
            string value = Read(section, entry);
            return value == null ? defaultValue : int.Parse(value, CultureInfo.InvariantCulture);
        }

        public bool GetValue(string section, string entry, bool defaultValue)
        {
            string value = Read(section, entry);
            return value == null ? defaultValue : Convert.ToBoolean(value, CultureInfo.InvariantCulture);
        }

        public void SetValue(string section, string entry, object value)
        {
            Write(section, entry, value?.ToString() ?? string.Empty);
        }
    }

    /// <summary>
    /// Profile in an XML file: &lt;profile&gt;&lt;section name="..."&gt;&lt;entry name="..."&gt;value&lt;/entry&gt;...
    /// A file that is not well-formed XML throws XmlException.
    /// </summary>
    public class Xml : Profile
    {
        public Xml(string fileName) : base(fileName)
        {
        }

        XmlDocument Load()
        {
            if (!File.Exists(Name))
                return null;
            var doc = new XmlDocument();
            doc.Load(Name);
            return doc;
        }

        static string Path(string section, string entry)
        {
            return "/profile/section[@name=" + Literal(section) + "]/entry[@name=" + Literal(entry) + "]";
        }

        // XPath string literal for any text (concat() when it holds both quote kinds).
        static string Literal(string s)
        {
            if (!s.Contains("'"))
                return "'" + s + "'";
            if (!s.Contains("\""))
                return "\"" + s + "\"";
            return "concat('" + s.Replace("'", "',\"'\",'") + "')";
        }

        protected override string Read(string section, string entry)
        {
            XmlDocument doc = Load();
            return doc?.SelectSingleNode(Path(section, entry))?.InnerText;
        }

        protected override void Write(string section, string entry, string value)
        {
            XmlDocument doc = Load();
            if (doc == null)
            {
                doc = new XmlDocument();
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            }
            XmlElement root = doc.DocumentElement;
            if (root == null)
                root = (XmlElement)doc.AppendChild(doc.CreateElement("profile"));
            XmlElement sec = (XmlElement)root.SelectSingleNode("section[@name=" + Literal(section) + "]");
            if (sec == null)
            {
                sec = (XmlElement)root.AppendChild(doc.CreateElement("section"));
                sec.SetAttribute("name", section);
            }
            XmlElement ent = (XmlElement)sec.SelectSingleNode("entry[@name=" + Literal(entry) + "]");
            if (ent == null)
            {
                ent = (XmlElement)sec.AppendChild(doc.CreateElement("entry"));
                ent.SetAttribute("name", entry);
            }
            ent.InnerText = value;
            // Keeps leading and trailing blanks of the value when the file is read back.
            if (value.Trim().Length != value.Length)
                ent.SetAttribute("xml:space", "preserve");
            else
                ent.RemoveAttribute("xml:space");
            if (value.Length == 0)
                ent.IsEmpty = true;
            doc.Save(Name);
        }
    }
}
