/*
 * Holds up to four named custom columns plus company and location lists, with each column's label
 * kept apart from its list of values. Labels pass through ScrubForXml when set. The lists are
 * handed out and replaced by reference, so callers edit them in place. DataRowCount and HasData
 * read all six lists together, and InitializeLabels fills the labels with the CUSTOM1 to CUSTOM4
 * defaults.
 */
namespace FitTestData
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Helper class for CustomData Info
	/// </summary>
	public class CustomFieldRecord
	{
		public const string DEFAULT_CUSTOMLABEL1 = "CUSTOM1";
		public const string DEFAULT_CUSTOMLABEL2 = "CUSTOM2";
		public const string DEFAULT_CUSTOMLABEL3 = "CUSTOM3";
		public const string DEFAULT_CUSTOMLABEL4 = "CUSTOM4";

		#region Data Members
		/// <summary>
		/// The six lists are independent and may differ in length, so row counts come from the
		/// longest list rather than from any one of them.
		/// </summary>
		private List<string> companies = new List<string>();
		private List<string> locations = new List<string>();

		/// <summary>
		/// Labels start empty rather than at their defaults, so HasData stays false on a new record
		/// until a label or a list is filled.
		/// </summary>
		private string customLabel1 = String.Empty;
		private string customLabel2 = String.Empty;
		private string customLabel3 = String.Empty;
		private string customLabel4 = String.Empty;

		private List<string> customData1 = new List<string>();
		private List<string> customData2 = new List<string>();
		private List<string> customData3 = new List<string>();
		private List<string> customData4 = new List<string>();
		#endregion

		public CustomFieldRecord()
		{
		}

		/// <summary>
		/// Sets all labels to their default values
		/// </summary>
		public void InitializeLabels ()
		{
			// Assigning through the properties sends each default through ScrubForXml, as any
			// other label would be.
			this.CustomLabel1 = DEFAULT_CUSTOMLABEL1;
			this.CustomLabel2 = DEFAULT_CUSTOMLABEL2;
			this.CustomLabel3 = DEFAULT_CUSTOMLABEL3;
			this.CustomLabel4 = DEFAULT_CUSTOMLABEL4;
		}

		#region Accessors
		/// <summary>
		/// Check if there are any lists that contain data
		/// </summary>
		public int DataRowCount
		{
			get
			{
				// The longest list sets the count. With 3 companies, 0 locations and 5 entries in
				// CustomData2 this returns 5, and the shorter lists simply have no value for the
				// later rows.
				int count = 0;
				count = Math.Max(count, companies.Count);
				count = Math.Max(count, locations.Count);
				count = Math.Max(count, customData1.Count);
				count = Math.Max(count, customData2.Count);
				count = Math.Max(count, customData3.Count);
				count = Math.Max(count, customData4.Count);

				return count;
			}
		}

		/// <summary>
		/// Check if any of the dictionaries have data
		/// </summary>
		public bool HasData
		{
			get 
			{
				// Any non-empty label counts as data, so after InitializeLabels this is true even
				// when every list is empty.
				return (
					!string.IsNullOrEmpty(customLabel1)
					|| !string.IsNullOrEmpty(customLabel2)
					|| !string.IsNullOrEmpty(customLabel3)
					|| !string.IsNullOrEmpty(customLabel4)
					|| DataRowCount > 0);
			}
		}

		public List<string> Companies
		{
			get { return companies; }
			set { companies = value; }
		}

		public List<string> Locations
		{
			get { return locations; }
			set { locations = value; }
		}

		public string CustomLabel1
		{
			get { return customLabel1; }
			set { customLabel1 = value.ScrubForXml(); }
		}

		public string CustomLabel2
		{
			get { return customLabel2; }
			set { customLabel2 = value.ScrubForXml(); }
		}

		public string CustomLabel3
		{
			get { return customLabel3; }
			set { customLabel3 = value.ScrubForXml(); }
		}

		public string CustomLabel4
		{
			get { return customLabel4; }
			set { customLabel4 = value.ScrubForXml(); }
		}

		public List<string> CustomData1
		{
			get { return customData1; }
			set { customData1 = value; }
		}

		public List<string> CustomData2
		{
			get { return customData2; }
			set { customData2 = value; }
		}

		public List<string> CustomData3
		{
			get { return customData3; }
			set { customData3 = value; }
		}

		public List<string> CustomData4
		{
			get { return customData4; }
			set { customData4 = value; }
		}
		#endregion
	}
}
