/*
 * Builds the tab pages and parameter panels of a disclosure card by extending the base card's
 * receipts, expenditures and parameters layouts. The grid tabs all follow one setup sequence on an
 * ExtDesk_DataGridUnit: place it, set display flags, call PrepareBase, bind a SQL object, add
 * columns split by Freeze, then call PrepareSummaryGrid and PrepareHandlers. The officers tab
 * reads the committee record and steps through the committee voter rows to list people by role.
 * The parameters tab makes one beginning-balance row per account and stores each in
 * dictionaryAccountBalance keyed by account ID. Only non-credit-card rows get a leave handler, and
 * the total box is read-only.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
	public partial class TrlDesk_Card_Disclosure_NC : TrlDesk_Card_Disclosure
	{
		//====================================================================================
		// 
		//	TAB PAGE - 	RECEIPTS
		// 
		//====================================================================================

		protected override void CreateTabPage_Receipts (ExtDesk_TabPage tabpage)
		{
			// Runs the base setup first, so the Loans and Other tabs come after any tabs the base
			// has already put on tabcontrolReceipts.
			base.CreateTabPage_Receipts (tabpage);

			// Each extra tab is created, kept in its field, and then filled by its own builder
			// method, so the field is set before the builder runs.
			tabpageLoans = (ExtDesk_TabPage)tabcontrolReceipts.CreateTabPage ("Loans");
			CreateTabPage_Receipts_Loans (tabpageLoans);

			tabpageReceiptsOther = (ExtDesk_TabPage)tabcontrolReceipts.CreateTabPage ("Other");
			CreateTabPage_Receipts_Other (tabpageReceiptsOther);
		}
		

		//====================================================================================
		// 
		//	TAB PAGE - EXPENDITURES --> INVOICES
		// 
		//====================================================================================

		protected void CreateTabPage_Expenditures_Invoices (ExtDesk_TabPage tabpage)
		{
			// Builds the invoices grid. Its data comes from sqlinvoicexx, and the payee columns
			// are read through the joined sqlpayee object.
			ctlExpensesInvoices = new ExtDesk_DataGridUnit (context);
			tabpage.PlaceControl (ctlExpensesInvoices);

			// The display flags are all set before PrepareBase. Every grid in this file follows
			// this order.
			ctlExpensesInvoices.ShowToolStrip = true;
			ctlExpensesInvoices.ShowSummary = true;
			ctlExpensesInvoices.ShowSummary_Total = true;
			ctlExpensesInvoices.ShowIncludeColumn = true;
			ctlExpensesInvoices.ShowSortFilterFormatButtons = true;

			// PrepareBase comes before SetDataSource, and both come before any column is created,
			// because the columns are built from fields of the bound object.
			ctlExpensesInvoices.PrepareBase ();
			ctlExpensesInvoices.SetDataSource (sqlinvoicexx);
			ctlExpensesInvoices.SetCaptionText ("Invoices");

			ctlExpensesInvoices.CreateIncludeColumn ();

			// Each column takes a bound field, a header text and a width. The State and Zip
			// headers come from context.globalLabel, not from literals.
			ctlExpensesInvoices.CreateTextBoxColumn (sqlinvoicexx.InvoiceId, "Invoice ID", 40);
			ctlExpensesInvoices.CreateTextBoxColumn (sqlinvoicexx.sqlpayee.CompanyName, "Company Name", 110);
			ctlExpensesInvoices.CreateTextBoxColumn (sqlinvoicexx.sqlpayee.LastName, "Last Name", 75);
			ctlExpensesInvoices.CreateTextBoxColumn (sqlinvoicexx.sqlpayee.FirstName, "First Name", 75);

			ctlExpensesInvoices.CreateTextBoxColumn (sqlinvoicexx.sqlpayee.Street, "Address", 90);
			ctlExpensesInvoices.CreateTextBoxColumn (sqlinvoicexx.sqlpayee.Street2, "Address 2", 5);
			ctlExpensesInvoices.CreateTextBoxColumn (sqlinvoicexx.sqlpayee.City, "City", 80);
			ctlExpensesInvoices.CreateTextBoxColumn (sqlinvoicexx.sqlpayee.State, context.globalLabel.General_State.Label, 35);
			ctlExpensesInvoices.CreateTextBoxColumn (sqlinvoicexx.sqlpayee.ZipCode, context.globalLabel.General_Zip.Label, 70);
			ctlExpensesInvoices.CreateTextBoxColumn (sqlinvoicexx.sqlpayee.NationCode, "Nation Code", 35);

			// Freeze is called between the identifying columns (ID, payee name and address) and
			// the money columns that follow.
			ctlExpensesInvoices.Freeze ();

			// Each ActivateSummary_Total call sits right after the column it belongs to, so the
			// call order pairs a total with each of the five amount columns.
			ctlExpensesInvoices.CreateTextBoxColumn_Format2 (sqlinvoicexx.BalanceAtPeriodStart, "Beginning Balance", 70); ctlExpensesInvoices.ActivateSummary_Total ();
			ctlExpensesInvoices.CreateTextBoxColumn_Format2 (sqlinvoicexx.ExpendituresThisPeriod, "Expenditures in Period", 70); ctlExpensesInvoices.ActivateSummary_Total ();
			ctlExpensesInvoices.CreateTextBoxColumn_Format2 (sqlinvoicexx.ExpenditureRefundsThisPeriod, "Expenditure Refunds in Period", 70); ctlExpensesInvoices.ActivateSummary_Total ();
			ctlExpensesInvoices.CreateTextBoxColumn_Format2 (sqlinvoicexx.FinalAmount, "Final Amount", 70); ctlExpensesInvoices.ActivateSummary_Total ();
			ctlExpensesInvoices.CreateTextBoxColumn_Format2 (sqlinvoicexx.BalanceAtPeriodEnd, "Ending Balance", 70); ctlExpensesInvoices.ActivateSummary_Total ();

			// PrepareSummaryGrid runs only after all columns and their totals exist.
			// PrepareHandlers is the last step.
			ctlExpensesInvoices.PrepareSummaryGrid ();
			ctlExpensesInvoices.PrepareHandlers ();
		}

		//====================================================================================
		// 
		//	TAB PAGE - EXPENDITURES --> LOAN PAYMENTS
		// 
		//====================================================================================

		protected void CreateTabPage_Expenditures_LoanPayments (ExtDesk_TabPage tabpage)
		{
			// Builds the loan payments grid on sqlloanpaymentxx. Lender details are reached
			// through the chain sqlloanpaymentxx.sqlloan.sqllender.
			ctlExpensesLoanPayments = new ExtDesk_DataGridUnit (context);
			tabpage.PlaceControl (ctlExpensesLoanPayments);

			ctlExpensesLoanPayments.ShowToolStrip = true;
			ctlExpensesLoanPayments.ShowSummary = true;
			ctlExpensesLoanPayments.ShowSummary_Total = true;
			ctlExpensesLoanPayments.ShowIncludeColumn = true;
			ctlExpensesLoanPayments.ShowSortFilterFormatButtons = true;

			ctlExpensesLoanPayments.PrepareBase ();
			ctlExpensesLoanPayments.SetDataSource (sqlloanpaymentxx);
			ctlExpensesLoanPayments.SetCaptionText ("Loan Payments");

			ctlExpensesLoanPayments.CreateIncludeColumn ();

			// The loan ID comes from the joined sqlloan object, not from the payment record
			// itself.
			ctlExpensesLoanPayments.CreateTextBoxColumn (sqlloanpaymentxx.LoanPaymentId, "Payment ID", 40);
			ctlExpensesLoanPayments.CreateTextBoxColumn (sqlloanpaymentxx.sqlloan.LoanId, "Loan ID", 40);

			// The date column is created without a width argument, unlike the text columns.
			ctlExpensesLoanPayments.CreateTextBoxColumn_Date (sqlloanpaymentxx.Date, "Payment Date");

			ctlExpensesLoanPayments.CreateTextBoxColumn (sqlloanpaymentxx.sqlloan.sqllender.CompanyName, "Lender Company Name", 140);
			ctlExpensesLoanPayments.CreateTextBoxColumn (sqlloanpaymentxx.sqlloan.sqllender.LastName, "Lender Last Name", 80);
			ctlExpensesLoanPayments.CreateTextBoxColumn (sqlloanpaymentxx.sqlloan.sqllender.FirstName, "Lender First Name", 80);

			// This grid freezes after the lender name columns, so the lender address stays in the
			// part that follows Freeze, together with the amounts.
			ctlExpensesLoanPayments.Freeze ();

			ctlExpensesLoanPayments.CreateTextBoxColumn (sqlloanpaymentxx.sqlloan.sqllender.Street, "Address", 120);
			ctlExpensesLoanPayments.CreateTextBoxColumn (sqlloanpaymentxx.sqlloan.sqllender.Street2, "Address Line 2", 5);
			ctlExpensesLoanPayments.CreateTextBoxColumn (sqlloanpaymentxx.sqlloan.sqllender.City, "City", 80);
			ctlExpensesLoanPayments.CreateTextBoxColumn (sqlloanpaymentxx.sqlloan.sqllender.State, context.globalLabel.General_State.Label, 35);
			ctlExpensesLoanPayments.CreateTextBoxColumn (sqlloanpaymentxx.sqlloan.sqllender.ZipCode, context.globalLabel.General_Zip.Label, 70);

			// Interest, principal and total each get a summary total, by the same
			// call-after-column pairing as the invoices grid.
			ctlExpensesLoanPayments.CreateTextBoxColumn_Format2 (sqlloanpaymentxx.AmountInterest, "Interest Amount", 75); ctlExpensesLoanPayments.ActivateSummary_Total ();
			ctlExpensesLoanPayments.CreateTextBoxColumn_Format2 (sqlloanpaymentxx.AmountPrincipal, "Principle Amount", 75); ctlExpensesLoanPayments.ActivateSummary_Total ();
			ctlExpensesLoanPayments.CreateTextBoxColumn_Format2 (sqlloanpaymentxx.AmountTotal, "Total Payment", 75); ctlExpensesLoanPayments.ActivateSummary_Total ();

			ctlExpensesLoanPayments.PrepareSummaryGrid ();
			ctlExpensesLoanPayments.PrepareHandlers ();
		}

		//====================================================================================
		// 
		//	TAB PAGE - 	EXPENDITURES
		// 
		//====================================================================================

		protected override void CreateTabPage_ExpendituresGroup (ExtDesk_TabPage tabpage)
		{
			// Runs the base expenditures setup, then appends Loan Payments and then Invoices to
			// tabcontrolExpenditures, in that tab order.
			base.CreateTabPage_ExpendituresGroup (tabpage);

			// loan payments

			tabpageExpensesLoanPayments = (ExtDesk_TabPage)tabcontrolExpenditures.CreateTabPage ("Loan Payments");
			CreateTabPage_Expenditures_LoanPayments (tabpageExpensesLoanPayments);

			// invoices

			tabpageInvoices = (ExtDesk_TabPage)tabcontrolExpenditures.CreateTabPage ("Invoices");
			CreateTabPage_Expenditures_Invoices (tabpageInvoices);
		}

		//====================================================================================
		// 
		//	TAB PAGE - OTHER --> ACCOUNTS
		// 
		//====================================================================================

		protected virtual void CreateTabPage_Other_Accounts (ExtDesk_TabPage tabpage)
		{
			// Builds the accounts grid on sqldisclosureaccountxx. No column in it calls
			// ActivateSummary_Total.
			ctlAccounts = new ExtDesk_DataGridUnit (context);
			tabpage.PlaceControl (ctlAccounts);

			ctlAccounts.ShowToolStrip = true;
			ctlAccounts.ShowSummary = true;
			ctlAccounts.ShowSummary_Total = true;
			ctlAccounts.ShowIncludeColumn = true;
			ctlAccounts.ShowSortFilterFormatButtons = true;

			ctlAccounts.PrepareBase ();
			ctlAccounts.SetDataSource (sqldisclosureaccountxx);
			ctlAccounts.SetCaptionText ("Accounts");

			ctlAccounts.CreateIncludeColumn ();

			ctlAccounts.CreateTextBoxColumn (sqldisclosureaccountxx.AccountId, "Account ID", 40);
			ctlAccounts.CreateTextBoxColumn (sqldisclosureaccountxx.AccountName, "Name", 175);
			ctlAccounts.CreateTextBoxColumn (sqldisclosureaccountxx.AccountStreet, "Street", 80);
			ctlAccounts.CreateTextBoxColumn (sqldisclosureaccountxx.AccountStreet2, "Street 2", 5);
			ctlAccounts.CreateTextBoxColumn (sqldisclosureaccountxx.AccountCity, "City", 80);
			ctlAccounts.CreateTextBoxColumn (sqldisclosureaccountxx.AccountState, context.globalLabel.General_State.Label, 35);
			ctlAccounts.CreateTextBoxColumn (sqldisclosureaccountxx.AccountZipCode, context.globalLabel.General_Zip.Label, 75);

			// The account ID, name and address columns come before Freeze. The ABA number and
			// account number columns come after it.
			ctlAccounts.Freeze ();

			ctlAccounts.CreateTextBoxColumn (sqldisclosureaccountxx.ABANumber, "ABA Number", 60);
			ctlAccounts.CreateTextBoxColumn (sqldisclosureaccountxx.AccountNumber, "Account Number", 60);

			ctlAccounts.PrepareSummaryGrid ();
			ctlAccounts.PrepareHandlers ();
		}

		//====================================================================================
		// 
		//	TAB PAGE - OTHER --> ACCOUNT TRANSFERS
		// 
		//====================================================================================

		protected virtual void CreateTabPage_Other_AccountsTransfer (ExtDesk_TabPage tabpage)
		{
			// Builds the account transfers grid on sqlaccounttransfer, the only grid here whose
			// source name has no xx suffix.
			ctlAccountTransfers = new ExtDesk_DataGridUnit (context);
			tabpage.PlaceControl (ctlAccountTransfers);

			ctlAccountTransfers.ShowToolStrip = true;
			ctlAccountTransfers.ShowSummary = true;
			ctlAccountTransfers.ShowSummary_Total = true;
			ctlAccountTransfers.ShowIncludeColumn = true;
			ctlAccountTransfers.ShowSortFilterFormatButtons = true;

			ctlAccountTransfers.PrepareBase ();
			ctlAccountTransfers.SetDataSource (sqlaccounttransfer);
			ctlAccountTransfers.SetCaptionText ("AccountTransfers");

			ctlAccountTransfers.CreateIncludeColumn ();

			ctlAccountTransfers.CreateTextBoxColumn (sqlaccounttransfer.AccountTransferId, "Account Transfer ID", 50);
			ctlAccountTransfers.CreateTextBoxColumn_Date (sqlaccounttransfer.Date, "Transfer Date");

			// Each transfer shows a payment account and a deposit account as ID and name pairs.
			// The deposit bank name comes through the joined sqlaccountDeposit object.
			ctlAccountTransfers.CreateTextBoxColumn (sqlaccounttransfer.PaymentAccountId, "Payment Account ID", 50);
			ctlAccountTransfers.CreateTextBoxColumn (sqlaccounttransfer.PaymentAccountName, "Payment Account Name", 160);

			ctlAccountTransfers.CreateTextBoxColumn (sqlaccounttransfer.DepositAccountId, "Deposit Account ID", 50);
			ctlAccountTransfers.CreateTextBoxColumn (sqlaccounttransfer.DepositedAccountName, "Deposit Account Name", 160);
			ctlAccountTransfers.CreateTextBoxColumn (sqlaccounttransfer.sqlaccountDeposit.BankName, "Deposit Bank", 160);

			ctlAccountTransfers.CreateTextBoxColumn_Format2 (sqlaccounttransfer.Amount, "Amount", 70);
			ctlAccountTransfers.CreateTextBoxColumn (sqlaccounttransfer.Memo, "Memo", 175);

			ctlAccountTransfers.PrepareSummaryGrid ();
			ctlAccountTransfers.PrepareHandlers ();
		}

		//====================================================================================
		// 
		//	TAB PAGE - OTHER --> OFFICERS
		// 
		//====================================================================================

		protected virtual void CreateTabPage_Other_Officers (ExtDesk_TabPage tabpage)
		{
			// intX is the width of every value label on this tab. Caption labels are 180 wide. In
			// each CreateLabel call, the last argument is false for labels that share a row and
			// true for the label that ends it.
			int intX = 282;

			// Opens a layout on the tab page. It is closed by the CloseLayout call at the end of
			// this method.
			ExtDesk_Layout layout = (ExtDesk_Layout)tabpage.OpenLayout ();
			layout.OpenColumn ();

			ExtDesk_GroupBox groupCommittee = (ExtDesk_GroupBox)layout.OpenGroup ("Committee");
			ExtDesk_Label label;

			label = layout.CreateLabel ("Committee ID:", 180, false); label.SetFontBold ();
			// The committee values are copied into labels once, while the tab is built. Nothing in
			// this method updates them later.
			layout.CreateLabel (sqlcommittee.CommitteeId.Data.ToString (), intX, true);

			label = layout.CreateLabel ("Committee Name:", 180, false); label.SetFontBold ();
			layout.CreateLabel (sqlcommittee.CommitteeName.Text, intX, true);

			// strInfo first holds the office found by FindOfficeSought. It is then reused for the
			// party name.
			string strInfo = FindOfficeSought (sqlcommittee);
			label = layout.CreateLabel ("Office Sought:", 180, false); label.SetFontBold ();
			layout.CreateLabel (strInfo, intX, true);

			label = layout.CreateLabel ("Party Name:", 180, false); label.SetFontBold ();
			// The party name is looked up from the party type code through
			// context.global.FindPartyName.
			strInfo = context.global.FindPartyName (sqlcommittee.PartyCommitteePartyTypeCode.Text);
			layout.CreateLabel (strInfo, intX, true);

			label = layout.CreateLabel ("NC Candidate ID:", 180, false); label.SetFontBold ();
			layout.CreateLabel (sqlcommittee.CandidateFECNumber.Text, intX, true);

			// The y offset adds a gap before the districts subheading. Setting Left after creation
			// moves that subheading to x 90, away from where the layout placed it.
			layout.y += 20;
			label = layout.CreateLabel ("Representing/Active In Districts", 180, true); label.SetFontBold ();
			label.Left = 90;

			label = layout.CreateLabel ("State:", 180, false); label.SetFontBold ();
			layout.CreateLabel (sqlcommittee.JurisdictionState.Text, intX, true);

			label = layout.CreateLabel ("CD:", 180, false); label.SetFontBold ();
			layout.CreateLabel (sqlcommittee.JurisdictionCD.Text, intX, true);

			label = layout.CreateLabel ("Local:", 180, false); label.SetFontBold ();
			layout.CreateLabel (sqlcommittee.JurisdictionLocalDistrict.Text, intX, true);

			label = layout.CreateLabel ("County:", 180, false); label.SetFontBold ();
			layout.CreateLabel (sqlcommittee.JurisdictionCounty.Text, intX, true);

			label = layout.CreateLabel ("City:", 180, false); label.SetFontBold ();
			layout.CreateLabel (sqlcommittee.JurisdictionCity.Text, intX, true);

			label = layout.CreateLabel ("Ward:", 180, false); label.SetFontBold ();
			layout.CreateLabel (sqlcommittee.JurisdictionWard.Text, intX, true);

			layout.CloseGroup ();

			// The officer group lists one row per matched role: a caption, the full name, and the
			// contact ID.
			ExtDesk_GroupBox groupOfficer = (ExtDesk_GroupBox)layout.OpenGroup ("Officer Information");
			layout.y += 3;

			ExtDesk_Label label1, label2;

			// The Name and ID headers are placed at fixed Left positions so they line up above the
			// name and ID value labels in each row.
			label1 = layout.CreateLabel ("Name", false);
			label1.Left = 192; label1.SetFontBold ();

			label2 = layout.CreateLabel (context.global.VoterTitle + " ID", true);
			label2.Left = 383; label2.SetFontBold ();

			// Stores the right edge of the ID header plus 3. The officer group is set to this
			// width after the layout is closed.
			int intMaxWidth = label2.Right + 3;
			
			layout.NewLine ();

			// The outer loop fixes the order of the roles (candidate, treasurer, agent or
			// assistant treasurer, then custodian) whatever order the voter rows are in. Each role
			// pass scans all rows, so a contact who holds several roles gets one line for each.
			for (int intPostion = 0 ; intPostion < 5 ; intPostion++)
			{
				for (int intRow = 0 ; intRow < sqlCommitteeVoter.dtable.Rows.Count ; intRow++)
				{
					// GetData loads row intRow into the field objects of sqlCommitteeVoter.
					// ContactId and GetFullName then refer to that row until the next call.
					sqlCommitteeVoter.GetData (intRow);

					if (intPostion == 0)
					{
						// A candidate line is added only when ApplMode has this specific value.
						// NullValue is checked before Data, so a missing candidate ID never
						// matches a row.
						if (context.global.ApplMode == 43957 && !sqlcommittee.CandidateContactId.NullValue && sqlcommittee.CandidateContactId.Data == sqlCommitteeVoter.ContactId.Data)
						{
							label = layout.CreateLabel ("Candidate:", 180, false); label.SetFontBold ();
							layout.CreateLabel (sqlCommitteeVoter.GetFullName (), 190, false);
							layout.CreateLabel (sqlCommitteeVoter.ContactId.Data.ToString (), 70, true);
						}
					}

					if (intPostion == 1)
					{
						// Same match as the candidate, but with no ApplMode condition. A null
						// TreasurerContactId adds no treasurer line.
						if (!sqlcommittee.TreasurerContactId.NullValue && sqlcommittee.TreasurerContactId.Data == sqlCommitteeVoter.ContactId.Data)
						{
							label = layout.CreateLabel ("Treasurer:", 180, false); label.SetFontBold ();
							layout.CreateLabel (sqlCommitteeVoter.GetFullName (), 190, false);
							layout.CreateLabel (sqlCommitteeVoter.ContactId.Data.ToString (), 70, true);
						}
					}

					if (intPostion == 2)
					{
						if (!sqlcommittee.AsstTreasurerContactId.NullValue && sqlcommittee.AsstTreasurerContactId.Data == sqlCommitteeVoter.ContactId.Data)
						{
							label = layout.CreateLabel ("Agent/Asst Treasurer:", 180, false); label.SetFontBold ();
							layout.CreateLabel (sqlCommitteeVoter.GetFullName (), 190, false);
							layout.CreateLabel (sqlCommitteeVoter.ContactId.Data.ToString (), 70, true);
						}
					}

					if (intPostion == 3)
					{
						// The custodian is matched through CustodianofRecordsVoterId, compared
						// with the row's ContactId like the other roles.
						if (!sqlcommittee.CustodianofRecordsVoterId.NullValue && sqlcommittee.CustodianofRecordsVoterId.Data == sqlCommitteeVoter.ContactId.Data)
						{
							label = layout.CreateLabel ("Preparer/Custodian of Records:", 180, false); label.SetFontBold ();
							layout.CreateLabel (sqlCommitteeVoter.GetFullName (), 190, false);
							layout.CreateLabel (sqlCommitteeVoter.ContactId.Data.ToString (), 70, true);
						}
					}
				}
			}

			layout.CloseGroup ();

			layout.CloseColumn ();

			// The width is assigned after both the group and the column are closed. This sets the
			// officer group to end just past the ID header.
			groupOfficer.Width = intMaxWidth;

			tabpage.CloseLayout ();
		}

		//====================================================================================
		// 
		//	TAB PAGE - 	OTHER
		// 
		//====================================================================================

		protected virtual void CreateTabPage_OtherGroup (ExtDesk_TabPage tabpage)
		{
			// Creates a nested tab control on the Other page and adds the Accounts, Account
			// Transfers and Officers tabs in that order.
			tabcontrolOther = new ExtDesk_TabControl (context);
			tabpage.PlaceControl (tabcontrolOther);

			// accounts

			tabpageAccounts = (ExtDesk_TabPage)tabcontrolOther.CreateTabPage ("Accounts");
			CreateTabPage_Other_Accounts (tabpageAccounts);

			// accounts transfer

			tabpageAccountTransfers = (ExtDesk_TabPage)tabcontrolOther.CreateTabPage ("Account Transfers");
			CreateTabPage_Other_AccountsTransfer (tabpageAccountTransfers);

			// officers

			tabpageOfficers = (ExtDesk_TabPage)tabcontrolOther.CreateTabPage ("Officers");
			CreateTabPage_Other_Officers (tabpageOfficers);
		}

		//====================================================================================
		// 
		//	TAB PAGE - 	PARAMETERS
		// 
		//====================================================================================

		protected override void CreateTabPage_Parameters (ExtDesk_Layout layout)
		{
			// Records whether any listed account is a credit card. Only then are the credit card
			// footnotes added.
			bool blnFlagCreditCard = false;
			// The label width is changed only after the base parameters are built, so the base
			// fields keep their own width.
			base.CreateTabPage_Parameters (layout);
			layout.intLabelWidth = 120;

			// create beginning balance fields

			layout.OpenColumn ();
			ExtDesk_GroupBox groupBegBal = (ExtDesk_GroupBox)layout.OpenGroup ("Account Period Beginning Balances");

			// print headers

			ExtDesk_Label label = layout.CreateLabel ("ID", 30, false); label.Font = new System.Drawing.Font (SystemFonts.CaptionFont.FontFamily, 10, FontStyle.Bold); label.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			label = layout.CreateLabel ("Name", 220, false); label.Font = new System.Drawing.Font (SystemFonts.CaptionFont.FontFamily, 10, FontStyle.Bold); label.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			label = layout.CreateLabel ("Account Type", 115, false); label.Font = new System.Drawing.Font (SystemFonts.CaptionFont.FontFamily, 10, FontStyle.Bold); label.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			label = layout.CreateLabel ("Period Start Balance *", 166, true); label.Font = new System.Drawing.Font (SystemFonts.CaptionFont.FontFamily, 10, FontStyle.Bold); label.ForeColor = System.Drawing.SystemColors.ControlDarkDark;

			// get accounts

			context.global.sqlaccount = null;
			// context.global.sqlaccount is set to null before this call and again before the
			// argument-free GetAccounts call at the end of the method. The filtered list used here
			// is kept in sqlAccountsForBalance.
			sqlAccountsForBalance = context.global.GetAccounts ("CL01135 ");
			// The view must exist before dataview.Count and GetDataThruView are used below.
			sqlAccountsForBalance.EnsureViewPresent ();

			// With no accounts, only a red message is shown. No balance rows, dictionary entries
			// or total box are created in that case.
			if (sqlAccountsForBalance.dataview.Count == 0)
			{
				ExtDesk_Label labelMessage1 = layout.CreateLabel ("No accounts", 300, true);
				labelMessage1.Font = new System.Drawing.Font (SystemFonts.CaptionFont.FontFamily, 10, FontStyle.Bold);
				labelMessage1.ForeColor = System.Drawing.Color.DarkRed;
			}
			else
			{
				// print accounts with balances

				for (int intRow = 0 ; intRow < sqlAccountsForBalance.dataview.Count ; intRow++)
				{
					// Rows are read through the data view, so the rows appear in view order.
					sqlAccountsForBalance.GetDataThruView (intRow);

					// print information

					TrlDesk_Disclosure_NC_AccountBalance nC_AccountBalance = new TrlDesk_Disclosure_NC_AccountBalance (context);
					layout.CreateLabel (sqlAccountsForBalance.AccountId.Data.ToString (), 31, false);
					nC_AccountBalance.labelAccountName = layout.CreateLabel (sqlAccountsForBalance.AccountName.Text, 220, false);
					// The type text is lowercased before comparing, so "Credit Card" in any casing
					// is marked with " **", which ties it to the footnote below.
					if (sqlAccountsForBalance.sqlAccountType.AccountType.Text.ToLower () == "credit card")
					{
						layout.CreateLabel (sqlAccountsForBalance.sqlAccountType.AccountType.Text + " **", 111, false);
						nC_AccountBalance.flgCreditCard = true;
						blnFlagCreditCard = true;
					}
					else
					{
						layout.CreateLabel (sqlAccountsForBalance.sqlAccountType.AccountType.Text, 111, false);
					}

					// print box

					nC_AccountBalance.ctlBeginningBalance = layout.CreateDecimalBox ("", 60, 90, 2, true);
					// The box is right-aligned, accepts negatives, and starts at zero. The
					// negative values allow an amount owed on a credit card, as the footnote
					// explains.
					nC_AccountBalance.ctlBeginningBalance.TextAlign = HorizontalAlignment.Right;
					nC_AccountBalance.ctlBeginningBalance.AllowNegative = true;
					nC_AccountBalance.ctlBeginningBalance.Data = decimal.Zero;

					// save data

					nC_AccountBalance.strAccountName = sqlAccountsForBalance.AccountName.Text;
					nC_AccountBalance.intAccountID = sqlAccountsForBalance.AccountId.Data;

					// add event

					if (!nC_AccountBalance.flgCreditCard)
						nC_AccountBalance.ctlBeginningBalance.RegisterLeave (OnLeave_AccountBalance);

					// save information

					dictionaryAccountBalance.Add (sqlAccountsForBalance.AccountId.Data, nC_AccountBalance);
				}

				// print

				layout.NewLine ();

				// Moves right under the balance column and draws a 5-high etched label as a rule
				// above the total.
				layout.x += 262;
				ExtDesk_Label labelHorizontal = layout.CreateLabel (null, 266, true);
				labelHorizontal.IsStyled = true;
				labelHorizontal.Height = 5;
				labelHorizontal.BorderStyled = System.Windows.Forms.Border3DStyle.Etched;
				labelHorizontal.ColorLight = Color.White;
				labelHorizontal.ColorDark = Color.LightGray;

				// Steps right and back up 15 so the total caption and box sit on the rule's row,
				// beside the balance column.
				layout.x += 263;
				layout.y -= 15;
				label = layout.CreateLabel ("Total Period Start Balance:", 166, false);
				ctlPeriodBeginningBalance = layout.CreateDecimalBox ("", 0, 90, 2, true);
				ctlPeriodBeginningBalance.Data = decimal.Zero;
				ctlPeriodBeginningBalance.TextAlign = HorizontalAlignment.Right;
				// The total box is read-only, so its value changes only through code. It starts at
				// zero.
				ctlPeriodBeginningBalance.SetReadOnly (true);

				layout.NewLine ();
				layout.y += 15;
				label = layout.CreateLabel ("* - Use ending balances from last report as the beginning balance.", 460, true);
				// The two credit card footnote lines appear only if at least one credit card row
				// was listed.
				if(blnFlagCreditCard)
				{
					layout.CreateLabel ("** - Credit Cards do not count in calculating the total balances.", 460, true);
					layout.CreateLabel ("     If a credit card has money owed, enter the balance as a negative value.", 460, false);
				}
			}

			layout.NewLine ();
			layout.CloseGroup ();

			// The Best Efforts group shows a read-only statement built by string concatenation,
			// followed by the certification checkbox.
			ExtDesk_GroupBox groupBestEfforts = (ExtDesk_GroupBox)layout.OpenGroup ("Best Efforts");
			layout.x += 6;
			layout.y += 3;
			
			ctlBestEffortsDisclaimer = layout.CreateRichTextBox (525, 140, true); ctlBestEffortsDisclaimer.ReadOnly = true; ctlBestEffortsDisclaimer.WordWrap = true;
			ctlBestEffortsDisclaimer.Text = "By checking the box below, you certify best efforts were taken to gather current and accurate data for:\n\n";
			ctlBestEffortsDisclaimer.Text += "    (1) Names\n";
			ctlBestEffortsDisclaimer.Text += "    (2) Job Titles\n";
			ctlBestEffortsDisclaimer.Text += "    (3) Occupations\n";
			ctlBestEffortsDisclaimer.Text += "    (4) Employer Names\n";
			ctlBestEffortsDisclaimer.Text += "    (5) Addresses\n";
			ctlBestEffortsDisclaimer.Text += "    (6) Other financial data in this report.";
			
			layout.y += 15;
			ctlBestEffortsData = layout.CreateCheckBox ("I certify the data in this report conforms to the statement above.", 400, true); ctlBestEffortsData.SetFontBold ();

			layout.CloseGroup ();
			layout.CloseColumn ();

			// Lines up the widths of the balances group and the Best Efforts group.
			layout.SyncWidths (groupBegBal, groupBestEfforts);

			// Clears the shared account object again and reloads the accounts without the argument
			// used above.
			context.global.sqlaccount = null;
			context.global.GetAccounts ();
		}

		public override void CreateTabPage_Parameters_State (ExtDesk_Layout layout, ExtDesk_GroupBox groupboxOption)
		{
			// Builds the state-specific options. The amendment number box starts at 0 and
			// disabled. The special report name box and the segregated account box also start
			// disabled.
			ExtDesk_GroupBox group_Report_Details = layout.OpenGroup ();

			ctlReportYear = layout.CreateComboBox ("Report Year", 85, 60, true);

			ctlCycleBeginningBalance = layout.CreateDecimalBox ("Cycle Start Balance", 120, 85, 2, true);
			ctlCycleBeginningBalance.Data = decimal.Zero;
			ctlCycleBeginningBalance.TextAlign = HorizontalAlignment.Right;

			ctlAmendNcReport = layout.CreateCheckBox ("Amend the previously filed report", 195, true);
			ctlAmendmentSequence = layout.CreateIntegerBox ("Admendment Number", 85, true); ctlAmendmentSequence.Data = 0; ctlAmendmentSequence.Enabled = false;
			ctlAmendmentSequence.TextAlign = HorizontalAlignment.Right;

			ctlNumberFundraisers = layout.CreateIntegerBox ("# Fundraisers Held", 85, true);
			ctlNumberFundraisers.TextAlign = HorizontalAlignment.Right;

			ctlSpecialReportName = layout.CreateTextBox ("Special Report Name", 85, 250); ctlSpecialReportName.Enabled = false;

			layout.CloseGroup ();

			ExtDesk_GroupBox groupReportType = layout.OpenGroup ("Report Version");
			// Only one report version radio button exists, and it starts checked.
			ctlReportVersionCodeDIS = layout.CreateRadioButton ("Disclosure", 80, false); ctlReportVersionCodeDIS.Checked = true;
			layout.CloseGroup ();

			ExtDesk_GroupBox groupSegregatedAccounts = layout.OpenGroup ();
			// Height is increased by 4 after the checkbox is created.
			ctlUserSegregatedAccount = layout.CreateCheckBox ("Expenditures from Segregrated Account?", 210, true); ctlUserSegregatedAccount.Enabled = false; ctlUserSegregatedAccount.Height += 4;
			layout.CloseGroup ();

			// The caller's groupboxOption is included in the width sync alongside the three groups
			// made here.
			layout.SyncWidths (groupboxOption, group_Report_Details, groupReportType, groupSegregatedAccounts);
			// The amendment handler is registered last, after ctlAmendmentSequence and the other
			// controls exist.
			ctlAmendNcReport.RegisterCheckedChanged (OnCheckedChanged_AmendNcReport);
		}
	}
}
