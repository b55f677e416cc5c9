/*
 * Builds the pledge search panel for pledge detail rows. Prepare lays out an unpaid check box, an
 * event list, a due-date range, an amount range and a pledge strength list, and GetSql ANDs each
 * active choice into one WHERE fragment. The amount combo boxes hold the words "minimum",
 * "maximum" and "0 (none)" next to preset numbers, and GetSql turns those words and any typed
 * amounts into SQL bounds. Prepare must run before GetSql, and Prepare_After finishes the strength
 * panel once layout is done.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using TrlCore;
using ExtCore;
using ExtDeskNet;


namespace TrlDeskNet
{
public class TrlDesk_SearchUnit_PledgeDetail_General : TrlDesk_SearchUnit
{
public ExtDesk_CheckBox ctlUnpaidPledges;

public ExtDesk_CheckedListDropDown ctlEvent;
public ExtDesk_CheckedListPanel ctlPledgeStrength;
public ExtDesk_ComboBox ctlAmountFrom;
public ExtDesk_ComboBox ctlAmountTo;

public ExtDesk_DateRangeSelector ctlDateRange;

TrlCore_SqlTable_PledgeDetail sqlpledgedetail;
TrlCore_SqlTable_Voter sqlvoter;

/// <summary>
/// These bounds replace the default words, empty text, or an amount that fails to parse. They go
/// into the SQL text exactly as written.
/// </summary>
static string MaximumAmount = "9999999999";
static string MinimumAmount = ".01";

#region Methods - Public


public TrlDesk_SearchUnit_PledgeDetail_General(TrlCore_Context context, TrlCore_SqlTable_PledgeDetail sqlpledgedetail) : base(context)
{
this.sqlpledgedetail = sqlpledgedetail;
sqlvoter = sqlpledgedetail.sqlvoter;

SearchPanelTypeId = 17614;
SetWidth(510);
}


public override void Clear()
{
base.Clear();
}


public override ExtDesk_SearchUnit CreateNewInstance()
{
var retobj = new TrlDesk_SearchUnit_PledgeDetail_General(context, sqlpledgedetail);
return retobj;
}



public override string GetSql()
{
var sqlfinal = "";
// Prepare checks this box by default, so an untouched panel keeps only pledges whose open amount
// is above zero.
if (ctlUnpaidPledges.Checked)
	sqlfinal = ExtCore_SqlTable.StringFromRelation(context, sqlpledgedetail.GetDerivation_AmountOpen(), ">", "0");
string s = ctlDateRange.GetSql(sqlpledgedetail.DateDue);
if (s != "")
	sqlfinal = ExtCore_SqlTable.StringFromAnd(context, sqlfinal, s);

// When both boxes show their default words, no amount filter is added. Any other combination fills
// in both ends and builds a BETWEEN.
if(ctlAmountFrom.Text == "minimum" && ctlAmountTo.Text == "maximum")
	{
	// do nothing
	}
else
	{
	var stringAmountFrom = ctlAmountFrom.Text;
	// "minimum" or empty becomes .01, which leaves out zero amounts, while "0 (none)" gives a
	// bound of exactly 0. Example: From "minimum" and To "500" yields "BETWEEN .01 AND 500".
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

	// The bounds are inserted as text. ToSqlAmount has already reduced typed values to
	// invariant-culture numbers or to a fallback.
	string subsql = "(CL044056 BETWEEN " + stringAmountFrom + " AND " + stringAmountTo + ")";
	sqlfinal = ExtCore_SqlTable.StringFromAnd(context, sqlfinal , subsql);
	}

sqlfinal = ExtCore_SqlTable.StringFromAnd(context,sqlfinal, ctlEvent.GetSql("CL044004"));
sqlfinal = ExtCore_SqlTable.StringFromAnd(context, sqlfinal, ctlPledgeStrength.GetSql("CL044003"));


sqlfinal = GetSql_Common(sqlfinal);
// Only a non-empty result marks the pledge detail table as used in the WHERE clause.
if (sqlfinal != "")
	sqlpledgedetail.UsedInSQLWhere = true;

return sqlfinal;
}




/// <summary>
/// Adds eight preset amounts from 10 to 2000, each with matching text and value. Prepare adds the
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

layout0.OpenColumn(83);
ctlUnpaidPledges = layout0.CreateCheckBox("Unpaid Pledges", 120, true);
ctlUnpaidPledges.Checked = true;
ctlEvent =  layout0.CreateCheckedListDropDown("Event", 224, true, null);
ctlEvent.RegisterGetCompactCheckedList(OnGetCompactCheckedList_Event);

ctlDateRange = layout0.CreateDateRangeSelector("Date Due", DateTimeKind.Local);

layout0.y += 2;
ctlAmountFrom = layout0.CreateComboBox("Amount Range", 102, 10);
ctlAmountFrom.AllowEdit();
ctlAmountFrom.RegisterKeyPress(OnKeyPress_AmountFrom);

layout0.CreateLabel("to", 15);
ctlAmountTo = layout0.CreateComboBox(null, 102, 10, true);
ctlAmountTo.AllowEdit();
ctlAmountTo.RegisterKeyPress(OnKeyPress_AmountTo);
// The To box was created without a label and takes the From box's label, so the pair shares one
// "Amount Range" caption.
ctlAmountTo.ctlLabel = ctlAmountFrom.ctlLabel;

layout0.CloseColumn();

layout0.OpenColumn(83);
ctlPledgeStrength = layout0.CreateCheckedListPanel_Or("Pledge Strength", 120, 130, true);
layout0.CloseColumn();

// From lists "0 (none)" and "minimum" before the presets, and To lists "0 (none)", the presets,
// then "maximum". Both boxes start on the words GetSql reads as no amount filter.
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
/// Parses with the user's culture and reprints with the invariant culture, so SQL always gets a dot
/// as decimal point. Example: "1,250.50" in an English culture becomes "1250.50", while "abc"
/// returns the fallback.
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
