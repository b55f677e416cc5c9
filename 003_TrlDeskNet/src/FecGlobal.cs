/*
 * Holds the working state for one contribution report: the date boundaries, the table wrappers and
 * a set of sorted views over the contribution rows. The constructor only stores the context. A
 * caller must assign the table fields, such as sqlcontribution and sqlcontributionrefund, before
 * calling any method here. The aggregate methods walk those tables in their existing row order and
 * write running totals back into each row. The view builders then index the same DataTables for
 * lookup by contact, partner, id or transfer.
 */
using ExtCore;
using System;
using System.Data;
using TrlCore;

namespace TrlDeskNet
{
    public class FecGlobal
    {
        public TrlCore_Context context;

        /// <summary>
        /// These boundary dates are plain public fields. Of the four, only dtGeneralElection is
        /// read here, to split contributions into the cycle total and the post-election total.
        /// </summary>
        public DateTime dtBeginCycle;
        public DateTime dtBeginPeriod;
        public DateTime dtGeneralElection;
        public DateTime dtEndingPeriod;

        public DataView ContributionRefundsByContactId;
        public DataView ContributionsByPartnerCtrId;
        public DataView ContributionsByContactId;
        public DataView ContributionsById;
        public DataView ContributionsByTransferInId;

        public TrlCore_SqlTable_Account sqlaccount;
        public TrlCore_SqlTable_AccountTransfer sqlaccounttransfer;

        public TrlCore_SqlTable_Candidate sqlcandidate;
        public TrlCore_SqlTable_CommitteeRelated sqlcommitteerelated;

        public TrlCore_SqlTable_Contribution sqlcontribution;
        public TrlCore_SqlTable_Contribution sqlcontributionNonMon;
        public TrlCore_SqlTable_ContributionRefund sqlcontributionrefund;
        public TrlCore_SqlTable_Election sqlelection;
        public TrlCore_SqlTable_Election sqlelectionLoad;
        public TrlCore_SqlTable_Expenditure sqlexpenditure;
        public TrlCore_SqlTable_Expenditure sqlexpenditure2;
        public TrlCore_SqlTable_ExpenditureRefund sqlexpenditurerefund;

        public TrlCore_SqlTable_Invoice sqlinvoicefor;

        public TrlCore_SqlTable_Lender sqllender;

        public TrlCore_SqlTable_Loan sqlloan;
        public TrlCore_SqlTable_LoanGuarantee sqlloanguarantee;
        public TrlCore_SqlTable_LoanPayment sqlloanpayment;

        public TrlCore_SqlTable_Receipt sqlreceipt;

        /// <summary>
        /// When true, CalculateContributionAggregates keeps a separate running total for
        /// contributions dated after dtGeneralElection, and those rows get no cycle aggregate.
        /// </summary>
        public bool PostElectionAggregateRequired = false;

        public TrlCore_SqlTable_TransferIn sqltransferin;

        public TrlCore_SqlTable_TransferOut sqltransferout;

        public FecGlobal(TrlCore_Context context)
	    {
            this.context = context;
	    }

        /// <summary>
        /// Computes a running total per contact, so the rows must already be grouped by ContactId.
        /// If one contact's rows are split apart, that contact's total restarts at zero at each new
        /// group. For example, contact 5 with rows of 100, 50 (exempt legal service) and 25 gets
        /// cycle aggregates of 100, 100 and 125. The rows are written in place through SetData.
        /// </summary>
        public void CalculateContributionAggregates()
        {
            // Starting at 0 does no harm even when the first contact id is 0, because both totals
            // already start at zero.
            int intContactId = 0;
            decimal amtRunningAggregateCycle = 0;
            decimal amtRunningAggregateElection = 0;   // not sure why we need to do a running total here, we are assuming that the table will be in the order of date so theoretically we may be able to alrwady use an undisclosed amount ... but we'll leave this in for now to see if things change

            for (int i = 0; i < sqlcontribution.dtable.Rows.Count; i++)
            {
                DataRow dataRow = sqlcontribution.dtable.Rows[i];
                int intContactIdCurrent = sqlcontribution.ContactId.GetData(dataRow);

                // A new contact starts fresh totals, so one contributor's aggregate never carries
                // into the next.
                if (intContactIdCurrent != intContactId)
                {
                    amtRunningAggregateCycle = 0;
                    amtRunningAggregateElection = 0;
                    intContactId = intContactIdCurrent;
                }

                if (PostElectionAggregateRequired)
                {
                    // Only the date part of the contribution is compared. When dtGeneralElection
                    // holds midnight, a contribution made on election day is not strictly later,
                    // so it counts toward the cycle total.
                    if (sqlcontribution.ContributionDate.GetData(dataRow).Date > dtGeneralElection)
                    {
                        amtRunningAggregateElection = add(amtRunningAggregateElection, dataRow);
                        sqlcontribution.Disclosure_PostElectionAggregate.SetData(dataRow, amtRunningAggregateElection);
                    }
                    else
                    {
                        amtRunningAggregateCycle = add(amtRunningAggregateCycle, dataRow);
                        sqlcontribution.Disclosure_CycleAggregate.SetData(dataRow, amtRunningAggregateCycle);
                    }
                }
                else
                {
                    amtRunningAggregateCycle = add(amtRunningAggregateCycle, dataRow);
                    sqlcontribution.Disclosure_CycleAggregate.SetData(dataRow, amtRunningAggregateCycle);
                }
            }
        }

