using System;
using System.Data;
using System.Windows.Forms;

using ExtCore;
using TrlCore;

using ExtDeskNet;

namespace TrlDeskNet
{
    /// <summary>
    /// Settings panel for the formattable walking list. Each control is loaded from a per-user
    /// registry key in PrepareControls and checkpointed, so ActionProcess writes back only the
    /// values that differ from what was loaded.
    /// </summary>
    public class TrlDesk_Compact_Print_WalkingList_Formattable : TrlDesk_Panel_Process
    {

        // ***** CONTROLS *****

        public ExtDesk_CheckBox ctlNewPageOnOddEvenChange;
        public ExtDesk_CheckBox ctlNewPageOnStreetChange;
        public ExtDesk_CheckBox ctlOddEvenOrder;
        public ExtDesk_CheckBox ctlPrintGridLines;
        public ExtDesk_CheckBox ctlSkipHouseholdWhenPhoneNumbersmissing;
        public ExtDesk_CheckBox ctlStartStreetOnOddPage;
        public ExtDesk_ComboBox ctlFormat;
        public ExtDesk_TextBox ctlLegend1;
        public ExtDesk_TextBox ctlLegend2;
        public ExtDesk_TextBox ctlLegend3;
        public ExtDesk_TextBox ctlLegend4;
        public ExtDesk_TextBox ctlTitle;

