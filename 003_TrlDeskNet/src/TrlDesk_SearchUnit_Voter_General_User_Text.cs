#if !COMPACT_FRAMEWORK
#region

using ExtCore;
using ExtDeskNet;
using TrlCore;

#endregion

namespace TrlDeskNet
{
public class TrlDesk_SearchUnit_Voter_General_User_Text
					:
					TrlDesk_SearchUnit
{
public ExtDesk_ComboBox ctlUser001;
public ExtDesk_ComboBox ctlUser002;
public ExtDesk_ComboBox ctlUser003;
public ExtDesk_ComboBox ctlUser004;
public ExtDesk_ComboBox ctlUser005;
public ExtDesk_ComboBox ctlUser006;
public ExtDesk_TextBox ctlUser007;
public ExtDesk_TextBox ctlUser008;
public ExtDesk_TextBox ctlUser009;
public ExtDesk_TextBox ctlUser010;
public ExtDesk_TextBox ctlUser011;
public ExtDesk_TextBox ctlUser012;

public TrlCore_SqlTable_Voter sqlvoter;

public TrlDesk_SearchUnit_Voter_General_User_Text(TrlCore_Context context, TrlCore_SqlTable_Voter sqlvoter)
	:
	base(context)
		{
	this.sqlvoter=sqlvoter;
	SearchPanelTypeId = 17653;

	SetWidth(911);
		}

public override void Clear()
		{
	base.Clear();
		}

public override ExtDesk_SearchUnit CreateNewInstance()
		{
	ExtDesk_SearchUnit unit = new TrlDesk_SearchUnit_Voter_General_User_Text(context,sqlvoter);
	return unit;
		}

public override string GetSql()
		{
	string strWhere = "";
	bool wherePresent = false;

	context.SetWhere(ctlUser001.GetSql(sqlvoter.User001), ref strWhere, ref wherePresent);
	context.SetWhere(ctlUser002.GetSql(sqlvoter.User002), ref strWhere, ref wherePresent);
	context.SetWhere(ctlUser003.GetSql(sqlvoter.User003), ref strWhere, ref wherePresent);
	context.SetWhere(ctlUser004.GetSql(sqlvoter.User004), ref strWhere, ref wherePresent);

	context.SetWhere(ctlUser005.GetSql(sqlvoter.User005), ref strWhere, ref wherePresent);
	context.SetWhere(ctlUser006.GetSql(sqlvoter.User006), ref strWhere, ref wherePresent);
	context.SetWhere(ctlUser007.GetSql(sqlvoter.User007), ref strWhere, ref wherePresent);
	context.SetWhere(ctlUser008.GetSql(sqlvoter.User008), ref strWhere, ref wherePresent);

	context.SetWhere(ctlUser009.GetSql(sqlvoter.User009), ref strWhere, ref wherePresent);
	context.SetWhere(ctlUser010.GetSql(sqlvoter.User010), ref strWhere, ref wherePresent);
	context.SetWhere(ctlUser011.GetSql(sqlvoter.User011), ref strWhere, ref wherePresent);
	context.SetWhere(ctlUser012.GetSql(sqlvoter.User012), ref strWhere, ref wherePresent);

	strWhere = base.GetSql_Common(strWhere);

	if (strWhere != "")
		sqlvoter.UsedInSQLWhere = true;

	return strWhere;
		}

public override void Prepare()
		{
	ExtDesk_Layout l = Prepare_Prolog("User Fields",ExtDesk_Icon.core2properties24);
	System.Collections.Generic.List<string> colEmpty=new System.Collections.Generic.List<string>();

		l.intLabelWidth=160;

		l.OpenColumn();

		ctlUser001 = l.CreateComboBox_SmartLabel(context.globalLabel.Voter_UserField01,115,256);
		if(sqlvoter.sqldatabase.VoterUser001.Count>1000)
			ctlUser001.PrepareAutoFill(colEmpty);
		else
			ctlUser001.PrepareAutoFill(sqlvoter.sqldatabase.VoterUser001);

		ctlUser001.AutoSizeDropDownWidth();

		ctlUser002 = l.CreateComboBox_SmartLabel(context.globalLabel.Voter_UserField02,115,256);
		if(sqlvoter.sqldatabase.VoterUser002.Count>1000)
			ctlUser002.PrepareAutoFill(colEmpty);
		else
			ctlUser002.PrepareAutoFill(sqlvoter.sqldatabase.VoterUser002);

		ctlUser002.AutoSizeDropDownWidth();

		ctlUser003 = l.CreateComboBox_SmartLabel(context.globalLabel.Voter_UserField03,115,256);
		if(sqlvoter.sqldatabase.VoterUser003.Count>1000)
			ctlUser003.PrepareAutoFill(colEmpty);
		else
			ctlUser003.PrepareAutoFill(sqlvoter.sqldatabase.VoterUser003);

		ctlUser003.AutoSizeDropDownWidth();

		ctlUser004 = l.CreateComboBox_SmartLabel(context.globalLabel.Voter_UserField04,115,256);
		if(sqlvoter.sqldatabase.VoterUser004.Count>1000)
			ctlUser004.PrepareAutoFill(colEmpty);
		else
			ctlUser004.PrepareAutoFill(sqlvoter.sqldatabase.VoterUser004);

		ctlUser004.AutoSizeDropDownWidth();

		l.CloseColumn();

		l.OpenColumn();

		ctlUser005 = l.CreateComboBox_SmartLabel(context.globalLabel.Voter_UserField05,115,256);
		if(sqlvoter.sqldatabase.VoterUser005.Count>1000)
			ctlUser005.PrepareAutoFill(colEmpty);
		else
			ctlUser005.PrepareAutoFill(sqlvoter.sqldatabase.VoterUser005);

		ctlUser005.AutoSizeDropDownWidth();

		ctlUser006 = l.CreateComboBox_SmartLabel(context.globalLabel.Voter_UserField06,115,256);
		if(sqlvoter.sqldatabase.VoterUser006.Count>1000)
			ctlUser006.PrepareAutoFill(colEmpty);
		else
			ctlUser006.PrepareAutoFill(sqlvoter.sqldatabase.VoterUser006);

		ctlUser006.AutoSizeDropDownWidth();

		ctlUser007 = l.CreateTextBox_SmartLabel(context.globalLabel.Voter_UserField07,115,256);

		ctlUser008 = l.CreateTextBox_SmartLabel(context.globalLabel.Voter_UserField08,115,256);

		l.CloseColumn();

		l.OpenColumn();

		ctlUser009 = l.CreateTextBox_SmartLabel(context.globalLabel.Voter_UserField09,115,256);

		ctlUser010 = l.CreateTextBox_SmartLabel(context.globalLabel.Voter_UserField10,115,256);

		ctlUser011 = l.CreateTextBox_SmartLabel(context.globalLabel.Voter_UserField11,115,256);
		ctlUser012 = l.CreateTextBox_SmartLabel(context.globalLabel.Voter_UserField12,115,256);

		l.CloseColumn();

	Prepare_Epilog();
		}
	}
}
#endif
