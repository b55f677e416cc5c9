/*
 * Lets the user search voter records and either pick from the results or create a new voter, then
 * return to the calling form. PrepareTable builds the shared sqlvoter table, and PrepareControls
 * binds both the search root and the results grid to it. OnClickSearch combines the search root's
 * WHERE clause with exclusions and an optional relationship filter, then loads matching rows into
 * sqlvoter, which the grid displays. Three check buttons on the tool strip switch between a split
 * layout, a grid-only layout and a search-only layout by changing docking and visibility.
 * ResizeSearchPanel keeps the search panel tall enough for its criteria while leaving room for the
 * grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
namespace TrlDeskNet {
public class TrlDesk_Compact_SelectVoters : TrlDesk_Panel_Info {
private ExtDesk_ToolStripButton ctlRelatedOnly;
private ExtDesk_ToolStripButton ctlViewDatagrid;
private ExtDesk_ToolStripButton ctlViewSearchPanel;
private ExtDesk_ToolStripButton ctlViewSplit;
private ExtDesk_DataGridUnit ctlVoters;
/// <summary>
/// Starting height of the search panel; ResizeSearchPanel recalculates it once the controls are in
/// place.
/// </summary>
public int MinimumSearchPanelHeight = 360;
/// <summary>
/// Excluded from search results only when the global internal marketing mode is on.
/// </summary>
public int ParticipantVoterId = 0;
public ExtDesk_Panel PanelSearch;
public ExtDesk_SearchRoot Searchroot;
public ExtDesk_Splitter Splitter;
public TrlCore_SqlTable_Voter sqlvoter;
public TrlCore_SqlTable_EmailRecipient sqlemailrecipient;
/// <summary>
/// When nonzero, this voter is left out of search results; it is also the voter that the Related
/// Only filter matches relationships against.
/// </summary>
public int SubjectVoterId = 0;
/// <summary>
/// Set by OnClickNew to the contact id of the newly created voter just before the form returns OK.
/// </summary>
public int VoterID;
public TrlDesk_Compact_SelectVoters(TrlCore_Context context,
  System.Windows.Forms.Control controlOwner) : base(context,
  controlOwner) {
    this.WindowId = 51852;
    this.WindowPreferenceVersion = 1;
    this.ShowToolStrip = true;
}
/// <summary>
/// The cast throws InvalidCastException if the search root is not an ExtDesk_SearchPanel.
/// </summary>
public void OnClickClear(System.Object sender,
  System.EventArgs eventargs) {
    ((ExtDesk_SearchPanel)this.Searchroot).Clear();
}
/// <summary>
/// Opens the create-voter dialog modally; on OK it replaces sqlvoter's contents with the new voter
/// and home address, and closes this form with OK. On any other result it returns without changing
/// anything, and the finally block frees the dialog on both paths.
/// </summary>
public void OnClickNew(System.Object sender, System.EventArgs eventargs) {
    {
        TrlDesk_Compact_CreateVoter dwindow = new TrlDesk_Compact_CreateVoter(this.context,
          this);
        dwindow.Prepare();
        DialogResult drc = dwindow.LaunchAsModalDialog();
        try {
            if (drc==DialogResult.OK) {
                // Clear and reinitialize first so the copied voter becomes the only row in the
                // table.
                this.sqlvoter.SqlClear();
                this.sqlvoter.SqlInitialize();
                this.sqlvoter.CopySelected(dwindow.sqlvoter, true,
                  false);
                this.sqlvoter.sqladdressHome.CopySelected(dwindow.sqladdress,
                  true, false);
                // Marks the row as included, matching the include column shown in the grid.
                this.sqlvoter.Include.Data = true;
                this.sqlvoter.CreateDataRow();
            } else
                return;
        } finally {
            dwindow.FreeResources();
        }
    }
    this.VoterID = this.sqlvoter.ContactId.Data;
    this.ReturnToParentForm(DialogResult.OK);
}
public void OnClickRelatedOnly(System.Object sender,
  System.EventArgs eventargs) {
}
/// <summary>
/// Builds the WHERE clause from the search criteria, resolves date-range variables, then ANDs on
/// exclusions. For example, criteria on last name with SubjectVoterId 12 become those criteria AND
/// contact id &lt;&gt; 12. The rows are loaded into sqlvoter under the primary connection, and the
/// grid caption shows the count.
/// </summary>
public void OnClickSearch(System.Object sender, System.EventArgs eventargs) {
    string strSql = "";
    string strRelId, strSubId;
    ExtCore_SqlConn SqlCon = null;
    // Drops the previous results so the grid shows only this search's rows.
    sqlvoter.SqlClear();
    strSql = Searchroot.GetSql();
    strSql = ExtCore_DateRange.GetSql_ReplaceVariables(this.context,
      strSql);
    if (SubjectVoterId!=0)
    strSql = ExtCore_SqlTable.StringFromRelationAnd(this.context,
      strSql, this.sqlvoter.ContactId, "<>", this.SubjectVoterId);
    if (this.context.global.IsInternalMarketingMode)
      strSql = ExtCore_SqlTable.StringFromRelationAnd(this.context,
        strSql, this.sqlvoter.ContactId, "<>",
        this.ParticipantVoterId);
    // The EXISTS subquery compares one column to SubjectVoterId and another to the outer query's
    // contact id column name. This correlates it with each voter row, so a voter passes only if a
    // matching relationship row exists.
    if (this.ctlRelatedOnly.Checked) {
        strRelId = ExtCore_SqlTable.StringFromRelation(this.context,
          "CL043220",
          "=", this.SubjectVoterId);
        strRelId = ExtCore_SqlTable.StringFromRelationAnd(this.context,
          strRelId,
          "CL043217",
          "=", sqlvoter.ContactId.SqlColName, false);
        strSubId = "(EXISTS (SELECT * FROM TB043206 WHERE "+strRelId+"))";
        strSql= ExtCore_SqlTable.StringFromAnd(this.context,strSql,strSubId);
    }
    
    sqlvoter.strWhere=strSql;
    sqlvoter.ShowProgressBarDuringLoad=true;
		// Row limits for the load come from global settings.
		sqlvoter.intLoadMaxRows=this.context.global.LoadMaxRows;
		sqlvoter.intLoadVerifyThreshold=this.context.global.LoadVerifyThreshold;
    // The unlock sits in finally so the connection is released even when the load throws.
    sqlvoter.LockPrimaryConnection(ref SqlCon);
    try {
        sqlvoter.SqlLoadList(SqlCon);
    } finally {
        sqlvoter.UnlockPrimaryConnection(ref SqlCon);
    }
    // With a VoterTitle of "Voter" and 42 rows this reads "Voter List (42 records found)".
    ctlVoters.CaptionText = this.context.global.VoterTitle + " List (" +
      this.sqlvoter.dtable.Rows.Count.ToString()+" records found)";
    ctlVoters.datagridview.Focus();
}
/// <summary>
/// CheckOnClick flips Checked before this handler runs, so the handler sees the new state. Clicking
/// the view that is already active unchecks it, and the else branch checks it again so one view
/// stays selected.
/// </summary>
public void OnClickSetView_Datagrid(System.Object sender,
  System.EventArgs evArgs) {
    if (ctlViewDatagrid.Checked) {
        // Coming from the split view, the docking already suits a grid fill, so hiding the search
        // panel and splitter is enough.
        if (ctlViewSplit.Checked) {
            PanelSearch.Visible = false;
            Splitter.Visible = false;
            ctlViewSplit.Checked = false;
        } else {
            // Coming from the search-only view, restore the split docking and show the grid again.
            PanelSearch.Dock = DockStyle.Top;
            Splitter.Dock = DockStyle.Top;
            ctlVoters.Dock = DockStyle.Fill;
            ctlVoters.Visible = true;
            PanelSearch.Visible = false;
            Splitter.Visible = false;
            ctlViewSplit.Checked = false;
            ctlViewSearchPanel.Checked = false;
        }
    } else
        ctlViewDatagrid.Checked = true;
}
public void OnClickSetView_SearchPanel(System.Object sender,
  System.EventArgs evArgs) {
    // The search panel takes the whole area, and the grid and splitter are hidden.
    if (ctlViewSearchPanel.Checked) {
        PanelSearch.Dock = DockStyle.Fill;
        Splitter.Dock = DockStyle.Bottom;
        ctlVoters.Dock = DockStyle.Bottom;
        ctlVoters.Visible = false;
        PanelSearch.Visible = true;
        Splitter.Visible = false;
        ctlViewSplit.Checked = false;
        ctlViewDatagrid.Checked = false;
    } else
        ctlViewSearchPanel.Checked = true;
}
public void OnClickSetView_Split(System.Object sender,
  System.EventArgs evArgs) {
    if (ctlViewSplit.Checked) {
        // Coming from the grid view, docking is still top/top/fill, so showing the panel and
        // splitter restores the split.
        if (ctlViewDatagrid.Checked) {
            PanelSearch.Visible = true;
            Splitter.Visible = true;
            ctlViewDatagrid.Checked = false;
        } else {
            PanelSearch.Dock = DockStyle.Top;
            Splitter.Dock = DockStyle.Top;
            ctlVoters.Dock = DockStyle.Fill;
            PanelSearch.Visible = true;
            ctlVoters.Visible = true;
            Splitter.Visible = true;
            ctlViewSearchPanel.Checked = false;
            ctlViewDatagrid.Checked = false;
        }
    } else
        ctlViewSplit.Checked = true;
}

//----------------------------------------------------------------------
// Event handler for the searchrootmaster object InformParentOfSizeChange.
// Causes the search panel to be resized.
//----------------------------------------------------------------------
public void OnSearchPanelSizeChanged(System.Object sender,
  System.EventArgs eventargs) {
    ResizeSearchPanel();
}
/// <summary>
/// PrepareTable runs first because GetSearchRoot, SetDataSource and the column definitions all use
/// sqlvoter. The search root must be a top-level master root with no master of its own, otherwise
/// an exception is thrown.
/// </summary>
protected override void PrepareControls(ExtDesk_Panel panel,
  ExtDesk_Layout layout) {
    Width = 800;
    Height = 600;
    this.PrepareTable();
    this.Text = "Select "+this.context.global.VoterTitlePlural;
    this.SupportsResizing = true;
    this.ToolWindow = true;
    // Search panel
    this.PanelSearch = new ExtDesk_Panel(this.context);
    this.PanelSearch.Text = "panelSearchContainer";
    this.PanelSearch.BorderStyle = BorderStyle.None;
    this.PanelSearch.AutoScroll = false;
    this.PanelSearch.Width = 500;
    this.PanelSearch.Height = this.MinimumSearchPanelHeight;
    this.PanelSearch.Height = this.MinimumSearchPanelHeight;
    this.PanelSearch.Dock = DockStyle.Top;
    this.Searchroot = ExtDesk_SqlTable.GetSearchRoot(this.sqlvoter);
    if (this.Searchroot.searchrootMaster!=null)
      throw new ExtCore_Exception(null,
        @"C:\Users\devuser\source\repos\Ext.TrailBlazer\TrailBlazer\Source\TrlDesk_Compact\TrlDesk_Compact_SelectVoters.CS",
        "PrepareControls",250);
    if (!this.Searchroot.IsMasterRoot)
      throw new ExtCore_Exception(null,
        @"C:\Users\devuser\source\repos\Ext.TrailBlazer\TrailBlazer\Source\TrlDesk_Compact\TrlDesk_Compact_SelectVoters.CS",
        "PrepareControls",252);
    this.Searchroot.sqltable = this.sqlvoter;
    this.Searchroot.Size = this.PanelSearch.Size;
    // Lets ResizeSearchPanel follow the search root whenever its size changes.
    Searchroot.InformParentOfSizeChange=new System.EventHandler(OnSearchPanelSizeChanged);
    Searchroot.AnchorAllSides();
    this.PanelSearch.Controls.Add((System.Windows.Forms.Control) this.Searchroot);
    // Voter list
    this.ctlVoters = new ExtDesk_DataGridUnit(this.context);
    this.ctlVoters.Width = 200;
    this.ctlVoters.Height = 220;
    this.ctlVoters.ShowToolStrip = true;
    this.ctlVoters.ShowIncludeColumn = true;
    this.ctlVoters.AllowExport = this.context.global.AllowExport;
    this.ctlVoters.ShowPivotButton = false;
    this.ctlVoters.PrepareBase();
    this.ctlVoters.SetDataSource(this.sqlvoter);
    this.ctlVoters.CaptionText = this.context.global.VoterTitle + " List";
    this.ctlVoters.datagridview.StandardTab = true;
    this.ctlVoters.AllowExport = this.context.global.AllowExport;
    this.ctlVoters.Dock = DockStyle.Fill;
    this.ctlVoters.CreateIncludeColumn();
    this.ctlVoters.CreateTextBoxColumn(this.sqlvoter.ContactId,"ID",50);
    this.ctlVoters.CreateTextBoxColumn(this.sqlvoter.LastName,
      "Last Name",80);
    this.ctlVoters.CreateTextBoxColumn(this.sqlvoter.FirstName,
      "First Name",80);
    this.ctlVoters.CreateTextBoxColumn(this.sqlvoter.MiddleName,"MI",25);
    this.ctlVoters.Freeze();
    this.ctlVoters.CreateTextBoxColumn(this.sqlvoter.sqladdressHome.Street,
      "Address",120);
    this.ctlVoters.CreateTextBoxColumn(
      this.sqlvoter.sqladdressHome.Street2,"Address2",1);
    this.ctlVoters.CreateTextBoxColumn(this.sqlvoter.sqladdressHome.City,
      "City",80);
    this.ctlVoters.CreateTextBoxColumn(
      this.sqlvoter.sqladdressHome.State,
      this.context.globalLabel.General_State.Label,35);
    this.ctlVoters.CreateTextBoxColumn(this.sqlvoter.EmailAddress,
      "Email Address",120);
    // Splitter
    this.Splitter = new ExtDesk_Splitter(this.context);
    this.Splitter.Dock = DockStyle.Top;
    // Order matters here: WinForms docks the last-added control first. The search panel therefore
    // takes the top edge, the splitter sits below it, and the grid fills the rest.
    panel.Controls.Add(this.ctlVoters);
    panel.Controls.Add(this.Splitter);
    panel.Controls.Add(this.PanelSearch);
    // Runs after the controls are added so the height calculation sees PanelMain's layout.
    this.ResizeSearchPanel();
	ctlVoters.PrepareHandlers();
}

//----------------------------------------------------------------------
// PrepareTable function
//----------------------------------------------------------------------
public void PrepareTable() {
    this.sqlvoter = new TrlCore_SqlTable_Voter(this.context);
    this.sqlvoter.TableNameAs="TB008485";

    this.sqlvoter.JoinSearchTables();
    this.sqlvoter.SelectColumn(this.sqlvoter.Include);
    this.sqlvoter.SelectColumn(this.sqlvoter.ContactId);
    this.sqlvoter.SelectColumn(this.sqlvoter.LastName);
    this.sqlvoter.SelectColumn(this.sqlvoter.FirstName);
    this.sqlvoter.SelectColumn(this.sqlvoter.MiddleName);
    this.sqlvoter.SelectColumn(this.sqlvoter.BirthDate);
    this.sqlvoter.SelectColumn(this.sqlvoter.EmailAddress);
    this.sqlvoter.SelectColumn(this.sqlvoter.sqladdressHome.Street);
    this.sqlvoter.SelectColumn(this.sqlvoter.sqladdressHome.Street2);
    this.sqlvoter.SelectColumn(this.sqlvoter.sqladdressHome.Street3);
    this.sqlvoter.SelectColumn(this.sqlvoter.sqladdressHome.City);
    this.sqlvoter.SelectColumn(this.sqlvoter.sqladdressHome.State);
    this.sqlvoter.SelectColumn(this.sqlvoter.sqladdressHome.ZipCode);
    this.sqlvoter.CreateDataTable();
}

//----------------------------------------------------------------------
// PrepareToolStrip function
//----------------------------------------------------------------------
public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip) {
    string strToolTip = "Search database for results matching specified criteria.";
    // Setting the Search button as AcceptButton makes Enter run a search.
    AcceptButton=toolstrip.AddButton("Search",strToolTip,ExtDesk_Icon.binoc16,OnClickSearch);
    toolstrip.AddButton("Reset","Remove search criteria.",ExtDesk_Icon.cleanup16,OnClickClear);
    toolstrip.AddSeparator();
    toolstrip.AddButton("New","Create new "+this.context.global.VoterTitle.ToLower()+".",ExtDesk_Icon.field_insertb16,OnClickNew);
    toolstrip.AddSeparator();
    this.ctlViewSplit = toolstrip.AddButton(null,
      "When set, both search panel and search results grid are visible.",
      ExtDesk_Icon.mdi_tilehztl16,OnClickSetView_Split);
    this.ctlViewSplit.CheckOnClick = true;
    // The split view starts checked, matching the initial docking set in PrepareControls.
    this.ctlViewSplit.Checked = true;
    this.ctlViewDatagrid = toolstrip.AddButton(null,
      "When set, search results grid is visible while search panel is hidden.",
      ExtDesk_Icon.grid_16,OnClickSetView_Datagrid);
    this.ctlViewDatagrid.CheckOnClick = true;
    this.ctlViewSearchPanel = toolstrip.AddButton(null,
      "When set, search panel is visible while search results grid is hidden.",
      ExtDesk_Icon.tabs_b_16,OnClickSetView_SearchPanel);
    this.ctlViewSearchPanel.CheckOnClick = true;
    toolstrip.AddSeparator();
    this.ctlRelatedOnly = toolstrip.AddButton("Related Only","Limit search to those "+this.context.global.VoterTitlePlural.ToLower()+" that have a relationship with the primary recipient.",ExtDesk_Icon.user_add16,OnClickRelatedOnly);
    this.ctlRelatedOnly.CheckOnClick = true;
    this.ctlRelatedOnly.Checked = false;
}

//----------------------------------------------------------------------
// ResizeSearchPanel function.
//----------------------------------------------------------------------
public void ResizeSearchPanel() {
    int intNewPanelSearchHeight = Searchroot.GetMaxSize().Height + 10; // Includes padding
    intNewPanelSearchHeight += 7; // Magic number, compensate for container width
    int intMaxChildHeight = base.PanelMain.Height - intNewPanelSearchHeight;
    if (intMaxChildHeight<100) {
        /* If we don't have at least 100 pixels available for the voters list
	 * display, resize the panel to the largest size we can.
	 */
        intNewPanelSearchHeight=this.PanelMain.Height-100;
        if (intNewPanelSearchHeight>this.PanelSearch.Height) {
            /* If the maximum size will still result in making the search panel
	   * larger, do not shrink any further.
	   */
        } else {
            this.PanelSearch.Height = intNewPanelSearchHeight;
        }
    } else {
        this.PanelSearch.Height = intNewPanelSearchHeight;
    }
}

//----------------------------------------------------------------------
// Validate function
//----------------------------------------------------------------------
protected override System.Windows.Forms.DialogResult Validate(
  System.Object sender,System.EventArgs evArgs) {
    return DialogResult.OK;
}

//----------------------------------------------------------------------
// VerifyParameters function
//----------------------------------------------------------------------
public override void VerifyParameters() {
}
} // TrlDesk_Compact_SelectVoters
} // TrlDeskNet
