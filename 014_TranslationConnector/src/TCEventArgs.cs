using System;
using System.Windows.Forms;

namespace TranslationConnector
{
	/// <summary>
	/// Contains translation requests that are interchanged through the <see cref="ITranslationConnector"/>.
	/// </summary>
	public class TCEventArgs:EventArgs
	{
		#region Variablen
		Control translationControl = null;
		string translationPhrase = String.Empty;
		/// <summary>
		/// Both constructors overwrite this default with the passed value, so Language can still
		/// become null.
		/// </summary>
		string language = "default";
		bool caseSensitive = false;
		#endregion Variablen
		#region Properties
		/// <summary>
		/// If true, the translation process will be case-sensitive <b>for the whole session</b>, else false.
		/// </summary>
		public bool CaseSensitive
		{
			get { return caseSensitive; }
			set { caseSensitive = value; }
		} 
		/// <summary>
		/// The control to translate.
		/// </summary>
		public Control TranslationControl
		{
			get { return translationControl; }
			set { translationControl = value; }
		}
		/// <summary>
		/// The phrase thet should be translated.
		/// </summary>
		public string TranslationPhrase
		{
			get { return translationPhrase; }
			set { translationPhrase = value; }
		}
		/// <summary>
		/// The culture to use (e.g.: "de-DE").
		/// </summary>
		public string Language
		{
			get { return language; }
			set { language = value; }
		}
		/// <summary>
		/// Determines the kind of the translation request. If true, it is an request to translate the <see cref="System.Windows.Forms.Control.Text"/> of the control, else false.
		/// </summary>
		public bool TranslateControl
		{
			// Both kinds are derived from the fields rather than stored, so setting both
			// properties after construction makes TranslateControl and TranslatePhrase true at
			// once.
			get { return translationControl !=null; }
		}
		/// <summary>
		/// Determines the kind of the translation request. If true, it is an request to translate the <see cref="TranslationPhrase"/>, else false.
		/// </summary>
		public bool TranslatePhrase
		{
			// Null and empty phrases both count as no phrase, so a phrase constructed as an empty
			// string yields a request of neither kind.
			get { return !String.IsNullOrEmpty(translationPhrase); }
		}
		#endregion Properties
		/// <summary>
		/// Create a new object for translate a string.
		/// </summary>
		/// <param name="translationPhrase">The phrase to translate.</param>
		/// <param name="language">The culture to use (e.g.: "de-DE").</param>
		/// <param name="caseSensitive">If true, the translation process is case-sensitive <b>for the whole session</b>.</param>
		public TCEventArgs(string translationPhrase, bool caseSensitive, string language)
		{
			// The phrase is stored unchecked. A null or empty value leaves TranslatePhrase false,
			// and because the control is null, TranslateControl is false as well.
			this.translationPhrase = translationPhrase;
			this.language = language;
			this.caseSensitive = caseSensitive;
			// Clearing the control keeps TranslateControl false for phrase requests.
			this.translationControl = null;
		}
		/// <summary>
		/// Create a new object for translate a <see cref="System.Windows.Forms.Control"/>.
		/// </summary>
		/// <param name="theControl">The control which should be translated</param>
		/// <param name="language">The culture to use (e.g.: "de-DE").</param>
		/// <param name="caseSensitive">If true, the translation process is case-sensitive <b>for the whole session</b>.</param>
		public TCEventArgs(Control theControl, bool caseSensitive, string language)
		{
			// Null keeps TranslatePhrase false, so this request reads as a control request only.
			this.translationPhrase = null;
			this.language = language;
			this.caseSensitive = caseSensitive;
			this.translationControl = theControl;
		}
	}
}
