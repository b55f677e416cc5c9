/*
 * Provides the print, refresh, bulk-update and right-click actions of the voter list panel, all
 * working on the shared sqlvoter table and the grid that shows it. ActionPrint asks for a report
 * type, records a comment transaction, then passes the list to a report chosen by its id;
 * ActionPrintPreview wraps it by toggling the container's preview flag. ActionRefresh turns the
 * panel's filter and include options into sqlvoter settings, rebuilds the SQL and loads the grid
 * on the locked primary connection. ContextMenu_Part1 loads the clicked row so ContextMenu_Part2
 * can build per-record menu items, some of which open a new list pre-filled from that row.
 */
namespace TrlDeskNet;
using System;
using System.Drawing;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Threading.Tasks;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using TrlDeskNet;

public partial class TrlDesk_List_Voter : TrlDesk_Panel_List
	{
	/// <summary>
	/// Stops with an error when no rows are loaded, otherwise asks for a report type in a modal
	/// dialog. Printing starts only after the choice is confirmed and a comment transaction
	/// describing it succeeds; the selected id then picks the report.
	/// </summary>
	public override void ActionPrint()
	 {
	 int type;
	 string s;

	 TrlDesk_Compact_ReportType_VoterReport compacreporttype;

	 // The check uses the loaded DataTable's row count, while the description built below reports
	 // ViewRowCount.
	 if (sqlvoter.dtable.Rows.Count == 0)
		{
		TrlCore_Util.DisplayEmptyVoterListError(context);
		}
	else
		{
		compacreporttype = new TrlDesk_Compact_ReportType_VoterReport(context, formContainer);
		compacreporttype.LaunchAsModalDialog();

		// The finally frees the dialog on every path, including the early return when the dialog
		// ends with anything but OK.
		try
			 {
			 if (compacreporttype.DialogResult != DialogResult.OK) return;

			 // The id of the selected list box entry is the value the switch below dispatches on.
			 type = compacreporttype.ctlListBox.GetId();
			 s = context.global.VoterTitle + " Print -" + compacreporttype.ctlListBox.Text + "/nRecords:" + sqlvoter.ViewRowCount.ToString();
			 }
		finally
			 {
			 compacreporttype.FreeResources();
			 }

	// Printing goes ahead only when the comment transaction holding the description returns
	// SqlResult.OK; any other result ends the action with nothing printed.
	if (CreateCommentTransaction(s) != SqlResult.OK) return;

	switch (type)
		 {
		 // This id hands printing back to the base list panel.
		 case 8898:
			 base.ActionPrint();
			 break;

		 case 6944:
			 TrlDesk_Print_VoterFundraiseList print_voterfundraiselist;

			 // Reports built this way get this list's sqlvoter, the container form as parent and
			 // the container's current preview flag, which ActionPrintPreview sets to true for the
			 // length of the call.
			 print_voterfundraiselist = new TrlDesk_Print_VoterFundraiseList(context);
			 print_voterfundraiselist.sqlvoter = this.sqlvoter;
			 print_voterfundraiselist.formParent = this.formContainer;
			 print_voterfundraiselist.PreviewBeforePrinting = this.formContainer.PreviewBeforePrinting;
			 print_voterfundraiselist.Launch();
			 break;

		 case 44957:
			 // This case and the next launch the same label print and differ only in the boolean
			 // passed.
			 TrlDesk_PrintDoc_Labels_Voter_Avery5160.Launch(this, new EventArgs(), false);
			 break;

		 case 44956:
			 TrlDesk_PrintDoc_Labels_Voter_Avery5160.Launch(this, new EventArgs(), true);
			 break;

		 case 12573:
			 TrlDesk_PrintDoc_Labels_Combine_Avery5160.Launch(context, this);
			 break;

		case 14099:
			 TrlDesk_PrintDoc_Labels_UseHousehold_Avery5160.Launch(context, this);
			 break;

		 case 15050:
			 TrlDesk_PrintDoc_Labels_NameBadge_Avery5392.Launch(this, new EventArgs(), false);
			 break;

		 case 15086:
			 TrlDesk_PrintDoc_Labels_NBadgeNoEmp_Avery5392.Launch(this, new EventArgs(), false, true);
			 break;

		 case 7125:
			 TrlDesk_Print_VoterList print_voterlist;

			 print_voterlist = new TrlDesk_Print_VoterList(context);
			 print_voterlist.formParent = this.formContainer;
			 print_voterlist.sqlvoter = this.sqlvoter;
			 print_voterlist.PreviewBeforePrinting = this.formContainer.PreviewBeforePrinting;
			 print_voterlist.Launch();
			 break;

		 case 12580:
			 TrlDesk_PrintDoc_Voter_UserFields.Launch(this, new EventArgs());
			 break;

		 case 6501:
			 TrlDesk_Print_VoterList_Add_Volunteer print_voterlist_add_volunteer;

			 print_voterlist_add_volunteer = new TrlDesk_Print_VoterList_Add_Volunteer(context);
			 print_voterlist_add_volunteer.formParent = this.formContainer;
			 print_voterlist_add_volunteer.sqlvoter = this.sqlvoter;
			 print_voterlist_add_volunteer.PreviewBeforePrinting = this.formContainer.PreviewBeforePrinting;
			 print_voterlist_add_volunteer.Launch();
			 break;

		 case 2070:
			 TrlDesk_PrintDoc_Volunteer.Launch(this, new EventArgs());
			 break;

		 case 14148:
			 TrlDesk_PrintDoc_WalkList_LogNotes.Launch(this, new EventArgs());
			 break;

		 case 13067:
			 TrlDesk_PrintDoc_WalkList_Simple.Launch(this, new EventArgs());
			 break;

		 case 14164:
			 TrlDesk_PrintDoc_WalkList_CA.Launch(this, new EventArgs());
			 break;

		 case 13082:
			 TrlDesk_PrintDoc_WalkList_Simple5Check.Launch(this, new EventArgs());
			 break;

		 case 14200:
			 TrlDesk_PrintDoc_WalkList_Custom5Check.Launch(this, new EventArgs());
			 break;

		 case 14118:
			 TrlDesk_PrintDoc_WalkList_Wide5Check.Launch(this, new EventArgs());
			 break;

		 case 14105:
			 TrlDesk_PrintDoc_WalkList_Attribute5Check.Launch(this, new EventArgs());
			 break;

		 case 14430:
			 TrlDesk_PrintDoc_WalkList_CustomOptions.Launch(this, new EventArgs());
			 break;

		 case 14121:
			 TrlDesk_PrintDoc_WalkList_WideAttribute5Check.Launch(this, new EventArgs());
			 break;

		 case 13624:
			 TrlDesk_PrintDoc_WalkList_6CheckLandscape.Launch(this, new EventArgs());
			 break;

		 case 14664:
			 TrlDesk_PrintDoc_WalkList_Formattable.Launch(this, new EventArgs());
			 break;

		 case 12712:
				TrlDesk_PrintDoc_WalkList_VoterHistory.Launch(this, new EventArgs());
			 break;

		 case 6434:
			 TrlDesk_Print_VoterWalkList_AddHousehold print_voterwalklist_addhousehold;

			 // This walk list gets sqlvoter through its constructor, and its WHERE clause is set
			 // to strWhereUsedForLoad, the clause the list was last loaded with, not the current
			 // strWhere.
			 print_voterwalklist_addhousehold = new TrlDesk_Print_VoterWalkList_AddHousehold(context, sqlvoter);
			 print_voterwalklist_addhousehold.sqlvoter.strWhere = sqlvoter.strWhereUsedForLoad;
			 print_voterwalklist_addhousehold.formParent = this.formContainer;
			 print_voterwalklist_addhousehold.PreviewBeforePrinting = this.formContainer.PreviewBeforePrinting;
			 print_voterwalklist_addhousehold.Launch();
			 break;

		 case 6204:
			 // The barcode print needs the home phone, email, occupation and employer columns.
			 // They are ensured inside one Open/Close bracket, and if the user cancels that step
			 // nothing is printed.
			 sqlvoter.EnsureDataPresentOpen();
			 sqlvoter.EnsureSelected(sqlvoter.PhoneHome);
			 sqlvoter.EnsureSelected(sqlvoter.EmailAddress);
			 sqlvoter.EnsureSelected(sqlvoter.Occupation);
			 sqlvoter.EnsureSelected(sqlvoter.Employer);
			 sqlvoter.EnsureDataPresentClose();
			 if (sqlvoter.EnsureDataPresentCancelled) break;

			 TrlDesk_PrintDoc_Barcode_Voter.Launch(this, new EventArgs());
			 break;

		 case 12863:
			 TrlDesk_PrintDoc_Barcode_WalkList.Launch(this, new EventArgs());
			 break;

		 default:
			 // An id not matched above is reported with its number, for example "report id =
			 // 1234".
			 ExtDesk_Util.DisplayError(this, "Unexpected report type selection, report id = " + type.ToString());
			 break;
		 }
		}
	}

/// <summary>
/// Sets the container flag that the print objects copy into PreviewBeforePrinting, runs the normal
/// print path, then clears the flag so a later plain print does not preview.
/// </summary>
public override void ActionPrintPreview()
	{
	formContainer.PreviewBeforePrinting = true;

	ActionPrint();

	formContainer.PreviewBeforePrinting = false;
	}

public override void ActionRefresh()
	{
	ExtCore_SqlConn? sqlconn = null;

	// When hosted on a dashboard (set by GetDashboardInstance) the refresh is left wholly to the
	// base class, and the filter, include and summary steps below are skipped.
	if (DashboardHosting==true) {
		base.ActionRefresh();
		return;
		}

	GC.Collect();

	// ShowAll is false only when the included-only tool exists and is checked; it is true when the
	// tool is missing or unchecked.
	if (ctlToolIncludedOnly == null)
		{
		ShowAll = true;
		}
	else 
		{
		if (ctlToolIncludedOnly.Checked)
			ShowAll = false;
		else
			ShowAll = true;
		}

	// All four include flags are reset on every refresh so an option unticked since the last load
	// does not carry over. Each ticked box then sets both IncludeOther and its own flag.
	sqlvoter.IncludeOther = false;
	sqlvoter.IncludeOther_Household = false;
	sqlvoter.IncludeOther_Address = false;
	sqlvoter.IncludeOther_Relation = false;
	if (Compactincludeother != null)
		{
		if (Compactincludeother.ctlIncludeHousehold.Checked)
			{ sqlvoter.IncludeOther = true; sqlvoter.IncludeOther_Household = true; }

		if (Compactincludeother.ctlIncludeAddress.Checked)
			{ sqlvoter.IncludeOther = true; sqlvoter.IncludeOther_Address = true; }

		if (Compactincludeother.ctlIncludeRelation.Checked)
		 {
		 // With the relation option ticked but no relation type ticked, nothing is included and
		 // RelationTypeSQL keeps whatever value it already held.
		 if (Compactincludeother.ctlRelation.IfAllUnchecked())
			 { /* noting */ }
		 else
			 {
			 sqlvoter.RelationTypeSQL = Compactincludeother.ctlRelation.GetSql("CL043219");
			 sqlvoter.IncludeOther = true;
			 sqlvoter.IncludeOther_Relation = true;
			 }
		 }
		}

	try
		{

		// An invalid panel returns before any SQL is cleared, so the grid keeps its current data.
		if (!IsValid()) return;

		// The order matters: the SQL is cleared, the select list is rebuilt and checked against
		// the column descriptors, ORDER BY and WHERE are set, and only then is the primary
		// connection locked for the load.
		sqlvoter.SqlClear();
		sqlvoter.VerifyColumnsInSyncWithDescriptors();

		sqlvoter.ClearUsedInSQLWhereSetting();
		sqlvoter.SelectRebuild();
		sqlvoter.VerifyColumnsInSyncWithDescriptors();

		SetSqlOrder();
		SetSqlWhere();

		sqlvoter.LockPrimaryConnection(ref sqlconn);

		try
			{
			// LoadData runs on the connection obtained by LockPrimaryConnection just above.
			base.LoadData(sqlconn!);
			}
		catch (Exception)
			{
			// On a load failure the grid caption shows the database qualifier plus an error note,
			// and the exception goes on to the caller.
			DataGridUnit.CaptionText = sqlvoter.GetDBQualifier() + "-- Error loading table --";
			throw;
			}

		finally
			{
			// The unlock runs whether or not the load threw, but only while the database still
			// reports the primary connection as locked.
			if (sqlvoter.sqldatabase.PrimaryConnectionLocked)
				sqlvoter.UnlockPrimaryConnection(ref sqlconn);
			}

		// These steps run only after a successful load: virtual columns and caption first, the
		// paired summary panel when one is used, then the summary grid is calculated, sized and
		// aligned before the grid takes focus.
		UpdateVirtualColumns();
		SetGridCaption();
		if (UsePanelPair) ActionRefreshSummary();

		bool rc = false;

		DataGridUnit.SetAutoSizeRowsAsAppropriate();
		DataGridUnit.PrepareSummaryGrid_Calculate();
		DataGridUnit.PrepareSummaryGrid_Size();
		DataGridUnit.PrepareSummaryGrid_Align();
		DataGridUnit.Focus();
		}

	finally
		{
		}
		


	}

public override void ActionRefreshSummary()
	{
	// The second grid is refreshed from the same sqlvoter as the main list, and only when it
	// exists.
	if (Datagridunitagegender != null) Datagridunitagegender.Refresh(sqlvoter);
	}


// update thank you during list mode
public void ActionUpdateThankYouCtr()
	{
	ExtCore_SqlConn? sqlconn = null;
	string strWhere;

	// The empty check uses ViewRowCount, but the loop below walks every row of dtable.
	if (sqlvoter.ViewRowCount == 0)
		{
		TrlCore_Util.DisplayEmptyVoterListError(context);
		}
	else
		{
		DialogResult dialogresult;

		// Answering No returns before any transaction is opened, leaving every record as it was.
		dialogresult = MessageBox.Show("Would you like to mark all of the contributions as completed?", "Update Contribution Records?", MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
		if (dialogresult == DialogResult.No)
			{
			return;
			}


		// The current strWhere is saved here and written back after the loop, so the list's filter
		// is the same afterwards.
		strWhere = sqlvoter.strWhere;

		// The progress range counts every table row, but only included rows step it, so the bar
		// stops short when rows are excluded.
		ProgressOpen(sqlvoter.dtable.Rows.Count);
		// All updates share one audit transaction on sqlconn, which is committed once after the
		// loop.
		sqlvoter.BeginAuditTran(ref sqlconn, 0, 0, "Update Thank-You ?? for " + context.global.VoterTitlePlural);

		for (int i = 0; i < sqlvoter.dtable.Rows.Count; i++ )
			{
			sqlvoter.GetData(i);
			// i is zero-based, so with 10 rows the first message reads "Processing 0 of 10".
			ProgressMessage("Processing " + i + " of " + sqlvoter.dtable.Rows.Count + " " + context.global.VoterTitlePlural);
			// Cancelling ends the loop, but the commit after it still runs, so updates made before
			// the cancel are kept.
			if (ProgressCancel)
				{
				break;
				}

			// Rows whose RowIncluded is false are skipped, with neither an update nor a progress
			// step.
			if (!sqlvoter.RowIncluded)
				{
				continue;
				}

			// Each included row is loaded by GetData(i) above, and its ContactId picks the record
			// to update.
			sqlvoter.SqlUpdate(sqlconn!,(long)sqlvoter.ContactId.Data);
			ProgressStep();
			}

		sqlvoter.CommitAuditTran(ref sqlconn);
		ProgressClose();


		sqlvoter.strWhere = strWhere;
		}
}

/// <summary>
/// A null box is ignored; otherwise it is unticked.
/// </summary>
public void ClearChecked(ExtDesk_CheckBox checkbox)
	{
	if (checkbox != null) checkbox.Checked = false;
	}

/// <summary>
/// Loads the clicked row into sqlvoter through the grid view, then passes its ContactId on so every
/// id-based menu item refers to that record.
/// </summary>
public void ContextMenu_Part1(ExtDesk_ContextMenuStrip contextmenustrip, DataGridViewCell datagridviewcell)
	{

	int intRow;

	intRow = datagridviewcell.RowIndex;
	sqlvoter.GetDataThruView(intRow);

	ContextMenu_Part2(contextmenustrip, datagridviewcell, intRow, sqlvoter.ContactId.Data);

	}

/// <summary>
/// Builds the right-click menu in a fixed order: import, name and address lookups, items for the
/// 2026 modes or developers, then remove, copy and the developer properties item.
/// </summary>
public void ContextMenu_Part2(ExtDesk_ContextMenuStrip contextmenustrip, DataGridViewCell datagridviewcell, int intRow, int intId)
	{

	// imagelist for context menu item "Import"
	ImageList imagelist = new ImageList();
	// The single image has index 0, which the Import item uses.
	imagelist.Images.Add(ExtDesk_Icon.import16);
	contextmenustrip.ImageList = imagelist;

	// Import appears only when the list's table is on a database other than the primary one. The
	// state items below need the primary database, so the two never appear together.
	if (sqltable.sqldatabase != this.context.global.sqldatabasePrimary)
		{
		contextmenustrip.CreateMenuItem(0, "Import", intRow, OnRightClick_Import);
		contextmenustrip.CreateDivider();
		}

	contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " with same first/last name", intId, OnRightClick_ListAllWithSameName);
	if (context.global.Developer) contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " with same last name", intId, OnRightClick_ListAllWithSameLastName);

	contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " at this address", intId, OnRightClick_ListAllWithSameAddress);

	// The block is entered for either 2026 mode or for developers, but the common-field items need
	// PROD_REL_1_2026 itself, so beta users and developers in other modes get only the state
	// items.
	if (context.global.ApplMode == TrlConst.PROD_REL_1_2026 
		|| context.global.ApplMode == TrlConst.BETA_2026 
		|| context.global.Developer)
		{

		if (context.global.ApplMode == TrlConst.PROD_REL_1_2026)
			{
			contextmenustrip.CreateDivider();
			contextmenustrip.CreateMenuItem(
				"List all " + context.global.VoterTitlePlural +
				" matching common fields with updated records",
				intId, OnRightClick_ListAllCommonFieldsCheckUpdated);
			contextmenustrip.CreateMenuItem(
				"List all " + context.global.VoterTitlePlural +
				" matching common fields, same state only, with updated records",
				intId, OnRightClick_ListAllCommonFieldsCheckUpdated_SameState);
			contextmenustrip.CreateDivider();
			}

		// The committee's state is upper-cased to match the State_Code constants, so "mn" selects
		// MN. A state with no case here adds no items, but the divider after the switch is still
		// added.
		string germaneState = this.context.global.sqlcommitteeLogon.State.Text.ToUpper();
		switch (germaneState)
			{
			case TrlConst.State_Code.AK:
				if (sqltable.sqldatabase == this.context.global.sqldatabasePrimary)
					{
					contextmenustrip.CreateDivider();
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB AK list with same first/last name", intId, OnRightClick_ListAllWithSameName_TB_AK);
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB AK list at this address", intId, OnRightClick_ListAllWithSameAddress_TB_AK);
					}
				break;

			case TrlConst.State_Code.AR:
				if (sqltable.sqldatabase == this.context.global.sqldatabasePrimary)
					{
					contextmenustrip.CreateDivider();
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB AR list with same first/last name", intId, OnRightClick_ListAllWithSameName_TB_AR);
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB AR list at this address", intId, OnRightClick_ListAllWithSameAddress_TB_AR);
					}
				break;

			case TrlConst.State_Code.CO:
				if (sqltable.sqldatabase == this.context.global.sqldatabasePrimary)
					{
					contextmenustrip.CreateDivider();
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB CO list with same first/last name", intId, OnRightClick_ListAllWithSameName_TB_CO);
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB CO list at this address", intId, OnRightClick_ListAllWithSameAddress_TB_CO);
					}
				break;

			case TrlConst.State_Code.DC:
				if (sqltable.sqldatabase == this.context.global.sqldatabasePrimary)
					{
					contextmenustrip.CreateDivider();
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB Washington D.C. list with same first/last name", intId, OnRightClick_ListAllWithSameName_TB_DC);
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB Washington D.C. list at this address", intId, OnRightClick_ListAllWithSameAddress_TB_DC);
					}
				break;

			case TrlConst.State_Code.FL:
				if (sqltable.sqldatabase == this.context.global.sqldatabasePrimary)
					{
					contextmenustrip.CreateDivider();
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB FL list with same first/last name", intId, OnRightClick_ListAllWithSameName_TB_FL);
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB FL list at this address", intId, OnRightClick_ListAllWithSameAddress_TB_FL);
					}
				break;

			case TrlConst.State_Code.ID:
				if (sqltable.sqldatabase == this.context.global.sqldatabasePrimary)
					{
					contextmenustrip.CreateDivider();
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB ID list with same first/last name", intId, OnRightClick_ListAllWithSameName_TB_ID);
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB ID list at this address", intId, OnRightClick_ListAllWithSameAddress_TB_ID);
					}
				break;

			case TrlConst.State_Code.LA:
				if (sqltable.sqldatabase == context.global.sqldatabasePrimary)
					{
					contextmenustrip.CreateDivider();
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB LA list with same first/last name", intId, OnRightClick_ListAllWithSameName_TB_LA);
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB LA list at this address", intId, OnRightClick_ListAllWithSameAddress_TB_LA);
					}
				break;

			case TrlConst.State_Code.MI:
				if (sqltable.sqldatabase == this.context.global.sqldatabasePrimary)
					{
					contextmenustrip.CreateDivider();
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB MI list with same first/last name", intId, OnRightClick_ListAllWithSameName_TB_MI);
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB MI list at this address", intId, OnRightClick_ListAllWithSameAddress_TB_MI);
					}
				break;

			case TrlConst.State_Code.MN:
				if (sqltable.sqldatabase == this.context.global.sqldatabasePrimary)
					{
					contextmenustrip.CreateDivider();
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB MN list with same first/last name", intId, OnRightClick_ListAllWithSameName_TB_MN);
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB MN list at this address", intId, OnRightClick_ListAllWithSameAddress_TB_MN);
					}
				break;

			case TrlConst.State_Code.MS:
				if (sqltable.sqldatabase == this.context.global.sqldatabasePrimary)
					{
					contextmenustrip.CreateDivider();
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB MS list with same first/last name", intId, OnRightClick_ListAllWithSameName_TB_MS);
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB MS list at this address", intId, OnRightClick_ListAllWithSameAddress_TB_MS);
					}
				break;

			case TrlConst.State_Code.MO:
				if (sqltable.sqldatabase == this.context.global.sqldatabasePrimary)
					{
					contextmenustrip.CreateDivider();
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB MO list with same first/last name", intId, OnRightClick_ListAllWithSameName_TB_MO);
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB MO list at this address", intId, OnRightClick_ListAllWithSameAddress_TB_MO);
					}
				break;

			case TrlConst.State_Code.NJ:
				if (sqltable.sqldatabase == this.context.global.sqldatabasePrimary)
					{
					contextmenustrip.CreateDivider();
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB NJ list with same first/last name", intId, OnRightClick_ListAllWithSameName_TB_NJ);
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB NJ list at this address", intId, OnRightClick_ListAllWithSameAddress_TB_NJ);
					}
				break;

			case TrlConst.State_Code.NY:
				if (sqltable.sqldatabase == this.context.global.sqldatabasePrimary)
					{
					contextmenustrip.CreateDivider();
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB NY list with same first/last name", intId, OnRightClick_ListAllWithSameName_TB_NY);
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB NY list at this address", intId, OnRightClick_ListAllWithSameAddress_TB_NY);
					}
				break;

			case TrlConst.State_Code.NC:
				if (sqltable.sqldatabase == this.context.global.sqldatabasePrimary)
					{
					contextmenustrip.CreateDivider();
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB NC list with same first/last name", intId, OnRightClick_ListAllWithSameName_TB_NC);
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB NC list at this address", intId, OnRightClick_ListAllWithSameAddress_TB_NC);
					}
				break;

			case TrlConst.State_Code.OH:
				if (sqltable.sqldatabase == this.context.global.sqldatabasePrimary)
					{
					contextmenustrip.CreateDivider();
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB OH list with same first/last name", intId, OnRightClick_ListAllWithSameName_TB_OH);
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB OH list at this address", intId, OnRightClick_ListAllWithSameAddress_TB_OH);
					}
				break;

			case TrlConst.State_Code.OK:
				if (sqltable.sqldatabase == this.context.global.sqldatabasePrimary)
					{
					contextmenustrip.CreateDivider();
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB OK list with same first/last name", intId, OnRightClick_ListAllWithSameName_TB_OK);
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB OK list at this address", intId, OnRightClick_ListAllWithSameAddress_TB_OK);
					}
				break;

			case TrlConst.State_Code.RI:
				if (sqltable.sqldatabase == this.context.global.sqldatabasePrimary)
					{
					contextmenustrip.CreateDivider();
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB RI list with same first/last name", intId, OnRightClick_ListAllWithSameName_TB_RI);
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB RI list at this address", intId, OnRightClick_ListAllWithSameAddress_TB_RI);
					}
				break;

			case TrlConst.State_Code.VT:
				if (sqltable.sqldatabase == this.context.global.sqldatabasePrimary)
					{
					contextmenustrip.CreateDivider();
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB VT list with same first/last name", intId, OnRightClick_ListAllWithSameName_TB_VT);
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB VT list at this address", intId, OnRightClick_ListAllWithSameAddress_TB_VT);
					}
				break;

			case TrlConst.State_Code.WA:
				if (sqltable.sqldatabase == context.global.sqldatabasePrimary)
					{
					contextmenustrip.CreateDivider();
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB WA list with same first/last name", intId, OnRightClick_ListAllWithSameName_TB_WA);
					contextmenustrip.CreateMenuItem("List all " + context.global.VoterTitlePlural + " in TB WA list at this address", intId, OnRightClick_ListAllWithSameAddress_TB_WA);
					}
				break;
			}
		contextmenustrip.CreateDivider();
		}
	
	
	// The remove item is kept in ToolstripmenuRemove so it can be reached after the menu is built.
	ToolstripmenuRemove = contextmenustrip.CreateMenuItem("Remove From Search Results", intId, OnRightClick_RemoveVoter);
	// The cell itself is this item's payload; GetCellValue reads it back from the item's Tag.
	contextmenustrip.CreateMenuItem("Copy Cell Value to Clipboard", datagridviewcell, GetCellValue);


	if (context.global.Developer)
		{
		contextmenustrip.CreateDivider();
		// The developer-only item opens the properties of the grid's DataGridView.
		var menu_Properties = contextmenustrip.CreateMenuItem("[Internal] DataGridView Properties", null, DataGridUnit.datagridview!.OnControlProperties);
		menu_Properties.Image = ExtDesk_Icon.properties16;
		}

	}


	// for <Copy Cell Value to Clipboard> on right click
	public void GetCellValue(object sender, EventArgs evArgs)
		{		
		// The sender's Tag holds the cell passed when the menu was built. A null Value leaves the
		// builder empty.
		StringBuilder	stringbuilder = new StringBuilder( ((DataGridViewCell)((ExtDesk_ToolStripMenuItem)sender).Tag!).Value?.ToString() );

		// Null, empty or whitespace-only values, such as "  ", are not copied and a message is
		// shown instead.
		if ( string.IsNullOrWhiteSpace( stringbuilder.ToString() ) )
			{
			ExtCore_Util.DisplayResult( context,"Nothing copied to clipboard Text value for cell was null or white space"  );
			}
		else
			{
			Clipboard.SetText( stringbuilder.ToString() );
			bool rc = false;
			}
		}
	
	
