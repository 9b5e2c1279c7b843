/*
 * Holds one daily check, with its particle, zero-count, fit-factor and classifier results and
 * their pass levels, and converts it to and from one delimited text line. DelimitedHeaderString,
 * ToDelimitedString and FromStringArray share a fixed column order. The selected date format and
 * the delimiter must also match, so a line reads back correctly only with the settings that wrote
 * it. FromDelimitedString strips quotes and spaces before handing the tokens on to
 * FromStringArray. IsCurrent treats a passed check as valid for twelve hours, and IsEqualTo
 * compares a subset of the results.
 */
namespace FitTestData
{
	using System;

	public class DailyCheckRecord
	{
		/// <summary>
		/// A passed check stays current for 12 hours from its test time: one run at 08:00 is
		/// current until just before 20:00.
		/// </summary>
		public static readonly double DailyCheckExpirationHours = 12.0;

		private int minParticleResult;
		private int zeroCountPassLevel;
		private int zeroCountResult;
		private int maxFFPassLevel;
		private int maxFFResult;
		private bool dailyCheckPassed;
		private double classifierMaxLevel;
		private double classifierResult;
		private bool n95Enabled;
		private int ambient;
		private int sample;


		#region defaults
		private char delimiter = '\t';
		private string serialNumber = string.Empty;
		/// <summary>
		/// Both constructors overwrite this initializer with 1 January 1990, so a new record starts
		/// long expired.
		/// </summary>
		private DateTime testDateTime = DateTime.Now;
		private int minParticlePassLevel = 1000;
		#endregion

		#region Date/Time

		private string[] dateTimeFormat = new string[] {
			"yyyy/MM/dd HH:mm:ss",
			"yyyy/dd/MM HH:mm:ss",
			"MM/dd/yyyy HH:mm:ss",
			"dd/MM/yyyy HH:mm:ss"
		};
		/// <summary>
		/// Index 2 selects month/day/year. Setting an index outside 0 to 3, such as 4 or -1, falls
		/// back to 0, which is year/month/day.
		/// </summary>
		private int dateTimeFormatIndex = 2;
		public int DateTimeFormatIndex
		{
			get { return dateTimeFormatIndex; }
			set
			{
				int index = value;
				if (index >= dateTimeFormat.Length || index < 0)
				{
					index = 0;
				}
				dateTimeFormatIndex = index;
			}
		}

		#endregion
		public DailyCheckRecord()
		{
			testDateTime = new DateTime(1990, 1, 1);
		}

		/// <summary>
		/// Field initializers run first, so this parse splits on the default tab. A record that
		/// uses another delimiter has to be built empty, given its Delimiter, and then passed to
		/// FromDelimitedString.
		/// </summary>
		public DailyCheckRecord(string delimitedString)
		{
			testDateTime = new DateTime(1990, 1, 1);
			FromDelimitedString(delimitedString);
		}

		public string SN
		{
			get { return serialNumber; }
			set { serialNumber = value; }
		}

		public bool N95Enabled
		{
			get { return n95Enabled; }
			set { n95Enabled = value; }
		}

		public DateTime TestDateTime
		{
			get
			{
				// Rebuilding the value from its parts drops milliseconds and ticks, so a stored
				// time compares equal to its one-second text form; the rebuilt value has an
				// unspecified Kind.
				DateTime time = new DateTime(
					testDateTime.Year, testDateTime.Month, testDateTime.Day,
					testDateTime.Hour, testDateTime.Minute, testDateTime.Second);
				return time;
			}
			set
			{
				testDateTime = new DateTime(
					value.Year, value.Month, value.Day,
					value.Hour, value.Minute, value.Second);
			}
		}

		public int MinParticlePassLevel
		{
			get { return minParticlePassLevel; }
			set { minParticlePassLevel = value; }
		}

		public int MinParticleResult
		{
			get { return minParticleResult; }
			set { minParticleResult = value; }
		}

		public int ZeroCountPassLevel
		{
			get { return zeroCountPassLevel; }
			set { zeroCountPassLevel = value; }
		}

		public int ZeroCountResult
		{
			get { return zeroCountResult; }
			set { zeroCountResult = value; }
		}

		public int MaxFFPassLevel
		{
			get { return maxFFPassLevel; }
			set { maxFFPassLevel = value; }
		}

		public int MaxFFResult
		{
			get { return maxFFResult; }
			set { maxFFResult = value; }
		}

		public double ClassifierMaxLevel
		{
			get { return classifierMaxLevel; }
			set { classifierMaxLevel = value; }
		}

		public double ClassifierResult
		{
			get { return classifierResult; }
			set { classifierResult = value; }
		}

		public int Ambient
		{
			get { return ambient; }
			set { ambient = value; }
		}

		public int Sample
		{
			get { return sample; }
			set { sample = value; }
		}

		public bool DailyCheckPassed
		{
			get { return dailyCheckPassed; }
			set { dailyCheckPassed = value; }
		}

		public bool IsCurrent
		{
			// Compares the stored time against the local clock; a failed check is never current,
			// whatever its age.
			get { return dailyCheckPassed && (DateTime.Now - testDateTime) < TimeSpan.FromHours(DailyCheckExpirationHours); }
		}

