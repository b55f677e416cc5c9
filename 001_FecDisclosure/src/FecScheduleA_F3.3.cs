/*
 * Turns one partnership contribution into a single FEC Schedule A row by copying and shaping
 * fields from the loaded contribution, its contact and the committee master into SqlScheduleA. The
 * form type is chosen first and is then passed with every warning. Later problems add a warning
 * through FecReport.AddWarning and the row is still filled; the only explicit throw is for a
 * missing election row. Employer and occupation are filled only when the itemization test passes,
 * candidate or committee fields depend on EntityType, and name fields depend on the contact's
 * contributor type. The method leaves formTypex, strZipCode, TransactionCode and
 * FecCandidateOffice set on the instance.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using ExtCore;
using TrlCore;

namespace FecDisclosure
{
    public partial class FecScheduleA_F3 : FecScheduleA_Base
    {
        #region Main
        /// <summary>
        /// Reads two contribution records: sqlcontribution_Partnership supplies the address,
        /// amount, date, memo and contributor names, while SqlContribution supplies
        /// ForceItemization, the earmark flag and the names used in the transaction description.
        /// </summary>
        public void GenerateContributions_Partnership()
        {
            string strElectionCode = "";
            // With no parent form type the row defaults to SA11Ai, and a non-empty parent form
            // type is copied as is; either one may still be replaced by SA15 below.
            if (this.strParentFormType == "")
            {
                this.formTypex = "SA11Ai";
            }
            else
            {
                this.formTypex = this.strParentFormType;
            }

            string strTransactionDescription = "";
            // Marks the row for inclusion and records the contact id and contribution id it was
            // derived from.
            this.SqlScheduleA.Include.Data = true;
            this.SqlScheduleA.SADerivationVoterId.Data = this.sqlcontribution_Partnership.ContactId.Data;
            this.SqlScheduleA.SADerivationContributionId.Data = this.sqlcontribution_Partnership.ContributionId.Data;

            // A recount-cycle election overrides whatever form type was chosen above, including an
            // inherited parent form type.
            if (this.sqlcontribution_Partnership.sqlelection.IsRecountCycleFund.Data == true)
            {
                this.formTypex = "SA15";
            }

            this.SqlScheduleA.FormType.Text = this.formTypex;   //SA11Ai or SA15 (Addendum)
            this.SqlScheduleA.FecNumber.Text = this.context.@global.sqlcommitteeMaster.FECNumber.Text;
            this.SqlScheduleA.EntityType.Text = this.EntityType;
            // Address Info
            this.SqlScheduleA.Street.Assign_Truncate(this.sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street.Text);
            this.SqlScheduleA.Street2.Assign_Truncate(this.sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street2.Text);
            this.SqlScheduleA.City.Assign_Truncate(this.sqlcontribution_Partnership.sqlvoter.sqladdressHome.City.Text);
            this.SqlScheduleA.State.Text = this.sqlcontribution_Partnership.sqlvoter.sqladdressHome.State.Text;
            // Only the first five characters of the ZIP are kept, so "123456789" or "12345-6789"
            // becomes "12345". A value of five or fewer characters, including an empty one, passes
            // through unchanged.
            if (this.sqlcontribution_Partnership.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5)
            {
                this.strZipCode = this.sqlcontribution_Partnership.sqlvoter.sqladdressHome.ZipCode.Text.Substring(0, 5);
            }
            else
            {
                this.strZipCode = this.sqlcontribution_Partnership.sqlvoter.sqladdressHome.ZipCode.Text;
            }
            this.SqlScheduleA.ZipCode.Text = this.strZipCode;
            // The election is looked up by the contribution's ElectionId. If FindRow leaves drow
            // null, the method stops with an ExtCore_Exception before any election-dependent field
            // is written, although the address fields above are already set.
            this.SqlElection_Load.FindRow(this.sqlcontribution_Partnership.ElectionId.Data);
            if (this.SqlElection_Load.drow == null)
            {
                throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecScheduleA_F3.CS", "GenerateContributions_Partnership", 783);
            }
            strElectionCode = this.SqlElection_Load.ElectionFECCode.Text;
            this.SqlScheduleA.ElectionCode.Text = strElectionCode;
            // Only the first letter of the FEC election code is checked. Codes starting with G or
            // P leave ElectionName empty, and any other code copies the election's name through
            // Assign_Truncate.
            if ((strElectionCode.Substring(0, 1) != "G") && (strElectionCode.Substring(0, 1) != "P"))
            {
                this.SqlScheduleA.ElectionName.Assign_Truncate(this.SqlElection_Load.ElectionName.Text);
            }
            else
            {
                this.SqlScheduleA.ElectionName.Assign_Truncate("");
            }
            // The normal itemization test uses a strict comparison. With an itemized level of 200,
            // an aggregate of exactly 200 does not qualify here, while 200.01 does.
            // ForceItemization on SqlContribution bypasses the amount check entirely.
            if ((this.AggregateAmount > this.SqlDisc.FECContributionItemizedLevel.Data) || (this.SqlContribution.ForceItemization.Data == true))
            {
                // A missing employer or occupation only adds a warning, which is skipped for
                // SA11C. The field is still built from the possibly empty text by
                // BuildName_Partnership, called with 38.
                if ((this.sqlcontribution_Partnership.sqlvoter.Employer.Text.Length == 0) && (this.formTypex != "SA11C"))
                {
                    this.FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("GenerateContributions_Partnership", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecScheduleA_F3.CS", 795), this.formTypex, "Missing Employer: " + this.sqlcontribution_Partnership.sqlvoter.GetLastFirst(), this.sqlcontribution_Partnership.sqlvoter);
                }
                if ((this.sqlcontribution_Partnership.sqlvoter.Occupation.Text.Length == 0) && (this.formTypex != "SA11C"))
                {
                    this.FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("GenerateContributions_Partnership", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecScheduleA_F3.CS", 798), this.formTypex, "Missing Occupation: " + this.sqlcontribution_Partnership.sqlvoter.GetLastFirst(), this.sqlcontribution_Partnership.sqlvoter);
                }
                this.SqlScheduleA.Employer.Text = BuildName_Partnership(38, this.sqlcontribution_Partnership.sqlvoter.Employer.Text, "Employer");
                this.SqlScheduleA.Occupation.Text = BuildName_Partnership(38, this.sqlcontribution_Partnership.sqlvoter.Occupation.Text, "Occupation");
            }
            else if ((this.sqlcontribution_Partnership.Reattributed.Data == true) || (this.sqlcontribution_Partnership.Redesignated.Data == true) || (this.sqlcontribution_Partnership.Amount.Data < 0m))
            {
                // Reattributed, redesignated or negative contributions get a second, inclusive
                // test, in which the negated amount is added to the aggregate. For example,
                // aggregate 180, amount -50 and level 200 give 180 + 50 = 230, which reaches 200,
                // so employer and occupation are filled. For a positive reattributed amount, the
                // negation lowers the sum instead.
                if (((this.AggregateAmount + System.Decimal.Negate(this.sqlcontribution_Partnership.Amount.Data)) >= this.SqlDisc.FECContributionItemizedLevel.Data) || (this.SqlContribution.ForceItemization.Data == true))
                {
                    if ((this.sqlcontribution_Partnership.sqlvoter.Employer.Text.Length == 0) && (this.formTypex != "SA11C"))
                    {
                        this.FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("GenerateContributions_Partnership", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecScheduleA_F3.CS", 810), this.formTypex, "Missing Employer: " + this.sqlcontribution_Partnership.sqlvoter.GetLastFirst(), this.sqlcontribution_Partnership.sqlvoter);
                    }
                    if ((this.sqlcontribution_Partnership.sqlvoter.Occupation.Text.Length == 0) && (this.formTypex != "SA11C"))
                    {
                        this.FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("GenerateContributions_Partnership", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecScheduleA_F3.CS", 813), this.formTypex, "Missing Occupation: " + this.sqlcontribution_Partnership.sqlvoter.GetLastFirst(), this.sqlcontribution_Partnership.sqlvoter);
                    }
                    this.SqlScheduleA.Employer.Text = BuildName_Partnership(38, this.sqlcontribution_Partnership.sqlvoter.Employer.Text, "Employer");
                    this.SqlScheduleA.Occupation.Text = BuildName_Partnership(38, this.sqlcontribution_Partnership.sqlvoter.Occupation.Text, "Occupation");
                }
            }
            // The aggregate stored on the row comes from AggregateAmount_Partnership, not from the
            // AggregateAmount used in the itemization tests above.
            this.SqlScheduleA.AggregateAmount.Data = this.AggregateAmount_Partnership;
            // The date is formatted as year, month and day digits and parsed to an eight-digit
            // integer, so numeric order matches date order.
            this.SqlScheduleA.ContributionDate.Data = int.Parse(this.sqlcontribution_Partnership.ContributionDate.Data.ToString("yyyyMMdd"));
            this.SqlScheduleA.Amount.Data = this.sqlcontribution_Partnership.Amount.Data;
            // Any committee type other than 1 sets TransactionCode to "15", or to "15c" when the
            // entity type is CAN. For type 1 the existing TransactionCode value is kept.
            if (this.context.@global.sqlcommitteeMaster.CommitteeTypeId.Data != 1)
            {
                this.TransactionCode = "15";
                if (this.EntityType == "CAN")
                {
                    this.TransactionCode = "15c";
                }
            }
            // The description names the contributor from SqlContribution's contact, not from
            // sqlcontribution_Partnership's contact. Earmarked contributions use the first and
            // last name, while others use only the first name.
            if (this.SqlContribution.FlagEarmarkIncoming.Data == true)
            {
                strTransactionDescription = "Earmarked contribution-" + this.SqlContribution.sqlvoter.FirstName.Text + " " + this.SqlContribution.sqlvoter.LastName.Text;

            }
            else
            {
                strTransactionDescription = "Partnership contribution-" + this.SqlContribution.sqlvoter.FirstName.Text;
            }
            // A description of 40 characters or more is rebuilt with the shorter prefix
            // "Earmarked-" or "Partnership-", keeping the same name parts.
            if (strTransactionDescription.Length >= 40)
            {
                if (this.SqlContribution.FlagEarmarkIncoming.Data == true)
                {
                    strTransactionDescription = "Earmarked-" + this.SqlContribution.sqlvoter.FirstName.Text + " " + this.SqlContribution.sqlvoter.LastName.Text;
                }
                else
                {
                    strTransactionDescription = "Partnership-" + this.SqlContribution.sqlvoter.FirstName.Text;
                }
                // If the shorter form is still 40 or more characters, it is cut to its first 38.
                // For example, a 45-character first name after "Partnership-" gives 57 characters,
                // which are cut to 38.
                if (strTransactionDescription.Length >= 40)
                {
                    strTransactionDescription = strTransactionDescription.Substring(0, 38);
                }
            }
            this.SqlScheduleA.TransactionDescription.Text = strTransactionDescription;
            // CCM, PAC and PTY entities take the committee branch below. Of all other entity
            // types, only CAN fills candidate fields; the rest leave them untouched.
            if (!((this.EntityType == "CCM") || (this.EntityType == "PAC") || (this.EntityType == "PTY")))
            {
                if (this.EntityType == "CAN")
                {
                    // Each missing candidate item here only adds a warning, and the value is still
                    // copied even if it is blank.
                    if (this.context.@global.sqlcommitteeMaster.CandidateFECNumber.Text.Trim() == "")
                    {
                        this.FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("GenerateContributions_Partnership", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecScheduleA_F3.CS", 881), this.formTypex, "Warning, Missing your committees candidate (FEC Filer Id)", this.context.@global.sqlcommitteeMaster);
                    }
                    this.SqlScheduleA.CandidateFilerId.Text = this.context.@global.sqlcommitteeMaster.CandidateFECNumber.Text;
                    if (this.sqlcontribution_Partnership.sqlvoter.LastName.Text.Trim() == "")
                    {
                        this.FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("GenerateContributions_Partnership", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecScheduleA_F3.CS", 886), this.formTypex, "Warning, Missing donor candidate last name.", this.sqlcontribution_Partnership.sqlvoter);
                    }
                    this.SqlScheduleA.CandidateLastName.Assign_Truncate(this.sqlcontribution_Partnership.sqlvoter.LastName.Text);
                    if (this.sqlcontribution_Partnership.sqlvoter.FirstName.Text.Trim() == "")
                    {
                        this.FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("GenerateContributions_Partnership", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecScheduleA_F3.CS", 891), this.formTypex, "Warning, Missing donor candidate first name.", this.sqlcontribution_Partnership.sqlvoter);
                    }
                    this.SqlScheduleA.CandidateFirstName.Assign_Truncate(this.sqlcontribution_Partnership.sqlvoter.FirstName.Text);
                    this.SqlScheduleA.CandidateMiddleName.Assign_Truncate(this.sqlcontribution_Partnership.sqlvoter.MiddleName.Text);
                    this.SqlScheduleA.CandidateTitle.Assign_Truncate(this.sqlcontribution_Partnership.sqlvoter.Title.Text);
                    this.SqlScheduleA.CandidateSuffix.Assign_Truncate(this.sqlcontribution_Partnership.sqlvoter.Suffix.Text);
                    // The committee master's OfficeSought values 10519, 10518 and 10526 map to
                    // "H", "S" and "P". Any other value leaves FecCandidateOffice as it was, so
                    // the warning below fires only if that value is empty.
                    switch (this.context.@global.sqlcommitteeMaster.OfficeSought.Data)
                    {
                        case 10519:
                            this.FecCandidateOffice = "H";
                            break;
                        case 10518:
                            this.FecCandidateOffice = "S";
                            break;
                        case 10526:
                            this.FecCandidateOffice = "P";
                            break;
                    }
                    if (this.FecCandidateOffice == "")
                    {
                        this.FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("GenerateContributions_Partnership", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecScheduleA_F3.CS", 917), this.formTypex, "Warning, Missing donor candidate office.", this.context.@global.sqlcommitteeMaster);
                    }
                    this.SqlScheduleA.CandidateOffice.Text = this.FecCandidateOffice;
                    this.SqlScheduleA.CandidateOfficeState.Text = this.context.@global.sqlcommitteeMaster.JurisdictionState.Text;
                    // A non-empty district is parsed with int.Parse, so "07" gives 7. An empty
                    // district leaves CandidateOfficeDistrict unset.
                    if (this.context.@global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                    {
                        this.SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse(this.context.@global.sqlcommitteeMaster.JurisdictionCD.Text);
                    }
                }
            }
            else
            {
                // For committee entities, the committee name is taken from the contact's FirstName
                // field and passed to BuildName_Partnership with 90.
                this.SqlScheduleA.CandidateCommitteeFilerId.Text = this.sqlcontribution_Partnership.sqlvoter.EntityFilerId.Text;
                this.SqlScheduleA.CandidateCommitteeName.Text = BuildName_Partnership(90, this.sqlcontribution_Partnership.sqlvoter.FirstName.Text, "Organization Name");
                // Candidate details are added only when the contact links to a candidate
                // (CandidateXid above zero) and the entity is not PTY. FindFECbyID returns the
                // filer id, and the name, office, state and district fields are then read from
                // SqlCandidate after that call.
                if ((this.sqlcontribution_Partnership.sqlvoter.CandidateXid.Data > 0) && (this.EntityType != "PTY"))
                {
                    this.SqlScheduleA.CandidateFilerId.Text = this.SqlCandidate.FindFECbyID(this.sqlcontribution_Partnership.sqlvoter.CandidateXid.Data);
                    this.SqlScheduleA.CandidateLastName.Assign_Truncate(this.SqlCandidate.LastName.Text);
                    this.SqlScheduleA.CandidateFirstName.Assign_Truncate(this.SqlCandidate.FirstName.Text);
                    this.SqlScheduleA.CandidateMiddleName.Assign_Truncate(this.SqlCandidate.MiddleName.Text);
                    this.SqlScheduleA.CandidateTitle.Assign_Truncate(this.SqlCandidate.Title.Text);
                    this.SqlScheduleA.CandidateSuffix.Assign_Truncate(this.SqlCandidate.Suffix.Text);
                    this.SqlScheduleA.CandidateOffice.Text = this.SqlCandidate.CandidateOfficeTypeCode.Text;
                    this.SqlScheduleA.CandidateOfficeState.Text = this.SqlCandidate.CandidateOfficeState.Text;
                    if (this.SqlCandidate.CandidateOfficeDistrict.Text.Length > 0)
                    {
                        // As with the committee master's district, a non-empty candidate district
                        // must parse as an integer.
                        this.SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse(this.SqlCandidate.CandidateOfficeDistrict.Text);
                    }
                }
            }
            // The conduit fields are always blanked and MemoCode is always "X", so every row this
            // method fills is a memo entry with no conduit data.
            this.SqlScheduleA.ConduitName.Text = "";
            this.SqlScheduleA.ConduitStreet.Text = "";
            this.SqlScheduleA.ConduitStreet2.Text = "";
            this.SqlScheduleA.ConduitCity.Text = "";
            this.SqlScheduleA.ConduitState.Text = "";
            this.SqlScheduleA.ConduitZipCode.Text = "";
            this.SqlScheduleA.MemoCode.Text = "X";
            // The memo text is copied from the contribution and then trimmed in place on the
            // schedule row.
            this.SqlScheduleA.MemoText.Text = this.sqlcontribution_Partnership.MemoText.Text;
            this.SqlScheduleA.MemoText.Text = this.SqlScheduleA.MemoText.Text.Trim();
            // TransactionId takes the current TranID value, and the back-reference and SI/SL
            // fields are cleared.
            this.SqlScheduleA.TransactionId.Text = this.TranID;
            this.SqlScheduleA.BackReferenceTransactionId.Text = "";
            this.SqlScheduleA.BackReferenceScheduleName.Text = "";
            this.SqlScheduleA.ReferenceToSIorSLSystemCode.Text = "";
            // Contributor type ids 1, 5 and 6 get individual name fields, passed with 30, 20, 20,
            // 10 and 10. Ids 2, 3, 4, 7 and 8 get a single organization name built from FirstName
            // with 200.
            switch (this.sqlcontribution_Partnership.sqlvoter.ContributorTypeId.Data)
            {
                case 1:
                case 5:
                case 6:
                    this.SqlScheduleA.LastName.Text = BuildName_Partnership(30, this.sqlcontribution_Partnership.sqlvoter.LastName.Text, "Last Name");
                    this.SqlScheduleA.FirstName.Text = BuildName_Partnership(20, this.sqlcontribution_Partnership.sqlvoter.FirstName.Text, "First Name");
                    this.SqlScheduleA.MiddleName.Text = BuildName_Partnership(20, this.sqlcontribution_Partnership.sqlvoter.MiddleName.Text, "Middle Name");
                    this.SqlScheduleA.Title.Text = BuildName_Partnership(10, this.sqlcontribution_Partnership.sqlvoter.Title.Text, "Title");
                    this.SqlScheduleA.Suffix.Text = BuildName_Partnership(10, this.sqlcontribution_Partnership.sqlvoter.Suffix.Text, "Suffix");
                    break;
                case 2:
                case 3:
                case 4:
                case 7:
                case 8:
                    this.SqlScheduleA.OrganizationName.Text = BuildName_Partnership(200, this.sqlcontribution_Partnership.sqlvoter.FirstName.Text, "Organization Name");
                    break;
                // Any other contributor type, including zero, leaves the name fields unset and
                // only adds a warning that includes the contact id, first name and last name.
                default:
                    this.FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("GenerateContributions_Partnership", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecScheduleA_F3.CS", 966), this.formTypex, "Error: Contributor type (" + this.sqlcontribution_Partnership.sqlvoter.ContributorTypeId.Data.ToString() + ") not set\nPlease verify voter id. " + this.sqlcontribution_Partnership.sqlvoter.ContactId.Data.ToString() + " " + this.sqlcontribution_Partnership.sqlvoter.FirstName.Text + " " + this.sqlcontribution_Partnership.sqlvoter.LastName.Text, this.sqlcontribution_Partnership.sqlvoter);
                    break;
            }
        }
        #endregion
    }
}
