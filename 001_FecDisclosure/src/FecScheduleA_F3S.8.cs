/*
 * Builds itemized Schedule A contribution records for the report from the contribution row
 * currently loaded in SqlContribution. Get_Contributions_Post picks a branch by contributor type
 * and itemization rules, fills the shared fields formType, EntityType and TranID, and calls
 * Get_Contributions_ActionNew to emit the record. When a contribution is itemized and carries
 * linked partner rows, it saves formType into strParentFormType and calls
 * Get_Contributions_Partnership with the contribution ID. That method copies every matching
 * partner row into a new local table and emits one record per qualifying row through
 * Get_Contributions_CreateRecord, writing the same shared fields as it goes.
 */
using System.Data;
using ExtCore;
namespace FecDisclosure
{
public partial class FecScheduleA_F3S : FecScheduleA_Base
{
/*
 *  SCHEDULE A
 */

public void Get_Contributions_Partnership(int intId, bool flg)

// Get_Contributions_Partnership
// Match found in F3Reports2.frm where "Partnership/LLC
//=============================================================================
//  Deposited {Aggregated} Contributions
//=============================================================================
{
// A new table object replaces whatever the field held from an earlier call, so each call starts
// with an empty set of partner rows.
sqlcontribution_Partnership = new TrlCore.TrlCore_SqlTable_Contribution(context);

// The voter, election and home address columns selected below are reached through these joined
// sub-tables, so the joins come before the SelectColumn calls that use them.
sqlcontribution_Partnership.Join_Voter();
sqlcontribution_Partnership.JoinOuter_Election();
sqlcontribution_Partnership.sqlvoter.JoinOuter_HomeAddress();

// The selected columns fix the schema of the local table that CreateDataTable builds. The loop
// below copies values into these same columns group by group: voter, home address, contribution,
// then election.
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.ContactId);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.EntityFilerId);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.CandidateXid);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.ConduitFlag);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.ContributorTypeId);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.Employer);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.Occupation);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.FirstName);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.LastName);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.Suffix);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.Title);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.MiddleName);

sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street2);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street3);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.sqladdressHome.City);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.sqladdressHome.State);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.sqladdressHome.ZipCode);

sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.Amount);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.AmountAfterRefunds);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.CandidateXId);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.CheckNumber);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.CommitteeId);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.ContributionDate);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.ContributionId);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.ElectionId);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.ForceItemization);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.MemoText);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.NonMonetaryDescription);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.PartnerCtrId);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.PartnerCtrPercentage);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.PaymentMethodId);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.ContactId);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.Reattributed);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.Redesignated);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.Disclosure_CycleAggregate);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.Disclosure_PostElectionAggregate);

sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlelection.ElectionFECCode);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlelection.ElectionName);
sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlelection.IsRecountCycleFund);

// Creates the empty local table from the selected columns. Rows are added only by CreateDataRow
// inside the loop that follows.
sqlcontribution_Partnership.CreateDataTable();

