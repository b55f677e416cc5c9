/*
 * Loads three result sets for a disclosure card: invoices with payee and expenditure category
 * data, loan guarantees with loan, lender and voter data, and loans out with voter data. Each
 * loader follows the same sequence: show a progress message, build a new table object, add joins,
 * pick columns, set the filter and sort order, call SqlLoad, then advance the progress bar once.
 * The filter and sort for invoices and loan guarantees sit in virtual methods, so a derived card
 * can change what loads without repeating the column lists. All three read shared card state:
 * context, frmProgressxx, sqldisclosurespec, the period dates and the primary and general election
 * ids.
 */
#region

using ExtCore;
using ExtDeskNet;
using TrlCore;

#endregion




namespace TrlDeskNet
{
    public abstract partial class TrlDesk_Card_Disclosure : TrlDesk_Panel_Card
    {
        #region -------- GetSqlExpenditure

        /// <summary>
        /// Builds and runs the invoice query. Each call assigns a new table object to sqlinvoicexx,
        /// so rows from an earlier call are no longer reachable through that field. The progress
        /// form gets exactly one SetText and one Step.
        /// </summary>
        public void GetSqlInvoices()
        {
            frmProgressxx.SetText("Loading Invoice information");

            sqlinvoicexx = new TrlCore_SqlTable_Invoice(context);

            // Joins come before any SelectColumn that reads through sqlpayee,
            // sqlexpenditurecategory, sqlexpendituretype or sqlstateexpenditurecategory, because
            // those column references are taken from the joined tables.
            sqlinvoicexx.Join_Payee();


            sqlinvoicexx.Join_ExpenditureCategory();
            sqlinvoicexx.Join_ExpenditureType();
            // Unlike the other invoice joins, this one is an outer join and is given the alias
            // string passed in.
            sqlinvoicexx.JoinOuter_StateExpenditureCategory("TB052710");


            // Takes every invoice column, including virtual ones. The calls below add columns from
            // the joined tables on top of that set.
            sqlinvoicexx.SelectAllIncludingVirtual();


            // ########## from SqlPayee

            sqlinvoicexx.SelectColumn(sqlinvoicexx.sqlpayee.EntityTypeCode);
            sqlinvoicexx.SelectColumn(sqlinvoicexx.sqlpayee.PayeeFilerId);

            sqlinvoicexx.SelectColumn(sqlinvoicexx.sqlpayee.CreditorTypeCode);
            sqlinvoicexx.SelectColumn(sqlinvoicexx.sqlpayee.CorporationTypeId);


            // ########## from SqlPayee

            sqlinvoicexx.SelectColumn(sqlinvoicexx.sqlpayee.CompanyName);
            sqlinvoicexx.SelectColumn(sqlinvoicexx.sqlpayee.FirstName);
            sqlinvoicexx.SelectColumn(sqlinvoicexx.sqlpayee.LastName);

            sqlinvoicexx.SelectColumn(sqlinvoicexx.sqlpayee.Street);
            sqlinvoicexx.SelectColumn(sqlinvoicexx.sqlpayee.Street2);
            sqlinvoicexx.SelectColumn(sqlinvoicexx.sqlpayee.City);
            sqlinvoicexx.SelectColumn(sqlinvoicexx.sqlpayee.State);
            sqlinvoicexx.SelectColumn(sqlinvoicexx.sqlpayee.ZipCode);
            sqlinvoicexx.SelectColumn(sqlinvoicexx.sqlpayee.NationCode);

            
            sqlinvoicexx.SelectColumn(sqlinvoicexx.sqlpayee.Phone);
            sqlinvoicexx.SelectColumn(sqlinvoicexx.sqlpayee.PhoneExt);

            sqlinvoicexx.SelectColumn(sqlinvoicexx.sqlpayee.Email);

            sqlinvoicexx.SelectColumn(sqlinvoicexx.sqlpayee.RelatedCommitteeId);


            // ########## from SqlExpenditureCategory

            sqlinvoicexx.SelectColumn(sqlinvoicexx.sqlexpenditurecategory.ExpenditureCategoryStateCode);
            sqlinvoicexx.SelectColumn(sqlinvoicexx.sqlexpenditurecategory.ExpenditureCategoryDescription);

            // ########## from SqlExpenditureType

            sqlinvoicexx.SelectColumn(sqlinvoicexx.sqlexpendituretype.ExpenditureType);


            // ########## from SqlStateExpenditureCategory

            sqlinvoicexx.SelectColumn(sqlinvoicexx.sqlstateexpenditurecategory.StateExpenditureCategoryId);
            sqlinvoicexx.SelectColumn(sqlinvoicexx.sqlstateexpenditurecategory.ExpenditureCode);


            // ########## from SqlPayee

            sqlinvoicexx.SelectColumn(sqlinvoicexx.sqlpayee.StateRelationId);
 





            // Filter and order are set before SqlLoad so the load uses them. Both methods are
            // virtual, so an override changes which rows are loaded and in what order.
            GetSqlInvoices_SetWhere();
            GetSqlInvoices_SetOrder();

            sqlinvoicexx.SqlLoad();

            frmProgressxx.Step();
        }

