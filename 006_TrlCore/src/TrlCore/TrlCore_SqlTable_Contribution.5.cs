//  This source file must be saved using UTF-8 encoding (ACP is all that is required normally).

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

using ExtCore;
using TrlCore;

namespace TrlCore
{
  // ===============================================================================================
  //  TrlCore_SqlTable_Contribution
  // ===============================================================================================

  public partial class TrlCore_SqlTable_Contribution : TrlCore_SqlTable
  {

    /// <summary>
    /// Static table metadata held once for the whole class rather than once per table object.
    /// </summary>
    static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();


    // ---------------------------------------------------------------------------------------------
    //  Select_ColumnGroup_3  (Last, First, Middle :: Event :: Amount, Date)
    // ---------------------------------------------------------------------------------------------
    public void SelectColumnGroup_3()
    {
      // Only one column group may be chosen per table object. A nonzero ColumnGroupSelected means
      // an earlier SelectColumnGroup call already ran, so the error is raised through
      // ThrowError_ColumnGroupAlreadySelected with the source location instead of adding a second
      // set of columns.
      if (ColumnGroupSelected != 0)
      {
        ThrowError_ColumnGroupAlreadySelected(ExtCore_Debug.GetSourceLoc());
      }
      // Columns from the joined voter and event tables are selected below, so both joins must be
      // attached before the call. A missing join raises ExtCore_Exception here, before any column
      // is added.
      if (sqlvoter == null)
      {
        throw new ExtCore_Exception(null);
      }
      if (sqlevent == null)
      {
        throw new ExtCore_Exception(null);
      }

      // The contribution's own columns come first, including the ContactId and EventId links. The
      // matching key and name columns from the joined voter and event tables follow, so each row
      // carries both the link values and the values to display.
      this.SelectColumn(ContributionId);
      this.SelectColumn(ContributionDate);
      this.SelectColumn(Amount);
      this.SelectColumn(AmountAfterRefunds);
      this.SelectColumn(ContactId);
      this.SelectColumn(EventId);
      this.SelectColumn(sqlvoter.ContactId);
      this.SelectColumn(sqlvoter.LastName);
      this.SelectColumn(sqlvoter.FirstName);
      this.SelectColumn(sqlvoter.MiddleName);
      this.SelectColumn(sqlevent.EventId);
      this.SelectColumn(sqlevent.EventName);

      // Marks a group as chosen. Any nonzero value here makes a later SelectColumnGroup call on
      // this object fail the check at the top.
      base.ColumnGroupSelected = 132511;
    }


    // ---------------------------------------------------------------------------------------------
    //  Select_ColumnGroup_4  (Date, Amount, AmountAfterRefunds, Deposit; Event)
    // ---------------------------------------------------------------------------------------------
    public void SelectColumnGroup_4()
    {
      // Same one-group-per-object guard as SelectColumnGroup_3.
      if (ColumnGroupSelected != 0)
      {
        ThrowError_ColumnGroupAlreadySelected(ExtCore_Debug.GetSourceLoc());
      }
      // Only the event join is required, because this group selects no voter columns; sqlvoter may
      // be null here.
      if (sqlevent == null)
      {
        throw new ExtCore_Exception(null);
      }

      // Unlike group 3, this group adds pledge, deposit, refund and thank-you columns and leaves
      // out the voter's name.
      this.SelectColumn(Amount);
      this.SelectColumn(AmountAfterRefunds);
      this.SelectColumn(AmountAppliedAgainstPledges);
      this.SelectColumn(ContactId);
      this.SelectColumn(ContributionId);
      this.SelectColumn(ContributionDate);
      this.SelectColumn(Deposited);
      this.SelectColumn(DepositDate);
      this.SelectColumn(EventId);
      this.SelectColumn(Refunded);
      this.SelectColumn(ThankYouLetterSent);
      this.SelectColumn(sqlevent.EventId);
      this.SelectColumn(sqlevent.EventName);

      // A different nonzero code from the other groups, so the chosen group can be told apart.
      base.ColumnGroupSelected = 132670;
    }


