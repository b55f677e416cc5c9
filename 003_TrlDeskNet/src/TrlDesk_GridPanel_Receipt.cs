/*
 * Edits the receipts of one payer in a grid with a side panel, binding each panel control to a
 * column of the receipt table and filling the combo boxes from lookup tables. PrepareTable casts
 * the shared sqltable to sqlreceipt, which the grid, panel and action methods all read. sqlpayer
 * has to be supplied through SpecifyAdditionalTables before PreparePanel or ActionNew_Edit run,
 * since both read it. A new receipt takes its committee, election and date defaults from the
 * logged-on committee. A deposited receipt is locked whenever it is shown.
 */
#region Using_Directives
using System;
using System.Collections;
using System.Windows.Forms;

using FecDisclosure;

using ExtCore;
using TrlCore;
using ExtDeskNet;
#endregion

namespace TrlDeskNet
{
public class TrlDesk_GridPanel_Receipt : TrlDesk_GridPanel
{
	private ExtDesk_CheckBox ctlParaphernalia { get; set; }
	public ExtDesk_ComboBox ctlAccountTypesFec;
	private ExtDesk_ComboBox ctlCommittee;
	private ExtDesk_ComboBox ctlElection;
	private ExtDesk_ComboBox ctlEvent;
	public ExtDesk_ComboBox ctlReceiptType;

	private ExtDesk_DateTimePicker ctlDate;
	private ExtDesk_DecimalBox ctlAmount;
	private ExtDesk_Label ctlParaphernaliaLbl;

	public ExtDesk_Layout Layout;

	private ExtDesk_TextBox ctlCheckNumber;
	private ExtDesk_TextBox ctlDescription;

	public TrlDesk_Card_Payer FormCardPayer;
	public TrlDesk_Compact_TransferInRefund FormTransferInRefund;

	/// <summary>
	/// Transaction entries waiting to be deleted together by DeleteSqlArray through sqltransaction;
	/// the list is emptied after each batch so no entry is deleted twice.
	/// </summary>
	public ArrayList TransToDelete { get; set; } = new ArrayList();
	public TrlCore_SqlTable_Account sqlaccount { get; set; }
	public TrlCore_SqlTable_AccountTypeFEC sqlaccounttypefec { get; set; }
	public TrlCore_SqlTable_Election sqlelection { get; set; }
	/// <summary>
	/// Not created in the constructor; SpecifyAdditionalTables assigns it, and it stays null until
	/// then.
	/// </summary>
	public TrlCore_SqlTable_Payer sqlpayer;
	public TrlCore_SqlTable_ReceiptType sqlreceipttype { get; set; }
	public TrlCore_SqlTable_Receipt sqlreceipt;
	public TrlCore_SqlTable_Transaction sqltransaction { get; set; }

	/// <summary>
	/// Initializes a new instance of the TrlDesk_GridPanel_Receipt class.
	/// </summary>
	//-------------------------------------------------------------------------
	public TrlDesk_GridPanel_Receipt(TrlCore_Context context) : base(context)
	{
		// These lookup tables are only constructed here; the PreparePanel_* methods call SqlLoad
		// on them when the panel is built.
		sqlaccount =							new TrlCore_SqlTable_Account(context, true);
		sqlaccounttypefec =						new TrlCore_SqlTable_AccountTypeFEC(context, true);
		sqlelection =							new TrlCore_SqlTable_Election(context, true);
		sqlreceipttype =						new TrlCore_SqlTable_ReceiptType(context, true);
		sqltransaction =						new TrlCore_SqlTable_Transaction(context, true);

		DeleteMessage = "Receipt will be deleted.";

		context.global.GetLogonCommittee();
	}
	//-------------------------------------------------------------------------

