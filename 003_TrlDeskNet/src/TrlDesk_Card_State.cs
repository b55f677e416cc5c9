using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
  /// <summary>
  /// Inherits <see cref="TrlDesk_Panel_Card"/>
  /// </summary>
  public class TrlDesk_Card_State : TrlDesk_Panel_Card
  {
    /// <summary>
    /// Card for a state within a nation; state code and state name must each be unique within that
    /// nation.
    /// </summary>
    public ExtDesk_ComboBox ctlNation;
    public ExtDesk_TextBox ctlStateCode, ctlStateName;

    public TrlCore_SqlTable_State sqlstate;

    public TrlDesk_Card_State(TrlCore_Context context, object objCreator) : base(context, objCreator)
    {
      sqlstate = new TrlCore_SqlTable_State(context);

      WindowId = 52084;
      WindowPreferenceVersion = 1;

      // The card only opens on a master table; otherwise the constructor throws before any buttons
      // or binding are set.
      if (sqlstate.IsMaster == false)
      {
        throw new ExtCore_Exception();
      }

      ShowSaveButton = false;
      ShowDeleteButton = true;

      sqltable = sqlstate;
    }

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      layout.EventHandler_Activity = new EventHandler(ActionActivity);

      // must be called prior to CreateControls() if a ctrl is set as one of the keys.
      layout.OpenColumn();
      ctlNation = layout.CreateComboBox("Nation", 250, 255, sqlstate.NationId);
      ctlStateName = layout.CreateTextBox("State Name", 250, sqlstate.StateName, true);
      ctlStateCode = layout.CreateTextBox("State Code", 250, sqlstate.StateCode, true);
      layout.CloseColumn();

      TrlCore_SqlTable_Nation sqlnation = context.global.sqlnation;
      // The nation list is filled after the column is closed, from the shared nation table held on
      // the context.
      ctlNation.LoadSqlTable(sqlnation, sqlnation.NationName, sqlnation.NationId);
      ctlNation.AutoSizeDropDownWidth();
    }

    /// <summary>
    /// Validates that all required fields have data and no errors
    /// </summary>
    /// <returns>Returns 1 if error</returns>
    public override int Validate()
    {
      // The checks run in the order nation, code, name, and stop at the first failure, so only one
      // error is shown at a time.
      if (ctlNation.SelectedIndex == -1)
      {
        ExtDesk_Util.DisplayError("Please enter nation.");
        return 1;
      }

      if (ctlStateCode.Text == "")
      {
        ExtDesk_Util.DisplayError("Please enter state code.");
        return 1;
      }

      if (ctlStateName.Text == "")
      {
        ExtDesk_Util.DisplayError("Please enter state name.");
        return 1;
      }

      //Make sure the new state code isn't a duplicate of another state in nation
      TrlCore_SqlTable_State sqlstate_check = new TrlCore_SqlTable_State(context); 

      // The same check table is reused for the name lookup below, and only its id column is read.
      sqlstate_check.SelectColumn(sqlstate_check.StateId);

      //Check if the state code has been changed
      if (ctlStateCode.Text.ToLower() != this.sqlstate.StateCode.Text.ToLower())
      {
        //Building conditional
        sqlstate_check.AltWhere(sqlstate_check.NationId, "=", ctlNation.GetId());
        sqlstate_check.AltWhereAnd(sqlstate_check.StateCode, "=", ctlStateCode.Text);

        if (sqlstate_check.SqlReadConditional() == 0)
        {
          ExtDesk_Util.DisplayError("State code \"" + ctlStateCode.Text + "\" already exists.");
          return 1;
        }
      }


      //Make sure the new state name isn't a duplicate of another state in nation

      //Check if the state name has been changed
      if (ctlStateName.Text.ToLower() != this.sqlstate.StateName.Text.ToLower())
      {
        //Building conditional
        sqlstate_check.AltWhere(sqlstate_check.NationId, "=", ctlNation.GetId());
        sqlstate_check.AltWhereAnd(sqlstate_check.StateName, "=", ctlStateName.Text);

        if (sqlstate_check.SqlReadConditional() == 0)
        {
          ExtDesk_Util.DisplayError("State name \"" + ctlStateName.Text + "\" already exists.");
          return 1;
        }
      }


      // Reaching here means all required fields are filled and neither code nor name is taken in
      // the selected nation.
      return 0;
    }

  }//End Class
}//End Namespace
