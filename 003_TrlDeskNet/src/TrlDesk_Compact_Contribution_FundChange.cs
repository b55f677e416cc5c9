/*
 * Dialog for choosing an allocation fund. The list starts with "(none)" as id 0 and "(refresh
 * list)" as id -1, followed by every fund in context.global.sqlfund. Picking refresh calls
 * GetFunds(true), rebuilds the list and selects the fund row last read. Validate refuses index 0,
 * which is the "(none)" entry.
 */
using ExtDeskNet;
using System;
using System.Data;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_Contribution_FundChange : TrlDesk_Panel_Info
	{
		public ExtDesk_ComboBox ctlFund;

		public TrlDesk_Compact_Contribution_FundChange(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
		{
			WindowId = 51587;
			WindowPreferenceVersion = 1;
		}

		public void OnSelectedIndexChanged_Fund(object sender, EventArgs evArgs)
		{
			int nId;

			ExtDesk_ComboBox combobox = (ExtDesk_ComboBox)sender;

			nId = combobox.GetId();

			// The id is read from sender, so the handler works for whichever combo box raised the
			// event.
			if (nId == -1)
			{
				PrepareControls_Fund(true);
				MessageBox.Show("The list has been refreshed.");
			}
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			Text = "Update Contribution - Allocation Fund";
			ctlFund = layout.CreateComboBox("Allocation Fund", 135);
			PrepareControls_Fund();
			ctlFund.AutoSizeDropDownWidth();
			ctlFund.RegisterSelectedIndexChanged(OnSelectedIndexChanged_Fund);
		}

		public void PrepareControls_Fund()
		{
			ctlFund.Add("(none)", 0);
			ctlFund.Add("(refresh list)", -1);

			for (int i = 0; i < context.global.sqlfund.dtable.Rows.Count; i++)
			{
				context.global.sqlfund.GetData(i);
				ctlFund.Add(context.global.sqlfund.FundName.Text, context.global.sqlfund.FundId.Data);
			}

			// The list starts on "(none)", which Validate rejects, so the user has to pick an
			// actual fund before OK succeeds.
			ctlFund.SelectedIndex = 0;
		}

		public void PrepareControls_Fund(Boolean flgValue)
		{
			ctlFund.Items.Clear();

			context.global.GetFunds(true);
			PrepareControls_Fund();
			ctlFund.SetIndex_Id((int)context.global.sqlfund.FundId.Data);
		}

		protected override DialogResult Validate(object sender, EventArgs evArgs)
		{
			if (ctlFund.SelectedIndex == 0)
			{
				ExtDesk_Util.DisplayError(this, "Please select an event to assign to included contributions.");
				return DialogResult.Abort;
			}

			return DialogResult.OK;
		}

		public override void VerifyParameters()
		{
		}
	}
}
