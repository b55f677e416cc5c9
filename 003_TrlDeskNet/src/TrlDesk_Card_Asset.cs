/*
 * Shows and edits one asset record on a card whose input controls are bound to the columns of
 * sqlasset. The constructor hands sqlasset to the base class through sqltable, so the base class's
 * standard save and delete work on the same object the controls read from. PrepareControls builds
 * the layout and then fills the type, location and network drop-downs from their lookup tables.
 * Validate requires a description before a save, and ActionDelete refuses to delete an asset that
 * any task still refers to.
 */
using System;
using System.Windows.Forms;

using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
  public class TrlDesk_Card_Asset : TrlDesk_Panel_Card
  {
    #region Declarations
    /// <summary>
    /// Table object holding the asset row that the card edits; every control created in
    /// PrepareControls is bound to one of its columns.
    /// </summary>
    public TrlCore_SqlTable_Asset sqlasset { get; set; }

    public ExtDesk_ComboBox       ctlType;
    public ExtDesk_ComboBox       ctlLocation;
    public ExtDesk_ComboBox       ctlNetwork;
    public ExtDesk_TextBox        ctlComputerName;
    public ExtDesk_TextBox        ctlDescription;
    public ExtDesk_TextBox        ctlIPAddress;
    public ExtDesk_TextBox        ctlSerialNumber;
    public ExtDesk_TextBox        ctlServiceTag;
    public ExtDesk_TextBox        ctlServiceContractType;

    public ExtDesk_DateTimePicker ctlDateAcquired;
    public ExtDesk_DateTimePicker ctlDateDisposed;
    public ExtDesk_DateTimePicker ctlServiceContractEndDate;

    public ExtDesk_RichTextPanel  ctlNote;
    #endregion

    #region Constructors
    public TrlDesk_Card_Asset(TrlCore_Context context, object objCreator) : base(context, objCreator)
    {
      WindowId = 51976;
      WindowPreferenceVersion = 1;
      
      ShowSaveButton   = true;
      ShowDeleteButton = true;

      sqlasset = new TrlCore_SqlTable_Asset(context);
      // The base class works through sqltable, so pointing it at sqlasset keeps StandardApply and
      // StandardDelete on the same row the controls show.
      sqltable = sqlasset;  
    }
    #endregion

    #region Actions
    public override void ActionApply()
    {
      StandardApply();
    }
    /// <summary>
    /// Counts the rows in the task table whose AssetId equals this asset's id, and deletes only
    /// when that count is zero.
    /// </summary>
    public override void ActionDelete()
    {
      TrlCore_SqlTable_Task sqltask = new TrlCore_SqlTable_Task(context);
      sqltask.SelectColumn(sqltask.AssetId);

      sqltask.AltWhere(sqltask.AssetId, "=", sqlasset.AssetId.Data);
      int count = sqltask.GetCount();
      // For example, two linked tasks give "This asset is associated with 2 task(s)..." and the
      // method returns without calling StandardDelete.
      if (count != 0)
      {
        ExtDesk_Util.DisplayError("This asset is associated with " + count.ToString() + " task(s), and therefore cannot be deleted.");
        return;
      }

      StandardDelete();
    }
    public void Load_Locations()
    {
      TrlCore_SqlTable_AssetLocation sql = new TrlCore_SqlTable_AssetLocation(context);

      sql.SelectColumn(sql.AssetLocationId);
      sql.SelectColumn(sql.Description);
      sql.SetOrder(sql.Description, sql.AssetLocationId);

      sql.SqlLoad();

      ctlLocation.Add("<none>", 0);
      for (int i=0; i < sql.dtable.Rows.Count; i++)
      {
        sql.GetData(i);
            
        ctlLocation.Add(sql.Description.Text, sql.AssetLocationId.Data);
      }
    }
    public void Load_Networks()
    {
      TrlCore_SqlTable_AssetNetwork sql = new TrlCore_SqlTable_AssetNetwork(context);

      sql.SelectColumn(sql.AssetNetworkId);
      sql.SelectColumn(sql.Description);
      sql.SetOrder(sql.Description, sql.AssetNetworkId);

      sql.SqlLoad();

      ctlNetwork.Add("<none>", 0);
      for (int i=0; i < sql.dtable.Rows.Count; i++)
      {
        sql.GetData(i);
        ctlNetwork.Add(sql.Description.Text, sql.AssetNetworkId.Data);
      }
    }
    public void Load_Types()
    {
      TrlCore_SqlTable_AssetType sql = new TrlCore_SqlTable_AssetType(context);

      sql.SelectColumn(sql.AssetTypeId);
      sql.SelectColumn(sql.Description);
      sql.SetOrder(sql.Description, sql.AssetTypeId);

      sql.SqlLoad();

      ctlType.Add("<none>", 0);
      for (int i=0; i < sql.dtable.Rows.Count; i++)
      {
        sql.GetData(i);
        ctlType.Add(sql.Description.Text, sql.AssetTypeId.Data);
      }
    }
    #endregion

    #region PrepareControls
    /// <summary>
    /// Creates the controls in one column, in the order they appear on the card, and binds each one
    /// to its column in sqlasset.
    /// </summary>
    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      SupportsResizing        = true;

      layout.EventHandler_Activity = new EventHandler(ActionActivity);

      layout.OpenColumn();

        ctlDescription           = layout.CreateTextBox("Description", 250, sqlasset.Description, true, 0, 0);
        ctlType                  = layout.CreateComboBox("Type", 250, 255, sqlasset.AssetTypeId);
        ctlLocation              = layout.CreateComboBox("Location", 250, 255, sqlasset.AssetLocationId);
        ctlSerialNumber          = layout.CreateTextBox("Serial Number", 120, sqlasset.SerialNumber, true, 0, 0);
        ctlDateAcquired          = layout.CreateDateTimePicker("Date Acquired", 120, sqlasset.DateAcquired);
        ctlDateDisposed          = layout.CreateDateTimePicker("Date Disposed", 120, sqlasset.DateDisposed);

        ctlComputerName          = layout.CreateTextBox("Computer Name", 120, sqlasset.ComputerName, true, 0, 0);
        ctlNetwork               = layout.CreateComboBox("Network", 250, 255, sqlasset.AssetNetworkId);
        ctlIPAddress             = layout.CreateTextBox("IP Address", 120, sqlasset.IPAddress, true, 0, 0);
        
        ctlServiceTag            = layout.CreateTextBox("Service Tag", 120, sqlasset.ServiceTag, true, 0, 0);
        ctlServiceContractEndDate = layout.CreateDateTimePicker("Service End Date", 120, sqlasset.ServiceContractEndDate);
        ctlServiceContractType   = layout.CreateTextBox("Service Type", 250, sqlasset.ServiceContractType, true, 0, 0);

        ExtDesk_GroupBox group1 = layout.OpenGroup("Note");
        
          ctlNote                  = layout.CreateRichTextPanel(350, 240, sqlasset.Note);
        
        layout.CloseGroup();

      layout.CloseColumn();

      // The note group and its rich text panel are anchored on all sides, and the card supports
      // resizing, so the note area takes up extra space when the card grows.
      group1.AnchorAllSides();
      ctlNote.AnchorAllSides();
      
      // The Load_ methods fill ctlType, ctlLocation and ctlNetwork, so they must run after those
      // controls are created above.
      Load_Types();
      Load_Locations();
      Load_Networks();
    }
    #endregion

    #region Validate
    /// <summary>
    /// Returns 1 to stop the save after showing an error, or 0 to let it continue. A description
    /// made up only of spaces counts as empty.
    /// </summary>
    public override int Validate()
    {
      if (ctlDescription.Text.Trim() == "")
      {
        ExtDesk_Util.DisplayError(this, "Please enter a description.");
        return 1;
      }
      
      return 0;
    }
    #endregion

    #region VerifyParameters
    public override void VerifyParameters()
    {
    }
    #endregion
  }
}
