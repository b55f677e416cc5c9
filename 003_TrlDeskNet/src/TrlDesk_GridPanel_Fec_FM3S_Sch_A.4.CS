using System;
using System.Windows.Forms;
using System.Net.Http.Headers;

namespace TrlDeskNet
{
    public partial class TrlDesk_GridPanel_Fec_FM3S_Sch_A : TrlDesk_GridPanel_Fec
    {
        public void ActionNew_SqlTable_Offsets_E()
        {
            string strElectionCode = "";

            formType = "SA14";

            sqlscha.SARptId.Data = this.sqldisclosurereport.RecordID;
            sqlscha.FormType.Text = formType;
            sqlscha.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            sqlscha.EntityType.Text = EntityType;

            sqlscha.Street.Text = FECData.sqlexpenditure.sqlinvoice.sqlpayee.Street.Text;
            sqlscha.Street2.Text = FECData.sqlexpenditure.sqlinvoice.sqlpayee.Street2.Text;
            sqlscha.City.Assign_Truncate(strcity);
            sqlscha.State.Text = strstate;

            if (FECData.sqlexpenditure.sqlinvoice.sqlpayee.ZipCode.Text.Length > 5)
                zipcode = FECData.sqlexpenditure.sqlinvoice.sqlpayee.ZipCode.Text.Substring(0, 5);
            else
                zipcode = FECData.sqlexpenditure.sqlinvoice.sqlpayee.ZipCode.Text;
            sqlscha.ZipCode.Text = zipcode;

            if (FECData.PerformanceMode)
            {
                // New performance mode configuration
                sqlscha.ElectionCode.Text = FECData.sqlelectionLoad.GetElectionCodePerformanceMode(context.global.sqlcommitteeMaster.ElectionId.Data);
                string strElectionName;
                (strElectionCode, strElectionName) = FECData.sqlelectionLoad.GetElectionCodeAndNamePerformanceMode(FECData.sqlexpenditure.sqlinvoice.ElectionId.Data);
                if (strElectionCode.Substring(0, 1) != "G" && strElectionCode.Substring(0, 1) != "P")
                    sqlscha.ElectionName.Assign_Truncate(strElectionName);
                else
                    sqlscha.ElectionName.Assign_Truncate(""); // Clear out election name field
            }
            else
            {
                sqlscha.ElectionCode.Text = FECData.sqlelection.GetElectionCode(context.global.sqlcommitteeMaster.ElectionId.Data);
                strElectionCode = FECData.sqlelection.GetElectionCode(FECData.sqlexpenditure.sqlinvoice.ElectionId.Data);
                if (strElectionCode.Substring(0, 1) != "G" && strElectionCode.Substring(0, 1) != "P")
                    sqlscha.ElectionName.Assign_Truncate(context.global.sqlelection.GetElectionName(FECData.sqlexpenditure.sqlinvoice.ElectionId.Data));
                else
                    sqlscha.ElectionName.Assign_Truncate(""); // Clear out election name field
            }

            if (AggregateAmount >= 200M)
            {
                sqlscha.Employer.Text = "";
                sqlscha.Occupation.Text = "";
            }

            sqlscha.AggregateAmount.Data = AggregateAmount;
            sqlscha.ContributionDate.Data = int.Parse(OffsetDate.ToString("yyyyMMdd"));
            sqlscha.Amount.Data = OffsetAmount;
            sqlscha.TransactionDescription.Text = OffsetMemo.Trim();

            if (EntityType == "CCM" || EntityType == "PAC" || EntityType == "PTY")
            {
                sqlscha.CandidateCommitteeFilerId.Text = FECData.sqlexpenditure.sqlinvoice.sqlpayee.PayeeFilerId.Text;
                sqlscha.CandidateCommitteeName.Text = BuildExpenditureName(90, FECData.sqlexpenditure.sqlinvoice.sqlpayee.CompanyName.Text, "Company Name");

                if (FECData.sqlexpenditure.sqlinvoice.sqlpayee.PayeeFilerId.Text != "" && EntityType == "PTY")
                {
                    sqlscha.CandidateFilerId.Text = FECData.sqlcandidate.CandidateFilerId.Text;
                    sqlscha.CandidateOffice.Text = FECData.sqlcandidate.CandidateOfficeTypeCode.Text;
                    sqlscha.CandidateOfficeState.Text = FECData.sqlcandidate.CandidateOfficeState.Text;

                    if (FECData.sqlcandidate.CandidateOfficeDistrict.Text.Length > 0)
                        sqlscha.CandidateOfficeDistrict.Data = int.Parse(FECData.sqlcandidate.CandidateOfficeDistrict.Text);
                }
            }
            else if (EntityType == "CAN")
            {
                sqlscha.CandidateFilerId.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;

                switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
                {
                    case (int)TrlCore.TrlCore_Enum_Office.US_President:
                        FecCandidateOffice = "P";
                        break;
                    case (int)TrlCore.TrlCore_Enum_Office.US_Representative:
                        FecCandidateOffice = "H";
                        break;
                    case (int)TrlCore.TrlCore_Enum_Office.US_Senator:
                        FecCandidateOffice = "S";
                        break;
                }
                sqlscha.CandidateOffice.Text = FecCandidateOffice;

                sqlscha.CandidateOfficeState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;

                if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                    sqlscha.CandidateOfficeDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
            }
            else
            {
                 // Nothing to do here
            }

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

            switch (FECData.sqlexpenditure.sqlinvoice.sqlpayee.CreditorTypeCode.Text)
            {
                case "EMP":
                case "OTH":
                case "CAN":
                    sqlscha.LastName.Text = BuildExpenditureName(30, FECData.sqlexpenditure.sqlinvoice.sqlpayee.LastName.Text, "Last Name");
                    sqlscha.FirstName.Text = BuildExpenditureName(20, FECData.sqlexpenditure.sqlinvoice.sqlpayee.FirstName.Text, "First Name");
                    sqlscha.MiddleName.Text = "";
                    sqlscha.Title.Text = "";
                    sqlscha.Suffix.Text = "";
                    break;
                case "ICV":
                case "UCV":
                    sqlscha.OrganizationName.Text = BuildExpenditureName(200, FECData.sqlexpenditure.sqlinvoice.sqlpayee.CompanyName.Text, "Company Name");
                    break;
                default:
                    string strError = "Error: Creditor type ID not set. Please verify Payee creditor id. " +
                                      FECData.sqlexpenditure.sqlinvoice.sqlpayee.PayeeId.Data.ToString() + " " +
                                      FECData.sqlexpenditure.sqlinvoice.sqlpayee.FirstName.Text +
                                      " " + FECData.sqlexpenditure.sqlinvoice.sqlpayee.LastName.Text;
                    this.formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, strError, FECData.sqlexpenditure.sqlinvoice.sqlpayee);
                    break;
            }
        }