    /// <summary>
    /// WindowId identifies this panel; the two other walking-list panels use different ids and
    /// different registry keys, so their saved settings never mix.
    /// </summary>
    public TrlDesk_Compact_Print_WalkingList_Formattable(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
    {
        // Assign window id

        WindowId = 51809;

        // Assign window preferences revision (increment value when new preferences are required)

        WindowPreferenceVersion = 1;
 }

// ***** CONTROL HANDLERS *****
// *****1 HANDCODE ACTION TO PROCESS THE PRESSING OF THE ACTION BUTTON
// *****

public override DialogResult ActionProcess(Object sender, EventArgs evArgs)
{

    // Check for required parameters
    if (ctlFormat.SelectedIndex == -1) {ExtDesk_Util.DisplayError("Please select a format.");return DialogResult.Abort;}


/// Register all of the controls so that we only save parameters that have changed from the existing values

if (ctlTitle.Text != ctlTitle.Checkpoint_Text) { ExtCore_User.SetRegistry(context, 48878, ctlTitle.Text); }
// Every key here must match the key read in PrepareControls, or a saved value will never come back
// on the next load.
if (ctlLegend1.Text != ctlLegend1.Checkpoint_Text) { ExtCore_User.SetRegistry(context, 48870, ctlLegend1.Text); }
if (ctlLegend2.Text != ctlLegend2.Checkpoint_Text) { ExtCore_User.SetRegistry(context, 48871, ctlLegend2.Text); }
if (ctlLegend3.Text != ctlLegend3.Checkpoint_Text) { ExtCore_User.SetRegistry(context, 48872, ctlLegend3.Text); }
if (ctlLegend4.Text != ctlLegend4.Checkpoint_Text) { ExtCore_User.SetRegistry(context, 48873, ctlLegend4.Text); }
// The format is compared by its text but stored as its id through SetRegistryInt. It is never read
// back on load, where the index is forced to 0.
if (ctlFormat.Text != ctlFormat.Checkpoint_Text) { ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("ActionProcess", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_Print_WalkingList_Formattable.CS", 60) + " - id = "  + ctlFormat.GetId().ToString()); ExtCore_User.SetRegistryInt(context, 48868, ctlFormat.GetId()); } 
if (ctlSkipHouseholdWhenPhoneNumbersmissing.Checked != ctlSkipHouseholdWhenPhoneNumbersmissing.Checkpoint_Checked) { ExtCore_User.SetRegistryBool(context, 48876, ctlSkipHouseholdWhenPhoneNumbersmissing.Checked); }
if (ctlPrintGridLines.Checked != ctlPrintGridLines.Checkpoint_Checked) { ExtCore_User.SetRegistryBool(context, 48869, ctlPrintGridLines.Checked); }
if (ctlStartStreetOnOddPage.Checked != ctlStartStreetOnOddPage.Checkpoint_Checked) { ExtCore_User.SetRegistryBool(context, 48877, ctlStartStreetOnOddPage.Checked); }
if (ctlNewPageOnStreetChange.Checked != ctlNewPageOnStreetChange.Checkpoint_Checked) { ExtCore_User.SetRegistryBool(context, 48874, ctlNewPageOnStreetChange.Checked); }
if (ctlOddEvenOrder.Checked != ctlOddEvenOrder.Checkpoint_Checked) { ExtCore_User.SetRegistryBool(context, 48875, ctlOddEvenOrder.Checked); }
// This key lies outside the 48868-48878 range the other settings use; keep it as it is so values
// already saved stay readable.
if (ctlNewPageOnOddEvenChange.Checked != ctlNewPageOnOddEvenChange.Checkpoint_Checked) { ExtCore_User.SetRegistryBool(context, 49950, ctlNewPageOnOddEvenChange.Checked); }


    // OK is returned even when nothing changed, in which case nothing is written.
    return DialogResult.OK;
}


// *****1 HANDCODE CODE TO LOAD THE FORMATS INTO THE FORMATS COMBO BOX
// *****

/// <summary>
/// Loads the available formats into the selector combo box.
/// </summary>
	public void LoadFormats()
	{
        //
        // ***** HANDCODE COMBO BOX LOAD *****
        //

     // Load User Formats, which includes default internal formats from formats table (TableTypeId = 5498)

     ExtCore_SqlTable_FormatHeader table = new ExtCore_SqlTable_FormatHeader(context, context.global.sqldatabasePrimary);
     // Only the name and id columns are loaded, because the combo box needs nothing more.
     table.SelectColumn(table.Name); 
     table.SelectColumn(table.FormatHeaderId);
     table.AltWhere(table.OwnerTableId, "=", 5498);

     table.SetOrder(table.Name);
     // Rows are ordered by name, so the list entries after the fixed first entry are alphabetical.
     table.LoadRowsForTable(null, 5498);

     // Load combobox with results

     ctlFormat.BeginUpdate();

     // The try/finally makes sure EndUpdate runs even if a row fails, so the combo box does not
     // stay frozen in update mode.
     try
     {
            // Put in a fixed entry at top

           ctlFormat.Add("<displayed format>", 0);

            // Load from table
         
         for (int i = 0; i < table.dtable.Rows.Count; i++) 
         {
             // GetData copies row i into the column objects, so it must come before Name and
             // FormatHeaderId are read.
             table.GetData(i);
                ctlFormat.Add(table.Name.Text, table.FormatHeaderId.Data);
         }
    }
     finally
     {
         ctlFormat.EndUpdate();
     }
}

// *****1 HANDCODE CHANGE HANDLER TO ENABLE / DISABLE FIELDS DEPENDING ON SELECTION OF Odd/Even Order CHECK BOX (ctlOddEvenOrder)
// *****

/// <summary>
/// Handles enabling / disabling fields based on the Odd / Even Order checkbox
/// </summary>
public void OnCheckedChanged_OddEvenOrder(Object sender, EventArgs eventargs)
{
    // Called on every toggle of the odd/even box so the dependent option follows it at once.
    SetEnableStatus();
}

// *****1 HANDCODE CODE TO DO DIALOG LAYOUT
// *****

/// <summary>
/// Builds the dialog box that will prompt the user for the required information.
/// </summary>
    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
        Text = "Walking List";

        //
        // ***** HANDCODE LAYOUT *****
        //



		// Build Main Panel

		layout.OpenColumn();


		    // 
			// Heading Group (single column)
			//
			ExtDesk_GroupBox gbHeading = layout.OpenGroup("Heading");

				// Each text box is filled from the registry and then checkpointed; the checkpoint
				// has to come after the value is set, or the loaded value would count as a user
				// change.
				ctlTitle = layout.CreateTextBox("Report Title", 250, 190);
				// If no title was ever saved, the default is "Walking List".
				ctlTitle.Text = ExtCore_User.GetRegistry(context, 48878,"Walking List");
            	ctlTitle.Checkpoint();

				ctlLegend1 = layout.CreateTextBox("Legend Text 1", 250, 162);
				ctlLegend1.Text = ExtCore_User.GetRegistry(context, 48870,"");
            	ctlLegend1.Checkpoint();

				ctlLegend2 = layout.CreateTextBox("Legend Text 2", 250, 162);
				ctlLegend2.Text = ExtCore_User.GetRegistry(context, 48871,"");
            	ctlLegend2.Checkpoint();

				ctlLegend3 = layout.CreateTextBox("Legend Text 3", 250, 162);
				ctlLegend3.Text = ExtCore_User.GetRegistry(context, 48872,"");
            	ctlLegend3.Checkpoint();

				ctlLegend4 = layout.CreateTextBox("Legend Text 4", 250, 162);
				ctlLegend4.Text = ExtCore_User.GetRegistry(context, 48873,"");
            	ctlLegend4.Checkpoint();

			layout.CloseGroup();



			// NewLine ends the Heading group's row so the Detail group starts below it.
			layout.NewLine();



			// 
			// Detail Group (single column)
			//
			ExtDesk_GroupBox gbDetail = layout.OpenGroup("Detail");


				// The format combo is created empty here and filled by LoadFormats after the
				// layout is built.
				ctlFormat = layout.CreateComboBox("Format", 250, 255);


			layout.CloseGroup();



			layout.NewLine();



			// 
			// Options Group (single column)
			//
			ExtDesk_GroupBox gbOptions = layout.OpenGroup("Options");



				ctlPrintGridLines = layout.CreateCheckBox("Print grid lines", 175);
				ctlPrintGridLines.Checked = ExtCore_User.GetRegistryBool(context, 48869,true);
                ctlPrintGridLines.Checkpoint();

				ctlOddEvenOrder = layout.CreateCheckBox("Odd/even order", 175);
				// Odd/even ordering is on by default when nothing was saved.
				ctlOddEvenOrder.Checked = ExtCore_User.GetRegistryBool(context, 48875, true); ;
                ctlOddEvenOrder.Checkpoint();

                // The indent shows that this option depends on the odd/even box above it;
                // SetEnableStatus enforces that dependency.
                layout.OpenIndent();
				     ctlNewPageOnOddEvenChange = layout.CreateCheckBox("New page when odd/even type changes", 300);
				     ctlNewPageOnOddEvenChange.Checked = ExtCore_User.GetRegistryBool(context, 49950, false); ;
                     ctlNewPageOnOddEvenChange.Checkpoint();
                layout.CloseIndent();

				// A new page on each street change is on by default; starting a new street on an
				// odd page is off by default.
				ctlNewPageOnStreetChange = layout.CreateCheckBox("New page on street change", 175);
				ctlNewPageOnStreetChange.Checked = ExtCore_User.GetRegistryBool(context, 48874, true); ;
                ctlNewPageOnStreetChange.Checkpoint();


				ctlStartStreetOnOddPage = layout.CreateCheckBox("Start new street on odd page", 175);
				ctlStartStreetOnOddPage.Checked = ExtCore_User.GetRegistryBool(context, 48877, false); ;
                ctlStartStreetOnOddPage.Checkpoint();


				ctlSkipHouseholdWhenPhoneNumbersmissing = layout.CreateCheckBox("Skip household when phone numbers missing", 300);
				ctlSkipHouseholdWhenPhoneNumbersmissing.Checked = ExtCore_User.GetRegistryBool(context, 48876, false); ;
                ctlSkipHouseholdWhenPhoneNumbersmissing.Checkpoint();


			layout.CloseGroup();


		// Close main panel column

		layout.CloseColumn();


        // Synchronize group box widths
        layout.SyncWidths(gbHeading, gbDetail, gbOptions);

        // Load format combobox with resulting formats for this file.
        LoadFormats();


        //
        // ***** Set initial values *****
        //

        // ***** Do not register control value changes unless checkpoint method is called *****
        // This is used to speed up the save / load of a parameter set by only registering
        // changed values

        ctlFormat.SelectedIndex = 0;
        // The selector is disabled and left on the fixed first entry, so the check in
        // ActionProcess for no selection cannot fail from the user's side.
        ctlFormat.Enabled = false;

        // The checkpoint is taken after SelectedIndex is set to 0, so the initial selection does
        // not count as a change.
        ctlFormat.Checkpoint();

        // This runs once before the change handler is registered, so the dependent box starts in
        // the right state for the loaded value.
        SetEnableStatus();

        //
        // ***** Add Change Handlers *****
        //


        ctlOddEvenOrder.RegisterCheckedChanged(new EventHandler(OnCheckedChanged_OddEvenOrder));
    }
    
        /// <summary>
        /// The page break on an odd/even change only applies when odd/even ordering is on, so it is
        /// enabled only in that case. Its checked value is kept either way.
        /// </summary>
        public void SetEnableStatus()
        {
            if (ctlOddEvenOrder.Checked == true) ctlNewPageOnOddEvenChange.Enabled = true;
                              else ctlNewPageOnOddEvenChange.Enabled = false;
        }
        /// <summary>
  /// Verifies that that the settings, parameters and user inputs are valid.
  /// </summary>
public override void VerifyParameters()
{
}
}
}