    // ---------------------------------------------------------------------------------------------
    //  Select_ColumnGroup_5  
    // ---------------------------------------------------------------------------------------------
    public void SelectColumnGroup_5()
    {
      // Same one-group-per-object guard as the other SelectColumnGroup methods.
      if (ColumnGroupSelected != 0)
      {
        ThrowError_ColumnGroupAlreadySelected(ExtCore_Debug.GetSourceLoc());
      }
      if (sqlevent == null)
      {
        throw new ExtCore_Exception(null);
      }

      // This is group 4's contribution column list plus ElectionId, so each row can be matched to
      // the election columns selected below.
      this.SelectColumn(Amount);
      this.SelectColumn(AmountAfterRefunds);
      this.SelectColumn(AmountAppliedAgainstPledges);
      this.SelectColumn(ContactId);
      this.SelectColumn(ContributionId);
      this.SelectColumn(ContributionDate);
      this.SelectColumn(Deposited);
      this.SelectColumn(DepositDate);
      this.SelectColumn(ElectionId);
      this.SelectColumn(EventId);
      this.SelectColumn(Refunded);
      this.SelectColumn(ThankYouLetterSent);

      // The election key and name come from the joined sqlelection table, alongside the event key
      // and name.
      this.SelectColumn(sqlelection.ElectionId);
      this.SelectColumn(sqlelection.ElectionName);
      this.SelectColumn(sqlevent.EventId);
      this.SelectColumn(sqlevent.EventName);

      // Marks group 5 as chosen; any later SelectColumnGroup call on this object fails the guard.
      base.ColumnGroupSelected = 133862;
    }


    // ---------------------------------------------------------------------------------------------
    //  Select_ColumnGroup_6  (columns for Activity-Contributions-List)
    // ---------------------------------------------------------------------------------------------
    public void SelectColumnGroup_6()
    {
      // Same one-group guard, plus the voter and event join checks used by group 3.
      if (ColumnGroupSelected != 0)
      {
        ThrowError_ColumnGroupAlreadySelected(ExtCore_Debug.GetSourceLoc());
      }
      if (sqlvoter == null)
      {
        throw new ExtCore_Exception(null);
      }
      if (sqlevent == null)
      {
        throw new ExtCore_Exception(null);
      }

      // This first block repeats group 3's column list exactly.
      this.SelectColumn(ContributionId);
      this.SelectColumn(ContributionDate);
      this.SelectColumn(Amount);
      this.SelectColumn(AmountAfterRefunds);
      this.SelectColumn(ContactId);
      this.SelectColumn(EventId);
      this.SelectColumn(sqlvoter.ContactId);
      this.SelectColumn(sqlvoter.LastName);
      this.SelectColumn(sqlvoter.FirstName);
      this.SelectColumn(sqlvoter.MiddleName);
      this.SelectColumn(sqlevent.EventId);
      this.SelectColumn(sqlevent.EventName);

      // Beyond group 3, the election, payment method and recurrence type joins each supply an id
      // column and a readable description column for every row. These joins must be attached,
      // because their members are read directly.
      this.SelectColumn(sqlelection.ElectionId);   // added for Activity-ContributionsReport
      this.SelectColumn(sqlelection.ElectionName);
      this.SelectColumn(sqlpaymentmethod.PaymentMethodId);
      this.SelectColumn(sqlpaymentmethod.Description);
      this.SelectColumn(sqlrecurrencetype.RecurrenceTypeId);    // added for Activity-ContributionsReport
      this.SelectColumn(sqlrecurrencetype.DescriptionDefault);

      // Marks group 6 as chosen; any later SelectColumnGroup call on this object fails the guard.
      base.ColumnGroupSelected = 134178;
    }


