/*
 * Dialog that chooses which mouse button opens the grid column menu. PrepareControls builds two
 * radio buttons and checks one from context.global.UseButton_GridColumnMenu. ActionProcess writes
 * the choice back to that global and to registry value 53016, but only when the choice differs
 * from the stored value. AutoAccept is set in the constructor.
 */
using System;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
  public class ExtDesk_Compact_MenuConfig:ExtDesk_Panel_Process
    /*********************************************************************************/
  {
    /*********************************************************************************/
    // Data members

    public ExtDesk_DataGridView Datagridview;
    /// <summary>
    /// Exactly one of these is checked after PrepareControls, and ActionProcess reads both.
    /// </summary>
    public ExtDesk_RadioButton ctlPrimary;
    public ExtDesk_RadioButton ctlSecondary;

    /*********************************************************************************/
    // Construction

    public ExtDesk_Compact_MenuConfig(ExtCore.ExtCore_Context context, System.Windows.Forms.Control controlOwner):
      base(context, controlOwner)
    {
      WindowId = 51948;
      WindowPreferenceVersion = 1;

      AutoAccept = true;
    }

    /*********************************************************************************/
    // Operations

    public override DialogResult ActionProcess(object sender, System.EventArgs eventargs)
    {
      // Save changes.

      if (ctlPrimary.Checked == true && context.global.UseButton_GridColumnMenu == 53014)
      {
        // Switches to 53013 only when the stored value is 53014; if primary is checked and the
        // stored value is neither code, nothing is written.
        context.global.UseButton_GridColumnMenu = 53013;
        ExtCore.ExtCore_User.SetRegistryInt(context, 53016, context.global.UseButton_GridColumnMenu);
      }

      // Writes 53014 when secondary is checked and the stored value is anything else, so re-saving
      // an unchanged choice skips the registry write.
      if (ctlSecondary.Checked == true && context.global.UseButton_GridColumnMenu != 53014)
      {
        context.global.UseButton_GridColumnMenu = 53014;
        ExtCore.ExtCore_User.SetRegistryInt(context, 53016, context.global.UseButton_GridColumnMenu);
      }

      return DialogResult.OK;
    }

    /*********************************************************************************/
    // Generated code

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      Text = "Configure Menu Options";

      layout.OpenColumn(); // -> Column

      // Lines.

      layout.OpenGroup("Choose mouse button used to display this menu");

      // At the end of PrepareControls, secondary is checked when the global value is 53014, and
      // primary is checked for any other value.
      ctlPrimary = layout.CreateRadioButton("Use primary mouse button.", 260);

      ctlSecondary = layout.CreateRadioButton("Use secondary mouse button. (With this option, clicking the column title with the primary button will initiate a sort operation.)", 260, 50, false, true);


      layout.CloseGroup();

      layout.CloseColumn(); // -> Colum

      // Settings.

      if (context.global.UseButton_GridColumnMenu == 53014)
        ctlSecondary.Checked = true;
      else
        ctlPrimary.Checked = true;
    }

    /*********************************************************************************/
  }
}
