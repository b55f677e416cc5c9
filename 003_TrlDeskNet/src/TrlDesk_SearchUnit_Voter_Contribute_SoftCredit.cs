/*
 * Builds a search panel that filters voters by their soft credits, joined to contributions, on
 * contribution date, election, event and total amount. Prepare creates the controls. GetSql reads
 * them to build a WHERE correlated on the voter's contact id. It then turns the two amount boxes
 * into one of several forms: no filter, EXISTS, NOT EXISTS, or a range test on the SUM of matching
 * amounts, optionally ORed with NOT EXISTS. Amount text is first normalised to plain numbers or to
 * the minimum and maximum sentinels below, and only then are the cases compared.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using ExtDeskNet;
using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
public class TrlDesk_SearchUnit_Voter_Contribute_SoftCredit: TrlDesk_SearchUnit
{
/// <summary>
/// Sentinels for an open bound. GetSql and GetSql_AmountWhere compare strings against them, and a
/// bound equal to one of these adds no SUM test.
/// </summary>
static string StrMaximumAmount = "9999999999";
static string StrMinimumAmount = ".01";

// ################ CONTROLS

  public ExtDesk_CheckedListDropDown      ctlElection;
  public ExtDesk_CheckedListDropDown      ctlEvent;

  public ExtDesk_ComboBox                 ctlAmountFrom;
  public ExtDesk_ComboBox                 ctlAmountTo;

  public ExtDesk_DateRangeSelector        ctlDateRange;

// ################ LOCAL

  TrlCore_SqlTable_Voter   sqlvoter;

// ################ CONTEXT

  public
  TrlDesk_SearchUnit_Voter_Contribute_SoftCredit(TrlCore_Context context, TrlCore_SqlTable_Voter sqlvoter): base(context)
    {
    this.sqlvoter = sqlvoter;
    SearchPanelTypeId = 17642;
    ExplicitIncludeRequired = true;
    SetWidth(868);
    }

// ################ CLEAR

public override void  Clear()
{
  base.Clear();
}

// ################ CREATE

public override ExtDesk_SearchUnit CreateNewInstance()
{
  ExtDesk_SearchUnit search = new TrlDesk_SearchUnit_Voter_Contribute_SoftCredit(context,sqlvoter);
  return search;
}

// ################ GETSQL

public override string GetSql()
{
  string str = "";
  string s;
  string str_amount_from;
  string str_amount_to;

  TrlCore_SqlTable_SoftCredit sqlsoftcredit = new TrlCore_SqlTable_SoftCredit(context);
  // The join exposes the contribution date, election and event columns used in the conditions
  // below.
  sqlsoftcredit.Join_Contribution();

// =============== RELATE

  str = ExtCore_SqlTable.StringFromRelation(context, sqlsoftcredit.ContactId, "=", sqlvoter.ContactId);

  // The date range is added only when the selector returns text; the election and event conditions
  // are ANDed in as returned.
  s = ctlDateRange.GetSql(sqlsoftcredit.sqlcontribution.ContributionDate);
  if(s != "") str = ExtCore_SqlTable.StringFromAnd(context, str, s);

  str = ExtCore_SqlTable.StringFromAnd(context,str, ctlElection.GetSql(sqlsoftcredit.sqlcontribution.ElectionId.SqlColName));

  str = ExtCore_SqlTable.StringFromAnd(context,str, ctlEvent.GetSql(sqlsoftcredit.sqlcontribution.EventId.SqlColName));

  // Examples: "minimum" or a blank box becomes .01, and "0 (none)" becomes 0. "1,000" under a
  // culture that groups with commas parses to 1000 and is written as 1000. Text that cannot be
  // parsed falls back to .01.
  str_amount_from = ctlAmountFrom.Text;

  if(str_amount_from == "minimum" || str_amount_from == "")
    str_amount_from = StrMinimumAmount;
  else if(str_amount_from == "0 (none)")
    str_amount_from = "0";
  else
    str_amount_from = GetSql_AmountValue(str_amount_from, StrMinimumAmount);

  // The upper bound follows the same rules, with "maximum", a blank box or unparsable text all
  // becoming 9999999999.
  str_amount_to = ctlAmountTo.Text;

  if(str_amount_to == "maximum" || str_amount_to == "")
    str_amount_to = StrMaximumAmount;
  else if(str_amount_to == "0 (none)")
    str_amount_to = "0";
  else
    str_amount_to = GetSql_AmountValue(str_amount_to, StrMaximumAmount);

  // Scalar subquery summing the matching amounts; GetSql_AmountWhere compares it against the
  // bounds.
  s = "(SELECT SUM("
  +   sqlsoftcredit.Amount.SqlColName
  +          ")"
  +      " FROM " + sqlsoftcredit.SetSqlSelect_Table()
  +      " WHERE " + str + ")";

  string strExistsAnd =
         "(EXISTS (SELECT "
         + sqlsoftcredit.SoftCreditId.SqlColName +
  " FROM " + sqlsoftcredit.SetSqlSelect_Table()
  +               " WHERE " + str + "))" ;

  // True for voters with no matching soft credit at all.
  string strNotExists =
         "(NOT EXISTS (SELECT CL046768 "
  +               "FROM " + sqlsoftcredit.SetSqlSelect_Table()
  +               " WHERE " + str + "))" ;


  // Cases: 0 to 0 keeps voters with no matching credit. 0 to maximum is no restriction, so "" is
  // returned before the common step and the voter table is not flagged. 0 to X tests the SUM or no
  // credit, because SUM over no rows is NULL and fails any comparison. Minimum to maximum keeps
  // voters with any credit. Any other pair becomes a SUM range.
  if(str_amount_from == "0")
  {
    if(str_amount_to == "0")
      {
      str = strNotExists;
      }
    else
      if(str_amount_to == StrMaximumAmount)
        {
        return "";
        }
      else
        {
        // Example: 0 to 500 gives SUM >= 0 AND SUM <= 500, then ORs in NOT EXISTS so that voters
        // with no credits also match.
        str = GetSql_AmountWhere(s,str_amount_from,str_amount_to);
        str = ExtCore_SqlTable.StringFromOr(context,str,strNotExists);
        }
  }
  else if(str_amount_from == StrMinimumAmount && str_amount_to == StrMaximumAmount)
    str = strExistsAnd;
  else
    str = GetSql_AmountWhere(s,str_amount_from,str_amount_to);

// =============== COMMMON

  str = base.GetSql_Common(str);

  if(str != "")  sqlvoter.UsedInSQLWhere = true;

  return  str;
}

    /// <summary>
    /// Parses the amount in the user's culture and writes it in invariant form, so the SQL always
    /// uses a dot decimal; returns strDefault when parsing fails.
    /// </summary>
    string GetSql_AmountValue(string strAmount, string strDefault)
    {
    decimal amount;

      if(decimal.TryParse(strAmount, NumberStyles.Number, CultureInfo.CurrentCulture, out amount))
        return amount.ToString(CultureInfo.InvariantCulture);

    return  strDefault;
    }

    /// <summary>
    /// Leaves out any side whose value is its open sentinel; for example, 100 to maximum yields
    /// only SUM &gt;= 100. Returns "" when both are sentinels, a case GetSql handles before calling
    /// this.
    /// </summary>
    public string GetSql_AmountWhere(string strSubQuery,string strFrom, string strTo)
    {
    string s;
    string str = "";

      if(strFrom != StrMinimumAmount)
      {
          s = ExtCore_SqlTable.StringFromRelation(context,strSubQuery,">=",strFrom,false);

          str = ExtCore_SqlTable.StringFromAnd(context,str,s);
      }

      if(strTo != StrMaximumAmount)
      {
          s = ExtCore_SqlTable.StringFromRelation(context,strSubQuery,"<=",strTo,false);

          str = ExtCore_SqlTable.StringFromAnd(context,str,s);
      }

    return  str;
    }

// ################ LOAD

public void  LoadAmounts(ExtDesk_ComboBox combobox)
    {
    // Both amount boxes get the same presets; Prepare adds the word entries around them.
    combobox.Add("10",10);
    combobox.Add("25",25);
    combobox.Add("50",50);
    combobox.Add("100",100);
    combobox.Add("250",250);
    combobox.Add("500",500);
    combobox.Add("1000",1000);
    combobox.Add("2000",2000);
    combobox.Add("2500",2500);
    combobox.Add("5000",5000);
    }

// ################ ONCLICK

public ExtDesk_Compact_CheckedList
  OnGetCompactCheckedList_Election()
{
  // Factory registered on the election drop-down; each call builds a new compact list form bound
  // to this panel.
  TrlDesk_Compact_CheckedList_Election form = new TrlDesk_Compact_CheckedList_Election(context,this);
  return  form;
}

public ExtDesk_Compact_CheckedList
  OnGetCompactCheckedList_Event()
{
  TrlDesk_Compact_CheckedList_Event form = new TrlDesk_Compact_CheckedList_Event(context,this);
  return  form;
}

// #################################### KEYS *********************
public void  OnKeyPress_AmountFrom(Object sender,KeyPressEventArgs keypresseventargs)
{
// Hands the word for an open lower bound to the shared key handler; the upper-bound handler passes
// "maximum" instead.
OnKeyPress_ContributionAmount(sender,keypresseventargs,"minimum");
}

public void  OnKeyPress_AmountTo(Object sender,KeyPressEventArgs keypresseventargs)
{
OnKeyPress_ContributionAmount(sender,keypresseventargs,"maximum");
}

// ################ PREPARE

public override void  Prepare()
{
ExtDesk_Layout layout;

TrlCore_SqlDatabase sqldb = sqlvoter.sqldatabase;

layout = Prepare_Prolog("Contribution",ExtDesk_Icon.cash_24);

layout.OpenColumn(83);

  ctlDateRange = layout.CreateDateRangeSelector("Date Range", DateTimeKind.Local);
  layout.y += 2;

  ctlElection = layout.CreateCheckedListDropDown(context.global.GetElectionLabel(),224,true,null);
  ctlElection.RegisterGetCompactCheckedList(OnGetCompactCheckedList_Election);

  ctlEvent = layout.CreateCheckedListDropDown("Event",224,true,null);
  ctlEvent.RegisterGetCompactCheckedList(OnGetCompactCheckedList_Event);

  ctlAmountFrom = layout.CreateComboBox("Amount Range",102,10,false);
  ctlAmountFrom.AllowEdit();
  ctlAmountFrom.RegisterKeyPress(OnKeyPress_AmountFrom);

  layout.CreateLabel("to",15);

  ctlAmountTo = layout.CreateComboBox(null,102,10,true);
  ctlAmountTo.AllowEdit();
  ctlAmountTo.RegisterKeyPress(OnKeyPress_AmountTo);
  // The To box is created without a caption and shares the From box's label object.
  ctlAmountTo.ctlLabel = ctlAmountFrom.ctlLabel;

  layout.CloseColumn();
  // From lists 0 (none), minimum, then the presets; To lists 0 (none), the presets, then maximum.
  // GetSql reads only Text, so the ids given here are not what it compares.
  ctlAmountFrom.Add("0 (none)",0);
  ctlAmountFrom.Add("minimum",0);
  LoadAmounts(ctlAmountFrom);
  // Both bounds start open, which GetSql turns into a plain EXISTS test.
  ctlAmountFrom.Text = "minimum";
  ctlAmountTo.Add("0 (none)",0);
  LoadAmounts(ctlAmountTo);
  ctlAmountTo.Add("maximum",0);
  ctlAmountTo.Text = "maximum";

Prepare_Epilog();
}


public override void  Prepare_After( ) 
{
}

}
}
