/*
 * Builds an FEC electronic filing for one disclosure report. CreatePage_Reports_Principal picks a
 * form page builder from the report type code, and the GetData_Form methods fill the class's
 * shared table fields through the GetSql loaders. Generate clears earlier rows and normalizes the
 * period and cycle dates in SqlDisc before anything else reads them. It then publishes the period
 * to context.global, builds the pages, stores the filing text and writes the FecData tables. Each
 * loader shown here assigns a new table object to its field, so calling a loader again drops what
 * an earlier call loaded.
 */
using System;
using ExtCore;
using TrlCore;

namespace FecDisclosure
{
    public partial class FecReport
    {
        public void CreatePage_Reports_Principal()
        {
            // The code is copied into the field strReportType as well as being switched on here.
            strReportType = this.SqlDisc.ReportTypeCode.Text;
            // A code that matches no case, an empty one included, leaves the switch with no page
            // built and no exception.
            switch (this.strReportType)
            {
                // These codes all produce the F3 page.
                case "12C":
                case "12G":
                case "12P":
                case "12R":
                case "12S":
                case "30R":
                case "30S":
                case "60D":
                case "M2":
                case "M3":
                case "M4":
                case "M5":
                case "M6":
                case "M7":
                case "M8":
                case "M9":
                case "M10":
                case "M11":
                case "M12":
                case "MY":
                case "Q1":
                case "Q2":
                case "Q3":
                case "TER":
                    CreatePage_FecReports_F3();
                    return;
                // Year-end reports use the F3S page only when the report has a nonzero id and
                // SqlForm3S already holds at least one row. Otherwise they fall back to F3. When
                // the id is nonzero, SqlForm3S.dtable must already be loaded, because its row
                // count is read.
                case "YE":

                    if (this.SqlDisc.DisclosureReportId.Data != 0)
                    {
                        if (this.SqlForm3S.dtable.Rows.Count > 0)
                        {
                            CreatePage_FecReports_F3S();
                            return;
                        }
                        else
                        {
                            CreatePage_FecReports_F3();
                            return;
                        }
                    }
                    else
                    {
                        CreatePage_FecReports_F3();
                        // Nothing follows the switch, so this break ends the method just as the
                        // return statements in the other cases do.
                        break;

                    }


                // These codes select the F3L page, whose data comes from GetData_Form3L.
                case "Q2S":
                case "QSA":
                case "QYS":
                case "QYE":
                case "QMS":
                case "M7S":
                case "MSA":
                case "MYS":
                case "MSY":
                    CreatePage_FecReports_F3L();
                    return;
                // A 30G report goes straight to F3S without the row check that the YE case makes.
                case "30G":
                    CreatePage_FecReports_F3S();
                    return;
                case "F1":
                    CreatePage_FecReports_F1();
                    return;
                case "F2":
                    CreatePage_FecReports_F2();
                    return;
                // Both the "48" and "24" codes build the F6 page.
                case "48":
                case "24":
                    CreatePage_FecReports_F6();
                    return;
                case "F8":
                    // An F8 report is rejected with an exception here, so this switch never
                    // reaches a page builder for that form.
                    throw new ExtCore_Exception(
                        "Form F8 is no longer supported for electronic filing by FEC");
                case "F99":
                    CreatePage_FecReports_F99();
                    return;
            }
        }

        public void CreatePage_Reports_State()
        {
        }

        /// <summary>
        /// Loads the election, bank account and committee-related tables that the F1 page reads.
        /// </summary>
        public void GetData_Form1(ExtCore_SqlConn sqlconn)
        {
            GetSqlElection(sqlconn);
            GetSqlElectionLoad(sqlconn);
            GetSqlBankAccounts(sqlconn);
            GetSqlCommitteeRelated(sqlconn);
        }

        /// <summary>
        /// Same as the Form1 loader except that bank accounts are not loaded.
        /// </summary>
        public void GetData_Form2(ExtCore_SqlConn sqlconn)
        {
            GetSqlElection(sqlconn);
            GetSqlElectionLoad(sqlconn);
            GetSqlCommitteeRelated(sqlconn);
        }

