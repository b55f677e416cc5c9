using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// Table extension for ConnectionAudit table</summary>
    public class ExtDesk_SqlTableExtension_ConnectionAudit : ExtDesk_SqlTableExtension
    {
        /// <summary>
        /// Constructor</summary>
        /// <param name="context"></param>
        /// <param name="sqlconnectionaudit"></param>
        public ExtDesk_SqlTableExtension_ConnectionAudit(ExtCore_Context context, ExtCore_SqlTable_ConnectionAudit sqlconnectionaudit) : base(context, sqlconnectionaudit)
        {
            // RegisterLinks is empty here, so no column in this grid acts as a link.
            RegisterLinks();
        }

        /// <summary>
        /// Get table object</summary>
        public ExtCore_SqlTable_ConnectionAudit sqlconnectionaudit
        {
            get
            {
                return (ExtCore_SqlTable_ConnectionAudit)sqltable;
            }
        }

        /// <summary>
        /// Get search panel</summary>
        /// <returns></returns>
        public override object GetSearch()
        {
            // Each call creates a new search panel bound to this table object.
            ExtDesk_Search_ConnectionAudit result = new ExtDesk_Search_ConnectionAudit(context);
            result.sqlconnectionaudit = sqlconnectionaudit;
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
