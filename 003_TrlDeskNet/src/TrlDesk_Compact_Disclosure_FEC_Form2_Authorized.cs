/*
 * Lays out seven text boxes for an authorized committee: FEC ID, committee name, two street lines,
 * city, state and zip. No column or group is opened around them. The last argument to
 * CreateTextBox is 20 for the ID, 2 for the state, whose label asks for a two-letter code, 9 for
 * the zip, and 100 for the rest. Validate accepts every entry.
 */
using System;
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_Disclosure_FEC_Form2_Authorized : TrlDesk_Panel_Info
    {
        public ExtDesk_TextBox ctlCity;
        public ExtDesk_TextBox ctlCommitteeName;
        public ExtDesk_TextBox ctlFECIDNumber;
        public ExtDesk_TextBox ctlState;
        public ExtDesk_TextBox ctlStreet1;
        public ExtDesk_TextBox ctlStreet2;
        public ExtDesk_TextBox ctlZip;

        public TrlDesk_Compact_Disclosure_FEC_Form2_Authorized(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            this.WindowId = 51626;
            this.WindowPreferenceVersion = 1;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            base.Text = "Authorized Committee Information";

            // The boxes are created in display order and start empty. Nothing here checks their
            // contents.
            this.ctlFECIDNumber = layout.CreateTextBox("FEC ID Number", 100, 20);
            this.ctlCommitteeName = layout.CreateTextBox("Committee Name", 100, 100);
            this.ctlStreet1 = layout.CreateTextBox("Street", 100, 100);
            this.ctlStreet2 = layout.CreateTextBox("Street 2", 100, 100);
            this.ctlCity = layout.CreateTextBox("City", 100, 100);
            // The label text itself contains a comma, so the caption reads as the field name
            // followed by the two-letter hint.
            this.ctlState = layout.CreateTextBox("State,2 Letter Code", 100, 2);
            this.ctlZip = layout.CreateTextBox("Zip", 100, 9);
        }

        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {
            return DialogResult.OK;
        }
        public override void VerifyParameters()
        {
        }
    }
}
