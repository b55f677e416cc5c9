/*
 * Voter batch card: the user types voter IDs one at a time, and each ID opens a voter card linked
 * back to this batch. PrepareData builds the header, detail and lookup tables in the constructor,
 * before sqltable is assigned and before PrepareControls binds the grid to the detail table.
 * Read(0) inserts a new header inside an audit transaction, while a nonzero id loads that header
 * and its detail rows in one grouped query. The detail grid shows each processed voter joined with
 * the voter and default address columns. The Lock toggle disables Cancel and Close while it is
 * checked.
 */
using System;



using System.Linq;
using System.Web;
using System.Windows.Forms;

using ExtCore;
using TrlCore;
using ExtDeskNet;

using Control = System.Windows.Forms.Control;

namespace TrlDeskNet
{
public class TrlDesk_Card_VoterBatch : TrlDesk_Panel_Card
{
public int NextSequenceNumber = 1;
public ExtDesk_DataGridUnit Datagridunit;
public ExtDesk_IntegerBox ctlVoterID;
public ExtDesk_ToolStripButton ctlLock;
public ExtDesk_ToolStripButton ctlToolStripClose;

public TrlCore_SqlTable_Voter sqlvoter;
public TrlCore_SqlTable_Voter sqlvoterverify;
public TrlCore_SqlTable_VoterBatchDetail sqlvoterbatchdetail;
public TrlCore_SqlTable_VoterBatchHeader sqlvoterbatchheader;

public TrlDesk_Card_VoterBatch (TrlCore_Context context, Control controlOwner) : base(context, controlOwner) // Constructor
{
WindowId = 52100;
WindowPreferenceVersion = 1;

ShowToolStrip = true;

TreeNodeImage = ExtDesk_Icon.contact16a;

// Must run before the next line, because sqlvoterbatchheader is created inside PrepareData.
PrepareData();

sqltable = sqlvoterbatchheader;
}

/// <summary>
/// An ID of 0 is rejected. Otherwise the voter is looked up directly, and if that fails, through
/// the merge reference from original to current id. The voter card opens with Cardvoterbatch set to
/// this batch. For example, an entered ID of 120 that was merged into 345 opens the card for 345.
/// </summary>
public override void ActionOK ()
{
if (ctlVoterID.Data == 0)
{
ExtDesk_Util.DisplayError("Please enter voter ID.");
return;
}

// A nonzero result is treated as "not found" and falls back to the merge lookup.
int intResult = sqlvoterverify.SqlReadConditional(null, ctlVoterID.Data);

if (intResult != 0)
{
TrlCore_SqlTable_MergeReference sqlmergereference = new TrlCore_SqlTable_MergeReference(context);
sqlmergereference.SelectColumn(sqlmergereference.CurrentVoterId);
sqlmergereference.AltWhere(sqlmergereference.OriginalVoterId, "=", ctlVoterID.Data);
intResult = sqlmergereference.SqlReadConditional();

if (intResult != 0)
{
ExtDesk_Util.DisplayError(context.global.VoterTitle + " record for ID " + ctlVoterID.Data + " not found.");
return;
}
// After this read, sqlvoterverify holds the surviving record, so the card below opens the current
// id rather than the typed one.
sqlvoterverify.SqlRead(null, sqlmergereference.CurrentVoterId.Data);
}

// The voter card is opened on the batch header's database.
TrlDesk_Card_Voter desk = new TrlDesk_Card_Voter(context, this, sqlvoterbatchheader.sqldatabase);
desk.RecordID = sqlvoterverify.ContactId.Data;
desk.LaunchTitle = sqlvoterverify.GetFullNameIfSelected(); // Voter full name of individual selected from card.
desk.Cardvoterbatch = this;
desk.LaunchAsMDIForm(true);

// Clearing the box readies it for the next ID. Pressing OK again without typing one shows the
// "Please enter" message.
ctlVoterID.Data = 0;
}

/// <summary>
/// While checked, Cancel and the tool-strip Close are disabled and Locked is set; unchecking
/// reverses all three.
/// </summary>
public void OnClickLock (object sender, EventArgs evArgs)
{
if (ctlLock.Checked)
{
Button_Cancel.Enabled = false;
ctlToolStripClose.Enabled = false;
Locked = true;
}

else
{
Button_Cancel.Enabled = true;
ctlToolStripClose.Enabled = true;
Locked = false;
}
}
/// <summary>
/// OK, which is also the form's AcceptButton, runs ActionOK. Pressing Enter in the ID box therefore
/// opens a voter.
/// </summary>
protected override void OnClickOK (object sender, EventArgs evArgs)
{
ActionOK();
}

public void OnClickRefresh (object sender, EventArgs eventargs)
{
}

protected override void PrepareControls (ExtDesk_Panel panel, ExtDesk_Layout layout)
{
SetWindowTitle(context.global.VoterTitle + " Batch");

//  Criteria

layout.OpenSection();

layout.OpenColumn();
ctlVoterID = layout.CreateIntegerBox(context.global.VoterTitle + " ID", 100);
layout.CloseColumn();

layout.CloseSection();

layout.OpenSection();

// Created at 500 by 200 and anchored on all sides below, so it grows with the window.
Datagridunit = layout.CreateDataGridUnit(500, 200);
Datagridunit.ShowToolStrip = true;
Datagridunit.ShowSummary = true;
Datagridunit.ShowIncludeColumn = true;
Datagridunit.ShowSortFilterFormatButtons = true;
Datagridunit.PrepareBase();

string strRefreshToolTip = "Reload list in order to bring in current data.";
Datagridunit.toolstrip.AddButton("Refresh", strRefreshToolTip, ExtDesk_Icon.refresh_square16, OnClickRefresh);

Datagridunit.SetDataSource(sqlvoterbatchdetail);
Datagridunit.SetCaptionText(context.global.VoterTitlePlural + " Processed");
Datagridunit.CreateIncludeColumn();
Datagridunit.CreateTextBoxColumn(sqlvoterbatchdetail.VoterBatchDetailId, "ID", 60);
Datagridunit.CreateTextBoxColumn_DateTime(sqlvoterbatchdetail.Date, "Date");
Datagridunit.CreateLinkColumn(sqlvoter.ContactId, "" + context.global.VoterTitle + " ID", 60);
Datagridunit.CreateLinkColumn(sqlvoter.LastName, "Last Name", 80);
Datagridunit.CreateLinkColumn(sqlvoter.FirstName, "First Name", 80);
Datagridunit.CreateLinkColumn(sqlvoter.MiddleName, "MI", 25);
Datagridunit.CreateTextBoxColumn(sqlvoter.sqladdressDefaultDisplay.Street, "Address", 120);
Datagridunit.CreateTextBoxColumn(sqlvoter.sqladdressDefaultDisplay.Street2, "Address Line 2", 1); // Hidden
Datagridunit.CreateTextBoxColumn(sqlvoter.sqladdressDefaultDisplay.City, "City", 80);
Datagridunit.CreateTextBoxColumn(sqlvoter.sqladdressDefaultDisplay.State, "" + context.globalLabel.General_State.Label, 35);
Datagridunit.CreateTextBoxColumn(sqlvoter.sqladdressDefaultDisplay.ZipCode, "" + context.globalLabel.General_Zip.Label, 70);
Datagridunit.PrepareHandlers();

layout.CloseSection();

Datagridunit.AnchorAllSides();

// Making OK the AcceptButton lets Enter submit each typed ID.
AcceptButton = CreateControlButton_OK();
}

public void PrepareData()
{
sqlvoterbatchheader = new TrlCore_SqlTable_VoterBatchHeader(context);
sqlvoterbatchheader.SelectColumn(sqlvoterbatchheader.CreateDate);
sqlvoterbatchheader.SelectColumn(sqlvoterbatchheader.CreateUserId);
sqlvoterbatchheader.SelectColumn(sqlvoterbatchheader.Description);
sqlvoterbatchheader.SelectColumn(sqlvoterbatchheader.VoterBatchHeaderId);
sqlvoterbatchheader.CreateDataTable();

sqlvoterbatchdetail = new TrlCore_SqlTable_VoterBatchDetail(context);
// The joined voter table is aliased via TableNameAs and given its search joins before its name and
// default-address columns are selected into the detail table below.
sqlvoter = sqlvoterbatchdetail.Join_Voter(); // Return joined Voter table for use as needed.
sqlvoter.TableNameAs = "TB008485";
sqlvoter.JoinSearchTables();

sqlvoterbatchdetail.SelectColumn(sqlvoterbatchdetail.Include);
sqlvoterbatchdetail.SelectColumn(sqlvoterbatchdetail.Date);
sqlvoterbatchdetail.SelectColumn(sqlvoterbatchdetail.VoterBatchDetailId);
sqlvoterbatchdetail.SelectColumn(sqlvoterbatchdetail.VoterBatchHeaderId);
sqlvoterbatchdetail.SelectColumn(sqlvoterbatchdetail.VoterId);
sqlvoterbatchdetail.SelectColumn(sqlvoter.ContactId);
sqlvoterbatchdetail.SelectColumn(sqlvoter.LastName);
sqlvoterbatchdetail.SelectColumn(sqlvoter.FirstName);
sqlvoterbatchdetail.SelectColumn(sqlvoter.MiddleName);
sqlvoterbatchdetail.SelectColumn(sqlvoter.sqladdressDefaultDisplay.Street);
sqlvoterbatchdetail.SelectColumn(sqlvoter.sqladdressDefaultDisplay.Street2);
sqlvoterbatchdetail.SelectColumn(sqlvoter.sqladdressDefaultDisplay.City);
sqlvoterbatchdetail.SelectColumn(sqlvoter.sqladdressDefaultDisplay.State);
sqlvoterbatchdetail.SelectColumn(sqlvoter.sqladdressDefaultDisplay.ZipCode);
sqlvoterbatchdetail.CreateDataTable();
// Sets this card as the detail table's panelformOwner_Actual.
sqlvoterbatchdetail.panelformOwner_Actual = this;

// Voter table lookup tool structures.
sqlvoterverify = new TrlCore_SqlTable_Voter(context);
// A lookup table reused by every ActionOK call. It selects only the id and name columns, which
// GetFullNameIfSelected reads for the launch title.
sqlvoterverify.SelectColumn(sqlvoterverify.ContactId);
sqlvoterverify.SelectColumn(sqlvoterverify.LastName);
sqlvoterverify.SelectColumn(sqlvoterverify.FirstName);
sqlvoterverify.SelectColumn(sqlvoterverify.MiddleName);
sqlvoterverify.CreateDataTable();
}

public override void PrepareToolStrip (ExtDesk_ToolStrip toolstrip)
{
}

/// <summary>
/// Id 0 creates a new header stamped with the current time and logon user, then returns 0 without
/// loading any details, so the grid starts empty. A nonzero id returns 1 only when the header row
/// is missing; a batch with no detail rows loads as empty.
/// </summary>
public override int Read (int intId)
{
int intErrorCode;
ExtCore_SqlConn sqlconn = null;

if (intId == 0)
{
// The connection opened here, passed by ref, is used by both the insert and the commit that
// follows.
sqlvoterbatchheader.BeginAuditTran(ref sqlconn);
sqlvoterbatchheader.CreateDate.Data = DateTime.Now;
sqlvoterbatchheader.CreateUserId.Data = context.global.LogonUserIdFromVoterTable;
sqlvoterbatchheader.SqlInsert(sqlconn);
// The audit entry uses VoterBatchHeaderId.Data as it stands after SqlInsert.
sqlvoterbatchheader.CommitAuditTran(ref sqlconn, sqlvoterbatchheader.TableId, sqlvoterbatchheader.VoterBatchHeaderId.Data, "Created Voter Batch: " + sqlvoterbatchheader.GetDescription());
return 0;
}

SqlGroupOpen();
// A single parameter is shared by both reads, so the header and the detail rows are filtered on
// the same id.
ExtCore_SqlParm sqlparmId = SqlGroupAddParm_Integer(intId);
SqlGroupRead(sqlvoterbatchheader, sqlvoterbatchheader.SelectID_New(sqlparmId));
SqlGroupRead(sqlvoterbatchdetail, sqlvoterbatchdetail.SelectRowsForVoterBatchHeader(sqlparmId));
SqlGroupClose();

intErrorCode = 0;

if (sqlvoterbatchheader.dtable.Rows.Count == 0)
{
ExtDesk_Util.DisplayError(context.global.VoterTitle + " record " + intId + " not found.");
intErrorCode = 1;
}

return intErrorCode;
}

public override void VerifyParameters ()
{
return;
}

}
}
