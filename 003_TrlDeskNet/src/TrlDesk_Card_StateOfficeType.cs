/*
 * Defines a card for a state office type record, where the nation selection decides which states
 * and office types can be picked. PrepareControls binds the nation, state, office type and code
 * controls, and loads nations from the shared global table. PrepareControlsAfterBind then either
 * preselects nation 1 for a new record, or fills the state and office type lists for the stored
 * nation and selects the stored ids. Changing the nation refills both dependent lists from the
 * global state and office type tables. The constructor throws unless the table reports IsMaster.
 */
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
  public class TrlDesk_Card_StateOfficeType : TrlDesk_Panel_Card
  {
    public ExtDesk_ComboBox ctlNation, ctlOfficeType, ctlState;
    public ExtDesk_TextBox ctlStateOfficeCode, ctlStateOfficeType;

    public TrlCore_SqlTable_StateOfficeType sqlstateofficetype;

    // *********************************
    // Methods
    // *********************************
    public TrlDesk_Card_StateOfficeType(TrlCore_Context context, object objCreator) : base(context, objCreator)
    {
      sqlstateofficetype = new TrlCore_SqlTable_StateOfficeType(context);

      WindowId = 52087;
      WindowPreferenceVersion = 1;
      
      // Construction stops with an exception when IsMaster is false, before the buttons and
      // sqltable are set.
      if (sqlstateofficetype.IsMaster == false)
      {
        throw new ExtCore_Exception();
      }

      ShowSaveButton = false;
      ShowDeleteButton = true;

      sqltable = sqlstateofficetype;
    }

    public void OnSelectedIndexChanged_Nation(object sender, EventArgs evArgs)
    {
      TrlCore_SqlTable_State sqlstate = context.global.sqlstate;
      TrlCore_SqlTable_OfficeType sqlofficetype = context.global.sqlofficetype;

      // With no nation selected there is no id to filter by, so the lists keep their current
      // items.
      if (ctlNation.SelectedIndex == -1) { return; }

      int intNationId = ctlNation.GetId();

      //Populate state combobox
      ctlState.Items.Clear();

      for (int intRowIdx = 0; intRowIdx < sqlstate.dtable.Rows.Count; intRowIdx++)
      {
        sqlstate.GetData(intRowIdx);

        // Example: with nation id 2 selected, a state row whose NationId is 3 is skipped. A row
        // whose NationId is 2 is added by name, with its StateId as the item id.
        if (sqlstate.NationId.Data != intNationId) { continue; }

        ctlState.Add(sqlstate.StateName.Text, sqlstate.StateId.Data);
      }

      //Populate office type combobox
      ctlOfficeType.Items.Clear();

      for (int intRowIdx = 0; intRowIdx < sqlofficetype.dtable.Rows.Count; intRowIdx++)
      {
        sqlofficetype.GetData(intRowIdx);

        // Office types are filtered by the same nation id, so both dependent lists are limited to
        // the selected nation.
        if (sqlofficetype.NationId.Data != intNationId) { continue; }

        ctlOfficeType.Add(sqlofficetype.OfficeDescription.Text, sqlofficetype.OfficeTypeId.Data);
      }
    }

    public void OnSelectedIndexChanged_OfficeType(object sender, EventArgs evArgs)
    {
      if (ctlOfficeType.SelectedIndex == -1) { return; }
    }

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      layout.EventHandler_Activity = new EventHandler(ActionActivity);

      // must be called prior to CreateControls() if a ctrl is set as one of the keys.
      layout.OpenColumn();
      ctlNation = layout.CreateComboBox("Nation", 250, 255, sqlstateofficetype.NationId);
      ctlState = layout.CreateComboBox("State", 250, 255, sqlstateofficetype.StateId);
      ctlOfficeType = layout.CreateComboBox("Office Type", 250, 255, sqlstateofficetype.OfficeTypeId);
      ctlStateOfficeCode = layout.CreateTextBox("State Office Type Code", 300, sqlstateofficetype.OfficeTypeCode, true);
      layout.CloseColumn();

      TrlCore_SqlTable_Nation sqlnation = context.global.sqlnation;
      ctlNation.LoadSqlTable(sqlnation, sqlnation.NationName, sqlnation.NationId);
      ctlNation.AutoSizeDropDownWidth();

      ctlNation.RegisterSelectedIndexChanged(OnSelectedIndexChanged_Nation);
      ctlOfficeType.RegisterSelectedIndexChanged(OnSelectedIndexChanged_OfficeType);
    }

    /// <summary>
    /// Set selected index id in controls.
    /// </summary>
    protected override void PrepareControlsAfterBind()
    {
      TrlCore_SqlTable_State sqlstate = context.global.sqlstate;
      TrlCore_SqlTable_OfficeType sqlofficetype = context.global.sqlofficetype;

      if (CreateNewFlag)
      {
        // A new record starts on the nation whose id is 1. Its states and office types come from
        // the nation handler rather than from this method.
        ctlNation.SetIndex_Id(1);
      }
      else
      {
        //Get current nation
        int intNationId = sqlstateofficetype.NationId.Data;

        //Populate state combobox
        for (int intRowIdx = 0; intRowIdx < sqlstate.dtable.Rows.Count; intRowIdx++)
        {
          sqlstate.GetData(intRowIdx);

          if (sqlstate.NationId.Data != intNationId) { continue; }

          ctlState.Add(sqlstate.StateName.Text, sqlstate.StateId.Data);
        }

        // The state list is filled before SetIndex_Id so the stored state id can be found among
        // the items. Reversing the order would leave nothing to select; the office type list below
        // follows the same order.
        ctlState.SetIndex_Id(sqlstateofficetype.StateId.Data);

        //Populate office type combobox

        for (int intRowIdx = 0; intRowIdx < sqlofficetype.dtable.Rows.Count; intRowIdx++)
        {
          sqlofficetype.GetData(intRowIdx);

          if (sqlofficetype.NationId.Data != intNationId) { continue; }

          ctlOfficeType.Add(sqlofficetype.OfficeDescription.Text, sqlofficetype.OfficeTypeId.Data);
        }

        ctlOfficeType.SetIndex_Id(sqlstateofficetype.OfficeTypeId.Data);
      }
    }

    /// <summary>
    /// Validates that all required fields have data and no errors
    /// </summary>
    /// <returns>Returns 1 if error</returns>
    public override int Validate()
    {
      //Validation begins here
      if (ctlNation.SelectedIndex == -1)
      {
        ExtDesk_Util.DisplayError("Please select nation.");
        return 1;
      }

      if (ctlState.SelectedIndex == -1)
      {
        ExtDesk_Util.DisplayError("Please select state.");
        return 1;
      }

      if (ctlOfficeType.SelectedIndex == -1)
      {
        ExtDesk_Util.DisplayError("Please select office type.");
        return 1;
      }

      return 0;
    }

    /// <summary>
    /// Overridden with an empty body, so this card does no parameter checks of its own.
    /// </summary>
    public override void VerifyParameters()
    {
    }
  }//End Class
}//End Namespace
