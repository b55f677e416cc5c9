using System;
using System.Data;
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
//		Elections
//			Voters
// Click:
//  (0) Access (toolStripButtonVoterSearch)
//  (1) See TrlWinApp_MDIChild_Voter: OnButtonSearch
// *************************************************************
public class TrlDesk_SearchUnit_Address_Address : TrlDesk_SearchUnit
{
public TrlDesk_SearchUnit_Address_Address (TrlCore_Context context, TrlCore_SqlTable_Address sqladdress) : base (context)
{
	this.sqladdress = sqladdress;
	SearchPanelTypeId		= 17548;
	Height					= 220;
	SetWidth                (714);
}
public override void Clear ()
{
  base.Clear();
}
public override ExtDesk_SearchUnit CreateNewInstance ()
{
  TrlDesk_SearchUnit searchunit = new TrlDesk_SearchUnit_Address_Address(context, sqladdress);
	return searchunit;
}
public TrlCore_SqlTable_Address sqladdress;
public ExtDesk_CheckBox ctlUnusedOnly;
public ExtDesk_ComboBox CbCity;
public ExtDesk_ComboBox CbCounty;
public ExtDesk_ComboBox ctlHasGeoCode;
public ExtDesk_ComboBox ctlNation;
public ExtDesk_ComboBox ctlOddEven;
public ExtDesk_SearchBox SearchboxCity;
public ExtDesk_TextBox ctlAddress;
public ExtDesk_TextBox ctlAddress2;
public ExtDesk_TextBox ctlAddress3;
public ExtDesk_TextBox ctlCity;
public ExtDesk_TextBox ctlCountyCode;
public ExtDesk_TextBox ctlState;
public ExtDesk_TextBox ctlStreetName;
public ExtDesk_TextBox ctlStreetNumber;
public ExtDesk_TextBox ctlZip;
// ***************************************************************
public ExtCore_ArrayList GetChoicesCity (
)
{
ExtCore_ArrayList	al;
TrlCore_SqlTable_Address sqltable;

	sqltable			= new TrlCore_SqlTable_Address (context);
	al					= new ExtCore_ArrayList (context);
	sqltable.Distinct	= true;
	sqltable.SelectColumn (sqltable.City);
	sqltable.CreateDataTable ();
	sqltable.strOrder	= sqltable.City.SqlColName;
	sqltable.SetSqlSelect ();
	sqltable.SqlLoad (null);
	for (int x = 0; x < sqltable.dtable.Rows.Count; ++x)
	{
    sqltable.GetData (x);
    al.Add (sqltable.City.Text);
	}
	return al;
}
//+
public override string GetSql ()
{
int    value;
string s;
string strWhere;
string strUnused;

bool	anyconditions;


	strWhere		= "";
	anyconditions	= false;

	//*** Address
	ExtCore_SqlTable.SetWhere(context, ctlAddress.GetSql(sqladdress.Street),		ref strWhere, ref anyconditions);
	ExtCore_SqlTable.SetWhere(context, ctlAddress2.GetSql(sqladdress.Street2),		ref strWhere, ref anyconditions);
	ExtCore_SqlTable.SetWhere(context, ctlAddress3.GetSql(sqladdress.Street3),		ref strWhere, ref anyconditions);
	
	// Street Name (*)
	ExtCore_SqlTable.SetWhere(context, ctlStreetName.GetSql(sqladdress.StreetName),		ref strWhere, ref anyconditions);

	//*** Street Number
	ExtCore_SqlTable.SetWhere(context, ctlStreetNumber.GetSql(sqladdress.StreetNumber),		ref strWhere, ref anyconditions);

	ExtCore_SqlTable.SetWhere(context, ctlCountyCode.GetSql(sqladdress.CountyCode),		ref strWhere, ref anyconditions);

	ExtCore_SqlTable.SetWhere(context, ctlNation.GetSql(sqladdress.NationCode),		ref strWhere, ref anyconditions);

	if (ctlOddEven.SelectedIndex > -1)
	{
      value = ctlOddEven.GetId();
      s     = value.ToString();
      if (value==0  ||  value==1)
      {
          string fieldOddStreetNumber        = sqladdress.GetDerivation_IsStreetOdd();
          string streetparitycriterion = ExtCore_SqlTable.StringFromRelation(context, fieldOddStreetNumber, "=", s, false);
          ExtCore_SqlTable.SetWhere(context, streetparitycriterion, ref strWhere, ref anyconditions);
      }
	}

	value = ctlHasGeoCode.GetId();
	if (value != -1)
	{
        if (value==1)
        {
            s = "(CL045584 <> 0 AND CL045585 <> 0)";
        }
        else
        {
            s = "(CL045584 = 0 AND CL045585 = 0)";
        }
        ExtCore_SqlTable.SetWhere(context, s,		ref strWhere, ref anyconditions);
	}


    ExtCore_SqlTable.SetWhere(context, CbCity.GetSql(sqladdress.City), ref strWhere, ref anyconditions);
    ExtCore_SqlTable.SetWhere(context, CbCounty.GetSql(sqladdress.County), ref strWhere, ref anyconditions);

    ExtCore_SqlTable.SetWhere(context, ctlState.GetSql(sqladdress.State), ref strWhere, ref anyconditions);
    ExtCore_SqlTable.SetWhere(context, ctlZip.GetSql(sqladdress.ZipCode), ref strWhere, ref anyconditions);

    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("GetSql") 
        + " - ctlNation.GetSql (sqladdress.NationCode) = " 
        + ctlNation.GetSql(sqladdress.NationCode));


