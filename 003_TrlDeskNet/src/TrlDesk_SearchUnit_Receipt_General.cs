/*
 * Builds a receipt search panel and turns it into a SQL WHERE fragment joined with AND. The panel
 * has an optional committee list, a date range, an election picker and an editable amount range.
 * Prepare creates the controls and must run before GetSql, and Prepare_After finishes the
 * committee list only when it exists. The list is built only for a database with several
 * non-affiliated committees and a logon user without a committee; otherwise GetSql falls back to
 * the user's own committee, if any. After GetSql_Common, a non-empty result marks the receipt
 * table as used.
 */
#nullable enable

using System;
using System.Globalization;

using ExtCore;

using TrlCore;

using ExtDeskNet;
using System.Windows.Forms;


namespace TrlDeskNet
{
   public class TrlDesk_SearchUnit_Receipt_General : TrlDesk_SearchUnit
   {
      public ExtDesk_CheckBox ctlContribFromWeb;
      public ExtDesk_CheckedListDropDown ctlEvent;
      public ExtDesk_CheckedListDropDown ctlRecurringFrequency;
      public ExtDesk_CheckedListPanel ctlCommittee;
      public ExtDesk_ComboBox ctlAmountFrom;
      public ExtDesk_ComboBox ctlAmountTo; 
      public ExtDesk_ComboBox ctlElection;
      public ExtDesk_ComboBox ctlMarketingNotion;
      public ExtDesk_ComboBox ctlTaxDeductible;
      public ExtDesk_DateRangeSelector ctlDateRange;
      private TrlCore_SqlTable_Receipt sqlreceipt;
      /// <summary>
      /// These bounds go straight into the BETWEEN text when a side reads minimum or maximum, or is
      /// empty.
      /// </summary>
      static string MaximumAmount = "9999999999";
      static string MinimumAmount = ".01";

      public TrlDesk_SearchUnit_Receipt_General(TrlCore_Context context, TrlCore_SqlTable_Receipt sqlreceiptParameter)
         : base(context)
      {
         sqlreceipt = sqlreceiptParameter;
         SearchPanelTypeId = 17620;
         SetWidth(610);
      }

      public override void Clear()
      {
         base.Clear();
      }
      public override ExtDesk_SearchUnit CreateNewInstance()
      {
         ExtDesk_SearchUnit search = new TrlDesk_SearchUnit_Receipt_General(context, sqlreceipt);
         return search;
      }

      public override string GetSql()
      {
         string sqlwhere = "";

         if (ctlCommittee != null)
            sqlwhere = ExtCore_SqlTable.StringFromAnd(context, sqlwhere, ctlCommittee.GetSql(sqlreceipt.CommitteeId.SqlColName));
         else
         {
            // Without the list, a logon user tied to a committee sees only that committee's
            // receipts, and a user with no committee gets no committee filter.
            if (!context.global.sqluserLogon.CommitteeId.NullValue)
               sqlwhere = ExtCore_SqlTable.StringFromRelationAnd(context, sqlwhere, sqlreceipt.CommitteeId, "=", context.global.sqluserLogon.CommitteeId.Data);
         }

         String s = ctlDateRange.GetSql(sqlreceipt.Date);
         if (s != "")
            sqlwhere = ExtCore_SqlTable.StringFromAnd(context, sqlwhere, s);

         string s1; 
         string s2;
         string s3;
         // Index 0 is the <ignore> entry added in Prepare, so choosing it adds no election filter.
         if (ctlElection.SelectedIndex != 0)
         {
            int id = ctlElection.GetId();
            s1 = ExtCore_SqlTable.StringFromRelation(context, sqlreceipt.ElectionId, "=", id);
            sqlwhere = ExtCore_SqlTable.StringFromAnd(context, sqlwhere, s1);
         }

         // With both sides at their defaults, no amount filter is added. Otherwise each side maps
         // to a number. For example, From minimum and To 500 gives BETWEEN .01 AND 500, and From 0
         // (none) with To maximum gives BETWEEN 0 AND 9999999999.
         if ( ctlAmountFrom.Text == "minimum" && 
              ctlAmountTo.Text == "maximum" )
         {
         }
         else
         {
            s2 = ctlAmountFrom.Text;
            if ( s2 == "minimum" || s2 == "" )
               s2 = MinimumAmount;
            else if (s2 == "0 (none)" )
               s2 = "0";
            else
               s2 = ToSqlAmount(s2, MinimumAmount);

            s3 = ctlAmountTo.Text;
            if (s3 == "maximum" || s3 == "")
               s3 = MaximumAmount;
            else if (s3 == "0 (none)")
               s3 = "0";
            else
               s3 = ToSqlAmount(s3, MaximumAmount);
            s1 = $"({sqlreceipt.Amount.SqlColName} BETWEEN {s2} AND {s3})";
            sqlwhere = ExtCore_SqlTable.StringFromAnd(context, sqlwhere, s1);
         }

         sqlwhere = GetSql_Common(sqlwhere);
         if (sqlwhere != "")
            sqlreceipt.UsedInSQLWhere = true;

         return sqlwhere;
      }

