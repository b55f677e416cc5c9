using System;
using System.Web;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;
using System.Linq.Expressions;

namespace TrlDeskNet
{
    public partial class TrlDesk_GridPanel_Fec_FM3_Sch_A : TrlDesk_GridPanel_Fec
    {
        /*______________________________________________________________________________________________________________
       * MEMBERS
       * ____________________________________________________________________________________________________________*/


        public void ActionNew_SqlTable_Loans()
        {
            var strElectionCode = "";
            var Title = "";
            var FirstName = "";
            var MiddleName = "";
            var LastName = "";
            var Suffix = "";

            sqlscha.Include.Data = true;
            sqlscha.SARptId.Data = sqldisclosurereport.RecordID;
            sqlscha.FormType.Text = formTypex;
            sqlscha.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            if (sqlscha.FecNumber.Text == "")  
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Missing Required Filer Committee Id Number.", context.global.sqlcommitteeMaster);
            sqlscha.EntityType.Text = EntityType;
            sqlscha.Street.Text = FECData.sqlloan.sqllender.Street.Text;
            if (sqlscha.Street.Text == "")
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "(warning) Missing Contributor Street1.", FECData.sqlloan.sqllender);

            sqlscha.Street2.Text = FECData.sqlloan.sqllender.Street2.Text;
            sqlscha.City.Assign_Truncate(strCity);
            if (sqlscha.City.Text == "")
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "(warning) Missing Contributor City.", FECData.sqlloan.sqllender);

