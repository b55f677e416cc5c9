/*
 * Builds the SQL WHERE fragment for an invoice search from four inputs: a date range, an election
 * choice, an amount range and a set of checked events. Prepare has to run first, because it
 * creates every control that GetSql reads. GetSql joins each active condition with StringFromAnd
 * and passes the result through GetSql_Common. When the result is non-empty, it also flags the
 * shared invoice table as used. CreateNewInstance builds a fresh unit on the same context and
 * invoice table.
 */
using ExtCore;
using ExtDeskNet;
using FecDisclosure;
using System;
using System.Globalization;
using TrlCore;

namespace TrlDeskNet
  {
  public class TrlDesk_SearchUnit_Invoice_General : TrlDesk_SearchUnit
    {
    public ExtDeskNet.ExtDesk_DateRangeSelector ctlDateRange;
    public ExtDesk_ComboBox ctlAmountFrom;
    public ExtDesk_ComboBox ctlAmountTo;
    public ExtDesk_ComboBox ctlElection;
    public ExtDesk_CheckedListDropDown ctlEvent;
    TrlCore_SqlTable_Invoice sqlinvoice;
    TrlCore_SqlTable_Payee sqlpayee;

    /// <summary>
    /// Keeps the invoice table and takes its payee table from it. The controls stay null until
    /// Prepare builds them.
    /// </summary>
    public TrlDesk_SearchUnit_Invoice_General(TrlCore_Context context, TrlCore_SqlTable_Invoice sqlinvoice) : base(context)
      {
      this.sqlinvoice = sqlinvoice;
      this.sqlpayee = sqlinvoice.sqlpayee;
      SearchPanelTypeId = 17590;
      SetWidth(374);
      }

    public override void Clear()
      {
      base.Clear();
      }

    public override ExtDesk_SearchUnit CreateNewInstance()
      {
      ExtDesk_SearchUnit searchtray = new TrlDesk_SearchUnit_Invoice_General(context, sqlinvoice);
      return searchtray;
      }

    public override string GetSql()
      {
      string where = "";

      // The selector returns an empty string when no range is set, so only a real range adds a
      // condition.
      string where_date = ctlDateRange.GetSql(sqlinvoice.InvoiceDate);
      if (where_date != "")
        where = ExtCore_SqlTable.StringFromAnd(context, where, where_date);

      // Index 0 is the <ignore> entry added in Prepare. Any other choice adds an equality on
      // CL010989 with that election's id.
      if (ctlElection.SelectedIndex != 0) // skip <ignore> item
        {
        int electionid = ctlElection.GetId();
        string electionid_subwhere = ExtCore_SqlTable.StringFromRelation(context, "CL010989", "=", electionid);
        where = ExtCore_SqlTable.StringFromAnd(context, where, electionid_subwhere);
        }

      // The filter is skipped only when both ends still show their defaults. If just one end is a
      // default, it becomes the open bound below.
      if (ctlAmountFrom.Text == "minimum" && ctlAmountTo.Text == "maximum")
        {
        // Ignore amount
        }
      else
        {
        string amount_from = ctlAmountFrom.Text;
        // Blank or "minimum" becomes ".01", so zero-amount invoices are left out unless "0 (none)"
        // is chosen, which gives a lower bound of 0.
        if (amount_from == "minimum" || amount_from == "")
          amount_from = MinimumAmount;
        else if (amount_from == "0 (none)")
          amount_from = "0";
        else
          {
          decimal value_from;
          // The text is parsed in the user's culture and rewritten in invariant culture, so the
          // SQL always gets a '.' decimal point and no group separators. For example, "1,500" in
          // an en-US session becomes "1500". Text that does not parse falls back to the open
          // bound.
          if (decimal.TryParse(amount_from, NumberStyles.Number, CultureInfo.CurrentCulture, out value_from))
            amount_from = value_from.ToString(CultureInfo.InvariantCulture);
          else
            amount_from = MinimumAmount;
          }

        string amount_to = ctlAmountTo.Text;
        if (amount_to == "maximum" || amount_to == "")
          amount_to = MaximumAmount;
        else if (amount_to == "0 (none)")
          amount_to = "0";
        else
          {
          decimal value_to;
          if (decimal.TryParse(amount_to, NumberStyles.Number, CultureInfo.CurrentCulture, out value_to))
            amount_to = value_to.ToString(CultureInfo.InvariantCulture);
          else
            amount_to = MaximumAmount;
          }

        // BETWEEN includes both ends. For example, from "10" with to left at "maximum" gives
        // (CL010980 BETWEEN 10 AND 9999999999).
        string amount_subwhere = "(CL010980 BETWEEN " + amount_from + " AND " + amount_to + ")";
        where = ExtCore_SqlTable.StringFromAnd(context, where, amount_subwhere);
        }

      where = ExtCore_SqlTable.StringFromAnd(context, where, ctlEvent.GetSql("CL042410"));

      where = GetSql_Common(where);
      // The table is flagged only when some condition survived, so an empty search leaves it
      // untouched.
      if (where != "")
        sqlinvoice.UsedInSQLWhere = true;
      return where;
      }

    /// <summary>
    /// Open bounds used when an amount end is blank, at its default, or unparseable.
    /// </summary>
    static string MaximumAmount = "9999999999";
    static string MinimumAmount = ".01";

    /// <summary>
    /// Adds eight preset amounts whose text and id are the same number. Prepare calls it for both
    /// ends of the range.
    /// </summary>
    public void LoadAmounts(ExtDeskNet.ExtDesk_ComboBox combobox)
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
    /// Registered in Prepare as the event dropdown's source. Each call returns a new compact list
    /// bound to this unit.
    /// </summary>
    public ExtDeskNet.ExtDesk_Compact_CheckedList OnGetCompactCheckedList_Event()
      {
      ExtDeskNet.ExtDesk_Compact_CheckedList compactcheckedlist;
      compactcheckedlist = new TrlDesk_Compact_CheckedList_Event(context, this);
      return compactcheckedlist;
      }

    public override void Prepare()
      {
      ExtDeskNet.ExtDesk_Layout layout = Prepare_Prolog("General", ExtDeskNet.ExtDesk_Icon.invoice24);

      layout.OpenColumn(83);
      ctlDateRange = layout.CreateDateRangeSelector("Date Range", DateTimeKind.Local);

      ctlElection = layout.CreateComboBox("Election", 224, 0);
      ctlElection.Add("<ignore>", 0);
      ctlElection.LoadArraySkippingFirst(context.global.Elections);
      // Starting on <ignore> means a new search has no election filter.
      ctlElection.SelectedIndex = 0;

      ctlEvent = layout.CreateCheckedListDropDown("Event", 224, true, null);
      ctlEvent.RegisterGetCompactCheckedList(OnGetCompactCheckedList_Event);

      ctlAmountFrom = layout.CreateComboBox("Amount Range", 102, 10, false);
      ctlAmountFrom.AllowEdit();
      layout.CreateLabel("to", 15);
      ctlAmountTo = layout.CreateComboBox(null, 102, 10, true);
      ctlAmountTo.AllowEdit();
      ctlAmountTo.ShareLabel(ctlAmountFrom);

      layout.CloseColumn();

      // The from list starts with "0 (none)" and "minimum", followed by the presets. The to list
      // puts "maximum" after the presets. Both ends start on their default words, so by default
      // GetSql adds no amount condition.
      ctlAmountFrom.Add("0 (none)", 0);
      ctlAmountFrom.Add("minimum", 0);
      LoadAmounts(ctlAmountFrom);
      ctlAmountFrom.Text = "minimum";

      ctlAmountTo.Add("0 (none)", 0);
      LoadAmounts(ctlAmountTo);
      ctlAmountTo.Add("maximum", 0);
      ctlAmountTo.Text = "maximum";

      Prepare_Epilog();
      }
    }
  }
