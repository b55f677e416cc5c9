/*
 * Shows the credit card charges and refunds tied to one invoice in a grid, and lets the user link
 * more of them or unlink the ticked ones. The owner sets CardInvoicexx, sqlinvoiceowner and
 * sqlpayeeowner, then calls Prepare, which creates the sqlexpenditurecredit view table and builds
 * the columns. ActionNew hands that same table to a TrlDesk_Compact_CreditItems dialog and moves
 * to its last row afterwards. ActionDelete clears the invoice link on the database rows and drops
 * them from the view. The OnRecord methods refresh the summary and forward events to this grid's
 * own listeners with sqlexpenditurecredit as the table.
 */
using ExtCore;
using ExtDeskNet;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_DataGridUnit_InvoiceCreditDetail : TrlDesk_DataGridUnit
    {
        //members
        public ExtDesk_Layout Layout;

        /// <summary>
        /// Invoice card that hosts this grid: its IsUpdated check gates ActionNew and its progress
        /// form drives ActionDelete. Prepare_CreateTable throws if this field is not set.
        /// </summary>
        public TrlDesk_Card_Invoice CardInvoicexx;
        /// <summary>
        /// View table behind the grid. Prepare_CreateTable creates it once, and ActionNew shares it
        /// with its dialog.
        /// </summary>
        public TrlDesk_TrlCore_SqlTable_Expenditure_CreditDetailView sqlexpenditurecredit;
        /// <summary>
        /// Owning invoice and payee tables, which must both be set before Prepare; Prepare throws
        /// otherwise.
        /// </summary>
        public TrlCore_SqlTable_Invoice sqlinvoiceowner;
        public TrlCore_SqlTable_Payee sqlpayeeowner;


        //methods
        public TrlDesk_DataGridUnit_InvoiceCreditDetail(TrlCore_Context context) : base(context)
        {
            // Every display flag is set before PrepareBase runs at the end, so keep new flags
            // above that call.
            AllowFormatSave = true;
            AllowFormatDefault = true;
            ShowToolStrip = true;
            ShowNewButton = true;
            ShowDeleteButton = true;
            ShowRefreshButton = true;
            ShowSortFilterFormatButtons = true;
            MultiSelect = true;
            ShowIncludeColumn = true;
            AllowExport = context.global.AllowExport;
            ShowSummary = true;
            PrepareBase();
        }
        //----------------------------------------------------------
        //-- ActionDelete
        //----------------------------------------------------------
        public override void ActionDelete()
        {
            ExtCore_SqlConn sqlconn = null;
            DialogResult dialogresult;
            int rowindex;

            // The count in the prompt is IncludedCount, the rows ticked in the include column, and
            // only those rows are processed below.
            dialogresult = ExtDesk_MessageBox.VerifyIntent(this, "The association between this invoice and the " + sqlexpenditurecredit.IncludedCount.ToString() + " credit card charge(s) will be removed.  Do you wish to proceed?");
            if (dialogresult == DialogResult.Cancel)
            {
                return;
            }

            // The progress form is sized on every view row, though unticked rows are skipped
            // without a step.
            CardInvoicexx.ProgressOpen(sqlexpenditurecredit.ViewRowCount);
            try
            {
                // Walking from the last view row down to 0 means that removing the current row
                // does not shift the indices still to be visited.
                for (rowindex = sqlexpenditurecredit.ViewRowCount - 1; rowindex >= 0; rowindex--)
                {
                    sqlexpenditurecredit.GetDataThruView(rowindex);
                    if (!sqlexpenditurecredit.RowIncluded)
                    {
                        continue;
                    }
                    // Cancel stops before the next ticked row; rows already processed stay
                    // committed and removed.
                    if (CardInvoicexx.ProgressForm.Cancel)
                    {
                        break;
                    }
                    CardInvoicexx.ProgressStep("Processing ID" + sqlexpenditurecredit.ReferenceId.Data.ToString() + ", Charge date: " + sqlexpenditurecredit.DateReference.Data.ToString("d") + ", Charge Amount = " + sqlexpenditurecredit.Amount.Data.ToString("c") + "...");
                    // The sign of Amount picks the table. Zero or positive clears the credit card
                    // flag and invoice id on the expenditure row; negative does the same on the
                    // refund row. For example, ticked rows of 25.00, 0.00 and -10.00 send the
                    // first two to the expenditure table and the last to the refund table.
                    if (sqlexpenditurecredit.Amount.Data >= 0)
                    {
                        // Only the two selected columns are written, keyed by ReferenceId. The
                        // transaction is begun and committed for this one row, so each row's
                        // change is saved on its own.
                        var expenditure = new TrlCore_SqlTable_Expenditure(context);
                        expenditure.SelectColumn(expenditure.CreditCardExpenditure);
                        expenditure.SelectColumn(expenditure.CreditCardExpenditureInvoiceId);
                        expenditure.BeginAuditTran(ref sqlconn, 0, 0, ExtCore_Debug.GetSourceLoc("ActionDelete"));
                        expenditure.CreditCardExpenditure.Data = false;
                        expenditure.CreditCardExpenditureInvoiceId.Data = 0;
                        expenditure.SqlUpdate(sqlconn, sqlexpenditurecredit.ReferenceId.Data);
                        expenditure.CommitAuditTran(ref sqlconn);
                    }
                    else
                    {
                        var expenditurerefund = new TrlCore_SqlTable_ExpenditureRefund(context);
                        expenditurerefund.SelectColumn(expenditurerefund.CreditCardRefundExpenditure);
                        expenditurerefund.SelectColumn(expenditurerefund.CreditCardRefundExpenditureInvoiceId);
                        expenditurerefund.BeginAuditTran(ref sqlconn, 0, 0, ExtCore_Debug.GetSourceLoc("ActionDelete"));
                        expenditurerefund.CreditCardRefundExpenditure.Data = false;
                        expenditurerefund.CreditCardRefundExpenditureInvoiceId.Data = 0;
                        expenditurerefund.SqlUpdate(sqlconn, sqlexpenditurecredit.ReferenceId.Data);
                        expenditurerefund.CommitAuditTran(ref sqlconn);
                    }
                    // The row leaves the view only after its database update has committed.
                    sqlexpenditurecredit.RemoveCurrentDataRow();
                }
            }
            finally
            {
                // This runs even if an update throws, so the progress form is closed on failure
                // too.
                CardInvoicexx.ProgressClose();
            }
            PrepareSummaryGrid_Refresh();
            // Listeners are told once for the whole batch, with no connection, after the summary
            // totals are refreshed.
            EventHandler_RecordDeleted((ExtCore_SqlConn)null, sqlexpenditurecredit, (ExtCore_SqlTable)null);
        }
        //----------------------------------------------------------
        //-- ActionNew
        //----------------------------------------------------------
        public override void ActionNew()
        {
            int result;
            TrlDesk_Compact_CreditItems form;

            form = new TrlDesk_Compact_CreditItems(context, panelformOwner);
            // An unsaved invoice card stops the dialog from opening.
            if (CardInvoicexx.IsUpdated())
            {
                ExtDesk_Util.DisplayError(this, "Please save invoice before creating a credit detail record.");
                return;
            }

            // The dialog gets this grid's own view table, so rows it adds show up here without a
            // reload.
            form.sqlinvoice = sqlinvoiceowner;
            form.sqlexpenditurecredit = sqlexpenditurecredit;
            form.sqlpayee = sqlpayeeowner;
            form.Prepare();
            form.LaunchAsModalDialog();
            form.FreeResources();
            // When rows exist, the last row is loaded into the buffer. Only if GetData returns 0
            // does the grid move to that row and enable Delete.
            if (sqlexpenditurecredit.dtable.Rows.Count != 0)
            {
                result = sqlexpenditurecredit.GetData(sqlexpenditurecredit.dtable.Rows.Count - 1);
                if (result == 0)
                {
                    PositionLastRow();
                    RowNumber = sqlexpenditurecredit.dtable.Rows.Count - 1;
                    sqlexpenditurecredit.PosLastRow();
                    SetEnableState_DeleteButton(true);
                }
            }

            PrepareSummaryGrid_Refresh();
            SetCaptionText("Credit Card Detail");
            // Listeners get one created event, with a null connection.
            EventHandler_RecordCreated((ExtCore_SqlConn)null, sqlexpenditurecredit, (ExtCore_SqlTable)null);
        }
        //----------------------------------------------------------
        //-- OnRecordCreated
        //----------------------------------------------------------
        public void OnRecordCreated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable)
        {
            // The incoming table must have the same TableId as the view but be a different
            // instance; either mismatch throws.
            if (sqltable.TableId != sqlexpenditurecredit.TableId) { throw new ExtCore_Exception(null); }
            if (sqltable == sqlexpenditurecredit) { throw new ExtCore_Exception(null); }
            // Looks up the row by the ReferenceId held in the view's own buffer, not in the
            // incoming table, and moves the grid to it.
            int row = sqlexpenditurecredit.FindRowThruView(sqlexpenditurecredit.ReferenceId.Data);
            PositionRow(row);
            PrepareSummaryGrid_Refresh();
            if (EventHandler_RecordCreated != null) { EventHandler_RecordCreated(sqlconn, sqlexpenditurecredit, (ExtCore_SqlTable)null); }

        }
        //----------------------------------------------------------
        //-- OnRecordDeleted
        //----------------------------------------------------------
        public void OnRecordDeleted(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable)
        {
            // Same TableId and different-instance checks as OnRecordCreated. Listeners are told
            // before the current row is removed, so they still see it in the view.
            if (sqltable.TableId != sqlexpenditurecredit.TableId) { throw new ExtCore_Exception(null); }
            if (sqltable == sqlexpenditurecredit) { throw new ExtCore_Exception(null); }
            if (EventHandler_RecordDeleted != null) { EventHandler_RecordDeleted(sqlconn, sqlexpenditurecredit, (ExtCore_SqlTable)null); }
            sqlexpenditurecredit.RemoveCurrentDataRow();
            PrepareSummaryGrid_Refresh();

        }
        //----------------------------------------------------------
        //-- OnRecordUpdated
        //----------------------------------------------------------
        public void OnRecordUpdated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable)
        {
            // Only the same-instance check applies here; the TableId is not compared.
            if (sqltable == sqlexpenditurecredit) { throw new ExtCore_Exception(null); }
            PrepareSummaryGrid_Refresh();
            if (EventHandler_RecordUpdated != null) { EventHandler_RecordUpdated(sqlconn, sqlexpenditurecredit, (ExtCore_SqlTable)null); }
        }
        //----------------------------------------------------------
        //--  OpenExisting
        //----------------------------------------------------------
        public void OpenExisting(int intRow, int intId)
        {

        }
        //----------------------------------------------------------
        //-- Prepare - initialize class methods and data
        //----------------------------------------------------------
        public void Prepare()
        {
            // Call Prepare only after setting the owner tables and CardInvoicexx. Its steps run in
            // order: create the table, build the format from it, then set the caption, summary
            // grid and handlers.
            if (sqlpayeeowner  == null) { throw new ExtCore_Exception(null); }
            if (sqlinvoiceowner == null) { throw new ExtCore_Exception(null); }

            Prepare_CreateTable();
            Prepare_Format(sqlexpenditurecredit);

            CaptionText = "Credit Card Detail";
            PrepareSummaryGrid();
            PrepareHandlers();

        }
        //----------------------------------------------------------
        //-- Prepare_CreateTable
        //--  output:  sqltable
        //--
        //-- Does not prepare visual sqltable
        //----------------------------------------------------------
        public override ExtCore_SqlTable Prepare_CreateTable()
        {
            // A second call throws, so Prepare can run only once per grid.
            if (sqlexpenditurecredit != null) { throw new ExtCore_Exception("redundant Prepare Table request"); }
            sqlexpenditurecredit = new TrlDesk_TrlCore_SqlTable_Expenditure_CreditDetailView(context);
            if (CardInvoicexx == null) { throw new ExtCore_Exception(null); }
            if (sqlinvoiceowner == null) { throw new ExtCore_Exception(null); }

            sqlexpenditurecredit.SetOwner(panelformOwner);

            return (sqlexpenditurecredit);
        }
        //----------------------------------------------------------
        //-- Prepare System Format
        //----------------------------------------------------------
        public override void Prepare_SystemFormat()
        {
            // Freeze sits between the Payee and Description columns, and the total summary is
            // activated right after Amount, so keep this order when adding columns.
            CreateIncludeColumn();
            CreateTextBoxColumn(sqlexpenditurecredit.ReferenceId, "ID", 40);
            CreateTextBoxColumn_Date(sqlexpenditurecredit.DateReference, "Date");
            CreateTextBoxColumn_Format2(sqlexpenditurecredit.Amount, "Amount", 60);
            ActivateSummary_Total();
            CreateTextBoxColumn(sqlexpenditurecredit.LastFirstCompany, "Payee", 170);
            Freeze();
            CreateTextBoxColumn(sqlexpenditurecredit.Description, "Description", 250);

        }
        //----------------------------------------------------------
        //-- Prepare System Select
        //----------------------------------------------------------
        public override void Prepare_SystemSelect()
        {
            // The view loads more columns than the grid shows. The credit card flag and invoice id
            // columns here are the ones ActionDelete clears.
            sqlexpenditurecredit.SelectColumn(sqlexpenditurecredit.Include);
            sqlexpenditurecredit.SelectColumn(sqlexpenditurecredit.ReferenceId);
            sqlexpenditurecredit.SelectColumn(sqlexpenditurecredit.DateReference);
            sqlexpenditurecredit.SelectColumn(sqlexpenditurecredit.Amount);
            sqlexpenditurecredit.SelectColumn(sqlexpenditurecredit.Description);
            sqlexpenditurecredit.SelectColumn(sqlexpenditurecredit.AccountId);
            sqlexpenditurecredit.SelectColumn(sqlexpenditurecredit.PaymentMethodTypeId);
            sqlexpenditurecredit.SelectColumn(sqlexpenditurecredit.CheckNumber);
            sqlexpenditurecredit.SelectColumn(sqlexpenditurecredit.Memo);
            sqlexpenditurecredit.SelectColumn(sqlexpenditurecredit.CreditCardExpenditure);
            sqlexpenditurecredit.SelectColumn(sqlexpenditurecredit.CreditCardExpenditureInvoiceId);
            sqlexpenditurecredit.SelectColumn(sqlexpenditurecredit.PayeeId);
            sqlexpenditurecredit.SelectColumn(sqlexpenditurecredit.LastFirstCompany);
            sqlexpenditurecredit.SelectColumn(sqlexpenditurecredit.CreditViewType);
        }


    }
}
