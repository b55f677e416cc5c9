using System;
using System.Data;
using System.Reflection;
using ExtCore;
using TrlCore;
namespace FecDisclosure
{
    public class FecScheduleB_F3X : FecScheduleB_Base
    {
        bool boolConNonMon { get; set; }
        private decimal AggregateAmount { get; set; }
        private decimal ExpenditureAmount { get; set; }
        private ExtCore_ArrayList CreditCardInvoices { get; set; }
        private int ElectionID { get; set; }
        private int lastPayeeId { get; set; }
        private int LastVoterID { get; set; }
        private string BackRefSchedName { get; set; }
        private string BackRefTranID { get; set; }
        private string CategoryCode { get; set; }
        private string EntityType { get; set; }
        private string ExpenditureDate { get; set; }
        private string ExpType { get; set; }
        private string FecCandidateDistrict { get; set; }
        private string FecCandidateFirstName { get; set; }
        private string FecCandidateID { get; set; }
        private string FecCandidateLastName { get; set; }
        private string FecCandidateMiddleName { get; set; }
        private string FecCandidateName { get; set; }
        private string FecCandidateOffice { get; set; }
        private string FecCandidateState { get; set; }
        private string FecCandidateSuffixName { get; set; }
        private string FecCandidateTitleName { get; set; }
        private string FecCommitteeID { get; set; }
        private string formType { get; set; } = "";
        private string strCity { get; set; }
        private string strExpCatDescription { get; set; }
        private string strMemo { get; set; }
        private string strMemoCode { get; set; }
        private string strName { get; set; }
        private string strNameCompany { get; set; }
        private string strNameFirst { get; set; }
        private string strNameLast { get; set; }
        private string strNameMiddle { get; set; }
        private string strNamePrefix { get; set; }
        private string strNameSuffix { get; set; }
        private string strState { get; set; }
        private string strStreet1 { get; set; }
        private string strStreet2 { get; set; }
        private string strTransDescription { get; set; }
        private string TranCode { get; set; }
        private string TranID { get; set; }
        private string zipcode { get; set; }
        public TrlCore_SqlTable_Expenditure sqlCCexpenditure { get; set; }
        //--------------------------------------------------
        public FecScheduleB_F3X(TrlCore_Context context, FecForm3X fecform3x) : base(context, fecform3x)
        {
            CreditCardInvoices = new ExtCore_ArrayList(context);
            context.global.GetLogonCommittee();
        }
        //--------------------------------------------------
        public override void Generate()
        {
            PrepareTable();
            EntityType = "";
            BackRefTranID = "";
            BackRefSchedName = "";
            Get_LoanRepayments();
            boolConNonMon = false;
            Get_OperatingExpenditures();
            Get_RefundsOfContributions();
            boolConNonMon = true;
            Get_Contribution_NonMonetary();
            Get_Contribution();
            boolConNonMon = false;
            Get_TransfersOut_Refunds();
            Get_TransfersToOtherCommittees();
        }
        //--------------------------------------------------
        public void GenerateSwitch()
        {
            switch (formType)
            {
                case "SB21b":
                    switch (CategoryCode)
                    {
                        case "007":
                            if (ExpType == "CVN")
                            {
                                formType = "SB29";
                                TranID = TranID.Replace("SB21b", "SB29");
                            }
                            break;
                        case "011":
                        case "012":
                            formType = "SB29";
                            TranID = TranID.Replace("SB21b", "SB29");
                            break;
                    }

                    if (boolConNonMon)
                    { GenerateContribution_NonMonetary(); }
                    else
                    { GenerateAllOthers(); }
                    break;
                case "SB23":
                    if (ExpType == "24K" || ExpType == "24Z")
                    {
                        GenerateAllOthers();
                    }
                    else if (ExpType == "24T")
                    {
                        GenerateContribution_OutgoingEarMark_DepositedAndForwardedByCommitteeCheck();
                    }
                    else
                    {
                        GenerateContribution_OutgoingEarmark_PassThrough();/*Earmark Pass Through is when a committee recived and earmark for a candidate and gives the checks directly to the candidate.*/
                    }
                    break;
                case "SB26":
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
        //--------------------------------------------------
        public void GenerateAllOthers()
        {
            SqlScheduleB.SqlInitialize();
            SqlScheduleB.Include.Data = true;
            SqlScheduleB.FormType.Text = formType;
            SqlScheduleB.FecCommitteeId.Text = context.global.sqlcommitteeMaster.FECNumber.Text;

            if (SqlScheduleB.FecCommitteeId.Text == "")
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Required Filer Committee Id Number.", context.global.sqlcommitteeMaster);
            }

            SqlScheduleB.EntityType.Text = EntityType;
            if (strStreet1.Length > 34)
            {
                if (strStreet2 != "")
                {
                    SqlScheduleB.PayeeStreet.Assign_Truncate(strStreet1);
                    SqlScheduleB.PayeeStreet2.Text = strStreet2;
                }
                else
                {
                    SqlScheduleB.PayeeStreet.Text = strStreet1.Substring(0, 34);
                    strStreet2 = strStreet1.Substring(34, strStreet1.Length - 34);
                    SqlScheduleB.PayeeStreet2.Text = strStreet2;
                }
            }
            else
            {
                SqlScheduleB.PayeeStreet.Text = strStreet1;
                SqlScheduleB.PayeeStreet2.Text = strStreet2;
            }
            SqlScheduleB.PayeeCity.Assign_Truncate(strCity);
            if (strState.Length > 2)
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, Contributors address field [state] is required to be abbreviated before it can reported. (+strState+)");

            }
            else
            {
                SqlScheduleB.PayeeState.Text = strState;
            }

            SqlScheduleB.PayeeZipCode.Text = zipcode;
            SqlScheduleB.ExpenditurePurpose.Text = strTransDescription;
            bool suppressElection = SqlDisc.SuppressElection.Data;
            if (suppressElection)
            {
                if (formType == "SB28a" || formType == "SB28b" || formType == "SB28c")
                {
                    suppressElection = false;
                }
            }
            if (suppressElection == false)
            {
                string electioncode = SqlElection.GetElectionCode(ElectionID);
                SqlScheduleB.ElectionCode.Text = electioncode;
                //  Filler committees must enter the name of "Other" election now. There is no need to limit their entry to 20 characters.
                if (electioncode.StartsWith("O") || electioncode.StartsWith("R") || electioncode.StartsWith("S") || electioncode.StartsWith("C"))
                {
                    SqlScheduleB.ElectionOtherDescription.Assign_Truncate(TrlCore_SqlTable_Election.GetElectionNameStatic(context, ElectionID));
                }
            }

            if (ExpenditureDate.Length > 0)
            {
                SqlScheduleB.ExpenditureDate.Data = int.Parse(ExpenditureDate);
            }
            SqlScheduleB.ExpenditureAmount.Data = ExpenditureAmount;
            switch (ExpType)
            {
                case "24Z":
                case "24F":
                case "24N":
                case "24K":
                    SqlScheduleB.BeneficiaryCommitteeFecId.Text = FecCommitteeID;
                    SqlScheduleB.BeneficiaryCommitteeName.Assign_Truncate(strNameCompany);
                    SqlScheduleB.BeneficiaryCandidateFecId.Text = FecCandidateID;
                    SqlScheduleB.BeneficiaryCandidateLastName.Text = ExtCore_String.Truncate(context, FecCandidateLastName, 30);
                    SqlScheduleB.BeneficiaryCandidateFirstName.Text = ExtCore_String.Truncate(context, FecCandidateFirstName, 20);
                    SqlScheduleB.BeneficiaryCandidateMiddleName.Text = FecCandidateMiddleName;
                    SqlScheduleB.BeneficiaryCandidatePrefix.Text = FecCandidateTitleName;
                    SqlScheduleB.BeneficiaryCandidateSuffix.Text = FecCandidateSuffixName;
                    SqlScheduleB.BeneficiaryCandidateOffice.Text = FecCandidateOffice;
                    SqlScheduleB.BeneficiaryCandidateState.Text = FecCandidateState;
                    break;
                default:
                    SqlScheduleB.BeneficiaryCommitteeFecId.Text = "";
                    SqlScheduleB.BeneficiaryCommitteeName.Assign_Truncate("");
                    SqlScheduleB.BeneficiaryCandidateFecId.Text = "";
                    SqlScheduleB.BeneficiaryCandidateLastName.Text = "";
                    SqlScheduleB.BeneficiaryCandidateFirstName.Text = "";
                    SqlScheduleB.BeneficiaryCandidateMiddleName.Text = "";
                    SqlScheduleB.BeneficiaryCandidatePrefix.Text = "";
                    SqlScheduleB.BeneficiaryCandidateSuffix.Text = "";
                    SqlScheduleB.BeneficiaryCandidateOffice.Text = "";
                    SqlScheduleB.BeneficiaryCandidateState.Text = "";
                    break;
            }
            if (FecCandidateDistrict.Length > 0)
            { SqlScheduleB.BeneficiaryCandidateDistrict.Data = int.Parse(FecCandidateDistrict); }
            SqlScheduleB.ConduitName.Text = "";
            SqlScheduleB.ConduitStreet.Text = "";
            SqlScheduleB.ConduitStreet2.Text = "";
            SqlScheduleB.ConduitCity.Text = "";
            SqlScheduleB.ConduitState.Text = "";
            SqlScheduleB.ConduitZipCode.Text = "";
            SqlScheduleB.MemoCode.Text = strMemoCode;
            SqlScheduleB.MemoText.Text = strMemo.Trim();
            SqlScheduleB.TranId.Text = TranID;
            SqlScheduleB.BackRefTranId.Text = BackRefTranID;
            SqlScheduleB.BackRefScheduleName.Text = BackRefSchedName;
            SqlScheduleB.ReferenceToSIorSLSystemCode.Text = "";
            SqlScheduleB.CategoryCode.Text = CategoryCode;

            SqlScheduleB.PayeeCompanyName.Assign_Truncate(strNameCompany);
            SqlScheduleB.PayeeLastName.Text = strNameLast;
            SqlScheduleB.PayeeFirstName.Text = strNameFirst;
            SqlScheduleB.PayeeMiddleName.Text = strNameMiddle;
            SqlScheduleB.PayeePrefix.Text = strNamePrefix;
            SqlScheduleB.PayeeSuffix.Text = strNameSuffix;
            SqlScheduleB.CreateDataRow();
        }
        //--------------------------------------------------
        public void GenerateContribution_OutgoingEarMark_DepositedAndForwardedByCommitteeCheck()
        {
            SqlScheduleB.SqlInitialize();
            SqlScheduleB.Include.Data = true;
            SqlScheduleB.SB_RptId.Data = SqlDisc.DisclosureReportId.Data;
            SqlScheduleB.FormType.Text = formType;
            SqlScheduleB.FecCommitteeId.Text = context.global.sqlcommitteeMaster.FECNumber.Text;

            if (SqlScheduleB.FecCommitteeId.Text == "")
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Required Filer Committee Id Number.", context.global.sqlcommitteeMaster);
            }

            SqlScheduleB.EntityType.Text = EntityType;
            SqlScheduleB.PayeeStreet.Text = SqlExpenditure.sqlinvoice.sqlpayee.Street.Text;
            SqlScheduleB.PayeeStreet2.Text = SqlExpenditure.sqlinvoice.sqlpayee.Street2.Text;
            strCity = SqlExpenditure.sqlinvoice.sqlpayee.City.Text;
            SqlScheduleB.PayeeCity.Assign_Truncate(strCity);

            if (SqlExpenditure.sqlinvoice.sqlpayee.State.Text.Length > 2)
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, Contributors address field [state] is required to be abbreviated before it can reported. (+strState+)", SqlContribution.sqlvoter);

            }
            else
            { SqlScheduleB.PayeeState.Text = SqlExpenditure.sqlinvoice.sqlpayee.State.Text; }

            if (SqlExpenditure.sqlinvoice.sqlpayee.ZipCode.Text.Length > 5)
            {
                zipcode = SqlExpenditure.sqlinvoice.sqlpayee.ZipCode.Text.Substring(0, 5);
            }
            else
            { zipcode = SqlExpenditure.sqlinvoice.sqlpayee.ZipCode.Text; }

            SqlScheduleB.PayeeZipCode.Text = zipcode;
            SqlScheduleB.ExpenditurePurpose.Text = strTransDescription;

            if (SqlDisc.SuppressElection.Data == false)
            {
                SqlScheduleB.ElectionCode.Text = SqlElection.GetElectionCode(SqlContribution.ElectionId.Data);
                SqlScheduleB.ElectionOtherDescription.Text = "";
            }

            ExpenditureDate = SqlExpenditure.ExpenditureDate.Data.ToString("yyyyMMdd");

            if (ExpenditureDate.Length > 0)
            {
                SqlScheduleB.ExpenditureDate.Data = int.Parse(ExpenditureDate);
            }
            SqlScheduleB.ExpenditureAmount.Data = SqlExpenditure.Amount.Data;

