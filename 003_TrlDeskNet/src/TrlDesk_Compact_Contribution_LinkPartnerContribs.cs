/*
 * Dialog that gathers inputs for linking partnership contribution records: the contribution id of
 * the organisation's donation, memo text that defaults to "MEMO Partnership Attributed", and a
 * force-itemization checkbox. The constructor sets FlgAnyNonTaxDeductibleFunds when any global
 * fund is marked non-tax-deductible. Validate always returns OK, so none of these inputs is
 * checked here.
 */
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_Contribution_LinkPartnerContribs : TrlDesk_Panel_Info
	{
		public ExtDesk_NumericUpDown ctlUpDownPercent;

		public ExtDesk_CheckBox ctlSetDeductibilityByFund;
		public ExtDesk_RadioButton ctlRadioButtonAmount;
		public ExtDesk_RadioButton ctlRadioButtonZero;
		public ExtDesk_RadioButton ctlRadioButtonPercent;
		public ExtDesk_CheckBox ctlForceItemizeFlg;
		public ExtDesk_TextBox ctlContributionIDToLinkTo;
		public ExtDesk_TextBox ctlMemoText;

		public bool FlgAnyNonTaxDeductibleFunds = false;

		public TrlDesk_Compact_Contribution_LinkPartnerContribs(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
		{
			WindowId = 51589;
			WindowPreferenceVersion = 1;

			// The scan stops at the first fund whose NonTaxDeductible is true; an empty fund table
			// leaves the flag false.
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
		/// Checking disables and unchecks all three deductibility choices and disables the percent
		/// box. Unchecking re-enables the choices and selects Amount, but leaves the percent box
		/// disabled.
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

		/// <summary>
		/// Any choice other than Percent disables the percent box; only OnClickPercent enables it
		/// again.
		/// </summary>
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
			Text = "Link Partnership Contribution Records";

			layout.OpenColumn();
			ctlContributionIDToLinkTo = layout.CreateTextBox("Contribution ID of Organizaton donation", 220, 100, 100);
			ctlMemoText = layout.CreateTextBox("Memo text to be inserted", 140, 300, 300);
			ctlMemoText.Text = "MEMO Partnership Attributed";
			ctlForceItemizeFlg = layout.CreateCheckBox("Force itemization?", 120);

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
