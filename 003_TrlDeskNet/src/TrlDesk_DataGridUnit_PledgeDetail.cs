/*
 * Edits the payment schedule of one pledge in a grid whose rows are pledge detail records held in
 * the shared sqlpledgedetail table. Each cell-edit handler loads the edited row into the table's
 * field buffers, recomputes the open amount where needed and writes the row back. It then
 * refreshes the grid summary and the pledge panel total and flags the voter card as changed.
 * Prepare binds the table, the card and the columns, so it must run before any handler.
 * GridPanelPledge and sqlpledgeheader are not set anywhere here, so the owner must assign them
 * before the amount handlers or toolbar actions run.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_DataGridUnit_PledgeDetail : TrlDesk_DataGridUnit
    {
        /// <summary>
        /// Hides the base member of the same name with the voter card type. Prepare sets it, and
        /// every edit handler uses it to flag unsaved changes and refresh the card's buttons.
        /// </summary>
        private new TrlDesk_Card_Voter FormCardVoter;
        public TrlDesk_GridPanel_Pledges GridPanelPledge;
        public TrlCore_SqlTable_PledgeHeader sqlpledgeheader;
        public TrlCore_SqlTable_PledgeDetail sqlpledgedetail;
        public TrlCore_SqlTable_Voter sqlvoter;
        /// <summary>
        /// Decremented after each use, so successive new rows in this grid get ids -1, -2, -3 and
        /// so on; nothing here resets it.
        /// </summary>
        private int NextRowID = -1; // Neg rows ids are new and not yet saved

        public TrlDesk_DataGridUnit_PledgeDetail(TrlCore_Context context) : base(context)
        {
            // Toolbar and export flags are set before PrepareBase runs, so the base preparation
            // sees them.
            ShowToolStrip = true;
            AllowExport = context.@global.AllowExport;
            PrepareBase();
        }

        // ====================== CreateNewPledge =====================
        // ============================================================
        public void CreateNewPledge()
        {
            // Create a new pledge row.  First, position the grid to the last row
            // so that the new pledge row is last

            PositionLastRow();

            // Clears the field buffers so the new row starts from defaults, then stamps the
            // temporary negative id before CreateDataRow builds the row from those buffers.
            sqlpledgedetail.SqlInitialize();
            sqlpledgedetail.descintegerIdentity.Data = NextRowID;
            NextRowID -= 1;

            sqlpledgedetail.CreateDataRow();

            // Positioned again because the row just added is now the last one.
            PositionLastRow();
        }

        // ======================= OnChangeAmount =====================
        public void OnChangeAmount(int intRow, int intCol, decimal decValue)
        {
            // Loads the edited row through the view, so a sorted or filtered grid index maps to
            // the right record; SetData later writes the buffers back to that row.
            sqlpledgedetail.GetDataThruView(intRow);

            decimal decAmountOpen = default;

            // The pledge amount cannot fall below what has already been received: if 80 was
            // received and 50 is entered, the value becomes 80 and is written back to Amount.
            if((decValue < sqlpledgedetail.AmountReceived.Data))
            {
                decValue = sqlpledgedetail.AmountReceived.Data;
                sqlpledgedetail.Amount.Data = decValue;
            }
            // Open amount is the pledge amount minus the amount received, so 200 pledged with 80
            // received leaves 120; the written-off amount is not subtracted in this handler.
            decAmountOpen = decValue - sqlpledgedetail.AmountReceived.Data;
            
            sqlpledgedetail.AmountOpen.Data = decAmountOpen;
            // Set by hand because this column is derived rather than typed, so the new value
            // counts as a change.
            sqlpledgedetail.AmountOpen.Modified = true;

            sqlpledgedetail.SetData();
            // The row is stored first, so the summary row and the pledge panel total are
            // recalculated from the updated data.
            PrepareSummaryGrid_Calculate();
            GridPanelPledge.CalculatePledgeTotal();
      
            FormCardVoter.BoundControlsUpdated = true;
            FormCardVoter.SetControlButtonsEnableState();
        }

        // ======================= OnChangeAmountWrittenOff ===========
        public void OnChangeAmountWrittenOff(int intRow, int intCol, decimal decValue)
        {
            decimal decRemainingAmountOpen;

            sqlpledgedetail.GetDataThruView(intRow);

            // The amount still open before any write-off: pledge amount minus received.
            decRemainingAmountOpen = sqlpledgedetail.Amount.Data - sqlpledgedetail.AmountReceived.Data;
            // The cap and the negative check below apply only when IsLicense is false; with
            // IsLicense the write-off is taken as entered, and AmountOpen can go below zero.
            if (!sqlpledgedetail.sqldatabase.IsLicense)
            {
                // Example: amount 500 and received 300 leave 200. Entering 250 shows the warning,
                // and both the local value and the AmountWrittenOff buffer become 200.
                if((decValue > decRemainingAmountOpen))
                {
                    string message = "The write-off amount entered of " + decValue.ToString("c") + " cannot exceed the open pledge amount.";
                    message = message + "  We have changed the write-off amount so that the pledge is fully written off.";
                    ExtCore_Util.DisplayWarning(this.context,this, message);
                    decValue = decRemainingAmountOpen;
                    sqlpledgedetail.AmountWrittenOff.Data = decValue;
                }
            }
            
            
            // Open = amount - received - write-off. After the cap above, this is at least zero
            // outside IsLicense mode (500 - 300 - 200 = 0 in the example).
            sqlpledgedetail.AmountOpen.Data = sqlpledgedetail.Amount.Data - sqlpledgedetail.AmountReceived.Data - decValue;
            if (!sqlpledgedetail.sqldatabase.IsLicense)
            {
                // If the open amount is still negative at this point, an ExtCore_Exception is
                // thrown and the row is not stored.
                if (sqlpledgedetail.AmountOpen.Data < 0)
                {
                    throw new ExtCore_Exception(null,"TrlDesk_DataGridUnit_PledgeDetail.CS", nameof(OnChangeAmountWrittenOff), 120);
                }
            }
           

            sqlpledgedetail.AmountOpen.Modified = true;

            sqlpledgedetail.SetData();
            PrepareSummaryGrid_Calculate();
            GridPanelPledge.CalculatePledgeTotal();
            
            FormCardVoter.BoundControlsUpdated = true;
            FormCardVoter.SetControlButtonsEnableState();
        }

        // ======================== OnChangeContingent ====================
        // ================================================================
        public void OnChangeContingent(int intRow, int intCol, bool flgValue)
        {
            // Same load, set and store steps as the amount handlers, but no totals are
            // recalculated for this flag; only the card's change state is updated.
            sqlpledgedetail.GetDataThruView(intRow);
            sqlpledgedetail.Contingent.Data = flgValue;
            sqlpledgedetail.SetData();

            
            FormCardVoter.BoundControlsUpdated = true;
            FormCardVoter.SetControlButtonsEnableState();
        }

        // =========================== OnChangeNote ==================
        // ===========================================================
        public void OnChangeNote(int intRow, int intCol, string strNote)
        {
            sqlpledgedetail.GetDataThruView(intRow);
            // The note is stored without touching any amounts or totals.
            sqlpledgedetail.Note.Text = strNote;
            sqlpledgedetail.SetData();

            
            FormCardVoter.BoundControlsUpdated = true;
            FormCardVoter.SetControlButtonsEnableState();
        }

        /// <summary>
        /// Deletes the clicked schedule row after the user confirms, unless payments have already
        /// been received against it.
        /// </summary>
        public void OnClickDeleteButton(ExtDesk_DataGridViewButtonCell datagridviewbuttoncell)
        {

            int intPledgeDetailId;
            DialogResult dlgresult;
            string s;

            sqlpledgedetail.GetDataThruView(datagridviewbuttoncell.RowIndex);

            // Any received amount above zero blocks deletion, and the user gets an error message
            // instead of the prompt.
            if (sqlpledgedetail.AmountReceived.Data > 0)
            {
                s = "This pledge has payments received and cannot be deleted.";
                ExtDesk_Util.DisplayError(s);

            }
            else
            {
                // An empty table skips the prompt and the delete.
                if (sqlpledgedetail.dtable.Rows.Count != 0)
                {

                    // Verify intent

                    s = "Would you like to delete the selected scheduled payment?'";
                    dlgresult = ExtDesk_MessageBox.VerifyIntent(this, s);
                    // Only Cancel aborts the delete; any other dialog result goes ahead.
                    if (dlgresult == DialogResult.Cancel) return;

                    // Reloads the row at the same view index after the dialog, so the id read next
                    // belongs to the clicked row.
                    sqlpledgedetail.GetDataThruView(datagridviewbuttoncell.RowIndex);
                    intPledgeDetailId = sqlpledgedetail.PledgeDetailId.Data;

                    // A row added in this session has never been saved and is simply dropped. A
                    // saved row has its id recorded in DeletedList, so that list holds only ids
                    // that exist in the database.
                    if (!(sqlpledgedetail.drow.RowState == DataRowState.Added)) sqlpledgedetail.DeletedList.Add(intPledgeDetailId);

                    try
                    {
                        // Delete only marks the DataRow as deleted, and it still counts in
                        // Rows.Count. ActiveRowCount is therefore lowered by hand to track the
                        // rows still live.
                        sqlpledgedetail.drow.Delete();
                        sqlpledgedetail.dtable.ActiveRowCount -= 1;
                    }
                    finally
                    {
                    }
                    // Once no live rows remain, the buffers are cleared and drow is set to null,
                    // so nothing still refers to the deleted row; the card is not flagged in this
                    // branch or when the view is empty.
                    if (sqlpledgedetail.dtable.ActiveRowCount == 0)
                    {
                        sqlpledgedetail.SqlInitialize();
                        sqlpledgedetail.drow = null;
                    }
                    else
                    {
                        if (sqlpledgedetail.dataview.Count == 0) return;
                      
                        FormCardVoter.BoundControlsUpdated = true;
                        FormCardVoter.SetControlButtonsEnableState();
                    }
                }
            }

        }
        public void OnClickGenerateInvoice(object sender,EventArgs evArgs)
        {
             

            // Passes the voter, pledge header and schedule tables to the invoice printer, with the
            // card's container as its parent.
            TrlDesk_PrintDoc_LicenseDBInvoice.Launch(context, sqlvoter, sqlpledgeheader, sqlpledgedetail,FormCardVoter.formContainer);
          
        }
       /// <summary>
       /// Removes every applied payment from the saved pledge. Inside one audited transaction it
       /// sets received to zero and clears the paid date on all of the pledge's detail rows, then
       /// deletes the pledge's contribution rows.
       /// </summary>
       public void OnClickRemoveAppliedPmts(object sender, EventArgs evArgs)
       {
            DialogResult result;
            ExtCore_SqlConn sqlconn=null ;
            int PledgeHeaderId;
            string strMessage;
            TrlCore_SqlTable_PledgeContribution sqlpledgecontribution = new TrlCore_SqlTable_PledgeContribution(this.context);
                    

            // A negative header id means the pledge has not been saved yet, so no payments can be
            // recorded against it in the database.
            if (sqlpledgeheader.PledgeHeaderId.Data < 0)
            {
                ExtCore_MessageBox.DisplayWarning(context, "Since the pledge has not yet been saved, there could be no paryments applied against it.  Operation was therefore not attempted.");
                return;
            }
            if (sqlpledgedetail.ViewRowCount < 1) return;

            sqlpledgedetail.GetDataThruView(0);
            // Checks that the first schedule row belongs to the current pledge header; if not, an
            // exception is raised before the prompt or any database change.
            if(sqlpledgedetail.PledgeHeaderId.Data != sqlpledgeheader.PledgeHeaderId.Data) throw new ExtCore_Exception(null, "TrlDesk_DataGridUnit_PledgeDetail.CS", nameof(OnClickRemoveAppliedPmts), 239);
            PledgeHeaderId = sqlpledgeheader.PledgeHeaderId.Data;

            result = ExtDesk_MessageBox.VerifyIntent(this, "All applications of payments on this pledge will be deleted.  Do you wish to proceed?");
            if (result != DialogResult.OK) return;

            // Opens the audit transaction through the header table. sqlconn is filled in by
            // reference and passed to both statements below, so the update and the delete commit
            // together at CommitAuditTran.
            sqlpledgeheader.BeginAuditTran(ref sqlconn, sqlpledgeheader.TableId, PledgeHeaderId, "Delete application of pledge payments (pledgedetail)");

            // These buffer values feed the update below. Its condition is the pledge header id, so
            // it reaches every detail row of this pledge in the database, not only the rows loaded
            // in the grid.
            sqlpledgedetail.AmountReceived.Data=0;
            sqlpledgedetail.DatePaid.NullValue = true;

           sqlpledgedetail.AltWhere(sqlpledgedetail.PledgeHeaderId, "=", PledgeHeaderId);
            sqlpledgedetail.SqlUpdate(sqlconn);


            // Deletes all contribution rows linked to this pledge header on the same connection.
            sqlpledgecontribution.SelectColumn(sqlpledgecontribution.PledgeHeaderId);
            sqlpledgecontribution.Where(sqlpledgecontribution.PledgeHeaderId, "=", PledgeHeaderId);
            sqlpledgecontribution.SqlDelete(sqlconn);

            sqlpledgeheader.CommitAuditTran(ref sqlconn);

            // The grid's in-memory rows are not reloaded, so the message tells the user to close
            // and reopen the record to see the change.
            strMessage = "Payment(s) have been UNAPPLIED to this pledge.  Close (save first if needed) this " + context.@global.VoterTitle + " then reopen to see the effect of this change on the pledge.";
            MessageBox.Show(strMessage);

        }

        // ==================== Prepare ===================
        // ================================================
        public void Prepare(TrlCore_SqlTable_Voter sqlvoter, TrlCore_SqlTable_PledgeDetail sqlpledgedetail,TrlDesk_Card_Voter FormCardVoter)
        {

            this.FormCardVoter = FormCardVoter;
            this.sqlvoter = sqlvoter;
            this.sqlpledgedetail = sqlpledgedetail;

            // Binds the grid to the shared detail table, adopts its DataTable, and rebuilds every
            // column from scratch, so calling Prepare again does not duplicate columns.
            SetDataSource(this.sqlpledgedetail);

            this.datatable = this.sqlpledgedetail.dtable;

            DeleteAllColumns();

            CaptionText = "Payment Schedule";

            ReadOnly = false;
            CreateButtonColumn("Delete", 45, OnClickDeleteButton);

            CreateTextBoxColumn(this.sqlpledgedetail.PledgeDetailId, "ID", 40);
            CreateTextBoxColumn(this.sqlpledgedetail.PledgeHeaderId, "Pledge ID", 0);
            ExtDesk_DataGridViewCalendarColumn datagridviewcolumn = CreateCalendarColumn(this.sqlpledgedetail.DateDue, "Due Date", 95);
            datagridviewcolumn.ReadOnly=false;
            ExtDesk_DataGridViewDecimalColumn datagridviewcolumndecimal = CreateDecimalColumn(this.sqlpledgedetail.Amount, "Pledge Amount", 60);
            // Each Register call comes right after the column whose edits it handles: amount edits
            // go to OnChangeAmount, and write-off edits below go to OnChangeAmountWrittenOff.
            RegisterDecimalChanged(OnChangeAmount);
            (datagridviewcolumndecimal).ReadOnly=false;


            // The Contingent and Note columns, like the invoice button, exist only in internal
            // marketing mode.
            if (context.@global.IsInternalMarketingMode)
            {
                ExtDesk_DataGridViewCheckBoxColumn datagridviewcolumncheckbox = CreateCheckBoxColumn(this.sqlpledgedetail.Contingent, "Contingent", 60);
                RegisterBoolChanged(OnChangeContingent);
                datagridviewcolumncheckbox.ReadOnly = false;
            }

            // Received, open and paid-date columns are not marked editable here; the handlers keep
            // the open amount up to date.
            CreateDecimalColumn(this.sqlpledgedetail.AmountReceived, "Amount Received", 60);
            ExtDesk_DataGridViewDecimalColumn datagridviewcolumndecimalWO = CreateDecimalColumn(this.sqlpledgedetail.AmountWrittenOff, "Written Off", 60);
            RegisterDecimalChanged(OnChangeAmountWrittenOff);
            datagridviewcolumndecimalWO.ReadOnly = false;
            CreateDecimalColumn(this.sqlpledgedetail.AmountOpen, "Amount Open", 60);

            
            datagridviewcolumn = CreateCalendarColumn(this.sqlpledgedetail.DatePaid, "Date Pmt Entered", 95);
            if (context.@global.IsInternalMarketingMode)
            {
                ExtDesk_DataGridViewTextBoxColumn datagridviewtextboxcolumn = CreateTextBoxColumn(sqlpledgedetail.Note, "Note",200);
                RegisterTextChanged_Custom(OnChangeNote);
                datagridviewtextboxcolumn.ReadOnly=false;
            }
            ReadOnly = false;
            AllowEdit = true;

            // Handlers are attached last, after every column exists.
            PrepareHandlers();
        }

        // ===================== PrepareToolstrip ==============================
        // =====================================================================
        public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
        {


            // Standard buttons come first, then the invoice button in internal marketing mode
            // only; the button that removes applied payments is always added last.
            CreateToolStripButtons();
            if (context.@global.IsInternalMarketingMode)
            {
                this.toolstrip.AddSeparator();
                this.toolstrip.AddButton("Generate Invoice", "Generate invoice/statement.", (Image)null,this.OnClickGenerateInvoice);
            }
            this.toolstrip.AddSeparator();
            this.toolstrip.AddButton("Delete Pmt Applications", "Remove all applied pledge payments to allow for reapplying.", (Image)null , this.OnClickRemoveAppliedPmts);




        }
    }
}
