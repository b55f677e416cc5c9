/*
 * Popup with three checkboxes that widen a voter selection: same household, same home address, or
 * linked through relationship records. The relationship option is narrowed by a checklist of
 * relation types loaded from the relation table. The caller must set sqlvoter before
 * PrepareControls runs, because that table is reached through it. IsActive reports whether any
 * option is ticked and Reset clears all three. The relation group stays disabled until its
 * checkbox is ticked, and OnCheckedChanged_Relation keeps the two in step.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;

using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_IncludeOther : TrlDesk_Panel_Popup
    {
        public ExtDesk_CheckBox ctlIncludeAddress;
        public ExtDesk_CheckBox ctlIncludeHousehold;
        public ExtDesk_CheckBox ctlIncludeRelation;
        public ExtDesk_CheckedListPanel ctlRelation;
        public ExtDesk_GroupBox GroupboxRelation;

        public TrlCore_SqlTable_Voter sqlvoter;


        public TrlDesk_Compact_IncludeOther(TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {
            WindowId = 51721;
            WindowPreferenceVersion = 1;
        }

        /// <summary>
        /// Returns true as soon as any one of the three boxes is checked and false only when none
        /// are.
        /// </summary>
        public bool IsActive()
        {
            if (ctlIncludeAddress.Checked) return (true);
            if (ctlIncludeHousehold.Checked) return (true);
            if (ctlIncludeRelation.Checked) return (true);
            return (false);
        }

        /// <summary>
        /// Enables the relation checklist group exactly while the relation checkbox is checked.
        /// </summary>
        public void OnCheckedChanged_Relation(object sender, EventArgs evArgs)
        {
            if (ctlIncludeRelation.Checked)
            {
                GroupboxRelation.Enabled = true;
            }
            else
            {
                GroupboxRelation.Enabled = false;
            }
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            TrlCore_SqlTable_Relation relation = sqlvoter.sqldatabase.sqlrelation;
            base.Text = "Include Other " + context.global.VoterTitlePlural;
            layout.OpenColumn();
            ctlIncludeHousehold = layout.CreateCheckBox("Include other " + context.global.VoterTitlePlural.ToLower() + " in household.", 380);
            // Moves each following checkbox 5 units up to tighten spacing between the stacked
            // options.
            layout.y -= 5;
            ctlIncludeAddress = layout.CreateCheckBox("Include other " + context.global.VoterTitlePlural.ToLower() + " with same home address.", 380);
            layout.y -= 5;
            ctlIncludeRelation = layout.CreateCheckBox("Include " + context.global.VoterTitlePlural.ToLower() + " connected through relationship records.", 380);
            // Indents the relation group 20 units so that it sits under the relation checkbox.
            layout.x += 20;
            GroupboxRelation = layout.OpenGroup("Other " + context.global.VoterTitle.ToLower() + " is ...");
            ctlRelation = layout.CreateCheckedListPanel(350, 200);
            layout.CloseGroup();
            GroupboxRelation.HeaderOnly = true;
            layout.CloseColumn();
            // Fills the checklist from the relation rows, passing the table's FullDescription and
            // RelationKey.
            ctlRelation.LoadSqlTable(relation, relation.FullDescription, relation.RelationKey);
            // Starts disabled to match the unchecked relation box. The handler is registered only
            // after GroupboxRelation exists, because the handler touches it.
            GroupboxRelation.Enabled = false;
            ctlIncludeRelation.RegisterCheckedChanged(OnCheckedChanged_Relation);
        }

        public override void PrepareControls_After()
        {
            // Completes the checklist set-up after layout; it depends on ctlRelation having been
            // created in PrepareControls.
            ctlRelation.PrepareAfter();
        }

        public void Reset()
        {
            ctlIncludeAddress.Checked = false;
            ctlIncludeHousehold.Checked = false;
            ctlIncludeRelation.Checked = false;
        }
    }
}
