/*
 * Turns contribution, loan and loan-guarantee records into rows of a form-type "F65" table, then
 * renders those rows as delimited text lines. Generate runs two passes, contributions first and
 * then loans. Each pass walks a data table row by row and keeps only rows that pass some flag
 * checks, have an amount of at least 1000 and are dated on or after the disclosure period start.
 * For each kept row it picks an entity code and transaction ID, fills the name fields through a
 * BuildName method, and calls a detail method that appends one SqlForm65 row. Those instance
 * fields carry values from the loop to the detail method, so each detail call must follow the
 * BuildName call for the same row. GetFecText later reads every SqlForm65 row back and writes
 * twenty numbered columns per line.
 */
using System;
using Boolean = System.Boolean;
using Int64 = System.Int64;
using UInt64 = System.UInt64;
using Byte = System.Byte;
using SByte = System.SByte;
using Int32 = System.Int32;
using UInt32 = System.UInt32;
using System.Text;
using System.Data;
using TrlCore;
using ExtCore;

namespace FecDisclosure
{
    /// <summary>
    /// The data sources used here (SqlContribution, SqlLoan, SqlLoanGuarantee, SqlDisc, SqlForm65),
    /// FecReport and context are not declared in this class and come through FecForm. The private
    /// properties below act as scratch state for one source row at a time.
    /// </summary>
    public class FecForm65 : FecForm
    {
        /// <summary>
        /// Set by both loan passes, from the lender's zip code record or the guarantor's home
        /// address, and read only by the two loan detail methods. Contribution rows take their city
        /// straight from the voter's home address instead.
        /// </summary>
        private string strCity { get; set; }
        /// <summary>
        /// Written to the EntityType column. The contribution loop clears it for each row. In the
        /// loan loops, every branch that writes a row sets it first, and the default branches write
        /// no row.
        /// </summary>
        private string strEntityType { get; set; }
        private string strFormType { get; set; }
        private string strName { get; set; }
        /// <summary>
        /// The split name parts are filled by the BuildName methods and copied into the row by the
        /// detail methods. The loops clear them before each row because organization branches set
        /// only strNameOrganization, and a person name from an earlier row would otherwise carry
        /// over.
        /// </summary>
        private string strNameFirst { get; set; }
        private string strNameLast { get; set; }
        private string strNameMiddle { get; set; }
        private string strNameOrganization { get; set; }
        private string strNamePrefix { get; set; }
        private string strNameSuffix { get; set; }
        private string strState { get; set; }
        /// <summary>
        /// Built as a prefix plus the source record ID. For example, contribution 42 gives
        /// "F65-CN42", loan 42 gives "F65-LN42", and guarantee 42 gives "F65-LNG42". Contributor
        /// type 7 uses the "SA11B-CN" prefix instead.
        /// </summary>
        private string strTranID { get; set; }


        /// <summary>
        /// Calls GetLogonCommittee on the shared global object at construction. This happens before
        /// any Generate pass, whose detail methods read context.global.sqlcommitteeMaster.FECNumber
        /// for every row.
        /// </summary>
        public FecForm65(TrlCore_Context context, FecReport fecreport) : base(context, fecreport)
        {
            context.global.GetLogonCommittee();
        }

        /// <summary>
        /// Both passes append to the same SqlForm65 table, so this order sets the output order: all
        /// contribution lines come before all loan and guarantee lines in GetFecText.
        /// </summary>
        public override void Generate()
        {

            GenerateContributions();
            GenerateLoans();

        }


