using System;


using ExtCore;


namespace FecDisclosure
{
    public partial class FecScheduleA_F3S: FecScheduleA_Base
    {
        /// <summary>
        /// Fills one memo receipt line for the original contributor of a transfer from an
        /// affiliated committee. The memo code is always "X" and the memo text carries the
        /// transferer's name, so this line sits beside the transferer's own line rather than adding
        /// to it. Expects SqlContribution, EntityType, AggregateAmount, TransfererName and TranID
        /// to be set for the current contribution.
        /// </summary>
        public void Generate_Transfers_Contributor()
        {
            string strelectionCode = "";
            string strTempName = SqlContribution.sqlvoter.LastFirstMiddleName.Text;

            SqlScheduleA.Include.Data = true;
            SqlScheduleA.FormType.Text = formType;
            SqlScheduleA.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            SqlScheduleA.EntityType.Text = EntityType;
            SqlScheduleA.Street.Assign_Truncate(SqlContribution.sqlvoter.sqladdressHome.Street.Text);
            SqlScheduleA.Street2.Assign_Truncate(SqlContribution.sqlvoter.sqladdressHome.Street2.Text);
            SqlScheduleA.City.Assign_Truncate(SqlContribution.sqlvoter.sqladdressHome.City.Text);
            SqlScheduleA.State.Assign_Truncate(SqlContribution.sqlvoter.sqladdressHome.State.Text);

            string strZipCode;
            // Only the first five digits of the ZIP code are kept, so "12345-6789" becomes
            // "12345". Shorter values pass through unchanged.
            if (SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5)
            {
                strZipCode = SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text.Substring(0, 5);
            }
            else
            {
                strZipCode = SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text;
            }

            // A zero address id means no home address is linked. This only adds a warning, and the
            // address fields are still filled from whatever the record holds.
            if (SqlContribution.sqlvoter.AddressMainHomeId.Data == 0)
            {
                FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Missing Address: " + strTempName, SqlContribution.sqlvoter);
            }

            SqlScheduleA.ZipCode.Assign_Truncate(strZipCode);

            // Both the election code and the election name come from this lookup. If no election
            // row matches, generation stops with an exception.
            SqlElection_Load.FindRow(SqlContribution.ElectionId.Data);

            if (SqlElection_Load.drow == null)
            {
                throw new ExtCore_Exception(null);
            }

            strelectionCode = SqlElection_Load.ElectionFECCode.Text;

            SqlScheduleA.ElectionCode.Text = strelectionCode;

            // Only the first letter of the FEC election code is checked. Codes starting with G or
            // P get a blank election name, and every other code keeps the stored election name.
            // The check reads the first character, so the election code must not be empty.
            if (strelectionCode.Substring(0, 1) != "G" && strelectionCode.Substring(0, 1) != "P")
            {
                SqlScheduleA.ElectionName.Assign_Truncate(SqlElection_Load.ElectionName.Text);
            }
            else
            {
                SqlScheduleA.ElectionName.Assign_Truncate("");
            }

            // Employer and occupation are filled only when the aggregate reaches 200. Below that
            // they are cleared. BuildName_Contributor may still blank them for organization types.
            if (AggregateAmount >= 200)
            {
                SqlScheduleA.Employer.Text = BuildName_Contributor(38, SqlContribution.sqlvoter.Employer.Text, "Employer");
                SqlScheduleA.Occupation.Text = BuildName_Contributor(38, SqlContribution.sqlvoter.Occupation.Text, "Occupation");
            }
            else
            {
                SqlScheduleA.Employer.Text = "";
                SqlScheduleA.Occupation.Text = "";
            }

            SqlScheduleA.AggregateAmount.Data = AggregateAmount;

            // This date is written as a yyyyMMdd integer, for example 20240315.
            if (SqlContribution.ContributionDate.Data.ToString() != "")
            {
                SqlScheduleA.ContributionDate.Data = int.Parse(SqlContribution.ContributionDate.Data.ToString("yyyyMMdd"));
            }

            SqlScheduleA.Amount.Data = SqlContribution.Amount.Data;

            // The contribution's memo wins. The fixed description is used only when the memo is
            // empty.
            if (SqlContribution.MemoText.Text != "")
            {
                SqlScheduleA.TransactionDescription.Text = SqlContribution.MemoText.Text;
            }
            else
            {
                SqlScheduleA.TransactionDescription.Text = "Transfer In Affiliated";
            }

            SqlScheduleA.TransactionDescription.Text = SqlScheduleA.TransactionDescription.Text.Trim();

            // For committee and party entities, the filer id and the committee name come from the
            // voter record. The committee name is read from the FirstName field.
            if (EntityType == "CCM" || EntityType == "PAC" || EntityType == "PTY")
            {
                SqlScheduleA.CandidateCommitteeFilerId.Assign_Truncate(SqlContribution.sqlvoter.EntityFilerId.Text);
                SqlScheduleA.CandidateCommitteeName.Assign_Truncate(SqlContribution.sqlvoter.FirstName.Text);

                // Candidate details are filled only when a candidate is linked, and never for PTY
                // entities.
                if (SqlContribution.sqlvoter.CandidateXid.Data > 0 && EntityType != "PTY")
                {
                    if (SqlContribution.sqlvoter.sqlcandidate.CandidateFilerId.Text.Trim() == "")
                    {
                        FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Warning, missing candidate (Filer Id)", SqlContribution.sqlvoter.sqlcandidate);
                    }

                    SqlScheduleA.CandidateFilerId.Assign_Truncate(SqlContribution.sqlvoter.sqlcandidate.CandidateFilerId.Text);

                    if (SqlContribution.sqlvoter.sqlcandidate.FirstName.Text.Trim() == "")
                    {
                        FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Warning, missing candidate (First Name)", SqlContribution.sqlvoter.sqlcandidate);
                    }

                    if (SqlContribution.sqlvoter.sqlcandidate.LastName.Text.Trim() == "")
                    {
                        FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Warning, missing candidate (Last Name)", SqlContribution.sqlvoter.sqlcandidate);
                    }

                    SqlScheduleA.CandidateLastName.Text = SqlContribution.sqlvoter.sqlcandidate.FirstName.Text;
                    SqlScheduleA.CandidateFirstName.Text = SqlContribution.sqlvoter.sqlcandidate.LastName.Text;
                    SqlScheduleA.CandidateMiddleName.Assign_Truncate(SqlContribution.sqlvoter.sqlcandidate.MiddleName.Text);
                    SqlScheduleA.CandidateTitle.Assign_Truncate(SqlContribution.sqlvoter.sqlcandidate.Title.Text);
                    SqlScheduleA.CandidateSuffix.Assign_Truncate(SqlContribution.sqlvoter.sqlcandidate.Suffix.Text);
                    SqlScheduleA.CandidateOffice.Assign_Truncate(SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text);
                    SqlScheduleA.CandidateOfficeState.Assign_Truncate(SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeState.Text);

                    if (SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text.Trim() == "")
                    {
                        FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Warning, missing candidate (Office District)", SqlContribution.sqlvoter.sqlcandidate);
                    }

                    // The district is parsed only when present. A non-numeric district throws
                    // here, and an empty one only produces the warning above.
                    if (SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text.Length > 0)
                    {
                        SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse(SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text);
                    }
                }
            }
            else if (EntityType == "CAN")
            {
                // For CAN entities, the candidate id, office, state and district come from this
                // committee's own master record, while the name parts come from the contributor.
                if (context.global.sqlcommitteeMaster.CandidateFECNumber.Text.Trim() == "")
                {
                    FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Warning, missing your committees candidate (FEC Filer Id)", context.global.sqlcommitteeMaster);
                }

                SqlScheduleA.CandidateFilerId.Assign_Truncate(context.global.sqlcommitteeMaster.CandidateFECNumber.Text);
                SqlScheduleA.CandidateLastName.Assign_Truncate(SqlContribution.sqlvoter.LastName.Text);
                SqlScheduleA.CandidateFirstName.Assign_Truncate(SqlContribution.sqlvoter.FirstName.Text);
                SqlScheduleA.CandidateMiddleName.Assign_Truncate(SqlContribution.sqlvoter.MiddleName.Text);
                SqlScheduleA.CandidateTitle.Assign_Truncate(SqlContribution.sqlvoter.Title.Text);
                SqlScheduleA.CandidateSuffix.Assign_Truncate(SqlContribution.sqlvoter.Suffix.Text);

                // Maps the committee's office-sought value to the one-letter FEC office code. Any
                // other value leaves FecCandidateOffice unchanged from its earlier value.
                switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
                {
                    case 10518:
                        FecCandidateOffice = "S";
                        break;
                    case 10519:
                        FecCandidateOffice = "H";
                        break;
                    case 10526:
                        FecCandidateOffice = "P";
                        break;
                }

                SqlScheduleA.CandidateOffice.Assign_Truncate(FecCandidateOffice);
                SqlScheduleA.CandidateOfficeState.Assign_Truncate(context.global.sqlcommitteeMaster.JurisdictionState.Text);

                // An empty district leaves CandidateOfficeDistrict untouched. A non-numeric
                // district throws.
                if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                {
                    SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
                }
            }
            else
            {
                SqlScheduleA.CandidateCommitteeFilerId.Text = "";
                SqlScheduleA.CandidateCommitteeName.Text = "";
                SqlScheduleA.CandidateFilerId.Text = "";

                SqlScheduleA.CandidateLastName.Assign_Truncate("");
                SqlScheduleA.CandidateFirstName.Assign_Truncate("");
                SqlScheduleA.CandidateMiddleName.Assign_Truncate("");
                SqlScheduleA.CandidateTitle.Assign_Truncate("");
                SqlScheduleA.CandidateSuffix.Assign_Truncate("");
                SqlScheduleA.CandidateOffice.Text = "";
                SqlScheduleA.CandidateOfficeState.Text = "";
                SqlScheduleA.CandidateOfficeDistrict.Data = 0;
            }

            // Conduit and back-reference fields are cleared on every line, so values from a
            // previous row never leak into this one.
            SqlScheduleA.ConduitName.Text = "";
            SqlScheduleA.ConduitStreet.Text = "";
            SqlScheduleA.ConduitStreet2.Text = "";
            SqlScheduleA.ConduitCity.Text = "";
            SqlScheduleA.ConduitState.Text = "";
            SqlScheduleA.ConduitZipCode.Text = "";
            SqlScheduleA.MemoCode.Text = "X";
            SqlScheduleA.MemoText.Text = TransfererName;
            SqlScheduleA.MemoText.Text = SqlScheduleA.MemoText.Text.Trim();
            SqlScheduleA.TransactionId.Text = TranID;
            SqlScheduleA.BackReferenceTransactionId.Text = "";
            SqlScheduleA.BackReferenceScheduleName.Text = "";
            SqlScheduleA.ReferenceToSIorSLSystemCode.Text = "";

            // Person types (1, 5, 6) fill the separate name parts. Organization types put the name
            // held in FirstName into OrganizationName. Any other type only warns, which leaves the
            // name fields unset.
            switch (SqlContribution.sqlvoter.ContributorTypeId.Data)
            {
                case 1:
                case 5:
                case 6:
                    SqlScheduleA.LastName.Text = BuildName_Contributor(30, SqlContribution.sqlvoter.LastName.Text, "Last Name");
                    SqlScheduleA.FirstName.Text = BuildName_Contributor(20, SqlContribution.sqlvoter.FirstName.Text, "First Name");
                    SqlScheduleA.MiddleName.Text = BuildName_Contributor(20, SqlContribution.sqlvoter.MiddleName.Text, "Middle Name");
                    SqlScheduleA.Title.Text = BuildName_Contributor(10, SqlContribution.sqlvoter.Title.Text, "Title");
                    SqlScheduleA.Suffix.Text = BuildName_Contributor(10, SqlContribution.sqlvoter.Suffix.Text, "Suffix");
                    break;
                case 2:
                case 3:
                case 4:
                case 7:
                case 8:
                case 20:
                    SqlScheduleA.OrganizationName.Assign_Truncate(SqlContribution.sqlvoter.FirstName.Text);
                    break;
                default:
                    FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Error: Contributor type ID not set. Please verify voter " + SqlContribution.sqlvoter.FirstName.Text + " " + SqlContribution.sqlvoter.LastName.Text, SqlContribution.sqlvoter);
                    break;
            }
        }

