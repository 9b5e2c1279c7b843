using System;
using System.Windows.Forms;

namespace TranslationConnector
{
	/// <summary>
	/// Extension methods through which every assembly asks the application for translations.
	/// The application sets <see cref="TranslationDelegate"/>; while none is set, phrases come back unchanged.
	/// </summary>
	public static class TranslationExtentions
	{
		public delegate string TranslationMethod(string phrase, Control control, bool caseSensitive);

		public static TranslationMethod TranslationDelegate;

		public static string Translate(this string phrase)
		{
			if (TranslationDelegate == null)
			{
				return phrase;
			}
			return TranslationDelegate(phrase, null, false);
		}

		public static void TranslateForm(this Control theControl)
		{
			if (TranslationDelegate != null)
			{
				TranslationDelegate(null, theControl, false);
			}
		}

		/// <summary>
		/// Truncate a string to specified length
		/// </summary>
		public static string Truncate(this string value, int maxLength)
		{
			if (string.IsNullOrEmpty(value) || value.Length <= maxLength)
			{
				return value;
			}
			return value.Substring(0, maxLength);
		}
	}
}