/// <summary>
/// The close button reads "Cancel" on every list. For a list on the primary database the method
/// goes past the check but adds nothing more.
/// </summary>
public override void CreateAdditionalControlButtons()
	{
	// change Button_Close caption to "Cancel"
	Button_Close.Text = "Cancel";

	if (base.sqltable.sqldatabase != context.global.sqldatabasePrimary)
		return;


	bool rc = false;
	}
		  
protected override void Dispose(bool disposing)
	{
	// A second Dispose call returns at once.
	if (IsDisposed == true) return;
	// Compactincludeother is disposed and cleared only during explicit disposal, before the base
	// class disposes the rest.
	if (disposing == true)
		{		
		if (Compactincludeother != null)
			{
			Compactincludeother.Dispose();
			Compactincludeother = null;
			}
		}

	base.Dispose(disposing);
	}

/// <summary>
/// Has no await, so it completes synchronously. DashboardHosting is set before Prepare, which makes
/// ActionRefresh take the base-class path, and the panel gets a fixed 620 by 200 size.
/// </summary>
public static async Task<ExtDesk_Panel_Form> GetDashboardInstance(ExtCore_Context context)
	{
	TrlDesk_List_Voter formlistvoter;

	formlistvoter = new TrlDesk_List_Voter((TrlCore_Context)context);

	formlistvoter.DashboardHosting = true;

	formlistvoter.Prepare();
	formlistvoter.Size = new Size(620, 200);
	return formlistvoter;
	}