        /// <summary>
        /// Fills the receipt line for the affiliated committee that made the transfer. Unlike the
        /// contributor line, memo code and memo text are left empty, so this is the line that
        /// counts. Employer and occupation are always blank here. Expects SqlTransferIn,
        /// EntityType, AggregateAmountTransferer and TranID to be set.
        /// </summary>
        public void Generate_Transfers_Transferer()
        {
            string strelectionCode = "";

            SqlScheduleA.Include.Data = true;
            SqlScheduleA.FormType.Text = formType;
            SqlScheduleA.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            SqlScheduleA.EntityType.Text = EntityType;
            SqlScheduleA.Street.Text = SqlTransferIn.sqltransferer.Street.Text;
            SqlScheduleA.Street2.Text = SqlTransferIn.sqltransferer.Street2.Text;

            string strZipCode;
            // Same five-digit cut as for contributors. City and state here come from the ZIP code
            // lookup, not from the transferer's own address fields.
            if (SqlTransferIn.sqltransferer.ZipCode.Text.Length > 5)
            {
                strZipCode = SqlTransferIn.sqltransferer.ZipCode.Text.Substring(0, 5);
            }
            else
            {
                strZipCode = SqlTransferIn.sqltransferer.ZipCode.Text;
            }

            SqlScheduleA.City.Assign_Truncate(SqlTransferIn.sqltransferer.sqlZipCode.City.Text);
            SqlScheduleA.State.Text = SqlTransferIn.sqltransferer.sqlZipCode.State.Text;
            SqlScheduleA.ZipCode.Text = strZipCode;

            // If no election row matches the transfer, generation stops with an exception instead
            // of writing an incomplete line.
            SqlElection_Load.FindRow(SqlTransferIn.ElectionId.Data);

            if (SqlElection_Load.drow == null)
            {
                throw new ExtCore_Exception(null);
            }

            strelectionCode = SqlElection_Load.ElectionFECCode.Text;

            SqlScheduleA.ElectionCode.Text = strelectionCode;

            if (strelectionCode.Substring(0, 1) != "G" && strelectionCode.Substring(0, 1) != "P")
            {
                SqlScheduleA.ElectionName.Assign_Truncate(SqlElection_Load.ElectionName.Text);
            }
            else
            {
                SqlScheduleA.ElectionName.Assign_Truncate("");
            }

            SqlScheduleA.Employer.Text = "";
            SqlScheduleA.Occupation.Text = "";
            SqlScheduleA.AggregateAmount.Data = AggregateAmountTransferer;
            // The transfer date is stored as a yyyyMMdd integer. Unlike the contributor line, it
            // is always converted, with no check first.
            SqlScheduleA.ContributionDate.Data = int.Parse(SqlTransferIn.TransferDate.Data.ToString("yyyyMMdd"));
            SqlScheduleA.Amount.Data = SqlTransferIn.Amount.Data;
            SqlScheduleA.TransactionDescription.Text = "Transfer In Affiliated";
            SqlScheduleA.TransactionDescription.Text = SqlScheduleA.TransactionDescription.Text.Trim();

            if (EntityType == "CCM" || EntityType == "PAC" || EntityType == "PTY")
            {
                SqlScheduleA.CandidateCommitteeFilerId.Assign_Truncate(SqlTransferIn.sqltransferer.FilerId.Text);
                SqlScheduleA.CandidateCommitteeName.Assign_Truncate(SqlTransferIn.sqltransferer.CommitteeName.Text);
            }
            else if (EntityType == "CAN")
            {
                if (context.global.sqlcommitteeMaster.CandidateFECNumber.Text.Trim() == "")
                {
                    FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Warning, missing your committees candidate (FEC Filer Id)", context.global.sqlcommitteeMaster);
                }

                SqlScheduleA.CandidateFilerId.Assign_Truncate(context.global.sqlcommitteeMaster.CandidateFECNumber.Text);
                SqlScheduleA.CandidateLastName.Assign_Truncate(SqlTransferIn.sqltransferer.LastName.Text);
                SqlScheduleA.CandidateFirstName.Assign_Truncate(SqlTransferIn.sqltransferer.FirstName.Text);

                switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
                {
                    case 10518:
                        FecCandidateOffice = "S";
                        break;
                    case 10519:
                        FecCandidateOffice = "H";
                        break;
                    case 10526:
                        FecCandidateOffice = "P";
                        break;
                }

                SqlScheduleA.CandidateOffice.Assign_Truncate(FecCandidateOffice);
                SqlScheduleA.CandidateOfficeState.Assign_Truncate(context.global.sqlcommitteeMaster.JurisdictionState.Text);

                if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                {
                    SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
                }
            }
            else
            {
                SqlScheduleA.CandidateCommitteeFilerId.Text = "";
                SqlScheduleA.CandidateCommitteeName.Text = "";
                SqlScheduleA.CandidateFilerId.Text = "";

                SqlScheduleA.CandidateLastName.Assign_Truncate("");
                SqlScheduleA.CandidateFirstName.Assign_Truncate("");
                SqlScheduleA.CandidateMiddleName.Assign_Truncate("");
                SqlScheduleA.CandidateTitle.Assign_Truncate("");
                SqlScheduleA.CandidateSuffix.Assign_Truncate("");
                SqlScheduleA.CandidateOffice.Text = "";
                SqlScheduleA.CandidateOfficeState.Text = "";
                SqlScheduleA.CandidateOfficeDistrict.Data = 0;
            }

            SqlScheduleA.ConduitName.Text = "";
            SqlScheduleA.ConduitStreet.Text = "";
            SqlScheduleA.ConduitStreet2.Text = "";
            SqlScheduleA.ConduitCity.Text = "";
            SqlScheduleA.ConduitState.Text = "";
            SqlScheduleA.ConduitZipCode.Text = "";
            SqlScheduleA.MemoCode.Text = "";
            SqlScheduleA.MemoText.Text = "";
            SqlScheduleA.MemoText.Text = SqlScheduleA.MemoText.Text.Trim();
            SqlScheduleA.TransactionId.Text = TranID;
            SqlScheduleA.BackReferenceTransactionId.Text = "";
            SqlScheduleA.BackReferenceScheduleName.Text = "";
            SqlScheduleA.ReferenceToSIorSLSystemCode.Text = "";

            // The transferer's own entity type chooses between the person columns (1, 4) and the
            // 200-character committee name (2, 3, 5, 6, 7). Any other type only warns.
            switch (SqlTransferIn.sqltransferer.EntityTypeId.Data)
            {
                case 1:
                case 4:
                    SqlScheduleA.LastName.Text = BuildName_Transferer(30, SqlTransferIn.sqltransferer.LastName.Text, "Last Name");
                    SqlScheduleA.FirstName.Text = BuildName_Transferer(20, SqlTransferIn.sqltransferer.FirstName.Text, "First Name");
                    SqlScheduleA.MiddleName.Text = "";
                    SqlScheduleA.Title.Text = "";
                    SqlScheduleA.Suffix.Text = "";
                    break;
                case 2:
                case 3:
                case 5:
                case 6:
                case 7:
                    SqlScheduleA.OrganizationName.Text = BuildName_Transferer(200, SqlTransferIn.sqltransferer.CommitteeName.Text, "Committee Name");
                    break;
                default:
                    FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Error: Transferer type ID not set. Please verify transferer id. " + SqlTransferIn.sqltransferer.TransfererId.Data.ToString() + " " + SqlTransferIn.sqltransferer.CommitteeName.Text);
                    break;
            }
        }

