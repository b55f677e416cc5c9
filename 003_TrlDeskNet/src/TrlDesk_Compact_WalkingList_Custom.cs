/*
 * Builds a print-options dialog for a walking list and keeps each choice per user. PrepareControls
 * creates the print-order combo box and a tab control, then fills the tab control with the label
 * page and the layout page. Each option control is loaded from a numbered user registry entry,
 * with a default, and is then checkpointed. ActionProcess compares every control with its
 * checkpoint and writes back only the values that differ, so options the user never touched stay
 * unstored and keep reading their defaults.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet {
	public class TrlDesk_Compact_WalkingList_Custom: TrlDesk_Panel_Process {
		public bool FlgFontOpt;
		/// <summary>
		/// The option controls are created by PrepareControls and the two page builders, so they
		/// stay null until those run; each one is read from and written to its own fixed registry
		/// key.
		/// </summary>
		public ExtDesk_CheckBox ctlNewPageOnStreetChange;
		public ExtDesk_CheckBox ctlPrintGridLines;
		public ExtDesk_CheckBox ctlPrintLayout_Landscape;
		public ExtDesk_CheckBox ctlSkipHouseholdWhenPhoneNumbersmissing;
		public ExtDesk_CheckBox ctlStartStreetOnOddPage;
		public ExtDesk_ComboBox ctlFontSize;
		public ExtDesk_ComboBox ctlPrintWalkOrder;
		public ExtDesk_DecimalBox ctlPrint_Size_Item1;
		public ExtDesk_DecimalBox ctlPrint_Size_Item2;
		public ExtDesk_DecimalBox ctlPrint_Size_Item3;
		public ExtDesk_DecimalBox ctlPrint_Size_Item4;
		public ExtDesk_DecimalBox ctlPrint_Size_Item5;
		public ExtDesk_DecimalBox ctlPrint_Size_Item6;
		public ExtDesk_DecimalBox ctlPrint_Size_Name;
		/// <summary>
		/// Holds both option pages and must exist before CreatePage_Settings or CreatePage_Layout
		/// is called, since both add their tab to it.
		/// </summary>
		public ExtDesk_TabControl TabControl;
		public ExtDesk_TabPage TabPageLayout;
		public ExtDesk_TabPage TabPageSettings;
		public ExtDesk_TextBox ctlPrintItem1;
		public ExtDesk_TextBox ctlPrintItem2;
		public ExtDesk_TextBox ctlPrintItem3;
		public ExtDesk_TextBox ctlPrintItem4;
		public ExtDesk_TextBox ctlPrintItem5;
		public ExtDesk_TextBox ctlPrintItem6;
		public ExtDesk_TextBox ctlTitle;

		/// <summary>
		/// Only sets identifiers on the base panel; no controls exist until PrepareControls runs.
		/// </summary>
		public TrlDesk_Compact_WalkingList_Custom(TrlCore_Context context, System.Windows.Forms.Control controlOwner): base(context, controlOwner) {
			WindowId = 51888;
			WindowPreferenceVersion = 1;
		}

		/// <summary>
		/// Every check box, text box, decimal box and combo box is tested against the value
		/// captured by its Checkpoint call, and the matching registry entry is written only on a
		/// difference. For example, if Print Grid Lines loaded its default of true and is still
		/// checked, nothing is written and later loads still fall back to true.
		/// </summary>
		public override DialogResult ActionProcess(object sender, System.EventArgs evArgs) {
			if(!(ctlSkipHouseholdWhenPhoneNumbersmissing.Checked == ctlSkipHouseholdWhenPhoneNumbersmissing.Checkpoint_Checked)) {
				ExtCore_User.SetRegistryBool(context, 46668, ctlSkipHouseholdWhenPhoneNumbersmissing.Checked);
			}
			if(!(ctlPrintGridLines.Checked == ctlPrintGridLines.Checkpoint_Checked)) {
				ExtCore_User.SetRegistryBool(context, 46659, ctlPrintGridLines.Checked);
			}
			if(!(ctlStartStreetOnOddPage.Checked == ctlStartStreetOnOddPage.Checkpoint_Checked)) {
				ExtCore_User.SetRegistryBool(context, 46669, ctlStartStreetOnOddPage.Checked);
			}
			if(!(ctlNewPageOnStreetChange.Checked == ctlNewPageOnStreetChange.Checkpoint_Checked)) {
				ExtCore_User.SetRegistryBool(context, 46666, ctlNewPageOnStreetChange.Checked);
			}
			if(!(ctlPrintLayout_Landscape.Checked == ctlPrintLayout_Landscape.Checkpoint_Checked)) {
				ExtCore_User.SetRegistryBool(context, 46670, ctlPrintLayout_Landscape.Checked);
			}
			if(ctlPrintItem1.Text != ctlPrintItem1.Checkpoint_Text) {
				ExtCore_User.SetRegistry(context, 46660, ctlPrintItem1.Text);
			}
			if(ctlPrintItem2.Text != ctlPrintItem2.Checkpoint_Text) {
				ExtCore_User.SetRegistry(context, 46661, ctlPrintItem2.Text);
			}
			if(ctlPrintItem3.Text != ctlPrintItem3.Checkpoint_Text) {
				ExtCore_User.SetRegistry(context, 46662, ctlPrintItem3.Text);
			}
			if(ctlPrintItem4.Text != ctlPrintItem4.Checkpoint_Text) {
				ExtCore_User.SetRegistry(context, 46663, ctlPrintItem4.Text);
			}
			if(ctlPrintItem5.Text != ctlPrintItem5.Checkpoint_Text) {
				ExtCore_User.SetRegistry(context, 46664, ctlPrintItem5.Text);
			}
			if(ctlPrintItem6.Text != ctlPrintItem6.Checkpoint_Text) {
				ExtCore_User.SetRegistry(context, 46665, ctlPrintItem6.Text);
			}
			// Decimal boxes are compared by their text but saved as their numeric Data, so a size
			// changed from 80 to 90 writes the decimal 90 under the same key it was read from.
			if(ctlPrint_Size_Name.Text != ctlPrint_Size_Name.Checkpoint_Text) {
				ExtCore_User.SetRegistryDecimal(context, 46725, ctlPrint_Size_Name.Data);
			}
			if(ctlPrint_Size_Item1.Text != ctlPrint_Size_Item1.Checkpoint_Text) {
				ExtCore_User.SetRegistryDecimal(context, 46674, ctlPrint_Size_Item1.Data);
			}
			if(ctlPrint_Size_Item2.Text != ctlPrint_Size_Item2.Checkpoint_Text) {
				ExtCore_User.SetRegistryDecimal(context, 46675, ctlPrint_Size_Item2.Data);
			}
			if(ctlPrint_Size_Item3.Text != ctlPrint_Size_Item3.Checkpoint_Text) {
				ExtCore_User.SetRegistryDecimal(context, 46676, ctlPrint_Size_Item3.Data);
			}
			if(ctlPrint_Size_Item4.Text != ctlPrint_Size_Item4.Checkpoint_Text) {
				ExtCore_User.SetRegistryDecimal(context, 46677, ctlPrint_Size_Item4.Data);
			}
			if(ctlPrint_Size_Item5.Text != ctlPrint_Size_Item5.Checkpoint_Text) {
				ExtCore_User.SetRegistryDecimal(context, 46678, ctlPrint_Size_Item5.Data);
			}
			if(ctlPrint_Size_Item6.Text != ctlPrint_Size_Item6.Checkpoint_Text) {
				ExtCore_User.SetRegistryDecimal(context, 46679, ctlPrint_Size_Item6.Data);
			}
			// The walk order is compared by its displayed text but stored as the selected entry's
			// id, which matches how PrepareControls restores it with SetIndex_Id.
			if(ctlPrintWalkOrder.Checkpoint_Text != ctlPrintWalkOrder.Text) {
				int recordid = ctlPrintWalkOrder.GetId();
				ExtCore_User.SetRegistryInt(context, 46667, recordid);
			}
			// The font size box is created only by CreatePage_Layout, so it is skipped when that
			// page was not built.
			if(ctlFontSize != null) {
				if(ctlFontSize.Checkpoint_Text != ctlFontSize.Text) {
					ExtCore_User.SetRegistry(context, 46658, ctlFontSize.Text);
				}
			}
			// OK is returned whether or not anything was written.
			return DialogResult.OK;
		}

		/// <summary>
		/// Builds the layout tab and must run after TabControl is created. Each control is given
		/// its stored value and then checkpointed, so that only later edits by the user count as
		/// changes in ActionProcess.
		/// </summary>
		public void CreatePage_Layout() {
			TabPageLayout=TabControl.CreateTabPage("Layout");
			var layout=TabPageLayout.OpenLayout();
			layout.AdjustVerticalSpacingBetweenRadioButtons=true;
			layout.x+=5;
			layout.OpenColumn();
			ctlPrintGridLines=layout.CreateCheckBox("Print Grid Lines", 250);
			ctlPrintGridLines.Checked=ExtCore_User.GetRegistryBool(context, 46659, true);
			// Checkpointing after the stored value is assigned makes that value the baseline; done
			// before, the loaded value would look like an edit.
			ctlPrintGridLines.Checkpoint();
			ctlNewPageOnStreetChange=layout.CreateCheckBox("New Page on Change (Street or Even to Odd)", 350);
			ctlNewPageOnStreetChange.Checked=ExtCore_User.GetRegistryBool(context, 46666, true);
			ctlNewPageOnStreetChange.Checkpoint();
			ctlStartStreetOnOddPage=layout.CreateCheckBox("Start New Page on Odd Page Number (for duplex printing)", 350);
			ctlStartStreetOnOddPage.Checked=ExtCore_User.GetRegistryBool(context, 46669, false);
			ctlStartStreetOnOddPage.Checkpoint();
			ctlSkipHouseholdWhenPhoneNumbersmissing=layout.CreateCheckBox("Skip Household When Phone Numbers Missing", 350);
			ctlSkipHouseholdWhenPhoneNumbersmissing.Checked=ExtCore_User.GetRegistryBool(context, 46668, false);
			ctlSkipHouseholdWhenPhoneNumbersmissing.Checkpoint();
			// The warning label and the font size combo box are kept together in one group.
			layout.OpenGroup();
			layout.CreateLabel("Changing font size may have unknown issues", 250);
			layout.NewLine();
			layout.NewLine();
			ctlFontSize=layout.CreateComboBox("Font Size", 175, 175);
			ctlFontSize.Add("8", 46364);
			ctlFontSize.Add("10", 46365);
			ctlFontSize.Add("12", 46366);
			// The stored text, or "10" when none is stored, selects the entry with that text; the
			// size is kept as text, not as the entry's id.
			ctlFontSize.SetIndex_Text(ExtCore_User.GetRegistry(context, 46658, "10"));
			ctlFontSize.Checkpoint();
			layout.CloseGroup();
			ctlPrintLayout_Landscape=layout.CreateCheckBox("Landscape (unchecked is Portrait and default)", 350);
			ctlPrintLayout_Landscape.Checked=ExtCore_User.GetRegistryBool(context, 46670, false);
			ctlPrintLayout_Landscape.Checkpoint();
			ctlPrint_Size_Name=layout.CreateDecimalBox("Name Size", 75, 30, 0);
			// The name column width defaults to 275 when no value is stored.
			ctlPrint_Size_Name.Data=ExtCore_User.GetRegistryDecimal(context, 46725, 275M);
			ctlPrint_Size_Name.Checkpoint();
			layout.CloseColumn();
			TabPageLayout.CloseLayout();
		}

		/// <summary>
		/// Builds the label tab, whose six text boxes name the label columns and whose paired
		/// decimal boxes hold each column's size.
		/// </summary>
		public void CreatePage_Settings() {
			TabPageSettings=TabControl.CreateTabPage("Label info");
			var layout=TabPageSettings.OpenLayout();
			layout.AdjustVerticalSpacingBetweenRadioButtons=true;
			layout.x+=5;
			layout.OpenColumn();
			layout.OpenSection();
			// The title is reset to "Walking List" each time this page is built and has no
			// registry key, so ActionProcess never stores it.
			ctlTitle=layout.CreateTextBox("Report Title", 250, 255);
			ctlTitle.Text="Walking List";
			layout.CloseSection();
			layout.OpenSection();
			layout.OpenColumn();
			// Each label item follows the same pattern as the other options: read text with a
			// default, checkpoint, then the same for its size box.
			ctlPrintItem1=layout.CreateTextBox("Label Box Item 1", 175, 30, false);
			ctlPrintItem1.Text=ExtCore_User.GetRegistry(context, 46660, "Volunteer");
			ctlPrintItem1.Checkpoint();
			ctlPrint_Size_Item1=layout.CreateDecimalBox("Size", 75, 30, 0);
			ctlPrint_Size_Item1.Data=ExtCore_User.GetRegistryDecimal(context, 46674, 80M);
			ctlPrint_Size_Item1.Checkpoint();
			ctlPrintItem2=layout.CreateTextBox("Label Box Item 2", 175, 30, false);
			ctlPrintItem2.Text=ExtCore_User.GetRegistry(context, 46661, "Lawn Sign");
			ctlPrintItem2.Checkpoint();
			ctlPrint_Size_Item2=layout.CreateDecimalBox("Size", 75, 30, 0);
			ctlPrint_Size_Item2.Data=ExtCore_User.GetRegistryDecimal(context, 46675, 80M);
			ctlPrint_Size_Item2.Checkpoint();
			ctlPrintItem3=layout.CreateTextBox("Label Box Item 3", 175, 30, false);
			ctlPrintItem3.Text=ExtCore_User.GetRegistry(context, 46662, "For");
			ctlPrintItem3.Checkpoint();
			ctlPrint_Size_Item3=layout.CreateDecimalBox("Size", 75, 30, 0);
			ctlPrint_Size_Item3.Data=ExtCore_User.GetRegistryDecimal(context, 46676, 80M);
			ctlPrint_Size_Item3.Checkpoint();
			ctlPrintItem4=layout.CreateTextBox("Label Box Item 4", 175, 40, false);
			ctlPrintItem4.Text=ExtCore_User.GetRegistry(context, 46663, "Opposed");
			ctlPrintItem4.Checkpoint();
			ctlPrint_Size_Item4=layout.CreateDecimalBox("Size", 75, 30, 0);
			ctlPrint_Size_Item4.Data=ExtCore_User.GetRegistryDecimal(context, 46677, 80M);
			ctlPrint_Size_Item4.Checkpoint();
			ctlPrintItem5=layout.CreateTextBox("Label Box Item 5", 175, 50, false);
			ctlPrintItem5.Text=ExtCore_User.GetRegistry(context, 46664, "Undecided");
			ctlPrintItem5.Checkpoint();
			ctlPrint_Size_Item5=layout.CreateDecimalBox("Size", 75, 30, 0);
			ctlPrint_Size_Item5.Data=ExtCore_User.GetRegistryDecimal(context, 46678, 80M);
			ctlPrint_Size_Item5.Checkpoint();
			ctlPrintItem6=layout.CreateTextBox("Label End Column", 175, 60, false);
			ctlPrintItem6.Text=ExtCore_User.GetRegistry(context, 46665, "Comment");
			ctlPrintItem6.Checkpoint();
			ctlPrint_Size_Item6=layout.CreateDecimalBox("Size", 75, 30, 0);
			// The end column defaults to a size of 65, while items one to five default to 80.
			ctlPrint_Size_Item6.Data=ExtCore_User.GetRegistryDecimal(context, 46679, 65M);
			ctlPrint_Size_Item6.Checkpoint();
			layout.CloseColumn();
			layout.CloseColumn();
			TabPageSettings.CloseLayout();
		}
		/// <summary>
		/// Sets the caption, builds the print-order choice above the tabs, then creates and fills
		/// the tab control.
		/// </summary>
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout) {
			Text="Walking List";
			ctlPrintWalkOrder=layout.CreateComboBox("Print Order Type", 250, 250);
			ctlPrintWalkOrder.Add("1 Person, Horseshoe even/odd", 46671);
			ctlPrintWalkOrder.Add("1 Person, Cross Street", 46672);
			ctlPrintWalkOrder.Add("2 Person, Ascending", 46673);
			// The stored id selects the walk order entry; the last argument passed to
			// GetRegistryInt matches the id of the first entry.
			ctlPrintWalkOrder.SetIndex_Id(ExtCore_User.GetRegistryInt(context, 46667, 0, 46671));
			ctlPrintWalkOrder.Checkpoint();
			layout.NewLine();
			// The tab control must exist here because both page builders below add their pages to
			// it.
			TabControl=layout.CreateTabControl(440, 280);
			layout.NewLine();
			layout.y+=5;
			// Building the label page first puts "Label info" ahead of "Layout" among the tabs.
			CreatePage_Settings();
			CreatePage_Layout();
			// Adds 30 to the base panel's OverallLabelHeight after both pages are built.
			OverallLabelHeight+=30;
		}
		/// <summary>
		/// Adds no checks of its own; the entered values are left as they are.
		/// </summary>
		public override void VerifyParameters() {
		}
	}
}
