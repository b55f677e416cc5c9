/*
 * Builds and runs the queries behind FEC card disclosure: contribution refunds, expenditure
 * refunds and elections. Each loader makes a new table object on the shared context, adds joins,
 * chooses columns, adds filters and ordering, then loads through the given connection. Results go
 * into class members (sqlcontributionrefund, sqlelection, sqlelectionLoad, sqlexpenditurerefund),
 * replacing any earlier table. The refund queries read dtBeginCycle, dtEndingPeriod and
 * PerformanceMode, so those must hold their values before the calls.
 */
#region

using ExtCore;
using TrlCore;
using FecDisclosure;

#endregion

namespace TrlDeskNet
{
    /// <summary>
    /// 卡片式披露数据FEC
    /// </summary>
    public partial class TrlDesk_Card_Disclosure_Data_FEC
    {
        /// <summary>
        /// 获取SQL捐赠退款
        /// </summary>
        public void GetSqlContributionRefund(ExtCore_SqlConn sqlconn)
        {
            // A new table is built on each call, so rows from an earlier load are dropped. The
            // joins come before SelectAll and SelectColumn because the selected columns belong to
            // the joined sub-tables.
            sqlcontributionrefund = new TrlCore_SqlTable_ContributionRefund(context);

            // The election and candidate joins are called on sqlcontribution and sqlvoter, which
            // these joins reach, so they must follow them.
            sqlcontributionrefund.Join_Voter();
            sqlcontributionrefund.JoinOuter_Contribution();
            sqlcontributionrefund.sqlcontribution.JoinOuter_Election();
            sqlcontributionrefund.sqlvoter.JoinOuter_Candidate();
            sqlcontributionrefund.sqlvoter.JoinOuter_HomeAddress_IfNormalized();
            // 加入账户
            sqlcontributionrefund.Join_Account();

            // SelectAll takes the refund table's own columns. Each SelectColumn below adds one
            // column from a joined table.
            sqlcontributionrefund.SelectAll();

            // The cycle aggregate column is only needed in performance mode, which also builds
            // views and aggregates after the load further down.
            if (PerformanceMode) sqlcontributionrefund.SelectColumn(sqlcontributionrefund.Disclosure_CycleAggregate);

            // This column is also the one the filter below compares with 1.
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlaccount.AccountFecTypeId);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.FirstName);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.MiddleName);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.LastName);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.Suffix);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.NickName);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.Title);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqladdressHome.Street);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqladdressHome.Street2);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqladdressHome.Street3);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqladdressHome.City);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqladdressHome.State);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqladdressHome.ZipCode);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.Occupation);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.Employer);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.ContributorTypeId);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.EntityFilerId);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.CandidateXid);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.ContactId);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlcontribution.ElectionId);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqlcandidate.CandidateFederalFlag);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqlcandidate.CandidateFilerId);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqlcandidate.CandidateLocalDistrict);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqlcandidate.LastFirstMiddleName);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqlcandidate.LastName);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqlcandidate.FirstName);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqlcandidate.MiddleName);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqlcandidate.Title);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqlcandidate.Suffix);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqlcandidate.CandidateOfficeDistrict);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqlcandidate.CandidateOfficeState);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqlcandidate.CandidateOfficeTypeCode);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqlcandidate.CandidatePartyTypeCode);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqlcandidate.CandidateXId);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlcontribution.sqlelection.ElectionFECCode);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlcontribution.sqlelection.ElectionName);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlcontribution.sqlelection.IsRecountCycleFund);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlcontribution.sqlelection.ElectionTypeId);
            // Keeps only refunds whose Date falls between the cycle start and the period end.
            sqlcontributionrefund.AltWhereDateRange(sqlcontributionrefund.Date, dtBeginCycle, dtEndingPeriod);
            // Adds a second condition joined by AND. Together with the date window, a refund on an
            // account whose AccountFecTypeId is 2 is excluded even if its date is in range.
            sqlcontributionrefund.AltWhereAnd(sqlcontributionrefund.sqlaccount.AccountFecTypeId, "=", 1);
            // strOrder is raw SQL text, so the voter columns are named through SqlColName and two
            // literal column codes follow. Rows sort by voter last name, then first name: "Smith,
            // Ann" comes before "Smith, Bob", and ties fall to the two coded columns.
            sqlcontributionrefund.strOrder = sqlcontributionrefund.sqlvoter.LastName.SqlColName + "," + sqlcontributionrefund.sqlvoter.FirstName.SqlColName + ",CL010609,CL010602";

            // Runs the query using the joins, columns, filters and order set above. Changes made
            // after this call do not affect the rows already loaded.
            sqlcontributionrefund.SqlLoad(sqlconn);

            if (PerformanceMode)
            {
                // Placed after SqlLoad and guarded by PerformanceMode, so these two calls run only
                // once the refund rows have been loaded.
                FecGlobal.CreateContributionRefundDataViews();
                FecGlobal.CalculateContributionRefundAggregates();
            }
        }

        /// <summary>
        /// 按顺序获取SQL选择
        /// </summary>
        public void GetSqlElection(ExtCore_SqlConn sqlconn)
        {
            // Loads the election table, then reads the record whose id is shown in the form's
            // election control.
            sqlelection = new TrlCore_SqlTable_Election(context, true);
            sqlelection.SqlLoad(sqlconn);

            // The id comes from formCompact's election control. The overload below takes the id
            // from the caller instead, so it can be used without the form.
            int intId = formCompact.ctlElection.GetId();
            sqlelection.SqlRead(sqlconn, intId);
        }

        /// <summary>
        /// 按序号获取SQL选择
        /// </summary>
        public void GetSqlElection(ExtCore_SqlConn sqlconn, int intId)
        {
            // Same steps as the form-driven overload, but the record read is chosen by the intId
            // the caller passes in.
            sqlelection = new TrlCore_SqlTable_Election(context, true);
            sqlelection.SqlLoad(sqlconn);

            sqlelection.SqlRead(sqlconn, intId);
        }

        /// <summary>
        /// 加载SQL选择
        /// </summary>
        public void GetSqlElectionLoad(ExtCore_SqlConn sqlconn)
        {
            // Stores the result in sqlelectionLoad rather than sqlelection, so loading the
            // election list here leaves the record read by GetSqlElection in place. No single
            // record is read.
            sqlelectionLoad = new TrlCore_SqlTable_Election(context, true);
            sqlelectionLoad.SqlLoad(sqlconn);
        }

        /// <summary>
        /// 获取支出退货
        /// </summary>
        public void GetSqlExpenditureRefund(ExtCore_SqlConn sqlconn)
        {
            // The payee is joined through the invoice, and the zip code and election joins hang
            // off those sub-tables. Each must follow the join that creates its parent.
            sqlexpenditurerefund = new TrlCore_SqlTable_ExpenditureRefund(context);
            sqlexpenditurerefund.Join_Invoice();
            sqlexpenditurerefund.sqlinvoice.Join_Payee();
            sqlexpenditurerefund.sqlinvoice.sqlpayee.JoinOuter_ZipCode();
            sqlexpenditurerefund.sqlinvoice.JoinOuter_Election();
            sqlexpenditurerefund.Join_ExpenseCategory();
            sqlexpenditurerefund.Join_ExpenditureType();

            sqlexpenditurerefund.SelectAll();
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlexpendituretype.ItemizedTransactionCode);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlexpensecategory.ExpenditureCategoryFECCode);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlexpensecategory.ExpenditureCategoryDescription);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlinvoice.ElectionId);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlinvoice.CandidateXId);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlinvoice.InvoiceId);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlinvoice.sqlpayee.AccountId);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlinvoice.sqlpayee.Bank);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlinvoice.sqlpayee.City);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlinvoice.sqlpayee.CompanyName);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlinvoice.sqlpayee.CreditCard);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlinvoice.sqlpayee.CreditorTypeCode);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlinvoice.sqlpayee.EntityTypeCode);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlinvoice.sqlpayee.FirstName);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlinvoice.sqlpayee.LastName);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlinvoice.sqlpayee.PayeeFilerEntityId);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlinvoice.sqlpayee.PayeeFilerId);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlinvoice.sqlpayee.PayeeId);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlinvoice.sqlpayee.Phone);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlinvoice.sqlpayee.PhoneExt);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlinvoice.sqlpayee.State);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlinvoice.sqlpayee.Street);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlinvoice.sqlpayee.Street2);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlinvoice.sqlpayee.ZipCode);
            // City and state are taken from the zip-code join as well as from the payee's own City
            // and State columns selected above.
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlinvoice.sqlpayee.sqlzipcode_REMOVE_THIS_JOIN.City);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlinvoice.sqlpayee.sqlzipcode_REMOVE_THIS_JOIN.State);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlinvoice.sqlelection.ElectionFECCode);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlinvoice.sqlelection.ElectionName);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlinvoice.sqlelection.IsRecountCycleFund);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlinvoice.sqlelection.ElectionTypeId);
            sqlexpenditurerefund.AltWhereDateRange(sqlexpenditurerefund.Date, dtBeginCycle, dtEndingPeriod);
            // Unlike the contribution refund query, this filter reads AccountFecTypeId from the
            // refund table itself. No account join is made.
            sqlexpenditurerefund.AltWhereAnd(sqlexpenditurerefund.AccountFecTypeId, "=", 1);
            // A single literal column code sets the sort order.
            sqlexpenditurerefund.strOrder = "CL021067";
            // Loads without the performance-mode views and aggregates that the contribution refund
            // query builds.
            sqlexpenditurerefund.SqlLoad(sqlconn);
        }
    }
}
