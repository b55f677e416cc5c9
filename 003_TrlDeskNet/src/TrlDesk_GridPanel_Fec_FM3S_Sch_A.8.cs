/*
 * Reports on Schedule A the earlier contribution that the current reattributed or redesignated
 * contribution points back to, but only when that earlier contribution is dated before
 * dtBeginning. The method reads the link from FECData.sqlcontribution and loads the referenced
 * committee-1 contribution, returning early if it lies on or after dtBeginning. Otherwise it
 * reloads every committee-1 contribution by the same contact from FECData.dtBeginCycle to
 * FECData.dtEndingPeriod and walks them in sort order, calling FindAggregate_OriginalRE on each
 * row. On reaching the referenced contribution, it decides from contributor type, aggregate,
 * amount and flags whether to create a record. Results travel through shared fields such as
 * formType, TranID, EntityTypeOriginalRE, strOriginalREFormType, the candidate strings and
 * strParentFormType, and records go to Get_Contributions_CreateRecord in performance mode or to
 * ActionNew otherwise.
 */
using System.Windows.Forms;
using TrlCore;
using ExtCore;

namespace TrlDeskNet {
  public partial class TrlDesk_GridPanel_Fec_FM3S_Sch_A: TrlDesk_GridPanel_Fec {

    /// <summary>
    /// Must run while FECData.sqlcontribution holds the contribution being reported, since its
    /// flags and linked ids choose what to fetch. It ends without creating anything when neither
    /// flag is set, when the referenced contribution is dated on or after dtBeginning, or when that
    /// contribution is not among the second load's rows.
    /// </summary>
    public void Get_Contributions_OriginalRE(
      ) {
      // A new table object is stored in the field on each call, so the joins and columns chosen
      // here are shared by both loads below; the later filters change which rows come back, not
      // which columns.
      sqlcontribution_OriginalRE=new TrlCore_SqlTable_Contribution(context);
      sqlcontribution_OriginalRE.Join_Voter();
      sqlcontribution_OriginalRE.sqlvoter.JoinOuter_HomeAddress();
      // Home address and election use the JoinOuter_ calls, so a contribution lacking either can
      // still be returned by the loads.
      sqlcontribution_OriginalRE.JoinOuter_Election();
      // These selections let GetData fill every value the branches below read, such as
      // ContributorTypeId, ContactId, Amount, CandidateXId and the earmark, exempt, reattributed
      // and redesignated flags.
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.ContactId);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.BirthDate);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.ConduitFlag);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.ContributorTypeId);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.Employer);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.Occupation);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.FirstName);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.PhoneHome);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.JobTitle);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.LastName);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.LobbyistFlag);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.Sex);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.Suffix);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.Title);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.VoterNumber);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.EntityFilerId);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.CandidateXid);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.MiddleName);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.Street);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.Street2);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.Street3);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.StreetFraction);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.StreetName);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.StreetNumber);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.City);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.County);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.State);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.ZipCode);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.SD);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.AccountFecTypeId);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.Amount);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.AmountAfterRefunds);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.CandidateXId);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.CheckNumber);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.CommitteeId);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.ContributionDate);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.ContributionId);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.ElectionId);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.MemoText);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.NonMonetaryDescription);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.PartnerCtrId);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.PartnerCtrPercentage);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.PaymentMethodId);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.ContactId);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.ExemptLegalServiceFlag);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.EarmarkGoingOutFlag);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.FlagEarmarkIncoming);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.Reattributed);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.Redesignated);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlelection.ElectionFECCode);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlelection.ElectionName);
      sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlelection.IsRecountCycleFund);
      // MemoData is the id of the earlier contribution. Reattributed is tested first, so when both
      // flags are set the reattribution link is used.
      int MemoData;
      if(FECData.sqlcontribution.Reattributed.Data==true) {
        MemoData=FECData.sqlcontribution.ReattributedContribId.Data;
      }
      else if(FECData.sqlcontribution.Redesignated.Data==true) {
        MemoData=FECData.sqlcontribution.RedesignatedContribId.Data;
      }
      else {
        // A contribution that is neither reattributed nor redesignated has no earlier contribution
        // to report.
        return;
      }
      // The first load fetches only the referenced committee-1 contribution, to read its date and
      // contact.
      sqlcontribution_OriginalRE.AltWhere(sqlcontribution_OriginalRE.ContributionId,"=",MemoData);
      sqlcontribution_OriginalRE.AltWhereAnd(sqlcontribution_OriginalRE.CommitteeId,"=",1);
      sqlcontribution_OriginalRE.SqlLoad();
      // Only the date parts are compared. An earlier contribution dated exactly on dtBeginning, or
      // later, ends the method here; one dated even a day earlier goes on to the full reload.
      if(sqlcontribution_OriginalRE.ContributionDate.Data.Date>=dtBeginning) {
        return;
      }
      // load all transactions within the period
      sqlcontribution_OriginalRE.AltWhereDateRange(
        sqlcontribution_OriginalRE.ContributionDate,
        FECData.dtBeginCycle,FECData.dtEndingPeriod
        );
      // The committee filter is added again for the second load, alongside the cycle-to-period
      // date range.
      sqlcontribution_OriginalRE.AltWhereAnd(sqlcontribution_OriginalRE.CommitteeId,"=",1);
      // ContactId.Data is read now, before the second SqlLoad runs, so it still holds the contact
      // of the referenced contribution and limits the reload to that contributor.
      sqlcontribution_OriginalRE.AltWhereAnd(sqlcontribution_OriginalRE.ContactId,"=",sqlcontribution_OriginalRE.ContactId.Data);
      // Every row shares one contact, so the three raw column names after the name columns decide
      // the row order, which is also the order FindAggregate_OriginalRE sees rows before the
      // match.
      sqlcontribution_OriginalRE.strOrder=
          sqlcontribution_OriginalRE.sqlvoter.LastName.SqlColName+"," +
          sqlcontribution_OriginalRE.sqlvoter.FirstName.SqlColName+
          ",CL010595,CL010568,CL010562";
      // dtable then holds the rows the loop walks.
      sqlcontribution_OriginalRE.SqlLoad(null,true);
      /////////// Get data and add record
      AggregateAmountOriginalRe=0;
      // The loop returns right after handling the first row whose id equals MemoData, so later
      // rows are never read. If no row matches, it falls through and nothing is created.
      for(int loop=0;loop<sqlcontribution_OriginalRE.dtable.Rows.Count;loop++) {
        // GetData(loop) loads the row into the column Data values that every read below uses.
        sqlcontribution_OriginalRE.GetData(loop);
        // Called for each row up to and including the match, before any branch compares
        // AggregateAmountOriginalRe.
        FindAggregate_OriginalRE();
        // Only the referenced contribution leads to a record; the other rows only pass through the
        // aggregate call.
        if(sqlcontribution_OriginalRE.ContributionId.Data==MemoData) {
          // formType is set before any record call, and is also the label passed with the
          // default-case warning.
          formType="ORIGINALMEMO";
          // The candidate strings are only refreshed for outgoing earmarks; otherwise strCanName,
          // strCanState and strCanOffice keep whatever they held before.
          if(sqlcontribution_OriginalRE.EarmarkGoingOutFlag.Data) {
            FECData.sqlcandidate.FindCandidatebyID_ReturnZeroOnNotFound(sqlcontribution_OriginalRE.CandidateXId.Data);
            strCanName=FECData.sqlcandidate.LastFirstMiddleName.Text;
            strCanState=FECData.sqlcandidate.CandidateOfficeState.Text;
            strCanOffice=FECData.sqlcandidate.CandidateOfficeTypeCode.Text;
            // The one-letter office code becomes a word, e.g. "S" becomes "Senate". Any other
            // value, including blank, becomes an empty string.
            switch(strCanOffice) {
              case "H":
                strCanOffice="House";
                break;
              case "S":
                strCanOffice="Senate";
                break;
              case "P":
                strCanOffice="President";
                break;
              case "C":
                strCanOffice="Committee";
                break;
              default:
                strCanOffice="";
                break;
            }
          }
          // Types 1, 5, 2 and 3 go through aggregate and flag tests. Types 6, 8, 20, 4 and 7
          // always produce a record. Any other type only adds a warning.
          switch(sqlcontribution_OriginalRE.sqlvoter.ContributorTypeId.Data) { // contributor type
            case 1:
            case 5: // individual
              EntityTypeOriginalRE="IND";
              strOriginalREFormType="SA11Ai";
              // This first test is strict: with a level of 200, an aggregate of 250 itemizes, but
              // an aggregate of exactly 200 moves on to the later tests.
              if(AggregateAmountOriginalRe>formCompact.FECContributionItemizedLevel) {
                // Add to Schedule A
                TranID="SA11Ai-CN"+sqlcontribution_OriginalRE.ContributionId.Data;
                // TranID and the entity and form-type fields are assigned before this call, and
                // the same choice between the two record paths repeats in every branch.
                if(FECData.PerformanceMode==true)
                  Get_Contributions_CreateRecord();
                else
                  ActionNew();
                // strParentFormType is set after the record call, so it only matters to code that
                // runs after this method returns.
                if(sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data==true) {   // add parent contribution Original Contribution
                  strParentFormType=strOriginalREFormType;
                }
              }
              else if(sqlcontribution_OriginalRE.ExemptLegalServiceFlag.Data==true) {
                //Add to Schedule A
                TranID="SA11Ai-CN"+sqlcontribution_OriginalRE.ContributionId.Data;
                // Exempt legal service rows are itemized whatever the aggregate, once the
                // aggregate test has failed.
                if(FECData.PerformanceMode==true)
                  Get_Contributions_CreateRecord();
                else
                  ActionNew();
                if(sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data==true) {   // add parent contribution Original Contribution
                  strParentFormType=strOriginalREFormType;
                }
              }
              else if(sqlcontribution_OriginalRE.Reattributed.Data==true ||
                sqlcontribution_OriginalRE.Redesignated.Data==true) {
                // Multiplying by -1 adds back the size of a negative amount: with aggregate 150,
                // Amount -60 and level 200, 150+60=210 meets the level. This test uses >=, unlike
                // the first, and it comes before the Amount<0 branch, so negative reattributed or
                // redesignated rows are decided here.
                if((AggregateAmountOriginalRe+sqlcontribution_OriginalRE.Amount.Data*-1)>=formCompact.FECContributionItemizedLevel) {
                  // Add to Schedule A
                  TranID="SA11Ai-CN"+sqlcontribution_OriginalRE.ContributionId.Data;
                  if(FECData.PerformanceMode==true)
                    Get_Contributions_CreateRecord();
                  else
                    ActionNew();
                  if(sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data==true) {   // add parent contribution Original Contribution
                    strParentFormType=strOriginalREFormType;
                  }
                }
              }
              else if(sqlcontribution_OriginalRE.Amount.Data<0) {
                // Same arithmetic for other negative amounts. A positive amount never reaches this
                // test.
                if((AggregateAmountOriginalRe+sqlcontribution_OriginalRE.Amount.Data*-1)>=formCompact.FECContributionItemizedLevel) {
                  // Add to Schedule A
                  TranID="SA11Ai-CN"+sqlcontribution_OriginalRE.ContributionId.Data;
                  if(FECData.PerformanceMode==true)
                    Get_Contributions_CreateRecord();
                  else
                    ActionNew();
                  if(sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data==true) {   // add parent contribution Original Contribution
                    strParentFormType=strOriginalREFormType;
                  }
                }
              }
              else if(sqlcontribution_OriginalRE.EarmarkGoingOutFlag.Data==true) {
                // Add to Schedule A
                TranID="SA11Ai-CN"+sqlcontribution_OriginalRE.ContributionId.Data;
                // Outgoing earmarks are itemized whatever the aggregate, but only after every
                // earlier test has failed.
                if(FECData.PerformanceMode==true)
                  Get_Contributions_CreateRecord();
                else
                  ActionNew();
                if(sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data==true) {   // add parent contribution Original Contribution
                  strParentFormType=strOriginalREFormType;
                }
              }
              else { }
              // When no branch matches, for example a positive 150 with no flags against a level
              // of 200, nothing is created, though EntityTypeOriginalRE and strOriginalREFormType
              // are already set.
              break;
            case 2: // organization
              // Organizations use the same SA11Ai tests and TranID prefix as individuals.
              EntityTypeOriginalRE="ORG";
              strOriginalREFormType="SA11Ai";
              if(AggregateAmountOriginalRe>formCompact.FECContributionItemizedLevel) {
                // Add to Schedule A
                TranID="SA11Ai-CN"+sqlcontribution_OriginalRE.ContributionId.Data;
                if(FECData.PerformanceMode==true)
                  Get_Contributions_CreateRecord();
                else
                  ActionNew();
                // For this type strParentFormType is set whether or not FlagEarmarkIncoming is
                // true.
                strParentFormType=strOriginalREFormType;
              }
              else if(sqlcontribution_OriginalRE.ExemptLegalServiceFlag.Data==true) {
                //Add to Schedule A
                TranID="SA11Ai-CN"+sqlcontribution_OriginalRE.ContributionId.Data;
                if(FECData.PerformanceMode==true)
                  Get_Contributions_CreateRecord();
                else
                  ActionNew();
                strParentFormType=strOriginalREFormType;
              }
              else if(sqlcontribution_OriginalRE.Reattributed.Data==true ||
                sqlcontribution_OriginalRE.Redesignated.Data==true) {
                if((AggregateAmountOriginalRe+sqlcontribution_OriginalRE.Amount.Data*-1)>=formCompact.FECContributionItemizedLevel) {
                  // Add to Schedule A
                  TranID="SA11Ai-CN"+sqlcontribution_OriginalRE.ContributionId.Data;
                  if(FECData.PerformanceMode==true)
                    Get_Contributions_CreateRecord();
                  else
                    ActionNew();
                  strParentFormType=strOriginalREFormType;
                }
              }
              else if(sqlcontribution_OriginalRE.Amount.Data<0) {
                if((AggregateAmountOriginalRe+sqlcontribution_OriginalRE.Amount.Data*-1)>=formCompact.FECContributionItemizedLevel) {
                  // Add to Schedule A
                  TranID="SA11Ai-CN"+sqlcontribution_OriginalRE.ContributionId.Data;
                  if(FECData.PerformanceMode==true)
                    Get_Contributions_CreateRecord();
                  else
                    ActionNew();
                  strParentFormType=strOriginalREFormType;
                }
              }
              else if(sqlcontribution_OriginalRE.EarmarkGoingOutFlag.Data==true) {
                // Add to Schedule A
                TranID="SA11Ai-CN"+sqlcontribution_OriginalRE.ContributionId.Data;
                // The outgoing-earmark branch for this type leaves strParentFormType untouched.
                if(FECData.PerformanceMode==true)
                  Get_Contributions_CreateRecord();
                else
                  ActionNew();
              }
              else { }
              break;
            case 3: // organization non-PAC
              EntityTypeOriginalRE="ORG";
              strOriginalREFormType="SA11Ai";
              // Type 3 has no separate negative-amount branch. A negative row that is not
              // reattributed or redesignated goes straight to the outgoing-earmark test.
              if(AggregateAmountOriginalRe>formCompact.FECContributionItemizedLevel) {
                // Add to Schedule A
                TranID="SA11Ai-CN"+sqlcontribution_OriginalRE.ContributionId.Data;
                if(FECData.PerformanceMode==true)
                  Get_Contributions_CreateRecord();
                else
                  ActionNew();
                if(sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data==true) {   // add parent contribution Original Contribution
                  strParentFormType=strOriginalREFormType;
                }
              }
              else if(sqlcontribution_OriginalRE.ExemptLegalServiceFlag.Data==true) {
                // Add to Schedule A
                TranID="SA11Ai-CN"+sqlcontribution_OriginalRE.ContributionId.Data;
                if(FECData.PerformanceMode==true)
                  Get_Contributions_CreateRecord();
                else
                  ActionNew();
                if(sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data==true) {   // add parent contribution Original Contribution
                  strParentFormType=strOriginalREFormType;
                }
              }
              else if(sqlcontribution_OriginalRE.Reattributed.Data==true ||
                sqlcontribution_OriginalRE.Redesignated.Data==true) {
                if((AggregateAmountOriginalRe+sqlcontribution_OriginalRE.Amount.Data*-1)>=formCompact.FECContributionItemizedLevel) {
                  // Add to Schedule A
                  TranID="SA11Ai-CN"+sqlcontribution_OriginalRE.ContributionId.Data;
                  if(FECData.PerformanceMode==true)
                    Get_Contributions_CreateRecord();
                  else
                    ActionNew();
                  if(sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data==true) {   // add parent contribution Original Contribution
                    strParentFormType=strOriginalREFormType;
                  }
                }
              }
              else if(sqlcontribution_OriginalRE.EarmarkGoingOutFlag.Data==true) {
                // Add to Schedule A
                TranID="SA11Ai-CN"+sqlcontribution_OriginalRE.ContributionId.Data;
                if(FECData.PerformanceMode==true)
                  Get_Contributions_CreateRecord();
                else
                  ActionNew();
                if(sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data==true) {   // add parent contribution Original Contribution
                  strParentFormType=strOriginalREFormType;
                }
              }
              else { }
              break;
            case 6: // candidate
              strOriginalREFormType="SA11D";
              EntityTypeOriginalRE="CAN";
              // Candidates are itemized with no aggregate test; contribution 4521 would give
              // "SA11D-CN4521".
              TranID="SA11D-CN"+sqlcontribution_OriginalRE.ContributionId.Data;
              if(FECData.PerformanceMode==true)
                Get_Contributions_CreateRecord();
              else
                ActionNew();
              if(sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data==true) {     // add parent contribution Original Contribution
                strParentFormType=strOriginalREFormType;
              }
              break;
            case 8: // political action committee
              strOriginalREFormType="SA11C";
              // Types 8 and 20 share form SA11C but carry different entity codes.
              EntityTypeOriginalRE="PAC";
              TranID="SA11C-CN"+sqlcontribution_OriginalRE.ContributionId.Data;
              if(FECData.PerformanceMode==true)
                Get_Contributions_CreateRecord();
              else
                ActionNew();
              if(sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data==true) {     // add parent contribution Original Contribution
                strParentFormType=strOriginalREFormType;
              }
              break;
            case 20: // political committee
              strOriginalREFormType="SA11C";
              EntityTypeOriginalRE="COM";
              TranID="SA11C-CN"+sqlcontribution_OriginalRE.ContributionId.Data;
              if(FECData.PerformanceMode==true)
                Get_Contributions_CreateRecord();
              else
                ActionNew();
              if(sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data==true) {     // add parent contribution Original Contribution
                strParentFormType=strOriginalREFormType;
              }
              break;
            case 4: // committee
              strOriginalREFormType="SA11C";
              // Types 4 and 7 share entity code CCM, but type 7 goes to form SA11B.
              EntityTypeOriginalRE="CCM";
              TranID="SA11C-CN"+sqlcontribution_OriginalRE.ContributionId.Data;
              if(FECData.PerformanceMode==true)
                Get_Contributions_CreateRecord();
              else
                ActionNew();
              if(sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data==true) {     // add parent contribution Original Contribution
                strParentFormType=strOriginalREFormType;
              }
              break;
            case 7: // party committee
              strOriginalREFormType="SA11B";
              EntityTypeOriginalRE="CCM";
              TranID="SA11B-CN"+sqlcontribution_OriginalRE.ContributionId.Data;
              if(FECData.PerformanceMode==true)
                Get_Contributions_CreateRecord();
              else
                ActionNew();
              if(sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data==true) {     // add parent contribution Original Contribution
                strParentFormType=strOriginalREFormType;
              }
              break;
            default:
              // No record is made. The warning carries the source location, formType and the
              // voter, and the form-type and entity fields keep their earlier values.
              formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(),
                formType,"Error: Contributor type ID not set. Please verify voter",sqlcontribution_OriginalRE.sqlvoter);
              break;
          }
          // Returns once the match is handled, whichever case ran, leaving the shared fields as
          // set for the caller.
          return;
        } // if
      } // for loop
    } // public void
  } // public class
} // namespace