		public char Delimiter
		{
			get { return delimiter; }
			set { delimiter = value; }
		}

		public static string DelimitedHeaderString(char delimiter)
		{
			// Quoted columns in the same order ToDelimitedString writes and FromStringArray
			// reads; changing one order needs the other two. Both write eight, without Sample.
			return String.Format(
"\"{1}\"{0}\"{2}\"{0}\"{3}\"{0}\"{4}\"{0}\"{5}\"{0}\"{6}\"{0}\"{7}\"{0}\"{8}\"",
				delimiter,
				"Serial Number",	// 1
				"Test Date Time",	// 2
				"Min. Particle Result",	// 3
				"Zero Count Result",	// 4
				"Max. FF Result",	// 5
				"Classifier Result",	// 6
				"N95 Enabled",		// 7
				"Ambient",			// 8
				"Sample"			// 9
				);
		}

		public string ToDelimitedString()
		{
			// With N95 on, any max fit factor above 200 is written as "200+", so 350 exports as
			// "200+" and reads back as 201. Without N95 the number is written as it is.
			return String.Format(
				"\"{1}\"{0}\"{2}\"{0}\"{3}\"{0}\"{4}\"{0}\"{5}\"{0}\"{6}\"{0}\"{7}\"{0}\"{8}\"",
				delimiter,
				serialNumber,								// 1
				testDateTime.ToString(dateTimeFormat[dateTimeFormatIndex]),	// 2
				minParticleResult,							// 3
				zeroCountResult,							// 4
				(n95Enabled && maxFFResult > 200) ? "200+" : maxFFResult.ToString(),	// 5
				classifierResult,							// 6
				n95Enabled,									// 7
				ambient,									// 8
				sample										// 9
				);
		}

		public void FromDelimitedString(string delimitedString)
		{
			// Values must not contain the delimiter: splitting happens before quotes are stripped,
			// so such a value would be cut in two and shift every later column.
			string[] tokens = delimitedString.Trim().Split(delimiter);
			// strip off quotes and spaces
			char[] charsToStrip = new char[] { '"', ' ' };
			for (int i = 0; i < tokens.Length; i++)
			{
				// Quotes and spaces are trimmed only at the ends of a token, so a quoted " A 1 "
				// becomes A 1 and keeps its inner space.
				tokens[i] = tokens[i].Trim(charsToStrip);
			}
			FromStringArray(tokens);
		}

		public void FromStringArray(string[] token)
		{
			// Fields are read positionally; fewer than eight tokens, or any parse failure, becomes
			// an ArgumentException, with fields before the failure already overwritten.
			int i = 0;
			try
			{
				serialNumber = token[i++];
				// The date is read in the layout export writes, so day and month are not swapped.
				string date = token[i++];
				DateTime parsed;
				// The export layout is tried first with the invariant culture. If that fails,
				// DbTools.ParseDateTime gets the raw text, and a failure there becomes the
				// ArgumentException below.
				testDateTime = DbTools.TryParseExportDate(date, dateTimeFormat[dateTimeFormatIndex], System.Globalization.CultureInfo.InvariantCulture, out parsed)
					? parsed : DbTools.ParseDateTime(date);
				minParticleResult = int.Parse(token[i++]);
				zeroCountResult = int.Parse(token[i++]);
				// "200+" is the export form of a capped fit factor; it reads back as 201, as the
				// database modules read it.
				string maxFF = token[i++];
				maxFFResult = maxFF == "200+" ? 201 : int.Parse(maxFF);
				classifierResult = double.Parse(token[i++]);
				N95Enabled = bool.Parse(token[i++]);
				ambient = int.Parse(token[i++]);
				// Export writes no Sample column, so a line without one reads Sample as 0.
				sample = i < token.Length ? int.Parse(token[i++]) : 0;
			}
			catch (Exception)
			{
				throw new ArgumentException("Input String Invalid");
			}
		}

		public bool IsEqualTo(object obj)
		{
			if (obj == null)
				return false;
			// The && chain short-circuits, so an object of another type sets match to false before
			// dcr is dereferenced.
			DailyCheckRecord dcr = (obj as DailyCheckRecord);
			bool match = true;
			match = match && dcr != null;
			match = match && dcr.SN == this.SN;
			// Times are compared to the second through this fixed text form. Ambient, Sample, the
			// pass levels and DailyCheckPassed are not compared, and classifier results within
			// 0.001 of each other, such as 0.5 and 0.5005, count as equal.
			match = match && (dcr.TestDateTime.ToString("MMddyyyyHHmmss") == this.TestDateTime.ToString("MMddyyyyHHmmss"));
			match = match && (Math.Abs(dcr.ClassifierResult - this.ClassifierResult) < 0.001);
			match = match && dcr.MaxFFResult == this.MaxFFResult;
			match = match && dcr.MinParticleResult == this.MinParticleResult;
			match = match && dcr.N95Enabled == this.N95Enabled;
			match = match && dcr.ZeroCountResult == this.ZeroCountResult;
			return match;
		}
	}
}
