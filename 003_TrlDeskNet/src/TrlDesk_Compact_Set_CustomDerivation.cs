/*
 * Lets the user edit up to three SQL condition fragments for the custom derivation named by Title,
 * and stores each one in the per-user registry under Key1, Key2 and Key3. The caller must set
 * Title and the three keys before PrepareControls runs, because the title label and the stored
 * texts are read there. Each box is checkpointed right after loading, and ActionProcess writes
 * back only boxes whose text differs from that checkpoint.
 */
using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_Set_CustomDerivation : TrlDesk_Panel_Process
	{
		public ExtCore_SmartLabel Title;
		/// <summary>
		/// All three keys default to 0, so the caller must assign real registry keys before the
		/// panel is prepared.
		/// </summary>
		public int Key1 = 0;
		public int Key2 = 0;
		public int Key3 = 0;

		ExtDesk_RichTextBox ctlCondition01;
		ExtDesk_RichTextBox ctlCondition02;
		ExtDesk_RichTextBox ctlCondition03;

		public TrlDesk_Compact_Set_CustomDerivation ( TrlCore_Context context, Control controlOwner )
			: base ( context, controlOwner )
		{
			WindowId = 51855;
			WindowPreferenceVersion = 1 ;
		}
		
		public override DialogResult ActionProcess ( Object sender, EventArgs evArgs )
		{
            // A box whose text still matches its checkpoint is skipped, so an unchanged condition
            // causes no registry write.
            if (ctlCondition01.Text != ctlCondition01.Checkpoint_Text)
                ExtCore_User.SetRegistry(context, Key1, ctlCondition01.Text);
            if (ctlCondition02.Text != ctlCondition02.Checkpoint_Text)
                ExtCore_User.SetRegistry(context, Key2, ctlCondition02.Text);
            if (ctlCondition03.Text != ctlCondition03.Checkpoint_Text)
                ExtCore_User.SetRegistry(context, Key3, ctlCondition03.Text);
			return DialogResult.OK;
		}

		protected override void PrepareControls ( ExtDesk_Panel panel, ExtDesk_Layout layout )
		{
			Text = "Custom Derivation for " + Title.Label;

			layout.CreateLabel("Right click the text on the right to change the column title->", 300);
			ExtDesk_Label labelColumnName = layout.CreateLabel(Title.Label, 300);
			labelColumnName.SmartLabel = Title;
			// The rename menu item is added only when the smart label is editable; otherwise the
			// label is still shown but cannot be renamed.
			if (labelColumnName.SmartLabel.IsEditable == true)
				labelColumnName.ContextMenuStrip.CreateMenuItem("Rename Label...", null, labelColumnName.OnClickRenameSmartLabel);
			layout.NewLine();
			layout.NewLine();
			layout.y += 10;

			ExtDesk_TabControl tabControl = new ExtDesk_TabControl ( context );
			tabControl.AnchorAllSides();

			string ElectionLabel = context.global.GetElectionLabel();
			// This read-only help text tells the user how to phrase conditions. It includes the
			// support number from the global settings and the election label in its example.
			string Notes = "This is an Extremely Advanced feature, if you think you need it call support " + context.global.SupportPhoneNumber + " for help.";
			Notes += "\nUses SQL to build a Total and Count derivation, from the Contribution table.";
			Notes += "\nTo create columns Sum or Counting two " + ElectionLabel + "s you would do:";
			Notes += "\n(" + ElectionLabel + "ColumnName = " + ElectionLabel + "ID1 OR " + ElectionLabel + "ColumnName = " + ElectionLabel + "ID2";
			Notes += "\nThe Column Name is CL010572, and the " + ElectionLabel + "ID is the number";
			Notes += "\nIf you wished to create a derivation for a Total or Count of";
			Notes += "\nthe first two " + ElectionLabel + "s you would put ( CL010572=1 OR CL010572=2) in the box";
			Notes += "\n\nOR should be inside of each condition, because AND is automatic between condition boxes.";
			Notes += "\n\nUnless too long then begin the 2nd or 3rd condition with keyword OR.";

			ExtDesk_RichTextBox ctlNote = layout.CreateRichTextBox(570, 150, true);
			ctlNote.Text = Notes;
			ctlNote.ReadOnly = true;

			layout.OpenGroup("Condition 1");
			ctlCondition01 = layout.CreateRichTextBox(560, 45, true);
			// Each condition is limited to 254 characters.
			ctlCondition01.MaxLength = 254;
			// When nothing is stored yet, the first box gets a placeholder SQL comment, and the
			// other two boxes start empty.
			ctlCondition01.Text = ExtCore_User.GetRegistry(context, Key1, "/* put first condition here */");
			// Records the loaded text as the baseline that ActionProcess compares against.
			ctlCondition01.Checkpoint();
			layout.CloseGroup();

			layout.OpenGroup("AND Condition 2");
			ctlCondition02 = layout.CreateRichTextBox(560, 45, true);
			ctlCondition02.MaxLength = 254;
			ctlCondition02.Text = ExtCore_User.GetRegistry(context, Key2, "");
			ctlCondition02.Checkpoint();
			layout.CloseGroup();

			layout.OpenGroup("AND Condition 3");
			ctlCondition03 = layout.CreateRichTextBox(560, 45, true);
			ctlCondition03.MaxLength = 254;
			ctlCondition03.Text = ExtCore_User.GetRegistry(context, Key3, "");
			ctlCondition03.Checkpoint();
			layout.CloseGroup();

			tabControl.SizeToContent();
		}

		/// <summary>
		/// This override does no checks, so any text, including empty boxes, reaches ActionProcess.
		/// </summary>
		public override void VerifyParameters()
		{
		}
	}
}
