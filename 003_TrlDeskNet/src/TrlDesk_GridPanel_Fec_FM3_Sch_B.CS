namespace TrlDeskNet
{
    using ExtCore;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;
    using TrlCore;
    using ExtDeskNet;
    
    public class TrlDesk_GridPanel_Fec_FM3_Sch_B : TrlDesk_GridPanel_Fec
    {
        private bool boolConNonMon;
        private bool flgIsRecountFunds;
        public ExtDesk_Layout layout;
        private decimal AggregateAmount;
        private decimal ExpenditureAmount;
        private int ElectionID;
        private int intCCCandidateXID;
        private int lastPayeeId;
        private int LastVoterID;
        private DateTime dtBeginningPeriod;
        private string BackRefSchedName;
        private string BackRefTranID;
        private string CategoryCode;
        private string EntityType;
        private string ExpenditureDate;
        private string ExpType;
        private string FecCandidateDistrict;
        private string FecCandidateFirstName;
        private string FecCandidateID;
        private string FecCandidateLastName;
        private string FecCandidateMiddleName;
        private string FecCandidateName;
        private string FecCandidateOffice;
        private string FecCandidateState;
        private string FecCandidateSuffixName;
        private string FecCandidateTitleName;
        private string FecCommitteeID;
        private string strCCNameCompany;
        private string strCCNameFirst;
        private string strCCNameLast;
        private string strCCNameMiddle;
        private string strCCNamePrefix;
        private string strCCNameSuffix;
        private string strCity;
        private string strElectionOtherDescription;
        private string strfilerID;
        private string strExpCatDescription;
        private string strMemo;
        private string strMemoCode;
        private string strName;
        private string strNameCompany;
        private string strNameFirst;
        private string strNameLast;
        private string strNameMiddle;
        private string strNamePrefix;
        private string strNameSuffix;
        private string strState;
        private string strStreet1;
        private string strStreet2;
        private string strTransDescription;
        private string TranID;
        private string zipcode;
        public TrlDesk_Card_Disclosure_Data_FEC FECData;
        public TrlDesk_Card_Disclosure_FEC formDisclosure;
        public TrlDesk_Compact_Disclosure_FEC formCompact;
        public TrlCore_SqlTable_Expenditure sqlCCexpenditure;
        public TrlCore_SqlTable_FEC_Disclosure_Report sqldisclosurereport;
        public TrlCore_SqlTable_FEC_ScheduleB sqlschb;
        public TrlCore_SqlTable_LoanPayment sqlloanpayment;
        /// <summary>
        /// list of credit card invoices already performs. Based on Invoice ID
        /// </summary>
        private ExtCore_ArrayList CreditCardInvoices { get; set; }
        ///  <remarks>
        /// Code for FEC Transaction 
        /// </remarks>
        private string TranCode { get; set; }
        private string formType = "";

        public TrlDesk_GridPanel_Fec_FM3_Sch_B(TrlCore_Context context) : 
                base(context)
        {
            // added for credit expenditure
            this.CreditCardInvoices = new ExtCore_ArrayList(context);

            base.DeleteMessage = "No message should show up";
            base.ShowSummaryGrid = true;
            base.ShowIncludeColumn = true;
            base.ShowButtonNew = false;
            base.ShowButtonDelete = false;
            context.global.GetLogonCommittee();
        }

        public override int ActionNew_Edit()
        {
            int intAction = 0;
            return intAction;
        }
        

        public override void ActionNew_Panel()
        {
        }

        public override void ActionNew_SqlTable()
        {
            switch(formType)
            {
                case "SB17":
                    if(boolConNonMon)
                        ActionNew_SqlTable_Contribution_NonMonetary();
                    else
                        ActionNew_SqlTable_AllOthers();

                    break;

                case "SB20a":
                case "SB20b":
                case "SB20c":
                       ActionNew_SqlTable_AllOthers();
                        break;


                case "CREDIT":
                        ActionNew_SqlTable_Credit();
                        break;

                default:
                       ActionNew_SqlTable_AllOthers();
                        break;
            }

		}

        public void ActionNew_SqlTable_AllOthers()
        {
            sqlschb.Include.Data = true;
            sqlschb.SB_RptId.Data = sqldisclosurereport.RecordID; 
            //case 7, compliance
            switch (CategoryCode)
            {
                case "011":
                case "012":
                    formType = "SB21";
                    TranID = "SB21-EX" + FECData.sqlexpenditure.ExpenditureId.Data.ToString();
                    break;
                default:
                    break;
            }
            if (flgIsRecountFunds)
                formType = "SB21";

            sqlschb.FormType.Text = formType;
            sqlschb.FecCommitteeId.Text = this.context.global.sqlcommitteeMaster.FECNumber.Text;
            if (sqlschb.FecCommitteeId.Text == "")
                this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formType, "Missing Required Filer Committee Id Number.", this.context.global.sqlcommitteeMaster);

            sqlschb.EntityType.Text = EntityType;
            if (strStreet1.Length > 33)
                strStreet1 = strStreet1.Substring(0, 33);

            sqlschb.PayeeStreet.Text = strStreet1;
            if (strStreet2.Length > 33)
                strStreet2 = strStreet2.Substring(0, 33);

            sqlschb.PayeeStreet2.Text = strStreet2;
            
            sqlschb.PayeeCity.Assign_Truncate(strCity);
            if (strState.Length > 2)
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formType, "Warning, Contributors address field [state] is required to be abbreviated before it can reported. (+strState+)");
            else
                sqlschb.PayeeState.Text = strState;

            sqlschb.PayeeZipCode.Text = zipcode;
            
            sqlschb.ExpenditurePurpose.Assign_Truncate(strTransDescription);

            if (!(this.sqldisclosurereport.SuppressElection.Data && !(this.formType == "SB20a" || this.formType == "SB20b" || this.formType == "SB20c")))
            {
                String electionCode = "";
                electionCode = this.FECData.sqlelection.GetElectionCode(this.ElectionID);
                sqlschb.ElectionCode.Text = electionCode;
                if (electionCode.StartsWith("O") || electionCode.StartsWith("R") || electionCode.StartsWith("S") || electionCode.StartsWith("C"))
                    this.sqlschb.ElectionOtherDescription.Assign_Truncate(TrlCore_SqlTable_Election.GetElectionNameStatic(context, ElectionID));
            }

            if (ExpenditureDate.Length > 0)
                sqlschb.ExpenditureDate.Data = Int32.Parse(ExpenditureDate);
            sqlschb.ExpenditureAmount.Data = ExpenditureAmount;

            switch (ExpType)
            {
                // candidate type of transactions
                case "24Z": // make contribution AND get repaid for a loan with what the person had contributed
                    // contribution and loan repayment: earmarked contribution and Earmarked loan 
                case "24F": // earmarked contribution expenditure
                case "24N": // earmarked loan expenditure
                    // note there is an income and expenditure se SA (Sch_A) and SB (Sch_B)
                case "24K": // loan payment to a candidate
                    sqlschb.BeneficiaryCommitteeFecId.Text = this.FecCommitteeID;
                    sqlschb.BeneficiaryCommitteeName.Assign_Truncate(this.strNameCompany);
                    sqlschb.BeneficiaryCandidateFecId.Text = this.FecCandidateID;
                    sqlschb.BeneficiaryCandidateLastName.Assign_Truncate(this.FecCandidateLastName);
                    sqlschb.BeneficiaryCandidateFirstName.Assign_Truncate(this.FecCandidateFirstName);
                    sqlschb.BeneficiaryCandidateMiddleName.Assign_Truncate(this.FecCandidateMiddleName);
                    sqlschb.BeneficiaryCandidatePrefix.Assign_Truncate(this.FecCandidateTitleName);
                    sqlschb.BeneficiaryCandidateSuffix.Assign_Truncate(this.FecCandidateSuffixName);
                    sqlschb.BeneficiaryCandidateOffice.Text = this.FecCandidateOffice;
                    sqlschb.BeneficiaryCandidateState.Text = this.FecCandidateState;
                    break;

                default:
                    sqlschb.BeneficiaryCommitteeFecId.Text = (strfilerID != null) ? strfilerID : "";
                    sqlschb.BeneficiaryCommitteeName.Text = "";
                    sqlschb.BeneficiaryCandidateFecId.Text = "";
                    sqlschb.BeneficiaryCandidateLastName.Text = "";
                    sqlschb.BeneficiaryCandidateFirstName.Text = "";
                    sqlschb.BeneficiaryCandidateMiddleName.Text = "";
                    sqlschb.BeneficiaryCandidatePrefix.Text = "";
                    sqlschb.BeneficiaryCandidateSuffix.Text = "";
                    sqlschb.BeneficiaryCandidateOffice.Text = "";
                    sqlschb.BeneficiaryCandidateState.Text = "";
                    break;
            }


            if (FECData.sqlexpenditure.sqlinvoice.CandidateXId.Data > 0 || this.EntityType == "CAN")
            {
                sqlschb.BeneficiaryCommitteeFecId.Text = this.FecCommitteeID;
                sqlschb.BeneficiaryCommitteeName.Assign_Truncate(this.strNameCompany);
                
                sqlschb.BeneficiaryCandidateFecId.Text = this.FecCandidateID;

                if (String.IsNullOrEmpty(FecCandidateFirstName))
                    this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formType, "Missing Fec Candidate First Name [Invoice:" + this.FECData.sqlexpenditure.sqlinvoice.InvoiceId.Data.ToString() + "]", FECData.sqlexpenditure.sqlpayeeMemo);

                if (String.IsNullOrEmpty(FecCandidateLastName))
                    this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formType, "Missing Fec Candidate Last Name [Invoice:" + this.FECData.sqlexpenditure.sqlinvoice.InvoiceId.Data.ToString() + "]", FECData.sqlexpenditure.sqlpayeeMemo);

                sqlschb.BeneficiaryCandidateLastName.Assign_Truncate(this.FecCandidateLastName);
                sqlschb.BeneficiaryCandidateFirstName.Assign_Truncate(this.FecCandidateFirstName);
                sqlschb.BeneficiaryCandidateMiddleName.Assign_Truncate(this.FecCandidateMiddleName);
                sqlschb.BeneficiaryCandidatePrefix.Assign_Truncate(this.FecCandidateTitleName);
                sqlschb.BeneficiaryCandidateSuffix.Assign_Truncate(this.FecCandidateSuffixName);
                sqlschb.BeneficiaryCandidateOffice.Text = this.FecCandidateOffice;
                sqlschb.BeneficiaryCandidateState.Text = this.FecCandidateState;
            }
            if (FecCandidateDistrict.Length > 0)
                sqlschb.BeneficiaryCandidateDistrict.Data = Int32.Parse(FecCandidateDistrict);

            sqlschb.ConduitName.Text = "";
            sqlschb.ConduitStreet.Text = "";
            sqlschb.ConduitStreet2.Text = "";
            sqlschb.ConduitCity.Text = "";
            sqlschb.ConduitState.Text = "";
            sqlschb.ConduitZipCode.Text = "";
            
            sqlschb.MemoCode.Text = strMemoCode;
            sqlschb.MemoText.Assign_Truncate(strMemo.Trim());
            sqlschb.TranId.Text = TranID;
            sqlschb.BackRefTranId.Text = BackRefTranID;
            sqlschb.BackRefScheduleName.Text = BackRefSchedName;
            sqlschb.ReferenceToSIorSLSystemCode.Text = "";
            sqlschb.CategoryCode.Text = this.CategoryCode;


			sqlschb.PayeeCompanyName.Assign_Truncate(strNameCompany);
            sqlschb.PayeeLastName.Assign_Truncate(strNameLast);
            sqlschb.PayeeFirstName.Assign_Truncate(strNameFirst);
            sqlschb.PayeeMiddleName.Assign_Truncate(strNameMiddle);
            sqlschb.PayeePrefix.Assign_Truncate(strNamePrefix);
            sqlschb.PayeeSuffix.Assign_Truncate(strNameSuffix);

        }

        public void ActionNew_SqlTable_Contribution_EarMarked()
        {
            if (flgIsRecountFunds)
                formType = "SB21";

            sqlschb.SB_RptId.Data = sqldisclosurereport.RecordID;
            sqlschb.FormType.Text = formType;
            sqlschb.FecCommitteeId.Text = this.context.global.sqlcommitteeMaster.FECNumber.Text;
            if (sqlschb.FecCommitteeId.Text == "")
                this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formType, "Missing Required Filer Committee Id Number.", this.context.global.sqlcommitteeMaster);

            sqlschb.EntityType.Text = EntityType;

            sqlschb.PayeeStreet.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqladdressHome.Street.Text);
            sqlschb.PayeeStreet2.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqladdressHome.Street2.Text);

            strCity = FECData.sqlcontribution.sqlvoter.sqladdressHome.City.Text;

            sqlschb.PayeeCity.Assign_Truncate(strCity);

            if (FECData.sqlcontribution.sqlvoter.sqladdressHome.State.Text.Length > 2)
            {
                string strState = FECData.sqlcontribution.sqlvoter.sqladdressHome.State.Text;
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formType, "Warning, Contributors address field [state] is required to be abbreviated before it can reported. (+strState+)", FECData.sqlcontribution.sqlvoter);
            }
            else
                sqlschb.PayeeState.Text = FECData.sqlcontribution.sqlvoter.sqladdressHome.State.Text;

            if (FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5)
                this.zipcode = FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text.Substring(0, 5);
            else
                this.zipcode = FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text;
            sqlschb.PayeeZipCode.Text = this.zipcode;

            sqlschb.ExpenditurePurpose.Assign_Truncate(strTransDescription);

            if (!this.sqldisclosurereport.SuppressElection.Data)
            {
                sqlschb.ElectionCode.Text = FECData.sqlelection.GetElectionCode(FECData.sqlcontribution.ElectionId.Data);

                if (sqlschb.ElectionOtherDescription.Assign_Truncate(strElectionOtherDescription))
                    this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formType, "Warning, Election Type of Other has too long of a name - (" + strElectionOtherDescription + ") - limited to 20 characters. Report shows (" + strElectionOtherDescription.Substring(0, 20) + ").");
            }

            ExpenditureDate = FECData.sqlcontribution.ContributionDate.Data.ToString("yyyyMMdd");

            if (ExpenditureDate.Length > 0)
                sqlschb.ExpenditureDate.Data = Int32.Parse(ExpenditureDate);
            sqlschb.ExpenditureAmount.Data = FECData.sqlcontribution.Amount.Data;

            sqlschb.BeneficiaryCommitteeFecId.Text = this.FecCommitteeID;
            sqlschb.BeneficiaryCommitteeName.Assign_Truncate(this.strNameCompany);
            sqlschb.BeneficiaryCandidateFecId.Text = this.FecCandidateID;
            sqlschb.BeneficiaryCandidateLastName.Assign_Truncate(this.FecCandidateLastName);
            sqlschb.BeneficiaryCandidateFirstName.Assign_Truncate(this.FecCandidateFirstName);
            sqlschb.BeneficiaryCandidateMiddleName.Assign_Truncate(this.FecCandidateMiddleName);
            sqlschb.BeneficiaryCandidatePrefix.Assign_Truncate(this.FecCandidateTitleName);
            sqlschb.BeneficiaryCandidateSuffix.Assign_Truncate(this.FecCandidateSuffixName);
            sqlschb.BeneficiaryCandidateOffice.Text = this.FecCandidateOffice;
            sqlschb.BeneficiaryCandidateState.Text = this.FecCandidateState;
      
            if (FecCandidateDistrict.Length > 0)
                sqlschb.BeneficiaryCandidateDistrict.Data = Int32.Parse(FecCandidateDistrict);

            sqlschb.ConduitName.Text = "";
            sqlschb.ConduitStreet.Text = "";
            sqlschb.ConduitStreet2.Text = "";
            sqlschb.ConduitCity.Text = "";
            sqlschb.ConduitState.Text = "";
            sqlschb.ConduitZipCode.Text = "";
            if (FECData.sqlcontribution.EarmarkGoingOutPassThroughFlag.Data)
                sqlschb.MemoCode.Text = "X";
            else
                sqlschb.MemoCode.Text = "";
            sqlschb.MemoText.Assign_Truncate("Earmarked by " + strName + " and passed on by contributor's original check.");
            sqlschb.MemoText.Text = sqlschb.MemoText.Text.Trim();
            sqlschb.TranId.Text = TranID;
            sqlschb.ReferenceToSIorSLSystemCode.Text = "";
            sqlschb.CategoryCode.Text = CategoryCode;

            sqlschb.PayeeCompanyName.Assign_Truncate(this.strNameCompany);
            sqlschb.PayeeLastName.Assign_Truncate(strNameLast);
            sqlschb.PayeeFirstName.Assign_Truncate(strNameFirst);
            sqlschb.PayeeMiddleName.Assign_Truncate(strNameMiddle);
            sqlschb.PayeePrefix.Assign_Truncate(strNamePrefix);
            sqlschb.PayeeSuffix.Assign_Truncate(strNameSuffix);

        }

        public void ActionNew_SqlTable_Contribution_NonMonetary()
        {
            if (flgIsRecountFunds)
                formType = "SB21";

            sqlschb.Include.Data = true;
            sqlschb.SB_RptId.Data = sqldisclosurereport.RecordID;
            sqlschb.FormType.Text = formType;
            sqlschb.FecCommitteeId.Text = this.context.global.sqlcommitteeMaster.FECNumber.Text;
            if (sqlschb.FecCommitteeId.Text == "")
                this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formType, "Missing Required Filer Committee Id Number.", this.context.global.sqlcommitteeMaster);

            sqlschb.EntityType.Text = EntityType;

            if (sqlschb.PayeeStreet.MaxLength < FECData.sqlcontribution.sqlvoter.sqladdressHome.Street.Text.Length)
                this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formType, "Notice: Contributors address field [street] has been truncated.", FECData.sqlcontribution.sqlvoter);

            sqlschb.PayeeStreet.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqladdressHome.Street.Text);
            sqlschb.PayeeStreet2.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqladdressHome.Street2.Text);

            strCity = FECData.sqlcontribution.sqlvoter.sqladdressHome.City.Text;

            sqlschb.PayeeCity.Assign_Truncate(strCity);
            if (FECData.sqlcontribution.sqlvoter.sqladdressHome.State.Text.Length > 2)
            {
                string strState = FECData.sqlcontribution.sqlvoter.sqladdressHome.State.Text;
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formType, "Warning, Contributors address field [state] is required to be abbreviated before it can reported. (+strState+)", FECData.sqlcontribution.sqlvoter);
            }
            else
                sqlschb.PayeeState.Text = FECData.sqlcontribution.sqlvoter.sqladdressHome.State.Text;

            if (FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5)
                this.zipcode = FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text.Substring(0, 5);
            else
                this.zipcode = FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text;
            sqlschb.PayeeZipCode.Text = this.zipcode;

            sqlschb.ExpenditurePurpose.Assign_Truncate(strTransDescription + " " + FECData.sqlcontribution.NonMonetaryDescription.Text);

            if (!this.sqldisclosurereport.SuppressElection.Data)
            {
                sqlschb.ElectionCode.Text = FECData.sqlelection.GetElectionCode(FECData.sqlcontribution.ElectionId.Data);

                if (sqlschb.ElectionOtherDescription.Assign_Truncate(strElectionOtherDescription))
                    this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formType, "Warning, Election Type of Other has too long of a name - (" + strElectionOtherDescription + ") - limited to 20 characters. Report shows (" + strElectionOtherDescription.Substring(0, 20) + ").");
            }

            ExpenditureDate = FECData.sqlcontribution.ContributionDate.Data.ToString("yyyyMMdd");

            if (ExpenditureDate.Length > 0)
                sqlschb.ExpenditureDate.Data = Int32.Parse(ExpenditureDate);
            sqlschb.ExpenditureAmount.Data = FECData.sqlcontribution.Amount.Data;
            
            switch (ExpType)
            {
                // candidate type of transactions
                case "24Z": // make contribution AND get repaid for a loan with what the person had contributed
                    // contribution and loan repayment: non-monetary contribution and Non-monetary loan 
                case "24F": // non-monetary contribution expenditure
                case "24N": // non-monetary loan expenditure
                    // note there is an income and expenditure se SA (Sch_A) and SB (Sch_B)
                case "24K": // loan payment to a candidate
                    sqlschb.BeneficiaryCommitteeFecId.Text = this.FecCommitteeID;
                    sqlschb.BeneficiaryCommitteeName.Assign_Truncate(this.strNameCompany);
                    sqlschb.BeneficiaryCandidateFecId.Text = this.FecCandidateID;
                    sqlschb.BeneficiaryCandidateLastName.Assign_Truncate(this.FecCandidateLastName);
                    sqlschb.BeneficiaryCandidateFirstName.Assign_Truncate(this.FecCandidateFirstName);
                    sqlschb.BeneficiaryCandidateMiddleName.Assign_Truncate(this.FecCandidateMiddleName);
                    sqlschb.BeneficiaryCandidatePrefix.Assign_Truncate(this.FecCandidateTitleName);
                    sqlschb.BeneficiaryCandidateSuffix.Assign_Truncate(this.FecCandidateSuffixName);
                    sqlschb.BeneficiaryCandidateOffice.Text = this.FecCandidateOffice;
                    sqlschb.BeneficiaryCandidateState.Text = this.FecCandidateState;
                    break;

                default:
                    sqlschb.BeneficiaryCommitteeFecId.Text = "";
                    sqlschb.BeneficiaryCommitteeName.Text = "";
                    sqlschb.BeneficiaryCandidateFecId.Text = "";
                    sqlschb.BeneficiaryCandidateLastName.Text = "";
                    sqlschb.BeneficiaryCandidateFirstName.Text = "";
                    sqlschb.BeneficiaryCandidateMiddleName.Text = "";
                    sqlschb.BeneficiaryCandidatePrefix.Text = "";
                    sqlschb.BeneficiaryCandidateSuffix.Text = "";
                    sqlschb.BeneficiaryCandidateOffice.Text = "";
                    sqlschb.BeneficiaryCandidateState.Text = "";
                    break;
            }

            if (FECData.sqlcontribution.sqlvoter.CandidateXid.Data > 0)
            {
                sqlschb.BeneficiaryCommitteeFecId.Text = this.FecCommitteeID;
                sqlschb.BeneficiaryCommitteeName.Assign_Truncate(this.strNameCompany);
                sqlschb.BeneficiaryCandidateFecId.Text = this.FecCandidateID;
                sqlschb.BeneficiaryCandidateLastName.Assign_Truncate(this.FecCandidateLastName);
                sqlschb.BeneficiaryCandidateFirstName.Assign_Truncate(this.FecCandidateFirstName);
                sqlschb.BeneficiaryCandidateMiddleName.Assign_Truncate(this.FecCandidateMiddleName);
                sqlschb.BeneficiaryCandidatePrefix.Assign_Truncate(this.FecCandidateTitleName);
                sqlschb.BeneficiaryCandidateSuffix.Assign_Truncate(this.FecCandidateSuffixName);
                sqlschb.BeneficiaryCandidateOffice.Text = this.FecCandidateOffice;
                sqlschb.BeneficiaryCandidateState.Text = this.FecCandidateState;
            }

            if (this.EntityType == "CCM" || this.EntityType == "PAC" ||  this.EntityType == "PTY")
            {
                sqlschb.BeneficiaryCommitteeFecId.Text = this.FecCommitteeID;
                sqlschb.BeneficiaryCommitteeName.Assign_Truncate(this.strNameCompany);
                sqlschb.BeneficiaryCandidateFecId.Text = this.FecCandidateID;
                sqlschb.BeneficiaryCandidateLastName.Assign_Truncate(this.FecCandidateLastName);
                sqlschb.BeneficiaryCandidateFirstName.Assign_Truncate(this.FecCandidateFirstName);
                sqlschb.BeneficiaryCandidateMiddleName.Assign_Truncate(this.FecCandidateMiddleName);
                sqlschb.BeneficiaryCandidatePrefix.Assign_Truncate(this.FecCandidateTitleName);
                sqlschb.BeneficiaryCandidateSuffix.Assign_Truncate(this.FecCandidateSuffixName);
                sqlschb.BeneficiaryCandidateOffice.Text = this.FecCandidateOffice;
                sqlschb.BeneficiaryCandidateState.Text = this.FecCandidateState;
            }

            if (FecCandidateDistrict.Length > 0)
                sqlschb.BeneficiaryCandidateDistrict.Data = Int32.Parse(FecCandidateDistrict);

            sqlschb.ConduitName.Text = "";
            sqlschb.ConduitStreet.Text = "";
            sqlschb.ConduitStreet2.Text = "";
            sqlschb.ConduitCity.Text = "";
            sqlschb.ConduitState.Text = "";
            sqlschb.ConduitZipCode.Text = "";
            if (FECData.sqlcontribution.ExemptLegalServiceFlag.Data)
                sqlschb.MemoCode.Text = "X";
            else
                sqlschb.MemoCode.Text = "";
            sqlschb.MemoText.Assign_Truncate("In-Kind Received " + FECData.sqlcontribution.NonMonetaryDescription.Text);
            sqlschb.MemoText.Text = sqlschb.MemoText.Text.Trim();
            sqlschb.TranId.Text = TranID;
            sqlschb.ReferenceToSIorSLSystemCode.Text = "";
            sqlschb.CategoryCode.Text = CategoryCode;

            sqlschb.PayeeCompanyName.Assign_Truncate(strNameCompany);
            sqlschb.PayeeLastName.Assign_Truncate(strNameLast);
            sqlschb.PayeeFirstName.Assign_Truncate(strNameFirst);
            sqlschb.PayeeMiddleName.Assign_Truncate(strNameMiddle);
            sqlschb.PayeePrefix.Assign_Truncate(strNamePrefix);
            sqlschb.PayeeSuffix.Assign_Truncate(strNameSuffix);

        }

        /// <summary>
        /// create FEC SchB records for credit expenditures
        /// </summary>
        public void ActionNew_SqlTable_Credit()
        {
            sqlschb.Include.Data = true;
            sqlschb.SB_RptId.Data = sqldisclosurereport.RecordID; 
            //case 7, compliance
            switch(CategoryCode)
            {
	            case "011":
	            case "012":
                    formType = "SB21";
	                break;
	            default:
                    formType = "SB17";
	                break;
            }
            sqlschb.FormType.Text = formType;
            sqlschb.FecCommitteeId.Text = this.context.global.sqlcommitteeMaster.FECNumber.Text;
            if (sqlschb.FecCommitteeId.Text == "")
                this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formType, "Missing Required Filer Committee Id Number.", this.context.global.sqlcommitteeMaster);

            sqlschb.EntityType.Text = EntityType;
            if (strStreet1.Length > 33)
                strStreet1 = strStreet1.Substring(0, 33);

            sqlschb.PayeeStreet.Text = strStreet1;
            if (strStreet2.Length > 33)
                strStreet2 = strStreet2.Substring(0, 33);

            sqlschb.PayeeStreet2.Text = strStreet2;
            
            sqlschb.PayeeCity.Assign_Truncate(strCity);
            if (strState.Length > 2)
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formType, "Warning, Contributors address field [state] is required to be abbreviated before it can reported. (+strState+)");
            else
                sqlschb.PayeeState.Text = strState;
            sqlschb.PayeeZipCode.Text = zipcode;
            sqlschb.ExpenditurePurpose.Assign_Truncate(strTransDescription);

            if (!this.sqldisclosurereport.SuppressElection.Data)
            {
                sqlschb.ElectionCode.Text = FECData.sqlelection.GetElectionCode(ElectionID);
                if (sqlschb.ElectionOtherDescription.Assign_Truncate(strElectionOtherDescription))
                    this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formType, "Warning, Election Type of Other has too long of a name - (" + strElectionOtherDescription + ") - limited to 20 characters. Report shows (" + strElectionOtherDescription.Substring(0, 20) + ").");
            }

            if (ExpenditureDate.Length > 0)
                sqlschb.ExpenditureDate.Data = Int32.Parse(ExpenditureDate);
            sqlschb.ExpenditureAmount.Data = ExpenditureAmount;

            switch (ExpType)
            {
                // candidate type of transactions
                case "24F": // non-monetary contribution expenditure
                case "24N": // non-monetary loan expenditure
                case "24Z": // make contribution AND get repaid for a loan with what the person had contributed
                    // note there is an income and expenditure se SA (Sch_A) and SB (Sch_B)
                case "24K": // loan payment to a candidate
                    sqlschb.BeneficiaryCommitteeFecId.Text = this.FecCommitteeID;
                    sqlschb.BeneficiaryCommitteeName.Assign_Truncate(this.strCCNameCompany);
                    sqlschb.BeneficiaryCandidateFecId.Text = this.FecCandidateID;
                    sqlschb.BeneficiaryCandidateLastName.Assign_Truncate(this.FecCandidateLastName);
                    sqlschb.BeneficiaryCandidateFirstName.Assign_Truncate(this.FecCandidateFirstName);
                    sqlschb.BeneficiaryCandidateMiddleName.Assign_Truncate(this.FecCandidateMiddleName);
                    sqlschb.BeneficiaryCandidatePrefix.Assign_Truncate(this.FecCandidateTitleName);
                    sqlschb.BeneficiaryCandidateSuffix.Assign_Truncate(this.FecCandidateSuffixName);
                    sqlschb.BeneficiaryCandidateOffice.Text = this.FecCandidateOffice;
                    sqlschb.BeneficiaryCandidateState.Text = this.FecCandidateState;
                    break;
                default:
                    sqlschb.BeneficiaryCommitteeFecId.Text = "";
                    sqlschb.BeneficiaryCommitteeName.Assign_Truncate("");
                    sqlschb.BeneficiaryCandidateFecId.Text = "";
                    sqlschb.BeneficiaryCandidateLastName.Text = "";
                    sqlschb.BeneficiaryCandidateFirstName.Text = "";
                    sqlschb.BeneficiaryCandidateMiddleName.Text = "";
                    sqlschb.BeneficiaryCandidatePrefix.Text = "";
                    sqlschb.BeneficiaryCandidateSuffix.Text = "";
                    sqlschb.BeneficiaryCandidateOffice.Text = "";
                    sqlschb.BeneficiaryCandidateState.Text = "";
                    break;
            }

            if (this.intCCCandidateXID > 0)
            {
                if(this.EntityType == "CAN")
                {
                    sqlschb.BeneficiaryCommitteeFecId.Text = this.FecCommitteeID;
                    sqlschb.BeneficiaryCommitteeName.Assign_Truncate(this.strCCNameCompany);
                    sqlschb.BeneficiaryCandidateFecId.Text = this.FecCandidateID;
                    sqlschb.BeneficiaryCandidateLastName.Assign_Truncate(this.FecCandidateLastName);
                    sqlschb.BeneficiaryCandidateFirstName.Assign_Truncate(this.FecCandidateFirstName);
                    sqlschb.BeneficiaryCandidateMiddleName.Assign_Truncate(this.FecCandidateMiddleName);
                    sqlschb.BeneficiaryCandidatePrefix.Assign_Truncate(this.FecCandidateTitleName);
                    sqlschb.BeneficiaryCandidateSuffix.Assign_Truncate(this.FecCandidateSuffixName);
                    sqlschb.BeneficiaryCandidateOffice.Text = this.FecCandidateOffice;
                    sqlschb.BeneficiaryCandidateState.Text = this.FecCandidateState;
                }
                else
                {
                    sqlschb.BeneficiaryCommitteeFecId.Text = "";
                    sqlschb.BeneficiaryCommitteeName.Assign_Truncate("");
                    sqlschb.BeneficiaryCandidateFecId.Text = this.FecCandidateID;
                    sqlschb.BeneficiaryCandidateLastName.Assign_Truncate(this.FecCandidateLastName);
                    sqlschb.BeneficiaryCandidateFirstName.Assign_Truncate(this.FecCandidateFirstName);
                    sqlschb.BeneficiaryCandidateMiddleName.Assign_Truncate(this.FecCandidateMiddleName);
                    sqlschb.BeneficiaryCandidatePrefix.Assign_Truncate(this.FecCandidateTitleName);
                    sqlschb.BeneficiaryCandidateSuffix.Assign_Truncate(this.FecCandidateSuffixName);
                    sqlschb.BeneficiaryCandidateOffice.Text = this.FecCandidateOffice;
                    sqlschb.BeneficiaryCandidateState.Text = this.FecCandidateState;
                }
            }
            if (FecCandidateDistrict.Length > 0)
                sqlschb.BeneficiaryCandidateDistrict.Data = Int32.Parse(FecCandidateDistrict);

            sqlschb.ConduitName.Text = "";
            sqlschb.ConduitStreet.Text = "";
            sqlschb.ConduitStreet2.Text = "";
            sqlschb.ConduitCity.Text = "";
            sqlschb.ConduitState.Text = "";
            sqlschb.ConduitZipCode.Text = "";
            
            sqlschb.MemoCode.Text = strMemoCode;
            sqlschb.MemoText.Text = strMemo.Trim();
            sqlschb.TranId.Text = TranID;
            sqlschb.BackRefTranId.Text = BackRefTranID;
            sqlschb.BackRefScheduleName.Text = BackRefSchedName;
            sqlschb.ReferenceToSIorSLSystemCode.Text = "";
            sqlschb.CategoryCode.Text = this.CategoryCode;

			sqlschb.PayeeCompanyName.Assign_Truncate(strCCNameCompany);
            sqlschb.PayeeLastName.Assign_Truncate(strCCNameLast);
            sqlschb.PayeeFirstName.Assign_Truncate(strCCNameFirst);
            sqlschb.PayeeMiddleName.Assign_Truncate(strCCNameMiddle);
            sqlschb.PayeePrefix.Assign_Truncate(strCCNamePrefix);
            sqlschb.PayeeSuffix.Assign_Truncate(strCCNameSuffix);

        }

        public void BuildName_Contributor()
        {
            this.strNameFirst = "";
            this.strNameLast = "";
            this.strNameCompany = "";
            this.strNameMiddle = "";
            this.strNamePrefix = "";
            this.strNameSuffix = "";

            switch (FECData.sqlcontribution.sqlvoter.ContributorTypeId.Data)
            {
                case 1:		// individual
                case 5: 	// estate
                case 6:		// anonymous individual
                    this.strNameFirst = FECData.sqlcontribution.sqlvoter.FirstName.Text;
                    this.strNameLast = FECData.sqlcontribution.sqlvoter.LastName.Text;
                    this.strNameMiddle = FECData.sqlcontribution.sqlvoter.MiddleName.Text;
                    this.strNamePrefix = FECData.sqlcontribution.sqlvoter.Title.Text;
                    this.strNameSuffix = FECData.sqlcontribution.sqlvoter.Suffix.Text;
                    if (this.strNameFirst == "" || this.strNameLast == "")
                        this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "First or last name is missing for voter " + FECData.sqlcontribution.sqlvoter.ContactId.Data.ToString() + ".\nBoth fields are required for FEC reporting.");

                    this.strNameFirst = BuildName_Contributor(20, this.strNameFirst, "First Name");
                    this.strNameLast = BuildName_Contributor(30, this.strNameLast, "Last Name");
                    this.strNameMiddle = BuildName_Contributor(20, this.strNameMiddle, "Middle Name");
                    this.strNamePrefix = BuildName_Contributor(10, this.strNamePrefix, "Prefix");
                    this.strNameSuffix = BuildName_Contributor(10, this.strNameSuffix, "Suffix");
                    return;

                case 2:		// partnership
                case 3:		// corporation
                case 4:		// labor union
                case 7:		// candidate commitee
                case 8:		// pac
                    this.strNameCompany = FECData.sqlcontribution.sqlvoter.FirstName.Text;
                    if (this.strNameCompany == "")
                        this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Organization name is missing for voter " + FECData.sqlcontribution.sqlvoter.ContactId.Data.ToString() + ".\nThis field is required for FEC reporting.");

                    this.strNameCompany = BuildName_Contributor(90, this.strNameCompany, "Company Name");
                    return;

                default:
                    this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Contributor Type Id is not set for voter " + FECData.sqlcontributionrefund.VoterId.Data.ToString() + ".\nPlease verify contributor type for voter.");
                    return;
            }
        }

        public string BuildName_Contributor(string strTemp)
        {
            string strPrefix = "";
            string strSuffix = "";
            string strFirst = "";
            string strMiddle = "";
            string strLast = "";
            ExtCore_Util.ExtractNameParts(base.context, strTemp, ref strPrefix, ref strSuffix, ref strFirst, ref strMiddle, ref strLast);
            TrlDesk_Card_Disclosure_Line line = new TrlDesk_Card_Disclosure_Line(base.context);
            line.Append_Name(strMiddle, true);
            line.Append_Name(strSuffix, true);
            line.Append_Name(strFirst, false);
            line.Append_Name(strPrefix, true);
            line.Append_Name(strLast, true);
            return line.ToString();
        }

        /// <summary>
        /// limit text to a certain amount of characters, provide error warning
        /// if character length exceeds limit
        /// </summary>
        /// <param name="intLength">length to cut off text</param>
        /// <param name="strTemp">text to limit</param>
        /// <param name="strColumnName">name of column in warning</param>
        public string BuildName_Contributor(int intLength, string strTemp, string strColumnName)
        {
            if (strTemp.Length > intLength)
            {
                strTemp = strTemp.Substring(0, intLength - 1);
                this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "", strColumnName + " for voter " + FECData.sqlcontribution.sqlvoter.FirstName.Text + " " + FECData.sqlcontribution.sqlvoter.LastName.Text + ", Id=" + FECData.sqlcontribution.sqlvoter.ContactId.Data.ToString() + " is too long.");
            }
            return strTemp;
        }

        public void BuildName_Contributor_Refund()
        {
            this.strNameFirst = "";
            this.strNameLast = "";
            this.strNameCompany = "";
            this.strNameMiddle = "";
            this.strNamePrefix = "";
            this.strNameSuffix = "";

            switch (FECData.sqlcontributionrefund.sqlvoter.ContributorTypeId.Data)
            {
                case 1:		// individual
                case 5: 	// estate
                case 6:		// anonymous individual
                    this.strNameFirst = FECData.sqlcontributionrefund.sqlvoter.FirstName.Text;
                    this.strNameLast = FECData.sqlcontributionrefund.sqlvoter.LastName.Text;
                    this.strNameMiddle = FECData.sqlcontributionrefund.sqlvoter.MiddleName.Text;
                    this.strNamePrefix = FECData.sqlcontributionrefund.sqlvoter.Title.Text;
                    this.strNameSuffix = FECData.sqlcontributionrefund.sqlvoter.Suffix.Text;
                    if (this.strNameFirst == "" || this.strNameLast == "")
                        this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "FM3 Sch_B", "Required Field Missing: First or last name is missing for voter", FECData.sqlcontributionrefund.sqlvoter);

                    // prevent string overflow 90 characters

                    this.strNameFirst = BuildName_Contributor_Refund(20, this.strNameFirst, "First Name");
                    this.strNameLast = BuildName_Contributor_Refund(30, this.strNameLast, "Last Name");
                    this.strNameMiddle = BuildName_Contributor_Refund(20, this.strNameMiddle, "Middle Name");
                    this.strNamePrefix = BuildName_Contributor_Refund(10, this.strNamePrefix, "Prefix");
                    this.strNameSuffix = BuildName_Contributor_Refund(10, this.strNameSuffix, "Suffix");
                    return;

                case 2:		// partnership
                case 3:		// corporation
                case 4:		// labor union
                case 7:		// candidate commitee
                case 8:		// pac
                    this.strNameCompany = FECData.sqlcontributionrefund.sqlvoter.FirstName.Text;
                    if (this.strNameCompany == "")
                        this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "FM3 Sch_B", "Required Field Missing: Organization name is missing for voter", FECData.sqlcontributionrefund.sqlvoter);

                    // prevent string overflow 90 characters
                    this.strNameCompany = BuildName_Contributor_Refund(90, this.strNameCompany, "Company Name");
                    return;

                default:
                    this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "FM3 Sch_B", "Info: Contributor Type Id is not set for voter", FECData.sqlcontributionrefund.sqlvoter);
                    return;
            }
        }

        public string BuildName_Contributor_Refund(string strTemp)
        {
            string strPrefix = "";
            string strSuffix = "";
            string strFirst = "";
            string strMiddle = "";
            string strLast = "";
            ExtCore_Util.ExtractNameParts(base.context, strTemp, ref strPrefix, ref strSuffix, ref strFirst, ref strMiddle, ref strLast);
            TrlDesk_Card_Disclosure_Line line = new TrlDesk_Card_Disclosure_Line(base.context);
            line.Append_Name(strMiddle, true);
            line.Append_Name(strSuffix, true);
            line.Append_Name(strFirst, false);
            line.Append_Name(strPrefix, true);
            line.Append_Name(strLast, true);
            return line.ToString();
        }

        /// <summary>
        /// limit text to a certain amount of characters, provide error warning
        /// if character length exceeds limit
        /// </summary>
        /// <param name="intLength">length to cut off text</param>
        /// <param name="strTemp">text to limit</param>
        /// <param name="strColumnName">name of column in warning</param>
        public string BuildName_Contributor_Refund(int intLength, string strTemp, string strColumnName)
        {
            if (strTemp.Length > intLength)
            {
                strTemp = strTemp.Substring(0, intLength - 1);
                this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "FM3 Sch_B", strColumnName + " for voter " + FECData.sqlcontributionrefund.sqlvoter.FirstName.Text + " " + FECData.sqlcontributionrefund.sqlvoter.LastName.Text + " is too long.", FECData.sqlcontributionrefund.sqlvoter);
            }
            return strTemp;
        }

        public void BuildName_ContributorNonMonetary()
        {
            this.strNameFirst = "";
            this.strNameLast = "";
            this.strNameCompany = "";
            this.strNameMiddle = "";
            this.strNamePrefix = "";
            this.strNameSuffix = "";

            switch (FECData.sqlcontribution.sqlvoter.ContributorTypeId.Data)
            {
                case 1:		// individual
                case 5: 	// estate
                case 6:		// anonymous individual
                    this.strNameFirst = FECData.sqlcontribution.sqlvoter.FirstName.Text;
                    this.strNameLast = FECData.sqlcontribution.sqlvoter.LastName.Text;
                    this.strNameMiddle = FECData.sqlcontribution.sqlvoter.MiddleName.Text;
                    this.strNamePrefix = FECData.sqlcontribution.sqlvoter.Title.Text;
                    this.strNameSuffix = FECData.sqlcontribution.sqlvoter.Suffix.Text;
                    if (this.strNameFirst == "" || this.strNameLast == "")
                        this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "First or last name is missing for voter " + FECData.sqlcontribution.sqlvoter.ContactId.Data.ToString() + ".\nBoth fields are required for FEC reporting.", FECData.sqlcontribution.sqlvoter);

                    this.strNameFirst = BuildName_ContributorNonMonetary(20, this.strNameFirst, "First Name");
                    this.strNameLast = BuildName_ContributorNonMonetary(30, this.strNameLast, "Last Name");
                    this.strNameMiddle = BuildName_ContributorNonMonetary(20, this.strNameMiddle, "Middle Name");
                    this.strNamePrefix = BuildName_ContributorNonMonetary(10, this.strNamePrefix, "Prefix");
                    this.strNameSuffix = BuildName_ContributorNonMonetary(10, this.strNameSuffix, "Suffix");
                    return;

                case 2:		// partnership
                case 3:		// corporation
                case 4:		// labor union
                case 7:		// candidate commitee
                case 8:		// pac
                case 20:	// non-federal political party committee
                    this.strNameCompany = FECData.sqlcontribution.sqlvoter.FirstName.Text;
                    if (String.IsNullOrEmpty(this.strNameCompany))
                        this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Organization name is missing for voter " + FECData.sqlcontribution.sqlvoter.FirstName.Text + ".\nThis field is required for FEC reporting.", FECData.sqlcontribution.sqlvoter);
                    this.strNameCompany = BuildName_ContributorNonMonetary(90, this.strNameCompany, "Company Name");
                    break;

                default:
                    this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Contributor Type Id is not set for voter " + FECData.sqlcontribution.ContactId.Data.ToString() + ".\nPlease verify contributor type for voter.", FECData.sqlcontribution.sqlvoter);
                    break;
            }
        }

        /// <summary>
        /// limit text to a certain amount of characters, provide error warning
        /// if character length exceeds limit
        /// </summary>
        /// <param name="intLength">length to cut off text</param>
        /// <param name="strTemp">text to limit</param>
        /// <param name="strColumnName">name of column in warning</param>
        public string BuildName_ContributorNonMonetary(int intLength, string strTemp, string strColumnName)
        {
            if (strTemp.Length > intLength)
            {
                strTemp = strTemp.Substring(0, intLength - 1);
                this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "", strColumnName + " for voter " + FECData.sqlcontribution.sqlvoter.FirstName.Text + " " + FECData.sqlcontribution.sqlvoter.LastName.Text + ", Id=" + FECData.sqlcontribution.sqlvoter.ContactId.Data.ToString() + " is too long.", FECData.sqlcontribution.sqlvoter);
            }
            return strTemp;
        }

        public void BuildName_Lender()
        {
            this.strNameFirst = "";
            this.strNameLast = "";
            this.strNameCompany = "";
            switch (FECData.sqlloanpayment.sqlloan.sqllender.CreditorTypeCode.Text)
            {
                case "EMP":
                case "OTH":
                case "CAN":
                    this.strNameFirst = FECData.sqlloanpayment.sqlloan.sqllender.FirstName.Text;
                    this.strNameLast = FECData.sqlloanpayment.sqlloan.sqllender.LastName.Text;
                    if (this.strNameFirst == "" || this.strNameLast == "")
                        this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "First or last name is missing for lender " + FECData.sqlloanpayment.sqlloan.sqllender.LenderId.Data.ToString() + ".\nBoth fields are required for FEC reporting.");

                    this.strNameFirst = BuildName_Lender(20, this.strNameFirst, "First Name");
                    this.strNameLast = BuildName_Lender(30, this.strNameLast, "Last Name");
                    return;

                case "ICV":
                case "UCV":
                    this.strNameCompany = FECData.sqlloanpayment.sqlloan.sqllender.CompanyName.Text;
                    if (this.strNameCompany == "")
                        this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Company name is missing for lender " + FECData.sqlloanpayment.sqlloan.sqllender.LenderId.Data.ToString() + ".\nThis field is required for FEC reporting.");

                    this.strNameCompany = BuildName_Lender(90, this.strNameCompany, "Company Name");
                    return;

                default:
                    this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Error: Creditor type ID not set.\nPlease verify creditor type for lender" + FECData.sqlloanpayment.sqlloan.sqllender.LenderId.Data.ToString() + " " + FECData.sqlloanpayment.sqlloan.sqllender.CompanyName.Text + " " + FECData.sqlloanpayment.sqlloan.sqllender.FirstName.Text + " " + FECData.sqlloanpayment.sqlloan.sqllender.LastName.Text);
                    return;
            }
        }

        public string BuildName_Lender(int intLength, string strTemp, string strColumnName)
        {
            if (strTemp.Length > intLength)
            {
                strTemp = strTemp.Substring(0, intLength - 1);
                this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "", strColumnName + " for lender " + FECData.sqlloanpayment.sqlloan.sqllender.FirstName.Text + " " + FECData.sqlloanpayment.sqlloan.sqllender.LastName.Text + ", Id=" + FECData.sqlloanpayment.sqlloan.sqllender.LenderId.Data.ToString() + " is too long.");
            }
            return strTemp;
        }

        public void BuildName_Payee()
        {
            this.strNameFirst = "";
            this.strNameLast = "";
            this.strNameCompany = "";
            switch (FECData.sqlexpenditure.sqlpayeeMemo.CreditorTypeCode.Text)
            {
                case "EMP":
                case "OTH":
                case "CAN":
                    this.strNameFirst = FECData.sqlexpenditure.sqlpayeeMemo.FirstName.Text;
                    this.strNameLast = FECData.sqlexpenditure.sqlpayeeMemo.LastName.Text;
                    if (this.strNameFirst == "" || this.strNameLast == "")
                        this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "FM3 Sch_B", "Missing Required Field: First or Last name for payee " + FECData.sqlexpenditure.sqlpayeeMemo.PayeeId.Data.ToString(), FECData.sqlexpenditure.sqlpayeeMemo);

                    this.strNameFirst = BuildName_Payee(20, this.strNameFirst, "First Name");
                    this.strNameLast = BuildName_Payee(30, this.strNameLast, "Last Name");
                    return;

                case "ICV":
                case "UCV":
                    this.strNameCompany = FECData.sqlexpenditure.sqlpayeeMemo.CompanyName.Text;
                    if (this.strNameCompany == "")
                        this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "FM3 Sch_B", "Missing Required Field: Company name payee company name" + FECData.sqlexpenditure.sqlpayeeMemo.PayeeId.Data.ToString(), FECData.sqlexpenditure.sqlpayeeMemo);

                    this.strNameCompany = BuildName_Payee(90, this.strNameCompany, "Company Name");
                    return;

                default:
                    this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "FM3 Sch_B", "Error: Creditor type ID not set.\nPlease verify creditor type for payee " + FECData.sqlexpenditure.sqlpayeeMemo.PayeeId.Data.ToString() + " " + FECData.sqlexpenditure.sqlpayeeMemo.CompanyName.Text + " " + FECData.sqlexpenditure.sqlpayeeMemo.FirstName.Text + " " + FECData.sqlexpenditure.sqlpayeeMemo.LastName.Text, FECData.sqlexpenditure.sqlpayeeMemo);
                    return;
            }
        }

        public string BuildName_Payee(int intLength, string strTemp, string strColumnName)
        {
            if (strTemp.Length > intLength)
            {
                strTemp = strTemp.Substring(0, intLength - 1);
                this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "FM3 Sch_B", strColumnName + " for payee " + FECData.sqlexpenditure.sqlpayeeMemo.FirstName.Text + " " + FECData.sqlexpenditure.sqlpayeeMemo.LastName.Text + ", Id=" + FECData.sqlexpenditure.sqlpayeeMemo.PayeeId.Data.ToString() + " is too long.", FECData.sqlexpenditure.sqlpayeeMemo);
            }
            return strTemp;
        }

        /// <summary>
        /// sets the name fields of payee, report is based on type code of payee
        /// </summary>
        public void BuildName_Payee_Credit(TrlCore_SqlTable_Expenditure sqlCCexpenditure)
        {
            this.strCCNameFirst = "";
            this.strCCNameLast = "";
            this.strCCNameCompany = "";
            switch (sqlCCexpenditure.sqlpayeeMemo.CreditorTypeCode.Text)
            {
                case "EMP":
                case "OTH":
                case "CAN":
                    this.strCCNameFirst = sqlCCexpenditure.sqlpayeeMemo.FirstName.Text;
                    this.strCCNameLast = sqlCCexpenditure.sqlpayeeMemo.LastName.Text;
                    if (this.strCCNameFirst == "" || this.strCCNameLast == "")
                        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formType, "Required Field Missing: First or last name is missing for payee " + sqlCCexpenditure.sqlpayeeMemo.PayeeId.Data.ToString(), sqlCCexpenditure.sqlpayeeMemo);

                    this.strCCNameFirst = BuildName_Payee_Credit(20, this.strCCNameFirst, "First Name");
                    this.strCCNameLast = BuildName_Payee_Credit(30, this.strCCNameLast, "Last Name");
                    return;

                case "ICV":
                case "UCV":
                    this.strCCNameCompany = sqlCCexpenditure.sqlpayeeMemo.CompanyName.Text;
                    if (this.strCCNameCompany == "")
                        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formType, "Required Field Missing: Company name is missing for payee " + sqlCCexpenditure.sqlpayeeMemo.PayeeId.Data.ToString(), sqlCCexpenditure.sqlpayeeMemo);

                    this.strCCNameCompany = BuildName_Payee_Credit(90, this.strCCNameCompany, "Company Name");
                    return;

                default:
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formType, "Error: Creditor type ID not set.\nPlease verify creditor type for payee " + sqlCCexpenditure.sqlpayeeMemo.PayeeId.Data.ToString() + " " + sqlCCexpenditure.sqlpayeeMemo.CompanyName.Text + " " + sqlCCexpenditure.sqlpayeeMemo.FirstName.Text + " " + sqlCCexpenditure.sqlpayeeMemo.LastName.Text, sqlCCexpenditure.sqlpayeeMemo);
                    return;
            }
        }

        /// <summary>
        /// cut off length, add warning if character length is exceeded
        /// </summary>
        public string BuildName_Payee_Credit(int intLength, string strTemp, string strColumnName)
        {
            if (strTemp.Length > intLength)
            {
                strTemp = strTemp.Substring(0, intLength - 1);
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formType, strColumnName + " for payee " + sqlCCexpenditure.sqlpayeeMemo.FirstName.Text + " " + sqlCCexpenditure.sqlpayeeMemo.LastName.Text + ", Id=" + sqlCCexpenditure.sqlpayeeMemo.PayeeId.Data.ToString() + " is too long.", sqlCCexpenditure.sqlpayeeMemo);
            }
            return strTemp;
        }

        public void BuildName_Transferee(int intId)
        {
            this.strNameFirst = "";
            this.strNameLast = "";
            this.strNameCompany = "";
            switch (intId)
            {
                case 1:		// individual
                case 4:		// candidate
                    this.strNameFirst = FECData.sqltransferout.sqlTransferee.FirstName.Text;
                    this.strNameLast = FECData.sqltransferout.sqlTransferee.LastName.Text;
                    if (this.strNameFirst == "" || this.strNameLast == "")
                        this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "First or last name is missing for transferee " + FECData.sqltransferout.sqlTransferee.TransfereeId.Data.ToString() + ".\nBoth fields are required for FEC reporting.");
                    this.strNameFirst = BuildName_Transferee(20, this.strNameFirst, "First Name");
                    this.strNameLast = BuildName_Transferee(30, this.strNameLast, "Last Name");
                    return;

                case 2:		// party
                case 3:		// pac
                case 5:		// candidate commitee
                case 6:		// qualified nonpolitical party committee (non-federal)
                case 7:		// political action committee (non-federal)
                    this.strNameCompany = FECData.sqltransferout.sqlTransferee.CommitteeName.Text;
                    if (this.strNameCompany == "")
                        this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formType, "Missing Required Field: Committee name is missing for transferee", FECData.sqltransferout.sqlTransferee);
                    // prevent overflow
                    this.strNameCompany = BuildName_Transferee(90, this.strNameCompany, "Company Name");

                    return;

                default:
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formType, "Warning: Transferee Entity Type Id is not set for transferee", FECData.sqltransferout.sqlTransferee);
                    break;
            }
        }

        /// <param name="intLength">character length of the string to some degree</param>
        /// <param name="strTemp">string to check</param>
        /// <param name="strColumnName">name of column. used for warning message/feedback</param>
        public string BuildName_Transferee(int intLength, string strTemp, string strColumnName)
        {
            if (strTemp.Length > intLength)
            {
                strTemp = strTemp.Substring(0, intLength - 1);
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formType, "Warning: " + strColumnName + " for transferee " + FECData.sqltransferout.sqlTransferee.FirstName.Text + " " + FECData.sqltransferout.sqlTransferee.LastName.Text + " is too long.", FECData.sqltransferout.sqlTransferee);
            }

            return strTemp;
        }

        public void Create_Report()
        {
            this.dtBeginningPeriod = DateTime.Parse(((DateTimePicker)this.formCompact.ctlBeginPeriod).Value.ToString("MM/dd/yyyy 00:00:00"));
            EntityType = "";
            BackRefTranID = "";
            BackRefSchedName = "";

            Get_LoanRepayments();
            this.boolConNonMon = false;
            Get_OperatingExpenditures();

            Get_RefundsOfContributions();
            this.boolConNonMon = true;
            Get_Contribution_NonMonetary();

            Get_TransfersOut_Refunds();
            Get_TransfersToOtherCommittees();

            // if PM true, update the sch_b table Ids with counter when added to .dtTable
            // temp is negative, so is next record fetched
            if (FECData.PerformanceMode)
            {
                for (int x = 0; x < this.sqlschb.dtable.Rows.Count; x++)
                {
                    DataRow dr = this.sqlschb.dtable.Rows[x];
                    this.sqlschb.SB_Identity.SetData(dr, (-(x + 1)));
                }
                base.SyncWithTable();
            }

            Datagridunit.PrepareSummaryGrid_Calculate();
        }

        /// <summary>
        /// create the data row for schedule B
        /// </summary>
        public void CreateRecord()
        {

            if (FECData.PerformanceMode)
            {
                sqlschb.SqlInitialize();
                ActionNew_SqlTable();
                sqlschb.CreateDataRow();
            }
            else
                base.ActionNew();
        }

        public void FindAggregate()
        {
            if (FECData.sqlcontribution.ExemptLegalServiceFlag.Data)
                return;

            if (this.LastVoterID == FECData.sqlcontribution.ContactId.Data)
                this.AggregateAmount += FECData.sqlcontribution.Amount.Data;
            else
                this.AggregateAmount = FECData.sqlcontribution.Amount.Data;
            this.LastVoterID = FECData.sqlcontribution.ContactId.Data;
        }

        /// <summary>
        /// aggregates expenses per payee
        /// </summary>
        public void FindAggregete_OperatingExpenditures()
        {
            if (FECData.sqlexpenditure.FECMemoFlag.Data)
            {
            }
            else
            {
                if (this.lastPayeeId == FECData.sqlexpenditure.PayeeId.Data)
                    AggregateAmount += FECData.sqlexpenditure.Amount.Data;
                else
                    this.AggregateAmount = FECData.sqlexpenditure.Amount.Data;
                this.lastPayeeId = FECData.sqlexpenditure.PayeeId.Data;
            }
        }

        public void FindBackReferenceFECMemo(int intId)
        {
        }

        /// <summary>
        /// looks for transaction id in Schedule A
        /// </summary>
        public bool FindBackReferenceID(string strTemp)
        {
            for (int x = 0; x < formDisclosure.sqlscha.dtable.Rows.Count; x++)
            {
                this.formDisclosure.sqlscha.GetData(x);
                if (formDisclosure.sqlscha.TransactionId.Text == strTemp)
                {
                    return true;
                }
            }
            return false;
        }

        public void Get_Contribution()
        {
            int x = 0;
            while(x < FECData.sqlcontribution.dtable.Rows.Count)
            {
                ResetVariables();
                
                FECData.sqlcontribution.GetData(x);
                if (FECData.sqlcontribution.EarmarkGoingOutPassThroughFlag.Data)
                {
                    if (FECData.sqlcontribution.sqlelection.IsRecountCycleFund.Data)
                    {
                        flgIsRecountFunds = true;
                        strElectionOtherDescription = FECData.sqlcontribution.sqlelection.ElectionName.Text;
                    }
                    
                    if (FECData.sqlcontribution.sqlelection.ElectionTypeId.Data != (int)TrlCore_Enum_ElectionType.General && FECData.sqlcontribution.sqlelection.ElectionTypeId.Data != (int)TrlCore_Enum_ElectionType.Primary)
                        strElectionOtherDescription = FECData.sqlcontribution.sqlelection.ElectionName.Text;

                    if (FECData.sqlcontribution.ContributionDate.Data >= this.dtBeginningPeriod)
                    {
                        formType = "SB23";
                        strTransDescription = "EARMARKED RECEIVED";
                        TranID = "SB23-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();

                        switch (FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text)
                        {
                            case "H":
                            case "S":
                            case "P":
                                FecCandidateOffice = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text;
                                FecCandidateName = this.BuildName_Contributor(FECData.sqlcontribution.sqlvoter.sqlcandidate.LastFirstMiddleName.Text);
                                FecCandidateState = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeState.Text;
                                FecCandidateDistrict = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text;
                                FecCandidateState = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeState.Text;
                                FecCandidateID = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateFilerId.Text;
                                break;
                            case "C":
                                FecCandidateName = "";
                                FecCommitteeID = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateFilerId.Text;
                                FecCandidateID = "";
                                break;
                            case "O":
                                FecCandidateID = "";
                                break;
                            default:
                                break;
                        }
                        this.BuildName_Contributor();
                        Get_Contribution_SetTypes();
                        if (FECData.sqlcontribution.sqlvoter.Title.Text.Trim() != "")
                            strName = FECData.sqlcontribution.sqlvoter.Title.Text.Trim() + " ";
                        if (FECData.sqlcontribution.sqlvoter.FirstName.Text.Trim() != "")
                            strName = strName + FECData.sqlcontribution.sqlvoter.FirstName.Text.Trim() + " ";
                        if (FECData.sqlcontribution.sqlvoter.MiddleName.Text.Trim() != "")
                            strName = strName + FECData.sqlcontribution.sqlvoter.MiddleName.Text.Trim() + " ";
                        if (FECData.sqlcontribution.sqlvoter.LastName.Text.Trim() != "")
                            strName = strName + FECData.sqlcontribution.sqlvoter.LastName.Text.Trim() + " ";
                        if (FECData.sqlcontribution.sqlvoter.Suffix.Text.Trim() != "")
                            strName = strName + FECData.sqlcontribution.sqlvoter.Suffix.Text.Trim() + " ";

                        CreateRecord();
                    }

                }
                x++;
            }
        }

        public void Get_Contribution_NonMonetary()
        {
            CategoryCode = "001";
            LastVoterID = 0;
            AggregateAmount = 0;
            if (FECData.sqlcontributionNonMon.dtable.Rows.Count > 0)
            {
                this.formDisclosure.SetProgress_Current("NonMonetary Contributions", FECData.sqlcontribution.dtable.Rows.Count);
                int x = 0;
                while(x < FECData.sqlcontribution.dtable.Rows.Count)
                {
                    this.formDisclosure.GetProgress_Current();
                    this.ResetVariables();
                    FECData.sqlcontribution.GetData(x);
                    this.FindAggregate();
                    if (FECData.sqlcontribution.PaymentMethodId.Data == (int)TrlCore_Enum_PaymentMethod.NonMonetary)
                    {
                        bool isItemized = true;
                        switch (FECData.sqlcontribution.sqlvoter.ContributorTypeId.Data)
                        {
                            case 4:
                            case 6:
                            case 7:
                            case 8:
                            case 20:
                                break;

                            default:
                                if (AggregateAmount <= this.formCompact.FECContributionItemizedLevel)
                                    isItemized = false;
                                break;
                        }
                        if (isItemized)
                        {
                            if (FECData.sqlcontribution.sqlelection.IsRecountCycleFund.Data)
                            {
                                flgIsRecountFunds = true;
                                strElectionOtherDescription = FECData.sqlcontribution.sqlelection.ElectionName.Text;
                            }

                            if (FECData.sqlcontribution.sqlelection.ElectionTypeId.Data != (int)TrlCore_Enum_ElectionType.General && FECData.sqlcontribution.sqlelection.ElectionTypeId.Data != (int)TrlCore_Enum_ElectionType.Primary)
                                strElectionOtherDescription = FECData.sqlcontribution.sqlelection.ElectionName.Text;

                            if (FECData.sqlcontribution.ContributionDate.Data >= this.dtBeginningPeriod)
                            {
                                strTransDescription = "IN-KIND RECEIVED";
                                formType = "SB17";
                                TranID = "SB17-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                                this.BuildName_ContributorNonMonetary();
                                Get_Contribution_NonMonetary_SetTypes();
                                CreateRecord();
                            }
                        }
                    }
                    x++;
                }
            }
        }
        
        /// <summary>
        /// should reuse Get_Contribution_SetTypes, but that would take too much effort, since the data pulls are different.
        /// </summary>
        public void Get_Contribution_NonMonetary_SetTypes()
        {
            BackRefSchedName = "";
            switch (FECData.sqlcontribution.sqlvoter.ContributorTypeId.Data)
            {
                // SP is where there are two columns for FEC ID and there are 2 entity types, IND under CAND/COM
                // others are (SC)
                case 1:     // individual
                case 3:     // corporate entity
                case 5:     // estate
                    TranCode = "15";
                    EntityType = "IND";
                    BackRefTranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                    BackRefSchedName = "SA11Ai";
                    break;
                case 6:     // candidate
                    TranCode = "15Z";
                    EntityType = "CAN";
                    BackRefTranID = "SA11D-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                    BackRefSchedName = "SA11D";
                    break;
                case 7:     // candidate committee
                    TranCode = "15Z";
                    EntityType = "CCM";
                    BackRefTranID = "SA11B-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                    BackRefSchedName = "SA11B";
                    this.FecCommitteeID = FECData.sqlcontribution.sqlvoter.EntityFilerId.Text; // so the fec ids must go into the same field
                    break;
                case 8:     // mcpc pac
                    TranCode = "15Z";
                    EntityType = "PAC";
                    BackRefTranID = "SA11C-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                    BackRefSchedName = "SA11C";
                    this.FecCommitteeID = FECData.sqlcontribution.sqlvoter.EntityFilerId.Text;
                    break;
                case 2:     // partnership
                    TranCode = "15";
                    EntityType = "ORG";
                    BackRefTranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                    BackRefSchedName = "SA11Ai";
                    break;
                case 20:    // non-federal political party committee
                    TranCode = "15Z";
                    EntityType = "COM";
                    BackRefTranID = "SA11C-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                    BackRefSchedName = "SA11C";
                    break;
                case 4:     // labor union
                    TranCode = "15Z";
                    EntityType = "CCM";
                    BackRefTranID = "SA11C-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                    BackRefSchedName = "SA11C";
                    this.FecCommitteeID = FECData.sqlcontribution.sqlvoter.EntityFilerId.Text;
                    break;

                default:
                    this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "FM3 Sch_B", "Contributor Type Id (" + FECData.sqlcontribution.sqlvoter.ContributorTypeId.Data.ToString()
                        + ") is wrong for voter", FECData.sqlcontribution.sqlvoter);
                    break;
            }
            if (FECData.sqlcontribution.sqlvoter.CandidateXid.Data > 0)
            {
                FecCandidateID = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateFilerId.Text;
                switch (FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text)
                {
                    case "H":
                    case "S":
                    case "P":
                        FecCandidateOffice = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text;
                        FecCandidateName = FECData.sqlcontribution.sqlvoter.sqlcandidate.LastFirstMiddleName.Text;
                        FecCandidateLastName = FECData.sqlcontribution.sqlvoter.LastName.Text;
                        FecCandidateFirstName = FECData.sqlcontribution.sqlvoter.FirstName.Text;
                        FecCandidateMiddleName = FECData.sqlcontribution.sqlvoter.MiddleName.Text;
                        FecCandidateTitleName = FECData.sqlcontribution.sqlvoter.Title.Text;
                        FecCandidateSuffixName = FECData.sqlcontribution.sqlvoter.Suffix.Text;
                        FecCandidateState = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeState.Text;
                        FecCandidateDistrict = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text;
                        FecCommitteeID = "";
                        break;
                    case "C":
                        FecCandidateName = "";
                        FecCommitteeID = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateFilerId.Text;
                        FecCandidateID = "";
                        break;
                    case "O":
                        FecCandidateID = "";
                        break;
                    default:
                        break;
                }
            }
            if (!FindBackReferenceID(BackRefTranID))
            {
                BackRefTranID = "";
                BackRefSchedName = "";
            }
        }
        
        public void Get_Contribution_SetTypes()
        {
            BackRefSchedName = "";
            switch (FECData.sqlcontribution.sqlvoter.ContributorTypeId.Data)
            {
                // SP is where there are two columns for FEC ID and there are 2 entity types, IND under CAND/COM
                // others are (SC)
                case 1:     // individual
                case 2:     // partnership
                case 3:     // corporation
                case 5:     // estate
                    TranCode = "15";
                    EntityType = "IND";
                    BackRefTranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                    BackRefSchedName = "SA11Ai";
                    break;
                case 6:     // candidate
                    TranCode = "15Z";
                    EntityType = "CAN";
                    BackRefTranID = "SA11D-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                    BackRefSchedName = "SA11D";
                    break;
                case 7:     // candidate committee
                    TranCode = "15Z";
                    EntityType = "CCM";
                    BackRefTranID = "SA11B-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                    BackRefSchedName = "SA11B";
                    this.FecCommitteeID = FECData.sqlcontribution.sqlvoter.EntityFilerId.Text;
                    break;
                case 8:     // mcpc pac
                    TranCode = "15Z";
                    EntityType = "PAC";
                    BackRefTranID = "SA11C-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                    BackRefSchedName = "SA11C";
                    this.FecCommitteeID = FECData.sqlcontribution.sqlvoter.EntityFilerId.Text;
                    break;
                case 4:     // labor union
                    TranCode = "15Z";
                    EntityType = "CCM";
                    BackRefTranID = "SA11C-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                    BackRefSchedName = "SA11C";
                    this.FecCommitteeID = FECData.sqlcontribution.sqlvoter.EntityFilerId.Text;
                    break;

                default:
                    this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formType, "Warning: Contributor Type Id (" + FECData.sqlcontribution.sqlvoter.ContributorTypeId.Data.ToString()
                        + ") is wrong for voter", FECData.sqlcontribution.sqlvoter);
                    break;
            }
            if (FECData.sqlcontribution.sqlvoter.CandidateXid.Data > 0)
            {
                FecCandidateID = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateFilerId.Text;
                switch (FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text)
                {
                    case "H":
                    case "S":
                    case "P":
                        FecCandidateOffice = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text;
                        FecCandidateName = FECData.sqlcontribution.sqlvoter.sqlcandidate.LastFirstMiddleName.Text;
                        FecCandidateState = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeState.Text;
                        FecCandidateDistrict = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text;
                        break;
                    case "C":
                        FecCandidateName = "";
                        FecCommitteeID = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateFilerId.Text;
                        FecCandidateID = "";
                        break;
                    case "O":
                        FecCandidateID = "";
                        break;
                    default:
                        break;
                }
            }
            if (!FindBackReferenceID(BackRefTranID))
            {
                BackRefTranID = "";
                BackRefSchedName = "";
            }
        }

        public void Get_LoanRepayments()
        {
            this.ExpenditureAmount = 0;
            CategoryCode = "009";
            if (FECData.sqlloanpayment.dtable.Rows.Count > 0)
            {
                this.formDisclosure.SetProgress_Current("Schedule B", FECData.sqlloanpayment.dtable.Rows.Count);
                for (int x = 0; x < FECData.sqlloanpayment.dtable.Rows.Count; x++)
                {
                    this.formDisclosure.GetProgress_Current();
                    this.ResetVariables();
                    FECData.sqlloanpayment.GetData(x);

                    if (FECData.sqlloanpayment.sqlloan.sqlelection.IsRecountCycleFund.Data)
                        flgIsRecountFunds = true;

                    if (FECData.sqlloanpayment.Date.Data >= this.dtBeginningPeriod)
                    {
                        ElectionID = FECData.sqlloanpayment.sqlloan.ElectionId.Data;

                        if (FECData.sqlloanpayment.sqlloan.sqlelection.IsRecountCycleFund.Data)
                            strElectionOtherDescription = FECData.sqlloanpayment.sqlloan.sqlelection.ElectionName.Text;

                        if (FECData.sqlloanpayment.sqlloan.sqlelection.ElectionTypeId.Data != (int)TrlCore_Enum_ElectionType.General && FECData.sqlloanpayment.sqlloan.sqlelection.ElectionTypeId.Data != (int)TrlCore_Enum_ElectionType.Primary)
                            strElectionOtherDescription = FECData.sqlloanpayment.sqlloan.sqlelection.ElectionName.Text;

                        BuildName_Lender();
                        strCity = (FECData.sqlloanpayment.sqlloan.sqllender.sqlzipcode.City.Text);
                        strState = (FECData.sqlloanpayment.sqlloan.sqllender.sqlzipcode.State.Text);

                        if (FECData.sqlloanpayment.sqlloan.sqllender.ZipCode.Text.Length > 5)
                            zipcode = FECData.sqlloanpayment.sqlloan.sqllender.ZipCode.Text.Substring(0, 5);
                        else
                            zipcode = FECData.sqlloanpayment.sqlloan.sqllender.ZipCode.Text;
                        strStreet1 = (FECData.sqlloanpayment.sqlloan.sqllender.Street.Text);
                        strStreet2 = (FECData.sqlloanpayment.sqlloan.sqllender.Street2.Text);
                        ExpenditureDate = FECData.sqlloanpayment.Date.Data.ToString("yyyyMMdd");
                        if (FECData.sqlloanpayment.FECMemoFlag.Data)
                        {
                            if (FECData.sqlloanpayment.PrincipalForgiven.Data == decimal.Zero)
                                ExpenditureAmount = FECData.sqlloanpayment.AmountTotal.Data;
                            else
                                ExpenditureAmount = FECData.sqlloanpayment.PrincipalForgiven.Data;
                        }
                        else
                            ExpenditureAmount = FECData.sqlloanpayment.AmountPrincipal.Data;
                        strMemoCode = "";
                        if (FECData.sqlloanpayment.FECMemoFlag.Data)
                            strMemoCode = "X";
                        strTransDescription = FECData.sqlloanpayment.Description.Text;
                        if (strTransDescription == "")
                            strTransDescription = "Repay Loan";
                        strMemo = FECData.sqlloanpayment.MemoText.Text;     // No default memo value needed.
                        ExpType = "";
                        
                        Get_LoanRepayments_SetTypes(FECData.sqlloanpayment.sqlloan.sqllender.CreditorTypeCode.Text);
                        
                        if (FECData.sqlloanpayment.sqlloan.sqllender.CreditorTypeCode.Text == "CAN")
                        {
                            ExpType = "24K";
                            FecCandidateID = FECData.sqlloanpayment.sqlloan.sqllender.EntityFilerId.Text;
                            FecCandidateName = FECData.sqlloanpayment.sqlloan.sqllender.LastName.Text + "^" + FECData.sqlloanpayment.sqlloan.sqllender.FirstName.Text;
                            FecCandidateLastName = FECData.sqlloanpayment.sqlloan.sqllender.LastName.Text;
                            FecCandidateFirstName = FECData.sqlloanpayment.sqlloan.sqllender.FirstName.Text;
                            FecCandidateMiddleName = "";
                            FecCandidateTitleName = "";
                            FecCandidateSuffixName = "";
                            FecCandidateState = context.global.sqlcommitteeMaster.JurisdictionState.Text;
                            FecCandidateDistrict = context.global.sqlcommitteeMaster.JurisdictionCD.Text;
                            switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
                            {
                                case 10526:         // presidential
                                    FecCandidateOffice = "P";
                                    break;
                                case 10519:         // house
                                    FecCandidateOffice = "H";
                                    break;
                                case 10518:         // senate
                                    FecCandidateOffice = "S";
                                    break;
                            }
                        }

                        CreateRecord();

                        if (FECData.sqlloanpayment.AmountInterest.Data > 0)
                        {
                            formType = "SB17";
                            TranCode = "";
                            ExpenditureAmount = FECData.sqlloanpayment.AmountInterest.Data;
                            TranID = "SB17-LP" + FECData.sqlloanpayment.LoanPaymentId.Data.ToString();
                            strTransDescription = "Loan interest Expenditure";
                            if (FECData.sqlloanpayment.sqlloan.sqllender.CreditorTypeCode.Text == "CAN")
                            {
                                BackRefSchedName = "SA13a";
                                BackRefTranID = "SA13a-LN" + FECData.sqlloanpayment.sqlloan.LoanId.Data.ToString();
                            }
                            else
                            {
                                BackRefSchedName = "SA13b";
                                BackRefTranID = "SA13b-LN" + FECData.sqlloanpayment.sqlloan.LoanId.Data.ToString();
                            }
                            if (!FindBackReferenceID(BackRefTranID))
                            {
                                BackRefTranID = "";
                                BackRefSchedName = "";
                            }
                            CreateRecord();
                        }
                    }
                }
            }
        }

        public void Get_LoanRepayments_SetTypes(string strTemp)
        {
            switch (strTemp)
            {
                case "CAN":        // candidate
                    formType = "SB19A";
                    TranCode = "20C";
                    if (FECData.sqlloanpayment.sqlloan.sqllender.EntityTypeCode.Text == "")
                        EntityType = "CAN";
                    else
                        EntityType = FECData.sqlloanpayment.sqlloan.sqllender.EntityTypeCode.Text;
                    TranID = "SB19A-LP" + FECData.sqlloanpayment.LoanPaymentId.Data.ToString();
                    BackRefSchedName = "SA13a";
                    BackRefTranID = "SA13a-LN" + FECData.sqlloanpayment.sqlloan.LoanId.Data.ToString();
                    break;

                case "OTH":     // other
                    formType = "SB19B";
                    TranCode = "20R";
                    if (FECData.sqlloanpayment.sqlloan.sqllender.EntityTypeCode.Text == "")
                        EntityType = "IND";
                    else
                        EntityType = FECData.sqlloanpayment.sqlloan.sqllender.EntityTypeCode.Text;
                    TranID = "SB19B-LP" + FECData.sqlloanpayment.LoanPaymentId.Data.ToString();
                    BackRefSchedName = "SA13b";
                    BackRefTranID = "SA13b-LN" + FECData.sqlloanpayment.sqlloan.LoanId.Data.ToString();
                    break;

                case "EMP":     // employee
                    formType = "SB19B";
                    TranCode = "20G";
                    if (FECData.sqlloanpayment.sqlloan.sqllender.EntityTypeCode.Text == "")
                        EntityType = "IND";
                    else
                        EntityType = FECData.sqlloanpayment.sqlloan.sqllender.EntityTypeCode.Text;
                    TranID = "SB19B-LP" + FECData.sqlloanpayment.LoanPaymentId.Data.ToString();
                    BackRefSchedName = "SA13b";
                    BackRefTranID = "SA13b-LN" + FECData.sqlloanpayment.sqlloan.LoanId.Data.ToString();
                    break;

                case "ICV":     // individual (?) contract vendor
                case "UCV":     // union (?) contract vendor
                    formType = "SB19B";
                    TranCode = "20F";
                    if (FECData.sqlloanpayment.sqlloan.sqllender.EntityTypeCode.Text == "")
                        EntityType = "ORG";
                    else
                        EntityType = FECData.sqlloanpayment.sqlloan.sqllender.EntityTypeCode.Text;
                    TranID = "SB19B-LP" + FECData.sqlloanpayment.LoanPaymentId.Data.ToString();
                    BackRefSchedName = "SA13b";
                    BackRefTranID = "SA13b-LN" + FECData.sqlloanpayment.sqlloan.LoanId.Data.ToString();
                    break;

                default:
                    this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formType, "Error: Loan Creditor type Id not set on loan (" + FECData.sqlloanpayment.LoanId.Data.ToString() + ")", FECData.sqlloanpayment.sqlloan.sqllender);
                    break;
            }
            if (!FindBackReferenceID(BackRefTranID))
            {
                BackRefTranID = "";
                BackRefSchedName = "";
            }
        }

        /// <summary>
        /// adds schedule B records for operating expenditures
        /// </summary>
        public void Get_OperatingExpenditures()
        {
            int id;
            int x = 0;
            bool isBackRef = false;
            this.ExpenditureAmount = 0;
            this.AggregateAmount = 0;
            this.lastPayeeId = 0;
            this.formDisclosure.SetProgress_Current("Expenditure Totals", FECData.sqlexpenditure.dtable.Rows.Count);

            
            for (id=0;id<FECData.sqlexpenditure.dtable.Rows.Count;id++)
            {
                this.formDisclosure.GetProgress_Current();
                ResetVariables();
                isBackRef = false;

                FECData.sqlexpenditure.GetData(id);

                if (FECData.sqlexpenditure.sqlinvoice.sqlelection.IsRecountCycleFund.Data)
                    flgIsRecountFunds = true;

                this.FindAggregete_OperatingExpenditures();

                if (FECData.sqlexpenditure.CreditCardExpenditure.Data)
                {
                }
                else
                {
                    if (FECData.sqlexpenditure.FECMemoFlag.Data)
                    {
                        if (x == FECData.sqlexpenditure.InvoiceId.Data)
                        {
                            isBackRef = true;
                        }
                    }

                    // start of schedule B

                    if (FECData.sqlexpenditure.ExpenditureDate.Data >= this.dtBeginningPeriod || isBackRef)
                    {
                        x = FECData.sqlexpenditure.InvoiceId.Data;
                        isBackRef = false;
                        ExpType = FECData.sqlexpenditure.sqlexpendituretype.ItemizedTransactionCode.Text;
                        if (FECData.sqlexpenditure.Description.Text == "Bank Service Charge")
                        {
                            strExpCatDescription = FECData.sqlexpenditure.Description.Text;
                            strTransDescription = FECData.sqlexpenditure.Description.Text;
                            CategoryCode = "001";
                        }
                        else
                        {
                            CategoryCode = FECData.sqlexpenditure.sqlexpenditurecategory.ExpenditureCategoryFECCode.Text;
                            strExpCatDescription = FECData.sqlexpenditure.sqlexpenditurecategory.ExpenditureCategoryDescription.Text;
                            strTransDescription = FECData.sqlexpenditure.Description.Text;
                        }
                        if (CategoryCode == "011" || CategoryCode == "012")
                        {
                            switch (ExpType)
                            {
                                case "24U":         // TANGIBLE
                                    if (!FECData.sqlexpenditure.ForceItemization.Data)
                                    {
                                        if (AggregateAmount <= this.formCompact.FECExpenseItemizedLevel)
                                            continue;
                                        if (FECData.sqlexpenditure.PreventItemization.Data)
                                            continue;   // No schedule A or B required
                                    }
                                    break;
                                default:
                                    if (!FECData.sqlexpenditure.ForceItemization.Data)
                                        if (FECData.sqlexpenditure.PreventItemization.Data)
                                            continue; // No schedule A or B required
                                    break;
                            }
                        }
                        else
                        {
                            if (!FECData.sqlexpenditure.ForceItemization.Data)
                            {
                                if (FECData.sqlexpenditure.Amount.Data < 0)
                                {
                                    if (AggregateAmount + -FECData.sqlexpenditure.Amount.Data <= this.formCompact.FECExpenseItemizedLevel)
                                        continue;
                                }
                                else if (AggregateAmount <= this.formCompact.FECExpenseItemizedLevel)
                                    continue;
                                if (FECData.sqlexpenditure.PreventItemization.Data)
                                    continue;   // No schedule A or B required
                            }
                        }

                        BuildName_Payee();
                        Get_OperatingExpenditures_SetEntityType();
                        formType = "SB17";
                        strStreet1 = FECData.sqlexpenditure.sqlpayeeMemo.Street.Text;
                        strStreet2 = FECData.sqlexpenditure.sqlpayeeMemo.Street2.Text;
                        // candidates MUST have an address, so we need error checks
                        if (FECData.sqlexpenditure.sqlpayeeMemo.Street.Text.Trim() == "")
                            formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formType, "Missing required payee's (Street Line 1)", FECData.sqlexpenditure.sqlpayeeMemo);
                        if (FECData.sqlexpenditure.sqlpayeeMemo.City.Text.Trim() == "")
                            formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formType, "Missing required payee's (City)", FECData.sqlexpenditure.sqlpayeeMemo);
                        if (FECData.sqlexpenditure.sqlpayeeMemo.State.Text.Trim() == "")
                            formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formType, "Missing required payee's (State)", FECData.sqlexpenditure.sqlpayeeMemo);
                        if (FECData.sqlexpenditure.sqlpayeeMemo.ZipCode.Text.Trim() == "")
                            formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formType, "Missing required payee's (Zipcode)", FECData.sqlexpenditure.sqlpayeeMemo);
                        strCity = (FECData.sqlexpenditure.sqlpayeeMemo.City.Text.Trim());
                        strState = (FECData.sqlexpenditure.sqlpayeeMemo.State.Text.Trim());
                        FecCommitteeID = "";
                        ExpenditureDate = FECData.sqlexpenditure.ExpenditureDate.Data.ToString("yyyyMMdd");
                        ExpenditureAmount = FECData.sqlexpenditure.Amount.Data;
                        if (ExpType == "24I")
                            continue;
                        if (ExpType == "24T")
                        {
                            strMemoCode = "";
                            strMemo = "Earmarked by " + FECData.sqlexpenditure.sqlinvoice.Memo.Text + " and transmitted by committee check.";
                        }
                        else
                        {
                            strMemoCode = "";
                            if (FECData.sqlexpenditure.Description.Text.Trim() != "")
                                strMemo = FECData.sqlexpenditure.Description.Text;
                            else
                                strMemo = strExpCatDescription;
                        }

                        TranID = "SB17-EX" + FECData.sqlexpenditure.ExpenditureId.Data.ToString();
                        if (FECData.sqlexpenditure.sqlpayeeMemo.ZipCode.Text.Length > 5)
                            zipcode = FECData.sqlexpenditure.sqlpayeeMemo.ZipCode.Text.Substring(0, 5);
                        else
                            zipcode = FECData.sqlexpenditure.sqlpayeeMemo.ZipCode.Text;
                        ElectionID = FECData.sqlexpenditure.ElectionId.Data;
                        if (FECData.sqlexpenditure.sqlinvoice.sqlelection.ElectionTypeId.Data != (int)TrlCore_Enum_ElectionType.General && FECData.sqlexpenditure.sqlinvoice.sqlelection.ElectionTypeId.Data != (int)TrlCore_Enum_ElectionType.Primary)
                            strElectionOtherDescription = FECData.sqlexpenditure.sqlinvoice.sqlelection.ElectionName.Text;

                        if (ElectionID == 0)
                            ElectionID = FECData.sqlexpenditure.sqlinvoice.ElectionId.Data;
                        if (FECData.sqlexpenditure.sqlinvoice.CandidateXId.Data > 0)
                        {
                            FecCandidateID = FECData.sqlexpenditure.sqlinvoice.sqlcandidate.CandidateFilerId.Text;
                            if (FecCandidateID == "")
                            {
                                if (FECData.sqlexpenditure.sqlinvoice.sqlcandidate.CandidateOfficeTypeCode.Text.Trim() != "O")
                                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formType, "Candidate or Committee not found", FECData.sqlexpenditure.sqlpayeeMemo);
                            }
                            switch (FECData.sqlexpenditure.sqlinvoice.sqlcandidate.CandidateOfficeTypeCode.Text.Trim())
                            {
                                case "H":
                                case "S":
                                case "P":   // candidate entity type match
                                    FecCandidateOffice = FECData.sqlexpenditure.sqlinvoice.sqlcandidate.CandidateOfficeTypeCode.Text;
                                    FecCandidateName = FECData.sqlexpenditure.sqlinvoice.sqlcandidate.LastFirstMiddleName.Text;
                                    FecCandidateLastName = FECData.sqlexpenditure.sqlinvoice.sqlcandidate.LastName.Text;
                                    FecCandidateFirstName = FECData.sqlexpenditure.sqlinvoice.sqlcandidate.FirstName.Text;
                                    FecCandidateMiddleName = FECData.sqlexpenditure.sqlinvoice.sqlcandidate.MiddleName.Text;
                                    FecCandidateTitleName = FECData.sqlexpenditure.sqlinvoice.sqlcandidate.Title.Text;
                                    FecCandidateSuffixName = FECData.sqlexpenditure.sqlinvoice.sqlcandidate.Suffix.Text;
                                    FecCandidateState = FECData.sqlexpenditure.sqlinvoice.sqlcandidate.CandidateOfficeState.Text;
                                    FecCandidateDistrict = FECData.sqlexpenditure.sqlinvoice.sqlcandidate.CandidateOfficeDistrict.Text;
                                    if (FECData.sqlexpenditure.sqlpayeeMemo.EntityTypeCode.Text == "CAN")
                                        FecCommitteeID = "";
                                    else
                                        FecCommitteeID = FECData.sqlexpenditure.sqlpayeeMemo.PayeeFilerId.Text; // added for entity type PAC
                                    break;
                                case "C":  // committee
                                    FecCandidateName = "";
                                    FecCommitteeID = FECData.sqlexpenditure.sqlinvoice.sqlcandidate.CandidateFilerId.Text;
                                    FecCandidateID = "";
                                    break;
                                case "O":  // other (including MCCPs)
                                    FecCandidateID = "";
                                    this.EntityType = "ORG"; // added per FEC on 04.04.2019
                                    break;
                                default:
                                    break;
                            }
                        }
                        else
                        {
                            if (EntityType == "CAN") // added per FEC 
                            {
                                // do not use Data.CandidateXid; there is no junction table 
                                FECData.sqlcandidate.FindRow(FECData.sqlcandidate.CandidateXId, FECData.sqlexpenditure.sqlpayeeMemo.PayeeFilerEntityId.Data);
                                if (FECData.sqlcandidate.drow == null)
                                {
                                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formType, "Candidate Payee Expense record not setup correctly", FECData.sqlexpenditure.sqlpayeeMemo);
                                }

                                FecCandidateID = FECData.sqlcandidate.CandidateFilerId.Text;
                                FecCandidateOffice = FECData.sqlcandidate.CandidateOfficeTypeCode.Text;
                                FecCandidateName = FECData.sqlcandidate.LastFirstMiddleName.Text;
                                FecCandidateLastName = FECData.sqlcandidate.LastName.Text;
                                FecCandidateFirstName = FECData.sqlcandidate.FirstName.Text;
                                FecCandidateMiddleName = FECData.sqlcandidate.MiddleName.Text;
                                FecCandidateTitleName = FECData.sqlcandidate.Title.Text;
                                FecCandidateSuffixName = FECData.sqlcandidate.Suffix.Text;
                                FecCandidateState = FECData.sqlcandidate.CandidateOfficeState.Text;
                                FecCandidateDistrict = FECData.sqlcandidate.CandidateOfficeDistrict.Text;
                            }
                            if (EntityType == "PAC" || EntityType == "PTY")
                                FecCommitteeID = FECData.sqlexpenditure.sqlpayeeMemo.PayeeFilerId.Text; 
                        }
                        if (FECData.sqlexpenditure.FECMemoFlag.Data)
                        {
                            strMemoCode = "X";
                            strMemo = FECData.sqlexpenditure.Memo.Text;
                            if (FECData.sqlexpenditure.ExpenditureDate.Data < this.dtBeginningPeriod)
                                strMemo = "Reimbursement reported on earlier filing:" + FECData.sqlexpenditure.Memo.Text;
                            if (this.formCompact.FECHideMemosIfPayeeUnderItemizedLevel == true
                                && FECData.sqlexpenditure.sqlpayeeMemo.ExpendituresCycleThruPeriodEnd.Data < this.formCompact.FECExpenseItemizedLevel)
                                continue;   // should ignore this expenditure
                        }

                        CreateRecord();
                        if (FECData.sqlexpenditure.sqlinvoice.CreditCardPayment.Data)
                        {
                            if (IsLastExpenditureForInvoice())
                                Get_OperatingExpenditures_CreditCard(FECData.sqlexpenditure.sqlinvoice.InvoiceId.Data);
                        }

                    }
                }
            }
        }
        /// <summary>
        /// adds records to FEC schedule b, for credit expenditures
        /// </summary>
        /// <param name="intInvoiceId">Credit expenditure invoice Id</param>
        public void Get_OperatingExpenditures_CreditCard(int intInvoiceId)
        {
            int intRow, id;

            // prevent credit expenditures from repeated entries, looks at Invoice ID
            // skips to next row if invoice Id is same
            if (this.CreditCardInvoices.Contains(intInvoiceId))
                return;

            // remember credit card invoice
            this.CreditCardInvoices.Add(intInvoiceId);

            // Specify the tables to work with
            this.sqlCCexpenditure = new TrlCore_SqlTable_Expenditure(context);
            this.sqlCCexpenditure.Join_Invoice();
            this.sqlCCexpenditure.Join_ExpenditureCategory();
            this.sqlCCexpenditure.Join_ExpenditureType();
            this.sqlCCexpenditure.Join_MemoPayee();
            this.sqlCCexpenditure.sqlinvoice.JoinOuter_Election();
            this.sqlCCexpenditure.sqlinvoice.JoinOuter_Candidate();
            this.sqlCCexpenditure.Join_Account();
            this.sqlCCexpenditure.sqlAccount.Join_AccountType();

            // select all table columns
            this.sqlCCexpenditure.SelectAll();
            
            // select additional columns from the JOIN-enables tables

            // election and candidate column selects
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlinvoice.ElectionId);
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlinvoice.CandidateXId);
            
            // invoice column requries for reporting
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlinvoice.InvoiceId);
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlinvoice.InvoiceDate);

            // with candidate information in ExpType, need this for report
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlexpendituretype.ItemizedTransactionCode);
            
            // expenditure category select    
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlexpenditurecategory.ExpenditureCategoryFECCode);
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlexpenditurecategory.ExpenditureCategoryDescription);

            // columns require to fill report elements
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlpayeeMemo.PayeeId);
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlpayeeMemo.FirstName);
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlpayeeMemo.LastName);
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlpayeeMemo.CompanyName);
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlpayeeMemo.Street);
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlpayeeMemo.Street2);
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlpayeeMemo.ZipCode);
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlpayeeMemo.City);
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlpayeeMemo.State);
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlpayeeMemo.Phone);
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlpayeeMemo.PhoneExt);
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlpayeeMemo.EntityTypeCode);
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlpayeeMemo.CreditorTypeCode);
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlpayeeMemo.PayeeFilerId);
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlAccount.sqlAccountType.CreditCard);
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlinvoice.sqlelection.ElectionFECCode);
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlinvoice.sqlelection.ElectionName);
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlinvoice.sqlelection.IsRecountCycleFund);
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlinvoice.sqlelection.ElectionTypeId);
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlinvoice.sqlcandidate.LastFirstMiddleName);   // candidate committee
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlinvoice.sqlcandidate.LastName);
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlinvoice.sqlcandidate.FirstName);
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlinvoice.sqlcandidate.MiddleName);
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlinvoice.sqlcandidate.Title);
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlinvoice.sqlcandidate.Suffix);
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlinvoice.sqlcandidate.CandidateOfficeState);
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlinvoice.sqlcandidate.CandidateFilerId);
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlinvoice.sqlcandidate.CandidateOfficeTypeCode);
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlinvoice.sqlcandidate.CandidateFederalFlag);
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlinvoice.sqlcandidate.CandidateLocalDistrict);
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlinvoice.sqlcandidate.CandidateOfficeDistrict);
            this.sqlCCexpenditure.SelectColumn(this.sqlCCexpenditure.sqlinvoice.sqlcandidate.CandidatePartyTypeCode);
            
            // set the WHERE clause to define a specific credit card credit using the invoice Id
            this.sqlCCexpenditure.strWhere = this.sqlCCexpenditure.CreditCardExpenditureInvoiceId.SqlColName + "=" + intInvoiceId.ToString();
            this.sqlCCexpenditure.strOrder = this.sqlCCexpenditure.ExpenditureDate.SqlColName;

            // load the rows
            this.sqlCCexpenditure.SqlLoad(null);

            intRow = 0;
            while (intRow < this.sqlCCexpenditure.dtable.Rows.Count)
            {
                this.sqlCCexpenditure.GetData(intRow);
                ResetVariables();
                this.intCCCandidateXID = this.sqlCCexpenditure.sqlinvoice.CandidateXId.Data;

                ExpType = this.sqlCCexpenditure.sqlexpendituretype.ItemizedTransactionCode.Text;
                if (this.sqlCCexpenditure.Description.Text == "Bank Service Charge")
                {
                    strExpCatDescription = this.sqlCCexpenditure.Description.Text;
                    strTransDescription = this.sqlCCexpenditure.Description.Text;
                    CategoryCode = "001";
                }
                else
                {
                    CategoryCode = this.sqlCCexpenditure.sqlexpenditurecategory.ExpenditureCategoryFECCode.Text;
                    strExpCatDescription = this.sqlCCexpenditure.sqlexpenditurecategory.ExpenditureCategoryDescription.Text;
                    strTransDescription = this.sqlCCexpenditure.Description.Text;
                }

                formType = "CREDIT";
                BuildName_Payee_Credit(this.sqlCCexpenditure);
                if (this.sqlCCexpenditure.sqlpayeeMemo.EntityTypeCode.Text == "")        // won't be needed once payee Entity Type IDs are fully cleansed
                {
                    switch (this.sqlCCexpenditure.sqlpayeeMemo.CreditorTypeCode.Text)
                    {
                        case "ICV":
                        case "UCV":
                            this.EntityType = "ORG";
                            break;
                        
                        case "CAN":    // Candidate Committee
                            this.EntityType = "CAN";
                            break;

                        case "EMP":     // Employee
                        case "OTH":     // Other
                            this.EntityType = "IND";
                            break;

                        default:
                            this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formType, "Info: Entity type match not found", this.sqlCCexpenditure.sqlpayeeMemo);
                            break;
                    }

                }
                else
                {
                    this.EntityType = this.sqlCCexpenditure.sqlpayeeMemo.EntityTypeCode.Text;
                }

                strStreet1 = this.sqlCCexpenditure.sqlpayeeMemo.Street.Text;
                strStreet2 = this.sqlCCexpenditure.sqlpayeeMemo.Street2.Text;
                strCity = this.sqlCCexpenditure.sqlpayeeMemo.City.Text.Trim();
                strState = this.sqlCCexpenditure.sqlpayeeMemo.State.Text.Trim();
                this.FecCommitteeID = "";
                ExpenditureDate = this.sqlCCexpenditure.sqlinvoice.InvoiceDate.Data.ToString("yyyyMMdd");
                ExpenditureAmount = this.sqlCCexpenditure.Amount.Data;
                if (ExpType == "24I")       // this is set in schedule A
                {
                }
                else
                {
                    if (ExpType == "24T")
                    {
                        strMemoCode = "";
                        strMemo = "Earmarked by " + this.sqlCCexpenditure.sqlinvoice.Memo.Text + " and transmitted by committee check.";
                    }
                    else
                    {
                        strMemoCode = "";
                        if (this.sqlCCexpenditure.Description.Text.Trim() != "")
                            strMemo = this.sqlCCexpenditure.Description.Text;
                        else
                            strMemo = strExpCatDescription;
                    }

                    TranID = "SB17-EX" + this.sqlCCexpenditure.ExpenditureId.Data.ToString();
                    if (this.sqlCCexpenditure.sqlpayeeMemo.ZipCode.Text.Length > 5)
                        zipcode = this.sqlCCexpenditure.sqlpayeeMemo.ZipCode.Text.Substring(0, 5);
                    else
                        zipcode = this.sqlCCexpenditure.sqlpayeeMemo.ZipCode.Text;

                    ElectionID = this.sqlCCexpenditure.ElectionId.Data;
                    if (this.sqlCCexpenditure.sqlinvoice.sqlelection.IsRecountCycleFund.Data)
                        strElectionOtherDescription = this.sqlCCexpenditure.sqlinvoice.sqlelection.ElectionName.Text;

                    if (this.sqlCCexpenditure.sqlinvoice.sqlelection.ElectionTypeId.Data != (int)TrlCore_Enum_ElectionType.General && this.sqlCCexpenditure.sqlinvoice.sqlelection.ElectionTypeId.Data != (int)TrlCore_Enum_ElectionType.Primary)
                        strElectionOtherDescription = this.sqlCCexpenditure.sqlinvoice.sqlelection.ElectionName.Text;

                    if (ElectionID == 0)
                        ElectionID = this.sqlCCexpenditure.sqlinvoice.ElectionId.Data;
                    if (this.sqlCCexpenditure.sqlinvoice.CandidateXId.Data > 0)
                    {
                        FecCandidateID = this.sqlCCexpenditure.sqlinvoice.sqlcandidate.CandidateFilerId.Text;
                        if (FecCandidateID == "")
                        {
                            if (this.sqlCCexpenditure.sqlinvoice.sqlcandidate.CandidateOfficeTypeCode.Text.Trim() != "O")
                                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formType, "Candidate or Committee not found", this.sqlCCexpenditure.sqlpayeeMemo);
                        }
                        switch (this.sqlCCexpenditure.sqlinvoice.sqlcandidate.CandidateOfficeTypeCode.Text.Trim())
                        {
                            case "H":
                            case "S":
                            case "P":   // candidate entity type match
                                FecCandidateOffice = this.sqlCCexpenditure.sqlinvoice.sqlcandidate.CandidateOfficeTypeCode.Text;
                                FecCandidateName = this.sqlCCexpenditure.sqlinvoice.sqlcandidate.LastFirstMiddleName.Text;
                                FecCandidateLastName = this.sqlCCexpenditure.sqlinvoice.sqlcandidate.LastName.Text;
                                FecCandidateFirstName = this.sqlCCexpenditure.sqlinvoice.sqlcandidate.FirstName.Text;
                                FecCandidateMiddleName = this.sqlCCexpenditure.sqlinvoice.sqlcandidate.MiddleName.Text;
                                FecCandidateTitleName = this.sqlCCexpenditure.sqlinvoice.sqlcandidate.Title.Text;
                                FecCandidateSuffixName = this.sqlCCexpenditure.sqlinvoice.sqlcandidate.Suffix.Text;
                                FecCandidateState = this.sqlCCexpenditure.sqlinvoice.sqlcandidate.CandidateOfficeState.Text;
                                FecCandidateDistrict = this.sqlCCexpenditure.sqlinvoice.sqlcandidate.CandidateOfficeDistrict.Text;
                                if (this.sqlCCexpenditure.sqlpayeeMemo.EntityTypeCode.Text == "CAN")
                                    FecCommitteeID = "";
                                else
                                    FecCommitteeID = this.sqlCCexpenditure.sqlpayeeMemo.PayeeFilerId.Text; // added for entity type PAC
                                break;
                            case "C":  // committee
                                FecCandidateName = "";
                                FecCommitteeID = this.sqlCCexpenditure.sqlinvoice.sqlcandidate.CandidateFilerId.Text;
                                FecCandidateID = "";
                                break;
                            case "O":  // other (including MCCPs)
                                FecCandidateID = "";
                                this.EntityType = "ORG"; // added per FEC on 04.04.2019
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        if (EntityType == "CAN") // added per FEC 
                        {
                            // do not use Data.CandidateXid; there is no junction table 
                            id = FECData.sqlcandidate.FindCandidatebyID_ReturnZeroOnNotFound(this.sqlCCexpenditure.sqlpayeeMemo.PayeeFilerEntityId.Data);
                            if (id == 0)
                            {
                                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formType, "Candidate Payee Expense record not setup correctly", this.sqlCCexpenditure.sqlpayeeMemo);
                            }

                            FecCandidateID = FECData.sqlcandidate.CandidateFilerId.Text;
                            FecCandidateOffice = FECData.sqlcandidate.CandidateOfficeTypeCode.Text;
                            FecCandidateName = FECData.sqlcandidate.LastFirstMiddleName.Text;
                            FecCandidateLastName = FECData.sqlcandidate.LastName.Text;
                            FecCandidateFirstName = FECData.sqlcandidate.FirstName.Text;
                            FecCandidateMiddleName = FECData.sqlcandidate.MiddleName.Text;
                            FecCandidateTitleName = FECData.sqlcandidate.Title.Text;
                            FecCandidateSuffixName = FECData.sqlcandidate.Suffix.Text;
                            FecCandidateState = FECData.sqlcandidate.CandidateOfficeState.Text;
                            FecCandidateDistrict = FECData.sqlcandidate.CandidateOfficeDistrict.Text;
                        }
                    }
                    strMemoCode = "X";

                    CreateRecord();
                }
                intRow++;
            }
        }



        public void Get_OperatingExpenditures_SetEntityType()
        {
            if (FECData.sqlexpenditure.sqlpayeeMemo.EntityTypeCode.Text == "")        // won't be needed once payee types are fully cleansed
            {
                switch (FECData.sqlexpenditure.sqlpayeeMemo.CreditorTypeCode.Text)
                {
                    case "ICV":
                    case "UCV":
                        this.EntityType = "ORG";
                        break;

                    case "CAN":    // Candidate Committee
                        this.EntityType = "CAN";
                        break;

                    case "EMP":     // Employee
                    case "OTH":  // Other
                        this.EntityType = "IND";
                        break;

                    default:
                        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "FM3 Sch_B", "Entity type match not found for Payee", FECData.sqlexpenditure.sqlpayeeMemo);
                        break;
                }

            }
            else
            {
                this.EntityType = FECData.sqlexpenditure.sqlpayeeMemo.EntityTypeCode.Text;
            }
        }


        public void Get_RefundsOfContributions()
        {
            int x;

            if (FECData.sqlcontributionrefund.dtable.Rows.Count > 0)
            {
                this.formDisclosure.SetProgress_Current("Contribution Refunds", FECData.sqlcontributionrefund.dtable.Rows.Count);
                for (x = 0; x < FECData.sqlcontributionrefund.dtable.Rows.Count; x++)
                {
                    this.formDisclosure.GetProgress_Current();
                    this.ResetVariables();
                    CategoryCode = "010";
                    FECData.sqlcontributionrefund.GetData(x);
                    if(FECData.sqlcontributionrefund.sqlcontribution.sqlelection.IsRecountCycleFund.Data)
                    {
                        flgIsRecountFunds = true;
                    }
                    if (FECData.sqlcontributionrefund.Date.Data >= this.dtBeginningPeriod)
                    {
                        if (!FECData.sqlcontributionrefund.ForceItemization.Data && FECData.sqlcontributionrefund.PreventItemization.Data)
                        {
                            continue;
                        }
                        if (FECData.PerformanceMode && FECData.IsContributionRefundItemized(FECData.sqlcontributionrefund.drow) == false)
                            continue;

                        BuildName_Contributor_Refund();
                        ExpenditureAmount = FECData.sqlcontributionrefund.Amount.Data;
                        ExpenditureDate = FECData.sqlcontributionrefund.Date.Data.ToString("yyyyMMdd");
                        strStreet1 = FECData.sqlcontributionrefund.sqlvoter.sqladdressHome.Street.Text;
                        strStreet2 = FECData.sqlcontributionrefund.sqlvoter.sqladdressHome.Street2.Text;
                        strCity = FECData.sqlcontributionrefund.sqlvoter.sqladdressHome.City.Text;
                        strState = FECData.sqlcontributionrefund.sqlvoter.sqladdressHome.State.Text;
                        
                        strMemo = FECData.sqlcontributionrefund.Description.Text;

                        strMemoCode = "";
                        
                        strTransDescription = "Contribution Refund";
                        if (FECData.sqlcontributionrefund.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5)
                            zipcode = FECData.sqlcontributionrefund.sqlvoter.sqladdressHome.ZipCode.Text.Substring(0, 5);
                        else
                            zipcode = FECData.sqlcontributionrefund.sqlvoter.sqladdressHome.ZipCode.Text;

                        Get_RefundsOfContributions_SetTypes();
                        if (EntityType == "CCM" || EntityType == "PAC")
                        {
                            FecCommitteeID = FECData.sqlcontributionrefund.sqlvoter.EntityFilerId.Text;
                            if (FECData.sqlcontributionrefund.sqlvoter.CandidateXid.Data > 0)
                            {
                                FecCandidateID = FECData.sqlcontributionrefund.sqlvoter.sqlcandidate.CandidateFilerId.Text;
                                FecCandidateName = this.BuildName_Contributor_Refund(FECData.sqlcontributionrefund.sqlvoter.sqlcandidate.LastFirstMiddleName.Text);
                                FecCandidateLastName = "";
                                FecCandidateFirstName = "";
                                FecCandidateMiddleName = "";
                                FecCandidateTitleName = "";
                                FecCandidateSuffixName = "";
                                FecCandidateOffice = FECData.sqlcontributionrefund.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text;
                                FecCandidateState = FECData.sqlcontributionrefund.sqlvoter.sqlcandidate.CandidateOfficeState.Text;
                                FecCandidateDistrict = FECData.sqlcontributionrefund.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text;
                            }
                        }
                        else
                        {
                            if (EntityType == "CAN")
                            {
                                FecCandidateID = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;
                                FecCandidateName = this.BuildName_Contributor_Refund(context.global.sqlcommitteeMaster.CandidateName.Text);
                                FecCandidateLastName = FECData.sqlcontributionrefund.sqlvoter.LastName.Text;
                                FecCandidateFirstName = FECData.sqlcontributionrefund.sqlvoter.FirstName.Text;
                                FecCandidateMiddleName = FECData.sqlcontributionrefund.sqlvoter.MiddleName.Text;
                                FecCandidateTitleName = FECData.sqlcontributionrefund.sqlvoter.Title.Text;
                                FecCandidateSuffixName = FECData.sqlcontributionrefund.sqlvoter.Suffix.Text;
                                FecCandidateState = context.global.sqlcommitteeMaster.JurisdictionState.Text;
                                FecCandidateDistrict = context.global.sqlcommitteeMaster.JurisdictionCD.Text;
                                switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
                                {
                                    case 10526:         // presidential
                                        FecCandidateOffice = "P";
                                        break;
                                    case 10519:         // house
                                        FecCandidateOffice = "H";
                                        break;
                                    case 10518:         // senate
                                        FecCandidateOffice = "S";
                                        break;
                                }
                            }
                        }
                        ElectionID = FECData.sqlcontributionrefund.sqlcontribution.ElectionId.Data;

                        if (FECData.sqlcontributionrefund.sqlcontribution.sqlelection.IsRecountCycleFund.Data)
                            strElectionOtherDescription = FECData.sqlcontributionrefund.sqlcontribution.sqlelection.ElectionName.Text;

                        if (FECData.sqlcontributionrefund.sqlcontribution.sqlelection.ElectionTypeId.Data != (int)TrlCore_Enum_ElectionType.General && FECData.sqlcontributionrefund.sqlcontribution.sqlelection.ElectionTypeId.Data != (int)TrlCore_Enum_ElectionType.Primary)
                            strElectionOtherDescription = FECData.sqlcontributionrefund.sqlcontribution.sqlelection.ElectionName.Text;

                        CreateRecord();
                    }

                }
            }
        }


        public void Get_RefundsOfContributions_SetTypes()
        { 
                switch (FECData.sqlcontributionrefund.sqlvoter.ContributorTypeId.Data)
                {
                    case 3:     // corporation
                        formType = "SB20a";
                        TranCode = "22Y";
                        strTransDescription = "Contribution Ref to Corporation";
                        TranID = "SB20a-CR" + FECData.sqlcontributionrefund.ContributionRefundId.Data.ToString();
                        EntityType = "ORG";
                        BackRefTranID = "SA11Ai-CN" + FECData.sqlcontributionrefund.ContributionId.Data.ToString();
                        BackRefSchedName = "SA11Ai";
                        break;
                    case 1:     // individual
                    case 5:     // estate
                        formType = "SB20a";
                        TranCode = "22Y";
                        strTransDescription = "Contribution Ref to Individual";
                        TranID = "SB20a-CR" + FECData.sqlcontributionrefund.ContributionRefundId.Data.ToString();
                        EntityType = "IND";
                        BackRefTranID = "SA11Ai-CN" + FECData.sqlcontributionrefund.ContributionId.Data.ToString();
                        BackRefSchedName = "SA11Ai";
                        break;
                    case 2:     // partnership
                        formType = "SB20a";
                        TranCode = "22Y";
                        strTransDescription = "Contribution Ref to Partnership";
                        TranID = "SB20a-CR" + FECData.sqlcontributionrefund.ContributionRefundId.Data.ToString();
                        EntityType = "ORG";
                        BackRefTranID = "SA11Ai-CN" + FECData.sqlcontributionrefund.ContributionId.Data.ToString();
                        BackRefSchedName = "SA11Ai";
                        break;
                    case 6:     // candidate
                        formType = "SB20a";
                        TranCode = "22Y";
                        strTransDescription = "Contribution Ref to Candidate";
                        TranID = "SB20a-CR" + FECData.sqlcontributionrefund.ContributionRefundId.Data.ToString();
                        EntityType = "CAN";
                        BackRefTranID = "SA11D-CN" + FECData.sqlcontributionrefund.ContributionId.Data.ToString();
                        BackRefSchedName = "SA11D";
                        break;
                    case 7:     // candidate committee
                        formType = "SB20b";
                        TranCode = "22Z";
                        strTransDescription = "Contribution Ref to Can/Cmt";
                        TranID = "SB20b-CR" + FECData.sqlcontributionrefund.ContributionRefundId.Data.ToString();
                        EntityType = "CCM";
                        BackRefTranID = "SA11B-CN" + FECData.sqlcontributionrefund.ContributionId.Data.ToString();
                        BackRefSchedName = "SA11B";
                        break;
                    case 8:     // mcpc pac
                        formType = "SB20c";
                        TranCode = "22Z";
                        TranID = "SB20c-CR" + FECData.sqlcontributionrefund.ContributionRefundId.Data.ToString();
                        strTransDescription = "Contribution Refund to MCPC";
                        EntityType = "PAC";
                        BackRefTranID = "SA11C-CN" + FECData.sqlcontributionrefund.ContributionId.Data.ToString();
                        BackRefSchedName = "SA11C";
                        break;
                    case 4:     // labor union
                        formType = "SB20c";
                        TranCode = "22Z";
                        TranID = "SB20c-CR" + FECData.sqlcontributionrefund.ContributionRefundId.Data.ToString();
                        strTransDescription = "Contribution Refund to MCPC";
                        EntityType = "CCM";
                        BackRefTranID = "SA11C-CN" + FECData.sqlcontributionrefund.ContributionId.Data.ToString();
                        BackRefSchedName = "SA11C";
                        break;
                    case 20:        // non-federal political party committee
                        formType = "SB20c";
                        TranCode = "22Z";
                        TranID = "SB20c-CR" + FECData.sqlcontributionrefund.ContributionRefundId.Data.ToString();
                        strTransDescription = "Contribution Refund to non-federal MCPC";
                        EntityType = "CCM";
                        BackRefTranID = "SA11C-CN" + FECData.sqlcontributionrefund.ContributionId.Data.ToString();
                        BackRefSchedName = "SA11C";
                        break;

                    default:
                        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formType, "Warning: Contributor Type Id (" + FECData.sqlcontributionrefund.sqlvoter.ContributorTypeId.Data.ToString()
                            + ") is wrong for voter", FECData.sqlcontributionrefund.sqlvoter);
                            ExtDesk_Util.DisplayError("Contributor type for voter \"" + FECData.sqlcontributionrefund.sqlvoter.GetFullNameIfSelected() + " - is not valid for a contribution refund, and will prevent the creation of the FEC PDF file.");
                        break;
                }
                if (!FindBackReferenceID(BackRefTranID))
                {
                    BackRefTranID = "";
                    BackRefSchedName = "";
                }

        }

        public void Get_TransfersOut_Refunds()
        { 
        }

        public void Get_TransfersToOtherCommittees()
        {
            int x;
            this.formDisclosure.SetProgress_Current("Transfers Out", FECData.sqltransferout.dtable.Rows.Count);
            for (x = 0; x < FECData.sqltransferout.dtable.Rows.Count; x++)
            {
                this.formDisclosure.GetProgress_Current();
                this.ResetVariables();
                FECData.sqltransferout.GetData(x);
                if (FECData.sqltransferout.Date.Data >= this.dtBeginningPeriod)
                {
                    formType = "SB18";
                    BuildName_Transferee(FECData.sqltransferout.sqlTransferee.EntityTypeId.Data);
                    this.EntityType = FECData.sqltransferout.sqlTransferee.sqlentitytype.EntityTypeCode.Text;
                    strStreet1 = FECData.sqltransferout.sqlTransferee.Street.Text;
                    strStreet2 = FECData.sqltransferout.sqlTransferee.Street2.Text;
                    strfilerID = FECData.sqltransferout.sqlTransferee.FilerId.Text;
                    ExpenditureDate = FECData.sqltransferout.Date.Data.ToString("yyyyMMdd");
                    ExpenditureAmount = FECData.sqltransferout.Amount.Data;
                    strMemoCode = "";
                    strMemo = "";

                    TranID = "SB18-TO" + FECData.sqltransferout.TransferOutId.Data.ToString();
                    strTransDescription = "Transfer Out";
                    strCity = (FECData.sqltransferout.sqlTransferee.sqlzipcode.City.Text);
                    strState = (FECData.sqltransferout.sqlTransferee.sqlzipcode.State.Text);

                    if (FECData.sqltransferout.sqlTransferee.ZipCode.Text.Length > 5)
                        zipcode = FECData.sqltransferout.sqlTransferee.ZipCode.Text.Substring(0, 5);
                    else
                        zipcode = FECData.sqltransferout.sqlTransferee.ZipCode.Text;
                    ElectionID = FECData.sqltransferout.ElectionId.Data;
                    CreateRecord();
                }
            }
        }
        public bool IsLastExpenditureForInvoice()
        {

            int nextRowId = FECData.sqlexpenditure.RowNumber + 1;

            if (nextRowId == FECData.sqlexpenditure.dtable.Rows.Count)
                return true;

            DataRow dr = FECData.sqlexpenditure.dtable.Rows[nextRowId];
            if (FECData.sqlexpenditure.InvoiceId.GetDataForSpecifiedRow(dr) == FECData.sqlexpenditure.InvoiceId.Data)
                return false;
            else
                return true;
        }

        public override void PrepareGrid()
        {
            PrepareGrid_Schedule_B(this.sqlschb);
        }

        public override void PreparePanel()
        {
            layout = base.Layout_Ext_GridPanel;
            TrlDesk_Panel_Fec_FormText_New ctlTemp = new TrlDesk_Panel_Fec_FormText_New(this.context, this.formDisclosure, this.sqlschb.FormType, this.sqlschb.TranId);
            layout.CtrlsCurrent.Add(ctlTemp);
            base.SetPanelWidth(250);
        }

        public override void PrepareTable()
        {
            this.sqlschb = (TrlCore_SqlTable_FEC_ScheduleB)base.sqltable;
        }
       
        public void ResetVariables()
        {
            formType = "";
            EntityType = "";
            CategoryCode = "";
            strExpCatDescription = "";
            strfilerID = "";
            strName = "";
            strNameCompany = "";
            strNameFirst = "";
            strNameLast = "";
            strNameMiddle = "";
            strNamePrefix = "";
            strNameSuffix = "";
            strCCNameCompany = "";
            strCCNameFirst = "";
            strCCNameLast = "";
            strCCNameMiddle = "";
            strCCNamePrefix = "";
            strCCNameSuffix = "";
            strStreet1 = "";
            strStreet2 = "";
            strCity = "";
            strState = "";
            zipcode = "";
            TranCode = "";
            strTransDescription = "";
            ExpenditureDate = "";
            ExpType = "";
            FecCommitteeID = "";
            FecCandidateID = "";
            FecCandidateName = "";
            FecCandidateOffice = "";
            FecCandidateState = "";
            FecCandidateDistrict = "";
            FecCandidateLastName = "";
            FecCandidateFirstName = "";
            FecCandidateMiddleName = "";
            FecCandidateTitleName = "";
            FecCandidateSuffixName = "";
            TranID = "";
            strMemoCode = "";
            strMemo = "";
            BackRefTranID = "";
            BackRefSchedName = "";
            flgIsRecountFunds = false;
            strElectionOtherDescription = "";
            intCCCandidateXID = 0;
        }

        public void SpecifyAdditionalTables(TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport)
        {
            this.sqldisclosurereport = sqlfecdisclosurereport;
        }
    }
}
