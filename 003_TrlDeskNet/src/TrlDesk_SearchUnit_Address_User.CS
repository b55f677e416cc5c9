using System.Data.SqlTypes;
using System.Web.UI.WebControls;
using System.Runtime.Serialization.Formatters.Binary;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Net.Http;

using TrlCore;
using TrlDeskNet;

using ExtCore;
using ExtDeskNet;
using fDebug = ExtCore.ExtCore_Debug;


namespace TrlDeskNet
{
// *************************************************************
// TypeRank = 3 Form
//
// Form Group:
//		Context
//			Elections
//				Address
// Click:
//  (0) Access (toolStripButtonVoterSearch)
//  (1) See TrlWinApp_MDIChild_Voter: OnButtonSearch
// *************************************************************
public class TrlDesk_SearchUnit_Address_User : TrlDesk_SearchUnit
{
public TrlDesk_SearchUnit_Address_User (TrlCore_Context context, TrlCore_SqlTable_Address sqladdress) : base (context)
{
	this.sqladdress			= sqladdress;
	SearchPanelTypeId		= 17550;
	SetWidth                (461);
}
public override void Clear ()
{
  base.Clear();
}
public override ExtDesk_SearchUnit CreateNewInstance ()
{
  TrlDesk_SearchUnit searchunit = new TrlDesk_SearchUnit_Address_User(context, sqladdress);
	return searchunit;
}
public TrlCore_SqlTable_Address sqladdress;
public ExtDesk_TextBox ctlUser01;
public ExtDesk_TextBox ctlUser02;
public ExtDesk_TextBox ctlUser03;
public ExtDesk_TextBox ctlUser04;
public ExtDesk_TextBox ctlUser05;
public ExtDesk_TextBox ctlUser06;
public ExtDesk_TextBox ctlUser07;
public ExtDesk_TextBox ctlUser08;
public ExtDesk_TextBox ctlUser09;
public ExtDesk_TextBox ctlUser10;
// ***************************************************************
//+
public override string GetSql ()
{
string strWhere;

bool	anyconditions;


	strWhere		= "";
	anyconditions	= false;
	
	ExtCore_SqlTable.SetWhere(context, ctlUser01.GetSql(sqladdress.User01), ref strWhere, ref anyconditions);
	ExtCore_SqlTable.SetWhere(context, ctlUser02.GetSql(sqladdress.User02), ref strWhere, ref anyconditions);
	ExtCore_SqlTable.SetWhere(context, ctlUser03.GetSql(sqladdress.User03), ref strWhere, ref anyconditions);
	ExtCore_SqlTable.SetWhere(context, ctlUser04.GetSql(sqladdress.User04), ref strWhere, ref anyconditions);
	ExtCore_SqlTable.SetWhere(context, ctlUser05.GetSql(sqladdress.User05), ref strWhere, ref anyconditions);
	ExtCore_SqlTable.SetWhere(context, ctlUser06.GetSql(sqladdress.User06), ref strWhere, ref anyconditions);
	ExtCore_SqlTable.SetWhere(context, ctlUser07.GetSql(sqladdress.User07), ref strWhere, ref anyconditions);
	ExtCore_SqlTable.SetWhere(context, ctlUser08.GetSql(sqladdress.User08), ref strWhere, ref anyconditions);
	ExtCore_SqlTable.SetWhere(context, ctlUser09.GetSql(sqladdress.User09), ref strWhere, ref anyconditions);
	ExtCore_SqlTable.SetWhere(context, ctlUser10.GetSql(sqladdress.User10), ref strWhere, ref anyconditions);



	strWhere				= GetSql_Common (strWhere);
	if (strWhere != "") sqladdress.UsedInSQLWhere	= true;
	return	strWhere;
}
//+
// ***************************************************************
public override void Prepare ()
{
ExtDesk_Layout		layout;

	layout							= Prepare_Prolog ("User", ExtDesk_Icon.details24);

	layout.OpenSection					();
	layout.OpenColumn					();

	ctlUser01						= layout.CreateTextBox_SmartLabel	(context.globalLabel.Address_UserField01, 95, 256);
	ctlUser02						= layout.CreateTextBox_SmartLabel	(context.globalLabel.Address_UserField02, 95, 256);
	ctlUser03						= layout.CreateTextBox_SmartLabel	(context.globalLabel.Address_UserField03, 95, 256);
	ctlUser04						= layout.CreateTextBox_SmartLabel	(context.globalLabel.Address_UserField04, 95, 256);
	ctlUser05						= layout.CreateTextBox_SmartLabel	(context.globalLabel.Address_UserField05, 95, 256);

	layout.CloseColumn					();

	layout.OpenColumn					();

	ctlUser06						= layout.CreateTextBox_SmartLabel	(context.globalLabel.Address_UserField06, 95, 256);
	ctlUser07						= layout.CreateTextBox_SmartLabel	(context.globalLabel.Address_UserField07, 95, 256);
	ctlUser08						= layout.CreateTextBox_SmartLabel	(context.globalLabel.Address_UserField08, 95, 256);
	ctlUser09						= layout.CreateTextBox_SmartLabel	(context.globalLabel.Address_UserField09, 95, 256);
	ctlUser10						= layout.CreateTextBox_SmartLabel	(context.globalLabel.Address_UserField10, 95, 256);

	layout.CloseColumn					();
	layout.CloseSection					();

	Prepare_Epilog						();
}
// ***************************************************************
} // End of Class TrlDesk_SearchUnit_Address_User
} // End of Namespace TrlDeskNet
