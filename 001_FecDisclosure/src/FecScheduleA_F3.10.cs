using ExtCore;
using TrlCore;

namespace FecDisclosure
{
    /// <summary>
    /// The unpaid reimbursement lines of schedule A for form 3.
    /// </summary>
    public partial class FecScheduleA_F3 : FecScheduleA_Base
    {
        // The contribution and transfer builders shared in FecScheduleA_Base read formType, zipcode
        // and PreAggregateAmount; form 3 keeps these values in formTypex, strZipCode and
        // AggregateAmount.
        protected override string formType { get => formTypex; set => formTypex = value; }
        protected override string zipcode { get => strZipCode; set => strZipCode = value; }
        protected override decimal PreAggregateAmount { get => AggregateAmount; set => AggregateAmount = value; }

        /// <summary>
        /// Fills the memo line of an expenditure its payee paid for the committee and that is still
        /// unpaid at the period end; Get_Expenditures sets TranID and the aggregate before this
        /// runs. The payee is reported as an individual contributor with memo code "X".
        /// </summary>
        public void GenerateExpenditures()
        {
            TrlCore_SqlTable_Voter sqlvoter = SqlExpenditure.sqlinvoice.sqlpayee.sqlvoter;

            SqlScheduleA.Include.Data = true;
            SqlScheduleA.FormType.Text = "SA11Ai";
            SqlScheduleA.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            SqlScheduleA.TransactionId.Text = TranID;
            SqlScheduleA.BackReferenceTransactionId.Text = "";
            SqlScheduleA.BackReferenceScheduleName.Text = "";
            SqlScheduleA.EntityType.Text = "IND";
            SqlScheduleA.LastName.Assign_Truncate(sqlvoter.LastName.Text);
            SqlScheduleA.FirstName.Assign_Truncate(sqlvoter.FirstName.Text);
            SqlScheduleA.MiddleName.Assign_Truncate(sqlvoter.MiddleName.Text);
            SqlScheduleA.Title.Assign_Truncate(sqlvoter.Title.Text);
            SqlScheduleA.Suffix.Assign_Truncate(sqlvoter.Suffix.Text);
            if (sqlvoter.AddressMainHomeId.Data == 0)
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Missing Address: " + sqlvoter.LastFirstMiddleName.Text, sqlvoter);
            }
            SqlScheduleA.Street.Assign_Truncate(sqlvoter.sqladdressHome.Street.Text);
            SqlScheduleA.Street2.Assign_Truncate(sqlvoter.sqladdressHome.Street2.Text);
            SqlScheduleA.City.Assign_Truncate(sqlvoter.sqladdressHome.City.Text);
            SqlScheduleA.State.Assign_Truncate(sqlvoter.sqladdressHome.State.Text);
            SqlScheduleA.ZipCode.Text = ExtCore_String.Substring(context, sqlvoter.sqladdressHome.ZipCode.Text, 0, 5);

            SqlScheduleA.ElectionCode.Text = SqlElection.GetElectionCode(SqlExpenditure.sqlinvoice.ElectionId.Data);
            SqlScheduleA.ElectionName.Assign_Truncate("");
            SqlScheduleA.ContributionDate.Data = int.Parse(SqlExpenditure.ExpenditureDate.Data.ToString("yyyyMMdd"));
            SqlScheduleA.Amount.Data = SqlExpenditure.Amount.Data;
            SqlScheduleA.AggregateAmount.Data = AggregateAmountForThisExpenditure;
            SqlScheduleA.TransactionDescription.Assign_Truncate("Unpaid reimbursement: " + SqlExpenditure.Description.Text.Trim());
            SqlScheduleA.Employer.Text = BuildName_Contributor(38, sqlvoter.Employer.Text, "Employer");
            SqlScheduleA.Occupation.Text = BuildName_Contributor(38, sqlvoter.Occupation.Text, "Occupation");
            SqlScheduleA.MemoCode.Text = "X";
            SqlScheduleA.MemoText.Assign_Truncate(SqlExpenditure.Memo_UNPAIDREIMBURSMENT.Text);
            SqlScheduleA.ReferenceToSIorSLSystemCode.Text = "";
        }
    }
}
