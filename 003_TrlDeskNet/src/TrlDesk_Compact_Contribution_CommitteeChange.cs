/*
 * Presents a panel where the user picks one committee from a combo box, and validation rejects the
 * blank first entry. The box is filled from the committee list on the global context. It always
 * begins with a blank item (id 0) and a "(refresh list)" item (id -1), followed by one item per
 * committee row. Choosing the refresh item clears the box, calls GetCommitteeFull(true) on the
 * global context, and rebuilds the items through the same fill method.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_Contribution_CommitteeChange : TrlDesk_Panel_Info
    {
        //================================================================================
        //
        // Local Object Definitions
        //
        //================================================================================
        public ExtDesk_ComboBox ctlCommittee;

        //================================================================================
        //
        // Constructor and Initializer
        //
        //================================================================================
        public TrlDesk_Compact_Contribution_CommitteeChange(TrlCore_Context context, Control controlOwner) :
               base(context, controlOwner)
        {
            WindowId = 54234;
            WindowPreferenceVersion = 1;             // Forms are reinitialized on window preference version change.
        } // end constructor

        public void OnSelectedIndexChanged_Committee(object sender, EventArgs evArgs)
        {
            int intId;
            ExtDesk_ComboBox cbx = (ExtDesk_ComboBox)sender;

            // The refresh choice is detected by item id, not by index. When the list is rebuilt,
            // SelectedIndex is set back to the blank item, which can raise this handler again;
            // that item's id is 0, so the -1 check keeps it from refreshing in a loop.
            intId = cbx.GetId();
            if (intId == -1)
            {
                PrepareControls_Committee(true);
                MessageBox.Show("The list has been refreshed.");
            }
        }

        //================================================================================
        //
        // Form Initialization
        //
        //================================================================================
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Update Contribution - Committee";
            ctlCommittee = layout.CreateComboBox("Committee", 240);

            // The box is filled before the handler is registered below, so the initial
            // SelectedIndex = 0 does not reach OnSelectedIndexChanged_Committee.
            PrepareControls_Committee();
            
            ctlCommittee.AutoSizeDropDownWidth();
            ctlCommittee.RegisterSelectedIndexChanged(OnSelectedIndexChanged_Committee);
        } // end method PrepareControls

        public void PrepareControls_Committee()
        {
            int i;
            // The refresh overload calls GetCommitteeFull(true) just before calling this method to
            // rebuild the items.
            TrlCore_SqlTable_Committee sqlcommittee = context.global.GetCommitteeFull();

            ctlCommittee.Add("", 0);
            ctlCommittee.Add("(refresh list)", -1);

            for (i = 0; i < sqlcommittee.dtable.Rows.Count; i++)
            {
                // GetData(i) loads row i into the table's column fields, which the next line reads
                // for the item text and id.
                sqlcommittee.GetData(i);
                ctlCommittee.Add(sqlcommittee.CommitteeName.Text, sqlcommittee.CommitteeId.Data);
            } // next i

            // Starts on the blank entry so the user must choose; Validate rejects index 0.
            ctlCommittee.SelectedIndex = 0;
        } // end method PrepareControls_Committee

        public void PrepareControls_Committee(bool flgValue)
        {
            // The fill method only appends, so the items are cleared first; otherwise the blank
            // and refresh entries would be doubled.
            ctlCommittee.Items.Clear();
            context.global.GetCommitteeFull(true);

            PrepareControls_Committee();
        } // end method PrepareControls_Committee

        //================================================================================
        //
        // Validate
        //
        //================================================================================
        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {
            // Index 0 is the blank item. The error is shown and Abort is returned instead of OK.
            if (ctlCommittee.SelectedIndex == 0)
            {
                ExtDesk_Util.DisplayError(this, "Please select a committee to assign to included contributions.");
                return DialogResult.Abort;
            }

            return DialogResult.OK;
        }

        public override void VerifyParameters()
        {
        } // end method VerifyParameters

    } // TrlDesk_Compact_Contribution_CommitteeChange
} // TrlDeskNet
