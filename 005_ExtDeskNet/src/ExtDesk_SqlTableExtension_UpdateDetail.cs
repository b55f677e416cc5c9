using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// Table extension for UpdateDetail table</summary>
    public class ExtDesk_SqlTableExtension_UpdateDetail : ExtDesk_SqlTableExtension
    {
        /// <summary>
        /// Constructor</summary>
        /// <param name="context"></param>
        /// <param name="sqlupdatedetail"></param>
        public ExtDesk_SqlTableExtension_UpdateDetail(ExtCore_Context context, ExtCore_SqlTable_UpdateDetail sqlupdatedetail) : base(context, sqlupdatedetail)
        {
            // No links are registered, so UpdateDetail grids only search and never open a card.
            RegisterLinks();
        }

        /// <summary>
        /// Get table object</summary>
        public ExtCore_SqlTable_UpdateDetail sqlupdatedetail
        {
            get
            {
                return (ExtCore_SqlTable_UpdateDetail)sqltable;
            }
        }

        /// <summary>
        /// Get search panel</summary>
        /// <returns></returns>
        public override object GetSearch()
        {
            // A new panel is created on each call and bound to this table.
            ExtDesk_Search_UpdateDetail result = new ExtDesk_Search_UpdateDetail(context);
            result.sqlupdatedetail = sqlupdatedetail;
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
