/*
 * Builds loan-agreement rows in SqlScheduleC1 from the loaded loan records. Generate runs
 * PrepareTable and then Get_Loans. Get_Loans walks every loan and keeps non-memo loans dated
 * inside the disclosure period. For each kept loan it sets the lender's name, city and state and
 * the form type in instance fields, then calls GenerateDetail. GenerateDetail combines those
 * fields with the current SqlLoan row, the matching Schedule C transaction id, the collateral bank
 * account and the treasurer's name, and appends one row. Because the fields are shared between the
 * two methods, GenerateDetail must run only after Get_Loans has set them for the same loan.
 */
using System;
using TrlCore;
using ExtCore;

namespace FecDisclosure
{

    public class FecScheduleC1_F3X : FecScheduleC1_Base
    {
        private string BackRefTranID { get; set; }
        private string EntityType { get; set; }
        /// <summary>
        /// formType, strCity, strState and strName are set by Get_Loans for the current loan and
        /// read by GenerateDetail.
        /// </summary>
        private string formType { get; set; }
        private string strCity { get; set; }
        private string strName { get; set; }
        private string strState { get; set; }
        /// <summary>
        /// Holds the lender ZIP first and later the bank-account ZIP. Each use assigns it before
        /// reading it.
        /// </summary>
        private string zipcode { get; set; }                
        public TrlCore_SqlTable_Voter sqlvoter { get; set; }

        public FecScheduleC1_F3X(TrlCore_Context context, FecForm3X fecform3x)
            : base(context, fecform3x)
        {
            // Runs before any generation; the methods below read committee values from
            // context.global.sqlcommitteeMaster.
            context.global.GetLogonCommittee();
        }

        public override void Generate()
        {
            // PrepareTable is called before Get_Loans adds any row through GenerateDetail.
            PrepareTable();
            Get_Loans();
        }

