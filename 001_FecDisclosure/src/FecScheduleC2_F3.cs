/*
 * Produces guarantor rows in SqlScheduleC2 for loans that have guarantors. Get_Loans first sets up
 * a voter query joined to home addresses. For each qualifying loan it then loads the guarantee
 * rows in id order, reads each guarantor's voter record, computes that guarantor's share and calls
 * GenerateDetail. GenerateDetail reads the current SqlLoan, SqlVoter_LoanGuarantors and
 * decAmountGuarantor. All three must therefore be loaded or computed for the same guarantor before
 * it runs.
 */
using System;
using TrlCore;
using ExtCore;

namespace FecDisclosure
{
    public class FecScheduleC2_F3 : FecScheduleC2_Base
    {
        /// <summary>
        /// Set by GetGuarantorAmount and read by GenerateDetail for the current guarantor.
        /// </summary>
        private decimal decAmountGuarantor { get; set; }
        private string strBackRefTranID { get; set; }
        private string strFormType { get; set; }
        private string zipcode { get; set; }

        /// <summary>
        /// Created once per Get_Loans call and then read again for each guarantor.
        /// </summary>
        public TrlCore_SqlTable_Voter SqlVoter_LoanGuarantors { get; set; }

        public FecScheduleC2_F3(TrlCore_Context context, FecForm3 fecform3)
            : base(context, fecform3)
        {
            context.global.GetLogonCommittee();
        }
        /// <summary>
        /// Same setup as the other constructor, but for a different parent form type.
        /// </summary>
        public FecScheduleC2_F3(TrlCore_Context context, FecForm3S_F3 fecform3s)
            : base(context, fecform3s)
        {
            context.global.GetLogonCommittee();
        }

        public override void Generate()
        {
            Get_Loans();
        }

        public void GenerateDetail()
        {
            SqlScheduleC2.SqlInitialize();
            SqlScheduleC2.Include.Data = true;
            SqlScheduleC2.FormType.Text = strFormType;
            SqlScheduleC2.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            // "SC10-LN" plus the loan id is kept only when some SqlScheduleC row has that
            // TransactionId. Otherwise the back reference is blank.
            strBackRefTranID = "SC10-LN" + SqlLoan.LoanId.Data.ToString();
            if (!FindBackRefTranID(strBackRefTranID))
            {
                strBackRefTranID = "";
            }
            SqlScheduleC2.BackReferenceTransactionId.Text = strBackRefTranID;
            // Every guarantor is reported as an individual.
            SqlScheduleC2.GuarantorEntity.Text = "IND";
            SqlScheduleC2.GuarantorLastName.Text = SqlVoter_LoanGuarantors.LastName.Text;
            SqlScheduleC2.GuarantorFirstName.Text = SqlVoter_LoanGuarantors.FirstName.Text;
            SqlScheduleC2.GuarantorMiddleName.Text = SqlVoter_LoanGuarantors.MiddleName.Text;
            SqlScheduleC2.GuarantorPrefix.Text = SqlVoter_LoanGuarantors.Title.Text;
            SqlScheduleC2.GuarantorSuffix.Text = SqlVoter_LoanGuarantors.Suffix.Text;
            SqlScheduleC2.GuarantorStreet1.Text = SqlVoter_LoanGuarantors.sqladdressHome.Street.Text;
            SqlScheduleC2.GuarantorStreet2.Text = SqlVoter_LoanGuarantors.sqladdressHome.Street2.Text;
            SqlScheduleC2.GuarantorCity.Assign_Truncate(SqlVoter_LoanGuarantors.sqladdressHome.City.Text);
            SqlScheduleC2.GuarantorState.Text = SqlVoter_LoanGuarantors.sqladdressHome.State.Text;
            // Only the first five characters are kept, so "12345-6789" becomes "12345". Shorter
            // values pass through unchanged.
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
        /// Scans all SqlScheduleC rows for an exact TransactionId match. Returns true if any row
        /// matches, and false for an empty table.
        /// </summary>
        public bool FindBackRefTranID(string str)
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

        public void Get_Loans()
        {
            SqlVoter_LoanGuarantors = new TrlCore_SqlTable_Voter(context);
            // The home address is joined with an outer join, and the column selections below set
            // what each per-guarantor read returns.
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
                for (int k = 0; k < SqlLoan.dtable.Rows.Count; k++)
                {
                    FecReport.GetProgress_Current();
                    SqlLoan.GetData(k);
                    // A loan qualifies when it is dated on or after the period start and flagged
                    // as having guarantors.
                    if ((SqlLoan.Date.Data >= SqlDisc.PeriodStartDate.Data) && (SqlLoan.Guarantors.Data))
                    {
                        strFormType = "SC2/10";
                        // Reloads the guarantee rows for this loan only, ordered by guarantee id.
                        SqlLoanGuarantee.Where_RowsForLoan(SqlLoan.LoanId.Data);
                        SqlLoanGuarantee.SetOrder(SqlLoanGuarantee.LoanGuaranteeId);
                        SqlLoanGuarantee.SqlLoad();
                        for (int j = 0; j < SqlLoanGuarantee.dtable.Rows.Count; j++)
                        {
                            SqlLoanGuarantee.GetData(j);
                            // Loads the guarantor's voter row, which GenerateDetail then reads.
                            SqlVoter_LoanGuarantors.SqlRead(null, SqlLoanGuarantee.VoterId.Data);
                            GetGuarantorAmount();
                            GenerateDetail();
                        }
                    }
                }
            }            
        }

        public void GetGuarantorAmount()
        {
            // LoanPercentage is treated as a whole-number percent. Example: a balance of 10000
            // with 25 gives 10000 * (0.01 * 25) = 2500.
            decAmountGuarantor = SqlLoan.BalanceAtPeriodEnd.Data * ((decimal.Parse(".01")) * (SqlLoanGuarantee.LoanPercentage.Data));
        }
    }
}