        /// <summary>
        /// Loads every table the F3 page needs and advances frmProgress once after each group.
        /// There are 19 PerformStep calls in all, the last one after "Done Loading Data". The
        /// "Beginning" text is replaced at once without a step, so it is never paired with one.
        /// </summary>
        public void GetData_Form3(ExtCore_SqlConn sqlconn)
        {
            frmProgress.Text = "Beginning";
            frmProgress.Text = "Loading Bank information";
            GetSqlBankAccounts(sqlconn);
            frmProgress.PerformStep();
            frmProgress.Text = "Loading Election information";
            GetSqlElection(sqlconn);
            GetSqlElectionLoad(sqlconn);
            frmProgress.PerformStep();
            frmProgress.Text = "Loading Other Candidates information";
            GetSqlCandidateX(sqlconn);
            frmProgress.PerformStep();
            frmProgress.Text = "Loading Contribution information";
            GetSqlContribution(sqlconn);
            frmProgress.PerformStep();
            frmProgress.Text = "Loading Contribution Refund information";
            GetSqlContributionRefund(sqlconn);
            frmProgress.PerformStep();
            frmProgress.Text = "Loading Transfer In information";
            GetSqlTransferIn(sqlconn);
            frmProgress.PerformStep();
            frmProgress.Text = "Loading Expenditures information";
            GetSqlExpenditures(sqlconn);
            frmProgress.PerformStep();
            frmProgress.Text = "Loading Expenditure Refunds information";
            GetSqlExpenditureRefund(sqlconn);
            frmProgress.PerformStep();
            frmProgress.Text = "Loading Loans information";
            GetSqlLoans(sqlconn);
            frmProgress.PerformStep();
            // The lenders table loads between loans and guarantees, as it does in the F3S and F8
            // loaders.
            frmProgress.Text = "Loading Lenaders information";
            GetSqlLenders(sqlconn);
            frmProgress.PerformStep();
            frmProgress.Text = "Loading Guarantees information";
            GetSqlGuarantees(sqlconn);
            frmProgress.PerformStep();
            frmProgress.Text = "Loading Loan Payments information";
            GetSqlLoanPayments(sqlconn);
            frmProgress.PerformStep();
            frmProgress.Text = "Loading Receipts information";
            GetSqlReceipts(sqlconn);
            frmProgress.PerformStep();
            frmProgress.Text = "Loading Invoices information";
            GetSqlInvoices(sqlconn);
            frmProgress.PerformStep();
            frmProgress.Text = "Loading Invoice Expenditures information";
            GetSqlInvoiceExpenditures(sqlconn);
            frmProgress.PerformStep();
            frmProgress.Text = "Loading Transfer Out information";
            GetSqlTransferOut(sqlconn);
            frmProgress.PerformStep();
            frmProgress.Text = "Loading Contributions Non Monetary information";
            GetSqlContributionNonMonetary(sqlconn);
            frmProgress.PerformStep();
            frmProgress.Text = "Loading Account Transfers information";
            GetSqlAccountTransfers(sqlconn);
            frmProgress.PerformStep();
            frmProgress.Text = "Done Loading Data";
            frmProgress.PerformStep();
        }

        /// <summary>
        /// Loads only the bundled contribution and refund tables, with three progress steps. The
        /// refund status text is set before the step that follows the bundled contribution load.
        /// </summary>
        public void GetData_Form3L(ExtCore_SqlConn sqlconn)
        {
            frmProgress.Text = "Beginning";
            frmProgress.PerformStep();
            frmProgress.Text = "Loading Contribution information";
            GetSqlBundledContributions(sqlconn);
            frmProgress.Text = "Loading Contribution Refund information";
            frmProgress.PerformStep();
            GetSqlBundledContributionRefunds(sqlconn);
            frmProgress.PerformStep();
        }

