/*
 * Lists expenditures for one payee in an editable grid with an include checkbox, sort, filter,
 * format saving, optional export and a total of memo amounts. Prepare creates the expenditure
 * table with account, invoice and payee joins, lets the base class apply the format, and then
 * builds the summary and handlers. Prepare_SystemSelect and Prepare_SystemFormat are the overrides
 * that supply the default select list and column layout. ActionRefresh reloads rows for the payee
 * held in sqlpayeeowner through a modal loading dialog that fills the grid's own table.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet 
 { 
   // ------- (class.header) -------

    public class TrlDesk_DataGridUnit_EthicsMemoPayment : TrlDesk_DataGridUnit 
    { 
        // ------- (class.needed) -------

       
       
        public TrlCore_SqlTable_Expenditure sqlexpenditure ;
        /// <summary>
        /// Assigned from outside. ActionRefresh reads its PayeeId and does nothing while that value
        /// is 0.
        /// </summary>
        public TrlCore_SqlTable_Payee       sqlpayeeowner ;


        // ------- (class.constructor) -------

        public TrlDesk_DataGridUnit_EthicsMemoPayment ( TrlCore_Context context ) : base ( context )  {


            base.AllowFormatSave                   = true;
            base.AllowFormatDefault                = true;
            base.ShowToolStrip                     = true;
            base.ShowSummary                       = true;
            base.ShowSummary_Total                 = true;
            base.ShowSortFilterFormatButtons       = true;
            base.ShowIncludeColumn                 = true;
            base.ShowRefreshButton                 = true;
            // Export follows the global setting rather than being always on.
            base.AllowExport                       = context.global.AllowExport;
            base.MultiSelect                       = true;
            base.PrepareBase();
        }

        // ------- (handlers.IExtCore_DocEntitySupp.cs) --------------
        public override void ActionRefresh ( ) { 
            // With a PayeeId of 0 the refresh returns at once and leaves the grid as it is.
            if ( sqlpayeeowner.PayeeId.Data == 0 ) return;
            // Clears the table and rebuilds its select list, checking column sync before and after
            // the rebuild, so the dialog loads into a freshly shaped table.
            sqlexpenditure.SqlClear();
            sqlexpenditure.VerifyColumnsInSyncWithDescriptors();
            sqlexpenditure.SelectRebuild();
            sqlexpenditure.VerifyColumnsInSyncWithDescriptors();
            TrlDesk_Compact_LoadEthicsMemoExpenditures compactLoadEthicsMemoExpenditures = new TrlDesk_Compact_LoadEthicsMemoExpenditures(context,this);
            compactLoadEthicsMemoExpenditures.PayeeID = sqlpayeeowner.PayeeId.Data;
            // The dialog receives this grid's table object itself, so the rows it loads go
            // straight into the grid's data.
            compactLoadEthicsMemoExpenditures.sqlexpenditure = this.sqlexpenditure;
            compactLoadEthicsMemoExpenditures.LaunchAsModalDialog ( )  ;
            compactLoadEthicsMemoExpenditures.FreeResources();
            // These calls run after the modal dialog closes, so row heights, totals and the
            // caption count reflect the newly loaded rows.
            base.SetAutoSizeRowsAsAppropriate();
            base.PrepareSummaryGrid_Refresh();
            SetCaption();
        }
        public void OnClick_OpenPayee ( int intId ) { 
            // The payee card opens as its own MDI form with no owner panel and does not block the
            // grid.
            ExtDesk_Panel_Card cardPayee = new TrlDesk_Card_Payee(context,null);
            cardPayee.RecordID = intId;
            cardPayee.LaunchAsMDIForm(true);
        }
        // ------- (Prepare.cs) --------------

        public void Prepare() {
             // This must come first, because the later steps format and summarize sqlexpenditure,
             // which this call creates.
             Prepare_CreateTable();
            base.Prepare_Format(sqlexpenditure);
             base.ReadOnly                  = false;
             base.PrepareSummaryGrid();
             base.PrepareHandlers();
             SetCaption();
        }
        public override ExtCore_SqlTable Prepare_CreateTable  ( )  { 
            // A second call throws, so the table is created only once per grid.
            if ( sqlexpenditure != null ) throw new ExtCore_Exception("redundant Prepare Table request" , "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_DataGridUnit\\TrlDesk_DataGridUnit_EthicsMemoPayment.CS" , "Prepare_CreateTable" , 86  )  ;
            sqlexpenditure = new TrlCore_SqlTable_Expenditure(context);
            sqlexpenditure.Join_Account();
            sqlexpenditure.Join_Invoice();
            sqlexpenditure.sqlinvoice.Join_Payee();
            sqlexpenditure.sqlinvoice.LinksEnabled = true;
            sqlexpenditure.sqlinvoice.sqlpayee.LinksEnabled = true;
            sqlexpenditure.SetOwner(panelformOwner);
            return sqlexpenditure;
        }
        public override void Prepare_SystemFormat ( ) { 
            base.DeleteAllColumns();
            // The include column comes first and matches the Include field selected in
            // Prepare_SystemSelect.
            base.CreateIncludeColumn();
            base.CreateTextBoxColumn(sqlexpenditure.ExpenditureId,"ID",0);
            base.CreateLinkColumn(sqlexpenditure.sqlinvoice.PayeeId,"Actual Payee ID",1);
            // Clicking the payee name passes that row's PayeeId to OnClick_OpenPayee.
            base.CreateLinkColumn(sqlexpenditure.sqlinvoice.sqlpayee.LastFirstCompany,"Actual Payee",250,new ExtCore_Delegate_OpenExisting_Integer(OnClick_OpenPayee),sqlexpenditure.sqlinvoice.PayeeId);
            base.CreateLinkColumn(sqlexpenditure.InvoiceId,"Invoice ID",45);
            base.CreateDecimalColumn(sqlexpenditure.Amount,"Memo Amount",75);
            // Totals the Memo Amount column just created.
            base.ActivateSummary_Total();
            base.CreateTextBoxColumn(sqlexpenditure.Description,"Description",200);
        }
        public override void Prepare_SystemSelect ( ) { 
            sqlexpenditure.SelectColumn(sqlexpenditure.Include);
            sqlexpenditure.SelectColumn(sqlexpenditure.ExpenditureId);
            sqlexpenditure.SelectColumn(sqlexpenditure.InvoiceId);
            sqlexpenditure.SelectColumn(sqlexpenditure.Amount);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlpayee.LastFirstCompany);
            // PayeeId is selected for its own column and also as the key passed by the payee link.
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.PayeeId);
            sqlexpenditure.SelectColumn(sqlexpenditure.Description);
        }

        /// <summary>
        /// Sets the label together with the row count. It is called again after each Prepare and
        /// each refresh.
        /// </summary>
        public void SetCaption(){
            base.SetCaptionWithCount("External Memos");
        }
    } // end-class
} // end-namespace
