/*
 * Builds the Form 1 panel in one column: four yes/no check boxes, each followed by a 380-wide
 * label holding its question, then an Effective Date picker. Each check box is created without
 * caption text, so the label beside it carries the wording. The NewLine call after each pair keeps
 * one question per row. Validate accepts anything and VerifyParameters does nothing, so the panel
 * does no checking of its own. The values are left in the public fields.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_Disclosure_FEC_Form1 : TrlDesk_Panel_Info
    {

        public ExtDesk_CheckBox ctlForm1CmmtEmailChanged;
        public ExtDesk_CheckBox ctlForm1CmmtIsLobbyistRegistrantPAC;
        public ExtDesk_CheckBox ctlForm1CmmtNameChanged;
        public ExtDesk_CheckBox ctlForm1CmmtWebsiteChanged;
        public ExtDesk_DateTimePicker ctlForm1DateEffective;

        public TrlDesk_Compact_Disclosure_FEC_Form1(TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {
            this.WindowId = 51625;
            this.WindowPreferenceVersion = 1;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            base.Text = "Form 1 Information";

            layout.OpenColumn();

            // The check box is created before its label, so the box sits to the left of its
            // question.
            ctlForm1CmmtNameChanged = layout.CreateCheckBox(null, 15, false);
            layout.CreateLabel("Has the Committee Name changed from previously reported.", 380);
            layout.NewLine();

            ctlForm1CmmtEmailChanged = layout.CreateCheckBox(null, 15, false);
            layout.CreateLabel("Has the Committee's Email Address changed from previously reported.", 380);
            // Without this NewLine the next check box would continue on the same row as the
            // previous label.
            layout.NewLine();

            ctlForm1CmmtWebsiteChanged = layout.CreateCheckBox(null, 15, false);
            layout.CreateLabel("Has the Committee website URL changed from previously reported.", 380);
            layout.NewLine();

            ctlForm1CmmtIsLobbyistRegistrantPAC = layout.CreateCheckBox(null, 15, false);
            layout.CreateLabel("Is this Committee a Lobbyist / Registrant PAC?", 380);
            layout.NewLine();

            // The date picker gets no starting value here.
            ctlForm1DateEffective = layout.CreateDateTimePicker("Effective Date", 380);
            layout.NewLine();

            layout.CloseColumn();
        }

        /// <summary>
        /// Returns OK unconditionally, so every combination of boxes and date is accepted.
        /// </summary>
        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {
            return DialogResult.OK;
        }
        public override void VerifyParameters()
        {
        }
    }
}
