/*
 * Defines five voter search panels that turn their controls into a SQL WHERE fragment. Prepare
 * builds the controls and GetSql reads them, so Prepare must run before GetSql. GetSql joins its
 * conditions with AND and passes the result through GetSql_Common. When the result is not empty,
 * it marks the shared voter table as used in the WHERE clause. The Limit, Mail Settings and
 * Settings panels lay out empty columns, so their conditions come only from GetSql_Common. Canvass
 * wraps its conditions in an EXISTS subquery tied to the voter's contact id, while Logon also
 * marks the user table that hangs off the voter table.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using ExtCore;
using ExtDeskNet;
using TrlCore;


namespace TrlDeskNet {
/***********************************************************************

  Class: TrlDesk_SearchUnit_Voter_Admin_Limit

***********************************************************************/

public class TrlDesk_SearchUnit_Voter_Admin_Limit : TrlDesk_SearchUnit

{
/// <summary>
/// The voter table that the generated conditions refer to; GetSql sets its UsedInSQLWhere flag.
/// </summary>
public TrlCore_SqlTable_Voter sqlvoter;

public TrlDesk_SearchUnit_Voter_Admin_Limit (TrlCore_Context context,
   TrlCore_SqlTable_Voter sqlvoter) : base (context)

{
this.sqlvoter = sqlvoter;
// Each panel class in these files sets a different id here.
SearchPanelTypeId = 17634;
}


public override void Clear ()

{
base.Clear ();
}


public override ExtDesk_SearchUnit CreateNewInstance ()

{
// The copy gets the same context and voter table, but its controls exist only after its own
// Prepare runs.
ExtDesk_SearchUnit search = new TrlDesk_SearchUnit_Voter_Admin_Limit (context, sqlvoter);
return search;
}


public override string GetSql ()

{
string u_all = "";

// With no controls of its own, the panel returns whatever GetSql_Common adds to an empty string.
u_all = GetSql_Common (u_all);

// The voter table is flagged only when this panel actually contributes a condition.
if (u_all != "")
   sqlvoter.UsedInSQLWhere = true;

return u_all;
}


public override void Prepare ()

{
ExtDesk_Layout l = Prepare_Prolog ("Limit", ExtDesk_Icon.point_of_sale24);

l.OpenColumn ();
l.CloseColumn ();

Prepare_Epilog ();
}

}


/***********************************************************************

  Class: TrlDesk_SearchUnit_Voter_Admin_Logon

***********************************************************************/

public class TrlDesk_SearchUnit_Voter_Admin_Logon : TrlDesk_SearchUnit

{
public ExtDesk_TextBox ctlVoterID;
public TrlCore_SqlTable_Voter sqlvoter;

ExtDesk_CheckBox ctlAllowPollingAccess;
ExtDesk_CheckBox ctlAllowWebProfileAccess;
ExtDesk_CheckBox ctlAllowWindowsAccess;
ExtDesk_CheckBox ctlAllowMembershipAccess;
/// <summary>
/// Every control here is created in Prepare, so GetSql fails with a null reference if Prepare has
/// not run.
/// </summary>
ExtDesk_TextBox ctlLogonUserId;

public TrlDesk_SearchUnit_Voter_Admin_Logon (TrlCore_Context context,
   TrlCore_SqlTable_Voter sqlvoter) : base (context)

{
this.sqlvoter = sqlvoter;

SearchPanelTypeId = 17635;
SetWidth (461);
}


public override void Clear ()

{
base.Clear ();
}


public override ExtDesk_SearchUnit CreateNewInstance ()

{
ExtDesk_SearchUnit search = new TrlDesk_SearchUnit_Voter_Admin_Logon (context, sqlvoter);
return search;
}


public override string GetSql ()

{
string u, u_all = "";
// Passed by reference with u_all, so each SetWhere call can see what earlier calls appended.
bool add_where = false;

// The user id condition targets the logon column of the user table reached through
// sqlvoter.sqluser, not a voter column.
ExtCore_SqlTable.SetWhere (context,
   ctlLogonUserId.GetSql (sqlvoter.sqluser.LogonUserId.SqlColName),
   ref u_all, ref add_where);

ExtCore_SqlTable.SetWhere (context,
   ctlVoterID.GetSql (sqlvoter.ContactId.SqlColName),
   ref u_all, ref add_where);

// A checked box adds "column = 1" with AND, and an unchecked box adds nothing, so these boxes can
// never search for access that is turned off. For example, with Windows and Polling checked, both
// flags must be 1.
if (ctlAllowWindowsAccess.Checked) {
   u = sqlvoter.sqluser.AllowAccessWindows.SqlColName + " = 1 ";
   u_all = ExtCore_SqlTable.StringFromAnd (context, u_all, u); }

if (ctlAllowPollingAccess.Checked) {
   u = sqlvoter.sqluser.AllowAccessPolling.SqlColName + " = 1 ";
   u_all = ExtCore_SqlTable.StringFromAnd (context, u_all, u); }

if (ctlAllowWebProfileAccess.Checked) {
   u = sqlvoter.sqluser.AllowAccessProfile.SqlColName + " = 1 ";
   u_all = ExtCore_SqlTable.StringFromAnd (context, u_all, u); }

if (ctlAllowMembershipAccess.Checked) {
   u = sqlvoter.sqluser.AllowAccessMembership.SqlColName + " = 1 ";
   u_all = ExtCore_SqlTable.StringFromAnd (context, u_all, u); }

u_all = GetSql_Common (u_all);

// Both tables are flagged because the conditions may use user columns as well as voter columns.
if (u_all != "") {
   sqlvoter.UsedInSQLWhere = true;
   sqlvoter.sqluser.UsedInSQLWhere = true; }

return u_all;
}


public override void Prepare ()

{
ExtDesk_Layout l = Prepare_Prolog ("Logon Access", ExtDesk_Icon.point_of_sale24);

l.OpenColumn ();
ctlAllowWindowsAccess = l.CreateCheckBox ("Allow Windows-based access", 200, true);
ctlAllowWebProfileAccess = l.CreateCheckBox ("Allow Web-based Profile Access", 200, true);
ctlAllowPollingAccess = l.CreateCheckBox ("Allow Polling access", 200, true);
ctlAllowMembershipAccess = l.CreateCheckBox ("Allow Membership access", 200, true);
l.CloseColumn ();

l.OpenColumn ();
ctlLogonUserId = l.CreateTextBox ("User ID", 95, 256);
// The label follows the configured voter title, not fixed text.
ctlVoterID = l.CreateTextBox (context.global.VoterTitle + " ID", 95, 256);
l.CloseColumn ();           

Prepare_Epilog ();
}

}


