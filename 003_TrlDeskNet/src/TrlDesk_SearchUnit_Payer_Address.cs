/*
 * Builds the payer address search panel. Prepare lays out nation, street, second street, city,
 * state and zip controls, and GetSql turns the user's entries into a WHERE fragment over the payer
 * table. Choosing a nation goes through OnNationChanged to SetNation, which switches the state box
 * between plain text and a state list and relabels the state and zip fields. Prepare must run
 * before GetSql or SetNation, since both read the controls it creates.
 */
using System;

using ExtCore;
using TrlCore;
using ExtDeskNet;

using System.Windows.Forms;


namespace TrlDeskNet
{
public class TrlDesk_SearchUnit_Payer_Address			: TrlDesk_SearchUnit
{
public ExtDesk_ComboBox ctlNation;
public ExtDesk_TextBox ctlAddress;
public ExtDesk_TextBox ctlAddress2;
public ExtDesk_TextBox ctlCity;
public ExtDesk_TextBox ctlState;
public ExtDesk_TextBox ctlZip;


TrlCore_SqlTable_Payer sqlpayer;
TrlCore_SqlTable_ZipCode sqlzipcode;


public TrlDesk_SearchUnit_Payer_Address(TrlCore_Context context, TrlCore_SqlTable_Payer sqlpayer) : base(context)
{
this.sqlpayer = sqlpayer;
// Taken from the payer table object rather than passed in, so CreateNewInstance only needs the
// payer table to rebuild an equivalent unit.
this.sqlzipcode = sqlpayer.sqlzipcode;
SearchPanelTypeId = 17610;
SetWidth(398);
}


public override void Clear()
{
base.Clear();
}


public override ExtDesk_SearchUnit CreateNewInstance()
{
var retobj = new TrlDesk_SearchUnit_Payer_Address(context, sqlpayer);
return retobj;
}



public override string GetSql()
{
var sql = "";
var isunion = false;
// Control-scan conditions come first. Each SetWhere call then folds one control's condition on its
// payer column into sql.
sql = GetSql_ByControlScan();
ExtCore_SqlTable.SetWhere(context, ctlAddress.GetSql(sqlpayer.Street),  ref sql, ref isunion);
ExtCore_SqlTable.SetWhere(context, ctlAddress2.GetSql(sqlpayer.Street2),  ref sql, ref isunion);
ExtCore_SqlTable.SetWhere(context, ctlCity.GetSql(sqlpayer.City),  ref sql, ref isunion);
ExtCore_SqlTable.SetWhere(context, ctlState.GetSql(sqlpayer.State),  ref sql, ref isunion);
ExtCore_SqlTable.SetWhere(context, ctlNation.GetSql(sqlpayer.NationCode), ref sql, ref isunion);
ExtCore_SqlTable.SetWhere(context, ctlZip.GetSql(sqlpayer.ZipCode),  ref sql, ref isunion);
sql = GetSql_Common(sql);
// The payer table is marked as used in the WHERE clause only when some condition is left after
// GetSql_Common.
if (sql != "")
	sqlpayer.UsedInSQLWhere = true;
return sql;
}


public void OnNationChanged(object sender, EventArgs evArgs)
{
// The guard stops SetNation from running while the unit is initializing. In Prepare, the nation
// list is loaded before ctlState and ctlZip are created.
if (Initializing)
	return;

SetNation();
}


public override void Prepare()
{
var layout0 = Prepare_Prolog("Address", ExtDesk_Icon.home_yellow24);

var s    = (string)null;
var s2   = (string)null;
var sqlnation = context.global.GetNations();

layout0.OpenColumn();

ctlNation = layout0.CreateComboBox("Nation", 240, 256, true);
ctlNation.CodePresent = true;
ctlNation.Sorted = true;
ctlNation.AutoSizeDropDownWidth();
ctlNation.RegisterSelectedIndexChanged(OnNationChanged);
TrlDesk_Util.LoadComboBox(context, sqlnation, sqlnation.NationName, sqlnation.NationCode, sqlnation.PrimaryDivision, false, "", ctlNation);
ctlNation.SearchUsingCode = true;
ctlNation.SearchExact = true;

ctlAddress = layout0.CreateSearchTextBox("Street", 240, sqlpayer.Street);
ctlAddress2 = layout0.CreateSearchTextBox("", 240, sqlpayer.Street2);
ctlAddress2.ShareLabel(ctlAddress);
ctlCity = layout0.CreateSearchTextBox("City", 240, sqlzipcode.City, true);
ctlState = layout0.CreateTextBox(context.globalLabel.General_State.Label + ":", 240, 256, true);
ctlState.ctlLabel.AutoEllipsis = true;
ctlZip = layout0.CreateTextBox_SmartLabel(context.globalLabel.General_Zip, 240, sqlpayer.ZipCode);
layout0.CloseColumn();

// The initial state and zip labels follow the global nation code, not the combo selection. Each
// label is rewritten only when its text differs.
context.global.GetStateZipCodeLabels(context.global.NationCode, out s, out s2);

if (s != ctlState.ctlLabel.Text)
	ctlState.ctlLabel.Text = s;
if (s2 != ctlZip.ctlLabel.Text)
	ctlZip.ctlLabel.Text = s2;

Prepare_Epilog();
}



public void SetNation() {
string s;
string s2;
// s receives the selected nation code and s2 the state label text for that nation.
TrlDesk_ComboBox.GetNationCodeAndStateLabel(ctlNation, out s, out s2);
// Only "CA" and "US" get a state-list overlay on the state box. Any other code, including an empty
// one, removes an existing overlay.
switch (s) {
case "CA":
case "US":
	TrlDesk_TextBox.SetupComboboxOverlay_States(context, ctlState, s);
	break;
default:
	ctlState.DeleteComboBoxOverlayIfPresent();
	break;
}

// An empty or "none" label blanks the state caption. Otherwise the colon is appended, so s2
// "Province" gives "Province:".
if (s2 == "" || s2 == "none")
	{
	ctlState.ctlLabel.Text = "";
	ctlZip.ctlLabel.Text = "Postal Code:";
	}
else
	{
	ctlState.ctlLabel.Text = s2 + ":";
	// An empty nation code falls back to the committee master's nation. With a US committee and no
	// selection, the zip label reads "Zip Code:".
	if (s == "US" || (context.global.sqlcommitteeMaster.NationCode.Text == "US" && s == ""))
		ctlZip.ctlLabel.Text = "Zip Code:";
	else
		ctlZip.ctlLabel.Text = "Postal Code:";
	}
}


} // eoc
} // eons