// FindRows on the view keyed by PartnerCtrId returns every contribution whose PartnerCtrId equals
// intId, which is the parent contribution's ID passed by the caller. If no row matches, the table
// stays empty and the record loop below is skipped.
foreach(DataRowView drvContrib in FecReport.ContributionsByPartnerCtrId.FindRows(intId))
{

   // The source rows come from the main contribution table, so the SqlContribution column objects
   // below are used to read values out of drowContrib.
   DataRow drowContrib = drvContrib.Row;

   // Only partner rows with a CommitteeId of 1 or less are copied. Rows with a higher CommitteeId
   // never reach the local table and produce no record.
   if (SqlContribution.CommitteeId.GetData(drowContrib) <= 1)
   {
      // Each CopyData or CopyText call reads one value from drowContrib through the matching
      // SqlContribution column and stages it in the local table's column. CreateDataRow then
      // appends all staged values as one row.
      sqlcontribution_Partnership.sqlvoter.ContactId.CopyData(SqlContribution.sqlvoter.ContactId, drowContrib);
      sqlcontribution_Partnership.sqlvoter.ContributorTypeId.CopyData(SqlContribution.sqlvoter.ContributorTypeId, drowContrib);
      sqlcontribution_Partnership.sqlvoter.Employer.CopyText(SqlContribution.sqlvoter.Employer, drowContrib);
      sqlcontribution_Partnership.sqlvoter.Occupation.CopyText(SqlContribution.sqlvoter.Occupation, drowContrib);
      sqlcontribution_Partnership.sqlvoter.FirstName.CopyText(SqlContribution.sqlvoter.FirstName, drowContrib);
      sqlcontribution_Partnership.sqlvoter.LastName.CopyText(SqlContribution.sqlvoter.LastName, drowContrib);
      sqlcontribution_Partnership.sqlvoter.Suffix.CopyText(SqlContribution.sqlvoter.Suffix, drowContrib);
      sqlcontribution_Partnership.sqlvoter.Title.CopyText(SqlContribution.sqlvoter.Title, drowContrib);
      sqlcontribution_Partnership.sqlvoter.EntityFilerId.CopyText(SqlContribution.sqlvoter.EntityFilerId, drowContrib);
      sqlcontribution_Partnership.sqlvoter.CandidateXid.CopyData(SqlContribution.sqlvoter.CandidateXid, drowContrib);
      sqlcontribution_Partnership.sqlvoter.MiddleName.CopyText(SqlContribution.sqlvoter.MiddleName, drowContrib);

      sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street.CopyText(SqlContribution.sqlvoter.sqladdressHome.Street, drowContrib);
      sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street2.CopyText(SqlContribution.sqlvoter.sqladdressHome.Street2, drowContrib);
      sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street3.CopyText(SqlContribution.sqlvoter.sqladdressHome.Street3, drowContrib);
      sqlcontribution_Partnership.sqlvoter.sqladdressHome.City.CopyText(SqlContribution.sqlvoter.sqladdressHome.City, drowContrib);
      sqlcontribution_Partnership.sqlvoter.sqladdressHome.State.CopyText(SqlContribution.sqlvoter.sqladdressHome.State, drowContrib);
      sqlcontribution_Partnership.sqlvoter.sqladdressHome.ZipCode.CopyText(SqlContribution.sqlvoter.sqladdressHome.ZipCode, drowContrib);

      sqlcontribution_Partnership.Amount.CopyData(SqlContribution.Amount, drowContrib);
      sqlcontribution_Partnership.AmountAfterRefunds.CopyData(SqlContribution.AmountAfterRefunds, drowContrib);
      sqlcontribution_Partnership.CandidateXId.CopyData(SqlContribution.CandidateXId, drowContrib);
      sqlcontribution_Partnership.CheckNumber.CopyText(SqlContribution.CheckNumber, drowContrib);
      sqlcontribution_Partnership.CommitteeId.CopyData(SqlContribution.CommitteeId, drowContrib);
      sqlcontribution_Partnership.ContributionDate.CopyData(SqlContribution.ContributionDate, drowContrib);
      sqlcontribution_Partnership.ContributionId.CopyData(SqlContribution.ContributionId, drowContrib);
      sqlcontribution_Partnership.ElectionId.CopyData(SqlContribution.ElectionId, drowContrib);
      sqlcontribution_Partnership.ForceItemization.CopyData(SqlContribution.ForceItemization, drowContrib);
      sqlcontribution_Partnership.MemoText.CopyText(SqlContribution.MemoText, drowContrib);
      sqlcontribution_Partnership.NonMonetaryDescription.CopyText(SqlContribution.NonMonetaryDescription, drowContrib);
      sqlcontribution_Partnership.PartnerCtrId.CopyData(SqlContribution.PartnerCtrId, drowContrib);
      sqlcontribution_Partnership.PartnerCtrPercentage.CopyData(SqlContribution.PartnerCtrPercentage, drowContrib);
      sqlcontribution_Partnership.PaymentMethodId.CopyData(SqlContribution.PaymentMethodId, drowContrib);
      sqlcontribution_Partnership.ContactId.CopyData(SqlContribution.ContactId, drowContrib);
      sqlcontribution_Partnership.Reattributed.CopyData(SqlContribution.Reattributed, drowContrib);
      sqlcontribution_Partnership.Redesignated.CopyData(SqlContribution.Redesignated, drowContrib);
      sqlcontribution_Partnership.Disclosure_CycleAggregate.CopyData(SqlContribution.Disclosure_CycleAggregate, drowContrib);
      sqlcontribution_Partnership.Disclosure_PostElectionAggregate.CopyData(SqlContribution.Disclosure_PostElectionAggregate, drowContrib);

      sqlcontribution_Partnership.sqlelection.ElectionFECCode.CopyText(SqlContribution.sqlelection.ElectionFECCode, drowContrib);
      sqlcontribution_Partnership.sqlelection.ElectionName.CopyText(SqlContribution.sqlelection.ElectionName, drowContrib);
      sqlcontribution_Partnership.sqlelection.IsRecountCycleFund.CopyData(SqlContribution.sqlelection.IsRecountCycleFund, drowContrib);

      // Appends the staged values as a new row, so each source row that passes the CommitteeId
      // test adds exactly one row.
      sqlcontribution_Partnership.CreateDataRow();
   }
}

