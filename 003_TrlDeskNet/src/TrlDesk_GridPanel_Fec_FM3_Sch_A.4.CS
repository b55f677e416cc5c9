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
            string eleccode = "";
            string Header = FECData.sqlcontribution.sqlvoter.LastFirstMiddleName.Text;
            eleccode = FECData.sqlcontribution.sqlelection.ElectionFECCode.Text;
            // --------------------------------------------
            // Do not populate
            // PageNumber, LineNumber

            // Populate   
            sqlscha.SARptId.Data = sqldisclosurereport.RecordID;

            // A recount-cycle fund overrides the incoming form type. Every later warning and the
            // SA11C checks then use "SA15".
            if (FECData.sqlcontribution.sqlelection.IsRecountCycleFund.Data)
                formTypex = "SA15";

            sqlscha.FormType.Text = formTypex;
            
            #region filer information

            sqlscha.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            // A missing committee id only raises a warning, and the row is still filled in with
            // the blank value.
            if (sqlscha.FecNumber.Text == "")
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Missing Required Filer Committee Id Number.", context.global.sqlcommitteeMaster);

            #endregion

            #region contribution information
            sqlscha.EntityType.Text = EntityType;
            #endregion

            #region voter information for (Donor Info)

            // ----------------------------------------
            #region address information

            if (FECData.sqlcontribution.sqlvoter.AddressMainHomeId.Data == 0)
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Missing Address: " + Header, FECData.sqlcontribution.sqlvoter);

            sqlscha.Street.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqladdressHome.Street.Text);
            if (sqlscha.Street.Text == "")
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "(warning) Missing Contributor Street1.", FECData.sqlcontribution.sqlvoter);
            sqlscha.Street2.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqladdressHome.Street2.Text);

            sqlscha.City.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqladdressHome.City.Text);
            if (sqlscha.City.Text == "")
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "(warning) Missing Contributor City.", FECData.sqlcontribution.sqlvoter);

            sqlscha.State.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqladdressHome.State.Text);
            if (sqlscha.State.Text == "")
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "(warning) Missing Contributor State.", FECData.sqlcontribution.sqlvoter);

            // Only the first five characters of the ZIP are kept, so "12345-6789" becomes "12345".
            // Values of five characters or fewer, including empty ones, are copied unchanged.
            if (FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5)
                strZipCode = FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text.Substring(0, 5);
            else
                strZipCode = FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text;
            sqlscha.ZipCode.Text = strZipCode;
            if (sqlscha.ZipCode.Text == "")
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "(warning) Missing Contributor Zip.", FECData.sqlcontribution.sqlvoter);
            // ~ ~ ~ ~ ~ ~ ~ ~ ~ 
            #endregion

            // ----------------------------------------
            #region name information...election date and year, along with address and employer information

            // ------------------------------------------------------------------
            if (FECData.PerformanceMode)
            {
                sqlscha.ElectionCode.Text = eleccode;
                // The first-character test throws on an empty code, since Substring(0, 1) needs at
                // least one character. Codes starting with G or P get a blank election name, and
                // all others get the looked-up name.
                if (eleccode.Substring(0, 1) != "G" && eleccode.Substring(0, 1) != "P")
                    sqlscha.ElectionName.Assign_Truncate(FECData.sqlelectionLoad.GetElectionName(FECData.sqlcontribution.ElectionId.Data));
                else
                    sqlscha.ElectionName.Assign_Truncate("");
            }
            else
            {
                // The written code is looked up again here, but the G/P test below still uses
                // eleccode, which was read from the contribution's own election.
                sqlscha.ElectionCode.Text = FECData.sqlelection.GetElectionCode(FECData.sqlcontribution.ElectionId.Data);
                if (eleccode.Substring(0, 1) != "G" && eleccode.Substring(0, 1) != "P")
                    sqlscha.ElectionName.Assign_Truncate(context.global.sqlelection.GetElectionName(FECData.sqlcontribution.ElectionId.Data));
                else
                    sqlscha.ElectionName.Assign_Truncate("");
            }

            // ----------------------------------------
            if (AggregateAmount > formCompact.FECContributionItemizedLevel)
            {
                // These warnings apply only to individual donors on forms other than SA11C. The
                // fields are still written, even when empty.
                if (FECData.sqlcontribution.sqlvoter.Employer.Text.Length == 0 && formTypex != "SA11C" && EntityType == "IND")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Missing Employer: " + Header, FECData.sqlcontribution.sqlvoter);

                if (FECData.sqlcontribution.sqlvoter.Occupation.Text.Length == 0 && formTypex != "SA11C" && EntityType == "IND")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Missing Occupation: " + Header, FECData.sqlcontribution.sqlvoter);

                sqlscha.Employer.Text = BuildName(38, FECData.sqlcontribution.sqlvoter.Employer.Text, "Employer");
                sqlscha.Occupation.Text = BuildName(38, FECData.sqlcontribution.sqlvoter.Occupation.Text, "Occupation");
            }

            // ----------------------------------------
            if (FECData.PerformanceMode)
                sqlscha.AggregateAmount.Data = FECData.sqlcontribution.Disclosure_CycleAggregate.Data;
            else
                sqlscha.AggregateAmount.Data = AggregateAmount;
            // The date is stored as an eight-digit integer, for example 5 March 2024 becomes
            // 20240305.
            sqlscha.ContributionDate.Data = int.Parse(FECData.sqlcontribution.ContributionDate.Data.ToString("yyyyMMdd"));
            sqlscha.Amount.Data = FECData.sqlcontribution.Amount.Data;
            // When the committee type id is 1, TransactionCode is left with its previous value.
            // Otherwise "15c" for a candidate takes precedence over "15e" for an outgoing earmark.
            if (context.global.sqlcommitteeMaster.CommitteeTypeId.Data != 1)
            {
                TransactionCode = "15";
                if (EntityType == "CAN")
                {
                    TransactionCode = "15c";
                }
                else if (FECData.sqlcontribution.EarmarkGoingOutFlag.Data == true)
                {
                    TransactionCode = "15e";
                }
            }
            sqlscha.TransactionDescription.Assign_Truncate(FECData.sqlcontribution.MemoText.Text.Trim());
            #endregion
            #endregion

            #region conditional for Contributions to other political committees
            if (EntityType == "CCM" || EntityType == "PAC" || EntityType == "PTY")
            {
                sqlscha.CandidateCommitteeFilerId.Text = FECData.sqlcontribution.sqlvoter.EntityFilerId.Text;
                // The organization name is read from the voter's FirstName field, the same field
                // used for OrganizationName further down.
                sqlscha.CandidateCommitteeName.Text = BuildName(90, FECData.sqlcontribution.sqlvoter.FirstName.Text, "Organization Name");

                // Candidate details are copied only when a candidate is linked and the entity is
                // not a party.
                if (FECData.sqlcontribution.sqlvoter.CandidateXid.Data > 0 && EntityType != "PTY")
                {
                    sqlscha.CandidateFilerId.Text = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateFilerId.Text;
					// This checks the candidate filer id, although the warning text mentions the
					// first name.
					if (FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateFilerId.Text.Trim() == "")
						formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Warning, missing candidate (First Name)", FECData.sqlcontribution.sqlvoter.sqlcandidate);

					if (FECData.sqlcontribution.sqlvoter.sqlcandidate.LastName.Text.Trim() == "")
						formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Warning, missing candidate (Last Name)", FECData.sqlcontribution.sqlvoter.sqlcandidate);
					sqlscha.CandidateLastName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.LastName.Text);

					sqlscha.CandidateFirstName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.FirstName.Text);
                    sqlscha.CandidateMiddleName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.MiddleName.Text);
                    sqlscha.CandidateTitle.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.Title.Text);
                    sqlscha.CandidateSuffix.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.Suffix.Text);

                    sqlscha.CandidateOffice.Text = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text;
                    sqlscha.CandidateOfficeState.Text = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeState.Text;

                    if (FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text.Trim() == "")
                        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Warning, missing candidate (Office District)", FECData.sqlcontribution.sqlvoter.sqlcandidate);

                    // int.Parse throws on a district that is not purely numeric. A blank district
                    // leaves the field unchanged after the warning above.
                    if (FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text.Length > 0)
                        sqlscha.CandidateOfficeDistrict.Data = int.Parse(FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text);
                }
            }
            #endregion

            #region conditional for CANDIDATE OWN CONTRIBUTIONS OR CANDIDATE OWN REFUNDS
            else if (EntityType == "CAN")
            {
                if (context.global.sqlcommitteeMaster.CandidateFECNumber.Text.Trim() == "")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Warning, Missing your committees candidate (FEC Filer Id)", context.global.sqlcommitteeMaster);
				sqlscha.CandidateFilerId.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;

                if (FECData.sqlcontribution.sqlvoter.LastName.Text.Trim() == "")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Warning, Missing donor candidate last name.", FECData.sqlcontribution.sqlvoter);
				sqlscha.CandidateLastName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.LastName.Text);

                sqlscha.CandidateFirstName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.FirstName.Text);
                sqlscha.CandidateMiddleName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.MiddleName.Text);
                sqlscha.CandidateTitle.Assign_Truncate(FECData.sqlcontribution.sqlvoter.Title.Text);
                sqlscha.CandidateSuffix.Assign_Truncate(FECData.sqlcontribution.sqlvoter.Suffix.Text);

                // Only the three office ids listed map to an office letter. Any other id leaves
                // FecCandidateOffice with its previous value, and the check below only flags an
                // empty one.
                switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
                {
                    case 10526: FecCandidateOffice = "P"; break;
                    case 10519: FecCandidateOffice = "H"; break;
                    case 10518: FecCandidateOffice = "S"; break;

                }

                if (FecCandidateOffice == "")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Warning, Missing donor candidate office.", context.global.sqlcommitteeMaster);
				sqlscha.CandidateOffice.Text = FecCandidateOffice;

                if (context.global.sqlcommitteeMaster.JurisdictionState.Text.Trim() == "")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Warning, Missing donor candidate jurisdiction state.", context.global.sqlcommitteeMaster);
				sqlscha.CandidateOfficeState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;

                // The district is parsed as an integer, so a non-numeric jurisdiction district
                // throws.
                if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                    sqlscha.CandidateOfficeDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
            }
            #endregion

            #region Conduit Information
            // The conduit fields are always blanked, so no conduit data from an earlier row
            // carries over.
            sqlscha.ConduitName.Text = "";
            sqlscha.ConduitStreet.Text = "";
            sqlscha.ConduitStreet2.Text = "";
            sqlscha.ConduitCity.Text = "";
            sqlscha.ConduitState.Text = "";
            sqlscha.ConduitZipCode.Text = "";
            #endregion

            #region Memo
            sqlscha.MemoCode.Text = "";
            // Memo flags are appended in a fixed order, separated by single spaces. For example, a
            // row that is both redesignated and reattributed reads "Redesignated Reattributed".
            sqlscha.MemoText.Text = FECData.sqlcontribution.NonMonetaryDescription.Text;
            // Payment method 4 prefixes the non-monetary description with "In-Kind Received".
            if (FECData.sqlcontribution.PaymentMethodId.Data == 4)
                sqlscha.MemoText.Text = "In-Kind Received " + FECData.sqlcontribution.NonMonetaryDescription.Text;

            if (FECData.sqlcontribution.Redesignated.Data)
            {
                sqlscha.MemoCode.Text = "X";
                if (sqlscha.MemoText.Text.Length > 0)
                    sqlscha.MemoText.Text = sqlscha.MemoText.Text + " ";
                sqlscha.MemoText.Text = sqlscha.MemoText.Text + "Redesignated";
            }
            if (FECData.sqlcontribution.Redesignation.Data)
            {
                sqlscha.MemoCode.Text = "X";
                if (sqlscha.MemoText.Text.Length > 0)
                    sqlscha.MemoText.Text = sqlscha.MemoText.Text + " ";
                sqlscha.MemoText.Text = sqlscha.MemoText.Text + "Redesignation";
            }
            if (FECData.sqlcontribution.Reattribution.Data)
            {
                sqlscha.MemoCode.Text = "X";
                if (sqlscha.MemoText.Text.Length > 0)
                    sqlscha.MemoText.Text = sqlscha.MemoText.Text + " ";
                sqlscha.MemoText.Text = sqlscha.MemoText.Text + "Reattribution";
            }
            if (FECData.sqlcontribution.Reattributed.Data)
            {
                sqlscha.MemoCode.Text = "X";
                if (sqlscha.MemoText.Text.Length > 0)
                    sqlscha.MemoText.Text = sqlscha.MemoText.Text + " ";
                sqlscha.MemoText.Text = sqlscha.MemoText.Text + "Reattributed";
            }
            if (FECData.sqlcontribution.ExemptLegalServiceFlag.Data)
            {
                sqlscha.MemoCode.Text = "X";
                if (sqlscha.MemoText.Text.Length > 0)
                    sqlscha.MemoText.Text = sqlscha.MemoText.Text + " ";
                sqlscha.MemoText.Text = sqlscha.MemoText.Text + "MEMO EXEMPT Exempt Legal/Accounting";
            }
            // For an outgoing earmark, the memo code depends only on the pass-through flag. A code
            // of "X" set by an earlier flag is cleared when the earmark is not a pass-through.
            if (FECData.sqlcontribution.EarmarkGoingOutFlag.Data == true)
            {
                if (FECData.sqlcontribution.EarmarkGoingOutPassThroughFlag.Data == true)
                    sqlscha.MemoCode.Text = "X";
                else
                    sqlscha.MemoCode.Text = "";

                if (sqlscha.MemoText.Text.Length > 0)
                    sqlscha.MemoText.Text = sqlscha.MemoText.Text + " ";

                sqlscha.MemoText.Text = sqlscha.MemoText.Text + "Earmarked for " + strCanName + ", " + strCanOffice + ", " + strCanState;
            }

            // The trim removes the leading space left when the earmark text uses empty candidate
            // parts, or the trailing space left by the source text.
            sqlscha.MemoText.Text = sqlscha.MemoText.Text.Trim();
            #endregion

            #region Disclosure meta data
            sqlscha.TransactionId.Text = TranID;
            sqlscha.BackReferenceTransactionId.Text = "";
            sqlscha.BackReferenceScheduleName.Text = "";
            sqlscha.ReferenceToSIorSLSystemCode.Text = "";
            #endregion
            // ------------------------------------------------
            // Populate
            switch (FECData.sqlcontribution.sqlvoter.ContributorTypeId.Data)
            {
                case 1: // Ind
                case 5: // Loan
                case 6: // Gift
                    sqlscha.LastName.Text = BuildName(30, FECData.sqlcontribution.sqlvoter.LastName.Text, "Last Name");
                    sqlscha.FirstName.Text = BuildName(20, FECData.sqlcontribution.sqlvoter.FirstName.Text, "First Name");
                    sqlscha.MiddleName.Text = BuildName(20, FECData.sqlcontribution.sqlvoter.MiddleName.Text, "Middle Name");
                    sqlscha.Title.Text = BuildName(10, FECData.sqlcontribution.sqlvoter.Title.Text, "Title");
                    sqlscha.Suffix.Text = BuildName(10, FECData.sqlcontribution.sqlvoter.Suffix.Text, "Suffix");
                    break;

                case 2: // Org
                case 3: // Ctte
                case 4: // Party
                case 7:
                case 8:
                case 20:
                    sqlscha.OrganizationName.Text = BuildName(200, FECData.sqlcontribution.sqlvoter.FirstName.Text, "Organization Name");
                    break;

                // An unknown type leaves every name field unset and only raises a warning.
                default:
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Error: Contributor type ID not set. Please verify voter " + FECData.sqlcontribution.sqlvoter.ContactId.Data.ToString() + " " + FECData.sqlcontribution.sqlvoter.FirstName.Text + " " + FECData.sqlcontribution.sqlvoter.LastName.Text, FECData.sqlcontribution.sqlvoter);
                    break;
            }
        }

        public void ActionNew_SqlTable_Transfers_Contributor()
        {
            string Tran = "";
            string firstname = FECData.sqlcontribution.sqlvoter.LastFirstMiddleName.Text;

            sqlscha.Include.Data = true;
            sqlscha.SARptId.Data = sqldisclosurereport.RecordID;
            sqlscha.FormType.Text = formTypex;
            sqlscha.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            sqlscha.EntityType.Text = EntityType;

            sqlscha.Street.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqladdressHome.Street.Text);
            sqlscha.Street2.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqladdressHome.Street2.Text);

            sqlscha.City.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqladdressHome.City.Text);
            sqlscha.State.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqladdressHome.State.Text);
            string tempzipcode;
            if (FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5)
                tempzipcode = FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text.Substring(0, 5);
            else
                tempzipcode = FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text;
            if (FECData.sqlcontribution.sqlvoter.AddressMainHomeId.Data == 0)
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(),formTypex, "Missing Address: " + firstname, FECData.sqlcontribution.sqlvoter);
            sqlscha.ZipCode.Assign_Truncate(tempzipcode);

            if (FECData.PerformanceMode)
            {
                FECData.sqlelectionLoad.FindRow(FECData.sqlcontribution.ElectionId.Data);
                if (FECData.sqlelectionLoad.drow == null) throw new ExtCore_Exception();
                Tran = FECData.sqlelectionLoad.ElectionFECCode.Text;
                sqlscha.ElectionCode.Text = Tran;
                if (Tran.Substring(0, 1) != "G" && Tran.Substring(0, 1) != "P")
                    sqlscha.ElectionName.Assign_Truncate(FECData.sqlelectionLoad.ElectionName.Text);
                else
                    sqlscha.ElectionName.Assign_Truncate("");
            }
            else
            {
                // Single Row Load Cannot Leverage SqlCommand.Provider
                //
                sqlscha.ElectionCode.Text = FECData.sqlelection.GetElectionCode(FECData.sqlcontribution.ElectionId.Data);
                Tran = FECData.sqlelection.GetElectionCode(FECData.sqlcontribution.ElectionId.Data);
                if (Tran.Substring(0, 1) != "G" && Tran.Substring(0, 1) != "P")
                    sqlscha.ElectionName.Assign_Truncate(context.global.sqlelection.GetElectionName(FECData.sqlcontribution.ElectionId.Data));
                else
                    sqlscha.ElectionName.Assign_Truncate("");
            }
            if (AggregateAmount >= 200)
            {
                sqlscha.Employer.Text = BuildName_Contributor(38, FECData.sqlcontribution.sqlvoter.Employer.Text, "Employer");
                sqlscha.Occupation.Text = BuildName_Contributor(38, FECData.sqlcontribution.sqlvoter.Occupation.Text, "Occupation");
            }
            else
            {
                sqlscha.Employer.Text = "";
                sqlscha.Occupation.Text = "";
            }
            sqlscha.AggregateAmount.Data = AggregateAmount;

            if (FECData.sqlcontribution.ContributionDate.Data.ToString() != "")
                sqlscha.ContributionDate.Data = int.Parse(FECData.sqlcontribution.ContributionDate.Data.ToString("yyyyMMdd"));
            sqlscha.Amount.Data = FECData.sqlcontribution.Amount.Data;
            //Setting Description
            if (FECData.sqlcontribution.MemoText.Text != "")
                sqlscha.TransactionDescription.Text = FECData.sqlcontribution.MemoText.Text;
            else
                sqlscha.TransactionDescription.Text = "Transfer In Affiliated";
            sqlscha.TransactionDescription.Text = sqlscha.TransactionDescription.Text.Trim();

            ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "EntityType  " + EntityType,ExtCore_Debug.GetSourceLoc());
            
            //If Candidate Committee
            if (EntityType == "CCM" || EntityType == "PAC" || EntityType == "PTY")
            {
                sqlscha.CandidateCommitteeFilerId.Assign_Truncate(FECData.sqlcontribution.sqlvoter.EntityFilerId.Text);
                sqlscha.CandidateCommitteeName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.FirstName.Text);

                if (FECData.sqlcontribution.sqlvoter.CandidateXid.Data > 0 && EntityType != "PTY")
                {
                    if (FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateFilerId.Text.Trim() == "")
                        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(),formTypex, "Warning, missing candidate (Filer Id)", FECData.sqlcontribution.sqlvoter.sqlcandidate);
                    sqlscha.CandidateFilerId.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateFilerId.Text);
                    if (FECData.sqlcontribution.sqlvoter.sqlcandidate.FirstName.Text.Trim() == "")
                        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(),formTypex, "Warning, missing candidate (First Name)", FECData.sqlcontribution.sqlvoter.sqlcandidate);
                    if (FECData.sqlcontribution.sqlvoter.sqlcandidate.LastName.Text.Trim() == "")
                        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(),formTypex, "Warning, missing candidate (Last Name)", FECData.sqlcontribution.sqlvoter.sqlcandidate);
                    sqlscha.CandidateLastName.Text = FECData.sqlcontribution.sqlvoter.sqlcandidate.FirstName.Text;
                    sqlscha.CandidateFirstName.Text = FECData.sqlcontribution.sqlvoter.sqlcandidate.LastName.Text;
                    sqlscha.CandidateMiddleName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.MiddleName.Text);
                    sqlscha.CandidateTitle.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.Title.Text);
                    sqlscha.CandidateSuffix.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.Suffix.Text);
                    sqlscha.CandidateOffice.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text);
                    sqlscha.CandidateOfficeState.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeState.Text);
                    if (FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text.Trim() == "")
                        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(),formTypex, "Warning, missing candidate (Office District)", FECData.sqlcontribution.sqlvoter.sqlcandidate);
                    if (FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text.Length > 0)
                        sqlscha.CandidateOfficeDistrict.Data = int.Parse(FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text);
                }
            }
            else if (EntityType == "CAN")
            {
                if (context.global.sqlcommitteeMaster.CandidateFECNumber.Text.Trim() == "")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(),formTypex, "Warning, missing your committees candidate (FEC Filer Id)", context.global.sqlcommitteeMaster);
                sqlscha.CandidateFilerId.Assign_Truncate(context.global.sqlcommitteeMaster.CandidateFECNumber.Text);

                sqlscha.CandidateLastName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.LastName.Text);
                sqlscha.CandidateFirstName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.FirstName.Text);
                sqlscha.CandidateMiddleName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.MiddleName.Text);
                sqlscha.CandidateTitle.Assign_Truncate(FECData.sqlcontribution.sqlvoter.Title.Text);
                sqlscha.CandidateSuffix.Assign_Truncate(FECData.sqlcontribution.sqlvoter.Suffix.Text);
                switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
                {
                    case 10526:
                        FecCandidateOffice = "P";
                        break;
                    case 10519:
                        FecCandidateOffice = "H";
                        break;
                    case 10518:
                        FecCandidateOffice = "S";
                        break;
                }
                sqlscha.CandidateOffice.Assign_Truncate(FecCandidateOffice);
                sqlscha.CandidateOfficeState.Assign_Truncate(context.global.sqlcommitteeMaster.JurisdictionState.Text);
                if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                    sqlscha.CandidateOfficeDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);

            }
            else
            {
                sqlscha.CandidateCommitteeFilerId.Text = "";// No End Line Writing for Non PAC Rptr
                sqlscha.CandidateCommitteeName.Text = ""; // No End Line Writing for Non PAC /or party committee Rptr
                sqlscha.CandidateFilerId.Text = "";// No End Line Writing for Non PAC/Party Rptr
                sqlscha.CandidateLastName.Assign_Truncate("");
                sqlscha.CandidateFirstName.Assign_Truncate("");
                sqlscha.CandidateMiddleName.Assign_Truncate("");
                sqlscha.CandidateTitle.Assign_Truncate("");
                sqlscha.CandidateSuffix.Assign_Truncate("");
                sqlscha.CandidateOffice.Text = "";
                sqlscha.CandidateOfficeState.Text = "";
                sqlscha.CandidateOfficeDistrict.Data = 0;
            }
            sqlscha.ConduitName.Text = "";
            sqlscha.ConduitStreet.Text = "";
            sqlscha.ConduitStreet2.Text = "";
            sqlscha.ConduitCity.Text = "";
            sqlscha.ConduitState.Text = "";
            sqlscha.ConduitZipCode.Text = "";
            sqlscha.MemoCode.Text = "X";

            sqlscha.MemoText.Text = TransfererName;
            sqlscha.MemoText.Text = sqlscha.MemoText.Text.Trim();
            sqlscha.TransactionId.Text = TranID;
            sqlscha.BackReferenceTransactionId.Text = "";
            sqlscha.BackReferenceScheduleName.Text = "";
            sqlscha.ReferenceToSIorSLSystemCode.Text = "";

            switch (FECData.sqlcontribution.sqlvoter.ContributorTypeId.Data)
            {
                case 1:  
                case 5:
                case 6:
                    sqlscha.LastName.Text = BuildName_Contributor(30, FECData.sqlcontribution.sqlvoter.LastName.Text, "Last Name");
                    sqlscha.FirstName.Text = BuildName_Contributor(20, FECData.sqlcontribution.sqlvoter.FirstName.Text, "First Name");
                    sqlscha.MiddleName.Text = BuildName_Contributor(20, FECData.sqlcontribution.sqlvoter.MiddleName.Text, "Middle Name");
                    sqlscha.Title.Text = BuildName_Contributor(10, FECData.sqlcontribution.sqlvoter.Title.Text, "Title");
                    sqlscha.Suffix.Text = BuildName_Contributor(10, FECData.sqlcontribution.sqlvoter.Suffix.Text, "Suffix");
                    break;
                case 2:
                case 3:
                case 4:
                case 7:
                case 8:
                case 20:
                    sqlscha.OrganizationName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.FirstName.Text);
                    break;
                default:
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(),formTypex, "Error: Contributor type ID not set. Please verify voter " + FECData.sqlcontribution.sqlvoter.FirstName.Text + " " + FECData.sqlcontribution.sqlvoter.LastName.Text, FECData.sqlcontribution.sqlvoter);
                    break;
            }
        }

        public void ActionNew_SqlTable_Transfers_Transferer()
        {
            string TranCode;

            sqlscha.Include.Data = true;
            sqlscha.SARptId.Data = sqldisclosurereport.RecordID;
            sqlscha.FormType.Text = formTypex;
            sqlscha.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            sqlscha.EntityType.Text = EntityType;

            sqlscha.Street.Text = FECData.sqltransferin.sqltransferer.Street.Text;
            sqlscha.Street2.Text = FECData.sqltransferin.sqltransferer.Street2.Text;
            string tempzipcode;
            if (FECData.sqltransferin.sqltransferer.ZipCode.Text.Length > 5)
                tempzipcode = FECData.sqltransferin.sqltransferer.ZipCode.Text.Substring(0, 5);
            else
                tempzipcode = FECData.sqltransferin.sqltransferer.ZipCode.Text;
            sqlscha.City.Assign_Truncate(FECData.sqltransferin.sqltransferer.sqlZipCode.City.Text);
            sqlscha.State.Text = FECData.sqltransferin.sqltransferer.sqlZipCode.State.Text;
            sqlscha.ZipCode.Text = tempzipcode;

            if (FECData.PerformanceMode)
            {
                FECData.sqlelectionLoad.FindRow(FECData.sqltransferin.ElectionId.Data);
                if (FECData.sqlelectionLoad.drow == null) throw new ExtCore_Exception();
                TranCode = FECData.sqlelectionLoad.ElectionFECCode.Text;
                sqlscha.ElectionCode.Text = TranCode;
                if (TranCode.Substring(0, 1) != "G" && TranCode.Substring(0, 1) != "P")
                    sqlscha.ElectionName.Assign_Truncate(FECData.sqlelectionLoad.ElectionName.Text);
                else
                    sqlscha.ElectionName.Assign_Truncate("");
            }
            else
            {
                sqlscha.ElectionCode.Text = FECData.sqlelection.GetElectionCode(FECData.sqltransferin.ElectionId.Data);
                TranCode = FECData.sqlelection.GetElectionCode(FECData.sqltransferin.ElectionId.Data);
                if (TranCode.Substring(0, 1) != "G" && TranCode.Substring(0, 1) != "P")
                    sqlscha.ElectionName.Assign_Truncate(context.global.sqlelection.GetElectionName(FECData.sqltransferin.ElectionId.Data));
                else
                    sqlscha.ElectionName.Assign_Truncate("");
            }

            sqlscha.Employer.Text = "";
            sqlscha.Occupation.Text = "";
            sqlscha.AggregateAmount.Data = AggregateAmountTransferer;

            sqlscha.ContributionDate.Data = int.Parse(FECData.sqltransferin.TransferDate.Data.ToString("yyyyMMdd"));
            sqlscha.Amount.Data = FECData.sqltransferin.Amount.Data;
            sqlscha.TransactionDescription.Text = "Transfer In Affiliated";
            sqlscha.TransactionDescription.Text = sqlscha.TransactionDescription.Text.Trim();

            //If Candidate Committee
            if (EntityType == "CCM" || EntityType == "PAC" || EntityType == "PTY")
            {
                sqlscha.CandidateCommitteeFilerId.Assign_Truncate(FECData.sqltransferin.sqltransferer.FilerId.Text);
                sqlscha.CandidateCommitteeName.Assign_Truncate(FECData.sqltransferin.sqltransferer.CommitteeName.Text);
            }
            else if (EntityType == "CAN")
            {
                if (context.global.sqlcommitteeMaster.CandidateFECNumber.Text.Trim() == "")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Warning, missing your committees candidate (FEC Filer Id)", context.global.sqlcommitteeMaster);

                sqlscha.CandidateFilerId.Assign_Truncate(context.global.sqlcommitteeMaster.CandidateFECNumber.Text);

                sqlscha.CandidateLastName.Assign_Truncate(FECData.sqltransferin.sqltransferer.LastName.Text);
                sqlscha.CandidateFirstName.Assign_Truncate(FECData.sqltransferin.sqltransferer.FirstName.Text);
                switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
                {
                    case 10526:
                        FecCandidateOffice = "P";
                        break;
                    case 10519:
                        FecCandidateOffice = "H";
                        break;
                    case 10518:
                        FecCandidateOffice = "S";
                        break;
                }
                sqlscha.CandidateOffice.Assign_Truncate(FecCandidateOffice);

                sqlscha.CandidateOfficeState.Assign_Truncate(context.global.sqlcommitteeMaster.JurisdictionState.Text);
                if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                    sqlscha.CandidateOfficeDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);

            }
            else
            {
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
                sqlscha.CandidateOfficeDistrict.Data = 0;
            }
            sqlscha.ConduitName.Text = "";
            sqlscha.ConduitStreet.Text = "";
            sqlscha.ConduitStreet2.Text = "";
            sqlscha.ConduitCity.Text = "";
            sqlscha.ConduitState.Text = "";
            sqlscha.ConduitZipCode.Text = "";
            sqlscha.MemoCode.Text = "";
            sqlscha.MemoText.Text = "";
            sqlscha.MemoText.Text = sqlscha.MemoText.Text.Trim();
            sqlscha.TransactionId.Text = TranID;
            sqlscha.BackReferenceTransactionId.Text = "";
            sqlscha.BackReferenceScheduleName.Text = "";
            sqlscha.ReferenceToSIorSLSystemCode.Text = "";
            switch (FECData.sqltransferin.sqltransferer.EntityTypeId.Data)
            {
                case 1:
                case 4:
                    sqlscha.LastName.Text = BuildName_Transferer(30, FECData.sqltransferin.sqltransferer.LastName.Text, "Last Name");
                    sqlscha.FirstName.Text = BuildName_Transferer(20, FECData.sqltransferin.sqltransferer.FirstName.Text, "First Name");
                    sqlscha.MiddleName.Text = "";
                    sqlscha.Title.Text = "";
                    sqlscha.Suffix.Text = "";
                    break;
                case 2:
                case 3:
                case 5:
                case 6:
                case 7:
                    sqlscha.OrganizationName.Text = BuildName_Transferer(200, FECData.sqltransferin.sqltransferer.CommitteeName.Text, "Committee Name");
                    break;
                default:
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Error: Transferer type ID not set. Please verify transferer id. " + FECData.sqltransferin.sqltransferer.TransfererId.Data.ToString() + " " + FECData.sqltransferin.sqltransferer.CommitteeName.Text);
                    break;
            }
        }

        /// <summary>
        /// Same truncation rule for voter columns.
        /// </summary>
        public string BuildName(int intLength, string str, string strColumnName)
        {
            if (str.Length > intLength)
            {
                str = str.Substring(0, intLength - 1);
                formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formTypex, strColumnName + " for " + FECData.sqlcontribution.sqlvoter.LastFirstMiddleName.Text + " is too long.", FECData.sqlcontribution.sqlvoter);
            }

            if (str.Length == 0)
            {
                if (((FECData.sqlcontribution.sqlvoter.FirstName.Text.Length == 0) || (FECData.sqlcontribution.sqlvoter.LastName.Text.Length == 0)))
                {
                    // For committee and organization entity types, an empty occupation or employer
                    // is not reported. Other empty columns still are.
                    if (!(EntityType == "CCM" || EntityType == "PAC" || EntityType == "COM" || EntityType == "ORG"))
                    {
                        formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formTypex, strColumnName + " for voter " + FECData.sqlcontribution.sqlvoter.LastFirstMiddleName.Text + " is too short.", FECData.sqlcontribution.sqlvoter);
                    }
                    else
                    {
                        if (strColumnName != "Occupation" && strColumnName != "Employer")
                        {
                            formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formTypex, strColumnName + " for voter " + FECData.sqlcontribution.sqlvoter.LastFirstMiddleName.Text + " is too short.", FECData.sqlcontribution.sqlvoter);
                        }
                    }
                }
            }

            return str;
        }

        /// <summary>
        /// Organization contributor types (2, 3, 4, 7, 8 and 20) always get an empty result, so
        /// person-only columns such as employer, occupation and name parts stay blank for them. The
        /// same type list in ActionNew_SqlTable_Transfers_Contributor routes these types to OrganizationName
        /// instead.
        /// </summary>
        public string BuildName_Contributor(int intLength, string str, string strColumnName)
        {
            switch (FECData.sqlcontribution.sqlvoter.ContributorTypeId.Data)
            {
                case 2:
                case 3:
                case 4:
                case 7:
                case 8:
                case 20:
                    str = "";
                    break;
                default:
                    // Over-long text is cut to intLength - 1 characters. For example, a
                    // 35-character last name with a limit of 30 comes back as 29 characters, and
                    // one warning is logged.
                    if (str.Length > intLength)
                    {
                        str = str.Substring(0, intLength - 1);
                        formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formTypex, strColumnName + " for " + FECData.sqlcontribution.sqlvoter.FirstName.Text + " " + FECData.sqlcontribution.sqlvoter.LastName.Text + " is too long.", FECData.sqlcontribution.sqlvoter);
                    }

                    // A "too short" warning is raised only for the name columns, and only when the
                    // voter's first or last name is empty. An empty middle name, title or suffix
                    // passes silently.
                    if (str.Length == 0)
                    {
                        if (((FECData.sqlcontribution.sqlvoter.FirstName.Text.Length == 0) || (FECData.sqlcontribution.sqlvoter.LastName.Text.Length == 0)))
                        {
                            if ((strColumnName == "First Name") || (strColumnName == "Last Name"))
                            {
                                formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formTypex, strColumnName + " for voter " + FECData.sqlcontribution.sqlvoter.FirstName.Text + " " + FECData.sqlcontribution.sqlvoter.LastName.Text + " is too short.", FECData.sqlcontribution.sqlvoter);
                            }
                        }
                    }

                    // Employer and occupation get their own check, so an empty employer or
                    // occupation is reported even when both name parts are present.
                    if (str.Length == 0)
                    {
                        if (((FECData.sqlcontribution.sqlvoter.Employer.Text.Length == 0) || (FECData.sqlcontribution.sqlvoter.Occupation.Text.Length == 0)))
                        {
                            if ((strColumnName == "Employer") || (strColumnName == "Occupation"))
                            {
                                formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formTypex, strColumnName + " for voter " + FECData.sqlcontribution.sqlvoter.FirstName.Text + " " + FECData.sqlcontribution.sqlvoter.LastName.Text + " is too short.", FECData.sqlcontribution.sqlvoter);
                            }
                        }
                    }
                    break;
            }

            return str;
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