    // ---------------------------------------------------------------------------------------------
    //  Select_ColumnGroup_7  (columns for Contribution form)
    // ---------------------------------------------------------------------------------------------
    public void SelectColumnGroup_7()
    {
      // Same one-group guard and voter and event join checks as groups 3 and 6.
      if (ColumnGroupSelected != 0)
      {
        ThrowError_ColumnGroupAlreadySelected(ExtCore_Debug.GetSourceLoc());
      }
      if (sqlvoter == null)
      {
        throw new ExtCore_Exception(null);
      }
      if (sqlevent == null)
      {
        throw new ExtCore_Exception(null);
      }

      // The column list differs from group 6 only by adding MemoText and NonMonetaryDescription.
      this.SelectColumn(ContributionId);
      this.SelectColumn(ContributionDate);
      this.SelectColumn(Amount);
      this.SelectColumn(AmountAfterRefunds);
      this.SelectColumn(ContactId);
      this.SelectColumn(EventId);
      this.SelectColumn(MemoText);
      this.SelectColumn(NonMonetaryDescription);
      this.SelectColumn(sqlvoter.ContactId);
      this.SelectColumn(sqlvoter.LastName);
      this.SelectColumn(sqlvoter.FirstName);
      this.SelectColumn(sqlvoter.MiddleName);
      this.SelectColumn(sqlevent.EventId);
      this.SelectColumn(sqlevent.EventName);

      this.SelectColumn(sqlelection.ElectionId);
      this.SelectColumn(sqlelection.ElectionName);
      this.SelectColumn(sqlpaymentmethod.PaymentMethodId);
      this.SelectColumn(sqlpaymentmethod.Description);
      this.SelectColumn(sqlrecurrencetype.RecurrenceTypeId);
      this.SelectColumn(sqlrecurrencetype.DescriptionDefault);

      // Marks group 7 as chosen; any later SelectColumnGroup call on this object fails the guard.
      base.ColumnGroupSelected = 134482;
    }


    // ---------------------------------------------------------------------------------------------
    //  Select_ColumnGroup_8  (columns for Contribution form with voter's address)
    // ---------------------------------------------------------------------------------------------
    public void SelectColumnGroup_8()
    {
      // Same one-group guard and voter and event join checks as groups 3, 6 and 7.
      if (ColumnGroupSelected != 0)
      {
        ThrowError_ColumnGroupAlreadySelected(ExtCore_Debug.GetSourceLoc());
      }
      if (sqlvoter == null)
      {
        throw new ExtCore_Exception(null);
      }
      if (sqlevent == null)
      {
        throw new ExtCore_Exception(null);
      }

      // Identical to group 7 up to the recurrence type columns. The only difference is the address
      // block at the end.
      this.SelectColumn(ContributionId);
      this.SelectColumn(ContributionDate);
      this.SelectColumn(Amount);
      this.SelectColumn(AmountAfterRefunds);
      this.SelectColumn(ContactId);
      this.SelectColumn(EventId);
      this.SelectColumn(MemoText);
      this.SelectColumn(NonMonetaryDescription);
      this.SelectColumn(sqlvoter.ContactId);
      this.SelectColumn(sqlvoter.LastName);
      this.SelectColumn(sqlvoter.FirstName);
      this.SelectColumn(sqlvoter.MiddleName);
      this.SelectColumn(sqlevent.EventId);
      this.SelectColumn(sqlevent.EventName);

      this.SelectColumn(sqlelection.ElectionId);
      this.SelectColumn(sqlelection.ElectionName);
      this.SelectColumn(sqlpaymentmethod.PaymentMethodId);
      this.SelectColumn(sqlpaymentmethod.Description);
      this.SelectColumn(sqlrecurrencetype.RecurrenceTypeId);
      this.SelectColumn(sqlrecurrencetype.DescriptionDefault);

      // The address columns come through sqladdressDefaultDisplay, nested inside the voter join.
      // That nested join is dereferenced here, so it must be attached as well, even though only
      // sqlvoter itself is null-checked above.
      this.SelectColumn(sqlvoter.sqladdressDefaultDisplay.Street);
      this.SelectColumn(sqlvoter.sqladdressDefaultDisplay.Street2);
      this.SelectColumn(sqlvoter.sqladdressDefaultDisplay.Street3);
      this.SelectColumn(sqlvoter.sqladdressDefaultDisplay.City);
      this.SelectColumn(sqlvoter.sqladdressDefaultDisplay.State);
      this.SelectColumn(sqlvoter.sqladdressDefaultDisplay.ZipCode);
      this.SelectColumn(sqlvoter.sqladdressDefaultDisplay.NationCode);
      // This group stores 8 as its code; as with the other groups, any nonzero value blocks a
      // later group selection.
      base.ColumnGroupSelected = 8;
    }


