/*
 * Builds a list-view export dialog and remembers the user's choices between sessions.
 * PrepareControls creates four radio buttons that choose how records are combined, each followed
 * by a read-only help box, and four checkboxes that add address, phone or e-mail fields. Each
 * control's Checked value is loaded from a per-user registry boolean and then checkpointed.
 * ActionProcess compares each control with its checkpoint, writes back only the values that
 * changed, and returns OK. PrepareControls must run before ActionProcess, because ActionProcess
 * reads the controls that PrepareControls creates.
 */
using System;

using System.Web;

using System.Windows.Forms;

using TrlCore;
using TrlDeskNet;

using ExtDeskNet;
using ExtCore;

namespace TrlDeskNet
{
  public class TrlDesk_Compact_Export_Voters : TrlDesk_Panel_Process
  {
    public ExtDesk_CheckBox ctlCreateMailTo;
    /// <summary>
    /// These fields are assigned only in PrepareControls. Until then they are null, and
    /// ActionProcess would throw on the first one it reads.
    /// </summary>
    public ExtDesk_CheckBox ctlIncludeEmail;
    public ExtDesk_CheckBox ctlIncludeHome;
    public ExtDesk_CheckBox ctlIncludeMail;
    public ExtDesk_CheckBox ctlIncludePhone;
    public ExtDesk_RadioButton ctlCombineByHomeAddress;
    public ExtDesk_RadioButton ctlCombineByHomeAddressNOLastName;
    public ExtDesk_RadioButton ctlCombineByHousehold;
    public ExtDesk_RadioButton ctlIndividual;

    /// <summary>
    /// Only sets the window identifier and preference version on the base panel. No controls are
    /// created here.
    /// </summary>
    public TrlDesk_Compact_Export_Voters(TrlCore_Context context, Control controlOwner)
      : base(context, controlOwner)
    {
      WindowId = 51672;
      WindowPreferenceVersion = 1;
    }


    /// <summary>
    /// Saves only what the user changed. A control whose Checked value still equals its Checkpoint
    /// value is skipped, so closing an untouched dialog writes nothing. For example, if Combine by
    /// Household loaded as false and the user selects it, true differs from false and true is
    /// written under its registry number. The method never rejects input and always returns OK.
    /// </summary>
    public override DialogResult ActionProcess(object sender, EventArgs evArgs)
    {
      if (ctlCombineByHousehold.Checked != ctlCombineByHousehold.Checkpoint_Checked)
        ExtCore_User.SetRegistryBool(context, 43842, ctlCombineByHousehold.Checked);

      if (ctlCombineByHomeAddress.Checked != ctlCombineByHomeAddress.Checkpoint_Checked)
        ExtCore_User.SetRegistryBool(context, 8537, ctlCombineByHomeAddress.Checked);

      if (ctlCombineByHomeAddressNOLastName.Checked != ctlCombineByHomeAddressNOLastName.Checkpoint_Checked)
        ExtCore_User.SetRegistryBool(context, 47755, ctlCombineByHomeAddressNOLastName.Checked);

      if (ctlIndividual.Checked != ctlIndividual.Checkpoint_Checked)
        ExtCore_User.SetRegistryBool(context, 47756, ctlIndividual.Checked);


      // The checkboxes follow the same compare-then-save rule, each under its own registry number.
      if (ctlIncludeEmail.Checked != ctlIncludeEmail.Checkpoint_Checked)
        ExtCore_User.SetRegistryBool(context, 43843, ctlIncludeEmail.Checked);

      if (ctlIncludeHome.Checked != ctlIncludeHome.Checkpoint_Checked)
        ExtCore_User.SetRegistryBool(context, 43844, ctlIncludeHome.Checked);

      if (ctlIncludeMail.Checked != ctlIncludeMail.Checkpoint_Checked)
        ExtCore_User.SetRegistryBool(context, 43845, ctlIncludeMail.Checked);

      if (ctlIncludePhone.Checked != ctlIncludePhone.Checkpoint_Checked)
        ExtCore_User.SetRegistryBool(context, 43846, ctlIncludePhone.Checked);

      return DialogResult.OK;
    }


    /// <summary>
    /// Places controls through the layout cursor (x, y), which advances as each control is created.
    /// The manual x and y adjustments below nudge that cursor for indentation and spacing.
    /// </summary>
    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      Text = "Export List View";

      layout.OpenColumn();

      ExtDesk_GroupPanel ctlExportSingleGroup = layout.OpenGroupPanel("Export Options", ExtDesk_Icon.export24, 690, 525);

      ExtDesk_GroupBox ctlRelationshipGroup = layout.OpenGroup();
      layout.y += 5;
      ctlCombineByHousehold = layout.CreateRadioButton("Combine by Household", 260, true);
      // Checked is loaded before Checkpoint so that the checkpoint records the stored value rather
      // than the creation default. Reversing the order would make ActionProcess see a change and
      // write it back even if the user did nothing.
      ctlCombineByHousehold.Checked = ExtCore_User.GetRegistryBool(context, 43842, false);
      ctlCombineByHousehold.Checkpoint();