        /// <summary>
        /// Cuts a payee column to intLength - 1 characters when it is too long. An empty value is
        /// reported when the payee's company, first or last name is missing. The result is returned
        /// either way.
        /// </summary>
        public string BuildExpenditureName(int intLength, string str, string strColumnName)
        {
            if (str.Length > intLength)
            {
                str = str.Substring(0, intLength - 1);
                FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, strColumnName + " for " + SqlExpenditure.sqlinvoice.sqlpayee.CompanyName.Text + " " + SqlExpenditure.sqlinvoice.sqlpayee.FirstName.Text + " " + SqlExpenditure.sqlinvoice.sqlpayee.LastName.Text + " Id=" + SqlExpenditure.sqlinvoice.sqlpayee.PayeeId.Data.ToString() + " is too long.", SqlExpenditure.sqlinvoice.sqlpayee);
            }

            if (str.Length == 0)
            {
                // Because the condition is an OR, one missing part of the payee's name is enough
                // to raise the warning.
                if (((SqlExpenditure.sqlinvoice.sqlpayee.CompanyName.Text.Length == 0) || (SqlExpenditure.sqlinvoice.sqlpayee.FirstName.Text.Length == 0) || (SqlExpenditure.sqlinvoice.sqlpayee.LastName.Text.Length == 0)))
                {
                    FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, strColumnName + " for payee " + SqlExpenditure.sqlinvoice.sqlpayee.CompanyName.Text + " " + SqlExpenditure.sqlinvoice.sqlpayee.FirstName.Text + " " + SqlExpenditure.sqlinvoice.sqlpayee.LastName.Text + " Id=" + SqlExpenditure.sqlinvoice.sqlpayee.PayeeId.Data.ToString() + " is too short.", SqlExpenditure.sqlinvoice.sqlpayee);
                }
            }