/// <summary>
/// Values the right-click menu compares against: application modes of the 2026 releases (their
/// ids exist nowhere else, so they are unique ids) and the state codes as the logged-on
/// committee's State holds them, upper case.
/// </summary>
internal static class TrlConst
	{
	/// <summary>
	/// Both are compared with context.global.ApplMode in ContextMenu_Part2.
	/// </summary>
	public const int PROD_REL_1_2026 = 83308;
	public const int BETA_2026 = 83309;

	/// <summary>
	/// These are const strings so they can serve as the case labels of the state switch in
	/// ContextMenu_Part2.
	/// </summary>
	internal static class State_Code
		{
		public const string AK = "AK";
		public const string AR = "AR";
		public const string CO = "CO";
		public const string DC = "DC";
		public const string FL = "FL";
		public const string ID = "ID";
		public const string LA = "LA";
		public const string MI = "MI";
		public const string MN = "MN";
		public const string MS = "MS";
		public const string MO = "MO";
		public const string NJ = "NJ";
		public const string NY = "NY";
		public const string NC = "NC";
		public const string OH = "OH";
		public const string OK = "OK";
		public const string RI = "RI";
		public const string VT = "VT";
		public const string WA = "WA";
		}
	}

/// <summary>
/// Opens a new list of the records that share the fields the other lookups match on: the same
/// first and last name and the same street and city.
/// </summary>
public void OnRightClick_ListAllCommonFieldsCheckUpdated(object sender, EventArgs evArgs)
	{
	// false: the state field of the new search is left unset.
	ListAllCommonFields(false);
	}