/***********************************************************************

  Class: TrlDesk_SearchUnit_Voter_Admin_MailSettings

***********************************************************************/

public class TrlDesk_SearchUnit_Voter_Admin_MailSettings : TrlDesk_SearchUnit

{
public TrlCore_SqlTable_Voter sqlvoter;

public TrlDesk_SearchUnit_Voter_Admin_MailSettings (TrlCore_Context context,
   TrlCore_SqlTable_Voter sqlvoter) : base (context)

{
this.sqlvoter = sqlvoter;

SearchPanelTypeId = 17636;
SetWidth (1075);
}


public override void Clear ()

{
base.Clear ();
}


public override ExtDesk_SearchUnit CreateNewInstance ()

{
ExtDesk_SearchUnit search = new TrlDesk_SearchUnit_Voter_Admin_MailSettings (context, sqlvoter);
return search;
}


public override string GetSql ()

{
string u_all = "";

u_all = GetSql_Common (u_all);

if (u_all != "")
   sqlvoter.UsedInSQLWhere = true;

return u_all;
}


public override void Prepare ()

{
ExtDesk_Layout l = Prepare_Prolog ("Mail Settings", ExtDesk_Icon.point_of_sale24);

l.OpenColumn ();
l.CloseColumn ();

Prepare_Epilog ();
}

}


/***********************************************************************

  Class: TrlDesk_SearchUnit_Voter_Admin_Settings

***********************************************************************/

public class TrlDesk_SearchUnit_Voter_Admin_Settings : TrlDesk_SearchUnit

{
public TrlCore_SqlTable_Voter sqlvoter;

public TrlDesk_SearchUnit_Voter_Admin_Settings (TrlCore_Context context,
   TrlCore_SqlTable_Voter sqlvoter) : base (context)

{
this.sqlvoter = sqlvoter;

SearchPanelTypeId = 17637;
}


public override void Clear ()

{
base.Clear ();
}


public override ExtDesk_SearchUnit CreateNewInstance ()

{
ExtDesk_SearchUnit search = new TrlDesk_SearchUnit_Voter_Admin_Settings (context, sqlvoter);
return search;
}


public override string GetSql ()

{
string u_all = "";

u_all = GetSql_Common (u_all);

if (u_all != "")
   sqlvoter.UsedInSQLWhere = true;

return u_all;
}


public override void Prepare ()

{
ExtDesk_Layout l = Prepare_Prolog ("Settings", ExtDesk_Icon.point_of_sale24);

l.OpenColumn ();
l.CloseColumn ();

Prepare_Epilog ();
}

}


/***********************************************************************

  Class: TrlDesk_SearchUnit_Voter_Canvass

***********************************************************************/

public class TrlDesk_SearchUnit_Voter_Canvass : TrlDesk_SearchUnit 