            SqlScheduleB.BeneficiaryCommitteeFecId.Text = FecCommitteeID;
            SqlScheduleB.BeneficiaryCommitteeName.Text = strNameCompany;
            SqlScheduleB.BeneficiaryCandidateFecId.Text = FecCandidateID;
            SqlScheduleB.BeneficiaryCandidateLastName.Text = FecCandidateLastName;
            SqlScheduleB.BeneficiaryCandidateFirstName.Text = FecCandidateFirstName;
            SqlScheduleB.BeneficiaryCandidateMiddleName.Text = FecCandidateMiddleName;
            SqlScheduleB.BeneficiaryCandidatePrefix.Text = FecCandidateTitleName;
            SqlScheduleB.BeneficiaryCandidateSuffix.Text = FecCandidateSuffixName;
            SqlScheduleB.BeneficiaryCandidateOffice.Text = FecCandidateOffice;
            SqlScheduleB.BeneficiaryCandidateState.Text = FecCandidateState;
            if (FecCandidateDistrict.Length > 0)
            { SqlScheduleB.BeneficiaryCandidateDistrict.Data = int.Parse(FecCandidateDistrict); }
            SqlScheduleB.ConduitName.Text = "";
            SqlScheduleB.ConduitStreet.Text = "";
            SqlScheduleB.ConduitStreet2.Text = "";
            SqlScheduleB.ConduitCity.Text = "";
            SqlScheduleB.ConduitState.Text = "";
            SqlScheduleB.ConduitZipCode.Text = "";

