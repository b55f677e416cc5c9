/*
 * Dialog for picking an affiliated committee and the relationship to it. PrepareControls reads all
 * committee relationships ordered by description. It fills one combo box from the primary
 * database's committee table, skipping the committee whose id is in CurrentCommitteeId, and fills
 * the other with the relationships. Each box starts on its first entry when it has any, and
 * Validate then requires a selection in both.
 */
using ExtDeskNet;
using System;
using System.Data;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_FindAffiliatedCommittee : TrlDesk_Panel_Info
    {
        public ExtDesk_ComboBox ctlCommittee;
        public ExtDesk_ComboBox ctlRelationship;
        /// <summary>
        /// Must be set before PrepareControls runs to keep that committee out of the list; at 0, a
        /// committee is skipped only if its id is 0.
        /// </summary>
        public int CurrentCommitteeId = 0;
        public TrlDesk_Compact_FindAffiliatedCommittee(TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {
            this.WindowId = 51679;
            this.WindowPreferenceVersion = 1;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            TrlCore_SqlTable_CommitteeRelationship sqlCommitteeRelationship = new TrlCore_SqlTable_CommitteeRelationship(context);
            sqlCommitteeRelationship.SelectColumn(sqlCommitteeRelationship.CommitteeRelationshipId);
            sqlCommitteeRelationship.SelectColumn(sqlCommitteeRelationship.RelationshipDescription);
            sqlCommitteeRelationship.SetOrder(sqlCommitteeRelationship.RelationshipDescription);
            // Only the id and description columns are read, sorted by description, so the
            // relationship box is alphabetical.
            sqlCommitteeRelationship.SqlRead(null);

            this.Text = "Select Affiliated Committee";

            layout.OpenColumn();
            ctlCommittee = layout.CreateComboBox("Committee", 250, 255);
            ctlRelationship = layout.CreateComboBox("Relationship", 250, 255);
            layout.CloseColumn();

            // EndUpdate sits in the finally block, so it runs even if reading a row throws.
            ctlCommittee.BeginUpdate();
            try
            {
                for (int i = 0; i < context.global.sqldatabasePrimary.sqlcommittees.dtable.Rows.Count; i++)
                {
                    // GetData loads row i into the column fields read on the next lines.
                    context.global.sqldatabasePrimary.sqlcommittees.GetData(i);

                    if (CurrentCommitteeId == context.global.sqldatabasePrimary.sqlcommittees.CommitteeId.Data)
                        continue;

                    ctlCommittee.Add(context.global.sqldatabasePrimary.sqlcommittees.CommitteeName.Text, context.global.sqldatabasePrimary.sqlcommittees.CommitteeId.Data);
                }
            }
            finally
            {
                ctlCommittee.EndUpdate();
            }
            ctlCommittee.AutoSizeDropDownWidth();
            // With no entries, no selection is made here, and Validate reports the missing choice.
            if (ctlCommittee.Items.Count > 0)
                ctlCommittee.SelectedIndex = 0;

            for (int i = 0; i < sqlCommitteeRelationship.dtable.Rows.Count; i++)
            {
                sqlCommitteeRelationship.GetData(i);
                ctlRelationship.Add(sqlCommitteeRelationship.RelationshipDescription.Text, sqlCommitteeRelationship.CommitteeRelationshipId.Data);
            }
            ctlRelationship.AutoSizeDropDownWidth();
            if (ctlRelationship.Items.Count > 0)
                ctlRelationship.SelectedIndex = 0;
        }

        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {

            // Each box is checked in turn, committee first, and the first one without a selection
            // stops the dialog with a message.
            if (ctlCommittee.SelectedIndex < 0)
            {
                ExtDesk_Util.DisplayError("Please select an affiliated committee.");
                return DialogResult.Abort;
            }

            if (ctlRelationship.SelectedIndex < 0)
            {
                ExtDesk_Util.DisplayError("Please select a committee relationship.");
                return DialogResult.Abort;
            }
            return DialogResult.OK;
        }

        public override void VerifyParameters()
        {
        }

    }
}
