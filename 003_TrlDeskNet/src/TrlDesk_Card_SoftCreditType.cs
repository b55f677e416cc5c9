/*
 * Defines a card for editing a soft credit type's description, with the save button hidden and
 * delete shown. PrepareControls refuses some existing records based on the table's seed value.
 * Validate blocks a save when the description is empty or matches another row.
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
  public class TrlDesk_Card_SoftCreditType : TrlDesk_Panel_Card
  {
    public ExtDesk_TextBox ctlDescription;

    public TrlCore_SqlTable_SoftCreditType sqlsoftcredittype;

    public TrlDesk_Card_SoftCreditType(TrlCore_Context context, object objCreator) : base(context, objCreator)
    {
      sqlsoftcredittype = new TrlCore_SqlTable_SoftCreditType(context);

      this.WindowId = 53798;
      this.WindowPreferenceVersion = 1;
      this.ShowSaveButton = false;
      this.ShowDeleteButton = true;

      this.sqltable = (ExtCore_SqlTable)sqlsoftcredittype;
    }

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      layout.EventHandler_Activity = new EventHandler(this.ActionActivity);

      if (this.CreateNewFlag == false)
      {
        // Only existing records are checked. An id lower than SeedValue throws before any control
        // is created, so no controls are built for such rows.
        if (this.RecordID < this.sqlsoftcredittype.SeedValue)
        {
          throw new ExtCore_Exception();
        }
      }

      layout.OpenColumn();

      ctlDescription = layout.CreateTextBox("Description", 250, sqlsoftcredittype.Description, true);

      layout.CloseColumn();
    }

    public override int Validate()
    {
      if (ctlDescription.Text == "")
      {
        ExtDesk_Util.DisplayError("Please enter soft credit type description.");
        return 1;
      }

      //Make sure the new description isn't a duplicate of another soft credit type.
      TrlCore_SqlTable_SoftCreditType sqlsoftcredittype_check = new TrlCore_SqlTable_SoftCreditType(context);

      sqlsoftcredittype_check.SelectColumn(sqlsoftcredittype_check.SoftCreditTypeId);

      // The lookup runs only if the text differs from the loaded value ignoring case. For example,
      // changing "Gift" to "gift" skips the duplicate query entirely.
      if (ctlDescription.Text.ToLower() != this.sqlsoftcredittype.Description.Text.ToLower())
      {
        sqlsoftcredittype_check.AltWhere(sqlsoftcredittype_check.Description, "=", ctlDescription.Text);

        // A return of 0 from SqlReadConditional is treated as a matching row found, which fails
        // validation with 1.
        if (sqlsoftcredittype_check.SqlReadConditional() == 0)
        {
          ExtDesk_Util.DisplayError("Soft credit type \"" + ctlDescription.Text + "\" already exists.");
          return 1;
        }
      }

      return 0;
    }

  }//End Class

}//End Namespace