        /// <summary>
        /// Walks every loaded contribution row and writes an F65 row for each one that qualifies.
        /// Each kept row is routed by its voter's ContributorTypeId, and the switch chooses the
        /// schedule code and entity code before the detail row is built.
        /// </summary>
        public void GenerateContributions()
        {

            int intindex;

            strFormType = "";

            // The progress total is the row count, and GetProgress_Current is called once per row,
            // including rows that are skipped.
            FecReport.SetProgress_Current("Contribution Totals", SqlContribution.dtable.Rows.Count);
            for (intindex = 0; intindex < SqlContribution.dtable.Rows.Count; intindex++)
            {
                FecReport.GetProgress_Current();
                // Loads row intindex into SqlContribution's field objects. Every read that
                // follows, including those in BuildName_Contributions and
                // GenerateContributions_Detail, refers to this row.
                SqlContribution.GetData(intindex);
                // Rows with PaymentMethodId 10, or with any of the four redesignation and
                // reattribution flags set, are skipped silently: no row and no warning.
                if (SqlContribution.PaymentMethodId.Data != 10
               && !SqlContribution.Redesignated.Data
               && !SqlContribution.Redesignation.Data
               && !SqlContribution.Reattribution.Data
               && !SqlContribution.Reattributed.Data
    )
                {
                    // Clears the per-row scratch state before any branch runs, so a skipped or
                    // warned row leaves nothing behind for the next one.
                    strName = "";
                    strNameOrganization = "";
                    strNameLast = "";
                    strNameFirst = "";
                    strNameMiddle = "";
                    strNamePrefix = "";
                    strNameSuffix = "";
                    strEntityType = "";
                    strFormType = "";

                    // Verify the contribution amount

                    if (SqlContribution.Amount.Data >= 1000)
                    {
                        // Verify the contribution date is within the bounds for the election

                        if (SqlContribution.ContributionDate.Data.Date >= SqlDisc.PeriodStartDate.Data)
                        {

                            // Only rows with an amount of 1000 or more, whose date (time of day
                            // dropped through .Date) is on or after the period start, reach this
                            // switch. Each recognised type sets the entity code, builds the name
                            // and writes exactly one row. For example, type 2 gives entity "ORG",
                            // and the name goes into strNameOrganization.
                            switch (SqlContribution.sqlvoter.ContributorTypeId.Data)
                            {
                                //voter: individual, candidate: authorized 
                                case 1:
                                case 5:
                                    strFormType = "SA11Ai";
                                    strEntityType = "IND";

                                    strName = BuildName_Contributions();
                                    strTranID = "F65-CN" + SqlContribution.ContributionId.Data.ToString();
                                    GenerateContributions_Detail();

                                    break;
                                case 2:
                                    strFormType = "SA11Ai";
                                    strEntityType = "ORG";

                                    strName = BuildName_Contributions();
                                    strTranID = "F65-CN" + SqlContribution.ContributionId.Data.ToString();
                                    GenerateContributions_Detail();

                                    break;
                                //voter: candidate or leader, candidate: authorized
                                case 6:
                                    strFormType = "SA11D";
                                    strEntityType = "CAN";

                                    strName = BuildName_Contributions();
                                    strTranID = "F65-CN" + SqlContribution.ContributionId.Data.ToString();
                                    GenerateContributions_Detail();

                                    break;
                                //voter: political action committee, candidate: authorized
                                case 8:
                                    strFormType = "SA11C";
                                    strEntityType = "PAC";

                                    strName = BuildName_Contributions();
                                    strTranID = "F65-CN" + SqlContribution.ContributionId.Data.ToString();
                                    GenerateContributions_Detail();

                                    break;
                                //voter: committee controlled by candidate, candidate: authorized
                                case 20:
                                    strFormType = "SA11C";
                                    strEntityType = "COM";

                                    strName = BuildName_Contributions();
                                    strTranID = "F65-CN" + SqlContribution.ContributionId.Data.ToString();
                                    GenerateContributions_Detail();

                                    break;
                                case 4:
                                    strFormType = "SA11C";
                                    strEntityType = "CCM";

                                    strName = BuildName_Contributions();
                                    strTranID = "F65-CN" + SqlContribution.ContributionId.Data.ToString();
                                    GenerateContributions_Detail();
                                    break;
                                // The transaction ID is set before BuildName_Contributions here,
                                // unlike the other cases. The order does not matter, because
                                // BuildName does not read strTranID.
                                case 7:
                                    strFormType = "SA11B";
                                    strEntityType = "CCM";

                                    strTranID = "SA11B-CN" + SqlContribution.ContributionId.Data.ToString();
                                    strName = BuildName_Contributions();
                                    GenerateContributions_Detail();


                                    break;
                                // Type 3 and any unlisted type add a warning that names the
                                // contact ID, and write no F65 row for this contribution.
                                case 3:
                                default:
                                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("GenerateContributions", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecForm65.CS", 159),
                                           "",
                                        "Error: Contributor type ID not set" + "\n" +
                                        "Please verify voter id. " + SqlContribution.ContactId.Data.ToString());
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends one SqlForm65 row from the current SqlContribution row plus the shared scratch
        /// fields. SqlInitialize resets the row buffer, the fields are filled, and CreateDataRow
        /// adds the row to the table. Text goes through Assign_Truncate, while the loan detail
        /// methods assign .Text directly.
        /// </summary>
        public void GenerateContributions_Detail()
        {
            SqlForm65.SqlInitialize();
            SqlForm65.Include.Data = true;
            SqlForm65.FormType.Text = "F65";
            SqlForm65.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;



            SqlForm65.EntityType.Text = strEntityType;

            SqlForm65.OrganizationName.Assign_Truncate(strNameOrganization);
            SqlForm65.LastName.Assign_Truncate(strNameLast);
            SqlForm65.FirstName.Assign_Truncate(strNameFirst);
            SqlForm65.MiddleName.Assign_Truncate(strNameMiddle);
            SqlForm65.Prefix.Assign_Truncate(strNamePrefix);
            SqlForm65.Suffix.Assign_Truncate(strNameSuffix);

            SqlForm65.Street.Assign_Truncate(SqlContribution.sqlvoter.sqladdressHome.Street);
            SqlForm65.Street2.Assign_Truncate(SqlContribution.sqlvoter.sqladdressHome.Street2);
            SqlForm65.City.Assign_Truncate(SqlContribution.sqlvoter.sqladdressHome.City);
            SqlForm65.State.Assign_Truncate(SqlContribution.sqlvoter.sqladdressHome.State);
            // Only the first five characters of a longer zip are kept. For example, "12345-6789"
            // becomes "12345", while values of five characters or fewer are copied unchanged,
            // including an empty one.
            if (SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5)
                SqlForm65.ZipCode.Assign_Truncate(SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text.Substring(0, 5));
            else
                SqlForm65.ZipCode.Assign_Truncate(SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text);

            SqlForm65.Employer.Assign_Truncate(SqlContribution.sqlvoter.Employer);
            SqlForm65.Occupation.Assign_Truncate(SqlContribution.sqlvoter.Occupation);

            // Formats the date as yyyyMMdd digits and parses them as an integer, giving year×10000
            // + month×100 + day. The result always fits in an int.
            SqlForm65.ContributionDate.Data = int.Parse(SqlContribution.ContributionDate.Data.ToString("yyyyMMdd"));
            SqlForm65.Amount.Data = SqlContribution.Amount.Data;



            SqlForm65.TransactionID.Text = strTranID;

            SqlForm65.CreateDataRow();


        }

        /// <summary>
        /// Two passes share the scratch fields. First come direct loans that are not bank loans,
        /// routed by the lender's CreditorTypeCode. Then come guarantees on bank loans, routed by
        /// the guarantor's ContributorTypeId. Both use the 1000 amount floor and the period start
        /// date.
        /// </summary>
        public void GenerateLoans()
        {

            int intindex;

            FecReport.SetProgress_Current("Loan Totals", SqlLoan.dtable.Rows.Count);
            for (intindex = 0; intindex < SqlLoan.dtable.Rows.Count; intindex++)
            {
                FecReport.GetProgress_Current();
                SqlLoan.GetData(intindex);
                // Bank loans are left out here and show up only through their guarantees in the
                // second loop.
                if (!SqlLoan.BankLoan.Data)
                {
                    strName = "";
                    strNameOrganization = "";
                    strNameLast = "";
                    strNameFirst = "";
                    strNameMiddle = "";
                    strNamePrefix = "";
                    strNameSuffix = "";
                    strFormType = "";
                    // strEntityType is not cleared here. Each branch below that writes a row
                    // assigns it before the detail call.
                    if (SqlLoan.Amount.Data >= 1000)
                    {
                        if (SqlLoan.Date.Data >= SqlDisc.PeriodStartDate.Data)
                        {
                            {
                                // City and state come from the lender's zip code record, while
                                // street and zip in GenerateLoans_Detail_Loan come from the lender
                                // record itself.
                                strCity = SqlLoan.sqllender.sqlzipcode.City.Text;
                                strState = SqlLoan.sqllender.sqlzipcode.State.Text;

                                // The codes are compared as exact, case-sensitive strings. "ICV"
                                // and "UCV" share a branch, as do "OTH" and "EMP".
                                switch (SqlLoan.sqllender.CreditorTypeCode.Text)
                                {
                                    case "CAN":
                                        strFormType = "SA13a";
                                        strEntityType = "CAN";

                                        strName = BuildName_Loans();

                                        strTranID = "F65-LN" + SqlLoan.LoanId.Data.ToString();

                                        GenerateLoans_Detail_Loan();
                                        break;
                                    case "ICV":
                                    case "UCV":
                                        strFormType = "SA13b";
                                        strEntityType = "ORG";
                                        strName = BuildName_Loans();

                                        strTranID = "F65-LN" + SqlLoan.LoanId.Data.ToString();

                                        GenerateLoans_Detail_Loan();
                                        break;
                                    case "OTH":
                                    case "EMP":
                                        strFormType = "SA13b";
                                        strEntityType = "IND";

                                        strName = BuildName_Loans();

                                        strTranID = "F65-LN" + SqlLoan.LoanId.Data.ToString();

                                        GenerateLoans_Detail_Loan();
                                        break;
                                    // An unknown or empty code logs a warning with the lender ID
                                    // and writes no row. The transaction ID set here is not used
                                    // by any detail call for this loan.
                                    default:
                                        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("GenerateLoans", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecForm65.CS", 273),
                                                   "",
                                                "Error: Creditor Type Code not set" + "\n" +
                                                "Please verify lender id. " + SqlLoan.sqllender.LenderId.Data.ToString());

                                        strTranID = "F65-LN" + SqlLoan.LoanId.Data.ToString();
                                        break;
                                }
                            }
                        }
                    }

                }
            }

            // Guarantee Loans
            FecReport.SetProgress_Current("Guarantee Loan Totals", SqlLoanGuarantee.dtable.Rows.Count);
            // The counter restarts at zero for the guarantee table, and progress is reset to that
            // table's row count.
            for (intindex = 0; intindex < SqlLoanGuarantee.dtable.Rows.Count; intindex++)
            {
                FecReport.GetProgress_Current();
                SqlLoanGuarantee.GetData(intindex);
                // Only guarantees whose parent loan has BankLoan set are reported, which is the
                // reverse of the first loop's filter.
                if (SqlLoanGuarantee.sqlloan.BankLoan.Data)
                {
                    strName = "";
                    strNameOrganization = "";
                    strNameLast = "";
                    strNameFirst = "";
                    strNameMiddle = "";
                    strNamePrefix = "";
                    // Suffix starts as "Loan". BuildName_GuaranteesLoans clears it only in its
                    // CAN/OTH/EMP branch, so guarantees whose lender is ICV, UCV or unknown are
                    // written with "Loan" in the Suffix column.
                    strNameSuffix = "Loan";
                    strFormType = "";
                    // The amount tested is the guarantee's own amount, while the date tested on
                    // the next line is the parent loan's date.
                    if (SqlLoanGuarantee.Amount.Data >= 1000)
                    {
                        if (SqlLoanGuarantee.sqlloan.Date.Data >= SqlDisc.PeriodStartDate.Data)
                        {
                            {
                                // City and state come from the guarantor's home address, matching
                                // the street and zip that GenerateLoans_Detail_Guarantee reads.
                                strCity = SqlLoanGuarantee.sqlvoter.sqladdressHome.City.Text;
                                strState = SqlLoanGuarantee.sqlvoter.sqladdressHome.State.Text;

                                // The entity code follows the guarantor's contributor type. The
                                // name parts come from BuildName_GuaranteesLoans, which switches
                                // on the parent loan's lender CreditorTypeCode instead.
                                switch (SqlLoanGuarantee.sqlvoter.ContributorTypeId.Data)
                                {
                                    case 6:
                                        strFormType = "SA13a";
                                        strEntityType = "CAN";

                                        strName = BuildName_GuaranteesLoans();

                                        strTranID = "F65-LNG" + SqlLoanGuarantee.LoanGuaranteeId.Data.ToString();

                                        GenerateLoans_Detail_Guarantee();
                                        break;
                                    case 3:
                                        strFormType = "SA13b";
                                        strEntityType = "ORG";
                                        strName = BuildName_GuaranteesLoans();

                                        strTranID = "F65-LNG" + SqlLoanGuarantee.LoanGuaranteeId.Data.ToString();

                                        GenerateLoans_Detail_Guarantee();
                                        break;
                                    case 1:
                                    case 5:
                                    case 2:
                                        strFormType = "SA13b";
                                        strEntityType = "IND";
                                        strName = BuildName_GuaranteesLoans();

                                        strTranID = "F65-LNG" + SqlLoanGuarantee.LoanGuaranteeId.Data.ToString();

                                        GenerateLoans_Detail_Guarantee();
                                        break;
                                    case 8:
                                        strFormType = "SA13b";
                                        strEntityType = "PAC";
                                        strName = BuildName_GuaranteesLoans();

                                        strTranID = "F65-LNG" + SqlLoanGuarantee.LoanGuaranteeId.Data.ToString();

                                        GenerateLoans_Detail_Guarantee();
                                        break;
                                    case 4:
                                    case 7:
                                        strFormType = "SA13b";
                                        strEntityType = "COM";
                                        strName = BuildName_GuaranteesLoans();

                                        strTranID = "F65-LNG" + SqlLoanGuarantee.LoanGuaranteeId.Data.ToString();

                                        GenerateLoans_Detail_Guarantee();
                                        break;
                                    // Unlisted contributor types warn using the parent loan's
                                    // lender ID and write no row.
                                    default:
                                        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("GenerateLoans", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecForm65.CS", 355),
                                                   "",
                                                "Error: Creditor Type Code not set" + "\n" +
                                                "Please verify lender id. " + SqlLoanGuarantee.sqlloan.sqllender.LenderId.Data.ToString());
                                        strTranID = "F65-LNG" + SqlLoanGuarantee.LoanGuaranteeId.Data.ToString();

                                        break;
                                }
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Appends one SqlForm65 row for the current guarantee. Street, zip, employer and
        /// occupation come from the guarantor. City and state come from strCity/strState, the date
        /// from the parent loan and the amount from the guarantee itself.
        /// </summary>
        public void GenerateLoans_Detail_Guarantee()
        {
            SqlForm65.SqlInitialize();
            SqlForm65.Include.Data = true;
            SqlForm65.FormType.Text = "F65";
            SqlForm65.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;


            SqlForm65.EntityType.Text = strEntityType;

            SqlForm65.OrganizationName.Text = strNameOrganization;
            SqlForm65.LastName.Text = strNameLast;
            SqlForm65.FirstName.Text = strNameFirst;
            SqlForm65.MiddleName.Text = strNameMiddle;
            SqlForm65.Prefix.Text = strNamePrefix;
            SqlForm65.Suffix.Text = strNameSuffix;

            SqlForm65.Street.Text = SqlLoanGuarantee.sqlvoter.sqladdressHome.Street.Text;
            SqlForm65.Street2.Text = SqlLoanGuarantee.sqlvoter.sqladdressHome.Street2.Text;
            SqlForm65.City.Text = strCity;
            SqlForm65.State.Text = strState;
            // Applies the same five-character zip cut as the contribution detail, but to the
            // guarantor's home zip.
            if (SqlLoanGuarantee.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5)
                SqlForm65.ZipCode.Text = SqlLoanGuarantee.sqlvoter.sqladdressHome.ZipCode.Text.Substring(0, 5);
            else
                SqlForm65.ZipCode.Text = SqlLoanGuarantee.sqlvoter.sqladdressHome.ZipCode.Text;

            SqlForm65.Employer.Text = SqlLoanGuarantee.sqlvoter.Employer.Text;
            SqlForm65.Occupation.Text = SqlLoanGuarantee.sqlvoter.Occupation.Text;
            SqlForm65.ContributionDate.Data = int.Parse(SqlLoanGuarantee.sqlloan.Date.Data.ToString("yyyyMMdd"));
            SqlForm65.Amount.Data = SqlLoanGuarantee.Amount.Data;

            // ContributorFecID is filled only for CCM or PAC entities. Among the entity codes the
            // guarantee loop sets, only PAC (type 8) reaches this branch.
            if (strEntityType == "CCM" || strEntityType == "PAC")
            {
                SqlForm65.ContributorFecID.Text = SqlLoanGuarantee.sqlvoter.EntityFilerId.Text;
            }

            SqlForm65.TransactionID.Text = strTranID;

            SqlForm65.CreateDataRow();


        }

        /// <summary>
        /// Appends one SqlForm65 row for the current direct loan. It takes address, employer and
        /// occupation from the lender, city and state from the scratch fields, and date and amount
        /// from the loan.
        /// </summary>
        public void GenerateLoans_Detail_Loan()
        {
            SqlForm65.SqlInitialize();
            SqlForm65.Include.Data = true;
            SqlForm65.FormType.Text = "F65";
            SqlForm65.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;


            SqlForm65.EntityType.Text = strEntityType;

            SqlForm65.OrganizationName.Text = strNameOrganization;
            SqlForm65.LastName.Text = strNameLast;
            SqlForm65.FirstName.Text = strNameFirst;
            SqlForm65.MiddleName.Text = strNameMiddle;
            SqlForm65.Prefix.Text = strNamePrefix;
            SqlForm65.Suffix.Text = strNameSuffix;

            SqlForm65.Street.Text = SqlLoan.sqllender.Street.Text;
            SqlForm65.Street2.Text = SqlLoan.sqllender.Street2.Text;
            SqlForm65.City.Text = strCity;
            SqlForm65.State.Text = strState;
            // Cuts the lender's zip to its first five characters when it is longer, and copies it
            // otherwise.
            if (SqlLoan.sqllender.ZipCode.Text.Length > 5)
                SqlForm65.ZipCode.Text = SqlLoan.sqllender.ZipCode.Text.Substring(0, 5);
            else
                SqlForm65.ZipCode.Text = SqlLoan.sqllender.ZipCode.Text;

            SqlForm65.Employer.Text = SqlLoan.sqllender.Employer.Text;
            SqlForm65.Occupation.Text = SqlLoan.sqllender.Occupation.Text;
            SqlForm65.ContributionDate.Data = int.Parse(SqlLoan.Date.Data.ToString("yyyyMMdd"));
            SqlForm65.Amount.Data = SqlLoan.Amount.Data;

            if (strEntityType == "CCM" || strEntityType == "PAC")
            {
                SqlForm65.ContributorFecID.Text = SqlLoan.sqllender.EntityFilerId.Text;
            }

            SqlForm65.TransactionID.Text = strTranID;

            SqlForm65.CreateDataRow();


        }


        /// <summary>
        /// Returns a display name built with FecLine.Append_Name. It also fills the split name
        /// fields for the detail method as a side effect. Person types copy last, first, middle,
        /// title and suffix. Organization types store FirstName as the organization name; for
        /// example, a type 8 voter with FirstName "Acme" sets strNameOrganization to "Acme".
        /// </summary>
        public string BuildName_Contributions()
        {
            FecLine line = new FecLine(context);
            switch (SqlContribution.sqlvoter.ContributorTypeId.Data)
            {
                case 1:
                case 5:
                case 6:
                    line.Append_Name(SqlContribution.sqlvoter.LastName.Text, true);
                    line.Append_Name(SqlContribution.sqlvoter.FirstName.Text, true);
                    // Middle name is the only part appended with false as the second argument.
                    line.Append_Name(SqlContribution.sqlvoter.MiddleName.Text, false);
                    line.Append_Name(SqlContribution.sqlvoter.Title.Text, true);
                    line.Append_Name(SqlContribution.sqlvoter.Suffix.Text, true);
                    strNameLast = SqlContribution.sqlvoter.LastName.Text;
                    strNameFirst = SqlContribution.sqlvoter.FirstName.Text;
                    strNameMiddle = SqlContribution.sqlvoter.MiddleName.Text;
                    strNamePrefix = SqlContribution.sqlvoter.Title.Text;
                    strNameSuffix = SqlContribution.sqlvoter.Suffix.Text;
                    break;
                case 2:
                case 4:
                case 7:
                case 8:
                case 20:
                    line.Append_Name(SqlContribution.sqlvoter.FirstName.Text, true);
                    strNameOrganization = SqlContribution.sqlvoter.FirstName.Text;
                    break;
                // Type 3 and unlisted types only add a warning, so the split name fields keep the
                // values the caller cleared.
                default:
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("BuildName_Contributions", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecForm65.CS", 486),
                                                      "",
                               "Error: Contributor type ID not set" + "\n" +
                               "Please verify voter id. " + SqlContribution.sqlvoter.ContactId.Data.ToString());
                    break;

            }
            return line.ToString();
        }

        /// <summary>
        /// Works like BuildName_Loans, but reads the lender of the loan the current guarantee
        /// belongs to. CAN, OTH and EMP give last and first names and clear middle, prefix and
        /// suffix. ICV gives the company name. UCV uses the company name when it is non-empty and
        /// falls back to last and first names otherwise.
        /// </summary>
        public string BuildName_GuaranteesLoans()
        {
            FecLine line = new FecLine(context);
            switch (SqlLoanGuarantee.sqlloan.sqllender.CreditorTypeCode.Text)
            {
                case "CAN":
                case "OTH":
                case "EMP":
                    line.Append_Name(SqlLoanGuarantee.sqlloan.sqllender.LastName.Text, true);
                    line.Append_Name(SqlLoanGuarantee.sqlloan.sqllender.FirstName.Text, true);
                    strNameLast = SqlLoanGuarantee.sqlloan.sqllender.LastName.Text;
                    strNameFirst = SqlLoanGuarantee.sqlloan.sqllender.FirstName.Text;
                    strNameMiddle = "";
                    strNamePrefix = "";
                    strNameSuffix = "";
                    break;
                case "ICV":
                    line.Append_Name(SqlLoanGuarantee.sqlloan.sqllender.CompanyName.Text, true);
                    strNameOrganization = SqlLoanGuarantee.sqlloan.sqllender.CompanyName.Text;
                    break;
                case "UCV":
                    // An empty CompanyName (length 0) selects the personal-name fallback. A name
                    // made only of spaces still counts as non-empty and is used.
                    if (SqlLoanGuarantee.sqlloan.sqllender.CompanyName.Text.Length > 0)
                    {
                        line.Append_Name(SqlLoanGuarantee.sqlloan.sqllender.CompanyName.Text, true);
                        strNameOrganization = SqlLoanGuarantee.sqlloan.sqllender.CompanyName.Text;
                    }
                    else
                    {
                        line.Append_Name(SqlLoanGuarantee.sqlloan.sqllender.LastName.Text, true);
                        line.Append_Name(SqlLoanGuarantee.sqlloan.sqllender.FirstName.Text, true);
                        strNameLast = SqlLoanGuarantee.sqlloan.sqllender.LastName.Text;
                        strNameFirst = SqlLoanGuarantee.sqlloan.sqllender.FirstName.Text;
                    }
                    break;
                default:
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("BuildName_GuaranteesLoans", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecForm65.CS", 533),
                                                      "",
                               "Error: Creditor Type Code not set" + "\n" +
                               "Please verify lender id. " + SqlLoanGuarantee.sqlloan.sqllender.LenderId.Data.ToString());
                    break;
            }
            return line.ToString();
        }

        /// <summary>
        /// Fills the name fields from SqlLoan's current lender by creditor code and returns the
        /// display string. The UCV fallback does not clear middle, prefix or suffix, so it relies
        /// on GenerateLoans having cleared them for the row.
        /// </summary>
        public string BuildName_Loans()
        {
            FecLine line = new FecLine(context);
            switch (SqlLoan.sqllender.CreditorTypeCode.Text)
            {
                case "CAN":
                case "OTH":
                case "EMP":
                    line.Append_Name(SqlLoan.sqllender.LastName.Text, true);
                    line.Append_Name(SqlLoan.sqllender.FirstName.Text, true);
                    strNameLast = SqlLoan.sqllender.LastName.Text;
                    strNameFirst = SqlLoan.sqllender.FirstName.Text;
                    strNameMiddle = "";
                    strNamePrefix = "";
                    strNameSuffix = "";
                    break;
                case "ICV":
                    line.Append_Name(SqlLoan.sqllender.CompanyName.Text, true);
                    strNameOrganization = SqlLoan.sqllender.CompanyName.Text;
                    break;
                case "UCV":
                    if (SqlLoan.sqllender.CompanyName.Text.Length > 0)
                    {
                        line.Append_Name(SqlLoan.sqllender.CompanyName.Text, true);
                        strNameOrganization = SqlLoan.sqllender.CompanyName.Text;
                    }
                    else
                    {
                        line.Append_Name(SqlLoan.sqllender.LastName.Text, true);
                        line.Append_Name(SqlLoan.sqllender.FirstName.Text, true);
                        strNameLast = SqlLoan.sqllender.LastName.Text;
                        strNameFirst = SqlLoan.sqllender.FirstName.Text;
                    }
                    break;
                default:
                    // An unknown code warns with the lender ID. GenerateLoans's default branch
                    // never calls this method, so this path is reached only if the two switches
                    // disagree.
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("BuildName_Loans", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecForm65.CS", 580),
                                                      "",
                               "Error: Creditor Type Code not set" + "\n" +
                               "Please verify lender id. " + SqlLoan.sqllender.LenderId.Data.ToString());
                    break;
            }
            return line.ToString();
        }

        /// <summary>
        /// Renders every SqlForm65 row as one FecLine, with columns 1 to 20 in fixed order: form
        /// type, FEC number, transaction ID, entity, five name parts and org name, address,
        /// contributor FEC ID, date, amount, employer, occupation. It returns an empty string when
        /// the table has no rows.
        /// </summary>
        public override string GetFecText()
        {

            StringBuilder output = new StringBuilder();

            if (SqlForm65.dtable.Rows.Count > 0)
            {

                for (int intindex = 0; intindex < SqlForm65.dtable.Rows.Count; intindex++)
                {
                    SqlForm65.GetData(intindex);
                    FecLine line = new FecLine(context);
                    // The delimiter flag is set before any column is added, so every column on the
                    // line is joined in that mode.
                    line.flgNewFECDelimitor = true;
                    line.AppendColumn(1, SqlForm65.FormType.Text);
                    line.AppendColumn(2, SqlForm65.FecNumber.Text);
                    line.AppendColumn(3, SqlForm65.TransactionID.Text);
                    line.AppendColumn(4, SqlForm65.EntityType.Text);
                    line.AppendColumn(5, SqlForm65.OrganizationName.Text);
                    line.AppendColumn(6, SqlForm65.LastName.Text);
                    line.AppendColumn(7, SqlForm65.FirstName.Text);
                    line.AppendColumn(8, SqlForm65.MiddleName.Text);
                    line.AppendColumn(9, SqlForm65.Prefix.Text);
                    line.AppendColumn(10, SqlForm65.Suffix.Text);
                    line.AppendColumn(11, SqlForm65.Street.Text);
                    line.AppendColumn(12, SqlForm65.Street2.Text);
                    line.AppendColumn(13, SqlForm65.City.Text);
                    line.AppendColumn(14, SqlForm65.State.Text);
                    line.AppendColumn(15, SqlForm65.ZipCode.Text);
                    line.AppendColumn(16, SqlForm65.ContributorFecID.Text);
                    // Columns 17 and 18 pass numeric Data rather than Text: the yyyyMMdd integer
                    // built by the detail methods, and the amount.
                    line.AppendColumn(17, SqlForm65.ContributionDate.Data);
                    line.AppendColumn(18, SqlForm65.Amount.Data);
                    line.AppendColumn(19, SqlForm65.Employer.Text);
                    line.AppendColumn(20, SqlForm65.Occupation.Text);
                    // Closes the line after the last column. The finished text is then appended to
                    // the output, one line per row, in table order.
                    line.Append();
                    output.Append(line.ToString());
                }
            }

            return output.ToString();

        }
    }
}
