#if !COMPACT_FRAMEWORK
#region

using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;

#endregion

namespace TrlDeskNet
{
public class TrlDesk_SearchUnit_Voter_LawnSign
					:
					TrlDesk_SearchUnit
{
public ExtDesk_ComboBox ctlElection;
public ExtDesk_ComboBox ctlSignType;
public ExtDesk_ComboBox ctlStatus;
public ExtDesk_DateRangeSelector ctlDateRangeChecked;
public ExtDesk_DateRangeSelector ctlDateRangeInstalled;
public ExtDesk_DateRangeSelector ctlDateRangeRemoved;
public ExtDesk_DateRangeSelector ctlDateRangeRequested;
private TrlCore_SqlTable_Voter
	 sqlvoter;

public TrlDesk_SearchUnit_Voter_LawnSign(TrlCore_Context context,TrlCore_SqlTable_Voter sqlvoter)
								 :
	base(context)
		{
	this.sqlvoter=sqlvoter;
	SearchPanelTypeId=17655;
	ExplicitIncludeRequired=true;
	SetWidth(1009);
		}

public override void Clear()
		{
	base.Clear();
		}

public override ExtDesk_SearchUnit CreateNewInstance()
		{
	ExtDesk_SearchUnit unit=new TrlDesk_SearchUnit_Voter_LawnSign(context,sqlvoter);
	return unit;
		}

public override string GetSql()
		{
	string strWhere="";
	strWhere=context.StringFromRelation("CL009957",
					 								 		"=",sqlvoter.ContactId.SqlColName,false);

	string str;

	str=ctlDateRangeRequested.GetSql("CL009961");
	if(str!="")
		{
		strWhere=context.StringFromAnd(strWhere,str);
		}

	str=ctlDateRangeInstalled.GetSql("CL009960");
	if(str!="")
		{
		strWhere=context.StringFromAnd(strWhere,str);
		}

	str=ctlDateRangeChecked.GetSql("CL009959");
	if(str!="")
		{
		strWhere=context.StringFromAnd(strWhere,str);
		}

	str=ctlDateRangeRemoved.GetSql("CL043822");
	if(str!="")
		{
		strWhere=context.StringFromAnd(strWhere,str);
		}

	if(ctlElection.SelectedIndex!=0)
		{
		int intId=ctlElection.GetId();
		str=context.StringFromRelation("CL011094",
			 								 				"=", intId.ToString(),false);
		strWhere=context.StringFromAnd(strWhere,str);
		}

	if(ctlSignType.SelectedIndex!=0)
		{
		str=context.StringFromRelation("CL011095",
			 								 				"=",ctlSignType.GetId());
		strWhere=context.StringFromAnd(strWhere,str);
		}

	int intSearchType=ctlStatus.GetId();
	switch(intSearchType)
		{
	case 1:
		str=context.StringFromRelation("CL009963",
			 										  		"=",intSearchType.ToString(),false);
		strWhere=context.StringFromAnd(strWhere,str);
		break;
	case 2:
		str=context.StringFromRelation("CL009963",
			 										  		"=",intSearchType.ToString(),false);
		strWhere=context.StringFromAnd(strWhere,str);
		break;
	case 3:
		str=context.StringFromRelation("CL009963",
			 										  		"=",intSearchType.ToString(),false);
		strWhere=context.StringFromAnd(strWhere,str);
		break;
	case 0:
		break;
	default:
		break;
		}

	string strExists="(EXISTS (SELECT CL009956 "+
							  "FROM TB009955 WHERE "+
							  strWhere+"))";

	strWhere=strExists;

	strWhere=base.GetSql_Common(strWhere);
	if(strWhere!="")
		sqlvoter.UsedInSQLWhere=true;

	return strWhere;
		}

public override void Prepare()
		{
	TrlCore_SqlTable_SignType sqltblSignType=context.global.sqldatabasePrimary.sqlsigntype;

	ExtDesk_Layout l=Prepare_Prolog("Lawn Sign",ExtDesk_Icon.flag_green_24);

	l.OpenColumn();
	ctlElection=l.CreateComboBox("Election",150,0);

	ctlElection.Add("<ignore>",0);
	ctlElection.LoadArraySkippingFirst(context.global.Elections);
	ctlElection.SelectedIndex=0;

	ctlStatus=l.CreateComboBox("Status",150,0);
	ctlStatus.Add("<ignore>",0);
	ctlStatus.Add("Requested",1);
	ctlStatus.Add("Installed",2);
	ctlStatus.Add("Removed",3);
	ctlStatus.SetIndex_Id(0);

	ctlSignType=l.CreateComboBox("Sign Type",150,0);
	ctlSignType.Add("<ignore>",0);
	ctlSignType.LoadSqlTable(sqltblSignType,
										 sqltblSignType.Description,
										 sqltblSignType.SignTypeId);
	ctlSignType.SelectedIndex=0;
	l.CloseColumn();

	l.OpenColumn();
	ctlDateRangeRequested=l.CreateDateRangeSelector("Date Requested",
															DateTimeKind.Local);
	l.y+=2;

	ctlDateRangeInstalled=l.CreateDateRangeSelector("Date Installed",
															DateTimeKind.Local);
	l.CloseColumn();

	l.OpenColumn();
	ctlDateRangeChecked=l.CreateDateRangeSelector("Date Checked",
															DateTimeKind.Local);
	l.y+=2;

	ctlDateRangeRemoved=l.CreateDateRangeSelector("Date Removed",
															DateTimeKind.Local);
	l.CloseColumn();

	Prepare_Epilog();
		}
	}
}
#endif