            sqlscha.State.Text = strState;
            if (sqlscha.State.Text == "")
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "(warning) Missing Contributor State.", FECData.sqlloan.sqllender);

            if (FECData.sqlloan.sqllender.ZipCode.Text.Length > 5)
                strZipCode = FECData.sqlloan.sqllender.ZipCode.Text.Substring(0, 5);
            else strZipCode = FECData.sqlloan.sqllender.ZipCode.Text;

            sqlscha.ZipCode.Text = strZipCode;
            if (sqlscha.ZipCode.Text == "")
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "(warning) Missing Contributor Zip.", FECData.sqlloan.sqllender);

           

            if (FECData.PerformanceMode)
            {
                FECData.sqlelectionLoad.FindRow(FECData.sqlloan.ElectionId.Data);
                if (FECData.sqlelectionLoad.drow == null)
                    throw new ExtCore_Exception(null);

                strElectionCode = FECData.sqlelectionLoad.ElectionFECCode.Text;
                sqlscha.ElectionCode.Text = strElectionCode;
                if (!strElectionCode.StartsWith("G", StringComparison.Ordinal) && !strElectionCode.StartsWith("P", StringComparison.Ordinal))
                    sqlscha.ElectionName.Assign_Truncate(FECData.sqlelectionLoad.ElectionName.Text);
                else sqlscha.ElectionName.Assign_Truncate("");
            }
            else
            {
                sqlscha.ElectionCode.Text = FECData.sqlelection.GetElectionCode(FECData.sqlloan.ElectionId.Data);
                strElectionCode = FECData.sqlelection.GetElectionCode(FECData.sqlloan.ElectionId.Data);
                if (!strElectionCode.StartsWith("G", StringComparison.Ordinal) && !strElectionCode.StartsWith("P", StringComparison.Ordinal))
                    sqlscha.ElectionName.Assign_Truncate(context.global.sqlelection.GetElectionName(FECData.sqlloan.ElectionId.Data));
                else sqlscha.ElectionName.Assign_Truncate("");
            }

            if (AggregateAmount >= 200)
            {
                sqlscha.Employer.Text = BuildName_Lender(38, FECData.sqlloan.sqllender.Employer.Text, "Employer");
                sqlscha.Occupation.Text = BuildName_Lender(38, FECData.sqlloan.sqllender.Occupation.Text, "Occupation");
            }
            sqlscha.AggregateAmount.Data = AggregateAmount;
            sqlscha.ContributionDate.Data = int.Parse(FECData.sqlloan.Date.Data.ToString("yyyyMMdd"));
            sqlscha.Amount.Data = FECData.sqlloan.Amount.Data;

            switch (EntityType)
            {
                case "CAN":
                    TransactionCode = "16C";
                    break;
                case "ORG":
                    TransactionCode = "16F";
                    break;
                case "IND":
                    TransactionCode = "16G";
                    break;
                default:
                    TransactionCode = "";
                    break;
            }
            sqlscha.TransactionDescription.Text = FECData.sqlloan.Description.Text.Trim();

            if (EntityType == "CCM" || EntityType == "PAC")
            {
                sqlscha.CandidateCommitteeFilerId.Text = FECData.sqlloan.sqllender.EntityFilerId.Text;
                sqlscha.CandidateCommitteeName.Text = BuildName_Lender(90,FECData.sqlloan.sqllender.CompanyName.Text, "Company Name");
                if (FECData.sqlloan.sqllender.EntityFilerId.Text != "")
                {
                    FECData.sqlcandidate.FindCandidatebyFECID(FECData.sqlloan.sqllender.EntityFilerId.Text);
                    sqlscha.CandidateLastName.Assign_Truncate(FECData.sqlcandidate.LastName.Text);
                    sqlscha.CandidateFirstName.Assign_Truncate(FECData.sqlcandidate.FirstName.Text);
                    sqlscha.CandidateMiddleName.Assign_Truncate(FECData.sqlcandidate.MiddleName.Text);
                    sqlscha.CandidateTitle.Assign_Truncate(FECData.sqlcandidate.Title.Text);
                    sqlscha.CandidateSuffix.Assign_Truncate(FECData.sqlcandidate.Suffix.Text);

                    sqlscha.CandidateOffice.Text = FECData.sqlcandidate.CandidateOfficeTypeCode.Text;
                    sqlscha.CandidateOfficeState.Text = FECData.sqlcandidate.CandidateOfficeState.Text;
                    if (FECData.sqlcandidate.CandidateOfficeDistrict.Text.Length > 0)
                        sqlscha.CandidateOfficeDistrict.Data = int.Parse(FECData.sqlcandidate.CandidateOfficeDistrict.Text);
                }
            }
            else
            {
                if (EntityType == "CAN")
                {
                    sqlscha.CandidateFilerId.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;
                    Title = "";
                    FirstName = "";
                    MiddleName = "";
                    LastName = "";
                    Suffix = "";
                    ExtCore_Util.ExtractNameParts((ExtCore.ExtCore_Context)context, context.global.sqlcommitteeMaster.CandidateName.Text, ref Title, ref FirstName, ref MiddleName, ref LastName, ref Suffix);
                    sqlscha.CandidateLastName.Assign_Truncate(LastName);
                    sqlscha.CandidateFirstName.Assign_Truncate(FirstName);
                    sqlscha.CandidateMiddleName.Assign_Truncate(MiddleName);
                    sqlscha.CandidateTitle.Assign_Truncate(Title);
                    sqlscha.CandidateSuffix.Assign_Truncate(Suffix);

                    switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
                    {
                        case 10526:
                            //presidential candidate
                            FecCandidateOffice = "P";
                            break;
                        case 10519:
                            //house
                            FecCandidateOffice = "H";
                            break;
                        case 10518:
                            //senate
                            FecCandidateOffice = "S";
                            break;
                    }
                    sqlscha.CandidateOffice.Text = FecCandidateOffice; 
                    sqlscha.CandidateOfficeState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;
                    if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                        sqlscha.CandidateOfficeDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
                }
            }
            sqlscha.ConduitName.Text = "";
            sqlscha.ConduitStreet.Text = "";
            sqlscha.ConduitStreet2.Text = "";
            sqlscha.ConduitCity.Text = "";
            sqlscha.ConduitState.Text = "";
            sqlscha.ConduitZipCode.Text = "";

            //IsMemo
            if (FECData.sqlloan.FECMemoFlag.Data)
            {
                sqlscha.MemoCode.Text = "X";
                sqlscha.MemoText.Text = FECData.sqlloan.MemoText.Text;
            }
            else
            {
                sqlscha.MemoCode.Text = "";
                sqlscha.MemoText.Text = "";
            }
            sqlscha.TransactionId.Text = TranID;
            sqlscha.BackReferenceTransactionId.Text = "";
            sqlscha.BackReferenceScheduleName.Text = "";
            sqlscha.ReferenceToSIorSLSystemCode.Text = "";

            switch (FECData.sqlloan.sqllender.CreditorTypeCode.Text)
            {
                case "OTH":
                case "EMP":
                case "CAN":
                    sqlscha.LastName.Text = BuildName_Lender(30, FECData.sqlloan.sqllender.LastName.Text, "Last Name");
                    sqlscha.FirstName.Text = BuildName_Lender(20, FECData.sqlloan.sqllender.FirstName.Text, "First Name");
                    sqlscha.MiddleName.Text = "";
                    sqlscha.Title.Text = BuildName_Lender(10, FECData.sqlloan.sqllender.AuthTitle.Text, "Title");
                    sqlscha.Suffix.Text = "";
                    break;
                case "ICV":
                case "UCV":
                    sqlscha.OrganizationName.Text = BuildName_Lender(200,FECData.sqlloan.sqllender.CompanyName.Text, "Company Name");
                    break;
                default:
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Error: Creditor Type ID not set" + "\nPlease verify lender id. " + FECData.sqlloan.sqllender.LenderId.Data.ToString() + " " + FECData.sqlloan.sqllender.CompanyName.Text, FECData.sqlloan.sqllender);
                    break;
            }
        }


        public void ActionNew_SqlTable_Offsets()
        {
            var strElectionCode = "";
            var Title = "";
            var FirstName = "";
            var MiddleName = "";
            var LastName = "";
            var Suffix = "";

            sqlscha.Include.Data = true;
            sqlscha.SARptId.Data = sqldisclosurereport.RecordID;
            sqlscha.FormType.Text = formTypex;
            sqlscha.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;

            sqlscha.EntityType.Text = EntityType; 
            sqlscha.Street.Text = FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.Street.Text;
            sqlscha.Street2.Text = FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.Street2.Text;
            sqlscha.City.Assign_Truncate(FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.City.Text);
            sqlscha.State.Text = FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.State.Text;
            if (FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.ZipCode.Text.Length > 5)
                strZipCode = FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.ZipCode.Text.Substring(0, 5);
            else strZipCode = FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.ZipCode.Text;
            sqlscha.ZipCode.Text = strZipCode;

            if (FECData.PerformanceMode)
            {
                FECData.sqlelectionLoad.FindRow(FECData.sqlexpenditurerefund.sqlinvoice.ElectionId.Data);
                if (FECData.sqlelectionLoad.drow == null)
                    throw new ExtCore_Exception(null);

                strElectionCode = FECData.sqlelectionLoad.ElectionFECCode.Text;
                sqlscha.ElectionCode.Text = strElectionCode;
                if (strElectionCode.Length >= 1)
                {
                    if (strElectionCode.Substring(0, 1) != "G" && strElectionCode.Substring(0, 1) != "P")
                        sqlscha.ElectionName.Assign_Truncate(FECData.sqlelectionLoad.ElectionName.Text);
                    else sqlscha.ElectionName.Assign_Truncate("");
                }
                else formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, String.Format("Missing Expenditure Refund Election Name on Invoice: {0}", FECData.sqlexpenditurerefund.sqlinvoice.InvoiceId.Data), FECData.sqlexpenditurerefund.sqlPayee);
             }
            else
            {
                sqlscha.ElectionCode.Text = FECData.sqlelection.GetElectionCode(FECData.sqlexpenditurerefund.sqlinvoice.ElectionId.Data);
                strElectionCode = FECData.sqlelection.GetElectionCode(FECData.sqlexpenditurerefund.sqlinvoice.ElectionId.Data);
                if (strElectionCode.Length >= 1)
                {
                    if (strElectionCode.Substring(0, 1) != "G" && strElectionCode.Substring(0, 1) != "P")
                        sqlscha.ElectionName.Assign_Truncate(context.global.sqlelection.GetElectionName(FECData.sqlexpenditurerefund.sqlinvoice.ElectionId.Data));
                    else sqlscha.ElectionName.Assign_Truncate("");
                }
                else formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, String.Format("Missing Expenditure Refund Election Name on Invoice: {0}", FECData.sqlexpenditurerefund.sqlinvoice.InvoiceId.Data), FECData.sqlexpenditurerefund.sqlPayee);
            }
            if (AggregateAmount > 200)
            {
                sqlscha.Employer.Text = "";
                sqlscha.Occupation.Text = "";
            }
            sqlscha.AggregateAmount.Data = AggregateAmount;
            sqlscha.ContributionDate.Data = int.Parse(FECData.sqlexpenditurerefund.Date.Data.ToString("yyyyMMdd"));
            sqlscha.Amount.Data = FECData.sqlexpenditurerefund.Amount.Data;
            sqlscha.TransactionDescription.Text = "Expenditure Refund";

            if ((EntityType == "CCM" || EntityType == "PAC") || (EntityType == "PTY"))
            {
                sqlscha.CandidateCommitteeFilerId.Text = FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.PayeeFilerId.Text;
                sqlscha.CandidateCommitteeName.Text = BuildName_Refunds(90,FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.CompanyName.Text, "Company Name");
                if (FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.PayeeFilerId.Text != "" && EntityType != "PTY")
                {
                    sqlscha.CandidateFilerId.Text = FECData.sqlcandidate.CandidateFilerId.Text;

                    sqlscha.CandidateLastName.Assign_Truncate(FECData.sqlcandidate.LastName.Text);
                    sqlscha.CandidateFirstName.Assign_Truncate(FECData.sqlcandidate.FirstName.Text);
                    sqlscha.CandidateMiddleName.Assign_Truncate(FECData.sqlcandidate.MiddleName.Text);
                    sqlscha.CandidateTitle.Assign_Truncate(FECData.sqlcandidate.Title.Text);
                    sqlscha.CandidateSuffix.Assign_Truncate(FECData.sqlcandidate.Suffix.Text);

                    sqlscha.CandidateOffice.Text = FECData.sqlcandidate.CandidateOfficeTypeCode.Text;
                    sqlscha.CandidateOfficeState.Text = FECData.sqlcandidate.CandidateOfficeState.Text;
                    if (FECData.sqlcandidate.CandidateOfficeDistrict.Text.Length > 0)
                        sqlscha.CandidateOfficeDistrict.Data = int.Parse(FECData.sqlcandidate.CandidateOfficeDistrict.Text);
                }
            }
            else
            {
                if (EntityType == "CAN")
                {
                    sqlscha.CandidateFilerId.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;
                    Title = "";
                    FirstName = "";
                    MiddleName = "";
                    LastName = "";
                    Suffix = "";
                    ExtCore_Util.ExtractNameParts((ExtCore.ExtCore_Context)context, context.global.sqlcommitteeMaster.CandidateName.Text, ref Title, ref FirstName, ref MiddleName, ref LastName, ref Suffix);
                    sqlscha.CandidateLastName.Assign_Truncate(LastName);
                    sqlscha.CandidateFirstName.Assign_Truncate(FirstName);
                    sqlscha.CandidateMiddleName.Assign_Truncate(MiddleName);
                    sqlscha.CandidateTitle.Assign_Truncate(Title);
                    sqlscha.CandidateSuffix.Assign_Truncate(Suffix);

                    switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
                    {
                        case 10526:
                            //presidential candidate
                            FecCandidateOffice = "P";
                            break;
                        case 10519:
                            //house
                            FecCandidateOffice = "H";
                            break;
                        case 10518:
                            //senate
                            FecCandidateOffice = "S";
                            break;
                    }
                    sqlscha.CandidateOffice.Text = FecCandidateOffice; 
                    sqlscha.CandidateOfficeState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;
                    if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                        sqlscha.CandidateOfficeDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
                }
            }
            sqlscha.ConduitName.Text = "";
            sqlscha.ConduitStreet.Text = "";
            sqlscha.ConduitStreet2.Text = "";
            sqlscha.ConduitCity.Text = "";
            sqlscha.ConduitState.Text = "";
            sqlscha.ConduitZipCode.Text = "";
            sqlscha.MemoCode.Text = "";
            sqlscha.MemoText.Text = "";
            if (creditCardMemoStringBuilder.Length > 0)
            {
                sqlscha.MemoCode.Assign_Truncate("X");
                if (sqlscha.MemoText.Assign_Truncate(creditCardMemoStringBuilder.ToString()))
                {
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "(warning) Truncated Memo. Full: " + creditCardMemoStringBuilder.ToString());
                }
            }
            sqlscha.TransactionId.Text = TranID;
            sqlscha.BackReferenceTransactionId.Text = "";
            sqlscha.BackReferenceScheduleName.Text = "";
            sqlscha.ReferenceToSIorSLSystemCode.Text = "";

            switch (FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.CreditorTypeCode.Text)
            {
                case "EMP":
                case "OTH":
                case "CAN":
                    sqlscha.LastName.Text = BuildName_Refunds(30, FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.LastName.Text, "Last Name");
                    sqlscha.FirstName.Text = BuildName_Refunds(20,FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.FirstName.Text, "First Name");
                    sqlscha.MiddleName.Text = "";
                    sqlscha.Title.Text = "";
                    sqlscha.Suffix.Text = "";
                    break;
                case "ICV":
                case "UCV":
                    sqlscha.OrganizationName.Text = BuildName_Refunds(200, FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.CompanyName.Text, "Company Name");
                    break;
                default:
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Error: Creditor type ID not set" + "\nPlease verify creditor id. " + FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.PayeeId.Data.ToString() + " " + FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.FirstName.Text + " " + FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.LastName.Text, FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee);
                    break;
            }
        }

        public void ActionNew_SqlTable_Other()
        {
            var strElectionCode = "";
            sqlscha.Include.Data = true;
            sqlscha.SARptId.Data = sqldisclosurereport.RecordID;
            sqlscha.FormType.Text = formTypex;

            sqlscha.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            sqlscha.EntityType.Text = EntityType;
            sqlscha.Street.Text = FECData.sqlreceipt.sqlpayer.Street.Text;
            sqlscha.Street2.Text = FECData.sqlreceipt.sqlpayer.Street2.Text;
            sqlscha.City.Assign_Truncate(strCity);
            sqlscha.State.Text = strState;
            if (FECData.sqlreceipt.sqlpayer.ZipCode.Text.Length > 5)
                strZipCode = FECData.sqlreceipt.sqlpayer.ZipCode.Text.Substring(0, 5);
            else strZipCode = FECData.sqlreceipt.sqlpayer.ZipCode.Text;
            sqlscha.ZipCode.Text = strZipCode;


            if (FECData.PerformanceMode)
            {
                FECData.sqlelectionLoad.FindRow(FECData.sqlreceipt.ElectionId.Data);
                if (FECData.sqlelectionLoad.drow == null)
                    throw new ExtCore_Exception(null);

                strElectionCode = FECData.sqlelectionLoad.ElectionFECCode.Text;
                sqlscha.ElectionCode.Text = strElectionCode;
                if (!strElectionCode.StartsWith("G", StringComparison.Ordinal) && !strElectionCode.StartsWith("P", StringComparison.Ordinal))
                    sqlscha.ElectionName.Assign_Truncate(FECData.sqlelectionLoad.ElectionName.Text);
                else sqlscha.ElectionName.Assign_Truncate("");
            }
            else
            {
                sqlscha.ElectionCode.Text = FECData.sqlelection.GetElectionCode(FECData.sqlreceipt.ElectionId.Data);
                strElectionCode = FECData.sqlelection.GetElectionCode(FECData.sqlreceipt.ElectionId.Data);
                if (!strElectionCode.StartsWith("G", StringComparison.Ordinal) && !strElectionCode.StartsWith("P", StringComparison.Ordinal))
                    sqlscha.ElectionName.Assign_Truncate(context.global.sqlelection.GetElectionName(FECData.sqlreceipt.ElectionId.Data));
                else sqlscha.ElectionName.Assign_Truncate("");
            }

            sqlscha.Employer.Text = "";
            sqlscha.Occupation.Text = "";
            sqlscha.AggregateAmount.Data = AggregateAmount;
            sqlscha.ContributionDate.Data = int.Parse(FECData.sqlreceipt.Date.Data.ToString("yyyyMMdd"));
            sqlscha.Amount.Data = FECData.sqlreceipt.Amount.Data;

            if (FECData.sqlreceipt.Description.Text.Trim() != "")
                sqlscha.TransactionDescription.Text = FECData.sqlreceipt.Description.Text;
            else sqlscha.TransactionDescription.Text = FECData.sqlreceipt.sqlreceipttype.ReceiptType.Text;

            sqlscha.TransactionDescription.Text = sqlscha.TransactionDescription.Text.Trim();
            sqlscha.CandidateCommitteeFilerId.Text = "";
            sqlscha.CandidateCommitteeName.Text = "";
            sqlscha.CandidateFilerId.Text = "";
            sqlscha.CandidateLastName.Assign_Truncate("");
            sqlscha.CandidateFirstName.Assign_Truncate("");
            sqlscha.CandidateMiddleName.Assign_Truncate("");
            sqlscha.CandidateTitle.Assign_Truncate("");
            sqlscha.CandidateSuffix.Assign_Truncate("");
            sqlscha.CandidateOffice.Text = "";
            sqlscha.CandidateOfficeState.Text = "";
            
            sqlscha.ConduitName.Text = "";
            sqlscha.ConduitStreet.Text = "";
            sqlscha.ConduitStreet2.Text = "";
            sqlscha.ConduitCity.Text = "";
            sqlscha.ConduitState.Text = "";
            sqlscha.ConduitZipCode.Text = "";
            sqlscha.MemoCode.Text = "";
            sqlscha.MemoText.Text = "";
            sqlscha.TransactionId.Text = TranID;
            sqlscha.BackReferenceTransactionId.Text = "";
            sqlscha.BackReferenceScheduleName.Text = "";
            sqlscha.ReferenceToSIorSLSystemCode.Text = "";
            if (FECData.sqlreceipt.sqlpayer.CompanyName.Text != "")
            {
                sqlscha.OrganizationName.Text = BuildName_Receipts(200,FECData.sqlreceipt.sqlpayer.CompanyName.Text, "Company Name");
            }
            else
            {
                sqlscha.LastName.Text = BuildName_Receipts(30,FECData.sqlreceipt.sqlpayer.LastName.Text, "Last Name");
                sqlscha.FirstName.Text = BuildName_Receipts(20,FECData.sqlreceipt.sqlpayer.FirstName.Text, "First Name");
                sqlscha.MiddleName.Text = "";
                sqlscha.Title.Text = "";
                sqlscha.Suffix.Text = "";
            }
        }

        public void ActionNew_SqlTable_Contributions()
        {
            ActionNew_SqlTable_Contributions_Itemized(AggregateAmount, false);
        }

        /// <summary>
        /// Fills the memo line of an expenditure its payee paid for the committee and that is still
        /// unpaid at the period end; Get_Expenditures sets TranID and the aggregate before this
        /// runs. The payee is reported as an individual contributor with memo code "X".
        /// </summary>
        public void ActionNew_SqlTable_Expenditures()
        {
            TrlCore_SqlTable_Voter sqlvoter = FECData.sqlexpenditure.sqlinvoice.sqlpayee.sqlvoter;

            sqlscha.Include.Data = true;
            sqlscha.SARptId.Data = sqldisclosurereport.RecordID;
            sqlscha.FormType.Text = "SA11Ai";
            sqlscha.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            sqlscha.TransactionId.Text = TranID;
            sqlscha.BackReferenceTransactionId.Text = "";
            sqlscha.BackReferenceScheduleName.Text = "";
            sqlscha.EntityType.Text = "IND";
            sqlscha.LastName.Assign_Truncate(sqlvoter.LastName.Text);
            sqlscha.FirstName.Assign_Truncate(sqlvoter.FirstName.Text);
            sqlscha.MiddleName.Assign_Truncate(sqlvoter.MiddleName.Text);
            sqlscha.Title.Assign_Truncate(sqlvoter.Title.Text);
            sqlscha.Suffix.Assign_Truncate(sqlvoter.Suffix.Text);
            if (sqlvoter.AddressMainHomeId.Data == 0)
            {
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Missing Address: " + sqlvoter.LastFirstMiddleName.Text, sqlvoter);
            }
            sqlscha.Street.Assign_Truncate(sqlvoter.sqladdressHome.Street.Text);
            sqlscha.Street2.Assign_Truncate(sqlvoter.sqladdressHome.Street2.Text);
            sqlscha.City.Assign_Truncate(sqlvoter.sqladdressHome.City.Text);
            sqlscha.State.Assign_Truncate(sqlvoter.sqladdressHome.State.Text);
            sqlscha.ZipCode.Text = ExtCore_String.Substring(context, sqlvoter.sqladdressHome.ZipCode.Text, 0, 5);

            sqlscha.ElectionCode.Text = FECData.sqlelection.GetElectionCode(FECData.sqlexpenditure.sqlinvoice.ElectionId.Data);
            sqlscha.ElectionName.Assign_Truncate("");
            sqlscha.ContributionDate.Data = int.Parse(FECData.sqlexpenditure.ExpenditureDate.Data.ToString("yyyyMMdd"));
            sqlscha.Amount.Data = FECData.sqlexpenditure.Amount.Data;
            sqlscha.AggregateAmount.Data = AggregateAmountForThisExpenditure;
            sqlscha.TransactionDescription.Assign_Truncate("Unpaid reimbursement: " + FECData.sqlexpenditure.Description.Text.Trim());
            sqlscha.Employer.Text = BuildName_Expenditure(38, sqlvoter.Employer.Text, "Employer");
            sqlscha.Occupation.Text = BuildName_Expenditure(38, sqlvoter.Occupation.Text, "Occupation");
            sqlscha.MemoCode.Text = "X";
            sqlscha.MemoText.Assign_Truncate(FECData.sqlexpenditure.Memo_UNPAIDREIMBURSMENT.Text);
            sqlscha.ReferenceToSIorSLSystemCode.Text = "";
        }
    }
}
