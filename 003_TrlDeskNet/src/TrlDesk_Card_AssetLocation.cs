/*
 * Edits one asset location, which is a single description bound to sqlassetlocation, and stops the
 * save when the name is empty or already used by another location. On a new record the entered
 * text is always looked up in the table. On an existing record it is looked up only when the text
 * box was changed to something other than the stored name, ignoring letter case.
 */
using System;
using System.Windows.Forms;

using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
  public class TrlDesk_Card_AssetLocation : TrlDesk_Panel_Card
  {
    #region Declarations
    public TrlCore_SqlTable_AssetLocation sqlassetlocation { get; set; }

    public ExtDesk_TextBox ctlAssetLocation;
    #endregion

    #region Constructors
    public TrlDesk_Card_AssetLocation(TrlCore_Context context, object objCreator) : base(context, objCreator)
    {
      WindowId = 51977;
      WindowPreferenceVersion = 1;
      
      ShowSaveButton   = false;
      ShowDeleteButton = true;

      sqlassetlocation = new TrlCore_SqlTable_AssetLocation(context);
      sqltable = sqlassetlocation;
    }
    #endregion

    #region Actions
    public override void ActionApply()
    {
      StandardApply();
    }
    /// <summary>
    /// Overridden with an empty body, so nothing is deleted from this card.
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

        ctlAssetLocation = layout.CreateTextBox("Asset Location", 250, sqlassetlocation.Description, true, 0, 0);
              
      layout.CloseColumn();
   }
    #endregion

    #region Validate
    /// <summary>
    /// Returns 1 after showing an error, or 0 if the location may be saved.
    /// </summary>
    public override int Validate()
    {
      int sqlerrnum;

      TrlCore_SqlTable_AssetLocation sql = new TrlCore_SqlTable_AssetLocation(context);
      // The lookup only needs to know whether a row exists, so it selects only the id column.
      sql.SelectColumn(sql.AssetLocationId);
      
      if (ctlAssetLocation.Text.Trim() == "")
      {
        ExtDesk_Util.DisplayError(this, "Please enter an asset location.");
        return 1;
      }
      else
      {
        if (CreateNewFlag)
        {
          sql.AltWhere(sql.Description, "=", ctlAssetLocation.Text);
          // A result of 0 from SqlReadConditional is treated as "a row with this description was
          // found".
          sqlerrnum = sql.SqlReadConditional();
          if (sqlerrnum == 0)
          {
            ExtDesk_Util.DisplayError(this, "Asset location \"" + ctlAssetLocation.Text + "\" already exists.");
            return 1;  
          }
        }
        else
        {
          if (ctlAssetLocation.Modified)
          {
            // The comparison is lowercased, so renaming "lab" to "Lab" skips the lookup, and the
            // row's own current name is never reported as a duplicate.
            if (ctlAssetLocation.Text.ToLower() != sqlassetlocation.Description.Text.ToLower())
            {
              sql.AltWhere(sql.Description, "=", ctlAssetLocation.Text);
              sqlerrnum = sql.SqlReadConditional();
              if (sqlerrnum == 0)
              {
                ExtDesk_Util.DisplayError(this, "Asset location \"" + ctlAssetLocation.Text + "\" already exists.");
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
