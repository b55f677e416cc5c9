/*
 * Sets up a grid panel over a Schedule A table and builds a partnership contribution query.
 * PrepareTable casts the base sqltable into sqlscha. PreparePanel reads sqlscha's FormType and
 * TransactionId, so sqlscha must be set before the panel is prepared.
 * PrepareTable_PartnershipContributions builds its own contribution table, independent of sqlscha.
 * SpecifyAdditionalTables only keeps a disclosure report reference for other code to use.
 */
using System.Windows.Forms;

using ExtCore;

using ExtDeskNet;

using TrlCore;

namespace TrlDeskNet
{
    public partial class TrlDesk_GridPanel_Fec_FM3_Sch_A : TrlDesk_GridPanel_Fec
    {
        /// <summary>
        /// Replaces the panel layout with the grid layout, adds a single form text control, and
        /// fixes the panel width.
        /// </summary>
        public override void PreparePanel()
        {
            // The layout is assigned first because the next steps add a control to it through the
            // layout field.
            this.layout = Layout_Ext_GridPanel;

            // If sqlscha is still null at this point, reading FormType throws a
            // NullReferenceException.
            TrlDesk_Panel_Fec_FormText_New formtemp = new TrlDesk_Panel_Fec_FormText_New(this.context, formDisclosure, this.sqlscha.FormType, this.sqlscha.TransactionId);
            layout.CtrlsCurrent.Add(formtemp);

            // The width is set to 250 after the control is added.
            SetPanelWidth(250);
        }
        public override void PrepareTable()
        {
            // A direct cast, so a sqltable of any other type throws InvalidCastException instead
            // of leaving sqlscha null.
            sqlscha = (TrlCore_SqlTable_FEC_ScheduleA)sqltable;
        }

        /// <summary>
        /// Builds a contribution query with the voter, the voter's home address and the election
        /// joined in, selects the listed columns, then materializes it as a data table.
        /// </summary>
        public void PrepareTable_PartnershipContributions()
        {
            // A new table object is created on each call, so any earlier partnership query and its
            // data table are replaced.
            sqlcontribution_Partnership = new TrlCore_SqlTable_Contribution(context: this.context);
            // The joins come before the column selections below, because those selections read the
            // joined sqlvoter, sqladdressHome and sqlelection members.
            sqlcontribution_Partnership.Join_Voter();
            sqlcontribution_Partnership.sqlvoter.JoinOuter_HomeAddress();
            sqlcontribution_Partnership.JoinOuter_Election();

            // Both the voter's ContactId and the contribution's ContactId are selected.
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
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street2);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street3);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.sqladdressHome.City);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.sqladdressHome.State);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.sqladdressHome.ZipCode);

            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlvoter.CandidateXid);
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
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.PartnerCtrId);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.PartnerCtrPercentage);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.PaymentMethodId);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.ContactId);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.Reattributed);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.Redesignated);

            // These election columns come from the election join added above.
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlelection.ElectionFECCode);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlelection.ElectionName);
            sqlcontribution_Partnership.SelectColumn(sqlcontribution_Partnership.sqlelection.IsRecountCycleFund);
            
            // CreateDataTable runs only after every column has been selected.
            sqlcontribution_Partnership.CreateDataTable();
        }
        public void SpecifyAdditionalTables(TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport)
        {
            // Only the reference is stored here, and nothing is loaded.
            this.sqldisclosurereport = sqlfecdisclosurereport;
        }
    }
}
