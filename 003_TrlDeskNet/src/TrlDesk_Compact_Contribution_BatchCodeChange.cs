/*
 * Dialog that asks for new batch code text. Validate shows an error and returns Abort when the box
 * is empty; otherwise it returns OK and the text stays in the public ctlBatchCodeText field.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_Contribution_BatchCodeChange : TrlDesk_Panel_Info
	{
		public ExtDesk_TextBox ctlBatchCodeText;

		public TrlDesk_Compact_Contribution_BatchCodeChange(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
		{
			WindowId = 53607;
			WindowPreferenceVersion = 1;
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			Text = "Update Batch Code text";

			ctlBatchCodeText = layout.CreateTextBox("New Batch Code Text", 120, 200, 200);
		}

		protected override DialogResult Validate(object sender, EventArgs evArgs)
		{
			// Only the empty string is refused; text made only of spaces passes.
			if (ctlBatchCodeText.Text == "")
			{
				ExtDesk_Util.DisplayError(this, "No text entered. Try again or cancel.");
				return DialogResult.Abort;
			}

			return DialogResult.OK;
		}

		public override void VerifyParameters()
		{
		}
	}
}
