/*
 * Defines a card that shows one SQL backup record: its file name as an info box, plus check boxes
 * for the deleted flag and for each storage location the backup is recorded on. The constructor
 * throws unless the database reports a license, and hides both the save and delete buttons.
 * PrepareControls builds two groups in one column and adds an extra check box for one user id.
 * Validate accepts every state.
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
  public class TrlDesk_Card_SqlBackup : TrlDesk_Panel_Card
  {
    public ExtDesk_CheckBox ctlBypassDeleteProtection { get; set; }
    public ExtDesk_CheckBox ctlDeleted { get; set; }
    public ExtDesk_CheckBox ctlExistsOnMSSQL01 { get; set; }
    public ExtDesk_CheckBox ctlExistsOnMSSQL02 { get; set; }
    public ExtDesk_CheckBox ctlExistsOnNAS { get; set; }
    public ExtDesk_CheckBox ctlExistsOnJGIBSON { get; set; }
    public ExtDesk_CheckBox ctlExistsOnExternalDisk1 { get; set; }
    public ExtDesk_CheckBox ctlExistsOnExternalDisk2 { get; set; }
    public ExtDesk_CheckBox ctlExistsOnExternalDisk3 { get; set; }
    public ExtDesk_TextBox ctlFileName { get; set; }

    public TrlCore_SqlTable_SqlBackup sqlbackup;

    public TrlDesk_Card_SqlBackup(TrlCore_Context context, object objCreator) : base(context, objCreator)
    {
      // The table is created with flgSelect set. The license check reads this table's sqldatabase,
      // so this line has to come before the check.
      sqlbackup = new TrlCore_SqlTable_SqlBackup(context, flgSelect: true);

      WindowId = 57536;
      WindowPreferenceVersion = 1;

      if (sqlbackup.sqldatabase.IsLicense == false)
      {
        throw new ExtCore_Exception();
      }

      ShowSaveButton = false;
      ShowDeleteButton = false;

      sqltable = sqlbackup;
    }

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      layout.EventHandler_Activity = new EventHandler(ActionActivity);

      this.SetSizeAbsolute(500, 400);

      layout.OpenColumn();

      GroupBox gb1 = layout.OpenGroup();
      ctlFileName = layout.CreateInfoBox("File Name", 300, sqlbackup.BackupFileName);
      // The comparison is against the fixed user id 5. That user gets the delete-protection check
      // box, and their Deleted box is created with an extra false argument. Every other user gets
      // only the Deleted box.
      if (context.global.UserId == 5)
      {
        ctlDeleted = layout.CreateCheckBox("Deleted", 200, sqlbackup.Deleted, false);
        ctlBypassDeleteProtection = layout.CreateCheckBox("[Sam] Bypass Delete Protection", 200, sqlbackup.BypassDeleteProtection);
      }
      else { ctlDeleted = layout.CreateCheckBox("Deleted", 200, sqlbackup.Deleted); }
      layout.CloseGroup();

      GroupBox gb2 = layout.OpenGroup();
      ctlExistsOnMSSQL01 = layout.CreateCheckBox("Exists on MSSQL01", 200, sqlbackup.ExistsOnMSSQL01);
      ctlExistsOnMSSQL02 = layout.CreateCheckBox("Exists on MSSQL02", 200, sqlbackup.ExistsOnMSSQL02);
      ctlExistsOnNAS = layout.CreateCheckBox("Exists on NAS", 200, sqlbackup.ExistsOnNAS);
      ctlExistsOnJGIBSON = layout.CreateCheckBox("Exists on XPS8940-DEV01", 200, sqlbackup.ExistsOnVELRODOR);
      ctlExistsOnExternalDisk1 = layout.CreateCheckBox("Exists on TB External Disk 1", 200, sqlbackup.ExistsOnVELRODOR_ExternalDisk1);
      ctlExistsOnExternalDisk2 = layout.CreateCheckBox("Exists on TB External Disk 2", 200, sqlbackup.ExistsOnVELRODOR_ExternalDisk2);
      ctlExistsOnExternalDisk3 = layout.CreateCheckBox("Exists on TB External Disk 3", 200, sqlbackup.ExistsOnVELRODOR_ExternalDisk3);
      layout.CloseGroup();

      layout.CloseColumn();

      // Both group boxes are kept from OpenGroup so they can be passed to SyncWidths once the
      // column is closed.
      layout.SyncWidths(gb1, gb2);
    }

    /// <summary>
    /// Validates that all required fields have data and no errors
    /// </summary>
    /// <returns>returns 1 if error</returns>
    public override int Validate()
    {
      // Always returns 0, so nothing entered on this card can fail validation.
      return 0;
    }

  }//End Class
}//End Namespace
