using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using FecDisclosure;
using TrlCore;

namespace TrlDeskNet {
/// <summary>
/// Grid of itemized Schedule B disbursements, one row per record, with totals on the two amount
/// columns and export allowed.
/// </summary>
public class TrlDesk_DataGridUnit_Fec_ScheduleB : TrlDesk_DataGridUnit {

#region Properties

/// <summary>
/// Source table for the grid; it must be set before PrepareGrid, which reads its columns and binds
/// to it.
/// </summary>
public TrlCore_SqlTable_FEC_ScheduleB SqlScheduleB { get; set; }

#endregion // Properties

public TrlDesk_DataGridUnit_Fec_ScheduleB(
	TrlCore_Context context, TrlCore_SqlTable_FEC_ScheduleB sqlScheduleB) :
	base(context)	{
	
	SqlScheduleB = sqlScheduleB;

	AllowExport = true;
	AllowFormatSave = false;

	ShowToolStrip = true;

	ShowIncludeColumn = true;
	ShowSummary = true;

	ShowSortFilterFormatButtons = false;
	
	MultiSelect = true;

	// PrepareBase runs last so that it sees every flag set above.
	PrepareBase();
	}

//##################################################

public void PrepareGrid() {
	PrepareTable();
	// Headers are fixed at 80 pixels because the long "[Col=n]" captions need several wrapped
	// lines, and DisableResizing keeps the user from shrinking them.
	datagridview.ColumnHeadersHeight = 80;
	datagridview.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

	// The minimum and maximum are pinned to the same 80 so that any later header autosize keeps
	// the height set above.
	MinimumColumnHeadersHeight = 80;
	MaximumColumnHeadersHeight = 80;

	// Binding has to come before SetTitle, which counts rows through sqltable.dataview.
	SetDataSource(SqlScheduleB);
	SetTitle();
	
	// Columns are cleared first so that calling PrepareGrid again rebuilds the layout instead of
	// adding a second set.
	DeleteAllColumns();
	
	CreateIncludeColumn();
	// The two unnumbered columns are local keys; the "[Col=n]" labels follow the field order of
	// the filing record.
	CreateTextBoxColumn(SqlScheduleB.SB_Identity, "ID", 30); // Sch B ID
	CreateTextBoxColumn(SqlScheduleB.SB_RptId, "Rpt ID", 30); // Rpt ID
	CreateTextBoxColumn(SqlScheduleB.FormType, "Form Type [Col=1]", 50); // F3 form type
	CreateTextBoxColumn(SqlScheduleB.FecCommitteeId, "FEC Committee ID [Col=2]", 50); // F3 FEC ID
	CreateTextBoxColumn(SqlScheduleB.TranId, "Tran ID [Col=3]", 90); // Tran ID
	// Freeze acts on the columns created so far, so the include box, IDs, form type, committee ID
	// and Tran ID stay visible while scrolling.
	Freeze();
	CreateTextBoxColumn(SqlScheduleB.BackRefTranId, "Back Tran ID [Col=4]", 80); // Back Tran ID
	CreateTextBoxColumn(SqlScheduleB.BackRefScheduleName, "Back Ref Schedule Name [Col=5]", 50); // Back Ref Sch Name
	CreateTextBoxColumn(SqlScheduleB.EntityType, "Entity Type [Col=6]", 50); // Entity Type
	CreateTextBoxColumn(SqlScheduleB.PayeeCompanyName, "Payee Org Name [Col=7]", 100); // Pay Pol Org Name
	CreateTextBoxColumn(SqlScheduleB.PayeeLastName, "Payee Last Name [Col=8]", 80); // Pay Last Name
	CreateTextBoxColumn(SqlScheduleB.PayeeFirstName, "Payee First Name [Col=9]", 80); // Pay First Name
	CreateTextBoxColumn(SqlScheduleB.PayeeMiddleName, "Payee Middle Name [Col=10]", 50); // Pay Middle Name
	CreateTextBoxColumn(SqlScheduleB.PayeePrefix, "Payee Prefix [Col=11]", 50); // Pay Prefix
	CreateTextBoxColumn(SqlScheduleB.PayeeSuffix, "Payee Suffix [Col=12]", 50); // Pay Suffix
	CreateTextBoxColumn(SqlScheduleB.PayeeStreet, "Payee Street 1 [Col=13]", 120); // Pay Street 1
	CreateTextBoxColumn(SqlScheduleB.PayeeStreet2, "Payee Street 2 [Col=14]", 50); // Pay Street 2
	CreateTextBoxColumn(SqlScheduleB.PayeeCity, "Payee City [Col=15]", 80); // Pay City
	CreateTextBoxColumn(SqlScheduleB.PayeeState, "Payee State [Col=16]", 50); // Pay State
	CreateTextBoxColumn(SqlScheduleB.PayeeZipCode, "Payee Zip Code [Col=17]", 70); // Pay Zip Code
	CreateTextBoxColumn(SqlScheduleB.ElectionCode, "Election Code [Col=18]", 80); // Elect Code
	CreateTextBoxColumn(SqlScheduleB.ElectionOtherDescription, "Election Other Description [Col=19]", 80); // Elect desc
	CreateTextBoxColumn(SqlScheduleB.ExpenditureDate, "Expenditure Date [Col=20]", 60); // Tran Date
	CreateTextBoxColumn_Format2(SqlScheduleB.ExpenditureAmount, "Expenditure Amount [Col=21]", 80); // Tran Amount
	// ActivateSummary_Total applies to the column just created, so it must come right after each
	// amount column.
	ActivateSummary_Total();	
	CreateTextBoxColumn_Format2(SqlScheduleB.SemiAnnualRefundedBundledAmount, "Semi-Annual Refunded Bundled Amount [Col=22]", 80); // Semi-annual refunded bundled amount
	ActivateSummary_Total();
	CreateTextBoxColumn(SqlScheduleB.ExpenditurePurpose, "Expenditure Purpose Description [Col=23]", 80); // Purpose description
	CreateTextBoxColumn(SqlScheduleB.CategoryCode, "Category Code [Col=24]", 50); // Category code
	CreateTextBoxColumn(SqlScheduleB.BeneficiaryCommitteeFecId, "Benificiary Committee FEC ID [Col=25]", 50); // Ben Cmte FEC Id
	CreateTextBoxColumn(SqlScheduleB.BeneficiaryCommitteeName, "Benificiary Committee Name [Col=26]", 80); // Ben Cmte Name
	CreateTextBoxColumn(SqlScheduleB.BeneficiaryCandidateFecId, "Benificiary Candidate FEC ID [Col=27]", 50); // Ben Cand FEC ID
	CreateTextBoxColumn(SqlScheduleB.BeneficiaryCandidateLastName, "Benificiary Candidate Last Name [Col=28]", 80); // Ben Cand Last Name
	CreateTextBoxColumn(SqlScheduleB.BeneficiaryCandidateFirstName, "Benificiary Candidate First Name [Col=29]", 80); // Ben Cand First Name
	CreateTextBoxColumn(SqlScheduleB.BeneficiaryCandidateMiddleName, "Benificiary Candidate Middle Name [Col=30]", 50); // Ben Cand Middle Name
	CreateTextBoxColumn(SqlScheduleB.BeneficiaryCandidatePrefix, "Benificiary Candidate Prefix [Col=31]", 50); // Ben Cand Prefix
	CreateTextBoxColumn(SqlScheduleB.BeneficiaryCandidateSuffix, "Benificiary Candidate Suffix [Col=32]", 50); // Ben Cand Suffix
	CreateTextBoxColumn(SqlScheduleB.BeneficiaryCandidateOffice, "Benificiary Candidate Office [Col=33]", 50); // Ben Cand Office
	CreateTextBoxColumn(SqlScheduleB.BeneficiaryCandidateState, "Benificiary Candidate State [Col=34]", 50); // Ben Cand State
	CreateTextBoxColumn(SqlScheduleB.BeneficiaryCandidateDistrict, "Benificiary Candidate District [Col=35]", 50); // Ben Cand Dist
	CreateTextBoxColumn(SqlScheduleB.ConduitName, "Conduit Name [Col=36]", 80); // Conduit Name
	CreateTextBoxColumn(SqlScheduleB.ConduitStreet, "Conduit Street 1 [Col=37]", 120); // Conduit Street 1
	CreateTextBoxColumn(SqlScheduleB.ConduitStreet2, "Conduit Street 2 [Col=38]", 50); // Conduit Street 2
	CreateTextBoxColumn(SqlScheduleB.ConduitCity, "Conduit City [Col=39]", 80); // Conduit City
	CreateTextBoxColumn(SqlScheduleB.ConduitState, "Conduit State [Col=40]", 50); // Conduit State
	CreateTextBoxColumn(SqlScheduleB.ConduitZipCode, "Conduit Zip Code [Col=41]", 70); // Conduit Zip Code
	CreateTextBoxColumn(SqlScheduleB.MemoCode, "Memo Code [Col=42]", 50); // Memo Code
	CreateTextBoxColumn(SqlScheduleB.MemoText, "Memo Text/ Description [Col=43]", 120); // Memo Text
	CreateTextBoxColumn(SqlScheduleB.ReferenceToSIorSLSystemCode, "Reference to SI or SL System Code [Col=44]", 50); // SI/SL System Code

	// The summary grid is built after all the columns so that it picks up both total columns.
	PrepareSummaryGrid();
	PrepareHandlers();
	}

//##################################################
public override void PrepareTable() {
	}

//##################################################


public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip) {

	base.PrepareToolStrip(toolstrip);
	}

//##################################################

public void SetTitle() {
	// The count is read when this runs, so the caption is not updated when rows change afterwards.
	SetCaptionText("Schedule B - Itemized Disbursements [" + sqltable.dataview.Count.ToString() + " records found]");
	}
}
}
