/*
 * Asks how much of the candidate's personal funds will be spent beyond the threshold, under an
 * explanatory label. There is one text box for the primary and one for the general election. The
 * amounts are plain text boxes: nothing here checks that they are numbers, and Validate accepts
 * any input.
 */
using System;
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_Disclosure_FEC_Form2_PersFunds : TrlDesk_Panel_Info
    {
        public ExtDesk_TextBox ctlGeneralFunds;
        public ExtDesk_TextBox ctlPrimaryFunds;

        public TrlDesk_Compact_Disclosure_FEC_Form2_PersFunds(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            this.WindowId = 51628;
            this.WindowPreferenceVersion = 1;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            base.Text = "Authorized Committee Information";

            layout.OpenColumn();

            // The embedded newline puts the regulation citation on its own second line of the
            // label.
            layout.CreateLabel("Amounts Intednd to expend in personal funds exceeding the threshold amount.\n" +
                               "See 11C.F.R. 400.9",300,true);

            ctlPrimaryFunds = layout.CreateTextBox("Primary Funds by", 100, 100);
            ctlGeneralFunds = layout.CreateTextBox("General Funds by", 100, 100);            

            layout.CloseColumn();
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
