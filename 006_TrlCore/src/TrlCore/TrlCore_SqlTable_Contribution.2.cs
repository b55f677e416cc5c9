/*
 * Works on loaded contribution rows and on this table's schema. It sums a year's contributions and
 * applies one contribution against the donor's open pledges, recording each allocation and
 * updating the pledge rows. It also declares the table's constraints, indexes and join options,
 * picks merge-field columns, and builds items for a web ticker. The pledge routine is static: it
 * loads its own contribution and pledge instances and holds the contact's voter lock for the whole
 * allocation. The other members act on the rows and column objects of this instance, where
 * GetData(i) loads row i into the column fields before they are read.
 */
using System;
using ExtCore;

namespace TrlCore
{
  public partial class TrlCore_SqlTable_Contribution : TrlCore_SqlTable
  {


    /// <summary>
    /// Sums AmountAfterRefunds over the rows already loaded into dtable. A row counts only if it
    /// loads without error, falls in intYear, is not dated after today, and passes the committee
    /// test. For example, a row of 50 for committee 1 dated earlier this year counts; a later-dated
    /// row of 20 and a row of 30 for committee 2 do not, giving 50.
    /// </summary>
    public Decimal aaa_CalcTotalYtd(int intYear)
    {
      Decimal rs                      ;
      // Today is read once, so every row is compared against the same local date.
      var     Today                   = DateTime.Now.Date;

      rs = 0;

      // If there is no primary attributable committee then we don't want
      // to accumulate the contribution toward voter or household 
      // contributionTotalYtd

      for (var i = 0; i <= dtable.Rows.Count - 1; i++)
      {
        // GetData(i) loads row i into the column fields read below; rows where it returns nonzero
        // are skipped.
        if (GetData(i) == 0)
        {
          if (ContributionDate.Data.Year == intYear)
          {
            if (ContributionDate.Data.Date <= Today)
            {
              // Is the contribution for the current year, and not a future-
              // dated one?

              if (!CommitteeId.Selected || CommitteeId.Data == 1)
              {
                // TrlWeb, for example, should use Committee_Id 1 as the primary
                // attributable committee, because any door-to-door contributions
                // are to the central committee.
                rs = rs + AmountAfterRefunds.Data;
              }
            }
          }
        }
      }

      // An empty table, or one with no qualifying rows, gives 0.
      return rs;
    }
    /// <summary>
    /// Allocates the unapplied part of one contribution to the contact's open pledge details,
    /// earliest due date first. It reads the contribution, takes the contact's voter lock, and
    /// scans once without writing to see if any pledge qualifies. Only then does it open an audit
    /// transaction and insert a pledge-contribution row for each amount applied. flgMatchEvents
    /// chooses strict or loose event matching, and flgRunFromMarksCard suppresses the lock warning.
    /// </summary>
    public static void ApplyAgainstPledges(TrlCore_Context context, ExtCore_SqlConn sqlconn, Int32 intContributionId, Boolean flgMatchEvents, Boolean flgRunFromMarksCard)
    {
      Int32                         row                     ;
      Decimal                       decAmountToApply        ;
      Decimal                       decContributionRemaining;
      String                        strLockUser             ;
      TrlCore_SqlTable_Contribution sqlcontribution         ;
      TrlCore_SqlTable_PledgeDetail sqlpledgedetail         ;
      TrlCore_SqlTable_PledgeContribution sqlpledgecontribution;

      // A fresh instance is used, so the caller's loaded rows are not disturbed.
      sqlcontribution = new TrlCore_SqlTable_Contribution(context);

      sqlcontribution.Join_Voter();
      sqlcontribution.SelectColumn(sqlcontribution.ContributionId         );
      sqlcontribution.SelectColumn(sqlcontribution.Amount                 );
      sqlcontribution.SelectColumn(sqlcontribution.AmountAppliedAgainstPledges);
      sqlcontribution.SelectColumn(sqlcontribution.ContributionDate       );
      sqlcontribution.SelectColumn(sqlcontribution.EventId                );
      sqlcontribution.SelectColumn(sqlcontribution.ContactId              );
      sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.ContactId     );
      sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.LastName      );
      sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.FirstName     );
      sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.MiddleName    );
      sqlcontribution.SqlRead(sqlconn,intContributionId);

      // Only an exact match of the two amounts ends the call here; any other difference goes on to
      // the allocation.
      if (sqlcontribution.Amount.Data == sqlcontribution.AmountAppliedAgainstPledges.Data)
      {
        // The contribution has fully been applied against the pledge.
        return;
      }

      // The lock is keyed on the contribution's ContactId, the same value used to pick pledges
      // below. A nonzero result means the lock was not taken, and strLockUser then names the
      // holder used in the warning.
      if (TrlCore_SqlTable_VoterLock.Lock(context, sqlconn, sqlcontribution.ContactId.Data,out strLockUser) != 0)
      {
        if (!flgRunFromMarksCard)
          ExtCore_Util.DisplayWarning(context, "Unable to apply contributions to pledges for " + context.global.VoterTitle + 
                         " \"" + sqlcontribution.sqlvoter.GetDescription() +
                        "\" because the record is currently open for update by " + strLockUser + ".");
        
        // This return sits before the try, so UnLock is not called for a lock that was never
        // obtained.
        return;
      }

      // From here the finally block releases the lock on every exit, including the early return
      // when no pledge qualifies and any exception.
      try
      {
        sqlpledgedetail = new TrlCore_SqlTable_PledgeDetail(context);

        sqlpledgedetail.Join_PledgeHeader();

        sqlpledgedetail.SelectColumn(sqlpledgedetail.AmountReceived);
        sqlpledgedetail.SelectColumn(sqlpledgedetail.Amount        );
        sqlpledgedetail.SelectColumn(sqlpledgedetail.AmountOpen    );
        sqlpledgedetail.SelectColumn(sqlpledgedetail.ContributionId);
        sqlpledgedetail.SelectColumn(sqlpledgedetail.DateDue       );
        sqlpledgedetail.SelectColumn(sqlpledgedetail.DatePaid);
        sqlpledgedetail.SelectColumn(sqlpledgedetail.PledgeDetailId);
        sqlpledgedetail.SelectColumn(sqlpledgedetail.PledgeHeaderId);
        sqlpledgedetail.SelectColumn(sqlpledgedetail.sqlpledgeheader.EventId);
        sqlpledgedetail.SelectColumn(sqlpledgedetail.sqlpledgeheader.PledgeDate);

        // Pledge details are limited to pledges whose header VoterId equals the contribution's
        // ContactId.
        sqlpledgedetail.AltWhere(sqlpledgedetail.sqlpledgeheader.VoterId,"=",sqlcontribution.ContactId.Data);
        // This order sets which pledges are paid first: earliest DateDue, with ties broken by
        // PledgeDetailId.
        sqlpledgedetail.SetOrder(sqlpledgedetail.DateDue,sqlpledgedetail.PledgeDetailId);

        sqlpledgedetail.SqlLoad(sqlconn);

        // One instance is reused to insert every allocation row in the second pass.
        sqlpledgecontribution = new TrlCore_SqlTable_PledgeContribution(context);
        sqlpledgecontribution.SelectColumn(sqlpledgecontribution.Amount            );
        sqlpledgecontribution.SelectColumn(sqlpledgecontribution.ContributionId    );
        sqlpledgecontribution.SelectColumn(sqlpledgecontribution.PledgeContributionId);
        sqlpledgecontribution.SelectColumn(sqlpledgecontribution.PledgeDetailId      );
        sqlpledgecontribution.SelectColumn(sqlpledgecontribution.PledgeHeaderId      );
        sqlpledgecontribution.SelectColumn(sqlpledgecontribution.ContactId           );

        // First pass: a read-only scan that stops at the first qualifying pledge. No audit
        // transaction or write happens unless it finds one.
        for (row = 0; row < sqlpledgedetail.dtable.Rows.Count; row++)
        {
          Console.WriteLine(ExtCore_Debug.GetSourceLoc()+"  1 ");

          if (sqlpledgedetail.GetData(row) == 0)
          {
            Console.WriteLine(ExtCore_Debug.GetSourceLoc()+"  2 - pledge detail id = " + sqlpledgedetail.PledgeDetailId.Data.ToString());
            Console.WriteLine(ExtCore_Debug.GetSourceLoc()+"  2 - pledge header event id = " + sqlpledgedetail.sqlpledgeheader.EventId.Data.ToString());
            Console.WriteLine(ExtCore_Debug.GetSourceLoc()+"  2 - contribution event id = " + sqlcontribution.EventId.Data.ToString());

            if (flgMatchEvents)
            {
              if (sqlpledgedetail.sqlpledgeheader.EventId.Data != sqlcontribution.EventId.Data)
              {
                // If the contribution is applied against a pledge it's to be paying off, then that pledge's event id needs to be
                // the same as the contribution's event id before we're going to apply the contribution against it.
                continue;
              }
            }
            else
            {
              // Loose matching: a contribution with EventId 0 can pay any pledge, and a pledge
              // with EventId 0 accepts any contribution. Only two different nonzero event ids are
              // rejected.
              if (sqlcontribution.EventId.Data != 0 &&
                  sqlpledgedetail.sqlpledgeheader.EventId.Data != 0 &&
                  sqlpledgedetail.sqlpledgeheader.EventId.Data != sqlcontribution.EventId.Data)
              {
                continue;
              }
            }

            Console.WriteLine(ExtCore_Debug.GetSourceLoc()+"  3 ");

            // Sets the grace window: a pledge may be dated up to 30 days after the contribution in
            // internal marketing mode, otherwise up to 7. A pledge dated 10 days after the
            // contribution fails the 7-day test but passes the 30-day one.
            if (context.global.IsInternalMarketingMode)
            {
              if (sqlpledgedetail.sqlpledgeheader.PledgeDate.Data.AddDays(-30) > sqlcontribution.ContributionDate.Data.Date)
              {
                // Only apply contributions to pledges if the PledgeDate is not later than the ContributionDate, taking the grace period into account.
                continue;
              }
            }
            else
            {
              if (sqlpledgedetail.sqlpledgeheader.PledgeDate.Data.AddDays(-7) > sqlcontribution.ContributionDate.Data.Date)
              {
                // Only apply contributions to pledges if the PledgeDate is not later than the ContributionDate, taking the grace period into account.
                continue;
              }
            }

            Console.WriteLine(ExtCore_Debug.GetSourceLoc()+"  4 ");

            // The break leaves row at the qualifying index, which the check below depends on.
            if (sqlpledgedetail.AmountOpen.Data != 0)
            {
              // Only apply contributions to pledges if there's an open amount left on the pledge.
              break;
            }
          }
        }

        Console.WriteLine(ExtCore_Debug.GetSourceLoc()+"  5 ");
        Console.WriteLine(ExtCore_Debug.GetSourceLoc()+" introw "+row.ToString());
        Console.WriteLine(ExtCore_Debug.GetSourceLoc()+" sqlpledgedetail.dtable.Rows.Count "+sqlpledgedetail.dtable.Rows.Count.ToString());
        // row reaches the row count only when the loop ended without a break, including when no
        // pledge rows were loaded.
        if (row == sqlpledgedetail.dtable.Rows.Count)
        {
          // Loop completed without finding any decent pledges to apply this contribution to,
          // so return.
          return;
        }

        Console.WriteLine(ExtCore_Debug.GetSourceLoc()+"  6 ");

        // Example: an Amount of 100 with 20 already applied leaves 80 to distribute.
        decContributionRemaining = sqlcontribution.Amount.Data - sqlcontribution.AmountAppliedAgainstPledges.Data;

        // The audit transaction is opened only after the first pass has proved there is at least
        // one pledge to pay.
        sqlcontribution.BeginAuditTran(sqlconn,sqlcontribution.TableId,intContributionId,"Apply Contribution Against Pledges");

        // Second pass: it repeats the event filter and writes to every qualifying pledge in order
        // until the remainder is used up.
        for (row = 0; row < sqlpledgedetail.dtable.Rows.Count; row++)
        {
          Console.WriteLine(ExtCore_Debug.GetSourceLoc()+"  7 ");

          if (sqlpledgedetail.GetData(row) == 0)
          {
            if (flgMatchEvents)
            {
              if (sqlpledgedetail.sqlpledgeheader.EventId.Data != sqlcontribution.EventId.Data)
              {
                // If the contribution is applied against a pledge it's to be paying off, then that pledge's event id needs to be
                // the same as the contribution's event id before we're going to apply the contribution against it.
                continue;
              }
            }
            else
            {
              if (sqlcontribution.EventId.Data != 0 &&
                  sqlpledgedetail.sqlpledgeheader.EventId.Data != 0 &&
                  sqlpledgedetail.sqlpledgeheader.EventId.Data != sqlcontribution.EventId.Data)
              {
                continue;
              }
            }

            // This pass uses the 7-day window in both modes, not the 30-day window the first pass
            // uses in internal marketing mode.
            if (sqlpledgedetail.sqlpledgeheader.PledgeDate.Data.AddDays(-7) <= sqlcontribution.ContributionDate.Data.Date &&
                sqlpledgedetail.AmountOpen.Data != 0)
            {
              // Only apply contributions to pledges if the PledgeDate is less than or equal to the ContributionDate,
              // and there's an open amount left on the pledge.

              Console.WriteLine(ExtCore_Debug.GetSourceLoc()+"  8 ");

              // Applies the smaller of the pledge's open amount and what is left. With 80 left and
              // pledges open for 60 and 50, the first gets 60 and the second gets 20.
              decAmountToApply = ExtCore_Decimal.GetMinimum(context, sqlpledgedetail.AmountOpen.Data,decContributionRemaining);

              // Called before each new allocation row is filled on the reused instance.
              sqlpledgecontribution.SqlInitialize();

              sqlpledgecontribution.Amount.Data            = decAmountToApply;
              sqlpledgecontribution.ContributionId.Data    = intContributionId;
              sqlpledgecontribution.PledgeHeaderId.Data    = sqlpledgedetail.PledgeHeaderId.Data;
              sqlpledgecontribution.PledgeDetailId.Data    = sqlpledgedetail.PledgeDetailId.Data;
              sqlpledgecontribution.ContactId.Data         = sqlcontribution.ContactId.Data;

              sqlpledgecontribution.SqlInsert(sqlconn);

              Console.WriteLine(ExtCore_Debug.GetSourceLoc()+"  9 ");

              decContributionRemaining = decContributionRemaining - decAmountToApply;

              // The pledge totals are changed on the loaded row and then written back by
              // PledgeDetailId.
              sqlpledgedetail.AmountReceived.Data = sqlpledgedetail.AmountReceived.Data + decAmountToApply;
              sqlpledgedetail.AmountOpen.Data     = sqlpledgedetail.AmountOpen.Data - decAmountToApply;

              if (sqlpledgedetail.AmountOpen.Data == 0)
              {
                // The paid date is the contribution's date, not the date this code runs.
                sqlpledgedetail.DatePaid.Data = sqlcontribution.ContributionDate.Data;
              }

              sqlpledgedetail.SqlUpdate(sqlconn,sqlpledgedetail.PledgeDetailId.Data);

              Console.WriteLine(ExtCore_Debug.GetSourceLoc()+"  10 ");

              // If the loop ends with money still remaining, that remainder is left unapplied by
              // this call.
              if (decContributionRemaining == 0)
              {
                // We've fully applied the contribution to pledges, so break out of the loop.
                break;
              }
            }
          }
        }

        // This is reached only when no exception occurred in either pass.
        sqlcontribution.CommitAuditTran(sqlconn);
      }
      finally
      {
        // Releases the lock taken above for the same ContactId.
        TrlCore_SqlTable_VoterLock.UnLock(context, sqlconn, sqlcontribution.ContactId.Data);        
        Console.WriteLine(ExtCore_Debug.GetSourceLoc()+"  11 ");
      }
    }
    /// <summary>
    /// No corrections are made for this table.
    /// </summary>
    public override void Correct(ExtCore_SqlConn sqlconn)
    {
    }
    public override void CreateDescriptors()           
    {
    }
    /// <summary>
    /// Asks the global TableExtensions for the contribution extension only while _TableExtension is
    /// still null.
    /// </summary>
    public override void CreateTableExtension()        
    {
      if (_TableExtension == null)
      {
        context.global.TableExtensions.GetInstance_Contribution(this);
      }
    }
    /// <summary>
    /// Declares a unique pair, foreign keys given as table and column codes, an optional set of
    /// import constraints, and one passive foreign key.
    /// </summary>
    public override void DefineConstraints()           
    {
      DefineConstraint_Unique     (ContactId            ,    ContributionId);

      DefineConstraint_Foreign(CreditCardId, "TB050848", "CL050851");
      // Unlike its neighbours, this column name is resolved through ExtCore_SqlTable.GetName
      // instead of being passed as a code.
      DefineConstraint_Foreign(    ContactId          ,"TB005498",ExtCore_SqlTable.GetName(context,"CL005500"));
      DefineConstraint_Foreign(ElectionId, "TB010656", "CL010653");
      DefineConstraint_Foreign(DepositId, "TB011298", "CL011300");
      DefineConstraint_Foreign(ForeignDatabaseId, "TB043428", "CL043429");
      DefineConstraint_Foreign(EventId, "TB011277", "CL011279");
      DefineConstraint_Foreign(F3LBundlerID_ContactId, "TB005498", "CL005500");
      DefineConstraint_Foreign(NonMonetaryTypeId, "TB046024", "CL046026");
      DefineConstraint_Foreign(MemorialTypeId, "TB046113", "CL046114");
      DefineConstraint_Foreign(MemorialContactId, "TB005498", "CL005500");
      DefineConstraint_Foreign(BillToAddressId, "TB044697", "CL044699");
      DefineConstraint_Foreign(ShipToAddressId, "TB044697", "CL044699");
      DefineConstraint_Foreign(CommitteeId, "TB009974", "CL010006");
      DefineConstraint_Foreign(FriendP2PContactId, "TB005498", "CL005500");
      DefineConstraint_Foreign(CandidateXId, "TB017475", "CL017483");
      DefineConstraint_Foreign(DepositAccountId, "TB011331", "CL01135 ");
      // These seven columns all reference TB010611 through _CL_ContributionId.
      DefineConstraint_Foreign(ParentContributionId, "TB010611", _CL_ContributionId);
      DefineConstraint_Foreign(PartnerCtrId, "TB010611", _CL_ContributionId);
      DefineConstraint_Foreign(ReattributedContribId, "TB010611", _CL_ContributionId);
      DefineConstraint_Foreign(ReattributionContribId, "TB010611", _CL_ContributionId);
      DefineConstraint_Foreign(RedesignatedContribId, "TB010611", _CL_ContributionId);
      DefineConstraint_Foreign(RedesignationContribId, "TB010611", _CL_ContributionId);
      DefineConstraint_Foreign(ReturnedCheckContributionId, "TB010611", _CL_ContributionId);
      DefineConstraint_Foreign(ReturnedCheckTransactionId, "TB011368", "CL011378");
      DefineConstraint_Foreign(TransferInId, "TB011547", "CL011568");

      // The null test comes first, so the short-circuit keeps sqlcommitteeLogon from being
      // dereferenced when no committee is logged on. The import constraints are added only for
      // committee 1 with AristotleConversion set.
      if (context.global.sqlcommitteeLogon != null && context.global.sqlcommitteeLogon.CommitteeId.Data == 1 && context.global.sqlcommitteeLogon.AristotleConversion.Data)
      {
        DefineConstraints_Aristotle();
      }

      // Declared through the passive variant rather than DefineConstraint_Foreign.
      DefinePassiveConstraint_Foreign(PaymentMethodId, "TB051519", "CL051521");
    }
    /// <summary>
    /// Adds the foreign key from ImportReferenceKey; DefineConstraints calls it only under its
    /// committee condition.
    /// </summary>
    public void DefineConstraints_Aristotle()
    {
      DefineConstraint_Foreign(ImportReferenceKey, "TB008732", "CL008626");  // Import_Contribution
    }
    public override void DefineIndexes()
    {
      DefineIndex(ContactId);
      DefineIndex(EventId);
      DefineIndex(BillToAddressId);
      DefineIndex(ShipToAddressId);
      DefineIndex(GatewayTransactionRefString);
      DefineIndex(GatewayTransactionRefIntegerRETIRED);
      // A composite index on date then id, matching lookups and orderings on those two columns.
      DefineIndex(ContributionDate, ContributionId);

      // These columns get filtered indexes that cover only non-null values.
      DefineIndex_FilteredOnNonNull(FriendP2PContactId);
      DefineIndex_FilteredOnNonNull(F3LBundlerID_ContactId);
      DefineIndex_FilteredOnNonNull(ParentContributionId);
      DefineIndex_FilteredOnNonNull(ReattributedContribId);
      DefineIndex_FilteredOnNonNull(RedesignatedContribId);

      // These three are the unique form of the filtered non-null index.
      DefineIndex_Unique_FilteredOnNonNull(ReattributionContribId);
      DefineIndex_Unique_FilteredOnNonNull(RedesignationContribId);
      DefineIndex_Unique_FilteredOnNonNull(ReturnedCheckContributionId);
    }
    /// <summary>
    /// Each call gives a table code, a column id and a target column code for one joinable
    /// relation. PaymentMethodId is declared twice with identical arguments.
    /// </summary>
    public override void DefineJoinOptions()
    {
      DefineJoinOption(5498 ,        0, 52741,_ID_ContactId , 5500 );
      DefineJoinOption(10656,    0, 52742,_ID_ElectionId, 10653);
      DefineJoinOption(11277,   0, 52742,_ID_EventId, 11279);
      DefineJoinOption(51519,        0, 52742,_ID_PaymentMethodId, 51521);

      DefineJoinOption(51519,        0, 52742,_ID_PaymentMethodId, 51521); // PaymentMethod
    }
    /// <summary>
    /// Makes sure every column a merge template may use is selected. These cover the voter's name,
    /// four address groups, phones, user-defined fields, household names, and the contribution's
    /// own fields. Primary-contact fields are added last.
    /// </summary>
    public void EnsureSelected_MergeFields()
    {
      EnsureSelected (sqlvoter.CreateDate                     );
      EnsureSelected (sqlvoter.Title                          );
      EnsureSelected (sqlvoter.NickName                       );
      EnsureSelected (sqlvoter.FirstName                      );
      EnsureSelected (sqlvoter.MiddleName                     );
      EnsureSelected (sqlvoter.LastName                       );
      EnsureSelected (sqlvoter.Suffix                         );
      EnsureSelected (sqlvoter.sqladdressDefaultDisplay.StreetCityStateZipBlock );
      EnsureSelected (sqlvoter.sqladdressDefaultDisplay.Street);
      EnsureSelected (sqlvoter.sqladdressDefaultDisplay.Street2);
      EnsureSelected (sqlvoter.sqladdressDefaultDisplay.Street3);
      EnsureSelected (sqlvoter.sqladdressDefaultDisplay.City);
      EnsureSelected (sqlvoter.sqladdressDefaultDisplay.State);
      EnsureSelected (sqlvoter.sqladdressDefaultDisplay.ZipCode);
      EnsureSelected (sqlvoter.sqladdressDefaultDisplay.County);
      EnsureSelected (sqlvoter.sqladdressHome.StreetCityStateZipBlock);
      EnsureSelected (sqlvoter.sqladdressHome.Street );
      EnsureSelected (sqlvoter.sqladdressHome.Street2);
      EnsureSelected (sqlvoter.sqladdressHome.Street3);
      EnsureSelected (sqlvoter.sqladdressHome.City);
      EnsureSelected (sqlvoter.sqladdressHome.State);
      EnsureSelected (sqlvoter.sqladdressHome.ZipCode);
      EnsureSelected (sqlvoter.sqladdressHome.County);
      EnsureSelected (sqlvoter.sqladdressMailing.StreetCityStateZipBlock);
      EnsureSelected (sqlvoter.sqladdressMailing.Street);
      EnsureSelected (sqlvoter.sqladdressMailing.Street2);
      EnsureSelected (sqlvoter.sqladdressMailing.Street3);
      EnsureSelected (sqlvoter.sqladdressMailing.City);
      EnsureSelected (sqlvoter.sqladdressMailing.State);
      EnsureSelected (sqlvoter.sqladdressMailing.ZipCode);
      EnsureSelected (sqlvoter.sqladdressMailing.County);
      EnsureSelected (sqlvoter.sqladdressWork.StreetCityStateZipBlock);
      EnsureSelected (sqlvoter.sqladdressWork.Street);
      EnsureSelected (sqlvoter.sqladdressWork.Street2);
      EnsureSelected (sqlvoter.sqladdressWork.Street3);
      EnsureSelected (sqlvoter.sqladdressWork.City);
      EnsureSelected (sqlvoter.sqladdressWork.State);
      EnsureSelected (sqlvoter.sqladdressWork.ZipCode);
      EnsureSelected (sqlvoter.sqladdressWork.County);
      EnsureSelected (sqlvoter.PhoneHome                      );
      EnsureSelected (sqlvoter.EmailAddress);
      EnsureSelected (sqlvoter.BirthDate                      );
      EnsureSelected (sqlvoter.Employer                      );
      EnsureSelected (sqlvoter.JobTitle                      );
      EnsureSelected (sqlvoter.PhoneBus                      );
      EnsureSelected (sqlvoter.User001);
      EnsureSelected (sqlvoter.User002);
      EnsureSelected (sqlvoter.User003);
      EnsureSelected (sqlvoter.User004);
      EnsureSelected (sqlvoter.User005);
      EnsureSelected (sqlvoter.User006);
      EnsureSelected (sqlvoter.User007);
      EnsureSelected (sqlvoter.User008);
      EnsureSelected (sqlvoter.User009);
      EnsureSelected (sqlvoter.User010);
      EnsureSelected (sqlvoter.User011);
      EnsureSelected (sqlvoter.User012);
      EnsureSelected (sqlvoter.UserDate1);
      EnsureSelected (sqlvoter.UserDate2);
      EnsureSelected (sqlvoter.UserDate3);
      EnsureSelected (sqlvoter.UserDecimal01);
      EnsureSelected (sqlvoter.UserDecimal02);
      EnsureSelected (sqlvoter.UserDecimal03);
      EnsureSelected (sqlvoter.UserDecimal04);
      EnsureSelected (sqlvoter.ContributionTotalYTD);
      EnsureSelected (sqlvoter.sqlhousehold.EnvelopeName        );
      EnsureSelected (sqlvoter.sqlhousehold.SalutationName      );
      EnsureSelected          (CommitteeId);
      EnsureSelected          (MemoText);
      EnsureSelected          (NonMonetaryDescription);
      EnsureSelected(sqlnonmonetarytype.Description);
      EnsureSelected(sqlevent.EventName);
      EnsureSelected(PaymentMethodId);
      EnsureSelected(PaymentMethodName);
      EnsureSelected(CheckNumber);

      // The key columns are always selected, whatever the mode.
      EnsureSelected(ContributionId);
      EnsureSelected(ContactId);

      // These memorial and fund-allocation columns are added only when ApplMode equals 43958.
      if (context.global.ApplMode == 43958)
      {
        EnsureSelected(sqlmemorialtype.Description);
        EnsureSelected(MemorialPerson);
        EnsureSelected(AllocationFund);
        EnsureSelected(AmountAllocatedToFunds);
        EnsureSelected(AmountUnallocated);
        EnsureSelected(AmountTaxDeductible);
      }

      EnsureSelected_MergeFields_PrimaryContact();
    }
    public void EnsureSelected_MergeFields_PrimaryContact()
    {
      // Delegates to the primary-contact table object and passes this instance, so the added
      // columns belong to this query.
      sqlvoter.sqlvoterPrimaryContact.EnsureSelected_MergeFields_PrimaryContact(this);
    }
    /// <summary>
    /// Scans the loaded rows and returns with the matching row loaded into the column fields. If
    /// there is no match, it returns with no signal and the fields hold the last row. An empty
    /// table leaves them untouched.
    /// </summary>
    public void FindContribution(Int32 intContributionId)
    {
      for (Int32 index = 0; index < dtable.Rows.Count; index++)
      {
        GetData(index);
        if (ContributionId.Data == intContributionId)
        {
          return;
        }
      }
    }

    /// <summary>
    /// Builds the ticker query on this instance: voter names and home city and state for
    /// contributions flagged ShowOnWebTicker. It limits the result to intTop rows through strTop,
    /// loads it, and turns each row into a ticker item.
    /// </summary>
    public 
      ExtCore_ArrayList
    GetContributionTickerItems (  Int32            intTop  )    
    {
      Join_Voter();
      sqlvoter.JoinOuter_HomeAddress();

      SelectColumn (ContributionId             );
      SelectColumn (ContactId                  );
      SelectColumn (sqlvoter.FirstLastName      );
      SelectColumn (sqlvoter.sqladdressHome.City);
      SelectColumn (sqlvoter.sqladdressHome.State);

      // The row limit is passed as text in strTop.
      strTop = intTop.ToString();

      AltWhere(ShowOnWebTicker,"=",true);

      // Called after the columns, row limit and filter are set and before the load.
      SetSqlSelect();

      SqlLoad(null);

      TrlCore_Static_DonationTickItem tti;

      ExtCore_ArrayList retArr = new ExtCore_ArrayList(context);
      
      for (int i = 0; i < dtable.Rows.Count ; i ++)
      {
        // Unlike the other loops here, the result of GetData is not checked, so every loaded row
        // yields an item.
        GetData(i);

        tti = new TrlCore_Static_DonationTickItem(context);

        tti.ID = ContributionId.Data;
        tti.FirstLastName = sqlvoter.FirstLastName.Text;
        // Example: City "Springfield" with State "il" becomes "Springfield, IL"; only the state is
        // upper-cased.
        tti.Address = sqlvoter.sqladdressHome.City.Text 
         + ", " + sqlvoter.sqladdressHome.State.Text.ToUpper();

        retArr.Add(tti);
      }
      return retArr;
    }
  }
}
