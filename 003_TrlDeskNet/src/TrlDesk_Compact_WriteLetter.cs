/*
 * Print options dialog for writing letters, offering four ways to group records: by household
 * link, by last name and home address, by home address alone, or individually. Each radio button's
 * starting state is read from a per-user registry flag and then checkpointed. On OK, ActionProcess
 * writes back only the flags whose state differs from that checkpoint. The four constants are the
 * registry keys shared by both steps, so each must stay paired with the same button in both
 * methods.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Runtime.CompilerServices;
using System.Text.Json.Nodes;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_WriteLetter : TrlDesk_Panel_Process
	{
		private const Int32 RegistryLetterCombineByHousehold = 43842;
		private const Int32 RegistryLetterCombineByHomeAddress = 8537;
		private const Int32 RegistryLetterCombineByHomeAddressNoLast = 47755;
		private const Int32 RegistryLetterIndividual = 47756;

		public ExtDesk_RadioButton ctlCombineByHomeAddress;
		public ExtDesk_RadioButton ctlCombineByHomeAddressNoLast;
		public ExtDesk_RadioButton ctlCombineByHousehold;
		public ExtDesk_RadioButton ctlIndividual;


		public TrlDesk_Compact_WriteLetter(TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
		{
			WindowId = 51892;
			WindowPreferenceVersion = 1;
		}
		public override DialogResult ActionProcess(Object sender, EventArgs evArgs)
		{
			// Comparing with Checkpoint_Checked skips registry writes for buttons the user left
			// unchanged. A button switched off is written as false, just as a button switched on
			// is written as true.
			if (ctlCombineByHousehold.Checked != ctlCombineByHousehold.Checkpoint_Checked)
				ExtCore_User.SetRegistryBool(context, RegistryLetterCombineByHousehold, ctlCombineByHousehold.Checked);
			if (ctlCombineByHomeAddress.Checked != ctlCombineByHomeAddress.Checkpoint_Checked)
				ExtCore_User.SetRegistryBool(context, RegistryLetterCombineByHomeAddress, ctlCombineByHomeAddress.Checked);
			if (ctlCombineByHomeAddressNoLast.Checked != ctlCombineByHomeAddressNoLast.Checkpoint_Checked)
				ExtCore_User.SetRegistryBool(context, RegistryLetterCombineByHomeAddressNoLast, ctlCombineByHomeAddressNoLast.Checked);
			if (ctlIndividual.Checked != ctlIndividual.Checkpoint_Checked)
				ExtCore_User.SetRegistryBool(context, RegistryLetterIndividual, ctlIndividual.Checked);
			return DialogResult.OK;
		}
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout Layout)
		{
			Text = "Write Letter";

			Layout.OpenColumn();

			var gb = Layout.OpenGroupPanel("Print Options", ExtDesk_Icon.print_setup24, 650, 300);

			Layout.y += 5;

			ctlCombineByHousehold = Layout.CreateRadioButton("Combine by Household", 250, true);
			// Defaults to false when no flag is stored, as do the other two combine options. Only
			// Individual defaults to true, so a new user starts with Individual selected.
			ctlCombineByHousehold.Checked = ExtCore_User.GetRegistryBool(context, RegistryLetterCombineByHousehold, false);
			// Checkpoint records the loaded state so ActionProcess can tell what changed. It has
			// to follow the Checked assignment, or the comparison would be against the wrong
			// value.
			ctlCombineByHousehold.Checkpoint();
			// The x offsets indent each explanatory label under its radio button.
			Layout.x += 20;
			Layout.CreateLabel("Uses the previously defined Household linkage to combine.", 500, true);
			Layout.x += 20;
			Layout.CreateLabel("If no household linkage, creates SEPARATE records.", 500, true);

			ctlCombineByHomeAddress = Layout.CreateRadioButton("Combine by Last Name and Home Address", 250, true);
			ctlCombineByHomeAddress.Checked = ExtCore_User.GetRegistryBool(context, RegistryLetterCombineByHomeAddress, false);
			ctlCombineByHomeAddress.Checkpoint();
			Layout.x += 20;
			Layout.CreateLabel("Make a single record where last name AND address are the same.", 500, true);
			Layout.x += 30;
			Layout.CreateLabel("Would be used for \"Smith Family\" type letters.", 500, true);

			ctlCombineByHomeAddressNoLast = Layout.CreateRadioButton("Combine by Home Address", 250, true);
			ctlCombineByHomeAddressNoLast.Checked = ExtCore_User.GetRegistryBool(context, RegistryLetterCombineByHomeAddressNoLast, false);
			ctlCombineByHomeAddressNoLast.Checkpoint();
			Layout.x += 20;
			Layout.CreateLabel("Combines duplicate addresses into single record regardless of last name differences.", 500, true);
			Layout.x += 30;
			Layout.CreateLabel("Would be used for \"Current Resident\" type letters.", 500, true);

			ctlIndividual = Layout.CreateRadioButton("Individual", 250, true);
			ctlIndividual.Checked = ExtCore_User.GetRegistryBool(context, RegistryLetterIndividual, true);
			Layout.x += 20;
			Layout.CreateLabel("Each record.", 500, true);
			// This Checkpoint still follows the Checked assignment. The label created in between
			// does not touch the button's state.
			ctlIndividual.Checkpoint();

			Layout.y += 10;

			Layout.CloseGroupPanel();
			// HeaderOnly is set on the group panel after it is closed, once its contents have been
			// laid out.
			gb.HeaderOnly = true;

			Layout.CloseColumn();
		}
		public override void VerifyParameters()
		{
		}
	}
}
