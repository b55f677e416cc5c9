/*
 * Builds a search panel that filters voters by their event records: the selected events, RSVP
 * answers and attendance. It can also add a financial test against two other tables, chosen
 * through the Contributed, Pledged and Neither boxes. GetSql puts the event, RSVP and attendance
 * choices into one EXISTS over the event table, correlated on the voter's contact id, then ANDs in
 * an OR of the ticked financial tests. Prepare builds the four panels in separate columns, and
 * Prepare_After finishes each one.
 */
using System.Windows.Forms;

using ExtDeskNet;
using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
public class TrlDesk_SearchUnit_Voter_Event: TrlDesk_SearchUnit
{

// ################ CONTROLS

public  ExtDesk_CheckedListPanel ctlFinancial;
public  ExtDesk_CheckedListPanel ctlResponse;
public  ExtDesk_CheckedListPanel ctlAttend;
public TrlDesk_CheckedListPanel_Event   ctlEvent;

// ################ LOCAL

  public TrlCore_SqlTable_Voter   sqlvoter;

// ################ CONTEXT

public
  TrlDesk_SearchUnit_Voter_Event(TrlCore_Context context, TrlCore_SqlTable_Voter sqlvoter): base(context)
{
  this.sqlvoter = sqlvoter;
  SearchPanelTypeId = 17643;
  ExplicitIncludeRequired = true;
  SetWidth(760);
  Height = 190;
}

// ################ CLEAR

public override void  Clear()
{
  base.Clear();
}

// ################ CREATE

public override ExtDesk_SearchUnit CreateNewInstance()
{
  ExtDesk_SearchUnit search = new TrlDesk_SearchUnit_Voter_Event(context,sqlvoter);
  return search;
}

// ################ GETSQL

public override string GetSql()
{
  string s;
  string str = "";
  string str_relate;

  // Correlates event rows with the outer voter. This condition is always present, so every later
  // AND has a left side.
  str = ExtCore_SqlTable.StringFromRelation(context, "CL011284","=",sqlvoter.ContactId.SqlColName,false);

  // The event selection is ANDed in only when the panel returns a condition.
  s = ctlEvent.GetSql("CL011282");
  if(s != "")  str = ExtCore_SqlTable.StringFromAnd(context, str,s); 

  // RSVP and attendance each add a condition only when at least one box is ticked; with none
  // ticked they do not narrow the match.
  if(!ctlResponse.IfAllUnchecked())
  {
    s = ctlResponse.GetSql("CL045311");

    str = ExtCore_SqlTable.StringFromAnd(context, str,s);
  }

  if(!ctlAttend.IfAllUnchecked())
  {
    s = ctlAttend.GetSql("CL047188");

    str = ExtCore_SqlTable.StringFromAnd(context, str,s);
  }

  string strWhere = "SELECT * FROM TB011278 WHERE " + str;

  // All event conditions share one EXISTS, so a single event row must satisfy them together.
  str = "(EXISTS (" + strWhere + "))";

  str_relate = str;

  // With no Financial box ticked, or with every box ticked, no financial test is added and only
  // the event EXISTS remains.
  if(ctlFinancial.IfAllUnchecked() || ctlFinancial.IfAllChecked())
  {
  }
  else
  {
    // Each ticked box adds one alternative, and the OR of them is ANDed with the event test. For
    // example, ticking ids 1 and 3 keeps voters with a matching row in the first table, or with
    // none in either table.
    string  str_or = "";

    if(ctlFinancial.GetIDChecked(1))
    {
    s = ExtCore_SqlTable.StringFromRelation(context, "CL010595","=",sqlvoter.ContactId.SqlColName,false);

    // The same event selection is applied to this table's event column, so only rows for the
    // chosen events count.
    s = ExtCore_SqlTable.StringFromAnd(context, s,ctlEvent.GetSql("CL042407"));

    str = "(EXISTS (SELECT * FROM TB010611 WHERE " + s + "))";

    str_or = ExtCore_SqlTable.StringFromOr(context, str_or,str);
    }

    if(ctlFinancial.GetIDChecked(2))
    {
    s = ExtCore_SqlTable.StringFromRelation(context, "CL044000","=",sqlvoter.ContactId.SqlColName,false);

    s = ExtCore_SqlTable.StringFromAnd(context, s,ctlEvent.GetSql("CL044004"));

     str = "(EXISTS (SELECT * FROM TB044001 WHERE " + s + "))";

    str_or = ExtCore_SqlTable.StringFromOr(context, str_or,str);
    }

    if(ctlFinancial.GetIDChecked(3))
    {
    s = ExtCore_SqlTable.StringFromRelation(context, "CL010595","=",sqlvoter.ContactId.SqlColName,false);

    s = ExtCore_SqlTable.StringFromAnd(context, s,ctlEvent.GetSql("CL042407"));

    // Id 3, the Neither item, requires no matching row in either table for the selected events.
    string str_contributed = "(NOT EXISTS (SELECT * FROM TB010611 WHERE " + s + "))";

    s = ExtCore_SqlTable.StringFromRelation(context, "CL044000","=",sqlvoter.ContactId.SqlColName,false);

    s = ExtCore_SqlTable.StringFromAnd(context, s,ctlEvent.GetSql("CL044004"));

    string str_pledged = "(NOT EXISTS (SELECT * FROM TB044001 WHERE " + s + "))";

    str = ExtCore_SqlTable.StringFromAnd(context, str_contributed,str_pledged);

    str_or = ExtCore_SqlTable.StringFromOr(context, str_or,str);
    }

    str_relate = ExtCore_SqlTable.StringFromAnd(context, str_relate,str_or);
  }

  str = str_relate;

  str = base.GetSql_Common(str);

  if(str != "")  sqlvoter.UsedInSQLWhere = true;

  return  str;
}

// ################ PREPARE

public override void  Prepare()
{
ExtDesk_Layout layout;

ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context,"7/12/2016 ",ExtCore_Debug.GetSourceLoc());


layout = Prepare_Prolog("Events",ExtDesk_Icon.group_user24);

layout.OpenColumn();
  // The event panel is created directly. IncludeNotAssignedItem is set before Prepare, and the
  // prepared panel is then placed into the column.
  ctlEvent = new TrlDesk_CheckedListPanel_Event(context);
  ctlEvent.IncludeNotAssignedItem = false;
  ctlEvent.Prepare();
  layout.PlaceControl(ctlEvent);
layout.CloseColumn();

layout.OpenColumn();
  ctlResponse = layout.CreateCheckedListPanel_Or("RSVP",125,150,true);
  ctlResponse.AddFull("Yes",(int)TrlTableRef_Event_Id.Yes,false);
  ctlResponse.AddFull("No",(int)TrlTableRef_Event_Id.No,false);
  ctlResponse.AddFull("Maybe",(int)TrlTableRef_Event_Id.Maybe,false);
  ctlResponse.AddFull("None",(int)TrlTableRef_Event_Id.None,false);
  ctlResponse.ShowAll();
layout.CloseColumn();

layout.OpenColumn();
  ctlAttend = layout.CreateCheckedListPanel_Or("Attend?",125,150,true);
  ctlAttend.AddFull("Yes",(int)TrlTableRef_Attend_Id.Yes,false);
  ctlAttend.AddFull("No",(int)TrlTableRef_Attend_Id.No,false);
  ctlAttend.AddFull("Don't KNow",(int)TrlTableRef_Attend_Id.Idunno,false);
  ctlAttend.ShowAll();
layout.CloseColumn();


layout.OpenColumn();
  ctlFinancial = layout.CreateCheckedListPanel_Or("Financial",125,150,true);
  ctlFinancial.AddFull("Contributed",(int)TrlTableRef_ProductAmountType_Id.Contributed,false);
  ctlFinancial.AddFull("Pledged",(int)TrlTableRef_ProductAmountType_Id.Pledged,false);
  // Neither uses the literal id 3, the same number GetSql checks.
  ctlFinancial.AddFull("Neither",3,false);
  ctlFinancial.ShowAll();
layout.CloseColumn();

Prepare_Epilog();
}


public override void  Prepare_After( ) 
{
// Finishes each of the four panels built in Prepare, so those panels must already exist when this
// runs.
ctlEvent.PrepareAfter();
ctlResponse.PrepareAfter();
ctlAttend.PrepareAfter();
ctlFinancial.PrepareAfter();
}

}
}
