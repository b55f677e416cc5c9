using System;
using System.Data;
using TrlCore;
using ExtCore;

namespace FecDisclosure
{
  public class FecScheduleB_F3 : FecScheduleB_Base
  {
    private ExtCore_ArrayList CreditCardInvoices{get;set;}
    private bool boolConNonMon{get;set;}
    private bool flgIsRecountFunds{get;set;}
    private decimal AggregateAmount{get;set;}
    private decimal ExpenditureAmount{get;set;}
    private int ElectionID{get;set;}
    private int intCCCandidateXID{get;set;}
    private int lastPayeeId{get;set;}
    private int LastVoterID{get;set;}
    private string BackRefSchedName{get;set;}
    private string BackRefTranID{get;set;}
    private string CategoryCode{get;set;}
    private string EntityType{get;set;}
    private string ExpenditureDate{get;set;}
    private string ExpType{get;set;}
    private string FecCandidateDistrict{get;set;}
    private string FecCandidateFirstName{get;set;}
    private string FecCandidateID{get;set;}
    private string FecCandidateLastName{get;set;}
    private string FecCandidateMiddleName{get;set;}
    private string FecCandidateName{get;set;}
    private string FecCandidateOffice{get;set;}
    private string FecCandidateState{get;set;}
    private string FecCandidateSuffixName{get;set;}
    private string FecCandidateTitleName{get;set;}
    private string FecCommitteeID{get;set;}
    private string formType{get;set;} = "";
    private string strCCNameCompany{get;set;}
    private string strCCNameFirst{get;set;}
    private string strCCNameLast{get;set;}
    private string strCCNameMiddle{get;set;}
    private string strCCNamePrefix{get;set;}
    private string strCCNameSuffix{get;set;}
    private string strCity{get;set;}
    private string strElectionOtherDescription{get;set;}
    private string strfilerID{get;set;}
    private string strExpCatDescription{get;set;}
    private string strMemo{get;set;}
    private string strMemoCode{get;set;}
    private string strName{get;set;}
    private string strNameCompany{get;set;}
    private string strNameFirst{get;set;}
    private string strNameLast{get;set;}
    private string strNameMiddle{get;set;}
    private string strNamePrefix{get;set;}
    private string strNameSuffix{get;set;}
    private string strState{get;set;}
    private string strStreet1{get;set;}
    private string strStreet2{get;set;}
    private string strTransDescription{get;set;}
    private string TranCode{get;set;}
    private string TranID{get;set;}
    private string zipcode{get;set;}
    public TrlCore_SqlTable_Expenditure sqlCCexpenditure{get;set;}

    public FecScheduleB_F3(TrlCore_Context context,FecForm3 fecform3):
      base(context,fecform3)
    {
      CreditCardInvoices = new ExtCore_ArrayList(context);
      context.global.GetLogonCommittee();
    }
    public FecScheduleB_F3(TrlCore_Context context,FecForm3S_F3 fecform3s):
      base(context,fecform3s)
    {
      CreditCardInvoices = new ExtCore_ArrayList(context);
      context.global.GetLogonCommittee();
    }

    /// <summary>
    /// Generates records for Schedule B - Itemized Transactions
    /// </summary>
    public override void Generate()
    {
      PrepareTable();

      EntityType = "";
      BackRefTranID = "";
      BackRefSchedName = "";

      //+- LOAN REPAYMENTS - SB17 ------------------------------------------------------------------
      Get_LoanRepayments();

      //+- OPERATING EXPENDITURES - SB17 ----------------------------------------------------------
      boolConNonMon = false;
      Get_OperatingExpenditures();

      //+- REFUNDS OF CONTRIBUTIONS - SB20 --------------------------------------------------------
      Get_RefundsOfContributions();

      //+- NON-MONETARY (IN-KIND) CONTRIBUTIONS - Sched SB17 --------------------------------------
      boolConNonMon = true;
      Get_Contribution_NonMonetary();

      //+- TRANSFERS (OUT) FROM AFFLIATED COMMITTEE -----------------------------------------------
      Get_TransfersOut_Refunds();

      //+- TRANSFERS TO OTHER AUTH CMTS - SB18 -------------------------------------------------
      Get_TransfersToOtherCommittees();

      //+- SET SB_KEY for all records going out --------------------------------------------------
      for(int z=0;z<SqlScheduleB.dtable.Rows.Count;z++)
      {
        DataRow drow=SqlScheduleB.dtable.Rows[z];
        SqlScheduleB.SB_Identity.SetData(drow,0-(z+1));
      }
    }
    public void GenerateSwitch()
    {
      switch(formType)
      {
      case "SB17":
        if(boolConNonMon==true)
          GenerateContribution_NonMonetary();
        else
          GenerateAllOthers();
        break;
      case "SB20a":
      case "SB20b":
      case "SB20c":
        GenerateAllOthers();
        break;
      case "CREDIT":
        GenerateCredit();
        break;
      default:
        GenerateAllOthers();
        break;
      }
    }
    public void GenerateAllOthers()
    {
      SqlScheduleB.Include.Data=true;

      switch(this.CategoryCode)
      {
      case "011":
      case "012":
        this.formType="SB21";
        TranID="SB21-EX"+this.SqlExpenditure.ExpenditureId.Data.ToString();
        break;
      }

      if(flgIsRecountFunds)
        this.formType="SB21";

      SqlScheduleB.FormType.Text=formType;
      SqlScheduleB.FecCommitteeId.Text=context.global.sqlcommitteeMaster.FECNumber.Text;
      if(SqlScheduleB.FecCommitteeId.Text=="")
        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(),this.formType,"Missing Required Filer Committee Id Number.",context.global.sqlcommitteeMaster);

      SqlScheduleB.EntityType.Text=EntityType;
      if(strStreet1.Length>33) strStreet1=strStreet1.Substring(0,33);
      SqlScheduleB.PayeeStreet.Text=strStreet1;
      if(strStreet2.Length>33) strStreet2=strStreet2.Substring(0,33);
      SqlScheduleB.PayeeStreet2.Text=strStreet2;
      SqlScheduleB.PayeeCity.Assign_Truncate(strCity);
      if(strState.Length>2)
        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(),this.formType,"Warning, Contributors address field [state] is required to be abbreviated before it can reported. (+strState+)");
      else
        SqlScheduleB.PayeeState.Text=strState;
      SqlScheduleB.PayeeZipCode.Text=zipcode;
      SqlScheduleB.ExpenditurePurpose.Assign_Truncate(strTransDescription);
      {
        bool chkSuppressElection=SqlDisc.SuppressElection.Data;
        if(chkSuppressElection==true)
          if(this.formType=="SB20a" || this.formType=="SB20b" || this.formType=="SB20c")
            chkSuppressElection=false;
        if(chkSuppressElection==false)
        {
          string strTemp=this.SqlElection.GetElectionCode(this.ElectionID);
          SqlScheduleB.ElectionCode.Text=strTemp;
          if(strTemp.StartsWith("O") || strTemp.StartsWith("R") || strTemp.StartsWith("S") || strTemp.StartsWith("C"))
            SqlScheduleB.ElectionOtherDescription.Assign_Truncate(TrlCore_SqlTable_Election.GetElectionNameStatic(this.context,this.ElectionID));
        }
      }
      if(ExpenditureDate.Length>0)
        SqlScheduleB.ExpenditureDate.Data=int.Parse(ExpenditureDate);
      SqlScheduleB.ExpenditureAmount.Data=ExpenditureAmount;
      {
        switch(ExpType)
        {
        case "24Z":
        case "24F":
        case "24N":
        case "24K":
          SqlScheduleB.BeneficiaryCommitteeFecId.Text=FecCommitteeID;
          SqlScheduleB.BeneficiaryCommitteeName.Assign_Truncate(strNameCompany);
          SqlScheduleB.BeneficiaryCandidateFecId.Text=FecCandidateID;
          SqlScheduleB.BeneficiaryCandidateLastName.Assign_Truncate(FecCandidateLastName);
          SqlScheduleB.BeneficiaryCandidateFirstName.Assign_Truncate(FecCandidateFirstName);
          SqlScheduleB.BeneficiaryCandidateMiddleName.Assign_Truncate(FecCandidateMiddleName);
          SqlScheduleB.BeneficiaryCandidatePrefix.Assign_Truncate(FecCandidateTitleName);
          SqlScheduleB.BeneficiaryCandidateSuffix.Assign_Truncate(FecCandidateSuffixName);
          SqlScheduleB.BeneficiaryCandidateOffice.Text=FecCandidateOffice;
          SqlScheduleB.BeneficiaryCandidateState.Text=FecCandidateState;
          break;
        default:
          SqlScheduleB.BeneficiaryCommitteeFecId.Text=strfilerID??"";
          SqlScheduleB.BeneficiaryCommitteeName.Text="";
          SqlScheduleB.BeneficiaryCandidateFecId.Text="";
          SqlScheduleB.BeneficiaryCandidateLastName.Text="";
          SqlScheduleB.BeneficiaryCandidateFirstName.Text="";
          SqlScheduleB.BeneficiaryCandidateMiddleName.Text="";
          SqlScheduleB.BeneficiaryCandidatePrefix.Text="";
          SqlScheduleB.BeneficiaryCandidateSuffix.Text="";
          SqlScheduleB.BeneficiaryCandidateOffice.Text="";
          SqlScheduleB.BeneficiaryCandidateState.Text="";
          break;
        }
      }

      if(SqlExpenditure.sqlinvoice.CandidateXId.Data>0 || EntityType=="CAN")
      {
        SqlScheduleB.BeneficiaryCommitteeFecId.Text=FecCommitteeID;
        SqlScheduleB.BeneficiaryCommitteeName.Assign_Truncate(strNameCompany);
        SqlScheduleB.BeneficiaryCandidateFecId.Text=FecCandidateID;
        if(string.IsNullOrEmpty(FecCandidateFirstName))
          FecReport.AddWarning(
              ExtCore_Debug.GetSourceLoc(),
              this.formType,
              "Missing Fec Candidate First Name [Invoice:"+SqlExpenditure.sqlinvoice.InvoiceId.Data.ToString()+"]",
              SqlExpenditure.sqlpayeeMemo);
        if(string.IsNullOrEmpty(FecCandidateLastName))
          FecReport.AddWarning(
              ExtCore_Debug.GetSourceLoc(),
              this.formType,
              "Missing Fec Candidate Last Name [Invoice:"+SqlExpenditure.sqlinvoice.InvoiceId.Data.ToString()+"]",
              SqlExpenditure.sqlpayeeMemo);
        SqlScheduleB.BeneficiaryCandidateLastName.Assign_Truncate(FecCandidateLastName);
        SqlScheduleB.BeneficiaryCandidateFirstName.Assign_Truncate(FecCandidateFirstName);
        SqlScheduleB.BeneficiaryCandidateMiddleName.Assign_Truncate(FecCandidateMiddleName);
        SqlScheduleB.BeneficiaryCandidatePrefix.Assign_Truncate(FecCandidateTitleName);
        SqlScheduleB.BeneficiaryCandidateSuffix.Assign_Truncate(FecCandidateSuffixName);
        SqlScheduleB.BeneficiaryCandidateOffice.Text=FecCandidateOffice;
        SqlScheduleB.BeneficiaryCandidateState.Text=FecCandidateState;
      }

