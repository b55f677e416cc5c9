using System.Drawing;
using System.Data.SqlTypes;
using System.Web.UI.WebControls;
using System.Runtime.Serialization.Formatters.Binary;
using System.Resources;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Security.Cryptography;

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
public class TrlDesk_SearchUnit_Address_VoterAny : TrlDesk_SearchUnit
{
public TrlDesk_SearchUnit_Address_VoterAny (TrlCore_Context context, TrlCore_SqlTable_Address sqladdress) : base (context)
{
	this.sqladdress				= sqladdress;
	SearchPanelTypeId			= 17551;
}
public override void Clear ()
{
  base.Clear();
}
public override ExtDesk_SearchUnit CreateNewInstance ()
{
TrlDesk_SearchUnit searchunit;

	searchunit					= new TrlDesk_SearchUnit_Address_VoterAny (context, sqladdress);
	searchunit.BorderStyle		= System.Windows.Forms.BorderStyle.None;
	searchunit.Width			= Width;
	searchunit.Height			= Height;

	return searchunit;
}
public TrlDesk_Search_Voter Searchvoter;
public TrlCore_SqlTable_Address sqladdress;
public TrlCore_SqlTable_VoterAddress sqlvoteraddress;
// ***************************************************************
//+
public override string GetSql ()
{
string		strWhere;


	strWhere		= "";

	strWhere				= search.GetSql ();
	strWhere				= WrapExists (strWhere);
	strWhere				= GetSql_Common (strWhere);

	if (strWhere != "") sqladdress.UsedInSQLWhere	= true;


	return	strWhere;
}
//+
public override void Prepare ()
{
	sqlvoteraddress							= new TrlCore_SqlTable_VoterAddress (context);
	sqlvoteraddress.Join_Voter				();
	if (sqlvoteraddress.sqldatabase.IsLicense) sqlvoteraddress.sqlvoter.JoinOuter_Organization();
	sqlvoteraddress.sqlvoter.UsedInSQLWhere	= true;
	sqlvoteraddress.sqlvoter.JoinOuter_HomeAddress ("TB046796");
	sqlvoteraddress.sqlvoter.JoinOuter_User	();

	Searchvoter								= new TrlDesk_Search_Voter (context, sqladdress.sqldatabase);
	search									= Searchvoter;
	Searchvoter.sqlvoter					= sqlvoteraddress.sqlvoter;
	Searchvoter.IncludeGenericSearchUnits	= false;
	Searchvoter.IncludeHouseholdSearch		= false;
	Searchvoter.IncludeAddressSearch		= true;
	Searchvoter.searchrootMaster			= searchrootMaster;
	Searchvoter.Prepare						();

	ExtDesk_ToolStrip toolstrip = ToolStrip;
	toolstrip.Width += 150;

	Prepare_Search							();
	DesignSize								= Size;
	Checkpoint								(Controls);

	SetEnabledStatus						();
	Clear									();
	ZoomSize						= new Size (Size.Width, 400);
	PrepareCalled					= true;

	return;

}
//+
public string WrapExists (string strWhere)
{
string	strResult;
string	strSelect;


	strWhere								= ExtCore_SqlTable.StringFromRelationAnd (context, strWhere, sqlvoteraddress.AddressId, "=", sqladdress.AddressId);

	strSelect								= sqlvoteraddress.SetSqlSelect_Table ();
	strResult								= "(EXISTS (SELECT * FROM " + strSelect + " WHERE " + strWhere + "))";
	return strResult;
}
// ***************************************************************
} // End of Class TrlDesk_SearchUnit_Address_VoterAny
} // End of Namespace TrlDeskNet