	public override int ActionNew_Edit()
	{
		// Returns 1 to refuse the new record and 0 to allow it; the payer-name check runs only
		// when the grid has no active rows, so it guards the payer's first receipt.
		var rv = 0;
		if (sqltable.dtable.ActiveRowCount == 0)
		{
			// With OwnerKey 0 the name comes from the payer card's text boxes, otherwise from
			// sqlpayer; a company name alone is enough, or else both first and last name are
			// needed, so company "", first "Ann", last "" gives 1.
			if (OwnerKey == 0)
			{
				if (FormCardPayer.ctlCompanyName.Text == "" &&
						(FormCardPayer.ctlFirstName.Text == "" || FormCardPayer.ctlLastName.Text == ""))
					rv = 1;
			}
			else
			{
				if (sqlpayer.CompanyName.Text == "" &&
						(sqlpayer.FirstName.Text == "" || sqlpayer.LastName.Text == ""))
					rv = 1;
			}
		}

		if (rv != 0)
			ExtDesk_Util.DisplayError("Payer name must be filled in before creating Receipt record.");
		return rv;
	}
	//-------------------------------------------------------------------------
	public override void ActionNew_Panel()
	{
	}
	//-------------------------------------------------------------------------
	public override void ActionNew_SqlTable()
	{
		// Committee, election and date defaults come from the logged-on committee and the current
		// clock.
		sqlreceipt.ElectionId.Data = context.global.sqlcommitteeLogon.ElectionId.Data;
		sqlreceipt.Date.Data = DateTime.Now;

		// Type and use start at fixed ids; the user can change them through the combos, whose
		// change handlers write the chosen id back into the record.
		sqlreceipt.ReceiptTypeId.Data = 3;
		sqlreceipt.AccountFecTypeId.Data = 1;

		sqlreceipt.CommitteeId.Data = context.global.sqlcommitteeLogon.CommitteeId.Data;
		// Moves the election combo to the default id so the panel matches the record.
		ctlElection.SetIndex_Id(context.global.sqlcommitteeLogon.ElectionId.Data);
		// UpdateEvent is raised only when the new record is the single active row.
		if (sqltable.dtable.ActiveRowCount == 1)
			if (UpdateEvent != null)
				UpdateEvent();
	}
	//-------------------------------------------------------------------------

	public void ActionRefund()
	{
	}
	//-------------------------------------------------------------------------

	public void DeleteSqlArray(ExtCore.ExtCore_SqlConn sqlconn)
	{
		if (TransToDelete.Count > 0)
		{
			base.ActionDelete_Array(sqlconn, sqltransaction, TransToDelete);
			TransToDelete.Clear();
		}
	}
	//-------------------------------------------------------------------------

	public void DisableControls()
	{
		// Only date, amount, check number, type, use, election, description and the toolbar Delete
		// are locked; the committee and event combos, the itemization box and the paraphernalia
		// box stay editable.
		ctlDate.ReadOnly = true;
		ctlAmount.ReadOnly = true;
		ctlCheckNumber.ReadOnly = true;
		ctlReceiptType.ReadOnly = true;
		ctlAccountTypesFec.ReadOnly = true;
		ctlElection.ReadOnly = true;
		ctlDescription.ReadOnly = true;
		ctlToolDelete.Enabled = false;
	}
	//-------------------------------------------------------------------------

	public void EnableControls()
	{
		ctlDate.ReadOnly = false;
		ctlAmount.ReadOnly = false;
		ctlCheckNumber.ReadOnly = false;
		ctlReceiptType.ReadOnly = false;
		ctlAccountTypesFec.ReadOnly = false;
		ctlElection.ReadOnly = false;
		ctlDescription.ReadOnly = false;
		ctlToolDelete.Enabled = true;
	}
	//-------------------------------------------------------------------------

	public void OnAccountFecTypeChange(object sender, EventArgs evArgs)
	{
		// Copies the selected combo id straight into the current record's field.
		sqlreceipt.AccountFecTypeId.Data = ctlAccountTypesFec.GetId();
	}
	//-------------------------------------------------------------------------

	public override void OnClickDelete(object sender, EventArgs evArgs)
	{
		ActionDelete();
	}
	//-------------------------------------------------------------------------

	public void OnClickRefund(object sender, EventArgs evArgs)
	{
		try
		{
			ActionRefund();
		}
		catch(Exception e)
		{
			// During a shutdown after a failed reconnect the exception is rethrown instead of
			// being handled here.
			if (context.global.ShutdownRequested_UnableToReconnect == true)
				throw;

			ExtCore.ExtCore_Util.ProcessException_Core(context, e);
		}
	}
	//-------------------------------------------------------------------------

	public void OnReceiptTypeChange(object sender, EventArgs evArgs)
	{
		sqlreceipt.ReceiptTypeId.Data = ctlReceiptType.GetId();
	}
	//-------------------------------------------------------------------------

