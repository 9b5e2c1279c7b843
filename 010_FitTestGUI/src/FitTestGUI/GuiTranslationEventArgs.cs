/*
 * Carries a request to translate either one phrase or one WinForms control, together with a
 * case-sensitivity flag and a target language, as event data. Each constructor fills exactly one
 * of the phrase or the control and sets the other to null, so a handler can use TranslateControl
 * and TranslatePhrase to tell which kind of request it received.
 */
using System;
using System.Windows.Forms;

namespace FitTestGUI
{
    public class GuiTranslationEventArgs : EventArgs
    {
        #region Properties
        private Control translationControl;
        private bool caseSensitive;

        public bool CaseSensitive
        {
            get { return caseSensitive; }
            set { caseSensitive = value; }
        }

        public Control TranslationControl
        {
            get { return translationControl; }
            set { translationControl = value; }
        }

        private string translationPhrase = string.Empty;
        public string TranslationPhrase
        {
            get { return translationPhrase; }
            set { translationPhrase = value; }
        }
        private string language = "default";

        public string Language
        {
            get { return language; }
            set { language = value; }
        }

        public bool TranslateControl
        {
            // True only when a control is held, so phrase requests read false unless
            // TranslationControl is assigned later.
            get { return translationControl != null; }
        }

        public bool TranslatePhrase
        {
            // An empty or null phrase reads false, so new GuiTranslationEventArgs("", false, lang)
            // reports false for both this and TranslateControl.
            get { return !string.IsNullOrEmpty(this.translationPhrase); }
        }
        #endregion

        public GuiTranslationEventArgs(string translationPhrase, bool caseSensitive, string language)
        {
            this.translationPhrase = translationPhrase;
            this.language = language;
            this.caseSensitive = caseSensitive;
            this.translationControl = null;
        }

        public GuiTranslationEventArgs(Control theControl, bool caseSensitive, string language)
        {
            this.translationPhrase = null;
            this.language = language;
            this.caseSensitive = caseSensitive;
            this.translationControl = theControl;
        }
    }
}