        /// <summary>
        /// Sorts by payee company name, then last and first name, then invoice date. All invoices
        /// for one payee end up together in date order.
        /// </summary>
        public virtual void GetSqlInvoices_SetOrder()
        {
            sqlinvoicexx.SetOrder(
                    sqlinvoicexx.sqlpayee.CompanyName,
                    sqlinvoicexx.sqlpayee.LastName,
                    sqlinvoicexx.sqlpayee.FirstName,
                    sqlinvoicexx.InvoiceDate
                );
        }

        /// <summary>
        /// Builds the invoice WHERE clause from up to three conditions joined with AND: invoice
        /// date up to dtEndingPeriod, an optional election restriction, and a non-zero
        /// OriginalAmount.
        /// </summary>
        public virtual void GetSqlInvoices_SetWhere()
        {
            string s;
            string sBetweenDates;
            string sMostImportantCondition;


            // Only an upper date bound is used, so invoices before dtBeginPeriod are included as
            // well. The loan guarantee filter below uses both bounds.
            sBetweenDates = ExtCore_SqlTable.StringFromDateTo(context, sqlinvoicexx.InvoiceDate, this.dtEndingPeriod);

            if (sqldisclosurespec.LimitAggregateToElection.Data)
            {
                // The ids are concatenated into the SQL text. For example, primary 5 and general 6
                // produce "<ElectionId column> IN (5,6)".
                s = sqlinvoicexx.ElectionId.SqlColName + " IN (" + this.intElectionPrimary + "," + this.intElectionGeneral + ")";
                sBetweenDates = ExtCore_SqlTable.StringFromAnd(context, sBetweenDates, s);
            }


            // Invoices whose original amount is exactly zero are left out.
            s = ExtCore_SqlTable.StringFromRelation(context, sqlinvoicexx.OriginalAmount, "<>", decimal.Zero);
            sBetweenDates = ExtCore_SqlTable.StringFromAnd(context, sBetweenDates, s);

            sMostImportantCondition = sBetweenDates;


            // Assigns the clause rather than appending to it, so any earlier strWhere on the
            // object is replaced.
            sqlinvoicexx.strWhere = sMostImportantCondition;
        }


         #endregion


        #region -------- GetSqlLoanGuarantees

