using System;

namespace TrlDeskNet
  {
  public partial class TrlDesk_Card_Disclosure_Data_FEC
    {
    public void GetSqlBundledContributionRefunds ( ExtCore.ExtCore_SqlConn sqlconn )
      {
      sqlcontributionrefund = new TrlCore.TrlCore_SqlTable_ContributionRefund ( context );
      sqlcontributionrefund.JoinOuter_Contribution();
      sqlcontributionrefund.sqlcontribution.JoinOuter_F3LBundlerID_voterid();
      sqlcontributionrefund.sqlcontribution.sqlvoter_F3LBundler.JoinOuter_HomeAddress_IfNormalized();
      sqlcontributionrefund.sqlcontribution.JoinOuter_Election();
      sqlcontributionrefund.Join_Account();
      sqlcontributionrefund.SelectAll();
      sqlcontributionrefund.SelectColumn ( sqlcontributionrefund.sqlaccount.AccountFecTypeId );
      sqlcontributionrefund.SelectColumn ( sqlcontributionrefund.sqlcontribution.ElectionId );
      sqlcontributionrefund.SelectColumn
        ( sqlcontributionrefund.sqlcontribution.sqlvoter_F3LBundler.FirstName );
      sqlcontributionrefund.SelectColumn
        ( sqlcontributionrefund.sqlcontribution.sqlvoter_F3LBundler.MiddleName );
      sqlcontributionrefund.SelectColumn
        ( sqlcontributionrefund.sqlcontribution.sqlvoter_F3LBundler.LastName );
      sqlcontributionrefund.SelectColumn
        ( sqlcontributionrefund.sqlcontribution.sqlvoter_F3LBundler.Suffix );
      sqlcontributionrefund.SelectColumn
        ( sqlcontributionrefund.sqlcontribution.sqlvoter_F3LBundler.NickName );
      sqlcontributionrefund.SelectColumn
        ( sqlcontributionrefund.sqlcontribution.sqlvoter_F3LBundler.Title );
      sqlcontributionrefund.SelectColumn
        ( sqlcontributionrefund.sqlcontribution.sqlvoter_F3LBundler.sqladdressHome.Street );
      sqlcontributionrefund.SelectColumn
        ( sqlcontributionrefund.sqlcontribution.sqlvoter_F3LBundler.sqladdressHome.Street2 );
      sqlcontributionrefund.SelectColumn
        ( sqlcontributionrefund.sqlcontribution.sqlvoter_F3LBundler.sqladdressHome.Street3 );
      sqlcontributionrefund.SelectColumn
        ( sqlcontributionrefund.sqlcontribution.sqlvoter_F3LBundler.sqladdressHome.City );
      sqlcontributionrefund.SelectColumn
        ( sqlcontributionrefund.sqlcontribution.sqlvoter_F3LBundler.sqladdressHome.State );
      sqlcontributionrefund.SelectColumn
        ( sqlcontributionrefund.sqlcontribution.sqlvoter_F3LBundler.sqladdressHome.ZipCode );
      sqlcontributionrefund.SelectColumn
        ( sqlcontributionrefund.sqlcontribution.sqlvoter_F3LBundler.Occupation );
      sqlcontributionrefund.SelectColumn
        ( sqlcontributionrefund.sqlcontribution.sqlvoter_F3LBundler.Employer );
      sqlcontributionrefund.SelectColumn
        ( sqlcontributionrefund.sqlcontribution.sqlvoter_F3LBundler.ContributorTypeId );
      sqlcontributionrefund.SelectColumn
        ( sqlcontributionrefund.sqlcontribution.sqlvoter_F3LBundler.EntityFilerId );
      sqlcontributionrefund.SelectColumn
        ( sqlcontributionrefund.sqlcontribution.sqlvoter_F3LBundler.CandidateXid );
      sqlcontributionrefund.SelectColumn
        ( sqlcontributionrefund.sqlcontribution.sqlvoter_F3LBundler.ContactId );
      sqlcontributionrefund.SelectColumn
        ( sqlcontributionrefund.sqlcontribution.sqlelection.ElectionFECCode );
      sqlcontributionrefund.SelectColumn
        ( sqlcontributionrefund.sqlcontribution.sqlelection.ElectionName );
      sqlcontributionrefund.SelectColumn
        ( sqlcontributionrefund.sqlcontribution.sqlelection.IsRecountCycleFund );
      sqlcontributionrefund.SelectColumn
        ( sqlcontributionrefund.sqlcontribution.sqlelection.ElectionTypeId );
      DateTime dtBeginning = new DateTime ( dtEndingPeriod.Year, 7, 30 );
      DateTime dtEnding = new DateTime ( dtEndingPeriod.Year + 1, 1, 1 );
      if ( dtEndingPeriod < dtBeginning )
        {
        sqlcontributionrefund.AltWhereDateRange
          ( sqlcontributionrefund.Date, new DateTime ( dtEndingPeriod.Year, 1, 1 ),
            dtEndingPeriod );
        }
      else if ( dtEndingPeriod < dtEnding )
        {
        sqlcontributionrefund.AltWhereDateRange
          ( sqlcontributionrefund.Date, new DateTime ( dtEndingPeriod.Year, 7, 1 ),
            dtEndingPeriod );
        }
      else
        {
        throw new ExtCore.ExtCore_Exception ( "F3L Get Bundled Contributions date range for Where is incorrect" );
        }

      sqlcontributionrefund.AltWhereAnd ( sqlcontribution.F3LBundleFlag, "=", true );
      sqlcontributionrefund.AltWhereAnd ( sqlcontributionrefund.sqlaccount.AccountFecTypeId, "=", 1 );
      sqlcontributionrefund.strOrder = sqlcontribution.F3LBundlerID_ContactId.SqlColName + ",CL010568";
      sqlcontributionrefund.SqlLoad ( sqlconn );
      } // End TrlDesk_Card_Disclosure_Data_FEC.GetSqlBundledContributionRefunds
    public void GetSqlBundledContributions( ExtCore.ExtCore_SqlConn sqlconn )
      {
      sqlcontribution = new TrlCore.TrlCore_SqlTable_Contribution ( context );
      sqlcontribution.JoinOuter_F3LBundlerID_voterid();
      sqlcontribution.sqlvoter_F3LBundler.JoinOuter_Candidate();
      sqlcontribution.sqlvoter_F3LBundler.JoinOuter_HomeAddress_IfNormalized();
      sqlcontribution.sqlvoter_F3LBundler.JoinOuter_MailingAddress_IfNormalized();
      sqlcontribution.JoinOuter_Election();

      sqlcontribution.SelectAllIncludingVirtual();
      sqlcontribution.SelectColumn ( sqlcontribution.sqlvoter_F3LBundler.FirstName );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlvoter_F3LBundler.MiddleName );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlvoter_F3LBundler.LastName );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlvoter_F3LBundler.Suffix );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlvoter_F3LBundler.NickName );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlvoter_F3LBundler.Title );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlvoter_F3LBundler.sqladdressHome.Street );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlvoter_F3LBundler.sqladdressHome.Street2 );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlvoter_F3LBundler.sqladdressHome.Street3 );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlvoter_F3LBundler.sqladdressHome.City );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlvoter_F3LBundler.sqladdressHome.State );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlvoter_F3LBundler.sqladdressHome.ZipCode );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlvoter_F3LBundler.Occupation );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlvoter_F3LBundler.Employer );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlvoter_F3LBundler.ContributorTypeId );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlvoter_F3LBundler.EntityFilerId );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlvoter_F3LBundler.CandidateXid );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlvoter_F3LBundler.ContactId );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlvoter_F3LBundler.sqlcandidate.CandidateFederalFlag );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlvoter_F3LBundler.sqlcandidate.CandidateFilerId );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlvoter_F3LBundler.sqlcandidate.CandidateLocalDistrict );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlvoter_F3LBundler.sqlcandidate.LastFirstMiddleName );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlvoter_F3LBundler.sqlcandidate.LastName );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlvoter_F3LBundler.sqlcandidate.FirstName );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlvoter_F3LBundler.sqlcandidate.MiddleName );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlvoter_F3LBundler.sqlcandidate.Title );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlvoter_F3LBundler.sqlcandidate.Suffix );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlvoter_F3LBundler.sqlcandidate.CandidateOfficeDistrict );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlvoter_F3LBundler.sqlcandidate.CandidateOfficeState );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlvoter_F3LBundler.sqlcandidate.CandidateOfficeTypeCode );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlvoter_F3LBundler.sqlcandidate.CandidatePartyTypeCode );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlvoter_F3LBundler.sqlcandidate.CandidateXId );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlelection.ElectionFECCode );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlelection.ElectionName );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlelection.IsRecountCycleFund );
      sqlcontribution.SelectColumn ( sqlcontribution.sqlelection.ElectionTypeId );
      DateTime dtBeginning = new DateTime ( dtEndingPeriod.Year, 7, 30 );
      DateTime dtEnding = new DateTime ( dtEndingPeriod.Year + 1, 1, 1 );
      if ( dtEndingPeriod < dtBeginning )
        {
        sqlcontribution.AltWhereDateRange
          ( sqlcontribution.ContributionDate, new DateTime ( dtEndingPeriod.Year, 1, 1 ),
            dtEndingPeriod );
        }
      else if ( dtEndingPeriod < dtEnding )
        {
        sqlcontribution.AltWhereDateRange
          ( sqlcontribution.ContributionDate, new DateTime ( dtEndingPeriod.Year, 7, 1 ),
            dtEndingPeriod );
        }
      else
        {
        throw new ExtCore.ExtCore_Exception ( "F3L Get Bundled Contributions date range for Where is incorrect" );
        }

      sqlcontribution.AltWhereAnd ( sqlcontribution.CommitteeId, "=", 1 );
      sqlcontribution.AltWhereAnd ( sqlcontribution.F3LBundleFlag, "=", true );
      sqlcontribution.AltWhereAnd ( sqlcontribution.AccountFecTypeId, "=", 1 );
      sqlcontribution.strOrder = sqlcontribution.F3LBundlerID_ContactId.SqlColName + ",CL010568";
      sqlcontribution.SqlLoad ( sqlconn );
      } // End TrlDesk_Card_Disclosure_Data_FEC.GetSqlBundledContributions
    public void GetSqlCandidateX ( ExtCore.ExtCore_SqlConn sqlconn )
      {
      sqlcandidate = new TrlCore.TrlCore_SqlTable_Candidate ( context, true );
      sqlcandidate.SetOrder
        ( sqlcandidate.LastName, sqlcandidate.FirstName, sqlcandidate.MiddleName, sqlcandidate.CandidateXId );
      sqlcandidate.SqlLoad ( sqlconn );
      } // End TrlDesk_Card_Disclosure_Data_FEC.GetSqlCandidateX
    public void GetSqlCommitteeRelated( ExtCore.ExtCore_SqlConn sqlconn )
      {
      sqlcommitteerelated = new TrlCore.TrlCore_SqlTable_CommitteeRelated( context );
      sqlcommitteerelated.Join_ChildCommittee();
      sqlcommitteerelated.JoinOuter_CommitteeRelationship();
      sqlcommitteerelated.SelectColumn( sqlcommitteerelated.sqlcommitteeChild.FECNumber );
      sqlcommitteerelated.SelectColumn( sqlcommitteerelated.sqlcommitteeChild.CommitteeName );
      sqlcommitteerelated.SelectColumn( sqlcommitteerelated.sqlcommitteeChild.Address1 );
      sqlcommitteerelated.SelectColumn( sqlcommitteerelated.sqlcommitteeChild.Address2 );
      sqlcommitteerelated.SelectColumn( sqlcommitteerelated.sqlcommitteeChild.City );
      sqlcommitteerelated.SelectColumn( sqlcommitteerelated.sqlcommitteeChild.State );
      sqlcommitteerelated.SelectColumn( sqlcommitteerelated.sqlcommitteeChild.ZipCode );
      sqlcommitteerelated.SelectColumn( sqlcommitteerelated.sqlcommitteerelationship.RelationshipCode );
      sqlcommitteerelated.AltWhere( sqlcommitteerelated.ParentCommitteeId, "=", 1 );
      sqlcommitteerelated.SetOrder( sqlcommitteerelated.CommitteeRelationshipId );
      sqlcommitteerelated.SqlLoad(sqlconn);
      } // End TrlDesk_Card_Disclosure_Data_FEC.GetSqlCommitteeRelated
    public void GetSqlContribution ( ExtCore.ExtCore_SqlConn sqlconn )
      {
      GetSqlContribution ( sqlconn, dtBeginCycle, dtEndingPeriod );
      } // End TrlDesk_Card_Disclosure_Data_FEC.GetSqlContribution
    } // End TrlDesk_Card_Disclosure_Data_FEC
  } // End Namespace TrlDeskNet
