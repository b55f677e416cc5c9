#region "Namespace Declarations"
using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;

using TrlCore;
#endregion

namespace TrlDeskNet
{
	/// <summary>
	/// Information panel for choosing the primary record and the comparison options; the caller
	/// reads the public controls after it closes.
	/// </summary>
	public class TrlDesk_Compact_VoterMerge_Direction : TrlDesk_Panel_Info
	{
#region "Properties"
		public ExtDesk_CheckBox ctlIncludeVoterID;
		public ExtDesk_CheckBox ctlMarkPotentialDups;
		public ExtDesk_RadioButton ctlHighest;
		public ExtDesk_RadioButton ctlLowest;
		private ExtDesk_RichTextBox ctlInstructions;
#endregion

#region "Construction/Initialization"
		public TrlDesk_Compact_VoterMerge_Direction(TrlCore_Context context, Control controlOwner)
			: base(context, controlOwner)
		{
			WindowId = 51884;
			WindowPreferenceVersion = 1;
		}
#endregion

		// Prepares the controls to be used by the window process
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			// Controls
			Text = "Primary " + context.global.VoterTitle + " Selection";
			layout.OpenColumn();
			ExtDesk_GroupBox groupBox = layout.OpenGroup("Which " + context.global.VoterTitle.ToLower() + " is considered the primry?");
			ctlLowest = layout.CreateRadioButton("the one with the lowest voter ID", 250);
			// Lowest ID is preselected, unlike the merge window, where the user must choose.
			ctlLowest.Checked = true;
			layout.y -= 4;
			ctlHighest = layout.CreateRadioButton("the one with the highest voter ID", 250);
			ctlInstructions = layout.CreateRichTextBox(400, 90, true);
			ctlInstructions.Text = "In a merge operation, the primary record will be preserved, and the other record will be deleted after transferring ";
			ctlInstructions.Text += "information to the primary.  The " + context.global.VoterTitle.ToLower() + " with the lowest ID is the record ";
			ctlInstructions.Text += "that has been in the database longer, while the one with the highest id is the one that has been added more recently.  ";
			ctlInstructions.Text += "The default is the one with the lowest ID because you have worked with that one longer.  ";
			ctlInstructions.Text += "In some cases, the more recent record may be more up-to-date -- in that case you would choose highest.";
			ctlInstructions.ReadOnly = true;
			layout.CloseGroup();

			ExtDesk_GroupBox groupBox2 = layout.OpenGroup();
			ctlIncludeVoterID =
				layout.CreateCheckBox("Include secretary-of-state voter number in comparison?", 400, true);
			// The secretary-of-state number is included in the comparison by default, and
			// potential duplicates are not marked.
			ctlIncludeVoterID.Checked = true;
			layout.y -= 4;
			ctlMarkPotentialDups =
				layout.CreateCheckBox("Create source group 'Possible Duplicate Record, Merge Failed'", 400, true);
			ctlMarkPotentialDups.Checked = false;
			layout.CloseGroup();
			layout.CloseColumn();
			// Gives both groups the same width so they line up.
			layout.SyncWidths(groupBox, groupBox2);
		}

		// Provides for additional processing while validating
		protected override DialogResult Validate(
			object sender,
			EventArgs evArgs)
		{
			// No extra validation, because a primary choice is always preselected.
			return DialogResult.OK;
		}

		public override void VerifyParameters()
		{
		}
	}
}