        /// <summary>
        /// Returns the total unchanged for rows flagged as exempt legal service, so they get an
        /// aggregate but add nothing to it.
        /// </summary>
        private decimal add(decimal amount, DataRow dataRow)
        {
            if (sqlcontribution.ExemptLegalServiceFlag.GetData(dataRow))
                return amount;

            amount += sqlcontribution.Amount.GetData(dataRow);
            return amount;
        }

        /// <summary>
        /// Works the same way as the contribution pass but keys on VoterId and keeps a single cycle
        /// total. The refund rows must be grouped by VoterId, and no rows are exempt.
        /// </summary>
        public void CalculateContributionRefundAggregates()
        {
            int intContactId = 0;
            decimal amtRunningAggregate = 0;

            for (int i = 0; i < sqlcontributionrefund.dtable.Rows.Count; i++)
            {
                DataRow dataRow = sqlcontributionrefund.dtable.Rows[i];
                int intContactIdCurrent = sqlcontributionrefund.VoterId.GetData(dataRow);

                if (intContactIdCurrent != intContactId)
                {
                    amtRunningAggregate = 0;
                    intContactId = intContactIdCurrent;
                }

                amtRunningAggregate += sqlcontributionrefund.Amount.GetData(dataRow);
                sqlcontributionrefund.Disclosure_CycleAggregate.SetData(dataRow, amtRunningAggregate);
            }
        }

        /// <summary>
        /// Builds DataViews over the live contribution table. Each view sorts by one column, so
        /// lookups by that key work without scanning the rows. CurrentRows leaves out deleted rows.
        /// Filters and sort keys use the grid column names, so they must match the DataTable's
        /// column names.
        /// </summary>
        public void CreateContributionDataViews()
        {
            String sortByColumnNameI = sqlcontribution.ContributionId.SqlGridColName;
            ContributionsById = new DataView(sqlcontribution.dtable, "", sortByColumnNameI, DataViewRowState.CurrentRows);

            String sortByColumnNameP = sqlcontribution.PartnerCtrId.SqlGridColName;
            // Rows with no partner are filtered out, so this view holds only rows that are linked
            // to a partner.
            String filter = sqlcontribution.PartnerCtrId.SqlGridColName + " IS NOT NULL";
            ContributionsByPartnerCtrId = new DataView(sqlcontribution.dtable, filter, sortByColumnNameP, DataViewRowState.CurrentRows);

            String sortByColumnName = sqlcontribution.ContactId.SqlGridColName;
            ContributionsByContactId = new DataView(sqlcontribution.dtable, "", sortByColumnName, DataViewRowState.CurrentRows);

            String sortByColumnName2 = sqlcontribution.TransferInId.SqlGridColName;
            // Keeps only rows that have a TransferInId and whose PaymentMethodId equals 9.
            String filter2 = sqlcontribution.TransferInId.SqlGridColName + " IS NOT NULL" +
                String.Format(" AND {0} = {1}", sqlcontribution.PaymentMethodId.SqlGridColName, 9);
            ContributionsByTransferInId = new DataView(sqlcontribution.dtable, filter2, sortByColumnName2, DataViewRowState.CurrentRows);
        }

        public void CreateContributionRefundDataViews()
        {
            String sortByColumnName = sqlcontributionrefund.VoterId.SqlGridColName;
            ContributionRefundsByContactId = new DataView(sqlcontributionrefund.dtable, "", sortByColumnName, DataViewRowState.CurrentRows);
        }
    }
}
