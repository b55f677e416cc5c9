using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// Table extension for UpdateHeader table</summary>
    public class ExtDesk_SqlTableExtension_UpdateHeader : ExtDesk_SqlTableExtension
    {
        /// <summary>
        /// Constructor</summary>
        /// <param name="context"></param>
        /// <param name="sqlupdateheader"></param>
        public ExtDesk_SqlTableExtension_UpdateHeader(ExtCore_Context context, ExtCore_SqlTable_UpdateHeader sqlupdateheader) : base(context, sqlupdateheader)
        {
            // Like UpdateDetail, this table only searches and opens no records.
            RegisterLinks();
        }

        /// <summary>
        /// Get table object</summary>
        public ExtCore_SqlTable_UpdateHeader sqlupdateheader
        {
            get
            {
                return (ExtCore_SqlTable_UpdateHeader)sqltable;
            }
        }

        /// <summary>
        /// Get search panel</summary>
        /// <returns></returns>
        public override object GetSearch()
        {
            // Each call returns a new panel that shares this table object.
            ExtDesk_Search_UpdateHeader result = new ExtDesk_Search_UpdateHeader(context);
            result.sqlupdateheader = sqlupdateheader;
            return result;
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
