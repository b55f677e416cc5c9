using System.Diagnostics.CodeAnalysis;
using ExtCore;

namespace TrlCore
{
    //=========================================================
    //
    //=========================================================
    public class TrlCore_DocumentLink
    {
        //----- Class fields --------------------

        public TrlCore_Context context;

        /// <summary>
        /// Starts empty rather than null, so reads without assignment return "".
        /// </summary>
        private string _LinkOriginal = string.Empty;

        private string _LinkParsed = string.Empty;


        //----- Class properties ----------------

        #region PropertyLinkOriginal

        public string LinkOriginal
        {
            get => _LinkOriginal;
            set => _LinkOriginal = value;
        }

        #endregion

        #region PropertyLinkParsed

        /// <summary>
        /// The rewritten form of the anchor, or the same text when it was left as it was.
        /// </summary>
        public string LinkParsed
        {
            get => _LinkParsed;
            set => _LinkParsed = value;
        }

        #endregion


        //--------------------------------

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public TrlCore_DocumentLink(TrlCore_Context context)
        {
            this.context = context;
        }

        //--------------------------------

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public TrlCore_DocumentLink(TrlCore_Context context, string strWork1, string strWork2)
        {
            this.context = context;
            LinkOriginal = strWork1;
            LinkParsed = strWork2;
        }
    }
}
