/*
 * Builds the pledge search panel for pledge header rows, with pledge strength, event, pledge date,
 * amount range, unpaid and confirmation controls in three columns. GetSql ANDs each active choice
 * into one WHERE fragment. It turns the amount combo words "minimum", "maximum" and "0 (none)",
 * and any typed amount, into SQL bounds. Prepare must run before GetSql, and Prepare_After
 * finishes the strength panel after layout.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using TrlCore;
using ExtCore;
using ExtDeskNet;
using FecDisclosure;
using System.Runtime.Versioning;


namespace TrlDeskNet
{
public class TrlDesk_SearchUnit_PledgeHeader_General : TrlDesk_SearchUnit
{
public ExtDesk_CheckBox ctlUnpaidPledges;

public ExtDesk_CheckedListDropDown ctlEvent;
public ExtDesk_CheckedListPanel ctlPledgeStrength;
public ExtDesk_ComboBox ctlAmountFrom;
public ExtDesk_ComboBox ctlAmountTo;
public ExtDesk_ComboBox ctlPledgeConfirmation;

public ExtDesk_DateRangeSelector ctlDateRange;


TrlCore_SqlTable_PledgeHeader sqlpledgeheader;
TrlCore_SqlTable_Voter sqlvoter;

/// <summary>
/// Bounds used for the default words, for empty text or for unparsable input. They are written into
/// the SQL unchanged.
/// </summary>
static string MaximumAmount = "9999999999";
static string MinimumAmount = ".01";

#region Methods - Public


public TrlDesk_SearchUnit_PledgeHeader_General(TrlCore_Context context, TrlCore_SqlTable_PledgeHeader sqlpledgeheader) : base(context)
{
this.sqlpledgeheader = sqlpledgeheader;
sqlvoter = sqlpledgeheader.sqlvoter;

SearchPanelTypeId = 17615;
SetWidth(705);
}


public override void Clear()
{
base.Clear();
}




public override ExtDesk_SearchUnit CreateNewInstance()
{
var retobj = new TrlDesk_SearchUnit_PledgeHeader_General(context, sqlpledgeheader);
return retobj;
}



public override string GetSql()
{
var sqlfinal = "";
string s;
// Prepare checks this box by default, so an untouched panel applies the unpaid test.
if (ctlUnpaidPledges.Checked)
	{
	s = ExtCore_SqlTable.StringFromRelation(context, sqlpledgeheader.GetDerivation_AmountOpen(), ">", "0");
	// Unpaid keeps rows whose open amount is above zero or whose pledge amount is zero. The two
	// tests are joined by OR before being ANDed into the result.
	s = ExtCore_SqlTable.StringFromRelationOr(context, s, sqlpledgeheader.Amount.Derivation, "=", "0");
	sqlfinal = ExtCore_SqlTable.StringFromAnd(context, sqlfinal, s);
	}
s = ctlDateRange.GetSql(sqlpledgeheader.PledgeDate);
if (s != "")
	sqlfinal = ExtCore_SqlTable.StringFromAnd(context, sqlfinal, s);

// When both boxes show their default words, no amount filter is added. Otherwise both ends are
// resolved and a BETWEEN on the pledge amount derivation is built.
if (ctlAmountFrom.Text == "minimum" && ctlAmountTo.Text == "maximum")
	{
	// do nothing
	}
else
	{
	var stringAmountFrom = ctlAmountFrom.Text;
	// "minimum" or empty becomes .01, so zero-amount pledges drop out. "0 (none)" gives a bound of
	// 0. Example: From "0 (none)" and To "maximum" yields "BETWEEN 0 AND 9999999999".
	if (stringAmountFrom == "minimum" || stringAmountFrom == "") 
		stringAmountFrom = MinimumAmount;
	else if (stringAmountFrom == "0 (none)")
		stringAmountFrom = "0";
	else
		stringAmountFrom = ToSqlAmount(stringAmountFrom, MinimumAmount);

	var stringAmountTo = ctlAmountTo.Text;
	if (stringAmountTo == "maximum" || stringAmountTo == "") 
		stringAmountTo = MaximumAmount;
	else if (stringAmountTo == "0 (none)") 
		stringAmountTo = "0";
	else
		stringAmountTo = ToSqlAmount(stringAmountTo, MaximumAmount);

	// With the unpaid box still checked, a row must also pass the unpaid test, because the two are
	// joined by AND.
	var stringNain = "(" + sqlpledgeheader.Amount.Derivation + " BETWEEN " + stringAmountFrom + " AND " + stringAmountTo + ")";
	sqlfinal = ExtCore_SqlTable.StringFromAnd(context, sqlfinal , stringNain);
	}

sqlfinal = ExtCore_SqlTable.StringFromAnd(context,sqlfinal, ctlEvent.GetSql("CL044004"));

// Index 0 is "<ignore>" and adds nothing. Otherwise the selected id, 0 for "Not Sent" or 1 for
// "Sent", is compared by equality.
if (ctlPledgeConfirmation.SelectedIndex != 0)
	{
	var subsql = ExtCore_SqlTable.StringFromRelation(context, "CL007716", "=", ctlPledgeConfirmation.GetId());
	sqlfinal = ExtCore_SqlTable.StringFromAnd(context, sqlfinal, subsql);
	}
sqlfinal = ExtCore_SqlTable.StringFromAnd(context, sqlfinal, ctlPledgeStrength.GetSql("CL044003"));


sqlfinal = GetSql_Common(sqlfinal);
// Only a non-empty result marks the pledge header table as used in the WHERE clause.
if (sqlfinal != "")
	sqlpledgeheader.UsedInSQLWhere = true;

return sqlfinal;
}



/// <summary>
/// Adds eight preset amounts from 10 to 2000, each with matching text and value. Prepare places the
/// word entries around them.
/// </summary>
public  void LoadAmounts(ExtDesk_ComboBox combobox)
{
combobox.Add("10", 10);
combobox.Add("25", 25);
combobox.Add("50", 50);
combobox.Add("100", 100);
combobox.Add("250", 250);
combobox.Add("500", 500);
combobox.Add("1000", 1000);
combobox.Add("2000", 2000);
}


/// <summary>
/// Registered with ctlEvent in Prepare. Each call builds a new event list bound to this unit.
/// </summary>
public ExtDesk_Compact_CheckedList OnGetCompactCheckedList_Event()
{
var retobj = new TrlDesk_Compact_CheckedList_Event(context, this);
return retobj;
}


/// <summary>
/// Passes "minimum" as this box's default word to the shared amount key handler. The To box passes
/// "maximum".
/// </summary>
public void OnKeyPress_AmountFrom(object sender, KeyPressEventArgs keypresseventargs)
{
OnKeyPress_ContributionAmount(sender, keypresseventargs, "minimum");
}


public void OnKeyPress_AmountTo(object sender, KeyPressEventArgs keypresseventargs)
{
OnKeyPress_ContributionAmount(sender, keypresseventargs, "maximum");
}




public override void Prepare()
{
var layout0 = Prepare_Prolog("Pledges", ExtDesk_Icon.cash_24);


// Three columns, left to right: pledge strength; then event, date and amount range; then unpaid
// and confirmation.
layout0.OpenColumn(83);
ctlPledgeStrength = layout0.CreateCheckedListPanel_Or("Pledge Strength", 120, 130, true);
layout0.CloseColumn();

layout0.OpenColumn(83);
ctlEvent =  layout0.CreateCheckedListDropDown("Event", 224, true, null);
ctlEvent.RegisterGetCompactCheckedList(OnGetCompactCheckedList_Event);
ctlDateRange = layout0.CreateDateRangeSelector("Pledge Date", DateTimeKind.Local);
layout0.y += 2;
ctlAmountFrom = layout0.CreateComboBox("Amount Range", 102, 10);
ctlAmountFrom.AllowEdit();
ctlAmountFrom.RegisterKeyPress(OnKeyPress_AmountFrom);

layout0.CreateLabel("to", 15);
ctlAmountTo = layout0.CreateComboBox(null, 102, 10, true);
ctlAmountTo.AllowEdit();
ctlAmountTo.RegisterKeyPress(OnKeyPress_AmountTo);
// The To box was created without a label and shares the From box's "Amount Range" caption.
ctlAmountTo.ctlLabel = ctlAmountFrom.ctlLabel;
layout0.CloseColumn();

layout0.OpenColumn(83);
ctlUnpaidPledges = layout0.CreateCheckBox("Unpaid Pledges", 120, true);
ctlUnpaidPledges.Checked = true;

ctlPledgeConfirmation = layout0.CreateComboBox("Confirmation", 100, 0);
// GetSql checks the selected index, not this item's id, so "<ignore>" must stay the first entry.
ctlPledgeConfirmation.Add("<ignore>", -1);
ctlPledgeConfirmation.Add("Not Sent", 0);
ctlPledgeConfirmation.Add("Sent", 1);
ctlPledgeConfirmation.SelectedIndex = 0;
layout0.CloseColumn();


// From lists "0 (none)" and "minimum" before the presets, and To lists "0 (none)", the presets,
// then "maximum". Both start on the words GetSql reads as no amount filter.
ctlAmountFrom.Add("0 (none)", 0);
ctlAmountFrom.Add("minimum", 0);
LoadAmounts(ctlAmountFrom);
ctlAmountFrom.Text = "minimum";

ctlAmountTo.Add("0 (none)", 0);
LoadAmounts(ctlAmountTo);
ctlAmountTo.Add("maximum", 0);
ctlAmountTo.Text = "maximum";

ctlPledgeStrength.AddFull ("Hard Give", 1, true);
ctlPledgeStrength.AddFull ("Soft Give", 2, true);
ctlPledgeStrength.AddFull ("Hard Raise", 3, true);
ctlPledgeStrength.AddFull ("Soft Raise", 4, true);
ctlPledgeStrength.ShowAll();

Prepare_Epilog();
}



public override void Prepare_After()
{
ctlPledgeStrength.PrepareAfter();
}




public override void Refresh()
{
}


#endregion


/// <summary>
/// Parses with the user's culture and reprints with the invariant culture. Example: "7,5" in a
/// culture with comma decimals becomes "7.5", and unparsable text returns the fallback.
/// </summary>
static string ToSqlAmount(string text, string fallback)
{
decimal amount;
if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out amount))
	return amount.ToString(CultureInfo.InvariantCulture);
return fallback;
}



}
}
