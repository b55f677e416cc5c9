using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// Table extension for UserSession table</summary>
    public class ExtDesk_SqlTableExtension_UserSession : ExtDesk_SqlTableExtension
    {
        /// <summary>
        /// Constructor</summary>
        /// <param name="context"></param>
        /// <param name="sqlusersession"></param>
        public ExtDesk_SqlTableExtension_UserSession(ExtCore_Context context, ExtCore_SqlTable_UserSession sqlusersession) : base(context, sqlusersession)
        {
            // No links are registered for session rows.
            RegisterLinks();
        }

        /// <summary>
        /// Get table object</summary>
        public ExtCore_SqlTable_UserSession sqlusersession
        {
            get
            {
                return (ExtCore_SqlTable_UserSession)sqltable;
            }
        }

        /// <summary>
        /// Get search panel</summary>
        /// <returns></returns>
        public override object GetSearch()
        {
            // The session search panel takes the table through its sqlsession field.
            ExtDesk_Search_Session result = new ExtDesk_Search_Session(context);
            result.sqlsession = sqlusersession;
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
