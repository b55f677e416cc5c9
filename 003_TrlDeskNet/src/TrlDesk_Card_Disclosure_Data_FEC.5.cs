/*
 * Builds and runs one expenditure query for disclosure data, and leaves the loaded table in the
 * shared field sqlexpenditure for other members of the partial class. The method creates a fresh
 * expenditure table object over the shared context. It then attaches the joined tables: invoice,
 * candidate, election, category, type, memo payee with zip code, the invoice payee with voter and
 * home address, and account with account type. It copies the cycle-start and period-end fields
 * into the joined objects, picks the columns, filters and orders the rows, and only then loads.
 * The fields context, dtBeginCycle and dtEndingPeriod must already be set before the call.
 */
using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;

namespace TrlDeskNet
{
    public partial class TrlDesk_Card_Disclosure_Data_FEC     
    {
        /// <summary>
        /// Each call replaces sqlexpenditure with a new object, so a table loaded by an earlier
        /// call is dropped. The connection is used only by the final load. All joins, date bounds,
        /// selects, filters and ordering are set on the object first, so SqlLoad sees the complete
        /// query.
        /// </summary>
        public void GetSqlExpenditures(ExtCore_SqlConn sqlconn)
        {
            // Starts from a new table object rather than reusing the old one, so joins and
            // selected columns from a previous call cannot pile up on this query.
            sqlexpenditure = new TrlCore_SqlTable_Expenditure(context);
            // The invoice join comes first because candidate, election and payee are reached
            // through sqlinvoice. Every nested object that a later select reaches into is joined
            // earlier in this method.
            sqlexpenditure.Join_Invoice();
            sqlexpenditure.sqlinvoice.JoinOuter_Candidate();
            sqlexpenditure.sqlinvoice.JoinOuter_Election();
            sqlexpenditure.Join_ExpenditureCategory();
            sqlexpenditure.Join_ExpenditureType();
            // The memo payee is joined from the expenditure itself, separate from the payee
            // reached through the invoice. Its zip code join then hangs off sqlpayeeMemo, so it
            // has to follow this line.
            sqlexpenditure.Join_MemoPayee(); 
            // The invoice payee join takes a fixed string argument, which is passed through
            // exactly as written.
            sqlexpenditure.sqlinvoice.Join_Payee("TB048238");
            sqlexpenditure.sqlpayeeMemo.JoinOuter_ZipCode(); 
            // The chain goes parent before child: the voter is joined from the invoice payee, and
            // the home address from that voter.
            sqlexpenditure.sqlinvoice.sqlpayee.JoinOuter_Voter(); 
            sqlexpenditure.sqlinvoice.sqlpayee.sqlvoter.JoinOuter_HomeAddress_IfNormalized();
            // The account join supports the FEC type filter below, and its account-type join
            // supplies the CreditCard column selected with the memo payee fields.
            sqlexpenditure.Join_Account();
            sqlexpenditure.sqlAccount.Join_AccountType();


            // These bounds are the same two fields used in the expenditure date filter, which
            // keeps the memo payee derivation window matching the rows selected. They are assigned
            // before SqlLoad so they are in place when the query runs.
            sqlexpenditure.sqlpayeeMemo.datetimeCycleStartforDerivation_cyclethurperiod = dtBeginCycle;
            sqlexpenditure.sqlpayeeMemo.datetimePeriodEndforDerivation_cyclethurperiod = dtEndingPeriod;
            // The invoice gets only the period end. Invoice values such as BalanceAtPeriodEnd and
            // CashExpendituresThruPeriodEnd are selected below alongside it.
            sqlexpenditure.sqlinvoice.datetimePeriodEnd = dtEndingPeriod;

            // These are the expenditure's own columns, covering redesignation, returned-check,
            // credit-card and itemization fields.
            sqlexpenditure.SelectColumn(sqlexpenditure.Amount);
            sqlexpenditure.SelectColumn(sqlexpenditure.CheckNumber);
            sqlexpenditure.SelectColumn(sqlexpenditure.ContributionToOtherCandidatesFlag);
            sqlexpenditure.SelectColumn(sqlexpenditure.CreditCardExpenditure);
            sqlexpenditure.SelectColumn(sqlexpenditure.CreditCardExpenditureInvoiceId);
            sqlexpenditure.SelectColumn(sqlexpenditure.CreditCardPaymentExpenditure);
            sqlexpenditure.SelectColumn(sqlexpenditure.CreditCardTransactionId);
            sqlexpenditure.SelectColumn(sqlexpenditure.Description);
            sqlexpenditure.SelectColumn(sqlexpenditure.ElectionId);
            sqlexpenditure.SelectColumn(sqlexpenditure.ExpenditureDate);
            sqlexpenditure.SelectColumn(sqlexpenditure.ExpenditureId);
            sqlexpenditure.SelectColumn(sqlexpenditure.FECMemoFlag);
            sqlexpenditure.SelectColumn(sqlexpenditure.ForceItemization);
            sqlexpenditure.SelectColumn(sqlexpenditure.PreventItemization);
            sqlexpenditure.SelectColumn(sqlexpenditure.PreventScheduleAItemization);
            sqlexpenditure.SelectColumn(sqlexpenditure.InvoiceId);
            sqlexpenditure.SelectColumn(sqlexpenditure.Memo);
            sqlexpenditure.SelectColumn(sqlexpenditure.Memo_UNPAIDREIMBURSMENT);
            sqlexpenditure.SelectColumn(sqlexpenditure.MemoTypeId);
            sqlexpenditure.SelectColumn(sqlexpenditure.Paid);
            sqlexpenditure.SelectColumn(sqlexpenditure.PayeeId);
            sqlexpenditure.SelectColumn(sqlexpenditure.PaymentAccountId);
            sqlexpenditure.SelectColumn(sqlexpenditure.PaymentMethodTypeId);
            sqlexpenditure.SelectColumn(sqlexpenditure.Redesignated);
            sqlexpenditure.SelectColumn(sqlexpenditure.RedesignatedExpId);
            sqlexpenditure.SelectColumn(sqlexpenditure.Redesignation);
            sqlexpenditure.SelectColumn(sqlexpenditure.RedesignationExpId);
            sqlexpenditure.SelectColumn(sqlexpenditure.Reported);
            sqlexpenditure.SelectColumn(sqlexpenditure.ReturnedCheck);
            sqlexpenditure.SelectColumn(sqlexpenditure.ReturnedCheckExpId);
            sqlexpenditure.SelectColumn(sqlexpenditure.ReturnedCheckTransactionId);
            sqlexpenditure.SelectColumn(sqlexpenditure.TransactionId);
            // AccountFecTypeId is selected here and also used in the filter at the end, so each
            // loaded row carries the value it was filtered on.
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlAccount.AccountFecTypeId);


