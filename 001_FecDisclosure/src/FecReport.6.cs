/*
 * Builds and runs one expenditure query. It reads every expenditure in the current cycle up to the
 * period end, along with its invoice, candidate, election, category, type, payees, voter, home
 * address and account. The query object is stored in the shared SqlExpenditure field and replaced
 * on each call. It takes its date window from SqlDisc, so SqlDisc's cycle begin and period end
 * dates must be set before the call. Joins, date settings, column selection, filters and ordering
 * are all configured first, and only the last step touches the connection, through SqlLoad.
 */
namespace FecDisclosure
    {
    public partial class FecReport
        {
        /// <summary>
        /// Uses the context and SqlDisc members already on this report and needs sqlconn only for
        /// the final load. Any earlier SqlExpenditure, with its joins, columns and loaded rows, is
        /// dropped when the field is reassigned.
        /// </summary>
        public void GetSqlExpenditures(ExtCore.ExtCore_SqlConn sqlconn)
            {
            // A new table object on every call means joins, columns and filters from an earlier
            // run cannot pile up on this one.
            SqlExpenditure = new TrlCore.TrlCore_SqlTable_Expenditure(context);
            SqlExpenditure.Join_Invoice();
            // Calls through sqlinvoice are placed after Join_Invoice, since each nested object
            // here is reached through the one joined before it. Candidate and election use the
            // JoinOuter_ variants, while category, type and memo payee use Join_.
            SqlExpenditure.sqlinvoice.JoinOuter_Candidate();
            SqlExpenditure.sqlinvoice.JoinOuter_Election();
            SqlExpenditure.Join_ExpenditureCategory();
            SqlExpenditure.Join_ExpenditureType();
            SqlExpenditure.Join_MemoPayee();
            // The fixed string argument is passed to Join_Payee unchanged.
            SqlExpenditure.sqlinvoice.Join_Payee("TB048238");

            // Each nested join hangs off an earlier one: the zip code off the memo payee, the
            // voter off the invoice's payee, and the home address off that voter.
            SqlExpenditure.sqlpayeeMemo.JoinOuter_ZipCode();
            SqlExpenditure.sqlinvoice.sqlpayee.JoinOuter_Voter();
            SqlExpenditure.sqlinvoice.sqlpayee.sqlvoter.JoinOuter_HomeAddress_IfNormalized();
            // The account and account type joins feed the CreditCard column selected below and the
            // AccountFecTypeId filter near the end.
            SqlExpenditure.Join_Account();
            SqlExpenditure.sqlAccount.Join_AccountType();


            // These dates are copied from SqlDisc onto the joined objects before columns are
            // chosen and the query is loaded. They are the same two dates the row filter uses, so
            // the cycle-through-period values and the row window cover one span.
            SqlExpenditure.sqlpayeeMemo.datetimeCycleStartforDerivation_cyclethurperiod = SqlDisc.CycleBeginDate.Data;
            SqlExpenditure.sqlpayeeMemo.datetimePeriodEndforDerivation_cyclethurperiod = SqlDisc.PeriodEndDate.Data;
            // The invoice also gets the period end, alongside its BalanceAtPeriodEnd and
            // CashExpendituresThruPeriodEnd columns selected below.
            SqlExpenditure.sqlinvoice.datetimePeriodEnd = SqlDisc.PeriodEndDate.Data;

            // Columns from the expenditure row itself come first: amount, check and credit card
            // links, itemization flags, memo fields, redesignation and returned check links, and
            // ids.
            SqlExpenditure.SelectColumn(SqlExpenditure.Amount);
            SqlExpenditure.SelectColumn(SqlExpenditure.CheckNumber);
            SqlExpenditure.SelectColumn(SqlExpenditure.ContributionToOtherCandidatesFlag);
            SqlExpenditure.SelectColumn(SqlExpenditure.CreditCardExpenditure);
            SqlExpenditure.SelectColumn(SqlExpenditure.CreditCardExpenditureInvoiceId);
            SqlExpenditure.SelectColumn(SqlExpenditure.CreditCardPaymentExpenditure);
            SqlExpenditure.SelectColumn(SqlExpenditure.CreditCardTransactionId);
            SqlExpenditure.SelectColumn(SqlExpenditure.Description);
            SqlExpenditure.SelectColumn(SqlExpenditure.ElectionId);
            SqlExpenditure.SelectColumn(SqlExpenditure.ExpenditureDate);
            SqlExpenditure.SelectColumn(SqlExpenditure.ExpenditureId);
            SqlExpenditure.SelectColumn(SqlExpenditure.FECMemoFlag);
            SqlExpenditure.SelectColumn(SqlExpenditure.ForceItemization);
            SqlExpenditure.SelectColumn(SqlExpenditure.PreventItemization);
            SqlExpenditure.SelectColumn(SqlExpenditure.PreventScheduleAItemization);
            SqlExpenditure.SelectColumn(SqlExpenditure.InvoiceId);
            SqlExpenditure.SelectColumn(SqlExpenditure.Memo);
            SqlExpenditure.SelectColumn(SqlExpenditure.Memo_UNPAIDREIMBURSMENT);
            SqlExpenditure.SelectColumn(SqlExpenditure.MemoTypeId);
            SqlExpenditure.SelectColumn(SqlExpenditure.Paid);
            SqlExpenditure.SelectColumn(SqlExpenditure.PayeeId);
            SqlExpenditure.SelectColumn(SqlExpenditure.PaymentAccountId);
            SqlExpenditure.SelectColumn(SqlExpenditure.PaymentMethodTypeId);
            SqlExpenditure.SelectColumn(SqlExpenditure.Redesignated);
            SqlExpenditure.SelectColumn(SqlExpenditure.RedesignatedExpId);
            SqlExpenditure.SelectColumn(SqlExpenditure.Redesignation);
            SqlExpenditure.SelectColumn(SqlExpenditure.RedesignationExpId);
            SqlExpenditure.SelectColumn(SqlExpenditure.Reported);
            SqlExpenditure.SelectColumn(SqlExpenditure.ReturnedCheck);
            SqlExpenditure.SelectColumn(SqlExpenditure.ReturnedCheckExpId);
            SqlExpenditure.SelectColumn(SqlExpenditure.ReturnedCheckTransactionId);
            SqlExpenditure.SelectColumn(SqlExpenditure.TransactionId);
            // AccountFecTypeId is both selected here and filtered on below. The invoice columns
            // that follow include its own ElectionId next to the expenditure's ElectionId.
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlAccount.AccountFecTypeId);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.ElectionId);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.CandidateXId);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.InvoiceId);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.CreditCardPayment);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.FinalAmount);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.BalanceAtPeriodEnd);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.CashExpendituresThruPeriodEnd);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.ExpenditureCategoryId);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.ExpenditureTypeId);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.Memo);
            // Candidate name parts are selected both as one combined LastFirstMiddleName and as
            // separate pieces.
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlcandidate.LastFirstMiddleName);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlcandidate.LastName);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlcandidate.FirstName);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlcandidate.MiddleName);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlcandidate.Title);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlcandidate.Suffix);

            // Candidate office, district, party and filer columns come from the same candidate
            // join as the names.
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlcandidate.CandidateOfficeState);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlcandidate.CandidateFilerId);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlcandidate.CandidateOfficeTypeCode);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlcandidate.CandidateFederalFlag);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlcandidate.CandidateLocalDistrict);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlcandidate.CandidateOfficeDistrict);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlcandidate.CandidatePartyTypeCode);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlcandidate.CandidateXId);

            // Codes and description come from the type and category joined at the start.
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlexpendituretype.ItemizedTransactionCode);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlexpenditurecategory.ExpenditureCategoryFECCode);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlexpenditurecategory.ExpenditureCategoryDescription);
            // Memo payee columns are kept apart from the invoice payee columns further down, since
            // both payees are joined and each has its own name and address fields.
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlpayeeMemo.PayeeId);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlpayeeMemo.FirstName);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlpayeeMemo.LastName);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlpayeeMemo.CompanyName);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlpayeeMemo.Street);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlpayeeMemo.Street2);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlpayeeMemo.ZipCode);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlpayeeMemo.City);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlpayeeMemo.State);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlpayeeMemo.Phone);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlpayeeMemo.PhoneExt);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlpayeeMemo.EntityTypeCode);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlpayeeMemo.CreditorTypeCode);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlpayeeMemo.PayeeFilerId);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlpayeeMemo.PayeeFilerEntityId);

            // The CreditCard flag comes through sqlAccount.sqlAccountType, which exists only
            // because of the Join_AccountType call above.
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlAccount.sqlAccountType.CreditCard);
            // The zip code join's City and State are selected next to the memo payee's own City
            // and State, so both pairs are present in the result.
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlpayeeMemo.sqlzipcode_REMOVE_THIS_JOIN.City);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlpayeeMemo.sqlzipcode_REMOVE_THIS_JOIN.State);

            // This column depends on the cycle start and period end dates set on sqlpayeeMemo
            // above.
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlpayeeMemo.ExpendituresCycleThruPeriodEnd);
            // Election columns come from the election outer-joined onto the invoice.
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlelection.ElectionFECCode);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlelection.ElectionName);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlelection.IsRecountCycleFund);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlelection.ElectionTypeId);
            // Invoice payee columns include VoterId, which links to the voter joined off this
            // payee.
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlpayee.VoterId);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlpayee.PayeeId);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlpayee.PayeeFilerId);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlpayee.CreditorTypeCode);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlpayee.Street);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlpayee.Street2);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlpayee.City);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlpayee.State);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlpayee.ZipCode);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlpayee.CompanyName);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlpayee.LastName);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlpayee.FirstName);
            // The voter's home address columns come from JoinOuter_HomeAddress_IfNormalized. They
            // sit beside the payee's own Street, City, State and ZipCode, so both addresses are
            // available.
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlpayee.sqlvoter.sqladdressHome.Street);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlpayee.sqlvoter.sqladdressHome.Street2);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlpayee.sqlvoter.sqladdressHome.Street3);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlpayee.sqlvoter.sqladdressHome.City);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlpayee.sqlvoter.sqladdressHome.State);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlpayee.sqlvoter.sqladdressHome.ZipCode);
            // Voter name, contributor type, employer, occupation and contact id round out the
            // selected columns.
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlpayee.sqlvoter.FirstName);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlpayee.sqlvoter.MiddleName);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlpayee.sqlvoter.Title);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlpayee.sqlvoter.Suffix);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlpayee.sqlvoter.AddressMainHomeId);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlpayee.sqlvoter.LastName);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlpayee.sqlvoter.LastFirstMiddleName);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlpayee.sqlvoter.ContributorTypeId);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlpayee.sqlvoter.Employer);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlpayee.sqlvoter.Occupation);
            SqlExpenditure.SelectColumn(SqlExpenditure.sqlinvoice.sqlpayee.sqlvoter.ContactId);

            // Rows are limited by ExpenditureDate to the range from SqlDisc.CycleBeginDate through
            // SqlDisc.PeriodEndDate. An expenditure dated before the cycle began is left out, even
            // when its invoice is in range.
            SqlExpenditure.AltWhereDateRange(SqlExpenditure.ExpenditureDate,
                                             SqlDisc.CycleBeginDate.Data,
                                             SqlDisc.PeriodEndDate.Data);
            // Only expenditures whose joined account has AccountFecTypeId equal to 1 are kept, and
            // this is added to the date range condition with AND.
            SqlExpenditure.AltWhereAnd(SqlExpenditure.sqlAccount.AccountFecTypeId, "=", 1);
            // The order string joins column names with commas and gives no direction. Rows are
            // grouped by invoice payee, then by invoice date and invoice id, so one invoice's
            // expenditures sit together. Within an invoice, rows are sorted by memo flag, then
            // date, then ExpenditureId, which settles ties among the earlier keys. The payee and
            // invoice date sort columns are not in the select list.
            SqlExpenditure.strOrder = SqlExpenditure.sqlinvoice.PayeeId.SqlColName + ","
                                                + SqlExpenditure.sqlinvoice.InvoiceDate.SqlColName + ","
                                                + SqlExpenditure.InvoiceId.SqlColName + ","
                                                + SqlExpenditure.FECMemoFlag.SqlColName + ","
                                                + SqlExpenditure.ExpenditureDate.SqlColName + ","
                                                + SqlExpenditure.ExpenditureId.SqlColName;

            // Loading is the only step that uses sqlconn. The rows stay in SqlExpenditure for the
            // report code that reads them afterward.
            SqlExpenditure.SqlLoad(sqlconn);
            }
        }
    }