      ExtDesk_RichTextBox textbox;
      string helptext = "Uses the previously defined Household linkage to combine. If no household linkage, creates SEPARATE records.";
      helptext += "\nWould be used for \"Smith Family\" type letters. Where the household contains the Salutation.";
      helptext += "\n\tUnlinked records have no salutation.";
      helptext += "\n\t   John Smith";
      helptext += "\n\t   Mary and Alex Jones";
      // Indents the help box 15 units under its radio button. The same shift is repeated before
      // each help box.
      layout.x += 15;
      textbox = layout.CreateRichTextBox(550, 75, true);
      textbox.Text = helptext;
      textbox.ReadOnly = true;

      ctlCombineByHomeAddress = layout.CreateRadioButton("Combine by Last Name and Home Address", 260, true);
      ctlCombineByHomeAddress.Checked = ExtCore_User.GetRegistryBool(context, 8537, false);
      ctlCombineByHomeAddress.Checkpoint();
      helptext = "Make a single record where last name AND address are the same.";
      helptext += "\nWould be used for \"Smith Family\" type letters.";
      helptext += "\n\tCreates a calculated household name from the given list.";
      helptext += "\n\t   John Smith";
      helptext += "\n\t   Mary and Alex Jones";
      layout.x += 15;
      textbox = layout.CreateRichTextBox(550, 75, true);
      textbox.Text = helptext;
      textbox.ReadOnly = true;


      ctlCombineByHomeAddressNOLastName = layout.CreateRadioButton("Combine by Home Address", 260, true);
      ctlCombineByHomeAddressNOLastName.Checked = ExtCore_User.GetRegistryBool(context, 47755, false);
      ctlCombineByHomeAddressNOLastName.Checkpoint();
      helptext = "Combines duplicate addresses into single record regardless of last name differences.";
      helptext += "\nWould be used for \"Current Resident\" type letters. Creates a calculated household";
      helptext += "\n\tname from the given list.";
      helptext += "\n\t   Creates a calculated household name from the given list.";
      helptext += "\n\t   John Smith, Mary and Alex Jones";
      layout.x += 15;
      textbox = layout.CreateRichTextBox(550, 75, true);
      textbox.Text = helptext;
      textbox.ReadOnly = true;

      ctlIndividual = layout.CreateRadioButton("Individual", 260, true);
      // Unlike the other three options, Individual defaults to true when no value is stored, so on
      // first use it is the option shown selected.
      ctlIndividual.Checked = ExtCore_User.GetRegistryBool(context, 47756, true);
      layout.x += 15;

      helptext = "Exports each record.";
      textbox = layout.CreateRichTextBox(550, 20, true);
      textbox.Text = helptext;
      textbox.ReadOnly = true;

      // The checkpoint comes after the help box, but what matters is that it follows the load of
      // Checked.
      ctlIndividual.Checkpoint();

      layout.y += 10;
      layout.CloseGroup();

      // The relationship group is narrowed by 5 only after it has been closed and its controls
      // placed.
      ctlRelationshipGroup.Width -= 5;
      ExtDesk_GroupBox ctlListCharacteristicsGroup = layout.OpenGroup("List Characteristics");
      layout.CreateLabel("In addition to what is selected on the list view, add:", 300, true);
      layout.NewLine();
      ctlIncludeHome = layout.CreateCheckBox("Home Address", 125, false);
      ctlIncludeMail = layout.CreateCheckBox("Mail Address", true);
      ctlIncludePhone = layout.CreateCheckBox("Phone Numbers", 125, false);
      ctlIncludeEmail = layout.CreateCheckBox("E-Mail", true);

      // The stored values are applied after all four checkboxes exist, and all four are
      // checkpointed only after every value is loaded.
      ctlIncludeEmail.Checked = ExtCore_User.GetRegistryBool(context, 43843, false);
      ctlIncludeHome.Checked = ExtCore_User.GetRegistryBool(context, 43844, false);
      ctlIncludeMail.Checked = ExtCore_User.GetRegistryBool(context, 43845, false);
      ctlIncludePhone.Checked = ExtCore_User.GetRegistryBool(context, 43846, false);

      ctlIncludeEmail.Checkpoint();
      ctlIncludeHome.Checkpoint();
      ctlIncludeMail.Checkpoint();
      ctlIncludePhone.Checkpoint();

      layout.x += 5;
      layout.y += 5;
      layout.CloseGroup();

      layout.CloseGroupPanel();
      ctlExportSingleGroup.HeaderOnly = true;
      ctlExportSingleGroup.AnchorAllButTop();

      layout.CloseColumn();
    }

    /// <summary>
    /// Performs no checks, so any combination of choices is accepted.
    /// </summary>
    public override void VerifyParameters()
    {
    }
  }
}
