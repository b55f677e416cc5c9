/*
 * Shows a fixed, read-only warning about importing many records over a wireless connection, with a
 * checkbox that the caller reads back through GetDoNotShowAgain after the dialog closes.
 * ctlDontShowAgain is created in PrepareControls and stays null until then, so GetDoNotShowAgain
 * must not be called before the controls are prepared.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;

using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_Import_WirelessWarning : TrlDesk_Panel_Info
    {
        public ExtDesk_RichTextBox ctlmessage;
        public ExtDesk_CheckBox ctlDontShowAgain;

        public TrlDesk_Compact_Import_WirelessWarning(TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {
            WindowId = 51712;
            WindowPreferenceVersion = 1;
        }

        public bool GetDoNotShowAgain()
        {
            // Logs the checkbox state with a source-location tag before returning it.
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("GetDoNotShowAgain", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_Import_WirelessWarning.CS", 25) + " - ctlDontShowAgain.Checked = " + ctlDontShowAgain.Checked.ToString());
            return ctlDontShowAgain.Checked;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Warning";
            SetSize(300, 180);
            // Only OK is offered, and Validate returns OK unconditionally, so dismissing through
            // the button always reports acceptance.
            Button_Cancel.Visible = false;
            layout.OpenColumn();
            ctlmessage = layout.CreateRichTextBox(288, 125, true);
            ctlmessage.Text = "WIRELESS ALERT";
            ctlmessage.Text += "\n\nIf you are importing more than a few hundred records using a wireless connection, your import will likely fail.";
            ctlmessage.Text += "\n\nEither use an internet connection via a wire or contact Trail Blazer Customer Support for an alternate method of connecting to your database for importing data.";
            ctlmessage.SetReadOnly(true);
            // Leaves a 15-unit gap below the 125-high message box before the checkbox is placed.
            layout.y += 15;
            ctlDontShowAgain = layout.CreateCheckBox("Do not show this message again.", 280);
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
