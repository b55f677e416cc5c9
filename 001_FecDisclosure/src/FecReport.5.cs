/*
 * Builds and runs two database queries for the report and keeps each result in a field of the
 * class. GetSqlElectionLoad loads the election table directly, while GetSqlExpenditureRefund
 * builds a joined, filtered query over refunds before loading it. The refund query reads its dates
 * from SqlDisc, so SqlDisc must be loaded first.
 */
using ExtCore;
using TrlCore;

namespace FecDisclosure
{
    public partial class FecReport
    {
        public void GetSqlElectionLoad(ExtCore_SqlConn sqlconn)
        {
            // Every call creates a new table object, so rows from any earlier load are dropped.
            SqlElection_Load = new TrlCore_SqlTable_Election(context, true);
            SqlElection_Load.SqlLoad(sqlconn);
        }
        public void GetSqlExpenditureRefund(ExtCore_SqlConn sqlconn)
        {
            // The joins are declared before the SelectColumn calls below, which reach the joined
            // tables' columns through sqlinvoice, sqlpayee and the other join objects.
            SqlExpenditureRefund = new TrlCore_SqlTable_ExpenditureRefund(context);
            SqlExpenditureRefund.Join_Invoice();
            SqlExpenditureRefund.sqlinvoice.Join_Payee();
            // The zip code and election joins are outer, so a refund still appears when its payee
            // has no zip code match or its invoice has no election. The other joins are not outer,
            // so a refund missing any of them is left out.
            SqlExpenditureRefund.sqlinvoice.sqlpayee.JoinOuter_ZipCode();
            SqlExpenditureRefund.sqlinvoice.JoinOuter_Election();
            SqlExpenditureRefund.Join_ExpenseCategory();
            SqlExpenditureRefund.Join_ExpenditureType();
            // SelectAll covers the refund table's own columns, and the calls after it add columns
            // from the joined tables, including City and State from both the payee and the zip
            // code tables.
            SqlExpenditureRefund.SelectAll();
            SqlExpenditureRefund.SelectColumn(SqlExpenditureRefund.sqlexpendituretype.ItemizedTransactionCode);
            SqlExpenditureRefund.SelectColumn(SqlExpenditureRefund.sqlexpensecategory.ExpenditureCategoryFECCode);
            SqlExpenditureRefund.SelectColumn(SqlExpenditureRefund.sqlexpensecategory.ExpenditureCategoryDescription);
            SqlExpenditureRefund.SelectColumn(SqlExpenditureRefund.sqlinvoice.ElectionId);
            SqlExpenditureRefund.SelectColumn(SqlExpenditureRefund.sqlinvoice.CandidateXId);
            SqlExpenditureRefund.SelectColumn(SqlExpenditureRefund.sqlinvoice.InvoiceId);
            SqlExpenditureRefund.SelectColumn(SqlExpenditureRefund.sqlinvoice.sqlpayee.AccountId);
            SqlExpenditureRefund.SelectColumn(SqlExpenditureRefund.sqlinvoice.sqlpayee.Bank);
            SqlExpenditureRefund.SelectColumn(SqlExpenditureRefund.sqlinvoice.sqlpayee.City);
            SqlExpenditureRefund.SelectColumn(SqlExpenditureRefund.sqlinvoice.sqlpayee.CompanyName);
            SqlExpenditureRefund.SelectColumn(SqlExpenditureRefund.sqlinvoice.sqlpayee.CreditCard);
            SqlExpenditureRefund.SelectColumn(SqlExpenditureRefund.sqlinvoice.sqlpayee.CreditorTypeCode);
            SqlExpenditureRefund.SelectColumn(SqlExpenditureRefund.sqlinvoice.sqlpayee.EntityTypeCode);
            SqlExpenditureRefund.SelectColumn(SqlExpenditureRefund.sqlinvoice.sqlpayee.FirstName);
            SqlExpenditureRefund.SelectColumn(SqlExpenditureRefund.sqlinvoice.sqlpayee.LastName);
            SqlExpenditureRefund.SelectColumn(SqlExpenditureRefund.sqlinvoice.sqlpayee.PayeeFilerEntityId);
            SqlExpenditureRefund.SelectColumn(SqlExpenditureRefund.sqlinvoice.sqlpayee.PayeeFilerId);
            SqlExpenditureRefund.SelectColumn(SqlExpenditureRefund.sqlinvoice.sqlpayee.PayeeId);
            SqlExpenditureRefund.SelectColumn(SqlExpenditureRefund.sqlinvoice.sqlpayee.Phone);
            SqlExpenditureRefund.SelectColumn(SqlExpenditureRefund.sqlinvoice.sqlpayee.PhoneExt);
            SqlExpenditureRefund.SelectColumn(SqlExpenditureRefund.sqlinvoice.sqlpayee.State);
            SqlExpenditureRefund.SelectColumn(SqlExpenditureRefund.sqlinvoice.sqlpayee.Street);
            SqlExpenditureRefund.SelectColumn(SqlExpenditureRefund.sqlinvoice.sqlpayee.Street2);
            SqlExpenditureRefund.SelectColumn(SqlExpenditureRefund.sqlinvoice.sqlpayee.ZipCode);
            SqlExpenditureRefund.SelectColumn(SqlExpenditureRefund.sqlinvoice.sqlpayee.sqlzipcode_REMOVE_THIS_JOIN.City);
            SqlExpenditureRefund.SelectColumn(SqlExpenditureRefund.sqlinvoice.sqlpayee.sqlzipcode_REMOVE_THIS_JOIN.State);
            SqlExpenditureRefund.SelectColumn(SqlExpenditureRefund.sqlinvoice.sqlelection.ElectionFECCode);
            SqlExpenditureRefund.SelectColumn(SqlExpenditureRefund.sqlinvoice.sqlelection.ElectionName);
            SqlExpenditureRefund.SelectColumn(SqlExpenditureRefund.sqlinvoice.sqlelection.IsRecountCycleFund);
            SqlExpenditureRefund.SelectColumn(SqlExpenditureRefund.sqlinvoice.sqlelection.ElectionTypeId);

            // The range runs from the cycle begin date to the period end date, so refunds dated
            // outside that span are not returned.
            SqlExpenditureRefund.AltWhereDateRange(SqlExpenditureRefund.Date, 
                                                    SqlDisc.CycleBeginDate.Data, 
                                                    SqlDisc.PeriodEndDate.Data);
            // This adds a second condition, so a row must fall in the date range and also have
            // AccountFecTypeId equal to 1.
            SqlExpenditureRefund.AltWhereAnd(SqlExpenditureRefund.AccountFecTypeId, "=", 1);
            // The ordering and filters must be set before SqlLoad, because that call runs the
            // query.
            SqlExpenditureRefund.strOrder = "CL021067";
            SqlExpenditureRefund.SqlLoad(sqlconn);
        }
    }
}
