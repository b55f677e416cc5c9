/*
 * Connects the SQL backup table to its search form and to a modal card that shows an existing
 * backup record, and registers the backup id as a link. OpenExisting ignores the row index. It
 * keys the card by id alone, owned by this table's own panel form rather than a root table's.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_SqlTableExtension_SqlBackup : ExtCore_SqlTableExtension
  {
    public TrlCore_Context context => (TrlCore_Context)base.context;

    public TrlDesk_SqlTableExtension_SqlBackup (TrlCore_Context context, TrlCore_SqlTable_SqlBackup sqlbackup) : base (context, sqlbackup)
    {
      // constructor

      // *                          *
      // * Register Sql table links *
      // *                          *

      RegisterLinks ();
    }

    public TrlCore_SqlTable_SqlBackup sqlbackup => (TrlCore_SqlTable_SqlBackup)sqltable;

    /// <summary>
    /// Returns a new search form wired to this backup table, typed as object for the base class.
    /// </summary>
    public override object GetSearch ()
    {
      TrlDesk_Search_SqlBackup frmsearch = new TrlDesk_Search_SqlBackup (context)
      {
        sqlbackup = sqlbackup
      };
      return frmsearch;
    }

    public override void OpenExisting (int intRow, int intId)
    {
      ExtDesk_Panel_Card frmcard = new TrlDesk_Card_SqlBackup (context, sqlbackup.panelformOwner)
      {
        RecordID = intId
      };
      frmcard.LaunchAsModalDialog ();
      frmcard.FreeResources ();
    }

    public override void RegisterLinks ()
    {
      // *                    *
      // * Register Sql links *
      // *                    *

      sqlbackup.SqlBackupId.RegisterLink ();
    }
  }
}
