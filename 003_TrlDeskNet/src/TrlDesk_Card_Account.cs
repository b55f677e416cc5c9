/*
 * Windows Forms card for one bank account record: Bank and Account detail tabs, a reconciliation
 * grid with a statement side panel, and Bank Fees, Bank Interest and Account Notes tabs. Read
 * fills the account, interest receipts, bank-fee expenditures and transaction rows in one grouped
 * read, and PrepareControls then builds the tabs and computes the book balance. Ticking a row's
 * Cleared box moves its cleared dates in memory and reruns the balance arithmetic, which compares
 * the statement ending balance with the cleared balance. Saving runs Update_Before, which creates
 * or syncs the bank's payee and payer, and then Update_After, which saves grid edits, keeps a
 * starting-balance transaction, writes reconciliation changes, and creates or refreshes the
 * transactions and invoices behind each fee and interest row. One sqltransaction table backs the
 * grid and is also the working record for those inserts and updates, so new rows are appended to
 * it to keep the grid and totals current.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using TrlCore;

using ExtCore;

using ExtDeskNet;

using TrlDeskNet;



namespace TrlDeskNet
{
   /// <summary>
   /// The card keeps sqlaccount and its child tables for receipts, expenditures, invoices and
   /// transactions in step with the balance boxes. The base card class drives it through the
   /// overridden Read, Prepare, Update and Validate hooks.
   /// </summary>
   public class TrlDesk_Card_Account : TrlDesk_Panel_Card
   {
      /// <summary>
      /// Read-only box on the reconcile side panel. CalculateBalances recomputes it from
      /// DecBankBalance and the two uncleared totals.
      /// </summary>
      public ExtDesk_DecimalBox ctlClearedBalance;
      /// <summary>
      /// Shows the same book balance that AccountBalance writes to the Account tab's Current
      /// Balance box.
      /// </summary>
      public ExtDesk_DecimalBox ctlCurrentBalance;

      /// <summary>
      /// Book balance from the last AccountBalance call: the summed column CL011373 minus the
      /// summed column CL011376 over this account's matching transactions. CalculateBalances starts
      /// its arithmetic from this value.
      /// </summary>
      public decimal                DecBankBalance;
      /// <summary>
      /// Scratch accumulator shared by GetUnclearedCheckTotal and GetUnclearedDepositTotal. Each
      /// call resets it to zero, so it only holds the result of the most recent call.
      /// </summary>
      private decimal               DecTotalUnCleared;

      /// <summary>
      /// Created in the constructor. It is enabled for existing accounts and after each save, and
      /// disabled by the financial-access lockout.
      /// </summary>
      private  ExtDesk_Button             ctlEdit                            { get;  set; }

      private ExtDesk_Button              ctlReconcileReport;

      /// <summary>
      /// Grid bound to sqltransaction. Its Cleared checkbox column reports each change to
      /// OnIncludeReconcile by view row index.
      /// </summary>
      private ExtDesk_DataGridUnit        ctlReconcile;
      private ExtDesk_DataGridViewCheckBoxColumn ctlReconcileCheck;
      /// <summary>
      /// Bound to LastBankStatementDate. Its value becomes the ClearedDate of rows that are checked
      /// as cleared.
      /// </summary>
      private ExtDesk_DateTimePicker      ctlStatementDate;
      private ExtDesk_DecimalBox          ctlDifference;
      /// <summary>
      /// Bound to LastBankStatementBalance but reset to 0 when built. Every text change reruns
      /// CalculateBalances.
      /// </summary>
      private ExtDesk_DecimalBox          ctlStatementAmount;
      public ExtDesk_DecimalBox          ctlUnclearedChecks;
      public ExtDesk_DecimalBox          ctlUnclearedDeposits;
      /// <summary>
      /// Touched only by OnClickEdit, which unlocks this box and ctlPayerId for developer users
      /// when ctlPayeeId is not null.
      /// </summary>
      public ExtDesk_IntegerBox          ctlPayeeId;
      public ExtDesk_IntegerBox          ctlPayerId;
      private ExtDesk_Panel               ctlPanelReconcile;
      private ExtDesk_RichTextBox         ctlDifferenceNote;
      public ExtDesk_RichTextPanel       ctlNotes;
      private ExtDesk_Splitter            SplitterRec;
      private ExtDesk_TabPage             ctlTabPage;
      private ExtDesk_ToolStripButton     ctlToolEdit;
      /// <summary>
      /// Check-on-click toggle. While it is unchecked, the reconcile grid is filtered with CL011371
      /// = 0, and ActionApply puts the detail panels back to read-only.
      /// </summary>
      private ExtDesk_ToolStripButton     ctlToolViewCleared;

      /// <summary>
      /// Fee and interest grid panels. Both report edits through OnUpdate and are saved and purged
      /// in Update_After.
      /// </summary>
      private TrlDesk_GridPanel_BankFee      GridBankFee;
      private TrlDesk_GridPanel_BankInt      GridBankInt;
      private TrlDesk_GroupPanel_Account_Account GroupPanelAccountAccount;
      private TrlDesk_GroupPanel_Account_Bank GroupPanelAccountBank;

      /// <summary>
      /// Main record of the card, also assigned to the base class's sqltable in the constructor.
      /// </summary>
      public TrlCore_SqlTable_Account        sqlaccount                         { get;  set; }
      private TrlCore_SqlTable_AccountType   sqlaccounttype                     { get;  set; }
      public TrlCore_SqlTable_Expenditure    sqlexpenditure                     { get;  set; }
      public TrlCore_SqlTable_Invoice        sqlinvoice                         { get;  set; }
      /// <summary>
      /// Neither sqlpayee nor sqlpayer is constructed here; Read assigns them from the account's
      /// joins, so both are null until Read runs.
      /// </summary>
      private TrlCore_SqlTable_Payee         sqlpayee                           { get;  set; }
      private TrlCore_SqlTable_Payer         sqlpayer                           { get;  set; }
      public TrlCore_SqlTable_Receipt        sqlreceipt                         { get;  set; }
      /// <summary>
      /// Rows shown in the reconcile grid. It is also the working record for the fee, interest and
      /// starting-balance create and update methods, which append or rewrite rows in the same
      /// in-memory table the grid and uncleared totals read.
      /// </summary>
      public TrlCore_SqlTable_Transaction    sqltransaction                     { get;  set; }
      /// <summary>
      /// Separate instance used only by AccountBalance, so the strWhere set there for summing never
      /// replaces the filter on the grid's sqltransaction.
      /// </summary>
      private TrlCore_SqlTable_Transaction    sqltransactionbalance             { get;  set; }
      private TrlCore_SqlTable_ZipCode        sqlzipcode                        { get;  set; }

      // 000000000011111111112222222222333333333344444444445555555555666666666677777777778888888888999999999911111111112222222222333333333
      // 012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012234567890123456789012345678901234567890
      // INITIALIZATION

      public TrlDesk_Card_Account(TrlCore_Context context, object objCreator) : base(context, objCreator)
      {
         // Creates the table objects the card needs up front. The payee and payer tables are left
         // to Read, which obtains them from joins on sqlaccount.
         ctlEdit                 = new ExtDesk_Button(context);
         sqlaccount              = new TrlCore_SqlTable_Account(context);
         sqlaccounttype          = new TrlCore_SqlTable_AccountType(context, true);
         sqlexpenditure          = new TrlCore_SqlTable_Expenditure(context);
         sqlinvoice              = new TrlCore_SqlTable_Invoice(context, true);
         sqlreceipt              = new TrlCore_SqlTable_Receipt(context, true);
         sqltransaction          = new TrlCore_SqlTable_Transaction(context, true);
         sqltransactionbalance   = new TrlCore_SqlTable_Transaction(context, true);
         sqlzipcode              = new TrlCore_SqlTable_ZipCode(context, true);

         // REFERENCE DESK CARD ATTRIBUTES

         WindowId                      = 51970;

         WindowPreferenceVersion       = 1;

         // These flags ask the base card for a tab control, Save, Cancel and Save-and-Close
         // buttons, and a File menu, to which PrepareMenu_File adds the reconciliation preview.
         IncludeTabControl = true;

         ShowSaveButton = true;
         ShowCancelButton = true;
         ShowSaveAndCloseButton = true;

         EnableMenuFile = true;

         // REFERENCE DESK CARD ELEMENTS

         sqltable = sqlaccount;

         TreeNodeImage = ExtDesk_Icon.bank16;
      }

      // 000000000011111111112222222222333333333344444444445555555555666666666677777777778888888888999999999911111111112222222222333333333
      // 012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012234567890123456789012345678901234567890
      // BALANCES

      public void AccountBalance()
      {
         // Overload for callers without an open connection: passes a null connection through to
         // the summing calls.
         ExtCore_SqlConn sqlconn = null;
         AccountBalance(sqlconn);
      }

      /// <summary>
      /// Recomputes the book balance from the database and then reruns CalculateBalances. It writes
      /// to GroupPanelAccountAccount and the reconcile panel's boxes, so those must already exist;
      /// this is why PrepareControls calls it last.
      /// </summary>
      public void AccountBalance(ExtCore_SqlConn sqlconn)
      {
         GroupPanelAccountAccount.ctlCurrentBalance.Data = 0;

         DecBankBalance = 0;

         // Example: for account 12 the filter is "CL011369 = 12 AND CL011380 = 0".
         sqltransactionbalance.strWhere = "CL011369 = " + sqlaccount.AccountId.Data.ToString()
                     + " AND CL011380 = 0";

         // Example: column sums of 5000.00 and 1250.00 give a DecBankBalance of 3750.00.
         DecBankBalance = sqltransactionbalance.GetSumDecimal(sqlconn, "CL011373")
                        - sqltransactionbalance.GetSumDecimal(sqlconn, "CL011376");

         GroupPanelAccountAccount.ctlCurrentBalance.Data = DecBankBalance;

         ctlCurrentBalance.Data = DecBankBalance;

         CalculateBalances();
      }

      // 000000000011111111112222222222333333333344444444445555555555666666666677777777778888888888999999999911111111112222222222333333333
      // 012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012234567890123456789012345678901234567890
      // OVERRIDE (DESKCARD)

      public override void ActionApply()
      {
         // The standard apply runs first. The balance is then summed again from the database,
         // because Update_After may have inserted fee, interest or starting-balance transactions
         // during the save.
         base.StandardApply();

         AccountBalance();

         // The detail panels return to read-only unless Show Cleared is checked.
         if (ctlToolViewCleared.CheckState != CheckState.Checked)
            DisableControls_Account();

         // Adding or deleting fees and interest is offered only once the account has an id.
         // OnClickViewAllTransaction switches these tools off again.
         if (sqlaccount.AccountId.Data != 0)
         {
            GridBankFee.ctlToolNew.Enabled = true;
            GridBankFee.ctlToolDelete.Enabled = true;
            GridBankInt.ctlToolNew.Enabled = true;
            GridBankInt.ctlToolDelete.Enabled = true;
         }

         Read_RefreshGridPanel();

         // Reloads the program-wide account list, passing true, so that it reflects this save.
         context.global.GetAccounts(true);
      }

      public override void ActionUpdate()
      {
         // A validation failure returns before any part of the base update runs.
         if (ErrorsFound()) { return; }

         base.StandardUpdate();
      }

      /// <summary>
      /// Walks every loaded fee expenditure row. When TransactionId and InvoiceId are both zero,
      /// the fee is new: a transaction and an invoice are inserted and their identities are saved
      /// back onto the expenditure. When both are nonzero, the fee is rewritten only while its
      /// joined transaction is not cleared, so reconciled fees keep their values. When only one id
      /// is set, a message box is shown and the row is left as it is.
      /// </summary>
      public void BankFee_Create(ExtCore_SqlConn sqlconn)
      {
         for (int i = 0; i < sqlexpenditure.dtable.Rows.Count; i++)
         {
            sqlexpenditure.GetData(i);

            if (sqlexpenditure.TransactionId.Data == 0 && sqlexpenditure.InvoiceId.Data == 0)
            {
               sqlexpenditure.TransactionId.Data = BankFee_Create_Transactions(sqlconn);
               sqlexpenditure.InvoiceId.Data = BankFee_Create_Invoices(sqlconn);

               sqlexpenditure.SqlUpdate(sqlconn, sqlexpenditure.ExpenditureId.Data);
            }
            else if (sqlexpenditure.TransactionId.Data != 0 && sqlexpenditure.InvoiceId.Data != 0)
            {
               if (!sqlexpenditure.sqltransaction.Cleared.Data)
               {
                  BankFee_Update_Transactions(sqlconn);
                  BankFee_Update_Invoices(sqlconn);
               }
            }
            else
               MessageBox.Show("Error Creating/Updating Transaction and or Invoice records.\nPlease contact Trail Blazer support");
         }
      }

      /// <summary>
      /// Builds an invoice for the current expenditure row that is already paid and has a zero
      /// balance. Both amounts equal the fee amount, it is dated on the expenditure date, and the
      /// account's payee is its payee. It returns the new identity cast to int.
      /// </summary>
      public int BankFee_Create_Invoices(ExtCore_SqlConn sqlconn)
      {
         sqlinvoice.SqlInitialize();

         sqlinvoice.ActivityId.Data        = 0;
         sqlinvoice.AccountFecTypeId.Data  = sqlaccount.AccountFecTypeId.Data;
         sqlinvoice.FinalAmount.Data       = sqlexpenditure.Amount.Data;
         sqlinvoice.OriginalAmount.Data    = sqlexpenditure.Amount.Data;
         sqlinvoice.Balance.Data           = 0;

         sqlinvoice.CandidateXId.Data      = 0;

         sqlinvoice.CommunicationClassId.Data = 0;
         sqlinvoice.CommunicationType.Text = "";
         sqlinvoice.CommunicationTypeId.Data = 0;

         sqlinvoice.InvoiceDate.Data       = sqlexpenditure.ExpenditureDate.Data;
         sqlinvoice.DateLastUpdated.Data   = sqlexpenditure.ExpenditureDate.Data;
         sqlinvoice.Description.Text       = sqlexpenditure.Memo.Text;
         sqlinvoice.ElectionId.Data        = sqlexpenditure.ElectionId.Data;
         // ExpenditureTypeId and ExpenditureCategoryId are fixed at 1 for every fee invoice.
         // BankFee_Update_Invoices enforces the same ExpenditureTypeId.
         sqlinvoice.ExpenditureTypeId.Data = 1;
         sqlinvoice.ExpenditureCategoryId.Data = 1;
         sqlinvoice.Paid.Data              = true;

         sqlinvoice.PayeeId.Data           = sqlaccount.PayeeId.Data;

         sqlinvoice.SqlInsert(sqlconn);

         return (int)sqlinvoice.GetIdentity(sqlconn);
      }

      /// <summary>
      /// Inserts a payment transaction for the current expenditure into the expenditure's payment
      /// account. It uses type 4, the bank name as payee and the expenditure description as memo,
      /// and returns the new identity.
      /// </summary>
      public int BankFee_Create_Transactions(ExtCore_SqlConn sqlconn)
      {
         sqltransaction.SqlInitialize();

         sqltransaction.AccountId.Data        = sqlexpenditure.PaymentAccountId.Data;
         sqltransaction.AccountFecTypeId.Data = sqlaccount.AccountFecTypeId.Data;

         sqltransaction.CheckNumber.Text      = sqlexpenditure.CheckNumber.Text;
         sqltransaction.Date.Data             = sqlexpenditure.ExpenditureDate.Data;
         sqltransaction.Memo.Text             = sqlexpenditure.Description.Text;
         sqltransaction.Payee.Text            = sqlaccount.BankName.Text;
         sqltransaction.PaymentAmount.Data    = sqlexpenditure.Amount.Data;
         sqltransaction.TransactionTypeId.Data = 4;

         sqltransaction.SqlInsert(sqlconn);
         // The identity is put on the record before CreateDataRow, so the appended in-memory row
         // carries the real id that later FindRow calls by TransactionId search for.
         sqltransaction.TransactionId.Data = (int)sqltransaction.GetIdentity(sqlconn);

         // this following are needed for NEW Transactions
         sqltransaction.CreateDataRow();
         // Copies the field values into the appended row, so the reconcile grid and the uncleared
         // totals include the new transaction without a reload.
         sqltransaction.SetData();

         return sqltransaction.TransactionId.Data;
      }

      /// <summary>
      /// Two paths update the same field list. If the expenditure's joined invoice columns came
      /// back with InvoiceId 0, the invoice is read by the expenditure's InvoiceId into the
      /// standalone sqlinvoice and updated there. Otherwise the joined columns on the expenditure
      /// row are edited in place. In both paths, SqlUpdate runs only when AssignIfDifferent reports
      /// that at least one value changed.
      /// </summary>
      public void BankFee_Update_Invoices(ExtCore_SqlConn sqlconn)
      {
         bool flg_modified;

         if (sqlexpenditure.sqlinvoice.InvoiceId.Data == 0)
         {
            sqlinvoice.SqlRead(sqlconn, sqlexpenditure.InvoiceId.Data);

            flg_modified = false;
            sqlinvoice.ActivityId.AssignIfDifferent(0, ref flg_modified);
            sqlinvoice.AccountFecTypeId.AssignIfDifferent(sqlaccount.AccountFecTypeId.Data, ref flg_modified);
            // OriginalAmount, InvoiceDate, Paid and ExpenditureCategoryId are not compared here,
            // so they keep the values set when the invoice was created.
            sqlinvoice.FinalAmount.AssignIfDifferent(sqlexpenditure.Amount.Data, ref flg_modified);
            sqlinvoice.Balance.AssignIfDifferent(0, ref flg_modified);
            sqlinvoice.CandidateXId.AssignIfDifferent(0, ref flg_modified);
            sqlinvoice.CommunicationClassId.AssignIfDifferent(0, ref flg_modified);
            sqlinvoice.CommunicationType.AssignIfDifferent("", ref flg_modified);
            sqlinvoice.CommunicationTypeId.AssignIfDifferent(0, ref flg_modified);
            sqlinvoice.DateLastUpdated.AssignIfDifferent(sqlexpenditure.ExpenditureDate.Data, ref flg_modified);
            sqlinvoice.Description.AssignIfDifferent(sqlexpenditure.Memo.Text, ref flg_modified);
            sqlinvoice.ElectionId.AssignIfDifferent(sqlexpenditure.ElectionId.Data, ref flg_modified);
            sqlinvoice.ExpenditureTypeId.AssignIfDifferent(1, ref flg_modified);
            sqlinvoice.PayeeId.AssignIfDifferent(sqlaccount.PayeeId.Data, ref flg_modified);
            if (flg_modified)
               sqlinvoice.SqlUpdate(sqlconn, sqlexpenditure.InvoiceId.Data);
         }
         else
         {
            flg_modified = false;
            sqlexpenditure.sqlinvoice.ActivityId.AssignIfDifferent(0, ref flg_modified);
            sqlexpenditure.sqlinvoice.AccountFecTypeId.AssignIfDifferent(sqlaccount.AccountFecTypeId.Data, ref flg_modified);
            sqlexpenditure.sqlinvoice.FinalAmount.AssignIfDifferent(sqlexpenditure.Amount.Data, ref flg_modified);
            sqlexpenditure.sqlinvoice.Balance.AssignIfDifferent(0, ref flg_modified);
            sqlexpenditure.sqlinvoice.CandidateXId.AssignIfDifferent(0, ref flg_modified);
            sqlexpenditure.sqlinvoice.CommunicationClassId.AssignIfDifferent(0, ref flg_modified);
            sqlexpenditure.sqlinvoice.CommunicationType.AssignIfDifferent("", ref flg_modified);
            sqlexpenditure.sqlinvoice.CommunicationTypeId.AssignIfDifferent(0, ref flg_modified);
            sqlexpenditure.sqlinvoice.DateLastUpdated.AssignIfDifferent(sqlexpenditure.ExpenditureDate.Data, ref flg_modified);
            sqlexpenditure.sqlinvoice.Description.AssignIfDifferent(sqlexpenditure.Memo.Text, ref flg_modified);
            sqlexpenditure.sqlinvoice.ElectionId.AssignIfDifferent(sqlexpenditure.ElectionId.Data, ref flg_modified);
            sqlexpenditure.sqlinvoice.ExpenditureTypeId.AssignIfDifferent(1, ref flg_modified);
            sqlexpenditure.sqlinvoice.PayeeId.AssignIfDifferent(sqlaccount.PayeeId.Data, ref flg_modified);
            if (flg_modified)
               sqlexpenditure.sqlinvoice.SqlUpdate(sqlconn, sqlexpenditure.sqlinvoice.InvoiceId.Data);
         }
      }

      /// <summary>
      /// The fee's transaction must be present in the grid's in-memory table, or ExtCore_Exception
      /// is thrown. The fields mirror BankFee_Create_Transactions. Only when one of them differs is
      /// the row saved, and SetData then copies the values into the in-memory row so the grid and
      /// totals match the database.
      /// </summary>
      public void BankFee_Update_Transactions(ExtCore_SqlConn sqlconn)
      {
         sqltransaction.FindRow(sqlexpenditure.TransactionId.Data);
         if (sqltransaction.drow == null)
            throw new ExtCore_Exception();

         bool flg_modified;

         flg_modified = false;
         sqltransaction.AccountId.AssignIfDifferent(sqlexpenditure.PaymentAccountId.Data, ref flg_modified);
         sqltransaction.AccountFecTypeId.AssignIfDifferent(sqlaccount.AccountFecTypeId.Data, ref flg_modified);
         sqltransaction.CheckNumber.AssignIfDifferent(sqlexpenditure.CheckNumber.Text, ref flg_modified);
         sqltransaction.Date.AssignIfDifferent(sqlexpenditure.ExpenditureDate.Data, ref flg_modified);
         sqltransaction.Memo.AssignIfDifferent(sqlexpenditure.Description.Text, ref flg_modified);
         sqltransaction.Payee.AssignIfDifferent(sqlaccount.BankName.Text, ref flg_modified);
         sqltransaction.PaymentAmount.AssignIfDifferent(sqlexpenditure.Amount.Data, ref flg_modified);
         sqltransaction.TransactionTypeId.AssignIfDifferent(4, ref flg_modified);
         if (flg_modified)
         {
            sqltransaction.SqlUpdate(sqlconn, sqlexpenditure.TransactionId.Data);
            sqltransaction.SetData();
         }
      }

      /// <summary>
      /// Same pattern as BankFee_Create for interest receipts, with only a transaction per receipt.
      /// A receipt without a transaction gets one inserted and is then saved with ReceiptTypeId 1,
      /// the account's AccountFecTypeId and a DepositDate equal to its Date. A receipt whose
      /// transaction is not cleared is saved again only when AccountFecTypeId or DepositDate
      /// differs, and only then is its transaction rewritten.
      /// </summary>
      public void BankInt_Create(ExtCore_SqlConn sqlconn)
      {
         for (int i = 0; i < sqlreceipt.dtable.Rows.Count; i++)
         {
            sqlreceipt.GetData(i);

            if (sqlreceipt.TransactionId.Data == 0)
            {
               sqlreceipt.TransactionId.Data = BankInt_Create_Transactions(sqlconn);
               sqlreceipt.ReceiptTypeId.Data = 1;
               sqlreceipt.AccountFecTypeId.Data = sqlaccount.AccountFecTypeId.Data;
               sqlreceipt.DepositDate.Data = sqlreceipt.Date.Data;

               sqlreceipt.SqlUpdate(sqlconn, sqlreceipt.ReceiptId.Data);
            }
            else if (sqlreceipt.TransactionId.Data != 0)
            {
               if (!sqlreceipt.sqltransaction.Cleared.Data)
               {
                  bool flg_modified;

                  flg_modified = false;
                  sqlreceipt.AccountFecTypeId.AssignIfDifferent(sqlaccount.AccountFecTypeId.Data, ref flg_modified);
                  sqlreceipt.DepositDate.AssignIfDifferent(sqlreceipt.Date.Data, ref flg_modified);
                  if (flg_modified)
                  {
                     sqlreceipt.SqlUpdate(sqlconn, sqlreceipt.ReceiptId.Data);
                     sqlreceipt.SetData();
                     BankInt_Update_Transactions(sqlconn);
                  }
               }
            }
            else
               MessageBox.Show("Error Creating/Updating Transaction records.\nPlease contact Trail Blazer support");
         }
      }

      /// <summary>
      /// Inserts a deposit transaction of type 5 into the receipt's deposit account, with
      /// DepositAmount taken from the receipt amount. Otherwise it follows
      /// BankFee_Create_Transactions step for step, including appending the row to the in-memory
      /// table.
      /// </summary>
      public int BankInt_Create_Transactions(ExtCore_SqlConn sqlconn)
      {
         sqltransaction.SqlInitialize();

         sqltransaction.AccountId.Data         = sqlreceipt.DepositAccountId.Data;
         sqltransaction.AccountFecTypeId.Data  = sqlaccount.AccountFecTypeId.Data;

         sqltransaction.CheckNumber.Text       = sqlreceipt.CheckNumber.Text;
         sqltransaction.Date.Data              = sqlreceipt.Date.Data;
         sqltransaction.DepositAmount.Data     = sqlreceipt.Amount.Data;
         sqltransaction.Memo.Text              = sqlreceipt.Description.Text;
         sqltransaction.Payee.Text             = sqlaccount.BankName.Text;
         sqltransaction.TransactionTypeId.Data = 5;

         sqltransaction.SqlInsert(sqlconn);
         sqltransaction.TransactionId.Data = (int)sqltransaction.GetIdentity(sqlconn);

         // this following are needed for NEW Transactions
         sqltransaction.CreateDataRow();
         sqltransaction.SetData();

         return sqltransaction.TransactionId.Data;
      }

      /// <summary>
      /// Unlike the fee version, it assigns every field unconditionally and always saves.
      /// BankInt_Create calls it only after the receipt itself changed. The row must already be in
      /// sqltransaction's table, or ExtCore_Exception is thrown.
      /// </summary>
      public void BankInt_Update_Transactions(ExtCore_SqlConn sqlconn)
      {
         sqltransaction.FindRow(sqlreceipt.TransactionId.Data);
         if (sqltransaction.drow == null)
            throw new ExtCore_Exception();

         sqltransaction.AccountId.Data         = sqlreceipt.DepositAccountId.Data;
         sqltransaction.AccountFecTypeId.Data  = sqlaccount.AccountFecTypeId.Data;
         sqltransaction.CheckNumber.Text       = sqlreceipt.CheckNumber.Text;
         sqltransaction.Date.Data              = sqlreceipt.Date.Data;
         sqltransaction.DepositAmount.Data     = sqlreceipt.Amount.Data;
         sqltransaction.Memo.Text              = sqlreceipt.Description.Text;
         sqltransaction.Payee.Text             = sqlaccount.BankName.Text;
         sqltransaction.TransactionTypeId.Data = 5;

         sqltransaction.SqlUpdate(sqlconn, sqlreceipt.TransactionId.Data);
         sqltransaction.SetData();
      }

      /// <summary>
      /// Saves reconciliation edits from the grid. Only rows whose DataRow state is Modified are
      /// written, which is the state SetData leaves after OnIncludeReconcile edits a row. The three
      /// reconciliation columns are flagged as modified for this SqlUpdate and unflagged straight
      /// after, so the flags do not carry over to the next row loaded by GetData.
      /// </summary>
      public void BankRec_Update_Transactions(ExtCore_SqlConn sqlconn)
      {
         for (int i = 0; i < sqltransaction.dtable.Rows.Count; i++)
         {
            sqltransaction.GetData(i);

            if (sqltransaction.drow.RowState == DataRowState.Modified)
            {
               sqltransaction.Cleared.Modified = true;
               sqltransaction.ClearedDate.Modified = true;
               sqltransaction.PrevClearedDate.Modified = true;

               sqltransaction.SqlUpdate(sqlconn, sqltransaction.TransactionId.Data);

               sqltransaction.Cleared.Modified = false;
               sqltransaction.ClearedDate.Modified = false;
               sqltransaction.PrevClearedDate.Modified = false;
            }
         }
      }

      /// <summary>
      /// Cleared balance equals book balance minus uncleared deposits plus uncleared payments, and
      /// the difference equals the statement ending balance minus the cleared balance. Example: a
      /// book balance of 950.00, uncleared deposits of 200.00 and uncleared payments of 150.00 give
      /// a cleared balance of 900.00. A statement of 900.00 then leaves a difference of 0.00. The
      /// totals cover only the rows currently loaded in sqltransaction.
      /// </summary>
      public void CalculateBalances()
      {
         ctlUnclearedDeposits.Data = GetUnclearedDepositTotal();

         ctlUnclearedChecks.Data = GetUnclearedCheckTotal();

         ctlClearedBalance.Data = DecBankBalance - ctlUnclearedDeposits.Data + ctlUnclearedChecks.Data;

         ctlDifference.Data = ctlStatementAmount.Data - ctlClearedBalance.Data;
      }

      /// <summary>
      /// Builds the Bank Fees tab over sqlexpenditure, linked to this account through
      /// PaymentAccountId. The account id is passed as a value, so the grid uses the id known when
      /// the page is built. RegisterUpdate routes grid edits to OnUpdate so the card's save buttons
      /// react.
      /// </summary>
      public void CreatePage_BankFee()
      {
         GridBankFee = new TrlDesk_GridPanel_BankFee(context);
         ctlTabPage = CreateTabPage("Bank Fees", GridBankFee);
         GridBankFee.SpecifyTable(sqlexpenditure, sqlexpenditure.PaymentAccountId, sqlaccount.AccountId.Data);
         GridBankFee.SpecifyAdditionalTables(sqlaccount);
         GridBankFee.SpecifyParentForm(formContainer);
         GridBankFee.FormCardAccounts = this;
         GridBankFee.AllowExport = context.global.AllowExport;

         GridBankFee.RegisterUpdate(OnUpdate);

         // A border is added here because the *CardAccount paged are created
         // before the panel layout has been established. The border on *CardAccount
         // would work better if the borders were established before creating
         // card CardAccount pages.
         GridBankFee.BorderStyle = BorderStyle.Fixed3D;

         GridBankFee.Launch();
      }

      /// <summary>
      /// Same setup for interest receipts, linked through DepositAccountId. The difference is that
      /// the tab is created empty and the grid panel is placed on it afterwards.
      /// </summary>
      public void CreatePage_BankInt()
      {
         ctlTabPage = CreateTabPage("Bank Interest");

         GridBankInt = new TrlDesk_GridPanel_BankInt(context);
         ctlTabPage.PlacePanel(GridBankInt);
         GridBankInt.SpecifyTable(sqlreceipt, sqlreceipt.DepositAccountId, sqlaccount.AccountId.Data);
         GridBankInt.SpecifyAdditionalTables(sqlaccount);
         GridBankInt.SpecifyParentForm(formContainer);
         GridBankInt.FormCardAccount = this;
         GridBankInt.AllowExport = context.global.AllowExport;

         GridBankInt.RegisterUpdate(OnUpdate);

         // A border is added here because the *CardAccount paged are created
         // before the panel layout has been established. The border on *CardAccount
         // would work better if the borders were established before creating
         // card CardAccount pages.
         GridBankInt.BorderStyle = BorderStyle.Fixed3D;

         GridBankInt.Launch();
      }

      /// <summary>
      /// Builds the notes tab with a single rich text panel bound to the account's Notes column and
      /// docked to fill the page.
      /// </summary>
      public void CreatePage_Notes()
      {
         ExtDesk_Layout layout;

         ExtDesk_TabPage TabPage = CreateTabPage("Account Notes");

         layout = TabPage.OpenLayout();

         layout.OpenColumn();

         ctlNotes = layout.CreateRichTextPanel(600, 180, sqlaccount.Notes);

         ctlNotes.Dock = DockStyle.Fill;

         layout.CloseColumn();
         TabPage.CloseLayout();
      }

      public void DisableControls_Account()
      {
         DisableControls_Detail();
      }

      /// <summary>
      /// Applies when the user may not change financial data. On top of the read-only details, it
      /// locks the notes and disables Save, Save-and-Close and ctlEdit. It uses ctlNotes, so it has
      /// to run after CreatePage_Notes.
      /// </summary>
      public void DisableControls_DenyFinancialUpdateAccess()
      {
         DisableControls_Detail();

         ctlNotes.SetReadOnly(true);

         Button_Save.Enabled = false;
         Button_SaveAndClose.Enabled = false;
         ctlEdit.Enabled = false;
      }

      /// <summary>
      /// Makes both group panels read-only. OnClickEdit reverses this field by field.
      /// </summary>
      public void DisableControls_Detail()
      {
         GroupPanelAccountBank.SetReadOnly(true);
         GroupPanelAccountAccount.SetReadOnly(true);
      }

      /// <summary>
      /// Checks run in order: account type, FEC account type, then committee. The first selection
      /// with SelectedIndex -1 shows its own message and returns true, so each attempt shows at
      /// most one message.
      /// </summary>
      public override bool ErrorsFound()
      {
         if (GroupPanelAccountAccount.ctlAccountTypes.SelectedIndex == -1)
         {
            MessageBox.Show("Please select an account type before saving.");
            return true;
         }
         if (GroupPanelAccountAccount.ctlAccountTypesFec.SelectedIndex == -1)
         {
            MessageBox.Show("Please select a FEC account type before saving.");
            return true;
         }
         if (GroupPanelAccountBank.ctlCommittee.SelectedIndex == -1)
         {
            ExtDesk_Util.DisplayError("Please select a committee to associate with this account.");
            return true;
         }
         return false;
      }

      /// <summary>
      /// Example: saving an existing account gives "Update Account: " followed by
      /// sqlaccount.GetDescription(); a new record starts with "Create ".
      /// </summary>
      public override string GetTransactionDescription()
      {
         string cs;

         if (CreateNewFlag)
            cs = "Create ";
         else
            cs = "Update ";

         cs += "Account: ";

         cs += sqlaccount.GetDescription();

         return cs;
      }

      /// <summary>
      /// Sums PaymentAmount over rows whose Cleared flag is false. Example: uncleared payments of
      /// 100.00 and 50.00 plus a cleared 30.00 return 150.00. GetData(i) moves sqltransaction's
      /// current record, so after the loop its fields hold the last row.
      /// </summary>
      public decimal GetUnclearedCheckTotal()
      {
         DecTotalUnCleared = 0;

         for (int i = 0; i < sqltransaction.dtable.Rows.Count; i++)
         {
            sqltransaction.GetData(i);
            if (!sqltransaction.Cleared.Data) DecTotalUnCleared += sqltransaction.PaymentAmount.Data;
         }

         return DecTotalUnCleared;
      }

      /// <summary>
      /// Same walk as GetUnclearedCheckTotal, but it sums DepositAmount instead. It also leaves
      /// sqltransaction positioned on the last row.
      /// </summary>
      public decimal GetUnclearedDepositTotal()
      {
         DecTotalUnCleared = 0;

         for (int i = 0; i < sqltransaction.dtable.Rows.Count; i++)
         {
            sqltransaction.GetData(i);
            if (!sqltransaction.Cleared.Data) DecTotalUnCleared += sqltransaction.DepositAmount.Data;
         }

         return DecTotalUnCleared;
      }

      /// <summary>
      /// Forwards activation to whichever grid panels have been built. The null checks cover
      /// activation before the pages exist.
      /// </summary>
      public override void OnActivated_User(object sender, EventArgs evArgs)
      {
         if (GridBankFee != null) GridBankFee.OnActivated_User(sender, evArgs);
         if (GridBankInt != null) GridBankInt.OnActivated_User(sender, evArgs);
      }

      private void OnClick_BetaGeoCodeSingleAddress(object sender, EventArgs eventargs)
      {
      }

      /// <summary>
      /// The report is refused while the card has unsaved changes. Otherwise preview is switched on
      /// only for this one launch and switched back off afterwards.
      /// </summary>
      public void OnClick_PrintReconcile(Object sender, EventArgs evArgs)
      {
         if (IsUpdated())
         {
            DialogResult mbr = MessageBox.Show("Changes have been made and not saved.\nChanges must be saved before running the Reconciliation Report.",
                                                "Warning",
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Warning,
                                                MessageBoxDefaultButton.Button1);
         }
         else
         {
            formContainer.PreviewBeforePrinting = true;
            TrlDesk_PrintDoc_Reconcile.Launch(this, evArgs);
            formContainer.PreviewBeforePrinting = false;
         }
      }

      public void OnClickEdit(object sender, EventArgs evArgs)
      {
         // Update_Before_Payee and Update_Before_Payer test ctlBankName's ReadOnly state to decide
         // whether to copy bank details to an existing payee and payer, so unlocking it here is
         // what enables that sync.
         GroupPanelAccountBank.ctlBankName.ReadOnly = false;
         GroupPanelAccountBank.ctlBankNationCode.ReadOnly = false;
         GroupPanelAccountBank.ctlBankStreet.ReadOnly = false;
         GroupPanelAccountBank.ctlBankStreet2.ReadOnly = false;
         GroupPanelAccountBank.ctlBankCity.ReadOnly = false;
         GroupPanelAccountBank.ctlBankState.SetReadOnly(false);
         GroupPanelAccountBank.ctlBankZipCode.ReadOnly = false;
         GroupPanelAccountBank.ctlContactName.ReadOnly = false;
         GroupPanelAccountBank.ctlPhone.ReadOnly = false;
         GroupPanelAccountBank.ctlFax.ReadOnly = false;
         GroupPanelAccountBank.ctlWebSite.ReadOnly = false;
         GroupPanelAccountBank.ctlABA.ReadOnly = false;
         GroupPanelAccountBank.ctlCommittee.ReadOnly = false;
         GroupPanelAccountBank.ctlInactive.Enabled = true;
         // SetNation is called after each panel's fields are unlocked.
         GroupPanelAccountBank.SetNation();
         GroupPanelAccountAccount.ctlAccountNumber.ReadOnly = false;
         GroupPanelAccountAccount.ctlAccountTypes.ReadOnly = false;
         GroupPanelAccountAccount.ctlAccountTypesFec.ReadOnly = false;
         GroupPanelAccountAccount.ctlAccountName.ReadOnly = false;
         GroupPanelAccountAccount.ctlAccountNation.ReadOnly = false;
         GroupPanelAccountAccount.ctlAccountStreet.ReadOnly = false;
         GroupPanelAccountAccount.ctlAccountStreet2.ReadOnly = false;
         GroupPanelAccountAccount.ctlAccountCity.ReadOnly = false;
         GroupPanelAccountAccount.ctlAccountState.SetReadOnly(false);
         GroupPanelAccountAccount.ctlAccountZipCode.ReadOnly = false;
         GroupPanelAccountAccount.ctlStartingCheck.ReadOnly = false;
         GroupPanelAccountAccount.ctlStartingBalance.ReadOnly = false;
         GroupPanelAccountAccount.ctlStartingBalanceDate.ReadOnly = false;
         GroupPanelAccountAccount.SetNation();

         // The payee and payer id boxes open only for developer users, and only when ctlPayeeId
         // exists.
         if (context.global.Developer)
         {
            if (ctlPayeeId != null)
            {
               ctlPayeeId.ReadOnly = false;
               ctlPayerId.ReadOnly = false;
            }
         }
      }

      /// <summary>
      /// Switches the reconcile grid between filtered and all transactions for this account. While
      /// Save is enabled it refuses, shows a tip and unchecks the toggle, so the grid is not
      /// reloaded while changes are pending.
      /// </summary>
      public void OnClickViewAllTransaction(Object sender, EventArgs evArgs)
      {
         if (Button_Save.Enabled)
         {
            MessageBox.Show("Please click [Save] and save changes before, Viewing All Transactions.", " Help-Tip", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            ctlToolViewCleared.CheckState = CheckState.Unchecked;
            return;
         }

         // Clearing this flag stops a later save from treating the starting balance as changed,
         // which would rewrite the starting-balance transaction in Update_After_StartingBalance.
         GroupPanelAccountAccount.ctlStartingBalance.Modified = false;

         // Fee and interest add and delete stay off while this view is loaded; ActionApply turns
         // them back on for a saved account.
         GridBankFee.ctlToolNew.Enabled = false;
         GridBankFee.ctlToolDelete.Enabled = false;
         GridBankInt.ctlToolNew.Enabled = false;
         GridBankInt.ctlToolDelete.Enabled = false;

         string cs = "";

         cs = "CL011369 = " + sqlaccount.AccountId.Data.ToString();

         // Example for account 12 with the toggle unchecked: "CL011369 = 12 AND CL011371 = 0".
         // When the toggle is checked, only the account filter remains.
         if (ctlToolViewCleared.CheckState != CheckState.Checked)
            cs += " AND CL011371 = 0";

         sqltransaction.strWhere = cs;

         sqltransaction.SqlLoad(null, true);

         // The grid's summary totals are recalculated and resized for the reloaded rows.
         ctlReconcile.PrepareSummaryGrid_Calculate();
         ctlReconcile.PrepareSummaryGrid_Size();
      }

      /// <summary>
      /// Runs when a Cleared checkbox changes. intRow is a view row, which is why GetDataThruView
      /// is used to load that row into sqltransaction's fields. Any toggle enables Save and
      /// Save-and-Close. Unchecking keeps the old cleared date in PrevClearedDate, and checking
      /// picks the new ClearedDate. Both end by writing Cleared back to the row and recomputing the
      /// balances.
      /// </summary>
      public void OnIncludeReconcile(int intRow, int intCol, bool flgChecked)
      {
         sqltransaction.GetDataThruView(intRow);

         Button_Save.Enabled = true;
         Button_SaveAndClose.Enabled = true;

         if (!flgChecked)
         {
            // The row was never cleared, so PrevClearedDate is set to null as well and its grid
            // cell is emptied.
            if (sqltransaction.ClearedDate.NullValue)
            {
               sqltransaction.PrevClearedDate.NullValue = true;
               sqltransaction.PrevClearedDate.Modified = true;
               ctlReconcile.SetCellValue(sqltransaction.PrevClearedDate.SqlGridColName, intRow, DBNull.Value);
            }
            else
            {
               // The row was cleared, so its date moves to PrevClearedDate and ClearedDate becomes
               // null. If the row is checked again, that earlier date can be offered back.
               sqltransaction.PrevClearedDate.Data = sqltransaction.ClearedDate.Data;
               sqltransaction.PrevClearedDate.Modified = true;
               sqltransaction.ClearedDate.NullValue = true;
               sqltransaction.ClearedDate.Modified = true;
               ctlReconcile.SetCellValue(sqltransaction.PrevClearedDate.SqlGridColName, intRow, sqltransaction.ClearedDate.Data);
               ctlReconcile.SetCellValue(sqltransaction.ClearedDate.SqlGridColName, intRow, DBNull.Value);
            }
         }
         else
         {
            // With no earlier cleared date, the row clears on the statement date.
            if (sqltransaction.PrevClearedDate.NullValue)
            {
               sqltransaction.ClearedDate.Data = ctlStatementDate.Value;
               ctlReconcile.SetCellValue(sqltransaction.ClearedDate.SqlGridColName, intRow, ctlStatementDate.Value);
               sqltransaction.ClearedDate.Modified = true;
            }
            else
            {
               // The dialog shows the larger of PaymentAmount and DepositAmount. For a row with a
               // payment of 125.00 and a deposit of 0, it shows 125.00.
               decimal decAmt = sqltransaction.PaymentAmount.Data >= sqltransaction.DepositAmount.Data ? sqltransaction.PaymentAmount.Data : sqltransaction.DepositAmount.Data;

               // The dates are compared as MM/dd/yyyy text, so only the calendar day counts; a
               // time of day on either value does not trigger the dialog.
               string pcd = sqltransaction.PrevClearedDate.Data.ToString("MM/dd/yyyy");
               string ncd = ctlStatementDate.Value.ToString("MM/dd/yyyy");

               if (pcd != ncd)
               {
                  // When the days differ, a modal dialog lets the user keep the previous date or
                  // take the statement date. Its choice is read after it closes, and FreeResources
                  // runs even if reading the choice throws.
                  TrlDesk_Compact_ReconcileDate reconciledate =
                           new TrlDesk_Compact_ReconcileDate(context, this, ctlStatementDate.Value, sqltransaction.PrevClearedDate.Data, decAmt);
                  reconciledate.LaunchAsModalDialog();

                  try
                  {
                     if (reconciledate.ctlPreviousClearedDate.Checked)
                     {
                        sqltransaction.ClearedDate.Data = sqltransaction.PrevClearedDate.Data;
                        ctlReconcile.SetCellValue(sqltransaction.ClearedDate.SqlGridColName, intRow, sqltransaction.PrevClearedDate.Data);
                     }
                     else
                     {
                        sqltransaction.ClearedDate.Data = ctlStatementDate.Value;
                        ctlReconcile.SetCellValue(sqltransaction.ClearedDate.SqlGridColName, intRow, ctlStatementDate.Value);
                     }
                  }
                  finally
                  {
                     reconciledate.FreeResources();
                  }

                  sqltransaction.ClearedDate.Modified = true;
               }
               else
               {
                  // On the same day, the previous cleared date is reused without asking.
                  sqltransaction.ClearedDate.Data = sqltransaction.PrevClearedDate.Data;
                  ctlReconcile.SetCellValue(sqltransaction.ClearedDate.SqlGridColName, intRow, sqltransaction.PrevClearedDate.Data);
                  sqltransaction.ClearedDate.Modified = true;
               }
            }
         }

         // SetData writes the changed fields into the row, so BankRec_Update_Transactions finds it
         // as Modified at save time.
         sqltransaction.Cleared.Data = flgChecked;
         sqltransaction.Cleared.Modified = true;
         sqltransaction.SetData();

         CalculateBalances();
      }

      /// <summary>
      /// Any edit to the statement ending balance recomputes the difference straight away.
      /// </summary>
      public void OnStatementChanged(object sender, EventArgs evArgs)
      {
         CalculateBalances();
      }

      /// <summary>
      /// Callback registered with both grid panels. It marks the card as changed and refreshes the
      /// button states; Update_After clears the flag at the end of a save.
      /// </summary>
      public void OnUpdate()
      {
         BoundControlsUpdated = true;
         SetControlButtonsEnableState();
      }

      /// <summary>
      /// Hands post-launch setup of both grid panels to the shared static helper.
      /// </summary>
      public override void PrepareAfterLaunch()
      {
         ExtDesk_GridPanel.PrepareAfterLaunch_Static(GridBankFee);
         ExtDesk_GridPanel.PrepareAfterLaunch_Static(GridBankInt);
      }

      // 000000000011111111112222222222333333333344444444445555555555666666666677777777778888888888999999999911111111112222222222333333333
      // 012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012234567890123456789012345678901234567890
      // DESKCARD PREPARE

      protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout Layout)
      {
         ctlReconcileReport = CreateControlButton(" Reconcile Report", OnClick_PrintReconcile);
         ctlReconcileReport.Image = ExtDesk_Icon.print16;
         ctlReconcileReport.ImageAlign = ContentAlignment.MiddleLeft;
         // Example: a button at X 600 with width 100 ends up at X 550 with width 150, so its right
         // edge stays at 700 and the longer caption fits.
         ctlReconcileReport.Location = new Point(ctlReconcileReport.Location.X - 50, ctlReconcileReport.Location.Y);
         ctlReconcileReport.Width += 50;
         ctlReconcileReport.TextAlign = ContentAlignment.MiddleCenter;

         // A RecordID of 0 gives a new-record title; otherwise the window shows the bank name.
         if (sqlaccount.RecordID == 0) Text = "Create New Bank Account Record";
         else Text = sqlaccount.BankName.Text;

         Layout.EventHandler_Activity = ActionActivity;

         Layout.OpenColumn();

         ExtDesk_TabControl extTabControl = Layout.CreateTabControl(720, 250);
         ExtDesk_TabPage extTabPage;

         extTabPage = extTabControl.CreateTabPage("Bank");

         // Both group panels share sqlaccount and ActionActivity and receive the record id before
         // Prepare. Each is 711 wide and one pixel shorter than the tab control.
         GroupPanelAccountBank = new TrlDesk_GroupPanel_Account_Bank(context, ExtDesk_Icon.bank24);
         GroupPanelAccountBank.sqlaccount = sqlaccount;
         GroupPanelAccountBank.EventHandler_Activity = ActionActivity;
         GroupPanelAccountBank.RecordId = sqlaccount.RecordID;
         GroupPanelAccountBank.Prepare();

         GroupPanelAccountBank.layout.form = formContainer;
         GroupPanelAccountBank.Width = 711;
         GroupPanelAccountBank.Height = extTabControl.Height - 1;
         extTabPage.Controls.Add(GroupPanelAccountBank);

         extTabPage = extTabControl.CreateTabPage("Account");

         GroupPanelAccountAccount = new TrlDesk_GroupPanel_Account_Account(context, ExtDesk_Icon.cheque24);
         GroupPanelAccountAccount.sqlaccount = sqlaccount;
         GroupPanelAccountAccount.EventHandler_Activity = ActionActivity;
         GroupPanelAccountAccount.RecordID = sqlaccount.RecordID;
         GroupPanelAccountAccount.Prepare();

         GroupPanelAccountAccount.layout.form = formContainer;
         GroupPanelAccountAccount.Width = 711;
         GroupPanelAccountAccount.Height = extTabControl.Height - 1;
         extTabPage.Controls.Add(GroupPanelAccountAccount);

         Layout.CloseColumn();

         // Existing accounts open read-only with Edit enabled, while new accounts with id 0 stay
         // editable.
         if (sqlaccount.AccountId.Data != 0)
         {
            DisableControls_Account();
            ctlEdit.Enabled = true;
         }

         // Order matters here. The reconcile page creates the balance boxes that AccountBalance
         // writes to, and CreatePage_Notes creates ctlNotes, which the financial lockout uses.
         // AccountBalance runs last so that all of these controls exist.
         PrepareControls_Reconcile();

         CreatePage_BankFee();
         CreatePage_BankInt();
         CreatePage_Notes();

         if (!context.global.AllowUpdate_Financial) DisableControls_DenyFinancialUpdateAccess();

         GroupPanelAccountBank.AnchorAllButRight();
         GroupPanelAccountAccount.AnchorAllButRight();

         AccountBalance();
      }

      /// <summary>
      /// Builds the reconcile tab. The grid fills the space, and a 200-wide panel with the
      /// statement and balance boxes is docked to the right behind a splitter. EnsureViewPresent
      /// runs before the grid is bound, because OnIncludeReconcile reads rows through the view.
      /// </summary>
      public void PrepareControls_Reconcile()
      {
         ExtDesk_DataGridViewTextBoxColumn column;

         ExtDesk_Layout layout;

         ExtDesk_TabPage TabPage = CreateTabPage("Reconcile Account");

         layout = TabPage.OpenLayout();

         sqltransaction.EnsureViewPresent();

         ctlReconcile = layout.CreateDataGridUnit(495, TabPage.Height);

         ctlReconcile.ShowToolStrip = true;
         ctlReconcile.ShowSummary   = true;
         ctlReconcile.AllowExport   = context.global.AllowExport;

         ctlReconcile.PrepareBase();

         ctlReconcile.SetDataSource(sqltransaction);

         ctlReconcile.CaptionText = "Reconcile Account";

         ctlReconcile.Top             = 0;
         ctlReconcile.Height          = Height;
         ctlReconcile.Width           = 495;
         ctlReconcile.Dock            = DockStyle.Fill;
         ctlReconcile.ReadOnly        = false;

         // The checkbox column is the only edit path: RegisterBoolChanged sends each toggle to
         // OnIncludeReconcile.
         ctlReconcileCheck            = ctlReconcile.CreateCheckBoxColumn(sqltransaction.Cleared, "Cleared", 55);
         ctlReconcileCheck.ReadOnly   = false;
         ctlReconcile.RegisterBoolChanged(OnIncludeReconcile);

         if (context.global.Developer)
            column = ctlReconcile.CreateTextBoxColumn(sqltransaction.TransactionId, "ID", 1);
         else
            column = ctlReconcile.CreateTextBoxColumn(sqltransaction.TransactionId, "ID", 0);

         column = ctlReconcile.CreateTextBoxColumn(sqltransaction.TransactionTypeId, "TranType", 0);

         column = ctlReconcile.CreateTextBoxColumn_Date(sqltransaction.Date, "Transaction Date");

         column = ctlReconcile.CreateTextBoxColumn(sqltransaction.CheckNumber, "Check #", 55);

         column = ctlReconcile.CreateTextBoxColumn_Format(sqltransaction.PaymentAmount, "Payment", 72, "N2");
         // Each ActivateSummary_Total call follows an amount column, so the summary row totals
         // Payment and Deposit.
         ctlReconcile.ActivateSummary_Total();

         column = ctlReconcile.CreateTextBoxColumn_Format(sqltransaction.DepositAmount, "Deposit", 72, "N2");
         ctlReconcile.ActivateSummary_Total();

         column = ctlReconcile.CreateTextBoxColumn(sqltransaction.Memo, "Description", 145);
         column = ctlReconcile.CreateTextBoxColumn(sqltransaction.Payee, "Payee", 145);

         column = ctlReconcile.CreateTextBoxColumn_Date(sqltransaction.ClearedDate, "Cleared Date");

         column = ctlReconcile.CreateTextBoxColumn(sqltransaction.DepositId, "Deposit ID", 70);

         // The previous-cleared-date column is created for every user, because OnIncludeReconcile
         // writes its cells by column name. The extra false argument is passed only for
         // non-developers.
         if (context.global.Developer)
            ctlReconcile.CreateTextBoxColumn_Date(sqltransaction.PrevClearedDate, "[Internal] Prev Cleared Date");
         else
            ctlReconcile.CreateTextBoxColumn_Date(sqltransaction.PrevClearedDate, "[Internal] Prev Cleared Date", false);

         ctlReconcile.PrepareSummaryGrid();
         ctlReconcile.PrepareHandlers();

         SplitterRec = layout.CreateSplitter();
         SplitterRec.Dock = DockStyle.Right;

         ctlPanelReconcile = layout.CreatePanel(TabPage.Width / 2, TabPage.Height);
         ctlPanelReconcile.Width = 200;
         ctlPanelReconcile.Top = 0;
         ctlPanelReconcile.Dock = DockStyle.Right;
         ctlPanelReconcile.AutoScroll = true;
         ctlPanelReconcile.BorderStyle = BorderStyle.Fixed3D;

         PrepareControls_Reconcile_Panel(ctlPanelReconcile);

         TabPage.CloseLayout();
      }

      /// <summary>
      /// Lays out the side panel 5 pixels in from the edge. It holds a Bank Statement group, an Our
      /// Records group whose labels spell out the CalculateBalances formula, and the difference box
      /// with an explanatory note.
      /// </summary>
      public void PrepareControls_Reconcile_Panel(ExtDesk_Panel panel2)
      {
         ExtDesk_Layout layout;

         layout = new ExtDesk_Layout(context, formContainer, panel2);

         layout.y = layout.y + 5;
         layout.x = layout.x + 5;

         layout.OpenColumn();

         layout.intLabelWidth = 125;

         layout.OpenGroup("Bank Statement");

         ctlStatementDate = layout.CreateDateTimePicker("Statement Date", 95, sqlaccount.LastBankStatementDate);
         ctlStatementDate.ShowCheckBox = false;

         ctlStatementAmount = layout.CreateDecimalBox("Ending Balance", 95, sqlaccount.LastBankStatementBalance, 2);
         ctlStatementAmount.AllowNegative = true;
         // The ending balance starts at 0 each time the card opens, so the difference initially
         // shows the cleared balance negated. For example, a cleared balance of 900.00 shows a
         // difference of -900.00.
         ctlStatementAmount.Data = 0;
         ctlStatementAmount.RegisterTextChanged(OnStatementChanged);

         layout.CloseGroup();

         layout.OpenGroup("Our Records");

         ctlCurrentBalance = layout.CreateDecimalBox("Current Balance", 95, 2, true);
         ctlCurrentBalance.ReadOnly = true;

         ctlUnclearedDeposits = layout.CreateDecimalBox("- Uncleared Deposits", 95, 2, true);
         ctlUnclearedDeposits.ReadOnly = true;

         ctlUnclearedChecks = layout.CreateDecimalBox("+ Uncleared Payments", 95, 2, true);
         ctlUnclearedChecks.ReadOnly = true;

         ctlClearedBalance = layout.CreateDecimalBox("= Cleared Balance", 95, 2, true);
         ctlClearedBalance.ReadOnly = true;

         layout.CloseGroup();

         layout.OpenGroup("Statement Balance = Cleared Balance?");

         ctlDifference = layout.CreateDecimalBox("Difference", 95, 2, true);
         ctlDifference.ReadOnly = true;

         layout.y = layout.y + 3;
         ctlDifferenceNote = layout.CreateRichTextBox(220, 60, true);
         ctlDifferenceNote.ReadOnly = true;
         ctlDifferenceNote.Text = "After entering the Statement Ending balance, and checking cleared deposits and checks, "
                                + "the above amount will be zero (.00) when the account is fully reconciled.";

         layout.CloseGroup();

         layout.CloseColumn();
      }

      /// <summary>
      /// After binding, each group panel finishes its own setup.
      /// </summary>
      protected override void PrepareControlsAfterBind()
      {
         GroupPanelAccountBank.Prepare_After();

         GroupPanelAccountAccount.Prepare_After();
      }

      public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
      {
      }

      /// <summary>
      /// The menu item shares OnClick_PrintReconcile with the Reconcile Report button, so the same
      /// unsaved-changes check applies.
      /// </summary>
      public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
      {
         menufile.Add("Preview Reconciliation Report...", "Preview uncleared transactions before printing",
                        ExtDesk_Icon.print_preview16, OnClick_PrintReconcile);
      }

      public override void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip)
      {
         ctlToolEdit = toolstrip.AddButton("Edit", "Edit bank / account information.",
                        ExtDesk_Icon.account_actions16, OnClickEdit);
         ctlToolViewCleared = toolstrip.AddButton("Show Cleared", "Show cleared transactions in views.",
                        ExtDesk_Icon.verify_document_16, OnClickViewAllTransaction);
         // CheckOnClick makes Show Cleared a toggle whose state OnClickViewAllTransaction and
         // ActionApply read.
         ctlToolViewCleared.CheckOnClick = true;
      }

      // 000000000011111111112222222222333333333344444444445555555555666666666677777777778888888888999999999911111111112222222222333333333
      // 012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012234567890123456789012345678901234567890
      // OVERRIDE (DESKCARD) READ

      public override int Read(int intId)
      {
         // The column lists are set up before any data is fetched. These are the account joined to
         // payee, payer and account type; invoices; transactions; receipts joined to their
         // transaction; and expenditures joined to their transaction and invoice. The joined
         // Cleared columns are what the fee, interest and refresh logic test to decide whether a
         // row may still change.
         sqlpayee = sqlaccount.Join_Payee();
         sqlpayer = sqlaccount.Join_Payer();
         sqlaccount.Join_AccountType();
         sqlaccount.SelectAll();
         sqlaccount.SelectColumn(sqlpayee.PayeeId);
         sqlaccount.SelectColumn(sqlpayee.AccountId);
         sqlaccount.SelectColumn(sqlpayee.Bank);
         sqlaccount.SelectColumn(sqlpayee.CompanyName);
         sqlaccount.SelectColumn(sqlpayee.CreditCard);
         sqlaccount.SelectColumn(sqlpayee.CreditorTypeCode);
         sqlaccount.SelectColumn(sqlpayee.EntityTypeCode);
         sqlaccount.SelectColumn(sqlpayee.PayeeFilerId);
         sqlaccount.SelectColumn(sqlpayee.Phone);
         sqlaccount.SelectColumn(sqlpayee.PhoneExt);
         sqlaccount.SelectColumn(sqlpayee.Street);
         sqlaccount.SelectColumn(sqlpayee.Street2);
         sqlaccount.SelectColumn(sqlpayee.City);
         sqlaccount.SelectColumn(sqlpayee.State);
         sqlaccount.SelectColumn(sqlpayee.ZipCode);
         sqlaccount.SelectColumn(sqlpayee.NationCode);
         sqlaccount.SelectColumn(sqlpayer.PayerId);
         sqlaccount.SelectColumn(sqlpayer.CompanyName);
         sqlaccount.SelectColumn(sqlpayer.Phone);
         sqlaccount.SelectColumn(sqlpayer.Street);
         sqlaccount.SelectColumn(sqlpayer.Street2);
         sqlaccount.SelectColumn(sqlpayer.City);
         sqlaccount.SelectColumn(sqlpayer.State);
         sqlaccount.SelectColumn(sqlpayer.ZipCode);
         sqlaccount.SelectColumn(sqlpayer.NationCode);
         sqlaccount.SelectColumn(sqlaccount.sqlAccountType.CreditCard);

         sqlaccount.CreateDataTable();

         sqlinvoice.SelectAll();
         sqlinvoice.CreateDataTable();

         sqltransaction.SelectAll();
         sqltransaction.CreateDataTable();

         sqlreceipt.Join_Transaction();
         sqlreceipt.SelectAll();
         sqlreceipt.SelectColumn(sqlreceipt.sqltransaction.TransactionId);
         sqlreceipt.SelectColumn(sqlreceipt.sqltransaction.Cleared);
         sqlreceipt.SelectColumn(sqlreceipt.sqltransaction.DepositId);

         sqlreceipt.CreateDataTable();

         sqlexpenditure.Join_Transaction();
         sqlexpenditure.Join_Invoice();
         sqlexpenditure.SelectAll();
         sqlexpenditure.SelectColumn(sqlexpenditure.sqltransaction.TransactionId);
         sqlexpenditure.SelectColumn(sqlexpenditure.sqltransaction.Cleared);
         // These invoice columns are exactly the ones BankFee_Update_Invoices compares, so its
         // in-place path on the expenditure row has every field it edits.
         sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.InvoiceId);
         sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.ActivityId);
         sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.AccountFecTypeId);
         sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.FinalAmount);
         sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.Balance);
         sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.CandidateXId);
         sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.CommunicationClassId);
         sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.CommunicationType);
         sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.CommunicationTypeId);
         sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.DateLastUpdated);
         sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.Description);
         sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.ElectionId);
         sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.ExpenditureTypeId);
         sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.PayeeId);
         sqlexpenditure.CreateDataTable();

         // ---------

         if (intId == 0)
         {
            // A new record, with intId 0, reads nothing. When there is only one internal
            // committee, the account gets the logon committee.
            if (!sqlaccount.sqldatabase.MultipleInternalCommittees)
               sqlaccount.CommitteeId.Data = context.global.sqlcommitteeLogon.CommitteeId.Data;

            return 0; // This means that the read was successful.
         }
         else
         {
            // For an existing record, one grouped read with a single integer parameter fills the
            // account, its interest receipts, its bank-fee expenditures and the rows chosen by
            // SelectRowsForAccount_Open.
            SqlGroupOpen();

            ExtCore_SqlParm p1r = SqlGroupAddParm_Integer(intId);
            SqlGroupRead(sqlaccount, sqlaccount.SelectID_New(p1r));
            SqlGroupRead(sqlreceipt, sqlreceipt.SelectRowsForDepositAccount_Interest(p1r));
            SqlGroupRead(sqlexpenditure, sqlexpenditure.SelectRowsforBankFee(p1r));
            SqlGroupRead(sqltransaction, sqltransaction.SelectRowsForAccount_Open(p1r));

            SqlGroupClose();

            // RecordID takes the loaded AccountId, and later saves use it as the key.
            sqlaccount.RecordID = sqlaccount.AccountId.Data;

            int intStatus = 0;

            // Returns 1 with a message when no account row came back, for example "Account number
            // 42 not found.".
            if (sqlaccount.dtable.Rows.Count == 0)
            {
               MessageBox.Show("Account number " + intId.ToString() + " not found.");
               intStatus = 1;
            }

            return intStatus;
         }
      }

      public override void Read_After()
      {
         // For a new record, a nonzero committee on the logged-on user replaces any committee
         // assigned earlier.
         if (CreateNewFlag)
         {
            if (context.global.sqluserLogon.CommitteeId.Data != 0)
               sqlaccount.CommitteeId.Data = context.global.sqluserLogon.CommitteeId.Data;
         }
      }

      public void Read_RefreshGridPanel()
      {
         // Reloads the fee expenditures whose Description is exactly "Bank Service Charge" and
         // whose PaymentAccountId is this account.
         sqlexpenditure.AltWhere(sqlexpenditure.Description, "=", "Bank Service Charge");
         sqlexpenditure.AltWhereAnd(sqlexpenditure.PaymentAccountId, "=", sqlaccount.AccountId.Data);
         sqlexpenditure.SqlLoad(null, true);
         GridBankFee.Datagridunit.CaptionText = "Bank Fee(s)";
         if (sqlexpenditure.dtable.Rows.Count > 0)
         {
            int intRecordId;

            // The current grid row's ExpenditureId is read through GridColName or SqlColName
            // depending on context.UseQ and then located in the table; a missing row throws
            // ExtCore_Exception.
            if (context.UseQ) intRecordId = (int)GridBankFee.Datagridunit.GetColumnValue(sqlexpenditure.ExpenditureId.GridColName);
            else              intRecordId = (int)GridBankFee.Datagridunit.GetColumnValue(sqlexpenditure.ExpenditureId.SqlColName);

            sqlexpenditure.FindRow(intRecordId);
            if (sqlexpenditure.drow == null) throw new ExtCore_Exception();
            // A fee whose transaction is cleared can no longer be edited or deleted from the grid.
            if (sqlexpenditure.sqltransaction.Cleared.Data)
            {
               GridBankFee.ctlToolDelete.Enabled = false;
               GridBankFee.PanelEdit.Enabled = false;
            }
            else
            {
               GridBankFee.PanelEdit.Enabled = true;
               GridBankFee.ctlToolDelete.Enabled = true;
            }
         }

         // Interest uses receipts deposited to this account with ReceiptTypeId 1, ordered by
         // ReceiptId. The current row is checked the same way, reading the literal column CL011521
         // when UseQ is off.
         sqlreceipt.AltWhere(sqlreceipt.DepositAccountId, "=", sqlaccount.AccountId.Data);
         sqlreceipt.AltWhereAnd(sqlreceipt.ReceiptTypeId, "=", 1);
         sqlreceipt.SetOrder(sqlreceipt.ReceiptId);
         sqlreceipt.SqlLoad(null, true);
         GridBankInt.Datagridunit.CaptionText = "Bank Interest(s)";
         if (sqlreceipt.dtable.Rows.Count > 0)
         {
            int intRecordId;

            if (context.UseQ) intRecordId = (int)GridBankInt.Datagridunit.GetColumnValue(sqlreceipt.ReceiptId.GridColName);
            else              intRecordId = (int)GridBankInt.Datagridunit.GetColumnValue("CL011521");

            sqlreceipt.FindRow(intRecordId);
            if (sqlreceipt.drow == null) throw new ExtCore_Exception();
            if (sqlreceipt.sqltransaction.Cleared.Data)
            {
               GridBankInt.ctlToolDelete.Enabled = false;
               GridBankInt.PanelEdit.Enabled = false;
            }
            else
            {
               GridBankInt.PanelEdit.Enabled = true;
               GridBankInt.ctlToolDelete.Enabled = true;
            }
         }
      }

      public override void SpecifyInitialFocus()
      {
         // Focus starts on the bank name field.
         Control_Select = GroupPanelAccountBank.ctlBankName;
      }

      /// <summary>
      /// Receives the save's connection and works in a fixed order. It stamps a newly created payee
      /// with the account id, then saves and purges the grid rows: invoices then transactions for
      /// fees, and transactions for interest. After that it ensures the starting-balance
      /// transaction and writes the reconciliation changes. Finally it creates or refreshes the
      /// transactions and invoices for fee and interest rows, and clears the flag that OnUpdate
      /// sets.
      /// </summary>
      public override void Update_After(ExtCore_SqlConn sqlconn)
      {
         Update_After_Payee(sqlconn);
         GridBankFee.Update(sqlconn, sqlaccount.RecordID);
         GridBankFee.DeleteInvoices(sqlconn);
         GridBankFee.DeleteTransactions(sqlconn);
         GridBankInt.Update(sqlconn, sqlaccount.RecordID);
         GridBankInt.DeleteTransactions(sqlconn);
         ctlEdit.Enabled = true;
         Update_After_StartingBalance(sqlconn);
         BankRec_Update_Transactions(sqlconn);
         BankFee_Create(sqlconn);
         BankInt_Create(sqlconn);
         BoundControlsUpdated = false;
      }

      public void Update_After_Payee(ExtCore_SqlConn sqlconn)
      {
         // Runs only for new accounts. Update_Before_Payee inserted the payee with AccountId 0,
         // and this step now stamps the account's id onto it. ResetModifiedFlags runs first so
         // that AccountId is the only field marked as changed; when the in-memory PayeeId differs,
         // the account's PayeeId is used as the key.
         if (CreateNewFlag)
         {
            sqlpayee.ResetModifiedFlags();

            sqlpayee.AccountId.Data = sqlaccount.AccountId.Data;

            if (sqlpayee.PayeeId.Data == sqlaccount.PayeeId.Data)
               sqlpayee.SqlUpdate(sqlconn, sqlpayee.PayeeId.Data);
            else
               sqlpayee.SqlUpdate(sqlconn, sqlaccount.PayeeId.Data);
         }
      }

      public void Update_After_StartingBalance(ExtCore_SqlConn sqlconn)
      {
         // If the account has no starting-balance transaction yet, a type 1 deposit is inserted,
         // dated StartingBalanceDate, for StartingBalance. It is appended to the grid's table and
         // its id is saved on the account. Otherwise something happens only when the Starting
         // Balance box was modified.
         if (sqlaccount.TransactionId.Data == 0)
         {
            sqltransaction.SqlInitialize();

            sqltransaction.AccountId.Data = sqlaccount.AccountId.Data;
            sqltransaction.Date.Data = sqlaccount.StartingBalanceDate.Data;
            sqltransaction.DepositAmount.Data = sqlaccount.StartingBalance.Data;
            sqltransaction.Memo.Text = "Starting Balance";
            sqltransaction.TransactionTypeId.Data = 1; // Create

            sqltransaction.SqlInsert(sqlconn);

            sqltransaction.CreateDataRow();

            sqlaccount.TransactionId.Data = sqltransaction.TransactionId.Data;
            sqlaccount.SqlUpdate(sqlconn, sqlaccount.RecordID);
         }
         else
         {
            if (GroupPanelAccountAccount.ctlStartingBalance.Modified)
            {
               // This local sqltransaction shadows the field. It reads and updates only the six
               // selected columns of the stored row. this.sqltransaction below is the grid's
               // table, which is brought into line by appending a copy when the row is not loaded,
               // or by copying into the existing row.
               TrlCore_SqlTable_Transaction sqltransaction = new TrlCore_SqlTable_Transaction(context);
               sqltransaction.SelectColumn(sqltransaction.TransactionId);
               sqltransaction.SelectColumn(sqltransaction.AccountId);
               sqltransaction.SelectColumn(sqltransaction.Date);
               sqltransaction.SelectColumn(sqltransaction.DepositAmount);
               sqltransaction.SelectColumn(sqltransaction.Memo);
               sqltransaction.SelectColumn(sqltransaction.TransactionTypeId);

               sqltransaction.SqlRead(sqlconn, sqlaccount.TransactionId.Data);

               sqltransaction.AccountId.Data = sqlaccount.AccountId.Data;
               sqltransaction.Date.Data = sqlaccount.StartingBalanceDate.Data;
               sqltransaction.DepositAmount.Data = sqlaccount.StartingBalance.Data;
               sqltransaction.Memo.Text = "Starting Balance";
               sqltransaction.TransactionTypeId.Data = 1; // Create

               sqltransaction.SqlUpdate(sqlconn, sqlaccount.TransactionId.Data);
               this.sqltransaction.FindRow(sqlaccount.TransactionId.Data);

               if (this.sqltransaction.drow == null)
               {
                  this.sqltransaction.SqlInitialize();
                  this.sqltransaction.CopySelected(sqltransaction, true, false);

                  this.sqltransaction.CreateDataRow();
               }
               else
               {
                  this.sqltransaction.CopySelected(sqltransaction, true, false);
                  this.sqltransaction.SetData();
               }
            }
         }
      }

      public override void Update_Before(ExtCore_SqlConn sqlconn)
      {
         // The payee is handled before the payer. Both run before the account row is written, so a
         // new account carries their identities in PayeeId and PayerId.
         Update_Before_Payee(sqlconn);
         Update_Before_Payer(sqlconn);
      }

      public void Update_Before_Payee(ExtCore_SqlConn sqlconn)
      {
         bool flg_modified = false;

         // With no payee yet, one is inserted from the Bank tab fields. It gets the fixed codes
         // "ICV" and "ORG", Bank set to true, and the CreditCard flag of the account type read by
         // AccountTypeId; its identity then goes into sqlaccount.PayeeId.
         if (sqlaccount.PayeeId.Data == 0)
         {
            sqlpayee.SqlInitialize();

            sqlpayee.CompanyName.Text      = GroupPanelAccountBank.ctlBankName.Text;
            sqlpayee.CreditorTypeCode.Text = "ICV";
            sqlpayee.EntityTypeCode.Text   = "ORG";
            sqlpayee.NationCode.Text       = GroupPanelAccountBank.ctlBankNationCode.GetCode();
            sqlpayee.Street.Text           = GroupPanelAccountBank.ctlBankStreet.Text;
            sqlpayee.Street2.Text          = GroupPanelAccountBank.ctlBankStreet2.Text;
            sqlpayee.City.Text             = GroupPanelAccountBank.ctlBankCity.Text;
            sqlpayee.State.Text            = GroupPanelAccountBank.ctlBankState.Text;
            sqlpayee.ZipCode.Text = GroupPanelAccountBank.ctlBankZipCode.Text;


            sqlpayee.AccountId.Data = 0; // Blank this field so don't get Referential Integrity Error
            sqlpayee.Bank.Data = true;
            sqlaccounttype.SqlRead(sqlconn, sqlaccount.AccountTypeId.Data);
            sqlpayee.CreditCard.Data       = sqlaccounttype.CreditCard.Data;

            sqlpayee.SqlInsert(sqlconn);

            sqlaccount.PayeeId.Data = (int) sqlpayee.GetIdentity(sqlconn);
         }
         else
         {
            // An existing payee is synced only while the bank name box is editable, and SqlUpdate
            // runs only when a compared field differs.
            if (!GroupPanelAccountBank.ctlBankName.ReadOnly)
            {
               sqlpayee.CompanyName.AssignIfDifferent(GroupPanelAccountBank.ctlBankName.Text, ref flg_modified);
               sqlpayee.CreditorTypeCode.AssignIfDifferent("ICV", ref flg_modified);
               sqlpayee.EntityTypeCode.AssignIfDifferent("ORG", ref flg_modified);
               sqlpayee.NationCode.AssignIfDifferent(GroupPanelAccountBank.ctlBankNationCode.GetCode(), ref flg_modified);
               sqlpayee.Street.AssignIfDifferent(GroupPanelAccountBank.ctlBankStreet.Text, ref flg_modified);
               sqlpayee.Street2.AssignIfDifferent(GroupPanelAccountBank.ctlBankStreet2.Text, ref flg_modified);
               sqlpayee.City.AssignIfDifferent(GroupPanelAccountBank.ctlBankCity.Text, ref flg_modified);
               sqlpayee.State.AssignIfDifferent(GroupPanelAccountBank.ctlBankState.Text, ref flg_modified);
               sqlpayee.ZipCode.AssignIfDifferent(GroupPanelAccountBank.ctlBankZipCode.Text, ref flg_modified);
               sqlpayee.AccountId.AssignIfDifferent(sqlaccount.AccountId.Data, ref flg_modified);
               sqlpayee.Bank.AssignIfDifferent(true);
               sqlpayee.CreditCard.AssignIfDifferent(sqlaccount.sqlAccountType.CreditCard, ref flg_modified);
               if (flg_modified) sqlpayee.SqlUpdate(sqlconn, sqlaccount.PayeeId.Data);
            }
         }
      }

      public void Update_Before_Payer(ExtCore_SqlConn sqlconn)
      {
         bool flg_modified = false;

         // Same pattern as the payee, but the phone is copied and the company name goes through
         // the truncating assign variants. No entity or creditor codes are written to the payer.
         if (sqlaccount.PayerId.Data == 0)
         {
            sqlpayer.SqlInitialize();

            sqlpayer.CompanyName.Assign_Truncate(GroupPanelAccountBank.ctlBankName.Text);
            sqlpayer.Phone.Text = GroupPanelAccountBank.ctlPhone.Text;
            sqlpayer.NationCode.Text = GroupPanelAccountBank.ctlBankNationCode.GetCode();
            sqlpayer.Street.Text = GroupPanelAccountBank.ctlBankStreet.Text;
            sqlpayer.Street2.Text = GroupPanelAccountBank.ctlBankStreet2.Text;
            sqlpayer.City.Text = GroupPanelAccountBank.ctlBankCity.Text;
            sqlpayer.State.Text = GroupPanelAccountBank.ctlBankState.Text;
            sqlpayer.ZipCode.Text = GroupPanelAccountBank.ctlBankZipCode.Text;

            sqlpayer.SqlInsert(sqlconn);

            sqlaccount.PayerId.Data = (int)sqlpayer.GetIdentity(sqlconn);
         }
         else
         {
            if (!GroupPanelAccountBank.ctlBankName.ReadOnly)
            {
               sqlpayer.CompanyName.AssignIfDifferent_Truncate(GroupPanelAccountBank.ctlBankName.Text, ref flg_modified);
               sqlpayer.Phone.AssignIfDifferent(GroupPanelAccountBank.ctlPhone.Text, ref flg_modified);
               sqlpayer.NationCode.AssignIfDifferent(GroupPanelAccountBank.ctlBankNationCode.GetCode(), ref flg_modified);
               sqlpayer.Street.AssignIfDifferent(GroupPanelAccountBank.ctlBankStreet.Text, ref flg_modified);
               sqlpayer.Street2.AssignIfDifferent(GroupPanelAccountBank.ctlBankStreet2.Text, ref flg_modified);
               sqlpayer.City.AssignIfDifferent(GroupPanelAccountBank.ctlBankCity.Text, ref flg_modified);
               sqlpayer.State.AssignIfDifferent(GroupPanelAccountBank.ctlBankState.Text, ref flg_modified);
               sqlpayer.ZipCode.AssignIfDifferent(GroupPanelAccountBank.ctlBankZipCode.Text, ref flg_modified);
               if (flg_modified) sqlpayer.SqlUpdate(sqlconn, sqlaccount.PayerId.Data);
            }
         }
      }

      /// <summary>
      /// Maps ErrorsFound to a status: 1 when a required selection is missing, 0 otherwise.
      /// </summary>
      public override int Validate()
      {
         if (ErrorsFound()) { return 1; }
         return 0;
      }
   }
}
