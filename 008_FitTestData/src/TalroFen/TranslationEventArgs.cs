/*
 * Carries a phrase and a language name as event data.
 */
using System;

namespace TalroFen
{
    public class TranslationEventArgs : EventArgs
    {
        private string translationPhrase;
        public string TranslationPhrase
        {
            get { return translationPhrase; }
            set { translationPhrase = value; }
        }
        /// <summary>
        /// The constructor always overwrites this default, so it never outlasts construction.
        /// </summary>
        private string language = "default";
        public string Language
        {
            get { return language; }
            set { language = value; }
        }
        public TranslationEventArgs(string translationPhrase, string language)
        {
            this.translationPhrase = translationPhrase;
            this.language = language;
        }
    }
}
