/*
 * Gives a lender table a search object and a lender card. OpenExisting loads row intRow through
 * the root table's view and passes the caller row and table only when this table is the root. It
 * opens the card as an MDI form and does not free it here. RegisterLinks links the id, first name,
 * last name and company name columns.
 */
using System;
using ExtDeskNet;

using ExtCore;


namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_Lender : ExtCore_SqlTableExtension
    {
       
        public new TrlCore.TrlCore_Context context { get { return (TrlCore.TrlCore_Context)base.context; } }

        public TrlDesk_SqlTableExtension_Lender(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_Lender sqllender)
               : base(context, sqllender)
        {
            RegisterLinks();
        }

        public TrlCore.TrlCore_SqlTable_Lender sqllender { get { return (TrlCore.TrlCore_SqlTable_Lender)sqltable; } }

	    public override Object GetSearch()
		{
			    TrlDesk_Search_Lender oSearch = new TrlDesk_Search_Lender(context);
    			oSearch.sqllender = sqllender;
			    return oSearch;
		}
       
         public override void OpenExisting(int intRow, int intId)
        {

            ExtCore_SqlTable oSqlTableRoot = sqllender.FindRootSqlTable();
            oSqlTableRoot.GetDataThruView(intRow);

            TrlDesk_Card_Lender oPanelCard_Lender = new TrlDesk_Card_Lender(context, oSqlTableRoot.panelformOwner_Actual);
            oPanelCard_Lender.RecordID = intId;

            // A card opened from a nested table receives only its record id, with no caller row or
            // table.
            if (oSqlTableRoot == sqllender)
            {
                oPanelCard_Lender.CallerDataRow = oSqlTableRoot.drow;
                oPanelCard_Lender.sqltableCaller = ExtCore_SqlTable.GetReference_Static(context, oSqlTableRoot);
            }

            oPanelCard_Lender.LaunchAsMDIForm(true);


        }

        public override void RegisterLinks()
        {
            sqllender.LenderId.RegisterLink();
            sqllender.FirstName.RegisterLink();
            sqllender.LastName.RegisterLink();
            sqllender.CompanyName.RegisterLink();

        }
    }
}