// Reset before the loop so the value is zero when no partner row exists. Inside the loop it is
// overwritten for each row.
Partnership_AggregateAmount = 0;

// Set unconditionally, so formType holds "PARTNERSHIP" when this method returns, not the caller's
// value. This is why callers copy formType into strParentFormType before calling here.
formType = "PARTNERSHIP";

if (sqlcontribution_Partnership.dtable.Rows.Count > 0)
{
   // GetData(ifoo) loads row ifoo into the column objects' Data properties, which every read below
   // in this iteration uses.
   for (int ifoo = 0; ifoo < sqlcontribution_Partnership.dtable.Rows.Count; ++ifoo)
   {
      sqlcontribution_Partnership.GetData(ifoo);

      // Traces each partner contribution ID to the console as it is processed.
      ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - contributionid = " + sqlcontribution_Partnership.ContributionId.Data);

      // Cleared for each row so that a row falling into the default branch leaves EntityType empty
      // rather than keeping the previous row's type.
      EntityType = "";

      // flg chooses which stored aggregate drives the itemization test. Get_Contributions_Post
      // always passes false, so calls from there use the post-election aggregate. For example,
      // with flg true and a cycle aggregate of 250, Partnership_AggregateAmount becomes 250.
      if (flg == true)
      {
         Partnership_AggregateAmount = sqlcontribution_Partnership.Disclosure_CycleAggregate.Data;
      }
      else
      {
         Partnership_AggregateAmount = sqlcontribution_Partnership.Disclosure_PostElectionAggregate.Data;
      }


      // Rows dated before the period start are skipped without a record or warning. The .Date call
      // drops the time of day, so a contribution at 10:30 on the start date still passes when the
      // start date holds midnight.
      if (sqlcontribution_Partnership.ContributionDate.Data.Date >= SqlDisc.PeriodStartDate.Data)
      {
         // Maps the partner's contributor type to an entity code and a transaction ID prefix. Only
         // individuals (types 1 and 5) face the itemization threshold; the other listed types
         // always produce a record.
         switch (sqlcontribution_Partnership.sqlvoter.ContributorTypeId.Data)
         {
            case 1: // Voter
            case 5: // SEC
               formType = "PARTNERSHIP";
               EntityType = "IND";
               TranID = "SA11Ai-CN" + sqlcontribution_Partnership.ContributionId.Data.ToString();
               // The test is strictly greater than the level. With a level of 200, an aggregate of
               // 200 is skipped unless ForceItemization is set, while 200.01 creates a record.
               if (Partnership_AggregateAmount > SqlDisc.FECContributionItemizedLevel.Data || sqlcontribution_Partnership.ForceItemization.Data == true)
               {
                  Get_Contributions_CreateRecord();
               }
               break;
            // Entities are itemized whatever their aggregate and share the individual SA11Ai
            // prefix, but with entity code ORG.
            case 3:     // Entity
               formType = "PARTNERSHIP";
               EntityType = "ORG";
               TranID = "SA11Ai-CN" + sqlcontribution_Partnership.ContributionId.Data.ToString();
               Get_Contributions_CreateRecord();
               break;
            case 6:     // Candidate
               formType = "PARTNERSHIP";
               EntityType = "CAN";
               TranID = "SA11D-CN" + sqlcontribution_Partnership.ContributionId.Data.ToString();
               Get_Contributions_CreateRecord();
               break;
            // PAC and party rows both use the SA11C prefix and differ only in EntityType.
            case 8:     // Pac
               formType = "PARTNERSHIP";
               EntityType = "PAC";   // 2 - Other 
               TranID = "SA11C-CN" + sqlcontribution_Partnership.ContributionId.Data.ToString();
               Get_Contributions_CreateRecord();
               break;
            case 4:     // Party
               formType = "PARTNERSHIP";
               EntityType = "CCM";  //1 - Party
               TranID = "SA11C-CN" + sqlcontribution_Partnership.ContributionId.Data.ToString();
               Get_Contributions_CreateRecord();
               break;
            // County committees get the SA11B prefix together with the same CCM code used for
            // parties.
            case 7:     // County Committee
               formType = "PARTNERSHIP";
               EntityType = "CCM"; // 0 - County Committee
               TranID = "SA11B-CN" + sqlcontribution_Partnership.ContributionId.Data.ToString();
               Get_Contributions_CreateRecord();
               break;
            // Any contributor type not listed, including 2 and 20, which Get_Contributions_Post
            // does handle, adds a warning with the voter attached and creates no record. The
            // warning names the offending type ID.
            default:
               // ERROR
               FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(),
                                    formType,
                                    "Error: Contributor type ID=(" +
                                    sqlcontribution_Partnership.sqlvoter.ContributorTypeId.Data.ToString() +
                                    ") not set Please verify voter",
                                    sqlcontribution_Partnership.sqlvoter);
               break;
         }
      }
   }
}
}


