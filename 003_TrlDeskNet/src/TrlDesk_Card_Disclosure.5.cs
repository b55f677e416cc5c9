/*
 * Loads the contribution refunds for a disclosure card into a sorted data view.
 * GetSqlContributionRefunds builds a fresh refund table object and joins the contribution,
 * election, voter and voter addresses to it. It then lists the columns to select and calls two
 * virtual hooks that set the WHERE and ORDER BY parts before running the query. The hooks read
 * state shared across the class: the refund table field, the cycle and period dates, the committee
 * and election ids and the disclosure spec. So they must run after the table is created and before
 * SqlLoad, and a subclass can override them to change the filter or the sort.
 */
using System;
using System.Windows.Forms;
using System.Text.Json;
using System.Net.Http;

using ExtCore;
using ExtDeskNet;
using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{
    public abstract partial class TrlDesk_Card_Disclosure : TrlDesk_Panel_Card
    {
        public void GetSqlContributionRefunds()
        {
            frmProgressxx.SetText("Loading Contribution Refund information");
            // Each call replaces the previous refund table object, so any earlier data view or
            // settings on it are dropped.
            sqlcontributionrefund = new TrlCore_SqlTable_ContributionRefund(context, true);

            // The joins come before the column list because the selected columns below reach into
            // the contribution, election, voter and address objects.
            sqlcontributionrefund.JoinOuter_Contribution();
            sqlcontributionrefund.sqlcontribution.JoinOuter_Election();
            // Unlike the other joins here, the voter join is not one of the JoinOuter_ calls.
            sqlcontributionrefund.Join_Voter();
            sqlcontributionrefund.sqlvoter.JoinOuter_HomeAddress_IfNormalized();
            sqlcontributionrefund.sqlvoter.JoinOuter_DefaultDisplayAddress();

            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.Include);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.ContactId);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.Title);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.FirstName);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.MiddleName);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.LastName);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.Suffix);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.NickName);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.EmailAddress);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.JobTitle);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.Employer);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.Occupation);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.ContributorTypeId);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.CorporationTypeId);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.BirthDate);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.Sex);

            // Home address columns leave out County, while the default display address below
            // includes it.
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqladdressHome.Street);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqladdressHome.Street2);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqladdressHome.City);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqladdressHome.State);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqladdressHome.ZipCode);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqladdressHome.NationCode);

            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqladdressDefaultDisplay.Street);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqladdressDefaultDisplay.Street2);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqladdressDefaultDisplay.City);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqladdressDefaultDisplay.County);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqladdressDefaultDisplay.State);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqladdressDefaultDisplay.ZipCode);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqladdressDefaultDisplay.NationCode);

            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.PhoneHome);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.PhoneHomeExt);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.PhoneBus);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.PhoneBusExt);

            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.VoterNumber);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.RelatedCommitteeId);

            // These disclosure values are columns of the refund table itself, not of the joined
            // tables.
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.Disclosure_CycleAggregate);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.Disclosure_PeriodAggregate);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.Disclosure_ContributorType);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.Disclosure_ContributionType);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.Disclosure_PaymentMethod);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.Disclosure_Organization);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.Disclosure_Submitted);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.Disclosure_Itemized);

            // Amount and date are taken from the joined contribution, alongside the refund's own
            // Amount and Date that the WHERE clause filters on.
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlcontribution.Amount);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlcontribution.ContributionDate);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlcontribution.ContributionTypeId);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlcontribution.sqlelection.ElectionId);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlcontribution.sqlelection.ElectionName);

            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.EntityFilerId);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.OccupationCode);

            // The WHERE and ORDER BY hooks must run after the columns are chosen and before
            // SqlLoad, because SqlLoad uses strWhere and the order set here.
            this.GetSqlContributionRefunds_SetWhere();
            this.GetSqlContributionRefunds_SetOrder();
            
            sqlcontributionrefund.SqlLoad(null);
            // Advances the progress form only once the load has finished.
            frmProgressxx.Step();

            // Builds the view sorted by strGridOrder, which SetGridOrder filled in the order hook.
            sqlcontributionrefund.dataview = sqlcontributionrefund.CreateDataView("", sqlcontributionrefund.strGridOrder);
            // Records this card as the owner of the loaded refund table.
            sqlcontributionrefund.panelformOwner_Actual = this;
        }

        public virtual void GetSqlContributionRefunds_SetOrder()
        {
            // VoterId comes last so rows from two voters with the same last and first name still
            // sort in a fixed order. For example, two "Smith, John" rows are ordered by their
            // VoterId.
            sqlcontributionrefund.SetOrder(
                new ExtCore_DescObj[] {
                    sqlcontributionrefund.sqlvoter.LastName,
                    sqlcontributionrefund.sqlvoter.FirstName,
                    sqlcontributionrefund.VoterId  });

            // The grid order uses the same keys as the query order, so the data view shows rows in
            // the same order the query returned them.
            sqlcontributionrefund.SetGridOrder(
                new ExtCore_DescObj[] {
                    sqlcontributionrefund.sqlvoter.LastName,
                    sqlcontributionrefund.sqlvoter.FirstName,
                    sqlcontributionrefund.VoterId  });
        }

        public virtual void GetSqlContributionRefunds_SetWhere()
        {
            String strDateRange;
            String strExpr;
            String strRelation;

            // Limits refunds to those whose Date falls between the start of the cycle and the end
            // of the reporting period.
            strDateRange = ExtCore_SqlTable.StringFromDateRange(context, sqlcontributionrefund.Date, dtBeginCycle, dtEndingPeriod);
            // Adds CommitteeId <= intCommitteeID to the date range; this is a less-or-equal test,
            // not an equality test.
            strExpr = ExtCore_SqlTable.StringFromRelationAnd(context, strDateRange, sqlcontributionrefund.CommitteeId, "<=", intCommitteeID);

            if(sqldisclosurespec.LimitAggregateToElection.Data)
            {
                // Builds raw SQL from the two election ids. For example, primary 12 and general 13
                // give "ElectionId IN (12,13)". Because the contribution is outer-joined, a refund
                // with no matching contribution has a null ElectionId and fails this IN test.
                strRelation = sqlcontributionrefund.sqlcontribution.ElectionId.SqlColName + " IN (" + intElectionPrimary.ToString()  +"," + intElectionGeneral.ToString() + ")";
                strExpr = ExtCore_SqlTable.StringFromAnd(context, strExpr, strRelation);

            }

            // Drops refunds whose amount is exactly zero; both positive and negative amounts still
            // pass.
            strRelation = ExtCore_SqlTable.StringFromRelation(context, sqlcontributionrefund.Amount, "<>", Decimal.Zero);
            strExpr = ExtCore_SqlTable.StringFromAnd(context, strExpr, strRelation);

            // Stores the finished clause for SqlLoad to use; it replaces any earlier value.
            sqlcontributionrefund.strWhere = strExpr;

        }     

    }
}
