#if !COMPACT_FRAMEWORK
#region

using ExtCore;
using ExtDeskNet;
using TrlCore;

#endregion

namespace TrlDeskNet
{
public class TrlDesk_SearchUnit_Voter_General_Work
					:
					TrlDesk_SearchUnit
{
public ExtDesk_CheckBox ctlLobbyist;
public ExtDesk_TextBox ctlEmployeeID;
public ExtDesk_TextBox ctlEmployer;
public ExtDesk_TextBox ctlFECCommitteeID;
public ExtDesk_TextBox ctlJobTitle;
public ExtDesk_TextBox ctlOccupation;

public TrlCore_SqlTable_Voter
	 sqlvoter;

public TrlDesk_SearchUnit_Voter_General_Work(TrlCore_Context context,TrlCore_SqlTable_Voter sqlvoter)
	:
	base(context)
		{
	this.sqlvoter=sqlvoter;
	SearchPanelTypeId=17654;
	SetWidth(505);
		}

public override void Clear()
		{
	base.Clear();
		}

public override ExtDesk_SearchUnit CreateNewInstance()
		{
	ExtDesk_SearchUnit unit=new TrlDesk_SearchUnit_Voter_General_Work(context,sqlvoter);
	return unit;
		}

public override string GetSql()
		{
	string strWhere="";
	bool wherePresent=false;
	string str;

	context.SetWhere(ctlEmployer.GetSql(sqlvoter.Employer.SqlColName),ref strWhere,ref wherePresent);
	context.SetWhere(ctlOccupation.GetSql(sqlvoter.Occupation.SqlColName),ref strWhere,ref wherePresent);
	if(ctlJobTitle!=null)
		context.SetWhere(ctlJobTitle.GetSql(sqlvoter.JobTitle.SqlColName),ref strWhere,ref wherePresent);
	if(ctlEmployeeID!=null)
		context.SetWhere(ctlEmployeeID.GetSql(sqlvoter.EmployeeId.SqlColName),ref strWhere,ref wherePresent);
	if(ctlFECCommitteeID!=null)
		context.SetWhere(ctlFECCommitteeID.GetSql(sqlvoter.EntityFilerId.SqlColName),ref strWhere,ref wherePresent);

	if(ctlLobbyist!=null && ctlLobbyist.Checked)
		{
		str=context.StringFromRelation(
						 sqlvoter.LobbyistFlag.SqlColName,
						 "=",
						 1);

		context.SetWhere(str,ref strWhere,ref wherePresent);
		}

	strWhere=base.GetSql_Common(strWhere);
	if(strWhere!="")
		sqlvoter.UsedInSQLWhere=true;
	return strWhere;
		}

public override void Prepare()
		{
	ExtDesk_Layout l=Prepare_Prolog("Work",ExtDesk_Icon.point_of_sale24);

	if(context.global.FecFilingModuleActiveAsStandaloneProduct)
		{
		l.OpenColumn();
		ctlEmployer=l.CreateTextBox("Employer",107,256);
		ctlOccupation=l.CreateTextBox("Occupation",107,256);
		l.CloseColumn();
		}
	else
		{
		l.OpenColumn();
		ctlOccupation=l.CreateTextBox("Occupation",107,256);
		ctlJobTitle=l.CreateTextBox("Job Title",107,256);
		ctlEmployer=l.CreateTextBox_SmartLabel(context.globalLabel.Voter_Employer,107,256);
		ctlFECCommitteeID=l.CreateTextBox("Entity Filer ID",107,256);
		l.CloseColumn();
		l.OpenColumn();
		ctlEmployeeID=l.CreateTextBox("Employee ID",127,256);
		ctlLobbyist=l.CreateCheckBox("Lobbyist",95);
		l.CloseColumn();
		}

	Prepare_Epilog();
		}
	}
}
#endif