    // ---------------------------------------------------------------------------------------------
    //  Select_ColumnForOnlineDonations  
    // ---------------------------------------------------------------------------------------------
    public void SelectColumnsForOnlineDonations()  //[ online donation parser ]
    {
      // Do not use SelectColumnGroup function - online donation parser specifies each column it needs

      this.SelectColumn(ContributionId);
      // ColumnGroupSelected is neither checked nor set here, so this method can run after other
      // SelectColumn calls and does not block a later SelectColumnGroup. No joined table is read,
      // so no join needs to be attached.
      this.SelectColumn(Amount);
      this.SelectColumn(AmountAfterRefunds);
      this.SelectColumn(AmountDonorOptedGatewayFee);
      this.SelectColumn(AmountTaxDeductible);
      this.SelectColumn(BrowserInformation);
      this.SelectColumn(MemoText);
      this.SelectColumn(AccountFecTypeId);
      this.SelectColumn(ContributionDate);
      this.SelectColumn(CheckNumber);
      this.SelectColumn(CreditCardExpiration);
      this.SelectColumn(CreditCardNumber);
      this.SelectColumn(CreditCardType);
      this.SelectColumn(NameOnCreditCard);
      this.SelectColumn(ContactId);
      this.SelectColumn(CommitteeId);
      this.SelectColumn(ElectionId);
      this.SelectColumn(PaymentMethodId);
      this.SelectColumn(EventId);
      this.SelectColumn(EndPointIP);
      this.SelectColumn(FriendP2PContactId);
      this.SelectColumn(RecurrenceType);
      this.SelectColumn(RecurrenceTypeId);
      this.SelectColumn(RecurringNumberOfPayments);
      this.SelectColumn(ShowOnWebTicker);
      this.SelectColumn(MemorialPerson);
      this.SelectColumn(MemorialTypeId);
      this.SelectColumn(GatewayCustomerRefInteger);
      this.SelectColumn(GatewayCustomerRefString);
      this.SelectColumn(GatewayConfirmMessage);
      this.SelectColumn(GatewayTransactionRefIntegerRETIRED);
      this.SelectColumn(GatewayTransactionRefString);
      this.SelectColumn(GatewaySettlementDate);
      this.SelectColumn(GatewaySubscriptionIDString);
    }


    // ---------------------------------------------------------------------------------------------
    //  SelectContibutionRecordsforPast  // this method has no SELECT - just where criteria
    // ---------------------------------------------------------------------------------------------
    public string SelectContibutionRecordsforPast()
    {
      // The parameterless form passes a window of -1 day, so the range runs from 24 hours ago to
      // now.
      int intWork = -1;
      return SelectContibutionRecordsforPast(intWork);
    }

    // ---------------------------------------------------------------------------------------------
    //  SelectContibutionRecordsforPast  // this method has no SELECT - just where criteria
    // ---------------------------------------------------------------------------------------------
    public string SelectContibutionRecordsforPast(int intWork)
    {
      // Builds a date-range condition on ContributionDate from now plus intWork days up to the
      // current moment. A negative intWork reaches back in time; for example, -7 covers the last
      // seven days ending now.
      String myWhere = ExtCore_SqlTable.StringFromDateRange(context, this.ContributionDate, DateTime.Now.AddDays(intWork), DateTime.Now);
      // ANDs a PaymentMethodId = 3 test onto the date range. The combined text overwrites any
      // earlier strWhere on this object and is also returned to the caller.
      this.strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, myWhere, this.PaymentMethodId, "=", 3);
      return this.strWhere;
    }

    // ---------------------------------------------------------------------------------------------
    //  SelectPartnerCtrID
    // ---------------------------------------------------------------------------------------------
    public string SelectPartnerCtrID(ExtCore_SqlParm sqlparmId)
    {
      // The row selectors below share one pattern: Where sets the first condition, WhereAnd and
      // WhereOr add further terms, an order is optionally set, and then SetSqlSelect builds the
      // statement into strSql, which is returned.
      Where(PartnerCtrId, "=", sqlparmId);
      SetSqlSelect();
      return strSql;
    }

    // ---------------------------------------------------------------------------------------------
    //  SelectRowsForAddress
    // ---------------------------------------------------------------------------------------------
    public string SelectRowsForAddress(ExtCore_SqlParm sqlparmAddressId)
    {
      // Matches contributions whose bill-to or ship-to address is the given address. The same
      // parameter feeds both terms.
      Where(BillToAddressId, "=", sqlparmAddressId);
      WhereOr(ShipToAddressId, "=", sqlparmAddressId);
      SetSqlSelect();
      return strSql;
    }

