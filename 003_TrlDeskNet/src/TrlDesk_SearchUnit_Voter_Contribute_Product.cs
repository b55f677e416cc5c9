/*
 * Builds a search panel that narrows a voter search to voters with matching product requests.
 * Prepare must run first, since it creates the status and product combo boxes and the requested
 * and filled date pickers that GetSql reads. GetSql then ANDs one condition per set control onto a
 * match on the voter's contact id, and returns the result as a single EXISTS clause over the
 * request table. A link label on the panel passes a help address to Process.Start.
 */
using System;
using System.Windows.Forms;

using ExtDeskNet;
using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
public class TrlDesk_SearchUnit_Voter_Contribute_Product: TrlDesk_SearchUnit
{
// ################ CONTROLS

public ExtDesk_ComboBox ctlCollateralType;
public ExtDesk_ComboBox ctlStatus;

public ExtDesk_DateTimePicker   ctlDateFilledFrom;
public ExtDesk_DateTimePicker   ctlDateFilledTo;

public ExtDesk_DateTimePicker   ctlDateRequestedFrom;
public ExtDesk_DateTimePicker   ctlDateRequestedTo;

ExtDesk_LinkLabel ctlLinkLabel;

/// <summary>
/// Outer voter table supplied by the caller. GetSql correlates on its ContactId and flags it as
/// used in the WHERE clause, and CreateNewInstance passes this same object on to each copy.
/// </summary>
public TrlCore_SqlTable_Voter  sqlvoter;

// ################ CONTEXT

public TrlDesk_SearchUnit_Voter_Contribute_Product(TrlCore_Context context, TrlCore_SqlTable_Voter sqlvoterParm): base(context)
{
  sqlvoter = sqlvoterParm;
  SearchPanelTypeId = 17641;
  ExplicitIncludeRequired = true;
  SetWidth(610);
}

// ################ CLEAR

public override void  Clear()
{
  base.Clear();
}

// ################ CREATE

public override ExtDesk_SearchUnit CreateNewInstance()
{
  // The copy shares this panel's context and voter table, so its SQL correlates with the same
  // outer query.
  ExtDesk_SearchUnit search = new TrlDesk_SearchUnit_Voter_Contribute_Product(context,sqlvoter);
  return search;
}

// ################ GETSQL

public override string GetSql()
{
  string s;
  string str = "";
  string str_relate = "";

  // A new table object on each call supplies the column descriptors for the request table; its
  // columns are only named in the generated string.
  TrlCore_SqlTable_Legacy_VoterNotion  LegacyVoterNotion = new TrlCore_SqlTable_Legacy_VoterNotion(context);

  // The contact match always comes first, so str is never empty and every later StringFromAnd has
  // a left side.
  str = ExtCore_SqlTable.StringFromRelation(context, LegacyVoterNotion.VoterId, "=", sqlvoter.ContactId);

  // Each date bound applies only while its picker is checked. Prepare leaves all four unchecked,
  // so by default no date limits are added.
  if(ctlDateRequestedFrom.Checked)
  {
  s = ExtCore_SqlTable.StringFromDateFrom(context, LegacyVoterNotion.DateRequested, ctlDateRequestedFrom.Value);

  str = ExtCore_SqlTable.StringFromAnd(context, str, s);
  }

  if(ctlDateRequestedTo.Checked)
  {
  s = ExtCore_SqlTable.StringFromDateTo(context, LegacyVoterNotion.DateRequested, ctlDateRequestedTo.Value);

  str = ExtCore_SqlTable.StringFromAnd(context, str, s);
  }

  if(ctlDateFilledFrom.Checked)
  {
  s = ExtCore_SqlTable.StringFromDateFrom(context, LegacyVoterNotion.DateFilled, ctlDateFilledFrom.Value);

  str = ExtCore_SqlTable.StringFromAnd(context, str, s);
  }

  if(ctlDateFilledTo.Checked)
  {
  s = ExtCore_SqlTable.StringFromDateTo(context, LegacyVoterNotion.DateFilled, ctlDateFilledTo.Value);

  str = ExtCore_SqlTable.StringFromAnd(context, str, s);
  }

  // Index 0 is the <ignore> entry, so status filters only on Requested (id 0) or Filled (id 1).
  // Prepare selects index 1, so by default only rows with FilledFlag = 0 match.
  if(ctlStatus.SelectedIndex != 0)
  {
  s = ExtCore_SqlTable.StringFromRelation(context,  LegacyVoterNotion.FilledFlag, "=", ctlStatus.GetId());

  str = ExtCore_SqlTable.StringFromAnd(context, str, s);
  }

  // Index 0 is <ignore>; any other index compares ProductId with the id loaded for that entry from
  // the product table.
  if(ctlCollateralType.SelectedIndex != 0)
  {
  s = ExtCore_SqlTable.StringFromRelation(context, LegacyVoterNotion.ProductId, "=", ctlCollateralType.GetId());

  str = ExtCore_SqlTable.StringFromAnd(context, str, s);
  }

  // All criteria sit inside one EXISTS, so a voter matches only when a single request row meets
  // every chosen criterion together, not when different rows meet different ones.
  str_relate = "(EXISTS (SELECT * FROM TB044823"
  + " WHERE " +  str + "))";


  str = str_relate;

  str = base.GetSql_Common(str);
  // Only a non-empty clause marks the voter table as used.
  if(str != "") sqlvoter.UsedInSQLWhere = true;
  return str;
}

// ################ ONCLICK

void OnClick_OpenKB63(object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
{
string strURL = "https://www.kb-help.example/kb/?action=view&kb=63&cat=1";
System.Diagnostics.Process.Start(strURL);
}

// ################ PREPARE

public override void  Prepare()
{
ExtDesk_Layout layout;

TrlCore_SqlTable_Product  sqlProduct = context.global.sqldatabasePrimary.sqlmarketingnotion.GetReference();


layout = Prepare_Prolog("Products",ExtDesk_Icon.flag_green_24);

layout.OpenColumn();

  // Entries in index order are <ignore> (-1), Requested (0) and Filled (1); GetSql relies on
  // <ignore> being index 0.
  ctlStatus = layout.CreateComboBox("Status",100,0);
  ctlStatus.Add("<ignore>",-1);
  ctlStatus.Add("Requested",0);
  ctlStatus.Add("Filled",1);

  ctlStatus.SelectedIndex = 1;

  ctlCollateralType = layout.CreateComboBox("Product Type",100,0);
  ctlCollateralType.Add("<ignore>",0);

  // Product entries follow <ignore>, each carrying its ProductId as the id that GetSql compares.
  ctlCollateralType.LoadSqlTable(sqlProduct,sqlProduct.Description,sqlProduct.ProductId);

  ctlCollateralType.SelectedIndex = 0;
  ctlCollateralType.AutoSizeDropDownWidth();

layout.NewLine();
layout.NewLine();

ctlLinkLabel = layout.CreateLinkLabel("Click here for more info on products",220);
ctlLinkLabel.RegisterLinkClicked(OnClick_OpenKB63);

layout.CloseColumn();

layout.OpenColumn();

// Each picker is created and then unchecked, so its bound stays off until the user ticks it.
ctlDateRequestedFrom     = layout.CreateDateTimePicker("Date Requested",100,false);

ctlDateRequestedFrom.Checked = false;

layout.CreateLabel("to", 15);

ctlDateRequestedTo     = layout.CreateDateTimePicker(null,100);

ctlDateRequestedTo.Checked = false;

ctlDateFilledFrom     = layout.CreateDateTimePicker("Date Filled",100,false);

ctlDateFilledFrom.Checked = false;

layout.CreateLabel("to", 15);

ctlDateFilledTo     = layout.CreateDateTimePicker(null,100);

ctlDateFilledTo.Checked = false;

layout.CloseColumn();

Prepare_Epilog();
}

}

}