        public void ActionNew_SqlTable_Offsets_R()
        {
            string strElectionCode = "";

            formType = "SA14";

            sqlscha.SARptId.Data = this.sqldisclosurereport.RecordID;
            sqlscha.FormType.Text = formType;
            sqlscha.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            sqlscha.EntityType.Text = EntityType;

            sqlscha.Street.Text = FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.Street.Text;
            sqlscha.Street2.Text = FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.Street2.Text;
            sqlscha.City.Assign_Truncate(strcity);
            sqlscha.State.Text = strstate;

            if (FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.ZipCode.Text.Length > 5)
                zipcode = FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.ZipCode.Text.Substring(0, 5);
            else
                zipcode = FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.ZipCode.Text;
            sqlscha.ZipCode.Text = zipcode;

            if (FECData.PerformanceMode)
            {
                // New performance mode configuration
                sqlscha.ElectionCode.Text = FECData.sqlelectionLoad.GetElectionCodePerformanceMode(context.global.sqlcommitteeMaster.ElectionId.Data);
                string strElectionName;
                (strElectionCode, strElectionName) = FECData.sqlelectionLoad.GetElectionCodeAndNamePerformanceMode(FECData.sqlexpenditure.sqlinvoice.ElectionId.Data);
                if (strElectionCode.Substring(0, 1) != "G" && strElectionCode.Substring(0, 1) != "P")
                    sqlscha.ElectionName.Assign_Truncate(strElectionName);
                else
                    sqlscha.ElectionName.Assign_Truncate(""); // Clear out election name field
            }
            else
            {
                sqlscha.ElectionCode.Text = FECData.sqlelection.GetElectionCode(context.global.sqlcommitteeMaster.ElectionId.Data);
                strElectionCode = FECData.sqlelection.GetElectionCode(FECData.sqlexpenditure.sqlinvoice.ElectionId.Data);
                if (strElectionCode.Substring(0, 1) != "G" && strElectionCode.Substring(0, 1) != "P")
                    sqlscha.ElectionName.Assign_Truncate(context.global.sqlelection.GetElectionName(FECData.sqlexpenditure.sqlinvoice.ElectionId.Data));
                else
                    sqlscha.ElectionName.Assign_Truncate(""); // Clear out election name field
            }

            if (AggregateAmount >= 200M)
            {
                sqlscha.Employer.Text = "";
                sqlscha.Occupation.Text = "";
            }

            sqlscha.AggregateAmount.Data = AggregateAmount;
            sqlscha.ContributionDate.Data = int.Parse(OffsetDate.ToString("yyyyMMdd"));
            sqlscha.Amount.Data = OffsetAmount;
            sqlscha.TransactionDescription.Text = OffsetMemo.Trim();

            if (EntityType == "CCM" || EntityType == "PAC" || EntityType == "PTY")
            {
                sqlscha.CandidateCommitteeFilerId.Text = FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.PayeeFilerId.Text;
                sqlscha.CandidateCommitteeName.Text = BuildRefundName(90, FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.CompanyName.Text, "Company Name");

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
            else if (EntityType == "CAN")
            {
                sqlscha.CandidateFilerId.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;
                sqlscha.CandidateLastName.Assign_Truncate(FECData.sqlcandidate.LastName.Text);
                sqlscha.CandidateFirstName.Assign_Truncate(FECData.sqlcandidate.FirstName.Text);
                sqlscha.CandidateMiddleName.Assign_Truncate(FECData.sqlcandidate.MiddleName.Text);
                sqlscha.CandidateTitle.Assign_Truncate(FECData.sqlcandidate.Title.Text);
                sqlscha.CandidateSuffix.Assign_Truncate(FECData.sqlcandidate.Suffix.Text);

                switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
                {
                    case (int)TrlCore.TrlCore_Enum_Office.US_President:
                        FecCandidateOffice = "P";
                        break;
                    case (int)TrlCore.TrlCore_Enum_Office.US_Representative:
                        FecCandidateOffice = "H";
                        break;
                    case (int)TrlCore.TrlCore_Enum_Office.US_Senator:
                        FecCandidateOffice = "S";
                        break;
                }
                sqlscha.CandidateOffice.Text = FecCandidateOffice;

                sqlscha.CandidateOfficeState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;
                if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                    sqlscha.CandidateOfficeDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
            }
            else
            {
                // Nothing to do here
            }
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

            switch (FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.CreditorTypeCode.Text)
            {
                case "EMP":
                case "OTH":
                case "CAN":
                    sqlscha.LastName.Text = BuildRefundName(30, FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.LastName.Text, "Last Name");
                    sqlscha.FirstName.Text = BuildRefundName(20, FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.FirstName.Text, "First Name");
                    sqlscha.MiddleName.Text = "";
                    sqlscha.Title.Text = "";
                    sqlscha.Suffix.Text = "";
                    break;
                case "ICV":
                case "UCV":
                    sqlscha.OrganizationName.Text = BuildRefundName(200, FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.CompanyName.Text, "Company Name");
                    break;
                default:
                    this.formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Error: Creditor type ID not set\n" +
                                         "Please verify creditor id. " +
                                         FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.PayeeId.Data.ToString() + " " +
                                         FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.FirstName.Text + " " +
                                         FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.LastName.Text, FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee);
                    return;
            }
        }