    // ---------------------------------------------------------------------------------------------
    //  SelectRowsForBundler
    // ---------------------------------------------------------------------------------------------
    public string SelectRowsForBundler(ExtCore_SqlParm sqlparmVoterId)
    {
      // Matches rows by the bundler contact id and orders them by ContributionDate.
      Where(F3LBundlerID_ContactId, "=", sqlparmVoterId);
      SetOrder(ContributionDate);
      SetSqlSelect();
      return strSql;
    }

    // ---------------------------------------------------------------------------------------------
    //  SelectRowsForDeposit
    // ---------------------------------------------------------------------------------------------
    public string SelectRowsForDeposit(ExtCore_SqlParm sqlparmDepositId)
    {
      // Looks up the rows assigned to one deposit; no order is set.
      Where(DepositId, "=", sqlparmDepositId);
      SetSqlSelect();
      return strSql;
    }


    // ---------------------------------------------------------------------------------------------
    //  SelectRowsForDeposit
    //  This function is used by "Create Single Deposit" and "Create Multiple Deposits" functions
    // ---------------------------------------------------------------------------------------------
    public string SelectRowsForDeposit(ExtCore_SqlParm sqlparmCommitteeId, ExtCore_SqlParm sqlparmDepositId)
    {
      // Candidate rows for a deposit have no DepositId, are not flagged Deposited, and belong to
      // the given committee.
      WhereNull(DepositId);
      WhereAnd(Deposited, "=", false);
      WhereAnd(CommitteeId, "=", sqlparmCommitteeId);

      // exclude payment methods that cannot be deposited
      WhereAnd(PaymentMethodId, "<>", 9);
      WhereAnd(PaymentMethodId, "<>", 4);
      WhereAnd(PaymentMethodId, "<>", 10);

      // Rows from reattributions and redesignations, in either direction, and rows with returned
      // checks are also left out.
      WhereAnd(Reattributed, "=", false);
      WhereAnd(ReturnedCheck, "=", false);
      WhereAnd(Reattribution, "=", false);
      WhereAnd(Redesignation, "=", false);
      WhereAnd(Redesignated, "=", false);

      // A nonzero deposit id adds an OR term that also brings in rows already assigned to that
      // deposit. With 0, only the unassigned candidates above qualify.
      if (sqlparmDepositId.DataInteger != 0)
        WhereOr(DepositId, "=", sqlparmDepositId);

      // Builds the final statement into strSql from the conditions above.
      SetSqlSelect();
      return strSql;
    }


    // ---------------------------------------------------------------------------------------------
    // SelectForDeposit_Zero
    // ---------------------------------------------------------------------------------------------
    //   See above a different version of this function for "Add Selected Records" processing.
    //
    //   Allow $0 contributions to be added to a new deposit.
    // ---------------------------------------------------------------------------------------------
    public string SelectRowsForDeposit_Zero(ExtCore_SqlParm sqlparmDepositId, ExtCore_SqlParm sqlparmCommitteeId)
    {
      {
        // The inner braces scope a prebuilt text condition, DepositId IS NULL AND CommitteeId =
        // committee, which selects the committee's unassigned rows.
        string strWhereDepositIDNull;
        strWhereDepositIDNull = ExtCore_SqlTable.StringFromRelation(context, this.DepositId, " IS ", "NULL");
        strWhereDepositIDNull = ExtCore_SqlTable.StringFromRelationAnd(context, strWhereDepositIDNull, CommitteeId, "=", sqlparmCommitteeId);
        // Matches rows already in the given deposit OR the committee's unassigned rows. The
        // committee filter applies only to the unassigned side, because it sits inside the
        // prebuilt text.
        Where(DepositId, "=", sqlparmDepositId);
        WhereOr(strWhereDepositIDNull);
      }

      // Exclude payment methods that cannot be deposited.
      WhereAnd(PaymentMethodId, "<>", 9);
      WhereAnd(PaymentMethodId, "<>", 4);
      WhereAnd(PaymentMethodId, "<>", 10);

      // Applies the same exclusions as SelectRowsForDeposit. Unlike that method, there is no
      // Deposited = false test, and the parameters come in the opposite order, with the deposit id
      // first.
      WhereAnd(Reattributed, "=", false);
      WhereAnd(ReturnedCheck, "=", false);
      WhereAnd(Reattribution, "=", false);
      WhereAnd(Redesignation, "=", false);
      WhereAnd(Redesignated, "=", false);

      SetSqlSelect();
      return strSql;
    }


