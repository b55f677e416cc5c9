using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// Table extension for User table</summary>
    public class ExtDesk_SqlTableExtension_User : ExtDesk_SqlTableExtension
    {
        /// <summary>
        /// Constructor</summary>
        /// <param name="context"></param>
        /// <param name="sqluser"></param>
        public ExtDesk_SqlTableExtension_User(ExtCore_Context context, ExtCore_SqlTable_User sqluser) : base(context, sqluser)
        {
            // Links and OpenExisting are inherited from the base extension.
            RegisterLinks();
        }

        /// <summary>
        /// Get table object</summary>
        public ExtCore_SqlTable_User sqluser
        {
            get
            {
                return (ExtCore_SqlTable_User)sqltable;
            }
        }

        /// <summary>
        /// Get search panel</summary>
        /// <returns></returns>
        public override object GetSearch()
        {
            // A new panel is created on each call and given this table.
            ExtDesk_Search_User result = new ExtDesk_Search_User(context);
            result.sqluser = sqluser;
            return result;
        }
    }
}
