/*
 * Gives a household table a search object and a household card. OpenExisting loads row intRow
 * through the root table's view and opens the card under the root table's form as an MDI form.
 * RegisterLinks links the HouseholdId and HouseholdName columns.
 */
using System;
using ExtDeskNet;

using ExtCore;


namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_Household : ExtCore_SqlTableExtension
    {
       
        public new TrlCore.TrlCore_Context context { get { return (TrlCore.TrlCore_Context)base.context; } }

        public TrlDesk_SqlTableExtension_Household(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_Household sqlhousehold)
               : base(context, sqlhousehold)
        {
            RegisterLinks();
        }

        public TrlCore.TrlCore_SqlTable_Household sqlhousehold { get { return (TrlCore.TrlCore_SqlTable_Household)sqltable; } }

	    public override Object GetSearch()
		{
			    TrlDesk_Search_Household oSearch = new TrlDesk_Search_Household(context);
    			oSearch.sqlhousehold = sqlhousehold;
			    return oSearch;
		}
       
         public override void OpenExisting(int intRow, int intId)
        {

            ExtCore_SqlTable oSqlTableRoot = sqlhousehold.FindRootSqlTable();
            oSqlTableRoot.GetDataThruView(intRow);

            TrlDesk_Card_Household oPanelCard_Household = new TrlDesk_Card_Household(context, oSqlTableRoot.panelformOwner_Actual);
            oPanelCard_Household.RecordID = intId;

            // The card is launched as an MDI form and, unlike the modal cards, is not freed in
            // this method.
            oPanelCard_Household.LaunchAsMDIForm(true);

        }

        public override void RegisterLinks()
        {
            sqlhousehold.HouseholdId.RegisterLink();
            sqlhousehold.HouseholdName.RegisterLink();

        }

    }
}
