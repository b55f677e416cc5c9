using ExtCore;
using ExtDeskNet;
using FecDisclosure;
using System;
using TrailBlazer;
using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{
    public partial class TrlDesk_Card_Disclosure_Data_FEC
    {
        public void GetSqlContribution
        (
           ExtCore_SqlConn sqlconn,
           DateTime dtBegin,
           DateTime dtEnd
        )
        {
            sqlcontribution = new TrlCore_SqlTable_Contribution(context);

            sqlcontribution.Join_Voter();

            sqlcontribution.JoinOuter_Election();

            sqlcontribution.sqlvoter.JoinOuter_Candidate();

            sqlcontribution.sqlvoter.JoinOuter_HomeAddress_IfNormalized();

            sqlcontribution.sqlvoter.JoinOuter_MailingAddress_IfNormalized();

            sqlcontribution.JoinOuter_TransferIn();

            sqlcontribution.sqltransferin.JoinOuter_Transferer();

            sqlcontribution.SelectColumn(sqlcontribution.AccountFecTypeId);
            sqlcontribution.SelectColumn(sqlcontribution.Amount);
            sqlcontribution.SelectColumn(sqlcontribution.AmountAfterRefunds);
            sqlcontribution.SelectColumn(sqlcontribution.AmountUnallocated);
            sqlcontribution.SelectColumn(sqlcontribution.BatchCode);
            sqlcontribution.SelectColumn(sqlcontribution.CandidateXId);
            sqlcontribution.SelectColumn(sqlcontribution.CheckNumber);
            sqlcontribution.SelectColumn(sqlcontribution.CommitteeId);
            sqlcontribution.SelectColumn(sqlcontribution.ContributionDate);
            sqlcontribution.SelectColumn(sqlcontribution.ContributionId);
            sqlcontribution.SelectColumn(sqlcontribution.ContributionTypeId);
            sqlcontribution.SelectColumn(sqlcontribution.CtrRedesignationDate);
            sqlcontribution.SelectColumn(sqlcontribution.CtrRefundDate);
            sqlcontribution.SelectColumn(sqlcontribution.DepositAccountId);
            sqlcontribution.SelectColumn(sqlcontribution.DepositDate);
            sqlcontribution.SelectColumn(sqlcontribution.Deposited);
            sqlcontribution.SelectColumn(sqlcontribution.DepositId);
            sqlcontribution.SelectColumn(sqlcontribution.Disclosure_ContributionType);
            sqlcontribution.SelectColumn(sqlcontribution.Disclosure_ContributorType);
            sqlcontribution.SelectColumn(sqlcontribution.Disclosure_CycleAggregate);
            sqlcontribution.SelectColumn(sqlcontribution.Disclosure_Itemized);
            sqlcontribution.SelectColumn(sqlcontribution.Disclosure_Organization);
            sqlcontribution.SelectColumn(sqlcontribution.Disclosure_PaymentMethod);
            sqlcontribution.SelectColumn(sqlcontribution.Disclosure_PeriodAggregate);
            sqlcontribution.SelectColumn(sqlcontribution.Disclosure_PostElectionAggregate);
            sqlcontribution.SelectColumn(sqlcontribution.Disclosure_Submitted);
            sqlcontribution.SelectColumn(sqlcontribution.EarmarkGoingOutFlag);
            sqlcontribution.SelectColumn(sqlcontribution.EarmarkGoingOutPassThroughFlag);
            sqlcontribution.SelectColumn(sqlcontribution.ElectionId);
            sqlcontribution.SelectColumn(sqlcontribution.ExemptLegalServiceFlag);
            sqlcontribution.SelectColumn(sqlcontribution.F3LBundleFlag);
            sqlcontribution.SelectColumn(sqlcontribution.F3LBundlerID_ContactId);
            sqlcontribution.SelectColumn(sqlcontribution.FECMemoFlag);
            sqlcontribution.SelectColumn(sqlcontribution.FECRecordNumber);
            sqlcontribution.SelectColumn(sqlcontribution.FlagEarmarkIncoming);
            sqlcontribution.SelectColumn(sqlcontribution.ForceItemization);
            sqlcontribution.SelectColumn(sqlcontribution.InsufficientFundsFlag);
            sqlcontribution.SelectColumn(sqlcontribution.MemoText);
            sqlcontribution.SelectColumn(sqlcontribution.NonMonetaryDescription);
            sqlcontribution.SelectColumn(sqlcontribution.NonMonetaryItemQuantity);
            sqlcontribution.SelectColumn(sqlcontribution.NonMonetaryRelationId);
            sqlcontribution.SelectColumn(sqlcontribution.NonMonetaryTypeId);
            sqlcontribution.SelectColumn(sqlcontribution.OriginalLiabilityDate);
            sqlcontribution.SelectColumn(sqlcontribution.PartnerCtrId);
            sqlcontribution.SelectColumn(sqlcontribution.PartnerCtrPercentage);
            sqlcontribution.SelectColumn(sqlcontribution.PaymentMethodId);
            sqlcontribution.SelectColumn(sqlcontribution.PaymentMethodName);
            sqlcontribution.SelectColumn(sqlcontribution.Reattributed);
            sqlcontribution.SelectColumn(sqlcontribution.ReattributedContribId);
            sqlcontribution.SelectColumn(sqlcontribution.Reattribution);
            sqlcontribution.SelectColumn(sqlcontribution.ReattributionContribId);
            sqlcontribution.SelectColumn(sqlcontribution.ReattributionDate);
            sqlcontribution.SelectColumn(sqlcontribution.Redesignated);
            sqlcontribution.SelectColumn(sqlcontribution.RedesignatedContribId);
            sqlcontribution.SelectColumn(sqlcontribution.Redesignation);
            sqlcontribution.SelectColumn(sqlcontribution.RedesignationContribId);
            sqlcontribution.SelectColumn(sqlcontribution.Refunded);
            sqlcontribution.SelectColumn(sqlcontribution.Reported);
            sqlcontribution.SelectColumn(sqlcontribution.ReturnedCheck);
            sqlcontribution.SelectColumn(sqlcontribution.ReturnedCheckContributionId);
            sqlcontribution.SelectColumn(sqlcontribution.ReturnedCheckTransactionId);
            sqlcontribution.SelectColumn(sqlcontribution.SupportOpposeFlag);
            sqlcontribution.SelectColumn(sqlcontribution.TransferInId);
            sqlcontribution.SelectColumn(sqlcontribution.ContactId);

            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.FirstName);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.MiddleName);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.LastName);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.Suffix);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.NickName);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.Title);

            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.AddressMainHomeId);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressHome.Street);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressHome.Street2);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressHome.Street3);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressHome.City);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressHome.State);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressHome.ZipCode);

            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.Occupation);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.Employer);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.PayrollFrequency);

            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.ContributorTypeId);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.EntityFilerId);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.CandidateXid);

            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.LastFirstMiddleName);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.ContactId);

            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqlcandidate.CandidateFederalFlag);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqlcandidate.CandidateFilerId);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqlcandidate.CandidateLocalDistrict);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqlcandidate.LastFirstMiddleName);

            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqlcandidate.FirstName);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqlcandidate.MiddleName);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqlcandidate.Suffix);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqlcandidate.Title);

            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqlcandidate.LastName);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeState);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeTypeCode);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqlcandidate.CandidatePartyTypeCode);

            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqlcandidate.CandidateXId);

            sqlcontribution.SelectColumn(sqlcontribution.sqlelection.ElectionFECCode);
            sqlcontribution.SelectColumn(sqlcontribution.sqlelection.ElectionName);
            sqlcontribution.SelectColumn(sqlcontribution.sqlelection.IsRecountCycleFund);
            sqlcontribution.SelectColumn(sqlcontribution.sqlelection.ElectionTypeId);

            sqlcontribution.SelectColumn(sqlcontribution.sqltransferin.sqltransferer.CommitteeName);
            sqlcontribution.SelectColumn(sqlcontribution.sqltransferin.sqltransferer.LastName);
            sqlcontribution.SelectColumn(sqlcontribution.sqltransferin.sqltransferer.FirstName);

            sqlcontribution.AltWhereDateRange(sqlcontribution.ContributionDate, dtBegin, dtEnd);

            sqlcontribution.AltWhereAnd(sqlcontribution.CommitteeId, "=", 1);

            sqlcontribution.AltWhereAnd(sqlcontribution.AccountFecTypeId, "=", 1);
            sqlcontribution.strOrder =
              sqlcontribution.sqlvoter.LastName.SqlColName
              + "," + sqlcontribution.sqlvoter.FirstName.SqlColName
              + ",CL010595,CL010568, CL010562";
            sqlcontribution.SqlLoad(sqlconn);

            if (PerformanceMode)
            {
                FecGlobal.CreateContributionDataViews();
                FecGlobal.CalculateContributionAggregates();
            }

            ExtCore_Console.WriteLine
            (
               context,
               ExtCore_Debug.GetSourceLoc() + " - contribution line count = "
                  + sqlcontribution.dtable.Rows.Count.ToString()
            );
            ExtCore_Console.WriteLine
            (
               context,
               ExtCore_Debug.GetSourceLoc() + " - dtBegin = "
                  + dtBegin.ToString()
            );
            ExtCore_Console.WriteLine
            (
               context,
               ExtCore_Debug.GetSourceLoc() + " - dtEnd = "
                  + dtEnd.ToString()
            );
        }
    }
}
