/*
 * Edits one asset network, with a name and an IP address both bound to sqlassetnetwork. Validate
 * checks only the name: it must not be blank, and it must not match another network's description.
 * That match is looked up on every new record, and on an existing record only when the name box
 * was changed to text that differs from the stored name when lowercased.
 */
using System;
using System.Windows.Forms;

using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
  public class TrlDesk_Card_AssetNetwork : TrlDesk_Panel_Card
  {
    #region Declarations
    public TrlCore_SqlTable_AssetNetwork sqlassetnetwork { get; set; }

    public ExtDesk_TextBox ctlDescription;
    public ExtDesk_TextBox ctlIPAddress;
    #endregion

    #region Constructors
    public TrlDesk_Card_AssetNetwork(TrlCore_Context context, object objCreator) : base(context, objCreator)
    {
      WindowId = 51978;
      WindowPreferenceVersion = 1;
      
      ShowSaveButton   = false;
      ShowDeleteButton = true;

      sqlassetnetwork = new TrlCore_SqlTable_AssetNetwork(context);
      sqltable = sqlassetnetwork;  
    }
    #endregion

    #region Actions
    public override void ActionApply()
    {
      StandardApply();
    }
    /// <summary>
    /// Empty override, so the delete action does nothing on this card.
    /// </summary>
    public override void ActionDelete()
    {
    }
    #endregion

    #region PrepareControls
    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      layout.EventHandler_Activity = new EventHandler(ActionActivity);

      layout.OpenColumn();

        ctlDescription           = layout.CreateTextBox("Network", 250, sqlassetnetwork.Description, true, 0, 0);
        // The IP address is saved as entered and is not checked by Validate.
        ctlIPAddress             = layout.CreateTextBox("IP Address", 100, sqlassetnetwork.IPAddress, true, 0, 0);
              
      layout.CloseColumn();
   }
    #endregion

    #region Validate
    /// <summary>
    /// Returns 1 to stop the save after showing a message, or 0 to allow it.
    /// </summary>
    public override int Validate()
    {
      int sqlerrnum;

      TrlCore_SqlTable_AssetNetwork sql = new TrlCore_SqlTable_AssetNetwork(context);
      // Only the id column is selected, because the query just tests whether a matching
      // description exists.
      sql.SelectColumn(sql.AssetNetworkId);
      
      if (ctlDescription.Text.Trim() == "")
      {
        ExtDesk_Util.DisplayError(this, "Please enter an asset network.");
        return 1;
      }
      else
      {
        if (CreateNewFlag)
        {
          sql.AltWhere(sql.Description, "=", ctlDescription.Text);
          // A return value of 0 means a network with exactly this description was found, which
          // stops the save.
          sqlerrnum = sql.SqlReadConditional();
          if (sqlerrnum == 0)
          {
            ExtDesk_Util.DisplayError(this, "Asset network \"" + ctlDescription.Text + "\" already exists.");
            return 1;  
          }
        }
        else
        {
          if (ctlDescription.Modified)
          {
            // Changing only the letter case, for example "wan" to "WAN", does not trigger the
            // lookup, so the record's own name is not reported as a clash.
            if (ctlDescription.Text.ToLower() != sqlassetnetwork.Description.Text.ToLower())
            {
              sql.AltWhere(sql.Description, "=", ctlDescription.Text);
              sqlerrnum = sql.SqlReadConditional();
              if (sqlerrnum == 0)
              {
                ExtDesk_Util.DisplayError(this, "Asset network \"" + ctlDescription.Text + "\" already exists.");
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
