/*
 * Builds the query for partnership contributions. It creates a contribution table from context,
 * joins voter, voter home address and election, and selects contributor identity, address, amount,
 * partnership and election columns. It then calls CreateDataTable, and the result is kept in the
 * sqlcontribution_Partnership field. The joins run before any column is selected, because the
 * selections read from the sqlvoter, sqladdressHome and sqlelection objects those joins work with.
 */
namespace FecDisclosure
{
    public partial class FecScheduleA_F3 : FecScheduleA_Base
    {
        /// <summary>
        /// Must be called before any code reads sqlcontribution_Partnership, since the field is
        /// only assigned here.
        /// </summary>
        public void PrepareTable_PartnershipContributions()
        {
            // Each call builds a new table object and overwrites the field, so running this method
            // twice does not stack joins or columns.
            sqlcontribution_Partnership = new TrlCore.TrlCore_SqlTable_Contribution(context);
            // The voter join is made on the contribution table, while the home address join below
            // goes through sqlvoter, so the voter join is needed first.
            sqlcontribution_Partnership.Join_Voter();
            sqlcontribution_Partnership.sqlvoter.JoinOuter_HomeAddress();
            sqlcontribution_Partnership.JoinOuter_Election();
            // Contributor fields come from the voter side of the join; ContactId is taken both
            // here and from the contribution row itself at the end of the list.
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.ContactId);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.ContributorTypeId);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.Employer);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.Occupation);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.FirstName);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.LastName);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.Suffix);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.Title);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.EntityFilerId);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.MiddleName);
            // The address columns come from the home address reached through sqlvoter.
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street2);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street3);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.sqladdressHome.City);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.sqladdressHome.State);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.sqladdressHome.ZipCode);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.CandidateXid);
            // Amount and AmountAfterRefunds are both selected, so the raw and the refund-adjusted
            // figures come back side by side.
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.Amount);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.AmountAfterRefunds);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.CandidateXId);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.CheckNumber);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.CommitteeId);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.ContributionDate);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.ContributionId);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.ElectionId);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.ForceItemization);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.MemoText);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.NonMonetaryDescription);
            // The partner id and partner percentage are selected, which are the
            // partnership-specific data for this table.
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.PartnerCtrId);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.PartnerCtrPercentage);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.PaymentMethodId);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.ContactId);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.Reattributed);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.Redesignated);
            // The election columns come from the election join made at the start.
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlelection.ElectionFECCode);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlelection.ElectionName);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlelection.IsRecountCycleFund);
            // This is called only after every join and column is set.
            sqlcontribution_Partnership.CreateDataTable();

        }
    }
}