        public void GenerateDetail()
        {
            // Called before any field is set; nothing is added to the table until CreateDataRow at
            // the end.
            SqlScheduleC1.SqlInitialize();
            SqlScheduleC1.Include.Data = true;
            SqlScheduleC1.FormType.Text = formType;
            SqlScheduleC1.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            // A missing FEC number only records a warning, and the row is still produced.
            if (SqlScheduleC1.FecNumber.Text == "")
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Required Filer Committee Id Number.", context.global.sqlcommitteeMaster);
            }
            // Example: LoanId 42 gives "SC10-LN42". If some SqlScheduleC row has that
            // TransactionId, this row's TransactionId is "SC10-LN42-001". If none does, the back
            // reference is blanked and TransactionId becomes just "-001".
            BackRefTranID = "SC10-LN" + SqlLoan.LoanId.Data.ToString();
            if (!FindBackReferenceID(BackRefTranID))
            {
                BackRefTranID = "";
            }
            SqlScheduleC1.TransactionId.Text = BackRefTranID + "-001";
            SqlScheduleC1.BackReferenceTransactionId.Text = BackRefTranID;
            // Name, city and state come from the values Get_Loans chose; the street lines are read
            // straight from the lender record.
            SqlScheduleC1.LenderOrganizationName.Assign_Truncate(strName);
            SqlScheduleC1.LenderStreet1.Text = SqlLoan.sqllender.Street.Text;
            SqlScheduleC1.LenderStreet2.Text = SqlLoan.sqllender.Street2.Text;
            SqlScheduleC1.LenderCity.Assign_Truncate(strCity);
            SqlScheduleC1.LenderState.Text = strState;
            // Only the first five characters are kept, so "12345-6789" becomes "12345". Shorter or
            // empty values pass through unchanged.
            if (SqlLoan.sqllender.ZipCode.Text.Length > 5)
            {
                zipcode = SqlLoan.sqllender.ZipCode.Text.Substring(0, 5);
            }
            else
            {
                zipcode = SqlLoan.sqllender.ZipCode.Text;
            }
            SqlScheduleC1.LenderZipCode.Text = zipcode;
            SqlScheduleC1.LoanAmount.Data = SqlLoan.Amount.Data;
            // The rate is copied as the default ToString text of the stored value.
            SqlScheduleC1.LoanInterestRatePercent.Text = SqlLoan.InterestRate.Data.ToString();
            if (SqlLoan.Date.Data.ToString("yyyyMMdd") != "")
            {
                // Dates are formatted as eight digits in year-month-day order and then parsed into
                // an integer field. The due date below keeps the same digits as text instead.
                SqlScheduleC1.LoanIncurredDate.Data = int.Parse(SqlLoan.Date.Data.ToString("yyyyMMdd"));
            }
            if (SqlLoan.DateDue.Data.ToString("yyyyMMdd") != "")
            {
                SqlScheduleC1.LoanDueDate.Text = SqlLoan.DateDue.Data.ToString("yyyyMMdd");
            }
            if (SqlLoan.Restructured.Data)
            {
                SqlScheduleC1.LoanRestructured.Text = "Y";
            }
            else
            {
                SqlScheduleC1.LoanRestructured.Text = "N";
            }
            if (SqlLoan.Date.Data.ToString("yyyyMMdd") != "")
            {
                // The original-loan date reuses the loan date, so it always equals
                // LoanIncurredDate.
                SqlScheduleC1.DateOfOriginalLoan.Data = int.Parse(SqlLoan.Date.Data.ToString("yyyyMMdd"));
            }
            // The credit for this draw is always written as zero.
            SqlScheduleC1.CreditAmountThisDraw.Data = decimal.Parse("0.00");
            SqlScheduleC1.TotalBalance.Data = SqlLoan.Balance.Data;
            if (SqlLoan.Guarantors.Data)
            {
                SqlScheduleC1.OthersLiable.Text = "Y";
            }
            else
            {
                SqlScheduleC1.OthersLiable.Text = "N";
            }
            // Description, value and the perfected-interest flag are set only when traditional
            // collateral exists; otherwise only CollateralProvided is set, to "N".
            if (SqlLoan.LoanCollateralTraditional.Data)
            {
                SqlScheduleC1.CollateralProvided.Text = "Y";
                SqlScheduleC1.CollateralDescription.Text = SqlLoan.LoanCollateralTraditionalDescr.Text;
                SqlScheduleC1.CollateralValue.Data = SqlLoan.LoanCollateralTraditionalValue.Data;
                if (SqlLoan.LoanCollateralPerfectedInterest.Data)
                {
                    SqlScheduleC1.PerfectedInterest.Text = "Y";
                }
                else
                {
                    SqlScheduleC1.PerfectedInterest.Text = "N";
                }
            }
            else
            {
                SqlScheduleC1.CollateralProvided.Text = "N";
            }
            if (SqlLoan.LoanCollateralFutureReceipts.Data)
            {
                SqlScheduleC1.FutureIncome.Text = "Y";
                SqlScheduleC1.FutureIncomeDescription.Text = SqlLoan.LoanCollateralFutureReceiptsDescr.Text;
                SqlScheduleC1.EstimatedValue.Data = SqlLoan.LoanCollateralFutureReceiptsValue.Data;
                // The reads below use SqlAccount's current row and rely on the GetData call inside
                // FindBankAccount having loaded the matching account. If no account matches, the
                // throw stops this loan before CreateDataRow and propagates out of Get_Loans.
                if (FindBankAccount(SqlLoan.LoanCollateralAccountId.Data) == 0)
                {
                    throw new ExtCore_Exception("Resource Mismatch");
                }
                if (SqlAccount.StartingBalanceDate.Data.ToString("yyyyMMdd") != "")
                {
                    SqlScheduleC1.DateAccountEstablished.Data = int.Parse(SqlAccount.StartingBalanceDate.Data.ToString("yyyyMMdd"));
                }
                SqlScheduleC1.AccountName.Assign_Truncate(SqlAccount.BankName.Text);
                SqlScheduleC1.AccountStreet1.Text = SqlAccount.AccountStreet.Text;
                // Same five-character ZIP rule as for the lender.
                if (SqlAccount.AccountZipCode.Text.Length > 5)
                {
                    zipcode = SqlAccount.AccountZipCode.Text.Substring(0, 5);
                }
                else
                {
                    zipcode = SqlAccount.AccountZipCode.Text;
                }
                // The account's city and state come from its ZIP lookup record, not from stored
                // address text.
                SqlScheduleC1.AccountCity.Assign_Truncate(SqlAccount.sqlzipcode_Account.City.Text);
                SqlScheduleC1.AccountState.Text = SqlAccount.sqlzipcode_Account.State.Text;
                SqlScheduleC1.AccountZipCode.Text = zipcode;
                // The authorization date is written only when the committee's OfficeSought equals
                // 10526.
                if (context.global.sqlcommitteeMaster.OfficeSought.Data == 10526)
                {
                    if (SqlAccount.PresidentialAuthDate.Data.ToString("yyyyMMdd") != "")
                    {
                        SqlScheduleC1.AccountAuthorizationDate.Data = int.Parse(SqlAccount.PresidentialAuthDate.Data.ToString("yyyyMMdd"));
                    }
                }
            }
            else
            {
                SqlScheduleC1.FutureIncome.Text = "N";
            }
            SqlScheduleC1.BasisOfLoanDescription.Text = SqlLoan.Description.Text;
            // A new voter table reads only the five name columns for the committee's treasurer
            // contact id.
            TrlCore_SqlTable_Voter SqlTreasurer = new TrlCore_SqlTable_Voter(context);
            SqlTreasurer.SelectColumn(SqlTreasurer.FirstName);
            SqlTreasurer.SelectColumn(SqlTreasurer.LastName);
            SqlTreasurer.SelectColumn(SqlTreasurer.MiddleName);
            SqlTreasurer.SelectColumn(SqlTreasurer.Title);
            SqlTreasurer.SelectColumn(SqlTreasurer.Suffix);
            SqlTreasurer.strWhere = SqlTreasurer.ContactId.SqlColName + "=" + context.global.sqlcommitteeMaster.TreasurerContactId.Data.ToString();
            SqlTreasurer.Conditional = true;
            // A result of 0 is handled as a successful read. Any other result falls back to
            // splitting the committee's free-text TreasurerName.
            if (SqlTreasurer.SqlRead() == 0)
            {
                SqlScheduleC1.TreasurerLastName.Text = SqlTreasurer.LastName.Text;
                if (SqlScheduleC1.TreasurerLastName.Text == "")
                {
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Required Treasurer Last Name.", SqlTreasurer);
                }
                SqlScheduleC1.TreasurerFirstName.Text = SqlTreasurer.FirstName.Text;
                if (SqlScheduleC1.TreasurerFirstName.Text == "")
                {
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Required Treasurer First Name.", SqlTreasurer);
                }
                SqlScheduleC1.TreasurerMiddleName.Text = SqlTreasurer.MiddleName.Text;
                SqlScheduleC1.TreasurerPrefix.Text = SqlTreasurer.Title.Text;
                SqlScheduleC1.TreasurerSuffix.Text = SqlTreasurer.Suffix.Text;
                // The treasurer is also recorded as the authorized signer, under the fixed title
                // "Treasurer".
                SqlScheduleC1.AuthorizedLastName.Assign_Truncate(SqlTreasurer.LastName.Text);
                SqlScheduleC1.AuthorizedFirstName.Assign_Truncate(SqlTreasurer.FirstName.Text);
                SqlScheduleC1.AuthorizedMiddleName.Assign_Truncate(SqlTreasurer.MiddleName.Text);
                SqlScheduleC1.AuthorizedPrefix.Assign_Truncate(SqlTreasurer.Title.Text);
                SqlScheduleC1.AuthorizedSuffix.Assign_Truncate(SqlTreasurer.Suffix.Text);
                SqlScheduleC1.AuthorizedTitle.Text = "Treasurer";
            }
            else
            {
                string strPrefix = "";
                string strFirstName = "";
                string strMiddleName = "";
                string strLastName = "";
                string strSuffix = "";
                // The five ref strings start empty and receive the parsed parts. Any part that
                // comes back empty stays empty in the row and, for first and last name, triggers a
                // warning.
                ExtCore_Util.ExtractNameParts(context, context.global.sqlcommitteeMaster.TreasurerName.Text, ref strPrefix, ref strFirstName, ref strMiddleName, ref strLastName, ref strSuffix);
                SqlScheduleC1.TreasurerLastName.Assign_Truncate(strLastName);
                if (SqlScheduleC1.TreasurerLastName.Text == "")
                {
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Required Treasure Last Name.", context.global.sqlcommitteeMaster);
                }
                SqlScheduleC1.TreasurerFirstName.Assign_Truncate(strFirstName);
                if (SqlScheduleC1.TreasurerFirstName.Text == "")
                {
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Required Treasure First Name.", context.global.sqlcommitteeMaster);
                }
                SqlScheduleC1.TreasurerMiddleName.Assign_Truncate(strMiddleName);
                SqlScheduleC1.TreasurerPrefix.Assign_Truncate(strPrefix);
                SqlScheduleC1.TreasurerSuffix.Assign_Truncate(strSuffix);

                SqlScheduleC1.AuthorizedLastName.Assign_Truncate(strLastName);
                SqlScheduleC1.AuthorizedFirstName.Assign_Truncate(strFirstName);
                SqlScheduleC1.AuthorizedMiddleName.Assign_Truncate(strMiddleName);
                SqlScheduleC1.AuthorizedPrefix.Assign_Truncate(strPrefix);
                SqlScheduleC1.AuthorizedSuffix.Assign_Truncate(strSuffix);
                SqlScheduleC1.AuthorizedTitle.Text = "Treasurer";
            }
            // Both signature dates reuse the loan date.
            if (SqlLoan.Date.Data.ToString("yyyyMMdd") != "")
            {
                SqlScheduleC1.DateSignedByTreasurer.Data = int.Parse(SqlLoan.Date.Data.ToString("yyyyMMdd"));
            }
            if (SqlLoan.Date.Data.ToString("yyyyMMdd") != "")
            {
                SqlScheduleC1.DateSignedByAuthorized.Data = int.Parse(SqlLoan.Date.Data.ToString("yyyyMMdd"));
            }
            // Appends the filled buffer as one new row for this loan.
            SqlScheduleC1.CreateDataRow();
        }