      if(FecCandidateDistrict.Length>0)
        SqlScheduleB.BeneficiaryCandidateDistrict.Data=int.Parse(FecCandidateDistrict);
      SqlScheduleB.ConduitName.Text="";
      SqlScheduleB.ConduitStreet.Text="";
      SqlScheduleB.ConduitStreet2.Text="";
      SqlScheduleB.ConduitCity.Text="";
      SqlScheduleB.ConduitState.Text="";
      SqlScheduleB.ConduitZipCode.Text="";
      SqlScheduleB.MemoCode.Text=strMemoCode;
      SqlScheduleB.MemoText.Assign_Truncate(strMemo.Trim());
      SqlScheduleB.TranId.Text=TranID;
      SqlScheduleB.BackRefTranId.Text=BackRefTranID;
      SqlScheduleB.BackRefScheduleName.Text=BackRefSchedName;
      SqlScheduleB.ReferenceToSIorSLSystemCode.Text="";
      SqlScheduleB.CategoryCode.Text=CategoryCode;
      SqlScheduleB.PayeeCompanyName.Assign_Truncate(strNameCompany);
      SqlScheduleB.PayeeLastName.Assign_Truncate(strNameLast);
      SqlScheduleB.PayeeFirstName.Assign_Truncate(strNameFirst);
      SqlScheduleB.PayeeMiddleName.Assign_Truncate(strNameMiddle);
      SqlScheduleB.PayeePrefix.Assign_Truncate(strNamePrefix);
      SqlScheduleB.PayeeSuffix.Assign_Truncate(strNameSuffix);
    }
    public void GenerateContribution_EarMarked()
    {
      if(flgIsRecountFunds)
        this.formType="SB21";
      SqlScheduleB.FormType.Text=formType;
      SqlScheduleB.FecCommitteeId.Text=context.global.sqlcommitteeMaster.FECNumber.Text;
      if(SqlScheduleB.FecCommitteeId.Text=="")
        FecReport.AddWarning(
            ExtCore_Debug.GetSourceLoc(),
            this.formType,
            "Missing Required Filer Committee Id Number.",
            context.global.sqlcommitteeMaster);

      SqlScheduleB.EntityType.Text=EntityType;
      SqlScheduleB.PayeeStreet.Assign_Truncate(SqlContribution.sqlvoter.sqladdressHome.Street.Text);
      SqlScheduleB.PayeeStreet2.Assign_Truncate(SqlContribution.sqlvoter.sqladdressHome.Street2.Text);
      strCity=SqlContribution.sqlvoter.sqladdressHome.City.Text;
      SqlScheduleB.PayeeCity.Assign_Truncate(strCity);
      if(SqlContribution.sqlvoter.sqladdressHome.State.Text.Length>2)
        FecReport.AddWarning(
            ExtCore_Debug.GetSourceLoc(),
            this.formType,
            "Warning, Contributors address field [state] is required to be abbreviated before it can reported. (+strState+)",
            SqlContribution.sqlvoter);
      else
        SqlScheduleB.PayeeState.Text=SqlContribution.sqlvoter.sqladdressHome.State.Text;
      if(SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text.Length>5)
        zipcode=SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text.Substring(0,5);
      else
        zipcode=SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text;
      SqlScheduleB.PayeeZipCode.Text=zipcode;
      SqlScheduleB.ExpenditurePurpose.Assign_Truncate(strTransDescription);
      if(SqlDisc.SuppressElection.Data==false)
      {
        SqlScheduleB.ElectionCode.Text=SqlElection.GetElectionCode(SqlContribution.ElectionId.Data);
        if(SqlScheduleB.ElectionOtherDescription.Assign_Truncate(strElectionOtherDescription))
        {
          FecReport.AddWarning(
              ExtCore_Debug.GetSourceLoc(),
              this.formType,
              "Warning, Election Type of Other has too long of a name - ("+strElectionOtherDescription+") - limited to 20 characters. Report shows ("+strElectionOtherDescription.Substring(0,20)+").");
        }
      }
      ExpenditureDate=SqlContribution.ContributionDate.Data.ToString("yyyyMMdd");
      if(ExpenditureDate.Length>0)
        SqlScheduleB.ExpenditureDate.Data=int.Parse(ExpenditureDate);
      SqlScheduleB.ExpenditureAmount.Data=SqlContribution.Amount.Data;
      SqlScheduleB.BeneficiaryCommitteeFecId.Text=FecCommitteeID;
      SqlScheduleB.BeneficiaryCommitteeName.Assign_Truncate(strNameCompany);
      SqlScheduleB.BeneficiaryCandidateFecId.Text=FecCandidateID;
      SqlScheduleB.BeneficiaryCandidateLastName.Assign_Truncate(FecCandidateLastName);
      SqlScheduleB.BeneficiaryCandidateFirstName.Assign_Truncate(FecCandidateFirstName);
      SqlScheduleB.BeneficiaryCandidateMiddleName.Assign_Truncate(FecCandidateMiddleName);
      SqlScheduleB.BeneficiaryCandidatePrefix.Assign_Truncate(FecCandidateTitleName);
      SqlScheduleB.BeneficiaryCandidateSuffix.Assign_Truncate(FecCandidateSuffixName);
      SqlScheduleB.BeneficiaryCandidateOffice.Text=FecCandidateOffice;
      SqlScheduleB.BeneficiaryCandidateState.Text=FecCandidateState;
      if(FecCandidateDistrict.Length>0)
        SqlScheduleB.BeneficiaryCandidateDistrict.Data=int.Parse(FecCandidateDistrict);
      SqlScheduleB.ConduitName.Text="";
      SqlScheduleB.ConduitStreet.Text="";
      SqlScheduleB.ConduitStreet2.Text="";
      SqlScheduleB.ConduitCity.Text="";
      SqlScheduleB.ConduitState.Text="";
      SqlScheduleB.ConduitZipCode.Text="";
      if(SqlContribution.EarmarkGoingOutPassThroughFlag.Data==true)
        SqlScheduleB.MemoCode.Text="X";
      else
        SqlScheduleB.MemoCode.Text="";
      SqlScheduleB.MemoText.Assign_Truncate("Earmarked by "+strName+" and passed on by contributor's original check.");
      SqlScheduleB.MemoText.Text=SqlScheduleB.MemoText.Text.Trim();
      SqlScheduleB.TranId.Text=TranID;
      SqlScheduleB.ReferenceToSIorSLSystemCode.Text="";
      SqlScheduleB.CategoryCode.Text=CategoryCode;
      SqlScheduleB.PayeeCompanyName.Assign_Truncate(strNameCompany);
      SqlScheduleB.PayeeLastName.Assign_Truncate(strNameLast);
      SqlScheduleB.PayeeFirstName.Assign_Truncate(strNameFirst);
      SqlScheduleB.PayeeMiddleName.Assign_Truncate(strNameMiddle);
      SqlScheduleB.PayeePrefix.Assign_Truncate(strNamePrefix);
      SqlScheduleB.PayeeSuffix.Assign_Truncate(strNameSuffix);
    }
    public void GenerateContribution_NonMonetary()
    {
      if(flgIsRecountFunds)
        this.formType="SB21";

      SqlScheduleB.Include.Data=true;
      SqlScheduleB.FormType.Text=formType;
      SqlScheduleB.FecCommitteeId.Text=context.global.sqlcommitteeMaster.FECNumber.Text;
      if(SqlScheduleB.FecCommitteeId.Text=="")
        FecReport.AddWarning(
            ExtCore_Debug.GetSourceLoc(),
            this.formType,
            "Missing Required Filer Committee Id Number.",
            context.global.sqlcommitteeMaster);

      SqlScheduleB.EntityType.Text=EntityType;
      if(SqlScheduleB.PayeeStreet.MaxLength<SqlContribution.sqlvoter.sqladdressHome.Street.Text.Length)
      {
        FecReport.AddWarning(
            ExtCore_Debug.GetSourceLoc(),
            this.formType,
            "Notice: Contributors address field [street] has been truncated.",
            SqlContribution.sqlvoter);
      }
      SqlScheduleB.PayeeStreet.Assign_Truncate(SqlContribution.sqlvoter.sqladdressHome.Street.Text);
      SqlScheduleB.PayeeStreet2.Assign_Truncate(SqlContribution.sqlvoter.sqladdressHome.Street2.Text);
      strCity=SqlContribution.sqlvoter.sqladdressHome.City.Text;
      SqlScheduleB.PayeeCity.Assign_Truncate(strCity);
      if(SqlContribution.sqlvoter.sqladdressHome.State.Text.Length>2)
        FecReport.AddWarning(
            ExtCore_Debug.GetSourceLoc(),
            this.formType,
            "Warning, Contributors address field [state] is required to be abbreviated before it can reported. (+strState+)",
            SqlContribution.sqlvoter);
      else
        SqlScheduleB.PayeeState.Text=SqlContribution.sqlvoter.sqladdressHome.State.Text;
      if(SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text.Length>5)
        zipcode=SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text.Substring(0,5);
      else
        zipcode=SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text;

      SqlScheduleB.PayeeZipCode.Text=zipcode;
      SqlScheduleB.ExpenditurePurpose.Assign_Truncate(strTransDescription+" "+SqlContribution.NonMonetaryDescription.Text);

      if(SqlDisc.SuppressElection.Data==false)
      {
        SqlScheduleB.ElectionCode.Text=this.SqlElection.GetElectionCode(SqlContribution.ElectionId.Data);
        if(SqlScheduleB.ElectionOtherDescription.Assign_Truncate(strElectionOtherDescription))
        {
          FecReport.AddWarning(
              ExtCore_Debug.GetSourceLoc(),
              this.formType,
              "Warning, Election Type of Other has too long of a name - ("+strElectionOtherDescription+") - limited to 20 characters. Report shows ("+strElectionOtherDescription.Substring(0,20)+").");
        }
      }

      ExpenditureDate=SqlContribution.ContributionDate.Data.ToString("yyyyMMdd");
      if(ExpenditureDate.Length>0)
        SqlScheduleB.ExpenditureDate.Data=int.Parse(ExpenditureDate);
      SqlScheduleB.ExpenditureAmount.Data=SqlContribution.Amount.Data;

      switch(ExpType)
      {
      case "24Z":
      case "24F":
      case "24N":
      case "24K":
        SqlScheduleB.BeneficiaryCommitteeFecId.Text=FecCommitteeID;
        SqlScheduleB.BeneficiaryCommitteeName.Assign_Truncate(strNameCompany);
        SqlScheduleB.BeneficiaryCandidateFecId.Text=FecCandidateID;
        SqlScheduleB.BeneficiaryCandidateLastName.Assign_Truncate(FecCandidateLastName);
        SqlScheduleB.BeneficiaryCandidateFirstName.Assign_Truncate(FecCandidateFirstName);
        SqlScheduleB.BeneficiaryCandidateMiddleName.Assign_Truncate(FecCandidateMiddleName);
        SqlScheduleB.BeneficiaryCandidatePrefix.Assign_Truncate(FecCandidateTitleName);
        SqlScheduleB.BeneficiaryCandidateSuffix.Assign_Truncate(FecCandidateSuffixName);
        SqlScheduleB.BeneficiaryCandidateOffice.Text=FecCandidateOffice;
        SqlScheduleB.BeneficiaryCandidateState.Text=FecCandidateState;
        break;
      default:
        SqlScheduleB.BeneficiaryCommitteeFecId.Text="";
        SqlScheduleB.BeneficiaryCommitteeName.Text="";
        SqlScheduleB.BeneficiaryCandidateFecId.Text="";
        SqlScheduleB.BeneficiaryCandidateLastName.Text="";
        SqlScheduleB.BeneficiaryCandidateFirstName.Text="";
        SqlScheduleB.BeneficiaryCandidateMiddleName.Text="";
        SqlScheduleB.BeneficiaryCandidatePrefix.Text="";
        SqlScheduleB.BeneficiaryCandidateSuffix.Text="";
        SqlScheduleB.BeneficiaryCandidateOffice.Text="";
        SqlScheduleB.BeneficiaryCandidateState.Text="";
        break;
      }

      if(SqlContribution.sqlvoter.CandidateXid.Data>0)
      {
        SqlScheduleB.BeneficiaryCommitteeFecId.Text=FecCommitteeID;
        SqlScheduleB.BeneficiaryCommitteeName.Assign_Truncate(strNameCompany);
        SqlScheduleB.BeneficiaryCandidateFecId.Text=FecCandidateID;
        SqlScheduleB.BeneficiaryCandidateLastName.Assign_Truncate(FecCandidateLastName);
        SqlScheduleB.BeneficiaryCandidateFirstName.Assign_Truncate(FecCandidateFirstName);
        SqlScheduleB.BeneficiaryCandidateMiddleName.Assign_Truncate(FecCandidateMiddleName);
        SqlScheduleB.BeneficiaryCandidatePrefix.Assign_Truncate(FecCandidateTitleName);
        SqlScheduleB.BeneficiaryCandidateSuffix.Assign_Truncate(FecCandidateSuffixName);
        SqlScheduleB.BeneficiaryCandidateOffice.Text=FecCandidateOffice;
        SqlScheduleB.BeneficiaryCandidateState.Text=FecCandidateState;
      }

      if(EntityType=="CCM" || EntityType=="PAC" || EntityType=="PTY")
      {
        SqlScheduleB.BeneficiaryCommitteeFecId.Text=FecCommitteeID;
        SqlScheduleB.BeneficiaryCommitteeName.Assign_Truncate(strNameCompany);
        SqlScheduleB.BeneficiaryCandidateFecId.Text=FecCandidateID;
        SqlScheduleB.BeneficiaryCandidateLastName.Assign_Truncate(FecCandidateLastName);
        SqlScheduleB.BeneficiaryCandidateFirstName.Assign_Truncate(FecCandidateFirstName);
        SqlScheduleB.BeneficiaryCandidateMiddleName.Assign_Truncate(FecCandidateMiddleName);
        SqlScheduleB.BeneficiaryCandidatePrefix.Assign_Truncate(FecCandidateTitleName);
        SqlScheduleB.BeneficiaryCandidateSuffix.Assign_Truncate(FecCandidateSuffixName);
        SqlScheduleB.BeneficiaryCandidateOffice.Text=FecCandidateOffice;
        SqlScheduleB.BeneficiaryCandidateState.Text=FecCandidateState;
      }

      if(FecCandidateDistrict.Length>0)
        SqlScheduleB.BeneficiaryCandidateDistrict.Data=int.Parse(FecCandidateDistrict);
      SqlScheduleB.ConduitName.Text="";
      SqlScheduleB.ConduitStreet.Text="";
      SqlScheduleB.ConduitStreet2.Text="";
      SqlScheduleB.ConduitCity.Text="";
      SqlScheduleB.ConduitState.Text="";
      SqlScheduleB.ConduitZipCode.Text="";
      if(SqlContribution.ExemptLegalServiceFlag.Data==true)
        SqlScheduleB.MemoCode.Text="X";
      else
        SqlScheduleB.MemoCode.Text="";
      SqlScheduleB.MemoText.Assign_Truncate("In-Kind Received "+SqlContribution.NonMonetaryDescription.Text);
      SqlScheduleB.MemoText.Text=SqlScheduleB.MemoText.Text.Trim();
      SqlScheduleB.TranId.Text=TranID;
      SqlScheduleB.ReferenceToSIorSLSystemCode.Text="";
      SqlScheduleB.CategoryCode.Text=CategoryCode;
      SqlScheduleB.PayeeCompanyName.Assign_Truncate(strNameCompany);
      SqlScheduleB.PayeeLastName.Assign_Truncate(strNameLast);
      SqlScheduleB.PayeeFirstName.Assign_Truncate(strNameFirst);
      SqlScheduleB.PayeeMiddleName.Assign_Truncate(strNameMiddle);
      SqlScheduleB.PayeePrefix.Assign_Truncate(strNamePrefix);
      SqlScheduleB.PayeeSuffix.Assign_Truncate(strNameSuffix);
    }
    public void GenerateCredit()
    {
      SqlScheduleB.Include.Data=true;
      switch(this.CategoryCode)
      {
      case "011":
      case "012":
        this.formType="SB21";
        break;
      default:
        this.formType="SB17";
        break;
      }
      SqlScheduleB.FormType.Text=formType;
      SqlScheduleB.FecCommitteeId.Text=context.global.sqlcommitteeMaster.FECNumber.Text;
      if(SqlScheduleB.FecCommitteeId.Text=="")
        FecReport.AddWarning(
            ExtCore_Debug.GetSourceLoc(),
            this.formType,
            "Missing Required Filer Committee Id Number.",
            context.global.sqlcommitteeMaster);
      SqlScheduleB.EntityType.Text=EntityType;
      if(strStreet1.Length>33) strStreet1=strStreet1.Substring(0,33);
      SqlScheduleB.PayeeStreet.Text=strStreet1;
      if(strStreet2.Length>33) strStreet2=strStreet2.Substring(0,33);
      SqlScheduleB.PayeeStreet2.Text=strStreet2;
      SqlScheduleB.PayeeCity.Assign_Truncate(strCity);
      if(strState.Length>2)
        FecReport.AddWarning(
            ExtCore_Debug.GetSourceLoc(),
            this.formType,
            "Warning, Contributors address field [state] is required to be abbreviated before it can reported. (+strState+)");
      else
        SqlScheduleB.PayeeState.Text=strState;
      SqlScheduleB.PayeeZipCode.Text=zipcode;
      SqlScheduleB.ExpenditurePurpose.Assign_Truncate(strTransDescription);

      if(SqlDisc.SuppressElection.Data==false)
      {
        SqlScheduleB.ElectionCode.Text=this.SqlElection.GetElectionCode(this.ElectionID);
        if(SqlScheduleB.ElectionOtherDescription.Assign_Truncate(strElectionOtherDescription))
        {
          FecReport.AddWarning(
              ExtCore_Debug.GetSourceLoc(),
              this.formType,
              "Warning, Election Type of Other has too long of a name - ("+strElectionOtherDescription+") - limited to 20 characters. Report shows ("+strElectionOtherDescription.Substring(0,20)+").");
        }
      }

      if(ExpenditureDate.Length>0) SqlScheduleB.ExpenditureDate.Data=int.Parse(ExpenditureDate);
      SqlScheduleB.ExpenditureAmount.Data=ExpenditureAmount;

      switch(ExpType)
      {
      case "24F":
      case "24N":
      case "24Z":
      case "24K":
        SqlScheduleB.BeneficiaryCommitteeFecId.Text=FecCommitteeID;
        SqlScheduleB.BeneficiaryCommitteeName.Assign_Truncate(strCCNameCompany);
        SqlScheduleB.BeneficiaryCandidateFecId.Text=FecCandidateID;
        SqlScheduleB.BeneficiaryCandidateLastName.Assign_Truncate(FecCandidateLastName);
        SqlScheduleB.BeneficiaryCandidateFirstName.Assign_Truncate(FecCandidateFirstName);
        SqlScheduleB.BeneficiaryCandidateMiddleName.Assign_Truncate(FecCandidateMiddleName);
        SqlScheduleB.BeneficiaryCandidatePrefix.Assign_Truncate(FecCandidateTitleName);
        SqlScheduleB.BeneficiaryCandidateSuffix.Assign_Truncate(FecCandidateSuffixName);
        SqlScheduleB.BeneficiaryCandidateOffice.Text=FecCandidateOffice;
        SqlScheduleB.BeneficiaryCandidateState.Text=FecCandidateState;
        break;
      default:
        SqlScheduleB.BeneficiaryCommitteeFecId.Text="";
        SqlScheduleB.BeneficiaryCommitteeName.Assign_Truncate("");
        SqlScheduleB.BeneficiaryCandidateFecId.Text="";
        SqlScheduleB.BeneficiaryCandidateLastName.Text="";
        SqlScheduleB.BeneficiaryCandidateFirstName.Text="";
        SqlScheduleB.BeneficiaryCandidateMiddleName.Text="";
        SqlScheduleB.BeneficiaryCandidatePrefix.Text="";
        SqlScheduleB.BeneficiaryCandidateSuffix.Text="";
        SqlScheduleB.BeneficiaryCandidateOffice.Text="";
        SqlScheduleB.BeneficiaryCandidateState.Text="";
        break;
      }

      if(intCCCandidateXID>0)
      {
        if(EntityType=="CAN")
        {
          SqlScheduleB.BeneficiaryCommitteeFecId.Text=FecCommitteeID;
          SqlScheduleB.BeneficiaryCommitteeName.Assign_Truncate(strCCNameCompany);
          SqlScheduleB.BeneficiaryCandidateFecId.Text=FecCandidateID;
          SqlScheduleB.BeneficiaryCandidateLastName.Assign_Truncate(FecCandidateLastName);
          SqlScheduleB.BeneficiaryCandidateFirstName.Assign_Truncate(FecCandidateFirstName);
          SqlScheduleB.BeneficiaryCandidateMiddleName.Assign_Truncate(FecCandidateMiddleName);
          SqlScheduleB.BeneficiaryCandidatePrefix.Assign_Truncate(FecCandidateTitleName);
          SqlScheduleB.BeneficiaryCandidateSuffix.Assign_Truncate(FecCandidateSuffixName);
          SqlScheduleB.BeneficiaryCandidateOffice.Text=FecCandidateOffice;
          SqlScheduleB.BeneficiaryCandidateState.Text=FecCandidateState;
        }
        else
        {
          SqlScheduleB.BeneficiaryCommitteeFecId.Text="";
          SqlScheduleB.BeneficiaryCommitteeName.Assign_Truncate("");
          SqlScheduleB.BeneficiaryCandidateFecId.Text=FecCandidateID;
          SqlScheduleB.BeneficiaryCandidateLastName.Assign_Truncate(FecCandidateLastName);
          SqlScheduleB.BeneficiaryCandidateFirstName.Assign_Truncate(FecCandidateFirstName);
          SqlScheduleB.BeneficiaryCandidateMiddleName.Assign_Truncate(FecCandidateMiddleName);
          SqlScheduleB.BeneficiaryCandidatePrefix.Assign_Truncate(FecCandidateTitleName);
          SqlScheduleB.BeneficiaryCandidateSuffix.Assign_Truncate(FecCandidateSuffixName);
          SqlScheduleB.BeneficiaryCandidateOffice.Text=FecCandidateOffice;
          SqlScheduleB.BeneficiaryCandidateState.Text=FecCandidateState;
        }
      }

      if(FecCandidateDistrict.Length>0)
        SqlScheduleB.BeneficiaryCandidateDistrict.Data=int.Parse(FecCandidateDistrict);
      SqlScheduleB.ConduitName.Text="";
      SqlScheduleB.ConduitStreet.Text="";
      SqlScheduleB.ConduitStreet2.Text="";
      SqlScheduleB.ConduitCity.Text="";
      SqlScheduleB.ConduitState.Text="";
      SqlScheduleB.ConduitZipCode.Text="";
      SqlScheduleB.MemoCode.Text=strMemoCode;
      SqlScheduleB.MemoText.Text=strMemo.Trim();
      SqlScheduleB.TranId.Text=TranID;
      SqlScheduleB.BackRefTranId.Text=BackRefTranID;
      SqlScheduleB.BackRefScheduleName.Text=BackRefSchedName;
      SqlScheduleB.ReferenceToSIorSLSystemCode.Text="";
      SqlScheduleB.CategoryCode.Text=CategoryCode;
      SqlScheduleB.PayeeCompanyName.Assign_Truncate(strCCNameCompany);
      SqlScheduleB.PayeeLastName.Assign_Truncate(strCCNameLast);
      SqlScheduleB.PayeeFirstName.Assign_Truncate(strCCNameFirst);
      SqlScheduleB.PayeeMiddleName.Assign_Truncate(strCCNameMiddle);
      SqlScheduleB.PayeePrefix.Assign_Truncate(strCCNamePrefix);
      SqlScheduleB.PayeeSuffix.Assign_Truncate(strCCNameSuffix);
    }

    public void BuildName_Contributor()
    {
      strNameFirst="";
      strNameLast="";
      strNameCompany="";
      strNameMiddle="";
      strNamePrefix="";
      strNameSuffix="";
      switch(SqlContribution.sqlvoter.ContributorTypeId.Data)
      {
      case 1:
      case 5:
      case 6:
        strNameFirst=SqlContribution.sqlvoter.FirstName.Text;
        strNameLast=SqlContribution.sqlvoter.LastName.Text;
        strNameMiddle=SqlContribution.sqlvoter.MiddleName.Text;
        strNamePrefix=SqlContribution.sqlvoter.Title.Text;
        strNameSuffix=SqlContribution.sqlvoter.Suffix.Text;
        if(strNameFirst=="" || strNameLast=="")
          FecReport.AddWarning(
              ExtCore_Debug.GetSourceLoc(),
              "",
              "First or last name is missing for voter "+SqlContribution.sqlvoter.ContactId.Data.ToString()+".\nBoth fields are required for FEC reporting.");
        strNameFirst=BuildName_Contributor(20,strNameFirst,"First Name");
        strNameLast=BuildName_Contributor(30,strNameLast,"Last Name");
        strNameMiddle=BuildName_Contributor(20,strNameMiddle,"Middle Name");
        strNamePrefix=BuildName_Contributor(10,strNamePrefix,"Prefix");
        strNameSuffix=BuildName_Contributor(10,strNameSuffix,"Suffix");
        break;
      case 2:
      case 3:
      case 4:
      case 7:
      case 8:
        strNameCompany=SqlContribution.sqlvoter.FirstName.Text;
        if(strNameCompany=="")
          FecReport.AddWarning(
              ExtCore_Debug.GetSourceLoc(),
              "",
              "Organization name is missing for voter "+SqlContribution.sqlvoter.ContactId.Data.ToString()+".\nThis field is required for FEC reporting.");
        strNameCompany=BuildName_Contributor(90,strNameCompany,"Company Name");
        break;
      default:
        FecReport.AddWarning(
            ExtCore_Debug.GetSourceLoc(),
            "",
            "Contributor Type Id is not set for voter "+SqlContributionRefund.VoterId.Data.ToString()+".\nPlease verify contributor type for voter.");
        break;
      }
    }
    public string BuildName_Contributor(string strTemp)
    {
      string strLast="";
      string strFirst="";
      string strMiddle="";
      string strTitle="";
      string strSuffix="";
      ExtCore_Util.ExtractNameParts(context,strTemp,ref strLast,ref strFirst,ref strMiddle,ref strTitle,ref strSuffix);
      FecLine line=new FecLine(context);
      line.Append_Name(strTitle,true);
      line.Append_Name(strFirst,true);
      line.Append_Name(strMiddle,false);
      line.Append_Name(strLast,true);
      line.Append_Name(strSuffix,true);
      return line.ToString();
    }
    public string BuildName_Contributor(int intLength,string strTemp,string strColumnName)
    {
      if(strTemp.Length>intLength)
      {
        strTemp=strTemp.Substring(0,intLength-1);
        FecReport.AddWarning(
            ExtCore_Debug.GetSourceLoc(),
            "",
            strColumnName+" for voter "+SqlContribution.sqlvoter.FirstName.Text+" "+SqlContribution.sqlvoter.LastName.Text+", Id="+SqlContribution.sqlvoter.ContactId.Data.ToString()+" is too long.");
      }
      return strTemp;
    }
    public void BuildName_Contributor_Refund()
    {
      strNameFirst="";
      strNameLast="";
      strNameCompany="";
      strNameMiddle="";
      strNamePrefix="";
      strNameSuffix="";
      switch(SqlContributionRefund.sqlvoter.ContributorTypeId.Data)
      {
      case 1:
      case 5:
      case 6:
        strNameFirst=SqlContributionRefund.sqlvoter.FirstName.Text;
        strNameLast=SqlContributionRefund.sqlvoter.LastName.Text;
        strNameMiddle=SqlContributionRefund.sqlvoter.MiddleName.Text;
        strNamePrefix=SqlContributionRefund.sqlvoter.Title.Text;
        strNameSuffix=SqlContributionRefund.sqlvoter.Suffix.Text;
        if(strNameFirst=="" || strNameLast=="")
          FecReport.AddWarning(
              ExtCore_Debug.GetSourceLoc(),
              "FM3 Sch_B",
              "Required Field Missing: First or last name is missing for voter",
              SqlContributionRefund.sqlvoter);
        strNameFirst=BuildName_Contributor_Refund(20,strNameFirst,"First Name");
        strNameLast=BuildName_Contributor_Refund(30,strNameLast,"Last Name");
        strNameMiddle=BuildName_Contributor_Refund(20,strNameMiddle,"Middle Name");
        strNamePrefix=BuildName_Contributor_Refund(10,strNamePrefix,"Prefix");
        strNameSuffix=BuildName_Contributor_Refund(10,strNameSuffix,"Suffix");
        break;
      case 2:
      case 3:
      case 4:
      case 7:
      case 8:
        strNameCompany=SqlContributionRefund.sqlvoter.FirstName.Text;
        if(strNameCompany=="")
          FecReport.AddWarning(
              ExtCore_Debug.GetSourceLoc(),
              "FM3 Sch_B",
              "Required Field Missing: Organization name is missing for voter",
              SqlContributionRefund.sqlvoter);
        strNameCompany=BuildName_Contributor_Refund(90,strNameCompany,"Company Name");
        break;
      default:
        FecReport.AddWarning(
            ExtCore_Debug.GetSourceLoc(),
            "FM3 Sch_B",
            "Info: Contributor Type Id is not set for voter",
            SqlContributionRefund.sqlvoter);
        break;
      }
    }
    public string BuildName_Contributor_Refund(string strTemp)
    {
      string strLast="";
      string strFirst="";
      string strMiddle="";
      string strTitle="";
      string strSuffix="";
      ExtCore_Util.ExtractNameParts(context,strTemp,ref strLast,ref strFirst,ref strMiddle,ref strTitle,ref strSuffix);
      FecLine line=new FecLine(context);
      line.Append_Name(strTitle,true);
      line.Append_Name(strFirst,true);
      line.Append_Name(strMiddle,false);
      line.Append_Name(strLast,true);
      line.Append_Name(strSuffix,true);
      return line.ToString();
    }
    public string BuildName_Contributor_Refund(int intLength,string strTemp,string strColumnName)
    {
      if(strTemp.Length>intLength)
      {
        strTemp=strTemp.Substring(0,intLength-1);
        FecReport.AddWarning(
            ExtCore_Debug.GetSourceLoc(),
            "FM3 Sch_B",
            strColumnName+" for voter "+SqlContributionRefund.sqlvoter.FirstName.Text+" "+SqlContributionRefund.sqlvoter.LastName.Text+" is too long.",
            SqlContributionRefund.sqlvoter);
      }
      return strTemp;
    }
    public void BuildName_ContributorNonMonetary()
    {
      strNameFirst="";
      strNameLast="";
      strNameCompany="";
      strNameMiddle="";
      strNamePrefix="";
      strNameSuffix="";
      switch(SqlContribution.sqlvoter.ContributorTypeId.Data)
      {
      case 1:
      case 5:
      case 6:
        strNameFirst=SqlContribution.sqlvoter.FirstName.Text;
        strNameLast=SqlContribution.sqlvoter.LastName.Text;
        strNameMiddle=SqlContribution.sqlvoter.MiddleName.Text;
        strNamePrefix=SqlContribution.sqlvoter.Title.Text;
        strNameSuffix=SqlContribution.sqlvoter.Suffix.Text;
        if(strNameFirst=="" || strNameLast=="")
          FecReport.AddWarning(
              ExtCore_Debug.GetSourceLoc(),
              "",
              "First or last name is missing for voter "+SqlContribution.sqlvoter.ContactId.Data.ToString()+".\nBoth fields are required for FEC reporting.",
              SqlContribution.sqlvoter);
        strNameFirst=BuildName_ContributorNonMonetary(20,strNameFirst,"First Name");
        strNameLast=BuildName_ContributorNonMonetary(30,strNameLast,"Last Name");
        strNameMiddle=BuildName_ContributorNonMonetary(20,strNameMiddle,"Middle Name");
        strNamePrefix=BuildName_ContributorNonMonetary(10,strNamePrefix,"Prefix");
        strNameSuffix=BuildName_ContributorNonMonetary(10,strNameSuffix,"Suffix");
        break;
      case 2:
      case 3:
      case 4:
      case 7:
      case 8:
      case 20:
        strNameCompany=SqlContribution.sqlvoter.FirstName.Text;
        if(string.IsNullOrEmpty(strNameCompany))
          FecReport.AddWarning(
              ExtCore_Debug.GetSourceLoc(),
              "",
              "Organization name is missing for voter "+SqlContribution.sqlvoter.FirstName.Text+".\nThis field is required for FEC reporting.",
              SqlContribution.sqlvoter);
        strNameCompany=BuildName_ContributorNonMonetary(90,strNameCompany,"Company Name");
        break;
      default:
        FecReport.AddWarning(
            ExtCore_Debug.GetSourceLoc(),
            "",
            "Contributor Type Id is not set for voter "+SqlContribution.ContactId.Data.ToString()+".\nPlease verify contributor type for voter.",
            SqlContribution.sqlvoter);
        break;
      }
    }
    public string BuildName_ContributorNonMonetary(int intLength,string strTemp,string strColumnName)
    {
      if(strTemp.Length>intLength)
      {
        strTemp=strTemp.Substring(0,intLength-1);
        FecReport.AddWarning(
            ExtCore_Debug.GetSourceLoc(),
            "",
            strColumnName+" for voter "+SqlContribution.sqlvoter.FirstName.Text+" "+SqlContribution.sqlvoter.LastName.Text+", Id="+SqlContribution.sqlvoter.ContactId.Data.ToString()+" is too long.",
            SqlContribution.sqlvoter);
      }
      return strTemp;
    }
    public void BuildName_Lender()
    {
      strNameFirst="";
      strNameLast="";
      strNameCompany="";
      switch(SqlLoanPayment.sqlloan.sqllender.CreditorTypeCode.Text)
      {
      case "EMP":
      case "OTH":
      case "CAN":
        strNameFirst=SqlLoanPayment.sqlloan.sqllender.FirstName.Text;
        strNameLast=SqlLoanPayment.sqlloan.sqllender.LastName.Text;
        if(strNameFirst=="" || strNameLast=="")
          FecReport.AddWarning(
              ExtCore_Debug.GetSourceLoc(),
              "",
              "First or last name is missing for lender "+SqlLoanPayment.sqlloan.sqllender.LenderId.Data.ToString()+".\nBoth fields are required for FEC reporting.");
        strNameFirst=BuildName_Lender(20,strNameFirst,"First Name");
        strNameLast=BuildName_Lender(30,strNameLast,"Last Name");
        break;
      case "ICV":
      case "UCV":
        strNameCompany=SqlLoanPayment.sqlloan.sqllender.CompanyName.Text;
        if(strNameCompany=="")
          FecReport.AddWarning(
              ExtCore_Debug.GetSourceLoc(),
              "",
              "Company name is missing for lender "+SqlLoanPayment.sqlloan.sqllender.LenderId.Data.ToString()+".\nThis field is required for FEC reporting.");
        strNameCompany=BuildName_Lender(90,strNameCompany,"Company Name");
        break;
      default:
        FecReport.AddWarning(
            ExtCore_Debug.GetSourceLoc(),
            "",
            "Error: Creditor type ID not set.\nPlease verify creditor type for lender"+SqlLoanPayment.sqlloan.sqllender.LenderId.Data.ToString()+" "+SqlLoanPayment.sqlloan.sqllender.CompanyName.Text+" "+SqlLoanPayment.sqlloan.sqllender.FirstName.Text+" "+SqlLoanPayment.sqlloan.sqllender.LastName.Text);
        break;
      }
    }
    public string BuildName_Lender(int intLength,string strTemp,string strColumnName)
    {
      if(strTemp.Length>intLength)
      {
        strTemp=strTemp.Substring(0,intLength-1);
        FecReport.AddWarning(
            ExtCore_Debug.GetSourceLoc(),
            "",
            strColumnName+" for lender "+SqlLoanPayment.sqlloan.sqllender.FirstName.Text+" "+SqlLoanPayment.sqlloan.sqllender.LastName.Text+", Id="+SqlLoanPayment.sqlloan.sqllender.LenderId.Data.ToString()+" is too long.");
      }
      return strTemp;
    }
    public void BuildName_Payee()
    {
      strNameFirst="";
      strNameLast="";
      strNameCompany="";
      switch(SqlExpenditure.sqlpayeeMemo.CreditorTypeCode.Text)
      {
      case "EMP":
      case "OTH":
      case "CAN":
        strNameFirst=SqlExpenditure.sqlpayeeMemo.FirstName.Text;
        strNameLast=SqlExpenditure.sqlpayeeMemo.LastName.Text;
        if(strNameFirst=="" || strNameLast=="")
          FecReport.AddWarning(
              ExtCore_Debug.GetSourceLoc(),
              "FM3 Sch_B",
              "Missing Required Field: First or Last name for payee "+SqlExpenditure.sqlpayeeMemo.PayeeId.Data.ToString(),
              SqlExpenditure.sqlpayeeMemo);
        strNameFirst=BuildName_Payee(20,strNameFirst,"First Name");
        strNameLast=BuildName_Payee(30,strNameLast,"Last Name");
        break;
      case "ICV":
      case "UCV":
        strNameCompany=SqlExpenditure.sqlpayeeMemo.CompanyName.Text;
        if(strNameCompany=="")
          FecReport.AddWarning(
              ExtCore_Debug.GetSourceLoc(),
              "FM3 Sch_B",
              "Missing Required Field: Company name payee company name"+SqlExpenditure.sqlpayeeMemo.PayeeId.Data.ToString(),
              SqlExpenditure.sqlpayeeMemo);
        strNameCompany=BuildName_Payee(90,strNameCompany,"Company Name");
        break;
      default:
        FecReport.AddWarning(
            ExtCore_Debug.GetSourceLoc(),
            "FM3 Sch_B",
            "Error: Creditor type ID not set.\nPlease verify creditor type for payee "+SqlExpenditure.sqlpayeeMemo.PayeeId.Data.ToString()+" "+SqlExpenditure.sqlpayeeMemo.CompanyName.Text+" "+SqlExpenditure.sqlpayeeMemo.FirstName.Text+" "+SqlExpenditure.sqlpayeeMemo.LastName.Text,
            SqlExpenditure.sqlpayeeMemo);
        break;
      }
    }
    public string BuildName_Payee(int intLength,string strTemp,string strColumnName)
    {
      if(strTemp.Length>intLength)
      {
        strTemp=strTemp.Substring(0,intLength-1);
        FecReport.AddWarning(
            ExtCore_Debug.GetSourceLoc(),
            "FM3 Sch_B",
            strColumnName+" for payee "+SqlExpenditure.sqlpayeeMemo.FirstName.Text+" "+SqlExpenditure.sqlpayeeMemo.LastName.Text+", Id="+SqlExpenditure.sqlpayeeMemo.PayeeId.Data.ToString()+" is too long.",
            SqlExpenditure.sqlpayeeMemo);
      }
      return strTemp;
    }
    public void BuildName_Payee_Credit(TrlCore_SqlTable_Expenditure sqlCCexpenditure)
    {
      strCCNameFirst="";
      strCCNameLast="";
      strCCNameCompany="";
      switch(sqlCCexpenditure.sqlpayeeMemo.CreditorTypeCode.Text)
      {
      case "EMP":
      case "OTH":
      case "CAN":
        strCCNameFirst=sqlCCexpenditure.sqlpayeeMemo.FirstName.Text;
        strCCNameLast=sqlCCexpenditure.sqlpayeeMemo.LastName.Text;
        if(strCCNameFirst=="" || strCCNameLast=="")
          FecReport.AddWarning(
              ExtCore_Debug.GetSourceLoc(),
              this.formType,
              "Required Field Missing: First or last name is missing for payee "+sqlCCexpenditure.sqlpayeeMemo.PayeeId.Data.ToString(),
              sqlCCexpenditure.sqlpayeeMemo);
        strCCNameFirst=BuildName_Payee_Credit(20,strCCNameFirst,"First Name");
        strCCNameLast=BuildName_Payee_Credit(30,strCCNameLast,"Last Name");
        break;
      case "ICV":
      case "UCV":
        strCCNameCompany=sqlCCexpenditure.sqlpayeeMemo.CompanyName.Text;
        if(strCCNameCompany=="")
          FecReport.AddWarning(
              ExtCore_Debug.GetSourceLoc(),
              this.formType,
              "Required Field Missing: Company name is missing for payee "+sqlCCexpenditure.sqlpayeeMemo.PayeeId.Data.ToString(),
              sqlCCexpenditure.sqlpayeeMemo);
        strCCNameCompany=BuildName_Payee_Credit(90,strCCNameCompany,"Company Name");
        break;
      default:
        FecReport.AddWarning(
            ExtCore_Debug.GetSourceLoc(),
            this.formType,
            "Error: Creditor type ID not set.\nPlease verify creditor type for payee "+sqlCCexpenditure.sqlpayeeMemo.PayeeId.Data.ToString()+" "+sqlCCexpenditure.sqlpayeeMemo.CompanyName.Text+" "+sqlCCexpenditure.sqlpayeeMemo.FirstName.Text+" "+sqlCCexpenditure.sqlpayeeMemo.LastName.Text,
            sqlCCexpenditure.sqlpayeeMemo);
        break;
      }
    }
    public string BuildName_Payee_Credit(int intLength,string strTemp,string strColumnName)
    {
      if(strTemp.Length>intLength)
      {
        strTemp=strTemp.Substring(0,intLength-1);
        FecReport.AddWarning(
            ExtCore_Debug.GetSourceLoc(),
            this.formType,
            strColumnName+" for payee "+sqlCCexpenditure.sqlpayeeMemo.FirstName.Text+" "+sqlCCexpenditure.sqlpayeeMemo.LastName.Text+", Id="+sqlCCexpenditure.sqlpayeeMemo.PayeeId.Data.ToString()+" is too long.",
            sqlCCexpenditure.sqlpayeeMemo);
      }
      return strTemp;
    }
    public void BuildName_Transferee(int intId)
    {
      strNameFirst="";
      strNameLast="";
      strNameCompany="";
      switch(intId)
      {
      case 1:
      case 4:
        strNameFirst=SqlTransferOut.sqlTransferee.FirstName.Text;
        strNameLast=SqlTransferOut.sqlTransferee.LastName.Text;
        if(strNameFirst=="" || strNameLast=="")
          FecReport.AddWarning(
              ExtCore_Debug.GetSourceLoc(),
              "",
              "First or last name is missing for transferee "+SqlTransferOut.sqlTransferee.TransfereeId.Data.ToString()+".\nBoth fields are required for FEC reporting.");
        strNameFirst=BuildName_Transferee(20,strNameFirst,"First Name");
        strNameLast=BuildName_Transferee(30,strNameLast,"Last Name");
        break;
      case 2:
      case 3:
      case 5:
      case 6:
      case 7:
        strNameCompany=SqlTransferOut.sqlTransferee.CommitteeName.Text;
        if(strNameCompany=="")
          FecReport.AddWarning(
              ExtCore_Debug.GetSourceLoc(),
              this.formType,
              "Missing Required Field: Committee name is missing for transferee",
              SqlTransferOut.sqlTransferee);
        strNameCompany=BuildName_Transferee(90,strNameCompany,"Company Name");
        break;
      default:
        FecReport.AddWarning(
            ExtCore_Debug.GetSourceLoc(),
            this.formType,
            "Warning: Transferee Entity Type Id is not set for transferee",
            SqlTransferOut.sqlTransferee);
        break;
      }
    }
    public string BuildName_Transferee(int intLength,string strTemp,string strColumnName)
    {
      if(strTemp.Length>intLength)
      {
        strTemp=strTemp.Substring(0,intLength-1);
        FecReport.AddWarning(
            ExtCore_Debug.GetSourceLoc(),
            this.formType,
            "Warning: "+strColumnName+" for transferee "+SqlTransferOut.sqlTransferee.FirstName.Text+" "+SqlTransferOut.sqlTransferee.LastName.Text+" is too long.",
            SqlTransferOut.sqlTransferee);
      }
      return strTemp;
    }

    public void CreateRecord()
    {
      SqlScheduleB.SqlInitialize();
      SqlScheduleB.SB_RptId.Data=SqlDisc.DisclosureReportId.Data;
      GenerateSwitch();
      SqlScheduleB.CreateDataRow();
    }
    public void FindAggregate()
    {
      if(SqlContribution.ExemptLegalServiceFlag.Data==true)
        return;
      if(LastVoterID==SqlContribution.ContactId.Data)
        AggregateAmount=AggregateAmount + SqlContribution.Amount.Data;
      else
        AggregateAmount=SqlContribution.Amount.Data;
      LastVoterID=SqlContribution.ContactId.Data;
    }
    public void FindAggregete_OperatingExpenditures()
    {
      if(SqlExpenditure.FECMemoFlag.Data==true)
        return;
      if(lastPayeeId==SqlExpenditure.PayeeId.Data)
        AggregateAmount=AggregateAmount+SqlExpenditure.Amount.Data;
      else
        AggregateAmount=SqlExpenditure.Amount.Data;
      lastPayeeId=SqlExpenditure.PayeeId.Data;
    }
    public void FindBackReferenceFECMemo(int intId)
    {
    }
    public bool FindBackReferenceID(string strTemp)
    {
      for(int x=0;x<SqlScheduleA.dtable.Rows.Count;x++)
      {
        SqlScheduleA.GetData(x);
        if(SqlScheduleA.TransactionId.Text==strTemp)
          return true;
      }
      return false;
    }

    /// <summary>
    /// 11(a)(iii) Contributions from Individuals
    /// 11(a)(iv) Contributions from PACs
    /// 11(a)(v) Contributions from Parties
    /// 11(a)(vi) Contributions from Unregistered Orgs
    /// 11(a)(vii) Contributions from Candidates
    /// </summary>
    public void Get_Contribution()
    {
      for(int x=0;x<SqlContribution.dtable.Rows.Count;x++)
      {
        ResetVariables();
        SqlContribution.GetData(x);

        if(SqlContribution.EarmarkGoingOutPassThroughFlag.Data==true)
        {
          if(SqlContribution.sqlelection.IsRecountCycleFund.Data==true)
          {
            flgIsRecountFunds=true;
            strElectionOtherDescription=SqlContribution.sqlelection.ElectionName.Text;
          }
          if(SqlContribution.sqlelection.ElectionTypeId.Data!=2 || SqlContribution.sqlelection.ElectionTypeId.Data!=1)
            strElectionOtherDescription=SqlContribution.sqlelection.ElectionName.Text;

          if(SqlContribution.ContributionDate.Data>=SqlDisc.PeriodStartDate.Data)
          {
            formType="SB23";
            strTransDescription="EARMARKED RECEIVED";
            TranID="SB23-CN"+SqlContribution.ContributionId.Data.ToString();

            switch(SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text)
            {
            case "H":
            case "S":
            case "P":
              FecCandidateOffice=SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text;
              FecCandidateName=BuildName_Contributor(SqlContribution.sqlvoter.sqlcandidate.LastFirstMiddleName.Text);
              FecCandidateState=SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeState.Text;
              FecCandidateDistrict=SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text;
              FecCandidateState=SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeState.Text;
              FecCandidateID=SqlContribution.sqlvoter.sqlcandidate.CandidateFilerId.Text;
              break;
            case "C":
              FecCandidateName="";
              FecCommitteeID=SqlContribution.sqlvoter.sqlcandidate.CandidateFilerId.Text;
              FecCandidateID="";
              break;
            case "O":
              FecCandidateID="";
              break;
            }

            BuildName_Contributor();
            Get_Contribution_SetTypes();

            if(SqlContribution.sqlvoter.Title.Text.Trim()!="") strName=SqlContribution.sqlvoter.Title.Text.Trim()+" ";
            if(SqlContribution.sqlvoter.FirstName.Text.Trim()!="") strName=strName+SqlContribution.sqlvoter.FirstName.Text.Trim()+" ";
            if(SqlContribution.sqlvoter.MiddleName.Text.Trim()!="") strName=strName+SqlContribution.sqlvoter.MiddleName.Text.Trim()+" ";
            if(SqlContribution.sqlvoter.LastName.Text.Trim()!="") strName=strName+SqlContribution.sqlvoter.LastName.Text.Trim()+" ";
            if(SqlContribution.sqlvoter.Suffix.Text.Trim()!="") strName=strName+SqlContribution.sqlvoter.Suffix.Text.Trim()+" ";

            CreateRecord();
          }
        }
      }
    }

    public void Get_Contribution_NonMonetary()
    {
      CategoryCode = "001";
      this.LastVoterID = 0;
      this.AggregateAmount = 0.0m;

      if (this.SqlContribution_NonMon.dtable.Rows.Count > 0)
      {
        this.FecReport.SetProgress_Current("NonMonetary Contributions", this.SqlContribution.dtable.Rows.Count);

        for (int x = 0; x < SqlContribution.dtable.Rows.Count; x++)
        {
          FecReport.GetProgress_Current();
          ResetVariables();
          SqlContribution.GetData(x);
          FindAggregate();
          if (SqlContribution.PaymentMethodId.Data == 4)
          { //Payments made in-kind

            switch (SqlContribution.sqlvoter.ContributorTypeId.Data)
            {
              case 4:   // contr to committee ignore FEC amt, always itemized
              case 6:   // candidate ignore FEC amt, always itemized
              case 7:   // other committee contrb, ignore FEC amt
              case 8:   // PAC contrb, ignore FEC amt, always itemized
              case 20:  // controlled committee, ignore FEC amt, always itemized
                break;
              default:
                if (AggregateAmount <= SqlDisc.FECContributionItemizedLevel.Data)
                  continue;
                break;
            }
            if (SqlContribution.sqlelection.IsRecountCycleFund.Data == true)
            {
              flgIsRecountFunds = true;
              strElectionOtherDescription = SqlContribution.sqlelection.ElectionName.Text;
            }
            if (SqlContribution.sqlelection.ElectionTypeId.Data != 2 || SqlContribution.sqlelection.ElectionTypeId.Data != 1)
              strElectionOtherDescription = SqlContribution.sqlelection.ElectionName.Text;

            if (SqlContribution.ContributionDate.Data >= SqlDisc.PeriodStartDate.Data)
            {
              strTransDescription = "IN-KIND RECEIVED";
              formType = "SB17";
              TranID = "SB17-CN" + SqlContribution.ContributionId.Data.ToString();
              BuildName_ContributorNonMonetary();
              Get_Contribution_NonMonetary_SetTypes();
              CreateRecord();
            }
          }
        }
      }
    }
    public void Get_Contribution_NonMonetary_SetTypes()
    {
      BackRefSchedName = "";
      switch (SqlContribution.sqlvoter.ContributorTypeId.Data)
      {
        case 1:
        case 3:
        case 5:
          TranCode = "15";
          EntityType = "IND";
          BackRefTranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
          BackRefSchedName = "SA11Ai";
          break;
        case 6:
          TranCode = "15Z";
          EntityType = "CAN";
          BackRefTranID = "SA11D-CN" + SqlContribution.ContributionId.Data.ToString();
          BackRefSchedName = "SA11D";
          break;
        case 7:
          TranCode = "15Z";
          EntityType = "CCM";
          BackRefTranID = "SA11B-CN" + SqlContribution.ContributionId.Data.ToString();
          BackRefSchedName = "SA11B";
          this.FecCommitteeID = SqlContribution.sqlvoter.EntityFilerId.Text;
          break;
        case 8:
          TranCode = "15Z";
          EntityType = "PAC";
          BackRefTranID = "SA11C-CN" + SqlContribution.ContributionId.Data.ToString();
          BackRefSchedName = "SA11C";
          this.FecCommitteeID = SqlContribution.sqlvoter.EntityFilerId.Text;
          break;
        case 2:
          TranCode = "15";
          EntityType = "ORG";
          BackRefTranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
          BackRefSchedName = "SA11Ai";
          break;
      case 20:
          TranCode = "15Z";
          EntityType = "COM";
          BackRefTranID = "SA11C-CN" + SqlContribution.ContributionId.Data.ToString();
          BackRefSchedName = "SA11C";
          break;
        case 4:
          TranCode = "15Z";
          EntityType = "CCM";
          BackRefTranID = "SA11C-CN" + SqlContribution.ContributionId.Data.ToString();
          BackRefSchedName = "SA11C";
          this.FecCommitteeID = SqlContribution.sqlvoter.EntityFilerId.Text;
          break;
      default:
        FecReport.AddWarning(
            ExtCore_Debug.GetSourceLoc(),
            "FM3 Sch_B",
            "Contributor Type Id ("+SqlContribution.sqlvoter.ContributorTypeId.Data.ToString()+") is wrong for voter",
            SqlContribution.sqlvoter);
        break;
      }

      if(SqlContribution.sqlvoter.CandidateXid.Data>0)
      {
        FecCandidateID=SqlContribution.sqlvoter.sqlcandidate.CandidateFilerId.Text;
        switch(SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text)
        {
        case "H":
        case "S":
        case "P":
          FecCandidateOffice=SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text;
          FecCandidateName=SqlContribution.sqlvoter.sqlcandidate.LastFirstMiddleName.Text;
          FecCandidateLastName=SqlContribution.sqlvoter.LastName.Text;
          FecCandidateFirstName=SqlContribution.sqlvoter.FirstName.Text;
          FecCandidateMiddleName=SqlContribution.sqlvoter.MiddleName.Text;
          FecCandidateTitleName=SqlContribution.sqlvoter.Title.Text;
          FecCandidateSuffixName=SqlContribution.sqlvoter.Suffix.Text;
          FecCandidateState=SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeState.Text;
          FecCandidateDistrict=SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text;
          FecCommitteeID="";
          break;
        case "C":
          FecCandidateName="";
          FecCommitteeID=SqlContribution.sqlvoter.sqlcandidate.CandidateFilerId.Text;
          FecCandidateID="";
          break;
        case "O":
          FecCandidateID="";
          break;
        }
      }
      if(FindBackReferenceID(BackRefTranID)==false)
      {
        BackRefTranID="";
        BackRefSchedName="";
      }
    }
    public void Get_Contribution_SetTypes()
    {
      BackRefSchedName="";
      switch(SqlContribution.sqlvoter.ContributorTypeId.Data)
      {
      case 1:
      case 2:
      case 3:
      case 5:
        TranCode="15";
        EntityType="IND";
        BackRefTranID="SA11Ai-CN"+SqlContribution.ContributionId.Data.ToString();
        BackRefSchedName="SA11Ai";
        break;
      case 6:
        TranCode="15Z";
        EntityType="CAN";
        BackRefTranID="SA11D-CN"+SqlContribution.ContributionId.Data.ToString();
        BackRefSchedName="SA11D";
        break;
      case 7:
        TranCode="15Z";
        EntityType="CCM";
        BackRefTranID="SA11B-CN"+SqlContribution.ContributionId.Data.ToString();
        BackRefSchedName="SA11B";
        FecCommitteeID=SqlContribution.sqlvoter.EntityFilerId.Text;
        break;
      case 8:
        TranCode="15Z";
        EntityType="PAC";
        BackRefTranID="SA11C-CN"+SqlContribution.ContributionId.Data.ToString();
        BackRefSchedName="SA11C";
        FecCommitteeID=SqlContribution.sqlvoter.EntityFilerId.Text;
        break;
      case 4:
        TranCode="15Z";
        EntityType="CCM";
        BackRefTranID="SA11C-CN"+SqlContribution.ContributionId.Data.ToString();
        BackRefSchedName="SA11C";
        FecCommitteeID=SqlContribution.sqlvoter.EntityFilerId.Text;
        break;
      default:
        FecReport.AddWarning(
            ExtCore_Debug.GetSourceLoc(),
            this.formType,
            "Warning: Contributor Type Id ("+SqlContribution.sqlvoter.ContributorTypeId.Data.ToString()+") is wrong for voter",
            SqlContribution.sqlvoter);
        break;
      }

      if(SqlContribution.sqlvoter.CandidateXid.Data>0)
      {
        FecCandidateID=SqlContribution.sqlvoter.sqlcandidate.CandidateFilerId.Text;
        switch(SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text)
        {
        case "H":
        case "S":
        case "P":
          FecCandidateOffice=SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text;
          FecCandidateName=SqlContribution.sqlvoter.sqlcandidate.LastFirstMiddleName.Text;
          FecCandidateState=SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeState.Text;
          FecCandidateDistrict=SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text;
          break;
        case "C":
          FecCandidateName="";
          FecCommitteeID=SqlContribution.sqlvoter.sqlcandidate.CandidateFilerId.Text;
          FecCandidateID="";
          break;
        case "O":
          FecCandidateID="";
          break;
        }
      }
      if(FindBackReferenceID(BackRefTranID)==false)
      {
        BackRefTranID="";
        BackRefSchedName="";
      }
    }

    public void Get_LoanRepayments()
    {
      ExpenditureAmount=0;
      CategoryCode="009";

      if(SqlLoanPayment.dtable.Rows.Count>0)
      {
        FecReport.SetProgress_Current("Schedule B",SqlLoanPayment.dtable.Rows.Count);

        for(int x=0;x<SqlLoanPayment.dtable.Rows.Count;x++)
        {
          FecReport.GetProgress_Current();
          ResetVariables();
          SqlLoanPayment.GetData(x);
          if(SqlLoanPayment.sqlloan.sqlelection.IsRecountCycleFund.Data==true)
            flgIsRecountFunds=true;

          if(SqlLoanPayment.Date.Data>=SqlDisc.PeriodStartDate.Data)
          {
            ElectionID=SqlLoanPayment.sqlloan.ElectionId.Data;
            if(SqlLoanPayment.sqlloan.sqlelection.IsRecountCycleFund.Data==true)
              strElectionOtherDescription=SqlLoanPayment.sqlloan.sqlelection.ElectionName.Text;
            if(SqlLoanPayment.sqlloan.sqlelection.ElectionTypeId.Data!=2 || SqlLoanPayment.sqlloan.sqlelection.ElectionTypeId.Data!=1)
              strElectionOtherDescription=SqlLoanPayment.sqlloan.sqlelection.ElectionName.Text;

            BuildName_Lender();

            strCity=SqlLoanPayment.sqlloan.sqllender.sqlzipcode.City.Text;
            strState=SqlLoanPayment.sqlloan.sqllender.sqlzipcode.State.Text;
            if(SqlLoanPayment.sqlloan.sqllender.ZipCode.Text.Length>5)
              zipcode=SqlLoanPayment.sqlloan.sqllender.ZipCode.Text.Substring(0,5);
            else
              zipcode=SqlLoanPayment.sqlloan.sqllender.ZipCode.Text;
            strStreet1=SqlLoanPayment.sqlloan.sqllender.Street.Text;
            strStreet2=SqlLoanPayment.sqlloan.sqllender.Street2.Text;
            ExpenditureDate=SqlLoanPayment.Date.Data.ToString("yyyyMMdd");
            if(SqlLoanPayment.FECMemoFlag.Data==true)
            {
              if(SqlLoanPayment.PrincipalForgiven.Data==0.0m)
                ExpenditureAmount=SqlLoanPayment.AmountTotal.Data;
              else
                ExpenditureAmount=SqlLoanPayment.PrincipalForgiven.Data;
            }
            else
              ExpenditureAmount=SqlLoanPayment.AmountPrincipal.Data;
            strMemoCode="";
            if(SqlLoanPayment.FECMemoFlag.Data==true)
              strMemoCode="X";
            strTransDescription=SqlLoanPayment.Description.Text;
            if(strTransDescription=="")
              strTransDescription="Repay Loan";
            strMemo=SqlLoanPayment.MemoText.Text;
            ExpType="";
            Get_LoanRepayments_SetTypes(SqlLoanPayment.sqlloan.sqllender.CreditorTypeCode.Text);
            if(SqlLoanPayment.sqlloan.sqllender.CreditorTypeCode.Text=="CAN")
            {
              ExpType="24K";
              FecCandidateID=SqlLoanPayment.sqlloan.sqllender.EntityFilerId.Text;
              FecCandidateName=SqlLoanPayment.sqlloan.sqllender.LastName.Text+"^"+SqlLoanPayment.sqlloan.sqllender.FirstName.Text;
              FecCandidateLastName=SqlLoanPayment.sqlloan.sqllender.LastName.Text;
              FecCandidateFirstName=SqlLoanPayment.sqlloan.sqllender.FirstName.Text;
              FecCandidateMiddleName="";
              FecCandidateTitleName="";
              FecCandidateSuffixName="";
              FecCandidateState=context.global.sqlcommitteeMaster.JurisdictionState.Text;
              FecCandidateDistrict=context.global.sqlcommitteeMaster.JurisdictionCD.Text;
              switch(context.global.sqlcommitteeMaster.OfficeSought.Data)
              {
              case (int)TrlCore_Enum_Office.US_Representative:
                FecCandidateOffice="H";
                break;
              case (int)TrlCore_Enum_Office.US_Senator:
                FecCandidateOffice="S";
                break;
              case (int)TrlCore_Enum_Office.US_President:
                FecCandidateOffice="P";
                break;
              }
            }

            CreateRecord();

            if(SqlLoanPayment.AmountInterest.Data>0)
            {
              this.formType="SB17";
              TranCode="";
              ExpenditureAmount=SqlLoanPayment.AmountInterest.Data;
              TranID="SB17-LP"+SqlLoanPayment.LoanPaymentId.Data.ToString();
              strTransDescription="Loan interest Expenditure";
              if(SqlLoanPayment.sqlloan.sqllender.CreditorTypeCode.Text=="CAN")
              {
                BackRefSchedName="SA13a";
                BackRefTranID="SA13a-LN"+SqlLoanPayment.sqlloan.LoanId.Data.ToString();
              }
              else
              {
                BackRefSchedName="SA13b";
                BackRefTranID="SA13b-LN"+SqlLoanPayment.sqlloan.LoanId.Data.ToString();
              }
              if(FindBackReferenceID(BackRefTranID)==false)
              {
                BackRefTranID="";
                BackRefSchedName="";
              }
              CreateRecord();
            }
          }
        }
      }
    }
    public void Get_LoanRepayments_SetTypes(string strTemp)
    {
      switch(strTemp)
      {
      case "CAN":
        this.formType="SB19A";
        TranCode="20C";
        if(SqlLoanPayment.sqlloan.sqllender.EntityTypeCode.Text=="")
          EntityType="CAN";
        else
          EntityType=SqlLoanPayment.sqlloan.sqllender.EntityTypeCode.Text;
        TranID="SB19A-LP"+SqlLoanPayment.LoanPaymentId.Data.ToString();
        BackRefSchedName="SA13a";
        BackRefTranID="SA13a-LN"+SqlLoanPayment.sqlloan.LoanId.Data.ToString();
        break;
      case "OTH":
        this.formType="SB19B";
        TranCode="20R";
        if(SqlLoanPayment.sqlloan.sqllender.EntityTypeCode.Text=="")
          EntityType="IND";
        else
          EntityType=SqlLoanPayment.sqlloan.sqllender.EntityTypeCode.Text;
        TranID="SB19B-LP"+SqlLoanPayment.LoanPaymentId.Data.ToString();
        BackRefSchedName="SA13b";
        BackRefTranID="SA13b-LN"+SqlLoanPayment.sqlloan.LoanId.Data.ToString();
        break;
      case "EMP":
        this.formType="SB19B";
        TranCode="20G";
        if(SqlLoanPayment.sqlloan.sqllender.EntityTypeCode.Text=="")
          EntityType="IND";
        else
          EntityType=SqlLoanPayment.sqlloan.sqllender.EntityTypeCode.Text;
        TranID="SB19B-LP"+SqlLoanPayment.LoanPaymentId.Data.ToString();
        BackRefSchedName="SA13b";
        BackRefTranID="SA13b-LN"+SqlLoanPayment.sqlloan.LoanId.Data.ToString();
        break;
      case "ICV":
      case "UCV":
        this.formType="SB19B";
        TranCode="20F";
        if(SqlLoanPayment.sqlloan.sqllender.EntityTypeCode.Text=="")
          EntityType="ORG";
        else
          EntityType=SqlLoanPayment.sqlloan.sqllender.EntityTypeCode.Text;
        TranID="SB19B-LP"+SqlLoanPayment.LoanPaymentId.Data.ToString();
        BackRefSchedName="SA13b";
        BackRefTranID="SA13b-LN"+SqlLoanPayment.sqlloan.LoanId.Data.ToString();
        break;
      default:
        FecReport.AddWarning(
            ExtCore_Debug.GetSourceLoc(),
            this.formType,
            "Error: Loan Creditor type Id not set on loan ("+SqlLoanPayment.LoanId.Data.ToString()+")",
            SqlLoanPayment.sqlloan.sqllender);
        break;
      }

      if(FindBackReferenceID(BackRefTranID)==false)
      {
        BackRefTranID="";
        BackRefSchedName="";
      }
    }

    /// <summary>
    /// Expenditures from Committee Account which were NOT charged to a credit card.
    /// 
    /// 12/04/2014 - Added support for Aggregation and FECMemos
    /// </summary> 
    public void Get_OperatingExpenditures()
    {
      int tmpInvoiceId=0;
      bool flgContinueFalse=false;
      ExpenditureAmount=0.0m;
      AggregateAmount=0.0m;
      lastPayeeId=0;

      this.FecReport.SetProgress_Current("Expenditure Totals",this.SqlExpenditure.dtable.Rows.Count);
      for(int x=0;x<SqlExpenditure.dtable.Rows.Count;x++)
      {
        FecReport.GetProgress_Current();
        ResetVariables();
        flgContinueFalse=false;
        SqlExpenditure.GetData(x);
        if(SqlExpenditure.sqlinvoice.sqlelection.IsRecountCycleFund.Data==true)
          flgIsRecountFunds=true;
        FindAggregete_OperatingExpenditures();

        if(SqlExpenditure.CreditCardExpenditure.Data==false)
        { // Prescreen -- only keep any non-credit card stuff
          if(SqlExpenditure.FECMemoFlag.Data==true && tmpInvoiceId==SqlExpenditure.InvoiceId.Data)
            flgContinueFalse=true;
          if(SqlExpenditure.ExpenditureDate.Data>=SqlDisc.PeriodStartDate.Data || flgContinueFalse==true)
          {
            tmpInvoiceId=SqlExpenditure.InvoiceId.Data;
            flgContinueFalse=false;
            ExpType=SqlExpenditure.sqlexpendituretype.ItemizedTransactionCode.Text;
            if(SqlExpenditure.Description.Text=="Bank Service Charge")
            {
              strExpCatDescription=SqlExpenditure.Description.Text;
              strTransDescription=SqlExpenditure.Description.Text;
              CategoryCode="001";
            }
            else
            {
              CategoryCode=SqlExpenditure.sqlexpenditurecategory.ExpenditureCategoryFECCode.Text;
              strExpCatDescription=SqlExpenditure.sqlexpenditurecategory.ExpenditureCategoryDescription.Text;
              strTransDescription=SqlExpenditure.Description.Text;
            }

            switch(this.CategoryCode)
            {
            case "011":
            case "012":
              switch(this.ExpType)
              {
              case "24U":
                if(SqlExpenditure.ForceItemization.Data==true)
                {
                  // proceed to print
                }
                else if(this.AggregateAmount <= SqlDisc.FECExpenseItemizedLevel.Data)
                {
                  // do not print
                  continue;
                }
                else if(SqlExpenditure.PreventItemization.Data==true)
                {
                  // do not print
                  continue;
                }
                else
                {
                  // proceed to print
                }
                break;
              default:
                if(SqlExpenditure.ForceItemization.Data==true)
                {
                  // proceed to print
                }
                else if(SqlExpenditure.PreventItemization.Data==true)
                {
                  // do not print
                  continue;
                }
                else
                {
                  // proceed to print
                }
                break;
              }
              break;
            default:
              if(SqlExpenditure.ForceItemization.Data==true)
              {
                // proceed to print
              }
              else if(SqlExpenditure.Amount.Data<0) // Reversing Entry
              {
                if((this.AggregateAmount + decimal.Negate(SqlExpenditure.Amount.Data)) <= SqlDisc.FECExpenseItemizedLevel.Data)
                {
                  // do not print
                  continue;
                }
                else if(SqlExpenditure.PreventItemization.Data==true)
                {
                  // do not print
                  continue;
                }
                else
                {
                  // proceed to print
                }
              }
              else if(this.AggregateAmount<=SqlDisc.FECExpenseItemizedLevel.Data)
              {
                // do not print
                continue;
              }
              else if(SqlExpenditure.PreventItemization.Data==true)
              {
                // do not print
                continue;
              }
              else
              {
                // proceed to print
              }
              break;
            }

            BuildName_Payee();
            Get_OperatingExpenditures_SetEntityType();

            formType="SB17";
            strStreet1=SqlExpenditure.sqlpayeeMemo.Street.Text;
            strStreet2=SqlExpenditure.sqlpayeeMemo.Street2.Text;
            if(SqlExpenditure.sqlpayeeMemo.Street.Text.Trim()=="")
              FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(),this.formType,"Missing required payee's (Street Line 1)",SqlExpenditure.sqlpayeeMemo);
            if(SqlExpenditure.sqlpayeeMemo.City.Text.Trim()=="")
              FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(),this.formType,"Missing required payee's (City)",SqlExpenditure.sqlpayeeMemo);
            if(SqlExpenditure.sqlpayeeMemo.State.Text.Trim()=="")
              FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(),this.formType,"Missing required payee's (State)",SqlExpenditure.sqlpayeeMemo);
            if(SqlExpenditure.sqlpayeeMemo.ZipCode.Text.Trim()=="")
              FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(),this.formType,"Missing required payee's (Zipcode)",SqlExpenditure.sqlpayeeMemo);
            strCity=SqlExpenditure.sqlpayeeMemo.City.Text.Trim();
            strState=SqlExpenditure.sqlpayeeMemo.State.Text.Trim();
            FecCommitteeID="";

            ExpenditureDate=SqlExpenditure.ExpenditureDate.Data.ToString("yyyyMMdd");
            ExpenditureAmount=SqlExpenditure.Amount.Data;
            switch(ExpType)
            {
            case "24I":
              // Do Nothing, we don't print these
              break;
            default:
              switch(ExpType)
              {
              case "24T":
                strMemoCode="";
                strMemo="Earmarked by "+SqlExpenditure.sqlinvoice.Memo.Text+" and transmitted by committee check.";
                break;
              default:
                strMemoCode="";
                if(SqlExpenditure.Description.Text.Trim()!="")
                  strMemo=SqlExpenditure.Description.Text;
                else
                  strMemo=strExpCatDescription;
                break;
              }
              TranID="SB17-EX"+SqlExpenditure.ExpenditureId.Data.ToString();
              if(SqlExpenditure.sqlpayeeMemo.ZipCode.Text.Length>5)
                zipcode=SqlExpenditure.sqlpayeeMemo.ZipCode.Text.Substring(0,5);
              else
                zipcode=SqlExpenditure.sqlpayeeMemo.ZipCode.Text;
              ElectionID=SqlExpenditure.ElectionId.Data;
              if(SqlExpenditure.sqlinvoice.sqlelection.ElectionTypeId.Data!=2 || SqlExpenditure.sqlinvoice.sqlelection.ElectionTypeId.Data!=1)
                strElectionOtherDescription=SqlExpenditure.sqlinvoice.sqlelection.ElectionName.Text;
              if(ElectionID==0)
                ElectionID=SqlExpenditure.sqlinvoice.ElectionId.Data;

              if(SqlExpenditure.sqlinvoice.CandidateXId.Data>0)
              {
                FecCandidateID=SqlExpenditure.sqlinvoice.sqlcandidate.CandidateFilerId.Text;
                if(FecCandidateID=="" && SqlExpenditure.sqlinvoice.sqlcandidate.CandidateOfficeTypeCode.Text.Trim()!="O")
                  FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(),this.formType,"Candidate or Committee not found",SqlExpenditure.sqlpayeeMemo);
                switch(SqlExpenditure.sqlinvoice.sqlcandidate.CandidateOfficeTypeCode.Text.Trim())
                {
                case "H":
                case "S":
                case "P":
                  FecCandidateOffice=SqlExpenditure.sqlinvoice.sqlcandidate.CandidateOfficeTypeCode.Text;
                  FecCandidateName=SqlExpenditure.sqlinvoice.sqlcandidate.LastFirstMiddleName.Text;
                  FecCandidateLastName=SqlExpenditure.sqlinvoice.sqlcandidate.LastName.Text;
                  FecCandidateFirstName=SqlExpenditure.sqlinvoice.sqlcandidate.FirstName.Text;
                  FecCandidateMiddleName=SqlExpenditure.sqlinvoice.sqlcandidate.MiddleName.Text;
                  FecCandidateTitleName=SqlExpenditure.sqlinvoice.sqlcandidate.Title.Text;
                  FecCandidateSuffixName=SqlExpenditure.sqlinvoice.sqlcandidate.Suffix.Text;
                  FecCandidateState=SqlExpenditure.sqlinvoice.sqlcandidate.CandidateOfficeState.Text;
                  FecCandidateDistrict=SqlExpenditure.sqlinvoice.sqlcandidate.CandidateOfficeDistrict.Text;
                  if(SqlExpenditure.sqlpayeeMemo.EntityTypeCode.Text=="CAN")
                    FecCommitteeID="";
                  else
                    FecCommitteeID=SqlExpenditure.sqlpayeeMemo.PayeeFilerId.Text;
                  break;
                case "C":
                  FecCandidateName="";
                  FecCommitteeID=SqlExpenditure.sqlinvoice.sqlcandidate.CandidateFilerId.Text;
                  FecCandidateID="";
                  break;
                case "O":
                  FecCandidateID="";
                  EntityType="ORG";
                  break;
                }
              }
              else
              {
                if(EntityType=="CAN")
                {
                  SqlCandidate.FindRow(SqlCandidate.CandidateXId,SqlExpenditure.sqlpayeeMemo.PayeeFilerEntityId.Data);
                  if(SqlCandidate.drow==null)
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(),this.formType,"Candidate Payee Expense record not setup correctly",SqlExpenditure.sqlpayeeMemo);
                  FecCandidateID=SqlCandidate.CandidateFilerId.Text;
                  FecCandidateOffice=SqlCandidate.CandidateOfficeTypeCode.Text;
                  FecCandidateName=SqlCandidate.LastFirstMiddleName.Text;
                  FecCandidateLastName=SqlCandidate.LastName.Text;
                  FecCandidateFirstName=SqlCandidate.FirstName.Text;
                  FecCandidateMiddleName=SqlCandidate.MiddleName.Text;
                  FecCandidateTitleName=SqlCandidate.Title.Text;
                  FecCandidateSuffixName=SqlCandidate.Suffix.Text;
                  FecCandidateState=SqlCandidate.CandidateOfficeState.Text;
                  FecCandidateDistrict=SqlCandidate.CandidateOfficeDistrict.Text;
                }
                if(EntityType=="PAC" || EntityType=="PTY")
                  FecCommitteeID=SqlExpenditure.sqlpayeeMemo.PayeeFilerId.Text;
              }
              if(SqlExpenditure.FECMemoFlag.Data==true)
              {
                strMemoCode="X";
                strMemo=SqlExpenditure.Memo.Text;
                if(SqlExpenditure.ExpenditureDate.Data<SqlDisc.PeriodStartDate.Data)
                  strMemo="Reimbursement reported on earlier filing:"+SqlExpenditure.Memo.Text;
                if(context.global.sqlcommitteeMaster.FECHideMemosIfPayeeUndItemizedLevel.Data==true)
                {
                  if(SqlExpenditure.sqlpayeeMemo.ExpendituresCycleThruPeriodEnd.Data<SqlDisc.FECExpenseItemizedLevel.Data)
                    continue;
                }
              }

              CreateRecord();

              if(SqlExpenditure.sqlinvoice.CreditCardPayment.Data==true)
              {
                if(IsLastExpenditureForInvoice())
                  Get_OperatingExpenditures_CreditCard(SqlExpenditure.sqlinvoice.InvoiceId.Data);
              }
              break;
            }
          }
        }
      }
    }
    public void Get_OperatingExpenditures_CreditCard(int intInvoiceId)
    { //Expenditures that were charged to a credit card.
      if(this.CreditCardInvoices.Contains(intInvoiceId))
        return;
      this.CreditCardInvoices.Add(intInvoiceId);
      this.sqlCCexpenditure=new TrlCore_SqlTable_Expenditure(context);
      this.sqlCCexpenditure.Join_Invoice();
      this.sqlCCexpenditure.Join_ExpenditureCategory();
      this.sqlCCexpenditure.Join_ExpenditureType();
      this.sqlCCexpenditure.Join_MemoPayee();
      this.sqlCCexpenditure.sqlinvoice.JoinOuter_Election();
      this.sqlCCexpenditure.sqlinvoice.JoinOuter_Candidate();
      this.sqlCCexpenditure.Join_Account();
      this.sqlCCexpenditure.sqlAccount.Join_AccountType();
      this.sqlCCexpenditure.SelectAll();
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.ElectionId);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.CandidateXId);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.InvoiceId);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.InvoiceDate);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlexpendituretype.ItemizedTransactionCode);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlexpenditurecategory.ExpenditureCategoryFECCode);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlexpenditurecategory.ExpenditureCategoryDescription);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.PayeeId);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.FirstName);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.LastName);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.CompanyName);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.Street);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.Street2);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.ZipCode);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.City);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.State);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.Phone);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.PhoneExt);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.EntityTypeCode);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.CreditorTypeCode);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.PayeeFilerId);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlAccount.sqlAccountType.CreditCard);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.sqlelection.ElectionFECCode);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.sqlelection.ElectionName);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.sqlelection.IsRecountCycleFund);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.sqlelection.ElectionTypeId);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.sqlcandidate.LastFirstMiddleName);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.sqlcandidate.LastName);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.sqlcandidate.FirstName);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.sqlcandidate.MiddleName);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.sqlcandidate.Title);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.sqlcandidate.Suffix);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.sqlcandidate.CandidateOfficeState);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.sqlcandidate.CandidateFilerId);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.sqlcandidate.CandidateOfficeTypeCode);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.sqlcandidate.CandidateFederalFlag);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.sqlcandidate.CandidateLocalDistrict);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.sqlcandidate.CandidateOfficeDistrict);
      this.sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.sqlcandidate.CandidatePartyTypeCode);
      this.sqlCCexpenditure.strWhere=this.sqlCCexpenditure.CreditCardExpenditureInvoiceId.SqlColName+"="+intInvoiceId.ToString();
      this.sqlCCexpenditure.strOrder=this.sqlCCexpenditure.ExpenditureDate.SqlColName;
      this.sqlCCexpenditure.SqlLoad();

      for(int y=0;y<sqlCCexpenditure.dtable.Rows.Count;y++)
      {
        sqlCCexpenditure.GetData(y);
        ResetVariables();
        this.intCCCandidateXID=sqlCCexpenditure.sqlinvoice.CandidateXId.Data;
        ExpType=sqlCCexpenditure.sqlexpendituretype.ItemizedTransactionCode.Text;
        if(sqlCCexpenditure.Description.Text=="Bank Service Charge")
        {
          strExpCatDescription=sqlCCexpenditure.Description.Text;
          strTransDescription=sqlCCexpenditure.Description.Text;
          CategoryCode="001";
        }
        else
        {
          CategoryCode=sqlCCexpenditure.sqlexpenditurecategory.ExpenditureCategoryFECCode.Text;
          strExpCatDescription=sqlCCexpenditure.sqlexpenditurecategory.ExpenditureCategoryDescription.Text;
          strTransDescription=sqlCCexpenditure.Description.Text;
        }

        formType="CREDIT";
        BuildName_Payee_Credit(sqlCCexpenditure);
        if(sqlCCexpenditure.sqlpayeeMemo.EntityTypeCode.Text=="")
        {
          switch(sqlCCexpenditure.sqlpayeeMemo.CreditorTypeCode.Text)
          {
          case "ICV":
          case "UCV":
            EntityType="ORG";
            break;
          case "CAN":
            EntityType="CAN";
            break;
          case "EMP":
          case "OTH":
            EntityType="IND";
            break;
          default:
            FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(),this.formType,"Info: Entity type match not found",sqlCCexpenditure.sqlpayeeMemo);
            break;
          }
        }
        else
          EntityType=sqlCCexpenditure.sqlpayeeMemo.EntityTypeCode.Text;
        strStreet1=sqlCCexpenditure.sqlpayeeMemo.Street.Text;
        strStreet2=sqlCCexpenditure.sqlpayeeMemo.Street2.Text;
        strCity=sqlCCexpenditure.sqlpayeeMemo.City.Text.Trim();
        strState=sqlCCexpenditure.sqlpayeeMemo.State.Text.Trim();
        FecCommitteeID="";

        ExpenditureDate=sqlCCexpenditure.sqlinvoice.InvoiceDate.Data.ToString("yyyyMMdd");
        ExpenditureAmount=sqlCCexpenditure.Amount.Data;
        switch(ExpType)
        {
        case "24I":
          // Do Nothing, we don't print these
          break;
        default:
          switch(ExpType)
          {
          case "24T":
            strMemoCode="";
            strMemo="Earmarked by "+sqlCCexpenditure.sqlinvoice.Memo.Text+" and transmitted by committee check.";
            break;
          default:
            strMemoCode="";
            if(sqlCCexpenditure.Description.Text.Trim()!="")
              strMemo=sqlCCexpenditure.Description.Text;
            else
              strMemo=strExpCatDescription;
            break;
          }

          TranID="SB17-EX"+sqlCCexpenditure.ExpenditureId.Data.ToString();
          if(sqlCCexpenditure.sqlpayeeMemo.ZipCode.Text.Length>5)
            zipcode=sqlCCexpenditure.sqlpayeeMemo.ZipCode.Text.Substring(0,5);
          else
            zipcode=sqlCCexpenditure.sqlpayeeMemo.ZipCode.Text;
          ElectionID=sqlCCexpenditure.ElectionId.Data;
          if(sqlCCexpenditure.sqlinvoice.sqlelection.IsRecountCycleFund.Data==true)
            strElectionOtherDescription=sqlCCexpenditure.sqlinvoice.sqlelection.ElectionName.Text;
          if(sqlCCexpenditure.sqlinvoice.sqlelection.ElectionTypeId.Data!=2 || sqlCCexpenditure.sqlinvoice.sqlelection.ElectionTypeId.Data!=1)
            strElectionOtherDescription=sqlCCexpenditure.sqlinvoice.sqlelection.ElectionName.Text;
          if(ElectionID==0)
            ElectionID=sqlCCexpenditure.sqlinvoice.ElectionId.Data;

          if(sqlCCexpenditure.sqlinvoice.CandidateXId.Data>0)
          {
            FecCandidateID=sqlCCexpenditure.sqlinvoice.sqlcandidate.CandidateFilerId.Text;
            if(FecCandidateID=="" && sqlCCexpenditure.sqlinvoice.sqlcandidate.CandidateOfficeTypeCode.Text.Trim()!="O")
              FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(),this.formType,"Candidate or Committee not found",sqlCCexpenditure.sqlpayeeMemo);
            switch(sqlCCexpenditure.sqlinvoice.sqlcandidate.CandidateOfficeTypeCode.Text.Trim())
            {
            case "H":
            case "S":
            case "P":
              FecCandidateOffice=sqlCCexpenditure.sqlinvoice.sqlcandidate.CandidateOfficeTypeCode.Text;
              FecCandidateName=sqlCCexpenditure.sqlinvoice.sqlcandidate.LastFirstMiddleName.Text;
              FecCandidateLastName=sqlCCexpenditure.sqlinvoice.sqlcandidate.LastName.Text;
              FecCandidateFirstName=sqlCCexpenditure.sqlinvoice.sqlcandidate.FirstName.Text;
              FecCandidateMiddleName=sqlCCexpenditure.sqlinvoice.sqlcandidate.MiddleName.Text;
              FecCandidateTitleName=sqlCCexpenditure.sqlinvoice.sqlcandidate.Title.Text;
              FecCandidateSuffixName=sqlCCexpenditure.sqlinvoice.sqlcandidate.Suffix.Text;
              FecCandidateState=sqlCCexpenditure.sqlinvoice.sqlcandidate.CandidateOfficeState.Text;
              FecCandidateDistrict=sqlCCexpenditure.sqlinvoice.sqlcandidate.CandidateOfficeDistrict.Text;
              if(sqlCCexpenditure.sqlpayeeMemo.EntityTypeCode.Text=="CAN")
                FecCommitteeID="";
              else
                FecCommitteeID=sqlCCexpenditure.sqlpayeeMemo.PayeeFilerId.Text;
              break;
            case "C":
              FecCandidateName="";
              FecCommitteeID=sqlCCexpenditure.sqlinvoice.sqlcandidate.CandidateFilerId.Text;
              FecCandidateID="";
              break;
            case "O":
              FecCandidateID="";
              EntityType="ORG";
              break;
            }
          }
          else if(EntityType=="CAN")
          {
            if(SqlCandidate.FindCandidatebyID_ReturnZeroOnNotFound(sqlCCexpenditure.sqlpayeeMemo.PayeeFilerEntityId.Data)==0)
              FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(),this.formType,"Candidate Payee Expense record not setup correctly",sqlCCexpenditure.sqlpayeeMemo);
            FecCandidateID=SqlCandidate.CandidateFilerId.Text;
            FecCandidateOffice=SqlCandidate.CandidateOfficeTypeCode.Text;
            FecCandidateName=SqlCandidate.LastFirstMiddleName.Text;
            FecCandidateLastName=SqlCandidate.LastName.Text;
            FecCandidateFirstName=SqlCandidate.FirstName.Text;
            FecCandidateMiddleName=SqlCandidate.MiddleName.Text;
            FecCandidateTitleName=SqlCandidate.Title.Text;
            FecCandidateSuffixName=SqlCandidate.Suffix.Text;
            FecCandidateState=SqlCandidate.CandidateOfficeState.Text;
            FecCandidateDistrict=SqlCandidate.CandidateOfficeDistrict.Text;
          }

          strMemoCode="X";
          CreateRecord();
          break;
        }
      }
    }
    public void Get_OperatingExpenditures_SetEntityType()
    {
      if(SqlExpenditure.sqlpayeeMemo.EntityTypeCode.Text=="")
      {
        switch(SqlExpenditure.sqlpayeeMemo.CreditorTypeCode.Text)
        {
        case "ICV":
        case "UCV":
          EntityType="ORG";
          break;
        case "CAN":
          EntityType="CAN";
          break;
        case "EMP":
        case "OTH":
          EntityType="IND";
          break;
        default:
          FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(),"FM3 Sch_B","Entity type match not found for Payee",SqlExpenditure.sqlpayeeMemo);
          break;
        }
      }
      else
        EntityType=SqlExpenditure.sqlpayeeMemo.EntityTypeCode.Text;
    }
    public void Get_RefundsOfContributions()
    {
      if(this.SqlContributionRefund.dtable.Rows.Count>0)
      {
        FecReport.SetProgress_Current("Contribution Refunds",SqlContributionRefund.dtable.Rows.Count);

        for(int x=0;x<SqlContributionRefund.dtable.Rows.Count;x++)
        {
          FecReport.GetProgress_Current();
          ResetVariables();
          CategoryCode="010";
          SqlContributionRefund.GetData(x);
          if(SqlContributionRefund.sqlcontribution.sqlelection.IsRecountCycleFund.Data==true)
            flgIsRecountFunds=true;

          if(SqlContributionRefund.Date.Data>=SqlDisc.PeriodStartDate.Data)
          {
            if(SqlContributionRefund.ForceItemization.Data==true)
            {
              // proceed to print
            }
            else if(SqlContributionRefund.PreventItemization.Data==true)
            {
              // do not print
              continue;
            }
            else
            {
              // proceed to print
            }
 
            if(FecReport.PerformanceMode==true)
            {
              if(FecReport.IsContributionRefundItemized(SqlContributionRefund.drow)!=true)
                continue;
            }
              BuildName_Contributor_Refund();
              ExpenditureAmount=SqlContributionRefund.Amount.Data;
              ExpenditureDate=SqlContributionRefund.Date.Data.ToString("yyyyMMdd");
              strStreet1=SqlContributionRefund.sqlvoter.sqladdressHome.Street.Text;
              strStreet2=SqlContributionRefund.sqlvoter.sqladdressHome.Street2.Text;
              strCity=SqlContributionRefund.sqlvoter.sqladdressHome.City.Text;
              strState=SqlContributionRefund.sqlvoter.sqladdressHome.State.Text;
              strMemoCode="";
              strMemo=SqlContributionRefund.Description.Text;
              strTransDescription="Contribution Refund";
              if(SqlContributionRefund.sqlvoter.sqladdressHome.ZipCode.Text.Length>5)
                zipcode=SqlContributionRefund.sqlvoter.sqladdressHome.ZipCode.Text.Substring(0,5);
              else
                zipcode=SqlContributionRefund.sqlvoter.sqladdressHome.ZipCode.Text;
              Get_RefundsOfContributions_SetTypes();

              if(EntityType=="CCM" || EntityType=="PAC")
              {
                FecCommitteeID=SqlContributionRefund.sqlvoter.EntityFilerId.Text;
                if(SqlContributionRefund.sqlvoter.CandidateXid.Data>0)
                {
                  FecCandidateID=SqlContributionRefund.sqlvoter.sqlcandidate.CandidateFilerId.Text;
                  FecCandidateName=BuildName_Contributor_Refund(SqlContributionRefund.sqlvoter.sqlcandidate.LastFirstMiddleName.Text);
                  FecCandidateLastName="";
                  FecCandidateFirstName="";
                  FecCandidateMiddleName="";
                  FecCandidateTitleName="";
                  FecCandidateSuffixName="";
                  FecCandidateOffice=SqlContributionRefund.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text;
                  FecCandidateState=SqlContributionRefund.sqlvoter.sqlcandidate.CandidateOfficeState.Text;
                  FecCandidateDistrict=SqlContributionRefund.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text;
                }
              }
              else if(EntityType=="CAN")
              {
                FecCandidateID=context.global.sqlcommitteeMaster.CandidateFECNumber.Text;
                FecCandidateName=BuildName_Contributor_Refund(context.global.sqlcommitteeMaster.CandidateName.Text);
                FecCandidateLastName=SqlContributionRefund.sqlvoter.LastName.Text;
                FecCandidateFirstName=SqlContributionRefund.sqlvoter.FirstName.Text;
                FecCandidateMiddleName=SqlContributionRefund.sqlvoter.MiddleName.Text;
                FecCandidateTitleName=SqlContributionRefund.sqlvoter.Title.Text;
                FecCandidateSuffixName=SqlContributionRefund.sqlvoter.Suffix.Text;
                FecCandidateState=context.global.sqlcommitteeMaster.JurisdictionState.Text;
                FecCandidateDistrict=context.global.sqlcommitteeMaster.JurisdictionCD.Text;
                switch(context.global.sqlcommitteeMaster.OfficeSought.Data)
                {
                case (int)TrlCore_Enum_Office.US_Representative:
                  FecCandidateOffice="H";
                  break;
                case (int)TrlCore_Enum_Office.US_Senator:
                  FecCandidateOffice="S";
                  break;
                case (int)TrlCore_Enum_Office.US_President:
                  FecCandidateOffice="P";
                  break;
                }
              }
              ElectionID=SqlContributionRefund.sqlcontribution.ElectionId.Data;
              if(SqlContributionRefund.sqlcontribution.sqlelection.IsRecountCycleFund.Data==true)
                strElectionOtherDescription=SqlContributionRefund.sqlcontribution.sqlelection.ElectionName.Text;
              if(SqlContributionRefund.sqlcontribution.sqlelection.ElectionTypeId.Data!=2 || SqlContributionRefund.sqlcontribution.sqlelection.ElectionTypeId.Data!=1)
                strElectionOtherDescription=SqlContributionRefund.sqlcontribution.sqlelection.ElectionName.Text;

              CreateRecord();

          }
        }
      }
    }
    public void Get_RefundsOfContributions_SetTypes()
    {
      switch(SqlContributionRefund.sqlvoter.ContributorTypeId.Data)
      {
      case 3: //ORG
        this.formType="SB20a";
        TranCode="22Y";
        strTransDescription="Contribution Ref to Corporation";
        TranID="SB20a-CR"+SqlContributionRefund.ContributionRefundId.Data.ToString();
        EntityType="ORG";
        BackRefTranID="SA11Ai-CN"+SqlContributionRefund.ContributionId.Data.ToString();
        BackRefSchedName="SA11Ai";
        break;
      case 1: //IND
      case 5: //OTHER
        this.formType="SB20a";
        TranCode="22Y";
        strTransDescription="Contribution Ref to Individual";
        TranID="SB20a-CR"+SqlContributionRefund.ContributionRefundId.Data.ToString();
        EntityType="IND";
        BackRefTranID="SA11Ai-CN"+SqlContributionRefund.ContributionId.Data.ToString();
        BackRefSchedName="SA11Ai";
        break;
      case 2: //ORG
        this.formType="SB20a";
        TranCode="22Y";
        strTransDescription="Contribution Ref to Partnership";
        TranID="SB20a-CR"+SqlContributionRefund.ContributionRefundId.Data.ToString();
        EntityType="ORG";
        BackRefTranID="SA11Ai-CN"+SqlContributionRefund.ContributionId.Data.ToString();
        BackRefSchedName="SA11Ai";
        break;
      case 6: //CAN
        this.formType="SB20a";
        TranCode="22Y";
        strTransDescription="Contribution Ref to Candidate";
        TranID="SB20a-CR"+SqlContributionRefund.ContributionRefundId.Data.ToString();
        EntityType="CAN";
        BackRefTranID="SA11D-CN"+SqlContributionRefund.ContributionId.Data.ToString();
        BackRefSchedName="SA11D";
        break;
      case 7: //CCM
        this.formType="SB20b";
        TranCode="22Z";
        strTransDescription="Contribution Ref to Can/Cmt";
        TranID="SB20b-CR"+SqlContributionRefund.ContributionRefundId.Data.ToString();
        EntityType="CCM";
        BackRefTranID="SA11B-CN"+SqlContributionRefund.ContributionId.Data.ToString();
        BackRefSchedName="SA11B";
        break;
      case 8: //PAC
        this.formType="SB20c";
        TranCode="22Z";
        TranID="SB20c-CR"+SqlContributionRefund.ContributionRefundId.Data.ToString();
        strTransDescription="Contribution Refund to MCPC";
        EntityType="PAC";
        BackRefTranID="SA11C-CN"+SqlContributionRefund.ContributionId.Data.ToString();
        BackRefSchedName="SA11C";
        break;
      case 4: //CCM
        this.formType="SB20c";
        TranCode="22Z";
        TranID="SB20c-CR"+SqlContributionRefund.ContributionRefundId.Data.ToString();
        strTransDescription="Contribution Refund to MCPC";
        EntityType="CCM";
        BackRefTranID="SA11C-CN"+SqlContributionRefund.ContributionId.Data.ToString();
        BackRefSchedName="SA11C";
        break;
      case 20: //PAC
        this.formType="SB20c";
        TranCode="22Z";
        TranID="SB20c-CR"+SqlContributionRefund.ContributionRefundId.Data.ToString();
        strTransDescription="Contribution Refund to non-federal MCPC";
        EntityType="CCM";
        BackRefTranID="SA11C-CN"+SqlContributionRefund.ContributionId.Data.ToString();
        BackRefSchedName="SA11C";
        break;
      default:
        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(),this.formType,"Warning: Contributor Type Id ("+SqlContributionRefund.sqlvoter.ContributorTypeId.Data.ToString()+") is wrong for voter",SqlContributionRefund.sqlvoter);
        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(),this.formType,"Contributor type for voter \""+SqlContributionRefund.sqlvoter.GetFullNameIfSelected()+" - is not valid for a contribution refund, and will prevent the creation of the FEC PDF file.");
        break;
      }

      if(FindBackReferenceID(BackRefTranID)==false)
      {
        BackRefTranID="";
        BackRefSchedName="";
      }
    }
    
    /// <summary>
    /// 11(c) TRANSFERS (OUT) FROM AFFLIATED COMMITTEE
    /// (Can't find evidence of these yet)
    /// </summary> 
    public void Get_TransfersOut_Refunds()
    {
    }
    public void Get_TransfersToOtherCommittees()
    {
      FecReport.SetProgress_Current("Transfers Out",SqlTransferOut.dtable.Rows.Count);
      for(int x=0;x<SqlTransferOut.dtable.Rows.Count;x++)
      {
        FecReport.GetProgress_Current();
        ResetVariables();
        SqlTransferOut.GetData(x);
        if(SqlTransferOut.Date.Data>=SqlDisc.PeriodStartDate.Data)
        {
          formType="SB18";
          BuildName_Transferee(SqlTransferOut.sqlTransferee.EntityTypeId.Data);
          EntityType=SqlTransferOut.sqlTransferee.sqlentitytype.EntityTypeCode.Text;
          strStreet1=SqlTransferOut.sqlTransferee.Street.Text;
          strStreet2=SqlTransferOut.sqlTransferee.Street2.Text;
          strfilerID=SqlTransferOut.sqlTransferee.FilerId.Text;
          ExpenditureDate=SqlTransferOut.Date.Data.ToString("yyyyMMdd");
          ExpenditureAmount=SqlTransferOut.Amount.Data;
          strMemoCode="";
          strMemo="";
          TranID="SB18-TO"+SqlTransferOut.TransferOutId.Data.ToString();
          strTransDescription="Transfer Out";
          strCity=SqlTransferOut.sqlTransferee.sqlzipcode.City.Text;
          strState=SqlTransferOut.sqlTransferee.sqlzipcode.State.Text;
          if(SqlTransferOut.sqlTransferee.ZipCode.Text.Length>5)
            zipcode=SqlTransferOut.sqlTransferee.ZipCode.Text.Substring(0,5);
          else
            zipcode=SqlTransferOut.sqlTransferee.ZipCode.Text;
          ElectionID=SqlTransferOut.ElectionId.Data;

          CreateRecord();
        }
      }
    }
    public bool IsLastExpenditureForInvoice()
    {
      // Check to see if we are on the last expenditure for the invoice.
      int intPos=SqlExpenditure.RowNumber+1;
      if(intPos==SqlExpenditure.dtable.Rows.Count)
        return true;
      DataRow drowNext=SqlExpenditure.dtable.Rows[intPos];
      if(SqlExpenditure.InvoiceId.GetDataForSpecifiedRow(drowNext)==SqlExpenditure.InvoiceId.Data)
        return false;
      else
        return true;
    }
    public void ResetVariables()
    {
      formType="";
      EntityType="";
      CategoryCode="";
      strExpCatDescription="";
      strfilerID="";
      strName="";
      strNameCompany="";
      strNameFirst="";
      strNameLast="";
      strNameMiddle="";
      strNamePrefix="";
      strNameSuffix="";
      strCCNameCompany="";
      strCCNameFirst="";
      strCCNameLast="";
      strCCNameMiddle="";
      strCCNamePrefix="";
      strCCNameSuffix="";
      strStreet1="";
      strStreet2="";
      strCity="";
      strState="";
      zipcode="";
      TranCode="";
      strTransDescription="";
      ExpenditureDate="";
      ExpType="";
      FecCommitteeID="";
      FecCandidateID="";
      FecCandidateName="";
      FecCandidateOffice="";
      FecCandidateState="";
      FecCandidateDistrict="";
      FecCandidateLastName="";
      FecCandidateFirstName="";
      FecCandidateMiddleName="";
      FecCandidateTitleName="";
      FecCandidateSuffixName="";
      TranID="";
      strMemoCode="";
      strMemo="";
      BackRefTranID="";
      BackRefSchedName="";
      flgIsRecountFunds=false;
      strElectionOtherDescription="";
      intCCCandidateXID=0;
    }

    public override void Save(ExtCore_SqlConn sqlconn)
    {
      for(int x=0;x<SqlScheduleB.dtable.Rows.Count;x++)
      {
        SqlScheduleB.GetData(x);
        SqlScheduleB.SB_RptId.Data=SqlDisc.DisclosureReportId.Data;
        SqlScheduleB.SetData();

        SqlScheduleB.SqlInsert(sqlconn);
      }
    }
  }
}
