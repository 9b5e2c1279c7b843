// Stand-in for System.Globalization.CultureAndRegionInfoBuilder / CultureAndRegionModifiers of the
// .NET Framework assembly sysglobl (not in Mono). Register writes the culture data as XML to
// %windir%\Globalization\<name>.nlp. Only the members 005 Program.cs and 007 Utils.cs call.
using System.IO;
using System.Xml;

namespace System.Globalization
{
    /// <summary>
    /// Only the fixed None value exists here. In the .NET Framework the enum also has flags for
    /// replacement and neutral cultures.
    /// </summary>
    [Flags]
    public enum CultureAndRegionModifiers
    {
        None = 0,
    }

    public sealed class CultureAndRegionInfoBuilder
    {
        readonly string name;
        readonly CultureAndRegionModifiers modifiers;
        CultureInfo culture;
        RegionInfo region;

        public CultureAndRegionInfoBuilder(string cultureName, CultureAndRegionModifiers flags)
        {
            name = cultureName;
            modifiers = flags;
        }

        /// <summary>Date and time formats of the new culture (a writable copy of the loaded culture's).</summary>
        public DateTimeFormatInfo GregorianDateTimeFormat { get; set; }

        public void LoadDataFromCultureInfo(CultureInfo culture)
        {
            this.culture = culture;
            // Only the date and time formats are copied. The .NET Framework builder also loads the
            // culture's other data, such as number formats and names.
            GregorianDateTimeFormat = (DateTimeFormatInfo)culture.DateTimeFormat.Clone();
        }

        public void LoadDataFromRegionInfo(RegionInfo region)
        {
            this.region = region;
        }

        /// <summary>
        /// Writes the culture to %windir%\Globalization\&lt;name&gt;.nlp. A name whose file is already
        /// there is registered already: InvalidOperationException.
        /// </summary>
        public void Register()
        {
            string folder = Path.Combine(Environment.GetEnvironmentVariable("windir"), "Globalization");
            string file = Path.Combine(folder, name + ".nlp");
            if (File.Exists(file))
                throw new InvalidOperationException("Culture '" + name + "' is already registered.");
            Directory.CreateDirectory(folder);
            var settings = new XmlWriterSettings { Indent = true };
            // The file holds only the name, the flags, the base culture, the region and five date
            // and time patterns, written as XML. The .NET Framework builder writes the full
            // culture data to this file in its own binary format.
            using (XmlWriter w = XmlWriter.Create(file, settings))
            {
                w.WriteStartElement("culture");
                w.WriteAttributeString("name", name);
                w.WriteAttributeString("modifiers", modifiers.ToString());
                if (culture != null)
                    w.WriteElementString("baseCulture", culture.Name);
                if (region != null)
                {
                    w.WriteStartElement("region");
                    w.WriteAttributeString("name", region.Name);
                    w.WriteAttributeString("isoCurrencySymbol", region.ISOCurrencySymbol);
                    w.WriteAttributeString("isMetric", region.IsMetric.ToString());
                    w.WriteEndElement();
                }
                DateTimeFormatInfo f = GregorianDateTimeFormat;
                if (f != null)
                {
                    w.WriteStartElement("gregorianDateTimeFormat");
                    w.WriteElementString("FullDateTimePattern", f.FullDateTimePattern);
                    w.WriteElementString("LongDatePattern", f.LongDatePattern);
                    w.WriteElementString("ShortDatePattern", f.ShortDatePattern);
                    w.WriteElementString("LongTimePattern", f.LongTimePattern);
                    w.WriteElementString("ShortTimePattern", f.ShortTimePattern);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
        }
    }
}
