/*
 * Binds the document SQL table into the desktop extension layer, exposing the context and the
 * table under their Trl types and registering links at construction. It makes no open, search or
 * filter override, so the base handles those.
 */
namespace TrlDeskNet
{
    using System.Runtime.CompilerServices;

    using ExtCore;
    using ExtDeskNet;
    using TrlCore;
    using TrlDeskNet;
    using System.Windows.Forms;

    #region Sql table Document
    public class TrlDesk_SqlTableExtension_Document
        : ExtCore_SqlTableExtension
    {
        public new TrlCore_Context            context
        {
            get
            {
                return ((TrlCore_Context)(base.context));
            }
        }

        public TrlDesk_SqlTableExtension_Document(TrlCore_Context context, TrlCore_SqlTable_Document sqldocument)
           : base(context, sqldocument)
        {
            RegisterLinks();
        }

        /// <summary>
        /// The cast holds because the constructor gives the base a TrlCore_SqlTable_Document.
        /// </summary>
        public TrlCore_SqlTable_Document            sqldocument
        {
            get
            {
                return ((TrlCore_SqlTable_Document)(sqltable));
            }
        }

    }
    #endregion
}
