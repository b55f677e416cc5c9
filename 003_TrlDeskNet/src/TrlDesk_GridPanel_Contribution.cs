/*
 * Edits the contributions of one contact in a grid with an edit panel. The panel holds the fields
 * every contribution shares and swaps in one child panel chosen by payment method. PrepareTable
 * ties sqlcontributionx to the base table. SelectColumns picks the loaded columns, PrepareGrid
 * builds the grid columns, and PreparePanel builds the controls and every child panel. For each
 * row, SetPanelData fills the controls and SetPanelEnableState decides what may be edited;
 * GetPanelData writes the edits back. Delete checks dependent records and reverses pledge amounts.
 * The save hooks add event links. Several methods move the table's current row while scanning and
 * then restore it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
/// <summary>
/// Grid panel for the Contribution table. The base grid panel calls the overrides here; the extra
/// tables must be supplied through SpecifyAdditionalTables before rows are shown or deleted.
/// </summary>
public class TrlDesk_GridPanel_Contribution
                    :
                    TrlDesk_GridPanel
{
	/// <summary>
	/// Holds the returned-check bank transaction ids that DeleteReturnedChecks queues when the user
	/// agrees to delete them with the contribution. This class only adds to it.
	/// </summary>
	public ExtCore_ArrayList TransactionsToDelete  {get; set;}
	/// <summary>
	/// Present only in Campaign and IndianaWithF3L modes, so every use is null-checked; when ticked
	/// it enables the partner button.
	/// </summary>
	private ExtDeskNet.ExtDesk_CheckBox ctlEarmarkIncoming;
	private ExtDeskNet.ExtDesk_CheckBox ctlEarmarkOutGoing;
	/// <summary>
	/// Created together with ctlF3LBundler, so code that finds the combo non-null also reads this
	/// box.
	/// </summary>
	private ExtDeskNet.ExtDesk_CheckBox ctlF3LBundlerFlag;
	private ExtDeskNet.ExtDesk_CheckBox ctlNonMonExempt;
	private ExtDeskNet.ExtDesk_CheckBox ctlThankYouSent;
	private ExtDeskNet.ExtDesk_CheckBox ctlFECMemo {get; set;}
	private ExtDeskNet.ExtDesk_CheckBox ctlForceItemization {get; set;}
	private ExtDeskNet.ExtDesk_CheckBox ctlThankYouCall {get; set;}
	private ExtDeskNet.ExtDesk_ComboBox ctlAccountTypesFec;
	private ExtDeskNet.ExtDesk_ComboBox ctlCommittee;
	private ExtDeskNet.ExtDesk_ComboBox ctlContributionType;
	public ExtDeskNet.ExtDesk_ComboBox ctlContributorType;
	public ExtDeskNet.ExtDesk_ComboBox ctlElection;
	private ExtDeskNet.ExtDesk_ComboBox ctlEvent;
	private ExtDeskNet.ExtDesk_ComboBox ctlExpense;
	private ExtDeskNet.ExtDesk_ComboBox ctlF3LBundler;
	private ExtDeskNet.ExtDesk_ComboBox ctlPaymentMethod;
	private ExtDeskNet.ExtDesk_ComboBox ctlRecurrenceFreq;
	private ExtDeskNet.ExtDesk_ComboBox ctlTransferInId;
	/// <summary>
	/// Copied from the base in PrepareGrid; the Has* checks and OnClickEarmark read the current
	/// row's id from its id column.
	/// </summary>
	public ExtDeskNet.ExtDesk_DataGridUnit Datagridunit;
	private ExtDeskNet.ExtDesk_DateTimePicker ctlCreditDatedtp;
	private ExtDeskNet.ExtDesk_DateTimePicker ctlDateReceived;
	/// <summary>
	/// Created only in Campaign or IndianaWithF3L modes when the logon committee's state is CA.
	/// </summary>
	private ExtDeskNet.ExtDesk_DateTimePicker ctlExtraDateTimeforCA {get; set;}

	private ExtDeskNet.ExtDesk_DecimalBox ctlAmount;
	private ExtDeskNet.ExtDesk_DecimalBox ctlNonMonetaryDecimal;
	/// <summary>
	/// Refunded total of the loaded row, cached by SetPanelData so OnLeaveAmount can show the
	/// amount after refunds without rereading the table.
	/// </summary>
	private decimal AmountRefunded;
	/// <summary>
	/// Reentrancy guard for OnSelectedIndexChanged_Events: rebuilding the event list changes the
	/// selection, which raises the handler again.
	/// </summary>
	private bool FlgEventChanging = false;
	/// <summary>
	/// Main layout taken from the base in PreparePanel; handlers check its Initializing flag so
	/// they ignore changes made while controls are being built.
	/// </summary>
	public ExtDeskNet.ExtDesk_Layout Layoutx;
	/// <summary>
	/// One layout per payment-method child panel, each built over the matching Panel* property by a
	/// PreparePanel_Layout_* method.
	/// </summary>
	private ExtDeskNet.ExtDesk_Layout LayoutBillForgiven;
	private ExtDeskNet.ExtDesk_Layout LayoutCash;
	private ExtDeskNet.ExtDesk_Layout LayoutCheck;
	private ExtDeskNet.ExtDesk_Layout LayoutCredit;
	private ExtDeskNet.ExtDesk_Layout LayoutHousekeeping;
	private ExtDeskNet.ExtDesk_Layout LayoutLoanForgiven;
	private ExtDeskNet.ExtDesk_Layout LayoutNonMonetary;
	private ExtDeskNet.ExtDesk_Layout LayoutPayroll;
	private ExtDeskNet.ExtDesk_Layout LayoutTransferIn;
	private ExtDeskNet.ExtDesk_LinkLabel ctlLinkLabel;
	/// <summary>
	/// Child panel currently placed in PanelEdit. It is null until the first
	/// SetByPaymentMethod_Panel call, and it decides whether leaving the non-monetary panel must
	/// clear the deposit date.
	/// </summary>
	private ExtDeskNet.ExtDesk_Panel PanelCurrent;
	/// <summary>
	/// All child panels are created in the constructor and disposed in Dispose, because only the
	/// current one is placed in PanelEdit at any time.
	/// </summary>
	private ExtDeskNet.ExtDesk_Panel PanelBillForgiven {get; set;}
	private ExtDeskNet.ExtDesk_Panel PanelCash {get; set;}
	private ExtDeskNet.ExtDesk_Panel PanelCheck {get; set;}
	private ExtDeskNet.ExtDesk_Panel PanelCredit {get; set;}
	private ExtDeskNet.ExtDesk_Panel PanelHousekeeping {get; set;}
	private ExtDeskNet.ExtDesk_Panel PanelLoanForgiven {get; set;}
	private ExtDeskNet.ExtDesk_Panel PanelNonMonetary {get; set;}
	private ExtDeskNet.ExtDesk_Panel PanelPayroll {get; set;}
	private ExtDeskNet.ExtDesk_Panel PanelTransferIn {get; set;}
	/// <summary>
	/// Read-only display of amount minus refunds; OnLeaveAmount and OnNonMonetaryQtyChange keep it
	/// current.
	/// </summary>
	private ExtDeskNet.ExtDesk_TextBox ctlAfterRefunds;
	/// <summary>
	/// Bound to BatchCode and created in every mode.
	/// </summary>
	private ExtDeskNet.ExtDesk_TextBox ctlBatchCode {get; set;}
	private ExtDeskNet.ExtDesk_TextBox ctlCheckNumber {get; set;}
	private ExtDeskNet.ExtDesk_TextBox ctlCheckNumberPayRoll {get; set;}
	private ExtDeskNet.ExtDesk_TextBox ctlCreditDate {get; set;}
	private ExtDeskNet.ExtDesk_TextBox ctlCreditName {get; set;}
	private ExtDeskNet.ExtDesk_TextBox ctlCreditNumber {get; set;}
	private ExtDeskNet.ExtDesk_TextBox ctlCreditType {get; set;}
	/// <summary>
	/// The cash, check and transfer-in layouts all touch this field. The check layout is built
	/// after the cash layout, so once PreparePanel ends the field refers to the check panel's
	/// deposit date box.
	/// </summary>
	private ExtDeskNet.ExtDesk_TextBox ctlDepositDate {get; set;}
	private ExtDeskNet.ExtDesk_TextBox ctlDescription {get; set;}
	private ExtDeskNet.ExtDesk_TextBox ctlMemo {get; set;}
	private ExtDeskNet.ExtDesk_TextBox ctlNonMonDescription {get; set;}
	/// <summary>
	/// ctlPCRNumber and ctlPCRDate exist only when ShowPCRFields is on. The cash, check and credit
	/// layouts each reassign them, so the credit panel's boxes are the ones kept.
	/// </summary>
	private ExtDeskNet.ExtDesk_TextBox ctlPCRDate {get; set;}
	private ExtDeskNet.ExtDesk_TextBox ctlPCRNumber {get; set;}
	/// <summary>
	/// Cash panel's receipt box, bound to the same CheckNumber column as the check and payroll
	/// number boxes.
	/// </summary>
	private ExtDeskNet.ExtDesk_TextBox ctlReceiptNumber {get; set;}
	private ExtDeskNet.ExtDesk_ToolStripButton ctlButtonEarmark {get; set;}
	public ExtDeskNet.ExtDesk_ToolStripButton ctlButtonPartnerCtr {get; set;}
	private ExtDeskNet.ExtDesk_ToolStripButton ctlButtonReattribution {get; set;}
	private ExtDeskNet.ExtDesk_ToolStripButton ctlButtonRedesignation {get; set;}
	private ExtDeskNet.ExtDesk_ToolStripButton ctlButtonReturnedCheck {get; set;}
	/// <summary>
	/// Vertical position just below the shared sections, recorded in PreparePanel; every child
	/// panel is placed here when it is swapped in.
	/// </summary>
	private int ChildPanelTop {get; set;}
	/// <summary>
	/// Must be set before PreparePanel: the child layouts read its ReadOnlyFlag, and the earmark
	/// and partner actions use its container.
	/// </summary>
	public TrlDesk_Card_Voter FormCardVoter {get; set;}
	private TrlDesk_Card_CtrEarmark FormCompactEarmark {get; set;}
	private TrlDesk_Compact_CtrReattribution FormCompactReattribution {get; set;}
	private TrlDesk_Compact_CtrRedesignation FormCompactRedesignation {get; set;}
	private TrlDesk_Compact_CtrReturnedCheck FormCompactReturnedCheck {get; set;}
	/// <summary>
	/// Set once by IfStatePCR in the constructor, before PreparePanel reads it to decide whether
	/// the PCR boxes are created; nothing resets it to false.
	/// </summary>
	private bool ShowPCRFields = false;
	/// <summary>
	/// The same object as the base sqltable, cast in PrepareTable. Its current row (drow) is the
	/// row the panel shows.
	/// </summary>
	public TrlCore.TrlCore_SqlTable_Contribution sqlcontributionx  {get; set;}
	/// <summary>
	/// The four tables from here down to sqlvoter are assigned only through
	/// SpecifyAdditionalTables.
	/// </summary>
	public TrlCore.TrlCore_SqlTable_PledgeContribution sqlpledgecontribution  {get; set;}
	public TrlCore.TrlCore_SqlTable_PledgeDetail sqlpledgedetail  {get; set;}
	public TrlCore.TrlCore_SqlTable_PledgeHeader sqlpledgeheader  {get; set;}
	public TrlCore.TrlCore_SqlTable_Voter sqlvoter  {get; set;}
	private TrlCore.TrlCore_SqlTable_Voter sqlvoterlobbyist  {get; set;}
		 
/// <summary>
/// Creates the child panels before any layout is built over them. It loads the logon committee and
/// elections into the shared global object, then sets the grid options.
/// </summary>
public TrlDesk_GridPanel_Contribution(TrlCore.TrlCore_Context context)
    : base(context)
{
	TransactionsToDelete = new ExtCore_ArrayList(context);
	PanelBillForgiven    = new ExtDeskNet.ExtDesk_Panel(context);
	PanelCash            = new ExtDeskNet.ExtDesk_Panel(context);
	PanelCheck           = new ExtDeskNet.ExtDesk_Panel(context);
	PanelCredit          = new ExtDeskNet.ExtDesk_Panel(context);
	PanelHousekeeping    = new ExtDeskNet.ExtDesk_Panel(context);
	PanelLoanForgiven    = new ExtDeskNet.ExtDesk_Panel(context);
	PanelNonMonetary     = new ExtDeskNet.ExtDesk_Panel(context);
	PanelPayroll         = new ExtDeskNet.ExtDesk_Panel(context);
	PanelTransferIn      = new ExtDeskNet.ExtDesk_Panel(context);

	// Later steps read these global tables: ActionNew_SqlTable reads the logon committee and
	// election, and PreparePanel fills the election combo from them.
	context.global.GetLogonCommittee();
	context.global.GetElections();
	                  
	DeleteMessage = "Contribution will be deleted.";
	    // Must run in the constructor so ShowPCRFields is known before PreparePanel builds the
	    // cash, check and credit layouts.
	    IfStatePCR();
	    ShowIncludeColumn = true;
	    ShowSummaryGrid   = true;
        // RefreshGrid sorts newest first under the same setting, so new rows are inserted at the
        // top; otherwise the grid starts on the last row.
        if (((TrlCore.TrlCore_Global)context.global).ShowMostRecentDateFirst)
	       InsertNewRowsAtTop = true; else
	       PositionLastRow    = true;
}
/// <summary>
/// Activity handler given to the main layout and to every child layout; it opens the activity
/// compact with this grid as owner.
/// </summary>
public void ActionActivity(Object sender, EventArgs evArgs)
{
	TrlDesk_Compact_Activity.Launch(context, this, sender); return;
}
/// <summary>
/// Runs after a new row is set up. It selects the category entry with id 3 when the category combo
/// exists, and on the credit panel it fills an empty card name from the contact.
/// </summary>
public override void ActionNew_Panel()
{
    if(ctlContributionType != null)
        ctlContributionType.SetIndex_Id(3);

    if(ctlDepositDate != null)
        ctlDepositDate.ReadOnly = true;

    if(PanelCurrent == PanelCredit)
    {
        // Fills the name only when it is empty, so a name the user already typed is kept.
        if(ctlCreditName.Text.Trim() == "")
        {
            if(sqlvoter.MiddleName.Text.Trim() == "")
            {
                ctlCreditName.Text     = sqlvoter.FirstName.Text + " " + sqlvoter.LastName.Text;
                ctlCreditName.Modified = true;
                ctlCreditType.Modified = true;
                ctlCreditNumber.Modified = true;
            }
            else
            {
                // Adds the middle initial: first "Ann", middle "Lee", last "Ray" gives "Ann L
                // Ray". The type and number boxes are flagged modified along with the name.
                ctlCreditName.Text       = sqlvoter.FirstName.Text + " " + sqlvoter.MiddleName.Text.Substring(0,1) + " " + sqlvoter.LastName.Text;
                ctlCreditName.Modified   = true;
                ctlCreditType.Modified   = true;
                ctlCreditNumber.Modified = true;
            }
        }
    }
}
/// <summary>
/// Sets the defaults of a new contribution row: committee, today's date, check payment, account
/// type 1 and an election.
/// </summary>
public override void ActionNew_SqlTable()
{

 // For the one database name listed, the committee id is left as it was; for every other database
 // the logon committee id is used.
 switch(sqlcontributionx.sqldatabase.DatabaseNameProperty.ToLower())
 {
     case "dalnevex":
     {
         break;
     }
     default:
     {
         sqlcontributionx.CommitteeId.Data = context.global.sqlcommitteeLogon.CommitteeId.Data;
         break;
     }
 }
 
	sqlcontributionx.ContributionDate.Data  = DateTime.Now;
	sqlcontributionx.PaymentMethodId.Data   = (int)TrlCore.TrlCore_Enum_PaymentMethod.Check;
	sqlcontributionx.AccountFecTypeId.Data  = 1;

	// Uses the logon committee's election when it has one (id > 0). Otherwise it loads the last
	// row of the global election table and takes that election, which also moves that table's
	// current row.
	if(context.global.sqlcommitteeLogon.ElectionId.Data > 0)
		sqlcontributionx.ElectionId.Data = context.global.sqlcommitteeLogon.ElectionId.Data; else
	{
		context.global.sqlelection.GetData(context.global.sqlelection.dtable.Rows.Count - 1);
		sqlcontributionx.ElectionId.Data = context.global.sqlelection.ElectionId.Data;
	}
}
/// <summary>
/// Opens the redesignation dialog after three guards: the table has rows, the deposit rule passes
/// and no returned check exists. The dialog shares sqlcontributionx and this grid, and its
/// resources are freed once the modal call returns.
/// </summary>
public void ActionRedesignation()
{
    if(sqlcontributionx.dtable.Rows.Count == 0)
    {
        MessageBox.Show("No Contribution created to redesignate"); return;
    }

    if(!sqlcontributionx.Deposited.Data)
    {
        // Undeposited contributions are refused only while the clock is before a fixed cutoff
        // date; from that date on they pass this guard.
        if(DateTime.Now < DateTime.Parse("12/17/2019"))
        {
            MessageBox.Show("Only deposited contributions can be redesignated"); return;
        }
    }


	// A contribution referenced by a returned-check record cannot be redesignated.
	if(HasReturnedCheck(sqlcontributionx.ContributionId.Data))
	{
		MessageBox.Show("This contribution has a returned check against it and can not be redesignated");
		return;
	}

    FormCompactRedesignation           = new TrlDesk_Compact_CtrRedesignation(context, formContainer);
    FormCompactRedesignation.sqlcontribution      = sqlcontributionx;
    FormCompactRedesignation.GridCtr   = this;
    FormCompactRedesignation.LaunchAsModalDialog();
    FormCompactRedesignation.FreeResources();
}
/// <summary>
/// Warns, but does not block, when the running total for the selected election is above the limit
/// for the contributor type. For example, with a limit of 2,900 and a total of 3,000 the warning
/// shows; a total of exactly 2,900 shows nothing, because the test is strictly greater.
/// </summary>
public void CheckContributionLimits()
{
	// NaturalCare and Dhs modes have no contribution limits, so the method returns at once.
	if(context.global.ApplMode == TrlCore_Enum.ApplMode.NaturalCare ||
	   context.global.ApplMode == TrlCore_Enum.ApplMode.Dhs)
		return;

	decimal totalContributions_Election = CheckContributionLimits_AddTotals();
     
    string strMsg = "\n";
    // Loads the selected election's row into the global election table, so the limit fields and
    // ElectionName below belong to that election.
    context.global.sqlelection.GetElectionName(ctlElection.GetId());
	// Each case compares the total with a different limit column of the same election row and
	// builds the same warning text, differing only in the type name.
	switch(ctlContributorType.GetId())
	{
		case TrlCore.TrlCore_Enum_ContributorType.Individual:
		case TrlCore.TrlCore_Enum_ContributorType.IndividualJurisdiction:
		{
		    if(totalContributions_Election > context.global.sqlelection.LimitCtrTypeIndividual.Data)
		    {
                strMsg  = "Individual's contributions may\n";
                strMsg  = strMsg + "not exceed " + context.global.sqlelection.LimitCtrTypeIndividual.Data.ToString("C") + "\n";
                strMsg  = strMsg + "Per \"" + context.global.sqlelection.ElectionName.Text + " Election\" Limit.\n\n";

                strMsg += "Contribution Totals:\n";
                strMsg  = strMsg + "This Election " + totalContributions_Election.ToString("C");

                MessageBox.Show(strMsg, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		    }
		    break;
		}
				 
		case TrlCore.TrlCore_Enum_ContributorType.Candidate:
		{
		    if(totalContributions_Election > context.global.sqlelection.LimitCtrTypeCandidate.Data)
		    {
                strMsg  = "Candidate's contributions may\n";
                strMsg  = strMsg + "not exceed " + context.global.sqlelection.LimitCtrTypeCandidate.Data.ToString("C") + "\n";
                strMsg  = strMsg + "Per \"" + context.global.sqlelection.ElectionName.Text + " Election\" Limit.\n\n";

                strMsg += "Contribution Totals:\n";
                strMsg  = strMsg + "This Election " + totalContributions_Election.ToString("C");

                MessageBox.Show(strMsg, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		    }
		    break;
		}
				  
		case TrlCore.TrlCore_Enum_ContributorType.PACMultiCandidate:
		{
		    if(totalContributions_Election > context.global.sqlelection.LimitCtrTypeMCPC.Data)
		    {
                strMsg  = "MCPC's contributions may\n";
                strMsg  = strMsg + "not exceed " + context.global.sqlelection.LimitCtrTypeMCPC.Data.ToString("C") + "\n";
                strMsg  = strMsg + "Per \"" + context.global.sqlelection.ElectionName.Text + " Election\" Limit.\n\n";

                strMsg += "Contribution Totals:\n";
                strMsg  = strMsg + "This Election " + totalContributions_Election.ToString("C");

                MessageBox.Show(strMsg, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		    }
		    break;
		}

		case TrlCore.TrlCore_Enum_ContributorType.PACNonFederal:
		{
		    if(totalContributions_Election > context.global.sqlelection.LimitCtrTypePolCmmt_NonFederal.Data)
		    {
                strMsg  = "Non Federal Political Committee's contributions may\n";
                strMsg  = strMsg + "not exceed " + context.global.sqlelection.LimitCtrTypePolCmmt_NonFederal.Data.ToString("C") + "\n";
                strMsg  = strMsg + "Per \"" + context.global.sqlelection.ElectionName.Text + " Election\" Limit.\n\n";

                strMsg += "Contribution Totals:\n";
                strMsg  = strMsg + "This Election " + totalContributions_Election.ToString("C");

                MessageBox.Show(strMsg, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		    }
		    break;
		}
				 
		case TrlCore.TrlCore_Enum_ContributorType.PACFederal:
		{

                    if(totalContributions_Election > context.global.sqlelection.LimitCtrTypePolCmmt_Federal.Data)
                    {
                        strMsg  = "Federal Political Committee's contributions may\n";
                        strMsg  = strMsg + "not exceed " + context.global.sqlelection.LimitCtrTypePolCmmt_Federal.Data.ToString("C") + "\n";
                        strMsg  = strMsg + "Per \"" + context.global.sqlelection.ElectionName.Text + " Election\" Limit.\n\n";

                        strMsg += "Contribution Totals:\n";
                        strMsg  = strMsg + "This Election " + totalContributions_Election.ToString("C");

                        MessageBox.Show(strMsg, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    break;
		}

		// This case label comes from a different enum cast to int, yet it is still compared with
		// the contributor type id.
		case (int)TrlCore.TrlCore_Enum_ContrType.RegPPC:
		{
		    if(totalContributions_Election > context.global.sqlelection.LimitCtrTypeRegPPC.Data)
		    {
                strMsg  = "RegPPC's contributions may\n";
                strMsg  = strMsg + "not exceed " + context.global.sqlelection.LimitCtrTypeRegPPC.Data.ToString("C") + "\n";
                strMsg  = strMsg + "Per \"" + context.global.sqlelection.ElectionName.Text + " Election\" Limit.\n\n";

                strMsg += "Contribution Totals:\n";
                strMsg  = strMsg + "This Election " + totalContributions_Election.ToString("C");

                MessageBox.Show(strMsg, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		    }
		    break;
		}

		case TrlCore.TrlCore_Enum_ContributorType.Corporation:
		{
		    if(totalContributions_Election > context.global.sqlelection.LimitCtrTypeCorporation.Data)
		    {
                strMsg  = "Corporation's contributions may\n";
                strMsg  = strMsg + "not exceed " + context.global.sqlelection.LimitCtrTypeCorporation.Data.ToString("C") + "\n";
                strMsg  = strMsg + "Per \"" + context.global.sqlelection.ElectionName.Text + " Election\" Limit.\n\n";

                strMsg += "Contribution Totals:\n";
                strMsg  = strMsg + "This Election " + totalContributions_Election.ToString("C");

                MessageBox.Show(strMsg, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		    }
		    break;
		}
				  
		case TrlCore.TrlCore_Enum_ContributorType.Partnership:
		{
		    if(totalContributions_Election > context.global.sqlelection.LimitCtrTypePartnership.Data)
		    {
                strMsg  = "Partnership's contributions may\n";
                strMsg  = strMsg + "not exceed " + context.global.sqlelection.LimitCtrTypePartnership.Data.ToString("C") + "\n";
                strMsg  = strMsg + "Per \"" + context.global.sqlelection.ElectionName.Text + " Election\" Limit.\n\n";

                strMsg += "Contribution Totals:\n";
                strMsg  = strMsg + "This Election " + totalContributions_Election.ToString("C");

                MessageBox.Show(strMsg, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		    }
		    break;
		}
				  
		// These two contributor type ids pass with no limit check.
		case 13:
		case 102:
		{
			break;
		}

		default:
		{
			// Any contributor type id not listed above throws, so a new contributor type needs a
			// case here before OnLeaveAmount can run for it.
			throw new ExtCore_Exception();
		}
	}
}
/// <summary>
/// Returns the total, for the selected election, of amount minus refunded over all rows loaded for
/// this contact, counting the current row at its edited amount. It scans the table and then
/// restores the current row.
/// </summary>
public decimal CheckContributionLimits_AddTotals()
{
	decimal runningTotal = 0;

	DataRow row;
	DataRow rowOriginal;

	int intElectionId = ctlElection.GetId();

    // GetData in the loop moves the table's current row, so the row being edited is saved here and
    // restored at the end.
    rowOriginal = sqlcontributionx.drow;
    
    if(sqlcontributionx.ContributionId.Data < 0)
    {
        if(sqlcontributionx.Amount.Data != ctlAmount.Data)
            runningTotal = runningTotal + (ctlAmount.Data - sqlcontributionx.Amount.Data);
    }
    else
    {
        // The stored amount still holds the value from before the edit, so the difference is added
        // first. With stored 200 edited to 250, plus another row of 100, both in the same election
        // and with no refunds: 50 + 100 + 200 = 350, which equals 100 + 250.
        if(sqlcontributionx.Amount.Data != ctlAmount.Data)
            runningTotal = runningTotal + (ctlAmount.Data - sqlcontributionx.Amount.Data);
    }
 
	for(int i = 0; i < sqlcontributionx.dtable.Rows.Count; i = i + 1)
	{
		row = sqlcontributionx.dtable.Rows[i];
		
		// The fields of a deleted DataRow cannot be read in their current version, so deleted rows
		// are skipped.
		if(row.RowState == DataRowState.Deleted)
			continue;

		sqlcontributionx.GetData(row);
							
		// Only rows in the election chosen in the combo count, and refunds lower the total.
		if(sqlcontributionx.ElectionId.Data == intElectionId)
		{
			runningTotal += sqlcontributionx.Amount.Data;
			runningTotal -= sqlcontributionx.Refunded.Data;
		}

	}

	// Restores both the row pointer and the field values, so the panel and later GetPanelData
	// still see the edited row.
	sqlcontributionx.drow = rowOriginal;
	sqlcontributionx.GetData(rowOriginal);

	return runningTotal;
}
/// <summary>
/// Runs before a new contribution is inserted, on the same connection. When the contribution has an
/// event (id not 0) it may add a link between the contact and that event.
/// </summary>
public override void CreateRow_Before(ExtCore_SqlConn sqlconn, int intOwnerKey)
{
    if(sqlcontributionx.EventId.Data == 0)
        return;

    TrlCore_SqlTable_EventVoter eventvoter = new TrlCore_SqlTable_EventVoter(context);
    eventvoter.SelectColumn(eventvoter.ResponseTypeId);
    eventvoter.SelectColumn(eventvoter.DateCreated);
    eventvoter.SelectColumn(eventvoter.EventId);
    eventvoter.SelectColumn(eventvoter.ParticipantRoleType);
    eventvoter.SelectColumn(eventvoter.VoterEventId);
    eventvoter.SelectColumn(eventvoter.VoterId);
    eventvoter.Conditional = true;
    // When this read returns 0, nothing is added. Any other status inserts a link with response
    // None, role Other and the current time.
    int rstatus = eventvoter.Read_ByVoterIdEventId(sqlconn, sqlcontributionx.ContactId.Data, sqlcontributionx.EventId.Data);

    if(rstatus == 0)
        return;

    eventvoter.VoterId.Data           = sqlcontributionx.ContactId.Data;
    eventvoter.EventId.Data           = sqlcontributionx.EventId.Data;
    eventvoter.ResponseTypeId.Data    = (int) TrlCore.TrlCore_Enum_ResponseType.None;
    eventvoter.ParticipantRoleType.Data = (int) TrlCore.TrlCore_Enum_EventParticipantType.Other;
    eventvoter.DateCreated.Data       = DateTime.Now;
    eventvoter.SqlInsert(sqlconn);
}
/// <summary>
/// For each pledge link of the contribution being deleted, it moves the linked amount back from
/// received to open on the pledge header and detail, then deletes the link. For example, a header
/// with 300 received and 200 open and a 100 link becomes 200 received and 300 open.
/// </summary>
public override void Delete_Before()
{
	for(int i = 0; i < sqlpledgecontribution.dtable.Rows.Count; i = i + 1)
	{
		int resultsql = sqlpledgecontribution.GetData(i);
		// Rows that GetData does not load with status 0 are skipped, as are links of other
		// contributions.
		if(resultsql != 0) continue;

		if(sqlpledgecontribution.ContributionId.Data != sqlcontributionx.ContributionId.Data) continue;

		sqlpledgeheader.FindRow(sqlpledgecontribution.PledgeHeaderId.Data);
		// A link whose header or detail cannot be found in the loaded tables throws instead of
		// leaving the totals half adjusted.
		if(sqlpledgeheader.drow == null) throw new ExtCore_Exception();

		sqlpledgeheader.AmountReceived.Data -= sqlpledgecontribution.Amount.Data;
		sqlpledgeheader.AmountOpen.Data     += sqlpledgecontribution.Amount.Data;
		sqlpledgeheader.SetData();

		sqlpledgedetail.FindRow(sqlpledgecontribution.PledgeDetailId.Data);
		if(sqlpledgedetail.drow == null) throw new ExtCore_Exception();
        
		sqlpledgedetail.AmountReceived.Data -= sqlpledgecontribution.Amount.Data;
		sqlpledgedetail.AmountOpen.Data     += sqlpledgecontribution.Amount.Data;
		sqlpledgedetail.SetData();

		sqlpledgecontribution.DeleteCurrentDataRow();
	}
}
/// <summary>
/// Returns Ignore when the contribution has no returned-check transaction. Otherwise it asks
/// whether to delete both records and returns OK or Cancel.
/// </summary>
public DialogResult DeleteReturnedChecks()
{
    string strMsg = "";
    DialogResult dr = DialogResult.Ignore;
    if (sqlcontributionx.ReturnedCheckTransactionId.Data > 0)
    {
        strMsg = strMsg + "The contribution you are deleting has a negative transaction record ";
        strMsg = strMsg + "which will affect your bank account balance when deleted. Would you ";
        strMsg = strMsg + "like to delete both contribution and transaction records?";
        dr = MessageBox.Show(strMsg, "Delete selected contribution and related bank transaction record.", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        if (dr == DialogResult.Cancel)
            return dr;

        // On OK the transaction id is queued in TransactionsToDelete and the Delete button is
        // disabled so the delete is not started a second time.
        TransactionsToDelete.Add(sqlcontributionx.ReturnedCheckTransactionId.Data);
        ctlToolDelete.Enabled = false;

    }
    return dr;
}
/// <summary>
/// Disposes all child panels explicitly, since panels not currently in PanelEdit are not among its
/// child controls. Each Dispose_Static result is assigned back to its property.
/// </summary>
protected override void Dispose(bool disposing)
{
	if(IsDisposed) return;
	
	if(disposing)
	{
        PanelBillForgiven = ExtDeskNet.ExtDesk_Panel.Dispose_Static(PanelBillForgiven);
        PanelCash         = ExtDeskNet.ExtDesk_Panel.Dispose_Static(PanelCash);
        PanelCheck        = ExtDeskNet.ExtDesk_Panel.Dispose_Static(PanelCheck);
        PanelCredit       = ExtDeskNet.ExtDesk_Panel.Dispose_Static(PanelCredit);
        PanelHousekeeping = ExtDeskNet.ExtDesk_Panel.Dispose_Static(PanelHousekeeping);
        PanelLoanForgiven = ExtDeskNet.ExtDesk_Panel.Dispose_Static(PanelLoanForgiven);
        PanelNonMonetary  = ExtDeskNet.ExtDesk_Panel.Dispose_Static(PanelNonMonetary);
        PanelPayroll      = ExtDeskNet.ExtDesk_Panel.Dispose_Static(PanelPayroll);
        PanelTransferIn   = ExtDeskNet.ExtDesk_Panel.Dispose_Static(PanelTransferIn);
    }
	
	base.Dispose(disposing);
}
public void DisableControls()
{
	// In display-only layouts the base panel disables all editing and nothing else is changed.
	if(Layoutx.DisplayOnly == true)
	{
		PanelEdit.DisableEditOperations();
		return;
	}

	// Controls that exist only in some modes or layouts are null-checked. Those built in every
	// mode by PreparePanel are set directly.
	if(ctlCommittee != null)
        ctlCommittee.ReadOnly = true;

    if(ctlDepositDate != null)
        ctlDepositDate.ReadOnly = true;

	if(ctlAccountTypesFec != null) ctlAccountTypesFec.ReadOnly   = true;
            ctlEvent.ReadOnly                = true;
            ctlElection.ReadOnly             = true;
            // The Thank You Sent box is enabled here too, so it stays usable on locked rows.
            ctlThankYouSent.Enabled          = true;
            ctlPaymentMethod.ReadOnly        = true;
            ctlDateReceived.ReadOnly         = true;
            ctlAmount.ReadOnly               = true;
            ctlMemo.ReadOnly                 = true;
            ctlEarmarkOutGoing.Enabled       = false;
            
	if(ctlF3LBundlerFlag != null) ctlF3LBundlerFlag.Enabled     = false;
	if(ctlF3LBundler != null)     ctlF3LBundler.ReadOnly        = true;

	// The partner button follows the same rule as in EnableControls. It is enabled when the
	// incoming earmark box is ticked or the contact's contributor type is Partnership, and
	// disabled otherwise; the rule applies only in modes that have the earmark box.
	if(ctlEarmarkIncoming != null)
	{
		if(ctlEarmarkIncoming.Checked)
			ctlButtonPartnerCtr.Enabled = true; else
		{
			switch(sqlvoter.ContributorTypeId.Data)
			{
				case TrlCore.TrlCore_Enum_ContributorType.Partnership:
				{
					ctlButtonPartnerCtr.Enabled = true;
					break;
				}
				default:
				{
					ctlButtonPartnerCtr.Enabled = false;
					break;
				}
			}
		}
	}

	if(ctlContributionType != null) ctlContributionType.ReadOnly = true;
	if(ctlPCRNumber != null){ctlPCRNumber.ReadOnly                         = true;}
	if(ctlPCRDate != null){ctlPCRDate.ReadOnly                             = true;}

	if(ctlCheckNumber != null)        ctlCheckNumber.ReadOnly            = true;
	if(ctlCheckNumberPayRoll != null) ctlCheckNumberPayRoll.ReadOnly     = true;
	if(ctlReceiptNumber != null)      ctlReceiptNumber.ReadOnly          = true;

	if(ctlCreditType != null)         ctlCreditType.ReadOnly             = true;
	if(ctlCreditName != null)         ctlCreditName.ReadOnly             = true;
	if(ctlCreditNumber != null)       ctlCreditNumber.ReadOnly           = true;
	if(ctlCreditDatedtp != null)      ctlCreditDatedtp.Enabled           = false;
	if(ctlCreditDate != null)         ctlCreditDate.ReadOnly             = true;

	if(ctlNonMonDescription != null)  ctlNonMonDescription.ReadOnly      = true;
	if(ctlNonMonExempt != null)       ctlNonMonExempt.Enabled            = false;
	if(ctlExpense != null)            ctlExpense.ReadOnly                = true;
	if(ctlNonMonetaryDecimal != null) ctlNonMonetaryDecimal.ReadOnly     = true;

	if(ctlDescription != null) ctlDescription.ReadOnly = true;
	if(ctlTransferInId != null) ctlTransferInId.ReadOnly = true;
}
/// <summary>
/// Mirror of DisableControls that makes the fields editable again. The deposit date box stays
/// read-only in both methods.
/// </summary>
public void EnableControls()
{
	if(Layoutx.DisplayOnly == true)
	{
		PanelEdit.DisableEditOperations();
		return;
	}

    if(ctlDepositDate != null)
        ctlDepositDate.ReadOnly = true;

	if(ctlCommittee != null) ctlCommittee.ReadOnly = false;
	if(ctlAccountTypesFec != null) ctlAccountTypesFec.ReadOnly   = false;
	    ctlEvent.ReadOnly                = false;
	    ctlElection.ReadOnly             = false;
	    ctlThankYouSent.Enabled          = true;
        ctlPaymentMethod.ReadOnly        = false;
        ctlDateReceived.ReadOnly         = false;
        ctlAmount.ReadOnly               = false;
        ctlEarmarkOutGoing.Enabled       = true;

	if(ctlContributionType != null) ctlContributionType.ReadOnly = false;
	if(ctlMemo != null) ctlMemo.ReadOnly = false;
	if(ctlF3LBundlerFlag != null) ctlF3LBundlerFlag.Enabled     = true;
	// The bundler combo is editable only while its flag box is ticked; both are created together,
	// so the flag is non-null here.
	if(ctlF3LBundler != null)
	{
		if(ctlF3LBundlerFlag.Checked)
			ctlF3LBundler.ReadOnly = false; else
			ctlF3LBundler.ReadOnly = true;
	}
            
	if(ctlEarmarkIncoming != null)
	{
		if(ctlEarmarkIncoming.Checked)
			ctlButtonPartnerCtr.Enabled = true; else
		{
			switch(sqlvoter.ContributorTypeId.Data)
			{
				case TrlCore.TrlCore_Enum_ContributorType.Partnership:
				{
					ctlButtonPartnerCtr.Enabled = true;
					break;
				}
				default:
				{
					ctlButtonPartnerCtr.Enabled = false;
					break;
				}
			}
		}
	}
	if(ctlPCRNumber != null){ctlPCRNumber.ReadOnly                         = false;}
	if(ctlPCRDate != null){ctlPCRDate.ReadOnly                             = false;}
	if(ctlCheckNumber != null)        ctlCheckNumber.ReadOnly            = false;
	if(ctlCheckNumberPayRoll != null) ctlCheckNumberPayRoll.ReadOnly     = false;
	if(ctlReceiptNumber != null)      ctlReceiptNumber.ReadOnly          = false;
	if(ctlCreditType != null)         ctlCreditType.ReadOnly             = false;
	if(ctlCreditName != null)         ctlCreditName.ReadOnly             = false;
	if(ctlCreditNumber != null)       ctlCreditNumber.ReadOnly           = false;
	if(ctlCreditDatedtp != null)      ctlCreditDatedtp.Enabled           = true;
	if(ctlCreditDate != null)         ctlCreditDate.ReadOnly             = false;

	if(ctlNonMonDescription != null)  ctlNonMonDescription.ReadOnly      = false;
	if(ctlNonMonExempt != null)       ctlNonMonExempt.Enabled            = true;
	if(ctlExpense != null)            ctlExpense.ReadOnly                = false;
	if(ctlNonMonetaryDecimal != null) ctlNonMonetaryDecimal.ReadOnly     = false;
	if(ctlDescription != null) ctlDescription.ReadOnly                   = false;
	if(ctlTransferInId != null) ctlTransferInId.ReadOnly                 = false;
}
/// <summary>
/// Copies the control values into the bound fields with BindUpdate, then fixes the fields the
/// binding cannot express.
/// </summary>
public override void GetPanelData()
{
	Layout_Ext_GridPanel.BindUpdate();

	// No selection, or the "(none)" entry with id 0, stores a null event id so no event link is
	// made at save.
	if(ctlEvent.SelectedIndex == -1)
	{
		sqlcontributionx.EventId.Data       = 0;
		sqlcontributionx.EventId.NullValue  = true;
	}
	else
	{
		if(ctlEvent.GetId()  == 0)
		{
			sqlcontributionx.EventId.Data      = 0;
			sqlcontributionx.EventId.NullValue = true;
		}

		// These assignments run only when the event combo has a selection. They copy the displayed
		// election and committee names into the joined tables behind the grid's name columns.
		sqlcontributionx.sqlelection.ElectionName.Text   = ctlElection.Text;
		if(ctlCommittee != null)
		sqlcontributionx.sqlcommittee.CommitteeName.Text = ctlCommittee.Text;

	}
}
/// <summary>
/// Returns true when any order row references the contribution whose id sits in the grid's current
/// row; it counts them with a fresh query table.
/// </summary>
public bool HasOrder()
{
	TrlCore_SqlTable_Order sqlorder = new TrlCore_SqlTable_Order(context);
	sqlorder.SelectColumn(sqlorder.OrderId);
	sqlorder.SelectColumn(sqlorder.ContributionId);
    
	int intContributionId = (int) Datagridunit.GetCellValue(Datagridunit.ColumnIdPosition, Datagridunit.CurrentRowIndex);

	sqlorder.AltWhere(sqlorder.ContributionId, "=", intContributionId);

	int rowcount = sqlorder.GetCount();
	if(rowcount == 0) return false;
			
	return true;
}
/// <summary>
/// Counts contributions whose PartnerCtrId equals the current grid row's id, using the where clause
/// of sqlcontributionx itself.
/// </summary>
public bool HasPartners()
{         
	int intContributionId  = (int) Datagridunit.GetCellValue(Datagridunit.ColumnIdPosition, Datagridunit.CurrentRowIndex);
	sqlcontributionx.AltWhere(sqlcontributionx.PartnerCtrId, "=", intContributionId);

	int rowcount = sqlcontributionx.GetCount();
	if(rowcount == 0)
		return false;
			
	return true;
}
/// <summary>
/// Searches only the pledge links already loaded, not the database, and leaves the found row
/// current in sqlpledgecontribution.
/// </summary>
public bool HasPledge()
{
	sqlpledgecontribution.FindRow(sqlpledgecontribution.ContributionId, sqlcontributionx.ContributionId.Data);

	if(sqlpledgecontribution.drow == null) return false; else return true;
}
/// <summary>
/// True when the row's own reattribution flags or ids are set, or when another loaded row names
/// this contribution in ReattributedContribId. The finally block restores the current row even if
/// the scan stops early.
/// </summary>
public bool HasReattribution()
{
	if(
	   (sqlcontributionx.Reattributed.Data             == true)     ||
	   (sqlcontributionx.Reattribution.Data            == true)     ||
	   (sqlcontributionx.ReattributedContribId.Data    != 0)        ||
	   (sqlcontributionx.ReattributionContribId.Data   != 0)
	   ) return true;

	int intContributionId;
	intContributionId = sqlcontributionx.ContributionId.Data;

	DataRow row;
	row = sqlcontributionx.drow;

	try
	{
		for(int i = 0; i < sqlcontributionx.dtable.Rows.Count; i = i + 1)
		{
			int resultsql = sqlcontributionx.GetData(i);
			if(resultsql != 0) continue;

			// The contribution itself is skipped; only other rows of this contact can point to it.
			if(sqlcontributionx.ContributionId.Data == intContributionId) continue;
			if(sqlcontributionx.ReattributedContribId.Data == intContributionId)
				return true;
		}
	}

	finally
	{
		sqlcontributionx.GetData(row);
	}
	
	return false;
}
/// <summary>
/// Same scan as HasReattribution, but it tests the redesignation flags and RedesignatedContribId;
/// the current row is restored in finally.
/// </summary>
public bool HasRedesignation()
{
	if(
	   (sqlcontributionx.Redesignated.Data                == true)  ||
	   (sqlcontributionx.Redesignation.Data               == true)
	  ) return true;

	int intContributionId;
	intContributionId = sqlcontributionx.ContributionId.Data;

	DataRow row;
	row = sqlcontributionx.drow;

	try
	{
		for(int i = 0; i < sqlcontributionx.dtable.Rows.Count; i = i + 1)
		{
			int resultsql = sqlcontributionx.GetData(i);
			if(resultsql != 0) continue;

			if(sqlcontributionx.ContributionId.Data == intContributionId) continue;
			if(sqlcontributionx.RedesignatedContribId.Data == intContributionId)
				return true;
		}
	}

	finally
	{
		sqlcontributionx.GetData(row);
	}
	
	return false;
}
/// <summary>
/// True when any refund row references the contribution in the grid's current row, counted with a
/// fresh query table.
/// </summary>
public bool HasRefunds()
{
	TrlCore.TrlCore_SqlTable_ContributionRefund sqlcontributionrefund = new TrlCore.TrlCore_SqlTable_ContributionRefund(context);
	sqlcontributionrefund.SelectColumn(sqlcontributionrefund.ContributionRefundId);
	sqlcontributionrefund.SelectColumn(sqlcontributionrefund.ContributionId);
    
	int intContributionId = (int) Datagridunit.GetCellValue(Datagridunit.ColumnIdPosition, Datagridunit.CurrentRowIndex);

	sqlcontributionrefund.AltWhere(sqlcontributionrefund.ContributionId, "=", intContributionId);

	int rowcount = sqlcontributionrefund.GetCount();
	if(rowcount == 0) return false;
			
	return true;
}
/// <summary>
/// A returned check is stored as another contribution whose ReturnedCheckContributionId points to
/// the original, so any such row counts.
/// </summary>
public bool HasReturnedCheck(int intId)
{
	TrlCore_SqlTable_Contribution sqlcontributionLocal   = new TrlCore_SqlTable_Contribution(context);

	sqlcontributionLocal.SelectColumn(sqlcontributionLocal.ContributionId);    
	sqlcontributionLocal.AltWhere(sqlcontributionLocal.ReturnedCheckContributionId, "=", intId);

	int rowcount = sqlcontributionLocal.GetCount();
	if(rowcount > 0) return true;
	return false;
}
/// <summary>
/// Turns ShowPCRFields on only when the logon committee's office sought is one of the listed ids
/// and its state, trimmed and upper-cased, is MN; " mn " counts as "MN".
/// </summary>
public void IfStatePCR()
{
    context.global.GetLogonCommittee();
    string strState;

    strState = context.global.sqlcommitteeLogon.State.Text;
    strState = strState.Trim();
    strState = strState.ToUpper();

    switch(context.global.sqlcommitteeLogon.OfficeSought.Data)
    {
        case 10520:
        case 10523:
        case 10524:
        case 10530:
        case 10531:
        case 10532:
        case 10533:
        case 10536:
        case 11468:
        case 11470:
        case 11471:
        case 11472:
        case 11473:
        case 43311:
        case 44114:
                 {
                     if(strState == "MN")
                         ShowPCRFields = true;
                     break;
                 }
    }
}
/// <summary>
/// Fills the recurrence combo. A new contribution (id 0) sees only enabled types. A saved one also
/// sees its own type even when that type is disabled: if type 4 is stored and disabled it is
/// listed, but a disabled type 5 is not.
/// </summary>
public void LoadRecurrenceFrequency()
{
	TrlCore_SqlTable_RecurrenceType sqlrecurrencetype = context.global.sqlrecurrencetype;

	for(int i = 0; i < sqlrecurrencetype.dtable.Rows.Count; i = i + 1)
	{
		sqlrecurrencetype.GetData(i);

        if(sqlcontributionx.ContributionId.Data == 0)
        {
			if(sqlrecurrencetype.Enabled.Data == false)
                continue;
        }
        else
        {
			if((sqlrecurrencetype.RecurrenceTypeId.Data != sqlcontributionx.RecurrenceTypeId.Data) &&
			    (sqlrecurrencetype.Enabled.Data == false))
				continue;
        }
			

		sqlrecurrencetype.GetData(i);
		ctlRecurrenceFreq.Add(sqlrecurrencetype.DescriptionDefault.Text, sqlrecurrencetype.RecurrenceTypeId.Data);
	}
}
/// <summary>
/// Adds one entry per transfer-in row, labelled with the transferer's committee name, or first and
/// last name when that is blank, followed by the amount in the current culture's currency format.
/// </summary>
public void Make_TransferIn()
{
    string strCommittee = "";
    
	for(int i = 0; i < context.global.sqltransferin.dtable.Rows.Count; i = i + 1)
	{
	    context.global.sqltransferin.GetData(i);
	    
	    // FindTransferer sets the current transferer row that the label below reads.
	    context.global.sqltransferer.FindTransferer(context.global.sqltransferin.TransfererId.Data);
	    
	    if(context.global.sqltransferer.CommitteeName.Text != "")
	        strCommittee = context.global.sqltransferer.CommitteeName.Text; else
	        strCommittee = context.global.sqltransferer.FirstName.Text + " " + context.global.sqltransferer.LastName.Text; 
	        
	    ctlTransferInId.Add(strCommittee + " " + context.global.sqltransferin.Amount.Data.ToString("c"), context.global.sqltransferin.TransferInId.Data);		    
	}
}
/// <summary>
/// Applies the voter card first, then opens the partner card with this contribution's id and the
/// shared contribution and contact tables.
/// </summary>
public void OnClickAddPartnerCtr(Object sender, EventArgs evArgs)
{
	FormCardVoter.ActionApply();
	TrlDesk_Card_Contribution_Partner_ForGridPanel form = new TrlDesk_Card_Contribution_Partner_ForGridPanel(context, sqlcontributionx.ContributionId.Data, FormCardVoter.formContainer, sqlcontributionx, sqlvoter);
	form.CallDialogDepending(form); return;
}
/// <summary>
/// Runs the delete guards in order and stops at the first one that fails: reattribution,
/// redesignation, refunds, partner contributions and orders. Only then does it handle the returned
/// check, reverse pledges and delete.
/// </summary>
public override void OnClickDelete(Object sender, EventArgs evArgs)
{
	if(HasReattribution())
	{
		ExtDesk_Util.DisplayError("Can't delete a contribution that has been reattributed or is part of a reattribution set.  Please call SybeTro support and ask to have the contribution records associated with the reattribution deleted.");
		return;
	}

	if(HasRedesignation())
	{
		ExtDesk_Util.DisplayError("Can't delete a contribution that has been redesignated or is part of a redesignation set.  Please call SybeTro support and ask to have the contribution records associated with the redesignation deleted.");
		return;
	}

	if(HasRefunds())
	{
		ExtDesk_Util.DisplayError("Can't delete a contribution that has an associated contribution refund.  Please delete the contribution refund first, then save, and then delete the contribution.");
		return;
	}

	if(HasPartners())
	{
		MessageBox.Show("Can't delete a contribution when there are Partnership contributions.", "Warning");
		return;
	}
	if(HasOrder())
	{
		MessageBox.Show("Can't delete a contribution where the contribution was used as payment for an order.", "Warning");
		return;
	}

	DialogResult DialogRslt = DeleteReturnedChecks();

    if (DialogRslt == DialogResult.Cancel)
        return;

    // OK means the user already confirmed deleting both records, so the base confirmation is
    // skipped; Ignore (no returned check) keeps it.
    if(DialogRslt == DialogResult.OK)
        SkipDeleteVerification = true; else
        SkipDeleteVerification = false;

	// Pledge amounts are reversed before ActionDelete removes the row, while sqlcontributionx
	// still holds the contribution id that matches the links.
	UpdatePledges();
	ActionDelete();
}
/// <summary>
/// Opens the earmark card for the contribution in the grid's current row; with no rows the id
/// passed is 0.
/// </summary>
public void OnClickEarmark(Object sender, EventArgs eventargs)
{
	 try
	 {
	 int intContributionId = 0;
	 if(sqltable.dtable.Rows.Count > 0)
	 {
			intContributionId   = (int) Datagridunit.GetCellValue(Datagridunit.ColumnIdPosition, Datagridunit.CurrentRowIndex);
	 }

	FormCompactEarmark = new TrlDesk_Card_CtrEarmark(context as TrlCore.TrlCore_Context, FormCardVoter.formContainer);
	FormCompactEarmark.formCreator = FormCardVoter.formContainer;
	FormCompactEarmark.RecordID = intContributionId;
	FormCompactEarmark.Prepare();
	FormCompactEarmark.LaunchAsModalDialog();
	FormCompactEarmark.FreeResources();
	 }

	 catch(Exception e)
	 {
		 // When the connection could not be restored and shutdown is requested, the exception is
		 // rethrown; otherwise it is reported and the panel keeps running.
		 if(context.global.ShutdownRequested_UnableToReconnect == true) throw;
		 ExtCore_Util.ProcessException_Core(context, e);
	 }
}
/// <summary>
/// Opens the help page for deleting contributions through the shell's default handler.
/// </summary>
private void OnClickKBDeleteContrib(object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
{
    string strMsg = "https://www.kb-portal.example/kb/?action=view&kb=31&cat=2";
    Process.Start(strMsg);
    return;
}
/// <summary>
/// Same guards and flow as ActionRedesignation, but it opens the reattribution dialog.
/// </summary>
public void OnClickReattribution(Object sender, EventArgs eventargs)
{
    if(sqlcontributionx.dtable.Rows.Count == 0)
    {
        MessageBox.Show("No Contribution created to reattributed"); return;
    }

    if(!sqlcontributionx.Deposited.Data)
    {
        if(DateTime.Now < DateTime.Parse("12/17/2019"))
        {
            MessageBox.Show("Only deposited contributions can be reattributed"); return;
        }
    }

	if(HasReturnedCheck(sqlcontributionx.ContributionId.Data))
	{
		MessageBox.Show("This contribution has a returned check against it and can not be reattributed");
		return;
	}

    FormCompactReattribution           = new TrlDesk_Compact_CtrReattribution(context, formContainer);
    FormCompactReattribution.sqlcontributionx      = sqlcontributionx;
    FormCompactReattribution.GridCtr   = this;
    FormCompactReattribution.LaunchAsModalDialog();
    FormCompactReattribution.FreeResources();
}
public void OnClickRedesignation(Object sender, EventArgs eventargs)
{
     try
     {
         ActionRedesignation();
     }

     catch(Exception e)
     {
         if(context.global.ShutdownRequested_UnableToReconnect == true) throw;
         ExtCore_Util.ProcessException_Core(context, e);
     }
}
/// <summary>
/// Unlike redesignation and reattribution, returning a check always requires a deposited
/// contribution, and only one returned check may exist per contribution. The dialog is owned by
/// FormCardVoter.
/// </summary>
public void OnClickReturnedCheck(Object sender, EventArgs eventargs)
{
    if(sqlcontributionx.dtable.Rows.Count == 0)
    {
        MessageBox.Show("No Contribution created to return"); return;
    }

    if(!sqlcontributionx.Deposited.Data)
    {
        MessageBox.Show("Only deposited contributions can be returned"); return;
    }

	if(HasReturnedCheck(sqlcontributionx.ContributionId.Data))
	{
		MessageBox.Show("This contribution already has a returned check against it and can not be returned again");
		return;
	}

    FormCompactReturnedCheck           = new TrlDesk_Compact_CtrReturnedCheck(context, FormCardVoter);
    FormCompactReturnedCheck.sqlcontribution      = sqlcontributionx;
    FormCompactReturnedCheck.GridCtr   = this;
    FormCompactReturnedCheck.LaunchAsModalDialog();
    FormCompactReturnedCheck.FreeResources();
}
/// <summary>
/// For non-monetary contributions the deposit date follows the date received and is written to the
/// row at once. Other payment methods are left alone.
/// </summary>
public void OnDateReceivedValueChanged(Object sender, EventArgs eventargs)
{
	if(Layoutx.Initializing)
		return;

	int intPaymentMethodId = ctlPaymentMethod.GetId();

	if(intPaymentMethodId != (int)TrlCore.TrlCore_Enum_PaymentMethod.NonMonetary)
		return;

	sqlcontributionx.DepositDate.Data = ctlDateReceived.Value;
	sqlcontributionx.SetData();
}
/// <summary>
/// For saved rows (id 1 or more), ticking enables the Earmark button. Unticking asks first: Yes
/// clears both outgoing earmark flags and the candidate id, and No re-ticks the box. For unsaved
/// rows (id below 1, including new negative ids) ticking is refused.
/// </summary>
public void OnEarmarkChecked(Object sender, EventArgs eventargs)
{
	if(Layoutx.Initializing)
		return;

	if(sqlcontributionx.ContributionId.Data >= 1)
    {
		if(ctlEarmarkOutGoing.Checked)                ctlButtonEarmark.Enabled = true; else
		{
			DialogResult ret = MessageBox.Show("This will cause this contribution to no longer be earmarked.\n Do you wish to continue?",
		                                   "Warning",
		                                   MessageBoxButtons.YesNo,
		                                   MessageBoxIcon.Warning,
		                                   MessageBoxDefaultButton.Button1);

			if(ret == DialogResult.Yes)
			{
				sqlcontributionx.EarmarkGoingOutPassThroughFlag.Data  = false;
				sqlcontributionx.EarmarkGoingOutFlag.Data      = false;
				sqlcontributionx.CandidateXId.Data             = 0;
				sqlcontributionx.CandidateXId.NullValue        = true;
				ctlButtonEarmark.Enabled = false;
			}
			else ctlEarmarkOutGoing.Checked = true;
		}
    }
    else
    {
		if(ctlEarmarkOutGoing.Checked)
		{
			MessageBox.Show("Hit 'Save' below before earmarking a contribution");
		    ctlEarmarkOutGoing.Checked = false;
		}
	}
}
public void OnEarmarkIncomingFlagChanged(Object sender, EventArgs eventargs)
{
	if(Layoutx.Initializing)
		return;

	if(ctlEarmarkIncoming.Checked)
		ctlButtonPartnerCtr.Enabled = true; else
		ctlButtonPartnerCtr.Enabled = false;
}
public void OnF3LBundleFlagChanged(Object sender, EventArgs eventargs)
{
	if(Layoutx.Initializing)
		return;

    if(ctlF3LBundlerFlag.Checked)
        ctlF3LBundler.ReadOnly = false; else
        ctlF3LBundler.ReadOnly = true;

}
/// <summary>
/// Shows amount minus refunds, then runs the limit check. For 1,234.50 with 200 refunded the box
/// shows "1,034.50"; the "#" format leaves no leading zero, so 0.50 shows as ".50".
/// </summary>
public void OnLeaveAmount(Object sender, EventArgs eventargs)
{
	if(ctlAmount.ReadOnly)
		return;

	decimal after = ctlAmount.Data - AmountRefunded;
	ctlAfterRefunds.Text     = after.ToString("###,###.00");
	ctlAfterRefunds.Modified = true;

	CheckContributionLimits();
}
/// <summary>
/// Handles both an expense code change and a quantity change. Only NaturalCare mode, the one mode
/// that creates the quantity box, computes the amount: value per unit times quantity, so 12.50 × 4
/// gives 50.00.
/// </summary>
public void OnNonMonetaryQtyChange(Object sender, EventArgs eventargs)
{
	if(ctlExpense.SelectedIndex == -1) return;
			

	if(context.global.ApplMode == TrlCore_Enum.ApplMode.NaturalCare)
	{
		int intNonMonetaryTypeId = (int) ctlExpense.GetId();
		TrlCore.TrlCore_SqlTable_NonMonetaryType sqlnonmonetarytype = sqlcontributionx.sqldatabase.sqlnonmonetarytype;

		sqlnonmonetarytype.FindRow(intNonMonetaryTypeId);
		// An expense id missing from the non-monetary type table throws rather than computing from
		// a stale row.
		if(sqlnonmonetarytype.drow == null) throw new ExtCore_Exception();
		
		ctlAmount.Assign(sqlnonmonetarytype.ValuePerUnitOfMeasure.Data * ctlNonMonetaryDecimal.Data);
		ctlAfterRefunds.Assign(ctlAmount.Text);
	}
}
/// <summary>
/// Handles the "(refresh list)" entry (id -1): clears the combo, reloads events with a forced
/// refresh, rebuilds the list and selects "(none)".
/// </summary>
public void OnSelectedIndexChanged_Events(Object sender, EventArgs evArgs)
{
    if(FlgEventChanging)
        return;

    FlgEventChanging = true;
    
    try
    {
	    if(ctlEvent.SelectedIndex == -1)
	        return;

	    int intEventId = ctlEvent.GetId();

	    if(intEventId == -1)
	    {
		    ctlEvent.Items.Clear();
		    context.global.GetEvents(true);    // refresh
		    PreparePanel_Events();
		    ctlEvent.SelectedIndex = 0;
		    MessageBox.Show("The events list has been refreshed.");
		}
	}
	finally
	{
	    // Resetting in finally keeps the guard from staying set after an early return or an
	    // exception.
	    FlgEventChanging = false;
	}
}
/// <summary>
/// Ignores changes made while the base panel is initializing; later changes swap the child panel
/// through SetByPaymentMethod.
/// </summary>
public void OnTypeChanged(object sender, System.EventArgs eventargs)
{
    try
    {
        if(Initializing) return;
        SetByPaymentMethod();
    }

    catch(Exception e)
    {
        if(context.global.ShutdownRequested_UnableToReconnect == true) throw;
        ExtCore_Util.ProcessException_Core(context, e);
    }
}
/// <summary>
/// Delete is enabled only when updates are allowed, the table has rows and the current row is not
/// deposited. New is disabled without update rights or in display-only mode.
/// </summary>
public override void PrepareFinal()
{
	ctlToolDelete.Enabled = false;

	if(context.global.AllowUpdate_Contribution)
    {
    if(sqlcontributionx.dtable.Rows.Count != 0)
    {
		if(sqlcontributionx.Deposited.Data == false) ctlToolDelete.Enabled = true;
    }
    }
    else ctlToolNew.Enabled = false;

	if(DisplayOnly) ctlToolNew.Enabled = false;
}
/// <summary>
/// Builds the grid columns in display order. The committee column appears only for a
/// multi-committee master user or for databases with non-affiliated committees.
/// </summary>
public override void PrepareGrid()
{
	Datagridunit = base.Datagridunit;

	Datagridunit.CreateIncludeColumn();

	Datagridunit.CreateTextBoxColumn(sqlcontributionx.ContributionId, "ID", 25);
	Datagridunit.CreateTextBoxColumn_Date(sqlcontributionx.ContributionDate, "Date");
	if(context.global.Developer == true)
	{
		Datagridunit.CreateTextBoxColumn(sqlcontributionx.RecurrenceTypeId, "[Int] Recurring Type", 55);
		Datagridunit.CreateTextBoxColumn(sqlcontributionx.RecurringNumberOfPayments, "[Int] Recurring Num Payments", 55);
	}

    if(context.global.ApplMode != TrlCore_Enum.ApplMode.NaturalCare)
    {
		if(((context.global.MultiCommitteeMode == true) && (context.global.MultiCommitteeMasterUser == true)) || context.global.sqldatabasePrimary.MultipleNonAffiliatedCommittees)
			Datagridunit.CreateTextBoxColumn(sqlcontributionx.sqlcommittee.CommitteeName, context.global.GetCommitteeLabel(), 160);

		Datagridunit.CreateTextBoxColumn_Format2(sqlcontributionx.Amount, "Original Amount", 1);
		Datagridunit.CreateTextBoxColumn_Format2(sqlcontributionx.AmountAfterRefunds, "Amount After Refunds", 55);
		Datagridunit.ActivateSummary_Total();

		Datagridunit.CreateTextBoxColumn(sqlcontributionx.ElectionId, context.global.GetElectionLabel() + " ID", ID_MINIMUM);
		Datagridunit.CreateTextBoxColumn(sqlcontributionx.sqlelection.ElectionName, context.global.GetElectionLabel(), 94);
    }
    else
    {
		Datagridunit.CreateTextBoxColumn_Format2(sqlcontributionx.AmountAfterRefunds, "Amount", 55);
		Datagridunit.ActivateSummary_Total();

		Datagridunit.CreateTextBoxColumn(sqlcontributionx.ElectionId, context.global.GetCommitteeLabel() + " ID", ID_MINIMUM);
		Datagridunit.CreateTextBoxColumn(sqlcontributionx.sqlelection.ElectionName, context.global.GetCommitteeLabel(), 94);
    }

	Datagridunit.CreateCheckBoxColumn(sqlcontributionx.Deposited, "Deposited", 58);
	Datagridunit.CreateTextBoxColumn_Format2(sqlcontributionx.AmountAppliedAgainstPledges, "Applied Against Pledges", 60);
	Datagridunit.ActivateSummary_Total();
}
/// <summary>
/// Returns an empty string for id -1; any other id is looked up in the global election table, which
/// moves its current row.
/// </summary>
public string PrepareGrid_Election(int intId)
{
	if(intId == -1) return "";
	return context.global.sqlelection.GetElectionName(intId);
}
/// <summary>
/// Builds the shared fields, the child panels and the tool buttons. FormCardVoter, the extra tables
/// and ShowPCRFields must already be set, since the child layouts and the recurrence and event
/// lists read them.
/// </summary>
public override void PreparePanel()
{
	ExtDesk_DateTimePicker ctldtpTemp;
	ExtDesk_Form form = (ExtDesk_Form) TopLevelControl;

	Layoutx = Layout_Ext_GridPanel;
	Layoutx.DisplayOnly       = DisplayOnly;
	// Without update rights the main layout is display-only even if the base panel is not.
	if(context.global.AllowUpdate_Contribution == false) Layoutx.DisplayOnly = true;
	Layoutx.EventHandler_Activity = ActionActivity;

	Layoutx.y += 5;
	Layoutx.OpenSection();
	Layoutx.OpenColumn(90);

	if(context.global.ApplMode != TrlCore_Enum.ApplMode.NaturalCare)
	{
	if(context.global.sqldatabasePrimary.MultipleNonAffiliatedCommittees)
	{
	ctlCommittee = Layoutx.CreateComboBox(context.global.GetCommitteeLabel(), 250, 0, sqlcontributionx.CommitteeId);
    PreparePanel_Committee();
	ctlCommittee.AutoSizeDropDownWidth();
	}

	ctlAccountTypesFec = Layoutx.CreateComboBox("FEC Type", 250, 0, sqlcontributionx.AccountFecTypeId);
	PreparePanel_AccountTypesFec();
	}

	ctlEvent = Layoutx.CreateComboBox("Event", 250, 0, sqlcontributionx.EventId);
	PreparePanel_Events();
	ctlEvent.RegisterSelectedIndexChanged(OnSelectedIndexChanged_Events);
	ctlEvent.AutoSizeDropDownWidth();

	ctlElection = Layoutx.CreateComboBox(context.global.GetElectionLabel(), 120, 0, sqlcontributionx.ElectionId, false);

	// The election combo and new-row defaults need at least one election, so an empty election
	// table stops panel creation.
	if(context.global.sqlelection.dtable.Rows.Count <= 0) throw new ExtCore_Exception("- No Elections must have Elections.");
	for(int i = 0; i < context.global.sqlelection.dtable.Rows.Count; i = i + 1)
	{
		context.global.sqlelection.GetData(i);
		ctlElection.Add(context.global.sqlelection.ElectionName.Text, context.global.sqlelection.ElectionId.Data);
	}
	ctlElection.AutoSizeDropDownWidth();

	Layoutx.x += 20;
	ctlThankYouSent = Layoutx.CreateCheckBox("Thank You Sent", 120, sqlcontributionx.ThankYouLetterSent);

	ctlPaymentMethod = Layoutx.CreateComboBox("Type", 120, 0, sqlcontributionx.PaymentMethodId, false);
	// The payment methods are loaded skipping the first entry, which is why SetByPaymentMethod
	// adds 1 to the selected index.
	ctlPaymentMethod.LoadArraySkippingFirst(context.global.PaymentMethods);

	// The extra payment entry with id 200 is added only for the primary database and when the
	// logon committee's conversion flag is set.
	if(sqlcontributionx.sqldatabase == context.global.sqldatabasePrimary)
	{
		if(context.global.sqlcommitteeLogon.AristotleConversion.Data)
			ctlPaymentMethod.Add("Aristotle Memo", 200);
	}

	ctlPaymentMethod.RegisterSelectedIndexChanged(OnTypeChanged);

	Layoutx.x += 20;
    ctlThankYouCall = Layoutx.CreateCheckBox("Thank You Called", 120, sqlcontributionx.ThankYouPhoneCallCompleted);
	ctlDateReceived = Layoutx.CreateDateTimePicker("Date Received", 120, sqlcontributionx.ContributionDate, false);
	ctlDateReceived.RegisterValueChanged(OnDateReceivedValueChanged);
	ctlDateReceived.ShowCheckBox = false;

	Layoutx.x += 20;
	ctlEarmarkOutGoing = Layoutx.CreateCheckBox("Earmarked Out", 120, sqlcontributionx.EarmarkGoingOutFlag);
	ctlEarmarkOutGoing.RegisterCheckedChanged(OnEarmarkChecked);
	Layoutx.CloseColumn();

	Layoutx.CloseSection();
	                                                  
	Layoutx.OpenSection();
	Layoutx.OpenColumn(90);

	ctlAmount = Layoutx.CreateDecimalBox("Amount", 70, sqlcontributionx.Amount, 2);
	ctlAmount.RegisterLeave(OnLeaveAmount);

	Layoutx.CloseColumn();
	Layoutx.OpenColumn(90);
	ctlAfterRefunds = Layoutx.CreateTextBox("After Refunds", 70, sqlcontributionx.AmountAfterRefunds, true);
	ctlAfterRefunds.ReadOnly = true;

	Layoutx.CloseColumn();
	Layoutx.CloseSection();

	Layoutx.OpenSection();
	Layoutx.OpenColumn(90);
	    ctlRecurrenceFreq = Layoutx.CreateComboBox("Recurrence", 175, 0, sqlcontributionx.RecurrenceTypeId, true);
	LoadRecurrenceFrequency();

	if(context.global.Developer == true)
	{
		Layoutx.CreateLabel("[int] Vanco Transaction Ref", 150);
		Layoutx.CreateTextBox(null, 100, sqlcontributionx.GatewayTransactionRefIntegerRETIRED, true);
		Layoutx.CreateLabel("[int] Vanco Customer Ref Int", 150);
		Layoutx.CreateTextBox(null, 100, sqlcontributionx.GatewayCustomerRefInteger, true);
		Layoutx.CreateLabel("[int] Vanco Customer Ref Str", 150);
		Layoutx.CreateTextBox(null, 100, sqlcontributionx.GatewayCustomerRefString, true);
		Layoutx.CreateLabel("[int] Vanco Settlement Date", 150);
		ctldtpTemp = Layoutx.CreateDateTimePicker(null, 100, sqlcontributionx.GatewaySettlementDate, true);
		ctldtpTemp.ShowCheckBox = true;
		ctldtpTemp.Enabled = true;
		Layoutx.CreateLabel("[int] Note: Never, Manually Settle Vanco Transactions.", 300, true);
		Layoutx.y += 3;
	}
	// "&&" binds tighter than "||". The category combo appears when the jurisdiction state is
	// blank and the state is LA, or when the jurisdiction state is LA: blank with LA shows it,
	// while TX with LA does not.
	if(context.global.sqlcommitteeLogon.JurisdictionState.Text.Trim() == ""
	   && context.global.sqlcommitteeLogon.State.Text.Trim() == TrlDesk_List_Voter.TrlConst.State_Code.LA
	   || context.global.sqlcommitteeLogon.JurisdictionState.Text.Trim() == TrlDesk_List_Voter.TrlConst.State_Code.LA)
    {
        Layoutx.CreateLabel("Category", 90);
        ctlContributionType = Layoutx.CreateComboBox(null, 175, 0, sqlcontributionx.ContributionTypeId, true);
        ctlContributionType.Add("Campaign Paraphernalia", TrlCore.TrlCore_Enum_ContributionType.CampaignParaphernalia);
        ctlContributionType.Add("Ticket Sale", TrlCore.TrlCore_Enum_ContributionType.TicketSale);
        ctlContributionType.Add("Normal", TrlCore.TrlCore_Enum_ContributionType.Normal);
        ctlContributionType.DropDownWidth = ctlContributionType.DropDownWidth + 30;

    }
	ctlMemo = Layoutx.CreateTextBox("Memo", 250, sqlcontributionx.MemoText, true);

	// Earmark, memo, itemization and bundler controls exist only in these two modes; elsewhere the
	// fields stay null and the other methods null-check them.
	if(context.global.ApplMode == TrlCore_Enum.ApplMode.Campaign ||
	   context.global.ApplMode == TrlCore_Enum.ApplMode.IndianaWithF3L)
	{
		Layoutx.x += 2;
		ctlEarmarkIncoming = Layoutx.CreateCheckBox("Incoming Earmark", 120, sqlcontributionx.FlagEarmarkIncoming, false);
		ctlEarmarkIncoming.RegisterCheckedChanged(OnEarmarkIncomingFlagChanged);

		ctlFECMemo = Layoutx.CreateCheckBox("FEC Memo", 90, sqlcontributionx.FECMemoFlag, false);
		ctlForceItemization = Layoutx.CreateCheckBox("Force Itemization", 140, sqlcontributionx.ForceItemization, true);

		Layoutx.CreateLabel("F3L Bundle", 90);
		ctlF3LBundlerFlag = Layoutx.CreateCheckBox(null, 20, sqlcontributionx.F3LBundleFlag, false);
		ctlF3LBundlerFlag.RegisterCheckedChanged(OnF3LBundleFlagChanged);
		ctlF3LBundler = Layoutx.CreateComboBox(null, 229, 0, sqlcontributionx.F3LBundlerID_ContactId, true);
		PreparePanel_Lobbyist();

		if(context.global.sqlcommitteeLogon.State.Text.ToUpper() == "CA")
		{
			ctlExtraDateTimeforCA = Layoutx.CreateDateTimePicker("Date Other - CA", 120, sqlcontributionx.OriginalLiabilityDate, false);
		}
	}

	ctlBatchCode = Layoutx.CreateTextBox("Batch Code", 250, sqlcontributionx.BatchCode, true);


	Layoutx.CloseSection();

	// The child panels are sized after the width is set, and ChildPanelTop records where the
	// shared sections end so every child panel appears below them.
	base.SetPanelWidth(0);
	ChildPanelTop = Layoutx.y;
	form = PreparePanel_Layout_Cash(form);
	form = PreparePanel_Layout_Check(form);
	form = PreparePanel_Layout_NonMonetary(form);
	form = PreparePanel_Layout_CreditCard(form);
	form = PreparePanel_Layout_BillForgiven(form);
	form = PreparePanel_Layout_LoanForgiven(form);
	form = PreparePanel_Layout_Housekeeping(form);
	form = PreparePanel_Layout_Payroll(form);
	form = PreparePanel_Layout_TransferIn(form);

	// Developer mode adds a help link and a read-only view of the stored browser information.
	if(context.global.Developer == true)
	{
	Layoutx.OpenSection();
	Layoutx.y += 33;

	ctlLinkLabel = Layoutx.CreateLinkLabel("[int] How do I delete a contribution?", 350);
	ctlLinkLabel.RegisterLinkClicked(OnClickKBDeleteContrib);
    
	Layoutx.NewLine();
	Layoutx.CreateLabel("[int] Capabilities Report", 150);
	Layoutx.NewLine();
	Layoutx.CreateRichTextBox(350, 190, sqlcontributionx.BrowserInformation);
	 
	Layoutx.CloseSection();
	
	}


	ctlToolStrip.AddSeparator();
	ctlButtonPartnerCtr = CreateToolButton("Add Partner/Earmark Contribution", "Add Partner/Earmark Contribution", globalDesk.CurrencyIcon, OnClickAddPartnerCtr);
	ctlButtonRedesignation = CreateToolButton("Redesignation", "Redesignation", (Image) null, OnClickRedesignation);
	ctlButtonReattribution = CreateToolButton("Reattribution", "Reattribution", (Image) null, OnClickReattribution);
	ctlButtonReturnedCheck = CreateToolButton("Returned Check", "Returned Check", (Image) null, OnClickReturnedCheck);
	ctlButtonEarmark = CreateToolButton("Earmark", "Earmark", (Image) null, OnClickEarmark);
	// The Earmark button starts enabled only when the outgoing earmark box is already ticked;
	// SetPanelEnableState later resets it from the row's flags.
	ctlButtonEarmark.Enabled = false;
	if (ctlEarmarkOutGoing.Checked)
		ctlButtonEarmark.Enabled = true;
}
/// <summary>
/// Adds one combo entry per global account type row, keyed by its id.
/// </summary>
public void PreparePanel_AccountTypesFec()
{
	for(int i = 0; i < context.global.sqlaccounttypefec.dtable.Rows.Count; i = i + 1)
	{
		context.global.sqlaccounttypefec.GetData(i);
		ctlAccountTypesFec.Add(context.global.sqlaccounttypefec.AccountFECType.Text, context.global.sqlaccounttypefec.AccountFECTypeId.Data);
	}
}
/// <summary>
/// BeginUpdate and EndUpdate bracket the fill so the combo redraws once, and the finally block ends
/// the update even if a row fails.
/// </summary>
public void PreparePanel_Committee()
{
	ctlCommittee.BeginUpdate();
	try
	{
	for(int i = 0; i < context.global.sqldatabasePrimary.sqlcommittees.dtable.Rows.Count; i = i + 1)
	{
		context.global.sqldatabasePrimary.sqlcommittees.GetData(i);
		ctlCommittee.Add(context.global.sqldatabasePrimary.sqlcommittees.CommitteeName.Text, context.global.sqldatabasePrimary.sqlcommittees.CommitteeId.Data);
	}
	}
	finally
	{
	ctlCommittee.EndUpdate();
	}
}
/// <summary>
/// Adds "(none)" with id 0 and "(refresh list)" with id -1, then the events. The current
/// contribution's event is always listed; other events only when they are accounting events and not
/// hidden. Index 0, "(none)", is selected at the end.
/// </summary>
public void PreparePanel_Events()
{
	ctlEvent.BeginUpdate();
	try
	{
	ctlEvent.Add("(none)", 0        );
	ctlEvent.Add("(refresh list)", -1  );

	context.global.GetEvents();

	for(int i = 0; i < context.global.sqlevent.dtable.Rows.Count; i = i + 1)
	{
		context.global.sqlevent.GetData(i);
		// Keeping the stored event in the list lets a saved row show its event even after that
		// event is hidden.
		if(sqlcontributionx.EventId.Data == context.global.sqlevent.EventId.Data)
		{
			ctlEvent.Add(context.global.sqlevent.EventName.Text, context.global.sqlevent.EventId.Data);
		}
		else
		{
			if((context.global.sqlevent.AccountingEvent.Data == true) &&
				(context.global.sqlevent.Hide.Data == false))
				ctlEvent.Add(context.global.sqlevent.EventName.Text, context.global.sqlevent.EventId.Data);
		}
	}
	}
	finally
	{
	ctlEvent.EndUpdate();
	}
	ctlEvent.SelectedIndex = 0;
}
/// <summary>
/// Each child layout follows the same pattern: display-only without update rights, fields created,
/// height set from the layout's final y, display-only again if the voter card is read-only, then
/// Initializing cleared so its handlers respond.
/// </summary>
public ExtDeskNet.ExtDesk_Form PreparePanel_Layout_BillForgiven(ExtDeskNet.ExtDesk_Form form)
{
	LayoutBillForgiven = new ExtDeskNet.ExtDesk_Layout(context as TrlCore.TrlCore_Context, form, PanelBillForgiven);
	if(context.global.AllowUpdate_Contribution == false) LayoutBillForgiven.DisplayOnly = true;
	LayoutBillForgiven.EventHandler_Activity = ActionActivity;

	LayoutBillForgiven.OpenSection();
	LayoutBillForgiven.OpenColumn(90);
	    ctlDescription = LayoutBillForgiven.CreateTextBox("Description", 250, sqlcontributionx.NonMonetaryDescription, true);
	LayoutBillForgiven.CloseColumn();
	LayoutBillForgiven.CloseSection();

	PanelBillForgiven.Height = LayoutBillForgiven.y;
	// DisplayOnly is set after the controls exist, so the controls made here are set read-only one
	// by one.
	if(FormCardVoter.ReadOnlyFlag)     LayoutBillForgiven.DisplayOnly = true;
	if(LayoutBillForgiven.DisplayOnly) ctlDescription.ReadOnly           = true;
	LayoutBillForgiven.Initializing    = false;

	return form;
}
public ExtDeskNet.ExtDesk_Form PreparePanel_Layout_Cash(ExtDeskNet.ExtDesk_Form form)
{
	LayoutCash = new ExtDeskNet.ExtDesk_Layout(context as TrlCore.TrlCore_Context, form, PanelCash);
	if(context.global.AllowUpdate_Contribution == false) LayoutCash.DisplayOnly = true;
	LayoutCash.EventHandler_Activity = ActionActivity;

	LayoutCash.OpenSection();
	LayoutCash.OpenColumn(90);
		ctlReceiptNumber  = LayoutCash.CreateTextBox("Receipt Number", 70, sqlcontributionx.CheckNumber, true);
		// Both the cash and the check layouts bind a deposit date box to DepositDate and keep it
		// read-only.
		ctlDepositDate  = LayoutCash.CreateTextBox("Date deposited", 70, sqlcontributionx.DepositDate, true);
		ctlDepositDate.ReadOnly=true;
	LayoutCash.CloseColumn();

	LayoutCash.OpenColumn(90);
	if(ShowPCRFields)
	{
		ctlPCRNumber  = LayoutCash.CreateTextBox("PCR Number", 70, sqlcontributionx.PCRNumber, true);
		ctlPCRDate  = LayoutCash.CreateTextBox("PCR Date", 70, sqlcontributionx.PCRDate, true);
	}
	LayoutCash.CloseColumn();
	LayoutCash.CloseSection();

	PanelCash.Height = LayoutCash.y;
	if(FormCardVoter.ReadOnlyFlag)     LayoutCash.DisplayOnly = true;
	if(LayoutCash.DisplayOnly)
	{
		ctlReceiptNumber.ReadOnly           = true;
		if(ShowPCRFields)
		{
			ctlPCRNumber.ReadOnly               = true;
			ctlPCRDate.ReadOnly                 = true;
		}
	}
	LayoutCash.Initializing    = false;

	return form;
}
public ExtDeskNet.ExtDesk_Form PreparePanel_Layout_Check(ExtDeskNet.ExtDesk_Form form)
{
	LayoutCheck = new ExtDeskNet.ExtDesk_Layout(context as TrlCore.TrlCore_Context, form, PanelCheck);
	if(context.global.AllowUpdate_Contribution == false) LayoutCheck.DisplayOnly = true;
	LayoutCheck.EventHandler_Activity = ActionActivity;

	LayoutCheck.OpenSection();
	LayoutCheck.OpenColumn(90);
	ctlCheckNumber  = LayoutCheck.CreateTextBox("Check Number", 70, sqlcontributionx.CheckNumber, true);
	ctlDepositDate  = LayoutCheck.CreateTextBox("Date deposited", 70, sqlcontributionx.DepositDate, true);
	ctlDepositDate.ReadOnly=true;
	LayoutCheck.CloseColumn();

	LayoutCheck.OpenColumn(90);
	if(ShowPCRFields)
	{
		ctlPCRNumber  = LayoutCheck.CreateTextBox("PCR Number", 70, sqlcontributionx.PCRNumber, true);
		ctlPCRDate  = LayoutCheck.CreateTextBox("PCR Date", 70, sqlcontributionx.PCRDate, true);
	}
	LayoutCheck.CloseColumn();
	LayoutCheck.CloseSection();

	PanelCheck.Height = LayoutCheck.y;
	// Here Initializing is cleared before the read-only checks rather than after them.
	LayoutCheck.Initializing    = false;

	if(FormCardVoter.ReadOnlyFlag)     LayoutCheck.DisplayOnly = true;
	if(LayoutCheck.DisplayOnly)
	{
		ctlCheckNumber.ReadOnly           = true;
		if(ShowPCRFields)
		{
			ctlPCRNumber.ReadOnly               = true;
			ctlPCRDate.ReadOnly                 = true;
		}
	}

	return form;
}
public ExtDeskNet.ExtDesk_Form PreparePanel_Layout_CreditCard(ExtDeskNet.ExtDesk_Form form)
{
	LayoutCredit = new ExtDeskNet.ExtDesk_Layout(context as TrlCore.TrlCore_Context, form, PanelCredit);
	if(context.global.AllowUpdate_Contribution == false) LayoutCredit.DisplayOnly = true;
	LayoutCredit.EventHandler_Activity = ActionActivity;

	LayoutCredit.OpenSection();
	LayoutCredit.OpenColumn(90);
	ctlCreditType    = LayoutCredit.CreateTextBox("Credit Card Type", 250, sqlcontributionx.CreditCardType, true);
	ctlCreditName    = LayoutCredit.CreateTextBox("Name on Card", 250, sqlcontributionx.NameOnCreditCard, true);
	ctlCreditNumber = LayoutCredit.CreateTextBox("Card Number", 250, sqlcontributionx.CreditCardNumber, true);
	ctlCreditDatedtp   = LayoutCredit.CreateDateTimePicker("Expiration Date", 100, sqlcontributionx.CreditCardExpiration);
	// The expiration picker shows month and year only.
	ctlCreditDatedtp.CustomFormat = "MM/yyyy";

	if(ShowPCRFields)
	{
		ctlPCRNumber    = LayoutCredit.CreateTextBox("PCR Number", 70, sqlcontributionx.PCRNumber, true);
		ctlPCRDate  = LayoutCredit.CreateTextBox("PCR Date", 70, sqlcontributionx.PCRDate, true);
	}
	LayoutCredit.CloseColumn();
	LayoutCredit.CloseSection();

	PanelCredit.Height = LayoutCredit.y;
	if(FormCardVoter.ReadOnlyFlag) LayoutCredit.DisplayOnly = true;
	if(LayoutCredit.DisplayOnly)
	{
		ctlCreditType.ReadOnly            = true;
		ctlCreditName.ReadOnly            = true;
		ctlCreditNumber.ReadOnly         = true;
		ctlCreditDatedtp.Enabled            = false;

		if(ShowPCRFields)
		{
			ctlPCRNumber.ReadOnly               = true;
			ctlPCRDate.ReadOnly                 = true;
		}
	}

	LayoutCredit.Initializing           = false;
	return form;
}
/// <summary>
/// The housekeeping and loan-forgiven layouts have no fields. Their empty panels still give
/// SetByPaymentMethod_Panel a panel to show, so fields from the previous payment method disappear.
/// </summary>
public ExtDeskNet.ExtDesk_Form PreparePanel_Layout_Housekeeping(ExtDeskNet.ExtDesk_Form form)
{
	LayoutHousekeeping = new ExtDeskNet.ExtDesk_Layout(context as TrlCore.TrlCore_Context, form, PanelHousekeeping);
	if(context.global.AllowUpdate_Contribution == false) LayoutHousekeeping.DisplayOnly = true;
	LayoutHousekeeping.EventHandler_Activity = ActionActivity;

	LayoutHousekeeping.OpenSection();
	LayoutHousekeeping.OpenColumn(90);
	LayoutHousekeeping.CloseColumn();
	LayoutHousekeeping.CloseSection();

	PanelHousekeeping.Height = LayoutHousekeeping.y;
	LayoutHousekeeping.Initializing    = false;

	return form;
}
public ExtDeskNet.ExtDesk_Form PreparePanel_Layout_LoanForgiven(ExtDeskNet.ExtDesk_Form form)
{
	LayoutLoanForgiven = new ExtDeskNet.ExtDesk_Layout(context as TrlCore.TrlCore_Context, form, PanelLoanForgiven);
	if(context.global.AllowUpdate_Contribution == false) LayoutLoanForgiven.DisplayOnly = true;
	LayoutLoanForgiven.EventHandler_Activity = ActionActivity;

	LayoutLoanForgiven.OpenSection();
	LayoutLoanForgiven.OpenColumn(90);
	LayoutLoanForgiven.CloseColumn();
	LayoutLoanForgiven.CloseSection();

	PanelLoanForgiven.Height = LayoutLoanForgiven.y;
	LayoutLoanForgiven.Initializing    = false;

	return form;
}
/// <summary>
/// Builds the description, exempt box and expense code combo. The quantity box exists only in
/// NaturalCare mode and, like the expense combo, recomputes the amount.
/// </summary>
public ExtDeskNet.ExtDesk_Form PreparePanel_Layout_NonMonetary(ExtDeskNet.ExtDesk_Form form)
{
	LayoutNonMonetary = new ExtDeskNet.ExtDesk_Layout(context as TrlCore.TrlCore_Context, form, PanelNonMonetary);
	if(context.global.AllowUpdate_Contribution == false) LayoutNonMonetary.DisplayOnly = true;
	LayoutNonMonetary.EventHandler_Activity = ActionActivity;

	LayoutNonMonetary.OpenSection();
	LayoutNonMonetary.OpenColumn(90);
	ctlNonMonDescription  = LayoutNonMonetary.CreateTextBox("Description", 250, sqlcontributionx.NonMonetaryDescription, true);
	LayoutNonMonetary.CreateLabel("", false);
	ctlNonMonExempt   = LayoutNonMonetary.CreateCheckBox("Exempt Legal or Accounting", 165, sqlcontributionx.ExemptLegalServiceFlag, true);
	ctlExpense              = LayoutNonMonetary.CreateComboBox("Expense Code", 250, 0, (string[]) null, sqlcontributionx.NonMonetaryTypeId);
	PreparePanel_Layout_NonMonetary_Types();
	ctlExpense.RegisterSelectedIndexChanged(OnNonMonetaryQtyChange);
	if(context.global.ApplMode == TrlCore_Enum.ApplMode.NaturalCare)
	{
		ctlNonMonetaryDecimal = LayoutNonMonetary.CreateDecimalBox_SmartLabel(context.globalLabel.ContributionNonMonetaryDecimal, 70, sqlcontributionx.NonMonetaryItemQuantity, 2);
		ctlNonMonetaryDecimal.RegisterTextChanged(OnNonMonetaryQtyChange);
	}

	LayoutNonMonetary.CloseColumn();
	LayoutNonMonetary.CloseSection();

	PanelNonMonetary.Height = LayoutNonMonetary.y;
	if(FormCardVoter.ReadOnlyFlag) LayoutNonMonetary.DisplayOnly = true;

	if(LayoutNonMonetary.DisplayOnly)
	{
		ctlNonMonDescription.ReadOnly     = true;
		ctlNonMonExempt.Enabled               = false;
		ctlExpense.ReadOnly               = true;
	}

	LayoutNonMonetary.Initializing    = false;

	return form;
}
/// <summary>
/// Adds one expense entry per non-monetary type of the contribution's own database, keyed by type
/// id.
/// </summary>
public void PreparePanel_Layout_NonMonetary_Types()
{
	TrlCore.TrlCore_SqlTable_NonMonetaryType sqlnonmonetarytype = sqlcontributionx.sqldatabase.sqlnonmonetarytype;

	for(int i = 0; i < sqlnonmonetarytype.dtable.Rows.Count; i = i + 1)
	{
		sqlnonmonetarytype.GetData(i);
		ctlExpense.Add(sqlnonmonetarytype.Description.Text, sqlnonmonetarytype.NonMonetaryTypeId.Data);
	}
}
public ExtDeskNet.ExtDesk_Form PreparePanel_Layout_Payroll(ExtDeskNet.ExtDesk_Form form)
{
	LayoutPayroll = new ExtDeskNet.ExtDesk_Layout(context as TrlCore.TrlCore_Context, form, PanelPayroll);
	if(context.global.AllowUpdate_Contribution == false) LayoutPayroll.DisplayOnly = true;
	LayoutPayroll.EventHandler_Activity = ActionActivity;

	LayoutPayroll.OpenSection();
	LayoutPayroll.OpenColumn(90);
	ctlCheckNumberPayRoll  = LayoutPayroll.CreateTextBox("Check Number", 70, sqlcontributionx.CheckNumber, true);
	LayoutPayroll.CloseColumn();
	LayoutPayroll.CloseSection();

	PanelPayroll.Height = LayoutPayroll.y;
	if(FormCardVoter.ReadOnlyFlag)     LayoutPayroll.DisplayOnly = true;
	if(LayoutPayroll.DisplayOnly)
	{
		ctlCheckNumberPayRoll.ReadOnly         = true;
	} 

	LayoutPayroll.Initializing    = false;

	return form;
}
/// <summary>
/// The transfer-in combo is filled by Make_TransferIn. ctlDepositDate here still refers to the
/// check panel's deposit box, built earlier.
/// </summary>
public ExtDeskNet.ExtDesk_Form PreparePanel_Layout_TransferIn(ExtDeskNet.ExtDesk_Form form)
{
	LayoutTransferIn = new ExtDeskNet.ExtDesk_Layout(context as TrlCore.TrlCore_Context, form, PanelTransferIn);
	if(context.global.AllowUpdate_Contribution == false) LayoutTransferIn.DisplayOnly = true;
	LayoutTransferIn.EventHandler_Activity = ActionActivity;

	LayoutTransferIn.OpenSection();
	LayoutTransferIn.OpenColumn(90);
	ctlTransferInId  = LayoutTransferIn.CreateComboBox("Transfer In", 250, 200, sqlcontributionx.TransferInId);
	Make_TransferIn();
	ctlDepositDate.ReadOnly=true;
	LayoutTransferIn.CloseColumn();

	LayoutTransferIn.OpenColumn(90);
	LayoutTransferIn.CloseColumn();
	LayoutTransferIn.CloseSection();

	PanelTransferIn.Height = LayoutTransferIn.y;
	if(FormCardVoter.ReadOnlyFlag)     LayoutTransferIn.DisplayOnly = true;
	if(LayoutTransferIn.DisplayOnly)
	{
		ctlTransferInId.ReadOnly        = true;
	} 

	LayoutTransferIn.Initializing    = false;

	return form;
}
/// <summary>
/// Adds "(none)" with id 0, then each lobbyist's full name keyed by VoterId, and selects "(none)";
/// it does nothing when the bundler combo was not created.
/// </summary>
public void PreparePanel_Lobbyist()
{
	if(ctlF3LBundler != null)
	{
		TrlCore.TrlCore_SqlTable_Lobbyist sqllobbyist = context.global.sqllobbyist;

		ctlF3LBundler.BeginUpdate();
		try
		{
	    ctlF3LBundler.Add("(none)", 0);
		for(int i = 0; i < sqllobbyist.dtable.Rows.Count; i = i + 1)
		{
			sqllobbyist.GetData(i);
			ctlF3LBundler.Add(sqllobbyist.sqlvoter.GetFullName(), sqllobbyist.VoterId.Data);
		}
		}
		finally
		{
		ctlF3LBundler.EndUpdate();
		}
		ctlF3LBundler.SelectedIndex = 0;
	}
}
/// <summary>
/// Builds the same kind of bundler list, with entries keyed by contact id.
/// </summary>
public void PreparePanel_VoterLobbyist()
{
	if(ctlF3LBundler != null)
	{
		ctlF3LBundler.BeginUpdate();
		try
		{
	    ctlF3LBundler.Add("(none)", 0);
		for(int i = 0; i < context.global.sqlvoterLobbyist.dtable.Rows.Count; i = i + 1)
		{
			sqlvoterlobbyist.GetData(i);
			ctlF3LBundler.Add(sqlvoterlobbyist.GetFullName(), sqlvoterlobbyist.ContactId.Data);
		}
		}
		finally
		{
		ctlF3LBundler.EndUpdate();
		}
		ctlF3LBundler.SelectedIndex = 0;
	}
}
/// <summary>
/// Must run before any other override, since every method here works through sqlcontributionx.
/// </summary>
public override void PrepareTable()
{
	sqlcontributionx = (TrlCore_SqlTable_Contribution) sqltable;
}
/// <summary>
/// Reloads the contribution rows of the current contact, sorted by date and then id, newest first
/// when that setting is on. It then clears InitialPositionSet so SetInitialPosition positions the
/// grid again.
/// </summary>
public void RefreshGrid()
{
	sqlcontributionx.SqlClear();
	sqlcontributionx.strWhere = "CL010595 = " + sqlvoter.ContactId.Data.ToString();
	if(context.global.ShowMostRecentDateFirst)
		sqlcontributionx.SetOrder(sqlcontributionx.ContributionDate, ExtCore_SortOrder.Descending, sqlcontributionx.ContributionId, ExtCore_SortOrder.Descending);
	else
		sqlcontributionx.SetOrder(sqlcontributionx.ContributionDate, sqlcontributionx.ContributionId);
	sqlcontributionx.SqlLoad(null);
	InitialPositionSet = false;

    if(!context.global.ShowMostRecentDateFirst)
    {
        PositionLastRow = true;
    }

    SetInitialPosition();
	Datagridunit.PrepareSummaryGrid_Size();
	Datagridunit.CaptionText = "Contribution";
}
/// <summary>
/// Selects the columns loaded for a contribution table: the grid and panel columns, the flags that
/// SetPanelEnableState and the Has* checks read, extra NaturalCare columns, and joined names from
/// the election, event, deposit and committee tables.
/// </summary>
public static void SelectColumns(TrlCore_Context context, TrlCore_SqlTable_Contribution sqlcontribution)
{
	sqlcontribution.SelectColumn(sqlcontribution.LineCommand);
	sqlcontribution.SelectColumn(sqlcontribution.Include);
	sqlcontribution.SelectColumn(sqlcontribution.AccountFecTypeId);
	sqlcontribution.SelectColumn(sqlcontribution.Amount);
	sqlcontribution.SelectColumn(sqlcontribution.AmountAfterRefunds);
	sqlcontribution.SelectColumn(sqlcontribution.AmountAppliedAgainstPledges);
	sqlcontribution.SelectColumn(sqlcontribution.BrowserInformation);
	sqlcontribution.SelectColumn(sqlcontribution.BatchCode);
	sqlcontribution.SelectColumn(sqlcontribution.CandidateXId);
	sqlcontribution.SelectColumn(sqlcontribution.CheckNumber);
	sqlcontribution.SelectColumn(sqlcontribution.CommitteeId);
	sqlcontribution.SelectColumn(sqlcontribution.ContributionDate);
	sqlcontribution.SelectColumn(sqlcontribution.ContributionId);
	sqlcontribution.SelectColumn(sqlcontribution.ContributionTypeId);
	sqlcontribution.SelectColumn(sqlcontribution.CreditCardExpiration);
	sqlcontribution.SelectColumn(sqlcontribution.CreditCardNumber);
	sqlcontribution.SelectColumn(sqlcontribution.CreditCardType);
	sqlcontribution.SelectColumn(sqlcontribution.CtrRedesignationDate);
	sqlcontribution.SelectColumn(sqlcontribution.CtrRefundDate);
	sqlcontribution.SelectColumn(sqlcontribution.DepositAccountId);
	sqlcontribution.SelectColumn(sqlcontribution.DepositDate);
	sqlcontribution.SelectColumn(sqlcontribution.Deposited);
	sqlcontribution.SelectColumn(sqlcontribution.DepositId);
	sqlcontribution.SelectColumn(sqlcontribution.EarmarkGoingOutFlag);
	sqlcontribution.SelectColumn(sqlcontribution.EarmarkGoingOutPassThroughFlag);
	sqlcontribution.SelectColumn(sqlcontribution.ElectionId);
	sqlcontribution.SelectColumn(sqlcontribution.EventId);
	sqlcontribution.SelectColumn(sqlcontribution.ExemptLegalServiceFlag);
	sqlcontribution.SelectColumn(sqlcontribution.ExportDate);
	sqlcontribution.SelectColumn(sqlcontribution.ExportFlag);
	sqlcontribution.SelectColumn(sqlcontribution.F3LBundleFlag);
	sqlcontribution.SelectColumn(sqlcontribution.FlagEarmarkIncoming);
	sqlcontribution.SelectColumn(sqlcontribution.F3LBundlerID_ContactId);
	sqlcontribution.SelectColumn(sqlcontribution.FECMemoFlag);
	sqlcontribution.SelectColumn(sqlcontribution.FECRecordNumber);
	sqlcontribution.SelectColumn(sqlcontribution.GatewayConfirmMessage);
	sqlcontribution.SelectColumn(sqlcontribution.GatewayCustomerRefInteger);
	sqlcontribution.SelectColumn(sqlcontribution.GatewayCustomerRefString);
	sqlcontribution.SelectColumn(sqlcontribution.GatewaySettlementDate);
	sqlcontribution.SelectColumn(sqlcontribution.GatewaySubscriptionIDString);
	sqlcontribution.SelectColumn(sqlcontribution.GatewayTransactionRefIntegerRETIRED);
	sqlcontribution.SelectColumn(sqlcontribution.GatewayTransactionRefString);
	sqlcontribution.SelectColumn(sqlcontribution.ForceItemization);
	sqlcontribution.SelectColumn(sqlcontribution.IncludeInDeposit);
	sqlcontribution.SelectColumn(sqlcontribution.InsufficientFundsFlag);
	sqlcontribution.SelectColumn(sqlcontribution.MarketNotionExtensionTotal);
	sqlcontribution.SelectColumn(sqlcontribution.MemoText);
	sqlcontribution.SelectColumn(sqlcontribution.MemorialTypeId);
	sqlcontribution.SelectColumn(sqlcontribution.NameOnCreditCard);
	sqlcontribution.SelectColumn(sqlcontribution.NonMonetaryDescription);
	sqlcontribution.SelectColumn(sqlcontribution.NonMonetaryItemQuantity);
	sqlcontribution.SelectColumn(sqlcontribution.NonMonetaryRelationId);
	sqlcontribution.SelectColumn(sqlcontribution.NonMonetaryTypeId);
	sqlcontribution.SelectColumn(sqlcontribution.OriginalLiabilityDate);
	sqlcontribution.SelectColumn(sqlcontribution.PartnerCtrId);
	sqlcontribution.SelectColumn(sqlcontribution.PartnerCtrPercentage);
	sqlcontribution.SelectColumn(sqlcontribution.PaymentMethodId);
	sqlcontribution.SelectColumn(sqlcontribution.PCRDate);
	sqlcontribution.SelectColumn(sqlcontribution.PCRNumber);
	sqlcontribution.SelectColumn(sqlcontribution.Reattributed);
	sqlcontribution.SelectColumn(sqlcontribution.ReattributedContribId);
	sqlcontribution.SelectColumn(sqlcontribution.Reattribution);
	sqlcontribution.SelectColumn(sqlcontribution.ReattributionContribId);
	sqlcontribution.SelectColumn(sqlcontribution.ReattributionDate);
	sqlcontribution.SelectColumn(sqlcontribution.RecurrenceTypeId);
	sqlcontribution.SelectColumn(sqlcontribution.RecurringNumberOfPayments);
	sqlcontribution.SelectColumn(sqlcontribution.Redesignated);
	sqlcontribution.SelectColumn(sqlcontribution.RedesignatedContribId);
	sqlcontribution.SelectColumn(sqlcontribution.Redesignation);
	sqlcontribution.SelectColumn(sqlcontribution.RedesignationContribId);
	sqlcontribution.SelectColumn(sqlcontribution.Refunded);
	sqlcontribution.SelectColumn(sqlcontribution.Reported);
	sqlcontribution.SelectColumn(sqlcontribution.ReturnedCheck);
	sqlcontribution.SelectColumn(sqlcontribution.ReturnedCheckContributionId);
	sqlcontribution.SelectColumn(sqlcontribution.ReturnedCheckTransactionId);
	sqlcontribution.SelectColumn(sqlcontribution.SupportOpposeFlag);
	sqlcontribution.SelectColumn(sqlcontribution.ThankYouLetterSent);

	sqlcontribution.SelectColumn(sqlcontribution.ThankYouPhoneCallCompleted);
	sqlcontribution.SelectColumn(sqlcontribution.TransferInId);
	sqlcontribution.SelectColumn(sqlcontribution.UserDecimal1);
	sqlcontribution.SelectColumn(sqlcontribution.ContactId);
	if(context.global.ApplMode == TrlCore_Enum.ApplMode.NaturalCare)
    {
        sqlcontribution.SelectColumn(sqlcontribution.MatchingContributionsExpected);
        sqlcontribution.SelectColumn(sqlcontribution.MatchingContributionsReceived);
		sqlcontribution.SelectColumn(sqlcontribution.AmountAllocatedToFunds);
        sqlcontribution.SelectColumn(sqlcontribution.sqlmemorialtype.Description);
        sqlcontribution.SelectColumn(sqlcontribution.MemorialPerson);
    }
	// GetPanelData writes into the joined election and committee name columns, so they must be
	// selected here.
	sqlcontribution.SelectColumn(sqlcontribution.sqlelection.ElectionName);
	sqlcontribution.SelectColumn(sqlcontribution.sqlevent.EventId);
	sqlcontribution.SelectColumn(sqlcontribution.sqlevent.EventName);
	sqlcontribution.SelectColumn(sqlcontribution.sqldeposit.DepositId);
	sqlcontribution.SelectColumn(sqlcontribution.sqldeposit.DepositDate);
	sqlcontribution.SelectColumn(sqlcontribution.sqlcommittee.CommitteeName);
}
/// <summary>
/// Maps the selected payment method to its child panel. The selected index plus one is the payment
/// method id, because the list was loaded skipping its first entry.
/// </summary>
public void SetByPaymentMethod()
{
	int paymentTypeId = ctlPaymentMethod.SelectedIndex + 1;

	switch(paymentTypeId)
	{
		case (int)TrlCore.TrlCore_Enum_PaymentMethod.Cash:
		{
			SetByPaymentMethod_Panel(PanelCash);
			break;
		}

		case (int)TrlCore.TrlCore_Enum_PaymentMethod.Check:
		{
			SetByPaymentMethod_Panel(PanelCheck);
			break;
		}

		case (int)TrlCore.TrlCore_Enum_PaymentMethod.CreditCard:
		{
			SetByPaymentMethod_Panel(PanelCredit);
			break;
		}

		// The non-monetary panel also copies the date received into the deposit date;
		// SetByPaymentMethod_Panel clears it again when another panel replaces this one.
		case (int)TrlCore.TrlCore_Enum_PaymentMethod.NonMonetary:
		{
			SetByPaymentMethod_Panel(PanelNonMonetary);

			sqlcontributionx.DepositDate.Data  = this.ctlDateReceived.Value;
			sqlcontributionx.SetData();
			break;
		}

		case (int)TrlCore.TrlCore_Enum_PaymentMethod.BillForgiven:
		{
			SetByPaymentMethod_Panel(PanelBillForgiven);
			break;
		}

		case (int)TrlCore.TrlCore_Enum_PaymentMethod.LoanForgiven:
		{
			SetByPaymentMethod_Panel(PanelLoanForgiven);
			break;
		}

		case (int)TrlCore.TrlCore_Enum_PaymentMethod.Housekeeping:
		{
			SetByPaymentMethod_Panel(PanelHousekeeping);
			break;
		}

		case (int)TrlCore.TrlCore_Enum_PaymentMethod.PayrollDeduction:
		{
			SetByPaymentMethod_Panel(PanelPayroll);
			break;
		}

		case (int)TrlCore.TrlCore_Enum_PaymentMethod.TransferIn:
		{
			SetByPaymentMethod_Panel(PanelTransferIn);
			break;
		}

		// PartyService changes no panel, so the previous child panel stays in place.
		case (int)TrlCore.TrlCore_Enum_PaymentMethod.PartyService:
		{
			break;
		}
		// Id 200 shows the cash panel.
		case 200:
		{
			SetByPaymentMethod_Panel(PanelCash);
			break;
		}
	}

    // The bundler combo is editable only when its flag is ticked and the contribution is not
    // deposited.
    if(ctlF3LBundlerFlag != null)
    {
        if(ctlF3LBundlerFlag.Checked)
        {
            ctlF3LBundler.ReadOnly = false;
            if (sqlcontributionx.Deposited.Data == true)
                ctlF3LBundler.ReadOnly = true;
        }
        else
            ctlF3LBundler.ReadOnly = true;
    }
}
/// <summary>
/// Swaps the child panel under the shared fields. It does nothing when the panel is already shown;
/// leaving the non-monetary panel clears the deposit date that panel had set.
/// </summary>
public void SetByPaymentMethod_Panel(ExtDeskNet.ExtDesk_Panel panel)
{
	if(PanelCurrent == panel) return;

	if(PanelNonMonetary == PanelCurrent)
	{
		sqlcontributionx.DepositDate.SetNull();
		sqlcontributionx.SetData();
	}

	if(PanelCurrent != null) PanelEdit.Controls.Remove(PanelCurrent);

	panel.Left    = 0;
	panel.Top     = ChildPanelTop;
	panel.Width   = PanelEdit.Width;
	// 12 pixels narrower than PanelEdit, so the panel fits inside its parent.
	panel.Width   -= 12;
	PanelEdit.Controls.Add(panel);
	PanelCurrent  = panel;

	TrlCore.TrlCore_Context ctx = context as TrlCore.TrlCore_Context;
	// Binds the new panel's controls to the current row, so the fields show the row's values as
	// soon as the panel appears.
	ExtDeskNet.ExtDesk_Layout.BindDisplayStatic(ctx, panel);
}
/// <summary>
/// Loads the current row into the controls between the base prolog and epilog. It caches the
/// refunded amount, ticks the outgoing earmark box when either outgoing earmark flag is set, and
/// picks the child panel.
/// </summary>
public override void SetPanelData()
{
	SetPanelData_Prolog();
	AmountRefunded  = sqlcontributionx.Refunded.Data;

	if(sqlcontributionx.EarmarkGoingOutFlag.Data == true || sqlcontributionx.EarmarkGoingOutPassThroughFlag.Data == true)
	{
		ctlEarmarkOutGoing.Checked = true;
	}
	else
	{
		ctlEarmarkOutGoing.Checked = false;
	}

	SetByPaymentMethod();

	SetPanelData_Epilog();
}
/// <summary>
/// Sets delete, tool buttons and field editing from the row's owner, flags, deposit state and
/// payment method. Later blocks override earlier ones, and a read-only card or missing update
/// rights lock everything at the end.
/// </summary>
public override void SetPanelEnableState()
{
	    // A row owned by a committee other than the logon one gets no actions, and it can be
	    // edited only when the logon committee's flag allows it; the method ends here for such
	    // rows.
	    if((sqlcontributionx.CommitteeId.Data != 0)
	        &&
	        (sqlcontributionx.CommitteeId.Data != context.global.sqlcommitteeLogon.CommitteeId.Data)
	        )
	    {
		    ctlToolDelete.Enabled = false;
        
		    ctlButtonRedesignation.Enabled   = false;
		    ctlButtonReattribution.Enabled   = false;
		    ctlButtonReturnedCheck.Enabled   = false;
		    ctlButtonPartnerCtr.Enabled      = false;

		    if(context.global.sqlcommitteeLogon.flgCanEditCommitteeContribs.Data == false)
				PanelEdit.DisableEditOperations();
		    return;
	    }

	    if((sqlcontributionx.Redesignation.Data             == true)  ||
		    (sqlcontributionx.Redesignated.Data                == true)  ||
		    (sqlcontributionx.Reattributed.Data                == true)  ||
		    (sqlcontributionx.Reattribution.Data               == true)  ||
		    (sqlcontributionx.ReturnedCheck.Data               == true))
	    {
		    // These flag blocks are not exclusive. For a row marked both Redesignation and
		    // ReturnedCheck, the ReturnedCheck block runs last: delete on, all buttons off and
		    // controls disabled.
		    if(sqlcontributionx.Redesignation.Data == true)
		    {
			    ctlToolDelete.Enabled              = false;

			    ctlButtonRedesignation.Enabled     = true;
			    ctlButtonReattribution.Enabled     = true;
			    ctlButtonReturnedCheck.Enabled     = true;
			    ctlButtonPartnerCtr.Enabled        = true;
			    EnableControls();
		    }

		    if(sqlcontributionx.Redesignated.Data == true)
		    {
			    ctlToolDelete.Enabled              = false;

			    ctlButtonRedesignation.Enabled     = false;
			    ctlButtonReattribution.Enabled     = false;
				ctlButtonReturnedCheck.Enabled     = false;

			    ctlButtonPartnerCtr.Enabled        = true;
			    DisableControls();
		    }

		    if(sqlcontributionx.Reattribution.Data == true)
		    {
			    ctlToolDelete.Enabled              = false;

	            ctlButtonRedesignation.Enabled     = true;
	            ctlButtonReattribution.Enabled     = true;
	            ctlButtonReturnedCheck.Enabled     = true;
			    ctlButtonPartnerCtr.Enabled        = true;
			    EnableControls();
		    }

		    if(sqlcontributionx.Reattributed.Data == true)
		    {
			    ctlToolDelete.Enabled              = false;
			    ctlButtonRedesignation.Enabled     = false;
			    ctlButtonReturnedCheck.Enabled     = false;
	            ctlButtonReattribution.Enabled     = false;
			    ctlButtonPartnerCtr.Enabled        = true;
				DisableControls();
		    }

		    if(sqlcontributionx.ReturnedCheck.Data == true)
		    {
			    ctlToolDelete.Enabled              = true;
			    ctlButtonRedesignation.Enabled     = false;
	            ctlButtonReattribution.Enabled     = false;
			    ctlButtonReturnedCheck.Enabled     = false;
			    ctlButtonPartnerCtr.Enabled        = false;
				DisableControls();
		    }
		    // Deposited rows end locked whatever the flag blocks enabled.
		    if(sqlcontributionx.Deposited.Data == true) DisableControls();
	    }
	    else
	    {
		    if(sqlcontributionx.Deposited.Data == true)
		    {
			    ctlToolDelete.Enabled              = false;

			    ctlButtonRedesignation.Enabled     = true;
			    ctlButtonReattribution.Enabled     = true;
			    ctlButtonReturnedCheck.Enabled     = true;
			    ctlButtonPartnerCtr.Enabled        = true;
			    DisableControls();
		    }
		    else
		    {
			    // Delete needs at least one active row.
			    if(sqlcontributionx.dtable.ActiveRowCount == 0) ctlToolDelete.Enabled = false; else ctlToolDelete.Enabled = true;

	            // The redesignation and reattribution buttons are enabled only after a fixed
	            // cutoff date; before it they keep their earlier state.
	            if(DateTime.Now > DateTime.Parse("12/18/2019"))
	            {
	                ctlButtonRedesignation.Enabled     = true;
	                ctlButtonReattribution.Enabled     = true;
	            }
			    ctlButtonReturnedCheck.Enabled     = false;
			    ctlButtonPartnerCtr.Enabled        = true;
			    EnableControls();

			    // A row with id 0 is locked and cannot be marked as thanked.
			    if(sqlcontributionx.ContributionId.Data == 0)
			    {
				    DisableControls();
				    ctlThankYouSent.Enabled = false;
			    }
		    }
	    }

        // PartyService rows are always locked, whatever the earlier blocks did.
        if(sqlcontributionx.PaymentMethodId.Data == (int)TrlCore.TrlCore_Enum_PaymentMethod.PartyService)
        {
			DisableControls();
            ctlToolDelete.Enabled              = false;
            ctlButtonRedesignation.Enabled     = false;
            ctlButtonReattribution.Enabled     = false;
            ctlButtonReturnedCheck.Enabled     = false;
            ctlButtonPartnerCtr.Enabled        = false;
            
        }
            
	    if(sqlcontributionx.EarmarkGoingOutFlag.Data == true || sqlcontributionx.EarmarkGoingOutPassThroughFlag.Data == true)
			ctlButtonEarmark.Enabled = true; else
			ctlButtonEarmark.Enabled = false;

	    // The child panel is reselected so its fields follow the state set above.
	    SetByPaymentMethod();  // set panel access rights too

	    // This final lockdown uses ctlCheckNumber without a null check, relying on the check panel
	    // always being built.
	    if((FormCardVoter.ReadOnlyFlag == true) || (context.global.AllowUpdate_Contribution == false))
	    {
		    ctlButtonPartnerCtr.Enabled     = false;
		    ctlButtonRedesignation.Enabled  = false;
		    ctlButtonReattribution.Enabled  = false;
		    ctlButtonReturnedCheck.Enabled  = false;

			ctlToolDelete.Enabled           = false;

            ctlDateReceived.ReadOnly        = true;
		    ctlCheckNumber.ReadOnly         = true;
		    ctlAmount.ReadOnly              = true;

		    if(ctlCheckNumberPayRoll != null) ctlCheckNumberPayRoll.ReadOnly  = true;

		    ctlThankYouSent.Enabled         = false;
	    }

}
/// <summary>
/// Supplies the contact and pledge tables. This must happen before panels are filled, rows deleted
/// or RefreshGrid runs, since those use sqlvoter and the pledge tables.
/// </summary>
public void SpecifyAdditionalTables(TrlCore_SqlTable_Voter sqlvoterParm, TrlCore_SqlTable_PledgeHeader sqlpledgeheaderParm, TrlCore_SqlTable_PledgeDetail sqlpledgedetailParm, TrlCore_SqlTable_PledgeContribution sqlpledgecontributionparm)
{
	sqlvoter = sqlvoterParm;
	sqlpledgeheader = sqlpledgeheaderParm;
	sqlpledgedetail = sqlpledgedetailParm;
    sqlpledgecontribution = sqlpledgecontributionparm;
}
public override void Trace_User()
{
}
/// <summary>
/// For each pledge link of the current contribution, it moves the linked amount from received back
/// to open on the pledge detail and clears its paid date. It then does the same on the header,
/// found through the detail's row tag, and deletes the link.
/// </summary>
public void UpdatePledges()
{
	TrlCore_SqlTable_PledgeContribution sqlpledgecontribution = this.sqlpledgecontribution;

	for(int i = 0; i < sqlpledgecontribution.dtable.Rows.Count; i = i + 1)
	{
		int resultsql = sqlpledgecontribution.GetData(i);
		if(resultsql != 0) continue;

		if(sqlpledgecontribution.ContributionId.Data != sqlcontributionx.ContributionId.Data) continue;

		sqlpledgedetail.FindRow(sqlpledgecontribution.PledgeDetailId.Data);
		if(sqlpledgedetail.drow == null) throw new ExtCore_Exception();

		sqlpledgedetail.AmountReceived.Data -= sqlpledgecontribution.Amount.Data;
		sqlpledgedetail.AmountOpen.Data     += sqlpledgecontribution.Amount.Data;
		sqlpledgedetail.DatePaid.NullValue   = true;
		sqlpledgedetail.SetData();

		DataRow rowpledgedetail = (DataRow) sqlpledgedetail.GetDataRowTag();

		sqlpledgeheader.GetData(rowpledgedetail);
		// The header reached through the detail's row tag must be the one the link names; any
		// mismatch throws.
		if(sqlpledgeheader.PledgeHeaderId.Data != sqlpledgecontribution.PledgeHeaderId.Data) throw new ExtCore_Exception();

		sqlpledgeheader.AmountReceived.Data -= sqlpledgecontribution.Amount.Data;
		sqlpledgeheader.AmountOpen.Data     += sqlpledgecontribution.Amount.Data;
		sqlpledgeheader.SetData();

		sqlpledgecontribution.DeleteCurrentDataRow();
	}
}
/// <summary>
/// Like CreateRow_Before, but only for rows actually modified. It may add a contact-event link for
/// the row's event in the same transaction connection.
/// </summary>
public override void UpdateRow_Before(ExtCore_SqlConn sqlconn, int intOwnerKey)
{
    if((sqlcontributionx.drow.RowState != DataRowState.Modified))
        return;

    if(sqlcontributionx.EventId.Data == 0)
        return;

    TrlCore.TrlCore_SqlTable_EventVoter eventvoter = new TrlCore.TrlCore_SqlTable_EventVoter(context);
    eventvoter.SelectColumn(eventvoter.ResponseTypeId);
    eventvoter.SelectColumn(eventvoter.DateCreated);
    eventvoter.SelectColumn(eventvoter.EventId);
    eventvoter.SelectColumn(eventvoter.ParticipantRoleType);
    eventvoter.SelectColumn(eventvoter.VoterEventId);
    eventvoter.SelectColumn(eventvoter.VoterId);
    eventvoter.Conditional = true;
    int rstatus = eventvoter.Read_ByVoterIdEventId(sqlconn, sqlcontributionx.ContactId.Data, sqlcontributionx.EventId.Data);

    if(rstatus == 0)
        return;

    eventvoter.VoterId.Data           = sqlcontributionx.ContactId.Data;
    eventvoter.EventId.Data           = sqlcontributionx.EventId.Data;
    eventvoter.ResponseTypeId.Data    = (int) TrlCore.TrlCore_Enum_ResponseType.None;
    eventvoter.ParticipantRoleType.Data = (int) TrlCore.TrlCore_Enum_EventParticipantType.Other;
    eventvoter.DateCreated.Data       = DateTime.Now;
    eventvoter.SqlInsert(sqlconn);
}
/// <summary>
/// Returns 1 and shows a message when a row is loaded, the committee combo exists and nothing is
/// selected in it; it returns 0 in every other case.
/// </summary>
public override int Validate()
{
    if(CurrentDataRow != null)
    if(ctlCommittee != null)
    {
        if(ctlCommittee.SelectedIndex == -1)
        {
            ExtDesk_Util.DisplayError("Please select a committee for the contribution record.");
            return 1;
        }
    }
    return 0;
}
} // End of class TrlDesk_GridPanel_Contribution
} // End of namespace TrlDeskNet
