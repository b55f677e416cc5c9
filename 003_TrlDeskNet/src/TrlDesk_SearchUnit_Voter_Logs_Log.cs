#if !COMPACT_FRAMEWORK
#region

using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;

#endregion

namespace TrlDeskNet
{
public class TrlDesk_SearchUnit_Voter_Logs_Log
					:
					TrlDesk_SearchUnit
{
public ExtDesk_CheckedListDropDown
	 ctlLogType;

public ExtDesk_ComboBox
	 ctlLogTypeOld;

public ExtDesk_DateRangeSelector
	 ctlDateRange;

public ExtDesk_RichTextBox
	 ctlLogText;

public TrlCore_SqlTable_Log
	 sqllog;

private TrlCore_SqlTable_Voter
	 sqlvoter;

public TrlDesk_SearchUnit_Voter_Logs_Log(TrlCore_Context context,TrlCore_SqlTable_Voter sqlvoter)
								: base(context)
	{
	this.sqllog=new TrlCore_SqlTable_Log(context,true);
	this.sqlvoter=sqlvoter;
	SearchPanelTypeId=17656;
	ExplicitIncludeRequired=true;
	SetWidth(633);
		}

public override void Clear()
	{
	base.Clear();
		}

public override ExtDesk_SearchUnit CreateNewInstance()
		{
	ExtDesk_SearchUnit unit=new TrlDesk_SearchUnit_Voter_Logs_Log(context,sqlvoter);
	return unit;
		}

public override string GetSql()
		{
	string strWhere="";
	bool wherePresent=false;
	strWhere=context.StringFromRelation("CL010624",
					 								 		"=",sqlvoter.ContactId.SqlColName,false);

	context.SetWhere(ctlLogText.GetSql(sqllog.Content.SqlColName),ref strWhere,ref wherePresent);

	string str;

	str=ctlDateRange.GetSql("CL010621");
	if(str!="")
	{
	strWhere=context.StringFromAnd(strWhere,str);
	wherePresent=true;
	}
	
	str=ctlLogType.GetSql(sqllog.LogTypeId.SqlColName);
	context.SetWhere(str,ref strWhere,ref wherePresent);
	
	if(wherePresent==false)
		return "";

	strWhere="(EXISTS (SELECT CL010625 "+
							  "FROM TB010616 WHERE "+
							  strWhere+"))";
	strWhere=base.GetSql_Common(strWhere);
	if(strWhere!="")
		sqlvoter.UsedInSQLWhere=true;

	return strWhere;
		}

public ExtDesk_Compact_CheckedList OnGetCompactCheckedList_LogType()
		{
	TrlDesk_Compact_CheckedList_LogType cl;
	cl=new TrlDesk_Compact_CheckedList_LogType(context,this);
	return cl;
		}

public override void Prepare()
		{
	ExtDesk_Layout l=Prepare_Prolog("Log",ExtDesk_Icon.journal24);

	TrlCore_SqlTable_LogType sqlLogType=sqlvoter.sqldatabase.sqllogtype;

	l.OpenColumn(80);

	ctlDateRange=l.CreateDateRangeSelector("Date Range",DateTimeKind.Local);
	l.y+=2;

	ExtDesk_Label lbctlLabel=l.CreateLabel("Text");
	ctlLogText=l.CreateRichTextBox(224,70,true);
	ctlLogText.ctlLabel=lbctlLabel;
	lbctlLabel.AssociateControl(ctlLogText);

	l.CloseColumn();


	l.OpenColumn(80);
	bool wantSelectionOnly=true;
	ctlLogType=l.CreateCheckedListDropDown("Log Type",170,
								 						wantSelectionOnly,null);

	ctlLogType.RegisterGetCompactCheckedList(
								 								 OnGetCompactCheckedList_LogType);
	l.CloseColumn();

	Prepare_Epilog();
		}

	}
}
#endif