        /// <summary>
        /// Builds and runs the loan guarantee query through the same sequence as invoices, with a
        /// new object stored in sqlloanguaranteexx on each call.
        /// </summary>
        public void GetSqlLoanGuarantees()
        {
            frmProgressxx.SetText("Loading Loan Guarantee information");


            sqlloanguaranteexx = new TrlCore_SqlTable_LoanGuarantee(context);
            // The guarantee table and the joined loan table both get explicit alias strings. The
            // reason for aliases is given in the comment below.
            sqlloanguaranteexx.TableNameAs = "TB045875";

            sqlloanguaranteexx.Join_Loan("TB045766");
            sqlloanguaranteexx.Join_Voter();

            // The lender join is made on the loan table object, not on the guarantee, so lender
            // columns are reached through sqlloan.sqllender.
            sqlloanguaranteexx.sqlloan.Join_Lender();

            // The home, work and default display addresses are all outer joins, and the nation
            // join hangs off the display address only. This is why NationName is selected only for
            // that address.
            sqlloanguaranteexx.sqlvoter.JoinOuter_HomeAddress_IfNormalized();
            sqlloanguaranteexx.sqlvoter.JoinOuter_WorkAddress();

            sqlloanguaranteexx.sqlvoter.JoinOuter_DefaultDisplayAddress();
            sqlloanguaranteexx.sqlvoter.sqladdressDefaultDisplay.JoinOuter_Nation();


            // Without table aliases the join fails with:
            // Join exception. Table 'nation' appears to be included in the join more than once and in a way that's not allowed. 
            // Please use TableNameAs to give said table a temporary name.



            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.LoanGuaranteeId);
            // Identity and amount columns of the guarantee itself. The loan, lender and voter
            // columns follow, each read through its joined table object.
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.VoterId);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.ElectionId);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.LoanId);

            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.Amount);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.AmountThisPeriod);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.AmountThruPeriodEnd);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.AllAmountsYearThruPeriodEnd);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.LoanPercentage);


            // Columns from the joined loan. The WHERE clause also filters on this table's Date.
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlloan.Date);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlloan.BalanceAtPeriodStart);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlloan.BalanceAtPeriodEnd);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlloan.DateDue);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlloan.AllLoansAmountYearThruPeriodEnd);

            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlloan.sqllender.CompanyName);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlloan.sqllender.FirstName);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlloan.sqllender.LastName);

            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.FirstName);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.LastName);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.MiddleName);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.Suffix);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.Title);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.NickName);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.BirthDate);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.JobTitle);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.Occupation);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.Employer);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.Sex);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.EmailAddress);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.ContactId);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.VoterNumber);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.ContributorTypeId);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.CorporationTypeId);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.EntityFilerId);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.IfCAandCmmtWhoIsTreasurer_ContactId);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.ContributionTotalYearThruPeriodEnd);


            // The voter's home and work address ids are selected alongside the AddressId of each
            // joined address row.
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.AddressMainHomeId);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.AddressMainWorkId);
           


            // These addresses come from outer joins, so their columns can be empty for a voter who
            // has no matching address row.
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.sqladdressHome.Street);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.sqladdressHome.Street2);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.sqladdressHome.City);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.sqladdressHome.County);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.sqladdressHome.State);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.sqladdressHome.ZipCode);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.sqladdressHome.AddressId);

            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.PhoneHome);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.PhoneHomeExt);

            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.PhoneBus);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.PhoneBusExt);


            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.sqladdressWork.Street);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.sqladdressWork.Street2);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.sqladdressWork.City);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.sqladdressWork.County);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.sqladdressWork.State);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.sqladdressWork.ZipCode);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.sqladdressWork.AddressId);
            

            // Only the default display address carries NationCode and the joined NationName.
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.sqladdressDefaultDisplay.Street);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.sqladdressDefaultDisplay.Street2);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.sqladdressDefaultDisplay.City);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.sqladdressDefaultDisplay.County);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.sqladdressDefaultDisplay.State);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.sqladdressDefaultDisplay.ZipCode);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.sqladdressDefaultDisplay.NationCode);
            sqlloanguaranteexx.SelectColumn(sqlloanguaranteexx.sqlvoter.sqladdressDefaultDisplay.sqlnation.NationName);




            // Same order as for invoices: the virtual filter and sort are applied, then the query
            // is loaded.
            GetSqlLoanGuarantees_SetWhere();
            GetSqlLoanGuarantees_SetOrder();

            sqlloanguaranteexx.SqlLoad();

            frmProgressxx.Step();
        }

        /// <summary>
        /// Sorts by voter last name, then first name. Rows with the same name stay in whatever
        /// order the database returns.
        /// </summary>
        public virtual void GetSqlLoanGuarantees_SetOrder()
        {
            sqlloanguaranteexx.SetOrder(
                    sqlloanguaranteexx.sqlvoter.LastName,
                    sqlloanguaranteexx.sqlvoter.FirstName
                );
        }

        /// <summary>
        /// Builds the guarantee WHERE clause: loan date within the period, an optional election
        /// restriction, and a non-zero guarantee Amount, all joined with AND.
        /// </summary>
        public virtual void GetSqlLoanGuarantees_SetWhere()
        {
            string s;
            string sBetweenDate;
            string sMostImportantCondition;


            // The date range is tested on the joined loan's Date, with both dtBeginPeriod and
            // dtEndingPeriod as bounds.
            sBetweenDate = ExtCore_SqlTable.StringFromDateRange(context, sqlloanguaranteexx.sqlloan.Date, this.dtBeginPeriod, this.dtEndingPeriod);

            if (sqldisclosurespec.LimitAggregateToElection.Data)
            {
                // Uses the same concatenated IN list as the invoice filter, applied to the
                // guarantee's own ElectionId.
                s = sqlloanguaranteexx.ElectionId.SqlColName + " IN (" + this.intElectionPrimary + "," + this.intElectionGeneral + ")";
                sBetweenDate = ExtCore_SqlTable.StringFromAnd(context, sBetweenDate, s);
            }


            // Guarantees whose Amount is exactly zero are dropped.
            s = ExtCore_SqlTable.StringFromRelation(context, sqlloanguaranteexx.Amount, "<>", decimal.Zero);
            sBetweenDate = ExtCore_SqlTable.StringFromAnd(context, sBetweenDate, s);

            sMostImportantCondition = sBetweenDate;


            // Replaces any strWhere already on the object.
            sqlloanguaranteexx.strWhere = sMostImportantCondition;
        }


        #endregion



        #region  -------- GetSqlLoanOut

        /// <summary>
        /// Loads loans out. Unlike the two loaders above, the filter and sort are written inline
        /// rather than in overridable methods, so a derived card cannot change them separately.
        /// </summary>
        public void GetSqlLoanOut()
        {
            frmProgressxx.SetText("Loading Loan Out information");


            // A new object is assigned to sqlloanout on each call, with an alias for the table.
            sqlloanout = new TrlCore_SqlTable_LoanOut(context);
            sqlloanout.TableNameAs = "TB045749";

            sqlloanout.Join_Voter();

            // Only the default display address is joined, so this query has no home or work
            // address columns.
            sqlloanout.sqlvoter.JoinOuter_DefaultDisplayAddress();


            sqlloanout.SelectColumn(sqlloanout.LoanOutId);
       
            sqlloanout.SelectColumn(sqlloanout.Date);
            sqlloanout.SelectColumn(sqlloanout.DateDue);
            sqlloanout.SelectColumn(sqlloanout.AmountThisPeriod);
            sqlloanout.SelectColumn(sqlloanout.BalanceAtPeriodEnd);
            sqlloanout.SelectColumn(sqlloanout.AllLoansAmountYearThruPeriodEnd);
            sqlloanout.SelectColumn(sqlloanout.BalanceAtPeriodStart);
            sqlloanout.SelectColumn(sqlloanout.InterestRate);
            sqlloanout.SelectColumn(sqlloanout.PrincipalReceiptsThisPeriod);
            sqlloanout.SelectColumn(sqlloanout.PrincipalForgivenThisPeriod);
            sqlloanout.SelectColumn(sqlloanout.InterestReceiptsThisPeriod);
            sqlloanout.SelectColumn(sqlloanout.Amount);



            
            // Voter columns are reached through sqlvoter, which exists only after the Join_Voter
            // call above.
            sqlloanout.SelectColumn(sqlloanout.sqlvoter.ContributorTypeId);
            sqlloanout.SelectColumn(sqlloanout.sqlvoter.FirstName);
            sqlloanout.SelectColumn(sqlloanout.sqlvoter.LastName);
            sqlloanout.SelectColumn(sqlloanout.sqlvoter.Title);
            sqlloanout.SelectColumn(sqlloanout.sqlvoter.Suffix);
            sqlloanout.SelectColumn(sqlloanout.sqlvoter.Employer);
            sqlloanout.SelectColumn(sqlloanout.sqlvoter.Occupation);
            sqlloanout.SelectColumn(sqlloanout.sqlvoter.IfCAandCmmtWhoIsTreasurer_ContactId);
            sqlloanout.SelectColumn(sqlloanout.sqlvoter.EntityFilerId);


            sqlloanout.SelectColumn(sqlloanout.sqlvoter.sqladdressDefaultDisplay.Street);
            sqlloanout.SelectColumn(sqlloanout.sqlvoter.sqladdressDefaultDisplay.Street2);
            sqlloanout.SelectColumn(sqlloanout.sqlvoter.sqladdressDefaultDisplay.City);
            sqlloanout.SelectColumn(sqlloanout.sqlvoter.sqladdressDefaultDisplay.State);
            sqlloanout.SelectColumn(sqlloanout.sqlvoter.sqladdressDefaultDisplay.ZipCode);



            // Only StateID 18 or 31 gets a filter. Every other state leaves strWhere as the new
            // object starts. None of the date range, zero-amount or LimitAggregateToElection
            // conditions are applied here.
            switch (StateID)
            {
                case 18:
                case 31:
                    // Written with OR rather than IN. For example, primary 5 and general 6 produce
                    // "(<ElectionId column>=5 OR <ElectionId column>=6)".
                    sqlloanout.strWhere = "(" + sqlloanout.ElectionId.SqlColName + "=" + this.intElectionPrimary + " OR " + sqlloanout.ElectionId.SqlColName + "=" + this.intElectionGeneral + ")";
                    break;
            }





            // Order is set just before the load: voter last name, then first name.
            sqlloanout.SetOrder(sqlloanout.sqlvoter.LastName, sqlloanout.sqlvoter.FirstName);
            sqlloanout.SqlLoad();

            // One progress step per loader, matching the single SetText at its start.
            frmProgressxx.Step();
        }



        #endregion


    }
}