        /// <summary>
        /// Scans every SqlScheduleC row without stopping at a match. Returns true if any
        /// TransactionId equals str exactly, and false for an empty table.
        /// </summary>
        public bool FindBackReferenceID(string str)
        {
            bool flgRtn = false;
            for (int k = 0; k < SqlScheduleC.dtable.Rows.Count; k++)
            {
                SqlScheduleC.GetData(k);
                if (SqlScheduleC.TransactionId.Text == str)
                {
                    flgRtn = true;
                }
            }
            return flgRtn;
        }

        /// <summary>
        /// Searches SqlAccount row by row, calling GetData on each, and returns as soon as the ids
        /// match, so SqlAccount stays on the matched row. Because 0 is also the not-found result,
        /// an account id of 0 cannot be told apart from a miss.
        /// </summary>
        public int FindBankAccount(int intId)
        {
            for (int k = 0; k < SqlAccount.dtable.Rows.Count; k++)
            {
                SqlAccount.GetData(k);
                if (intId == SqlAccount.AccountId.Data)
                {
                    return (SqlAccount.AccountId.Data);
                }
            }
            return (0);
        }

        public void Get_Loans()
        {
            // With no loans, nothing happens, not even a progress update.
            if (SqlLoan.dtable.Rows.Count > 0)
            {
                // The progress total is the full loan count, and it advances for every loan,
                // including skipped ones.
                FecReport.SetProgress_Current("New Loans", SqlLoan.dtable.Rows.Count);
                for (int k = 0; k < SqlLoan.dtable.Rows.Count; k++)
                {
                    FecReport.GetProgress_Current();
                    SqlLoan.GetData(k);                    
                    // Memo loans are skipped. Other loans count only when dated between the period
                    // start and end, both inclusive.
                    if (!SqlLoan.FECMemoFlag.Data)
                    {
                        if ((SqlLoan.Date.Data >= SqlDisc.PeriodStartDate.Data) && SqlLoan.Date.Data <= SqlDisc.PeriodEndDate.Data)
                        {
                            formType = "SC1/10";
                            strCity = SqlLoan.sqllender.sqlzipcode.City.Text;
                            strState = SqlLoan.sqllender.sqlzipcode.State.Text;
                            // The creditor type code chooses which lender fields form the reported
                            // name.
                            switch (SqlLoan.sqllender.CreditorTypeCode.Text)
                            {
                                case "CAN":
                                    EntityType = "CAN";
                                    strName = SqlLoan.sqllender.FirstName.Text + " " + SqlLoan.sqllender.LastName.Text;
                                    break;
                                case "ICV":
                                case "UCV":
                                    EntityType = "ORG";
                                    strName = SqlLoan.sqllender.CompanyName.Text;
                                    // The company name is preferred, and an empty one falls back
                                    // to first and last name.
                                    if (strName.Length < 1)
                                    {
                                        strName = SqlLoan.sqllender.FirstName.Text + " " + SqlLoan.sqllender.LastName.Text;
                                    }
                                    break;
                                case "OTH":
                                case "EMP":
                                    EntityType = "IND";
                                    strName = SqlLoan.sqllender.FirstName.Text + " " + SqlLoan.sqllender.LastName.Text;
                                    // Trim is needed because the joined name is at least one space
                                    // even when both parts are empty. In that case the company
                                    // name is used.
                                    if (strName.Trim().Length < 1)
                                    {
                                        strName = SqlLoan.sqllender.CompanyName.Text;
                                    }
                                    break;
                                default:
                                    // An unknown or empty code only records a warning, and
                                    // GenerateDetail still runs for this loan.
                                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Error: Creditor Type Code not set\nPlease verify lender id. " + SqlLoan.sqllender.LenderId.Data.ToString());
                                    break;
                            }
                            GenerateDetail();
                        }
                    }
                }
            }
        }
    }
}
