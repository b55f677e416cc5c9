/*
 * Builds the poll search panel with a name box, three status check boxes, and created, started and
 * ended date ranges. GetSql turns the status boxes into an OR of start-date and end-date null
 * tests. It then ANDs that with the name and date-range conditions into a WHERE fragment over the
 * poll table. Prepare must run before GetSql, which reads every control Prepare creates.
 */
using System;
using System.Windows.Forms;

using TrlCore;
using ExtCore;
using ExtDeskNet;
using FecDisclosure;
using System.Runtime.Versioning;


namespace TrlDeskNet
{
public class TrlDesk_SearchUnit_Poll_General : TrlDesk_SearchUnit
{
public ExtDesk_CheckBox ctlNotYetOpen;
public ExtDesk_CheckBox ctlOpen;
public ExtDesk_CheckBox ctlClosed;

public ExtDesk_DateRangeSelector ctlDateCreated;
public ExtDesk_DateRangeSelector ctlDateStarted;
public ExtDesk_DateRangeSelector ctlDateEnded;

public ExtDesk_TextBox ctlName;

public TrlCore_SqlTable_Poll sqlpoll;


public TrlDesk_SearchUnit_Poll_General(TrlCore_Context context, TrlCore_SqlTable_Poll sqlpoll) : base(context)
{
this.sqlpoll = sqlpoll;

SearchPanelTypeId = 17616;
SetWidth(685);
}


public override void Clear()
{
base.Clear();
}


public override ExtDesk_SearchUnit CreateNewInstance()
{
var retobj = new TrlDesk_SearchUnit_Poll_General(context, sqlpoll);
return retobj;
}



public override string GetSql()
{
var sqlfinal = "";
var isunion = false;
// The name condition is added through SetWhere, which receives sqlfinal and isunion by reference.
ExtCore_SqlTable.SetWhere(context, ctlName.GetSql(sqlpoll.PollName), ref sqlfinal, ref isunion);

if ((ctlNotYetOpen.Checked && ctlOpen.Checked && ctlClosed.Checked) || 
	(ctlNotYetOpen.Checked == false && ctlOpen.Checked == false && ctlClosed.Checked == false))
	{
	// nothing checked disables and is the same as all
	// checkbox selections
	}
else
	{
	var ss = "";
	string sss;

	// Each checked status adds one alternative: not yet opened means no start date, open means a
	// start date but no end date, and closed means an end date. Example: Open and Closed checked
	// keep polls with a start and no end, or with any end date.
	if (ctlNotYetOpen.Checked)
		{
		sss = ExtCore_SqlTable.StringFromNull(context, sqlpoll.PollStartDate);
		ss = ExtCore_SqlTable.StringFromOr(context, ss, sss);
		}

	if (ctlOpen.Checked)
		{
		sss = ExtCore_SqlTable.StringFromNotNull(context, sqlpoll.PollStartDate);
		sss = ExtCore_SqlTable.StringFromNullAnd(context, sss, sqlpoll.PollEndDate);
		ss = ExtCore_SqlTable.StringFromOr(context, ss, sss);
		}

	if (ctlClosed.Checked)
		{
		sss = ExtCore_SqlTable.StringFromNotNull(context, sqlpoll.PollEndDate);
		ss = ExtCore_SqlTable.StringFromOr(context, ss, sss);
		}
	sqlfinal = ExtCore_SqlTable.StringFromAnd(context, sqlfinal, ss);
	// Any status or date condition sets isunion, which flags the poll table as used in the WHERE
	// clause even before GetSql_Common runs.
	isunion = true;
	}

var s = ctlDateCreated.GetSql(sqlpoll.DateCreated);
if (s != "")
	{
	sqlfinal = ExtCore_SqlTable.StringFromAnd(context, sqlfinal, s);
	isunion = true;
	}

s = ctlDateStarted.GetSql(sqlpoll.PollStartDate);
if (s != "")
	{
	sqlfinal = ExtCore_SqlTable.StringFromAnd(context, sqlfinal, s);
	isunion = true;
	}

s = ctlDateEnded.GetSql(sqlpoll.PollEndDate);
if (s != "")
	{
	sqlfinal = ExtCore_SqlTable.StringFromAnd(context, sqlfinal, s);
	isunion = true;
	}
if (isunion == true)
	sqlpoll.UsedInSQLWhere = true;

sqlfinal = GetSql_Common(sqlfinal);
// After GetSql_Common, a non-empty result also flags the poll table.
if (sqlfinal != "")
	sqlpoll.UsedInSQLWhere = true;

return sqlfinal;
}




public override void Prepare()
{
var layout0 = Prepare_Prolog("Name", ExtDesk_Icon.telephone_24);

layout0.OpenColumn(60);
ctlName = layout0.CreateTextBox("Name", 200, 256);

layout0.NewLine();
layout0.NewHalfLine();
ctlNotYetOpen = layout0.CreateCheckBox("Polls not yet opened", 200);
// Pulling y back by 4 after each check box packs the three status boxes closer together.
layout0.y -= 4;

ctlOpen = layout0.CreateCheckBox("Polls open", 200);
layout0.y -= 4;

ctlClosed = layout0.CreateCheckBox("Polls closed", 200);
layout0.CloseColumn();

layout0.OpenColumn(85);
ctlDateCreated = layout0.CreateDateRangeSelector("Date Created", DateTimeKind.Local);
ctlDateStarted = layout0.CreateDateRangeSelector("Date Started", DateTimeKind.Local);
ctlDateEnded = layout0.CreateDateRangeSelector("Date Ended", DateTimeKind.Local);
layout0.CloseColumn();

Prepare_Epilog();
}
}
}