    // ---------------------------------------------------------------------------------------------
    //  SelectRowsForFriend
    // ---------------------------------------------------------------------------------------------
    public string SelectRowsForFriend(ExtCore_SqlParm sqlparmVoterId)
    {
      // An explicit NOT NULL test on FriendP2PContactId is added alongside the equality match.
      // Rows are ordered by ContributionDate.
      Where(FriendP2PContactId, "=", sqlparmVoterId);
      WhereAndNotNull(FriendP2PContactId);
      SetOrder(ContributionDate);
      SetSqlSelect();
      return strSql;
    }

    // ---------------------------------------------------------------------------------------------
    //  SelectRowsForParent
    // ---------------------------------------------------------------------------------------------
    public string SelectRowsForParent(ExtCore_SqlParm sqlparmParentContributionId)
    {
      // Returns the child rows of one parent contribution, ordered by ContributionId.
      Where(ParentContributionId, "=", sqlparmParentContributionId);
      SetOrder(ContributionId);
      SetSqlSelect();
      return strSql;
    }

    // ---------------------------------------------------------------------------------------------
    //  SelectRowsForVoter
    // ---------------------------------------------------------------------------------------------
    public string SelectRowsForVoter(Int32 intCommitteeId, ExtCore_SqlParm sqlparmVoterId)
    {
      // Matches all contributions for one contact.
      Where(ContactId, "=", sqlparmVoterId);

      // limit to just this committee if specified
      if (intCommitteeId != 0)
        WhereAnd(CommitteeId, "=", intCommitteeId);

      // A committee id of 0 applies no committee filter, so all committees are included; any other
      // value keeps only that committee's rows. Rows are ordered by date, with ContributionId
      // breaking ties between rows on the same date.
      SetOrder(ContributionDate, ContributionId);

      SetSqlSelect();
      return strSql;
    }


    // ---------------------------------------------------------------------------------------------
    //  SelectRowsForVoter
    // ---------------------------------------------------------------------------------------------
    public string SelectRowsForVoter(ExtCore_SqlParm sqlparmVoterId)
    {
      // The same as the committee overload when it is called with 0: all of the contact's rows,
      // ordered by date and then id.
      Where(ContactId, "=", sqlparmVoterId);

      SetOrder(ContributionDate, ContributionId);

      SetSqlSelect();
      return strSql;
    }


    // ---------------------------------------------------------------------------------------------
    //  SelectRowsForVoter_DateSequence (NON-Contributions Report function)
    // ---------------------------------------------------------------------------------------------
    public string SelectRowsForVoter_DateSequence(ExtCore_SqlParm sqlparmVoterId)
    {
      Where(ContactId, "=", sqlparmVoterId);

      // Uses SetDateSequenceOrder instead of SetOrder, the same ordering SetDefaultListOrder
      // applies.
      SetDateSequenceOrder(ContributionDate, ContributionId);

      SetSqlSelect();
      return strSql;
    }


    // ---------------------------------------------------------------------------------------------
    //  SelectRowsForVoter_DateSequence (on Committee - NON-Contributions Report function)
    // ---------------------------------------------------------------------------------------------
    public string SelectRowsForVoter_DateSequence(Int32 intCommitteeId, ExtCore_SqlParm sqlparmVoterId)
    {
      // Matches all contributions for one contact.
      Where(ContactId, "=", sqlparmVoterId);

      // limit to just this committee if specified
      if (intCommitteeId != 0)
        WhereAnd(CommitteeId, "=", intCommitteeId);
      // The committee filter works as in SelectRowsForVoter (0 means all committees), followed by
      // the date-sequence ordering.
      SetDateSequenceOrder(ContributionDate, ContributionId);

      SetSqlSelect();
      return strSql;
    }