            return str;
        }

        /// <summary>
        /// Same rules as BuildExpenditureName, applied to the lender of the current loan.
        /// </summary>
        public string BuildLenderName(int intLength, string str, string strColumnName)
        {
            if (str.Length > intLength)
            {
                str = str.Substring(0, intLength - 1);
                FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, strColumnName + " for lender " + SqlLoan.sqllender.CompanyName.Text + " " + SqlLoan.sqllender.FirstName.Text + " " + SqlLoan.sqllender.LastName.Text + " is too long.", SqlLoan.sqllender);
            }

            if (str.Length == 0)
            {
                if (((SqlLoan.sqllender.CompanyName.Text.Length == 0) || (SqlLoan.sqllender.FirstName.Text.Length == 0) || (SqlLoan.sqllender.LastName.Text.Length == 0)))
                {
                    FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, strColumnName + " for " + SqlLoan.sqllender.CompanyName.Text + " " + SqlLoan.sqllender.FirstName.Text + " " + SqlLoan.sqllender.LastName.Text + " is too short.", SqlLoan.sqllender);
                }
            }

            return str;
        }

        /// <summary>
        /// Same truncation rule for voter columns.
        /// </summary>
        public string BuildName(int intLength, string str, string strColumnName)
        {
            if (str.Length > intLength)
            {
                str = str.Substring(0, intLength - 1);
                FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, strColumnName + " for " + SqlContribution.sqlvoter.LastFirstMiddleName.Text + " is too long.", SqlContribution.sqlvoter);
            }

            if (str.Length == 0)
            {
                if (((SqlContribution.sqlvoter.FirstName.Text.Length == 0) || (SqlContribution.sqlvoter.LastName.Text.Length == 0)))
                {
                    // For committee and organization entity types, an empty occupation or employer
                    // is not reported. Other empty columns still are.
                    if (!(EntityType == "CCM" || EntityType == "PAC" || EntityType == "COM" || EntityType == "ORG"))
                    {
                        FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, strColumnName + " for voter " + SqlContribution.sqlvoter.LastFirstMiddleName.Text + " is too short.", SqlContribution.sqlvoter);
                    }
                    else
                    {
                        if (strColumnName != "Occupation" && strColumnName != "Employer")
                        {
                            FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, strColumnName + " for voter " + SqlContribution.sqlvoter.LastFirstMiddleName.Text + " is too short.", SqlContribution.sqlvoter);
                        }
                    }
                }
            }

            return str;
        }

        /// <summary>
        /// Organization contributor types (2, 3, 4, 7, 8 and 20) always get an empty result, so
        /// person-only columns such as employer, occupation and name parts stay blank for them. The
        /// same type list in Generate_Transfers_Contributor routes these types to OrganizationName
        /// instead.
        /// </summary>
        public string BuildName_Contributor(int intLength, string str, string strColumnName)
        {
            switch (SqlContribution.sqlvoter.ContributorTypeId.Data)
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
                        FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, strColumnName + " for " + SqlContribution.sqlvoter.FirstName.Text + " " + SqlContribution.sqlvoter.LastName.Text + " is too long.", SqlContribution.sqlvoter);
                    }

                    // A "too short" warning is raised only for the name columns, and only when the
                    // voter's first or last name is empty. An empty middle name, title or suffix
                    // passes silently.
                    if (str.Length == 0)
                    {
                        if (((SqlContribution.sqlvoter.FirstName.Text.Length == 0) || (SqlContribution.sqlvoter.LastName.Text.Length == 0)))
                        {
                            if ((strColumnName == "First Name") || (strColumnName == "Last Name"))
                            {
                                FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, strColumnName + " for voter " + SqlContribution.sqlvoter.FirstName.Text + " " + SqlContribution.sqlvoter.LastName.Text + " is too short.", SqlContribution.sqlvoter);
                            }
                        }
                    }

                    // Employer and occupation get their own check, so an empty employer or
                    // occupation is reported even when both name parts are present.
                    if (str.Length == 0)
                    {
                        if (((SqlContribution.sqlvoter.Employer.Text.Length == 0) || (SqlContribution.sqlvoter.Occupation.Text.Length == 0)))
                        {
                            if ((strColumnName == "Employer") || (strColumnName == "Occupation"))
                            {
                                FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, strColumnName + " for voter " + SqlContribution.sqlvoter.FirstName.Text + " " + SqlContribution.sqlvoter.LastName.Text + " is too short.", SqlContribution.sqlvoter);
                            }
                        }
                    }
                    break;
            }

            return str;
        }

        /// <summary>
        /// Same truncation and empty checks, reported against the original contribution's voter,
        /// with the contact id included in the message.
        /// </summary>
        public string BuildName_OriginalMemo(int intLength, string str, string strColumnName)
        {
            if (str.Length > intLength)
            {
                str = str.Substring(0, intLength - 1);
                FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, strColumnName + " for " + sqlcontribution_OriginalRE.sqlvoter.FirstName.Text + " " + sqlcontribution_OriginalRE.sqlvoter.LastName.Text + " Id=" + sqlcontribution_OriginalRE.sqlvoter.ContactId.Data.ToString() + " is too long.", sqlcontribution_OriginalRE.sqlvoter);
            }

            if (str.Length == 0)
            {
                if (((sqlcontribution_OriginalRE.sqlvoter.FirstName.Text.Length == 0) || (sqlcontribution_OriginalRE.sqlvoter.LastName.Text.Length == 0)))
                {
                    FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, strColumnName + " for voter " + sqlcontribution_OriginalRE.sqlvoter.FirstName.Text + " " + sqlcontribution_OriginalRE.sqlvoter.LastName.Text + " Id=" + sqlcontribution_OriginalRE.sqlvoter.ContactId.Data.ToString() + " is too short.", sqlcontribution_OriginalRE.sqlvoter);
                }
            }

            return str;
        }
    }
}
