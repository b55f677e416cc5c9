/*
 * Gives a card for creating or editing one invoice payment refund, stored in the expenditure
 * refund table. Read loads the refund by id, or starts a new one when the id is zero.
 * PrepareControls builds the date, amount, check number, description, bank account and refund use
 * fields, and fills both combo boxes from the global tables. Before a new row is inserted,
 * Insert_Before copies the invoice and payee ids from sqlinvoiceowner. Validate then checks the
 * date and requires a bank account and a refund use.
 */
#pragma warning disable CA1305
#pragma warning disable CA1063 // Implement IDisposable Correctly
#pragma warning disable IDE0008 // Use explicit type
#pragma warning disable IDE0052 // Remove unread private members
#pragma warning disable IDE0058 // Expression value is never used
#pragma warning disable IDE0060 // Remove unused parameter
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.SymbolStore;
using system = System;
using System.Windows.Forms;

using ExtCore;
using TrlCore;
using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
{
	public class TrlDesk_Card_InvoiceRefund : TrlDesk_Panel_Card
	{
		#region Controls

		public ExtDesk_ComboBox ctlAccountTypesFec;
		private ExtDesk_DateTimePicker ctlRefundDate;
		private ExtDesk_DecimalBox ctlRefundAmount;
		private ExtDesk_TextBox ctlCheckNumber;
		public ExtDesk_TextBox ctlDescription;
		public ExtDesk_ComboBox ctlBankAccount;

		#endregion

		#region sql

		/// <summary>
		/// Backs every control on the card and is handed to the base class as sqltable in the
		/// constructor.
		/// </summary>
		public TrlCore_SqlTable_ExpenditureRefund sqlexpenditurerefund;
		/// <summary>
		/// Insert_Before reads its InvoiceId and PayeeId, so it has to be assigned before a new
		/// refund is inserted.
		/// </summary>
		public TrlCore_SqlTable_Invoice sqlinvoiceowner;

		#endregion

		#region Constructor

		public TrlDesk_Card_InvoiceRefund(TrlCore_Context context, object objCreator) : base(context, objCreator)
		{
			sqlexpenditurerefund = new TrlCore_SqlTable_ExpenditureRefund(context);

			this.WindowId = 52046;
			this.WindowPreferenceVersion = 1;
			this.ShowDeleteButton = true;
			this.ShowLogonLabel = false;

			this.sqltable = sqlexpenditurerefund;
		}
		/// <summary>
		/// Fills the columns the card has no controls for. The invoice and payee come from the
		/// owning invoice, and the committee is set to a fixed 1.
		/// </summary>
		public override void Insert_Before(ExtCore_SqlConn sqlconn)
		{
			this.sqlexpenditurerefund.InvoiceId.Data = this.sqlinvoiceowner.InvoiceId.Data;
			this.sqlexpenditurerefund.CommitteeId.Data = 1;
			this.sqlexpenditurerefund.PayeeId.Data = sqlinvoiceowner.PayeeId.Data;
		}

		#endregion
		#region Methods

		/// <summary>
		/// Adds one item per row of the global FEC account type table. GetData(i) loads row i into
		/// the column fields, then its text and id become the item's label and value. It needs
		/// ctlAccountTypesFec to exist already, so it runs after the combo box is created.
		/// </summary>
		public void LoadAccountTypesFec()
		{
			TrlCore_SqlTable_AccountTypeFEC sqlAccountTypeFecHelper;

			sqlAccountTypeFecHelper = context.global.GetAccountTypesFEC();
			for (int i = 0; i < sqlAccountTypeFecHelper.dtable.Rows.Count; i++)
			{
				sqlAccountTypeFecHelper.GetData(i);
				this.ctlAccountTypesFec.Add(sqlAccountTypeFecHelper.AccountFECType.Text, sqlAccountTypeFecHelper.AccountFECTypeId.Data);
			}
		}
		#endregion
		#region PrepareControls

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			// An existing refund dated outside the active receipt period becomes display-only and
			// cannot be deleted. A new refund skips this check.
			if (this.CreateNewFlag == false)
			{
				if (!context.global.sqlcommitteeLogon.IsDateWithinActiveReceiptPeriod(sqlexpenditurerefund.Date.Data))
				{
					layout.DisplayOnly = true;
					this.DisableDeleteButton();
				}
			}

			this.AcceptButton = this.Button_SaveAndClose;
			#region define controls on card
			layout.EventHandler_Activity = ActionActivity;

			layout.OpenColumn();
			layout.y = layout.y + 4;
			layout.x = layout.x + 4;

			ExtDesk_GroupBox gbInvoiceRefund = layout.OpenGroup("Invoice Refund");
			ctlRefundDate = layout.CreateDateTimePicker("Date", 110, sqlexpenditurerefund.Date);
			ctlRefundDate.ShowCheckBox = false;
			SetDateBoundsForReceiptPeriod(ctlRefundDate, sqlexpenditurerefund.Date.Data);
			ctlRefundAmount = layout.CreateDecimalBox("Amount", 110, sqlexpenditurerefund.Amount, 2);
			ctlCheckNumber = layout.CreateTextBox("Check Number", 110, sqlexpenditurerefund.CheckNumber, true);
			ctlDescription = layout.CreateTextBox("Description", 200, sqlexpenditurerefund.Description, true, 0, 0);
			ctlBankAccount = layout.CreateComboBox("Bank Account", 280, 255, sqlexpenditurerefund.DepositAccountId);
			// Runs only after ctlBankAccount is assigned, because Prepare_BankAccounts fills that
			// field.
			this.Prepare_BankAccounts();
			ctlAccountTypesFec = layout.CreateComboBox("Refund Use", 110, 0, null, sqlexpenditurerefund.AccountFecTypeId);
			this.LoadAccountTypesFec();
			layout.CloseGroup();

			layout.CloseColumn();
			#endregion
#pragma warning disable CA1508
			// Users without financial update rights see the whole group read-only.
			if (context.global.AllowUpdate_Financial == false) gbInvoiceRefund.SetReadOnly(true);
#pragma warning restore CA1508

			// The title shows the refund id for existing records, for example "[12] Invoice
			// Payment Refund Card".
			if (CreateNewFlag == true) this.Text = "Create New Invoice Payment Refund";
			else this.Text = "[" + sqlexpenditurerefund.RefundId.Data.ToString() + "] Invoice Payment Refund Card";
		}
		/// <summary>
		/// Rebuilds the bank account list from the global account table. Clearing first keeps
		/// repeated calls from adding the same accounts again.
		/// </summary>
		public void Prepare_BankAccounts()
		{
			int intCount;
			TrlCore_SqlTable_Account sqlaccount;
			ExtDesk_ListBoxItem item2;
			DataRow drow;

			sqlaccount = context.global.sqlaccount;
			ctlBankAccount.Items.Clear();
			for (intCount = 0; intCount < sqlaccount.dtable.Rows.Count; intCount++)
			{
				sqlaccount.GetData(intCount);
				drow = sqlaccount.drow;
				// The label joins bank name and account name with a space, and the value is
				// AccountId. Tag keeps the DataRow so Update_BeforeBindUpdate can reload this
				// account.
				item2 = new ExtDesk_ListBoxItem(context, sqlaccount.BankName.Text + " " + sqlaccount.AccountName.Text
				, sqlaccount.AccountId.Data)
				{ Tag = sqlaccount.drow };
				ctlBankAccount.Add(item2);
			}
		}
		/// <summary>
		/// Adds nothing to the File menu, and the base method is not called.
		/// </summary>
		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
			bool enablecode = false;
		}
		/// <summary>
		/// Returns 0 when the record is ready, or when a new record is started for id zero. It
		/// returns 1 when no refund has that id, and throws if the row read back has a different
		/// id.
		/// </summary>
		public override int Read(int intId)
		{
			sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.RefundId);
			sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.InvoiceId);
			sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.Date);
			sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.Amount);
			sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.CheckNumber);
			sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.Description);
			sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.AccountFecTypeId);
			sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.CommitteeId);
			sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.PayeeId);
			sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.DepositAccountId);

			sqlexpenditurerefund.CreateDataTable();
			// Id zero means a new refund: no query runs, and the receipt period settings are
			// refreshed for the empty record.
			if (intId == 0)
			{
				this.CreateNewFlag = true;
				RefreshPeriodSettings();
				return 0;
			}

			SqlGroupOpen();
			int intStatus;
			ExtCore_SqlParm parm;

			parm = SqlGroupAddParm_Integer(intId);
			SqlGroupRead(sqlexpenditurerefund, sqlexpenditurerefund.SelectID_New(parm));
			SqlGroupClose();

			intStatus = 0;
			if (sqlexpenditurerefund.dtable.Rows.Count == 0)
			{
				MessageBox.Show("Expenditure number " + intId.ToString() + " not found.");
				return 1;
			}
			sqlexpenditurerefund.RecordID = sqlexpenditurerefund.RefundId.Data;
			if (sqlexpenditurerefund.RefundId.Data != intId) throw new ExtCore_Exception("id mismatch");
			return intStatus;
		}

		#endregion
		#region methods

		/// <summary>
		/// On a new record the date is marked modified, so Validate always checks the default date
		/// too. The selected bank item's Tag row is then loaded into the shared global account
		/// table.
		/// </summary>
		public override void Update_BeforeBindUpdate()
		{
			if (CreateNewFlag == true) ctlRefundDate.Modified = true;
#pragma warning disable CA1502
			ExtDesk_ListBoxItem item1; TrlCore_SqlTable_Account sqlaccount;
			item1 = ctlBankAccount.SelectedItem as ExtDesk_ListBoxItem; sqlaccount = context.global.sqlaccount;
#pragma warning restore CA1502
			sqlaccount.GetData((DataRow)item1.Tag);

			if (sqlaccount.sqlpayee.CreditCard.Data == true)
			{

			}
		}
		/// <summary>
		/// Checks run in order: date, bank account, refund use. The first failure shows an error or
		/// focuses the date and returns 1. It returns 0 only when all checks pass.
		/// </summary>
		public override int Validate()
		{
			if (ctlRefundDate.Modified)
			{
				int intStatus;

				// The date is checked only when it changed, which Update_BeforeBindUpdate forces
				// for new records.
				intStatus = TrlDesk_Validator.ValidateReceiptDate(context, this, ctlRefundDate);
				if (intStatus != 0)
				{
					ctlRefundDate.Focus();
					return 1;
				}
			}
#pragma warning disable CA1508
			if (ctlBankAccount.SelectedIndex == -1)
			{
				ExtDesk_Util.DisplayError(this, "Please select a bank account");
				return 1;
			}
#pragma warning restore CA1508
#pragma warning disable CA1508
			if (ctlAccountTypesFec.SelectedIndex == -1)
			{
				ExtDesk_Util.DisplayError(this, "Please select a refund use");
				return 1;
			}
#pragma warning restore CA1508
			return 0;
		}
		#endregion
	}	
}
