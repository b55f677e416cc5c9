/*
 * Builds a Form 99 panel with a miscellaneous-type combo box, a PDF Attached check box and a rich
 * text box for a message of up to 20000 characters. PrepareControls lays these out in one column
 * and fills the combo with five display names, each paired with a code. Validate then refuses OK
 * until one of those types is chosen.
 */
using System;
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_Disclosure_FEC_F99 : TrlDesk_Panel_Info
    {
        public TrlCore_Context context => base.context;

        public ExtDesk_ComboBox ctlMiscType { get; set; }
        public ExtDesk_CheckBox ctlPdfAttached { get; set; }
        public ExtDesk_RichTextBox ctlTextCode { get; set; }

        public TrlDesk_Compact_Disclosure_FEC_F99(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            // The window id differs for each panel in these files, running from 51624 to 51632.
            this.WindowId = 51624;
            this.WindowPreferenceVersion = 1;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            base.Text = "Form 99 Information";

            layout.OpenColumn();

            layout.CreateLabel("Miscellaneous Type", 125);
            ctlMiscType = layout.CreateComboBox(null, 200, 200, false);
            // Moves the layout cursor 40 units right so the check box sits apart from the combo on
            // the same row.
            layout.x += 40;
            ctlPdfAttached = layout.CreateCheckBox("PDF Attached", true);

            // Each entry pairs display text with a three-letter code. SelectedIndex stays negative
            // until the user picks one, which Validate checks.
            ctlMiscType.Add("Disavowal Response", "MSI");
            ctlMiscType.Add("Filing Frequency Change Notice", "MSM");
            ctlMiscType.Add("Miscellaneous Report to the FEC", "MST");
            ctlMiscType.Add("Form 3L Filing Frequency Change Notice", "MSR");
            ctlMiscType.Add("Loan Agreement", "MSW");

            layout.y += 10;
            layout.CreateLabel("Text Message", 75);
            ctlTextCode = layout.CreateRichTextBox(600, 425, true);
            // Starts empty, and MaxLength caps typed text at 20000 characters.
            ctlTextCode.Text = "";
            ctlTextCode.MaxLength = 20000;

            layout.CloseColumn();
        }

        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {
            // A negative index means no type was chosen, so a message is shown and Abort is
            // returned instead of OK.
            if (ctlMiscType.SelectedIndex < 0)
            {
                MessageBox.Show("Missing Miscellaneous Type Information");
                return DialogResult.Abort;
            }
            return DialogResult.OK;
        }
        public override void VerifyParameters()
        {
        }
    }
}
