/*
 * Produces guarantor detail rows for loans. For each loan dated on or after the disclosure period
 * start with its guarantor flag set, it loads the loan's guarantee rows in id order, reads each
 * guarantor's voter record with home address, computes the guaranteed share of the period-end
 * balance, and writes one SC2/10 row into SqlScheduleC2. Generate runs Get_Loans, which sets the
 * private fields and the current rows of SqlLoan, SqlLoanGuarantee and SqlVoter_LoanGuarantors.
 * GetGuarantorAmount and GenerateDetail read that state, so they only give meaningful output when
 * called from inside that loop.
 */
using System;
using System.Data;
using TrlCore;
using ExtCore;

namespace FecDisclosure
{
    public class FecScheduleC2_F3X : FecScheduleC2_Base
    {

        /// <summary>
        /// Guaranteed amount for the current guarantor, set by GetGuarantorAmount just before each
        /// GenerateDetail call.
        /// </summary>
        private decimal decAmountGuarantor {get; set;}
        private string strBackRefTranID {get; set;}
        /// <summary>
        /// Form type written to each detail row; Get_Loans sets it to SC2/10 before entering the
        /// guarantee loop.
        /// </summary>
        private string strformType {get; set;}
        private string zipcode { get; set; }

        /// <summary>
        /// Get_Loans replaces this with a fresh instance on every run, and SqlRead reloads it once
        /// per guarantor.
        /// </summary>
        public TrlCore_SqlTable_Voter SqlVoter_LoanGuarantors { get; set; }

        public FecScheduleC2_F3X(TrlCore_Context context, FecForm3X fecform3x) : base(context, fecform3x)
        {

        }

        public override void Generate()
        {
            Get_Loans();
        }

        public void GenerateDetail()
        {
            SqlScheduleC2.SqlInitialize();
            SqlScheduleC2.Include.Data = true;
            SqlScheduleC2.FormType.Text = strformType;
            SqlScheduleC2.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;

            // The back reference uses the same "SC10-LN" plus loan id pattern as Schedule C
            // transaction ids and is kept only if such a row already exists in SqlScheduleC.
            // Schedule C rows therefore have to be generated first, or every guarantor row gets an
            // empty back reference.
            strBackRefTranID = "SC10-LN" + SqlLoan.LoanId.Data;
            if (!FindBackRefTranID(strBackRefTranID))
            {
                strBackRefTranID = "";
            }
            SqlScheduleC2.BackReferenceTransactionId.Text = strBackRefTranID;

            SqlScheduleC2.GuarantorLastName.Text = SqlVoter_LoanGuarantors.LastName.Text;
            SqlScheduleC2.GuarantorFirstName.Text = SqlVoter_LoanGuarantors.FirstName.Text;
            SqlScheduleC2.GuarantorMiddleName.Text = SqlVoter_LoanGuarantors.MiddleName.Text;
            SqlScheduleC2.GuarantorPrefix.Text = SqlVoter_LoanGuarantors.Title.Text;
            SqlScheduleC2.GuarantorSuffix.Text = SqlVoter_LoanGuarantors.Suffix.Text;
            SqlScheduleC2.GuarantorStreet1.Text = SqlVoter_LoanGuarantors.sqladdressHome.Street.Text;
            SqlScheduleC2.GuarantorStreet2.Text = SqlVoter_LoanGuarantors.sqladdressHome.Street2.Text;
            SqlScheduleC2.GuarantorCity.Assign_Truncate(SqlVoter_LoanGuarantors.sqladdressHome.City.Text);
            SqlScheduleC2.GuarantorState.Text = SqlVoter_LoanGuarantors.sqladdressHome.State.Text;

            // Longer zip codes keep only their first five characters, so "123456789" becomes
            // "12345"; zips of five characters or fewer, empty ones included, pass through
            // unchanged.
            if (SqlVoter_LoanGuarantors.sqladdressHome.ZipCode.Text.Length > 5)
            {
                zipcode = SqlVoter_LoanGuarantors.sqladdressHome.ZipCode.Text.Substring(0, 5);
            }
            else
            {
                zipcode = SqlVoter_LoanGuarantors.sqladdressHome.ZipCode.Text;
            }

            SqlScheduleC2.GuarantorZipCode.Text = zipcode;
            SqlScheduleC2.GuarantorEmployer.Text = SqlVoter_LoanGuarantors.Employer.Text;
            SqlScheduleC2.GuarantorOccupation.Text = SqlVoter_LoanGuarantors.Occupation.Text;
            SqlScheduleC2.GuaranteedAmount.Data = decAmountGuarantor;
            SqlScheduleC2.CreateDataRow();
        }

      
        /// <summary>
        /// Joins the guarantor's last, first, middle, prefix and suffix through FecLine.Append_Name
        /// in that order; the middle name is the only part passed false.
        /// </summary>
        public string BuildName()
        {
            FecLine s = new FecLine(context);
            s.Append_Name(SqlVoter_LoanGuarantors.LastName.Text, true);
            s.Append_Name(SqlVoter_LoanGuarantors.FirstName.Text, true);
            s.Append_Name(SqlVoter_LoanGuarantors.MiddleName.Text, false);
            s.Append_Name(SqlVoter_LoanGuarantors.Title.Text, true);
            s.Append_Name(SqlVoter_LoanGuarantors.Suffix.Text, true);
            return s.ToString();
        }

