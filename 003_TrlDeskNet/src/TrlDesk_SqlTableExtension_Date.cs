using ExtCore;
using ExtDeskNet;
using TrlCore;


namespace TrlDeskNet
{
    /// <summary>
    /// SQL Table Desk Level Extension for Date.
    /// </summary>
    public class TrlDesk_SqlTableExtension_Date : ExtCore_SqlTableExtension
    {
        /// <summary>
        /// TrlCore_Context
        /// </summary>
        public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sqldate"></param>
        public TrlDesk_SqlTableExtension_Date(
            TrlCore_Context context,
            TrlCore_SqlTable_Date sqldate) :
            base(
                context,
                sqldate) { RegisterLinks(); }

        /// <summary>
        /// This instance's SQL Core table.
        /// </summary>
        new public TrlCore_SqlTable_Date sqldate
        {
            // Returns the same object as sqltable, typed for date columns; no copy is made.
            get
            {
                // The cast holds because the constructor only accepts a TrlCore_SqlTable_Date and
                // hands it to the base.
                return (TrlCore_SqlTable_Date)sqltable;
            }
        }

        /// <summary>
        /// GetSearch.
        /// </summary>
        /// <returns></returns>
        public override object GetSearch() 
        { 
			// Each call returns a fresh search object bound below to this table.
			TrlDesk_Search_Date searchObject = new TrlDesk_Search_Date(context);

            searchObject.sqldate = sqldate;

            return searchObject;
        }

        /// <summary>
        ///  Open record editor for an existing record.
        /// </summary>
        /// <param name="intRow"></param>
        /// <param name="intId"></param>
        public override void OpenExisting(
            int intRow,
            int intId
            ) { }

        /// <summary>
        /// method registers link codes
        /// </summary>
        public override void RegisterLinks() { }
    }
}
