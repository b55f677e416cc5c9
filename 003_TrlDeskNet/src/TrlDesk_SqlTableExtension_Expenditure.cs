/*
 * Ties an expenditure table to its search, to the invoice payment card and to the invoice card.
 * RegisterLinks puts a link on ExpenditureId and makes the InvoiceId link run
 * OpenExisting_Invoice. OpenExisting loads the row through the root table's view and opens the
 * payment card modally, with delete and update callbacks into this table. Afterwards it resizes
 * the grid row when word wrap is on and frees the card.
 */
using System;
using ExtDeskNet;

using ExtCore;


namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_Expenditure : ExtCore_SqlTableExtension
    {
       
        public new TrlCore.TrlCore_Context context { get { return (TrlCore.TrlCore_Context)base.context; } }

        public TrlDesk_SqlTableExtension_Expenditure(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_Expenditure sqlexpenditure)
               : base(context, sqlexpenditure)
        {
            RegisterLinks();
        }

        public TrlCore.TrlCore_SqlTable_Expenditure sqlexpenditure { get { return (TrlCore.TrlCore_SqlTable_Expenditure)sqltable; } }

	    public override Object GetSearch()
		{
			    TrlDesk_Search_Expenditure oSearch = new TrlDesk_Search_Expenditure(context);
    			oSearch.sqlexpenditure = sqlexpenditure;
			    return oSearch;
		}
       
        public override void OpenExisting(int intRow, int intId)
        {

            ExtCore_SqlTable oSqlTableRoot = sqlexpenditure.FindRootSqlTable();
            oSqlTableRoot.GetDataThruView(intRow);
            



            TrlDesk_Card_InvoicePayment oPanelCard_Expenditure = new TrlDesk_Card_InvoicePayment(context, oSqlTableRoot.panelformOwner_Actual);
            oPanelCard_Expenditure.RecordID = intId;

            // Only when this table is the root does the card receive the caller row, and
            // references to the caller table, its invoice table and its memo payee table. A card
            // opened from a nested table leaves all of these unset.
            if (oSqlTableRoot == sqlexpenditure)
            {
                oPanelCard_Expenditure.CallerDataRow = oSqlTableRoot.drow;
                oPanelCard_Expenditure.sqltableCaller = ExtCore_SqlTable.GetReference_Static(context, oSqlTableRoot);

                oPanelCard_Expenditure.sqlinvoiceowner = (TrlCore.TrlCore_SqlTable_Invoice)ExtCore_SqlTable.GetReference_Static(context, sqlexpenditure.sqlinvoice);
                oPanelCard_Expenditure.sqlpayeeowner = (TrlCore.TrlCore_SqlTable_Payee)ExtCore_SqlTable.GetReference_Static(context, sqlexpenditure.sqlpayeeMemo);


            }

            // The callbacks are registered before the launch because LaunchAsModalDialog does not
            // return until the card closes. This lets the table react to deletes and updates made
            // inside the card.
            oPanelCard_Expenditure.RegisterRecordDeleted(sqlexpenditure.OnRecordDeleted);
            oPanelCard_Expenditure.RegisterRecordUpdated(sqlexpenditure.OnRecordUpdated);


            oPanelCard_Expenditure.LaunchAsModalDialog();

            // With word wrap active, a row's height follows its text, so row intRow is resized to
            // fit whatever the card changed.
            if(sqlexpenditure.GridControl.WordWrapActive) sqlexpenditure.GridControl.ResizeRow(intRow);


           oPanelCard_Expenditure.FreeResources();



        }
     
        /// <summary>
        /// Target of the InvoiceId link. It loads the root table's row and shows the invoice card
        /// for intId modally. It passes no caller details or callbacks and does not resize the row
        /// afterwards.
        /// </summary>
        public void OpenExisting_Invoice(int intRow, int intId)
        {
            ExtCore_SqlTable oSqlTableRoot = sqlexpenditure.FindRootSqlTable();
            oSqlTableRoot.GetDataThruView(intRow);

            TrlDesk_Card_Invoice oPanelCard_Invoice = new TrlDesk_Card_Invoice(context, oSqlTableRoot.panelformOwner_Actual);
            oPanelCard_Invoice.RecordID = intId;


            oPanelCard_Invoice.LaunchAsModalDialog();






            oPanelCard_Invoice.FreeResources();
        }

        public override void RegisterLinks()
        {
            sqlexpenditure.ExpenditureId.RegisterLink();
            // Passing OpenExisting_Invoice here sends clicks on InvoiceId to the invoice card
            // instead of to the payment card.
            sqlexpenditure.InvoiceId.RegisterLink(OpenExisting_Invoice, sqlexpenditure.InvoiceId);


        }

    }
}