        /// <summary>
        /// Runs the same loaders in the same order as GetData_Form3, but without any progress
        /// updates.
        /// </summary>
        public void GetData_Form3S(ExtCore_SqlConn sqlconn)
        {
            GetSqlBankAccounts(sqlconn);
            GetSqlElection(sqlconn);
            GetSqlElectionLoad(sqlconn);
            GetSqlCandidateX(sqlconn);
            GetSqlContribution(sqlconn);
            GetSqlContributionRefund(sqlconn);
            GetSqlTransferIn(sqlconn);
            GetSqlExpenditures(sqlconn);
            GetSqlExpenditureRefund(sqlconn);
            GetSqlLoans(sqlconn);
            GetSqlLenders(sqlconn);
            GetSqlGuarantees(sqlconn);
            GetSqlLoanPayments(sqlconn);
            GetSqlReceipts(sqlconn);
            GetSqlInvoices(sqlconn);
            GetSqlInvoiceExpenditures(sqlconn);
            GetSqlTransferOut(sqlconn);
            GetSqlContributionNonMonetary(sqlconn);
            GetSqlAccountTransfers(sqlconn);
        }

        /// <summary>
        /// Unlike the other forms, contributions here are loaded through the overload that takes
        /// SqlDisc's period start and end dates. For that reason Generate's date normalization must
        /// already have run. Loans come from GetSqlLoansF6 instead of GetSqlLoans.
        /// </summary>
        public void GetData_Form6(ExtCore_SqlConn sqlconn)
        {
            GetSqlElection(sqlconn);
            GetSqlElectionLoad(sqlconn);
            GetSqlContribution(sqlconn, SqlDisc.PeriodStartDate.Data, SqlDisc.PeriodEndDate.Data);
            GetSqlTransferIn(sqlconn);
            GetSqlLoansF6(sqlconn);
            GetSqlGuarantees(sqlconn);
            GetSqlLenders(sqlconn);
            GetSqlGuarantees(sqlconn);
            GetSqlCandidateX(sqlconn);
        }

        /// <summary>
        /// Runs the F3 loader set without the bank account and election loads, and uses
        /// GetSqlInvoicesF8 for invoices.
        /// </summary>
        public void GetData_Form8(ExtCore_SqlConn sqlconn)
        {
            GetSqlCandidateX(sqlconn);
            GetSqlContribution(sqlconn);
            GetSqlContributionRefund(sqlconn);
            GetSqlTransferIn(sqlconn);
            GetSqlExpenditures(sqlconn);
            GetSqlExpenditureRefund(sqlconn);
            GetSqlLoans(sqlconn);
            GetSqlLenders(sqlconn);
            GetSqlGuarantees(sqlconn);
            GetSqlLoanPayments(sqlconn);
            GetSqlReceipts(sqlconn);
            GetSqlInvoicesF8(sqlconn);
            GetSqlInvoiceExpenditures(sqlconn);
            GetSqlTransferOut(sqlconn);
            GetSqlContributionNonMonetary(sqlconn);
            GetSqlAccountTransfers(sqlconn);
        }

        /// <summary>
        /// F99 loads no tables here.
        /// </summary>
        public void GetData_Form99(ExtCore_SqlConn sqlconn)
        {
        }

        /// <summary>
        /// Builds the whole filing for the current SqlDisc report. The steps below must stay in
        /// order: the rows are cleared, the dates are normalized and shared, the pages are built,
        /// then the text is captured and the tables are written.
        /// </summary>
        public void Generate(ExtCore.ExtCore_SqlConn sqlconn)
        {
            // Called before anything is rebuilt, with the same connection that WriteTables uses at
            // the end of this method.
            FecData.DeleteRowsForReport(sqlconn);

            // The period bounds pass through GetDateAtStart and GetDateAtEnd before any loader or
            // page reads them, because the loaders compare row dates against these exact values.
            // CycleBeginDate only gets the start adjustment, since it serves only as a lower bound
            // (see GetSqlAccountTransfers).
            this.SqlDisc.PeriodStartDate.Data = ExtCore_Util.GetDateAtStart(context, this.SqlDisc.PeriodStartDate.Data);
            this.SqlDisc.PeriodEndDate.Data = ExtCore_Util.GetDateAtEnd(context, this.SqlDisc.PeriodEndDate.Data);
            this.SqlDisc.CycleBeginDate.Data = ExtCore_Util.GetDateAtStart(context, this.SqlDisc.CycleBeginDate.Data);

            // The normalized period is copied into context.global, so code that reads the context
            // sees the same bounds as SqlDisc.
            context.global.datetimePeriodStart = this.SqlDisc.PeriodStartDate.Data;
            context.global.datetimePeriodEnd = this.SqlDisc.PeriodEndDate.Data;

            // Initialize and then GetTabPages run before the text is read, so GetFecText sees the
            // pages they build.
            Initialize();
            GetTabPages();
            // The generated filing text is stored on the disclosure record before the tables are
            // written.
            this.SqlDisc.FecFileContent.Text = FecForm.GetFecText();
            FecData.WriteTables(sqlconn);
        }