    // ---------------------------------------------------------------------------------------------
    //  SelectRowsForVoter_SequenceNotSpecified (NON-Contributions Report function)
    // ---------------------------------------------------------------------------------------------
    public string SelectRowsForVoter_SequenceNotSpecified(ExtCore_SqlParm sqlparmVoterId)
    {
      // Matches all contributions for one contact; no ordering call is made here.
      Where(ContactId, "=", sqlparmVoterId);

      SetSqlSelect();
      return strSql;
    }


    // ---------------------------------------------------------------------------------------------
    //  SelectRowsForVoter_SequenceNotSpecified  (for Committee; NON-Contributions Report function)
    // ---------------------------------------------------------------------------------------------
    public string SelectRowsForVoter_SequenceNotSpecified(Int32 intCommitteeId, ExtCore_SqlParm sqlparmVoterId)
    {
      // Matches all contributions for one contact.
      Where(ContactId, "=", sqlparmVoterId);

      // limit to just this committee if specified
      if (intCommitteeId != 0)
        WhereAnd(CommitteeId, "=", intCommitteeId);

      // A committee id of 0 applies no committee filter. No ordering call is made before the
      // statement is built.
      SetSqlSelect();
      return strSql;
    }


    // ---------------------------------------------------------------------------------------------
    //  SelectVancoTransactionRef
    // ---------------------------------------------------------------------------------------------
    public string SelectVancoTransactionRef(string strTransactionRef)
    {
      // AltWhere is used instead of Where because the value is a plain string matched against
      // GatewayTransactionRefString, not an ExtCore_SqlParm.
      AltWhere(GatewayTransactionRefString, "=", strTransactionRef);
      SetSqlSelect();
      return strSql;
    }



    // ---------------------------------------------------------------------------------------------
    //  SetDefaultListOrder
    // ---------------------------------------------------------------------------------------------
    public override void SetDefaultListOrder()
    {
      // List views use the date-sequence ordering on ContributionDate, then ContributionId.
      SetDateSequenceOrder(ContributionDate, ContributionId);
    }

    // ---------------------------------------------------------------------------------------------
    //  SetDefaultOrder
    // ---------------------------------------------------------------------------------------------
    public override void SetDefaultOrder()
    {
      // The default order is ContributionDate with ContributionId as tie-breaker, the same pair
      // SelectRowsForVoter uses.
      SetOrder(ContributionDate, ContributionId);
    }


    // ---------------------------------------------------------------------------------------------
    //  SetTableInfo
    // ---------------------------------------------------------------------------------------------
    public override void SetTableInfo()
    {
      // The physical table name and numeric id. TimeSpanSum below writes this same table name
      // directly into its query text.
      TableName = "TB010611";     // table
      TableId = 10611;

      // The view name, followed by the symbolic and display names for this table.
      ViewName = "viewContribution";                        // view
      SymbolicName = "Contribution";
      DisplayName = "Contribution";

      TriggersSupplied = true;

      SeedValue = 1001;

      SqlInitialize();
    }


