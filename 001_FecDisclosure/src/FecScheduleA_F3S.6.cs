using System;
using System.Data;
using System.Linq;
using ExtCore;
using TrlCore;

namespace FecDisclosure
{
    /// <summary>
    /// Database specific Schedule A procedures
    /// </summary>
    public partial class FecScheduleA_F3S : FecScheduleA_Base
    {
        /// <summary>
        /// Build Name from sqlcontribution_Partnership
        /// Used to get the names for the Partnershops
        /// </summary>
        /// <param name="intlength">Length of the column</param>
        /// <param name="str">txtbox.text</param>
        /// <param name="strColumnName">Name of column</param>
        /// <returns></returns>
        public string BuildName_Partnership(int intLength, string str, string strColumnName)
        {
            // Check if item > length
            if (str.Length > intLength)
            {
                // Keeps intLength - 1 characters. For example, intLength 38 with a 45-character
                // name keeps 37. intLength must be at least 1, or Substring throws.
                str = str.Substring(0, intLength - 1);
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(),formType,
                    strColumnName + " for " +
                    sqlcontribution_Partnership.sqlvoter.FirstName.Text + " " +
                    sqlcontribution_Partnership.sqlvoter.LastName.Text + " is too long.",
                    sqlcontribution_Partnership.sqlvoter);
            }
            // An empty name triggers a warning only when the voter's first or last name is also
            // empty.
            if (str.Length == 0)
            {
                if ( sqlcontribution_Partnership.sqlvoter.FirstName.Text.Length == 0
                || sqlcontribution_Partnership.sqlvoter.LastName.Text.Length == 0)
                {
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(),formType,
                        strColumnName + " for voter " +
                        sqlcontribution_Partnership.sqlvoter.FirstName.Text + " " +
                        sqlcontribution_Partnership.sqlvoter.LastName.Text + " is too short.",
                        sqlcontribution_Partnership.sqlvoter);
                }
            }
            return str;
        }
        public string BuildName_Transferer()
        {
            FecLine str= new FecLine(context);
            // A committee name takes precedence. Otherwise the name is built from last name, then
            // first name, in that order.
            if (SqlTransferIn.sqltransferer.CommitteeName.Text != "")
            {
                str.Append_Name(SqlTransferIn.sqltransferer.CommitteeName.Text,true);
            }
            else
            {
                str.Append_Name(SqlTransferIn.sqltransferer.LastName.Text,true);
                str.Append_Name(SqlTransferIn.sqltransferer.FirstName.Text,true);
            }
            return str.ToString();
        }
        /// <summary>
        /// Build Name from sqlpayer
        /// Used to get the names for the Payer
        /// </summary>
        /// <param name="intlength">Length of the column</param>
        /// <param name="str">txtbox.text</param>
        /// <param name="strColumnName">Name of column</param>
        /// <returns></returns>
        public string BuildReceiptsName(int intLength, string str, string strColumnName)
        {
            // Check if item > length
            if (str.Length > intLength)
            {    
                // Keeps intLength - 1 characters, so intLength 30 keeps 29. intLength must be at
                // least 1, or Substring throws.
                str = str.Substring(0, intLength-1);
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(),formType,
                    strColumnName + " for " +
                    SqlReceipt.sqlpayer.CompanyName.Text + " " +
                    SqlReceipt.sqlpayer.FirstName.Text + " " +
                    SqlReceipt.sqlpayer.LastName.Text +
                    " Id=" + SqlReceipt.sqlpayer.PayerId.Data.ToString() +
                    " is too long.",SqlReceipt.sqlpayer);
            }
            // An empty value warns if any one of company, first or last name is empty, so a person
            // with no company name still warns.
            if (str.Length == 0)
            {
                if (SqlReceipt.sqlpayer.CompanyName.Text.Length == 0
                    || SqlReceipt.sqlpayer.FirstName.Text.Length == 0
                    || SqlReceipt.sqlpayer.LastName.Text.Length == 0)
                {
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(),formType,
                        strColumnName + " for payer " +
                        SqlReceipt.sqlpayer.CompanyName.Text + " " +
                        SqlReceipt.sqlpayer.FirstName.Text + " " +
                        SqlReceipt.sqlpayer.LastName.Text +
                        " Id=" + SqlReceipt.sqlpayer.PayerId.Data.ToString() +
                        " is too short.",SqlReceipt.sqlpayer);
                }
            }
            return str;
        }

        /// <summary>
        /// Build Name from sqlpayee
        /// Used to get the names for the Payee
        /// </summary>
        /// <param name="intlength">Length of the column</param>
        /// <param name="str">txtbox.text</param>
        /// <param name="strColumnName">Name of column</param>
        /// <returns></returns>
        public string BuildRefundName(int intLength, string str, string strColumnName)
        {
            // Check if item > length
            if (str.Length > intLength)
            {
                // Keeps intLength - 1 characters, so intLength 30 keeps 29. intLength must be at
                // least 1, or Substring throws.
                str = str.Substring(0, intLength-1);                                
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(),formType,
                    strColumnName +  " for " +
                    SqlExpenditureRefund.sqlinvoice.sqlpayee.CompanyName.Text + " " +
                    SqlExpenditureRefund.sqlinvoice.sqlpayee.FirstName.Text + " " +
                    SqlExpenditureRefund.sqlinvoice.sqlpayee.LastName.Text+
                    " Id=" + SqlExpenditureRefund.sqlinvoice.sqlpayee.PayeeId.Data.ToString() +
                    " is too long.",SqlExpenditureRefund.sqlinvoice.sqlpayee);
            }
            // An empty value warns if any one of the payee's company, first or last name is empty.
            if (str.Length == 0)
            {
                if (SqlExpenditureRefund.sqlinvoice.sqlpayee.CompanyName.Text.Length == 0
                || SqlExpenditureRefund.sqlinvoice.sqlpayee.FirstName.Text.Length == 0
                || SqlExpenditureRefund.sqlinvoice.sqlpayee.LastName.Text.Length == 0)
                {
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(),formType,
                        strColumnName +  " for payee " +
                        SqlExpenditureRefund.sqlinvoice.sqlpayee.CompanyName.Text + " " +
                        SqlExpenditureRefund.sqlinvoice.sqlpayee.FirstName.Text + " " +
                        SqlExpenditureRefund.sqlinvoice.sqlpayee.LastName.Text + 
                        " Id=" + SqlExpenditureRefund.sqlinvoice.sqlpayee.PayeeId.Data.ToString() +
                        " is too short.",SqlExpenditureRefund.sqlinvoice.sqlpayee);
                }
            }
            return str;
        }

        /// <summary>
        /// Counts the Aggregate amount for itemized contributions
        /// Excludes Corporations and Labor Orgs from calculating the Aggregate
        /// </summary>
        public void FindAggregate()
        {
            // Rule 5G Payments for Legal Services are exempt from the contribution limit and aggregation reporting
            if (LastvoterId == SqlContribution.ContactId.Data) 
            {
                // Exempt rows from the same contact leave all three totals unchanged.
                if (SqlContribution.ExemptLegalServiceFlag.Data) return;

                // The election day itself falls in the pre-election bucket. AggregateAmount always
                // equals PreAggregateAmount plus PostAggregateAmount for the current contact.
                if (SqlContribution.ContributionDate.Data.Date <= dtElection)
                {
                        PreAggregateAmount   += SqlContribution.Amount.Data;
                        AggregateAmount   += SqlContribution.Amount.Data;
                }
                else
                if (SqlContribution.ContributionDate.Data.Date > dtElection)
                {
                    PostAggregateAmount += SqlContribution.Amount.Data;
                    AggregateAmount  += SqlContribution.Amount.Data;
                }
            }
            else
            {
                // When an exempt row starts a new contact, the totals are zeroed instead of
                // seeded, so the previous donor's sums never carry into this one.
                if (SqlContribution.ExemptLegalServiceFlag.Data)
                {
                    PreAggregateAmount   = 0;
                    AggregateAmount   = 0;
                    PostAggregateAmount = 0;
                }
                else
                if (SqlContribution.ContributionDate.Data.Date <= dtElection)
                {
                        // This seeds the totals for a new contact from this single row and clears
                        // the opposite bucket.
                        PreAggregateAmount   = SqlContribution.Amount.Data;
                        AggregateAmount   = SqlContribution.Amount.Data;
                        PostAggregateAmount = 0;
                }
                else
                if (SqlContribution.ContributionDate.Data.Date > dtElection)
                {
                    PostAggregateAmount = SqlContribution.Amount.Data;
                    AggregateAmount  = SqlContribution.Amount.Data;
                    PreAggregateAmount  = 0;
                }
            }
            // Runs on every path, including exempt rows, so the next row from the same contact
            // accumulates rather than resets.
            LastvoterId = SqlContribution.ContactId.Data;
        }

        /// <summary>
        /// Increments the Aggregate amount for itemized contributions that are redesignated contributions in the original
        /// donor's record, however, itemized contributions records The original donor's record shall show the donor is the
        /// original source of the donated funds. The record of the contribution may be aggregated with other contributions from
        /// the original source to the recipient committee for purposes of applying the limit. However, the original source/donor
        /// shall not be identified as the donor of the contribution listed if the contribution was redesignated by the donor.
        /// </summary>
        public void FindAggregate_OriginalRE()
        {
            // Exempt legal-service rows leave AggregateAmountOriginalRe at its prior value.
            // Otherwise it is replaced by this one amount, not added to.
            if (sqlcontribution_OriginalRE.ExemptLegalServiceFlag.Data) return;
            AggregateAmountOriginalRe = sqlcontribution_OriginalRE.Amount.Data;
        }
        /// <summary>
        /// Get Contributions records from Transaction table
        /// </summary>
        public void Get_Contributions()
        {
            // Resetting LastvoterId to 0 makes the first row always take the new-contact branch in
            // FindAggregate.
            AggregateAmount = 0;
            formType = "";
            LastvoterId     = 0;
            // An empty table leaves the totals at zero and sets no progress.
            if (SqlContribution.dtable.Rows.Count > 0)
            {
                FecReport.SetProgress_Current("Contribution Totals", SqlContribution.dtable.Rows.Count);
                for (int iCount = 0; iCount < SqlContribution.dtable.Rows.Count; iCount++)
                {
                    FecReport.GetProgress_Current();
                    SqlContribution.GetData(iCount);
                    // Rows with payment method 9 are skipped before FindAggregate, so they count
                    // neither toward the donor's totals nor as schedule records.
                    if (SqlContribution.PaymentMethodId.Data == 9) continue;
                    {
                        EntityType = "";
                        FindAggregate();
                        // Payment method 10 is checked only after FindAggregate, so these rows
                        // still add to the donor's running totals but are never itemized.
                        if (SqlContribution.PaymentMethodId.Data == 10) continue;

                        //  Skip any transactions before the period covered
                        if (SqlContribution.ContributionDate.Data.Date < SqlDisc.PeriodStartDate.Data) continue;
                        //  Split out pre and post election transactions into different files.
                        if (SqlContribution.ContributionDate.Data.Date <= dtElection)
                        {
                            Get_Contributions_Pre();
                        }
                        else
                        if (SqlContribution.ContributionDate.Data.Date > dtElection)
                        {
                            Get_Contributions_Post();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Create Schedule A itemized list.
        /// </summary>
        public void Get_Contributions_ActionNew()
        {
            if (SqlContribution.Reattributed.Data || SqlContribution.Redesignated.Data)
            {
                // Get_Contributions_OriginalRE overwrites TranID and formType, so both are saved
                // and restored before this contribution's own record is built.
                string strsave = TranID;
                formTypeSaved = formType;
                Get_Contributions_OriginalRE();
                formType = formTypeSaved;
                TranID   = strsave;
            }
            // This runs for every contribution, so a reattributed or redesignated one yields the
            // original-donor output plus its own record.
            Get_Contributions_CreateRecord();
        }
        /// <summary>
        /// Create Schedule A itemized list.
        /// </summary>
        public void Get_Contributions_CreateRecord()
        {
            // Initialize must precede the field assignments, and CreateDataRow must come last, so
            // GenerateSwitch sees the report id and the row holds the filled fields.
            SqlScheduleA.SqlInitialize();
            SqlScheduleA.SARptId.Data = SqlDisc.DisclosureReportId.Data;
            GenerateSwitch();

            SqlScheduleA.CreateDataRow();
        }
    }
}
