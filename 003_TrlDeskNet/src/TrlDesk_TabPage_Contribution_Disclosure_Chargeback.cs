/*
 * Records a chargeback or returned check against a deposited contribution as a new contribution
 * with a negated amount, and shows it as an extra line on the card's schedule A. PrepareControls
 * builds the pending record and the controls, and for an existing contribution loads any earlier
 * chargeback child. The check box handler fills the pending record from the parent contribution,
 * and the amount and date handlers keep that record and its schedule line in step. On save,
 * Update_After writes a transaction and then the contribution that carries its id, and
 * Update_AfterTransactionCommitted updates the owner's in-memory table. pageUpdated gates both
 * save steps.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using FecDisclosure;
using TrlCore;
using Janus.Windows;

namespace TrlDeskNet
{
//===============================================================================================================================
// TrlDesk_TabPage_Contribution_Disclosure_Chargeback
//===============================================================================================================================
public class TrlDesk_TabPage_Contribution_Disclosure_Chargeback:ExtDesk_TabPage_CardComponent
{
	/// <summary>
	/// Set only by the check box handler and cleared after a committed save, so both save steps
	/// skip a page whose box was never toggled.
	/// </summary>
	bool pageUpdated;
	/// <summary>
	/// Id of the chargeback child loaded for an existing contribution, or 0 when there is none;
	/// used to delete the old row on save and to show its fields read-only.
	/// </summary>
	public int InitialContributionId_Chargeback = 0;
	public int InitialTransactionId_Chargeback = 0;

	ExtDesk_CheckBox ctlChargeback;
	ExtDesk_DecimalBox ctlAmount;
	ExtDesk_DateTimePicker ctlDate;
	/// <summary>
	/// Stays null until CreateChargebackScheduleItem runs, which is why the amount and date
	/// handlers test it before writing.
	/// </summary>
	TrlDesk_Panel_FecScheduleAItem scheduleItemChargeback=null;

	/// <summary>
	/// The parent contribution being edited; it must be assigned before PrepareControls or
	/// SetControlsEnableState runs, because both read it.
	/// </summary>
	public TrlCore_SqlTable_Contribution sqlcontribution;
	/// <summary>
	/// Rows of this table are scanned by PrepareControls_UpdateExisting to find an earlier
	/// chargeback of the parent.
	/// </summary>
	public TrlCore_SqlTable_Contribution sqlcontributionChild;
	/// <summary>
	/// The single pending chargeback record, built by PrepareTable and reinitialised each time the
	/// box is checked or cleared.
	/// </summary>
	TrlCore_SqlTable_Contribution sqlcontributionChargeback;
	public TrlCore_SqlTable_Voter sqlvoter;

//===============================================================================================================================
// TrlDesk_TabPage_Contribution_Disclosure_Chargeback.TrlDesk_TabPage_Contribution_Disclosure_Chargeback
//===============================================================================================================================
		public TrlDesk_TabPage_Contribution_Disclosure_Chargeback(TrlCore_Context context,TrlDesk_Card_Contribution cardContribution)
		: base(context,cardContribution,"Chargeback")
{
}

//===============================================================================================================================
// TrlDesk_TabPage_Contribution_Disclosure_Chargeback.context
//===============================================================================================================================
public new TrlCore_Context context
{
	get { return ((TrlCore_Context)base.context); }
}

//===============================================================================================================================
// TrlDesk_TabPage_Contribution_Disclosure_Chargeback.cardContribution
//===============================================================================================================================
public TrlDesk_Card_Contribution cardContribution
{
	get { return ((TrlDesk_Card_Contribution)cardOwner); }
}

//===============================================================================================================================
// TrlDesk_TabPage_Contribution_Disclosure_Chargeback.pageEarmark
//===============================================================================================================================
public TrlDesk_TabPage_Contribution_Disclosure_Earmark pageEarmark
{
	get { return (cardContribution.pageEarmark); }
}
//===============================================================================================================================
// TrlDesk_TabPage_Contribution_Disclosure_Chargeback.pageReattribution
//===============================================================================================================================
public TrlDesk_TabPage_Contribution_Disclosure_Reattribution pageReattribution
{
	get { return (cardContribution.pageReattribution); }
}

//===============================================================================================================================
// TrlDesk_TabPage_Contribution_Disclosure_Chargeback.pageRedesignation
//===============================================================================================================================
public TrlDesk_TabPage_Contribution_Disclosure_Redesignation pageRedesignation
{
	get { return (cardContribution.pageRedesignation); }
}
//===============================================================================================================================
// TrlDesk_TabPage_Contribution_Disclosure_Chargeback.CreateChargebackScheduleItem
//===============================================================================================================================
void CreateChargebackScheduleItem()
{
	// A new panel is built on each call; a panel removed when the box is cleared is not reused.
	scheduleItemChargeback = new TrlDesk_Panel_FecScheduleAItem(context);
	scheduleItemChargeback.Prepare();
	// Labels are read from the pending record, so it must be filled before this runs.
	scheduleItemChargeback.SetLabels(sqlcontributionChargeback);
	cardContribution.fecScheduleA.AddItem(scheduleItemChargeback);
}

//===============================================================================================================================
// TrlDesk_TabPage_Contribution_Disclosure_Chargeback.IsDataPresent
//===============================================================================================================================
public override bool IsDataPresent()
{
	// The check box alone decides this; the sibling pages call it to disable themselves while a
	// chargeback is entered.
	if (ctlChargeback.Checked)
		return(true);
	else
		return(false);
}

//===============================================================================================================================
// TrlDesk_TabPage_Contribution_Disclosure_Chargeback.OnAmountChanged
//===============================================================================================================================
public void OnAmountChanged(decimal decAmount)
{
}

//===============================================================================================================================
// TrlDesk_TabPage_Contribution_Disclosure_Chargeback.OnCheckChanged_Chargeback
//===============================================================================================================================
void OnCheckChanged_Chargeback(object sender,EventArgs args)
{
// Checking copies the parent's date and remaining amount as defaults, e.g. AmountAfterRefunds
// 250.00 shows 250.00 and stores -250.00 on the chargeback.
if (ctlChargeback.Checked)
	{
	ctlDate.Value=sqlcontribution.ContributionDate.Data;
	ctlAmount.Data=sqlcontribution.AmountAfterRefunds.Data;
	// Clears any values from an earlier check, so fields not copied below do not carry over.
	sqlcontributionChargeback.SqlInitialize();
	sqlcontributionChargeback.AccountFecTypeId.Data=sqlcontribution.AccountFecTypeId.Data;
	sqlcontributionChargeback.ContactId.Data=sqlcontribution.ContactId.Data;
	sqlcontributionChargeback.CommitteeId.Data=sqlcontribution.CommitteeId.Data;
	// The picker date becomes both the refund date and the contribution date of the chargeback.
	sqlcontributionChargeback.CtrRefundDate.Data=ctlDate.Value;
  sqlcontributionChargeback.Amount.Data=-ctlAmount.Data;
	sqlcontributionChargeback.AmountAfterRefunds.Data=-ctlAmount.Data;
	sqlcontributionChargeback.CheckNumber.Text=sqlcontribution.CheckNumber.Text;
	sqlcontributionChargeback.DepositAccountId.Data=sqlcontribution.DepositAccountId.Data;
	sqlcontributionChargeback.Deposited.Data=true;
	sqlcontributionChargeback.DepositDate.Data=sqlcontribution.DepositDate.Data;
	sqlcontributionChargeback.ContributionDate.Data=ctlDate.Value;
	sqlcontributionChargeback.ReturnedCheck.Data=true;
	// This link is what PrepareControls_UpdateExisting matches on to find the chargeback again on
	// a later load.
	sqlcontributionChargeback.ReturnedCheckContributionId.Data=sqlcontribution.ContributionId.Data;
	sqlcontributionChargeback.ElectionId.Data=sqlcontribution.ElectionId.Data;
	sqlcontributionChargeback.ReturnedCheck.Data=true;
	// The memo depends on how the parent was paid: a check payment gets one text, and every other
	// method gets the other.
	if(sqlcontribution.PaymentMethodId.Data==(long)TrlCore_Enum_PaymentMethod.Check)
		sqlcontributionChargeback.MemoText.Text="Returned check";
	else
		sqlcontributionChargeback.MemoText.Text="Chargeback";
	sqlcontributionChargeback.ParentContributionId.Data=sqlcontribution.ContributionId.Data;
	// Contributor and mailing address are copied so the schedule line can show the same name and
	// address as the parent.
	sqlcontributionChargeback.sqlvoter.CopySelected(sqlcontribution.sqlvoter,true);
	sqlcontributionChargeback.sqlvoter.sqladdressMailing.CopySelected(sqlcontribution.sqlvoter.sqladdressMailing,true);
  CreateChargebackScheduleItem();
  }
else
	{
	// Resets the amount without running OnTextChanged_Amount; the record is reinitialised on the
	// next line anyway.
	ctlAmount.AssignWithoutFiringEvents(0.00M);
	sqlcontributionChargeback.SqlInitialize();
	// Takes the line off schedule A; scheduleItemChargeback still refers to the removed panel.
	cardContribution.fecScheduleA.Controls.Remove(scheduleItemChargeback);
	}
// Each sibling page disables itself when another page has data, so all of them must re-evaluate
// after the box changes.
SetControlsEnableState();
pageReattribution.SetControlsEnableState();
pageRedesignation.SetControlsEnableState();
pageEarmark.SetControlsEnableState();
DrawTabItemIfNeeded();
cardContribution.IndicateUpdateOccurred();
pageUpdated=true;
}

/// <summary>
/// Every text change stores the negated amount, e.g. typing 75.5 stores -75.50 in both amount
/// fields, and the schedule line shows it to two decimals.
/// </summary>
void OnTextChanged_Amount(object sender,EventArgs args)
{
	sqlcontributionChargeback.Amount.Data=-ctlAmount.Data;
	sqlcontributionChargeback.AmountAfterRefunds.Data=-ctlAmount.Data;
	if (scheduleItemChargeback!=null)
		scheduleItemChargeback.ctlAmount.Text=ExtCore_Decimal.GetFormatted(context,sqlcontributionChargeback.Amount.Data,2);
}

/// <summary>
/// The date is split into zero-padded fields on the schedule line, e.g. month 3 and day 7 become
/// "03" and "07", and the year has four digits.
/// </summary>
void OnValueChanged_Date(object sender,EventArgs args)
{
	sqlcontributionChargeback.ContributionDate.Data=ctlDate.Value;
	if (scheduleItemChargeback!=null)
		{
		scheduleItemChargeback.ctlMonth.Text=sqlcontributionChargeback.ContributionDate.Data.Month.ToString("00");
		scheduleItemChargeback.ctlDay.Text=sqlcontributionChargeback.ContributionDate.Data.Day.ToString("00");
		scheduleItemChargeback.ctlYear.Text=sqlcontributionChargeback.ContributionDate.Data.Year.ToString("0000");
		}
}

//===============================================================================================================================
// TrlDesk_TabPage_Contribution_Disclosure_Chargeback.PrepareControls
//===============================================================================================================================
public void PrepareControls()
{
	// Must come first, because PrepareControls_UpdateExisting copies into the record that
	// PrepareTable creates.
	PrepareTable();

	ExtDesk_Layout layout=base.OpenLayout();
	layout.OpenGroup();
	layout.OpenColumn(80);

	//---create the group-level controls

	var memo="A chargeback against your bank account has occurred.  This can occur if the contributor disputes a credit card charge or if the contributor's check bounces due to insufficient funds.  A contribution record with a negative amount will be created.";
	ctlChargeback=layout.CreateCheckBox(memo,350,60);

	layout.NewLine();
	layout.OpenIndent();

	ctlDate=layout.CreateDateTimePicker("Date",100);
	// Without its check box the picker always holds a value, so the record never gets an empty
	// date from it.
	ctlDate.ShowCheckBox=false;
	ctlAmount=layout.CreateDecimalBox("Amount",100,2);
	layout.CloseIndent();

	layout.CloseColumn();
	layout.CloseGroup();

	base.CloseLayout();

	// Runs before the handlers are registered below, so setting Checked, Value and Data while
	// loading neither rebuilds the record from the parent nor sets pageUpdated.
	if (cardContribution.UpdateExistingRecord)
		PrepareControls_UpdateExisting();

	//---initialize the controls
	ctlChargeback.RegisterCheckedChanged(OnCheckChanged_Chargeback);
	ctlDate.RegisterValueChanged(OnValueChanged_Date);

	ctlAmount.RegisterTextChanged(OnTextChanged_Amount);

}

/// <summary>
/// Keeps the first child row whose returned-check flag is set and that points back at the parent;
/// break stops at that match.
/// </summary>
void PrepareControls_UpdateExisting()
{
	foreach (DataRow drow in sqlcontributionChild.dtable.Rows)
		{
		sqlcontributionChild.GetData(drow);
		if (sqlcontributionChild.ReturnedCheck.Data && sqlcontributionChild.ReturnedCheckContributionId.Data==sqlcontribution.ContributionId.Data)
			{
			InitialContributionId_Chargeback=sqlcontributionChild.ContributionId.Data;
			InitialTransactionId_Chargeback=sqlcontributionChild.ReturnedCheckTransactionId.Data;
			break;
			}
		}

	// With no match the page stays unchecked and behaves as for a new chargeback.
	if (InitialContributionId_Chargeback==0) return;

	InitialTransactionId_Chargeback=sqlcontributionChild.ReturnedCheckTransactionId.Data;

	// After this copy the pending record's ContributionId equals InitialContributionId_Chargeback,
	// which SetControlsEnableState uses to show the fields read-only.
	sqlcontributionChargeback.CopySelected(sqlcontributionChild,false);
	sqlcontributionChargeback.sqlvoter.CopySelected(sqlcontributionChild.sqlvoter,false);
	sqlcontributionChargeback.sqlvoter.sqladdressMailing.CopySelected(sqlcontributionChild.sqlvoter.sqladdressMailing,false);
	ctlChargeback.Checked=true;

	ctlDate.Value=sqlcontributionChargeback.ContributionDate.Data;
	// Stored amounts are negative, so they are negated for display, e.g. -120.00 shows 120.00.
	ctlAmount.Data=-sqlcontributionChargeback.Amount.Data;
	CreateChargebackScheduleItem();
}
//===============================================================================================================================
// TrlDesk_TabPage_Contribution_Disclosure_Chargeback.PrepareTable
//===============================================================================================================================
public void PrepareTable()
{
	sqlcontributionChargeback=new TrlCore_SqlTable_Contribution(context);
	// The outer join keeps contributors that have no mailing address.
	sqlcontributionChargeback.Join_Voter();
	sqlcontributionChargeback.sqlvoter.JoinOuter_MailingAddress();
	TrlDesk_Card_Contribution.SelectColumnsForFec(context,sqlcontributionChargeback);
	sqlcontributionChargeback.CreateDataTable();
}

//===============================================================================================================================
// TrlDesk_TabPage_Contribution_Disclosure_Chargeback.SetControlsEnableState
//===============================================================================================================================
public void SetControlsEnableState()
{

// Each condition is tested in order and the first one that holds disables the whole page: the
// parent is undeposited, new, redesignated, reattributed or itself a returned check, or a sibling
// page has data.
if (!sqlcontribution.Deposited.Data)
	Disable();
else if (cardContribution.CreateNewFlag)
	Disable();
else if (sqlcontribution.Redesignated.Data || sqlcontribution.Redesignation.Data)
	Disable();
else if (sqlcontribution.Reattributed.Data)
	Disable();
else if (sqlcontribution.ReturnedCheck.Data)
	Disable();
else if (pageReattribution.IsDataPresent())
	Disable();
else if (pageRedesignation.IsDataPresent())
	Disable();
else if (pageEarmark.IsDataPresent())
	Disable();

else
	{
	ctlChargeback.Enabled=true;
	// With no earlier chargeback, date and amount are editable only while the box is checked.
	if (InitialContributionId_Chargeback==0)
		{
		if(ctlChargeback.Checked)
			{
			ctlDate.EnableAsUpdatable();
			ctlAmount.EnableAsUpdatable();
			}
		else
			{
			ctlDate.Disable();
			ctlAmount.Disable();
			}
		}
	else
		{
		// A loaded chargeback still held in the pending record is shown read-only; once the record
		// carries another id, the fields follow the box as for a new one.
		if(sqlcontributionChargeback.ContributionId.Data==InitialContributionId_Chargeback)
			{
			ctlDate.EnableAsReadOnly();
			ctlAmount.EnableAsReadOnly();
			}
		else
			{
			if(ctlChargeback.Checked)
				{
				ctlDate.EnableAsUpdatable();
				ctlAmount.EnableAsUpdatable();
				}
			else
				{
				ctlDate.Disable();
				ctlAmount.Disable();
				}
			}
		}

	// An outgoing earmark overrides the branch above and disables the page even after it was
	// enabled.
	if (cardContribution.pageEarmark.ctlEarmarkOutgoing.Checked)
		Disable();
	}
}

//===============================================================================================================================
// TrlDesk_TabPage_Contribution_Disclosure_Chargeback.Update_After
//===============================================================================================================================
public override void Update_After(ExtCore_SqlConn sqlconn)
{
// Nothing is written unless the box was toggled since the last committed save.
if (!pageUpdated) return;

if (ctlChargeback.Checked)
	{
	// An existing chargeback contribution is replaced by deleting it and inserting the pending
	// record, rather than updated in place.
	if (InitialContributionId_Chargeback!=0) sqlcontributionChargeback.SqlDelete(sqlconn,InitialContributionId_Chargeback);
	// The transaction is inserted first so that its TransactionId can be stored on the
	// contribution before that row is inserted.
	TrlCore_SqlTable_Transaction sqltransaction=new TrlCore_SqlTable_Transaction(context,true);
	sqltransaction.TransactionTypeId.Data=7;
	sqltransaction.AccountId.Data=sqlcontributionChargeback.DepositAccountId.Data;
	sqltransaction.Date.Data=sqlcontributionChargeback.ContributionDate.Data;
	sqltransaction.CheckNumber.Text=sqlcontributionChargeback.CheckNumber.Text;
	// The deposit amount is the negative chargeback amount, e.g. -250.00.
	sqltransaction.DepositAmount.Data=sqlcontributionChargeback.Amount.Data;
	sqltransaction.Memo.Text=sqlcontributionChargeback.MemoText.Text;
	sqltransaction.SqlInsert(sqlconn);

	sqlcontributionChargeback.ReturnedCheckTransactionId.Data=sqltransaction.TransactionId.Data;
	sqlcontributionChargeback.SqlInsert(sqlconn);
	}
else
	{
	// Clearing the box removes both the earlier chargeback contribution and its transaction; with
	// nothing stored before, no rows are touched.
	if (InitialContributionId_Chargeback!=0)
		{
		sqlcontributionChargeback.SqlDelete(sqlconn,InitialContributionId_Chargeback);
		TrlCore_SqlTable_Transaction sqltransaction=new TrlCore_SqlTable_Transaction(context,true);
		sqltransaction.SqlDelete(sqlconn,InitialTransactionId_Chargeback);
		}
	}
}
//===============================================================================================================================
// TrlDesk_TabPage_Contribution_Disclosure_Chargeback.Update_AfterTransactionCommitted
//===============================================================================================================================
public override void Update_AfterTransactionCommitted()
{
// Runs after the database commit, so the in-memory table changes only once the save has gone
// through.
if (!pageUpdated) return;

// The old chargeback row is taken out of the owner's table whether or not a new one replaces it.
if (InitialContributionId_Chargeback!=0)
	cardContribution.sqlcontributionOwner.DeleteDataRowAlternate(InitialContributionId_Chargeback);
if (ctlChargeback.Checked)
	{
	// The newly saved chargeback becomes the initial one, so a later save deletes and replaces it.
	InitialContributionId_Chargeback=sqlcontributionChargeback.ContributionId.Data;
	InitialTransactionId_Chargeback=sqlcontributionChargeback.ReturnedCheckTransactionId.Data;
	AddChargebackToContributionTable(sqlcontributionChargeback);
	}
else
	{
	InitialContributionId_Chargeback=0;
	InitialTransactionId_Chargeback=0;
	}
pageUpdated=false;
// Reapplies the rules now that the initial ids match the pending record, which turns the fields
// read-only.
SetControlsEnableState();
}

//===============================================================================================================================
// TrlDesk_TabPage_Contribution_Disclosure_Chargeback.Validate
//===============================================================================================================================
public int Validate()
{

// Shows a message and returns 1 at the first failure, otherwise returns 0; e.g. against a parent
// with 100.00 remaining, 150.00 is rejected and 100.00 is accepted.
if (ctlChargeback.Checked)
	{
	if(ctlAmount.Data==0)
		{
      	ExtDesk_MessageBox.DisplayError("Please specify the chargeback amount.");
      	return(1);
		}
	if(ctlAmount.Data>sqlcontribution.AmountAfterRefunds.Data)
		{
		ExtDesk_MessageBox.DisplayError(this,"The chargeback amount must not be greater than the contribution amount.");
		return(1);
		}
	}

return(0);
}

//===============================================================================================================================
// TrlDesk_TabPage_Contribution_Disclosure_Chargeback.Disable
//===============================================================================================================================
void Disable()
{
// Disables the box as well as the fields, unlike the branches in SetControlsEnableState that
// disable only the fields.
ctlChargeback.Enabled=false;
ctlDate.Disable();
ctlAmount.Disable();
}

//===============================================================================================================================
// TrlDesk_TabPage_Contribution_Disclosure_Chargeback.AddChargebackToContributionTable
//===============================================================================================================================
void AddChargebackToContributionTable(TrlCore_SqlTable_Contribution sqlcontributionRedesignateFromOrTo)
{

// This local shadows the field of the same name, so inside this method this.sqlcontribution is the
// parent and sqlcontribution is the owner's table.
TrlCore_SqlTable_Contribution sqlcontribution=cardContribution.sqlcontributionOwner;
// The finally block restores this selected row even if the copy or the row creation throws.
DataRow initialDataRowSelected=sqlcontribution.drow;

//Save the state of the data table before creating the new row.

try
	{
	// Clears the owner's current values before copying, so no field of the selected row leaks into
	// the new row.
	sqlcontribution.SqlInitialize();
	sqlcontribution.CopySelected(sqlcontributionRedesignateFromOrTo,true);

	sqlcontribution.Include.Data=true;
	sqlcontribution.LineCommand.Text="Open";

	// Lookup names are copied from the selected row only when that row is the parent, while the
	// election name is always looked up by the chargeback's own election id.
	if (sqlcontribution.ContributionId.GetData(initialDataRowSelected)==this.sqlcontribution.ContributionId.Data)
		{
		//Add the description from the selected datarow.
		if (sqlcontribution.sqlcommittee.CommitteeName.Selected) sqlcontribution.sqlcommittee.CommitteeName.Text=sqlcontribution.sqlcommittee.CommitteeName.GetText(initialDataRowSelected);
		if (sqlcontribution.sqlelection.ElectionName.Selected) sqlcontribution.sqlelection.ElectionName.Text=context.global.GetElectionName(sqlcontributionRedesignateFromOrTo.ElectionId.Data);
		if (sqlcontribution.sqlevent.EventName.Selected) sqlcontribution.sqlevent.EventName.Text=sqlcontribution.sqlevent.EventName.GetText(initialDataRowSelected);
		if (sqlcontribution.sqlpaymentmethod.Description.Selected) sqlcontribution.sqlpaymentmethod.Description.Text=sqlcontribution.sqlpaymentmethod.Description.GetText(initialDataRowSelected);
		}

	// Adds the row built from the current values to the owner's table, and the finally block then
	// reloads the row that was selected before.
	sqlcontribution.CreateDataRow();
	}

finally
	{
	sqlcontribution.GetData(initialDataRowSelected);
	}

}
}//class TrlDesk_TabPage_Contribution_Disclosure_Chargeback
}//namespace
