/*
 * Turns contribution, loan and loan-guarantee rows from FECData into Form 6.5 records and sets up
 * the grid and side panel that show them. Create_Report runs two passes: contributions first, then
 * loans and guarantees. Each pass drops rows under 1000 or dated before the period start, sorts
 * each remaining row by contributor or creditor type, and stores a form type, entity type, name
 * parts and transaction ID in private fields before calling ActionNew. The ActionNew_SqlTable
 * override reads those fields and copies them, with the current FECData row, into sqlform65.
 * PrepareTable and SpecifyAdditionalTables must have set sqlform65 and sqldisclosurereport before
 * any record is built.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Linq;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// Grid panel for Form 6.5. The str fields and flgLoan are scratch state for the row being
    /// processed: the Get_ loops and the BuildName_ methods write them, and the ActionNew_SqlTable
    /// copiers read them.
    /// </summary>
    public class TrlDesk_GridPanel_Fec_FM65 : TrlDesk_GridPanel
    {
        /// <summary>
        /// Set to true by the lender loop and false by the guarantee loop in Get_Loans.
        /// ActionNew_SqlTable reads it only for form types SA13a and SA13b, to choose between the
        /// lender copier and the guarantee copier.
        /// </summary>
        private bool flgLoan;
        /// <summary>
        /// Set from base.Layout_Ext_GridPanel in PreparePanel and used there to hold the added
        /// form-text panel.
        /// </summary>
        public ExtDesk_Layout layout;

        /// <summary>
        /// City and state are only set in Get_Loans, from the lender's zip-code record or the
        /// guarantor's home address. Only the two loan copiers read them; the contribution copier
        /// takes city and state straight from the voter address.
        /// </summary>
        private string strCity;
        private string strEntityType;
        /// <summary>
        /// One of SA11Ai, SA11B, SA11C, SA11D, SA13a or SA13b, or empty. ActionNew_SqlTable
        /// switches on this value, and an empty value makes it write nothing.
        /// </summary>
        private string strFormType;
        /// <summary>
        /// Display name built by Append_Name in a BuildName_ method. The copiers write it to
        /// NewUnused_oldF65_04, while the separate name parts go to their own columns.
        /// </summary>
        private string strName;
        private string strNameFirst;
        private string strNameLast;
        private string strNameMiddle;
        private string strNameOrganization;
        private string strNamePrefix;
        private string strNameSuffix;
        private string strState;
        /// <summary>
        /// Set in each classified case of the Get_ loops with a prefix plus the source row's ID:
        /// F65-CN for contributions, SA11B-CN for COTH contributions, F65-LN for loans and F65-LNG
        /// for guarantees. It is not cleared between rows.
        /// </summary>
        private string strTranID;

        /// <summary>
        /// Sets the base-panel flags: summary grid and include column on, New and Delete buttons
        /// off. It then calls GetLogonCommittee on the shared context; the copiers later read
        /// context.global.sqlcommitteeMaster for the filer's FEC number and candidate details.
        /// </summary>
        public TrlDesk_GridPanel_Fec_FM65(TrlCore_Context context)
            : base(context)
        {
            this.DeleteMessage = "No message should show up";
            this.ShowSummaryGrid = true;
            this.ShowIncludeColumn = true;
            this.ShowButtonNew = false;
            this.ShowButtonDelete = false;

            context.global.GetLogonCommittee();
        }

        /// <summary>
        /// Returns 0 and does nothing else. Records are not edited through this override.
        /// </summary>
        public override int ActionNew_Edit()
        {
            int flgReturn = 0;

            return flgReturn;
        }

        /// <summary>
        /// Left empty; all record values are filled in ActionNew_SqlTable.
        /// </summary>
        public override void ActionNew_Panel()
        {
        }

        /// <summary>
        /// Chooses the copier from strFormType. The four SA11 types go to the contribution copier.
        /// SA13a and SA13b go to the lender copier when flgLoan is true and to the guarantee copier
        /// when it is false. Any other value, including the empty string left when a loan's
        /// creditor code is not recognised, writes no fields.
        /// </summary>
        public override void ActionNew_SqlTable()
        {
            switch (strFormType)
            {
                case "SA11Ai":
                case "SA11B":
                case "SA11C":
                case "SA11D":
                    ActionNew_SqlTable_Contributions();
                    break;

                case "SA13a":
                case "SA13b":
                    if (this.flgLoan)
                    {
                        ActionNew_SqlTable_Loans_Lender();
                    }
                    else
                    {
                        ActionNew_SqlTable_Loans_Gaurantee();
                    }
                    break;
            }
        }

        /// <summary>
        /// Copies the current FECData.sqlcontribution row and its voter into sqlform65. It expects
        /// Get_Contributions to have positioned the row with GetData and set the entity type, name
        /// parts and transaction ID. Unlike the loan copiers, it passes most values through
        /// Assign_Truncate instead of setting Text directly.
        /// </summary>
        public void ActionNew_SqlTable_Contributions()
        {
            // Every new record starts included and is linked to the disclosure report by its
            // RecordID. sqldisclosurereport must have been supplied through
            // SpecifyAdditionalTables first.
            this.sqlform65.Include.Data = true;
            this.sqlform65.F65_RptId.Data = this.sqldisclosurereport.RecordID;

            this.sqlform65.FormType.Text = "F65";
            this.sqlform65.FecNumber.Text = this.context.global.sqlcommitteeMaster.FECNumber.Text;
            this.sqlform65.EntityType.Text = this.strEntityType;

            // The organisation and person name columns are all written. Only the ones the
            // BuildName_ method filled carry text; the rest hold the empty strings set by the
            // reset at the top of the loop.
            this.sqlform65.NewUnused_oldF65_04.Assign_Truncate(this.strName);
            this.sqlform65.OrganizationName.Assign_Truncate(this.strNameOrganization);
            this.sqlform65.LastName.Assign_Truncate(this.strNameLast);
            this.sqlform65.FirstName.Assign_Truncate(this.strNameFirst);
            this.sqlform65.MiddleName.Assign_Truncate(this.strNameMiddle);
            this.sqlform65.Prefix.Assign_Truncate(this.strNamePrefix);
            this.sqlform65.Suffix.Assign_Truncate(this.strNameSuffix);

            this.sqlform65.Street.Assign_Truncate(this.FECData.sqlcontribution.sqlvoter.sqladdressHome.Street);
            this.sqlform65.Street2.Assign_Truncate(this.FECData.sqlcontribution.sqlvoter.sqladdressHome.Street2);
            this.sqlform65.City.Assign_Truncate(this.FECData.sqlcontribution.sqlvoter.sqladdressHome.City);
            this.sqlform65.State.Assign_Truncate(this.FECData.sqlcontribution.sqlvoter.sqladdressHome.State);

            // Keeps only the first five characters of a longer zip. For example, a nine-character
            // "123456789" becomes "12345", while "1234" or an empty zip is kept as it is.
            string g_ZipCode;
            if (this.FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5)
            {
                g_ZipCode = this.FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text.Substring(0, 5);
            }
            else
            {
                g_ZipCode = this.FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text;
            }

            this.sqlform65.ZipCode.Assign_Truncate(g_ZipCode);
            this.sqlform65.Employer.Assign_Truncate(this.FECData.sqlcontribution.sqlvoter.Employer);
            this.sqlform65.Occupation.Assign_Truncate(this.FECData.sqlcontribution.sqlvoter.Occupation);

            // Formats the DateTime as eight digits, year then month then day, and parses the
            // result into an int. Comparing two such integers therefore gives the same order as
            // comparing the dates.
            this.sqlform65.ContributionDate.Data = int.Parse(this.FECData.sqlcontribution.ContributionDate.Data.ToString("yyyyMMdd"));
            this.sqlform65.Amount.Data = this.FECData.sqlcontribution.Amount.Data;

            // Only committee-like entity types, CCM and PAC, get the contributor's filer ID. For
            // other entity types the column is not written here.
            if (this.strEntityType == "CCM" || this.strEntityType == "PAC")
                this.sqlform65.ContributorFecID.Text = this.FECData.sqlcontribution.sqlvoter.EntityFilerId.Text;

            // For CCM rows the candidate columns are filled only when the voter has a CandidateXid
            // above 0. FindFECbyID supplies the value for the _15 column, and the name, office
            // code, state and district come from sqlcandidate afterwards.
            if (this.strEntityType == "CCM")
            {
                if (this.FECData.sqlcontribution.sqlvoter.CandidateXid.Data > 0)
                {
                    this.sqlform65.NewUnused_oldF65_15.Text = this.FECData.sqlcandidate.FindFECbyID(this.FECData.sqlcontribution.sqlvoter.CandidateXid.Data);
                    this.sqlform65.NewUnused_oldF65_16.Assign_Truncate(this.FECData.sqlcandidate.LastFirstMiddleName);
                    this.sqlform65.NewUnused_oldF65_17.Text = this.FECData.sqlcandidate.CandidateOfficeTypeCode.Text;
                    this.sqlform65.NewUnused_oldF65_18.Text = this.FECData.sqlcandidate.CandidateOfficeState.Text;
                    // The district is parsed only when its text is not empty. Text that is not
                    // numeric would make int.Parse throw a FormatException.
                    if (this.FECData.sqlcandidate.CandidateOfficeDistrict.Text.Length > 0) this.sqlform65.NewUnused_oldF65_19.Data = int.Parse(this.FECData.sqlcandidate.CandidateOfficeDistrict.Text);
                }
            }
            else if (this.strEntityType == "CAN")
            {
                this.sqlform65.NewUnused_oldF65_15.Text = this.context.global.sqlcommitteeMaster.CandidateFECNumber.Text;
                this.sqlform65.NewUnused_oldF65_16.Assign_Truncate(this.context.global.sqlcommitteeMaster.CandidateName);

                // Maps the office-sought enum to a single letter: President gives P,
                // Representative gives H and Senator gives S. Any other office leaves the column
                // empty.
                switch (this.context.global.sqlcommitteeMaster.OfficeSought.Data)
                {
                    case (int)TrlCore_Enum_Office.US_President:
                        this.sqlform65.NewUnused_oldF65_17.Text = "P";
                        break;

                    case (int)TrlCore_Enum_Office.US_Representative:
                        this.sqlform65.NewUnused_oldF65_17.Text = "H";
                        break;

                    case (int)TrlCore_Enum_Office.US_Senator:
                        this.sqlform65.NewUnused_oldF65_17.Text = "S";
                        break;

                    default:
                        this.sqlform65.NewUnused_oldF65_17.Text = "";
                        break;
                }

                this.sqlform65.NewUnused_oldF65_18.Text = this.context.global.sqlcommitteeMaster.JurisdictionState.Text;

                if (this.context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                    this.sqlform65.NewUnused_oldF65_19.Data = int.Parse(this.context.global.sqlcommitteeMaster.JurisdictionCD.Text);
            }

            this.sqlform65.TransactionID.Text = this.strTranID;
        }

        /// <summary>
        /// Copies a loan-guarantee row into sqlform65. Names and street come from the guarantor
        /// (sqlloanguarantee.sqlvoter), city and state from strCity and strState, and the date and
        /// amount from FECData.sqlloan. Fields are set through Text, without Assign_Truncate.
        /// </summary>
        public void ActionNew_SqlTable_Loans_Gaurantee()
        {
            this.sqlform65.Include.Data = true;
            this.sqlform65.F65_RptId.Data = this.sqldisclosurereport.RecordID;

            this.sqlform65.FormType.Text = "F65";
            this.sqlform65.FecNumber.Text = this.context.global.sqlcommitteeMaster.FECNumber.Text;
            this.sqlform65.EntityType.Text = this.strEntityType;

            this.sqlform65.NewUnused_oldF65_04.Text = this.strName;
            this.sqlform65.OrganizationName.Text = this.strNameOrganization;
            this.sqlform65.LastName.Text = this.strNameLast;
            this.sqlform65.FirstName.Text = this.strNameFirst;
            this.sqlform65.MiddleName.Text = this.strNameMiddle;
            this.sqlform65.Prefix.Text = this.strNamePrefix;
            this.sqlform65.Suffix.Text = this.strNameSuffix;

            this.sqlform65.Street.Text = this.FECData.sqlloanguarantee.sqlvoter.sqladdressHome.Street.Text;
            this.sqlform65.Street2.Text = this.FECData.sqlloanguarantee.sqlvoter.sqladdressHome.Street2.Text;
            this.sqlform65.City.Text = this.strCity;
            this.sqlform65.State.Text = this.strState;

            string g_ZipCode;
            if (this.FECData.sqlloanguarantee.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5)
            {
                g_ZipCode = this.FECData.sqlloanguarantee.sqlvoter.sqladdressHome.ZipCode.Text.Substring(0, 5);
            }
            else
            {
                g_ZipCode = this.FECData.sqlloanguarantee.sqlvoter.sqladdressHome.ZipCode.Text;
            }
            this.sqlform65.ZipCode.Text = g_ZipCode;

            this.sqlform65.Employer.Text = this.FECData.sqlloanguarantee.sqlvoter.Employer.Text;
            this.sqlform65.Occupation.Text = this.FECData.sqlloanguarantee.sqlvoter.Occupation.Text;

            // Date and amount are read from FECData.sqlloan, not from the guarantee row. The
            // guarantee loop filters on sqlloanguarantee.Amount and sqlloanguarantee.sqlloan.Date.
            this.sqlform65.ContributionDate.Data = int.Parse(this.FECData.sqlloan.Date.Data.ToString("yyyyMMdd"));
            this.sqlform65.Amount.Data = this.FECData.sqlloan.Amount.Data;

            if (this.strEntityType == "CCM" || this.strEntityType == "PAC")
                this.sqlform65.ContributorFecID.Text = this.FECData.sqlloanguarantee.sqlvoter.EntityFilerId.Text;

            // Only CAN rows get the candidate columns, taken from the committee master. There is
            // no CCM candidate lookup in this copier.
            if (this.strEntityType == "CAN")
            {
                this.sqlform65.NewUnused_oldF65_15.Text = this.context.global.sqlcommitteeMaster.CandidateFECNumber.Text;
                this.sqlform65.NewUnused_oldF65_16.Text = this.context.global.sqlcommitteeMaster.CandidateName.Text;

                switch (this.context.global.sqlcommitteeMaster.OfficeSought.Data)
                {
                    case (int)TrlCore_Enum_Office.US_President:
                        this.sqlform65.NewUnused_oldF65_17.Text = "P";
                        break;

                    case (int)TrlCore_Enum_Office.US_Representative:
                        this.sqlform65.NewUnused_oldF65_17.Text = "H";
                        break;

                    case (int)TrlCore_Enum_Office.US_Senator:
                        this.sqlform65.NewUnused_oldF65_17.Text = "S";
                        break;

                    default:
                        this.sqlform65.NewUnused_oldF65_17.Text = "";
                        break;
                }

                this.sqlform65.NewUnused_oldF65_18.Text = this.context.global.sqlcommitteeMaster.JurisdictionState.Text;

                if (this.context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                    this.sqlform65.NewUnused_oldF65_19.Data = int.Parse(this.context.global.sqlcommitteeMaster.JurisdictionCD.Text);
            }

            this.sqlform65.TransactionID.Text = this.strTranID;
        }

        /// <summary>
        /// Copies a lender row into sqlform65. The street, zip, employer, occupation and filer ID
        /// come from FECData.sqlloan.sqllender, city and state from the zip-code values Get_Loans
        /// stored, and the date and amount from the loan itself.
        /// </summary>
        public void ActionNew_SqlTable_Loans_Lender()
        {
            this.sqlform65.Include.Data = true;
            this.sqlform65.F65_RptId.Data = this.sqldisclosurereport.RecordID;

            this.sqlform65.FormType.Text = "F65";
            this.sqlform65.FecNumber.Text = this.context.global.sqlcommitteeMaster.FECNumber.Text;
            this.sqlform65.EntityType.Text = this.strEntityType;

            this.sqlform65.NewUnused_oldF65_04.Text = this.strName;
            this.sqlform65.OrganizationName.Text = this.strNameOrganization;
            this.sqlform65.LastName.Text = this.strNameLast;
            this.sqlform65.FirstName.Text = this.strNameFirst;
            this.sqlform65.MiddleName.Text = this.strNameMiddle;
            this.sqlform65.Prefix.Text = this.strNamePrefix;
            this.sqlform65.Suffix.Text = this.strNameSuffix;

            this.sqlform65.Street.Text = this.FECData.sqlloan.sqllender.Street.Text;
            this.sqlform65.Street2.Text = this.FECData.sqlloan.sqllender.Street2.Text;
            this.sqlform65.City.Text = this.strCity;
            this.sqlform65.State.Text = this.strState;

            string g_ZipCode;
            // Applies the same five-character zip cut as the other copiers, here to the lender's
            // zip code.
            if (this.FECData.sqlloan.sqllender.ZipCode.Text.Length > 5)
            {
                g_ZipCode = this.FECData.sqlloan.sqllender.ZipCode.Text.Substring(0, 5);
            }
            else
            {
                g_ZipCode = this.FECData.sqlloan.sqllender.ZipCode.Text;
            }
            this.sqlform65.ZipCode.Text = g_ZipCode;

            this.sqlform65.Employer.Text = this.FECData.sqlloan.sqllender.Employer.Text;
            this.sqlform65.Occupation.Text = this.FECData.sqlloan.sqllender.Occupation.Text;

            this.sqlform65.ContributionDate.Data = int.Parse(this.FECData.sqlloan.Date.Data.ToString("yyyyMMdd"));
            this.sqlform65.Amount.Data = this.FECData.sqlloan.Amount.Data;

            // Only CCM and PAC entity types get the lender's filer ID. In the lender loop,
            // strEntityType is only ever set to CAN, ORG or IND, or kept from an earlier row.
            if (this.strEntityType == "CCM" || this.strEntityType == "PAC")
                this.sqlform65.ContributorFecID.Text = this.FECData.sqlloan.sqllender.EntityFilerId.Text;

            if (this.strEntityType == "CAN")
            {
                this.sqlform65.NewUnused_oldF65_15.Text = this.context.global.sqlcommitteeMaster.CandidateFECNumber.Text;
                this.sqlform65.NewUnused_oldF65_16.Text = this.context.global.sqlcommitteeMaster.CandidateName.Text;

                switch (this.context.global.sqlcommitteeMaster.OfficeSought.Data)
                {
                    case (int)TrlCore_Enum_Office.US_President:
                        this.sqlform65.NewUnused_oldF65_17.Text = "P";
                        break;

                    case (int)TrlCore_Enum_Office.US_Representative:
                        this.sqlform65.NewUnused_oldF65_17.Text = "H";
                        break;

                    case (int)TrlCore_Enum_Office.US_Senator:
                        this.sqlform65.NewUnused_oldF65_17.Text = "S";
                        break;

                    default:
                        this.sqlform65.NewUnused_oldF65_17.Text = "";
                        break;
                }

                this.sqlform65.NewUnused_oldF65_18.Text = this.context.global.sqlcommitteeMaster.JurisdictionState.Text;

                if (this.context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                    this.sqlform65.NewUnused_oldF65_19.Data = int.Parse(this.context.global.sqlcommitteeMaster.JurisdictionCD.Text);
            }

            this.sqlform65.TransactionID.Text = this.strTranID;
        }

        /// <summary>
        /// Builds the display name for the current contribution's voter and also stores the name
        /// parts in the str fields. Individuals and candidates (CIND, VIND, CCND) are appended as
        /// last, first, middle, title and suffix. Organisation-like types take their name from the
        /// voter's FirstName field. An unknown type adds a warning citing the voter's ContactId and
        /// returns the line with nothing appended.
        /// </summary>
        public string BuildName_Contributions()
        {
            TrlDesk_Card_Disclosure_Line readline = new TrlDesk_Card_Disclosure_Line(this.context);

            switch (this.FECData.sqlcontribution.sqlvoter.ContributorTypeId.Data)
            {
                case (int)Custom_HDDE.FECContributorType.CIND:
                case (int)Custom_HDDE.FECContributorType.VIND:
                case (int)Custom_HDDE.FECContributorType.CCND:
                    // The second argument of Append_Name is false only for the middle name. Its
                    // effect is inside TrlDesk_Card_Disclosure_Line.
                    readline.Append_Name(this.FECData.sqlcontribution.sqlvoter.LastName.Text, true);
                    readline.Append_Name(this.FECData.sqlcontribution.sqlvoter.FirstName.Text, true);
                    readline.Append_Name(this.FECData.sqlcontribution.sqlvoter.MiddleName.Text, false);
                    readline.Append_Name(this.FECData.sqlcontribution.sqlvoter.Title.Text, true);
                    readline.Append_Name(this.FECData.sqlcontribution.sqlvoter.Suffix.Text, true);

                    this.strNameLast = this.FECData.sqlcontribution.sqlvoter.LastName.Text;
                    this.strNameFirst = this.FECData.sqlcontribution.sqlvoter.FirstName.Text;
                    this.strNameMiddle = this.FECData.sqlcontribution.sqlvoter.MiddleName.Text;
                    this.strNamePrefix = this.FECData.sqlcontribution.sqlvoter.Title.Text;
                    this.strNameSuffix = this.FECData.sqlcontribution.sqlvoter.Suffix.Text;
                    break;

                case (int)Custom_HDDE.FECContributorType.CORG:
                case (int)Custom_HDDE.FECContributorType.COTH:
                case (int)Custom_HDDE.FECContributorType.VENT:
                case (int)Custom_HDDE.FECContributorType.VORG:
                case (int)Custom_HDDE.FECContributorType.CCMT:
                    readline.Append_Name(this.FECData.sqlcontribution.sqlvoter.FirstName.Text, true);
                    // For organisation types, FirstName is stored as the organisation name, and
                    // the person name parts stay at the empty values set by the caller.
                    this.strNameOrganization = this.FECData.sqlcontribution.sqlvoter.FirstName.Text;

                    break;

                default:
                    this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Error: Contributor type ID not set" +
                        "\nPlease verify voter id. " + this.FECData.sqlcontribution.sqlvoter.ContactId.Data);
                    break;
            }

            return readline.ToString();
        }

        /// <summary>
        /// Builds the name for a guarantee row by switching on the creditor type code of the
        /// guarantee's loan lender. CAN, OTH and EMP give last plus first, ICV gives the company
        /// name, and UCV uses the company name when one exists, otherwise last plus first. Any
        /// other code adds a warning citing the LenderId.
        /// </summary>
        public string BuildName_GuaranteesLoans()
        {
            TrlDesk_Card_Disclosure_Line readline = new TrlDesk_Card_Disclosure_Line(this.context);

            switch (this.FECData.sqlloanguarantee.sqlloan.sqllender.CreditorTypeCode.Text)
            {
                case "CAN":
                case "OTH":
                case "EMP":

                    readline.Append_Name(this.FECData.sqlloanguarantee.sqlloan.sqllender.LastName.Text, true);
                    readline.Append_Name(this.FECData.sqlloanguarantee.sqlloan.sqllender.FirstName.Text, true);

                    // This branch clears middle, prefix and suffix. That wipes the "Loan" suffix
                    // the guarantee loop sets; the ICV and UCV branches leave it in place.
                    this.strNameLast = this.FECData.sqlloan.sqllender.LastName.Text;
                    this.strNameFirst = this.FECData.sqlloan.sqllender.FirstName.Text;
                    this.strNameMiddle = "";
                    this.strNamePrefix = "";
                    this.strNameSuffix = "";

                    break;

                case "ICV":
                    readline.Append_Name(this.FECData.sqlloanguarantee.sqlloan.sqllender.CompanyName.Text, true);
                    this.strNameOrganization = this.FECData.sqlloanguarantee.sqlloan.sqllender.CompanyName.Text;
                    break;

                case "UCV":
                    // A non-empty company name decides the UCV case. For example, an empty
                    // CompanyName falls through to the last-and-first person form.
                    if (this.FECData.sqlloanguarantee.sqlloan.sqllender.CompanyName.Text.Length > 0)
                    {
                        readline.Append_Name(this.FECData.sqlloanguarantee.sqlloan.sqllender.CompanyName.Text, true);
                        this.strNameOrganization = this.FECData.sqlloanguarantee.sqlloan.sqllender.CompanyName.Text;
                    }
                    else
                    {
                        readline.Append_Name(this.FECData.sqlloanguarantee.sqlloan.sqllender.LastName.Text, true);
                        readline.Append_Name(this.FECData.sqlloanguarantee.sqlloan.sqllender.FirstName.Text, true);

                        this.strNameLast = this.FECData.sqlloan.sqllender.LastName.Text;
                        this.strNameFirst = this.FECData.sqlloan.sqllender.FirstName.Text;
                    }

                    break;

                default:
                    this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Error: Creditor Type Code not set" +
                        "\nPlease verify lender id. " + this.FECData.sqlloanguarantee.sqlloan.sqllender.LenderId.Data);
                    break;
            }

            return readline.ToString();
        }

        /// <summary>
        /// Same classification as BuildName_GuaranteesLoans, applied to the lender of the current
        /// FECData.sqlloan row. Get_Loans calls it only after GetData has positioned that row.
        /// </summary>
        public string BuildName_Loans()
        {
            TrlDesk_Card_Disclosure_Line readline = new TrlDesk_Card_Disclosure_Line(this.context);

            switch (this.FECData.sqlloan.sqllender.CreditorTypeCode.Text)
            {
                case "CAN":
                case "OTH":
                case "EMP":

                    readline.Append_Name(this.FECData.sqlloan.sqllender.LastName.Text, true);
                    readline.Append_Name(this.FECData.sqlloan.sqllender.FirstName.Text, true);

                    this.strNameLast = this.FECData.sqlloan.sqllender.LastName.Text;
                    this.strNameFirst = this.FECData.sqlloan.sqllender.FirstName.Text;
                    this.strNameMiddle = "";
                    this.strNamePrefix = "";
                    this.strNameSuffix = "";

                    break;

                case "ICV":
                    readline.Append_Name(this.FECData.sqlloan.sqllender.CompanyName.Text, true);
                    this.strNameOrganization = this.FECData.sqlloan.sqllender.CompanyName.Text;

                    break;

                case "UCV":
                    if (this.FECData.sqlloan.sqllender.CompanyName.Text.Length > 0)
                    {
                        readline.Append_Name(this.FECData.sqlloan.sqllender.CompanyName.Text, true);
                        this.strNameOrganization = this.FECData.sqlloan.sqllender.CompanyName.Text;
                    }
                    else
                    {
                        readline.Append_Name(this.FECData.sqlloan.sqllender.LastName.Text, true);
                        readline.Append_Name(this.FECData.sqlloan.sqllender.FirstName.Text, true);

                        this.strNameLast = this.FECData.sqlloan.sqllender.LastName.Text;
                        this.strNameFirst = this.FECData.sqlloan.sqllender.FirstName.Text;
                    }

                    break;

                default:
                    this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Error: Creditor Type Code not set" +
                        "\nPlease verify lender id. " + this.FECData.sqlloan.sqllender.LenderId.Data);
                    break;
            }

            return readline.ToString();
        }

        /// <summary>
        /// Runs the contribution pass before the loan pass. Both reuse the same scratch fields, and
        /// each loop resets them for every row it keeps.
        /// </summary>
        public void Create_Report()
        {
            Get_Contributions();
            Get_Loans();
        }

        /// <summary>
        /// For each contribution row, advances the progress bar, loads the row with GetData, and
        /// applies the filters. It then classifies the row by contributor type and calls ActionNew
        /// once per classified row. Rows with an unknown type only add a warning and create no
        /// record.
        /// </summary>
        public void Get_Contributions()
        {
            this.strFormType = "";

            this.formDisclosure.SetProgress_Current("Contribution Totals", this.FECData.sqlcontribution.dtable.Rows.Count);
            for (int i = 0; i < this.FECData.sqlcontribution.dtable.Rows.Count; i++)
            {
                this.formDisclosure.GetProgress_Current();
                this.FECData.sqlcontribution.GetData(i);

                // Charge-code payments and any redesignated, redesignation, reattribution or
                // reattributed row are skipped before the scratch fields are reset.
                if (this.FECData.sqlcontribution.PaymentMethodId.Data == (int)Custom_HDDE.ACA_PAYMENT_METHOD.CHARGE_CODE)
                    continue;

                if (this.FECData.sqlcontribution.Redesignated.Data)
                    continue;
                if (this.FECData.sqlcontribution.Redesignation.Data)
                    continue;
                if (this.FECData.sqlcontribution.Reattribution.Data)
                    continue;
                if (this.FECData.sqlcontribution.Reattributed.Data)
                    continue;

                // Clears the scratch fields so that name parts from an earlier row cannot carry
                // into this one. This runs before the amount and date filters, so skipped rows
                // still leave the fields cleared.
                this.strName = "";
                this.strNameOrganization = "";
                this.strNameLast = "";
                this.strNameFirst = "";
                this.strNameMiddle = "";
                this.strNamePrefix = "";
                this.strNameSuffix = "";
                this.strEntityType = "";
                this.strFormType = "";

                // Amounts below 1000 are skipped, so 999.99 is dropped and exactly 1000 is kept.
                // The date filter compares only the date part of the contribution against
                // dtBeginPeriod.
                if (this.FECData.sqlcontribution.Amount.Data < 1000) continue;
                if (this.FECData.sqlcontribution.ContributionDate.Data.Date < this.FECData.dtBeginPeriod) continue;

                // Each contributor type fixes the form type and entity type. CIND and VIND become
                // SA11Ai/IND, CORG becomes SA11Ai/ORG, CCND becomes SA11D/CAN, CCMT becomes
                // SA11C/PAC, VENT becomes SA11C/COM, VORG becomes SA11C/CCM and COTH becomes
                // SA11B/CCM.
                switch (this.FECData.sqlcontribution.sqlvoter.ContributorTypeId.Data)
                {
                    case (int)Custom_HDDE.FECContributorType.CIND:
                    case (int)Custom_HDDE.FECContributorType.VIND:
                        this.strFormType = "SA11Ai";
                        this.strEntityType = "IND";
                        this.strName = this.BuildName_Contributions();
                        this.strTranID = "F65-CN" + this.FECData.sqlcontribution.ContributionId.Data;

                        ActionNew();
                        break;

                    case (int)Custom_HDDE.FECContributorType.CORG:
                        this.strFormType = "SA11Ai";
                        this.strEntityType = "ORG";
                        this.strName = this.BuildName_Contributions();
                        this.strTranID = "F65-CN" + this.FECData.sqlcontribution.ContributionId.Data;

                        ActionNew();
                        break;

                    case (int)Custom_HDDE.FECContributorType.CCND:
                        this.strFormType = "SA11D";
                        this.strEntityType = "CAN";
                        this.strName = this.BuildName_Contributions();
                        this.strTranID = "F65-CN" + this.FECData.sqlcontribution.ContributionId.Data;

                        ActionNew();
                        break;

                    case (int)Custom_HDDE.FECContributorType.CCMT:
                        this.strFormType = "SA11C";
                        this.strEntityType = "PAC";
                        this.strName = this.BuildName_Contributions();
                        this.strTranID = "F65-CN" + this.FECData.sqlcontribution.ContributionId.Data;

                        ActionNew();
                        break;

                    case (int)Custom_HDDE.FECContributorType.VENT:
                        this.strFormType = "SA11C";
                        this.strEntityType = "COM";
                        this.strName = this.BuildName_Contributions();
                        this.strTranID = "F65-CN" + this.FECData.sqlcontribution.ContributionId.Data;

                        ActionNew();
                        break;

                    case (int)Custom_HDDE.FECContributorType.VORG:
                        this.strFormType = "SA11C";
                        this.strEntityType = "CCM";
                        this.strName = this.BuildName_Contributions();
                        this.strTranID = "F65-CN" + this.FECData.sqlcontribution.ContributionId.Data;

                        ActionNew();
                        break;

                    case (int)Custom_HDDE.FECContributorType.COTH:
                        this.strFormType = "SA11B";
                        this.strEntityType = "CCM";
                        // COTH rows take the SA11B-CN prefix instead of F65-CN, and here the
                        // transaction ID is set before the name is built.
                        this.strTranID = "SA11B-CN" + this.FECData.sqlcontribution.ContributionId.Data;
                        this.strName = this.BuildName_Contributions();

                        ActionNew();
                        break;

                    default:
                        this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Error: Contributor type ID not set" +
                            "\nPlease verify voter id. " + this.FECData.sqlcontribution.ContactId.Data);
                        break;
                }
            }
        }

        /// <summary>
        /// Runs two loops. The first handles non-bank loans, reported by their lender, with flgLoan
        /// set to true. The second handles guarantees on bank loans, reported by their guarantor,
        /// with flgLoan set to false. Both loops skip rows under 1000 or dated before dtBeginPeriod
        /// and call ActionNew for every row that passes the filters.
        /// </summary>
        public void Get_Loans()
        {
            //Loans
            this.formDisclosure.SetProgress_Current("Loan Totals", this.FECData.sqlloan.dtable.Rows.Count);
            for (int i = 0; i < this.FECData.sqlloan.dtable.Rows.Count; i++)
            {
                this.formDisclosure.GetProgress_Current();
                this.FECData.sqlloan.GetData(i);

                // Bank loans are skipped here and reported only through their guarantees in the
                // second loop.
                if (this.FECData.sqlloan.BankLoan.Data)
                    continue;

                this.strName = "";
                this.strNameOrganization = "";
                this.strNameLast = "";
                this.strNameFirst = "";
                this.strNameMiddle = "";
                this.strNamePrefix = "";
                this.strNameSuffix = "";
                this.strFormType = "";

                if (this.FECData.sqlloan.Amount.Data < 1000) continue;
                if (this.FECData.sqlloan.Date.Data < this.FECData.dtBeginPeriod) continue;

                // City and state come from the lender's zip-code record, not from the lender's
                // street address.
                this.strCity = this.FECData.sqlloan.sqllender.sqlzipcode.City.Text;
                this.strState = this.FECData.sqlloan.sqllender.sqlzipcode.State.Text;

                // CAN maps to SA13a/CAN, ICV and UCV map to SA13b/ORG, and OTH and EMP map to
                // SA13b/IND. In the default case strFormType stays empty, so ActionNew still runs
                // but ActionNew_SqlTable writes nothing.
                switch (this.FECData.sqlloan.sqllender.CreditorTypeCode.Text)
                {
                    case "CAN":
                        this.strFormType = "SA13a";
                        this.strEntityType = "CAN";
                        this.strName = this.BuildName_Loans();
                        this.strTranID = "F65-LN" + this.FECData.sqlloan.LoanId.Data;
                        break;

                    case "ICV":
                    case "UCV":
                        this.strFormType = "SA13b";
                        this.strEntityType = "ORG";
                        this.strName = this.BuildName_Loans();
                        this.strTranID = "F65-LN" + this.FECData.sqlloan.LoanId.Data;
                        break;

                    case "OTH":
                    case "EMP":
                        this.strFormType = "SA13b";
                        this.strEntityType = "IND";
                        this.strName = this.BuildName_Loans();
                        this.strTranID = "F65-LN" + this.FECData.sqlloan.LoanId.Data;
                        break;

                    default:
                        this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Error: Creditor Type Code not set" +
                            "\nPlease verify lender id. " + this.FECData.sqlloan.sqllender.LenderId.Data);
                        this.strTranID = "F65-LN" + this.FECData.sqlloan.LoanId.Data;
                        break;
                }

                // Set just before ActionNew so that ActionNew_SqlTable picks the lender copier for
                // this row.
                this.flgLoan = true;
                ActionNew();
            }

            //Loan Guarantee
            this.formDisclosure.SetProgress_Current("Guarantee Loan Totals", this.FECData.sqlloanguarantee.dtable.Rows.Count);
            for (int i = 0; i < this.FECData.sqlloanguarantee.dtable.Rows.Count; i++)
            {
                this.formDisclosure.GetProgress_Current();
                this.FECData.sqlloanguarantee.GetData(i);

                // Keeps only guarantees whose loan is a bank loan, the reverse of the filter in
                // the first loop.
                if (!this.FECData.sqlloanguarantee.sqlloan.BankLoan.Data)
                    continue;

                this.strName = "";
                this.strNameOrganization = "";
                this.strNameLast = "";
                this.strNameFirst = "";
                this.strNameMiddle = "";
                this.strNamePrefix = "";
                // Suffix starts as "Loan" for guarantee rows. BuildName_GuaranteesLoans clears it
                // again in its CAN, OTH and EMP branch.
                this.strNameSuffix = "Loan";
                this.strFormType = "";

                // The amount filter uses the guarantee's own amount, and the date filter uses the
                // guaranteed loan's date.
                if (this.FECData.sqlloanguarantee.Amount.Data < 1000) continue;
                if (this.FECData.sqlloanguarantee.sqlloan.Date.Data < this.FECData.dtBeginPeriod) continue;

                this.strCity = this.FECData.sqlloanguarantee.sqlvoter.sqladdressHome.City.Text;
                this.strState = this.FECData.sqlloanguarantee.sqlvoter.sqladdressHome.State.Text;

                // Classified by the guarantor's contributor type. CCND maps to SA13a/CAN, CFAM to
                // SA13b/ORG, CIND, CORG and VIND to SA13b/IND, CCMT to SA13b/PAC, and VORG and
                // COTH to SA13b/COM.
                switch (this.FECData.sqlloanguarantee.sqlvoter.ContributorTypeId.Data)
                {
                    case (int)Custom_HDDE.FECContributorType.CCND:
                        this.strFormType = "SA13a";
                        this.strEntityType = "CAN";
                        this.strName = this.BuildName_GuaranteesLoans();
                        this.strTranID = "F65-LNG" + this.FECData.sqlloanguarantee.LoanGuaranteeId.Data;
                        break;

                    case (int)Custom_HDDE.FECContributorType.CFAM:
                        this.strFormType = "SA13b";
                        this.strEntityType = "ORG";
                        this.strName = this.BuildName_GuaranteesLoans();
                        this.strTranID = "F65-LNG" + this.FECData.sqlloanguarantee.LoanGuaranteeId.Data;
                        break;

                    case (int)Custom_HDDE.FECContributorType.CIND:
                    case (int)Custom_HDDE.FECContributorType.CORG:
                    case (int)Custom_HDDE.FECContributorType.VIND:
                        this.strFormType = "SA13b";
                        this.strEntityType = "IND";
                        this.strName = this.BuildName_GuaranteesLoans();
                        this.strTranID = "F65-LNG" + this.FECData.sqlloanguarantee.LoanGuaranteeId.Data;
                        break;

                    case (int)Custom_HDDE.FECContributorType.CCMT:
                        this.strFormType = "SA13b";
                        this.strEntityType = "PAC";
                        this.strName = this.BuildName_GuaranteesLoans();
                        this.strTranID = "F65-LNG" + this.FECData.sqlloanguarantee.LoanGuaranteeId.Data;
                        break;

                    case (int)Custom_HDDE.FECContributorType.VORG:
                    case (int)Custom_HDDE.FECContributorType.COTH:
                        this.strFormType = "SA13b";
                        this.strEntityType = "COM";
                        this.strName = this.BuildName_GuaranteesLoans();
                        this.strTranID = "F65-LNG" + this.FECData.sqlloanguarantee.LoanGuaranteeId.Data;
                        break;

                    default:
                        this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Error: Creditor Type Code not set" +
                            "\nPlease verify lender id. " + this.FECData.sqlloanguarantee.sqlloan.sqllender.LenderId.Data);
                        this.strTranID = "F65-LNG" + this.FECData.sqlloanguarantee.LoanGuaranteeId.Data;
                        break;
                }

                // Set to false so that ActionNew_SqlTable uses the guarantee copier for SA13a and
                // SA13b rows.
                this.flgLoan = false;
                ActionNew();
            }
        }

        /// <summary>
        /// Defines the grid columns in the order of the form's column numbers, which appear in the
        /// headers. Each column is bound to a field of sqlform65, so PrepareTable must have run
        /// first.
        /// </summary>
        public override void PrepareGrid()
        {
            this.Datagridunit.SetCaptionText("Form 6.5 - For Each Contributor");

            this.Datagridunit.CreateIncludeColumn();

            this.Datagridunit.CreateTextBoxColumn(this.sqlform65.F65_Identity, "ID", 30);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform65.F65_RptId, "Rpt ID", 30);

            this.Datagridunit.CreateTextBoxColumn(this.sqlform65.FormType, "Form Type [Col=1]", 50);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform65.FecNumber, "Fec Cmte Id [Col=2]", 70);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform65.TransactionID, "Tran ID [Col=3]", 90);

            // Freeze is called right after the include, ID, report and first three form columns
            // are created. Moving column creations across this call changes which columns come
            // before it.
            this.Datagridunit.Freeze();

            this.Datagridunit.CreateTextBoxColumn(this.sqlform65.EntityType, "Entity Type [Col=4]", 50);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform65.OrganizationName, "Org Name [Col=5]", 100);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform65.LastName, "Last Name [Col=6]", 80);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform65.FirstName, "First Name [Col=7]", 80);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform65.MiddleName, "Middle Name [Col=8]", 50);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform65.Prefix, "Prefix [Col=9]", 50);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform65.Suffix, "Sufix [Col=10]", 50);

            this.Datagridunit.CreateTextBoxColumn(this.sqlform65.Street, "Street 1 [Col=11]", 120);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform65.Street2, "Street 2 [Col=12]", 50);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform65.City, "City [Col=13]", 80);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform65.State, "State [Col=14]", 50);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform65.ZipCode, "Zip Code [Col=15]", 70);

            this.Datagridunit.CreateTextBoxColumn(this.sqlform65.ContributorFecID, "Fec Cmte ID Num [Col=16]", 50);

            this.Datagridunit.CreateTextBoxColumn(this.sqlform65.ContributionDate, "Date Received [Col=17]", 60);
            this.Datagridunit.CreateTextBoxColumn_Format2(this.sqlform65.Amount, "Amount Received [Col=18]", 80);

            // ActivateSummary_Total is called right after the Amount column, the only one created
            // with the Format2 variant.
            this.Datagridunit.ActivateSummary_Total();

            this.Datagridunit.CreateTextBoxColumn(this.sqlform65.Employer, "Employer [Col=19]", 80);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform65.Occupation, "Occupation [Col=20]", 80);

            // Fixes the grid width at 515, whatever the total of the column widths above.
            this.Datagridunit.Width = 515;
        }

        /// <summary>
        /// Takes the base layout and adds a form-text panel bound to the FormType and TransactionID
        /// fields of sqlform65, then sets the panel width to 250.
        /// </summary>
        public override void PreparePanel()
        {
            this.layout = base.Layout_Ext_GridPanel;

            TrlDesk_Panel_Fec_FormText_New newform =
                new TrlDesk_Panel_Fec_FormText_New(this.context,
                this.formDisclosure,
                this.sqlform65.FormType,
                this.sqlform65.TransactionID);
            this.layout.CtrlsCurrent.Add(newform);
            base.SetPanelWidth(250);
        }

        /// <summary>
        /// Casts the base table to the Form 6.5 table type. A table of any other type makes the
        /// cast throw, and every other member that touches sqlform65 depends on this having run.
        /// </summary>
        public override void PrepareTable()
        {
            this.sqlform65 = (TrlCore_SqlTable_FEC_Form65)base.sqltable;
        }

        /// <summary>
        /// Stores the disclosure report whose RecordID the copiers write into F65_RptId. It must be
        /// called before any record is created.
        /// </summary>
        public void SpecifyAdditionalTables(TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport)
        {
            this.sqldisclosurereport = sqlfecdisclosurereport;
        }

        /// <summary>
        /// Source data for the Get_ loops and copiers. Each table's current row is chosen with
        /// GetData(i) before it is read.
        /// </summary>
        public TrlDesk_Card_Disclosure_Data_FEC FECData;
        /// <summary>
        /// Receives progress updates and warnings, and is passed to the form-text panel in
        /// PreparePanel.
        /// </summary>
        public TrlDesk_Card_Disclosure_FEC formDisclosure;
        public TrlDesk_Compact_Disclosure_FEC formCompact;

        public TrlCore_SqlTable_FEC_Disclosure_Report sqldisclosurereport;
        public TrlCore_SqlTable_FEC_Form65 sqlform65;
    }
}