{

public ExtDesk_CheckBox ctlAddressNotProcessed;
public ExtDesk_CheckBox ctlAddressProcessed;
public ExtDesk_CheckBox ctlVoterNotProcessed;
public ExtDesk_CheckBox ctlVoterProcessed;
public TrlDesk_CheckedListPanel_ListHeader ctlListHeader;
public TrlDesk_CheckedListPanel_ListDisposition ctlListDisposition;

public TrlCore_SqlTable_Voter sqlvoter;

public TrlDesk_SearchUnit_Voter_Canvass (TrlCore_Context context,
   TrlCore_SqlTable_Voter sqlvoter) : base (context)

{
this.sqlvoter = sqlvoter;

SearchPanelTypeId = 17638;
ExplicitIncludeRequired = true;
SetWidth (760);
Height = 190;
}


public override void Clear ()

{
base.Clear ();
}


public override ExtDesk_SearchUnit CreateNewInstance ()

{
ExtDesk_SearchUnit search = new TrlDesk_SearchUnit_Voter_Canvass (context, sqlvoter);
return search;
}


public override string GetSql ()

{
string u;
string u_all = "";
string s, t, v;
bool do_address = false;

// The subquery starts with a condition that ties its row to the outer voter's ContactId, so u_all
// is never empty from here on.
u_all = ExtCore_SqlTable.StringFromRelation (context, "CL048934", "=", sqlvoter.ContactId.SqlColName, false);

// Each list panel returns an empty string when it adds no filter, and then nothing is appended.
u = ctlListHeader.GetSql ("CL048933");
if (u != "")
   u_all = ExtCore_SqlTable.StringFromAnd (context, u_all, u);

u = ctlListDisposition.GetSql ("CL053914");
if (u != "")
   u_all = ExtCore_SqlTable.StringFromAnd (context, u_all, u);

// A condition is added only when exactly one box of the pair is checked. With Processed checked
// and Not Processed unchecked, the column must be not null; with both or neither checked, there is
// no filter.
if (ctlVoterProcessed.Checked && !ctlVoterNotProcessed.Checked)
   u_all = ExtCore_SqlTable.StringFromNotNullAnd (context, u_all, "CL048989");

if (!ctlVoterProcessed.Checked && ctlVoterNotProcessed.Checked)
   u_all = ExtCore_SqlTable.StringFromNullAnd (context, u_all, "CL048989");
   
// The address processed conditions also set do_address, so the join below is added to the
// subquery.
if (ctlAddressProcessed.Checked && !ctlAddressNotProcessed.Checked) {
   u_all = ExtCore_SqlTable.StringFromNotNullAnd (context, u_all, "CL048990");
   do_address = true; }

if (!ctlAddressProcessed.Checked && ctlAddressNotProcessed.Checked) {
   u_all = ExtCore_SqlTable.StringFromNullAnd (context, u_all, "CL048990");
   do_address = true; }

// With no address filter t stays empty, and the subquery reads only its base table.
t = "";

if (do_address) {
   // The join condition ANDs two column equalities.
   s = ExtCore_SqlTable.StringFromRelation (context, "CL048972", "=", "CL048979", false);
   s = ExtCore_SqlTable.StringFromRelationAnd (context, s, "CL048970", "=", "CL048933", false);
   t = "INNER JOIN " + "TB048973" + " ON " + s; }

// The panel's conditions become one EXISTS test, so a voter matches when at least one related row
// meets them all.
v = "(EXISTS (SELECT " + "CL048932" + "" + " FROM " + "TB048928" + " "
   + t + " WHERE " + u_all + "))";
u_all = v;

u_all = GetSql_Common (u_all);

if (u_all != "")
   sqlvoter.UsedInSQLWhere = true;

return u_all;
}


public override void Prepare ()

{
ExtDesk_GroupBox gb;
ExtDesk_Layout l = Prepare_Prolog ("Canvass", ExtDesk_Icon.contact24a);

l.OpenColumn ();
ctlListHeader = new TrlDesk_CheckedListPanel_ListHeader (context);
ctlListHeader.IncludeNotAssignedItem = false;
ctlListHeader.Prepare ();
l.PlaceControl (ctlListHeader);
l.CloseColumn ();

l.OpenColumn ();
ctlListDisposition = new TrlDesk_CheckedListPanel_ListDisposition (context);
ctlListDisposition.Prepare ();
l.PlaceControl (ctlListDisposition);
l.CloseColumn ();

l.OpenColumn ();
gb = l.OpenGroup ("Processing");
ctlVoterProcessed = l.CreateCheckBox (context.global.VoterTitle + " Processed", 180);
ctlVoterNotProcessed = l.CreateCheckBox (context.global.VoterTitle + " Not Processed", 180);
ctlAddressProcessed = l.CreateCheckBox ("Address Processed", 180);
ctlAddressNotProcessed = l.CreateCheckBox ("Address Not Processed", 180);
l.CloseGroup ();
l.CloseColumn ();

// Lines up the heights of the two list panels and the processing group.
l.SyncHeights (ctlListHeader, gb, ctlListDisposition);
Prepare_Epilog ();
}


/// <summary>
/// Both list panels are created in Prepare, so this must run after it.
/// </summary>
public override void Prepare_After ()

{
ctlListHeader.PrepareAfter ();
ctlListDisposition.PrepareAfter ();
}

}

//  TrlDesk_SearchUnit_Voter_Canvass
}
//  ns TrlDeskNet
