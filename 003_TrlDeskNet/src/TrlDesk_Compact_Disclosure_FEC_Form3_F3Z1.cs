/*
 * Collects three pairs of primary and general amounts: gross receipts of authorized committees,
 * the candidate's personal funds, and gross receipts minus those funds. Each row has a heading
 * label followed by a Primary box and a General box. NewLine after each pair starts the next row.
 * The net row is not computed from the other two here; the user types all six values, and Validate
 * accepts them as entered.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_Disclosure_FEC_Form3_F3Z1 : TrlDesk_Panel_Info
    {
        public ExtDesk_TextBox ctlF3ZGeneralGross;
        public ExtDesk_TextBox ctlF3ZGeneralNetReceipts;
        public ExtDesk_TextBox ctlF3ZGeneralPersonal;
        public ExtDesk_TextBox ctlF3ZPrimaryGross;
        public ExtDesk_TextBox ctlF3ZPrimaryNetReceipts;
        public ExtDesk_TextBox ctlF3ZPrimaryPersonal;

        public TrlDesk_Compact_Disclosure_FEC_Form3_F3Z1(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            this.WindowId = 51629;
            this.WindowPreferenceVersion = 1;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            base.Text = "Authorized Committee Information";

            layout.OpenColumn();

            layout.CreateLabel("Gross Receipts from Authorized Committees, Including this committee", 400, true);
            // In each pair, the only difference between the calls is the trailing false that the
            // Primary call adds and the General call leaves out. Keep this pattern when adding
            // rows so each pair lays out like the others.
            ctlF3ZPrimaryGross = layout.CreateTextBox("Primary", 55, 100, 100, false);
            ctlF3ZGeneralGross = layout.CreateTextBox("General", 55, 100, 100);
            layout.NewLine();

            layout.CreateLabel("Aggregate amount from personal funds of the candidate", 300, true);
            ctlF3ZPrimaryPersonal = layout.CreateTextBox("Primary", 55, 100, 100, false);
            ctlF3ZGeneralPersonal = layout.CreateTextBox("General", 55, 100, 100);
            layout.NewLine();

            layout.CreateLabel("Gross Receipts from Minus Candidate's personal funds", 300, true);
            // The label describes gross minus personal funds, yet no code here fills or checks
            // this pair.
            ctlF3ZPrimaryNetReceipts = layout.CreateTextBox("Primary", 55, 100, 100, false);
            ctlF3ZGeneralNetReceipts = layout.CreateTextBox("General", 55, 100, 100);
            layout.NewLine();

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
