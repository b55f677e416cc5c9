/*
 * A grid on the voter card that lists one voter's event enrolments and lets the user add, open,
 * edit and filter them. Prepare builds the joined sqlvoterevent table once, sets up its columns,
 * loads rows through a modal loader dialog when VoterId is non-zero, then sets the title and
 * summary. ActionNew and OpenExisting open a modal event card and copy its values back into that
 * same table, so the grid shows the change without a reload. Response and financial drop-downs
 * built in PrepareToolStrip call Filter, which turns their check boxes into a where string for the
 * base grid.
 */
namespace TrlDeskNet
{
public class TrlDesk_DataGridUnit_VoterEvent_ForVoterCard : TrlDesk_DataGridUnit
{
/// <summary>
/// The financial button and its Contributed, Pledged and Neither items are created only when
/// AllowRead_Contribution is set. Otherwise they stay null, and Filter reads them only under that
/// same flag.
/// </summary>
public ExtDeskNet.ExtDesk_ToolStripDropDownButton ctlFinancial;
public ExtDeskNet.ExtDesk_ToolStripDropDownButton ctlResponse;
public ExtDeskNet.ExtDesk_ToolStripMenuItem ctlContributed;
public ExtDeskNet.ExtDesk_ToolStripMenuItem ctlMaybe;
public ExtDeskNet.ExtDesk_ToolStripMenuItem ctlNeither;
public ExtDeskNet.ExtDesk_ToolStripMenuItem ctlNo;
public ExtDeskNet.ExtDesk_ToolStripMenuItem ctlNone;
public ExtDeskNet.ExtDesk_ToolStripMenuItem ctlPledged;
public ExtDeskNet.ExtDesk_ToolStripMenuItem ctlYes;
/// <summary>
/// Zero means the voter record has not been saved yet. ActionNew refuses to run, ActionRefresh
/// returns at once, and Prepare skips loading.
/// </summary>
public int VoterId;
/// <summary>
/// ActionNew uses this to redraw the event tab after a row is added, so it must be set before that
/// runs.
/// </summary>
public TrlDesk_Card_Voter Cardvoter;
/// <summary>
/// Created once by Prepare_CreateTable and handed to each loader dialog, which fills it with this
/// voter's rows.
/// </summary>
public TrlCore.TrlCore_SqlTable_EventVoter sqlvoterevent;
/// <summary>
/// Set only by InheritReadOnlyState.
/// </summary>
public bool FlgReadOnly = false;
////////////////////////////////////////////////////////////////////////////////
public TrlDesk_DataGridUnit_VoterEvent_ForVoterCard(TrlCore.TrlCore_Context context) : base(context)
{
AllowExport          = true;
AllowFormatSave      = true;
AllowFormatDefault   = true;
ShowToolStrip        = true;
ShowIncludeColumn    = true;
ShowNewButton        = true;
ShowRefreshButton    = true;
ShowSummary          = true;
ShowSortFilterFormatButtons = true;
MultiSelect = true;
// The Allow and Show flags are all assigned first, so they are in place when PrepareBase runs.
PrepareBase();
}
////////////////////////////////////////////////////////////////////////////////
public override void ActionNew()
{
// A new enrolment needs a saved voter id to attach to, so an unsaved card shows an error and
// stops.
if (VoterId == 0)
	{
	ExtDeskNet.ExtDesk_Util.DisplayError("Please save the "+context.global.VoterTitle.ToLower()+" record before enrolling the individual in an event.");
	return;
	}
// RecordID 0 opens the card for a new record, with the voter already chosen.
TrlDesk_Card_VoterEventFromVoter cardvoterevent = new TrlDesk_Card_VoterEventFromVoter(context,null);
cardvoterevent.formCreator = this.formContainer;
cardvoterevent.RecordID = 0;
cardvoterevent.VoterId = VoterId;
cardvoterevent.Prepare();
cardvoterevent.LaunchAsModalDialog();
// The try/finally frees the card whether the user cancels, a copy step throws, or the row is
// added.
try
	{
	if (cardvoterevent.DialogResult == System.Windows.Forms.DialogResult.Cancel) return;
	// create new record in table
	sqlvoterevent.SqlInitialize();
	// New rows start with the Include box ticked.
	sqlvoterevent.Include.Data                     = true;

	// The ids go into the key columns, and the card's control texts go into the joined description
	// columns, so the new row shows event, response and role names without querying again.
	sqlvoterevent.VoterEventId.Data                    = cardvoterevent.sqlvoterevent.VoterEventId.Data;
	sqlvoterevent.VoterId.Data             = cardvoterevent.sqlvoterevent.VoterId.Data;
	sqlvoterevent.EventId.Data                         = cardvoterevent.sqlvoterevent.EventId.Data;
	sqlvoterevent.ResponseTypeId.Data                       = cardvoterevent.sqlvoterevent.ResponseTypeId.Data;
	sqlvoterevent.sqlevent.EventId.Data                        = cardvoterevent.sqlvoterevent.EventId.Data;
	sqlvoterevent.sqlevent.EventName.Text                       = cardvoterevent.ctlEvents.Text;
	sqlvoterevent.sqlresponsetype.ResponseTypeDescription.Text                     = cardvoterevent.ctlResponse.Text;
	// Dates, user fields and comment use AssignIfDifferent, the same copy method OpenExisting uses
	// for these fields.
	sqlvoterevent.DateCreated.AssignIfDifferent(cardvoterevent.sqlvoterevent.DateCreated);
	sqlvoterevent.DateResponded.AssignIfDifferent(cardvoterevent.sqlvoterevent.DateResponded);
	sqlvoterevent.ParticipantRoleType.Data         = cardvoterevent.sqlvoterevent.ParticipantRoleType.Data;
	sqlvoterevent.sqleventparticipanttype.ParticipantTypeDescription.Text = cardvoterevent.ctlRole.Text;
	sqlvoterevent.User001.AssignIfDifferent(cardvoterevent.sqlvoterevent.User001);
	sqlvoterevent.User002.AssignIfDifferent(cardvoterevent.sqlvoterevent.User002);
	sqlvoterevent.Comment.AssignIfDifferent(cardvoterevent.sqlvoterevent.Comment);

	// append event to grid display as new row
	     int   intRow;
	      // create new data row
	      intRow = sqlvoterevent.CreateDataRow_DateSequence();
	      // display new row
	      PositionRow(intRow);
	      // display to cell boundaries
	      ResizeRowSimple(intRow);
	// update summary
	PrepareSummaryGrid_Refresh(true);

	// update count title
	SetTitle();
	// The row count on the voter card's event tab has changed, so that tab item may need
	// redrawing.
	Cardvoter.TabpageEvent.DrawTabItemIfNeeded();
	}
finally
	{
	// Runs even on the early Cancel return above.
	cardvoterevent.FreeResources();
	}
}
////////////////////////////////////////////////////////////////////////////////
public override void ActionRefresh()
{
// if no record loaded, disallow
if (VoterId == 0) return;
// reset data table
sqlvoterevent.SqlClear();
// Column sync is checked both before and after SelectRebuild, so a mismatch is caught on either
// side of the rebuild.
sqlvoterevent.VerifyColumnsInSyncWithDescriptors();
sqlvoterevent.SelectRebuild();
sqlvoterevent.VerifyColumnsInSyncWithDescriptors();
// retrieve table data
TrlDesk_Compact_LoadVoterEvents_ForVoter xTrlDesk_Compact_LoadVoterEvents_ForVoter = new TrlDesk_Compact_LoadVoterEvents_ForVoter(context, this);
// The loader runs as a modal dialog and fills the shared table for this voter, so the rows are in
// place when it returns and it can be freed at once.
xTrlDesk_Compact_LoadVoterEvents_ForVoter.VoterID = VoterId;
xTrlDesk_Compact_LoadVoterEvents_ForVoter.sqlvoterevent = this.sqlvoterevent;
xTrlDesk_Compact_LoadVoterEvents_ForVoter.LaunchAsModalDialog();
xTrlDesk_Compact_LoadVoterEvents_ForVoter.FreeResources();
// update summary
SetAutoSizeRowsAsAppropriate();
// Unlike ActionNew, this calls the summary refresh with no argument.
PrepareSummaryGrid_Refresh();
// update count title
SetTitle();
}
////////////////////////////////////////////////////////////////////////////////
public void Filter()
{
// The result is built in two parts: a response condition and, when contributions are readable, a
// financial condition, joined with AND.
string strWhere     = "";
string strResponse  = "";
string strFinancial = "";
// With all four response boxes ticked, no response condition is added, so every row passes this
// part.
if (!(ctlYes.Checked && ctlNo.Checked && ctlMaybe.Checked && ctlNone.Checked))
   {
   if (ctlYes.Checked    ) strResponse = ExtCore.ExtCore_SqlTable.StringFromRelationOr(context,strResponse,sqlvoterevent.ResponseTypeId.GridColName,"=",1);
   if (ctlNo.Checked     ) strResponse = ExtCore.ExtCore_SqlTable.StringFromRelationOr(context,strResponse,sqlvoterevent.ResponseTypeId.GridColName,"=",2);
   if (ctlMaybe.Checked  ) strResponse = ExtCore.ExtCore_SqlTable.StringFromRelationOr(context,strResponse,sqlvoterevent.ResponseTypeId.GridColName,"=",3);
   if (ctlNone.Checked   ) strResponse = ExtCore.ExtCore_SqlTable.StringFromRelationOr(context,strResponse,sqlvoterevent.ResponseTypeId.GridColName,"=",0);
   // When every box is cleared, the condition becomes EventId equal to 0 rather than an empty
   // string, so clearing all boxes still leaves a condition in place.
   if (strResponse == "")
      strResponse = ExtCore.ExtCore_SqlTable.StringFromRelation(context,sqlvoterevent.sqlevent.EventId.GridColName,"=",0);
   }
// strWhere is still empty here, so the result is just the response condition.
strWhere = ExtCore.ExtCore_SqlTable.StringFromAnd(context,strWhere,strResponse);

// Financial filtering exists only when contribution reading is allowed, which matches where
// PrepareToolStrip creates these controls.
if (context.global.AllowRead_Contribution)
    {
    if (!(ctlPledged.Checked && ctlContributed.Checked && ctlNeither.Checked))
       {
       // Pledged tests PledgeTotal <> 0, Contributed tests ContributionTotal <> 0, and Neither
       // requires both totals to equal 0. The three are joined with OR. For example, Pledged plus
       // Neither keeps rows with a pledge or with no money at all, and hides rows that have only a
       // contribution.
       if (ctlPledged.Checked    ) strFinancial = ExtCore.ExtCore_SqlTable.StringFromRelationOr(context,strFinancial,sqlvoterevent.PledgeTotal.GridColName      ,"<>",0);
       if (ctlContributed.Checked) strFinancial = ExtCore.ExtCore_SqlTable.StringFromRelationOr(context,strFinancial,sqlvoterevent.ContributionTotal.GridColName,"<>",0);
       if (ctlNeither.Checked    ) {
                                   string strNeither = ExtCore.ExtCore_SqlTable.StringFromRelation(context,sqlvoterevent.PledgeTotal.GridColName,"=",0);
                                   strNeither = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context,strNeither,sqlvoterevent.ContributionTotal.GridColName,"=",0);
                                   strFinancial = ExtCore.ExtCore_SqlTable.StringFromOr(context,strFinancial,strNeither);
                                   }
       // Same empty-menu fallback as for responses, this time using VoterId equal to 0.
       if (strFinancial == "")
          strFinancial = ExtCore.ExtCore_SqlTable.StringFromRelation(context,sqlvoterevent.VoterId.GridColName,"=",0);
       }
    // Both parts must hold for a row to show.
    strWhere = ExtCore.ExtCore_SqlTable.StringFromAnd(context,strWhere,strFinancial);
    }
// apply filter to grid display
base.Filter(strWhere);

// update summary
PrepareSummaryGrid_Refresh();

// update count title
SetTitle();
}
////////////////////////////////////////////////////////////////////////////////
public void InheritReadOnlyState(bool flgReadOnlyParent)
{
// The parent's read-only state is inherited, and it is forced on when the user may not update
// voters. Only the New button is touched, and only to disable it. A false flag does not re-enable
// it.
FlgReadOnly = flgReadOnlyParent;
if (context.global.AllowUpdate_Voter == false) FlgReadOnly = true;
if (FlgReadOnly == true)
	{
    SetEnableState_NewButton(false);
	}
}
////////////////////////////////////////////////////////////////////////////////
public override void LoadData()
{
// retrieve table data
TrlDesk_Compact_LoadVoterEvents_ForVoter xTrlDesk_Compact_LoadVoterEvents_ForVoter = new TrlDesk_Compact_LoadVoterEvents_ForVoter(context, this);
// Same load as ActionRefresh, but without clearing or rebuilding the table first. Prepare uses
// this path on first display.
xTrlDesk_Compact_LoadVoterEvents_ForVoter.VoterID = VoterId;
xTrlDesk_Compact_LoadVoterEvents_ForVoter.sqlvoterevent = this.sqlvoterevent;
xTrlDesk_Compact_LoadVoterEvents_ForVoter.LaunchAsModalDialog();
xTrlDesk_Compact_LoadVoterEvents_ForVoter.FreeResources();
// Row sizing is adjusted after the rows arrive.
SetAutoSizeRowsAsAppropriate();
}
////////////////////////////////////////////////////////////////////////////////
public void OnCheckedChanged_Financial(object sender, System.EventArgs eventargs)
{
// The filter is applied first. The bolt icon then marks an active filter, and it is cleared only
// when all three boxes are ticked.
Filter();
if (ctlPledged.Checked && ctlContributed.Checked && ctlNeither.Checked)
   ctlFinancial.Image = null;
else
   ctlFinancial.Image = ExtDeskNet.ExtDesk_Icon.lightning_bolt_16;
// A menu item click closes the drop-down, so it is reopened here to let several boxes be changed
// in a row.
ctlFinancial.ShowDropDown();
}
////////////////////////////////////////////////////////////////////////////////
public void OnCheckedChanged_Response(object sender, System.EventArgs eventargs)
{
// Same pattern as the financial handler, using the four response boxes.
Filter();
if (ctlYes.Checked && ctlNo.Checked && ctlMaybe.Checked && ctlNone.Checked)
   ctlResponse.Image = null;
else
   ctlResponse.Image = ExtDeskNet.ExtDesk_Icon.lightning_bolt_16;
ctlResponse.ShowDropDown();
}
////////////////////////////////////////////////////////////////////////////////
public void OpenExisting(int intRow,int intId)
{
// Unlike ActionNew, the card is opened on the clicked record's id, and its delete action is not
// published.
TrlDesk_Card_VoterEventFromVoter cardvoterevent = new TrlDesk_Card_VoterEventFromVoter(context,null);
cardvoterevent.formCreator = this.formContainer;
cardvoterevent.RecordID = intId;
cardvoterevent.PublishDelete = false;
// With a conditional read, a record deleted since the grid loaded shows up as InitializationError,
// and the user is told before any dialog appears.
cardvoterevent.ReadConditionally = true;
cardvoterevent.Prepare();
if (cardvoterevent.InitializationError == true)
   {
   ExtCore.ExtCore_Util.DisplayError_RecordDeletedSinceListCreated(context);
   return;
   }
cardvoterevent.LaunchAsModalDialog();
try
	{
   // A cancelled edit leaves the grid row as it was.
   if (cardvoterevent.DialogResult == System.Windows.Forms.DialogResult.Cancel) return;
   // A delete done in the card removes the current grid row and resizes the summary, and none of
   // the field copies below are applied.
   if (cardvoterevent.DeleteOccurred == true)
       {
       sqlvoterevent.DeleteCurrentDataRow();
       PrepareSummaryGrid_Size();
       return;
       }
   // copy record data from card to table
   sqlvoterevent.ResponseTypeId.AssignIfDifferent(cardvoterevent.ctlResponse.GetId());
   // The descriptions are copied alongside the ids so the visible link texts match the card.
   sqlvoterevent.sqlresponsetype.ResponseTypeDescription.AssignIfDifferent(cardvoterevent.ctlResponse.Text);
   sqlvoterevent.sqlattendtype.Description.AssignIfDifferent(cardvoterevent.ctlDidTheyActuallyAttend.Text);
    // SelectedIndex -1 means no role was picked, so the role id is kept. The description text is
    // still copied.
    if (cardvoterevent.ctlRole.SelectedIndex != -1)
      sqlvoterevent.ParticipantRoleType.AssignIfDifferent(cardvoterevent.ctlRole.GetId());
   sqlvoterevent.sqleventparticipanttype.ParticipantTypeDescription.AssignIfDifferent(cardvoterevent.ctlRole.Text);
   sqlvoterevent.DateResponded.AssignIfDifferent(cardvoterevent.sqlvoterevent.DateResponded);
   sqlvoterevent.User001.AssignIfDifferent(cardvoterevent.sqlvoterevent.User001);
   sqlvoterevent.User002.AssignIfDifferent(cardvoterevent.sqlvoterevent.User002);
   sqlvoterevent.Comment.AssignIfDifferent(cardvoterevent.sqlvoterevent.Comment);
   sqlvoterevent.SetData();
   sqlvoterevent.GetData();
	}
finally
	{
	cardvoterevent.FreeResources();
	}
}
////////////////////////////////////////////////////////////////////////////////
public void Prepare()
{
// The table must exist before formatting. Data is loaded only for a saved voter, and the summary
// is built after the load, so its totals cover the loaded rows.
Prepare_CreateTable();
Prepare_Format(sqlvoterevent);
if (VoterId != 0) LoadData();
SetTitle();
PrepareSummaryGrid();
PrepareHandlers();
}
////////////////////////////////////////////////////////////////////////////////
public override ExtCore.ExtCore_SqlTable Prepare_CreateTable()
{
// The table is built only once. A second call throws rather than replacing a table already shared
// with loaders and links.
if (sqlvoterevent != null) throw new ExtCore.ExtCore_Exception("redundant Prepare Table request");
sqlvoterevent = new TrlCore.TrlCore_SqlTable_EventVoter(context);
// Event and response type are joined with Join_, while attend type, participant type and voter use
// JoinOuter_.
sqlvoterevent.Join_Event();
sqlvoterevent.JoinOuter_AttendType();
sqlvoterevent.JoinOuter_EventParticipantType();
sqlvoterevent.Join_ResponseType();
sqlvoterevent.JoinOuter_Voter();
sqlvoterevent.sqlattendtype.LinksEnabled = true;
sqlvoterevent.sqlevent.LinksEnabled = true;
sqlvoterevent.sqleventparticipanttype.LinksEnabled = true;
sqlvoterevent.sqlresponsetype.LinksEnabled = true;
sqlvoterevent.sqlvoter.LinksEnabled = true;
// Each of these columns gets OpenExisting as its link handler, keyed by VoterEventId, so clicking
// any of them opens that enrolment.
sqlvoterevent.VoterEventId.RegisterLink(OpenExisting,sqlvoterevent.VoterEventId);
sqlvoterevent.Comment.RegisterLink(OpenExisting,sqlvoterevent.VoterEventId);
sqlvoterevent.User001.RegisterLink(OpenExisting,sqlvoterevent.VoterEventId);
sqlvoterevent.User002.RegisterLink(OpenExisting,sqlvoterevent.VoterEventId);
sqlvoterevent.sqlattendtype.Description.RegisterLink(OpenExisting,sqlvoterevent.VoterEventId);
sqlvoterevent.sqlresponsetype.ResponseTypeDescription.RegisterLink(OpenExisting,sqlvoterevent.VoterEventId);
sqlvoterevent.sqleventparticipanttype.ParticipantTypeDescription.RegisterLink(OpenExisting,sqlvoterevent.VoterEventId);
// The table is tied to the panel's owner form.
sqlvoterevent.SetOwner(panelformOwner);
return sqlvoterevent;
}
////////////////////////////////////////////////////////////////////////////////
public override void Prepare_SystemFormat()
{
// Columns are rebuilt from scratch each time, with the Include column first.
DeleteAllColumns();
CreateIncludeColumn();

// The trailing numbers are column widths. This column's header uses the configured voter title.
CreateTextBoxColumn (sqlvoterevent.VoterEventId                                   ,context.global.VoterTitle+" Event ID",5);
CreateLinkColumn    (sqlvoterevent.sqlevent.EventId                       ,"Event ID",5);
CreateLinkColumn    (sqlvoterevent.sqlevent.EventName                     ,"Event Name",80);
CreateTextBoxColumn_Date(sqlvoterevent.DateCreated                               ,"Date Created");
// This overload passes OpenExisting and VoterEventId directly, so the cell opens the enrolment.
CreateLinkColumn(sqlvoterevent.sqlresponsetype.ResponseTypeDescription  ,"Response",60,OpenExisting,sqlvoterevent.VoterEventId);
CreateTextBoxColumn_Date(sqlvoterevent.DateResponded                            ,"Date Responded");
CreateLinkColumn(sqlvoterevent.sqlattendtype.Description,"Did They Attend",72);
// The money columns appear only with contribution permission. Each one is followed by an
// ActivateSummary_Total call.
if (context.global.AllowRead_Contribution)
   {
   CreateTextBoxColumn_Format2(sqlvoterevent.PledgeTotal                            ,"Pledged",65);
   ActivateSummary_Total();
   CreateTextBoxColumn_Format2(sqlvoterevent.ContributionTotal                           ,"Contributed",65);
   ActivateSummary_Total();
   }
CreateLinkColumn(sqlvoterevent.sqleventparticipanttype.ParticipantTypeDescription,"Participant Role",65,OpenExisting,sqlvoterevent.VoterEventId);
CreateLinkColumn(sqlvoterevent.User001,context.globalLabel.VoterEvent_User001.Label,120,OpenExisting,sqlvoterevent.VoterEventId);
CreateLinkColumn(sqlvoterevent.User002,context.globalLabel.VoterEvent_User002.Label,10,OpenExisting,sqlvoterevent.VoterEventId);
CreateLinkColumn(sqlvoterevent.Comment                            ,"Comment",120,OpenExisting,sqlvoterevent.VoterEventId);
}
////////////////////////////////////////////////////////////////////////////////
public override void Prepare_SystemSelect()
{
// The selected columns must cover every column used by the format, the filter and ActionNew. That
// includes Include, and the money totals only under the same permission.
sqlvoterevent.SelectColumn(sqlvoterevent.Include);
sqlvoterevent.SelectColumn(sqlvoterevent.VoterId);
sqlvoterevent.SelectColumn(sqlvoterevent.VoterEventId);
sqlvoterevent.SelectColumn(sqlvoterevent.EventId);
if (context.global.AllowRead_Contribution)
   {
   sqlvoterevent.SelectColumn(sqlvoterevent.PledgeTotal);
   sqlvoterevent.SelectColumn(sqlvoterevent.ContributionTotal);
   }
sqlvoterevent.SelectColumn(sqlvoterevent.DateCreated);
sqlvoterevent.SelectColumn(sqlvoterevent.DateResponded);
sqlvoterevent.SelectColumn(sqlvoterevent.Comment);
sqlvoterevent.SelectColumn(sqlvoterevent.User001);
sqlvoterevent.SelectColumn(sqlvoterevent.User002);
sqlvoterevent.SelectColumn(sqlvoterevent.ParticipantRoleType);
sqlvoterevent.SelectColumn(sqlvoterevent.ResponseTypeId);
sqlvoterevent.SelectColumn(sqlvoterevent.sqleventparticipanttype.ParticipantTypeDescription);
// EventId from the joined event table is selected as well as the link table's own EventId, because
// the Event ID column displays the joined one.
sqlvoterevent.SelectColumn(sqlvoterevent.sqlevent.EventId);
sqlvoterevent.SelectColumn(sqlvoterevent.sqlevent.EventName);
sqlvoterevent.SelectColumn(sqlvoterevent.sqlattendtype.Description);
sqlvoterevent.SelectColumn(sqlvoterevent.sqlresponsetype.ResponseTypeDescription);
}
////////////////////////////////////////////////////////////////////////////////
public override void PrepareToolStrip(ExtDeskNet.ExtDesk_ToolStrip toolstrip)
{
// The base tools come first, then a separator before this grid's filter buttons.
base.PrepareToolStrip(toolstrip);
toolstrip.AddSeparator();
// Response
ctlResponse = toolstrip.AddDropDownButton("Response", "Filter by event response type.");
// Every item starts ticked, which is the no-filter state, and each click runs
// OnCheckedChanged_Response.
ctlYes = ctlResponse.Add("Yes", OnCheckedChanged_Response);
ctlYes.CheckOnClick = true;
ctlYes.Checked = true;
ctlNo = ctlResponse.Add("No", OnCheckedChanged_Response);
ctlNo.CheckOnClick = true;
ctlNo.Checked = true;
ctlMaybe = ctlResponse.Add("Maybe", OnCheckedChanged_Response);
ctlMaybe.CheckOnClick = true;
ctlMaybe.Checked = true;
ctlNone = ctlResponse.Add("<none>", OnCheckedChanged_Response);
ctlNone.CheckOnClick = true;
ctlNone.Checked = true;
// Financial
if (context.global.AllowRead_Contribution)
    {
    // These controls are built under the same permission that Filter and the format use.
    ctlFinancial = toolstrip.AddDropDownButton("Financial", "Filter by financial support.");
    ctlContributed = ctlFinancial.Add("Contributed", OnCheckedChanged_Financial);
    ctlContributed.CheckOnClick = true;
    ctlContributed.Checked = true;
    ctlPledged = ctlFinancial.Add("Pledged", OnCheckedChanged_Financial);
    ctlPledged.CheckOnClick = true;
    ctlPledged.Checked = true;
    ctlNeither = ctlFinancial.Add("Neither", OnCheckedChanged_Financial);
    ctlNeither.CheckOnClick = true;
    ctlNeither.Checked = true;
    }
}
////////////////////////////////////////////////////////////////////////////////
public void SetTitle()
{
// Counts rows in the data view. For example, three visible rows give "Events [3 records found]".
string strTitle = "Events"+" [" + sqlvoterevent.dataview.Count.ToString() + " records found]";
SetCaptionText(strTitle);
}
////////////////////////////////////////////////////////////////////////////////
}
}
