/*
 * Dialog for choosing an election to apply to contributions. The label from
 * context.global.GetElectionLabel is used for both the title and the combo box caption. The combo
 * box is filled from context.global.Elections, skipping its first entry. Validate shows an error
 * and returns Abort while nothing is selected, and returns OK otherwise.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_Contribution_ElectionChange : TrlDesk_Panel_Info
	{
		public ExtDesk_ComboBox ctlPaymentElection;

		public TrlDesk_Compact_Contribution_ElectionChange(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
		{
			WindowId = 51585;
			WindowPreferenceVersion = 1;
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			string slabel = context.global.GetElectionLabel();

			Text = "Update Contribution - " + slabel;
			ctlPaymentElection = layout.CreateComboBox(slabel, 120);
			ctlPaymentElection.LoadArraySkippingFirst(context.global.Elections);
		}

		protected override DialogResult Validate(object sender, EventArgs evArgs)
		{
			if (ctlPaymentElection.SelectedIndex == -1)
			{
				ExtDesk_Util.DisplayError(this, "Please select an election to assign to included contributions.");
				return DialogResult.Abort;
			}

			return DialogResult.OK;
		}

		public override void VerifyParameters()
		{
		}
	}
}