        public void ActionNew_SqlTable_Other()
        {
            string strElectionCode = "";

            sqlscha.SARptId.Data = this.sqldisclosurereport.RecordID;
            sqlscha.FormType.Text = formType;
            sqlscha.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            sqlscha.EntityType.Text = EntityType;

            sqlscha.Street.Text = FECData.sqlreceipt.sqlpayer.Street.Text;
            sqlscha.Street2.Text = FECData.sqlreceipt.sqlpayer.Street2.Text;
            sqlscha.City.Assign_Truncate(strcity);
            sqlscha.State.Text = strstate;

            if (FECData.sqlreceipt.sqlpayer.ZipCode.Text.Length > 5)
                zipcode = FECData.sqlreceipt.sqlpayer.ZipCode.Text.Substring(0, 5);
            else
                zipcode = FECData.sqlreceipt.sqlpayer.ZipCode.Text;
            sqlscha.ZipCode.Text = zipcode;

            if (FECData.PerformanceMode)
            {
                string strElectionName;
                (strElectionCode, strElectionName) = FECData.sqlelectionLoad.GetElectionCodeAndNamePerformanceMode(FECData.sqlreceipt.ElectionId.Data);
                sqlscha.ElectionCode.Text = strElectionCode;
                if (strElectionCode.Substring(0, 1) != "G" && strElectionCode.Substring(0, 1) != "P")
                    sqlscha.ElectionName.Assign_Truncate(strElectionName);
                else
                    sqlscha.ElectionName.Assign_Truncate(""); // Clear out election name field
            }
            else
            {
                sqlscha.ElectionCode.Text = FECData.sqlelection.GetElectionCode(FECData.sqlreceipt.ElectionId.Data);
                strElectionCode = FECData.sqlelection.GetElectionCode(FECData.sqlreceipt.ElectionId.Data);
                if (strElectionCode.Substring(0, 1) != "G" && strElectionCode.Substring(0, 1) != "P")
                    sqlscha.ElectionName.Assign_Truncate(context.global.sqlelection.GetElectionName(FECData.sqlreceipt.ElectionId.Data));
                else
                    sqlscha.ElectionName.Assign_Truncate(""); // Clear out election name field
            }

            sqlscha.Employer.Text = "";
            sqlscha.Occupation.Text = "";

            sqlscha.AggregateAmount.Data = AggregateAmount;
            sqlscha.ContributionDate.Data = int.Parse(FECData.sqlreceipt.Date.Data.ToString("yyyyMMdd"));
            sqlscha.Amount.Data = FECData.sqlreceipt.Amount.Data;

            if (FECData.sqlreceipt.Description.Text.Trim() != "")
                sqlscha.TransactionDescription.Text = FECData.sqlreceipt.Description.Text;
            else
                sqlscha.TransactionDescription.Text = FECData.sqlreceipt.sqlreceipttype.ReceiptType.Text;

            sqlscha.TransactionDescription.Text = sqlscha.TransactionDescription.Text.Trim();

            sqlscha.CandidateCommitteeFilerId.Text = "";
            sqlscha.CandidateCommitteeName.Text = "";
            sqlscha.CandidateFilerId.Text = "";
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
                sqlscha.OrganizationName.Text = BuildReceiptsName(200, FECData.sqlreceipt.sqlpayer.CompanyName.Text, "Company Name");
            }
            else
            {
                sqlscha.LastName.Text = BuildReceiptsName(30, FECData.sqlreceipt.sqlpayer.LastName.Text, "Last Name");
                sqlscha.FirstName.Text = BuildReceiptsName(20, FECData.sqlreceipt.sqlpayer.FirstName.Text, "First Name");
                sqlscha.MiddleName.Text = "";
                sqlscha.Title.Text = "";
                sqlscha.Suffix.Text = "";
            }
        }
    }
}