/// <summary>
/// As OnRightClick_ListAllCommonFieldsCheckUpdated, limited to the same state.
/// </summary>
public void OnRightClick_ListAllCommonFieldsCheckUpdated_SameState(object sender, EventArgs evArgs)
	{
	// true: the new search's state field is filled from the current row.
	ListAllCommonFields(true);
	}

/// <summary>
/// Opens a new voter list whose name and address search fields are filled from the current row and
/// runs it. flgSameState decides whether the state is also filled.
/// </summary>
private void ListAllCommonFields(bool flgSameState)
	{
	// The address table is chosen once, so the columns ensured and the values copied below come
	// from the same address.
	TrlCore_SqlTable_Address sqladdress = UseDefaultDisplayAddress ? sqlvoter.sqladdressDefaultDisplay : sqlvoter.sqladdressHome;
	// Name, city, street and state must be loaded before the row is read. If the user cancels that
	// step, no new list is opened.
	sqlvoter.EnsureDataPresentOpen();
	sqlvoter.EnsureSelected(sqlvoter.LastName);
	sqlvoter.EnsureSelected(sqlvoter.FirstName);
	sqlvoter.EnsureSelected(sqladdress.City);
	sqlvoter.EnsureSelected(sqladdress.Street);
	sqlvoter.EnsureSelected(sqladdress.State);
	sqlvoter.EnsureDataPresentClose();
	// user can cancel
	if (sqlvoter.EnsureDataPresentCancelled)
		return;
	// Loads the current grid row into sqlvoter, so the Text values copied below belong to that
	// row.
	sqlvoter.GetDataThruView(DataGridUnit.CurrentRowIndex);
	// The new list uses this list's database and format, is opened as an MDI form and records this
	// container as its creator.
	TrlDesk_List_Voter _NewVoterList = new TrlDesk_List_Voter(context);
	_NewVoterList.formCreator = this.formContainer;
	_NewVoterList.sqldatabase = sqlvoter.sqldatabase;
	_NewVoterList.Format = Format;
	_NewVoterList.LaunchAsMDIForm(true, null);
	var searchname = _NewVoterList._SearchVoter.SearchunitName;
	// Each search unit is prepared before its controls are written. Where a combo box exists it
	// gets the value, otherwise the plain text box does.
	searchname.Prepare_IfNeeded();
	if (searchname.CbLastName == null)
		searchname.ctlLastName.Text = sqlvoter.LastName.Text;
	else
		searchname.CbLastName.Text = sqlvoter.LastName.Text;
	if (searchname.CbFirstName == null)
		searchname.ctlFirstName.Text = sqlvoter.FirstName.Text;
	else
		searchname.CbFirstName.Text = sqlvoter.FirstName.Text;
	var searchaddress = _NewVoterList._SearchVoter.Searchunitaddress;
	searchaddress.Prepare_IfNeeded();
	if (searchaddress.CbCity == null)
		searchaddress.ctlCity.Text = sqladdress.City.Text;
	else
		searchaddress.CbCity.Text = sqladdress.City.Text;
	// The street is always filled, and the state only when flgSameState is true.
	searchaddress.ctlAddress.Text = sqladdress.Street.Text;
	if (flgSameState)
		searchaddress.ctlState.Text = sqladdress.State.Text;
	// Refreshing the new list runs the search with the criteria just filled in.
	_NewVoterList.ActionRefresh();
	}
}
