/*
 * Shows precincts in a grid with an include checkbox and totals for the address and contact
 * counts. Prepare creates the precinct table once, formats the grid from it, binds its data table,
 * sets a counted caption and hooks handlers. ActionRefresh reloads the rows through a modal loader
 * and then refreshes the row sizes, the totals and the caption.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet {
public class TrlDesk_DataGridUnit_Precinct_CreateUserRole : TrlDesk_DataGridUnit {

#region Properties

public int WardId { get; set; }
public string Ward { get; set; }
/// <summary>
/// This stays null until Prepare_CreateTable assigns it, so ActionRefresh needs Prepare to have run
/// first.
/// </summary>
public TrlCore_SqlTable_Precinct sqlprecinct { get; set; }

#endregion // Properties

public TrlDesk_DataGridUnit_Precinct_CreateUserRole(
	TrlCore_Context context) :
	base(context) {

	// Debug is only ever switched on here, never off. Export follows the global setting.
	if (context.global.Developer) Debug = true;
	AllowExport = context.global.AllowExport;

	ShowNewButton = false;
	ShowToolStrip = false;
	ShowRefreshButton = true;
	ShowSortFilterFormatButtons = false;
	ShowIncludeColumn = true;
	AllowFormatSave = false;
	AllowFormatDefault = false;
	ShowSummary = true;

	MultiSelect = true;

	PrepareBase();
	}

//##################################################

public override void ActionRefresh() {
	// The rows are cleared before the loader fills the table again. The loader's resources are
	// freed only after its modal dialog closes.
	sqlprecinct.SqlClear();
	TrlDesk_Compact_LoadPrecincts loader = new TrlDesk_Compact_LoadPrecincts(context, this) { sqlprecinct = sqlprecinct };
	loader.LaunchAsModalDialog();
	loader.FreeResources();
	// The virtual columns, row sizes, totals and caption are updated only after the new rows are
	// loaded.
	sqlprecinct.UpdateVirtualColumns();
	SetAutoSizeRowsAsAppropriate();
	PrepareSummaryGrid_Refresh();
	SetCaptionWithCount("Precincts");
	}

//##################################################

public void Prepare() {
	Prepare_CreateTable();
	Prepare_Format(sqlprecinct);
	// Binding happens after Prepare_Format, and both use the table that Prepare_CreateTable just
	// created.
	datatable = sqlprecinct.dtable;
	SetCaptionWithCount("Precincts");
	PrepareHandlers();
	}

//##################################################

public override ExtCore_SqlTable Prepare_CreateTable() {
	// A second call throws instead of replacing the table, so each unit gets exactly one precinct
	// table.
	if (sqlprecinct != null) throw new ExtCore_Exception("redundant Prepare Table request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_DataGridUnit\\TrlDesk_DataGridUnit_Precinct_CreateUserRole.CS", "Prepare_CreateTable", 73);
	sqlprecinct = new TrlCore_SqlTable_Precinct(context) { };
	sqlprecinct.SetOwner(panelformOwner);
	// Rows are ordered by name, with the ID as tie-breaker.
	sqlprecinct.SetOrder(sqlprecinct.PrecinctName, sqlprecinct.PrecinctId);
	return sqlprecinct;
	}

//##################################################

public override void Prepare_SystemFormat() {
	WordWrapSetting = true;
	DeleteAllColumns();
	CreateIncludeColumn();
	CreateLinkColumn(sqlprecinct.PrecinctId, "Precinct ID", 50);
	CreateLinkColumn(sqlprecinct.PrecinctName, "Precinct Name", 160, true);
	CreateLinkColumn(sqlprecinct.PrecinctCode, "Precinct Code", 80, true);
	CreateTextBoxColumn_Format0(sqlprecinct.UseCount, "Address Count", 70);
	ActivateSummary_Total();
	// The label of this column comes from the global voter title plus " Count".
	CreateTextBoxColumn_Format0(sqlprecinct.ContactCount, context.global.VoterTitle + " Count", 70);
	ActivateSummary_Total();
	CreateCheckBoxColumn(sqlprecinct.PollWatchEnabled, "Poll Watch Enabled", 80);
	CreateTextBoxColumn(sqlprecinct.PollLocation, "Poll Location", 120, true);
	CreateTextBoxColumn(sqlprecinct.PollAddress, "Poll Address", 280, true);
	MinimumColumnHeadersHeight = 50;
	}

//##################################################

public override void Prepare_SystemSelect() {
	// The same nine fields that the format creates columns for are selected here, including
	// Include.
	sqlprecinct.SelectColumn(sqlprecinct.Include);
	sqlprecinct.SelectColumn(sqlprecinct.PrecinctId);
	sqlprecinct.SelectColumn(sqlprecinct.PrecinctCode);
	sqlprecinct.SelectColumn(sqlprecinct.PrecinctName);
	sqlprecinct.SelectColumn(sqlprecinct.UseCount);
	sqlprecinct.SelectColumn(sqlprecinct.ContactCount);
	sqlprecinct.SelectColumn(sqlprecinct.PollWatchEnabled);
	sqlprecinct.SelectColumn(sqlprecinct.PollLocation);
	sqlprecinct.SelectColumn(sqlprecinct.PollAddress);
	}

//##################################################

public void SetTitle() {
	SetCaptionText("Precincts [" + sqltable.dataview.Count.ToString() + " records found]");
	}

//##################################################

}
} // end TrlDeskNet