        /// <summary>
        /// Loads account transfers dated from the cycle start through the period end, which covers
        /// cycle-to-date rather than the report period alone.
        /// </summary>
        public void GetSqlAccountTransfers(ExtCore_SqlConn sqlconn)
        {
            SqlAccountTransfer = new TrlCore_SqlTable_AccountTransfer(
                context
                , true)
            {
            };

            // The lower bound is CycleBeginDate, not PeriodStartDate, so transfers from earlier
            // periods in the cycle are included.
            SqlAccountTransfer.AltWhereDateRange(SqlAccountTransfer.Date, SqlDisc.CycleBeginDate.Data, SqlDisc.PeriodEndDate.Data);

            // The order is given as a literal list of two raw column names, not through
            // SqlColName.
            SqlAccountTransfer.strOrder = "CL011602,CL011593";
            SqlAccountTransfer.SqlLoad(sqlconn);
        }

        /// <summary>
        /// Loads the committee's active, non-credit-card bank accounts whose AccountFecTypeId is 1,
        /// with account and bank address columns and zip-code lookups.
        /// </summary>
        public void GetSqlBankAccounts(ExtCore_SqlConn sqlconn)
        {
            SqlAccount = new TrlCore_SqlTable_Account(context);

            // The zip-code joins are outer joins, so an account still loads when its account or
            // bank zip code has no match. The city and state selected from those joins are then
            // empty.
            SqlAccount.JoinOuter_ZipCodeAccount();
            SqlAccount.JoinOuter_ZipCodeBank();
            // The account type join is not an outer join, and its CreditCard column is filtered
            // below, so the join must succeed for the filter to apply.
            SqlAccount.Join_AccountType();

            SqlAccount.SelectColumn(SqlAccount.ABANumber);
            SqlAccount.SelectColumn(SqlAccount.AccountBalance);
            SqlAccount.SelectColumn(SqlAccount.AccountCity);
            SqlAccount.SelectColumn(SqlAccount.AccountFecTypeId);
            SqlAccount.SelectColumn(SqlAccount.AccountId);
            SqlAccount.SelectColumn(SqlAccount.AccountName);
            SqlAccount.SelectColumn(SqlAccount.AccountNumber);
            SqlAccount.SelectColumn(SqlAccount.AccountState);
            SqlAccount.SelectColumn(SqlAccount.AccountStreet);
            SqlAccount.SelectColumn(SqlAccount.AccountStreet2);
            SqlAccount.SelectColumn(SqlAccount.AccountTypeId);
            SqlAccount.SelectColumn(SqlAccount.AccountZipCode);
            SqlAccount.SelectColumn(SqlAccount.BankCity);
            SqlAccount.SelectColumn(SqlAccount.BankName);
            SqlAccount.SelectColumn(SqlAccount.BankState);
            SqlAccount.SelectColumn(SqlAccount.BankStreet);
            SqlAccount.SelectColumn(SqlAccount.BankStreet2);
            SqlAccount.SelectColumn(SqlAccount.BankZipCode);
            SqlAccount.SelectColumn(SqlAccount.ContactName);
            SqlAccount.SelectColumn(SqlAccount.FaxNumber);
            SqlAccount.SelectColumn(SqlAccount.LastBankStatementBalance);
            SqlAccount.SelectColumn(SqlAccount.LastBankStatementDate);
            SqlAccount.SelectColumn(SqlAccount.NonFederalAccountFlag);
            SqlAccount.SelectColumn(SqlAccount.Notes);
            SqlAccount.SelectColumn(SqlAccount.PayeeId);
            SqlAccount.SelectColumn(SqlAccount.PayerId);
            SqlAccount.SelectColumn(SqlAccount.PhoneNumber);
            SqlAccount.SelectColumn(SqlAccount.PresidentialAuthDate);
            SqlAccount.SelectColumn(SqlAccount.StartingBalance);
            SqlAccount.SelectColumn(SqlAccount.StartingBalanceDate);
            SqlAccount.SelectColumn(SqlAccount.StartingCheckNumber);
            SqlAccount.SelectColumn(SqlAccount.TransactionId);
            SqlAccount.SelectColumn(SqlAccount.WebSite);
            SqlAccount.SelectColumn(SqlAccount.sqlzipcode_Account.City);
            SqlAccount.SelectColumn(SqlAccount.sqlzipcode_Account.State);
            SqlAccount.SelectColumn(SqlAccount.sqlzipcode_Bank.City);
            SqlAccount.SelectColumn(SqlAccount.sqlzipcode_Bank.State);
            SqlAccount.SelectColumn(SqlAccount.sqlAccountType.CreditCard);

            // Rows are limited to the committee of context.global.sqlcommitteeMaster. The
            // conditions below are combined with AND: not inactive, not a credit-card type, and
            // FEC account type 1.
            SqlAccount.AltWhere(SqlAccount.CommitteeId, "=", context.global.sqlcommitteeMaster.CommitteeId.Data);
            SqlAccount.AltWhereAnd(SqlAccount.Inactive, "=", false);
            SqlAccount.AltWhereAnd(SqlAccount.sqlAccountType.CreditCard, "=", false);
            SqlAccount.AltWhereAnd(SqlAccount.AccountFecTypeId, "=", 1);

            // Ordering by AccountId gives the loaded accounts a fixed, repeatable order.
            SqlAccount.strOrder = SqlAccount.AccountId.SqlColName;

            SqlAccount.SqlLoad(sqlconn);
        }

