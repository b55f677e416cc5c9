using System;
using System.Windows.Forms;
using ExtCore;


namespace TrlDeskNet
{
    public partial class TrlDesk_GridPanel_Fec_FM3S_Sch_A : TrlDesk_GridPanel_Fec
    {

        public void ActionNew_SqlTable_Transfers_Contributor()
        {
            string Tran = "";
            string firstname = FECData.sqlcontribution.sqlvoter.LastFirstMiddleName.Text;

            sqlscha.Include.Data = true;
            sqlscha.SARptId.Data = sqldisclosurereport.RecordID;
            sqlscha.FormType.Text = formType;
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
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(),formType, "Missing Address: " + firstname, FECData.sqlcontribution.sqlvoter);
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
                        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(),formType, "Warning, missing candidate (Filer Id)", FECData.sqlcontribution.sqlvoter.sqlcandidate);
                    sqlscha.CandidateFilerId.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateFilerId.Text);
                    if (FECData.sqlcontribution.sqlvoter.sqlcandidate.FirstName.Text.Trim() == "")
                        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(),formType, "Warning, missing candidate (First Name)", FECData.sqlcontribution.sqlvoter.sqlcandidate);
                    if (FECData.sqlcontribution.sqlvoter.sqlcandidate.LastName.Text.Trim() == "")
                        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(),formType, "Warning, missing candidate (Last Name)", FECData.sqlcontribution.sqlvoter.sqlcandidate);
                    sqlscha.CandidateLastName.Text = FECData.sqlcontribution.sqlvoter.sqlcandidate.FirstName.Text;
                    sqlscha.CandidateFirstName.Text = FECData.sqlcontribution.sqlvoter.sqlcandidate.LastName.Text;
                    sqlscha.CandidateMiddleName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.MiddleName.Text);
                    sqlscha.CandidateTitle.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.Title.Text);
                    sqlscha.CandidateSuffix.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.Suffix.Text);
                    sqlscha.CandidateOffice.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text);
                    sqlscha.CandidateOfficeState.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeState.Text);
                    if (FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text.Trim() == "")
                        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(),formType, "Warning, missing candidate (Office District)", FECData.sqlcontribution.sqlvoter.sqlcandidate);
                    if (FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text.Length > 0)
                        sqlscha.CandidateOfficeDistrict.Data = int.Parse(FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text);
                }
            }
            else if (EntityType == "CAN")
            {
                if (context.global.sqlcommitteeMaster.CandidateFECNumber.Text.Trim() == "")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(),formType, "Warning, missing your committees candidate (FEC Filer Id)", context.global.sqlcommitteeMaster);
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
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(),formType, "Error: Contributor type ID not set. Please verify voter " + FECData.sqlcontribution.sqlvoter.FirstName.Text + " " + FECData.sqlcontribution.sqlvoter.LastName.Text, FECData.sqlcontribution.sqlvoter);
                    break;
            }
        }

        public void ActionNew_SqlTable_Transfers_Transferer()
        {
            string TranCode;

            sqlscha.Include.Data = true;
            sqlscha.SARptId.Data = sqldisclosurereport.RecordID;
            sqlscha.FormType.Text = formType;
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
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, missing your committees candidate (FEC Filer Id)", context.global.sqlcommitteeMaster);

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
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Error: Transferer type ID not set. Please verify transferer id. " + FECData.sqltransferin.sqltransferer.TransfererId.Data.ToString() + " " + FECData.sqltransferin.sqltransferer.CommitteeName.Text);
                    break;
            }
        }
    }
}