/// <summary>
/// Takes no arguments: it works on the row already loaded into SqlContribution and on
/// PostAggregateAmount, so the caller must set both before calling.
/// </summary>
public void Get_Contributions_Post()

//=============================================================================
//  Other contributions
// {Get_Contributions_Post}
//=============================================================================
{
   // Cleared at the start of every call, before any record is created.
   flgPreGeneral = false;

   // Candidate name, state and office are looked up only for outgoing earmarks. Otherwise
   // strCanName, strCanState and strCanOffice keep whatever values they already held.
   if (SqlContribution.EarmarkGoingOutFlag.Data == true)
   {
      SqlCandidate.FindCandidatebyID_ReturnZeroOnNotFound(SqlContribution.CandidateXId.Data);
      strCanName = SqlCandidate.LastFirstMiddleName.Text;
      strCanState = SqlCandidate.CandidateOfficeState.Text;

      strCanOffice = SqlCandidate.CandidateOfficeTypeCode.Text;
      // Turns the one-letter office code into a word. Any other code, including an empty one,
      // becomes an empty string.
      switch (strCanOffice)
      {
         case "H": strCanOffice = "House"; break;
         case "S": strCanOffice = "Senate"; break;
         case "P": strCanOffice = "President"; break;
         case "C": strCanOffice = "Committee"; break;
         default: strCanOffice = ""; break;
      }
   }

   // Within each contributor type the else-if branches are tested in order and the first match
   // decides. If no branch matches for types 1, 2 or 3, no record is created.
   switch (SqlContribution.sqlvoter.ContributorTypeId.Data)
   {
      case 1: // Voter
      case 5: // SEC
         // Forced itemization wins over every aggregate test.
         if (SqlContribution.ForceItemization.Data == true)   // 010
         {
            formType = "SA11Ai";
            EntityType = "IND";   // 7 - Individual
            TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
            Get_Contributions_ActionNew();
            if (SqlContribution.FlagEarmarkIncoming.Data == true)
            {
               // Saved before the call because Get_Contributions_Partnership overwrites formType
               // with "PARTNERSHIP".
               strParentFormType = formType;
               // This contribution's ID is matched against other rows' PartnerCtrId. false selects
               // the post-election aggregate for the partner rows.
               Get_Contributions_Partnership(SqlContribution.ContributionId.Data, false);
            }
         }
         else if ((PostAggregateAmount > SqlDisc.FECContributionItemizedLevel.Data))   // 020
         {
            formType = "SA11Ai";
            EntityType = "IND";   // 7 - Individual
            TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
            Get_Contributions_ActionNew();
            if (SqlContribution.FlagEarmarkIncoming.Data == true)
               {
                  strParentFormType = formType;
                  Get_Contributions_Partnership(SqlContribution.ContributionId.Data, false);
               }
         }
         else if (SqlContribution.Reattributed.Data == true ||   // 030
                  SqlContribution.Redesignated.Data == true)
         {
            // This test is inclusive and is reached only when the aggregate is at or below the
            // level. Example: aggregate 180 and amount -40 give 180 - (-40) = 220, which is at
            // least 200, so the row is itemized.
            if (PostAggregateAmount - SqlContribution.Amount.Data >= SqlDisc.FECContributionItemizedLevel.Data)
            {
               formType = "SA11Ai";
               EntityType = "IND";
               TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
               Get_Contributions_ActionNew();
               if (SqlContribution.FlagEarmarkIncoming.Data == true)
               {
                  strParentFormType = formType;
                  Get_Contributions_Partnership(SqlContribution.ContributionId.Data, false);
               }
            }
         }
         else if (SqlContribution.Amount.Data < 0)                          // 040
         {
            // Subtracting a negative amount adds it back, so the test looks at the aggregate
            // without this contribution. Example: aggregate 150 and amount -100 give 250, which is
            // at least 200, so the row is itemized.
            if (PostAggregateAmount - SqlContribution.Amount.Data >= SqlDisc.FECContributionItemizedLevel.Data)
            {
               formType = "SA11Ai";
               EntityType = "IND";
               TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
               Get_Contributions_ActionNew();
               if (SqlContribution.FlagEarmarkIncoming.Data == true)
               {
                  strParentFormType = formType;
                  Get_Contributions_Partnership(SqlContribution.ContributionId.Data, false);
               }
            }
         }
         else if (SqlContribution.EarmarkGoingOutPassThroughFlag.Data == true)   // 050
         {
            formType = "SA11Ai";
            EntityType = "IND";   // 7 - Individual
            TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
            Get_Contributions_ActionNew();
            if (SqlContribution.FlagEarmarkIncoming.Data == true)
               {
                  strParentFormType = formType;
                  Get_Contributions_Partnership(SqlContribution.ContributionId.Data, false);
               }
         }
         break;
      // In every itemizing branch for organizations except 050, Get_Contributions_Partnership is
      // called right after the record without checking FlagEarmarkIncoming. Branch 050 emits the
      // record only.
      case 2:  // Org
         if (SqlContribution.ForceItemization.Data == true)   // 010 
         {
            formType = "SA11Ai";
            EntityType = "ORG";   // 6 - Organization 
            TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
            Get_Contributions_ActionNew();
            strParentFormType = formType;
            Get_Contributions_Partnership(SqlContribution.ContributionId.Data, false);
         }
         else if (PostAggregateAmount > SqlDisc.FECContributionItemizedLevel.Data)   // 020
         {
            formType = "SA11Ai";
            EntityType = "ORG";   // 6 - Organization 
            TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
            Get_Contributions_ActionNew();
            strParentFormType = formType;
            Get_Contributions_Partnership(SqlContribution.ContributionId.Data, false);
         }
         else if (SqlContribution.ExemptLegalServiceFlag.Data == true)   // 025
         {
            formType = "SA11Ai";
            EntityType = "ORG";   // 6 - Organization 
            TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
            Get_Contributions_ActionNew();
            strParentFormType = formType;
            Get_Contributions_Partnership(SqlContribution.ContributionId.Data, false);
         }
         else if (SqlContribution.Reattributed.Data == true ||   // 030
                  SqlContribution.Redesignated.Data == true)
         {
            if (PostAggregateAmount - SqlContribution.Amount.Data >= SqlDisc.FECContributionItemizedLevel.Data)
            {
               formType = "SA11Ai";
               EntityType = "ORG";   // 6 - Organization 
               TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
               Get_Contributions_ActionNew();
               strParentFormType = formType;
               Get_Contributions_Partnership(SqlContribution.ContributionId.Data, false);
            }
         }
         else if (SqlContribution.Amount.Data < 0)                              // 040
         {
            if (PostAggregateAmount - SqlContribution.Amount.Data >= SqlDisc.FECContributionItemizedLevel.Data)
            {
               formType = "SA11Ai";
               EntityType = "ORG";   // 6 - Organization 
               TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
               Get_Contributions_ActionNew();
               strParentFormType = formType;
               Get_Contributions_Partnership(SqlContribution.ContributionId.Data, false);
            }
         }
         else if (SqlContribution.EarmarkGoingOutFlag.Data == true)   // 050
         {
            formType = "SA11Ai";
            EntityType = "ORG";
            TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
            Get_Contributions_ActionNew();
         }
         break;
      // Entity rows follow the organization order without the exempt legal service and negative
      // amount branches. Each branch calls Get_Contributions_Partnership only when
      // FlagEarmarkIncoming is set.
      case 3:     // Entity
         if (SqlContribution.ForceItemization.Data == true)   // 10
         {
            formType = "SA11Ai";
            EntityType = "ORG";   // 6 - Organization 
            TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
            Get_Contributions_ActionNew();
            if (SqlContribution.FlagEarmarkIncoming.Data == true)
            {
               strParentFormType = formType;
               Get_Contributions_Partnership(SqlContribution.ContributionId.Data, false);
            }
         }
         else if (PostAggregateAmount > SqlDisc.FECContributionItemizedLevel.Data)   // 20
         {
            formType = "SA11Ai";
            EntityType = "ORG";   // 6 - Organization 
            TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
            Get_Contributions_ActionNew();
            if (SqlContribution.FlagEarmarkIncoming.Data == true)
            {
               strParentFormType = formType;
               Get_Contributions_Partnership(SqlContribution.ContributionId.Data, false);
            }
         }
         else if (SqlContribution.Reattributed.Data == true ||   // 030
                  SqlContribution.Redesignated.Data == true)
         {
            // Both sides of this test compute the same value, so it passes when the aggregate
            // minus the amount is at least the level.
            if (PostAggregateAmount - SqlContribution.Amount.Data >= SqlDisc.FECContributionItemizedLevel.Data ||
                PostAggregateAmount - SqlContribution.Amount.Data >= SqlDisc.FECContributionItemizedLevel.Data)
            {
               formType = "SA11Ai";
               EntityType = "ORG";   //6 - Organization 
               TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
               Get_Contributions_ActionNew();
               if (SqlContribution.FlagEarmarkIncoming.Data == true)
               {
                  strParentFormType = formType;
                  Get_Contributions_Partnership(SqlContribution.ContributionId.Data, false);
               }
            }
         }
         else if (SqlContribution.EarmarkGoingOutFlag.Data == true)   // 050
         {
            formType = "SA11Ai";
            EntityType = "ORG";   // 6 - Organization 
            TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
            Get_Contributions_ActionNew();
            if (SqlContribution.FlagEarmarkIncoming.Data == true)
            {
               strParentFormType = formType;
               Get_Contributions_Partnership(SqlContribution.ContributionId.Data, false);
            }
         }
         break;
      // Candidate, PAC, committee, party and county committee rows skip the threshold tests
      // entirely and are always itemized. They are told apart only by form type, entity code and
      // TranID prefix.
      case 6:  // Candidate
         formType = "SA11D";
         EntityType = "CAN";
         TranID = "SA11D-CN" + SqlContribution.ContributionId.Data.ToString();
         Get_Contributions_ActionNew();
         if (SqlContribution.FlagEarmarkIncoming.Data == true)
         {
            strParentFormType = formType;
            Get_Contributions_Partnership(SqlContribution.ContributionId.Data, false);
         }
         break;
      case 8:     // Pac
         formType = "SA11C";
         EntityType = "PAC";   // 2 - Other 
         TranID = "SA11C-CN" + SqlContribution.ContributionId.Data.ToString();
         Get_Contributions_ActionNew();
         if (SqlContribution.FlagEarmarkIncoming.Data == true)
         {
            strParentFormType = formType;
            Get_Contributions_Partnership(SqlContribution.ContributionId.Data, false);
         }
         break;
      // Committees share the SA11C form and prefix with PACs but carry the COM entity code.
      case 20:     // Committee
         formType = "SA11C";
         EntityType = "COM";
         TranID = "SA11C-CN" + SqlContribution.ContributionId.Data.ToString();
         Get_Contributions_ActionNew();
         if (SqlContribution.FlagEarmarkIncoming.Data == true)
         {
            strParentFormType = formType;
            Get_Contributions_Partnership(SqlContribution.ContributionId.Data, false);
         }
         break;
      // Party rows use the SA11C form type, like PACs and committees, with the CCM entity code.
      case 4:  // Party    SA11Ac - Does not used committee ID.  Does use XID for donee
         formType = "SA11C";
         EntityType = "CCM";  //1 - Party
         TranID = "SA11C-CN" + SqlContribution.ContributionId.Data.ToString();
         if (SqlContribution.FlagEarmarkIncoming.Data == true)
         {
            strParentFormType = formType;
            Get_Contributions_Partnership(SqlContribution.ContributionId.Data, false);
         }
         Get_Contributions_ActionNew();
         break;
      // County committees are the only type given the SA11B form, and they share CCM with parties.
      case 7:     // County Committee
         formType = "SA11B";
         EntityType = "CCM"; // 0 - County Committee
         TranID = "SA11B-CN" + SqlContribution.ContributionId.Data.ToString();
         Get_Contributions_ActionNew();
         if (SqlContribution.FlagEarmarkIncoming.Data == true)
         {
            strParentFormType = formType;
            Get_Contributions_Partnership(SqlContribution.ContributionId.Data, false);
         }
         break;
      // Unknown contributor types add a warning with the voter attached and create no record.
      // Unlike the partner warning, this message does not include the type ID.
      default:
         // ERROR
         FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(),
                              "FM3S Sch_A",
                              "Error: Contributor type ID not set. Please verify voter",
                              SqlContribution.sqlvoter);
         break;
   }
}

}
}
