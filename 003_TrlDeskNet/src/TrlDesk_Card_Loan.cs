/*
 * Edits one loan record in a desktop card. Read selects the loan's columns and builds the payment
 * and guarantor grid units. For an existing id it also reads the loan, its payments and its
 * guarantors in one grouped read. PrepareControls lays out fields bound to sqlloan columns and
 * adds a tab page for each grid unit; since those units are created in Read, Read has to run
 * first. When a grid reports a created, updated or deleted row, a handler recomputes the derived
 * loan values, writes the loan row only if one changed, signals listeners and then syncs a
 * transaction row for every payment.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using ExtCore;
using ExtDeskNet;
using FecDisclosure;
using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{
	/// <summary>
	/// Loan card built on the shared panel card; sqlloan is the record being edited, and the two
	/// grid units feed payment and guarantor changes back through the OnPayment and OnGuarantor
	/// handlers.
	/// </summary>
	public class TrlDesk_Card_Loan : TrlDesk_Panel_Card
	{
		ExtDesk_CheckBox                                                 ctlBankLoan;
		ExtDesk_CheckBox                                                 ctlFECMemo;
		ExtDesk_CheckBox                                                 ctlGuarantors { get; set; }
		ExtDesk_ComboBox                                                 ctlCommittee;
		ExtDesk_ComboBox                                                 ctlElection;
		ExtDesk_DateTimePicker                                           ctlDateDue;
		ExtDesk_DateTimePicker                                           ctlDateLoan;
		/// <summary>
		/// These five boxes are public and bound in PrepareControls; all but Amount are disabled
		/// there because their values come from payments rather than typing.
		/// </summary>
		public ExtDesk_DecimalBox                                        ctlAmount;
		public ExtDesk_DecimalBox                                        ctlInterestPaid;
		public ExtDesk_DecimalBox                                        ctlPrincipalPaid;
		public ExtDesk_DecimalBox                                        ctlPrincipalForgiven;
		public ExtDesk_DecimalBox                                        ctlBalance;
		ExtDesk_DecimalBox                                               ctlInterestRate;
		ExtDesk_TextBox                                                  ctlCheckNumber;
		ExtDesk_TextBox                                                  ctlDescription;
		ExtDesk_TextBox                                                  ctlLoanNumber;
		ExtDesk_TextBox                                                  ctlMemo;
		ExtDesk_Button                                                   ButtonBankLoan;
		public ExtDesk_Button                                            ButtonLoanPayment;
		public ExtDesk_TabPage                                           TabpageLoanPayment;
		public ExtDesk_TabPage                                           TabpageGuarantors;
		/// <summary>
		/// Scratch transaction row reused by Update_Transactions for every payment it inserts or
		/// updates.
		/// </summary>
		TrlCore_SqlTable_Transaction                                     sqltransaction;

		public string                                                    StrLoanGuarantorFirstName;
		public string                                                    StrLoanGuarantorLastName;
		/// <summary>
		/// The shown code only creates this table's data table in Read and never reads or binds it.
		/// </summary>
		public TrlCore_SqlTable_Loan                                     sqlloancaller;
		/// <summary>
		/// The loan row this card edits; Read hands the same object to both grid units as their
		/// sqlloanowner, so they share its values.
		/// </summary>
		public TrlCore_SqlTable_Loan                                     sqlloan;
		/// <summary>
		/// The constructor's instance is replaced in Read by the table the guarantor grid unit
		/// owns, which is what OnGuarantorUpdated compares against.
		/// </summary>
		public TrlCore_SqlTable_LoanGuarantee                            sqlloanguarantors;
		/// <summary>
		/// The constructor's instance is replaced in Read by the table the payment grid unit owns;
		/// OnPaymentUpdated and SetTotals rely on that shared table.
		/// </summary>
		public TrlCore_SqlTable_LoanPayment                              sqlloanpayment;
		/// <summary>
		/// Never assigned here, so the caller must set it; Insert_Before copies its LenderId into a
		/// new loan, and both grid units receive it.
		/// </summary>
		public TrlCore_SqlTable_Lender                                   sqllenderowner;
		public TrlDesk_Card_Lender                                       FormCardLender;
		/// <summary>
		/// Replaced with a new payment card each time OnClickLoanPayment runs.
		/// </summary>
		public TrlDesk_Card_Loan_Payment                                 FormCardLoanPayment;
		public TrlDesk_DataGridUnit_LoanPayment                          DatagridunitLoanPayment;
		public TrlDesk_DataGridUnit_LoanGuarantor                         DatagridunitLoanGuarantor;

		/// <summary>
		/// Creates the table objects and sets the window settings and size; the guarantor and
		/// payment tables made here are swapped for the grid units' own tables during Read.
		/// </summary>
		public TrlDesk_Card_Loan(TrlCore_Context context, ExtDesk_Panel_Form panelformCreator)
      : base(context, panelformCreator)
		{
			sqlloancaller = new TrlCore_SqlTable_Loan(context);
			sqlloan = new TrlCore_SqlTable_Loan(context);
			sqlloanguarantors = new TrlCore_SqlTable_LoanGuarantee(context);
			sqlloanpayment = new TrlCore_SqlTable_LoanPayment(context);
			sqltransaction = new TrlCore_SqlTable_Transaction(context, true);

			WindowId = 52055;
			WindowPreferenceVersion = 1;
			IncludeTabControl = true;

			ShowDeleteButton = true;
			// Makes the loan table the card's main table.
			sqltable = sqlloan;

			TreeNodeImage = ExtDesk_Icon.cash_16;

			Width = 780;
			Height = 520;
		}

		/// <summary>
		/// Builds the Guarantors tab around the grid unit made in Read and registers the three
		/// change callbacks, so each guarantor change recomputes the loan's guarantor flag.
		/// </summary>
		public void CreatePage_Guarantors()
		{
			DatagridunitLoanGuarantor.SetCaptionWithCount("Loan Guarantors");
			DatagridunitLoanGuarantor.PrepareSummaryGrid_Refresh();

			TabpageGuarantors = CreateTabPage("Guarantors");

			DatagridunitLoanGuarantor.RegisterRecordCreated(OnGuarantorCreated);
			DatagridunitLoanGuarantor.RegisterRecordUpdated(OnGuarantorUpdated);
			DatagridunitLoanGuarantor.RegisterRecordDeleted(OnGuarantorDeleted);
			TabpageGuarantors.PlacePanel(DatagridunitLoanGuarantor);
		}

		/// <summary>
		/// Builds the Loan Payments tab the same way; its callbacks recompute the balance and
		/// payment totals and resync payment transactions.
		/// </summary>
		public void CreatePage_LoanPayment()
		{
			DatagridunitLoanPayment.SetCaptionWithCount("Loan Payments");
			DatagridunitLoanPayment.PrepareSummaryGrid_Refresh();
			TabpageLoanPayment = CreateTabPage("Loan Payments");

			DatagridunitLoanPayment.RegisterRecordCreated(OnPaymentCreated);
			DatagridunitLoanPayment.RegisterRecordUpdated(OnPaymentUpdated);
			DatagridunitLoanPayment.RegisterRecordDeleted(OnPaymentDeleted);
			TabpageLoanPayment.PlacePanel(DatagridunitLoanPayment);
		}

		/// <summary>
		/// RecordID 0 marks a brand-new loan, which takes its lender from the owning lender record;
		/// an existing loan keeps its stored lender.
		/// </summary>
		public override void Insert_Before(ExtCore_SqlConn sqlconn)
		{
			if (sqlloan.RecordID == 0)
			{
				sqlloan.LenderId.Data = sqllenderowner.LenderId.Data;
			}

			// Every insert stores 1 here, whatever value was loaded.
			sqlloan.AccountFecTypeId.Data = 1;
		}

		/// <summary>
		/// The Bank Loan button works only while the checkbox is ticked; PrepareControls sets the
		/// starting state from the stored BankLoan flag.
		/// </summary>
		public void OnCheckBankLoanChanged(object sender, EventArgs evArgs)
		{
			ButtonBankLoan.Enabled = ctlBankLoan.Checked;
		}

		/// <summary>
		/// A memo loan carries no balance; otherwise balance is amount minus principal paid, for
		/// example 5000 − 1200 = 3800. AssignIfDifferent leaves an equal value alone.
		/// </summary>
		public void OnCheckedChanged_FecMemo(object sender, EventArgs evArgs)
		{
			if (ctlFECMemo.Checked == true)
			{
				ctlBalance.AssignIfDifferent(decimal.Zero);
			}
			else
			{
				ctlBalance.AssignIfDifferent(ctlAmount.Data - ctlPrincipalPaid.Data);
			}
		}

		/// <summary>
		/// A negative LoanId is treated as a loan not yet saved, so the user is asked to save
		/// first. The collateral dialog is modal, so its resources are freed only after it closes.
		/// </summary>
		public void OnClickBankLoan(object sender, EventArgs evArgs)

		{
			int intLoanId = sqlloan.LoanId.Data;
			if (intLoanId < 0)
			{
				MessageBox.Show("Please click save before adding\nbank loan collateral data.");
				return;
			}

			TrlDesk_Compact_BankLoan miniCard = new TrlDesk_Compact_BankLoan(context, FormCardLender);
			miniCard.RecordID = sqlloan.LoanId.Data;
			miniCard.LaunchAsModalDialog();
			miniCard.FreeResources();
		} // OnClickBankLoan()

		/// <summary>
		/// Opens the guarantor card modally for a saved loan; a negative LoanId returns without any
		/// message.
		/// </summary>
		public void OnClickGuarantors(object sender, EventArgs evArgs)
		{
			try
			{
				if (sqlloan.LoanId.Data < 0)
				{
					return;
				}

				TrlDesk_Card_Loan_Guarantor formMiniCardLoanGuarantor = new TrlDesk_Card_Loan_Guarantor(context, FormCardLender);
				formMiniCardLoanGuarantor.RecordID = sqlloan.LoanId.Data;
				formMiniCardLoanGuarantor.FormCardLender = FormCardLender;
				formMiniCardLoanGuarantor.LaunchAsModalDialog(true);
			}
			catch (Exception e)
			{
				// When the application cannot reconnect and is shutting down, the exception is
				// rethrown; otherwise it goes to the shared handler and the card stays open.
				if (context.global.ShutdownRequested_UnableToReconnect)
				{
					throw;
				}
				ExtCore_Util.ProcessException_Core(context, e);
			}
		}//OnClickGuarantors()

		/// <summary>
		/// Unlike the bank loan dialog, the payment card opens as an MDI form and stays referenced
		/// in FormCardLoanPayment.
		/// </summary>
		public void OnClickLoanPayment(object sender, EventArgs evArgs)
		{

			try
			{
				if (sqlloan.LoanId.Data < 0)
				{
					return;
				}
				FormCardLoanPayment = new TrlDesk_Card_Loan_Payment(context, FormCardLender);

				FormCardLoanPayment.FormCardLender = FormCardLender;
				FormCardLoanPayment.RecordID = sqlloan.LoanId.Data;
				FormCardLoanPayment.LaunchAsMDIForm(true);
			}
			catch (Exception e)
			{
				if (context.global.ShutdownRequested_UnableToReconnect)
				{
					throw;
				}
				ExtCore_Util.ProcessException_Core(context, e);
			}
		}

		/// <summary>
		/// Creation and deletion both end in the same recompute; the extra table argument is not
		/// used and is passed on as null.
		/// </summary>
		public void OnGuarantorCreated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
		{
			OnGuarantorUpdated(sqlconn, sqltable, null);
		}

		public void OnGuarantorDeleted(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
		{
			OnGuarantorUpdated(sqlconn, sqltable, null);
		}

		/// <summary>
		/// Any table other than this card's guarantor table throws. The Guarantors flag becomes
		/// true when the guarantor view holds at least one row, and the loan is written to the
		/// database only when that flag actually changed.
		/// </summary>
		public void OnGuarantorUpdated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
		{
			if (sqltable != sqlloanguarantors)
			{
				throw new ExtCore_Exception(null);
			}

			bool flgCandidateGuarantor;
			SetGuarantorFlag(out flgCandidateGuarantor);
			bool flgUpdated = false;
			sqlloan.Guarantors.AssignIfDifferent(flgCandidateGuarantor, ref flgUpdated);
			if (flgUpdated)
				sqlloan.SqlUpdate(sqlconn, sqlloan.LoanId.Data);
			// Runs even when nothing was written, so listeners are signalled and payment
			// transactions resynced after every guarantor change.
			sqlloan.SetData();
			SignalRecordUpdated(sqlconn, sqlloan, null);
			Update_Transactions(sqlconn);
		}

		/// <summary>
		/// Gives the same result as OnCheckedChanged_FecMemo, but marks the card as modified only
		/// when the balance really changes. For example, amount 6000 and principal paid 1200 set
		/// the balance to 4800.
		/// </summary>
		public void OnLeaveLoanAmount(object sender, EventArgs evArgs)
		{
			if (ctlFECMemo.Checked == true)
			{
				if (ctlBalance.Data != 0)
				{
					ctlBalance.Assign(0);
					IndicateUpdateOccurred();
				}
			}
			else
			{
				decimal d = ctlAmount.Data - ctlPrincipalPaid.Data;
				if (ctlBalance.Data != d)
				{
					ctlBalance.Assign(d);
					IndicateUpdateOccurred();
				}
			}
		}

		public void OnPaymentCreated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
		{
			OnPaymentUpdated(sqlconn, sqltable, null);
		}

		public void OnPaymentDeleted(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
		{
			OnPaymentUpdated(sqlconn, sqltable, null);
		}

		/// <summary>
		/// Any table other than this card's payment table throws. SetTotals recomputes everything
		/// from the payment rows, and the five console lines log the results.
		/// </summary>
		public void OnPaymentUpdated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
		{
			if (sqltable != sqlloanpayment)
			{
				throw new ExtCore_Exception(null);
			}

			SetTotals(out decimal decBalance, out decimal decPaymentTotal, out decimal decInterestTotal, out decimal decPrincipalTotal, out decimal decForgiven);

			ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("OnPaymentUpdated") + "decPaymentTotal = " + decPaymentTotal.ToString("c"));
			ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("OnPaymentUpdated") + "decInterestTotal = " + decInterestTotal.ToString("c"));
			ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("OnPaymentUpdated") + "decPrincipalTotal = " + decPrincipalTotal.ToString("c"));
			ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("OnPaymentUpdated") + "decOtherTotal (forgiven) = " + decForgiven.ToString("c"));
			ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("OnPaymentUpdated") + "decBalance = " + decBalance.ToString("c"));

			bool flgUpdated = false;

			// Only a change in Balance triggers SqlUpdate; TotalPayments is assigned to the row
			// afterwards without starting a write of its own.
			sqlloan.Balance.AssignIfDifferent(decBalance, ref flgUpdated);
			if (flgUpdated)
				sqlloan.SqlUpdate(sqlconn, sqlloan.LoanId.Data);

			sqlloan.TotalPayments.AssignIfDifferent(decPaymentTotal);
			sqlloan.SetData();

			// Shows the new balance at once, because the balance box is disabled and cannot be
			// edited.
			ctlBalance.Data = decBalance;

			DatagridunitLoanPayment.sqlloanowner.TotalPayments.AssignIfDifferent(decPaymentTotal);
			DatagridunitLoanPayment.sqlloanowner.Balance.AssignIfDifferent(decBalance);
			DatagridunitLoanPayment.sqlloanowner.SetData();
			DatagridunitLoanPayment.PrepareSummaryGrid_Refresh();
			// The loan row has already been written here as needed, and both save buttons are
			// switched off once the payment change has been handled.
			Button_Save.Enabled = false;
			Button_SaveAndClose.Enabled = false;
			SignalRecordUpdated(sqlconn, sqlloan, null);
			Update_Transactions(sqlconn);
		}

		/// <summary>
		/// Titles the card, makes existing loans dated outside the active receipt period
		/// display-only with Delete disabled, builds the two-column Loan group and then adds the
		/// two grid tabs.
		/// </summary>
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			if (sqlloan.RecordID == 0)
			{
				Text = "New Loan";
			}
			else
			{
				Text = "Loan # " + sqlloan.LoanId.Data.ToString();
			}

			if (!CreateNewFlag)                                        // only if not new loan
			{
				if (!context.global.sqlcommitteeLogon.IsDateWithinActiveReceiptPeriod(sqlloan.Date.Data))
				{
					layout.DisplayOnly = true;
					DisableDeleteButton();
				}
			}

			layout.EventHandler_Activity = ActionActivity;

			layout.intLabelWidth = 140;

			ExtDesk_GroupBox groupbox = layout.OpenGroup("Loan");
			layout.OpenColumn();

			ctlCommittee = layout.CreateComboBox("Committee", 140, 0, sqlloan.CommitteeId);
			TrlDesk_Global.LoadComboBox_InternalCommittees(context, ctlCommittee);
			// With only one internal committee there is nothing to choose, so the combo is locked.
			if (ctlCommittee.Items.Count == 1)
			{
				ctlCommittee.ReadOnly = true;
			}
			else
			{
				ctlCommittee.AutoSizeDropDownWidth();
			}

			ctlElection = layout.CreateComboBox("Election", 140, 100, sqlloan.ElectionId);
			// The first entry of the Elections array is skipped when loading.
			ctlElection.LoadArraySkippingFirst(context.global.Elections);

			ctlElection.AutoSizeDropDownWidth();

			ctlDateLoan = layout.CreateDateTimePicker("Date", 140, sqlloan.Date);
			ctlDateLoan.ShowCheckBox = false;
			SetDateBoundsForDisbursementPeriod(ctlDateLoan, (DateTime)sqlloan.Date.Data);

			ctlAmount = layout.CreateDecimalBox("Amount", 140, sqlloan.Amount, 2);
			ctlAmount.RegisterLeave(OnLeaveLoanAmount);

			ctlPrincipalPaid = layout.CreateDecimalBox("Principal Paid", 140, sqlloan.PrincipalPaid, 2);
			ctlPrincipalPaid.Enabled = false;

			ctlPrincipalForgiven = layout.CreateDecimalBox("Principal Forgiven", 140, sqlloan.PrincipalForgiven, 2);
			ctlPrincipalForgiven.Enabled = false;

			ctlBalance = layout.CreateDecimalBox("Balance", 140, sqlloan.Balance, 2);
			ctlBalance.Enabled = false;

			ctlInterestPaid = layout.CreateDecimalBox("Interest Paid", 140, sqlloan.InterestPaid, 2);
			ctlInterestPaid.Enabled = false;

			layout.CloseColumn();
			layout.OpenColumn();

			ctlCheckNumber = layout.CreateTextBox("Lender Check Number", 140, sqlloan.CheckNumber);
			ctlLoanNumber = layout.CreateTextBox("Lender Loan Number", 140, sqlloan.MiscString1);
			ctlDateDue = layout.CreateDateTimePicker("Date Due", 140, sqlloan.DateDue);
			ctlDateDue.ShowCheckBox = false;
			// Four decimal places hold the rate as a fraction, so 4% is entered as .0400.
			ctlInterestRate = layout.CreateDecimalBox("Interest Rate ( .0400 = 4%)", 140, sqlloan.InterestRate, 4);
			ctlDescription = layout.CreateTextBox("Description", 140, sqlloan.Description);
			ctlMemo = layout.CreateTextBox("Memo", 140, sqlloan.MemoText);
			ctlFECMemo = layout.CreateCheckBox("FEC Memo", 120, sqlloan.FECMemoFlag);

			layout.CreateLabel("Bank Loan");
			ctlBankLoan = layout.CreateCheckBox("", 25, sqlloan.BankLoan);
			ctlBankLoan.RegisterCheckedChanged(OnCheckBankLoanChanged);
			ctlBankLoan.TextAlign = ContentAlignment.MiddleRight;

			ButtonBankLoan = layout.CreateButton("Bank Loan", 115, OnClickBankLoan);

			layout.NewLine();

			if (sqlloan.BankLoan.Data == false)
				ButtonBankLoan.Enabled = false;
			layout.CloseColumn();

			layout.CloseGroup();
			// Users without financial update rights see the whole Loan group as read-only.
			if (context.global.AllowUpdate_Financial == false)
			{
				groupbox.SetReadOnly(true);
			}

			// This second title replaces the one set at the start of the method.
			if (CreateNewFlag == true)
			{
				Text = "Create New Loan";
			}
			else
			{
				Text = "[" + sqlloan.LoanId.Data.ToString() + "] Loan";
			}

			CreatePage_LoanPayment();
			CreatePage_Guarantors();

		} // PrepareControls

		/// <summary>
		/// A new record takes its committee and election from the logged-on committee and is dated
		/// now. Because the FEC memo handler is registered only after binding, loading the bound
		/// value does not run it.
		/// </summary>
		protected override void PrepareControlsAfterBind()
		{
			if (RecordID == 0)
			{
				ctlCommittee.SetIndex_Id(context.global.sqlcommitteeLogon.CommitteeId.Data);
				ctlElection.SetIndex_Id(context.global.sqlcommitteeLogon.ElectionId.Data);
				sqlloan.Date.Data = System.DateTime.Now;
			}

			ctlFECMemo.RegisterCheckedChanged(OnCheckedChanged_FecMemo);
		}

		/// <summary>
		/// Empty override, so this card adds nothing to the File menu.
		/// </summary>
		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
		}//PrepareMenu_File()

		/// <summary>
		/// Selects the loan columns and builds both grid units on every call, linked to sqlloan,
		/// the lender and this card. Id 0 sets up a new loan and returns 0 without reading the
		/// database.
		/// </summary>
		public override int Read(int intId)
		{
			sqlloan.SelectColumn(sqlloan.CommitteeId);
			sqlloan.SelectColumn(sqlloan.LoanId);
			sqlloan.SelectColumn(sqlloan.LenderId);
			sqlloan.SelectColumn(sqlloan.Date);
			sqlloan.SelectColumn(sqlloan.Amount);
			sqlloan.SelectColumn(sqlloan.FECMemoFlag);
			sqlloan.SelectColumn(sqlloan.AccountFecTypeId);
			sqlloan.SelectColumn(sqlloan.PrincipalForgiven);
			sqlloan.SelectColumn(sqlloan.InterestPaid);
			sqlloan.SelectColumn(sqlloan.PrincipalPaid);
			sqlloan.SelectColumn(sqlloan.Balance);
			sqlloan.SelectColumn(sqlloan.CheckNumber);
			sqlloan.SelectColumn(sqlloan.DateDue);
			sqlloan.SelectColumn(sqlloan.InterestRate);
			sqlloan.SelectColumn(sqlloan.ElectionId);
			sqlloan.SelectColumn(sqlloan.Description);
			sqlloan.SelectColumn(sqlloan.BankLoan);
			sqlloan.SelectColumn(sqlloan.Guarantors);
			sqlloan.SelectColumn(sqlloan.MemoText);
			sqlloan.SelectColumn(sqlloan.TotalPayments);
			sqlloan.SelectColumn(sqlloan.MiscString1);

			sqlloancaller.CreateDataTable();

			DatagridunitLoanPayment = new TrlDesk_DataGridUnit_LoanPayment(context);
			DatagridunitLoanPayment.sqlloanowner = sqlloan;
			DatagridunitLoanPayment.sqllenderowner = sqllenderowner;
			DatagridunitLoanPayment.CardLoan = this;
			DatagridunitLoanPayment.LocationId = 51527;
			DatagridunitLoanPayment.Prepare();
			// The card takes over the grid unit's payment table, so its handlers and totals use
			// the same rows the grid shows.
			sqlloanpayment = DatagridunitLoanPayment.sqlloanpayment;

			DatagridunitLoanGuarantor = new TrlDesk_DataGridUnit_LoanGuarantor(context);
			DatagridunitLoanGuarantor.sqlloanowner = sqlloan;
			DatagridunitLoanGuarantor.sqllenderowner = sqllenderowner;
			DatagridunitLoanGuarantor.CardLoan = this;
			DatagridunitLoanGuarantor.LocationId = 51527;
			DatagridunitLoanGuarantor.Prepare();
			sqlloanguarantors = DatagridunitLoanGuarantor.sqlloanguarantor;

			if (intId == 0)
			{
				CreateNewFlag = true;
				RefreshPeriodSettings();
				return 0;
			}

			// All three reads share one integer parameter in a single group. For id 42, the loan
			// row, its payments and its guarantors all load for loan 42.
			SqlGroupOpen();
			ExtCore_SqlParm parmId = SqlGroupAddParm_Integer(intId);
			SqlGroupRead(sqlloan, sqlloan.SelectID_New(parmId));
			SqlGroupRead(sqlloanpayment, sqlloanpayment.SelectRowsForLoan(parmId));
			SqlGroupRead(sqlloanguarantors, sqlloanguarantors.SelectRowsForLoan(parmId));
			SqlGroupClose();

			int intErrorCode = 0;
			// Returns 1 after a message when no loan row exists; a row whose LoanId differs from
			// the requested id throws.
			if (sqlloan.dtable.Rows.Count == 0)
			{
				MessageBox.Show("Loan number " + intId + " not found.");
				return 1;
			}
			else
			{
				sqlloan.RecordID = sqlloan.LoanId.Data;
				if (sqlloan.LoanId.Data != intId)
					throw new ExtCore_Exception("id mismatch");

			}

			return intErrorCode;
		}

		/// <summary>
		/// The result is true only when the guarantor view has at least one row; with none it stays
		/// false.
		/// </summary>
		public void SetGuarantorFlag(out bool flgCandidateGuarantor)
		{
			bool flgGuarantor = false;

			if (sqlloanguarantors.ViewRowCount > 0)
				flgGuarantor = true;

			flgCandidateGuarantor = flgGuarantor;

		} // SetGuarantorFlag

		/// <summary>
		/// Sums every payment row that is not deleted and not marked as an FEC memo. The balance is
		/// amount minus principal paid minus principal forgiven, so interest does not lower it. For
		/// example, amount 10000, one payment of 1000 (800 principal, 200 interest) and 500
		/// forgiven give a balance of 8700 and a payment total of 1000.
		/// </summary>
		public void SetTotals(out decimal decBalance, out decimal decPaymentTotal, out decimal decInterestTotal, out decimal decPrincipalTotal, out decimal decForgiven)
		{
			decBalance = sqlloan.Amount.Data;
			decPaymentTotal = 0;
			decInterestTotal = 0;
			decPrincipalTotal = 0;
			decForgiven = 0;

			for (int i = 0; i < sqlloanpayment.dtable.Rows.Count; i++)
			{
				DataRow dr = sqlloanpayment.dtable.Rows[i];
				if (dr.RowState == DataRowState.Deleted)
					continue;
				if (sqlloanpayment.FECMemoFlag.GetData(dr) == false)
				{
					decPaymentTotal = decPaymentTotal + sqlloanpayment.AmountTotal.GetData(dr);
					decInterestTotal = decInterestTotal + sqlloanpayment.AmountInterest.GetData(dr);
					decPrincipalTotal = decPrincipalTotal + sqlloanpayment.AmountPrincipal.GetData(dr);
					decForgiven = decForgiven + sqlloanpayment.PrincipalForgiven.GetData(dr);
				}
			}

			decBalance = sqlloan.Amount.Data - decPrincipalTotal - decForgiven;
		} // SetTotals()

		/// <summary>
		/// Empty override, so nothing runs before the bound update.
		/// </summary>
		public override void Update_BeforeBindUpdate()
		{
		}

		/// <summary>
		/// Keeps one transaction row for each payment row. TransactionId 0 inserts a new
		/// transaction; a positive id updates the existing one with the payment's account, check
		/// number, date, memo, amount and type.
		/// </summary>
		public void Update_Transactions(ExtCore_SqlConn sqlconn)
		{
			for (int i = 0; i < sqlloanpayment.dtable.Rows.Count; i++)           // loop through datagrid
			{       														 // collect column values
				sqlloanpayment.GetData(i);
				if (sqlloanpayment.TransactionId.Data == 0)
				{
					sqltransaction.SqlInitialize();
					sqltransaction.AccountId.Data = sqlloanpayment.PaymentAccountId.Data;
					sqltransaction.CheckNumber.Text = sqlloanpayment.CheckNumber.Text;
					sqltransaction.Date.Data = sqlloanpayment.Date.Data;
					sqltransaction.Memo.Text = sqlloanpayment.Description.Text;
					sqltransaction.PaymentAmount.Data = sqlloanpayment.AmountTotal.Data;
					sqltransaction.TransactionTypeId.Data = sqlloanpayment.TransactionTypeId.Data;
					sqltransaction.SqlInsert(sqlconn);

					// The new transaction's identity is stored on the payment row and saved at
					// once, so the next sync takes the update branch instead of inserting again.
					sqlloanpayment.TransactionId.Data = (int)sqltransaction.GetIdentity(sqlconn);
					sqlloanpayment.SqlUpdate(sqlconn, sqlloanpayment.LoanPaymentId.Data);
				}
				else if (sqlloanpayment.TransactionId.Data < 0)
				{
					// A negative TransactionId only shows a message; that payment gets no
					// transaction insert or update.
					MessageBox.Show("The Loan Payment Transaction ID number is Less than 0, call SybeTro Support 555-0100");
				}
				else if (sqlloanpayment.TransactionId.Data > 0)
				{
					sqltransaction.AccountId.Data = sqlloanpayment.PaymentAccountId.Data;
					sqltransaction.CheckNumber.Text = sqlloanpayment.CheckNumber.Text;
					sqltransaction.Date.Data = sqlloanpayment.Date.Data;
					sqltransaction.Memo.Text = sqlloanpayment.Description.Text;
					sqltransaction.PaymentAmount.Data = sqlloanpayment.AmountTotal.Data;
					sqltransaction.TransactionTypeId.Data = sqlloanpayment.TransactionTypeId.Data;
					sqltransaction.SqlUpdate(sqlconn, sqlloanpayment.TransactionId.Data);
				}
			}

		}

		/// <summary>
		/// Returns 1 to block the save and 0 to allow it. The receipt date check runs only when the
		/// date was changed, and only an amount of exactly zero is rejected, so a negative amount
		/// passes.
		/// </summary>
		public override int Validate()
		{
			if (ctlDateLoan.Modified == true)
			{
				int intResult = TrlDesk_Validator.ValidateReceiptDate(context, this, ctlDateLoan);
				if (intResult != 0)
				{
					ctlDateLoan.Focus();
					return 1;
				}
			}

			if (ctlAmount.Data == decimal.Zero)
			{
				ExtDesk_Util.DisplayError(this, "Please enter the loan amount");
				return 1;
			}

			return 0;

		} // Validate()

	} // TrlDesk_Card_Loan

} // TrlDeskNet
