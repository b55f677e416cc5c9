using ExtCore;
using ExtDeskNet;
using TrlCore;


namespace TrlDeskNet
{
    /// <summary>
    /// SQL Table Desk Level Extension for Deposit.
    /// </summary>
    public class TrlDesk_SqlTableExtension_Deposit : ExtCore_SqlTableExtension
    {
        /// <summary>
        /// TrlCore_Context
        /// </summary>
        public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sqldeposit"></param>
        public TrlDesk_SqlTableExtension_Deposit(
            TrlCore_Context context,
            TrlCore_SqlTable_Deposit sqldeposit) :
            base(
                context,
                sqldeposit) {RegisterLinks();}

        /// <summary>
        /// This instance's SQL Core table.
        /// </summary>
        new public TrlCore_SqlTable_Deposit sqldeposit
        {
            // Returns the same object as sqltable, typed for deposit columns; no copy is made.
            get
            {
                // The cast holds because the constructor only accepts a TrlCore_SqlTable_Deposit
                // and hands it to the base.
                return (TrlCore_SqlTable_Deposit)sqltable;
            }
        }

        /// <summary>
        /// GetSearch.
        /// </summary>
        /// <returns></returns>
        public override object GetSearch() 
        { 
			// Each call returns a fresh search object bound below to this table.
			TrlDesk_Search_Deposit searchObject = new TrlDesk_Search_Deposit(context);

            searchObject.sqldeposit = sqldeposit;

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
            // formOwner is cast to ExtDesk_Form; an owner of any other type throws
            // InvalidCastException here.
            ExtDesk_Panel_Card dlg = new TrlDesk_Card_Deposit(context, (ExtDesk_Form)sqldeposit.formOwner);
            dlg.RecordID = intId;
            dlg.LaunchAsMDIForm(true, null);
        }

        /// <summary>
        /// method registers link codes
        /// </summary>
        public override void RegisterLinks()
        { 
            // Only the id column is registered, so only DepositId can act as a link.
            sqldeposit.DepositId.RegisterLink();
        }
    }
}