        /// <summary>
        /// Scans every Schedule C row comparing TransactionId exactly, without stopping at the
        /// first match, and returns false when the table has no rows.
        /// </summary>
        public bool FindBackRefTranID(string str)
        {
            bool retflg = false;
            for (int i = 0; i < SqlScheduleC.dtable.Rows.Count; i++)
            {
                SqlScheduleC.GetData(i);
                if (SqlScheduleC.TransactionId.Text == str)
                {
                    retflg = true;
                }
            }
            return retflg;
        }

        public void Get_Loans()
        {


            // Selects exactly the name, employer, occupation and home address columns that
            // GenerateDetail later copies into the C2 row.
            SqlVoter_LoanGuarantors = new TrlCore_SqlTable_Voter(context);
            SqlVoter_LoanGuarantors.JoinOuter_HomeAddress();
            SqlVoter_LoanGuarantors.SelectColumn(SqlVoter_LoanGuarantors.LastName);
            SqlVoter_LoanGuarantors.SelectColumn(SqlVoter_LoanGuarantors.FirstName);
            SqlVoter_LoanGuarantors.SelectColumn(SqlVoter_LoanGuarantors.MiddleName);
            SqlVoter_LoanGuarantors.SelectColumn(SqlVoter_LoanGuarantors.Title);
            SqlVoter_LoanGuarantors.SelectColumn(SqlVoter_LoanGuarantors.Suffix);
            SqlVoter_LoanGuarantors.SelectColumn(SqlVoter_LoanGuarantors.Employer);
            SqlVoter_LoanGuarantors.SelectColumn(SqlVoter_LoanGuarantors.Occupation);

            SqlVoter_LoanGuarantors.SelectColumn(SqlVoter_LoanGuarantors.sqladdressHome.Street);
            SqlVoter_LoanGuarantors.SelectColumn(SqlVoter_LoanGuarantors.sqladdressHome.Street2);
            SqlVoter_LoanGuarantors.SelectColumn(SqlVoter_LoanGuarantors.sqladdressHome.City);
            SqlVoter_LoanGuarantors.SelectColumn(SqlVoter_LoanGuarantors.sqladdressHome.State);
            SqlVoter_LoanGuarantors.SelectColumn(SqlVoter_LoanGuarantors.sqladdressHome.ZipCode);

            if (SqlLoan.dtable.Rows.Count > 0)
            {
                FecReport.SetProgress_Current("Loan Guarantors", SqlLoan.dtable.Rows.Count);
                for (int i = 0; i < SqlLoan.dtable.Rows.Count; i++)
                {
                    FecReport.GetProgress_Current();
                    SqlLoan.GetData(i);
                    // if transaction date >= disclosure_period_start
                    if (SqlLoan.Date.Data >= SqlDisc.PeriodStartDate.Data)
                    {
                        // Loans dated before the period start are skipped entirely; of the rest,
                        // only those flagged as having guarantors load guarantee rows.
                        if (SqlLoan.Guarantors.Data)
                        {
                            strformType = "SC2/10";
                            SqlLoanGuarantee.Where_RowsForLoan(SqlLoan.LoanId.Data);
                            SqlLoanGuarantee.SetOrder(SqlLoanGuarantee.LoanGuaranteeId);
                            SqlLoanGuarantee.SqlLoad();

                            for (int g = 0; g < SqlLoanGuarantee.dtable.Rows.Count; g++)
                            {
                                SqlLoanGuarantee.GetData(g);
                                // Each guarantee row holds a voter id, and reading it positions
                                // SqlVoter_LoanGuarantors on that guarantor so GenerateDetail
                                // copies the right person.
                                SqlVoter_LoanGuarantors.SqlRead(null, SqlLoanGuarantee.VoterId.Data);
                                GetGuarantorAmount();
                                GenerateDetail();
                            }
                        }
                    }
                }
            }
        }

        public void GetGuarantorAmount()
        {
            // LoanPercentage is a whole-number percentage scaled by 0.01: a period-end balance of
            // 5000 with a percentage of 40 gives 5000 × 0.40 = 2000.
            decAmountGuarantor = SqlLoan.BalanceAtPeriodEnd.Data * (decimal.Parse(".01") * SqlLoanGuarantee.LoanPercentage.Data);
        }

    }
}
