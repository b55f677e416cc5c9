using ExtCore;
using ExtDeskNet;
using TrlCore;


namespace TrlDeskNet
{
    /// <summary>
    /// SQL Table Desk Level Extension for CompEEMaster.
    /// </summary>
    public class TrlDesk_SqlTableExtension_CompEEMaster : ExtCore_SqlTableExtension
    {
        /// <summary>
        /// TrlCore_Context
        /// </summary>
        public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sqlcompeemaster"></param>
        public TrlDesk_SqlTableExtension_CompEEMaster(
            TrlCore_Context context,
            TrlCore_SqlTable_CompEEMaster sqlcompeemaster) :
            base(
                context,
                sqlcompeemaster)
        {
            // The base constructor runs first, so sqltable is already set when this registers
            // links on its columns.
            RegisterLinks();
        }

        /// <summary>
        /// This instance's SQL Core table.
        /// </summary>
        new public TrlCore_SqlTable_CompEEMaster sqlcompeemaster
        {
            get
            {
                // The cast holds because the constructor only accepts a
                // TrlCore_SqlTable_CompEEMaster and passes it to the base as sqltable.
                return (TrlCore_SqlTable_CompEEMaster)this.sqltable;
            }
        }


        /// <summary>
        /// GetSearch.
        /// </summary>
        /// <returns></returns>
        public override object GetSearch() 
        { 
			// A new search object is built on every call, each bound to this extension's table.
			TrlDesk_Search_CompEmployee searchObject = new TrlDesk_Search_CompEmployee(context);

            searchObject.sqlcompeemaster = sqlcompeemaster;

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
            ) 
        {
            // The card is owned by the table's panelformOwner, not panelformOwner_Actual as other
            // extensions use.
            ExtDesk_Panel_Card dlg = new TrlDesk_Card_CompEmployee(context, sqlcompeemaster.panelformOwner);
            dlg.RecordID = intId;
            dlg.LaunchAsMDIForm(true, null);
        }

        /// <summary>
        /// method registers link codes
        /// </summary>
        public override void RegisterLinks()
        { 
            // Registers links for the id and the three name parts so each column can act as a link
            // in the grid.
            sqlcompeemaster.CompEEMasterId.RegisterLink();
            sqlcompeemaster.FirstName.RegisterLink();
            sqlcompeemaster.LastName.RegisterLink();
            sqlcompeemaster.MiddleName.RegisterLink();
        }
    }
}
