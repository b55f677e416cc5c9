/*
 * Gives an expenditure category table a search object and a card for one category. OpenExisting
 * builds the card under the root table's form, calls Prepare, shows the card modally and frees it.
 * It does not read the row through the view and passes no caller details. RegisterLinks links only
 * the ExpenditureCategoryId column.
 */
using System;
using ExtDeskNet;

using ExtCore;


namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_ExpenditureCategory : ExtCore_SqlTableExtension
    {
       
        public new TrlCore.TrlCore_Context context { get { return (TrlCore.TrlCore_Context)base.context; } }

        public TrlDesk_SqlTableExtension_ExpenditureCategory(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_ExpenditureCategory sqlexpensecategory)
               : base(context, sqlexpensecategory)
        {
            RegisterLinks();
        }

        public TrlCore.TrlCore_SqlTable_ExpenditureCategory sqlexpensecategory { get { return (TrlCore.TrlCore_SqlTable_ExpenditureCategory)sqltable; } }

	    public override Object GetSearch()
		{
			    TrlDesk_Search_ExpenseCategory oSearch = new TrlDesk_Search_ExpenseCategory(context);
    			oSearch.sqlexpensecategory = sqlexpensecategory;
			    return oSearch;
		}
       
        public override void OpenExisting(int intRow, int intId)
        {
            ExtCore_SqlTable oSqlTableRoot = sqlexpensecategory.FindRootSqlTable();



            TrlDesk_Card_ExpenditureCategory oPanelCard_ExpenditureCategory = new TrlDesk_Card_ExpenditureCategory(context, oSqlTableRoot.panelformOwner_Actual);
            oPanelCard_ExpenditureCategory.RecordID = intId;


            // Prepare runs after RecordID is set and before the modal launch, so the card is
            // prepared for the chosen record before it is shown.
            oPanelCard_ExpenditureCategory.Prepare();
            oPanelCard_ExpenditureCategory.LaunchAsModalDialog();







            oPanelCard_ExpenditureCategory.FreeResources();



        }


        public override void RegisterLinks()
        {
            sqlexpensecategory.ExpenditureCategoryId.RegisterLink();


        }

    }
}
