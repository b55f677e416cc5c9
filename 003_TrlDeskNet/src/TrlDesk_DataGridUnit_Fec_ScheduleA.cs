/*
 * Shows an FEC Schedule A table (itemized receipts) in a grid whose columns are built in a fixed
 * order. The constructor stores the table and sets grid options. PrepareGrid must then be called
 * to bind the data, set the caption and create one text column per field. The two amount columns
 * get summary totals.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using FecDisclosure;
using TrlCore;

namespace TrlDeskNet {
/// <summary>
/// A caller creates this unit with a ready table, then calls PrepareGrid once to build its columns.
/// </summary>
public class TrlDesk_DataGridUnit_Fec_ScheduleA : TrlDesk_DataGridUnit {

#region Properties

public TrlCore_SqlTable_FEC_ScheduleA SqlScheduleA { get; set; }

#endregion // Properties

/// <summary>
/// PrepareBase runs last, after every display and export flag has been set. Columns are not built
/// here; PrepareGrid does that.
/// </summary>
public TrlDesk_DataGridUnit_Fec_ScheduleA(
	TrlCore_Context context, TrlCore_SqlTable_FEC_ScheduleA sqlScheduleA) :
	base(context)	{
	
	SqlScheduleA = sqlScheduleA;

	AllowExport = true;
	AllowFormatSave = false;

	ShowToolStrip = true;

	ShowIncludeColumn = true;
	ShowSummary = true;

	ShowSortFilterFormatButtons = false;
	
	MultiSelect = true;

	PrepareBase();
	}

//##################################################

public void PrepareGrid() {
	// The header height is locked at 80 and the minimum and maximum are both 80, so the tall
	// multi-word labels keep a fixed height.
	datagridview.ColumnHeadersHeight = 80;
	datagridview.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

	MinimumColumnHeadersHeight = 80;
	MaximumColumnHeadersHeight = 80;

	PrepareTable();
	// PrepareGrid reads many fields of SqlScheduleA, so a null table passed to the constructor
	// ends in a NullReferenceException here or below.
	SetDataSource(SqlScheduleA);
	// The caption holds a record count taken at this call, so SetTitle must be called again to
	// show a new count.
	SetTitle();
	
	// Any existing columns are cleared first so that calling PrepareGrid again does not add a
	// second set.
	DeleteAllColumns();
	
	CreateIncludeColumn();
	// ID and Rpt ID carry no [Col=n] tag. The tagged columns that follow run in order from Col=1
	// to Col=45.
	CreateTextBoxColumn(SqlScheduleA.SAIdentity, "ID", 30);
	CreateTextBoxColumn(SqlScheduleA.SARptId, "Rpt ID", 30);
	CreateTextBoxColumn(SqlScheduleA.FormType, "Form Type [Col=1]", 50);
	CreateTextBoxColumn(SqlScheduleA.FecNumber, "Fec Cmte Id [Col=2]", 50);
	CreateTextBoxColumn(SqlScheduleA.TransactionId, "Tran Id [Col=3]", 80);
	// Freeze runs once, after the include column and the first five data columns, ID through Tran
	// Id, have been created.
	Freeze();
	CreateTextBoxColumn(SqlScheduleA.BackReferenceTransactionId, "Back Ref Tran Id [Col=4]", 50);
	CreateTextBoxColumn(SqlScheduleA.BackReferenceScheduleName, "Back Ref Sched Name [Col=5]", 50);
	CreateTextBoxColumn(SqlScheduleA.EntityType, "Entity Type [Col=6]", 50);
	CreateTextBoxColumn(SqlScheduleA.OrganizationName, "Company Name [Col=7]", 100);
	CreateTextBoxColumn(SqlScheduleA.LastName, "Last Name [Col=8]", 80);
	CreateTextBoxColumn(SqlScheduleA.FirstName, "First Name [Col=9]", 80);
	CreateTextBoxColumn(SqlScheduleA.MiddleName, "Middle Name [Col=10]", 50);
	CreateTextBoxColumn(SqlScheduleA.Title, "Prefix [Col=11]", 40);
	CreateTextBoxColumn(SqlScheduleA.Suffix, "Suffix [Col=12]", 40);
	CreateTextBoxColumn(SqlScheduleA.Street, "Street 1 [Col=13]", 120);
	CreateTextBoxColumn(SqlScheduleA.Street2, "Street 2 [Col=14]", 50);
	CreateTextBoxColumn(SqlScheduleA.City, "City [Col=15]", 80);
	CreateTextBoxColumn(SqlScheduleA.State, "State [Col=16]", 50);
	CreateTextBoxColumn(SqlScheduleA.ZipCode, "Zip [Col=17]", 70);
	CreateTextBoxColumn(SqlScheduleA.ElectionCode,"Item Elect Cd [Col=18]", 50);
	CreateTextBoxColumn(SqlScheduleA.ElectionName, "Item Elect Other [Col=19]", 50);
	CreateTextBoxColumn(SqlScheduleA.ContributionDate, "Date Received [Col=20]", 60);
	// CreateTextBoxColumn_Format2 is used only for Amount and AggregateAmount. Each call is
	// followed directly by ActivateSummary_Total.
	CreateTextBoxColumn_Format2(SqlScheduleA.Amount, "Amount Received [Col=21]", 80);
	ActivateSummary_Total();
	CreateTextBoxColumn_Format2(SqlScheduleA.AggregateAmount, "Amount Received [Year/Cycle]-To-Date [Col=22]", 80);
	ActivateSummary_Total();
	CreateTextBoxColumn(SqlScheduleA.TransactionDescription, "Contribution Purpose Description [Col=23]", 50);
	CreateTextBoxColumn(SqlScheduleA.Employer, "Employer [Col=24]", 80);
	CreateTextBoxColumn(SqlScheduleA.Occupation, "Occupation [Col=25]", 80);
	CreateTextBoxColumn(SqlScheduleA.CandidateCommitteeFilerId, "Donor Committee Fec ID [Col=26]", 50);
	CreateTextBoxColumn(SqlScheduleA.CandidateCommitteeName, "Donor Committee Fec Name [Col=27]", 80);
	CreateTextBoxColumn(SqlScheduleA.CandidateFilerId, "Donor Candidate Fec ID [Col=28]", 50);
	CreateTextBoxColumn(SqlScheduleA.CandidateLastName, "Donor Candidate Last Name [Col=29]", 80);
	CreateTextBoxColumn(SqlScheduleA.CandidateFirstName, "Donor Candidate First Name [Col=30]", 80);
	CreateTextBoxColumn(SqlScheduleA.CandidateMiddleName, "Donor Candidate Middle Name [Col=31]", 50);
	CreateTextBoxColumn(SqlScheduleA.CandidateTitle, "Donor Candidate Prefix [Col=32]", 50);
	CreateTextBoxColumn(SqlScheduleA.CandidateSuffix, "Donor Candidate Suffix [Col=33]", 50);
	CreateTextBoxColumn(SqlScheduleA.CandidateOffice, "Candidate Office [Col=34]", 50);
	CreateTextBoxColumn(SqlScheduleA.CandidateOfficeState, "Candidate State [Col=35]", 50);
	CreateTextBoxColumn(SqlScheduleA.CandidateOfficeDistrict, "Candidate District [Col=36]", 50);
	CreateTextBoxColumn(SqlScheduleA.ConduitName, "Conduit Name [Col=37]", 80);
	CreateTextBoxColumn(SqlScheduleA.ConduitStreet, "Conduit Street 1 [Col=38]", 120);
	CreateTextBoxColumn(SqlScheduleA.ConduitStreet2, "Conduit Street 2 [Col=39]", 50);
	CreateTextBoxColumn(SqlScheduleA.ConduitCity, "Conduit City [Col=40]", 80);
	CreateTextBoxColumn(SqlScheduleA.ConduitState, "Conduit State [Col=41]", 50);
	CreateTextBoxColumn(SqlScheduleA.ConduitZipCode, "Conduit Zip [Col=42]", 70);
	CreateTextBoxColumn(SqlScheduleA.MemoCode, "Memo Code [Col=43]", 50);
	CreateTextBoxColumn(SqlScheduleA.MemoText, "Memo Text [Col=44]", 100);
	CreateTextBoxColumn(SqlScheduleA.ReferenceToSIorSLSystemCode, "Ref to SI or SL system Code [Col=45]", 50);

	// The summary grid and the handlers are prepared only after all columns exist.
	PrepareSummaryGrid();
	PrepareHandlers();
	}

//##################################################

public override void PrepareTable() {
	}

//##################################################

public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip) {

	// This adds nothing to the base tool strip.
	base.PrepareToolStrip(toolstrip);
	}

//##################################################

public void SetTitle() {
	SetCaptionText("Schedule A - Itemized Receipts [" + sqltable.dataview.Count.ToString() + " records found]");
	}
}
}
