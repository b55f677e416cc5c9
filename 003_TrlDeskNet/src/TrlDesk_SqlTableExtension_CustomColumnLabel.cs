using ExtCore;
using ExtDeskNet;
using TrlCore;


namespace TrlDeskNet
{
    /// <summary>
    /// SQL Table Desk Level Extension for CustomColumnLabel.
    /// </summary>
    public class TrlDesk_SqlTableExtension_CustomColumnLabel : ExtCore_SqlTableExtension
    {
        /// <summary>
        /// TrlCore_Context
        /// </summary>
        public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sqlcustomcolumnlabel"></param>
        public TrlDesk_SqlTableExtension_CustomColumnLabel(
            TrlCore_Context context,
            TrlCore_SqlTable_CustomColumnLabel sqlcustomcolumnlabel) :
            base(
                context,
                sqlcustomcolumnlabel) { RegisterLinks(); }

        /// <summary>
        /// This instance's SQL Core table.
        /// </summary>
        new public TrlCore_SqlTable_CustomColumnLabel sqlcustomcolumnlabel
        {
            // Returns the same object as sqltable, typed for label columns; no copy is made.
            get
            {
                // The cast holds because the constructor only accepts a
                // TrlCore_SqlTable_CustomColumnLabel and hands it to the base.
                return (TrlCore_SqlTable_CustomColumnLabel)sqltable;
            }
        }

        /// <summary>
        /// GetSearch.
        /// </summary>
        /// <returns></returns>
        public override object GetSearch() 
        { 
			// Each call returns a fresh search object, so search state is not shared between
			// callers.
			TrlDesk_Search_CustomColumnLabel searchObject = new TrlDesk_Search_CustomColumnLabel(context);

            // The search is bound to this extension's own table instance rather than a newly
            // created one.
            searchObject.sqlcustomcolumnlabel = sqlcustomcolumnlabel;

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