            // ElectionId and InvoiceId are selected from both the expenditure and the invoice.
            // Each is addressed through its own table object, so the pair does not collide.
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.ElectionId);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.CandidateXId);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.InvoiceId);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.CreditCardPayment);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.FinalAmount);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.BalanceAtPeriodEnd);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.CashExpendituresThruPeriodEnd);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.ExpenditureCategoryId);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.ExpenditureTypeId);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.Memo);

            // Candidate name and office columns come through the candidate join made on the
            // invoice.
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlcandidate.LastFirstMiddleName); 
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlcandidate.LastName);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlcandidate.FirstName);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlcandidate.MiddleName);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlcandidate.Title);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlcandidate.Suffix);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlcandidate.CandidateOfficeState);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlcandidate.CandidateFilerId);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlcandidate.CandidateOfficeTypeCode);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlcandidate.CandidateFederalFlag);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlcandidate.CandidateLocalDistrict);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlcandidate.CandidateOfficeDistrict);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlcandidate.CandidatePartyTypeCode);
            
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlcandidate.CandidateXId);

            // ItemizedTransactionCode is taken from the expenditure type joined directly to the
            // expenditure.
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlexpendituretype.ItemizedTransactionCode);

            // The category code and description come from the expenditure category joined directly
            // to the expenditure.
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlexpenditurecategory.ExpenditureCategoryFECCode);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlexpenditurecategory.ExpenditureCategoryDescription);

            // The memo payee's address and identity columns are selected, along with
            // ExpendituresCycleThruPeriodEnd, which is read with the derivation bounds assigned
            // above.
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.PayeeId);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.FirstName);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.LastName);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.CompanyName);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.Street);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.Street2);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.ZipCode);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.City);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.State);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.Phone);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.PhoneExt);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.EntityTypeCode);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.CreditorTypeCode);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.PayeeFilerId);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.PayeeFilerEntityId);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlAccount.sqlAccountType.CreditCard);
            // City and State are selected twice: once from the memo payee and once from the zip
            // code table joined to it. Both copies are available in the loaded row.
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.sqlzipcode_REMOVE_THIS_JOIN.City);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.sqlzipcode_REMOVE_THIS_JOIN.State);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.ExpendituresCycleThruPeriodEnd);


            // THIS IS AS PART OF CANDIDATE A
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlelection.ElectionFECCode);
            // Election columns come through the election join made on the invoice.
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlelection.ElectionName);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlelection.IsRecountCycleFund);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlelection.ElectionTypeId);


            // INCLUDED TO VERIFY VALIDITY
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlpayee.VoterId);

            // INCLUDED TO VERIFY VALIDITY
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlpayee.PayeeId);
            // The invoice payee's filer id, creditor type, address and name are selected
            // separately from the memo payee's. This keeps the two payees distinguishable in one
            // row.
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlpayee.PayeeFilerId);

            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlpayee.CreditorTypeCode);

            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlpayee.Street);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlpayee.Street2);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlpayee.City);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlpayee.State);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlpayee.ZipCode);

            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlpayee.CompanyName);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlpayee.LastName);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlpayee.FirstName);

            // Voter name, contact and home address columns come through the voter and home-address
            // joins. The address join is the one made with JoinOuter_HomeAddress_IfNormalized.
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlpayee.sqlvoter.sqladdressHome.Street);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlpayee.sqlvoter.sqladdressHome.Street2);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlpayee.sqlvoter.sqladdressHome.Street3);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlpayee.sqlvoter.sqladdressHome.City);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlpayee.sqlvoter.sqladdressHome.State);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlpayee.sqlvoter.sqladdressHome.ZipCode);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlpayee.sqlvoter.FirstName);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlpayee.sqlvoter.MiddleName);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlpayee.sqlvoter.Title);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlpayee.sqlvoter.Suffix);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlpayee.sqlvoter.AddressMainHomeId);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlpayee.sqlvoter.LastName);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlpayee.sqlvoter.LastFirstMiddleName);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlpayee.sqlvoter.ContributorTypeId);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlpayee.sqlvoter.Employer);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlpayee.sqlvoter.Occupation);
           
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlpayee.sqlvoter.ContactId);

            // Restricts rows to expenditures dated within the same dtBeginCycle to dtEndingPeriod
            // range given to the derivation bounds.
            sqlexpenditure.AltWhereDateRange(sqlexpenditure.ExpenditureDate, dtBeginCycle, dtEndingPeriod);
            // Adds an AND condition requiring the joined account's AccountFecTypeId to equal 1.
            sqlexpenditure.AltWhereAnd(sqlexpenditure.sqlAccount.AccountFecTypeId, "=", 1);
            // The sort is a comma-separated list built from each column's SqlColName. Rows group
            // by invoice payee, then invoice date and invoice id. Within one invoice they sort by
            // FECMemoFlag, then expenditure date, with ExpenditureId last. For example, two
            // expenditures on the same invoice and date fall back to FECMemoFlag and then
            // ExpenditureId.
            sqlexpenditure.strOrder = sqlexpenditure.sqlinvoice.PayeeId.SqlColName + "," +
                sqlexpenditure.sqlinvoice.InvoiceDate.SqlColName + "," +
                sqlexpenditure.InvoiceId.SqlColName + "," +
                sqlexpenditure.FECMemoFlag.SqlColName + "," +
                sqlexpenditure.ExpenditureDate.SqlColName + "," +
                sqlexpenditure.ExpenditureId.SqlColName;
            // Runs the assembled query on the given connection as the final step, after every
            // join, bound, column, filter and ordering has been set.
            sqlexpenditure.SqlLoad(sqlconn);
        }
    }
}