      /// <summary>
      /// Parses the typed text in the current culture and writes it in invariant form for SQL, so
      /// in a culture with comma grouping 1,000 becomes 1000. Text that does not parse yields the
      /// given bound instead, which widens that side of the range.
      /// </summary>
      private static string ToSqlAmount(string text, string fallback)
      {
         if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal amount))
            return amount.ToString(CultureInfo.InvariantCulture);
         return fallback;
      }

      public void LoadAmounts( ExtDesk_ComboBox combobox)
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
      /// Both key handlers share OnKeyPress_ContributionAmount and differ only in the word passed
      /// for their side.
      /// </summary>
      public void OnKeyPress_AmountFrom( object? sender, KeyPressEventArgs? keypresseventargs )
      {
         OnKeyPress_ContributionAmount(sender, keypresseventargs, "minimum");
      }
      public void OnKeyPress_AmountTo(object? sender, KeyPressEventArgs? keypresseventargs)
      {
         OnKeyPress_ContributionAmount(sender, keypresseventargs, "maximum");
      }

      public override void Prepare()
      {
         TrlCore_SqlDatabase sqldatabase = sqlreceipt.sqldatabase;
         
         ExtDesk_Layout layout = Prepare_Prolog("General", ExtDesk_Icon.cash_24);
         
         if (sqldatabase.MultipleNonAffiliatedCommittees && context.global.sqluserLogon.CommitteeId.NullValue)
         {
            layout.OpenColumn();
            ctlCommittee = layout.CreateCheckedListPanel_Or("Committees", 220, 130, true);
            ctlCommittee.LoadSqlTable(sqldatabase.sqlcommittees, sqldatabase.sqlcommittees.CommitteeName, sqldatabase.sqlcommittees.CommitteeId);
            // Only on the primary database is the list first cleared and then set to the logon
            // committee alone.
            if (sqldatabase == context.global.sqldatabasePrimary)
            {
               ctlCommittee.UnCheckAll();
               ctlCommittee.CheckId(context.global.sqlcommitteeLogon.CommitteeId.Data);
            }
                  ctlCommittee.ShowAll();
            layout.CloseColumn();
         }

         layout.OpenColumn(83);
            ctlDateRange = layout.CreateDateRangeSelector("Date Range");
            ctlElection = layout.CreateComboBox(context.global.GetElectionLabel(), 224, 0);
            ctlElection.Add("<ignore>", 0);
            ctlElection.LoadArraySkippingFirst(context.global.Elections);
            ctlElection.SelectedIndex = 0;
            ctlElection.AutoSizeDropDownWidth();

            ctlAmountFrom = layout.CreateComboBox("Amount Range", 102, 10, false);
            ctlAmountFrom.AllowEdit();
            ctlAmountFrom.RegisterKeyPress(OnKeyPress_AmountFrom);
            layout.CreateLabel("to", 15);
            ctlAmountTo = layout.CreateComboBox(null, 102, 10, true);
            ctlAmountTo.AllowEdit();
            ctlAmountTo.RegisterKeyPress(OnKeyPress_AmountTo);
            ctlAmountTo.ShareLabel(ctlAmountFrom);
            layout.CloseColumn();

            // From lists 0 (none) before minimum, and To lists it before the amounts, with maximum
            // last. GetSql matches these texts and not the item values, so the 0 stored with
            // minimum and maximum plays no part there.
            ctlAmountFrom.Add("0 (none)", 0); // zero amount allowed (if receipt with No contact created)
            ctlAmountFrom.Add("minimum", 0);
            LoadAmounts(ctlAmountFrom);
            ctlAmountFrom.Text = "minimum";

            ctlAmountTo.Add("0 (none)", 0); // zero amount allowed (if receipt with No contact created)
            LoadAmounts(ctlAmountTo);
            ctlAmountTo.Add("maximum", 0);
            ctlAmountTo.Text = "maximum";

         Prepare_Epilog();
      }
      public override void Prepare_After()
      {
         if (ctlCommittee != null)
            ctlCommittee.PrepareAfter();
      }

   }
}
