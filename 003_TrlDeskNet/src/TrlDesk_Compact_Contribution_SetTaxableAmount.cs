/*
 * Dialog for setting how much of each contribution is tax deductible: the full amount, zero, or a
 * percentage entered in a numeric box. The constructor sets FlgAnyNonTaxDeductibleFunds when any
 * global fund is non-tax-deductible. Only then does PrepareControls add a "Set by Fund" checkbox,
 * which turns off the three radio choices while it is checked. Validate always returns OK, and the
 * chosen settings stay in the public controls.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_Contribution_SetTaxableAmount : TrlDesk_Panel_Info
	{
		public ExtDesk_NumericUpDown ctlUpDownPercent;

		public ExtDesk_CheckBox ctlSetDeductibilityByFund;
		public ExtDesk_RadioButton ctlRadioButtonAmount;
		public ExtDesk_RadioButton ctlRadioButtonZero;
		public ExtDesk_RadioButton ctlRadioButtonPercent;

		public bool FlgAnyNonTaxDeductibleFunds = false;

		public TrlDesk_Compact_Contribution_SetTaxableAmount(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
		{
			WindowId = 51589;
			WindowPreferenceVersion = 1;

			// The loop stops at the first non-deductible fund; an empty fund table leaves the flag
			// false, so the "Set by Fund" checkbox is not created.
			for (int i = 0; i < context.global.sqlfund.dtable.Rows.Count; i++)
			{
				context.global.sqlfund.GetData(i);
				if (context.global.sqlfund.NonTaxDeductible.Data)
				{
					FlgAnyNonTaxDeductibleFunds = true;
					break;
				}
			}
		}

		/// <summary>
		/// Checking disables and unchecks all three radio buttons and disables the percent box.
		/// Unchecking re-enables the radio buttons and reselects Amount; the percent box stays
		/// disabled until Percent is clicked.
		/// </summary>
		public void OnCheckSetDeductibilityByFund(object sender, EventArgs evArgs)
		{
			if (ctlSetDeductibilityByFund.Checked)
			{
				ctlRadioButtonAmount.Enabled = false;
				ctlRadioButtonPercent.Enabled = false;
				ctlRadioButtonZero.Enabled = false;
				ctlUpDownPercent.Enabled = false;

				ctlRadioButtonAmount.Checked = false;
				ctlRadioButtonPercent.Checked = false;
				ctlRadioButtonZero.Checked = false;
			}
			else
			{
				ctlRadioButtonAmount.Enabled = true;
				ctlRadioButtonPercent.Enabled = true;
				ctlRadioButtonZero.Enabled = true;

				ctlRadioButtonAmount.Checked = true;
			}
		}

		public void OnClickOthers(object sender, EventArgs eventargs)
		{
			ctlUpDownPercent.Enabled = false;
		}

		public void OnClickPercent(object sender, EventArgs eventargs)
		{
			ctlUpDownPercent.Enabled = true;
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			Text = "Set Tax Deductible Amount";

			layout.OpenColumn();
			ctlRadioButtonAmount = layout.CreateRadioButton("Full - Set Tax Deductible Amount = Amount", 280);
			ctlRadioButtonAmount.RegisterClick(OnClickOthers);
			ctlRadioButtonZero = layout.CreateRadioButton("Non - Set Tax Deductible Amount = 0", 280);
			ctlRadioButtonZero.RegisterClick(OnClickOthers);
			ctlRadioButtonPercent = layout.CreateRadioButton("Partial - Set Tax Deductible Amount = % of Amount", 280);
			ctlRadioButtonPercent.RegisterClick(OnClickPercent);

			// Shifts the layout x position by 15 before adding the percent box. The box starts at
			// 100 and disabled, because Amount is checked by default.
			layout.x = layout.x + 15;
			ctlUpDownPercent = layout.CreateNumericUpDown("Set Percent", 75);
			ctlUpDownPercent.Value = 100;
			ctlUpDownPercent.Enabled = false;

			ctlRadioButtonAmount.Checked = true;

			if (FlgAnyNonTaxDeductibleFunds)
			{
				layout.NewLine();
				ctlSetDeductibilityByFund = layout.CreateCheckBox("Set by Fund", 200);
				ctlSetDeductibilityByFund.RegisterCheckedChanged(OnCheckSetDeductibilityByFund);
			}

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