	if (ctlUnusedOnly.Checked)
	{
		TrlCore_SqlTable_VoterAddress sqlvoteraddress;
		sqlvoteraddress			= new TrlCore_SqlTable_VoterAddress (context);

		s 						= sqlvoteraddress.Where(sqlvoteraddress.AddressId,	"=", "CL044699");
		strUnused				= "(NOT " + sqlvoteraddress.WhereExists(s) + ")";
		ExtCore_SqlTable.SetWhere (context, strUnused, ref strWhere, ref anyconditions);

	}

	strWhere				= GetSql_Common (strWhere);
	if (strWhere != "") sqladdress.UsedInSQLWhere	= true;
	return	strWhere;
}
//+
public void LoadNations (ExtCore_SqlTable sqltable, ExtCore_DescString descstrName, ExtCore_DescString descstrCode, ExtCore_DescString descstr, 
						 ExtDesk_ComboBox combobox)
{
int					x;
ExtDesk_ListBoxItem item;

	combobox.BeginUpdate ();
	try
	{
		item					= new ExtDesk_ListBoxItem (context, "", 0, "", "");
		combobox.Add			(item);
		for (x = 0; x < sqltable.dtable.Rows.Count; ++x)
		{
			sqltable.GetData (x);
			item					= new ExtDesk_ListBoxItem (context, descstrName.Text, descstrCode.Text);
			item.Tag				= descstr.Text;
			combobox.Add			(item);
		}
	}
	finally
	{
		combobox.EndUpdate ();
	}
}
//+
public void OnNationChanged (object sender, EventArgs evArgs)
{

	if (Initializing) return;
	SetNation ();
}

