/*
 * Card for editing a committee row's current-period settings: for incoming and for outgoing money,
 * a flag that limits updates to the current period and a from/to date pair. Select loads the
 * committee id, the committee name and the six period columns. PrepareControls builds two bold,
 * header-only groups whose titles depend on the application mode. Validate rejects reversed date
 * ranges. After a committed save, Update_AfterTransactionCommitted copies the control values into
 * the session's global logon committee row.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
public class TrlDesk_Card_CurrentPeriod : TrlDesk_Panel_Card
{
public TrlCore_SqlTable_Committee sqlcommittee;
public ExtDesk_CheckBox ctlReceiptPeriodActive;
public ExtDesk_CheckBox ctlDisbursementPeriodActive;
public ExtDesk_DateTimePicker ctlReceiptFrom;
public ExtDesk_DateTimePicker ctlReceiptTo;
public ExtDesk_DateTimePicker ctlDisbursementFrom;
public ExtDesk_DateTimePicker ctlDisbursementTo;
public ExtDesk_GroupBox ctlGroupReceipt;
public ExtDesk_GroupBox ctlGroupDisbursement;

public TrlDesk_Card_CurrentPeriod (TrlCore_Context context, Object objCreator) : base (context, objCreator)
{//--CONSTRUCTOR
sqlcommittee = new TrlCore_SqlTable_Committee (context);

// window properties
WindowId = 54056;
WindowPreferenceVersion = 1;
ShowSaveButton = false;
ShowDeleteButton = false;

// primary table
sqltable = sqlcommittee;
}


protected override void PrepareControls (ExtDesk_Panel panel, ExtDesk_Layout layout)
{
layout.EventHandler_Activity = this.ActionActivity;
// Editing needs both the contribution and the financial update permission; lacking either one
// makes every control on the card display-only.
if (!context.global.AllowUpdate_Contribution || !context.global.AllowUpdate_Financial)
    layout.DisplayOnly = true;

layout.OpenColumn ();

string s;
// CampaignManager mode says Donations where other modes say Contributions, and the same switch is
// repeated for the outgoing group title.
if (context.global.ApplMode == (int)ExtCore_Enum_ApplMode.CampaignManager)
    s = "Incoming -- Donations, Vendor Refunds, Other Receipts";
else
    s = "Incoming -- Contributions, Vendor Refunds, Other Receipts";

ctlGroupReceipt = layout.OpenGroup (s);
layout.NewHalfLine ();

ctlReceiptPeriodActive = layout.CreateCheckBox ("Allow updates within current period only.", 300, sqlcommittee.ReceiptPeriodActive);
ctlReceiptFrom = layout.CreateDateTimePicker ("Current Period", 120, sqlcommittee.ReceiptPeriodBaseDate, false);
layout.CreateLabel (" to", 20);
ctlReceiptTo = layout.CreateDateTimePicker (null, 120, sqlcommittee.ReceiptPeriodLimitDate);

layout.CloseGroup ();
// HeaderOnly and the bold font are applied to the returned group handle after the group is closed.
ctlGroupReceipt.HeaderOnly = true;
ctlGroupReceipt.SetFontBold ();



if (context.global.ApplMode == (int)ExtCore_Enum_ApplMode.CampaignManager)
    s = "Outgoing -- Payments, Donation Refunds, Other Expenditures";
else
    s = "Outgoing -- Payments, Contribution Refunds, Other Expenditures";

ctlGroupDisbursement = layout.OpenGroup (s);
layout.NewHalfLine ();

ctlDisbursementPeriodActive = layout.CreateCheckBox ("Allow updates within current period only.", 300, sqlcommittee.DisbursementPeriodActive);
ctlDisbursementFrom = layout.CreateDateTimePicker ("Current Period", 120, sqlcommittee.DisbursementPeriodBaseDate, false);
layout.CreateLabel (" to", 20);
ctlDisbursementTo = layout.CreateDateTimePicker (null, 120, sqlcommittee.DisbursementPeriodLimitDate);

layout.CloseGroup ();
ctlGroupDisbursement.HeaderOnly = true;
ctlGroupDisbursement.SetFontBold ();

layout.CloseColumn ();
layout.SyncWidths (ctlGroupDisbursement, ctlGroupReceipt);
}


public override void Select ()
{
// CommitteeId and CommitteeName are loaded along with the period columns, although only the period
// columns are bound to controls.
sqlcommittee.SelectColumn (sqlcommittee.CommitteeId);
sqlcommittee.SelectColumn (sqlcommittee.CommitteeName);

sqlcommittee.SelectColumn (sqlcommittee.DisbursementPeriodActive);
sqlcommittee.SelectColumn (sqlcommittee.DisbursementPeriodBaseDate);
sqlcommittee.SelectColumn (sqlcommittee.DisbursementPeriodLimitDate);

sqlcommittee.SelectColumn (sqlcommittee.ReceiptPeriodActive);
sqlcommittee.SelectColumn (sqlcommittee.ReceiptPeriodBaseDate);
sqlcommittee.SelectColumn (sqlcommittee.ReceiptPeriodLimitDate);
}


public override void SetTitle ()
{
SetTitle ("Current Period");
}


// ***********
// update columns of committee row in global object after changes committed
// ***********
public override void Update_AfterTransactionCommitted ()
{
// This runs only after the commit, so a failed save leaves the logon committee row unchanged. Each
// date picker passes its Checked state along with its value to AssignIfDifferent.
context.global.sqlcommitteeLogon.DisbursementPeriodActive.AssignIfDifferent (ctlDisbursementPeriodActive.Checked);
context.global.sqlcommitteeLogon.DisbursementPeriodBaseDate.AssignIfDifferent (ctlDisbursementFrom.Value, ctlDisbursementFrom.Checked);
context.global.sqlcommitteeLogon.DisbursementPeriodLimitDate.AssignIfDifferent (ctlDisbursementTo.Value, ctlDisbursementTo.Checked);
context.global.sqlcommitteeLogon.ReceiptPeriodActive.AssignIfDifferent (ctlReceiptPeriodActive.Checked);
context.global.sqlcommitteeLogon.ReceiptPeriodBaseDate.AssignIfDifferent (ctlReceiptFrom.Value, ctlReceiptFrom.Checked);
context.global.sqlcommitteeLogon.ReceiptPeriodLimitDate.AssignIfDifferent (ctlReceiptTo.Value, ctlReceiptTo.Checked);
}


/// <summary>
/// A range is checked only when both of its pickers are checked, so an open-ended range always
/// passes. Only the date parts are compared, so the same day with different times passes, while a
/// start one day after the end shows an error and returns 1. Disbursement is checked first, so when
/// both ranges are reversed only its message appears.
/// </summary>
public override int Validate ()
{
// disbursement date range is not logical
if (ctlDisbursementFrom.Checked && ctlDisbursementTo.Checked)
    {
    if (ctlDisbursementFrom.Value.Date > ctlDisbursementTo.Value.Date)
        {
        ExtDesk_MessageBox.DisplayError (this, "Invalid disbursement date range -- the starting date must not be after the ending date");
        return 1;
        }
    }

// receipt date range is not logical
if (ctlReceiptFrom.Checked && ctlReceiptTo.Checked)
    {
    if (ctlReceiptFrom.Value.Date > ctlReceiptTo.Value.Date)
        {
        ExtDesk_MessageBox.DisplayError (this, "Invalid receipt date range -- the starting date must not be after the ending date");
        return 1;
        }
    }

return 0;                                                                   // 0 = valid, no errors found
}
}
}
