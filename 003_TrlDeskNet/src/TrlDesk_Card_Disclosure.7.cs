/*
 * Builds and loads the query tables a disclosure card reads: the contribution filter, expenditure
 * refunds, expenditures, and a separate expenditure load for one state. Each Get method creates a
 * new table object on the card's context, joins related tables and picks columns. It then calls
 * the virtual _SetWhere and _SetOrder hooks before SqlLoad, so derived cards can change the filter
 * or sort without touching the load sequence. The filter builders share one pattern: a date range
 * from the card's period fields, an optional election limit read from sqldisclosurespec, and a
 * nonzero-amount test. Progress text is set before each load and the progress form is stepped once
 * after it.
 */
using System;
using System.Web;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public abstract partial class TrlDesk_Card_Disclosure : TrlDesk_Panel_Card
    {
        /// <summary>
        /// Sets the contribution filter on sqlcontributionxx.strWhere. It only writes the string,
        /// so sqlcontributionxx must already exist and the filter must be set before that table is
        /// loaded. Unlike the expenditure filters, its start date depends on the spec's aggregate
        /// start type, so the range can begin before the reporting period.
        /// </summary>
        public virtual void GetSqlContributions_SetWhere()
        {
            string strAnd, strAnd2, strRange;
            DateTime dtBegin, dtEnd;

            // Chooses the aggregation window. Every branch ends at dtEndingPeriod and only the
            // start moves: January 1 of the ending period's year, the period start, or the cycle
            // start. Any unlisted start type falls back to the cycle start, the same as Cycle.
            switch (((int)sqldisclosurespec.AggregateStartType.Data))
            {
                case (int)TrlCore_Enum_AggregateStartType.January1:
                    // Takes the year from dtEndingPeriod, so an ending period anywhere in a year
                    // starts at midnight on January 1 of that same year. Day and month are both
                    // 01, so the parse result is the same whether the culture reads the day or the
                    // month first.
                    dtBegin = DateTime.Parse("01/01/" + this.dtEndingPeriod.ToString("yyyy") + " 00:00:00");
                    dtEnd = this.dtEndingPeriod;
                    break;
                case (int)TrlCore_Enum_AggregateStartType.Period:
                    dtBegin = this.dtBeginPeriod;
                    dtEnd = this.dtEndingPeriod;
                    // For a user whose id is 5, the Period type widens to the cycle start, which
                    // makes this branch behave like Cycle.
                    if (this.context.global.UserId == 5) dtBegin = this.dtBeginCycle;
                    break;
                case (int)TrlCore_Enum_AggregateStartType.Cycle:
                    dtBegin = this.dtBeginCycle;
                    dtEnd = this.dtEndingPeriod;
                    break;
                default:
                    dtBegin = this.dtBeginCycle;
                    dtEnd = this.dtEndingPeriod;
                    break;
            }

            // Picks which date column the range applies to; the same dtBegin and dtEnd are used
            // either way.
            if (sqldisclosurespec.UseDepositDate.Data == true)
            {
                strAnd2 = ExtCore_SqlTable.StringFromDateRange(context, this.sqlcontributionxx.DepositDate, dtBegin, dtEnd);
            }
            else
            {
                strAnd2 = ExtCore_SqlTable.StringFromDateRange(context, this.sqlcontributionxx.ContributionDate, dtBegin, dtEnd);
            }

            // Adds a CommitteeId <= intCommitteeID test to the date range, so rows for any
            // committee id up to the card's own are kept, not only an exact match.
            strAnd2 = ExtCore_SqlTable.StringFromRelationAnd(context, strAnd2, this.sqlcontributionxx.CommitteeId, "<=", this.intCommitteeID);
            if (sqldisclosurespec.LimitAggregateToElection.Data == true)
            {
                // Raw SQL text built from the two election ids. With a primary of 12 and a general
                // of 13, it reads as the election column followed by IN (12,13).
                strRange = this.sqlcontributionxx.ElectionId.SqlColName + " IN (" + this.intElectionPrimary.ToString() + "," + this.intElectionGeneral.ToString() + ")";
                strAnd2 = ExtCore_SqlTable.StringFromAnd(this.context, strAnd2, strRange);
            }
            // Rows with a zero amount are dropped; both negative and positive amounts pass.
            strAnd = ExtCore_SqlTable.StringFromRelation(context, this.sqlcontributionxx.Amount, "<>", 0);
            strAnd2 = ExtCore_SqlTable.StringFromAnd(context, strAnd2, strAnd);
            // The combined text replaces any earlier filter on the table rather than being
            // appended to it.
            this.sqlcontributionxx.strWhere = strAnd2;

        }

        /// <summary>
        /// Assigns a new table to sqlexpenditurerefundxx on each call, so any table, rows or
        /// dataview the field held before are replaced.
        /// </summary>
        public void GetSqlExpenditureRefunds()
        {
            this.frmProgressxx.SetText("Loading Expenditure Refunds information");
            this.sqlexpenditurerefundxx = new TrlCore_SqlTable_ExpenditureRefund(this.context, true);

            // The select list below reaches into sqlPayee, sqlinvoice, sqlelection, sqldeposit and
            // sqlaccount, so the joins are set up first. Election, zip code, deposit and account
            // use the outer-join calls, while payee and invoice use the plain ones.
            this.sqlexpenditurerefundxx.Join_Payee();
            this.sqlexpenditurerefundxx.Join_Invoice();
            this.sqlexpenditurerefundxx.sqlinvoice.JoinOuter_Election();
            this.sqlexpenditurerefundxx.sqlPayee.JoinOuter_ZipCode();
            this.sqlexpenditurerefundxx.JoinOuter_Deposit();
            this.sqlexpenditurerefundxx.sqldeposit.JoinOuter_Account();

            this.sqlexpenditurerefundxx.SelectColumn(this.sqlexpenditurerefundxx.Include);
            this.sqlexpenditurerefundxx.SelectColumn(this.sqlexpenditurerefundxx.sqlPayee.CompanyName);
            this.sqlexpenditurerefundxx.SelectColumn(this.sqlexpenditurerefundxx.sqlPayee.FirstName);
            this.sqlexpenditurerefundxx.SelectColumn(this.sqlexpenditurerefundxx.sqlPayee.LastName);
            this.sqlexpenditurerefundxx.SelectColumn(this.sqlexpenditurerefundxx.sqlPayee.Street);
            this.sqlexpenditurerefundxx.SelectColumn(this.sqlexpenditurerefundxx.sqlPayee.Street2);
            this.sqlexpenditurerefundxx.SelectColumn(this.sqlexpenditurerefundxx.sqlPayee.City);
            this.sqlexpenditurerefundxx.SelectColumn(this.sqlexpenditurerefundxx.sqlPayee.State);
            this.sqlexpenditurerefundxx.SelectColumn(this.sqlexpenditurerefundxx.sqlPayee.ZipCode);
            this.sqlexpenditurerefundxx.SelectColumn(this.sqlexpenditurerefundxx.sqlPayee.NationCode);
            this.sqlexpenditurerefundxx.SelectColumn(this.sqlexpenditurerefundxx.sqlPayee.Phone);
            this.sqlexpenditurerefundxx.SelectColumn(this.sqlexpenditurerefundxx.sqlPayee.Email);
            this.sqlexpenditurerefundxx.SelectColumn(this.sqlexpenditurerefundxx.sqlPayee.EntityTypeCode);
            this.sqlexpenditurerefundxx.SelectColumn(this.sqlexpenditurerefundxx.sqlPayee.CreditorTypeCode);
            this.sqlexpenditurerefundxx.SelectColumn(this.sqlexpenditurerefundxx.sqlPayee.PayeeId);
            this.sqlexpenditurerefundxx.SelectColumn(this.sqlexpenditurerefundxx.sqlPayee.PayeeFilerId);
            this.sqlexpenditurerefundxx.SelectColumn(this.sqlexpenditurerefundxx.sqlPayee.RelatedCommitteeId);
            this.sqlexpenditurerefundxx.SelectColumn(this.sqlexpenditurerefundxx.sqlPayee.StateRelationId);

            this.sqlexpenditurerefundxx.SelectColumn(this.sqlexpenditurerefundxx.sqlinvoice.InvoiceDate);
            this.sqlexpenditurerefundxx.SelectColumn(this.sqlexpenditurerefundxx.sqlinvoice.sqlelection.ElectionId);
            this.sqlexpenditurerefundxx.SelectColumn(this.sqlexpenditurerefundxx.sqlinvoice.sqlelection.ElectionName);
            this.sqlexpenditurerefundxx.SelectColumn(this.sqlexpenditurerefundxx.Disclosure_CycleAggregate);
            this.sqlexpenditurerefundxx.SelectColumn(this.sqlexpenditurerefundxx.Disclosure_PeriodAggregate);
            this.sqlexpenditurerefundxx.SelectColumn(this.sqlexpenditurerefundxx.Disclosure_PayeeType);
            this.sqlexpenditurerefundxx.SelectColumn(this.sqlexpenditurerefundxx.Disclosure_DisbursementType);
            this.sqlexpenditurerefundxx.SelectColumn(this.sqlexpenditurerefundxx.Disclosure_PaymentType);
            this.sqlexpenditurerefundxx.SelectColumn(this.sqlexpenditurerefundxx.Disclosure_Organization);
            this.sqlexpenditurerefundxx.SelectColumn(this.sqlexpenditurerefundxx.Disclosure_Submitted);
            this.sqlexpenditurerefundxx.SelectColumn(this.sqlexpenditurerefundxx.Disclosure_Itemized);
            this.sqlexpenditurerefundxx.SelectColumn(this.sqlexpenditurerefundxx.sqldeposit.sqlaccount.BankName);
            this.sqlexpenditurerefundxx.SelectColumn(this.sqlexpenditurerefundxx.sqlPayee.CorporationTypeId);

            // Filter and order are set through the virtual hooks before SqlLoad so that the query
            // uses them. SetOrder must also run before CreateDataView, which sorts by the
            // strGridOrder that SetOrder fills.
            this.GetSqlExpenditureRefunds_SetWhere();
            this.GetSqlExpenditureRefunds_SetOrder();
            this.sqlexpenditurerefundxx.SqlLoad();
            this.frmProgressxx.Step();
            // The view has an empty filter, so it shows every loaded row in grid order; the owner
            // link points back to this card.
            this.sqlexpenditurerefundxx.dataview = this.sqlexpenditurerefundxx.CreateDataView("", this.sqlexpenditurerefundxx.strGridOrder);
            this.sqlexpenditurerefundxx.panelformOwner_Actual = this;

        }
        /// <summary>
        /// Sorts by company name, then last and first name, with PayeeId last to separate payees
        /// whose names match. The same list drives both the SQL order and the grid order used by
        /// the dataview.
        /// </summary>
        public virtual void GetSqlExpenditureRefunds_SetOrder()
        {
            sqlexpenditurerefundxx.SetOrder(sqlexpenditurerefundxx.sqlPayee.CompanyName, sqlexpenditurerefundxx.sqlPayee.LastName, sqlexpenditurerefundxx.sqlPayee.FirstName, sqlexpenditurerefundxx.PayeeId);
            sqlexpenditurerefundxx.SetGridOrder(sqlexpenditurerefundxx.sqlPayee.CompanyName, sqlexpenditurerefundxx.sqlPayee.LastName, sqlexpenditurerefundxx.sqlPayee.FirstName, sqlexpenditurerefundxx.PayeeId);
        }

        /// <summary>
        /// The refund filter uses only the reporting period and never the aggregate start type, so
        /// refunds are limited to dtBeginPeriod through dtEndingPeriod. Unlike the contribution
        /// filter, it has no committee id test.
        /// </summary>
        public virtual void GetSqlExpenditureRefunds_SetWhere()
        {
            string strAnd, strAnd2, strRange;

            if (this.sqldisclosurespec.UseDepositDate.Data == true)
            {
                strAnd = ExtCore_SqlTable.StringFromDateRange(context, this.sqlexpenditurerefundxx.DepositDate, this.dtBeginPeriod, this.dtEndingPeriod);
            }
            else
            {
                strAnd = ExtCore_SqlTable.StringFromDateRange(context, this.sqlexpenditurerefundxx.Date, this.dtBeginPeriod, this.dtEndingPeriod);
            }

            if (this.sqldisclosurespec.LimitAggregateToElection.Data == true)
            {
                // The election column comes from the joined invoice, not the refund row, so this
                // filter depends on the Join_Invoice call in GetSqlExpenditureRefunds.
                strRange = this.sqlexpenditurerefundxx.sqlinvoice.ElectionId.SqlColName + " IN (" + this.intElectionPrimary.ToString() + "," + this.intElectionGeneral.ToString() + ")";
                strAnd = ExtCore_SqlTable.StringFromAnd(this.context, strAnd, strRange);
            }
            strAnd2 = ExtCore_SqlTable.StringFromRelation(context, this.sqlexpenditurerefundxx.Amount, "<>", 0);
            strAnd = ExtCore_SqlTable.StringFromAnd(context, strAnd, strAnd2);
            this.sqlexpenditurerefundxx.strWhere = strAnd;
        }

        /// <summary>
        /// Follows the same load pattern as the refunds, but on sqlexpenditure, with payee data
        /// taken from the memo payee join. State expenditure categories are joined twice: once
        /// through the invoice and once through the expenditure category. Both ExpenditureCode
        /// columns are selected, so the code from each path is in the results.
        /// </summary>
        public void GetSqlExpenditures()
        {
            this.frmProgressxx.SetText("Loading Expenditures information");
            this.sqlexpenditure = new TrlCore_SqlTable_Expenditure(this.context, true);

            this.sqlexpenditure.Join_MemoPayee();
            this.sqlexpenditure.Join_Invoice();
            this.sqlexpenditure.sqlinvoice.JoinOuter_Election();
            this.sqlexpenditure.sqlinvoice.JoinOuter_StateExpenditureCategory("TB052710");
            this.sqlexpenditure.Join_ExpenditureCategory();
            this.sqlexpenditure.sqlexpenditurecategory.JoinOuter_StateExpenditureCategory();
            this.sqlexpenditure.Join_Account();
            this.sqlexpenditure.sqlpayeeMemo.JoinOuter_FilerEntity();
            // The cash expenditures column is added to the select list only when StateID is 31;
            // for every other state it is left out.
            if (StateID == 31)
            {
                this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.CashExpendituresThisPeriod);
            }
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.Include);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.Disclosure_CycleAggregate);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.Disclosure_PeriodAggregate);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.Disclosure_PayeeType);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.Disclosure_DisbursementType);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.Disclosure_PaymentType);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.Disclosure_Organization);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.Disclosure_Submitted);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.Disclosure_Itemized);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.Disclosure_WithinPeriod);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.Disclosure_WithinCycle);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.CompanyName);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.FirstName);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.LastName);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.LastFirstCompany);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.Street);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.Street2);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.City);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.State);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.ZipCode);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.EntityTypeCode);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.CreditorTypeCode);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.PayeeId);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.PayeeFilerId);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.BallotJurisdiction);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.BallotNumber);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlinvoice.sqlelection.ElectionId);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlinvoice.sqlelection.ElectionName);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlinvoice.ElectionDayExpId);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlinvoice.ExpenditureTypeId);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlinvoice.ExpenditureCategoryId);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlinvoice.Description);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlinvoice.PayeeId);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlinvoice.StateExpenditureCategoryId);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlinvoice.sqlstateexpenditurecategory.StateExpenditureCategoryId);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlinvoice.StateDate1);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlinvoice.sqlstateexpenditurecategory.ExpenditureCode);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlexpenditurecategory.sqlstateexpenditurecategory.ExpenditureCode);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlinvoice.CoordinatedCommitteeId);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.sqlcandidate.LastName);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.sqlcandidate.FirstName);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.sqlcandidate.Title);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.sqlcandidate.Suffix);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlexpenditurecategory.ExpenditureCategoryStateCode);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.AccountId);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlAccount.AccountId);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlAccount.AccountName);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlAccount.BankName);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.Phone);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.PhoneExt);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.NationCode);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.Email);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.CorporationTypeId);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.StateRelationId);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.RelatedCommitteeId);
            // As with the refunds, the hooks run before SqlLoad, and the grid order must be set
            // before CreateDataView reads it.
            this.GetSqlExpenditures_SetWhere();
            this.GetSqlExpenditures_SetOrder();
            this.sqlexpenditure.SqlLoad();
            this.frmProgressxx.Step();
            // The dataview has an empty filter, so every loaded expenditure appears, sorted by the
            // grid order set just above.
            this.sqlexpenditure.dataview = this.sqlexpenditure.CreateDataView("", this.sqlexpenditure.strGridOrder);
            this.sqlexpenditure.panelformOwner_Actual = this;
        }
        /// <summary>
        /// Loads a reduced expenditure set for one state's F103 data into the shared sqlexpenditure
        /// field, replacing whatever GetSqlExpenditures loaded there. It skips the _SetWhere and
        /// _SetOrder hooks and builds no dataview or owner link, so overrides of those hooks do not
        /// affect it.
        /// </summary>
        public void GetSqlExpenditures_F103()
        {
            // Any other StateID gets a message box with the method's source location and returns
            // before sqlexpenditure is touched, so the field keeps its earlier table.
            if (StateID != 18)
            {
                MessageBox.Show("This state does not need the LA state F103 information." + "\n" + ExtCore_Debug.GetSourceLoc("GetSqlExpenditures_F103", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_Disclosure.CS", 3907));
                return;
            }

            this.frmProgressxx.SetText("Loading Expenditure information");

            // The join set is smaller than in GetSqlExpenditures: memo payee, invoice, expenditure
            // category and the payee zip code only.
            this.sqlexpenditure = new TrlCore_SqlTable_Expenditure(this.context, true);
            this.sqlexpenditure.Join_MemoPayee();
            this.sqlexpenditure.Join_Invoice();
            this.sqlexpenditure.Join_ExpenditureCategory();
            this.sqlexpenditure.sqlpayeeMemo.JoinOuter_ZipCode();
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.CompanyName);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.FirstName);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.LastName);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.Street);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.Street2);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.City);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.State);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.ZipCode);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.EntityTypeCode);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlpayeeMemo.PayeeId);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlinvoice.ElectionDayExpId);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlinvoice.Description);
            this.sqlexpenditure.SelectColumn(this.sqlexpenditure.sqlexpenditurecategory.ExpenditureCategoryStateCode);

            // Filtering uses the AltWhere calls instead of strWhere. The election limit applies on
            // every run, whatever LimitAggregateToElection says, and the date test covers
            // ExpenditureDate over the reporting period only.
            this.sqlexpenditure.AltWhereIn(this.sqlexpenditure.ElectionId, this.intElectionPrimary, this.intElectionGeneral);
            this.sqlexpenditure.AltWhereDateRangeAnd(this.sqlexpenditure.ExpenditureDate, this.dtBeginPeriod, this.dtEndingPeriod);
            // The order is set as raw column names: company, last name, first name, invoice id,
            // then expenditure date. Within one payee name, the rows of an invoice sit together
            // and run in date order.
            this.sqlexpenditure.strOrder = this.sqlexpenditure.sqlpayeeMemo.CompanyName.SqlColName + "," + this.sqlexpenditure.sqlpayeeMemo.LastName.SqlColName + "," + this.sqlexpenditure.sqlpayeeMemo.FirstName.SqlColName + "," + this.sqlexpenditure.InvoiceId.SqlColName + "," + this.sqlexpenditure.ExpenditureDate.SqlColName;

            this.sqlexpenditure.SqlLoad();
            this.frmProgressxx.Step();
        }

        /// <summary>
        /// Uses the same name sort as the refunds, but separates matching names by ExpenditureId
        /// and then ExpenditureDate. The SQL order and the grid order match.
        /// </summary>
        public virtual void GetSqlExpenditures_SetOrder()
        {
            sqlexpenditure.SetOrder(sqlexpenditure.sqlpayeeMemo.CompanyName, sqlexpenditure.sqlpayeeMemo.LastName, sqlexpenditure.sqlpayeeMemo.FirstName, sqlexpenditure.ExpenditureId, sqlexpenditure.ExpenditureDate);
            sqlexpenditure.SetGridOrder(sqlexpenditure.sqlpayeeMemo.CompanyName, sqlexpenditure.sqlpayeeMemo.LastName, sqlexpenditure.sqlpayeeMemo.FirstName, sqlexpenditure.ExpenditureId, sqlexpenditure.ExpenditureDate);
        }

        /// <summary>
        /// The expenditure filter always uses ExpenditureDate over the reporting period; the spec's
        /// UseDepositDate and aggregate start type play no part here. The election limit reads the
        /// invoice's ElectionId, so the Join_Invoice in GetSqlExpenditures must have run before
        /// this.
        /// </summary>
        public virtual void GetSqlExpenditures_SetWhere()
        {
            string strAnd, strAnd2, strRange;

            strAnd = ExtCore_SqlTable.StringFromDateRange(context, this.sqlexpenditure.ExpenditureDate, this.dtBeginPeriod, this.dtEndingPeriod);

            if (this.sqldisclosurespec.LimitAggregateToElection.Data == true)
            {
                strRange = this.sqlexpenditure.sqlinvoice.ElectionId.SqlColName + " IN (" + this.intElectionPrimary.ToString() + "," + this.intElectionGeneral.ToString() + ")";
                strAnd = ExtCore_SqlTable.StringFromAnd(this.context, strAnd, strRange);
            }
            // Zero-amount expenditures are dropped, the same as in the contribution and refund
            // filters; negative amounts still pass.
            strAnd2 = ExtCore_SqlTable.StringFromRelation(context, this.sqlexpenditure.Amount, "<>", 0);
            strAnd = ExtCore_SqlTable.StringFromAnd(context, strAnd, strAnd2);
            this.sqlexpenditure.strWhere = strAnd;
        }
    }
}