	public override void PrepareGrid()
	{
		Datagridunit.CreateTextBoxColumn(sqlreceipt.ReceiptId, "ID", 40);
		Datagridunit.CreateTextBoxColumn_Date(sqlreceipt.Date, "Date");
		// The committee column is added only when the database holds more than one internal
		// committee.
		if (sqlreceipt.sqldatabase.MultipleInternalCommittees)
			Datagridunit.CreateTextBoxColumn(sqlreceipt.sqlcommittee.CommitteeName, "Committee", 160);
		Datagridunit.CreateTextBoxColumn_Format2(sqlreceipt.Amount, "Amount", 75);

		Datagridunit.Freeze();
		Datagridunit.CreateTextBoxColumn(sqlreceipt.ElectionId, "Election", 180);
		// The election column holds integer ids, and PrepareGrid_Elections turns each id into a
		// name for display.
		Datagridunit.RegisterTranslateIntegerHandler(PrepareGrid_Elections);
		Datagridunit.CreateCheckBoxColumn(sqlreceipt.Deposited, "Deposited", 45);
		// Sizes the grid to the width at which every column is fully visible.
		Datagridunit.Width = Datagridunit.GetCompletelyVisibleWidth();
	}
	//-------------------------------------------------------------------------

	public string PrepareGrid_Elections(int intStatus)
	{
		// Scans the loaded election rows in order and returns the first matching name, or "" when
		// no row has that id; for example, intStatus 7 returns the name of the row whose
		// ElectionId is 7. GetData leaves sqlelection positioned on the matched row, or on the
		// last row when nothing matches.
		var Data = "";
		for (var i = 0; i < sqlelection.dtable.Rows.Count; i++)
		{
			sqlelection.GetData(i);
			if (sqlelection.ElectionId.Data == intStatus)
			{
				Data = sqlelection.ElectionName.Text;
				break;
			}
		}
		return Data;
	}
	//-------------------------------------------------------------------------

