/*
 * Opens an invoice refund card for one row of an expenditure refund table. This class adds no
 * search and no link override. OpenExisting loads the root table's row and hands over the caller
 * row and table only when this table is the root. It always passes the owning invoice table. It
 * then shows the card modally, resizes the row under word wrap and frees the card.
 */
using ExtDeskNet;
using ExtCore;


namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_ExpenditureRefund : ExtCore_SqlTableExtension
    {
       
        public new TrlCore.TrlCore_Context context { get { return (TrlCore.TrlCore_Context)base.context; } }

        public TrlDesk_SqlTableExtension_ExpenditureRefund(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_ExpenditureRefund sqlexpenditurerefund)
               : base(context, sqlexpenditurerefund)
        {
            RegisterLinks();
        }

        public TrlCore.TrlCore_SqlTable_ExpenditureRefund sqlexpenditurerefund { get { return (TrlCore.TrlCore_SqlTable_ExpenditureRefund)sqltable; } }

	 
       
        public override void OpenExisting(int intRow, int intId)
        {
            ExtCore_SqlTable oSqlTableRoot = sqlexpenditurerefund.FindRootSqlTable();
            oSqlTableRoot.GetDataThruView(intRow);
            



            TrlDesk_Card_InvoiceRefund oPanelCard_ExpenditureRefund = new TrlDesk_Card_InvoiceRefund(context, oSqlTableRoot.panelformOwner_Actual);
            oPanelCard_ExpenditureRefund.RecordID = intId;

            if (oSqlTableRoot == sqlexpenditurerefund)
            {
                oPanelCard_ExpenditureRefund.CallerDataRow = oSqlTableRoot.drow;
                oPanelCard_ExpenditureRefund.sqltableCaller = ExtCore_SqlTable.GetReference_Static(context, oSqlTableRoot);

                
            }

            // Unlike the caller details, the owning invoice is set whether or not this table is
            // the root. It is assigned directly, not through GetReference_Static.
            oPanelCard_ExpenditureRefund.sqlinvoiceowner = sqlexpenditurerefund.sqlinvoiceOwner;

            oPanelCard_ExpenditureRefund.LaunchAsModalDialog();

            // Under word wrap, row intRow is resized after the dialog closes so that its height
            // matches any text the card changed.
            if(sqlexpenditurerefund.GridControl.WordWrapActive) sqlexpenditurerefund.GridControl.ResizeRow(intRow);


           oPanelCard_ExpenditureRefund.FreeResources();



        }
     

    }
}
