/*
 * Builds the General contribution search panel and turns its settings into a SQL WHERE fragment
 * over contribution columns. Prepare lays out the controls and seeds the amount combos. The
 * committee picker appears only in some databases, and the fund list only in VOL2 mode. GetSql
 * later reads each control, skips those left null, and ANDs one condition per active filter before
 * the base class's GetSql_Common gets the last pass. The DONTTHANK property reads and writes a
 * text stored in the registry, which the checkbox label and its context-menu editor use.
 * IsThankYouGenerator and InitialDateSelection must be set before Prepare to take effect.
 */
using System;
using System.Text;
using System.Text.Json;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;

using Microsoft.Win32;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
  {
  public class TrlDesk_SearchUnit_Contribution_General : TrlDesk_SearchUnit
    {
    /// <summary>
    /// These bounds go into the BETWEEN clause when an amount end is blank, left at 'minimum' or
    /// 'maximum', or unparsable. Because the lower bound is .01, a 0 amount is excluded unless '0
    /// (none)' is chosen.
    /// </summary>
    private static string MaximumAmount = "9999999999";
    private static string MinimumAmount = ".01";
    
    public ExtDesk_CheckBox           ctlContribFromWeb;
    public ExtDesk_CheckedListDropDown ctlElection;
    public ExtDesk_CheckedListDropDown ctlEvent;
    public ExtDesk_CheckedListDropDown ctlFund;
    public ExtDesk_CheckedListDropDown ctlRecurringFrequency;
    /// <summary>
    /// Prepare creates this only when the committee picker is shown; when it is null, GetSql falls
    /// back to the logon's committee.
    /// </summary>
    public ExtDesk_CheckedListPanel ctlCommittee;
    public ExtDesk_ComboBox ctlAmountFrom;
    public ExtDesk_ComboBox ctlAmountTo;
    public ExtDesk_ComboBox ctlMarketingNotion;
    public ExtDesk_ComboBox ctlTaxDeductible;
    public ExtDesk_ComboBox ctlEventExclusion;
    public ExtDesk_DateRangeSelector ctlContributionDate;
    private ExtDesk_TextBox ctlBatchCode;
    public ExtDesk_CheckBox ctlDontThank;

    /// <summary>
    /// GetSql uses the column objects of this shared table description, and sets its UsedInSQLWhere
    /// flag when a condition results.
    /// </summary>
    private TrlCore_SqlTable_Contribution  sqlcontribution;
    /// <summary>
    /// GetSql recreates this on every call and uses it only for the marketing-only NOT EXISTS
    /// subquery.
    /// </summary>
    private TrlCore_SqlTable_Legacy_VoterNotion sqlvotermarketingnotion;




    // Defaulting --
    public bool IsThankYouGenerator = false;
    /// <summary>
    /// Prepare passes this id to the date selector's SetIndex_Id; 0 keeps the control's default.
    /// </summary>
    public int InitialDateSelection = 0;

    // ================================================================
    private string DONTTHANK
      {
      // The value is fetched from the registry on every access with no caching, so the label and
      // the prompt always show what is stored at that moment.
      get
        {
        return context.global.sqlregistry.GetRegistry(null, 0, 100000, "No Thank");
        }
      // sqlcnx starts null and is passed by ref, so the connection BeginAuditTran fills in is the
      // one that carries SetRegistry and the commit.
      set
        {
        ExtCore_SqlConn sqlcnx = null;
        context.global.sqlregistry.BeginAuditTran(ref sqlcnx, 10838, 0, "Update registry: ExcludeNoThank");
        context.global.sqlregistry.SetRegistry(sqlcnx, 0, 100000, value);
        context.global.sqlregistry.CommitAuditTran(ref sqlcnx);
        }
      }

    /// <summary>
    /// The constructor takes this from the contribution table's sqlvoter.
    /// </summary>
    private TrlCore_SqlTable_Voter sqlvoter
      {
      get;
      set;
      }

    // ================================================================
    public TrlDesk_SearchUnit_Contribution_General(TrlCore_Context context, TrlCore_SqlTable_Contribution sqlcontribution)
               : base(context)
      {
      this.sqlcontribution = sqlcontribution;
      this.sqlvoter        = sqlcontribution.sqlvoter;
      SearchPanelTypeId = (int)SearchUnitClass.Contribution_General;
      DeferPrepare = false;
      SetWidth(960);
      // The panel widens from 960 to 1160 under the same test Prepare uses to add the committee
      // column, so that column fits.
      if (sqlcontribution.sqldatabase.MultipleNonAffiliatedCommittees && context.global.sqluserLogon.CommitteeId.NullValue)
        SetWidth(1160);   // Add Committee
      }

    public override void Clear()
      {
      base.Clear();
      }

    public override ExtDesk_SearchUnit CreateNewInstance()
      {
      // The copy shares the context and contribution table, but IsThankYouGenerator and
      // InitialDateSelection are not carried over and revert to their defaults.
      ExtDesk_SearchUnit innstance = new TrlDesk_SearchUnit_Contribution_General(context, sqlcontribution);
      return innstance;
      }

    /// <summary>
    /// The method starts from an empty string and ANDs one fragment per active filter, in the order
    /// the controls were laid out. The VOL2 fund step runs last before GetSql_Common because it
    /// edits the combined string as well as its own fragment.
    /// </summary>
    public override string GetSql()
      {
      string sqlwhere = "";
      string strWork, strWorkBase, strWork01, strWork02, minamount, maxamount;
      Int32 index;
      bool whereused = false;

      sqlvotermarketingnotion = new TrlCore_SqlTable_Legacy_VoterNotion(context,true);
      
      // A shown committee list supplies its own condition on CL010796. With no list, a user tied
      // to a committee is limited to it; otherwise no committee condition is added.
      if (ctlCommittee != null)
        sqlwhere = ExtCore_SqlTable.StringFromAnd(context, sqlwhere, ctlCommittee.GetSql("CL010796"));
      else
        {
        if (!context.global.sqluserLogon.CommitteeId.NullValue)
          sqlwhere = ExtCore_SqlTable.StringFromRelationAnd(context, sqlwhere, sqlcontribution.CommitteeId, "=", context.global.sqluserLogon.CommitteeId.Data);
        }
      // Prepare always creates the date selector and the election list, so these run without null
      // checks.
      strWork = ctlContributionDate.GetSql(sqlcontribution.ContributionDate);
      if (strWork != "")
        sqlwhere = ExtCore_SqlTable.StringFromAnd(context, sqlwhere, strWork);
      sqlwhere = ExtCore_SqlTable.StringFromAnd(context, sqlwhere, ctlElection.GetSql("CL010572"));
      if (ctlEvent != null)
        {
        strWork = ctlEvent.GetSql("CL042407");
        if (strWork != "")
          sqlwhere = ExtCore_SqlTable.StringFromAnd(context, sqlwhere, strWork);
        }
      // When both ends are at their defaults, no amount condition is added. Once either end
      // changes, both are resolved to numbers. For example, 'minimum' to '100' gives (CL010666
      // BETWEEN .01 AND 100), and '0 (none)' to 'maximum' gives BETWEEN 0 AND 9999999999.
      if (ctlAmountFrom.Text == "minimum" && ctlAmountTo.Text == "maximum")
        {
        //empty
        }
      else
        {
        minamount = ctlAmountFrom.Text;
        if ((minamount == "minimum")||(minamount == ""))  minamount = MinimumAmount;
        else if (minamount == "0 (none)")                 minamount = "0";
        else
          {
          decimal amount;
          // Typed text is parsed with the invariant culture and rewritten from the decimal, so
          // only a plain number reaches the SQL. '1,000' parses to 1000, while text that does not
          // parse falls back to the bound.
          minamount = decimal.TryParse(minamount, NumberStyles.Number, CultureInfo.InvariantCulture, out amount) ? amount.ToString(CultureInfo.InvariantCulture) : MinimumAmount;
          }
        maxamount = ctlAmountTo.Text;
        if ((maxamount == "maximum")||(maxamount == ""))  maxamount = MaximumAmount;
        else if (maxamount == "0 (none)")                 maxamount = "0";
        else
          {
          decimal amount;
          maxamount = decimal.TryParse(maxamount, NumberStyles.Number, CultureInfo.InvariantCulture, out amount) ? amount.ToString(CultureInfo.InvariantCulture) : MaximumAmount;
          }
  
        // BETWEEN includes both ends, so a contribution of exactly 100 matches a range ending at
        // 100.
        strWork = "(CL010666 BETWEEN " + minamount + " AND " + maxamount +")";
        sqlwhere = ExtCore_SqlTable.StringFromAnd(context, sqlwhere, strWork);
        }
      if (ctlBatchCode != null)
          ExtCore_SqlTable.SetWhere(context, ctlBatchCode.GetSql(sqlcontribution.BatchCode), ref sqlwhere, ref whereused);
      
      

      // When checked, only contributions whose contact has no TB043304 row are kept, where a row
      // links CL043307 to the contact and CL043305 to the committee's NoThankYouAttributeId. The
      // condition is built as NOT EXISTS.
      if (ctlDontThank != null)
        {
        if (ctlDontThank.Checked == true)
          {
          strWork = ExtCore_SqlTable.StringFromRelation(context, "CL043307", "=", sqlcontribution.sqlvoter.ContactId);
          strWork = ExtCore_SqlTable.StringFromRelationAnd(context, strWork, "CL043305", "=", context.global.sqlcommitteeMaster.NoThankYouAttributeId.Data);
          var strWorkExists = ExtCore_SqlTable.StringFromExists(context, "TB043304", strWork);
          var strWorkNotExists = ExtCore_SqlTable.StringFromNot(context, strWorkExists);
          sqlwhere = ExtCore_SqlTable.StringFromAnd(context, sqlwhere, strWorkNotExists);
          }
        }

      if (ctlMarketingNotion != null)
        {
        // 'Donations only' requires the derived marketing-notion quantity total to be above zero.
        // 'Marketing only' requires that no voter-notion row matches CL010562 to CL008384.
        // 'Either' adds nothing.
        if (ctlMarketingNotion.SelectedIndex == (int)SystemEnum.Extent.QuickSearchMarketingNotion.DonationsOnly)
          {
          strWork = ExtCore_SqlTable.StringFromRelation(context, sqlcontribution.GetDerivation_MarketNotionQtyTotal(), ">", "0", false);
          sqlwhere = ExtCore_SqlTable.StringFromAnd(context, sqlwhere, strWork);
          }
        if (ctlMarketingNotion.SelectedIndex == (int)SystemEnum.Extent.QuickSearchMarketingNotion.MarketingOnly)
          {
          strWork = ExtCore_SqlTable.StringFromRelation(context, "CL010562", "=", "CL008384", false);
          strWorkBase = "(NOT " + sqlvotermarketingnotion.WhereExists(strWork) + ")";
          sqlwhere = ExtCore_SqlTable.StringFromAnd(context, sqlwhere, strWorkBase);
          }
        }
      if (ctlRecurringFrequency != null)
        {
        strWork = ctlRecurringFrequency.GetSql("CL047343");
        if (strWork != "")
          sqlwhere = ExtCore_SqlTable.StringFromAnd(context, sqlwhere, strWork);
        }
      if (ctlTaxDeductible != null)
        {
        int selectedId = ctlTaxDeductible.GetId();
        // The '<ignore>' entry has id -1 and falls to default. For example, Amount 100 with
        // AmountTaxDeductible 40 matches only the mixed case, since 40 < 100 and 40 > 0.
        switch (selectedId)
          {
          case SystemEnum.Extent.IDTRUE:
            // specifying that you want only contributions that are entirely tax deductuble.
            strWorkBase = ExtCore_SqlTable.StringFromRelation(context, sqlcontribution.AmountTaxDeductible, "=", sqlcontribution.Amount);
            sqlwhere = ExtCore_SqlTable.StringFromAnd(context, sqlwhere, strWorkBase);
            break;
          case SystemEnum.Extent.IDFALSE:
            //specifying that you want only contributions that are entirely non-tax deductible.  
            strWorkBase = ExtCore_SqlTable.StringFromRelation(context, sqlcontribution.AmountTaxDeductible, "=", "0", false);
            sqlwhere = ExtCore_SqlTable.StringFromAnd(context, sqlwhere, strWorkBase);
            break;
          case SystemEnum.Extent.IDMIXED:
            //any contribution that is not 100%.
            strWorkBase = ExtCore_SqlTable.StringFromRelation(context, sqlcontribution.AmountTaxDeductible, "<", sqlcontribution.Amount);
            sqlwhere = ExtCore_SqlTable.StringFromAnd(context, sqlwhere, strWorkBase);
            strWorkBase = ExtCore_SqlTable.StringFromRelation(context, sqlcontribution.AmountTaxDeductible, ">", "0", false);
            sqlwhere = ExtCore_SqlTable.StringFromAnd(context, sqlwhere, strWorkBase);
            break;
          default:
            // ignore
            break;
          }
        }

      if (ctlEventExclusion != null)
        {
        // If its event related
        var selectedIdExclsuion = ctlEventExclusion.GetId();
        // Case 51356 keeps contributions that have no event, or whose event has
        // ExcludeEventFromDonations = 0. The two tests are ORed inside parentheses so the outer
        // AND binds the pair. Case 51357 keeps only contributions whose event has the flag at 1.
        // Any other id adds nothing.
        switch (selectedIdExclsuion)
          {
          case 51356:
            {
            // Contribution Event ID must be null or the Event is not excluded from Donation
            strWork01 = ExtCore_SqlTable.StringFromRelation(context, sqlcontribution.sqlevent.ExcludeEventFromDonations, "=", "0");
            TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "strWork01 " + strWork01, ExtCore_Debug.GetSourceLoc(System.Reflection.MethodInfo.GetCurrentMethod().Name));

            strWork02 = ExtCore_SqlTable.StringFromNull(context, sqlcontribution.EventId);
            TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "strWork02" + strWork02, ExtCore_Debug.GetSourceLoc(System.Reflection.MethodInfo.GetCurrentMethod().Name));

            sqlwhere = ExtCore_SqlTable.StringFromAnd(context, sqlwhere, "(" + strWork01 + " OR " + strWork02 + ")");
            TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "strWhere_" + sqlwhere, ExtCore_Debug.GetSourceLoc(System.Reflection.MethodInfo.GetCurrentMethod().Name));
            }
            break;

          case 51357:
            // The Event must be excluded from Donation
            strWorkBase = ExtCore_SqlTable.StringFromRelation(context, sqlcontribution.sqlevent.ExcludeEventFromDonations, "=", "1");
            sqlwhere = ExtCore_SqlTable.StringFromAnd(context, sqlwhere, strWorkBase);
            break;

          default:
            break;
          }
        }

      // Fund filtering applies only in VOL2 mode, which is the same mode in which Prepare creates
      // ctlFund.
      if (context.global.ApplMode == SystemEnum.Mode.MODE_VOL2)
        {
        strWork = ctlFund.GetSql("CL046744");
        if (strWork != "")
          {
          // The fund list's output is matched as exact text, including the double space in 'IS
          // NULL'. A lone null choice becomes a test that the contribution has no TB046743 row.
          // Any other selection is wrapped in an EXISTS join of TB046743 and TB046742. If a null
          // choice is mixed in, its 'OR (CL046744 IS  NULL)' is cut out and re-added as an OR with
          // the no-row count test.
          if (strWork == "(CL046744 IS  NULL)")
            {
            strWork01 = "(((SELECT COUNT(*) from TB046743 WHERE  (CL010562=CL046747) ) = 0))";
            sqlwhere = ExtCore_SqlTable.StringFromAnd(context, sqlwhere, strWork01);
            }
          else
            {
            strWork = " (EXISTS (SELECT * from TB046743, TB046742 WHERE  (CL010562=CL046747) AND (CL046748=CL046744) AND " + strWork + "))";

            index = strWork.IndexOf("OR (CL046744 IS  NULL)");
            if (index != -1)
              {
              strWork = strWork.Replace("OR (CL046744 IS  NULL)", "");
              strWork = "(" + strWork + ")";
              strWork = "(" + strWork + " OR (((SELECT COUNT(*) from TB046743 WHERE  (CL010562=CL046747) ) = 0)) )";
              }

            sqlwhere = ExtCore_SqlTable.StringFromAnd(context, sqlwhere, strWork);
            // After the join, any 'AND (CL046744 IS  NULL)' left in the combined string is
            // rewritten to the same no-fund-row count test.
            index = sqlwhere.IndexOf("AND (CL046744 IS  NULL)");
            if (index != -1)
              sqlwhere = sqlwhere.Replace("AND (CL046744 IS  NULL)",
                "AND (((SELECT COUNT(*) from TB046743 WHERE  (CL010562=CL046747) ) = 0))");
            }
          }
        }

      // UsedInSQLWhere is set only when the final string is non-empty; an untouched panel returns
      // whatever GetSql_Common makes of an empty string.
      sqlwhere = GetSql_Common(sqlwhere);
      if (sqlwhere != "")
        sqlcontribution.UsedInSQLWhere = true;
      return sqlwhere;
      }

    private string GetNotThankIDs()
      {
      var json = new StringBuilder();
      var dt = new TrlCore_SqlTable_VoterAttribute(context);
      dt.SelectColumn(dt.AttributeId);
      dt.SelectColumn(dt.AttributeName);
      dt.Where(dt.AttributeName, " LIKE ", DONTTHANK + "%");
      dt.SqlLoad(null);
      for (int i = 0; i < dt.dtable.Rows.Count; i++)
        {
        dt.GetData(i);
        if (json.Length > 0)
          {
          json.Append(","); 
          }
        json.Append(dt.AttributeId.Data);
        }
      return json.ToString();
      }

    /// <summary>
    /// This adds the eight presets 10 through 2000, each with id equal to its text. Prepare calls
    /// it after the special entries for From, and before 'maximum' for To.
    /// </summary>
    public void LoadAmounts(ExtDesk_ComboBox combobox)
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

    public void OnClickDonationsOnly(object sender, EventArgs eventargs)
      {
      }

    public void OnClickEither(object sender, EventArgs eventargs)
      {
      }

    public void OnClickMarketingOnly(object sender, EventArgs eventargs)
      {
      }

    /// <summary>
    /// Prepare registers these factories with the drop-downs, and each call builds a new compact
    /// list bound to this panel.
    /// </summary>
    public ExtDesk_Compact_CheckedList OnGetCompactCheckedList_Election()
      {
      TrlDesk_Compact_CheckedList_Election uc = new TrlDesk_Compact_CheckedList_Election(context, this);
      return uc;
      }

    public ExtDesk_Compact_CheckedList OnGetCompactCheckedList_Event()
      {
      TrlDesk_Compact_CheckedList_Event uc = new TrlDesk_Compact_CheckedList_Event(context, this);
      return uc;
      }

    public ExtDesk_Compact_CheckedList OnGetCompactCheckedList_Fund()
      {
      TrlDesk_Compact_CheckedList_Fund uc = new TrlDesk_Compact_CheckedList_Fund(context, this);
      return uc;
      }

    /// <summary>
    /// Both amount combos share OnKeyPress_ContributionAmount, which is told the placeholder word
    /// that belongs to that end.
    /// </summary>
    public void OnKeyPress_AmountFrom(object sender, KeyPressEventArgs keypresseventargs)
      {
      OnKeyPress_ContributionAmount(sender, keypresseventargs, "minimum");
      }

    public void OnKeyPress_AmountTo(object sender, KeyPressEventArgs keypresseventargs)
      {
      OnKeyPress_ContributionAmount(sender, keypresseventargs, "maximum");
      }


    /// <summary>
    /// This adds a 'Change Exlude Value' item to the checkbox's context menu, creating the menu
    /// first if there is none. Every call adds another item, and Prepare calls it once.
    /// </summary>
    private void ContextMenu_DontThank()
      {

      if (ctlDontThank.ContextMenuStrip == null)
        ctlDontThank.SetContextMenuStrip(new ExtDesk_ContextMenuStrip(context));

      ExtDesk_ToolStripMenuItem strip = new ExtDesk_ToolStripMenuItem(context);
      strip.Tag = null;
      strip.Text = "Change Exlude Value";
      strip.RegisterClick(ChangeExcludeThank);
      strip.Image = ExtDesk_Icon.plus16;
      ctlDontThank.ContextMenuStrip.Items.Add(strip);
      }

    private void ChangeExcludeThank(object sender, EventArgs e)
      {
      ChangeExcludeThank();
      }

    /// <summary>
    /// The prompt opens with the current registry value as its default and calls itself again until
    /// the answer is not blank. InputBox also returns an empty string on Cancel, so cancelling
    /// brings the prompt back. A non-blank answer is saved through the DONTTHANK setter.
    /// </summary>
    private void ChangeExcludeThank()
      {
      string strInput;
      strInput = Microsoft.VisualBasic.Interaction.InputBox("Change the Value for Excluding on thank you?", "Excluding on thank you", DONTTHANK);

      if (String.IsNullOrWhiteSpace(strInput))
        {
        MessageBox.Show("Can not be blank");
        ChangeExcludeThank();
        }
      else
        {
        DONTTHANK = strInput;
        }
      }


    public override void Prepare()
      {
      TrlCore_SqlDatabase sqldatabase = sqlcontribution.sqldatabase;

      // Controls created between each OpenColumn and CloseColumn pair go into that column. The
      // Prolog and Epilog calls frame the whole layout.
      ExtDesk_Layout layout = Prepare_Prolog("General", ExtDesk_Icon.cash_24);

      // The committee picker appears only when the database has several unaffiliated committees
      // and the user is not tied to one; otherwise GetSql applies the logon's committee.
      if (sqldatabase.MultipleNonAffiliatedCommittees && context.global.sqluserLogon.CommitteeId.NullValue)
        {
        layout.OpenColumn();
        ctlCommittee = layout.CreateCheckedListPanel_Or("Committees", 220, 130, true);
        ctlCommittee.LoadSqlTable(sqldatabase.sqlcommittees, sqldatabase.sqlcommittees.CommitteeName, sqldatabase.sqlcommittees.CommitteeId);
        ctlCommittee.ShowAll();
        layout.CloseColumn();
        }

      layout.OpenColumn(83);
        ctlContributionDate = layout.CreateDateRangeSelector("Date Range", DateTimeKind.Local);
        // The caller's date selection (set before Prepare) replaces the control's default.
        if (InitialDateSelection != 0) ctlContributionDate.ctlDateSelection.SetIndex_Id(InitialDateSelection);
        layout.y += 2;

        ctlElection = layout.CreateCheckedListDropDown(context.global.GetElectionLabel(), 224, true, null);
        ctlElection.RegisterGetCompactCheckedList(OnGetCompactCheckedList_Election);

        ctlEvent = layout.CreateCheckedListDropDown("Event", 224, true, null);
        ctlEvent.RegisterGetCompactCheckedList(OnGetCompactCheckedList_Event);

        // From carries the 'Amount Range' label, and To joins it through ShareLabel. Both combos
        // accept typed values, which GetSql parses later.
        ctlAmountFrom = layout.CreateComboBox("Amount Range", 102, 10, false);
        ctlAmountFrom.AllowEdit();
        ctlAmountFrom.RegisterKeyPress(OnKeyPress_AmountFrom);
        layout.CreateLabel("to", 15);
        ctlAmountTo = layout.CreateComboBox(null, 102, 10, true);
        ctlAmountTo.AllowEdit();
        ctlAmountTo.RegisterKeyPress(OnKeyPress_AmountTo);
        ctlAmountTo.ShareLabel(ctlAmountFrom);
      layout.CloseColumn();

      // GetSql reads the amount text, never the id, so these labels must match the strings it
      // tests.
      ctlAmountFrom.Add("0 (none)", 0);
      ctlAmountFrom.Add("minimum", 0);
      LoadAmounts(ctlAmountFrom);
      ctlAmountFrom.Text = "minimum";
      ctlAmountTo.Add("0 (none)", 0);
      LoadAmounts(ctlAmountTo);
      ctlAmountTo.Add("maximum", 0);
      ctlAmountTo.Text = "maximum";

      layout.OpenColumn(83);
        ctlBatchCode = layout.CreateTextBox("Batch Code", 224, 255);

        // Item positions are the SystemEnum.Extent.QuickSearchMarketingNotion values GetSql tests.
        ctlMarketingNotion = layout.CreateComboBox("Marketing", 224, 0);
        ctlMarketingNotion.Add("Either", (int)SystemEnum.Extent.QuickSearchMarketingNotion.Either);
        ctlMarketingNotion.Add("Donations only", (int)SystemEnum.Extent.QuickSearchMarketingNotion.DonationsOnly);
        ctlMarketingNotion.Add("Marketing only", (int)SystemEnum.Extent.QuickSearchMarketingNotion.MarketingOnly);
        ctlMarketingNotion.SelectedIndex = 0;

        ctlTaxDeductible = layout.CreateComboBox("Tax Deductible", 224, 0);
        ctlTaxDeductible.Add("<ignore>", -1);
        ctlTaxDeductible.Add("Fully tax deductible", SystemEnum.Extent.IDTRUE);
        ctlTaxDeductible.Add("Not tax deductible", SystemEnum.Extent.IDFALSE);
        ctlTaxDeductible.Add("Partially tax deductible", SystemEnum.Extent.IDMIXED);
        ctlTaxDeductible.SelectedIndex = 0;

        if (context.global.ApplMode == SystemEnum.Mode.MODE_VOL2)
          {
          ctlFund = layout.CreateCheckedListDropDown("Fund", 224, true, null);
          ctlFund.RegisterGetCompactCheckedList(OnGetCompactCheckedList_Fund);
          }

        // In the thank-you generator the contacts carrying the committee's no-thank-you
        // attribute are left out from the start.
        ctlDontThank = layout.CreateCheckBox("Exclude '" + DONTTHANK + "' contacts", 224);
        ctlDontThank.Checked = IsThankYouGenerator;
        ContextMenu_DontThank();
      layout.CloseColumn();

      Prepare_Epilog();
      }

    /// <summary>
    /// Only the committee panel needs a post-layout step, and it exists only when Prepare created
    /// it.
    /// </summary>
    public override void Prepare_After()
      {
      if (ctlCommittee != null)
        ctlCommittee.PrepareAfter();
      }

    }


  }
