/*
 * A card form that creates, edits and deletes one deduction against an invoice, and keeps the
 * owning invoice's FinalAmount and Balance in step with each change. Read loads the deduction row,
 * or sets CreateNewFlag when the id is 0. PrepareControls builds the layout and decides whether
 * the card is display-only. The insert, update and delete paths all work on an open connection and
 * recompute the invoice as FinalAmount = OriginalAmount - Deductions and Balance = FinalAmount -
 * (CashExpenditures - ExpenditureRefunds). The caller must set sqlinvoiceowner and sqlpayeeowner
 * before the form is prepared, because the layout and the recalculation read them.
 */
using System;
using System.Globalization;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
public class	TrlDesk_Card_InvoiceDeduction	:	TrlDesk_Panel_Card
{
	public ExtDesk_ComboBox					ctlElection;
	public ExtDesk_DateTimePicker			ctlExpenditureDate;
	public ExtDesk_DecimalBox				ctlAmount;
	public ExtDesk_TextBox					ctlPayee;
	public ExtDesk_TextBox					ctlInvoice;

	public ExtDesk_TextBox					ctlDescription;

	/// <summary>
	/// The deduction record bound to the controls; the constructor also hands it to the base as
	/// sqltable.
	/// </summary>
	public TrlCore_SqlTable_InvoiceDeduction	sqlinvoicededuction;
	/// <summary>
	/// Neither owner table is assigned in this class, so both must be filled in before
	/// PrepareControls or any save runs.
	/// </summary>
	public TrlCore_SqlTable_Invoice				sqlinvoiceowner;
	public TrlCore_SqlTable_Payee				sqlpayeeowner;
	/// <summary>
	/// Starts false and is only ever set false here, so the card stays display-only unless the
	/// caller turns it on.
	/// </summary>
	public bool	AllowUpdate=false;
//	-----------------------------------
public TrlDesk_Card_InvoiceDeduction(TrlCore_Context context, ExtDesk_Panel_Form panelformCreator) :	base(context, panelformCreator)
{
	this.sqlinvoicededuction = new TrlCore_SqlTable_InvoiceDeduction(context);
	this.WindowId                  = 52044;
	this.WindowPreferenceVersion   = 1;
	this.sqltable = this.sqlinvoicededuction;
	this.ShowLogonLabel            = false;
}
//	-----------------------------------
public override void ActionDelete()
{
	ExtCore_SqlConn sqlconn=null;
	System.Windows.Forms.DialogResult resuser;

			resuser = ExtDesk_MessageBox.VerifyIntent(this, "This invoice deduction will be deleted.  If this"+
			" deduction has been reported in a disclosure filing, it may be necessary to file an amendment.  Do you"+
			" wish to proceed?");
		if (resuser != System.Windows.Forms.DialogResult.OK) return;

	// Only the columns needed to recompute the invoice totals are selected.
	TrlCore_SqlTable_Invoice sqlinvoice = new TrlCore_SqlTable_Invoice(this.context);

	sqlinvoice.SelectColumn(sqlinvoice.InvoiceId);
	sqlinvoice.SelectColumn(sqlinvoice.OriginalAmount);
	sqlinvoice.SelectColumn(sqlinvoice.FinalAmount);
	sqlinvoice.SelectColumn(sqlinvoice.Balance);
	sqlinvoice.SelectColumn(sqlinvoice.CashExpenditures);
	sqlinvoice.SelectColumn(sqlinvoice.ExpenditureRefunds);
	sqlinvoice.SelectColumn(sqlinvoice.Deductions);

	try
	{
		// The delete, the invoice rewrite and the record-deleted signal share one audited
		// transaction, so they commit together.
		this.sqlinvoicededuction.BeginAuditTran(ref sqlconn, this.sqlinvoicededuction.TableId, this.sqlinvoicededuction.InvoiceDeductionId.Data,  "Invoice Adjustment Deleted: "+this.sqlinvoicededuction.GetDescription());
		this.sqlinvoicededuction.SqlDelete(sqlconn, this.sqlinvoicededuction.InvoiceDeductionId.Data);

		// The invoice key comes from the deduction row itself rather than from sqlinvoiceowner.
		sqlinvoice.SqlRead(sqlconn, this.sqlinvoicededuction.InvoiceId.Data);
		// Example: OriginalAmount 1000 and Deductions 150 give FinalAmount 850; CashExpenditures
		// 500 and ExpenditureRefunds 50 then give Balance 850 - 450 = 400.
		sqlinvoice.FinalAmount.Data = sqlinvoice.OriginalAmount.Data - sqlinvoice.Deductions.Data;
		sqlinvoice.Balance.Data = sqlinvoice.FinalAmount.Data - (sqlinvoice.CashExpenditures.Data - sqlinvoice.ExpenditureRefunds.Data);
		// Unlike the insert and update paths, the invoice is written here without checking whether
		// any value changed.
		sqlinvoice.SqlUpdate(sqlconn, sqlinvoice.InvoiceId.Data);

		this.SignalRecordDeleted(sqlconn, this.sqlinvoicededuction, null);				//	must be called before commit, sets bool ok for deleting from related tables
		this.sqlinvoicededuction.CommitAuditTran(ref sqlconn);
		// Related lists and the parent form are only touched after the commit has succeeded.
		this.DeleteRowsInRelatedLists();
		this.ReturnToParentForm(System.Windows.Forms.DialogResult.OK);
	}
	catch (System.Exception e)
	{
		// When the connection cannot be restored during shutdown, the exception propagates instead
		// of being reported here.
		if (this.context.global.ShutdownRequested_UnableToReconnect) { throw; }

		ExtCore_Util.ProcessException_Core(this.context, e);
	}
}
//	-----------------------------------
public override void Insert_After(ExtCore_SqlConn sqlconn)
{
	// Passed by ref to both AssignIfDifferent calls; the invoice is written only when it comes
	// back true.
	bool noUpdate=false;

	TrlCore_SqlTable_Invoice sqlinvoice = new TrlCore_SqlTable_Invoice(this.context);
	sqlinvoice.SelectColumn(sqlinvoice.InvoiceId);
	sqlinvoice.SelectColumn(sqlinvoice.Deductions);
	sqlinvoice.SelectColumn(sqlinvoice.Balance);
	sqlinvoice.SelectColumn(sqlinvoice.OriginalAmount);
	sqlinvoice.SelectColumn(sqlinvoice.AdjustedAmount);
	sqlinvoice.SelectColumn(sqlinvoice.FinalAmount);
	sqlinvoice.SelectColumn(sqlinvoice.CashExpenditures);
	sqlinvoice.SelectColumn(sqlinvoice.ExpenditureRefunds);

	// Reads with the same invoice key that Insert_Before copied onto the new deduction.
	sqlinvoice.SqlRead(sqlconn, this.sqlinvoiceowner.InvoiceId.Data);

	sqlinvoice.FinalAmount.AssignIfDifferent(sqlinvoice.OriginalAmount.Data-sqlinvoice.Deductions.Data, ref noUpdate);
	sqlinvoice.Balance.AssignIfDifferent(sqlinvoice.FinalAmount.Data-(sqlinvoice.CashExpenditures.Data-sqlinvoice.ExpenditureRefunds.Data), ref noUpdate);
	if (noUpdate) sqlinvoice.SqlUpdate(sqlconn, sqlinvoice.InvoiceId.Data);

	this.SignalRecordCreated(sqlconn, this.sqlinvoicededuction, null);				//	must be called before commit
}
//	-----------------------------------
public override void Insert_Before(ExtCore_SqlConn sqlconn)
{
	// Must run before the insert, or the new deduction row would not be linked to its invoice.
	this.sqlinvoicededuction.InvoiceId.Data = this.sqlinvoiceowner.InvoiceId.Data;				//	set up the invoice key on expense record before insert
}
//	-----------------------------------
public void Prepare_EnableSecurity()
{
	// The election combo is left editable; only the date, amount and description are locked.
	this.ctlExpenditureDate.ReadOnly = true;
	this.ctlAmount.ReadOnly=true;
	this.ctlDescription.ReadOnly=true;
}
//	-----------------------------------
protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
{
	this.AcceptButton	= this.Button_SaveAndClose;
	layout.EventHandler_Activity = new EventHandler(this.ActionActivity);		//	notifies when user touches each control

	if (!this.CreateNewFlag)
	{
		// An existing deduction dated outside the active disbursement period is forced to
		// read-only, whatever the caller set.
		if (! context.global.sqlcommitteeLogon.IsDateWithinActiveDisbursementPeriod(this.sqlinvoicededuction.DeductionDate.Data)) this.AllowUpdate=false;
	}

	if(!this.AllowUpdate)
	{
		layout.DisplayOnly = true;
		this.DisableDeleteButton();
	}

	layout.OpenColumn();
	// The 4-pixel offsets leave room for the window's top and left border.
	layout.y+=4;	//	for top border of window
	layout.x+=4;
	ExtDesk_GroupBox groupbox = layout.OpenGroup("Invoice Deduction");

	this.ctlPayee = layout.CreateInfoBox("Payee", 250,255);
	DateTimeFormatInfo formatInfo = DateTimeFormatInfo.CurrentInfo;
	String FormattedFinalAmount=ExtCore_Decimal.GetFormatted(this.context, this.sqlinvoiceowner.FinalAmount.Data,2);
	// Shows the invoice id, its date in the current culture's short date pattern, and FinalAmount
	// with 2 decimals.
	String tempText ="#"+sqlinvoiceowner.InvoiceId.Data.ToString()+" : "+ sqlinvoiceowner.InvoiceDate.Data.ToString(formatInfo.ShortDatePattern)+" : $"+FormattedFinalAmount;
	this.ctlInvoice = layout.CreateInfoBox("Invoice", 250,255);
	this.ctlInvoice.Text = tempText;



	this.ctlExpenditureDate 	= layout.CreateDateTimePicker("Date", 110, this.sqlinvoicededuction.DeductionDate);
	this.ctlExpenditureDate.ShowCheckBox = false;		//	false=show as blank when null, true=there will be a checkbox and a value, might be null
	// Limits the selectable dates according to the disbursement period and the current deduction
	// date.
	this.SetDateBoundsForDisbursementPeriod(this.ctlExpenditureDate, this.sqlinvoicededuction.DeductionDate.Data);
	this.ctlAmount  			= layout.CreateDecimalBox("Amount",110, this.sqlinvoicededuction.Amount,2);
	this.ctlElection 	= layout.CreateComboBox("Election",200,255, this.sqlinvoicededuction.ElectionId);
		// The first entry of the global election list is not loaded into the combo.
		this.ctlElection.LoadArraySkippingFirst(this.context.global.Elections);
		this.ctlElection.AutoSizeDropDownWidth();

	this.ctlDescription = layout.CreateTextBox("Description", 300, this.sqlinvoicededuction.Description, true, 0, 0);

	layout.CloseGroup();
	layout.CloseColumn();


	 this.ctlPayee.Text = this.sqlpayeeowner.GetPayeeName();

 	// Applied after the layout is built, because it sets ReadOnly on controls created above.
 	if (!this.context.global.AllowUpdate_Financial) this.Prepare_EnableSecurity();		//	allow user to view invoices but disable ability to save changes


	if (this.CreateNewFlag) this.Text = "Create New Invoice Deduction";
	else this.Text = "["+this.sqlinvoicededuction.InvoiceDeductionId.Data+"] Invoice Deduction Card";
	// The date picker gets the initial focus.
	this.Control_Select = this.ctlExpenditureDate;
}
//	-----------------------------------
protected override void PrepareControlsAfterBind()
{
	if (this.CreateNewFlag)
	{
		// A new deduction defaults its election to the invoice's election, and the button state is
		// then refreshed with the bound controls marked as updated.
		this.ctlElection.SetIndex_Id(this.sqlinvoiceowner.ElectionId.Data);
		this.BoundControlsUpdated = true;
		this.SetControlButtonsEnableState();
	}

	this.SetControlsEnableState();
}
//	-----------------------------------
public override void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip)
{
}
//	-----------------------------------
public override int Read(int intId)
{
	this.sqlinvoicededuction.SelectColumn(this.sqlinvoicededuction.InvoiceDeductionId);
	this.sqlinvoicededuction.SelectColumn(this.sqlinvoicededuction.InvoiceId);
	this.sqlinvoicededuction.SelectColumn(this.sqlinvoicededuction.ElectionId);
	this.sqlinvoicededuction.SelectColumn(this.sqlinvoicededuction.DeductionDate);
	this.sqlinvoicededuction.SelectColumn(this.sqlinvoicededuction.Amount);
	this.sqlinvoicededuction.SelectColumn(this.sqlinvoicededuction.Description);
	// The data table is created in both branches, so a new record binds to empty columns.
	this.sqlinvoicededuction.CreateDataTable();

	// An id of 0 means a new deduction: the period settings are refreshed and nothing is read.
	if (intId == 0)
	{
		this.CreateNewFlag = true;

		RefreshPeriodSettings();

		return 0;
	}

	this.SqlGroupOpen();
		ExtCore_SqlParm parm = this.SqlGroupAddParm_Integer(intId);
		this.SqlGroupRead(this.sqlinvoicededuction, this.sqlinvoicededuction.SelectID_New(parm));
	this.SqlGroupClose();

	int ret=0;

	// A missing row shows a message and returns 1 instead of throwing.
	if (this.sqlinvoicededuction.dtable.Rows.Count == 0)
	{
		System.Windows.Forms.MessageBox.Show("Expenditure adjustment number " + intId.ToString()+" not found.");
		return 1;
	}

	this.sqlinvoicededuction.RecordID = this.sqlinvoicededuction.InvoiceDeductionId.Data;
	// A row whose id differs from the requested one is treated as an error and throws.
	if(this.sqlinvoicededuction.InvoiceDeductionId.Data != intId) throw new ExtCore_Exception("id mismatch");
	return ret;
}
//	-----------------------------------
public void SetControlsEnableState()
{
}
//	-----------------------------------
public override void SetOptions()
{
	// The delete button is shown only for updatable cards; PrepareControls disables it again
	// otherwise.
	if (AllowUpdate) 		this.ShowDeleteButton 	= true;
}
//	-----------------------------------
public override void Update_After(ExtCore_SqlConn sqlconn)
{
	bool noUpdate=false;

	TrlCore_SqlTable_Invoice sqlinvoice = new TrlCore_SqlTable_Invoice(this.context);
	sqlinvoice.SelectColumn(sqlinvoice.InvoiceId);
	sqlinvoice.SelectColumn(sqlinvoice.Deductions);
	sqlinvoice.SelectColumn(sqlinvoice.Balance);
	sqlinvoice.SelectColumn(sqlinvoice.OriginalAmount);
	sqlinvoice.SelectColumn(sqlinvoice.AdjustedAmount);
	sqlinvoice.SelectColumn(sqlinvoice.FinalAmount);
	sqlinvoice.SelectColumn(sqlinvoice.CashExpenditures);
	sqlinvoice.SelectColumn(sqlinvoice.ExpenditureRefunds);

	// Same recalculation as Insert_After, so the invoice totals follow any change to the amount.
	sqlinvoice.SqlRead(sqlconn, this.sqlinvoiceowner.InvoiceId.Data);

	sqlinvoice.FinalAmount.AssignIfDifferent(sqlinvoice.OriginalAmount.Data-sqlinvoice.Deductions.Data, ref noUpdate);
	sqlinvoice.Balance.AssignIfDifferent(sqlinvoice.FinalAmount.Data-(sqlinvoice.CashExpenditures.Data-sqlinvoice.ExpenditureRefunds.Data), ref noUpdate);
	if (noUpdate) sqlinvoice.SqlUpdate(sqlconn, sqlinvoice.InvoiceId.Data);

	this.SignalRecordUpdated (sqlconn, this.sqlinvoicededuction, null);
}
//	-----------------------------------
public override void Update_Before(ExtCore_SqlConn sqlconn)
{
	if (this.CreateNewFlag)
	{
	}
}
//	-----------------------------------
public override void Update_BeforeBindUpdate()
{
	// Marking the date as modified on a new record makes Validate check it even if the user never
	// touched the picker.
	if (this.CreateNewFlag) this.ctlExpenditureDate.Modified = true;
}
//	-----------------------------------
public override int Validate()
{
	// Only a changed date is checked; on failure the picker takes focus and 1 stops the save.
	if (this.ctlExpenditureDate.Modified)
	{
		if (TrlDesk_Validator.ValidateDisbursementDate(context, this, this.ctlExpenditureDate) != 0) { this.ctlExpenditureDate.Focus(); return 1; }
	}

	return 0;
}
//	-----------------------------------
public override void VerifyParameters()
{
}
}
}
