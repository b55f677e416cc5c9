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
public class TrlDesk_SearchUnit_Address_District : TrlDesk_SearchUnit
{
public TrlDesk_SearchUnit_Address_District (TrlCore_Context context, TrlCore_SqlTable_Address sqladdress) : base (context)
{
	this.sqladdress = sqladdress;
	SearchPanelTypeId		= 17549;
	SetWidth                (669);
}
public override void Clear ()
{
  base.Clear();
}
public override ExtDesk_SearchUnit CreateNewInstance ()
{
  TrlDesk_SearchUnit searchunit = new TrlDesk_SearchUnit_Address_District(context, sqladdress);
	return searchunit;
}
public TrlCore_SqlTable_Address sqladdress;
public ExtDesk_ComboBox ctlCD;
public ExtDesk_ComboBox ctlLD;
public ExtDesk_ComboBox ctlPrecinctCode;
public ExtDesk_ComboBox ctlPrecinctName;
public ExtDesk_ComboBox ctlSD;
public ExtDesk_TextBox ctlCityCouncilDistrict;
public ExtDesk_TextBox ctlCommissionerDistrict;
public ExtDesk_TextBox ctlSchoolDistrict;
public ExtDesk_TextBox ctlWard;
public ExtDesk_TextBox ctlDistrict;
// ***************************************************************
//+
public override string GetSql ()
{
string strWhere;

bool	anyconditions;


	strWhere		= "";
	anyconditions	= false;
	
	ExtCore_SqlTable.SetWhere(context, ctlCD.GetSql(sqladdress.CD),						ref strWhere, ref anyconditions);
	ExtCore_SqlTable.SetWhere(context, ctlSD.GetSql(sqladdress.SD),						ref strWhere, ref anyconditions);
	ExtCore_SqlTable.SetWhere(context, ctlLD.GetSql(sqladdress.LD),						ref strWhere, ref anyconditions);
	ExtCore_SqlTable.SetWhere(context, ctlPrecinctCode.GetSql(sqladdress.PrecinctCode), ref strWhere, ref anyconditions);
	ExtCore_SqlTable.SetWhere(context, ctlPrecinctName.GetSql(sqladdress.PrecinctName), ref strWhere, ref anyconditions);
	ExtCore_SqlTable.SetWhere(context, ctlWard.GetSql(sqladdress.VoterWardCode),		ref strWhere, ref anyconditions);
	{
		ExtCore_SqlTable.SetWhere(context, ctlCommissionerDistrict.GetSql(sqladdress.Commissioner_PoliceJuryDistrict), ref strWhere, ref anyconditions);
		ExtCore_SqlTable.SetWhere(context, ctlCityCouncilDistrict.GetSql(sqladdress.CityCouncilDistrict),   ref strWhere, ref anyconditions);

		ExtCore_SqlTable.SetWhere(context, ctlSchoolDistrict.GetSql(sqladdress.SchoolDistrict),			ref strWhere, ref anyconditions);
	}

	strWhere				= GetSql_Common (strWhere);
	if (strWhere != "") sqladdress.UsedInSQLWhere	= true;
	return	strWhere;
}
//+
// ***************************************************************
public override void Prepare ()
{
ExtDesk_Layout		layout;

	layout								= Prepare_Prolog ("Profile", ExtDesk_Icon.details24);

	layout.OpenColumn						();
	ctlCD									= layout.CreateComboBox_SmartLabel 	(context.globalLabel.Address_CD, 95, 256, true);
	ctlCD.PrepareAutoFill					(sqladdress.sqldatabase.CDs);
	ctlSD									= layout.CreateComboBox_SmartLabel 	(context.globalLabel.Address_SD, 95, 256, true);
	ctlSD.PrepareAutoFill					(sqladdress.sqldatabase.SDs);
	ctlLD									= layout.CreateComboBox_SmartLabel 	(context.globalLabel.Address_LD, 95, 256, true);
	ctlLD.PrepareAutoFill					(sqladdress.sqldatabase.LDs);
	ctlCityCouncilDistrict					= layout.CreateTextBox_SmartLabel	(context.globalLabel.Address_CityCouncilDistrict, 95, 256);
	layout.CloseColumn						();

	layout.OpenColumn						();
	ctlWard									= layout.CreateTextBox_SmartLabel	(context.globalLabel.Address_Ward, 95, 256);
	ctlPrecinctName							= layout.CreateComboBox_SmartLabel 	(context.globalLabel.Address_PrecinctName, 95, 256, true);
	ctlPrecinctName.PrepareAutoFill			(sqladdress.sqldatabase.PrecinctNames);
	ctlPrecinctName.AutoSizeDropDownWidth	();
	ctlPrecinctCode							= layout.CreateComboBox_SmartLabel	(context.globalLabel.Address_PrecinctCode, 95, 256, true);
	ctlPrecinctCode.PrepareAutoFill			(sqladdress.sqldatabase.PrecinctCodes);
	ctlPrecinctCode.AutoSizeDropDownWidth	();
	ctlCommissionerDistrict					= layout.CreateTextBox_SmartLabel	(context.globalLabel.Address_CommissionerDistrict, 95, 256);
	layout.CloseColumn						();

	layout.OpenColumn						();
	ctlSchoolDistrict							= layout.CreateTextBox_SmartLabel	(context.globalLabel.Address_SchoolDistrict, 95, 256);
	layout.CloseColumn						();

	Prepare_Epilog							();
}
// ***************************************************************
} // End of Class TrlDesk_SearchUnit_Address_District
} // End of Namespace TrlDeskNet
