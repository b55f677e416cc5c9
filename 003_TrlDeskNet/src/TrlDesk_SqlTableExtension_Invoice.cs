/*
 * Gives an invoice table its search object and opens the invoice card for a row. OpenExisting
 * loads the root table's row and, only when this table is the root, hands the card its caller row
 * and caller tables plus the invoice data grid unit. It registers an update callback, shows the
 * card modally, resizes the row under word wrap and frees the card.
 */
using System;
using ExtDeskNet;

using ExtCore;


namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_Invoice : ExtCore_SqlTableExtension
    {
       
        public new TrlCore.TrlCore_Context context { get { return (TrlCore.TrlCore_Context)base.context; } }

        public TrlDesk_SqlTableExtension_Invoice(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_Invoice sqlinvoice)
               : base(context, sqlinvoice)
        {
            RegisterLinks();
        }

        public TrlCore.TrlCore_SqlTable_Invoice sqlinvoice { get { return (TrlCore.TrlCore_SqlTable_Invoice)sqltable; } }

	    public override Object GetSearch()
		{
			    TrlDesk_Search_Invoice oSearch = new TrlDesk_Search_Invoice(context);
    			oSearch.sqlinvoice = sqlinvoice;
			    return oSearch;
		}
       
        public override void OpenExisting(int intRow, int intId)
        {
            ExtCore_SqlTable oSqlTableRoot = sqlinvoice.FindRootSqlTable();
            oSqlTableRoot.GetDataThruView(intRow);

            TrlDesk_Card_Invoice oPanelCard_Invoice = new TrlDesk_Card_Invoice(context, oSqlTableRoot.panelformOwner_Actual);
            oPanelCard_Invoice.RecordID = intId;

            // From a nested table none of these references are set, so the card works only from
            // its record id.
            if (oSqlTableRoot == sqlinvoice)
            {
                oPanelCard_Invoice.CallerDataRow = oSqlTableRoot.drow;
                oPanelCard_Invoice.sqltableCaller = ExtCore_SqlTable.GetReference_Static(context, oSqlTableRoot);
                oPanelCard_Invoice.sqlinvoicecaller = (TrlCore.TrlCore_SqlTable_Invoice)ExtCore_SqlTable.GetReference_Static(context, sqlinvoice);
                oPanelCard_Invoice.sqlpayeeowner = (TrlCore.TrlCore_SqlTable_Payee)ExtCore_SqlTable.GetReference_Static(context, sqlinvoice.sqlpayee);
                // The cast assumes that datagridunitInvoice holds a TrlDesk_DataGridUnit_Invoice;
                // any other type would throw InvalidCastException here.
                oPanelCard_Invoice.Datagridunitinvoice = (TrlDesk_DataGridUnit_Invoice)sqlinvoice.datagridunitInvoice;
            }

            // The callback must be registered before the blocking modal launch so that updates
            // made in the card reach this table.
            oPanelCard_Invoice.RegisterRecordUpdated(sqlinvoice.OnRecordUpdated);
            oPanelCard_Invoice.LaunchAsModalDialog();

            // With word wrap active, row intRow is resized so that its height fits any text the
            // card changed.
            if(sqlinvoice.GridControl.WordWrapActive) sqlinvoice.GridControl.ResizeRow(intRow);

            oPanelCard_Invoice.FreeResources();



        }
     
        public override void RegisterLinks()
        {
            sqlinvoice.InvoiceId.RegisterLink();

        }
    }
}
