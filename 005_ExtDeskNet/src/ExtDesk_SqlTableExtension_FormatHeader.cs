using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// Table extension for FormatHeader table</summary>
    public class ExtDesk_SqlTableExtension_FormatHeader : ExtDesk_SqlTableExtension
    {
        /// <summary>
        /// Constructor</summary>
        /// <param name="context"></param>
        /// <param name="sqlformatheader"></param>
        public ExtDesk_SqlTableExtension_FormatHeader(ExtCore_Context context, ExtCore_SqlTable_FormatHeader sqlformatheader) : base(context, sqlformatheader)
        {
            // No links are registered, and OpenExisting does nothing, so grid clicks have no
            // effect.
            RegisterLinks();
        }

        /// <summary>
        /// Get table object</summary>
        public ExtCore_SqlTable_FormatHeader sqlformatheader
        {
            get
            {
                return (ExtCore_SqlTable_FormatHeader)sqltable;
            }
        }

        /// <summary>
        /// Get search panel</summary>
        /// <returns></returns>
        public override object GetSearch()
        {
            // Null means this table has no search panel.
            return null;
        }

        /// <summary>
        /// Open existing record in grid</summary>
        /// <param name="intRow"></param>
        /// <param name="intId"></param>
        public override void OpenExisting(int intRow, int intId)
        {
        }

        /// <summary>
        /// Register links</summary>
        public override void RegisterLinks()
        {
        }
    }
}
