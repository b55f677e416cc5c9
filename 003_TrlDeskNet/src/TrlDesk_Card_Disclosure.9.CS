using System.Windows.Forms;

namespace TrlDeskNet
{
    public abstract partial class TrlDesk_Card_Disclosure : TrlDesk_Panel_Card
    {
        public void GetSqlLoanPayments()
        {
            frmProgressxx.SetText("Loading Loan Payment information");

            sqlloanpaymentxx = new TrlCore.TrlCore_SqlTable_LoanPayment(context);
            sqlloanpaymentxx.Join_Loan();
            sqlloanpaymentxx.sqlloan.Join_Lender();
            sqlloanpaymentxx.Join_Account();
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlaccount.BankName);
            sqlloanpaymentxx.sqlloan.sqllender.JoinOuter_ZipCode();

            sqlloanpaymentxx.SelectAll();
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.Include);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.Amount);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.Date);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.LoanId);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.Balance);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.BankLoan);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.PrincipalPaid);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.PrincipalPaidThisPeriod);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.BalanceAtPeriodStart);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.BalanceAtPeriodEnd);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.TotalBeginPeriodPrincipalPayments);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.sqllender.CompanyName);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.sqllender.FirstName);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.sqllender.LastName);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.sqllender.Street);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.sqllender.Street2);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.sqllender.City);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.sqllender.State);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.sqllender.ZipCode);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.sqllender.EntityTypeCode);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.sqllender.LenderId);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.sqllender.Occupation);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.sqllender.Employer);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.sqllender.HomePhone);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.sqllender.WorkPhone);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.sqllender.NationCode);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.sqllender.sqlzipcode.City);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.sqllender.sqlzipcode.State);

            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.sqllender.CorporationTypeId);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.sqllender.StateRelationId);

            GetSqlLoanPayments_SetWhere();
            GetSqlLoanPayments_SetWhere();
            GetSqlLoanPayments_SetOrder();

            sqlloanpaymentxx.SqlLoad(null);

            frmProgressxx.Step();
        }
        // LA F103 Transaction Schedule
        public void GetSqlLoanPayments_F103()
        {
            if (StateID != 18)
            {
                MessageBox.Show("This state does not need the LA state F103 Loan Payment information.\n"
                    + ExtCore.ExtCore_Debug.GetSourceLoc() );        
                return;
            }
            frmProgressxx.SetText("Loading Loan Payment information");

            sqlloanpaymentxx = new TrlCore.TrlCore_SqlTable_LoanPayment(context);
            sqlloanpaymentxx.Join_Loan();
            sqlloanpaymentxx.sqlloan.Join_Lender();

            sqlloanpaymentxx.SelectAll();
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.sqllender.CompanyName);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.sqllender.FirstName);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.sqllender.LastName);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.sqllender.Street);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.sqllender.Street2);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.sqllender.ZipCode);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.Amount);
            sqlloanpaymentxx.SelectColumn(sqlloanpaymentxx.sqlloan.sqllender.EntityTypeCode);
            sqlloanpaymentxx.AltWhereIn(sqlloanpaymentxx.sqlloan.ElectionId, intElectionPrimary, intElectionGeneral);
            sqlloanpaymentxx.AltWhereDateRangeAnd(sqlloanpaymentxx.Date, dtBeginPeriod,
                dtEndingPeriod);
            sqlloanpaymentxx.SqlLoad(null);

            frmProgressxx.Step();
        }

        public virtual void GetSqlLoanPayments_SetOrder()
        {
            sqlloanpaymentxx.SetOrder(sqlloanpaymentxx.sqlloan.sqllender.CompanyName
                , sqlloanpaymentxx.sqlloan.sqllender.LastName
                , sqlloanpaymentxx.sqlloan.sqllender.FirstName
                , sqlloanpaymentxx.Date, sqlloanpaymentxx.LoanId);
        }

        public virtual void GetSqlLoanPayments_SetWhere()
        {
            string strWhere;
            string strElectionWhere;
            string strAmtWhere;

            strWhere = ExtCore.ExtCore_SqlTable.StringFromDateRange(context, sqlloanpaymentxx.Date
            , dtBeginPeriod, dtEndingPeriod);

            if (sqldisclosurespec.LimitAggregateToElection.Data == true)
            {
                strElectionWhere = sqlloanpaymentxx.sqlloan.ElectionId.SqlColName + " IN ("
                + intElectionPrimary.ToString()
                + "," + intElectionGeneral.ToString() + ")";
                strWhere = ExtCore.ExtCore_SqlTable.StringFromAnd(context, strWhere, strElectionWhere);
            }
            strAmtWhere = ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqlloanpaymentxx.AmountTotal, "<>", 0m);

            strWhere = ExtCore.ExtCore_SqlTable.StringFromAnd(context, strWhere, strAmtWhere);
            sqlloanpaymentxx.strWhere = strWhere;
        }
        
        public void GetSqlLoans()
        {
            frmProgressxx.SetText("Loading Loan information");

            sqlloanxx = new TrlCore.TrlCore_SqlTable_Loan(context);
            sqlloanxx.Join_Lender();
            sqlloanxx.sqllender.JoinOuter_Voter();
            sqlloanxx.sqllender.JoinOuter_ZipCode();
            sqlloanxx.JoinOuter_Account();

            string strWhere;
            string strSubQuery;

            strWhere = ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL011680", "<"
                , sqlloanxx.WrapDate(dtEndingPeriod.AddDays(+1)), false);
            strSubQuery = sqlloanxx.GetSql_Sum("TB011677", "CL011687", "CL011683",
                strWhere);
            sqlloanxx.SelectColumn(sqlloanxx.PrincipalPaid, strSubQuery);
            strWhere = ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL011680", "<" 
                , sqlloanxx.WrapDate(dtEndingPeriod.AddDays(+1)), false);
            strSubQuery = sqlloanxx.GetSql_Sum("TB011677", "CL011682", "CL011683",
                strWhere);
            sqlloanxx.SelectColumn(sqlloanxx.InterestPaid, strSubQuery);

            strWhere = ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL011680", "<"
                , sqlloanxx.WrapDate(dtEndingPeriod.AddDays(+1)), false);
            strSubQuery = sqlloanxx.GetSql_Sum("TB011677", "CL011678", "CL011683", strWhere);
            sqlloanxx.SelectColumn(sqlloanxx.TotalPayments, strSubQuery);

            strWhere = ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL011680", "<", 
            sqlloanxx.WrapDate(dtBeginPeriod), false);
            strSubQuery = sqlloanxx.GetSql_Sum("TB011677", "CL011687", "CL011683", strWhere);
            sqlloanxx.SelectColumn(sqlloanxx.TotalBeginPeriodPrincipalPayments, strSubQuery);
            
            strWhere = ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL011680", "<"
                , sqlloanxx.WrapDate(dtBeginPeriod), false);
            strSubQuery = sqlloanxx.GetSql_Sum("TB011677", "CL011682", "CL011683", strWhere);
            sqlloanxx.SelectColumn(sqlloanxx.TotalBeginPeriodInterestPayments, strSubQuery);

            sqlloanxx.SelectColumn(sqlloanxx.Include);
            sqlloanxx.SelectColumn(sqlloanxx.AccountFecTypeId);
            sqlloanxx.SelectColumn(sqlloanxx.Amount);
            sqlloanxx.SelectColumn(sqlloanxx.Balance);
            sqlloanxx.SelectColumn(sqlloanxx.BankLoan);
            sqlloanxx.SelectColumn(sqlloanxx.CheckNumber);
            sqlloanxx.SelectColumn(sqlloanxx.Date);
            sqlloanxx.SelectColumn(sqlloanxx.DateDue);
            sqlloanxx.SelectColumn(sqlloanxx.DepositAccountId);
            sqlloanxx.SelectColumn(sqlloanxx.DepositDate);
            sqlloanxx.SelectColumn(sqlloanxx.Deposited);
            sqlloanxx.SelectColumn(sqlloanxx.DepositId);
            sqlloanxx.SelectColumn(sqlloanxx.Description);
            sqlloanxx.SelectColumn(sqlloanxx.ElectionId);
            sqlloanxx.SelectColumn(sqlloanxx.Guarantors);
            sqlloanxx.SelectColumn(sqlloanxx.IncludeInDeposit);
            sqlloanxx.SelectColumn(sqlloanxx.InsufficientFundsFlag);
            sqlloanxx.SelectColumn(sqlloanxx.InterestRate);
            sqlloanxx.SelectColumn(sqlloanxx.LenderId);
            sqlloanxx.SelectColumn(sqlloanxx.LineOfCredit);
            sqlloanxx.SelectColumn(sqlloanxx.LoanCollateralAccountId);
            sqlloanxx.SelectColumn(sqlloanxx.LoanCollateralFutureReceipts);
            sqlloanxx.SelectColumn(sqlloanxx.LoanCollateralFutureReceiptsDescr);
            sqlloanxx.SelectColumn(sqlloanxx.LoanCollateralFutureReceiptsValue);
            sqlloanxx.SelectColumn(sqlloanxx.LoanCollateralOther);
            sqlloanxx.SelectColumn(sqlloanxx.LoanCollateralPerfectedInterest);
            sqlloanxx.SelectColumn(sqlloanxx.LoanCollateralTraditional);
            sqlloanxx.SelectColumn(sqlloanxx.LoanCollateralTraditionalDescr);
            sqlloanxx.SelectColumn(sqlloanxx.LoanCollateralTraditionalValue);
            sqlloanxx.SelectColumn(sqlloanxx.LoanCollateralTypeId);
            sqlloanxx.SelectColumn(sqlloanxx.InterestPaidYearThruPeriodEnd);
            sqlloanxx.SelectColumn(sqlloanxx.LoanId);
            sqlloanxx.SelectColumn(sqlloanxx.LoanRepaymentBasis);
            sqlloanxx.SelectColumn(sqlloanxx.MiscString1);
            sqlloanxx.SelectColumn(sqlloanxx.MemoText);
            sqlloanxx.SelectColumn(sqlloanxx.Paid);
            sqlloanxx.SelectColumn(sqlloanxx.Reported);
            sqlloanxx.SelectColumn(sqlloanxx.Restructured);
            sqlloanxx.SelectColumn(sqlloanxx.RestructuredOriginalDate);
            sqlloanxx.SelectColumn(sqlloanxx.TransactionId);
            sqlloanxx.SelectColumn(sqlloanxx.AmountThisPeriod);
            sqlloanxx.SelectColumn(sqlloanxx.BalanceAtPeriodEnd);
            sqlloanxx.SelectColumn(sqlloanxx.ContributionsYearThruPeriodEnd);
            sqlloanxx.SelectColumn(sqlloanxx.BalanceAtPeriodStart);
            sqlloanxx.SelectColumn(sqlloanxx.PrincipalPaidThisPeriod);
            sqlloanxx.SelectColumn(sqlloanxx.PrincipalForgivenThisPeriod);
            sqlloanxx.SelectColumn(sqlloanxx.InterestPaidThisPeriod);
            sqlloanxx.SelectColumn(sqlloanxx.sqlaccount.AccountId);
            sqlloanxx.SelectColumn(sqlloanxx.sqlaccount.AccountName);
            sqlloanxx.SelectColumn(sqlloanxx.sqlaccount.BankName);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.LoansBeforePeriod);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.LoansThisPeriod);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.LoansThruPeriodEnd);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.LoansYearThruPeriodEnd);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.AuthTitle);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.BusFaxPhone);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.BusStreet);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.BusZipCode);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.CandidateFlag);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.CompanyName);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.CreditorTypeCode);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.Employer);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.EntityFilerId);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.EntityTypeCode);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.FaxPhone);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.FirstName);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.HomePhone);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.LastName);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.LenderId);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.NationCode);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.Occupation);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.Street);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.Street2);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.City);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.State);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.WorkPhone);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.ZipCode);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.sqlzipcode.City);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.sqlzipcode.State);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.sqlvoter.GuaranteeTotalYearThruPeriodEnd);

            sqlloanxx.SelectColumn(sqlloanxx.sqllender.CorporationTypeId);
            sqlloanxx.SelectColumn(sqlloanxx.sqllender.StateRelationId);

            GetSqlLoans_SetWhere();
            GetSqlLoans_SetOrder();

            sqlloanxx.SqlLoad(null);

            frmProgressxx.Step();
        }

        public virtual void GetSqlLoans_SetOrder()
        {
            sqlloanxx.SetOrder(sqlloanxx.sqllender.CompanyName
                , sqlloanxx.sqllender.LastName
                , sqlloanxx.sqllender.FirstName, sqlloanxx.LenderId);
        }

        public virtual void GetSqlLoans_SetWhere()
        {
            string strWhere;
            string strElectionWhere;
            string strAmtWhere;

            strWhere = ExtCore.ExtCore_SqlTable.StringFromDateTo(context, sqlloanxx.Date, dtEndingPeriod);

            if (sqldisclosurespec.LimitAggregateToElection.Data == true)
            {
                strElectionWhere = sqlloanxx.ElectionId.SqlColName + " IN ("
                + intElectionPrimary.ToString() +"," + intElectionGeneral.ToString() + ")";
                strWhere = ExtCore.ExtCore_SqlTable.StringFromAnd(context, strWhere, strElectionWhere);
            }
            strAmtWhere = ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqlloanxx.Amount, "<>", 0m);
            strWhere = ExtCore.ExtCore_SqlTable.StringFromAnd(context, strWhere, strAmtWhere);

            sqlloanxx.strWhere = strWhere;
        }
    }
}