        /// <summary>
        /// Loads refunds of bundled contributions for F3L. Each refund row carries its
        /// contribution's bundler name, home address, contact and candidate ids and the
        /// contribution's election details, joined through the contribution.
        /// </summary>
        public void GetSqlBundledContributionRefunds(ExtCore_SqlConn sqlconn)
        {
            SqlContributionRefund = new TrlCore_SqlTable_ContributionRefund(context);
            SqlContributionRefund.JoinOuter_Contribution();
            SqlContributionRefund.sqlcontribution.JoinOuter_F3LBundlerID_voterid();
            // The bundler's home address is joined through JoinOuter_HomeAddress_IfNormalized, one
            // of several outer joins in this chain. Because they are outer, a refund with a
            // missing contribution, bundler or address can still appear, with those columns empty.
            SqlContributionRefund.sqlcontribution.sqlvoter_F3LBundler.JoinOuter_HomeAddress_IfNormalized();
            SqlContributionRefund.sqlcontribution.JoinOuter_Election();
            SqlContributionRefund.Join_Account();
            // SelectAll takes the refund table's own columns, and the calls below add the joined
            // columns.
            SqlContributionRefund.SelectAll();
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlaccount.AccountFecTypeId);

            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlcontribution.ElectionId);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlcontribution.sqlvoter_F3LBundler.FirstName);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlcontribution.sqlvoter_F3LBundler.MiddleName);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlcontribution.sqlvoter_F3LBundler.LastName);
            SqlContributionRefund.SelectColumn(
                SqlContributionRefund.sqlcontribution.sqlvoter_F3LBundler.Suffix);
            SqlContributionRefund.SelectColumn(
                SqlContributionRefund.sqlcontribution.sqlvoter_F3LBundler.NickName);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlcontribution.sqlvoter_F3LBundler.Title);
            SqlContributionRefund.SelectColumn(
                SqlContributionRefund.sqlcontribution.sqlvoter_F3LBundler.sqladdressHome.Street);
            SqlContributionRefund.SelectColumn(
                SqlContributionRefund.sqlcontribution.sqlvoter_F3LBundler.sqladdressHome.Street2);
            SqlContributionRefund.SelectColumn(
                SqlContributionRefund.sqlcontribution.sqlvoter_F3LBundler.sqladdressHome.Street3);
            SqlContributionRefund.SelectColumn(
                SqlContributionRefund.sqlcontribution.sqlvoter_F3LBundler.sqladdressHome.City);
            SqlContributionRefund.SelectColumn(
                SqlContributionRefund.sqlcontribution.sqlvoter_F3LBundler.sqladdressHome.State);
            SqlContributionRefund.SelectColumn(
                SqlContributionRefund.sqlcontribution.sqlvoter_F3LBundler.sqladdressHome.ZipCode);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlcontribution.sqlvoter_F3LBundler.Occupation);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlcontribution.sqlvoter_F3LBundler.Employer);
            SqlContributionRefund.SelectColumn(
                SqlContributionRefund.sqlcontribution.sqlvoter_F3LBundler.ContributorTypeId);
            SqlContributionRefund.SelectColumn(
                SqlContributionRefund.sqlcontribution.sqlvoter_F3LBundler.EntityFilerId);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlcontribution.sqlvoter_F3LBundler.CandidateXid);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlcontribution.sqlvoter_F3LBundler.ContactId);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlcontribution.sqlelection.ElectionFECCode);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlcontribution.sqlelection.ElectionName);
            SqlContributionRefund.SelectColumn(
                SqlContributionRefund.sqlcontribution.sqlelection.IsRecountCycleFund);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlcontribution.sqlelection.ElectionTypeId);

            // The window starts on Jan 1 or Jul 1 of the period end's year, depending on which
            // side of July 30 that end falls. date2 is midnight on July 30, and date3 is midnight
            // on Jan 1 of the following year.
            var date2 = new DateTime(SqlDisc.PeriodEndDate.Data.Year, 7, 30);
            var date3 = new DateTime(SqlDisc.PeriodEndDate.Data.Year + 1, 1, 1);

            // Example: a period end of June 30, 2024 (or July 29 at 23:59) is before July 30, so
            // refunds from Jan 1, 2024 through the period end load.
            if (SqlDisc.PeriodEndDate.Data < date2.Date)
            {
                SqlContributionRefund.AltWhereDateRange(SqlContributionRefund.Date, new DateTime(SqlDisc.PeriodEndDate.Data.Year, 1, 1), SqlDisc.PeriodEndDate.Data);
            }
            else if (SqlDisc.PeriodEndDate.Data >= date2.Date && SqlDisc.PeriodEndDate.Data < date3.Date)
            {
                SqlContributionRefund.AltWhereDateRange(SqlContributionRefund.Date, new DateTime(SqlDisc.PeriodEndDate.Data.Year, 7, 1), SqlDisc.PeriodEndDate.Data);
            }
            else
            {
                // Reached only when the period end is not before Jan 1 of the year after its own
                // year.
                throw new ExtCore_Exception(
                    "F3L Get Bundled Contributions date range for Where is incorrect");
            }

            // Only rows whose F3LBundleFlag is true are kept, and only refunds from accounts with
            // FEC type 1.
            SqlContributionRefund.AltWhereAnd(SqlContribution.F3LBundleFlag, "=", true);
            SqlContributionRefund.AltWhereAnd(SqlContributionRefund.sqlaccount.AccountFecTypeId, "=", 1);

            // Rows are ordered by the bundler's contact id so each bundler's refunds sit together,
            // then by the raw column listed second.
            SqlContributionRefund.strOrder = SqlContribution.F3LBundlerID_ContactId.SqlColName
                                        + ",CL010568";

            SqlContributionRefund.SqlLoad(sqlconn);
        }
    }
}