	public override void PreparePanel()
	{
		Layout = Layout_Ext_GridPanel;
		Layout.y += 5;
		Layout.x += 5;

		Layout.OpenGroup("Receipt Information");

		ctlCommittee = Layout.CreateComboBox("Committee", 140, 0, sqlreceipt.CommitteeId);
		TrlDesk_Global.LoadComboBox_InternalCommittees(context, ctlCommittee);
		// With a single committee the combo is locked; otherwise its drop-down is widened to fit
		// the names.
		if (ctlCommittee.Items.Count == 1)
			ctlCommittee.ReadOnly = true;
		else
			ctlCommittee.AutoSizeDropDownWidth();

		ctlDate = Layout.CreateDateTimePicker("Date", 100, sqlreceipt.Date);
		ctlAmount = Layout.CreateDecimalBox("Amount", 100, sqlreceipt.Amount, 2);
		ctlCheckNumber = Layout.CreateTextBox("Check Number", 100, sqlreceipt.CheckNumber, true);
		Layout.CreateCheckBox("Force Disclosure Itemization", 250, sqlreceipt.ForceDisclosureReport, true);

		ctlReceiptType = Layout.CreateComboBox("Receipt Type", 140, 140, sqlreceipt.ReceiptTypeId);
		PreparePanel_ReceiptType();

		ctlAccountTypesFec = Layout.CreateComboBox("Receipt Use", 140, 0, (string[]) null, sqlreceipt.AccountFecTypeId);
		PreparePanel_AccountTypesFec();

		ctlElection = Layout.CreateComboBox("Election", 140, 140, sqlreceipt.ElectionId);
		PreparePanel_Election();

		ctlDescription = Layout.CreateTextBox("Description", 140, sqlreceipt.Description, true);

		ctlEvent = Layout.CreateComboBox("Event", 140, 0, (string[]) null, sqlreceipt.EventId);
		PreparePanel_Event();

		// The paraphernalia controls are created only when the jurisdiction state is "LA", or the
		// jurisdiction is blank and the committee's state is "LA"; in every other case
		// ctlParaphernalia stays null.
		if ((context.global.sqlcommitteeLogon.JurisdictionState.Text.Trim() == "" &&
				context.global.sqlcommitteeLogon.State.Text.Trim() == "LA") ||
				context.global.sqlcommitteeLogon.JurisdictionState.Text.Trim() == "LA")
		{
			ctlParaphernaliaLbl = Layout.CreateLabel("Paraphernalia sale/s of $25 or under");
			ctlParaphernaliaLbl.Width += 90;
			// The label grows by 90 and the layout cursor moves by the same 90, so the checkbox
			// sits just after the longer text.
			Layout.x += 90;
			ctlParaphernalia = Layout.CreateCheckBox((string) null, 100, sqlreceipt.Paraphernalia);
		}

		ctlDate.ShowCheckBox = false;

		if (context.global.AllowUpdate_Financial == false)
		{
			DisableControls();
			ctlToolNew.Enabled = false;
		}

		// New stays disabled until the payer has a nonzero id.
		if (sqlpayer.PayerId.Data == 0)
		{
			ctlToolNew.Enabled = false;
		}

		Layout.CloseGroup();
	}
	//-------------------------------------------------------------------------
	public void PreparePanel_AccountTypesFec()
	{
		sqlaccounttypefec.SqlLoad();
		for (var i = 0; i < sqlaccounttypefec.dtable.Rows.Count; i++)
		{
			sqlaccounttypefec.GetData(i);
			ctlAccountTypesFec.Add(sqlaccounttypefec.AccountFECType.Text, sqlaccounttypefec.AccountFECTypeId.Data);
		}
	}
	//-------------------------------------------------------------------------
	public void PreparePanel_Election()
	{
		sqlelection.SqlLoad();
		for (var i = 0; i < sqlelection.dtable.Rows.Count; i++)
		{
			sqlelection.GetData(i);
			ctlElection.Add(sqlelection.ElectionName.Text, sqlelection.ElectionId.Data);
		}
	}
	//-------------------------------------------------------------------------
	public void PreparePanel_Event()
	{
		var sqlevent = new TrlCore_SqlTable_Event(context, true);
		// Only events that match this fixed filter are loaded.
		sqlevent.strWhere = "CL042406 = 1";
		sqlevent.SqlLoad();

		// EndUpdate sits in finally so the combo resumes drawing even if filling it throws.
		ctlEvent.BeginUpdate();
		try
		{
			// "(none)" with id 0 is always the first entry.
			ctlEvent.Add("(none)", 0);
			for (var i = 0; i < sqlevent.dtable.Rows.Count; i++)
			{
				sqlevent.GetData(i);
				// An event that some receipt row already refers to is listed even when hidden, so
				// existing receipts can still show it; other events are listed only when not
				// hidden.
				if (sqlreceipt.FindRow_Alt(sqlevent.EventId.Data) != null)
					ctlEvent.Add(sqlevent.EventName.Text, sqlevent.EventId.Data);
				else if (sqlevent.Hide.Data == false)
					ctlEvent.Add(sqlevent.EventName.Text, sqlevent.EventId.Data);
			}
		}
		finally
		{
			ctlEvent.EndUpdate();
		}
	}
	//-------------------------------------------------------------------------
	public void PreparePanel_ReceiptType()
	{
		sqlreceipttype.SqlLoad();
		for (var i = 0; i < sqlreceipttype.dtable.Rows.Count; i++)
		{
			sqlreceipttype.GetData(i);
			ctlReceiptType.Add(sqlreceipttype.ReceiptType.Text, sqlreceipttype.ReceiptTypeId.Data);
		}
	}
	//-------------------------------------------------------------------------

	public override void PrepareTable()
	{
		// Every other method reaches the receipt columns through this typed alias of the base
		// table.
		sqlreceipt = (TrlCore_SqlTable_Receipt) sqltable;
	}
	//-------------------------------------------------------------------------

	public override void SetPanelData()
	{
		SetPanelData_Prolog();

		// The lock state is worked out again each time a row is shown, so a deposited receipt is
		// read-only and any other receipt is editable.
		if (sqlreceipt.Deposited.Data == true)
			DisableControls();
		else
			EnableControls();

		SetPanelData_Epilog();
	}
	//-------------------------------------------------------------------------

	public void SpecifyAdditionalTables(TrlCore_SqlTable_Payer sqlpayer)
	{
		this.sqlpayer = sqlpayer;
	}
	//-------------------------------------------------------------------------

	public override int Validate()
	{
		// The date is checked only when the user has changed it; on failure the picker gets focus
		// and 1 is returned.
		if (ctlDate.Modified)
		{
			var intRes = TrlDesk_Validator.ValidateReceiptDate(context, this, ctlDate);
			if (intRes != 0)
			{
				ctlDate.Focus();
				return 1;
			}
		}

		return 0;
	}
	//-------------------------------------------------------------------------
}
}
