/*
 * Filters voters by create date, update date and the user who created the record. The constructor
 * loads every user together with the linked voter's contact id and name, and Prepare fills the
 * Created By combo box from those rows. GetSql adds the date ranges, passes them through
 * GetSql_Common, and then appends the creator condition.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ExtCore;
using ExtDeskNet;
using TrlCore;


namespace TrlDeskNet {
/***********************************************************************

  Class: TrlDesk_SearchUnit_Voter_Admin_Control

***********************************************************************/

public class TrlDesk_SearchUnit_Voter_Admin_Control : TrlDesk_SearchUnit 

{

public ExtDesk_DateRangeSelector ctlCreateDateRange;
public ExtDesk_DateRangeSelector ctlUpdateDateRange;
public TrlCore_SqlTable_Voter sqlvoter;

public ExtDesk_ComboBox CbCreateUser;
public TrlCore_SqlTable_User sqluser;

public TrlDesk_SearchUnit_Voter_Admin_Control (TrlCore_Context context,
   TrlCore_SqlTable_Voter sqlvoter) : base (context)

{
this.sqlvoter = sqlvoter;

// The user list is loaded once per instance, so each CreateNewInstance runs this query again.
sqluser = new TrlCore_SqlTable_User (context);
   sqluser.Join_Voter ();
sqluser.SelectAll ();
sqluser.SelectColumn (sqluser.sqlvoter.ContactId);
sqluser.SelectColumn (sqluser.sqlvoter.FirstLastName);
sqluser.SqlLoad ();

SearchPanelTypeId = 17633;
SetWidth (638);
}


public override void Clear ()

{
base.Clear ();
}


public override ExtDesk_SearchUnit CreateNewInstance ()

{
ExtDesk_SearchUnit search = new TrlDesk_SearchUnit_Voter_Admin_Control (context, sqlvoter);
return search;
}


public override string GetSql ()

{
string s;
string u_all = "";

s = ctlCreateDateRange.GetSql (sqlvoter.CreateDate);
if (s != "")
   u_all = ExtCore_SqlTable.StringFromAnd (context, u_all, s);

s = ctlUpdateDateRange.GetSql (sqlvoter.UpdateDate);
if (s != "")
   u_all = ExtCore_SqlTable.StringFromAnd (context, u_all, s);

u_all = GetSql_Common (u_all);

// The creator condition is added after GetSql_Common, so GetSql_Common never sees it.
int id;

id = CbCreateUser.GetId ();
// Id 0 is the "<ignore>" entry, and any id of 0 or below adds no creator filter.
if (id > 0) {
   s = ExtCore_SqlTable.StringFromRelation (context,
      sqlvoter.CreateContactId.SqlColName, "=", id);
   u_all = ExtCore_SqlTable.StringFromAnd (context, u_all, s); }

if (u_all != "")
   sqlvoter.UsedInSQLWhere = true;

return u_all;
}


public override void Prepare ()

{
ExtDesk_Layout l = Prepare_Prolog ("Control", ExtDesk_Icon.point_of_sale24);

l.OpenColumn (80);
ctlCreateDateRange = l.CreateDateRangeSelector ("Create Date", DateTimeKind.Local);
l.y += 2;
ctlUpdateDateRange = l.CreateDateRangeSelector ("Update Date", DateTimeKind.Local);
l.CloseColumn ();

l.OpenColumn (140);
l.intLabelWidth = 85;
CbCreateUser = l.CreateComboBox ("Created By", 170, 256, false);
// An entry with id 0 lets the user turn the creator filter off.
CbCreateUser.Add ("<ignore>", 0);

for (int i = 0; i < sqluser.dtable.Rows.Count; i++) {
   // GetData loads row i into the column objects, so the Text and Data read on the next line
   // belong to that row.
   sqluser.GetData (i);
   CbCreateUser.Add (sqluser.sqlvoter.FirstLastName.Text, sqluser.sqlvoter.ContactId.Data);
   CbCreateUser.Sorted = true; 
   CbCreateUser.AutoSizeDropDownWidth (); }

// Starts on "<ignore>", so no creator filter applies until the user picks one.
CbCreateUser.SetIndex_Id (0);
l.CloseColumn ();

Prepare_Epilog ();
}

}

//  TrlDesk_SearchUnit_Voter_Admin_Control
}
//  ns TrlDeskNet
