/*
 * Drives a form card for entering, editing and deleting one payment on a parent loan held in
 * sqlloanowner. Read loads the payment row by id, or marks the card as a new record when the id is
 * 0. PrepareControls builds the bound controls and fills the transaction type and bank account
 * lists. PrepareControlsAfterBind applies defaults for new records and wires the handlers that
 * keep SetEnableState current. After Validate passes, each insert, update or delete calls
 * UpdateLoan on the same connection; it recomputes the loan balance from every payment on that
 * loan, then copies the result into sqlloanowner.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
	public class TrlDesk_Card_Loan_Payment_NewLogic : TrlDesk_Panel_Card
	{
		/// <summary>
		/// When checked, the entry is a memo: principal and interest are zeroed and disabled, and
		/// the transaction type, check number and account controls are disabled.
		/// </summary>
		public ExtDesk_CheckBox ctlFecMemo;
		public ExtDesk_ComboBox ctlAccount;
		public ExtDesk_ComboBox ctlPaymentExpenditureType;
		ExtDesk_DateTimePicker ctlDate;
		public ExtDesk_DecimalBox ctlAmount;
		public ExtDesk_DecimalBox ctlPrincipal;
		public ExtDesk_DecimalBox ctlInterest;
		public ExtDesk_DecimalBox ctlForgiven;
		public ExtDesk_TextBox ctlCheckNumber;
		public ExtDesk_TextBox ctlDescription;
		public ExtDesk_TextBox ctlMemoText;

		public TrlCore_SqlTable_Account sqlaccount;
		public TrlCore_SqlTable_LoanPayment sqlloanpayment;
		/// <summary>
		/// Parent loan; it must be set before saving, because Insert_Before copies its LoanId into
		/// new payments and each save or delete refreshes its in-memory Balance.
		/// </summary>
		public TrlCore_SqlTable_Loan sqlloanowner;
		TrlCore_SqlTable_Transaction sqltransaction;
		public TrlCore_SqlTable_TransactionType sqltransactiontype;

		public TrlDesk_Card_Loan_Payment_NewLogic(TrlCore_Context context, ExtDesk_Panel_Form panelformCreator) : base(context, panelformCreator)
		{
			this.sqlaccount = new TrlCore_SqlTable_Account(context, true);
			this.sqlloanpayment = new TrlCore_SqlTable_LoanPayment(context);
			this.sqltransaction = new TrlCore_SqlTable_Transaction(context, true);
			this.sqltransactiontype = new TrlCore_SqlTable_TransactionType(context, true);

			this.WindowId = 52059;
			this.WindowPreferenceVersion = 1;
			this.ShowDeleteButton = true;
			this.sqltable = sqlloanpayment;									/* identify primary database table  		*/
		}

		public override void ActionDelete()
		{
			DialogResult drResult;
			ExtCore_SqlConn sqlconn = null;

 			// Any answer other than OK returns before a connection or transaction is opened.
 			drResult = ExtDesk_MessageBox.VerifyIntent(this, "If this payment has been reported, you will want to use the return check function rather than the delete/void function!  Do you wish to continue with the delete/void operation?");
			if (drResult != DialogResult.OK) return;

			decimal decBalance, decPaymentTotal, decPrincipalTotal, decInterestTotal, decForgiven;
			TrlCore_SqlTable_Loan sqlloan = new TrlCore_SqlTable_Loan(context);

			sqlloan.SelectColumn(sqlloan.LoanId);
			sqlloan.SelectColumn(sqlloan.Balance);

			try
			{
				// The delete, the loan recompute and the signal all pass sqlconn, so they run
				// inside this one audited transaction, which CommitAuditTran ends.
				sqlloanpayment.BeginAuditTran(ref sqlconn, sqlloanpayment.TableId, sqlloanpayment.LoanPaymentId.Data,
				 	"Loan Payment Deleted: " + sqlloanpayment.GetDescription());

				/* delete the actual record */

				sqlloanpayment.SqlDelete(sqlconn, sqlloanpayment.LoanPaymentId.Data);	/* delete payment itself 			*/

				// Runs after the delete, so the removed payment is no longer among the rows
				// UpdateLoan loads; on a 1000 loan with principal payments of 200 and 300,
				// deleting the 300 payment leaves a balance of 800.
				UpdateLoan(sqlconn, out decBalance, out decPaymentTotal, out decPrincipalTotal, out decInterestTotal, out decForgiven);

				sqlloanowner.Balance.Data = decBalance;
				// UpdateLoan has already written the balance to the database, so the copied value
				// is not flagged as an unsaved edit of the owner record.
				sqlloanowner.Balance.Modified = false;

				sqlloanowner.TotalPayments.Data = decPaymentTotal;

				SignalRecordDeleted(sqlconn, sqlloanpayment, null);

 				sqlloanpayment.CommitAuditTran(ref sqlconn);

				// Runs only after a successful commit; on an exception, control goes to the catch
				// instead and the card stays open.
				DeleteRowsInRelatedLists();				/* delete rows in associated lists  */
				ReturnToParentForm(DialogResult.OK);
			}
 			catch (Exception e)
			{
				// A lost connection during shutdown is rethrown; any other error is reported and
				// the card remains open.
				if (context.global.ShutdownRequested_UnableToReconnect) throw;
				ExtCore_Util.ProcessException_Core(context, e);
			}
		}

		/// <summary>
		/// Runs on the insert's connection after the new row is written, so UpdateLoan counts the
		/// new payment in the balance.
		/// </summary>
		public override void Insert_After(ExtCore_SqlConn sqlconn)
		{
			decimal decBalance, decAmountTotal, decPrincipalTotal, decInterestTotal, decForgiven;

			UpdateLoan(sqlconn, out decBalance, out decAmountTotal, out decPrincipalTotal, out decInterestTotal, out decForgiven);

			sqlloanowner.Balance.Data = decBalance;
			sqlloanowner.Balance.Modified = false;

			SignalRecordCreated(sqlconn, sqlloanpayment, null);
		}

		public override void Insert_Before(ExtCore_SqlConn sqlconn)
		{
			/*******************************************************/
			/* This routine is called after all data is validated, */
			/* all displayed information is bound to the data      */
			/* table fields, and just before the data is actually  */
			/* written to the database for a newly-added record.   */
			/*******************************************************/

			sqlloanpayment.LoanId.Data = sqlloanowner.LoanId.Data;
		}

		/// <summary>
		/// Checking the box clears principal and interest, because memo entries use only the amount
		/// paid or the principal forgiven. Unchecking it clears forgiven, because UpdateLoan
		/// ignores forgiven on regular entries.
		/// </summary>
		public void OnCheckedChanged_FecMemo(Object sender, EventArgs evArgs)
		{
			if (ctlFecMemo.Checked)
			{
				ctlPrincipal.AssignIfDifferent(0);
				ctlInterest.AssignIfDifferent(0);
			}
			else
			{
				ctlForgiven.AssignIfDifferent(0);
			}

			SetEnableState();
		}

		public void OnLeave_Amount(Object sender, EventArgs evArgs)
		{
			SetEnableState();
		}

		public void OnLeave_Forgiven(Object sender, EventArgs evArgs)
		{
			if (ctlForgiven.Data != 0)
			{
				// A nonzero forgiven value forces memo mode; the box is set without firing events,
				// so OnCheckedChanged_FecMemo does not also run and zero the other fields.
				if (!ctlFecMemo.Checked) ctlFecMemo.AssignWithoutFiringEvents(true);
			}

			SetEnableState();
		}

		public void OnTextChanged_Amount(Object sender, EventArgs evArgs)
		{
			SetEnableState();
		}

		/// <summary>
		/// Loads every account and adds one item per row, labeled bank name and account name and
		/// keyed by AccountId; ctlAccount must already exist.
		/// </summary>
		public void Prepare_BankAccounts()
		{
			sqlaccount.SqlLoad(null);

			for (int iRow = 0; iRow < sqlaccount.dtable.Rows.Count; iRow++)
			{
				sqlaccount.GetData(iRow);
				this.ctlAccount.Add(sqlaccount.BankName.Text + " - " + sqlaccount.AccountName.Text, sqlaccount.AccountId.Data);
			}
		}

		public void Prepare_TransactionTypes()
		{
			sqltransactiontype.SqlLoad(null);

			for (int iRow = 0; iRow < sqltransactiontype.dtable.Rows.Count; iRow++)
			{
				sqltransactiontype.GetData(iRow);

				// Only the listed type ids are offered; all other types are skipped by the default
				// branch.
				switch (sqltransactiontype.TransactionTypeId.Data)
				{
					default:
						break;

					case 2: /*Check Payment*/
					case 4: /*ACH Reciept*/
					case 6: /*Wire Receipt*/
					case 8: /*Marketing Transfer*/
					case 10: /*Deposit*/
 						this.ctlPaymentExpenditureType.Add(sqltransactiontype.TransactionType.Text, sqltransactiontype.TransactionTypeId.Data);
						break;
				}
			}
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			if (!CreateNewFlag)
			{
				// An existing payment dated outside the active disbursement period is shown
				// read-only and cannot be deleted.
				if (!context.global.sqlcommitteeLogon.IsDateWithinActiveDisbursementPeriod(sqlloanpayment.Date.Data))
				{
	                layout.DisplayOnly = true;
					DisableDeleteButton();
				}
			}

			layout.EventHandler_Activity = ActionActivity;

			layout.OpenColumn();
			layout.y += 4;
			layout.x += 4;

			ExtDesk_GroupBox sectionfields = layout.OpenGroup("Loan Payment");

			ctlDate = (ExtDesk_DateTimePicker)layout.CreateDateTimePicker("Date", 110, sqlloanpayment.Date);
        	ctlDate.ShowCheckBox = false;
			// Restricts the selectable dates to the disbursement period that contains the
			// payment's date.
			SetDateBoundsForDisbursementPeriod(ctlDate, sqlloanpayment.Date.Data);
			
			ctlAmount = layout.CreateDecimalBox("Amount Paid", 110, sqlloanpayment.AmountTotal, 2);
			ctlPrincipal = layout.CreateDecimalBox("Principal", 110, sqlloanpayment.AmountPrincipal, 2);
			ctlInterest = layout.CreateDecimalBox("Interest", 110, sqlloanpayment.AmountInterest, 2);
			ctlForgiven = layout.CreateDecimalBox("Principal Forgiven", 110, sqlloanpayment.PrincipalForgiven, 2);

			ctlDescription = layout.CreateTextBox("Description", 200, sqlloanpayment.Description, true, 0, 0);
			ctlMemoText = layout.CreateTextBox("Memo", 200, sqlloanpayment.MemoText, true, 0, 0);
			ctlFecMemo = layout.CreateCheckBox("FEC Memo", 200, sqlloanpayment.FECMemoFlag);

			ctlPaymentExpenditureType = layout.CreateComboBox("Transaction Type", 200, 200, sqlloanpayment.TransactionTypeId);
			Prepare_TransactionTypes();
			ctlCheckNumber = layout.CreateTextBox("Check Number", 110, sqlloanpayment.CheckNumber, true, 0, 0);

			ctlAccount = layout.CreateComboBox("Bank Account", 200, 200, sqlloanpayment.PaymentAccountId);
			Prepare_BankAccounts();
			ctlAccount.AutoSizeDropDownWidth();

			layout.CloseGroup();
			layout.CloseColumn();

			// Users without financial update rights see every field in the group as read-only.
			if (!context.global.AllowUpdate_Financial) sectionfields.SetReadOnly(true);

			if (CreateNewFlag) this.Text = "Create New Loan Payment";
			else this.Text = "[" + sqlloanpayment.LoanPaymentId.Data.ToString() + "] Loan Payment";
		}

		protected override void PrepareControlsAfterBind()
		{
			TrlCore_SqlTable_Committee sqlcommittee = context.global.GetLogonCommittee();

			if (CreateNewFlag)
			{
				this.ctlPaymentExpenditureType.SetIndex_Id(2);	/* default to "check" type */

				// The committee's own account is selected when one is set; otherwise the first
				// listed account is used, if any exist.
				if (sqlcommittee.AccountId.Data != 0)
 				{
					this.ctlAccount.SetIndex_Id(sqlcommittee.AccountId.Data);
				}
				else
				{
					if (this.ctlAccount.Items.Count > 0) this.ctlAccount.SelectedIndex = 0;
				}

				this.ctlDescription.Assign("Repay Loan");

				// Marks the new record's defaults as changed, then refreshes the button state so
				// the record can be saved without further edits.
				BoundControlsUpdated = true;
				SetControlButtonsEnableState();
			}

			// Handlers are attached only after the defaults above are assigned, so the assignments
			// do not trigger them; SetEnableState then sets the starting state.
			this.ctlFecMemo.RegisterCheckedChanged(new EventHandler(this.OnCheckedChanged_FecMemo));
			this.ctlAmount.RegisterTextChanged(new EventHandler(this.OnTextChanged_Amount));
			this.ctlAmount.RegisterLeave(new EventHandler(this.OnLeave_Amount));
			this.ctlForgiven.RegisterLeave(new EventHandler(this.OnLeave_Forgiven));

			SetEnableState();
		}

		/// <summary>
		/// Returns 0 on success or for a new record (id 0), and 1 after showing a message when no
		/// row matches. A returned row with a different id throws. The column selection and
		/// CreateDataTable run in both paths, so the bound table exists for new records too.
		/// </summary>
		public override int Read(int intId)
		{
			int iRetCode;

			sqlloanpayment.SelectColumn(sqlloanpayment.LoanId);
			sqlloanpayment.SelectColumn(sqlloanpayment.LoanPaymentId);
			sqlloanpayment.SelectColumn(sqlloanpayment.Date);
			sqlloanpayment.SelectColumn(sqlloanpayment.AmountTotal);
			sqlloanpayment.SelectColumn(sqlloanpayment.PrincipalForgiven);
			sqlloanpayment.SelectColumn(sqlloanpayment.AmountPrincipal);
			sqlloanpayment.SelectColumn(sqlloanpayment.AmountInterest);
			sqlloanpayment.SelectColumn(sqlloanpayment.CheckNumber);
			sqlloanpayment.SelectColumn(sqlloanpayment.Description);
			sqlloanpayment.SelectColumn(sqlloanpayment.MemoText);
			sqlloanpayment.SelectColumn(sqlloanpayment.FECMemoFlag);
			sqlloanpayment.SelectColumn(sqlloanpayment.TransactionTypeId);
  			sqlloanpayment.SelectColumn(sqlloanpayment.PaymentAccountId);

			sqlloanpayment.CreateDataTable();

			if (intId == 0)
			{
				CreateNewFlag = true;
				RefreshPeriodSettings();
				return 0;
			}

			SqlGroupOpen();
			ExtCore_SqlParm parmLoanPaymentId = SqlGroupAddParm_Integer(intId);
			SqlGroupRead(sqlloanpayment, sqlloanpayment.SelectID_New(parmLoanPaymentId));
			SqlGroupClose();

			iRetCode = 0;

            if (sqlloanpayment.dtable.Rows.Count == 0)
            {
                MessageBox.Show("Loan Payment " + intId.ToString() + " for Loan " + sqlloanowner.LoanId.Data.ToString() + " not found.");
                return 1;
            }

			// Records which row this card edits for later update and delete calls.
			sqlloanpayment.RecordID = sqlloanpayment.LoanPaymentId.Data;

			if (sqlloanpayment.LoanPaymentId.Data != intId) throw new ExtCore_Exception("id mismatch");

			return iRetCode;
		}

		/// <summary>
		/// Keeps amount paid and principal forgiven mutually exclusive. While amount is 0,
		/// principal and interest are off and forgiven is on; amount stays editable only while
		/// forgiven is also 0. Once amount is nonzero, forgiven is off, and principal and interest
		/// are on unless memo is checked.
		/// </summary>
		public void SetEnableState()
		{
			if (ctlAmount.Data == 0)
			{
				ctlPrincipal.Enabled = false;
				ctlInterest.Enabled = false;
				ctlForgiven.Enabled = true;

				if (ctlForgiven.Data == 0) ctlAmount.Enabled = true;
				else ctlAmount.Enabled = false;
			}
			else
			{
				if (ctlFecMemo.Checked)
				{
					ctlPrincipal.Enabled = false;
					ctlInterest.Enabled = false;
				}
				else
				{
					ctlPrincipal.Enabled = true;
					ctlInterest.Enabled = true;
				}

				ctlForgiven.Enabled = false;
			}

			if (ctlFecMemo.Checked)
			{
				ctlPaymentExpenditureType.Enabled = false;
				ctlCheckNumber.Enabled = false;
				ctlAccount.Enabled = false;
			}
			else
			{
				ctlPaymentExpenditureType.Enabled = true;
				ctlCheckNumber.Enabled = true;
				ctlAccount.Enabled = true;
			}
		}

		/// <summary>
		/// Walks the rows in sqlloanpayment's view, starting from the loan amount. Both principal
		/// and forgiven are subtracted from every row, whether or not it is a memo; for example,
		/// 1000 minus rows of 200 principal and 50 forgiven gives 750.
		/// </summary>
		public void SetTotals(out decimal decBalance, out decimal decInterestTotal, out decimal decPrincipalTotal, out decimal decForgiven)

		{
			decBalance = sqlloanowner.Amount.Data;
			decInterestTotal = 0;
			decPrincipalTotal = 0;
			decForgiven = 0;

			for (int iRow = 0; iRow < sqlloanpayment.ViewRowCount; iRow++)
			{
				sqlloanpayment.GetDataThruView(iRow);

				decBalance -= sqlloanpayment.AmountPrincipal.Data;
				decBalance -= sqlloanpayment.PrincipalForgiven.Data;

				decInterestTotal += sqlloanpayment.AmountInterest.Data;
				decPrincipalTotal += sqlloanpayment.AmountPrincipal.Data;
				decForgiven += sqlloanpayment.PrincipalForgiven.Data;
			}
		}

        /// <summary>
        /// Same recompute as Insert_After, run after the edited row has been written.
        /// </summary>
        public override void Update_After(ExtCore_SqlConn sqlconn)
		{
			decimal decBalance, decAmountTotal, decPrincipalTotal, decInterestTotal, decForgiven;

			UpdateLoan(sqlconn, out decBalance, out decAmountTotal, out decPrincipalTotal, out decInterestTotal, out decForgiven);

			sqlloanowner.Balance.Data = decBalance;
			sqlloanowner.Balance.Modified = false;

			SignalRecordUpdated(sqlconn, sqlloanpayment, null);
		}

		public override void Update_BeforeBindUpdate()
		{
			// A new record's default date is marked as modified, so Validate checks it against the
			// disbursement period.
			if (CreateNewFlag) ctlDate.Modified = true;
		}

		/// <summary>
		/// Reads the loan and all its payments on the caller's connection, so rows written earlier
		/// in the same transaction are included. Memo rows reduce the balance by their forgiven
		/// amount only. Other rows reduce it by principal and add to the paid, principal and
		/// interest totals. Example: a 1000 loan, a regular payment of 250 (200 principal, 50
		/// interest) and a memo forgiving 100 gives balance 700, paid 250, principal 200, interest
		/// 50, forgiven 100.
		/// </summary>
		public void UpdateLoan(ExtCore_SqlConn sqlconn,
			out decimal decBalance, out decimal decPaymentTotal, out decimal decPrincipalTotal,
			out decimal decInterestTotal, out decimal decForgiven)
		{
			int iRow;
			bool blChanged;

			TrlCore_SqlTable_Loan sqlloan = new TrlCore_SqlTable_Loan(context);

			sqlloan.SelectColumn(sqlloan.LoanId);
			sqlloan.SelectColumn(sqlloan.Amount);
			sqlloan.SelectColumn(sqlloan.Balance);
			sqlloan.SelectColumn(sqlloan.FECMemoFlag);

			sqlloan.SqlRead(sqlconn, sqlloanpayment.LoanId.Data);

			TrlCore_SqlTable_LoanPayment sqlpayment = new TrlCore_SqlTable_LoanPayment(context);

			sqlpayment.SelectColumn(sqlpayment.LoanPaymentId);
			sqlpayment.SelectColumn(sqlpayment.AmountTotal);
			sqlpayment.SelectColumn(sqlpayment.AmountPrincipal);
			sqlpayment.SelectColumn(sqlpayment.AmountInterest);
			sqlpayment.SelectColumn(sqlpayment.PrincipalForgiven);
			sqlpayment.SelectColumn(sqlpayment.FECMemoFlag);

			sqlpayment.AltWhere(sqlpayment.LoanId, "=", sqlloanpayment.LoanId.Data);

			sqlpayment.SqlLoad(sqlconn);

			decBalance = sqlloan.Amount.Data;
			decPaymentTotal = 0;
			decPrincipalTotal = 0;
			decInterestTotal = 0;
			decForgiven = 0;

			for (iRow = 0; iRow < sqlpayment.dtable.Rows.Count; iRow++)
			{
				sqlpayment.GetData(iRow);

				if (sqlpayment.FECMemoFlag.Data)
				{
					decBalance -= sqlpayment.PrincipalForgiven.Data;
					decForgiven += sqlpayment.PrincipalForgiven.Data;
				}
				else
				{
					decBalance -= sqlpayment.AmountPrincipal.Data;
					decPaymentTotal += sqlpayment.AmountTotal.Data;
					decPrincipalTotal += sqlpayment.AmountPrincipal.Data;
					decInterestTotal += sqlpayment.AmountInterest.Data;
				}
			}

			// A loan flagged as a memo always ends with a zero balance, whatever its payments are.
			if (sqlloan.FECMemoFlag.Data) decBalance = 0;

			blChanged = false;
			sqlloan.Balance.AssignIfDifferent(decBalance, ref blChanged);

			// The loan row is written only when the balance actually changed, which avoids an
			// extra update when it already matches.
			if (blChanged) sqlloan.SqlUpdate(sqlconn, sqlloan.LoanId.Data);
		}

		public override int Validate()
		{
			/*****************************************************/
			/* This routine is called whenever an attempt is     */
			/* made to update or insert a new row into the db.   */
			/* Each card that is being used to manage data       */
			/* should expect this to be called, and validates    */
			/* all fields on the screen to make sure they are    */
			/* acceptable, and displays the appropriate error    */
			/* messages when the validation fails.  Be sure      */
			/* to check CreateNewFlag to determine if validation */
			/* should be ignored on fields that are not bound    */
			/* to the database since a new row is being added    */
			/* and all unbound fields may be null as a result     */
			/* of not being initialized.                         */
			/*****************************************************/

			if (ctlDate.Modified)
			{
				// Only a changed date is checked; on failure the date gets focus and 1 is
				// returned, so the save stops.
				if (TrlDesk_Validator.ValidateDisbursementDate(context, this, ctlDate) != 0)
				{
					ctlDate.Focus();
					return 1;
				}
			}

			if (ctlFecMemo.Checked)
			{
				// Memo entries need exactly one of amount paid or forgiven to be nonzero: both
				// zero fails here, and both nonzero fails next.
				if ((ctlAmount.Data == 0) && (ctlForgiven.Data == 0))
				{
					ExtDesk_Util.DisplayError(this, "Please enter either an amount paid value or a principal forgiven value.  The principal and interest values are all ignored on memo entries.");
					return 1;
				}

				if ((ctlAmount.Data != 0) && (ctlForgiven.Data != 0))
				{
					ExtDesk_Util.DisplayError(this, "Please enter either an amount paid value or a principal forgiven value, but not both.");
					return 1;
				}
			}
			else
			{
				if ((ctlAmount.Data == 0) && (ctlForgiven.Data == 0))
				{
					ExtDesk_Util.DisplayError(this, "Please enter a valid amount paid or principal forgiven value.");
					return 1;
				}

				// The match must be exact; 150 paid with 100 principal and 50 interest passes,
				// while 150 with 100 and 40 fails. A forgiven-only entry with amount 0 passes only
				// when principal and interest are both 0.
				if (ctlAmount.Data != (ctlInterest.Data + ctlPrincipal.Data))
				{
					ExtDesk_Util.DisplayError(this, "The principal and interest total does not equal the amount paid.  Please correct the entered values.");
					return 1;
				}
			}

			return 0;
		}
	}
}
