using System;
using System.Data;
using System.Text;

using ExtCore;
using TrlCore;

namespace FecDisclosure
   {
    public class FecForm3 : FecForm
       {
       // ====================================================================================================
       // ====================================================================================================
       public FecForm3(TrlCore_Context context, FecReport fecreport) : base(context, fecreport)
       // ====================================================================================================
       // ====================================================================================================
          {
          // ---- Election
          SqlElection = new TrlCore_SqlTable_Election(context, true);
          SqlElection.SqlLoad(null);
          }


       private DateTime dtBeginningCycle { get { return FecReport.SqlDisc.CycleBeginDate.Data; } }
       private DateTime dtBeginPeriod    { get { return FecReport.SqlDisc.PeriodStartDate.Data; } }
       private DateTime dtEndPeriod      { get { return FecReport.SqlDisc.PeriodEndDate.Data; } }

       decimal decAggregateAmount                        { get; set; }
       decimal decCycleTotalContrib                     { get; set; }
       decimal decCycleTotalContribCAN                   { get; set; }
       decimal decCycleTotalContribIND                   { get; set; }
       decimal decCycleTotalContribINDi                  { get; set; }
       decimal decCycleTotalContribINDun                 { get; set; }
       decimal decCycleTotalContribNM                    { get; set; }
       decimal decCycleTotalContribPAC                   { get; set; }
       decimal decCycleTotalContribPPC                   { get; set; }
       decimal decCycleTotalExpenditures                 { get; set; }
       decimal decCycleTotalExpendituresOTH             { get; set; }
       decimal decCycleTotalExpLoanPayment               { get; set; }
       decimal decCycleTotalExpLoanPaymentCAN            { get; set; }
       decimal decCycleTotalExpLoanPaymentOTH            { get; set; }
       decimal decCycleTotalExpRefunds                   { get; set; }
       decimal decCycleTotalRecountExpense                { get; set; }
       decimal decCycleTotalRecountReceipts               { get; set; }
       decimal decCycleTotalrefund                       { get; set; }
       decimal decCycleTotalrefundCAN                    { get; set; }
       decimal decCycleTotalrefundIND                    { get; set; }
       decimal decCycleTotalrefundPAC                    { get; set; }
       decimal decCycleTotalrefundPPC                    { get; set; }
       decimal decCycleTotalRFunds                       { get; set; }
       decimal decCycleTotalRLoans                       { get; set; }
       decimal decCycleTotalRLoansCAN                    { get; set; }
       decimal decCycleTotalRLoansOTH                    { get; set; }
       decimal decCycleTotalROther                       { get; set; }
       decimal decCycleTotalRRefundsRebates              { get; set; }
       decimal decCycleTotalTransferIn                   { get; set; }
       decimal decCycleTotalTransferOut                  { get; set; }
       decimal decPeriodTotalContrib                    { get; set; }
       decimal decPeriodTotalContribCAN                  { get; set; }
       decimal decPeriodTotalContribIND                  { get; set; }
       decimal decPeriodTotalContribINDi                 { get; set; }
       decimal decPeriodTotalContribINDun                { get; set; }
       decimal decPeriodTotalContribNM                   { get; set; }
       decimal decPeriodTotalContribPAC                  { get; set; }
       decimal decPeriodTotalContribPPC                  { get; set; }
       decimal decPeriodTotalExpenditures                { get; set; }
       decimal decPeriodTotalExpendituresOTH             { get; set; }
       decimal decPeriodTotalExpLoanPayment              { get; set; }
       decimal decPeriodTotalExpLoanPaymentCAN           { get; set; }
       decimal decPeriodTotalExpLoanPaymentOTH           { get; set; }
       decimal decPeriodTotalExpRefunds                  { get; set; }
       decimal decPeriodTotalInvDebt                     { get; set; }
       decimal decPeriodTotalInvOwed                     { get; set; }
       decimal decPeriodTotalLoanDebt                    { get; set; }
       decimal decPeriodTotalLoanOwed                    { get; set; }
       decimal decPeriodTotalRecountExpense               { get; set; }
       decimal decPeriodTotalRecountReceipts              { get; set; }
       decimal decPeriodTotalRefund                      { get; set; }
       decimal decPeriodTotalRefundCAN                   { get; set; }
       decimal decPeriodTotalRefundIND                   { get; set; }
       decimal decPeriodTotalRefundPAC                   { get; set; }
       decimal decPeriodTotalRefundPPC                   { get; set; }
       decimal decPeriodTotalRFunds                      { get; set; }
       decimal decPeriodTotalRLoans                      { get; set; }
       decimal decPeriodTotalRLoansCAN                   { get; set; }
       decimal decPeriodTotalRLoansOTH                   { get; set; }
       decimal decPeriodTotalROther                      { get; set; }
       decimal decPeriodTotalRRefundsRebates             { get; set; }
       decimal decPeriodTotalTransferIn                  { get; set; }
       decimal decPeriodTotalTransferOut                 { get; set; }
       decimal decPrimaryCandidateCtrTotal               { get; set; }
       decimal decPrimaryReceiptsTotal                   { get; set; }
       decimal GeneralCandidateCtrTotal                  { get; set; }
       decimal GeneralReceiptsTotal                      { get; set; }
       int     intLastVoterID;
       string  strAmendment                              { get; set; }
       string  strelection                               { get; set; }
       string  strElectionDate                           { get; set; }
       string  strElectionState                          { get; set; }
       string  strRptCode                                { get; set; }
       string  strRptPgi                                 { get; set; }

       public FecScheduleA_F3 FecScheduleA   { get; set; }
       public FecScheduleB_F3 FecScheduleB   { get; set; }
       public FecScheduleC_F3 FecScheduleC   { get; set; }
       public FecScheduleC1_F3 FecScheduleC1 { get; set; }
       public FecScheduleC2_F3 FecScheduleC2 { get; set; }
       public FecScheduleD_F3 FecScheduleD   { get; set; }


    // ====================================================================================================
    public void Create_Report_CheckRequiredFields()
    // ====================================================================================================
       {
       if (context.global.sqlcommitteeMaster.Address1.Text.Trim() == "")
          {
          FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Missing required committee's (Address Line 1)", context.global.sqlcommitteeMaster);
          }

       if (context.global.sqlcommitteeMaster.City.Text.Trim() == "")
          {
          FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Missing required committee's (City)", context.global.sqlcommitteeMaster);
          }

       if (context.global.sqlcommitteeMaster.State.Text.Trim() == "")
          {
          FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Missing required committee's (State)", context.global.sqlcommitteeMaster);
          }

       if (context.global.sqlcommitteeMaster.ZipCode.Text.Trim() == "")
          {
          FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Missing required committee's (Zipcode)", context.global.sqlcommitteeMaster);
          }
       }


    // ====================================================================================================
    public void FindAggregate()
    // ====================================================================================================
       {
       if (intLastVoterID == SqlContribution.ContactId.Data)
          {
          decAggregateAmount += SqlContribution.Amount.Data;
          }
       else
          {
          decAggregateAmount = SqlContribution.Amount.Data;
          }
       intLastVoterID = SqlContribution.ContactId.Data;
       }


    // ====================================================================================================
    public override void Generate()
    // ====================================================================================================
       {
       // ----
       FecReport.ctlProgressOverAll.Minimum = 0;
       FecReport.ctlProgressOverAll.Maximum = 8;
       FecReport.ctlProgressOverAll.Value   = 0;
       FecReport.ctlProgressOverAll.Step    = 1;

       // ----
       FecReport.ctlProgressOverAll.PerformStep("Creating.. Form Header");

       FormHeader = new FecFormHeader(context, this);
       FormHeader.Generate();

       FecFormText = new FecFormText(context, FecReport);
       FecFormText.Generate();

       // ----
       FecReport.ctlProgressOverAll.PerformStep("Creating.. Form 3");

       Generate_F3();

       // ---- codes in line 3 on treasure report, which is EndingCash not computed beginning one.
       SqlDisc.CloseReportCash.Data     = SqlForm3.Line08_EndingCashBalance.Data;
       SqlDisc.ReportReciepts.Data      = SqlForm3.Line16_ColA_TotalReceipts.Data;
       SqlDisc.ReportDisbursements.Data = SqlForm3.Line22_ColA_TotalDisbursements.Data;

       SqlDisc.ReportCycleContribINDi.Data  = SqlForm3.Line11ai_ColB_ItemizedIndividualContributions.Data;
       SqlDisc.ReportCycleContribINDun.Data = SqlForm3.Line11aii_ColB_UnitemizedIndividualContributions.Data;

       // ----
       FecReport.ctlProgressOverAll.PerformStep("Creating.. Schedule A");
       FecScheduleA = new FecScheduleA_F3(context, this);
       FecScheduleA.Generate();

       // ----
       FecReport.ctlProgressOverAll.PerformStep("Creating.. Schedule B");
       FecScheduleB = new FecScheduleB_F3(context, this);
       FecScheduleB.Generate();

       // ----
       FecReport.ctlProgressOverAll.PerformStep("Creating.. Schedule C");
       FecScheduleC = new FecScheduleC_F3(context, this);
       FecScheduleC.Generate();

       // ----
       FecReport.ctlProgressOverAll.PerformStep("Creating.. Schedule C1");
       FecScheduleC1 = new FecScheduleC1_F3(context, this);
       FecScheduleC1.Generate();

       // ----
       FecReport.ctlProgressOverAll.PerformStep("Creating.. Schedule C2");
       FecScheduleC2 = new FecScheduleC2_F3(context, this);
       FecScheduleC2.Generate();

       // ----
       FecReport.ctlProgressOverAll.PerformStep("Creating.. Schedule D");
       FecScheduleD = new FecScheduleD_F3(context, this);
       FecScheduleD.Generate();

       // ---- display -- finished!
       FecReport.ctlProgressCurrent.Text  = "...";
       FecReport.ctlProgressCurrent.Value = FecReport.ctlProgressCurrent.Maximum;
       FecReport.ctlProgressOverAll.Text  = "Status... Completed";
       FecReport.ctlProgressOverAll.Value = FecReport.ctlProgressOverAll.Maximum;
       }


    // ====================================================================================================
    public void Generate_F3()
    // ====================================================================================================
       {
       ExtCore_SqlConn conn = null;

       // ----
       Create_Report_CheckRequiredFields();

       // ----
       TrlCore_SqlTable_Committee sqlcommittee = context.global.sqlcommitteeMaster;   

       GetCompactData();

       GetContributions();

       GetTransfersIn();

       GetLoans();

       GetOther();
       
       GetDebtInvoices();
       GetDebtLoans();

       decCycleTotalRecountExpense  = 0.00M;
       decPeriodTotalRecountExpense = 0.00M;
                 
       GetTransfersOut();

       GetExpCRefund();

       GetExpenditures();

       GetExpRefunds();

       GetExpLoanPayments();

       GetExpCNonMonetary();

       decPeriodTotalExpendituresOTH += decPeriodTotalRecountExpense;

       // ---- For whatever reason this wasn't added durin all the refactoring, added 6/2/2015
       decCycleTotalExpendituresOTH += decCycleTotalRecountExpense;
       
       // ---- create
       SqlForm3.CreateDataRow();

       // ---- committee information
       SqlForm3.FM3_RptId.Data   = SqlDisc.DisclosureReportId.Data;
       SqlForm3.FormType.Text    = strAmendment;
       SqlForm3.FecCommitteeId.Text      = sqlcommittee.FECNumber.Text;
       SqlForm3.CommitteeName.Text = sqlcommittee.CommitteeName.Text;

       SqlForm3.Street1.Text    = sqlcommittee.Address1.Text;
       SqlForm3.Street2.Text    = sqlcommittee.Address2.Text;
       SqlForm3.City.Text       = sqlcommittee.City.Text;
       SqlForm3.State.Text      = sqlcommittee.State.Text;
       SqlForm3.ZipCode.Assign_Truncate(sqlcommittee.ZipCode.Text);

       SqlForm3.ChangeOfAddress.Data = SqlDisc.AddressChanged.Data;

       SqlForm3.ElectionState.Text = sqlcommittee.JurisdictionState.Text;
       
       if (sqlcommittee.JurisdictionCD.Text == "")
          {
          if (10518 != sqlcommittee.OfficeSought.Data)
             {
             FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "FM3", "Warning: Jurisdiction CD missing in committee set up.", context.global.sqlcommitteeMaster);
             }
          SqlForm3.ElectionDistrict.Data = 0;
          }
       else
          {
          SqlForm3.ElectionDistrict.Data = Int32.Parse(sqlcommittee.JurisdictionCD.Text);
          }
       
       SqlForm3.ReportCode.Text  = strRptCode;
       SqlForm3.ElectionCode.Text = strRptPgi;

       if (SqlDisc.OutOfState.Data)
          {
          if (strElectionDate != "")
             {
             SqlForm3.ElectionDate.Data = Int32.Parse(SqlDisc.OutOfStateElectionDate.Data.ToString("yyyyMMdd"));
             }
          SqlForm3.StateOfElection.Text = SqlDisc.OutOfStateText.Text;
          }      
       else
          {
          if (strElectionDate != "")
             {
             SqlForm3.ElectionDate.Data = Int32.Parse(strElectionDate);
             }
          SqlForm3.StateOfElection.Text = strElectionState;
          }
       // ---- Summary Information
       SqlForm3.PeriodBeginDate.Data = Int32.Parse(SqlDisc.PeriodStartDate.Data.ToString("yyyyMMdd"));
       SqlForm3.PeriodEndDate.Data   = Int32.Parse(SqlDisc.PeriodEndDate.Data.ToString("yyyyMMdd"));

       SqlForm3.Line06a_ColA_Contributions.Data    = decPeriodTotalContrib;
       SqlForm3.Line06b_ColA_Refunds.Data           = decPeriodTotalRefund;
       SqlForm3.Line06c_ColA_NetContributions.Data  = decPeriodTotalContrib - decPeriodTotalRefund;
       SqlForm3.Line07a_ColA_Expenditures.Data      = decPeriodTotalExpenditures;
       SqlForm3.Line07b_ColA_ExpenditureOffsets.Data = decPeriodTotalExpRefunds + decPeriodTotalRRefundsRebates;
       SqlForm3.Line07c_ColA_NetExpenditures.Data   = decPeriodTotalExpenditures - decPeriodTotalExpRefunds - decPeriodTotalRRefundsRebates;
       SqlForm3.Line08_EndingCashBalance.Data       = SqlDisc.CloseReportCash.Data;

       SqlForm3.Line09_DebtsReceivable.Data  = decPeriodTotalInvOwed + decPeriodTotalLoanOwed;
       SqlForm3.Line10_DebtsPayable.Data     = decPeriodTotalInvDebt + decPeriodTotalLoanDebt;

       SqlForm3.Line11ai_ColA_ItemizedIndividualContributions.Data   = decPeriodTotalContribINDi;
       SqlForm3.Line11aii_ColA_UnitemizedIndividualContributions.Data = decPeriodTotalContribINDun;
       SqlForm3.Line11aiii_ColA_IndividualContributions.Data         = decPeriodTotalContribIND;
       SqlForm3.Line11b_ColA_PoliticalPartyContributions.Data        = decPeriodTotalContribPPC;
       SqlForm3.Line11c_ColA_PoliticalCommitteeContributions.Data    = decPeriodTotalContribPAC;
       SqlForm3.Line11d_ColA_CandidateContributions.Data             = decPeriodTotalContribCAN;
       SqlForm3.Line11e_ColA_TotalContributions.Data                 = decPeriodTotalContrib;

       SqlForm3.Line12_ColA_TransfersIn.Data                  = decPeriodTotalTransferIn;
       SqlForm3.Line13a_ColA_LoansMadeOrGuaranteedByCandidate.Data = decPeriodTotalRLoansCAN;
       SqlForm3.Line13b_ColA_OtherLoans.Data                  = decPeriodTotalRLoansOTH;
       SqlForm3.Line13c_ColA_TotalLoans.Data                  = decPeriodTotalRLoans;
       SqlForm3.Line14_ColA_ExpenditureOffsets.Data            = decPeriodTotalExpRefunds + decPeriodTotalRRefundsRebates;
       SqlForm3.Line15_ColA_OtherReceipts.Data                = decPeriodTotalROther;
       SqlForm3.Line16_ColA_TotalReceipts.Data = GetRecieptTotal(false);

       SqlForm3.Line17_ColA_Expenditures.Data               = decPeriodTotalExpenditures;
       SqlForm3.Line18_ColA_TransfersOut.Data               = decPeriodTotalTransferOut;
       SqlForm3.Line19a_ColA_LoanPaymentsForLoansMadeOrGuarantedByCandidate.Data = decPeriodTotalExpLoanPaymentCAN;
       SqlForm3.Line19b_ColA_LoanPaymentsForOtherLoans.Data = decPeriodTotalExpLoanPaymentOTH;
       SqlForm3.Line19c_ColA_TotalLoanPayments.Data         = decPeriodTotalExpLoanPayment;
       SqlForm3.Line20a_ColA_RefundsToIndividuals.Data      = decPeriodTotalRefundIND;
       SqlForm3.Line20b_ColA_RefundsToPoliticalParties.Data  = decPeriodTotalRefundPPC;
       SqlForm3.Line20c_ColA_RefundsToPoliticalCommittees.Data = decPeriodTotalRefundPAC;
       SqlForm3.Line20d_ColA_TotalRefunds.Data              = decPeriodTotalRefund;
       SqlForm3.Line21_ColA_OtherDisbursements.Data         = decPeriodTotalExpendituresOTH;
       SqlForm3.Line22_ColA_TotalDisbursements.Data         = GetDisbursements(false);
       SqlForm3.Line23_BeginningCashBalance.Data            = SqlDisc.BeginReportCash.Data;

       SqlForm3.Line24_Receipts.Data                        = GetRecieptTotal(false);
       SqlForm3.Line25_SubTotal.Data                        = SqlDisc.BeginReportCash.Data + GetRecieptTotal(false);
       SqlForm3.Line26_Disbursements.Data                   = GetDisbursements(false);
       SqlForm3.Line27_EndingCashBalance.Data               = SqlForm3.Line25_SubTotal.Data - SqlForm3.Line26_Disbursements.Data;
       SqlForm3.Line08_EndingCashBalance.Data               = SqlForm3.Line27_EndingCashBalance.Data;

       SqlForm3.Line06a_ColB_Contributions.Data    = decCycleTotalContrib + context.global.GetSqlRegistryDecimal(conn, 48150);
       SqlForm3.Line06b_ColB_Refunds.Data           = decCycleTotalrefund + context.global.GetSqlRegistryDecimal(conn, 48151);
       SqlForm3.Line06c_ColB_NetContributions.Data  = decCycleTotalContrib - decCycleTotalrefund + context.global.GetSqlRegistryDecimal(conn, 48152);
       SqlForm3.Line07a_ColB_Expenditures.Data      = decCycleTotalExpenditures + context.global.GetSqlRegistryDecimal(conn, 48153);
       SqlForm3.Line07b_ColB_ExpenditureOffsets.Data = decCycleTotalExpRefunds + decCycleTotalRRefundsRebates + context.global.GetSqlRegistryDecimal(conn, 48154);
       SqlForm3.Line07c_ColB_NetExpenditures.Data   = decCycleTotalExpenditures - decCycleTotalExpRefunds - decCycleTotalRRefundsRebates + context.global.GetSqlRegistryDecimal(conn, 48155);

       SqlForm3.Line11ai_ColB_ItemizedIndividualContributions.Data   = decCycleTotalContribINDi + context.global.GetSqlRegistryDecimal(conn, 48156);
       SqlForm3.Line11aii_ColB_UnitemizedIndividualContributions.Data = decCycleTotalContribINDun + context.global.GetSqlRegistryDecimal(conn, 48157);
       SqlForm3.Line11aiii_ColB_IndividualContributions.Data         = decCycleTotalContribIND + context.global.GetSqlRegistryDecimal(conn, 48158);
       SqlForm3.Line11b_ColB_PoliticalPartyContributions.Data        = decCycleTotalContribPPC + context.global.GetSqlRegistryDecimal(conn, 48159);
       SqlForm3.Line11c_ColB_PoliticalCommitteeContributions.Data    = decCycleTotalContribPAC + context.global.GetSqlRegistryDecimal(conn, 48160);
       SqlForm3.Line11d_ColB_CandidateContributions.Data             = decCycleTotalContribCAN + context.global.GetSqlRegistryDecimal(conn, 48161);
       SqlForm3.Line11e_ColB_TotalContributions.Data                 = decCycleTotalContrib + context.global.GetSqlRegistryDecimal(conn, 48162);

       SqlForm3.Line12_ColB_TransfersIn.Data                         = decCycleTotalTransferIn + context.global.GetSqlRegistryDecimal(conn, 48163);
       SqlForm3.Line13a_ColB_LoansMadeOrGuaranteedByCandidate.Data   = decCycleTotalRLoansCAN + context.global.GetSqlRegistryDecimal(conn, 48164);
       SqlForm3.Line13b_ColB__OtherLoans.Data                        = decCycleTotalRLoansOTH + context.global.GetSqlRegistryDecimal(conn, 48165);
       SqlForm3.Line13c_ColB_TotalLoans.Data                         = decCycleTotalRLoans + context.global.GetSqlRegistryDecimal(conn, 48166);
       SqlForm3.Line14_ColB_ExpenditureOffsets.Data                   = decCycleTotalExpRefunds + decCycleTotalRRefundsRebates + context.global.GetSqlRegistryDecimal(conn, 48167);
       SqlForm3.Line15_ColB_OtherReceipts.Data                       = decCycleTotalROther + context.global.GetSqlRegistryDecimal(conn, 48168);
       SqlForm3.Line16_ColB_TotalReceipts.Data   = GetRecieptTotal(true) + context.global.GetSqlRegistryDecimal(conn, 48169);

       SqlForm3.Line17_ColB_Expenditures.Data          = decCycleTotalExpenditures + context.global.GetSqlRegistryDecimal(conn, 48170);
       SqlForm3.Line18_ColB_TransfersOut.Data          = decCycleTotalTransferOut + context.global.GetSqlRegistryDecimal(conn, 48171);
       SqlForm3.Line19a_ColB_LoanPaymentsForLoansMadeOrGuaranteedByCandidate.Data = decCycleTotalExpLoanPaymentCAN + context.global.GetSqlRegistryDecimal(conn, 48172);
       SqlForm3.Line19b_ColB_LoanPaymentsForOtherLoans.Data = decCycleTotalExpLoanPaymentOTH + context.global.GetSqlRegistryDecimal(conn, 48173);
       SqlForm3.Line19c_ColB_TotalLoanPayments.Data    = decCycleTotalExpLoanPayment + context.global.GetSqlRegistryDecimal(conn, 48174);
       SqlForm3.Line20a_ColB_RefundsToIndividuals.Data = decCycleTotalrefundIND + context.global.GetSqlRegistryDecimal(conn, 48175);
       SqlForm3.Line20b_ColB_RefundsToPoliticalParties.Data  = decCycleTotalrefundPPC + context.global.GetSqlRegistryDecimal(conn, 48176);
       SqlForm3.Line20c_ColB_RefundsToPoliticalCommittees.Data = decCycleTotalrefundPAC + context.global.GetSqlRegistryDecimal(conn, 48177);
       SqlForm3.Line20d_ColB_TotalRefunds.Data         = decCycleTotalrefund + context.global.GetSqlRegistryDecimal(conn, 48178);
       SqlForm3.Line21_ColB_OtherDisbursements.Data    = decCycleTotalExpendituresOTH + context.global.GetSqlRegistryDecimal(conn, 48179);
       SqlForm3.Line22_ColB_TotalDisbursements.Data    = GetDisbursements(true) + context.global.GetSqlRegistryDecimal(conn, 48180);

       // ----
       TrlCore_SqlTable_Voter SqlVoter;
       string strFirst;
       string strSecond;
       string strThird;
       string strFourth;
       string strFifth;
       
       SqlVoter = new TrlCore_SqlTable_Voter(context);

       SqlVoter.SelectColumn(SqlVoter.FirstName);      
       SqlVoter.SelectColumn(SqlVoter.LastName);
       SqlVoter.SelectColumn(SqlVoter.MiddleName);
       SqlVoter.SelectColumn(SqlVoter.Title);
       SqlVoter.SelectColumn(SqlVoter.Suffix);
  
       SqlVoter.strWhere = SqlVoter.ContactId.SqlColName + "=" + context.global.sqlcommitteeMaster.TreasurerContactId.Data.ToString();
       SqlVoter.Conditional = true;

       if (SqlVoter.SqlRead(null) == 0)
          {
          SqlForm3.TreasurerLastName.Text    = SqlVoter.LastName.Text;
          SqlForm3.TreasurerFirstName.Text   = SqlVoter.FirstName.Text;
          SqlForm3.TreasurerMiddleName.Text  = SqlVoter.MiddleName.Text;
          SqlForm3.TreasurerPrefix.Text      = SqlVoter.Title.Text;
          SqlForm3.TreasurerSuffix.Text      = SqlVoter.Suffix.Text;

          }
       else
          {
          strFirst   = "";
          strSecond  = "";
          strThird   = "";
          strFourth  = "";
          strFifth   = "";

          ExtCore_Util.ExtractNameParts(context, context.global.sqlcommitteeMaster.TreasurerName.Text, 
                        ref strFirst, ref strSecond, ref strThird, ref strFourth, ref strFifth);
     
          SqlForm3.TreasurerLastName.Assign_Truncate(strFourth);    
          SqlForm3.TreasurerFirstName.Assign_Truncate(strSecond);   
          SqlForm3.TreasurerMiddleName.Assign_Truncate(strThird);     
          SqlForm3.TreasurerPrefix.Assign_Truncate(strFirst);       
          SqlForm3.TreasurerSuffix.Assign_Truncate(strFifth);

          }
       SqlForm3.DateSigned.Data = Int32.Parse(SqlDisc.SignatureDate.Data.ToString("yyyyMMdd"));

       // ---- 
       SqlForm3.SetData();      
       }


    // ====================================================================================================
    public void GetCompactData()
    // ====================================================================================================
       {
       // eg Amending Form 3 Amending Form 3T Monthly-Form 3 Monthly
       //            Form 3X

       if (SqlDisc.AmendedReport.Data)
          {
          strAmendment = "F3A";
          }
       else
          {
          strAmendment = "F3N";
          }

       strRptCode = SqlDisc.ReportTypeCode.Text;
       if (strRptCode.StartsWith("TER"))
          {
          strAmendment = "F3T";
          }

       if (strRptCode.StartsWith("12"))
          {
          strRptPgi = SqlDisc.ElectionCode.Text;
          }
       else
          {
          strRptPgi = "";
          }

       if (strRptCode.StartsWith("12") || strRptCode.StartsWith("30"))
          {
          DateTime tmpdate = TrlCore_SqlTable_Election.GetElectionDateStatic(context, SqlDisc.ElectionId.Data);
          strElectionDate = tmpdate.ToString("yyyyMMdd");
          strElectionState = context.global.sqlcommitteeMaster.JurisdictionState.Text;
          }
       else
          {
          strElectionDate = "";
          strElectionState = "";
          }
       }


    // ====================================================================================================
    public void GetContributions()
    // ====================================================================================================
       {
       // ---- Which to use? SqlDisc.CycleBeginDate / SqlDisc.PeriodStartDate
       decCycleTotalContrib = 0.00M;
       decPeriodTotalContrib = 0.00M;

       decCycleTotalContribPPC = 0.00M;
       decPeriodTotalContribPPC = 0.00M;

       decCycleTotalContribPAC = 0.00M;
       decPeriodTotalContribPAC = 0.00M;

       decCycleTotalContribCAN = 0.00M;
       decPeriodTotalContribCAN = 0.00M;

       decCycleTotalContribINDi  = 0.00M;
       decCycleTotalContribIND   = 0.00M;

       decPeriodTotalContribINDi = 0.00M;
       decPeriodTotalContribINDun = 0.00M;

       decPeriodTotalRecountReceipts  = 0.00M;
       decCycleTotalRecountReceipts   = 0.00M;

       strelection      = "";
       intLastVoterID = 0;

       // ---- If there are no rows, then don't do further processing.
       if (SqlContribution.dtable.Rows.Count == 0)
          {
          FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "F3", "No Information for Form FEC 3 Contributions");
          return;
          }
 
       // ---- Calculates Contributions totals
       FecReport.SetProgress_Current("Contributions Totals", SqlContribution.dtable.Rows.Count);

       for (int i = 0; i < SqlContribution.dtable.Rows.Count; ++i)
          {
          FecReport.GetProgress_Current();
          SqlContribution.GetData(i);

          if (SqlContribution.ExemptLegalServiceFlag.Data == true)
             {
             continue;
             }
          strelection = SqlElection.GetElectionName(SqlContribution.ElectionId.Data);

          FindAggregate();

          if (SqlContribution.FECMemoFlag.Data == true)
             {
             continue;
             }
          if (SqlContribution.PaymentMethodId.Data == 9)
             {
             if (SqlContribution.TransferInId.Data <= 0)
                {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "FM3x", "Contribution marked as Transfer-in record, without supporting Transferin ID", SqlContribution.sqlvoter);
                // ----
                }
             continue;
             }
          if (SqlContribution.PaymentMethodId.Data == 10)
             {
             continue;
             }

          if (SqlContribution.EarmarkGoingOutPassThroughFlag.Data == true)
             {
             continue;
             }
          if (SqlContribution.Redesignation.Data == true)
             {
             continue;
             }
          if (SqlContribution.Reattribution.Data == true)
             {
             continue;
             }
          if (SqlContribution.Reattributed.Data == true)
             {
             continue;
             }
          if (SqlContribution.Redesignated.Data == true)
             {
             continue;
             }
          if (strelection.StartsWith("P"))
             {
             decPrimaryReceiptsTotal += SqlContribution.Amount.Data;
             }
          if (strelection.StartsWith("C"))
             {
             decPrimaryReceiptsTotal += SqlContribution.Amount.Data;
             }
          if (strelection.StartsWith("G"))
             {
             GeneralReceiptsTotal += SqlContribution.Amount.Data;
             }
          if (strelection.StartsWith("S"))
             {
             GeneralReceiptsTotal += SqlContribution.Amount.Data;
             }
          if (strelection.StartsWith("R"))
             {
             GeneralReceiptsTotal += SqlContribution.Amount.Data;
             }
          if (strelection.StartsWith("O"))
             {
             GeneralReceiptsTotal += SqlContribution.Amount.Data;
             }

          // ----
          if (SqlContribution.sqlelection.IsRecountCycleFund.Data == true)
             {
             decCycleTotalRecountReceipts += SqlContribution.Amount.Data;
             if (SqlContribution.ContributionDate.Data.Date >= dtBeginPeriod)
                {
                decPeriodTotalRecountReceipts += SqlContribution.Amount.Data;
                }
             continue;
             }
 
          // ---- 
          decCycleTotalContrib += SqlContribution.Amount.Data;
          if (SqlContribution.ContributionDate.Data.Date >= dtBeginPeriod)
             {
             decPeriodTotalContrib += SqlContribution.Amount.Data;
             }

          String strError;

          switch (SqlContribution.sqlvoter.ContributorTypeId.Data)
             {
             case 6: //candidate
                if (context.global.sqlcommitteeMaster.CandidateContactId.Data == SqlContribution.ContactId.Data)
                   {
                   if (strelection.StartsWith("P"))
                      {
                      decPrimaryCandidateCtrTotal += SqlContribution.Amount.Data;
                      }
                   if (strelection.StartsWith("C"))
                      {
                      decPrimaryCandidateCtrTotal += SqlContribution.Amount.Data;
                      }
                   if (strelection.StartsWith("G"))
                      {
                      GeneralCandidateCtrTotal += SqlContribution.Amount.Data;
                      }
                   if (strelection.StartsWith("S"))
                      {
                      GeneralCandidateCtrTotal += SqlContribution.Amount.Data;
                      }
                   if (strelection.StartsWith("R"))
                      {
                      GeneralCandidateCtrTotal += SqlContribution.Amount.Data;
                      }
                   if (strelection.StartsWith("O"))
                      {
                      GeneralCandidateCtrTotal += SqlContribution.Amount.Data;
                      }
                   decCycleTotalContribCAN += SqlContribution.Amount.Data;
                   if (SqlContribution.ContributionDate.Data.Date >= dtBeginPeriod)
                      {
                      decPeriodTotalContribCAN += SqlContribution.Amount.Data;
                      }
                   }
                else
                   {
                   strError = "Voter " + SqlContribution.sqlvoter.FirstName.Text + " " + SqlContribution.sqlvoter.LastName.Text + " is not the candidate\n" +
                                "in the committee record, or the contributor type is wrong.  This contribution will be treated as one coming from an individual who is NOT the candidate.";
                   
                   FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "FM3", strError);
                   GetItemized();
                   }
                break;
             case 3:
             if (SqlContribution.Refunded.Data > 0.00M)
                {
                GetItemized();
                }
             else
                {
                strError = "There is a contribution by a corporation.\n" +
                             "This is not allowed under current federal law.\n" +
                             "Please refund this donation.\n" +
                             "Name of organization is " + SqlContribution.sqlvoter.FirstName.Text + " " + SqlContribution.sqlvoter.LastName.Text;
               
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "FM3", strError, SqlContribution.sqlvoter);

                GetItemized();
                }
             break;
             case 1: // Param
             case 5: // Party
             case 2: // Candidate
                GetItemized();
                break;
             case 4: // PAC (non FEC)
             case 8: // Candidate Committee (PAC)
             case 20:// FEC PAC
                decCycleTotalContribPAC += SqlContribution.Amount.Data;
                if (SqlContribution.ContributionDate.Data.Date >= dtBeginPeriod)
                   {
                   decPeriodTotalContribPAC += SqlContribution.Amount.Data;
                   }
                break;
             case 7: // Party Committee
                decCycleTotalContribPPC += SqlContribution.Amount.Data;
                if (SqlContribution.ContributionDate.Data.Date >= dtBeginPeriod)
                   {
                   decPeriodTotalContribPPC += SqlContribution.Amount.Data;
                   }
                break;
             }
          }
       }


    // ====================================================================================================
    public void GetDebtInvoices()
    // ====================================================================================================
       {
       decimal decRunningTotal;
       // ---- 
       decRunningTotal = 0.00M;

       decPeriodTotalInvDebt = 0.00M;
       decPeriodTotalInvOwed = 0.00M;

       // ---- If there are no rows, then don't do further processing.
       if (SqlInvoice.dtable.Rows.Count == 0)
          {
          return;
          }
 
       FecReport.SetProgress_Current("Debt Totals", SqlInvoice.dtable.Rows.Count);

       for (int i = 0; i < SqlInvoice.dtable.Rows.Count; ++i)
          {
          FecReport.GetProgress_Current();

          SqlInvoice.GetData(i);
 
          if ((SqlInvoice.OriginalAmount.Data == 0.00M) && (SqlInvoice.Paid.Data == true))
             {
             continue;
             }
          // ---- 
          if (SqlInvoice.ReturnedCheck.Data != true)
             {
             decRunningTotal = SqlInvoice.BalanceAtPeriodEnd.Data;

             if (decRunningTotal > 0.00M)
                {
                decPeriodTotalInvDebt += decRunningTotal;
                }
             if (decRunningTotal < 0.00M)
                {
                decPeriodTotalInvOwed -= decRunningTotal;
                }
             }
          }
       }


    // ====================================================================================================
    public void GetDebtLoans()
    // ====================================================================================================
       {
       decimal decRunningTotal;
       // ---- 
       decPeriodTotalLoanDebt = 0.00M;
       decPeriodTotalLoanOwed = 0.00M;

       // ---- If there are no rows, then don't do further processing.
       if (SqlLoan.dtable.Rows.Count == 0)
          {
          return;
          }
 
       FecReport.SetProgress_Current("Loan Debt Totals", SqlLoan.dtable.Rows.Count);

       for (int i = 0; i < SqlLoan.dtable.Rows.Count; ++i)
          {
          FecReport.GetProgress_Current();

          SqlLoan.GetData(i);
 
          if (SqlLoan.FECMemoFlag.Data == true || SqlLoan.Date.Data > dtEndPeriod)
             {
             continue;
             }
          // ---- 
          decRunningTotal = SqlLoan.BalanceAtPeriodEnd.Data;
 
          if (decRunningTotal > 0.00M)
             {
             decPeriodTotalLoanDebt += decRunningTotal;
             }
          if (decRunningTotal < 0.00M)
             {
             decPeriodTotalLoanOwed -= decRunningTotal;
             }
          }
       }


    // ====================================================================================================
    public decimal GetDisbursements(bool boolId)
    // ====================================================================================================
       {
       // ----
       decimal decDisbursements;

       // ----
       decDisbursements = decimal.Zero;

       if (boolId == true)
          {
          decDisbursements += decCycleTotalExpenditures;
          decDisbursements += decCycleTotalTransferOut;
          decDisbursements += decCycleTotalExpLoanPayment;
          decDisbursements += decCycleTotalrefund;
          decDisbursements += decCycleTotalExpendituresOTH;
          return decDisbursements;
          }
       
       // ---- 
       decDisbursements += decPeriodTotalExpenditures;
       decDisbursements += decPeriodTotalTransferOut;
       decDisbursements += decPeriodTotalExpLoanPayment;
       decDisbursements += decPeriodTotalRefund;
       decDisbursements += decPeriodTotalExpendituresOTH;
       return decDisbursements;
       }


    // ====================================================================================================
    public void GetExpCNonMonetary()
    // ====================================================================================================
       {
       decCycleTotalContribNM = 0M;
       decPeriodTotalContribNM = 0.00M;

       intLastVoterID = 0;

       // ---- If there are no rows, then don't do further processing.
       if (SqlContribution_NonMon.dtable.Rows.Count == 0)
          {
          return;
          }
 
       FecReport.SetProgress_Current("Non Monetary Contributions", SqlContribution_NonMon.dtable.Rows.Count);

       for (int i = 0; i < SqlContribution_NonMon.dtable.Rows.Count; ++i)
          {
          FecReport.GetProgress_Current();
          SqlContribution_NonMon.GetData(i);

          if (SqlContribution_NonMon.ExemptLegalServiceFlag.Data == true)
             {
             continue;
             }
          if (SqlContribution_NonMon.sqlelection.IsRecountCycleFund.Data == true)
              {
              decCycleTotalRecountExpense += SqlContribution_NonMon.Amount.Data;
              if (SqlContribution_NonMon.ContributionDate.Data >= dtBeginPeriod)
                 {
                 decPeriodTotalRecountExpense += SqlContribution_NonMon.Amount.Data;
                 }
                continue;
              }
              
          decCycleTotalContribNM += SqlContribution_NonMon.Amount.Data;
          if (SqlContribution_NonMon.ContributionDate.Data >= dtBeginPeriod)
             {
             decPeriodTotalContribNM += SqlContribution_NonMon.Amount.Data;
             }
          }
          // ----
          decCycleTotalExpenditures += decCycleTotalContribNM;
          decPeriodTotalExpenditures += decPeriodTotalContribNM;
       }
    


    // ====================================================================================================
    public void GetExpCRefund()
    // ====================================================================================================
       {
       decCycleTotalrefund = 0.00M;
       decPeriodTotalRefund = 0.00M;

       decCycleTotalrefundPPC = 0.00M;
       decPeriodTotalRefundPPC = 0.00M;

       decCycleTotalrefundPAC = 0.00M;
       decPeriodTotalRefundPAC = 0.00M;

       decCycleTotalrefundCAN = 0.00M;
       decPeriodTotalRefundCAN = 0.00M;

       decCycleTotalrefundIND = 0.00M;
       decPeriodTotalRefundIND = 0.00M;

       // ---- If there are no rows, then don't do further processing.
       if (SqlContributionRefund.dtable.Rows.Count == 0)
          {
          return;
          }
 
       FecReport.SetProgress_Current("Contribution Refunds Total", SqlContributionRefund.dtable.Rows.Count);

       for (int i = 0; i < SqlContributionRefund.dtable.Rows.Count; ++i)
          {
          FecReport.GetProgress_Current();
          // ---- 
          SqlContributionRefund.GetData(i);

          if (SqlContributionRefund.sqlcontribution.sqlelection.IsRecountCycleFund.Data == true)
              {
              decCycleTotalRecountExpense += SqlContributionRefund.Amount.Data;
              if (SqlContributionRefund.Date.Data >= dtBeginPeriod)
                 {
                 decPeriodTotalRecountExpense += SqlContributionRefund.Amount.Data;
                 }
                continue;
              }
              
          decCycleTotalrefund += SqlContributionRefund.Amount.Data;

          switch (SqlContributionRefund.sqlvoter.ContributorTypeId.Data)
             {
             case 6: // candidate
                decCycleTotalrefundIND += SqlContributionRefund.Amount.Data;
                break;
             case 3: // corp
                decCycleTotalrefundIND += SqlContributionRefund.Amount.Data;
                break;
             case 1: // Param
             case 2: // Candidate
             case 5: // Party
                decCycleTotalrefundIND += SqlContributionRefund.Amount.Data;
                break;
             case 4: // PAC
             case 8: // Candidate Committee
                decCycleTotalrefundPAC += SqlContributionRefund.Amount.Data;
                break;
             case 7: // Party Committee
                decCycleTotalrefundPPC += SqlContributionRefund.Amount.Data;
                break;
             }

          if (SqlContributionRefund.Date.Data >= dtBeginPeriod)
             {
             decPeriodTotalRefund += SqlContributionRefund.Amount.Data;

             switch (SqlContributionRefund.sqlvoter.ContributorTypeId.Data)
                {
                case 6: // candidate
                   decPeriodTotalRefundIND += SqlContributionRefund.Amount.Data;
                   break;
                case 3: // corp
                   decPeriodTotalRefundIND += SqlContributionRefund.Amount.Data;
                   break;
                case 1: // Param
                case 2: // Candidate
                case 5: // Party
                decPeriodTotalRefundIND += SqlContributionRefund.Amount.Data;
                   break;
                case 4: // PAC
                case 8: // Candidate Committee
                   decPeriodTotalRefundPAC += SqlContributionRefund.Amount.Data;
                   break;
                case 7: // Party Committee
                   decPeriodTotalRefundPPC += SqlContributionRefund.Amount.Data;
                   break;
                }
             }
          }
       }


    // ====================================================================================================
    public void GetExpenditures()
    // ====================================================================================================
       {
       string strCategory = "";

       // ----      
       decCycleTotalExpenditures = 0.00M;
       decPeriodTotalExpenditures = 0.00M;

       decCycleTotalExpendituresOTH = 0.00M;
       decPeriodTotalExpendituresOTH = 0.00M;

       // ---- If there are no rows, then don't do further processing.
       if (SqlExpenditure.dtable.Rows.Count == 0)
          {
          FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "F3", "No Information for Form FEC 3 Expenditures");
          return;
          }
 
       FecReport.SetProgress_Current("Expenditures Total", SqlExpenditure.dtable.Rows.Count);

       for (int i = 0; i < SqlExpenditure.dtable.Rows.Count; ++i)
          {
          FecReport.GetProgress_Current();
          SqlExpenditure.GetData(i);

          if (SqlExpenditure.CreditCardExpenditure.Data == true)

             {
             continue;
             }
          if (SqlExpenditure.FECMemoFlag.Data == true)
             {
             continue;
             }

          if (SqlExpenditure.sqlexpendituretype.ItemizedTransactionCode.Text == "24I")
             {
             continue;
             }
          if (SqlExpenditure.Description.Text == "Bank Service Charge")
              {
              strCategory = "001";
              }
             else
             {
             // ---- Find the Expenditure's Category Code
             strCategory = SqlExpenditure.sqlexpenditurecategory.ExpenditureCategoryFECCode.Text;
             }
             
             
          if (SqlExpenditure.sqlinvoice.sqlelection.IsRecountCycleFund.Data == true)
              {
              decCycleTotalRecountExpense += SqlExpenditure.Amount.Data;
              if (SqlExpenditure.ExpenditureDate.Data >= dtBeginPeriod)
                 {
                 decPeriodTotalRecountExpense += SqlExpenditure.Amount.Data;
                 }
                continue;
              }
              
          switch (strCategory)
             {
             case "001": // Other
             case "002": 
             case "003": 
             case "004": 
             case "005": 
             case "006": 
             case "007": 
             case "008":
             case "010":
                   decCycleTotalExpenditures += SqlExpenditure.Amount.Data;

                   if (SqlExpenditure.ExpenditureDate.Data >= dtBeginPeriod)
                      {
                      decPeriodTotalExpenditures += SqlExpenditure.Amount.Data;
                      }
                break;

             case "011":
             case "012":
                Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " ");
                Console.WriteLine(ExtCore_Debug.GetSourceLoc() + "decCycleTotalExpendituresOTH before " + decCycleTotalExpendituresOTH.ToString());
                Console.WriteLine(ExtCore_Debug.GetSourceLoc() + "amount being added " + SqlExpenditure.Amount.Data.ToString() + "      payee " + SqlExpenditure.PayeeId.Data.ToString());
                
                decCycleTotalExpendituresOTH += SqlExpenditure.Amount.Data;
                
                Console.WriteLine(ExtCore_Debug.GetSourceLoc() + "decCycleTotalExpendituresOTH after " + decCycleTotalExpendituresOTH.ToString());

                if (SqlExpenditure.ExpenditureDate.Data >= dtBeginPeriod)
                   {
                   decPeriodTotalExpendituresOTH += SqlExpenditure.Amount.Data;
                   }

                break;

             default:
                String strWarning = "When creating Form 3 we found\n" +
                               "the Expediture (" + SqlExpenditure.ExpenditureId.Data + ")\n" +
                               "with the Payee ID (" + SqlExpenditure.PayeeId.Data + ")\n" +
                               "for the Invoice ID (" + SqlExpenditure.InvoiceId.Data + ")\n" +
                               "does not have a correct Category code, \n" +
                               "the Category code currently is (" + strCategory + "), \ncorrect or call Pathway Software Support for Help";

                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "FM3", strWarning);                

                break;
          }
       }
    }


    // ====================================================================================================
    public void GetExpLoanPayments()
    // ====================================================================================================
       {
       decCycleTotalExpLoanPayment = 0.00M;
       decPeriodTotalExpLoanPayment = 0.00M;

       decCycleTotalExpLoanPaymentCAN = 0.00M;
       decPeriodTotalExpLoanPaymentCAN = 0.00M;

       decCycleTotalExpLoanPaymentOTH = 0.00M;
       decPeriodTotalExpLoanPaymentOTH = 0.00M;

       // ---- If there are no rows, then don't do further processing.
       if (SqlLoanPayment.dtable.Rows.Count == 0)
          {
          return;
          }
 
       FecReport.SetProgress_Current("Loan Payments", SqlLoanPayment.dtable.Rows.Count);

       for (int i = 0; i < SqlLoanPayment.dtable.Rows.Count; ++i)
          {
          FecReport.GetProgress_Current();
          // ---- 
          SqlLoanPayment.GetData(i);

          if (SqlLoanPayment.sqlloan.sqlelection.IsRecountCycleFund.Data == true)
             {
              decCycleTotalRecountExpense += SqlLoanPayment.AmountInterest.Data;
              decCycleTotalRecountExpense += SqlLoanPayment.AmountPrincipal.Data;
              if (SqlLoanPayment.Date.Data >= dtBeginPeriod)
                 {
                 decPeriodTotalRecountExpense += SqlLoanPayment.AmountInterest.Data;
                 decPeriodTotalRecountExpense += SqlLoanPayment.AmountPrincipal.Data;
                 }
              continue;
             }
             
          if (SqlLoanPayment.Date.Data >= dtBeginningCycle)
             {
             decCycleTotalExpenditures += SqlLoanPayment.AmountInterest.Data;
             decCycleTotalExpLoanPayment += SqlLoanPayment.AmountPrincipal.Data;

             bool boolFlagGuarantee = false;

             if (SqlLoanPayment.sqlloan.Guarantors.Data == true)
                {
                boolFlagGuarantee = SqlLoanGuarantee.FindifCandidateGuaranteed(SqlLoanPayment.LoanId.Data);
                }

             if (SqlLoanPayment.sqlloan.sqllender.CreditorTypeCode.Text == "CAN")
                {
                decCycleTotalExpLoanPaymentCAN += SqlLoanPayment.AmountPrincipal.Data;
                }
             else
                {
                if (boolFlagGuarantee == true)
                   {
                   decCycleTotalExpLoanPaymentCAN += SqlLoanPayment.AmountPrincipal.Data;
                   }
                else
                   {
                   decCycleTotalExpLoanPaymentOTH += SqlLoanPayment.AmountPrincipal.Data;
                   }
                }

             if (SqlLoanPayment.Date.Data >= dtBeginPeriod)
                {
                decPeriodTotalExpenditures += SqlLoanPayment.AmountInterest.Data;
                decPeriodTotalExpLoanPayment += SqlLoanPayment.AmountPrincipal.Data;

                if (SqlLoanPayment.sqlloan.sqllender.CreditorTypeCode.Text == "CAN")
                   {
                   decPeriodTotalExpLoanPaymentCAN += SqlLoanPayment.AmountPrincipal.Data;
                   }
                else
                   {
                   if (boolFlagGuarantee == true)
                      {
                      decPeriodTotalExpLoanPaymentCAN += SqlLoanPayment.AmountPrincipal.Data;
                      }
                   else
                      {
                      decPeriodTotalExpLoanPaymentOTH += SqlLoanPayment.AmountPrincipal.Data;
                      }
                   }
                }
             }
          }
       }


    // ====================================================================================================
    public void GetExpRefunds()
    // ====================================================================================================
       {
       decCycleTotalExpRefunds = 0.00M;
       decPeriodTotalExpRefunds = 0.00M;

       // ---- If there are no rows, then don't do further processing.
       if (SqlExpenditureRefund.dtable.Rows.Count == 0)
          {
          return;
          }
 
       FecReport.SetProgress_Current("Expenditure Refunds Total", SqlExpenditureRefund.dtable.Rows.Count);

       for (int i = 0; i < SqlExpenditureRefund.dtable.Rows.Count; ++i)
          {
          FecReport.GetProgress_Current();
          // ----
          SqlExpenditureRefund.GetData(i);

          if (SqlExpenditureRefund.CreditCardRefundExpenditure.Data == true)
             {
             continue;
             }

          if (SqlExpenditureRefund.Date.Data < dtBeginningCycle)
             {
             continue;
             }
          // ---- Division & Categorization
          strelection = SqlElection.GetElectionName(SqlExpenditureRefund.sqlinvoice.ElectionId.Data);

          if (strelection.StartsWith("P"))
             {
             decPrimaryReceiptsTotal += SqlExpenditureRefund.Amount.Data;
             }
          if (strelection.StartsWith("C"))
             {
             decPrimaryReceiptsTotal += SqlExpenditureRefund.Amount.Data;
             }
          if (strelection.StartsWith("G"))
             {
             GeneralReceiptsTotal += SqlExpenditureRefund.Amount.Data;
             }
          if (strelection.StartsWith("S"))
             {
             GeneralReceiptsTotal += SqlExpenditureRefund.Amount.Data;
             }
          if (strelection.StartsWith("R"))
             {
             GeneralReceiptsTotal += SqlExpenditureRefund.Amount.Data;
             }
   
          if (strelection.StartsWith("O"))
             {
             GeneralReceiptsTotal += SqlExpenditureRefund.Amount.Data;
             }
          if (SqlExpenditureRefund.sqlinvoice.sqlelection.IsRecountCycleFund.Data == true)
              {
              decCycleTotalRecountExpense += SqlExpenditureRefund.Amount.Data;
              if (SqlExpenditureRefund.Date.Data >= dtBeginPeriod)
                 {
                 decPeriodTotalRecountExpense += SqlExpenditureRefund.Amount.Data;
                 }
                continue;
              }
              
          decCycleTotalExpRefunds += SqlExpenditureRefund.Amount.Data;
          if (SqlExpenditureRefund.Date.Data >= dtBeginPeriod)
             {
             decPeriodTotalExpRefunds += SqlExpenditureRefund.Amount.Data;
             }
          }
       }
 

    // ====================================================================================================
    public override string GetFecText()
    // ====================================================================================================
       {
       StringBuilder stbText = new StringBuilder();

       stbText.Append(FormHeader.GetFecText());
       stbText.Append(GetFecText_F3());
       stbText.Append(FecFormText.GetFecText());
       stbText.Append(FecScheduleA.GetFecText());
       stbText.Append(FecScheduleB.GetFecText());
       stbText.Append(FecScheduleC.GetFecText());
       stbText.Append(FecScheduleC1.GetFecText());
       stbText.Append(FecScheduleC2.GetFecText());
       stbText.Append(FecScheduleD.GetFecText());
       
       return (stbText.ToString());
       }


    // ====================================================================================================
    public string GetFecText_F3()
    // ====================================================================================================
       {
       FecLine fecline = new FecLine(context);
        
       fecline.flgNewFECDelimitor = true;
       
       // ----
       if (SqlForm3.dtable.Rows.Count != 1)
          {
          throw new ExtCore_Exception("sqlform3 datatable is empty");
          }    
       SqlForm3.GetData(0);

       // ----
       fecline.AppendColumn(1, SqlForm3.FormType.Text);
       fecline.AppendColumn(2, SqlForm3.FecCommitteeId.Text);
       fecline.AppendColumn(3, SqlForm3.CommitteeName.Text);
       fecline.AppendColumn(4, SqlForm3.ChangeOfAddress.Data);
       fecline.AppendColumn(5, SqlForm3.Street1.Text);
       fecline.AppendColumn(6, SqlForm3.Street2.Text);
       fecline.AppendColumn(7, SqlForm3.City.Text);
       fecline.AppendColumn(8, SqlForm3.State.Text);
       fecline.AppendColumn(9, SqlForm3.ZipCode.Text);
       fecline.AppendColumn(10, SqlForm3.ElectionState.Text);
       fecline.AppendColumn(11, SqlForm3.ElectionDistrict.Data, true);
       fecline.AppendColumn(12, SqlForm3.ReportCode.Text);
       fecline.AppendColumn(13, SqlForm3.ElectionCode.Text);
       fecline.AppendColumn(14, SqlForm3.ElectionDate.Data);
       fecline.AppendColumn(15, SqlForm3.StateOfElection.Text);
       fecline.AppendColumn(16, SqlForm3.PeriodBeginDate.Data);
       fecline.AppendColumn(17, SqlForm3.PeriodEndDate.Data);
       fecline.AppendColumn(18, SqlForm3.TreasurerLastName.Text);
       fecline.AppendColumn(19, SqlForm3.TreasurerFirstName.Text);
       fecline.AppendColumn(20, SqlForm3.TreasurerMiddleName.Text);
       fecline.AppendColumn(21, SqlForm3.TreasurerPrefix.Text);
       fecline.AppendColumn(22, SqlForm3.TreasurerSuffix.Text);
       fecline.AppendColumn(23, SqlForm3.DateSigned.Data);
       fecline.AppendColumn(24, SqlForm3.Line06a_ColA_Contributions.Data, true);
       fecline.AppendColumn(25, SqlForm3.Line06b_ColA_Refunds.Data, true);
       fecline.AppendColumn(26, SqlForm3.Line06c_ColA_NetContributions.Data, true);
       fecline.AppendColumn(27, SqlForm3.Line07a_ColA_Expenditures.Data, true);
       fecline.AppendColumn(28, SqlForm3.Line07b_ColA_ExpenditureOffsets.Data, true);
       fecline.AppendColumn(29, SqlForm3.Line07c_ColA_NetExpenditures.Data, true);
       fecline.AppendColumn(30, SqlForm3.Line08_EndingCashBalance.Data, true);
       fecline.AppendColumn(31, SqlForm3.Line09_DebtsReceivable.Data, true);
       fecline.AppendColumn(32, SqlForm3.Line10_DebtsPayable.Data, true);
       fecline.AppendColumn(33, SqlForm3.Line11ai_ColA_ItemizedIndividualContributions.Data, true);
       fecline.AppendColumn(34, SqlForm3.Line11aii_ColA_UnitemizedIndividualContributions.Data, true);
       fecline.AppendColumn(35, SqlForm3.Line11aiii_ColA_IndividualContributions.Data, true);
       fecline.AppendColumn(36, SqlForm3.Line11b_ColA_PoliticalPartyContributions.Data, true);
       fecline.AppendColumn(37, SqlForm3.Line11c_ColA_PoliticalCommitteeContributions.Data, true);
       fecline.AppendColumn(38, SqlForm3.Line11d_ColA_CandidateContributions.Data, true);
       fecline.AppendColumn(39, SqlForm3.Line11e_ColA_TotalContributions.Data, true);
       fecline.AppendColumn(40, SqlForm3.Line12_ColA_TransfersIn.Data, true);
       fecline.AppendColumn(41, SqlForm3.Line13a_ColA_LoansMadeOrGuaranteedByCandidate.Data, true);
       fecline.AppendColumn(42, SqlForm3.Line13b_ColA_OtherLoans.Data, true);
       fecline.AppendColumn(43, SqlForm3.Line13c_ColA_TotalLoans.Data, true);
       fecline.AppendColumn(44, SqlForm3.Line14_ColA_ExpenditureOffsets.Data, true);
       fecline.AppendColumn(45, SqlForm3.Line15_ColA_OtherReceipts.Data, true);
       fecline.AppendColumn(46, SqlForm3.Line16_ColA_TotalReceipts.Data, true);
       fecline.AppendColumn(47, SqlForm3.Line17_ColA_Expenditures.Data, true);
       fecline.AppendColumn(48, SqlForm3.Line18_ColA_TransfersOut.Data, true);
       fecline.AppendColumn(49, SqlForm3.Line19a_ColA_LoanPaymentsForLoansMadeOrGuarantedByCandidate.Data, true);
       fecline.AppendColumn(50, SqlForm3.Line19b_ColA_LoanPaymentsForOtherLoans.Data, true);
       fecline.AppendColumn(51, SqlForm3.Line19c_ColA_TotalLoanPayments.Data, true);
       fecline.AppendColumn(52, SqlForm3.Line20a_ColA_RefundsToIndividuals.Data, true);
       fecline.AppendColumn(53, SqlForm3.Line20b_ColA_RefundsToPoliticalParties.Data, true);
       fecline.AppendColumn(54, SqlForm3.Line20c_ColA_RefundsToPoliticalCommittees.Data, true);
       fecline.AppendColumn(55, SqlForm3.Line20d_ColA_TotalRefunds.Data, true);
       fecline.AppendColumn(56, SqlForm3.Line21_ColA_OtherDisbursements.Data, true);
       fecline.AppendColumn(57, SqlForm3.Line22_ColA_TotalDisbursements.Data, true);
       fecline.AppendColumn(58, SqlForm3.Line23_BeginningCashBalance.Data, true);
       fecline.AppendColumn(59, SqlForm3.Line24_Receipts.Data, true);
       fecline.AppendColumn(60, SqlForm3.Line25_SubTotal.Data, true);
       fecline.AppendColumn(61, SqlForm3.Line26_Disbursements.Data, true);
       fecline.AppendColumn(62, SqlForm3.Line27_EndingCashBalance.Data, true);
       fecline.AppendColumn(63, SqlForm3.Line06a_ColB_Contributions.Data, true);
       fecline.AppendColumn(64, SqlForm3.Line06b_ColB_Refunds.Data, true);
       fecline.AppendColumn(65, SqlForm3.Line06c_ColB_NetContributions.Data, true);
       fecline.AppendColumn(66, SqlForm3.Line07a_ColB_Expenditures.Data, true);
       fecline.AppendColumn(67, SqlForm3.Line07b_ColB_ExpenditureOffsets.Data, true);
       fecline.AppendColumn(68, SqlForm3.Line07c_ColB_NetExpenditures.Data, true);
       fecline.AppendColumn(69, SqlForm3.Line11ai_ColB_ItemizedIndividualContributions.Data, true);
       fecline.AppendColumn(70, SqlForm3.Line11aii_ColB_UnitemizedIndividualContributions.Data, true);
       fecline.AppendColumn(71, SqlForm3.Line11aiii_ColB_IndividualContributions.Data, true);
       fecline.AppendColumn(72, SqlForm3.Line11b_ColB_PoliticalPartyContributions.Data, true);
       fecline.AppendColumn(73, SqlForm3.Line11c_ColB_PoliticalCommitteeContributions.Data, true);
       fecline.AppendColumn(74, SqlForm3.Line11d_ColB_CandidateContributions.Data, true);
       fecline.AppendColumn(75, SqlForm3.Line11e_ColB_TotalContributions.Data, true);
       fecline.AppendColumn(76, SqlForm3.Line12_ColB_TransfersIn.Data, true);
       fecline.AppendColumn(77, SqlForm3.Line13a_ColB_LoansMadeOrGuaranteedByCandidate.Data, true);
       fecline.AppendColumn(78, SqlForm3.Line13b_ColB__OtherLoans.Data, true);
       fecline.AppendColumn(79, SqlForm3.Line13c_ColB_TotalLoans.Data, true);
       fecline.AppendColumn(80, SqlForm3.Line14_ColB_ExpenditureOffsets.Data, true);
       fecline.AppendColumn(81, SqlForm3.Line15_ColB_OtherReceipts.Data, true);
       fecline.AppendColumn(82, SqlForm3.Line16_ColB_TotalReceipts.Data, true);
       fecline.AppendColumn(83, SqlForm3.Line17_ColB_Expenditures.Data, true);
       fecline.AppendColumn(84, SqlForm3.Line18_ColB_TransfersOut.Data, true);
       fecline.AppendColumn(85, SqlForm3.Line19a_ColB_LoanPaymentsForLoansMadeOrGuaranteedByCandidate.Data, true);
       fecline.AppendColumn(86, SqlForm3.Line19b_ColB_LoanPaymentsForOtherLoans.Data, true);
       fecline.AppendColumn(87, SqlForm3.Line19c_ColB_TotalLoanPayments.Data, true);
       fecline.AppendColumn(88, SqlForm3.Line20a_ColB_RefundsToIndividuals.Data, true);
       fecline.AppendColumn(89, SqlForm3.Line20b_ColB_RefundsToPoliticalParties.Data, true);
       fecline.AppendColumn(90, SqlForm3.Line20c_ColB_RefundsToPoliticalCommittees.Data, true);
       fecline.AppendColumn(91, SqlForm3.Line20d_ColB_TotalRefunds.Data, true);
       fecline.AppendColumn(92, SqlForm3.Line21_ColB_OtherDisbursements.Data, true);
       fecline.AppendColumn(93, SqlForm3.Line22_ColB_TotalDisbursements.Data, true);

       fecline.Append();
       
       return (fecline.ToString());
       } // end GetFecText_F3 function


    // ====================================================================================================
    public void GetItemized()
    // ====================================================================================================
       {
       decCycleTotalContribIND += SqlContribution.Amount.Data;

       if (decAggregateAmount > SqlDisc.FECContributionItemizedLevel.Data 
           || ExtCore_Decimal.GetAbsolute(context, SqlContribution.Amount.Data) > SqlDisc.FECContributionItemizedLevel.Data 
           || SqlContribution.ForceItemization.Data == true)
          {
          decCycleTotalContribINDi += SqlContribution.Amount.Data;
          
          }
       else
          {
          if (SqlContribution.Amount.Data < 0.00M) // check for pmts made to PAC refund
             {
            
             if (decAggregateAmount + (-SqlContribution.Amount.Data) > SqlDisc.FECContributionItemizedLevel.Data)
                {
                decCycleTotalContribINDi += SqlContribution.Amount.Data;
                }
             else
                {
                decCycleTotalContribINDun += SqlContribution.Amount.Data;
                }
             }
          else
             {
            decCycleTotalContribINDun += SqlContribution.Amount.Data;
             }
          }

       if (SqlContribution.ContributionDate.Data.Date >= dtBeginPeriod)
          {
          decPeriodTotalContribIND += SqlContribution.Amount.Data;
          
          if (decAggregateAmount > SqlDisc.FECContributionItemizedLevel.Data 
              || ExtCore_Decimal.GetAbsolute(context, SqlContribution.Amount.Data) > SqlDisc.FECContributionItemizedLevel.Data 
              || SqlContribution.ForceItemization.Data == true)
                {
                decPeriodTotalContribINDi += SqlContribution.Amount.Data;
                }
          else
             {
             if (SqlContribution.Amount.Data < 0.00M) // check for pmts made to PAC refund
                {
                if (decAggregateAmount + (-SqlContribution.Amount.Data) > SqlDisc.FECContributionItemizedLevel.Data)
                   {
                   decPeriodTotalContribINDi += SqlContribution.Amount.Data;
                   }
                else
                   {
                   decPeriodTotalContribINDun += SqlContribution.Amount.Data;
                   }
                }
             else
                {
                decPeriodTotalContribINDun += SqlContribution.Amount.Data;
                }
             }
          }
       }


    // ====================================================================================================
    public void GetLoans()
    // ====================================================================================================
       {
       decCycleTotalRLoans = 0.00M;
       decPeriodTotalRLoans = 0.00M;
       decCycleTotalRLoansCAN = 0.00M;
       decPeriodTotalRLoansCAN = 0.00M;
       decCycleTotalRLoansOTH = 0.00M;
       decPeriodTotalRLoansOTH = 0.00M;
       strelection = "";

       if (SqlLoan.dtable.Rows.Count == 0)
          {
          return;
          }
 
       FecReport.SetProgress_Current("Loan Total", SqlLoan.dtable.Rows.Count);

       for (int i = 0; i < SqlLoan.dtable.Rows.Count; ++i)
          {
          FecReport.GetProgress_Current();
          // ----
          SqlLoan.GetData(i);

          if (SqlLoan.FECMemoFlag.Data == true)
             {
             continue;
             }

          strelection = SqlElection.GetElectionName(SqlLoan.ElectionId.Data);

          if (SqlLoan.Date.Data >= dtBeginningCycle.Date)
             {
             if (SqlLoan.Date.Data < dtEndPeriod.Date)
                {
                decCycleTotalRLoans += SqlLoan.Amount.Data;

                bool boolFlagGuarantee = false;

                if (SqlLoan.Guarantors.Data == true)
                   {
                   boolFlagGuarantee = SqlLoanGuarantee.FindifCandidateGuaranteed(SqlLoan.LoanId.Data);
                   }

                if (SqlLoan.sqllender.CreditorTypeCode.Text == "CAN")
                   {
                   if (strelection.StartsWith("P"))
                      {
                      decPrimaryCandidateCtrTotal += SqlLoan.Amount.Data;
                      decPrimaryReceiptsTotal += SqlLoan.Amount.Data;
                      }
                   if (strelection.StartsWith("C"))
                      {
                      decPrimaryCandidateCtrTotal += SqlLoan.Amount.Data;
                      decPrimaryReceiptsTotal += SqlLoan.Amount.Data;
                      }
                   if (strelection.StartsWith("G"))
                      {
                      GeneralCandidateCtrTotal += SqlLoan.Amount.Data;
                      GeneralReceiptsTotal += SqlLoan.Amount.Data;
                      }
                   if (strelection.StartsWith("S"))
                      {
                      GeneralCandidateCtrTotal += SqlLoan.Amount.Data;
                      GeneralReceiptsTotal += SqlLoan.Amount.Data;
                      }
                   if (strelection.StartsWith("R"))
                      {
                      GeneralCandidateCtrTotal += SqlLoan.Amount.Data;
                      GeneralReceiptsTotal += SqlLoan.Amount.Data;
                      }
                   if (strelection.StartsWith("O"))
                      {
                      GeneralCandidateCtrTotal += SqlLoan.Amount.Data;
                      GeneralReceiptsTotal += SqlLoan.Amount.Data;
                      }
                   decCycleTotalRLoansCAN += SqlLoan.Amount.Data;
                   }
                else
                   {
                   if (strelection.StartsWith("P"))
                      {
                      decPrimaryReceiptsTotal += SqlLoan.Amount.Data;
                      }
                   if (strelection.StartsWith("C"))
                      {
                      decPrimaryReceiptsTotal += SqlLoan.Amount.Data;
                      }
                   if (strelection.StartsWith("G"))
                      {
                      GeneralReceiptsTotal += SqlLoan.Amount.Data;
                      }
                   if (strelection.StartsWith("S"))
                      {
                      GeneralReceiptsTotal += SqlLoan.Amount.Data;
                      }
                   if (strelection.StartsWith("R"))
                      {
                      GeneralReceiptsTotal += SqlLoan.Amount.Data;
                      }
                   if (strelection.StartsWith("O"))
                      {
                      GeneralReceiptsTotal += SqlLoan.Amount.Data;
                      }
                   if (boolFlagGuarantee == true)
                      {
                      decCycleTotalRLoansCAN += SqlLoan.Amount.Data;
                      }
                   else
                      {
                      decCycleTotalRLoansOTH += SqlLoan.Amount.Data;
                      }
                   }

                if (SqlLoan.Date.Data >= dtBeginPeriod)
                   {
                   decPeriodTotalRLoans += SqlLoan.Amount.Data;

                   if (SqlLoan.sqllender.CreditorTypeCode.Text == "CAN")
                       {
                       decPeriodTotalRLoansCAN += SqlLoan.Amount.Data;
                       }
                   else
                       {
                       if (boolFlagGuarantee == true)
                          {
                          decPeriodTotalRLoansCAN += SqlLoan.Amount.Data;
                          }
                       else
                          {
                          decPeriodTotalRLoansOTH += SqlLoan.Amount.Data;
                          }
                       }
                   }
                }
             }
          }
       }
       

    // ====================================================================================================
    public void GetOther()
    // ====================================================================================================
       {
       decCycleTotalROther = decCycleTotalRecountReceipts;
       decPeriodTotalROther = decPeriodTotalRecountReceipts;
       decCycleTotalRRefundsRebates = 0M;
       decPeriodTotalRRefundsRebates = 0.00M;
       // ----
       FecReport.SetProgress_Current("Receipts Total", SqlReceipt.dtable.Rows.Count);

       for (int i = 0; i < SqlReceipt.dtable.Rows.Count; ++i)
          {
          FecReport.GetProgress_Current();
          // ----
          SqlReceipt.GetData(i);
          
          strelection = SqlElection.GetElectionName(SqlReceipt.ElectionId.Data);

          if (strelection.StartsWith("P"))
             {
             decPrimaryReceiptsTotal += SqlReceipt.Amount.Data;
             }
          if (strelection.StartsWith("C"))
             {
             decPrimaryReceiptsTotal += SqlReceipt.Amount.Data;
             }
          if (strelection.StartsWith("G"))
             {
             GeneralReceiptsTotal += SqlReceipt.Amount.Data;
             }
          if (strelection.StartsWith("S"))
             {
             GeneralReceiptsTotal += SqlReceipt.Amount.Data;
             }
          if (strelection.StartsWith("R"))
             {
             GeneralReceiptsTotal += SqlReceipt.Amount.Data;
             }
          if (strelection.StartsWith("O"))
             {
             GeneralReceiptsTotal += SqlReceipt.Amount.Data;
             }
          if (SqlReceipt.ReceiptTypeId.Data == 4)
             {
             ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " = amount = " + SqlReceipt.Amount.Data.ToString());
             decCycleTotalRRefundsRebates +=  SqlReceipt.Amount.Data;
             if (SqlReceipt.Date.Data >= dtBeginPeriod)
                {
                decPeriodTotalRRefundsRebates += SqlReceipt.Amount.Data;
                }
             }
          else // any other receipt adds to Other Receipts
             {
             decCycleTotalROther += SqlReceipt.Amount.Data;
             if (SqlReceipt.Date.Data >= dtBeginPeriod)
                {
                decPeriodTotalROther += SqlReceipt.Amount.Data;
                }
             }

          }

       }


    // ====================================================================================================
    public decimal GetRecieptTotal(bool boolId)
    // ====================================================================================================
       {
       // ----
       decimal decReceipts;

       // ----
       decReceipts = decimal.Zero;

       if (boolId == true)
          {
          decReceipts += decCycleTotalContrib;
          decReceipts += decCycleTotalTransferIn;
          decReceipts += decCycleTotalRLoans;
          decReceipts += decCycleTotalExpRefunds;
          decReceipts += decCycleTotalROther;
          decReceipts += decCycleTotalRRefundsRebates;
        
          return decReceipts;
          }
       
       decReceipts += decPeriodTotalContrib;
       decReceipts += decPeriodTotalTransferIn;
       decReceipts += decPeriodTotalRLoans;
       decReceipts += decPeriodTotalExpRefunds;
       decReceipts += decPeriodTotalROther;
       decReceipts += decPeriodTotalRRefundsRebates;
       
       return decReceipts;
       }


    // ====================================================================================================
    public void GetTransfersIn()
    // ====================================================================================================
       {
       decCycleTotalTransferIn = 0.00M;
       decPeriodTotalTransferIn = 0.00M;

       strelection = "";

       // ---- If there are no rows, then don't do further processing.
       if (SqlTransferIn.dtable.Rows.Count == 0)
          {
          return;
          }
 
       FecReport.SetProgress_Current("Transfers In", SqlTransferIn.dtable.Rows.Count);

       for (int i = 0; i < SqlTransferIn.dtable.Rows.Count; ++i)
          {
          FecReport.GetProgress_Current();
          // ----
          SqlTransferIn.GetData(i); 

          // ---- Calculate Allocations to Form 3 Category Details
          strelection = SqlElection.GetElectionName(SqlTransferIn.ElectionId.Data);

          if (strelection.StartsWith("P"))
             {
             decPrimaryReceiptsTotal += SqlTransferIn.Amount.Data;
             }
          if (strelection.StartsWith("C"))
             {
             decPrimaryReceiptsTotal += SqlTransferIn.Amount.Data;
             }
          if (strelection.StartsWith("G"))
             {
             GeneralReceiptsTotal += SqlTransferIn.Amount.Data;
             }
          if (strelection.StartsWith("S"))
             {
             GeneralReceiptsTotal += SqlTransferIn.Amount.Data;
             }
          if (strelection.StartsWith("R"))
             {
             GeneralReceiptsTotal += SqlTransferIn.Amount.Data;
             }
          if (strelection.StartsWith("O"))
             {
             GeneralReceiptsTotal += SqlTransferIn.Amount.Data;
             }
          decCycleTotalTransferIn += SqlTransferIn.Amount.Data;

          if (SqlTransferIn.TransferDate.Data >= dtBeginPeriod)
             {
             decPeriodTotalTransferIn += SqlTransferIn.Amount.Data;
             }
          }
       }


    // ====================================================================================================
    public void GetTransfersOut()
    // ====================================================================================================
       {
       decCycleTotalTransferOut = 0.00M;
       decPeriodTotalTransferOut = 0.00M;

       if (SqlTransferOut.dtable.Rows.Count == 0)
          {
          return;
          }
 
       FecReport.SetProgress_Current("Transfer Out Total", SqlTransferOut.dtable.Rows.Count);

       for (int i = 0; i < SqlTransferOut.dtable.Rows.Count; ++i)
          {
          FecReport.GetProgress_Current();
          
          SqlTransferOut.GetData(i);
          
          decCycleTotalTransferOut += SqlTransferOut.Amount.Data;
          
          if (SqlTransferOut.Date.Data >= dtBeginPeriod)
             {
             decPeriodTotalTransferOut += SqlTransferOut.Amount.Data;
             }
          }
       }

    }
   }