    // ---------------------------------------------------------------------------------------------
    //  TimeSpanSum  (for Administrator - Help - Committee Owners and Membership Type Owners)
    // ---------------------------------------------------------------------------------------------
    public decimal TimeSpanSum(Int32 intId)
    {
      ExtCore_SqlConn sqlconn = null;
      decimal decimalTimeSpan;
      String strWhere = "";

      // The id filter is built as raw SQL text on column CL010595.
      strWhere = "CL010595=" + intId.ToString();
      // The lower bound is midnight on January 1 of the current year. For year Y, the text is
      // "01/01/Y 00:00:00" before WrapDate formats it for SQL.
      String myToday = DateTime.Now.ToString("yyyy");
      myToday = "01/01/" + myToday + " 00:00:00";
      myToday = base.WrapDate(myToday);
      String strMyWhere = ExtCore_SqlTable.StringFromRelation(context, _CL_ContributionDate, ">=", myToday, false);
      strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, strMyWhere);
      // The upper bound is today at 23:59:59, so the range covers the year to date and includes
      // all of today.
      myToday = DateTime.Now.ToString("MM/dd/yyyy");
      myToday += " 23:59:59";
      myToday = base.WrapDate(myToday);
      strMyWhere = ExtCore_SqlTable.StringFromRelation(context, _CL_ContributionDate, "<=", myToday, false);
      strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, strMyWhere);
      // Sums CL010666 over the matching rows of TB010611 with a single scalar query.
      object retObj = sqldatabase.ExecuteScalar(sqlconn, "SELECT SUM(CL010666) FROM TB010611 WHERE " + strWhere);

      // SQL SUM over zero rows yields NULL, which is not a decimal, so the result falls back to 0.
      // Any other non-decimal result is treated the same way.
      if (retObj is decimal)
        decimalTimeSpan = (decimal)retObj;
      else
        decimalTimeSpan = 0;

      return decimalTimeSpan;
    }


    // ---------------------------------------------------------------------------------------------
    //  TranslatePaymentMethodIDToName - added for Administrator help/technique31
    // ---------------------------------------------------------------------------------------------
    public void TranslatePaymentMethodIDToName()
    {
      // Walks every loaded row. GetData(i) loads row i into the column objects, the payment method
      // name is computed and placed in PaymentMethodName, and SetData writes the change back to
      // that row.
      for (Int32 i = 0; i < dtable.Rows.Count; i++)
      {
        GetData(i);
        PaymentMethodName.Text = GetValue_PaymentMethodName();
        SetData();
      }
    }


    // ---------------------------------------------------------------------------------------------
    //  UpdateVirtualColumns
    // ---------------------------------------------------------------------------------------------
    public override void UpdateVirtualColumns()
    {
      // COMMENTS: DateCreated and DateCreatedUTC are aliases in the same physical slot
      // DateCreatedUTC just gets loaded and unloaded properly as UTC

      // When contribution search routines don't select DateCreated,
      // it was crashing... so to handle that, we record that
      // we selected it.  If we don't select it, the selected bit is clear
      // and we don't need to do anything
      if (DateCreated.Selected)
        for (Int32 i = 0; i < dtable.Rows.Count; i++)
        {
          this.GetData(i);
          // Rows with a null DateCreatedUTC are skipped. Otherwise, the UTC value is converted
          // with ToLocalTime, which uses the time zone of the machine running this code, and the
          // local value is written back through SetData.
          if (!DateCreatedUTC.NullValue)
          {
            DateCreated.Data = DateCreatedUTC.Data.ToLocalTime();
            this.SetData();
          }
        }
    }


    // ---------------------------------------------------------------------------------------------
    //  Text functions used for the UI
    // ---------------------------------------------------------------------------------------------
    public override string XmrGetDetailText()
    {
      // Formats the current record using the overload below.
      return XmrGetDetailText(datarecordCurrent);
    }


    // -----------------------------------------------------------------------------------------------
    //  Last, First, Middle
    // -----------------------------------------------------------------------------------------------
    public override string XmrGetDetailText(ExtCore_DataRecord datarecord)
    {
      string s;

      // Only format code 53441 is handled; it produces the voter's last, first and middle name
      // through sqlvoter, so the voter join must be present. Any other code returns a placeholder
      // message rather than failing.
      if (DetailTextFormat == 53441)
        s = sqlvoter.GetLastFirstMiddle(datarecord);
      else
        s = "<DetailTextFormat not specified in SqlTable>";
      return s;
    }

    // ---------------------------------------------------------------------------------------------
    /// <summary>
    /// Returns a string representing the current record of the table
    /// </summary>
    // ---------------------------------------------------------------------------------------------
    public override string XmrGetDisplayText()
    {
      // Formats the current record using the overload below.
      return XmrGetDisplayText(datarecordCurrent);
    }

    public override string XmrGetDisplayText(ExtCore_DataRecord datarecord)
    {
      // The output is the culture-formatted ContributionDate, a space, then "$" and the amount to
      // 2 decimal places. For example, an amount of 25 becomes "$" followed by GetFormatted's
      // two-decimal text. The dollar sign is fixed and does not follow the culture.
      return (ExtCore_DateTime.ToString_CultureSensitive(context, ContributionDate.GetGenericData(datarecord))) + " " + "$" + ExtCore_Decimal.GetFormatted(context, Amount.GetGenericData(datarecord), 2);
    }


  }  // class TrlCore_SqlTable_Contribution

}  // namespace TrlCore
