/*
 * Dialog for choosing a payment method. PrepareControls_PaymentType walks the global payment
 * method table and logs, for each row, whether IsPaymentMethodOkayForUse accepts it. Only accepted
 * methods are added, each with its id, and the first one is preselected. Validate shows an error
 * and returns Abort when no method is selected.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_Contribution_PaymentTypeChange : TrlDesk_Panel_Info
	{
		public ExtDesk_ComboBox ctlPaymentMethod;

		public TrlDesk_Compact_Contribution_PaymentTypeChange(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
		{
			WindowId = 51588;
			WindowPreferenceVersion = 1;
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			Text = "Update Contribution - Payment Method";
			ctlPaymentMethod = layout.CreateComboBox("Type", 120);
			PrepareControls_PaymentType();
		}

		private void PrepareControls_PaymentType()
		{
			bool flgOkayForUse;

			for (int i = 0; i < context.global.sqlpaymentmethod.dtable.Rows.Count; i++)
			{
				context.global.sqlpaymentmethod.GetData(i);

				flgOkayForUse = context.global.IsPaymentMethodOkayForUse(context.global.sqlpaymentmethod.PaymentMethodId.Data);

				// The console line holds a source location from GetSourceLoc and the boolean
				// result, so every method that is checked is logged, whether or not it is listed.
				ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("PrepareControls_PaymentType", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_Contribution_PaymentTypeChange.CS", 45) + " Trl/Global.globaltrl.IsPaymentMethodOkayForUse(...)==" + flgOkayForUse);
				if (flgOkayForUse)
					ctlPaymentMethod.Add(context.global.sqlpaymentmethod.Description.Text, context.global.sqlpaymentmethod.PaymentMethodId.Data);
			}

			// With index 0 preselected, Validate only aborts if the selection is later removed.
			ctlPaymentMethod.SelectedIndex = 0;
		}

		protected override DialogResult Validate(object sender, EventArgs evArgs)
		{
			if (ctlPaymentMethod.SelectedIndex == -1)
			{
				ExtDesk_Util.DisplayError(this, "Please select a payment method to assign to included contributions.");
				return DialogResult.Abort;
			}

			return DialogResult.OK;
		}

		public override void VerifyParameters()
		{
		}
	}
}
