/*
 * Builds the payer name search panel with company, first name, last name and ID boxes, and GetSql
 * turns the entries into a WHERE fragment over the payer table. Prepare must run first, because
 * GetSql reads ctlID.
 */
using ExtCore;
using TrlCore;
using ExtDeskNet;

using System.Windows.Forms;


namespace TrlDeskNet
{
public class TrlDesk_SearchUnit_Payer_Name			: TrlDesk_SearchUnit
{
public ExtDesk_TextBox ctlCompany;
public ExtDesk_TextBox ctlFirstName;
public ExtDesk_TextBox ctlID;
public ExtDesk_TextBox ctlLastName;

TrlCore_SqlTable_Payer sqlpayer;


public TrlDesk_SearchUnit_Payer_Name(TrlCore_Context context, TrlCore_SqlTable_Payer sqlpayer) : base(context)
{
this.sqlpayer = sqlpayer;

SearchPanelTypeId = 17613;
SetWidth(258);
}


public override void Clear()
{
base.Clear();
}


public override ExtDesk_SearchUnit CreateNewInstance()
{
var retobj = new TrlDesk_SearchUnit_Payer_Name(context, sqlpayer);
return retobj;
}



public override string GetSql()
{
var sql = "";
sql = GetSql_ByControlScan();
// The three name boxes are bound to payer columns when Prepare creates them, but the ID box is
// not. Its condition is built here against the PayerId column name, and only when text was
// entered.
if (ctlID.Text != "")
	sql = ExtCore_SqlTable.StringFromAnd(context, sql, ctlID.GetSql(sqlpayer.PayerId.SqlColName, true));
sql = GetSql_Common(sql);
// The payer table is flagged as used in the WHERE clause only when some condition remains.
if (sql != "")
	sqlpayer.UsedInSQLWhere = true;
return sql;
}


public override void Prepare()
{
var layout0 = Prepare_Prolog("Name", ExtDesk_Icon.bank_incoming24);

layout0.OpenColumn();
ctlCompany = layout0.CreateSearchTextBox("Company ", 150, sqlpayer.CompanyName);
ctlFirstName = layout0.CreateSearchTextBox("First Name ", 150, sqlpayer.FirstName);
ctlLastName = layout0.CreateSearchTextBox("Last Name ", 150, sqlpayer.LastName);
ctlID = layout0.CreateTextBox("ID", 150, 256);
layout0.x += 10;
layout0.CloseColumn();

Prepare_Epilog();
}
} // eoc
} // eons