// ***************************************************************
public override void Prepare ()
{
bool	useComboBox;

ExtDesk_Layout		layout;
TrlCore_SqlTable_Nation	sqltable;


	layout		= Prepare_Prolog ("Address", ExtDesk_Icon.home_purple24);
	sqltable	= context.global.GetNations ();

	layout.intLabelWidth				= 105;
	layout.OpenColumn						();

	ctlNation								= layout.CreateComboBox ("Nation", 240, 256, true);
	ctlNation.CodePresent					= true;
	ctlNation.Sorted						= true;
	LoadNations									(sqltable, sqltable.NationName, sqltable.NationCode, sqltable.PrimaryDivision, ctlNation);
	ctlNation.AutoSizeDropDownWidth			();

	ctlNation.RegisterSelectedIndexChanged		(OnNationChanged);
	ctlNation.SearchUsingCode					= true;
	ctlNation.SearchExact						= true;
	ctlAddress								= layout.CreateTextBox	("Street", 240, 256);
	ctlAddress2								= layout.CreateTextBox	("", 240, 256);
	ctlAddress2.ctlLabel					= ctlAddress.ctlLabel;
	ctlAddress3								= layout.CreateTextBox	("", 240, 256);
	ctlAddress3.ctlLabel					= ctlAddress.ctlLabel;

	useComboBox								= true;
	if (useComboBox)
	{
	CbCity									= layout.CreateComboBox 	("City", 240, 256, true);
	CbCity.PrepareAutoFill					(sqladdress.sqldatabase.Cities);
    }
	else
	{
	SearchboxCity							= layout.CreateSearchBox (context.globalLabel.General_CityStateZip.Label, 240, 256, true);
	SearchboxCity.RegisterGetChoices			(GetChoicesCity);
	}
	ctlState								= layout.CreateTextBox 	(context.globalLabel.General_State.Label  + ":", 240, 256, true);
	ctlState.ctlLabel.AutoEllipsis			= true;
	ctlZip									= layout.CreateTextBox 	(context.globalLabel.General_Zip.Label + ":", 240, 256);
	layout.CloseColumn						();


	layout.OpenColumn						();
	ctlStreetName							= layout.CreateTextBox 	("Street Name", 95, 256);
	ctlStreetNumber							= layout.CreateTextBox 	("Street Number", 95, 256);
	CbCounty								= layout.CreateComboBox_SmartLabel (context.globalLabel.Address_County, 95, 256, true);
	CbCounty.PrepareAutoFill				(sqladdress.sqldatabase.Counties);
	ctlCountyCode							= layout.CreateTextBox 	(context.globalLabel.Address_County.Label + " Code", 95, 256);
	ctlOddEven								= layout.CreateComboBox ("Odd/Even", 95, 256);
	ctlOddEven.Add							("<ignore>",	-1);
	ctlOddEven.Add							("Odd Only",	1);
	ctlOddEven.Add							("Even Only",	0);
	ctlOddEven.SetIndex_Id					(-1);
	ctlHasGeoCode							= layout.CreateComboBox ("Geocode Status", 95, 256);
    ctlHasGeoCode.Add                       ("<ignore>", -1);
    ctlHasGeoCode.Add                       ("IS Geocoded", 1);
    ctlHasGeoCode.Add                       ("NOT Geocoded", 0);
	ctlHasGeoCode.SetIndex_Id				(-1);
	layout.CloseColumn						();



	layout.OpenColumn						();
	ctlUnusedOnly							= layout.CreateCheckBox ("Unused Only", 100);
	layout.CloseColumn						();

	ctlNation.TabIndex						= 100;
	ctlAddress.Focus							();


	{
		string statelabel;
		string ziplabel;

		ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("Prepare") + " (0) nationcode = " + context.global.NationCode);
		context.global.GetStateZipCodeLabels(context.global.NationCode, out statelabel, out ziplabel);
		ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("Prepare") + " (1.a) state label = " + statelabel);
		ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("Prepare") + " (1.b) zip   label = " + ziplabel);
		if (statelabel != ctlState.ctlLabel.Text) ctlState.ctlLabel.Text = statelabel;
		if (ziplabel   != ctlZip.ctlLabel.Text)   ctlZip.ctlLabel.Text = ziplabel;
	}

	ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("Prepare") + " (2)");
	Prepare_Epilog							();
}
//+
public void SetNation ()
{
string	countrycode = "";
string	statelabel = "";
	TrlDesk_ComboBox.GetNationCodeAndStateLabel(ctlNation, out countrycode, out statelabel);
	
	switch (countrycode)
	{
		case "CA":
		case "US":
		TrlDesk_TextBox.SetupComboboxOverlay_States	(context, ctlState, countrycode);
		break;

		default:
		ctlState.DeleteComboBoxOverlayIfPresent();
		break;
	}

	if (statelabel == "" || statelabel == "none")
	{
		ctlState.ctlLabel.Text				= "";
		ctlZip.ctlLabel.Text				= "Postal Code:";
	}
	else
	{
		ctlState.ctlLabel.Text				= statelabel + ":";
		if (countrycode == "US" || context.global.sqlcommitteeMaster.NationCode.Text == "US" && countrycode == "")
		{
			
			ctlZip.ctlLabel.Text			= "Zip Code:";
		}
		else
		{
			ctlZip.ctlLabel.Text			= "Postal Code:";
		}
	}
}
// ***************************************************************
} // End of Class TrlDesk_SearchUnit_Address_Address
} // End of Namespace TrlDeskNet
