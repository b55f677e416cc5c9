/*
 * Drives a desktop card that creates, edits and deletes one payment against an invoice. The
 * payment is an expenditure row in sqlexpenditure, mirrored by one ledger transaction, plus a
 * deposit offset transaction when the invoice is a credit card payment. Read loads the row, or
 * marks a new record for id 0; PrepareControls builds and binds the form; PrepareControlsAfterBind
 * fills new-record defaults from the owning invoice and from the last method and accounts
 * remembered in context.global. Insert_Before and Update_Before receive the save connection and
 * create or sync the ledger rows, storing their ids on the expenditure. sqlinvoiceowner and
 * sqlpayeeowner are never assigned here but are read by layout and every save path, so they must
 * be set before the card is prepared.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

using Console = ExtCore.ExtCore_Console;
using Debug = ExtCore.ExtCore_Debug;
using Util = ExtCore.ExtCore_Util;

namespace TrlDeskNet
{
   public class TrlDesk_Card_InvoicePayment : TrlDesk_Panel_Card
   {
      /// <summary>
      /// Chooses between a clickable invoice link and a plain info box; PrepareControls assigns it
      /// before reading it.
      /// </summary>
      public bool AllowInvoiceLink = false;
      /// <summary>
      /// Edit permission for the card. PrepareControls clears it for existing payments dated
      /// outside the active disbursement period. When false, the layout is display-only, the
      /// toolbar buttons are not created, the delete button is not offered, and
      /// SetControlsEnableState returns at once.
      /// </summary>
      public bool AllowUpdate = false;
      public ExtDesk_Button ctlButtonNewCheck;
      public ExtDesk_CheckBox ctlCreditCardExpenditure;
      public ExtDesk_ComboBox ctlBankAccount;
      public ExtDesk_ComboBox ctlElection;
      public ExtDesk_ComboBox ctlMemoPayee;
      /// <summary>
      /// Created only for committees whose state is CA, so it may be null; Prepare_EnableSecurity
      /// checks for that.
      /// </summary>
      public ExtDesk_ComboBox ctlMemoType;
      public ExtDesk_ComboBox ctlPaymentMethodType;
      public ExtDesk_DateTimePicker ctlExpenditureDate;
      public ExtDesk_DecimalBox ctlAmount;
      public ExtDesk_LinkLabel ctlInvoiceLink;
      public ExtDesk_TextBox ctlPayee;
      public ExtDesk_TextBox ctlInvoice;
      public ExtDesk_TextBox ctlCheckMemo;
      public ExtDesk_TextBox ctlCheckNumber;
      public ExtDesk_TextBox ctlDescription;
      public ExtDesk_TextBox ctlUser1;
      /// <summary>
      /// Created only by PrepareToolStrip_User when AllowUpdate is true, so it and the
      /// returned-check button stay null otherwise; PrepareControls null-checks both.
      /// </summary>
      public ExtDesk_ToolStripButton ctlButtonPrintCheck;
      public ExtDesk_ToolStripButton ctlButtonReturnCheck;
      public ExtDesk_CheckBox ctlFecMemoFlag;
      public ExtDesk_CheckBox ctlForceItemization;
      public ExtDesk_CheckBox ctlPreventItemization;
      public ExtDesk_CheckBox ctlPreventScheduleAItemization;
      /// <summary>
      /// Re-entrance guard for OnSelectedIndexChanged_MemoPayee, whose refresh path clears and
      /// reloads the same combo.
      /// </summary>
      public bool FlgMemoPayeeChanging;
      /// <summary>
      /// Check number taken from the bank's sequence by the new-check button and not yet saved.
      /// Zero means none is held. Cancel_After releases a held number, and Update_After resets this
      /// to zero.
      /// </summary>
      public int CheckNumberAcquired;
      /// <summary>
      /// False from the moment the check number box gains focus until its leave handler runs;
      /// Validate runs the leave logic itself while this is false.
      /// </summary>
      public bool CheckNumberLeaveProcessed = true;

      /// <summary>
      /// Whether ctlBankAccount currently lists credit card accounts. It is set by the two
      /// Prepare_BankAccounts methods and read when the payment method changes, to decide whether
      /// the non-card list must be rebuilt.
      /// </summary>
      public bool ContainsCreditCardBankAccounts = false;

      /// <summary>
      /// Expenditure row edited by this card; the constructor also hands it to the base class as
      /// sqltable.
      /// </summary>
      public TrlCore_SqlTable_Expenditure sqlexpenditure;
      /// <summary>
      /// Invoice being paid. It supplies the defaults, payee, balance and the credit card payee's
      /// account.
      /// </summary>
      public TrlCore_SqlTable_Invoice sqlinvoiceowner;
      public TrlCore_SqlTable_Payee sqlpayeeowner;

      /// <summary>
      /// Only the expenditure table is created here; the invoice and payee owner fields still need
      /// to be set before the card is shown.
      /// </summary>
      public TrlDesk_Card_InvoicePayment (TrlCore_Context context,
            Object objCreator)
         : base(context, objCreator)
      {
         sqlexpenditure = new TrlCore_SqlTable_Expenditure(context);

         WindowId = 52045;
         WindowPreferenceVersion = 1;
         sqltable = sqlexpenditure;
         ShowLogonLabel = false;
      }

      /// <summary>
      /// Deletes the payment after confirmation, inside one audit transaction. It voids the linked
      /// ledger transaction and any credit card offset, deletes the expenditure and, for non-memo
      /// payments, adds the amount back to the invoice balance. Only after the commit are related
      /// lists pruned and the card closed with OK. Any other exception is reported and leaves the
      /// card open.
      /// </summary>
      public override void ActionDelete()
      {
         DialogResult dialogresult;
         ExtCore_SqlConn sqlconn = null;

         dialogresult = ExtDesk_MessageBox.VerifyIntent (this,
               "If this payment has been reported, you will want to use the "
               + "return check function rather than the delete/void function!  "
               + "Do you wish to continue with the delete/void operation?");
         if (dialogresult != DialogResult.OK)
            return;

         // Only the id and balance columns are selected for the invoice read and the later update.
         TrlCore_SqlTable_Invoice sqlinvoice = new TrlCore_SqlTable_Invoice(context);
         sqlinvoice.SelectColumn(sqlinvoice.InvoiceId);
         sqlinvoice.SelectColumn(sqlinvoice.Balance);

         try
         {
            sqlexpenditure.BeginAuditTran(ref sqlconn, sqlexpenditure.TableId,
                  sqlexpenditure.ExpenditureId.Data,
                  "Invoice Payment Deleted: " + sqlexpenditure.GetDescription());

            // A zero id means no ledger row is linked, so there is nothing to void.
            if (sqlexpenditure.TransactionId.Data != 0)
               ActionDelete_VoidTransaction (sqlconn,
                     sqlexpenditure.TransactionId.Data);

            if (sqlexpenditure.CreditCardTransactionId.Data != 0)
               ActionDelete_VoidTransaction (sqlconn,
                     sqlexpenditure.CreditCardTransactionId.Data);

            sqlexpenditure.SqlDelete (sqlconn,
                  sqlexpenditure.ExpenditureId.Data);

            // Memo payments are skipped. For others the deleted amount goes back on the invoice;
            // for example, balance 40.00 and amount 60.00 give 100.00.
            if (!sqlexpenditure.FECMemoFlag.Data)
            {
               sqlinvoice.SqlRead (sqlconn, sqlexpenditure.InvoiceId.Data);
               sqlinvoice.Balance.Data += sqlexpenditure.Amount.Data;
               sqlinvoice.SqlUpdate (sqlconn, sqlinvoice.InvoiceId.Data);
            }

            // Receives the open audit connection, before the commit.
            SignalRecordDeleted (sqlconn, sqlexpenditure, null);

            sqlexpenditure.CommitAuditTran (ref sqlconn);

            DeleteRowsInRelatedLists();
            ReturnToParentForm(DialogResult.OK);
         }
         catch (Exception e)
         {
            // When the application is shutting down after failing to reconnect, the exception is
            // rethrown instead of reported.
            if (context.global.ShutdownRequested_UnableToReconnect)
               throw;

            Util.ProcessException_Core (context, e);
         }
      }

      /// <summary>
      /// Keeps the ledger row but overwrites it as a void: both amounts zero, payee and memo set to
      /// VOID, marked cleared and voided, not flagged for printing, and dated now. The row is
      /// written by id with these values, without being read first.
      /// </summary>
      public void ActionDelete_VoidTransaction (ExtCore_SqlConn sqlconn,
            int intTransactionID)
      {
         TrlCore_SqlTable_Transaction sqltransaction =
               new TrlCore_SqlTable_Transaction(context);
         sqltransaction.SelectAll();

         sqltransaction.Cleared.Data = true;
         sqltransaction.Date.Data = DateTime.Now;
         sqltransaction.DepositAmount.Data = Decimal.Parse("0.00");
         sqltransaction.Memo.Text = "VOID";
         sqltransaction.Payee.Text = "VOID";
         sqltransaction.PaymentAmount.Data = Decimal.Parse("0.00");
         sqltransaction.PrintFlag.Data = false;
         sqltransaction.Voided.Data = true;

         sqltransaction.SqlUpdate (sqlconn, intTransactionID);
      }

      /// <summary>
      /// Hands back a check number taken from the bank but never saved, using the account currently
      /// selected; FindAccount throws when none is selected.
      /// </summary>
      public override void Cancel_After()
      {
         TrlCore_SqlTable_Account sqlaccount;
         ExtCore_SqlConn sqlconn = null;

         if (CheckNumberAcquired != 0)
         {
            sqlaccount = FindAccount();

            // The release procedure runs on the account's primary connection, which is unlocked
            // even if the call fails.
            sqlaccount.LockPrimaryConnection(ref sqlconn);
            try
            {
               TrlCore_SqlProc_ReleaseCheckNumber.Call (context, sqlconn,
                     sqlaccount.AccountId.Data, CheckNumberAcquired);
            }
            finally
            {
               sqlaccount.UnlockPrimaryConnection(ref sqlconn);
            }
         }
      }

      /// <summary>
      /// Inserts the ledger row for this payment on the given connection and returns its new id.
      /// Account, check number, date, memo and amount come from the expenditure row; the payee
      /// comes from the trimmed payee box text, truncated to fit the column.
      /// </summary>
      public int CreateTransaction (ExtCore_SqlConn sqlconn)
      {
         TrlCore_SqlTable_Transaction sqltransaction =
               new TrlCore_SqlTable_Transaction(context);
         sqltransaction.SelectAll();

         sqltransaction.AccountId.Data = sqlexpenditure.PaymentAccountId.Data;
            sqltransaction.CheckNumber.Text = sqlexpenditure.CheckNumber.Text;
            sqltransaction.Date.Data = sqlexpenditure.ExpenditureDate.Data;
         sqltransaction.Memo.Text = sqlexpenditure.Description.Text;
         string strname = ctlPayee.Text;
         strname = strname.Trim();
         Console.WriteLine (context, Debug.GetSourceLoc() + "=== strname="
                              + strname + ".");
         sqltransaction.Payee.Assign_Truncate (strname);
         Console.WriteLine (context, Debug.GetSourceLoc()
               + "=== sqltransaction.Payee.text="
               + sqltransaction.Payee.Text + ".");
         sqltransaction.PaymentAmount.Data = sqlexpenditure.Amount.Data;

         // Memo payments are recorded with zero amount, already cleared, and with MEMO: in front
         // of the description.
         if (sqlexpenditure.FECMemoFlag.Data)
         {
            sqltransaction.Memo.Text = "MEMO:"
                  + sqlexpenditure.Description.Text;
            sqltransaction.PaymentAmount.Data = 0.0M;
            sqltransaction.Cleared.Data = true;
         }

         // Maps payment method to ledger transaction type. Cash, check, service charge, wire
         // transfer and other fees keep their own id. Credit card, debit card, electronic bill pay
         // and auto withdrawal are all booked as type 2, the same as Check. Any other id throws,
         // so this switch must cover every entry in Prepare_PaymentMethodTypes.
         switch (sqlexpenditure.PaymentMethodTypeId.Data)
         {
         case 6:        //Cash
            sqltransaction.TransactionTypeId.Data = 6;
            break;
         case 2:        //Check
            sqltransaction.TransactionTypeId.Data = 2;
            break;
         case 51433:    //Credit Card
            sqltransaction.TransactionTypeId.Data = 2;
            break;
         case 51468:    //Debit Card
            sqltransaction.TransactionTypeId.Data = 2;
            break;
         case 51437:    //Electronic Bill Pay
            sqltransaction.TransactionTypeId.Data = 2;
            break;
         case 4:        //Service Charge
            sqltransaction.TransactionTypeId.Data = 4;
            break;
         case 8:        //Wire Transfer
            sqltransaction.TransactionTypeId.Data = 8;
            break;
         case 10:       //Other Fees
            sqltransaction.TransactionTypeId.Data = 10;
            break;
         case 51438:    //Auto Withdrawal
            sqltransaction.TransactionTypeId.Data = 2;
            break;
         default:
            throw new ExtCore_Exception();
         }

         // The insert fills TransactionId, which the caller stores on the expenditure.
         sqltransaction.SqlInsert (sqlconn);
         return sqltransaction.TransactionId.Data;
      }

      /// <summary>
      /// Inserts a deposit (type 3) for the payment amount into the account linked to the invoice's
      /// payee, and returns its id. AccountFecTypeId is copied from the type of the paying account,
      /// which is read first on the same connection.
      /// </summary>
      public int CreateTransaction_CreditCardOffset (ExtCore_SqlConn sqlconn)
      {
         TrlCore_SqlTable_Account sqlaccountcc =
               new TrlCore_SqlTable_Account(context);
         sqlaccountcc.SelectColumn(sqlaccountcc.AccountTypeId);
         sqlaccountcc.SqlRead (sqlconn,
               sqlexpenditure.PaymentAccountId.Data);
         
         TrlCore_SqlTable_Transaction sqltransaction =
               new TrlCore_SqlTable_Transaction(context);
         sqltransaction.SelectAll();

         sqltransaction.CheckNumber.Text = sqlexpenditure.CheckNumber.Text;
         sqltransaction.TransactionTypeId.Data = 3;     // Deposit
         sqltransaction.AccountId.Data =
               sqlinvoiceowner.sqlpayee.AccountId.Data;
         sqltransaction.AccountFecTypeId.Data =
               sqlaccountcc.AccountTypeId.Data;
         sqltransaction.Date.Data = sqlexpenditure.ExpenditureDate.Data;
         sqltransaction.DepositAmount.Data = sqlexpenditure.Amount.Data;
         sqltransaction.Memo.Text = "Credit Card Payment Offset";
         sqltransaction.SqlInsert (sqlconn);
         return sqltransaction.TransactionId.Data;
      }

      /// <summary>
      /// Positions the shared global account table on the selected bank account and returns that
      /// same shared object. Its current row therefore moves with any later FindRow or GetData on
      /// it. Throws when no account is selected or the id is not in the loaded table.
      /// </summary>
      public TrlCore_SqlTable_Account FindAccount()
      {
         int intaccountid;
         TrlCore_SqlTable_Account sqlaccount = context.global.sqlaccount;

         if (ctlBankAccount.SelectedIndex == -1)
            throw new ExtCore_Exception();

         intaccountid = ctlBankAccount.GetId();
         sqlaccount.FindRow (intaccountid);
         if (sqlaccount.drow == null)
            throw new ExtCore_Exception();

         return sqlaccount;
      }

      /// <summary>
      /// Only logs the expenditure date before and after the base work.
      /// </summary>
      public override void Insert_After (ExtCore_SqlConn sqlconn)
      {
         Console.WriteLine(context, Debug.GetSourceLoc() + " - sqlexpenditure.ExpenditureDate = " + sqlexpenditure.ExpenditureDate.Data.ToString());
         base.Insert_After(sqlconn);
         Console.WriteLine(context, Debug.GetSourceLoc() + " - sqlexpenditure.ExpenditureDate = " + sqlexpenditure.ExpenditureDate.Data.ToString());
      }

      /// <summary>
      /// After a new payment is committed, remembers its payment method and account as defaults for
      /// the next new payment. The account goes to the credit card slot or the non-card slot:
      /// method 51433 with account 17 sets LastCreditCardAccountIdUsed to 17 and leaves the other
      /// slot alone.
      /// </summary>
      public override void Insert_AfterTransactionCommitted()
      {
         Console.WriteLine(context, Debug.GetSourceLoc() + " - sqlexpenditure.ExpenditureDate = " + sqlexpenditure.ExpenditureDate.Data.ToString());
         int paymentMethodId;
         paymentMethodId = ctlPaymentMethodType.GetId();
         context.global.LastPaymentMethodTypeUsed = paymentMethodId;

         int accountId;
         accountId = ctlBankAccount.GetId();
         if (paymentMethodId == 51433)    //Credit Card
            context.global.LastCreditCardAccountIdUsed = accountId;
         else
            context.global.LastNonCreditCardAccountIdUsed = accountId;
      }

      /// <summary>
      /// Runs on the save connection for a new payment. It creates the ledger transaction, plus the
      /// card offset for a credit card payment of the invoice. It then stores their ids, the
      /// invoice id and the payee on the row before it is written.
      /// </summary>
      public override void Insert_Before (ExtCore_SqlConn sqlconn)
      {
         Console.WriteLine(context, Debug.GetSourceLoc() + " - sqlexpenditure.ExpenditureDate = " + sqlexpenditure.ExpenditureDate.Data.ToString());

         sqlexpenditure.TransactionId.Data = CreateTransaction(sqlconn);
         // PrepareControlsAfterBind sets this flag when the invoice is a credit card payment.
         if (sqlexpenditure.CreditCardPaymentExpenditure.Data)
            sqlexpenditure.CreditCardTransactionId.Data =
                  CreateTransaction_CreditCardOffset(sqlconn);

         sqlexpenditure.InvoiceId.Data = sqlinvoiceowner.InvoiceId.Data;

         if (context.global.Developer)
         {
            if (sqlexpenditure.CheckNumber.NullValue_Actual)
               Console.WriteLine (context, Debug.GetSourceLoc()
                     + "=== sqlExpenditure.CheckNumber is null");
            else
               Console.WriteLine (context, Debug.GetSourceLoc()
                     + "=== sqlExpenditure.CheckNumber="
                     + sqlexpenditure.CheckNumber.Text + ".");
         }
                     
         // A memo payment records the chosen memo payee; any other payment records the invoice's
         // payee.
         if (ctlFecMemoFlag.Checked)
            sqlexpenditure.PayeeId.Data = ctlMemoPayee.GetId();
         else
            sqlexpenditure.PayeeId.Data = sqlinvoiceowner.PayeeId.Data;

         // Sets the credit card flag for card-paid expenditures; other methods leave the field as
         // it is.
         if (ctlPaymentMethodType.GetId() == 51433)  //"Credit Card")
            sqlexpenditure.CreditCardExpenditure.Data = true;

         Console.WriteLine(context, Debug.GetSourceLoc() + " - sqlexpenditure.ExpenditureDate = " + sqlexpenditure.ExpenditureDate.Data.ToString());
      }

      /// <summary>
      /// Skips activations before the first one has been handled, and nested ones. For a new
      /// payment, every activation sets the date to the invoice date and marks the picker checked.
      /// </summary>
      public override void OnActivated_User (object sender, EventArgs eventargs)
      {
         if (!FirstTimeActivatedCalled)
            return;
         if (ProcessingActivated)
            return;

         try
         {
            ProcessingActivated = true;

            if (CreateNewFlag)
            {
               ctlExpenditureDate.Assign(sqlinvoiceowner.InvoiceDate.Data);
               ctlExpenditureDate.Checked = true;
            }
         }
         finally
         {
            ProcessingActivated = false;
         }
      }

      /// <summary>
      /// Turning the memo flag off clears any memo payee selection, so a non-memo payment carries
      /// none; turning it on keeps the selection. Enable states are refreshed either way.
      /// </summary>
      public void OnCheckedChanged_FecMemoFlag(object sender,
            EventArgs evArgs)
      {
         if (ctlFecMemoFlag.Checked)
         {
         }
         else
         {
            if (ctlMemoPayee.SelectedIndex != -1)
               ctlMemoPayee.SelectedIndex = -1;
         }

         SetControlsEnableState();
      }

      /// <summary>
      /// Force and prevent itemization are mutually exclusive. Checking one clears the other
      /// without firing its handler, so the two handlers never trigger each other.
      /// </summary>
      public void OnCheckedChanged_ForceItemization(object sender,
            EventArgs evArgs)
      {
         if (ctlForceItemization.Checked)
            ctlPreventItemization.AssignWithoutFiringEvents(false);
      }

      public void OnCheckedChanged_PreventItemization(object sender,
            EventArgs evArgs)
      {
         if (ctlPreventItemization.Checked)
            ctlForceItemization.AssignWithoutFiringEvents(false);
      }

      /// <summary>
      /// Takes the next number from the selected account's check sequence through a modal dialog
      /// and puts it in the check number box. It also records the number in CheckNumberAcquired so
      /// Cancel_After can release it if the card is not saved. The button is disabled first and
      /// stays disabled. FindAccount throws if no account is selected.
      /// </summary>
      public void OnClick_NewCheckFromBank(object sender, EventArgs evArgs)
      {
         TrlDesk_Compact_LoadCheckNumber form;
         TrlCore_SqlTable_Account sqlaccount;

         ctlButtonNewCheck.Enabled = false;

         sqlaccount = FindAccount();

         int intresult;
         form = new TrlDesk_Compact_LoadCheckNumber (context, this);
         form.sqlaccount = sqlaccount;
         form.LaunchAsModalDialog();
         intresult = form.CheckNumber;
         form.FreeResources();

         // IndicateUpdateOccurred marks the card as having unsaved changes after the programmatic
         // assignment.
         ctlCheckNumber.Assign ((intresult).ToString());
         IndicateUpdateOccurred();

         CheckNumberAcquired = intresult;
      }

      /// <summary>
      /// Printing is launched with the stored expenditure id, so unsaved edits block it with a
      /// message; an id of zero throws.
      /// </summary>
      public void OnClick_PrintCheck (object sender, EventArgs evArgs)
      {
         if (BoundControlsUpdated)
         {
            ExtDesk_Util.DisplayError ("Please press Save before attempting to "
                  + "print the check.");
            return;
         }

         TrlDesk_PrintDoc_Invoice_Checks printdoc =
               new TrlDesk_PrintDoc_Invoice_Checks(context, formContainer, null);
         if (sqlexpenditure.ExpenditureId.Data == 0)
            throw new ExtCore_Exception();
         printdoc.Launch (formContainer, sqlexpenditure.ExpenditureId.Data);
      }

      /// <summary>
      /// Opens the returned-check dialog with this expenditure and its invoice; only unsaved edits
      /// block it. Errors are handled as in ActionDelete, and an OK result closes this card with
      /// OK.
      /// </summary>
      public void OnClick_ReturnedCheck (object sender, EventArgs evArgs)
      {
         DialogResult dialogresult = DialogResult.None;

         if (BoundControlsUpdated)
         {
            ExtDesk_Util.DisplayError ("Please press Save before attempting to "
                  + "process a returned check.");
            return;
         }

         try
         {
            TrlDesk_Compact_InvoiceReturnedCheck form;
            form = new TrlDesk_Compact_InvoiceReturnedCheck (context, this);
            form.ExpenditureId = sqlexpenditure.ExpenditureId.Data;
            form.sqlexpenditure = sqlexpenditure;
            form.sqlinvoice = sqlinvoiceowner;

            dialogresult = form.LaunchAsModalDialog();

            form.FreeResources();
         }
         catch (Exception e)
         {
            if (context.global.ShutdownRequested_UnableToReconnect)
               throw;

            Util.ProcessException_Core (context, e);
         }

         if (dialogresult == DialogResult.OK)
            ReturnToParentForm (DialogResult.OK);
      }

      /// <summary>
      /// Marks the leave processing as pending, so Validate can run it if focus never leaves the
      /// box.
      /// </summary>
      public void OnEnter_CheckNumber (object sender, EventArgs evArgs)
      {
         CheckNumberLeaveProcessed = false;
      }
         
      /// <summary>
      /// Keeps the account's starting check number in step with a hand-typed check number. It acts
      /// only for non-memo payments by check (id 2) whose box text was modified. When the typed
      /// number equals the starting number, the stored procedure takes that number from the
      /// sequence; otherwise the starting number is reset to one past the typed number.
      /// </summary>
      public void OnLeave_CheckNumber (object sender, EventArgs evArgs)
      {
         int intcheckused = 0;
         int intnextcheckused;
         int intstartnumber;
         bool flgresult;
         TrlCore_SqlTable_Account sqlaccount, sqlaccount2;
         ExtCore_SqlConn sqlconn = null;

         CheckNumberLeaveProcessed = true;
         if (ctlFecMemoFlag.Checked)
            return;
         if (ctlPaymentMethodType.GetId() != 2)  //!= "Check")
            return;
         if (!ctlCheckNumber.Modified)
            return;

         // An empty box re-enables the new-check button; any text disables it.
         if (ctlCheckNumber.Text == "")
            ctlButtonNewCheck.Enabled = true;
         else
            ctlButtonNewCheck.Enabled = false;

         // Text that is not a whole number, such as 12A, returns here and leaves the account
         // untouched.
         try
         {
            intcheckused = int.Parse (ctlCheckNumber.Text.Trim());
         }
         catch (Exception)
         {
            return;
         }

         sqlaccount = FindAccount();

         sqlaccount2 = new TrlCore_SqlTable_Account(context);
         sqlaccount2.SelectColumn (sqlaccount2.AccountId);
         sqlaccount2.SelectColumn (sqlaccount2.StartingCheckNumber);
         // Reads a separate copy of the account row, with a null connection, instead of using the
         // shared global row.
         sqlaccount2.SqlRead (null, sqlaccount.AccountId.Data);

         // An empty starting number counts as 1000; 1000 is also used when the parse sets its out
         // flag.
         if (sqlaccount2.StartingCheckNumber.Text == "")
            intstartnumber = 1000;
         else
         {
            intstartnumber = ExtCore_Int32.Parse (context,
                  sqlaccount2.StartingCheckNumber.Text, out flgresult);
            if (flgresult)
               intstartnumber = 1000;
         }

         // Example: with starting number 1000, typing 1000 takes 1000 from the sequence through
         // the procedure. The procedure must return that same number, or an exception is thrown.
         if (intcheckused == intstartnumber)
         {
            sqlaccount.LockPrimaryConnection(ref sqlconn);
            try
            {
               intnextcheckused = TrlCore_SqlProc_GetCheckNumber.Call (context,
                     sqlconn, sqlaccount.AccountId.Data);
            }
            finally
            {
               sqlaccount.UnlockPrimaryConnection(ref sqlconn);
            }

            if (intnextcheckused != intstartnumber)
               throw new ExtCore_Exception();

            return;
         }

         // Example: typing 2050 with starting number 1000 sets the starting number to 2051,
         // recorded in an audit transaction on the account row.
         sqlaccount2.BeginAuditTran(ref sqlconn, sqlaccount2.TableId,
               sqlaccount2.AccountId.Data,
               "Reset starting check number");
         intstartnumber = intcheckused + 1;
         sqlaccount2.StartingCheckNumber.Text = intstartnumber.ToString();
         sqlaccount2.SqlUpdate (sqlconn, sqlaccount2.AccountId.Data);
         sqlaccount2.CommitAuditTran (ref sqlconn);
      }

      /// <summary>
      /// Opens the owning invoice in its own card as a modal dialog, passing a reference to the
      /// payee owner table.
      /// </summary>
      public void OnLinkClicked_OpenInvoice (object sender,
            LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
      {
         TrlDesk_Card_Invoice panelform;
         panelform = new TrlDesk_Card_Invoice (context, panelformOwner);
         panelform.RecordID = sqlinvoiceowner.InvoiceId.Data;
         panelform.sqlpayeeowner = (TrlCore_SqlTable_Payee)
               ExtCore_SqlTable.GetReference_Static (context, sqlpayeeowner);
         panelform.LaunchAsModalDialog();
         panelform.FreeResources();
      }

      /// <summary>
      /// Ignored while the form is initializing; otherwise it refreshes enable states.
      /// </summary>
      public void OnSelectedIndexChanged_BankAccount (object sender, EventArgs evArgs)
      {
         if (Initializing)
            return;

         SetControlsEnableState();
      }

      /// <summary>
      /// The &lt;Refresh list&gt; entry (id -2) drops the cached global payee table and rebuilds
      /// the list. Any other pick marks the card changed and refreshes the save buttons, and id -1
      /// warns that the memo payee must be created first. No selection, or a change caused inside
      /// this handler, is ignored.
      /// </summary>
      public void OnSelectedIndexChanged_MemoPayee (object sender,
            System.EventArgs evArgs)
      {
         int intid;
                  
         if (FlgMemoPayeeChanging)
            return;
         if (ctlMemoPayee.SelectedIndex == -1)
            return;

         FlgMemoPayeeChanging = true;
         try
         {
            intid = ctlMemoPayee.GetId();
            if (intid == -2)
            {
               // Clears the global payee cache before Prepare_MemoPayee reads payees again through
               // GetPayees.
               context.global.sqlpayee = null;
               // Clearing the items changes the selection, which would re-enter this handler
               // without the flag.
               ctlMemoPayee.Items.Clear();
               Prepare_MemoPayee();
               Util.DisplayResult (context,
                     "Payee list has been refreshed.");
               return;
            }

            BoundControlsUpdated = true;
            SetControlButtonsEnableState();

            if (intid == -1)
            {
               MessageBox.Show ("Must create the Memo Payee before creating this entry");
            }
         }
         finally
         {
            FlgMemoPayeeChanging = false;
         }
      }

      /// <summary>
      /// Refills and preselects the bank account list when the payment method changes. Credit card
      /// always loads the card accounts and selects the last card account used, or nothing. Other
      /// methods rebuild the non-card list only when card accounts are currently listed. They then
      /// select the last non-card account used or, failing that, the logon committee's account,
      /// unless that account's type is 4.
      /// </summary>
      public void OnSelectedIndexChanged_PaymentMethodType (object sender,
            System.EventArgs evArgs)
      {
         TrlCore_SqlTable_Account sqlaccountlogon =
               context.global.sqlaccount;
         TrlCore_SqlTable_Committee sqlcommitteeaccount =
               context.global.sqlcommitteeLogon;

         if (ctlPaymentMethodType.GetId() == 51433)  //"Credit Card")
         {
            Prepare_BankAccounts_CreditCard();
            // Zero means no credit card account has been remembered yet.
            if (context.global.LastCreditCardAccountIdUsed == 0)
               ctlBankAccount.SelectedIndex = -1;
            else
            {
               ctlBankAccount.SetIndex_Id(context.global.LastCreditCardAccountIdUsed);
               // A remembered id that is missing from the list throws.
               if (ctlBankAccount.SelectedIndex == -1)
                  throw new ExtCore_Exception();
            }
         }
         else
         {
            // When non-card accounts are already listed, the list and its current selection are
            // kept.
            if (ContainsCreditCardBankAccounts)
            {
               Prepare_BankAccounts_NonCreditCard();
               if (context.global.LastNonCreditCardAccountIdUsed == 0)
               {
                  if (sqlcommitteeaccount.AccountId.Data == 0)
                     ctlBankAccount.SelectedIndex = -1;
                  else
                  {
                     // FindRow moves the shared global account table onto the committee's account;
                     // a missing row throws.
                     sqlaccountlogon.FindRow (sqlcommitteeaccount.AccountId.Data);
                     if (sqlaccountlogon.drow == null)
                        throw new ExtCore_Exception();
                     if (sqlaccountlogon.AccountTypeId.Data == 4)
                        ctlBankAccount.SelectedIndex = -1;
                     else
                     {
                        ctlBankAccount.SetIndex_Id(sqlaccountlogon.AccountId.Data);
                        if (ctlBankAccount.SelectedIndex == -1)
                           throw new ExtCore_Exception();
                        // Storing the committee account as the remembered default means later
                        // method changes select it directly.
                        context.global.LastNonCreditCardAccountIdUsed =
                              sqlaccountlogon.AccountId.Data;
                     }
                  }
               }
               else
                  ctlBankAccount.SetIndex_Id(context.global.LastNonCreditCardAccountIdUsed);
            }
         }

         SetControlsEnableState();
      }

      /// <summary>
      /// Refills the bank account list with the global accounts whose linked payee is a credit
      /// card. Each item shows the bank name and account name, with the account id as the item id.
      /// GetData moves the shared table's current row on each pass.
      /// </summary>
      public void Prepare_BankAccounts_CreditCard()
      {
         int intindex;
         TrlCore_SqlTable_Account sqlaccount = context.global.sqlaccount;

         ctlBankAccount.Items.Clear();

         for (intindex = 0; intindex < sqlaccount.dtable.Rows.Count;
               intindex++)
         {
            sqlaccount.GetData (intindex);
            if (!sqlaccount.sqlpayee.CreditCard.Data)
               continue;

            ctlBankAccount.Add (sqlaccount.BankName.Text + " "
                  + sqlaccount.AccountName.Text, sqlaccount.AccountId.Data);
         }

         ContainsCreditCardBankAccounts = true;
      }

      /// <summary>
      /// Mirror of Prepare_BankAccounts_CreditCard that keeps only accounts whose payee is not a
      /// credit card, and clears ContainsCreditCardBankAccounts.
      /// </summary>
      public void Prepare_BankAccounts_NonCreditCard()
      {
         int intindex;
         TrlCore_SqlTable_Account sqlaccount = context.global.sqlaccount;

         ctlBankAccount.Items.Clear();

         for (intindex = 0; intindex < sqlaccount.dtable.Rows.Count;
               intindex++)
         {
            sqlaccount.GetData (intindex);
            if (sqlaccount.sqlpayee.CreditCard.Data)
               continue;

            ctlBankAccount.Add (sqlaccount.BankName.Text + " "
                  + sqlaccount.AccountName.Text, sqlaccount.AccountId.Data);
         }

         ContainsCreditCardBankAccounts = false;
      }

      /// <summary>
      /// Locks the financial fields and the new-check button for users without financial update
      /// rights. PrepareControls calls it after layout and before the existing-record adjustments.
      /// </summary>
      public void Prepare_EnableSecurity()
      {
         ctlExpenditureDate.ReadOnly = true;
         ctlAmount.ReadOnly = true;
         ctlDescription.ReadOnly = true;
         ctlPaymentMethodType.ReadOnly = true;
         ctlCheckNumber.ReadOnly = true;
         ctlCheckMemo.ReadOnly = true;
         ctlFecMemoFlag.Enabled = false;
         ctlForceItemization.Enabled = false;
         ctlBankAccount.ReadOnly = true;
         ctlMemoPayee.ReadOnly = true;
         if (ctlMemoType != null)
            ctlMemoType.ReadOnly = true;
         ctlButtonNewCheck.Enabled = false;
      }

      /// <summary>
      /// Fills the memo payee combo from the global payee list. A first &lt;Refresh list&gt; item
      /// with id -2 comes before the payees, and OnSelectedIndexChanged_MemoPayee treats it as a
      /// reload request. Payees without a company name show as last name then first name, for
      /// example Lee Ann; the rest show the company name. EndUpdate runs even if loading fails.
      /// </summary>
      public void Prepare_MemoPayee()
      {
         int introw;
         TrlCore_SqlTable_Payee sqlpayeelocal =
               TrlDesk_Global_Extend.GetPayees(context.global);

         ctlMemoPayee.BeginUpdate();
         try
         {
            ctlMemoPayee.Add ("<Refresh list>",
                  -2);
            for (introw = 0; introw < sqlpayeelocal.dtable.Rows.Count;
                  introw++)
            {
               sqlpayeelocal.GetData(introw);
               if (sqlpayeelocal.CompanyName.Text.Trim() == "")
                  ctlMemoPayee.Add (sqlpayeelocal.LastName.Text
                        + " " + sqlpayeelocal.FirstName.Text,
                        sqlpayeelocal.PayeeId.Data);
               else
                  ctlMemoPayee.Add (sqlpayeelocal.CompanyName.Text,
                        sqlpayeelocal.PayeeId.Data);
            }
         }
         finally
         {
            ctlMemoPayee.EndUpdate();
         }
      }

      /// <summary>
      /// Item ids are the payment method ids stored in PaymentMethodTypeId. Each must have a case
      /// in CreateTransaction, or creating a ledger row throws. 51433 is the credit card id tested
      /// throughout this class.
      /// </summary>
      public void Prepare_PaymentMethodTypes()
      {
         ctlPaymentMethodType.Add ("Auto Withdrawal", 51438);
         ctlPaymentMethodType.Add ("Cash", 6);
         ctlPaymentMethodType.Add ("Check", 2);
         ctlPaymentMethodType.Add ("Credit Card", 51433);
         ctlPaymentMethodType.Add ("Debit Card", 51468);
         ctlPaymentMethodType.Add ("Electronic Bill Pay", 51437);        
         ctlPaymentMethodType.Add ("Other Fees", 10);
         ctlPaymentMethodType.Add ("Service Charge", 4);
         ctlPaymentMethodType.Add ("Wire Transfer", 8);
      }

      /// <summary>
      /// Builds the card's bound controls in one group box, in display order, and wires their
      /// handlers; several handlers are registered only after initial values are set.
      /// </summary>
      protected override void PrepareControls (ExtDesk_Panel panel,
            ExtDesk_Layout layout)
      {
         ExtDesk_GroupBox groupbox;

         AcceptButton = base.Button_SaveAndClose;
         SupportsResizing = true;

         // An existing payment dated outside the committee's active disbursement period is shown
         // read-only.
         if (!CreateNewFlag)
         {
            if (!context.global.sqlcommitteeLogon.IsDateWithinActiveDisbursementPeriod(
                  sqlexpenditure.ExpenditureDate.Data))
               AllowUpdate = false;
         }

         layout.EventHandler_Activity =
               new EventHandler(ActionActivity);
         if (!AllowUpdate)
         {
            layout.DisplayOnly = true;
            DisableDeleteButton();
         }

         layout.OpenColumn();
         layout.y += 4;
         layout.x += 4;
         groupbox = layout.OpenGroup ("Invoice Payment");

         ctlPayee = layout.CreateInfoBox ("Payee", 280, 255);

         // The invoice summary is # and the invoice id, the invoice date in the current culture's
         // short date pattern, and $ with the final amount to two decimals, joined by " : ".
         DateTimeFormatInfo info = DateTimeFormatInfo.CurrentInfo;
         string strinvoicelinktext = "#"
               + sqlinvoiceowner.InvoiceId.Data.ToString() + " : "
               + sqlinvoiceowner.InvoiceDate.Data.ToString (
               info.ShortDatePattern) + " : $"
               + ExtCore_Decimal.GetFormatted (context, sqlinvoiceowner.FinalAmount.Data,
                     2);
         AllowInvoiceLink = false;
         if (AllowInvoiceLink)
         {
            layout.CreateLabel ("Invoice:");
            ctlInvoiceLink = layout.CreateLinkLabel (strinvoicelinktext, 280);
            ctlInvoiceLink.Left = ctlPayee.Left;
            ctlInvoiceLink.RegisterLinkClicked (new
                  LinkLabelLinkClickedEventHandler (OnLinkClicked_OpenInvoice));
            layout.NewLine();
         }
         else
         {
            ctlInvoice = layout.CreateInfoBox ("Invoice", 280, 255);
            ctlInvoice.Text = strinvoicelinktext;
         }

         ctlExpenditureDate = layout.CreateDateTimePicker (
               "Date", 110, sqlexpenditure.ExpenditureDate);
         // Limits the date picker to the disbursement period for the stored date.
         SetDateBoundsForDisbursementPeriod (ctlExpenditureDate,
               sqlexpenditure.ExpenditureDate.Data);

         ctlAmount = layout.CreateDecimalBox ("Amount", 110,
               sqlexpenditure.Amount, 2);
         // Negative amounts are accepted.
         ctlAmount.AllowNegative = true;

         ctlElection = layout.CreateComboBox ("Election", 280, 255,
               sqlexpenditure.ElectionId);
         ctlElection.LoadArraySkippingFirst (context.global.Elections);
         ctlElection.AutoSizeDropDownWidth();

         ctlDescription = layout.CreateTextBox ("Description", 280,
               sqlexpenditure.Description, true, 0, 0);

         ctlPaymentMethodType = layout.CreateComboBox ("Payment Method", 110,
               110, sqlexpenditure.PaymentMethodTypeId);
         ctlPaymentMethodType.DropDownWidth = ctlPaymentMethodType.DropDownWidth + 10;
         Prepare_PaymentMethodTypes();
         ctlPaymentMethodType.RegisterSelectedIndexChanged (
               OnSelectedIndexChanged_PaymentMethodType);

         ctlBankAccount = layout.CreateComboBox ("Bank Account", 280, 255,
               sqlexpenditure.PaymentAccountId);
         // For existing payments the account list follows the stored method. New payments get
         // their list in PrepareControlsAfterBind, after the default method is chosen.
         if (!CreateNewFlag)
         {
            if (sqlexpenditure.PaymentMethodTypeId.Data == 51433)
               Prepare_BankAccounts_CreditCard();
            else
               Prepare_BankAccounts_NonCreditCard();
         }
         ctlBankAccount.DropDownWidth = ctlBankAccount.DropDownWidth + 40;
         ctlBankAccount.RegisterSelectedIndexChanged (
               OnSelectedIndexChanged_BankAccount);

         ctlCheckNumber = layout.CreateTextBox ("Check Number", 110,
               sqlexpenditure.CheckNumber, false, 0, 0);
         ctlCheckNumber.RegisterEnter (OnEnter_CheckNumber);
         ctlCheckNumber.RegisterLeave (OnLeave_CheckNumber);
         ctlButtonNewCheck = layout.CreateButton (null, 35,
               OnClick_NewCheckFromBank);
         ctlButtonNewCheck.Image = ExtDesk_Icon.cheque16;
         ctlButtonNewCheck.ImageAlign = ContentAlignment.MiddleCenter;
         ctlButtonNewCheck.TextAlign = ContentAlignment.MiddleCenter;
         ctlButtonNewCheck.SetToolTip ("Get next sequential check number for bank.");
         // Starts disabled; PrepareControlsAfterBind and SetControlsEnableState turn it on for
         // check payments.
         ctlButtonNewCheck.Enabled = false;
         layout.NewLine();

         ctlCheckMemo = layout.CreateTextBox ("Check Memo", 280,
               sqlexpenditure.Memo, true, 0, 0);

         ctlFecMemoFlag = layout.CreateCheckBox ("Ethics Memo", 110,
               sqlexpenditure.FECMemoFlag);
         ctlFecMemoFlag.RegisterCheckedChanged (OnCheckedChanged_FecMemoFlag);

         // Not bound to a column: Insert_Before and Update_Before copy the memo payee into
         // PayeeId.
         ctlMemoPayee = layout.CreateComboBox ("If Memo, Payee", 280, 255);
         Prepare_MemoPayee();
         ctlMemoPayee.AutoSizeDropDownWidth();

         // The memo type combo exists only for CA committees, offering Standard (1) and Schedule G
         // (2).
         switch (context.global.sqlcommitteeLogon.State.Text)
         {
         case "CA":
            ctlMemoType = layout.CreateComboBox ("If Memo, Type", 110, 110,
                  sqlexpenditure.MemoTypeId);
            ctlMemoType.Add ("Standard", 1);
            ctlMemoType.Add ("Schedule G", 2);
            break;
         }

         ctlForceItemization = layout.CreateCheckBox ("Force Itemization",
               130, sqlexpenditure.ForceItemization, false);
         ctlPreventItemization = layout.CreateCheckBox ("Prevent Itemization",
               150, sqlexpenditure.PreventItemization);

         // The internal Schedule A flag is laid out only for developer sessions.
         if (context.global.Developer)
         {
            ctlPreventScheduleAItemization = layout.CreateCheckBox ("[Internal] Prevent Schedule A Itemization",
                  300, sqlexpenditure.PreventScheduleAItemization);
         }

         ctlUser1 = layout.CreateTextBox ("User Field 1", 280,
               sqlexpenditure.UserString01, true, 0, 0);

         layout.CloseGroup();
         layout.CloseColumn();

         groupbox.AnchorAllButBottom();
         ctlDescription.AnchorAllButBottom();
         ctlCheckMemo.AnchorAllButBottom();
         ctlUser1.AnchorAllButBottom();

         // The payee box shows the owning payee's name and is the text CreateTransaction writes as
         // the ledger payee.
         ctlPayee.Text = sqlpayeeowner.GetPayeeName();

         if (!context.global.AllowUpdate_Financial)
            Prepare_EnableSecurity();

         if (!CreateNewFlag)
         {
            // Restores the memo payee selection from PayeeId before that combo's change handler is
            // registered below, so the restore fires no handler.
            if (sqlexpenditure.FECMemoFlag.Data)
               ctlMemoPayee.SetIndex_Id (sqlexpenditure.PayeeId.Data);

            if (AllowUpdate)
            {
               // A payment tied to a credit card expenditure invoice keeps its amount, method and
               // account fixed, and has delete, returned-check and print disabled.
               if (sqlexpenditure.CreditCardExpenditureInvoiceId.Data != 0)
               {
                  ctlAmount.Enabled = false;
                  ctlPaymentMethodType.ReadOnly = true;
                  ctlBankAccount.ReadOnly = true;
                  DisableDeleteButton();
                  if (ctlButtonReturnCheck != null)
                     ctlButtonReturnCheck.Enabled = false;
                  if (ctlButtonPrintCheck != null)
                     ctlButtonPrintCheck.Enabled = false;
               }
            }
         }

         // Registered after the initial selections above, so those programmatic changes fire no
         // handlers.
         ctlMemoPayee.RegisterSelectedIndexChanged (
               OnSelectedIndexChanged_MemoPayee);
         ctlForceItemization.RegisterCheckedChanged(OnCheckedChanged_ForceItemization);
         ctlPreventItemization.RegisterCheckedChanged(OnCheckedChanged_PreventItemization);

         if (CreateNewFlag)
            Text = "Create New Invoice Payment";
         else
            Text = "[" + sqlexpenditure.ExpenditureId.Data
                  + "] Invoice Payment Card";

         Control_Select = ctlExpenditureDate;
      }

      /// <summary>
      /// Fills defaults for a new payment after binding. The amount is the invoice balance; the
      /// election and description come from the invoice; the payment method is the last one used,
      /// or Check (id 2) the first time; a matching bank account is selected. It then marks the
      /// card changed so it can be saved as is. Existing payments only get their enable states
      /// refreshed.
      /// </summary>
      protected override void PrepareControlsAfterBind()
      {
         TrlCore_SqlTable_Committee sqlcommittee = context.global.GetLogonCommittee();

         if (CreateNewFlag)
         {
            ctlAmount.Assign (sqlinvoiceowner.Balance.Data);

            ctlElection.SetIndex_Id (sqlinvoiceowner.ElectionId.Data);

            // A credit card payment invoice gets a description naming the card's bank, truncated
            // to fit. It also flags the expenditure, so Insert_Before creates the offset deposit.
            if (sqlinvoiceowner.CreditCardPayment.Data)
            {
               ctlDescription.Assign_Truncate("Credit Card Paid by "
                     + sqlinvoiceowner.sqlpayee.sqlaccount.BankName.Text);
               sqlexpenditure.CreditCardPaymentExpenditure.Data = true;
            }
            else
               ctlDescription.Assign_Truncate (sqlinvoiceowner.Description.Text);

            if (context.global.LastPaymentMethodTypeUsed == 0)
            {
               ctlPaymentMethodType.SetIndex_Id (2); // "Check");
               context.global.LastPaymentMethodTypeUsed = 2;
            }
            else
               ctlPaymentMethodType.SetIndex_Id (context.global.LastPaymentMethodTypeUsed);

            if (ctlPaymentMethodType.GetId() == 51433)  //"Credit Card")
            {
               Prepare_BankAccounts_CreditCard();
               if (context.global.LastCreditCardAccountIdUsed == 0)
                  ctlBankAccount.SelectedIndex = -1;
               else
               {
                  ctlBankAccount.SetIndex_Id(context.global.LastCreditCardAccountIdUsed);
                  if (ctlBankAccount.SelectedIndex == -1)
                     throw new ExtCore_Exception();
               }
            }
            else
            {
               Prepare_BankAccounts_NonCreditCard();
               // With no remembered non-card account, the logon committee's account is
               // preselected.
               if (context.global.LastNonCreditCardAccountIdUsed == 0)
                  ctlBankAccount.SetIndex_Id(sqlcommittee.AccountId.Data);
               else
               {
                  ctlBankAccount.SetIndex_Id(context.global.LastNonCreditCardAccountIdUsed);
                  if (ctlBankAccount.SelectedIndex == -1)
                     throw new ExtCore_Exception();
               }
            }

            ctlButtonNewCheck.Enabled = true;
            BoundControlsUpdated = true;
            SetControlButtonsEnableState();
         }

         SetControlsEnableState();
      }

      /// <summary>
      /// Adds no file menu items for this card.
      /// </summary>
      public override void PrepareMenu_File (ExtDesk_ToolStripDropDownButton
            menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
      {
      }

      /// <summary>
      /// Both buttons are added only on editable cards; returned check starts disabled for a new
      /// payment.
      /// </summary>
      public override void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip)
      {
         if (AllowUpdate)
         {
            ctlButtonReturnCheck = toolstrip.AddButton(
                  "Returned Check", "Returned Check", null, OnClick_ReturnedCheck);
            if (CreateNewFlag)
               ctlButtonReturnCheck.Enabled = false;
            ctlButtonPrintCheck = toolstrip.AddButton(
                  "Print Check", "Print Check", ExtDesk_Icon.print16, OnClick_PrintCheck);
         }
      }
      
      /// <summary>
      /// Selects the columns the card uses and creates the data table before any branch, so a new
      /// record also has a table to bind to. Id 0 starts a new payment and refreshes the period
      /// settings; any other id is read in one grouped query. Returns 0 on success, or 1 after a
      /// message when no row exists. A row whose id differs from the request throws.
      /// </summary>
      public override int Read(int intId)
      {
         sqlexpenditure.SelectColumn(sqlexpenditure.ExpenditureId);
         sqlexpenditure.SelectColumn(sqlexpenditure.InvoiceId);
         sqlexpenditure.SelectColumn(sqlexpenditure.ElectionId);
         sqlexpenditure.SelectColumn(sqlexpenditure.ExpenditureDate);
         sqlexpenditure.SelectColumn(sqlexpenditure.Amount);
         sqlexpenditure.SelectColumn(sqlexpenditure.CheckNumber);
         sqlexpenditure.SelectColumn(sqlexpenditure.CreditCardExpenditureInvoiceId);
         sqlexpenditure.SelectColumn(sqlexpenditure.Description);
         sqlexpenditure.SelectColumn(sqlexpenditure.FECMemoFlag);
         sqlexpenditure.SelectColumn(sqlexpenditure.ForceItemization);
         sqlexpenditure.SelectColumn(sqlexpenditure.PreventItemization);
         sqlexpenditure.SelectColumn(sqlexpenditure.PreventScheduleAItemization);
         sqlexpenditure.SelectColumn(sqlexpenditure.Memo);
         sqlexpenditure.SelectColumn(sqlexpenditure.MemoTypeId);
         sqlexpenditure.SelectColumn(sqlexpenditure.PayeeId);
         sqlexpenditure.SelectColumn(sqlexpenditure.PaymentAccountId);
         sqlexpenditure.SelectColumn(sqlexpenditure.PaymentMethodTypeId);
         sqlexpenditure.SelectColumn(sqlexpenditure.TransactionId);
         sqlexpenditure.SelectColumn(sqlexpenditure.CreditCardExpenditure);
         sqlexpenditure.SelectColumn(sqlexpenditure.CreditCardPaymentExpenditure);
         sqlexpenditure.SelectColumn(sqlexpenditure.CreditCardTransactionId);
         sqlexpenditure.SelectColumn(sqlexpenditure.UserString01);
         sqlexpenditure.SelectColumn(sqlexpenditure.Paid);
         sqlexpenditure.SelectColumn(sqlexpenditure.Reported);
         sqlexpenditure.SelectColumn(sqlexpenditure.Redesignated);
         sqlexpenditure.SelectColumn(sqlexpenditure.RedesignatedExpId);
         sqlexpenditure.SelectColumn(sqlexpenditure.ReturnedCheck);
         sqlexpenditure.SelectColumn(sqlexpenditure.ReturnedCheckExpId);
         sqlexpenditure.SelectColumn(sqlexpenditure.Redesignation);
         sqlexpenditure.SelectColumn(sqlexpenditure.RedesignationExpId);
         sqlexpenditure.SelectColumn(sqlexpenditure.ReturnedCheckTransactionId);
         sqlexpenditure.CreateDataTable();

         if (intId == 0)
         {
            CreateNewFlag = true;
            RefreshPeriodSettings();
            return 0;
         }

         int result;

         SqlGroupOpen();
         ExtCore_SqlParm sqlparmid;
         sqlparmid = SqlGroupAddParm_Integer(intId);
         SqlGroupRead(sqlexpenditure, sqlexpenditure.SelectID_New(sqlparmid));
         SqlGroupClose();

         result = 0;
         if (sqlexpenditure.dtable.Rows.Count == 0)
         {
            MessageBox.Show("Expenditure number " + intId.ToString()
                  + " not found.");
            return 1;
         }

         sqlexpenditure.RecordID = sqlexpenditure.ExpenditureId.Data;

         if (sqlexpenditure.ExpenditureId.Data != intId)
            throw new ExtCore_Exception ("id mismatch");

         return result;
      }

      /// <summary>
      /// Sets which controls are usable for the current memo flag and payment method, and does
      /// nothing on read-only cards. Memo payments disable the check number box and the new-check,
      /// returned-check and print buttons. Credit card disables the memo, itemization and check
      /// buttons. Check enables everything, the new-check button only while the number box is
      /// empty. Other methods enable all but the new-check button.
      /// </summary>
      public void SetControlsEnableState()
      {
         if (!AllowUpdate)
            return;

         int intid = ctlPaymentMethodType.GetId();

         if (ctlFecMemoFlag.Checked)
         {
            ctlFecMemoFlag.Enabled = true;
            ctlForceItemization.Enabled = true;
            ctlMemoPayee.Enabled = true;
            ctlButtonReturnCheck.Enabled = true;
            ctlButtonPrintCheck.Enabled = true;

            ctlButtonNewCheck.Enabled = false;
            ctlCheckNumber.Enabled = false;
            ctlButtonReturnCheck.Enabled = false;
            ctlButtonPrintCheck.Enabled = false;
         }
         else
         {
            switch (intid)
            {
            case 51433:       // "Credit Card":
               ctlButtonReturnCheck.Enabled = false;
               ctlButtonPrintCheck.Enabled = false;
               ctlButtonNewCheck.Enabled = false;
               ctlCheckNumber.Enabled = true;
               ctlFecMemoFlag.Enabled = false;
               ctlForceItemization.Enabled = false;
               ctlMemoPayee.Enabled = false;
               break;
            case 2:           //"Check":
               ctlFecMemoFlag.Enabled = true;
               ctlForceItemization.Enabled = true;
               ctlMemoPayee.Enabled = true;
               ctlButtonNewCheck.Enabled = true;

               Console.WriteLine(context, Debug.GetSourceLoc()
                     + " - ctlCheckNumber.Text=\""
                     + ctlCheckNumber.Text + "\"");
               // A number already present, for example 2050, keeps the new-check button disabled.
               if (ctlCheckNumber.Text != "")
                  ctlButtonNewCheck.Enabled = false;

               ctlCheckNumber.Enabled = true;
               ctlButtonReturnCheck.Enabled = true;
               ctlButtonPrintCheck.Enabled = true;
               break;
            default:
               ctlFecMemoFlag.Enabled = true;
               ctlForceItemization.Enabled = true;
               ctlMemoPayee.Enabled = true;
               ctlButtonNewCheck.Enabled = false;
               ctlCheckNumber.Enabled = true;
               ctlButtonReturnCheck.Enabled = true;
               ctlButtonPrintCheck.Enabled = true;
               break;
            }
         }
      }

      /// <summary>
      /// The delete button is offered only on editable cards.
      /// </summary>
      public override void SetOptions ()
      {
         if (AllowUpdate)
            ShowDeleteButton = true;
      }

      /// <summary>
      /// Once the record is saved, the acquired check number belongs to it, so Cancel_After must no
      /// longer release it.
      /// </summary>
      public override void Update_After (ExtCore_SqlConn sqlconn)
      {
         CheckNumberAcquired = 0;
      }

      /// <summary>
      /// Runs only for existing payments, on the save connection. A zero election is saved as null,
      /// and a missing ledger transaction is created. Otherwise the payee, ledger transaction,
      /// credit card offset and credit card flag are brought in line with the edited row. New
      /// payments are handled by Insert_Before.
      /// </summary>
      public override void Update_Before (ExtCore_SqlConn sqlconn)
      {
         if (CreateNewFlag)
            return;    // Only on updates

         if (sqlexpenditure.ElectionId.Data == 0)
            sqlexpenditure.ElectionId.NullValue = true;

         // When the ledger row is created here, the payee, offset and credit card flag steps in
         // the other branch are skipped.
         if (sqlexpenditure.TransactionId.Data == 0)
         {
            sqlexpenditure.TransactionId.Data = CreateTransaction(sqlconn);
         }
         else
         {
            // Memo payments take the memo payee, others the invoice's payee; AssignIfDifferent
            // changes the field only when the value differs.
            if (sqlexpenditure.FECMemoFlag.Data)
            {
               int intcurrent;
               intcurrent = ctlMemoPayee.GetId();
               sqlexpenditure.PayeeId.AssignIfDifferent(intcurrent);
            }
            else
               sqlexpenditure.PayeeId.AssignIfDifferent(sqlinvoiceowner.PayeeId.Data);

            UpdateTransaction (sqlconn);

            if (sqlexpenditure.CreditCardPaymentExpenditure.Data)
            {
               // A credit card payment with no offset gets one now; an existing offset is synced.
               if (sqlexpenditure.CreditCardTransactionId.Data == 0)
                  sqlexpenditure.CreditCardTransactionId.Data =
                        CreateTransaction_CreditCardOffset (sqlconn);
               else
                  UpdateTransaction_CreditCardOffset (sqlconn);
            }

            if (ctlPaymentMethodType.GetId() == 51433)  //"Credit Card")
               sqlexpenditure.CreditCardExpenditure.AssignIfDifferent(true);
            else
               sqlexpenditure.CreditCardExpenditure.AssignIfDifferent(false);
         }
      }

      public override void Update_BeforeBindUpdate()
      {
         //
         // Force the update process to read the value of the field,
         // which fixes the problem where the open fires OnCloseUp not
         // indicating that a write is necessary.
         //
         if (CreateNewFlag)
            ctlExpenditureDate.Modified = true;
      }

      /// <summary>
      /// Rewrites the linked ledger row from the expenditure. Each AssignIfDifferent sets flgupdate
      /// when it changes a value, and the row is written only if at least one did. Requires a
      /// nonzero TransactionId and throws otherwise.
      /// </summary>
      public void UpdateTransaction (ExtCore_SqlConn sqlconn)
      {
         bool flgupdate = false;
         
         if (sqlexpenditure.TransactionId.Data == 0)
            throw new ExtCore_Exception();
         TrlCore_SqlTable_Transaction sqltransaction =
               new TrlCore_SqlTable_Transaction(context);
         sqltransaction.SelectColumn(sqltransaction.AccountFecTypeId);
         sqltransaction.SelectColumn(sqltransaction.AccountId);
         sqltransaction.SelectColumn(sqltransaction.CheckNumber);
         sqltransaction.SelectColumn(sqltransaction.Cleared);
         sqltransaction.SelectColumn(sqltransaction.Date);
         sqltransaction.SelectColumn(sqltransaction.Memo);
         sqltransaction.SelectColumn(sqltransaction.Payee);
         sqltransaction.SelectColumn(sqltransaction.PaymentAmount);
         sqltransaction.SelectColumn(sqltransaction.TransactionId);
         sqltransaction.SelectColumn(sqltransaction.TransactionTypeId);
         sqltransaction.SqlRead (sqlconn, sqlexpenditure.TransactionId.Data);

         sqltransaction.AccountId.AssignIfDifferent(
               sqlexpenditure.PaymentAccountId.Data, ref flgupdate);
         if (context.global.Developer)
         {
            if (sqlexpenditure.CheckNumber.NullValue_Actual)
               Console.WriteLine (context, Debug.GetSourceLoc()
                     + "=== sqlExpenditure.CheckNumber is null");
            else
               Console.WriteLine (context, Debug.GetSourceLoc()
                     + "=== sqlExpenditure.CheckNumber="
                     + sqlexpenditure.CheckNumber.Text + ".");
         }
         sqltransaction.CheckNumber.AssignIfDifferent (sqlexpenditure.CheckNumber.Text,
               ref flgupdate);
         sqltransaction.Date.AssignIfDifferent(
               sqlexpenditure.ExpenditureDate.Data, ref flgupdate);
         sqltransaction.Memo.AssignIfDifferent(
               sqlexpenditure.Description.Text, ref flgupdate);

         // The payee name is built from the payee owner's company, first and last names, then
         // trimmed. An empty company with Ann and Lee gives Ann Lee. Company Acme with both names
         // empty gives Acme.
         string strname = sqlpayeeowner.CompanyName.Text + " "
               + sqlpayeeowner.FirstName.Text + " "
               + sqlpayeeowner.LastName.Text;
         strname = strname.Trim();
         Console.WriteLine (context, Debug.GetSourceLoc()
               + "=== strname=" + strname + ".");
         sqltransaction.Payee.AssignIfDifferent_Truncate(
               strname, ref flgupdate);
         Console.WriteLine (context, Debug.GetSourceLoc()
               + "=== sqltransaction.Payee.text="
               + sqltransaction.Payee.Text + ".");
         // Memo payments get the MEMO: prefix, zero amount and the cleared flag. Other payments
         // end with an empty memo and the expenditure amount, and their cleared flag is left as
         // stored.
         if (sqlexpenditure.FECMemoFlag.Data)
         {
            sqltransaction.Memo.AssignIfDifferent("MEMO:"
                  + sqlexpenditure.Description.Text, ref flgupdate);
            sqltransaction.PaymentAmount.AssignIfDifferent(0.0M,
                  ref flgupdate);
            sqltransaction.Cleared.AssignIfDifferent (true, ref flgupdate);
         }
         else
         {
            sqltransaction.Memo.AssignIfDifferent("",
                  ref flgupdate);
            sqltransaction.PaymentAmount.AssignIfDifferent(
                  sqlexpenditure.Amount.Data, ref flgupdate);
         }

         // The payment method id is copied as the transaction type as is, without the mapping in
         // CreateTransaction.
         sqltransaction.TransactionTypeId.AssignIfDifferent(
               sqlexpenditure.PaymentMethodTypeId.Data,
               ref flgupdate);

         if (flgupdate)
            sqltransaction.SqlUpdate (sqlconn, sqltransaction.TransactionId.Data);
      }

      /// <summary>
      /// Brings the existing offset deposit in line with the expenditure the same way, writing only
      /// on change, and returns its id. The deposit account is the invoice payee's account, and the
      /// account type comes from the paying account.
      /// </summary>
      public int UpdateTransaction_CreditCardOffset (ExtCore_SqlConn sqlconn)
      {
         bool flgupdate = false;
         TrlCore_SqlTable_Account sqlaccountcc =
               new TrlCore_SqlTable_Account(context);
         sqlaccountcc.SelectColumn(sqlaccountcc.AccountTypeId);
         sqlaccountcc.SqlRead (sqlconn,
               sqlexpenditure.PaymentAccountId.Data);

         TrlCore_SqlTable_Transaction sqltransaction =
               new TrlCore_SqlTable_Transaction(context);
         sqltransaction.SelectColumn(sqltransaction.AccountFecTypeId);
         sqltransaction.SelectColumn(sqltransaction.AccountId);
         sqltransaction.SelectColumn(sqltransaction.CheckNumber);
         sqltransaction.SelectColumn(sqltransaction.Date);
         sqltransaction.SelectColumn(sqltransaction.DepositAmount);
         sqltransaction.SelectColumn(sqltransaction.Memo);
         sqltransaction.SelectColumn(sqltransaction.TransactionId);
         sqltransaction.SelectColumn(sqltransaction.TransactionTypeId);
         sqltransaction.SqlRead (sqlconn,
               sqlexpenditure.CreditCardTransactionId.Data);
         if (context.global.Developer)
         {
            if (sqlexpenditure.CheckNumber.NullValue_Actual)
               Console.WriteLine (context, Debug.GetSourceLoc()
                     + "=== sqlExpenditure.CheckNumber is null");
            else
               Console.WriteLine (context, Debug.GetSourceLoc()
                     + "=== sqlExpenditure.CheckNumber="
                     + sqlexpenditure.CheckNumber.Text + ".");
         }
         sqltransaction.CheckNumber.AssignIfDifferent (
               sqlexpenditure.CheckNumber.Text, ref flgupdate);
         sqltransaction.TransactionTypeId.AssignIfDifferent(3, ref flgupdate); // "Deposit");
         sqltransaction.AccountId.AssignIfDifferent(
               sqlinvoiceowner.sqlpayee.AccountId.Data, ref flgupdate);
         sqltransaction.AccountFecTypeId.AssignIfDifferent(
               sqlaccountcc.AccountTypeId.Data, ref flgupdate);
         sqltransaction.Date.AssignIfDifferent(
               sqlexpenditure.ExpenditureDate.Data, ref flgupdate);
         sqltransaction.DepositAmount.AssignIfDifferent(
               sqlexpenditure.Amount.Data, ref flgupdate);
         sqltransaction.Memo.AssignIfDifferent(
               "Credit Card Payment Off set", ref flgupdate);
         if (flgupdate)
            sqltransaction.SqlUpdate (sqlconn,
                  sqltransaction.TransactionId.Data);

         return sqltransaction.TransactionId.Data;
      }

      /// <summary>
      /// Returns 1 at the first failing check, and 0 when all pass. If focus never left the check
      /// number box, the leave logic runs first and 0 is returned without the other checks.
      /// Otherwise the date must be set and, if changed, pass the disbursement date validator; a
      /// bank account must be selected; and a memo payment needs a memo payee.
      /// </summary>
      public override int Validate()
      {
         if (!CheckNumberLeaveProcessed)
         {
            OnLeave_CheckNumber (null, null);
            CheckNumberLeaveProcessed = true;
            return 0;
         }

         if (!ctlExpenditureDate.Checked)
         {
            ExtDesk_Util.DisplayError ("Please enter an expenditure date.");
            return 1;
         }

         if (ctlExpenditureDate.Modified)
         {
            int intresult;

            intresult = TrlDesk_Validator.ValidateDisbursementDate (context,
                  this, ctlExpenditureDate);
            if (intresult != 0)
            {
               ctlExpenditureDate.Focus();
               return 1;
            }
         }

         if (ctlBankAccount.SelectedIndex == -1)
         {
            ExtDesk_Util.DisplayError ("Please select a bank account.");
            return 1;
         }

         if (ctlFecMemoFlag.Checked)
         {
            if (ctlMemoPayee.SelectedIndex == -1)
            {
               ExtDesk_Util.DisplayError ("Please select a payee to associate with this memo record.");
               return 1;
            }
         }

         return 0;
      }

      public override void VerifyParameters()
      {
      }
   }
}
