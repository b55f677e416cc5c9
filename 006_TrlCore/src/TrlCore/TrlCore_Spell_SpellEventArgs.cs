/*
 * Event data for a spelling replacement. It holds the original and replacement words, the word and
 * text indexes, the sending object and the context. The constructor sets every value, and the
 * properties only read them back.
 */
using System;

namespace TrlCore {
    public class TrlCore_Spell_SpellEventArgs : EventArgs {
        public TrlCore_Context context;
        private int     _OriginalWordLength;
        private int     _TextIndex;
        private int     _WordIndex;
        private object  _SenderObj;
        private string  _OriginalWord;
        private string  _ReplacementWord;

        /// <summary>
        /// Returns the word index passed as InWordIndex, not the text index.
        /// </summary>
        public int IndexStart    { get { return _WordIndex; } }
        public int TextIndex     { get { return _TextIndex; } }
        public object sender     { get { return _SenderObj; } }
        public string OriginalWord  { get { return _OriginalWord; } }
        public string ReplacementWord  { get { return _ReplacementWord; } }

        public TrlCore_Spell_SpellEventArgs(TrlCore_Context context, object sender, string InReplacementWord, string InOriginalWord, int InWordIndex, int InTextIndex) {
            this.context = context;
            _SenderObj          = sender;
            _ReplacementWord    = InReplacementWord;
            _OriginalWord       = InOriginalWord;
            _WordIndex          = InWordIndex;
            _TextIndex          = InTextIndex;
        }
    }
}