            SqlScheduleB.MemoCode.Text = "";
            SqlScheduleB.MemoText.Text = strMemo;
            SqlScheduleB.TranId.Text = TranID;
            SqlScheduleB.ReferenceToSIorSLSystemCode.Text = "";
            SqlScheduleB.CategoryCode.Text = CategoryCode;
            SqlScheduleB.PayeeCompanyName.Assign_Truncate(SqlExpenditure.sqlinvoice.sqlpayee.CompanyName.Text);
            SqlScheduleB.PayeeLastName.Text = SqlExpenditure.sqlinvoice.sqlpayee.LastName.Text;
            SqlScheduleB.PayeeFirstName.Text = SqlExpenditure.sqlinvoice.sqlpayee.FirstName.Text;
            SqlScheduleB.CreateDataRow();
        }
        //--------------------------------------------------
        public void GenerateContribution_OutgoingEarmark_PassThrough()
        {
            /*
             * This method is for when a contributor passes an earmarked contribution through to the candidate, 
             * indicating the reason for the passthrough and establishing the recipient are nonitemized schedule B.*/
            SqlScheduleB.SqlInitialize();
            SqlScheduleB.Include.Data = true;
            SqlScheduleB.FormType.Text = formType;
            SqlScheduleB.FecCommitteeId.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            if (SqlScheduleB.FecCommitteeId.Text == "")
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Required Filer Committee Id Number.", context.global.sqlcommitteeMaster);
            }

            SqlScheduleB.EntityType.Text = EntityType;
            SqlScheduleB.PayeeStreet.Text = SqlContribution.sqlvoter.sqladdressHome.Street.Text;
            SqlScheduleB.PayeeStreet2.Text = SqlContribution.sqlvoter.sqladdressHome.Street2.Text;
            strCity = SqlContribution.sqlvoter.sqladdressHome.City.Text;
            SqlScheduleB.PayeeCity.Assign_Truncate(strCity);

            if (SqlContribution.sqlvoter.sqladdressHome.State.Text.Length > 2)
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, Contributors address field [state] is required to be abbreviated before it can reported. (+strState+)", SqlContribution.sqlvoter);

            }
            else
            { SqlScheduleB.PayeeState.Text = SqlContribution.sqlvoter.sqladdressHome.State.Text; }

            if (SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5)
            {
                zipcode = SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text.Substring(0, 5);
            }
            else
            { zipcode = SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text; }

            SqlScheduleB.PayeeZipCode.Text = zipcode;

            SqlScheduleB.ExpenditurePurpose.Text = strTransDescription;

            if (SqlDisc.SuppressElection.Data == false)
            {
                SqlScheduleB.ElectionCode.Text = SqlElection.GetElectionCode(SqlContribution.ElectionId.Data);
                SqlScheduleB.ElectionOtherDescription.Text = "";
            }

            ExpenditureDate = SqlContribution.ContributionDate.Data.ToString("yyyyMMdd");

            if (ExpenditureDate.Length > 0)
            {
                SqlScheduleB.ExpenditureDate.Data = int.Parse(ExpenditureDate);
            }
            SqlScheduleB.ExpenditureAmount.Data = SqlContribution.Amount.Data;
            SqlScheduleB.BeneficiaryCommitteeFecId.Text = FecCommitteeID;
            SqlScheduleB.BeneficiaryCommitteeName.Text = strNameCompany;
            SqlScheduleB.BeneficiaryCandidateFecId.Text = FecCandidateID;
            SqlScheduleB.BeneficiaryCandidateLastName.Text = FecCandidateLastName;
            SqlScheduleB.BeneficiaryCandidateFirstName.Text = FecCandidateFirstName;
            SqlScheduleB.BeneficiaryCandidateMiddleName.Text = FecCandidateMiddleName;
            SqlScheduleB.BeneficiaryCandidatePrefix.Text = FecCandidateTitleName;
            SqlScheduleB.BeneficiaryCandidateSuffix.Text = FecCandidateSuffixName;
            SqlScheduleB.BeneficiaryCandidateOffice.Text = FecCandidateOffice;
            SqlScheduleB.BeneficiaryCandidateState.Text = FecCandidateState;
            if (FecCandidateDistrict.Length > 0)
            { SqlScheduleB.BeneficiaryCandidateDistrict.Data = int.Parse(FecCandidateDistrict); }

            SqlScheduleB.ConduitName.Text = "";
            SqlScheduleB.ConduitStreet.Text = "";
            SqlScheduleB.ConduitStreet2.Text = "";
            SqlScheduleB.ConduitCity.Text = "";
            SqlScheduleB.ConduitState.Text = "";
            SqlScheduleB.ConduitZipCode.Text = "";
            /* per FECCA "This flag is set whenever someone chooses to earmark a contribution through a committee to another candidate where the committees 
             * cannot deposit and and forward the funds. The result is producing a non itemized committee to candidate schedule B record." */
            if (SqlContribution.EarmarkGoingOutPassThroughFlag.Data == true)
            {
                SqlScheduleB.MemoCode.Text = "X";
            }
            else
            {
                SqlScheduleB.MemoCode.Text = "";
            }
            SqlScheduleB.MemoText.Text = "Earmarked by " + strName + " and passed on by contributor's original check.";
            SqlScheduleB.MemoText.Text = SqlScheduleB.MemoText.Text.Trim();
            SqlScheduleB.TranId.Text = TranID;
            SqlScheduleB.ReferenceToSIorSLSystemCode.Text = "";
            SqlScheduleB.CategoryCode.Text = CategoryCode;

            SqlScheduleB.PayeeCompanyName.Assign_Truncate(strNameCompany);
            SqlScheduleB.PayeeLastName.Text = strNameLast;
            SqlScheduleB.PayeeFirstName.Text = strNameFirst;
            SqlScheduleB.PayeeMiddleName.Text = strNameMiddle;
            SqlScheduleB.PayeePrefix.Text = strNamePrefix;
            SqlScheduleB.PayeeSuffix.Text = strNameSuffix;
            SqlScheduleB.CreateDataRow();
        }
        //--------------------------------------------------
        public void GenerateContribution_NonMonetary()
        {
            SqlScheduleB.SqlInitialize();
            SqlScheduleB.Include.Data = true;
            SqlScheduleB.FormType.Text = formType;
            SqlScheduleB.FecCommitteeId.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            if (SqlScheduleB.FecCommitteeId.Text == "")
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Required Filer Committee Id Number.", context.global.sqlcommitteeMaster);
            }

            SqlScheduleB.EntityType.Text = EntityType;

            SqlScheduleB.PayeeStreet.Text = SqlContribution.sqlvoter.sqladdressHome.Street.Text;
            SqlScheduleB.PayeeStreet2.Text = SqlContribution.sqlvoter.sqladdressHome.Street2.Text;
            strCity = SqlContribution.sqlvoter.sqladdressHome.City.Text;
            SqlScheduleB.PayeeCity.Assign_Truncate(strCity);

            if (SqlContribution.sqlvoter.sqladdressHome.State.Text.Length > 2)
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, Contributors address field [state] is required to be abbreviated before it can reported. (+strState+)", SqlContribution.sqlvoter);

            }
            else
            { SqlScheduleB.PayeeState.Text = SqlContribution.sqlvoter.sqladdressHome.State.Text; }

            if (SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5)
            {
                zipcode = SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text.Substring(0, 5);
            }
            else
            { zipcode = SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text; }

            SqlScheduleB.PayeeZipCode.Text = zipcode;

            SqlScheduleB.ExpenditurePurpose.Text = strTransDescription + " " + SqlContribution.NonMonetaryDescription.Text;
            if (SqlDisc.SuppressElection.Data == false)
            {
                SqlScheduleB.ElectionCode.Text = SqlElection.GetElectionCode(SqlContribution.ElectionId.Data);
                SqlScheduleB.ElectionOtherDescription.Text = "";
            }

            ExpenditureDate = SqlContribution.ContributionDate.Data.ToString("yyyyMMdd");

            if (ExpenditureDate.Length > 0)
            {
                SqlScheduleB.ExpenditureDate.Data = int.Parse(ExpenditureDate);
            }
            SqlScheduleB.ExpenditureAmount.Data = SqlContribution.Amount.Data;

            switch (ExpType)
            {
                case "24Z":
                case "24F":
                case "24N":
                case "24K":
                    SqlScheduleB.BeneficiaryCommitteeFecId.Text = FecCommitteeID;
                    SqlScheduleB.BeneficiaryCommitteeName.Assign_Truncate(strNameCompany);
                    SqlScheduleB.BeneficiaryCandidateFecId.Text = FecCandidateID;
                    SqlScheduleB.BeneficiaryCandidateLastName.Text = FecCandidateLastName;
                    SqlScheduleB.BeneficiaryCandidateFirstName.Text = FecCandidateFirstName;
                    SqlScheduleB.BeneficiaryCandidateMiddleName.Text = FecCandidateMiddleName;
                    SqlScheduleB.BeneficiaryCandidatePrefix.Text = FecCandidateTitleName;
                    SqlScheduleB.BeneficiaryCandidateSuffix.Text = FecCandidateSuffixName;
                    SqlScheduleB.BeneficiaryCandidateOffice.Text = FecCandidateOffice;
                    SqlScheduleB.BeneficiaryCandidateState.Text = FecCandidateState;
                    break;
                default:
                    SqlScheduleB.BeneficiaryCommitteeFecId.Text = "";
                    SqlScheduleB.BeneficiaryCommitteeName.Text = "";
                    SqlScheduleB.BeneficiaryCandidateFecId.Text = "";
                    SqlScheduleB.BeneficiaryCandidateLastName.Text = "";
                    SqlScheduleB.BeneficiaryCandidateFirstName.Text = "";
                    SqlScheduleB.BeneficiaryCandidateMiddleName.Text = "";
                    SqlScheduleB.BeneficiaryCandidatePrefix.Text = "";
                    SqlScheduleB.BeneficiaryCandidateSuffix.Text = "";
                    SqlScheduleB.BeneficiaryCandidateOffice.Text = "";
                    SqlScheduleB.BeneficiaryCandidateState.Text = "";
                    break;
            }

            if (SqlContribution.sqlvoter.CandidateXid.Data > 0)
            {
                SqlScheduleB.BeneficiaryCommitteeFecId.Text = FecCommitteeID;
                SqlScheduleB.BeneficiaryCommitteeName.Assign_Truncate(strNameCompany);
                SqlScheduleB.BeneficiaryCandidateFecId.Text = FecCandidateID;
                SqlScheduleB.BeneficiaryCandidateLastName.Text = FecCandidateLastName;
                SqlScheduleB.BeneficiaryCandidateFirstName.Text = FecCandidateFirstName;
                SqlScheduleB.BeneficiaryCandidateMiddleName.Text = FecCandidateMiddleName;
                SqlScheduleB.BeneficiaryCandidatePrefix.Text = FecCandidateTitleName;
                SqlScheduleB.BeneficiaryCandidateSuffix.Text = FecCandidateSuffixName;
                SqlScheduleB.BeneficiaryCandidateOffice.Text = FecCandidateOffice;
                SqlScheduleB.BeneficiaryCandidateState.Text = FecCandidateState;
            }

            if (EntityType == "CCM" || EntityType == "PAC" || EntityType == "PTY")
            {
                SqlScheduleB.BeneficiaryCommitteeFecId.Text = FecCommitteeID;
                SqlScheduleB.BeneficiaryCommitteeName.Assign_Truncate(strNameCompany);
                SqlScheduleB.BeneficiaryCandidateFecId.Text = FecCandidateID;
                SqlScheduleB.BeneficiaryCandidateLastName.Text = FecCandidateLastName;
                SqlScheduleB.BeneficiaryCandidateFirstName.Text = FecCandidateFirstName;
                SqlScheduleB.BeneficiaryCandidateMiddleName.Text = FecCandidateMiddleName;
                SqlScheduleB.BeneficiaryCandidatePrefix.Text = FecCandidateTitleName;
                SqlScheduleB.BeneficiaryCandidateSuffix.Text = FecCandidateSuffixName;
                SqlScheduleB.BeneficiaryCandidateOffice.Text = FecCandidateOffice;
                SqlScheduleB.BeneficiaryCandidateState.Text = FecCandidateState;
            }

            if (FecCandidateDistrict.Length > 0)
            { SqlScheduleB.BeneficiaryCandidateDistrict.Data = int.Parse(FecCandidateDistrict); }

            SqlScheduleB.ConduitName.Text = "";
            SqlScheduleB.ConduitStreet.Text = "";
            SqlScheduleB.ConduitStreet2.Text = "";
            SqlScheduleB.ConduitCity.Text = "";
            SqlScheduleB.ConduitState.Text = "";
            SqlScheduleB.ConduitZipCode.Text = "";
            if (SqlContribution.ExemptLegalServiceFlag.Data == true)
            {
                SqlScheduleB.MemoCode.Text = "X";
            }
            else
            {
                SqlScheduleB.MemoCode.Text = "";
            }
            SqlScheduleB.MemoText.Text = "In-Kind Received " + SqlContribution.NonMonetaryDescription.Text;
            SqlScheduleB.MemoText.Text = SqlScheduleB.MemoText.Text.Trim();
            SqlScheduleB.TranId.Text = TranID;
            SqlScheduleB.ReferenceToSIorSLSystemCode.Text = "";
            SqlScheduleB.CategoryCode.Text = CategoryCode;

            SqlScheduleB.PayeeCompanyName.Assign_Truncate(strNameCompany);
            SqlScheduleB.PayeeLastName.Text = strNameLast;
            SqlScheduleB.PayeeFirstName.Text = strNameFirst;
            SqlScheduleB.PayeeMiddleName.Text = strNameMiddle;
            SqlScheduleB.PayeePrefix.Text = strNamePrefix;
            SqlScheduleB.PayeeSuffix.Text = strNameSuffix;
            SqlScheduleB.CreateDataRow();
        }
        //--------------------------------------------------
        public void GenerateCredit()
        {
            SqlScheduleB.SqlInitialize();
            SqlScheduleB.Include.Data = true;
            switch (CategoryCode)
            {
                case "011":
                case "012":
                    formType = "SB29";
                    break;
                default:
                    if (ExpType == "24T")
                    {
                        formType = "SB23";
                    }
                    else if (ExpType == "24K" || ExpType == "24Z")
                    {
                        formType = "SB23";
                    }
                    else
                    {
                        formType = "SB21b";
                    }
                    break;
            }

            SqlScheduleB.FormType.Text = formType;
            SqlScheduleB.FecCommitteeId.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            if (SqlScheduleB.FecCommitteeId.Text == "")
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Required Filer Committee Id Number.", context.global.sqlcommitteeMaster);
            }

            SqlScheduleB.EntityType.Text = EntityType;
            SqlScheduleB.PayeeStreet.Text = strStreet1;
            SqlScheduleB.PayeeStreet2.Text = strStreet2;
            SqlScheduleB.PayeeCity.Assign_Truncate(strCity);
            SqlScheduleB.PayeeState.Text = strState;
            SqlScheduleB.PayeeZipCode.Text = zipcode;
            SqlScheduleB.ExpenditurePurpose.Text = strTransDescription;
            if (SqlDisc.SuppressElection.Data == false)
            {
                SqlScheduleB.ElectionCode.Text = SqlElection.GetElectionCode(ElectionID);
                SqlScheduleB.ElectionOtherDescription.Text = "";
            }
            if (ExpenditureDate.Length > 0)
            { SqlScheduleB.ExpenditureDate.Data = int.Parse(ExpenditureDate); }
            SqlScheduleB.ExpenditureAmount.Data = ExpenditureAmount;
            switch (ExpType)
            {
                case "24Z":
                case "24F":
                case "24N":
                case "24K":
                    SqlScheduleB.BeneficiaryCommitteeFecId.Text = FecCommitteeID;
                    SqlScheduleB.BeneficiaryCommitteeName.Assign_Truncate(strNameCompany);
                    SqlScheduleB.BeneficiaryCandidateFecId.Text = FecCandidateID;
                    SqlScheduleB.BeneficiaryCandidateLastName.Text = FecCandidateLastName;
                    SqlScheduleB.BeneficiaryCandidateFirstName.Text = FecCandidateFirstName;
                    SqlScheduleB.BeneficiaryCandidateMiddleName.Text = FecCandidateMiddleName;
                    SqlScheduleB.BeneficiaryCandidatePrefix.Text = FecCandidateTitleName;
                    SqlScheduleB.BeneficiaryCandidateSuffix.Text = FecCandidateSuffixName;
                    SqlScheduleB.BeneficiaryCandidateOffice.Text = FecCandidateOffice;
                    SqlScheduleB.BeneficiaryCandidateState.Text = FecCandidateState;
                    break;
                default:
                    SqlScheduleB.BeneficiaryCommitteeFecId.Text = "";
                    SqlScheduleB.BeneficiaryCommitteeName.Assign_Truncate("");
                    SqlScheduleB.BeneficiaryCandidateFecId.Text = "";
                    SqlScheduleB.BeneficiaryCandidateLastName.Text = "";
                    SqlScheduleB.BeneficiaryCandidateFirstName.Text = "";
                    SqlScheduleB.BeneficiaryCandidateMiddleName.Text = "";
                    SqlScheduleB.BeneficiaryCandidatePrefix.Text = "";
                    SqlScheduleB.BeneficiaryCandidateSuffix.Text = "";
                    SqlScheduleB.BeneficiaryCandidateOffice.Text = "";
                    SqlScheduleB.BeneficiaryCandidateState.Text = "";
                    break;
            }
            if (FecCandidateDistrict.Length > 0)
            { SqlScheduleB.BeneficiaryCandidateDistrict.Data = int.Parse(FecCandidateDistrict); }
            SqlScheduleB.ConduitName.Text = "";
            SqlScheduleB.ConduitStreet.Text = "";
            SqlScheduleB.ConduitStreet2.Text = "";
            SqlScheduleB.ConduitCity.Text = "";
            SqlScheduleB.ConduitState.Text = "";
            SqlScheduleB.ConduitZipCode.Text = "";
            SqlScheduleB.MemoCode.Text = strMemoCode;
            SqlScheduleB.MemoText.Assign_Truncate(strMemo.Trim());
            SqlScheduleB.TranId.Text = TranID;
            SqlScheduleB.BackRefTranId.Text = BackRefTranID;
            SqlScheduleB.BackRefScheduleName.Text = BackRefSchedName;
            SqlScheduleB.ReferenceToSIorSLSystemCode.Text = "";
            SqlScheduleB.CategoryCode.Text = CategoryCode;

            SqlScheduleB.PayeeCompanyName.Assign_Truncate(strNameCompany);
            SqlScheduleB.PayeeLastName.Text = strNameLast;
            SqlScheduleB.PayeeFirstName.Text = strNameFirst;
            SqlScheduleB.PayeeMiddleName.Text = strNameMiddle;
            SqlScheduleB.PayeePrefix.Text = strNamePrefix;
            SqlScheduleB.PayeeSuffix.Text = strNameSuffix;
            SqlScheduleB.CreateDataRow();
        }
        //--------------------------------------------------
        public string BuildName(string strTemp)
        {
            string fname = "";
            string lname = "";
            string retired = "";
            string mname = "";
            string title = "";
            ExtCore_Util.ExtractNameParts(context, strTemp, ref fname, ref mname, ref retired, ref lname, ref title);

            FecLine lineTemp = new FecLine(context);

            lineTemp.Append_Name(lname, true);
            lineTemp.Append_Name(mname, true);
            lineTemp.Append_Name(retired, false);
            lineTemp.Append_Name(fname, true);
            lineTemp.Append_Name(title, true);

            return lineTemp.ToString();
        }
        //--------------------------------------------------
        /// <summary>
        /// this method builds the contributor name for a non refund
        /// </summary>
        public void BuildName_Contributor()
        {
            strNameFirst = "";
            strNameLast = "";
            strNameCompany = "";
            strNameMiddle = "";
            strNamePrefix = "";
            strNameSuffix = "";

            switch (SqlContribution.sqlvoter.ContributorTypeId.Data)
            {
                case (int)CommitteeType.Individual:
                case (int)CommitteeType.Candidate:
                case (int)CommitteeType.Cmt_Exploratory:
                case (int)CommitteeType.Cmt_Individual:
                    {
                        strNameFirst = SqlContribution.sqlvoter.FirstName.Text;
                        strNameLast = SqlContribution.sqlvoter.LastName.Text;
                        strNameMiddle = SqlContribution.sqlvoter.MiddleName.Text;
                        strNamePrefix = SqlContribution.sqlvoter.Title.Text;
                        strNameSuffix = SqlContribution.sqlvoter.Suffix.Text;
                        if (strNameFirst == "" || strNameLast == "")
                        {
                            FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "First or last name is missing for voter " + SqlContribution.sqlvoter.ContactId.Data + ".\nBoth fields are required for FEC reporting.");
                        }
                        strNameFirst = BuildName_Contributor(
                            20,
                             strNameFirst, "First Name");
                        strNameLast = BuildName_Contributor(
                            30,
                            strNameLast, "Last Name");
                        strNameMiddle = BuildName_Contributor(
                            20,
                            strNameMiddle, "Middle Name");
                        strNamePrefix = BuildName_Contributor(
                            10,
                            strNamePrefix, "Prefix");
                        strNameSuffix = BuildName_Contributor(
                            10,
                            strNameSuffix, "Suffix");
                        break;
                    }
                case (int)CommitteeType.Corporation:
                case (int)CommitteeType.LaborOrgGov:
                case (int)CommitteeType.LaborOrgPac:
                case (int)CommitteeType.Cmt_FormerFedAdmin:
                    {
                        strNameCompany = SqlContribution.sqlvoter.FirstName.Text;
                        if (strNameCompany == "")
                        {
                            FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Organization name is missing for voter " + SqlContribution.sqlvoter.ContactId.Data + ".\nThis field is required for FEC reporting.");
                        }
                        strNameCompany = BuildName_Contributor(
                            90,
                            strNameCompany, "Company Name");
                        break;
                    }
                default:
                    {
                        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Contributor Type Id is not set for voter " + SqlContribution.ContactId.Data + ".\nPlease verify contributor type for voter.");
                        break;
                    }
            }
        }
        //--------------------------------------------------
        /// <summary>
        /// this method builds the contributor name for a non refund
        /// </summary>
        /// <param name="intLength">use Data dictionary const values</param>
        public string BuildName_Contributor(int intLength, string strTemp, string strColumnName)
        {
            if (strTemp.Length > intLength)
            {
                strTemp = strTemp.Substring(0, intLength - 1);
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", strColumnName + " for voter " + SqlContribution.sqlvoter.FirstName.Text + " " + SqlContribution.sqlvoter.LastName.Text + ", Id=" + SqlContribution.sqlvoter.ContactId.Data + " is too long.");
            }
            return strTemp;
        }
        //--------------------------------------------------
        /// <summary>
        /// this method builds the contributor name for a new refund
        /// </summary>
        public string BuildName_ContributorRefund()
        {
            strNameFirst = "";
            strNameLast = "";
            strNameCompany = "";
            strNameMiddle = "";
            strNamePrefix = "";
            strNameSuffix = "";

            switch (SqlContributionRefund.sqlvoter.ContributorTypeId.Data)
            {
                case (int)CommitteeType.Individual:
                case (int)CommitteeType.Candidate:
                case (int)CommitteeType.Cmt_Exploratory:
                case (int)CommitteeType.Cmt_Individual:
                    {
                        strNameFirst = SqlContributionRefund.sqlvoter.FirstName.Text;
                        strNameLast = SqlContributionRefund.sqlvoter.LastName.Text;
                        strNameMiddle = SqlContributionRefund.sqlvoter.MiddleName.Text;
                        strNamePrefix = SqlContributionRefund.sqlvoter.Title.Text;
                        strNameSuffix = SqlContributionRefund.sqlvoter.Suffix.Text;
                        if (strNameFirst == "" || strNameLast == "")
                        {
                            FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "First or last name is missing for voter " + SqlContributionRefund.sqlvoter.ContactId.Data + ".\nBoth fields are required for FEC reporting.");
                        }
                        strNameFirst = BuildName_ContributorRefund(
                            20,
                            strNameFirst, "First Name");
                        strNameLast = BuildName_ContributorRefund(
                            30,
                            strNameLast, "Last Name");
                        strNameMiddle = BuildName_ContributorRefund(
                            20,
                            strNameMiddle, "Middle Name");
                        strNamePrefix = BuildName_ContributorRefund(
                            10,
                            strNamePrefix, "Prefix");
                        strNameSuffix = BuildName_ContributorRefund(
                            10,
                            strNameSuffix, "Suffix");
                        break;
                    }
                case (int)CommitteeType.Corporation:
                case (int)CommitteeType.LaborOrgGov:
                case (int)CommitteeType.LaborOrgPac:
                case (int)CommitteeType.Cmt_FormerFedAdmin:
                    {
                        strNameCompany = SqlContributionRefund.sqlvoter.FirstName.Text;
                        if (strNameCompany == "")
                        {
                            FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Organization name is missing for voter " + SqlContributionRefund.sqlvoter.ContactId.Data + ".\nThis field is required for FEC reporting.");
                        }
                        strNameCompany = BuildName_ContributorRefund(
                            90,
                            strNameCompany, "Company Name");
                        break;
                    }
                default:
                    {
                        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Contributor Type Id is not set for voter " + SqlContributionRefund.VoterId.Data + ".\nPlease verify contributor type for voter.");
                        break;
                    }
            }

            return (SqlContributionRefund.sqlvoter.Title.Text.Trim() + " " 
                + SqlContributionRefund.sqlvoter.FirstName.Text.Trim() + " " 
                + SqlContributionRefund.sqlvoter.MiddleName.Text.Trim() + " " 
                + SqlContributionRefund.sqlvoter.LastName.Text.Trim() + " " 
                + SqlContributionRefund.sqlvoter.Suffix.Text.Trim() + " ").Trim();
        }
        //--------------------------------------------------
        /// <summary>
        /// this method builds the contributor name for a new refund
        /// </summary>
        public string BuildName_ContributorRefund(int intLength, string strTemp, string strColumnName)
        {
            if (strTemp.Length > intLength)
            {
                strTemp = strTemp.Substring(0, intLength - 1);
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", strColumnName + " for voter " + SqlContributionRefund.sqlvoter.FirstName.Text + " " + SqlContributionRefund.sqlvoter.LastName.Text + ", Id=" + SqlContributionRefund.sqlvoter.ContactId.Data + " is too long.");
            }
            return strTemp;
        }
        //--------------------------------------------------
        public void BuildName_Lender()
        {
            strNameFirst = "";
            strNameLast = "";
            strNameCompany = "";
            switch (SqlLoanPayment.sqlloan.sqllender.CreditorTypeCode.Text)
            {
                case ("EMP"):
                case ("OTH"):
                case ("CAN"):
                    {
                        strNameFirst = SqlLoanPayment.sqlloan.sqllender.FirstName.Text;
                        strNameLast = SqlLoanPayment.sqlloan.sqllender.LastName.Text;
                        if (strNameFirst == "" || strNameLast == "")
                        {
                            FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "First or last name is missing for lender " + SqlLoanPayment.sqlloan.sqllender.LenderId.Data + ".\nBoth fields are required for FEC reporting.");
                        }
                        strNameFirst = BuildName_Lender(
                            20,
                            strNameFirst, "First Name");
                        strNameLast = BuildName_Lender(
                            30,
                            strNameLast, "Last Name");
                        break;
                    }
                case ("ICV"):
                case ("UCV"):
                    {
                        strNameCompany = SqlLoanPayment.sqlloan.sqllender.CompanyName.Text;
                        if (strNameCompany == "")
                        {
                            FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Company name is missing for lender " + SqlLoanPayment.sqlloan.sqllender.LenderId.Data + ".\nThis field is required for FEC reporting.");
                        }
                        strNameCompany = BuildName_Lender(
                             90,
                             strNameCompany, "Company Name");
                        break;
                    }
                default:
                    {
                        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Error: Creditor type not set.\nPlease verify creditor type for lender " + SqlLoanPayment.sqlloan.sqllender.LenderId.Data + " " + SqlLoanPayment.sqlloan.sqllender.CompanyName.Text + " " + SqlLoanPayment.sqlloan.sqllender.FirstName.Text + " " + SqlLoanPayment.sqlloan.sqllender.LastName.Text);
                        break;
                    }
            }
        }
        //--------------------------------------------------
        public string BuildName_Lender(int intLength, string strTemp, string strColumnName)
        {
            if (strTemp.Length > intLength)
            {
                strTemp = strTemp.Substring(0, intLength - 1);
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", strColumnName + " for lender " + SqlLoanPayment.sqlloan.sqllender.FirstName.Text + " " + SqlLoanPayment.sqlloan.sqllender.LastName.Text + ", Id=" + SqlLoanPayment.sqlloan.sqllender.LenderId.Data + " is too long.");
            }
            return strTemp;
        }
        //--------------------------------------------------
        public void BuildName_Payee()
        {
            strNameFirst = "";
            strNameLast = "";
            strNameCompany = "";
            switch (SqlExpenditure.sqlpayeeMemo.CreditorTypeCode.Text)
            {
                case ("EMP"):
                case ("OTH"):
                case ("CAN"):
                    {
                        strNameFirst = SqlExpenditure.sqlpayeeMemo.FirstName.Text;
                        strNameLast = SqlExpenditure.sqlpayeeMemo.LastName.Text;
                        if (strNameFirst == "" || strNameLast == "")
                        {
                            FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "First or last name is missing for payee " + SqlExpenditure.sqlpayeeMemo.PayeeId.Data + ". Both fields are required for FEC reporting.", SqlExpenditure.sqlpayeeMemo);
                        }
                        strNameFirst = BuildName_Payee(
                            20,
                            strNameFirst, "First Name");
                        strNameLast = BuildName_Payee(
                            30,
                            strNameLast, "Last Name");
                        break;
                    }
                case ("ICV"):
                case ("UCV"):
                    {
                        strNameCompany = SqlExpenditure.sqlpayeeMemo.CompanyName.Text;
                        if (strNameCompany == "")
                        {
                            FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Company name is missing for payee " + SqlExpenditure.sqlpayeeMemo.PayeeId.Data + ". This field is required for FEC reporting.", SqlExpenditure.sqlpayeeMemo);
                        }
                        strNameCompany = BuildName_Payee(
                             90,
                             strNameCompany, "Company Name");
                        break;
                    }
                default:
                    {
                        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Error: Creditor type ID not set. Please verify creditor type for payee " + SqlExpenditure.sqlpayeeMemo.PayeeId.Data + " " + SqlExpenditure.sqlpayeeMemo.CompanyName.Text + " " + SqlExpenditure.sqlpayeeMemo.FirstName.Text + " " + SqlExpenditure.sqlpayeeMemo.LastName.Text, SqlExpenditure.sqlpayeeMemo);
                        break;
                    }
            }
        }
        //--------------------------------------------------
        public string BuildName_Payee(int intLength, string strTemp, string strColumnName)
        {
            if (strTemp.Length > intLength)
            {
                strTemp = strTemp.Substring(0, intLength - 1);
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", strColumnName + " for payee " + SqlExpenditure.sqlpayeeMemo.FirstName.Text + " " + SqlExpenditure.sqlpayeeMemo.LastName.Text + ", Id=" + SqlExpenditure.sqlpayeeMemo.PayeeId.Data + " is too long.", SqlExpenditure.sqlpayeeMemo);
            }
            return strTemp;
        }
        //--------------------------------------------------
        public void BuildName_Payee_Credit(TrlCore_SqlTable_Expenditure sqlCCexpenditure)
        {
            strNameFirst = "";
            strNameLast = "";
            strNameCompany = "";
            switch (sqlCCexpenditure.sqlpayeeMemo.CreditorTypeCode.Text)
            {
                case ("EMP"):
                case ("OTH"):
                case ("CAN"):
                    {
                        strNameFirst = sqlCCexpenditure.sqlpayeeMemo.FirstName.Text;
                        strNameLast = sqlCCexpenditure.sqlpayeeMemo.LastName.Text;
                        if (strNameFirst == "" || strNameLast == "")
                        {
                            FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "First or last name is missing for payee " + sqlCCexpenditure.sqlpayeeMemo.PayeeId.Data + ".\nBoth fields are required for FEC reporting.");
                        }
                        strNameFirst = BuildName_Payee_Credit(
                            20,
                            strNameFirst, "First Name");
                        strNameLast = BuildName_Payee_Credit(
                            30,
                            strNameLast, "Last Name");
                        break;
                    }
                case ("ICV"):
                case ("UCV"):
                    {
                        strNameCompany = sqlCCexpenditure.sqlpayeeMemo.CompanyName.Text;
                        if (strNameCompany == "")
                        {
                            FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Company name is missing for payee " + sqlCCexpenditure.sqlpayeeMemo.PayeeId.Data + ".\nThis field is required for FEC reporting.");
                        }
                        strNameCompany = BuildName_Payee_Credit(
                             90,
                             strNameCompany, "Company Name");
                        break;
                    }
                default:
                    {
                        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Error: Creditor type ID not set.\nPlease verify creditor type for payee " + sqlCCexpenditure.sqlpayeeMemo.PayeeId.Data + " " + sqlCCexpenditure.sqlpayeeMemo.CompanyName.Text + " " + sqlCCexpenditure.sqlpayeeMemo.FirstName.Text + " " + sqlCCexpenditure.sqlpayeeMemo.LastName.Text);
                        break;
                    }
            }

        }
        //--------------------------------------------------
        public string BuildName_Payee_Credit(int intLength, string strTemp, string strColumnName)
        {
            if (strTemp.Length > intLength)
            {
                strTemp = strTemp.Substring(0, intLength - 1);
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", strColumnName + " for payee " + sqlCCexpenditure.sqlpayeeMemo.FirstName.Text + " " + sqlCCexpenditure.sqlpayeeMemo.LastName.Text + ", Id=" + sqlCCexpenditure.sqlpayeeMemo.PayeeId.Data + " is too long.");
            }
            return strTemp;
        }
        //--------------------------------------------------
        public void BuildName_Transferee(int intId)
        {
            strNameFirst = "";
            strNameCompany = "";
            strNameLast = "";
            switch (intId)
            {
                case ((int)TRANSEREE.COUNTRY_PARTY):
                case ((int)TRANSEREE.INDIVIDUAL):
                    {
                        strNameFirst = SqlTransferOut.sqlTransferee.FirstName.Text;
                        strNameLast = SqlTransferOut.sqlTransferee.LastName.Text;
                        if (strNameFirst == "" || strNameLast == "")
                        {
                            FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "First or last name is missing for transferee " + SqlTransferOut.sqlTransferee.TransfereeId.Data + ".\nBoth fields are required for FEC reporting.");
                        }
                        strNameFirst = BuildName_Transferee(
                            20,
                            strNameFirst, "First Name");
                        strNameLast = BuildName_Transferee(
                            30,
                            strNameLast, "Last Name");
                        break;
                    }
                case ((int)TRANSEREE.CAMPAIGN_COMMITTEE):
                case ((int)TRANSEREE.POLITICAL_COMMITTEE):
                case ((int)TRANSEREE.POLITICAL_COMMITTEE_CON_AFFILIC):
                case ((int)TRANSEREE.POLITICAL_COMMITTEE_DETERMINE):
                case ((int)TRANSEREE.GOVERMENT):
                    {
                        strNameCompany = SqlTransferOut.sqlTransferee.CommitteeName.Text;
                        if (strNameCompany == "")
                        {
                            FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Committee name is missing for transferee " + SqlTransferOut.sqlTransferee.TransfereeId.Data + ".\nThis field is required for FEC reporting.");
                        }
                        strNameCompany = BuildName_Transferee(
                             90,
                             strNameCompany, "Company Name");
                        break;
                    }
                default:
                    {
                        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Transferee Entity Type Id is not set for transferee " + SqlTransferOut.sqlTransferee.TransfereeId.Data + ".\nPlease verify entity type for transferee.");
                        break;
                    }
            }
        }
        //--------------------------------------------------
        public string BuildName_Transferee(int intLength, string strTemp, string strColumnName)
        {
            if (strTemp.Length > intLength)
            {
                strTemp = strTemp.Substring(0, intLength - 1);
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", strColumnName + " for transferee " + SqlTransferOut.sqlTransferee.FirstName.Text + " " + SqlTransferOut.sqlTransferee.LastName.Text + ", Id=" + SqlTransferOut.sqlTransferee.TransfereeId.Data + " is too long.");
            }
            return strTemp;
        }
        //--------------------------------------------------
        public string BuildNameUsingCandidateRecord(TrlCore_SqlTable_Candidate sqlcandidate)
        {
            FecLine lnTemp = new FecLine(context);

            lnTemp.Append_Name(sqlcandidate.LastName.Text, true);
            lnTemp.Append_Name(sqlcandidate.FirstName.Text, true);
            lnTemp.Append_Name(sqlcandidate.MiddleName.Text, false);
            lnTemp.Append_Name(sqlcandidate.Title.Text, true);
            lnTemp.Append_Name(sqlcandidate.Suffix.Text, true);

            return lnTemp.ToString();
        }
        //--------------------------------------------------
        public void FindAggregate()
        {
            if (SqlContribution.ExemptLegalServiceFlag.Data == true)
            {
                return;
            }
            if (LastVoterID == SqlContribution.ContactId.Data)
            {
                AggregateAmount = AggregateAmount + SqlContribution.Amount.Data;
            }
            else
            {
                AggregateAmount = SqlContribution.Amount.Data;
            }
            LastVoterID = SqlContribution.ContactId.Data;
        }
        //--------------------------------------------------
        public void FindAggregete_OperatingExpenditures()
        {
            if (SqlExpenditure.FECMemoFlag.Data == true)
            {
                return;
            }

            if (lastPayeeId == SqlExpenditure.PayeeId.Data)
            {
                AggregateAmount = AggregateAmount + SqlExpenditure.Amount.Data;
            }
            else
            {
                AggregateAmount = SqlExpenditure.Amount.Data;
            }
            lastPayeeId = SqlExpenditure.PayeeId.Data;
        }
        //--------------------------------------------------
        /// <summary>
        /// FindBackReferenceID uses the passed variable to find the key value in schedule A.
        /// </summary>
        public bool FindBackReferenceID(string strTemp)
        {
            bool boolTemp = false;
            for (int i = 0; i < SqlScheduleA.dtable.Rows.Count; i++)
            {
                SqlScheduleA.GetData(i);
                if (SqlScheduleA.TransactionId.Text == strTemp)
                {
                    boolTemp = true;
                }

            }
            return boolTemp;
        }
        //--------------------------------------------------
        /// <summary>
        /// this method extracts the voter contributions
        /// </summary>
        public void Get_Contribution()
        {
            for (int i = 0; i < SqlContribution.dtable.Rows.Count; i++)
            {
                ResetVariables();
                SqlContribution.GetData(i);
                if (SqlContribution.ContributionDate.Data.Date >= SqlDisc.PeriodStartDate.Data
                     && SqlContribution.EarmarkGoingOutPassThroughFlag.Data == true)
                {
                    formType = "SB23";
                    strTransDescription = "EARMARKED RECEIVED";

                    TranID = "SB23-CN" + SqlContribution.ContributionId.Data;
                    SqlCandidate.FindCandidatebyID_ReturnZeroOnNotFound(SqlContribution.CandidateXId.Data);

                    switch (SqlCandidate.CandidateOfficeTypeCode.Text)
                    {
                        case ("H"):
                        case ("S"):
                        case ("P"):
                            {
                                FecCandidateOffice = SqlCandidate.CandidateOfficeTypeCode.Text;
                                FecCandidateName = BuildNameUsingCandidateRecord(SqlCandidate);
                                FecCandidateState = SqlCandidate.CandidateOfficeState.Text;
                                FecCandidateDistrict = SqlCandidate.CandidateOfficeDistrict.Text;
                                break;
                            }
                        case ("C"):
                            {
                                FecCandidateName = "";
                                FecCommitteeID = SqlCandidate.CandidateFilerId.Text;
                                FecCandidateID = "";
                                break;
                            }
                        case ("O"):
                            {
                                FecCandidateID = "";
                                break;
                            }
                    }

                    BuildName_Contributor();

                    Get_Contribution_SetTypes();

                    if (SqlContribution.sqlvoter.Title.Text.Trim() != "")
                    {
                        strName = SqlContribution.sqlvoter.Title.Text.Trim() + " ";
                    }
                    if (SqlContribution.sqlvoter.FirstName.Text.Trim() != "")
                    {
                        strName = strName + SqlContribution.sqlvoter.FirstName.Text.Trim() + " ";
                    }
                    if (SqlContribution.sqlvoter.MiddleName.Text.Trim() != "")
                    {
                        strName = strName + SqlContribution.sqlvoter.MiddleName.Text.Trim() + " ";
                    }
                    if (SqlContribution.sqlvoter.LastName.Text.Trim() != "")
                    {
                        strName = strName + SqlContribution.sqlvoter.LastName.Text.Trim() + " ";
                    }
                    if (SqlContribution.sqlvoter.Suffix.Text.Trim() != "")
                    {
                        strName = strName + SqlContribution.sqlvoter.Suffix.Text.Trim() + " ";
                    }

                    GenerateSwitch();
                }
            }
        }
        //--------------------------------------------------
        public void Get_Contribution_NonMonetary()
        {
            CategoryCode = "001";
            LastVoterID = 0;
            AggregateAmount = 0;
            if (SqlContribution.dtable.Rows.Count > 0)
            {
                FecReport.SetProgress_Current("Contribution Non Monetary", SqlContribution.dtable.Rows.Count);
                for (int i = 0; i < SqlContribution.dtable.Rows.Count; i++)
                {
                    FecReport.GetProgress_Current();
                    ResetVariables();
                    SqlContribution.GetData(i);
                    FindAggregate();// Find the Total Amount from this same Voter that has had the same ID asc.  This total is used to decide if we need to itemize or not.

                    if (SqlContribution.PaymentMethodId.Data == (int)TrlCore_Enum_PaymentMethod.NonMonetary
                        && AggregateAmount > SqlDisc.FECContributionItemizedLevel.Data)
                    {
                        if (SqlContribution.ContributionDate.Data.Date >= SqlDisc.PeriodStartDate.Data)
                        {
                            strTransDescription = "IN-KIND RECEIVED";
                            formType = "SB21b";

                            TranID = "SB21b-CN" + SqlContribution.ContributionId.Data;

                            BuildName_Contributor();

                            Get_Contribution_NonMonetary_SetTypes();

                            if (SqlContribution.ExemptLegalServiceFlag.Data != true)
                            {
                                GenerateSwitch();
                            }
                        }
                    }
                }
            }
        }
        //--------------------------------------------------
        public void Get_Contribution_NonMonetary_SetTypes()
        {
            BackRefSchedName = "";
            switch (SqlContribution.sqlvoter.ContributorTypeId.Data)
            {
                case ((int)CommitteeType.Corporation)://   "C":
                    {
                        TranCode = "15";
                        EntityType = "ORG";
                        BackRefTranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data;
                        BackRefSchedName = "SA11Ai";
                        break;
                    }
                case ((int)CommitteeType.Individual)://    "I":
                case ((int)CommitteeType.Cmt_Individual)://    "J":
                case ((int)CommitteeType.Candidate)://    "H":
                    {
                        TranCode = "15";
                        EntityType = "IND";
                        BackRefTranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data;
                        BackRefSchedName = "SA11Ai";
                        break;
                    }
                case ((int)CommitteeType.Cmt_Exploratory)://     "F":
                    {
                        TranCode = "15Z";
                        EntityType = "CAN";
                        BackRefTranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data;
                        BackRefSchedName = "SA11Ai";
                        break;
                    }
                case ((int)CommitteeType.LaborOrgGov):
                    {
                        TranCode = "15Z";
                        EntityType = "CCM";
                        BackRefTranID = "SA11B-CN" + SqlContribution.ContributionId.Data;
                        BackRefSchedName = "SA11B";
                        FecCommitteeID = SqlContribution.sqlvoter.EntityFilerId.Text;
                        break;
                    }
                case ((int)CommitteeType.LaborOrgPac):
                    {
                        TranCode = "15Z";
                        EntityType = "PAC";
                        BackRefTranID = "SA11C-CN" + SqlContribution.ContributionId.Data;
                        BackRefSchedName = "SA11C";
                        FecCommitteeID = SqlContribution.sqlvoter.EntityFilerId.Text;
                        break;
                    }
                case ((int)CommitteeType.MCC_MON):
                    {
                        TranCode = "15Z";
                        EntityType = "COM";
                        BackRefTranID = "SA11C-CN" + SqlContribution.ContributionId.Data;
                        BackRefSchedName = "SA11C";
                        break;
                    }
                case ((int)CommitteeType.Cmt_FormerFedAdmin)://    "M":
                    {
                        TranCode = "15Z";
                        EntityType = "CCM";
                        BackRefTranID = "SA11C-CN" + SqlContribution.ContributionId.Data;
                        BackRefSchedName = "SA11C";
                        FecCommitteeID = SqlContribution.sqlvoter.EntityFilerId.Text;
                        break;
                    }
                default:
                    {
                        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Contributor Type Id is wrong for voter id=" + SqlContributionRefund.VoterId.Data + " the type is=" + SqlContribution.sqlvoter.ContributorTypeId.Data);
                        break;
                    }
            }
            if (SqlContribution.sqlvoter.CandidateXid.Data > 0)
            {
                FecCandidateID = SqlContribution.sqlvoter.sqlcandidate.CandidateFilerId.Text;
                switch (SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text)
                {
                    case ("H"):
                    case ("S"):
                    case ("P"):
                        {
                            FecCandidateOffice = SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text;
                            FecCandidateName = SqlContribution.sqlvoter.sqlcandidate.LastFirstMiddleName.Text;
                            FecCandidateLastName = SqlContribution.sqlvoter.LastName.Text;
                            FecCandidateFirstName = SqlContribution.sqlvoter.FirstName.Text;
                            FecCandidateMiddleName = SqlContribution.sqlvoter.MiddleName.Text;
                            FecCandidateTitleName = SqlContribution.sqlvoter.Title.Text;
                            FecCandidateSuffixName = SqlContribution.sqlvoter.Suffix.Text;
                            FecCandidateState = SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeState.Text;
                            FecCandidateDistrict = SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text;
                            break;
                        }
                    case ("C"):
                        {
                            FecCandidateName = "";
                            FecCommitteeID = SqlContribution.sqlvoter.sqlcandidate.CandidateFilerId.Text;
                            FecCandidateID = "";
                            break;
                        }
                    case ("O"):
                        {
                            FecCandidateID = "";
                            break;
                        }
                }
            }

            if (FindBackReferenceID(BackRefTranID) == false)
            {
                BackRefTranID = "";
                BackRefSchedName = "";
            }
        }
        //--------------------------------------------------
        public void Get_Contribution_SetTypes()
        {
            BackRefSchedName = "";
            switch (SqlContribution.sqlvoter.ContributorTypeId.Data)
            {
                case (int)CommitteeType.Individual://    "I":
                case (int)CommitteeType.Candidate://    "H":
                case (int)CommitteeType.Corporation://    "C":
                case (int)CommitteeType.Cmt_Individual://    "J":
                    {
                        TranCode = "15";
                        EntityType = "IND";
                        BackRefTranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data;
                        BackRefSchedName = "SA11Ai";
                        break;
                    }
                case (int)CommitteeType.Cmt_Exploratory://     "F":
                    {
                        TranCode = "15Z";
                        EntityType = "CAN";
                        BackRefTranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data;
                        BackRefSchedName = "SA11Ai";
                        break;
                    }
                case (int)CommitteeType.LaborOrgGov://    "G":
                    {
                        TranCode = "15Z";
                        EntityType = "CCM";
                        BackRefTranID = "SA11B-CN" + SqlContribution.ContributionId.Data;
                        BackRefSchedName = "SA11B";
                        FecCommitteeID = SqlContribution.sqlvoter.EntityFilerId.Text;
                        break;
                    }
                case (int)CommitteeType.LaborOrgPac://    "L":
                    {
                        TranCode = "15Z";
                        EntityType = "PAC";
                        BackRefTranID = "SA11C-CN" + SqlContribution.ContributionId.Data;
                        BackRefSchedName = "SA11C";
                        FecCommitteeID = SqlContribution.sqlvoter.EntityFilerId.Text;
                        break;
                    }
                case (int)CommitteeType.Cmt_FormerFedAdmin://    "M":
                    {
                        TranCode = "15Z";
                        EntityType = "CCM";
                        BackRefTranID = "SA11C-CN" + SqlContribution.ContributionId.Data;
                        BackRefSchedName = "SA11C";
                        FecCommitteeID = SqlContribution.sqlvoter.EntityFilerId.Text;
                        break;
                    }
                default:
                    {
                        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Contributor Type Id is wrong for voter id=" + SqlContributionRefund.VoterId.Data + " the type is=" + SqlContribution.sqlvoter.ContributorTypeId.Data);
                        break;
                    }
            }
            if (SqlContribution.sqlvoter.CandidateXid.Data > 0)
            {
                FecCandidateID = SqlContribution.sqlvoter.sqlcandidate.CandidateFilerId.Text;
                switch (SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text)
                {
                    case ("H"):
                    case ("S"):
                    case ("P"):
                        {
                            FecCandidateOffice = SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text;
                            FecCandidateName = SqlContribution.sqlvoter.sqlcandidate.LastFirstMiddleName.Text;
                            FecCandidateState = SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeState.Text;
                            FecCandidateDistrict = SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text;
                            break;
                        }
                    case ("C"):
                        {
                            FecCandidateName = "";
                            FecCommitteeID = SqlContribution.sqlvoter.sqlcandidate.CandidateFilerId.Text;
                            FecCandidateID = "";
                            break;
                        }
                    case ("O"):
                        {
                            FecCandidateID = "";
                            break;
                        }
                }
            }
            if (FindBackReferenceID(BackRefTranID) == false)
            {
                BackRefTranID = "";
                BackRefSchedName = "";
            }
        }
        //--------------------------------------------------
        public void Get_LoanRepayments()
        {
            ExpenditureAmount = 0;
            CategoryCode = "009";
            if (SqlLoanPayment.dtable.Rows.Count > 0)
            {
                FecReport.SetProgress_Current("Loan Payment Totals", SqlLoanPayment.dtable.Rows.Count);
                for (int i = 0; i < SqlLoanPayment.dtable.Rows.Count; i++)
                {
                    FecReport.GetProgress_Current();
                    ResetVariables();
                    SqlLoanPayment.GetData(i);
                    if (SqlLoanPayment.Date.Data >= SqlDisc.PeriodStartDate.Data)
                    {
                        ElectionID = SqlLoanPayment.sqlloan.ElectionId.Data;
                        BuildName_Lender();
                        strCity = SqlLoanPayment.sqlloan.sqllender.sqlzipcode.City.Text;
                        strState = SqlLoanPayment.sqlloan.sqllender.sqlzipcode.State.Text;

                        if (SqlLoanPayment.sqlloan.sqllender.ZipCode.Text.Length > 5)
                        {
                            zipcode = SqlLoanPayment.sqlloan.sqllender.ZipCode.Text.Substring(0, 5);
                        }
                        else
                        { zipcode = SqlLoanPayment.sqlloan.sqllender.ZipCode.Text; }
                        strStreet1 = SqlLoanPayment.sqlloan.sqllender.Street.Text;
                        strStreet2 = SqlLoanPayment.sqlloan.sqllender.Street2.Text;
                        ExpenditureDate = SqlLoanPayment.Date.Data.ToString("yyyyMMdd");
                        if (SqlLoanPayment.FECMemoFlag.Data == true)
                        {
                            if (SqlLoanPayment.PrincipalForgiven.Data == 0)
                            {
                                ExpenditureAmount = SqlLoanPayment.AmountTotal.Data;
                            }
                            else
                            {
                                ExpenditureAmount = SqlLoanPayment.PrincipalForgiven.Data;
                            }
                        }
                        else
                        {
                            ExpenditureAmount = SqlLoanPayment.AmountPrincipal.Data;
                        }
                        strMemoCode = "";
                        if (SqlLoanPayment.FECMemoFlag.Data == true)
                        {
                            strMemoCode = "X";
                        }
                        strTransDescription = SqlLoanPayment.Description.Text;
                        if (strTransDescription == "")
                        {
                            strTransDescription = "Repay Loan";
                        }
                        strMemo = SqlLoanPayment.MemoText.Text;
                        ExpType = "";
                        Get_LoanRepayments_SetTypes();
                        if (SqlLoanPayment.sqlloan.sqllender.CreditorTypeCode.Text == "CAN")
                        {
                            ExpType = "24K";
                            FecCandidateID = SqlLoanPayment.sqlloan.sqllender.EntityFilerId.Text;
                            FecCandidateName = SqlLoanPayment.sqlloan.sqllender.LastName.Text + "^" + SqlLoanPayment.sqlloan.sqllender.FirstName.Text;
                            FecCandidateLastName = SqlLoanPayment.sqlloan.sqllender.LastName.Text;
                            FecCandidateFirstName = SqlLoanPayment.sqlloan.sqllender.FirstName.Text;
                            FecCandidateMiddleName = "";
                            FecCandidateTitleName = "";
                            FecCandidateSuffixName = "";
                            FecCandidateState = context.global.sqlcommitteeMaster.JurisdictionState.Text;
                            FecCandidateDistrict = context.global.sqlcommitteeMaster.JurisdictionCD.Text;

                            switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
                            {
                                case ((int)TrlCore_Enum_Office.US_Representative):
                                    {
                                        FecCandidateOffice = "H";
                                        break;
                                    }
                                case ((int)TrlCore_Enum_Office.US_Senator):
                                    {
                                        FecCandidateOffice = "S";
                                        break;
                                    }
                                case ((int)TrlCore_Enum_Office.US_President):
                                    {
                                        FecCandidateOffice = "P";
                                        break;
                                    }
                            }

                        }
                        GenerateSwitch();
                        if (SqlLoanPayment.AmountInterest.Data > 0)
                        {
                            formType = "SB21b";
                            TranCode = "";
                            ExpenditureAmount = SqlLoanPayment.AmountInterest.Data;
                            TranID = "SB21b-LP" + SqlLoanPayment.LoanPaymentId.Data;
                            strTransDescription = "Loan interest Expenditure";
                            if (SqlLoanPayment.sqlloan.sqllender.CreditorTypeCode.Text == "CAN")
                            {
                                BackRefSchedName = "SA13";
                                BackRefTranID = "SA13-LN" + SqlLoanPayment.sqlloan.LoanId.Data;
                            }
                            else
                            {
                                BackRefSchedName = "SA13";
                                BackRefTranID = "SA13-LN" + SqlLoanPayment.sqlloan.LoanId.Data;
                            }
                            if (FindBackReferenceID(BackRefTranID) == false)
                            {
                                BackRefTranID = "";
                                BackRefSchedName = "";
                            }
                            GenerateSwitch();
                        }
                    }//if (SqlLoanPayment.Date.Data >= SqlDisc.PeriodStartDate.Data)
                }//for (int i = 0; i < SqlLoanPayment.dtable.Rows.Count; i++)
            }//if (SqlLoanPayment.dtable.Rows.Count > 0)
        }
        //--------------------------------------------------
        public void Get_LoanRepayments_SetTypes()
        {
            switch (SqlLoanPayment.sqlloan.sqllender.CreditorTypeCode.Text)
            {
                case ("CAN"):
                    {
                        formType = "SB26";
                        TranCode = "20C";
                        if (SqlLoanPayment.sqlloan.sqllender.EntityTypeCode.Text == "")
                        {
                            EntityType = "CAN";
                        }
                        else { EntityType = SqlLoanPayment.sqlloan.sqllender.EntityTypeCode.Text; }

                        TranID = "SB26-LP" + SqlLoanPayment.LoanPaymentId.Data;
                        BackRefSchedName = "SA13";
                        BackRefTranID = "SA13-LN" + SqlLoanPayment.sqlloan.LoanId.Data;
                        break;
                    }
                case ("OTH"):
                    {
                        formType = "SB26";
                        TranCode = "20R";
                        if (SqlLoanPayment.sqlloan.sqllender.EntityTypeCode.Text == "")
                        {
                            EntityType = "IND";
                        }
                        else { EntityType = SqlLoanPayment.sqlloan.sqllender.EntityTypeCode.Text; }

                        TranID = "SB26-LP" + SqlLoanPayment.LoanPaymentId.Data;
                        BackRefSchedName = "SA13";
                        BackRefTranID = "SA13-LN" + SqlLoanPayment.sqlloan.LoanId.Data;
                        break;
                    }
                case ("EMP"):
                    {
                        formType = "SB26";
                        TranCode = "20G";
                        if (SqlLoanPayment.sqlloan.sqllender.EntityTypeCode.Text == "")
                        {
                            EntityType = "IND";
                        }
                        else { EntityType = SqlLoanPayment.sqlloan.sqllender.EntityTypeCode.Text; }

                        TranID = "SB26-LP" + SqlLoanPayment.LoanPaymentId.Data;
                        BackRefSchedName = "SA13";
                        BackRefTranID = "SA13-LN" + SqlLoanPayment.sqlloan.LoanId.Data;
                        break;
                    }
                case ("ICV"):
                case ("UCV"):
                    {
                        formType = "SB26";
                        TranCode = "20F";
                        if (SqlLoanPayment.sqlloan.sqllender.EntityTypeCode.Text == "")
                        { EntityType = "ORG"; }
                        else { EntityType = SqlLoanPayment.sqlloan.sqllender.EntityTypeCode.Text; }

                        TranID = "SB26-LP" + SqlLoanPayment.LoanPaymentId.Data;
                        BackRefSchedName = "SA13";
                        BackRefTranID = "SA13-LN" + SqlLoanPayment.sqlloan.LoanId.Data;
                        break;
                    }
                default:
                    {
                        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Error: Loan Creditor type ID not set\nPlease verify Loanpayment id. " + SqlLoanPayment.LoanId.Data);
                        break;
                    }
            }
            if (FindBackReferenceID(BackRefTranID) == false)
            {
                BackRefTranID = "";
                BackRefSchedName = "";
            }
        }
        //--------------------------------------------------
        public void Get_OperatingExpenditures()
        {
            int intTemp = 0;
            bool boolTemp = false;
            //Get A Total For All Not Including Memo Items:
            AggregateAmount = 0;
            ExpenditureAmount = 0;
            String strTemp = "";
            lastPayeeId = 0;

            ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "get/operatingExpenditures entered  ", ExtCore_Debug.GetSourceLoc());
            FecReport.SetProgress_Current("Expenditures Total", SqlExpenditure.dtable.Rows.Count);
            for (int i = 0; i < SqlExpenditure.dtable.Rows.Count; i++)
            {
                FecReport.GetProgress_Current();
                ResetVariables();
                boolTemp = false;
                SqlExpenditure.GetData(i);
                FindAggregete_OperatingExpenditures();

                if (SqlExpenditure.CreditCardExpenditure.Data == false)
                {
                    if (SqlExpenditure.FECMemoFlag.Data == true && intTemp == SqlExpenditure.InvoiceId.Data)
                    {
                        boolTemp = true;
                    }
                    if ((SqlExpenditure.ExpenditureDate.Data >= SqlDisc.PeriodStartDate.Data) | boolTemp == true)
                    {
                        intTemp = SqlExpenditure.InvoiceId.Data;
                        boolTemp = false;
                        ExpType = SqlExpenditure.sqlexpendituretype.ItemizedTransactionCode.Text;
                        if (SqlExpenditure.Description.Text == "Bank Service Charge")
                        {
                            strExpCatDescription = SqlExpenditure.Description.Text;
                            strTransDescription = SqlExpenditure.Description.Text;
                            CategoryCode = "001";
                        }
                        else
                        {
                            CategoryCode = SqlExpenditure.sqlexpenditurecategory.ExpenditureCategoryFECCode.Text;
                            strExpCatDescription = SqlExpenditure.sqlexpenditurecategory.ExpenditureCategoryDescription.Text;
                            strTransDescription = SqlExpenditure.Description.Text;
                        }

                        if (!(ExpType == "24E" || ExpType == "24A"))
                        {
                            switch (CategoryCode)
                            {
                                case "011":
                                case "012":
                                    {
                                        if (ExpType == "24U")
                                        {


                                            if (!SqlExpenditure.ForceItemization.Data)
                                            {
                                                if (AggregateAmount <= SqlDisc.FECExpenseItemizedLevel.Data)
                                                {
                                                    continue;
                                                }
                                                if (SqlExpenditure.PreventItemization.Data)
                                                {
                                                    continue;
                                                }
                                            }

                                        }
                                        else
                                        {
                                            if (SqlExpenditure.ForceItemization.Data || (!SqlExpenditure.PreventItemization.Data)) ;
                                            else
                                            {
                                                continue;
                                            }
                                        }
                                        break;
                                    }
                                default:
                                    {
                                        if (!SqlExpenditure.ForceItemization.Data && (AggregateAmount <= SqlDisc.FECExpenseItemizedLevel.Data || SqlExpenditure.PreventItemization.Data))
                                        {
                                            continue;
                                        }
                                        break;
                                    }
                            }
                            BuildName_Payee();
                            Get_OperatingExpenditures_SetEntityType();
                            formType = "SB21b";
                            if (SqlExpenditure.sqlinvoice.ExpenditureTypeId.Data == 15) // fundraising
                            {
                                formType = "SB30b";
                            }
                            strStreet1 = SqlExpenditure.sqlpayeeMemo.Street.Text;
                            strStreet2 = SqlExpenditure.sqlpayeeMemo.Street2.Text;

                            //----------------------------------------------------------------------
                            // +++++++++++++++++++++++++++++
                            // Filing Address Validation Error Checking
                            // +++++++++++++++++++++++++++++
                            //
                            // When any of these parameters are missing so that FECCA will
                            // continue to generate and FEC will not accept;
                            //
                            // If the Payee Street Line 1 is missing, display the error.
                            //      "Missing required payee's (Street Line 1)"
                            // If the City is missing, display the error.
                            //      "Missing required payee's (City)"
                            // If the State is missing, display the error.
                            //      "Missing required payee's (State)"
                            // If the Zip is missing, display the error.
                            //      "Missing required payee's (Zipcode)"
                            if (SqlExpenditure.sqlpayeeMemo.Street.Text.Trim() == "") { FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing required payee's (Street Line 1)", SqlExpenditure.sqlpayeeMemo); }
                            if (SqlExpenditure.sqlpayeeMemo.City.Text.Trim() == "") { FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing required payee's (City)", SqlExpenditure.sqlpayeeMemo); }
                            if (SqlExpenditure.sqlpayeeMemo.State.Text.Trim() == "") { FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing required payee's (State)", SqlExpenditure.sqlpayeeMemo); }
                            if (SqlExpenditure.sqlpayeeMemo.ZipCode.Text.Trim() == "") { FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing required payee's (Zipcode)", SqlExpenditure.sqlpayeeMemo); }
                            //+++++++++++++++++++++++++++
                            //----------------------------------------------------------------------
                            if (SqlExpenditure.sqlpayeeMemo.City.Text.Trim() == "")
                            {
                                strCity = SqlExpenditure.sqlpayeeMemo.sqlzipcode_REMOVE_THIS_JOIN.City.Text;
                            }
                            else
                            {
                                strCity = SqlExpenditure.sqlpayeeMemo.City.Text.Trim();
                            }
                            if (SqlExpenditure.sqlpayeeMemo.State.Text.Trim() == "")
                            {
                                strState = SqlExpenditure.sqlpayeeMemo.sqlzipcode_REMOVE_THIS_JOIN.State.Text;
                            }
                            else
                            {
                                strState = SqlExpenditure.sqlpayeeMemo.State.Text.Trim();
                            }
                            TranID = formType + "-EX" + SqlExpenditure.ExpenditureId.Data;
                            if (ExpType == "24K" || ExpType == "24Z")
                            {
                                formType = "SB23";
                                TranID = "SB23-EX" + SqlExpenditure.ExpenditureId.Data;
                                if (SqlExpenditure.sqlinvoice.CandidateXId.Data > 0)
                                {
                                    strTemp = "";
                                    if (SqlExpenditure.sqlpayeeMemo.CompanyName.Text.Trim() != "")
                                    { strTemp = SqlExpenditure.sqlpayeeMemo.CompanyName.Text; }
                                    else { strTemp = SqlExpenditure.sqlpayeeMemo.FirstName.Text + " " + SqlExpenditure.sqlpayeeMemo.LastName.Text; }

                                    if (ExpType == "24K" || ExpType == "24Z" || ExpType == "24U")
                                    {
                                        if (SqlExpenditure.sqlinvoice.CandidateXId.Data != SqlExpenditure.sqlpayeeMemo.PayeeFilerEntityId.Data)
                                        {
                                            if (SqlExpenditure.sqlpayeeMemo.PayeeFilerEntityId.Data != 0 && SqlExpenditure.sqlinvoice.CandidateXId.Data != 0)
                                            {
                                                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Payee \"" + strTemp + "\" is Missing the \"Filer Entity\" and Invoice Id: " + SqlExpenditure.sqlinvoice.InvoiceId.Data + " is Missing \"Candidate\"", SqlExpenditure.sqlpayeeMemo);
                                            }
                                            if (SqlExpenditure.sqlpayeeMemo.PayeeFilerEntityId.Data == 0)
                                            {
                                                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Payee \"" + strTemp + "\" is Missing the \"Filer Entity\" related to Invoice Id: " + SqlExpenditure.sqlinvoice.InvoiceId.Data, SqlExpenditure.sqlpayeeMemo);
                                            }
                                            if (SqlExpenditure.sqlinvoice.CandidateXId.Data == 0)
                                            {
                                                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Payee \"" + strTemp + "\", Invoice Id: " + SqlExpenditure.sqlinvoice.InvoiceId.Data + " is Missing \"Candidate\"", SqlExpenditure.sqlpayeeMemo);
                                            }

                                        }
                                    }

                                    FecCandidateID = SqlCandidate.FindFECbyID(SqlExpenditure.sqlinvoice.CandidateXId.Data);
                                    if (FecCandidateID == "" && SqlCandidate.CandidateOfficeTypeCode.Text.Trim() != "O")
                                    {
                                        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Candidate Office Type Code for Invoice Id: " + SqlExpenditure.sqlinvoice.InvoiceId.Data + " from Payee [" + strTemp + "].", SqlCandidate);
                                    }

                                    switch (SqlCandidate.CandidateOfficeTypeCode.Text.Trim())
                                    {
                                        case ("H"):
                                        case ("S"):
                                        case ("P"):
                                            {
                                                FecCandidateOffice = SqlCandidate.CandidateOfficeTypeCode.Text;
                                                FecCandidateName = BuildNameUsingCandidateRecord(SqlCandidate);
                                                FecCandidateLastName = SqlExpenditure.sqlinvoice.sqlcandidate.LastName.Text;
                                                FecCandidateFirstName = SqlExpenditure.sqlinvoice.sqlcandidate.FirstName.Text;
                                                FecCandidateMiddleName = SqlExpenditure.sqlinvoice.sqlcandidate.MiddleName.Text;
                                                FecCandidateTitleName = SqlExpenditure.sqlinvoice.sqlcandidate.Title.Text;
                                                FecCandidateSuffixName = SqlExpenditure.sqlinvoice.sqlcandidate.Suffix.Text;
                                                FecCandidateState = SqlCandidate.CandidateOfficeState.Text;
                                                FecCandidateDistrict = SqlCandidate.CandidateOfficeDistrict.Text;
                                                FecCommitteeID = SqlExpenditure.sqlpayeeMemo.PayeeFilerId.Text;
                                                break;
                                            }
                                        case ("C"):
                                            {
                                                FecCandidateName = "";
                                                FecCommitteeID = SqlCandidate.CandidateFilerId.Text;
                                                FecCandidateID = "";
                                                break;
                                            }
                                        case ("O"):
                                            {
                                                FecCandidateID = "";
                                                EntityType = "ORG";
                                                break;
                                            }
                                    }
                                }
                                else
                                {
                                    FecCommitteeID = SqlExpenditure.sqlpayeeMemo.PayeeFilerId.Text;
                                }
                            }
                            else
                            {
                                strTemp = "";
                                if (SqlExpenditure.sqlpayeeMemo.CompanyName.Text.Trim() != "")
                                { strTemp = SqlExpenditure.sqlpayeeMemo.CompanyName.Text; }
                                else { strTemp = SqlExpenditure.sqlpayeeMemo.FirstName.Text + " " + SqlExpenditure.sqlpayeeMemo.LastName.Text; }

                                if (ExpType == "24K" || ExpType == "24Z" || ExpType == "24U")
                                {
                                    if (SqlExpenditure.sqlinvoice.CandidateXId.Data != SqlExpenditure.sqlpayeeMemo.PayeeFilerEntityId.Data)
                                    {
                                        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Missing or incorrect Candidate-X Name for Payee or InvoiceID " + SqlExpenditure.sqlinvoice.InvoiceId.Data + " from Payee [" + strTemp + "].", SqlExpenditure.sqlpayeeMemo);
                                    }
                                }

                                if (SqlExpenditure.sqlinvoice.CandidateXId.Data > 0)
                                {
                                    FecCandidateID = SqlCandidate.FindFECbyID(SqlExpenditure.sqlinvoice.CandidateXId.Data);
                                    if (FecCandidateID == "" && SqlCandidate.CandidateOfficeTypeCode.Text.Trim() != "O")
                                    {
                                        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Candidate Office Type Code for [+data.sqlcandidate.CandidateNameRetired+] for InvoiceID " + SqlExpenditure.sqlinvoice.InvoiceId.Data + " from Payee [" + strTemp + "].", SqlCandidate);
                                    }
                                    if (SqlCandidate.CandidateOfficeTypeCode.Text.Trim() == "O")
                                    {
                                        EntityType = "ORG";
                                    }
                                }
                            }
                            ExpenditureDate = SqlExpenditure.ExpenditureDate.Data.ToString("yyyyMMdd");
                            ExpenditureAmount = SqlExpenditure.Amount.Data;

                            switch (ExpType)
                            {
                                case "24I":// In-Kind Expenditure or Contribution to other Activities uncharactized
                                    {
                                        continue;
                                    }
                                case "24T":
                                    {
                                        formType = "SB23";
                                        strMemoCode = "";
                                        strMemo = "Earmarked by " + SqlExpenditure.Memo.Text + " and transmitted by committee check.";
                                        break;
                                    }
                                default: //Regular Expenditure
                                    {
                                        strMemoCode = "";
                                        if (SqlExpenditure.Description.Text.Trim() != "")
                                        { strMemo = SqlExpenditure.GetFECMemoText(); }
                                        else
                                        {
                                            strMemo = strExpCatDescription; // if there is not an expenditure description then we need to use the category detail line.
                                        }
                                        break;
                                    }
                            }

                            if (SqlExpenditure.sqlpayeeMemo.ZipCode.Text.Length > 5)

                            {
                                zipcode = SqlExpenditure.sqlpayeeMemo.ZipCode.Text.Substring(0, 5);
                            }
                            else
                            { zipcode = SqlExpenditure.sqlpayeeMemo.ZipCode.Text; }
                            ElectionID = SqlExpenditure.sqlinvoice.ElectionId.Data;
                            if (SqlExpenditure.FECMemoFlag.Data == true)
                            {
                                strMemoCode = "X";
                                strMemo = SqlExpenditure.GetFECMemoText();
                                if (SqlExpenditure.ExpenditureDate.Data < SqlDisc.PeriodStartDate.Data)
                                {
                                    strMemo = "Reimbursement reported on earlier filing:" + SqlExpenditure.Memo.Text;
                                }
                                if (context.global.sqlcommitteeMaster.FECHideMemosIfPayeeUndItemizedLevel.Data == true && SqlExpenditure.sqlpayeeMemo.ExpendituresCycleThruPeriodEnd.Data < SqlDisc.FECExpenseItemizedLevel.Data)
                                {
                                    continue;
                                }
                            }

                            GenerateSwitch();

                            if (SqlExpenditure.sqlinvoice.CreditCardPayment.Data == true)
                            {
                                Get_OperatingExpenditures_CreditCard(SqlExpenditure.sqlinvoice.InvoiceId.Data);
                            }
                        }
                    }
                }
            }
        }
        //--------------------------------------------------
        /// <summary>
        /// this method extracts the operating expenditures made by credit card
        /// </summary>
        /// <param name="intId"></param>
        public void Get_OperatingExpenditures_CreditCard(int intId)
        {
            if (CreditCardInvoices.Contains(intId))
            {
                return;
            }
            CreditCardInvoices.Add(intId);
            sqlCCexpenditure = new TrlCore_SqlTable_Expenditure(context);
            sqlCCexpenditure.Join_Invoice();
            sqlCCexpenditure.Join_ExpenditureCategory();
            sqlCCexpenditure.Join_ExpenditureType();
            sqlCCexpenditure.Join_MemoPayee();
            sqlCCexpenditure.sqlpayeeMemo.JoinOuter_ZipCode();
            sqlCCexpenditure.Join_Account();
            sqlCCexpenditure.sqlAccount.Join_AccountType();
            sqlCCexpenditure.sqlinvoice.JoinOuter_Election();

            sqlCCexpenditure.SelectAll();
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.ElectionId);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.CandidateXId);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.ExpenditureTypeId);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.InvoiceId);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.InvoiceDate);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlexpendituretype.ItemizedTransactionCode);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlexpenditurecategory.ExpenditureCategoryFECCode);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlexpenditurecategory.ExpenditureCategoryDescription);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.PayeeId);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.FirstName);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.LastName);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.CompanyName);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.Street);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.Street2);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.ZipCode);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.City);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.State);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.Phone);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.PhoneExt);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.EntityTypeCode);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.CreditorTypeCode);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.PayeeFilerId);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.sqlzipcode_REMOVE_THIS_JOIN.City);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.sqlzipcode_REMOVE_THIS_JOIN.State);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlAccount.sqlAccountType.CreditCard);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.sqlelection.ElectionFECCode);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.sqlelection.ElectionName);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.sqlelection.IsRecountCycleFund);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.sqlelection.ElectionTypeId);
            //---------------------------------
            sqlCCexpenditure.strWhere = sqlCCexpenditure.CreditCardExpenditureInvoiceId.SqlColName + "=" + intId;
            sqlCCexpenditure.strOrder = sqlCCexpenditure.ExpenditureDate.SqlColName;
            sqlCCexpenditure.SqlLoad();
            for (int i = 0; i < sqlCCexpenditure.dtable.Rows.Count; i++)
            {
                ResetVariables();
                sqlCCexpenditure.GetData(i);
                ExpType = sqlCCexpenditure.sqlexpendituretype.ItemizedTransactionCode.Text;
                if (sqlCCexpenditure.Description.Text == "Bank Service Charge")
                {
                    strExpCatDescription = sqlCCexpenditure.Description.Text;
                    strTransDescription = sqlCCexpenditure.Description.Text;
                    CategoryCode = "001";
                }
                else
                {
                    CategoryCode = sqlCCexpenditure.sqlexpenditurecategory.ExpenditureCategoryFECCode.Text;
                    strExpCatDescription = sqlCCexpenditure.sqlexpenditurecategory.ExpenditureCategoryDescription.Text;
                    strTransDescription = sqlCCexpenditure.Description.Text;
                }

                if (!(ExpType == "24E" || ExpType == "24A")) // Independent Expenditure due electronically to schedule E
                {

                    BuildName_Payee_Credit(sqlCCexpenditure);
                    if (sqlCCexpenditure.sqlpayeeMemo.EntityTypeCode.Text == "")
                    {
                        switch (sqlCCexpenditure.sqlpayeeMemo.CreditorTypeCode.Text)
                        {
                            case ("ICV"):
                            case ("UCV"):
                                {
                                    EntityType = "ORG";
                                    break;
                                }
                            case ("CAN"):
                                {
                                    EntityType = "CAN";
                                    break;
                                }
                            case ("EMP"):
                            case ("OTH"):
                                {
                                    EntityType = "IND";
                                    break;
                                }
                            default:
                                {
                                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Entity type match not found for\nPayee ID:" + sqlCCexpenditure.sqlpayeeMemo.PayeeId.Data);
                                    break;
                                }
                        }

                    }
                    else
                    { EntityType = sqlCCexpenditure.sqlpayeeMemo.EntityTypeCode.Text; }
                    formType = "SB21b";
                    if (sqlCCexpenditure.sqlinvoice.ExpenditureTypeId.Data == 15) // fundraising
                    {
                        formType = "SB30b";
                    }
                    strStreet1 = sqlCCexpenditure.sqlpayeeMemo.Street.Text;
                    strStreet2 = sqlCCexpenditure.sqlpayeeMemo.Street2.Text;
                    strCity = sqlCCexpenditure.sqlpayeeMemo.City.Text.Trim();
                    strState = sqlCCexpenditure.sqlpayeeMemo.State.Text.Trim();
                    TranID = "SB21b-EX" + sqlCCexpenditure.ExpenditureId.Data;
                    if (ExpType == "24K" || ExpType == "24Z")
                    {
                        formType = "SB23";
                        TranID = "SB23-EX" + sqlCCexpenditure.ExpenditureId.Data;
                        if (sqlCCexpenditure.sqlinvoice.CandidateXId.Data > 0)
                        {
                            FecCandidateID = SqlCandidate.FindFECbyID(sqlCCexpenditure.sqlinvoice.CandidateXId.Data);
                            switch (SqlCandidate.CandidateOfficeTypeCode.Text)
                            {
                                case ("H"):
                                case ("S"):
                                case ("P"):
                                    {
                                        FecCandidateOffice = SqlCandidate.CandidateOfficeTypeCode.Text;
                                        FecCandidateName = BuildNameUsingCandidateRecord(SqlCandidate);
                                        FecCandidateState = SqlCandidate.CandidateOfficeState.Text;
                                        FecCandidateDistrict = SqlCandidate.CandidateOfficeDistrict.Text;
                                        FecCommitteeID = sqlCCexpenditure.sqlpayeeMemo.PayeeFilerId.Text;
                                        break;
                                    }
                                case ("C"):
                                    {
                                        FecCandidateName = "";
                                        FecCommitteeID = SqlCandidate.CandidateFilerId.Text;
                                        FecCandidateID = "";
                                        break;
                                    }
                                case ("O"):
                                    {
                                        FecCandidateID = "";
                                        break;
                                    }
                            }
                        }
                    }
                    ExpenditureDate = sqlCCexpenditure.sqlinvoice.InvoiceDate.Data.ToString("yyyyMMdd");
                    ExpenditureAmount = sqlCCexpenditure.Amount.Data;

                    switch (ExpType)
                    {
                        case ("24I")://transfer to af
                            {
                                continue;
                            }
                        case ("24T"):
                            {
                                formType = "SB23";
                                strMemoCode = "";
                                strMemo = "Earmarked by " + sqlCCexpenditure.sqlinvoice.Memo.Text + " and transmitted by committee check.";
                                break;
                            }
                        default: // Regular Expenditure
                            {
                                strMemoCode = "";
                                if (sqlCCexpenditure.Description.Text.Trim() != "")
                                { strMemo = sqlCCexpenditure.Description.Text; }
                                else
                                {
                                    strMemo = strExpCatDescription; // if there is not an expenditure description then we need to use the category detail line.
                                }
                                break;
                            }
                    }

                    if (sqlCCexpenditure.sqlpayeeMemo.ZipCode.Text.Length > 5)

                    {
                        zipcode = sqlCCexpenditure.sqlpayeeMemo.ZipCode.Text.Substring(0, 5);
                    }
                    else
                    { zipcode = sqlCCexpenditure.sqlpayeeMemo.ZipCode.Text; }
                    ElectionID = sqlCCexpenditure.sqlinvoice.ElectionId.Data;

                    strMemoCode = "X";
                    formType = "CREDIT";
                    GenerateSwitch();
                }
            }
        }
        //--------------------------------------------------
        public void Get_OperatingExpenditures_SetEntityType()
        {
            if (SqlExpenditure.sqlpayeeMemo.EntityTypeCode.Text == "")
            {
                switch (SqlExpenditure.sqlpayeeMemo.CreditorTypeCode.Text)
                {
                    case ("ICV"):
                    case ("UCV"):
                        {
                            EntityType = "ORG";
                            break;
                        }
                    case ("CAN"):
                        {
                            EntityType = "CAN";
                            break;
                        }
                    case ("EMP"):
                    case ("OTH"):
                        {
                            EntityType = "IND";
                            break;
                        }
                    default:
                        {
                            FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Entity type match not found for\nPayee ID:" + SqlExpenditure.sqlpayeeMemo.PayeeId.Data);
                            break;
                        }
                }
            }
            else
            { EntityType = SqlExpenditure.sqlpayeeMemo.EntityTypeCode.Text; }
        }
        //--------------------------------------------------
        public void Get_RefundsOfContributions()
        {
            if (SqlContributionRefund.dtable.Rows.Count > 0)
            {
                FecReport.SetProgress_Current("Contribution Refund Total", SqlContributionRefund.dtable.Rows.Count);
                for (int i = 0; i < SqlContributionRefund.dtable.Rows.Count; i++)
                {
                    FecReport.GetProgress_Current();
                    ResetVariables();
                    CategoryCode = "010";
                    SqlContributionRefund.GetData(i);
                    if (SqlContributionRefund.Date.Data >= SqlDisc.PeriodStartDate.Data)
                    {
                        if (SqlContributionRefund.ForceItemization.Data || !SqlContributionRefund.PreventItemization.Data)
                        {
                            BuildName_ContributorRefund();
                            ExpenditureAmount = SqlContributionRefund.Amount.Data;
                            ExpenditureDate = SqlContributionRefund.Date.Data.ToString("yyyyMMdd");
                            strStreet1 = SqlContributionRefund.sqlvoter.sqladdressHome.Street.Text;
                            strStreet2 = SqlContributionRefund.sqlvoter.sqladdressHome.Street2.Text;
                            strCity = SqlContributionRefund.sqlvoter.sqladdressHome.City.Text;
                            strState = SqlContributionRefund.sqlvoter.sqladdressHome.State.Text;
                            strMemoCode = "";
                            strMemo = SqlContributionRefund.Description.Text;

                            strTransDescription = "Contribution Refund";
                            ElectionID = SqlContributionRefund.sqlcontribution.ElectionId.Data;
                            if (SqlContributionRefund.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5)

                            {
                                zipcode = SqlContributionRefund.sqlvoter.sqladdressHome.ZipCode.Text.Substring(0, 5);
                            }
                            else
                            { zipcode = SqlContributionRefund.sqlvoter.sqladdressHome.ZipCode.Text; }

                            Get_RefundsOfContributions_SetTypes();
                            if (EntityType == "CCM" || EntityType == "PAC")
                            {
                                FecCommitteeID = SqlContributionRefund.sqlvoter.EntityFilerId.Text;
                                if (SqlContributionRefund.sqlvoter.CandidateXid.Data > 0)
                                {
                                    FecCandidateID = SqlContributionRefund.sqlvoter.sqlcandidate.CandidateFilerId.Text;
                                    FecCandidateName = BuildNameUsingCandidateRecord(SqlContributionRefund.sqlvoter.sqlcandidate);
                                    FecCandidateLastName = "";
                                    FecCandidateFirstName = "";
                                    FecCandidateMiddleName = "";
                                    FecCandidateTitleName = "";
                                    FecCandidateSuffixName = "";
                                    FecCandidateOffice = SqlContributionRefund.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text;
                                    FecCandidateState = SqlContributionRefund.sqlvoter.sqlcandidate.CandidateOfficeState.Text;
                                    FecCandidateDistrict = SqlContributionRefund.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text;
                                }
                            }
                            else if (EntityType == "CAN")
                            {
                                FecCandidateID = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;
                                FecCandidateName = BuildName_ContributorRefund();
                                FecCandidateLastName = SqlContributionRefund.sqlvoter.LastName.Text;
                                FecCandidateFirstName = SqlContributionRefund.sqlvoter.FirstName.Text;
                                FecCandidateMiddleName = SqlContributionRefund.sqlvoter.MiddleName.Text;
                                FecCandidateTitleName = SqlContributionRefund.sqlvoter.Title.Text;
                                FecCandidateSuffixName = SqlContributionRefund.sqlvoter.Suffix.Text;
                                FecCandidateState = context.global.sqlcommitteeMaster.JurisdictionState.Text;
                                FecCandidateDistrict = context.global.sqlcommitteeMaster.JurisdictionCD.Text;
                                switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
                                {
                                    case ((int)TrlCore_Enum_Office.US_Representative):
                                        {
                                            FecCandidateOffice = "H";
                                            break;
                                        }
                                    case ((int)TrlCore_Enum_Office.US_Senator):
                                        {
                                            FecCandidateOffice = "S";
                                            break;
                                        }
                                    case ((int)TrlCore_Enum_Office.US_President):
                                        {
                                            FecCandidateOffice = "P";
                                            break;
                                        }
                                }
                            }
                            GenerateSwitch();
                        }
                    }//if (SqlContributionRefund.Date.Data >= SqlDisc.PeriodStartDate.Data)
                }
            }
        }
        //--------------------------------------------------
        public void Get_RefundsOfContributions_SetTypes()
        {
            switch (SqlContributionRefund.sqlvoter.ContributorTypeId.Data)
            {
                case ((int)CommitteeType.Corporation):// C
                    {
                        formType = "SB28a";
                        TranCode = "22Y";
                        strTransDescription = "Contribution Ref to Corporation";
                        TranID = "SB28a-CR" + SqlContributionRefund.ContributionRefundId.Data;
                        EntityType = "ORG";
                        BackRefTranID = "SA11Ai-CN" + SqlContributionRefund.ContributionId.Data;
                        BackRefSchedName = "SA11Ai";
                        break;
                    }
                case ((int)CommitteeType.Individual):// I
                case ((int)CommitteeType.Cmt_Individual):// J
                case ((int)CommitteeType.Candidate):// H
                    {
                        formType = "SB28a";
                        TranCode = "22Y";
                        strTransDescription = "Contribution Ref to Individual";
                        TranID = "SB28a-CR" + SqlContributionRefund.ContributionRefundId.Data;
                        EntityType = "IND";
                        BackRefTranID = "SA11Ai-CN" + SqlContributionRefund.ContributionId.Data;
                        BackRefSchedName = "SA11Ai";
                        break;
                    }
                case ((int)CommitteeType.Cmt_Exploratory)://     "F":
                    {
                        formType = "SB28a";
                        TranCode = "22Y";
                        strTransDescription = "Contribution Ref to Candidate";
                        TranID = "SB28a-CR" + SqlContributionRefund.ContributionRefundId.Data;
                        EntityType = "CAN";
                        BackRefTranID = "SA11Ai-CN" + SqlContributionRefund.ContributionId.Data;
                        BackRefSchedName = "SA11Ai";
                        break;
                    }
                case ((int)CommitteeType.LaborOrgGov)://     "G":
                    {
                        formType = "SB28b";
                        TranCode = "22Z";
                        strTransDescription = "Contribution Ref to Can/Cmt";
                        TranID = "SB28b-CR" + SqlContributionRefund.ContributionRefundId.Data;
                        EntityType = "CCM";
                        BackRefTranID = "SA11B-CN" + SqlContributionRefund.ContributionId.Data;
                        BackRefSchedName = "SA11B";
                        break;
                    }
                case ((int)CommitteeType.LaborOrgPac)://     "L":
                    {
                        formType = "SB28c";
                        TranCode = "22Z";
                        TranID = "SB28c-CR" + SqlContributionRefund.ContributionRefundId.Data;
                        strTransDescription = "Contribution Refund to MCPC";
                        EntityType = "PAC";
                        BackRefTranID = "SA11C-CN" + SqlContributionRefund.ContributionId.Data;
                        BackRefSchedName = "SA11C";
                        break;
                    }
                case ((int)CommitteeType.Cmt_FormerFedAdmin):// M
                    {
                        formType = "SB28c";
                        TranCode = "22Z";
                        TranID = "SB28c-CR" + SqlContributionRefund.ContributionRefundId.Data;
                        strTransDescription = "Contribution Refund to MCPC";
                        EntityType = "CCM";
                        BackRefTranID = "SA11C-CN" + SqlContributionRefund.ContributionId.Data;
                        BackRefSchedName = "SA11C";
                        break;
                    }
                default:
                    {
                        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Contributor Type Id is wrong for voter id=" + SqlContributionRefund.VoterId.Data + " the type is=" + SqlContributionRefund.sqlvoter.ContributorTypeId.Data);
                        break;
                    }
            }
            if (FindBackReferenceID(BackRefTranID) == false)
            {
                BackRefTranID = "";
                BackRefSchedName = "";
            }
        }
        //--------------------------------------------------
        public void Get_TransfersOut_Refunds()
        {
            return;
        }
        //--------------------------------------------------
        /// <summary>
        /// this method generates the transfer out and Transfer Refund
        /// </summary>
        public void Get_TransfersToOtherCommittees()
        {
            FecReport.SetProgress_Current("Transfer Out Total", SqlTransferOut.dtable.Rows.Count);
            for (int i = 0; i < SqlTransferOut.dtable.Rows.Count; i++)
            {
                FecReport.GetProgress_Current();
                ResetVariables();
                SqlTransferOut.GetData(i);

                if (SqlTransferOut.Date.Data >= SqlDisc.PeriodStartDate.Data)
                {
                    BuildName_Transferee(SqlTransferOut.sqlTransferee.EntityTypeId.Data);
                    formType = "SB22";
                    EntityType = SqlTransferOut.sqlTransferee.sqlentitytype.EntityTypeCode.Text;
                    strStreet1 = SqlTransferOut.sqlTransferee.Street.Text;
                    strStreet2 = SqlTransferOut.sqlTransferee.Street2.Text;
                    ExpenditureDate = SqlTransferOut.Date.Data.ToString("yyyyMMdd");
                    ExpenditureAmount = SqlTransferOut.Amount.Data;
                    strMemoCode = "";
                    strMemo = "";
                    TranID = "SB22-TO" + SqlTransferOut.TransferOutId.Data;
                    strTransDescription = "Transfer Out";
                    strCity = SqlTransferOut.sqlTransferee.sqlzipcode.City.Text;
                    strState = SqlTransferOut.sqlTransferee.sqlzipcode.State.Text;
                    if (SqlTransferOut.sqlTransferee.ZipCode.Text.Length > 5)

                    { zipcode = SqlTransferOut.sqlTransferee.ZipCode.Text.Substring(0, 5); }
                    else { zipcode = SqlTransferOut.sqlTransferee.ZipCode.Text; }
                    ElectionID = SqlTransferOut.ElectionId.Data;
                    GenerateSwitch();
                }
            }
        }
        //--------------------------------------------------
        public void ResetVariables()
        {
            formType = "";
            EntityType = "";
            CategoryCode = "";
            strName = "";
            strNameCompany = "";
            strNameFirst = "";
            strNameLast = "";
            strNameMiddle = "";
            strNamePrefix = "";
            strNameSuffix = "";

            strStreet1 = "";
            strStreet2 = "";
            ExpType = "";
            strCity = "";
            strState = "";
            zipcode = "";
            TranCode = "";
            strTransDescription = "";
            ExpenditureDate = "";
            strExpCatDescription = "";
            FecCommitteeID = "";
            FecCandidateID = "";
            FecCandidateName = "";
            FecCandidateLastName = "";
            FecCandidateFirstName = "";
            FecCandidateMiddleName = "";
            FecCandidateTitleName = "";
            FecCandidateSuffixName = "";
            FecCandidateOffice = "";
            FecCandidateState = "";
            FecCandidateDistrict = "";
            TranID = "";
            strMemoCode = "";
            strMemo = "";
            BackRefTranID = "";
            BackRefSchedName = "";
        }
    }
}
