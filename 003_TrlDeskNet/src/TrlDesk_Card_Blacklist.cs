/*
 * Keeps a list of IP addresses, each stored with the first and last date and database text for
 * that address. A new entry can be typed in fully. An existing entry opens with every field
 * read-only, so in practice it can only be viewed or deleted. Validate requires an IP address and
 * rejects one that is already in the table. Save and delete are handed to the base class through
 * sqltable, and delete uses the standard path with no other checks.
 */
using System;
using System.Windows.Forms;

using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
  public class TrlDesk_Card_Blacklist : TrlDesk_Panel_Card
  {
    #region Declarations
    public TrlCore_SqlTable_Blacklist sqlblacklist;

    public ExtDesk_TextBox         ctlIPAddress;
    public ExtDesk_TextBox         ctlDatabaseFirstAttacked;
    public ExtDesk_TextBox         ctlDatabaseLastAttacked;

    public ExtDesk_DateTimePicker ctlDateFirstAttacked;
    public ExtDesk_DateTimePicker ctlDateLastAttacked;
    #endregion

    #region Constructors
    public TrlDesk_Card_Blacklist(TrlCore_Context context, object objCreator) : base(context, objCreator)
    {
      sqlblacklist = new TrlCore_SqlTable_Blacklist(context);

      WindowId = 53582;
      WindowPreferenceVersion = 1;

      ShowSaveButton = false;
      ShowDeleteButton = true;

      // Pointing sqltable at sqlblacklist makes StandardApply and StandardDelete act on the row
      // the controls are bound to.
      sqltable = sqlblacklist;
    }
    #endregion

    #region Actions
    public override void ActionApply()
    {
      StandardApply();
    }
    public override void ActionDelete()
    {
      StandardDelete();
    }
    #endregion

    #region PrepareControls
    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      layout.EventHandler_Activity = new EventHandler(ActionActivity);

      layout.OpenColumn(180);

      ctlIPAddress             = layout.CreateTextBox("IP Address", 300, sqlblacklist.IPAddress, true, 0, 0);
      ctlDateFirstAttacked     = layout.CreateDateTimePicker("Date First Attacked", 120, sqlblacklist.DateFirstAttacked, true);
      ctlDatabaseFirstAttacked = layout.CreateTextBox("Database First Attacked", 300, sqlblacklist.DatabaseFirstAttacked, true, 0,0);
      ctlDateLastAttacked      = layout.CreateDateTimePicker("Date Last Attacked", 120, sqlblacklist.DateLastAttacked, true);
      ctlDatabaseLastAttacked  = layout.CreateTextBox("Database Last Attacked", 300, sqlblacklist.DatabaseLastAttacked, true, 0,0);
      
      layout.CloseColumn();

      // On an existing record all five fields are made read-only after they are created, so
      // nothing on the card can be edited.
      if (!CreateNewFlag)
      {
        ctlIPAddress.ReadOnly             = true;
        ctlDateFirstAttacked.ReadOnly     = true;
        ctlDatabaseFirstAttacked.ReadOnly = true;
        ctlDateLastAttacked.ReadOnly      = true;
        ctlDatabaseLastAttacked.ReadOnly  = true;
      }
    }
    #endregion

    #region Validate
    /// <summary>
    /// Returns 1 after an error message, or 0 if the entry may be saved.
    /// </summary>
    public override int Validate()
    {
      int errcode;

      TrlCore_SqlTable_Blacklist sql = new TrlCore_SqlTable_Blacklist(context);
      // Only the id is selected, because the lookup just tests whether the IP address is already
      // present.
      sql.SelectColumn(sql.BlackListId);

      if (ctlIPAddress.Text.Trim() == "")
      {
        ExtDesk_Util.DisplayError(this, "Please enter an IP address.");
        return 1;
      }
      else
      {
        if (CreateNewFlag)
        {
          sql.AltWhere(sql.IPAddress, "=", ctlIPAddress.Text);
          // A result of 0 means a row with this IP address was found, so the new entry would be a
          // duplicate.
          errcode = sql.SqlReadConditional();

          if (errcode == 0)
          {
            ExtDesk_Util.DisplayError(this, "IP Address \"" + ctlIPAddress.Text + "\" already exists.");
            return 1;
          }
        }
        else
        {
          if (ctlIPAddress.Modified)
          {
            // Unlike the location and network cards, this comparison keeps letter case and
            // compares the exact text, so any change in the text leads to a lookup.
            if (ctlIPAddress.Text != sqlblacklist.IPAddress.Text)
            {
              sql.AltWhere(sql.IPAddress, "=", ctlIPAddress.Text);
              errcode = sql.SqlReadConditional();

              if (errcode == 0)
              {
                ExtDesk_Util.DisplayError(this, "IP Address \"" + ctlIPAddress.Text + "\" already exists.");
                return 1;
              }
            }
          }
        }

        return 0;
      }
    }
    #endregion

    #region VerifyParameters
    public override void VerifyParameters()
    {

    }
    #endregion
  }
}
