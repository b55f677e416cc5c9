/*
 * Opens an existing sync system record in a modal edit card after loading its row through the root
 * table's view. When this table is the root, the card also receives the current data row and a
 * caller reference. On OK, the card's selected values are copied back into this table and the root
 * table's data is set. The card is freed after the dialog closes, whatever its result.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_SqlTableExtension_SyncSystem : ExtCore_SqlTableExtension
  {
    public TrlCore_Context context => (TrlCore_Context)base.context;

    public TrlDesk_SqlTableExtension_SyncSystem (TrlCore_Context context, TrlCore_SqlTable_SyncSystem sqlsyncsystem) : base (context, sqlsyncsystem)
    {
      // constructor

      // *                          *
      // * Register Sql table links *
      // *                          *

      RegisterLinks ();
    }

    public TrlCore_SqlTable_SyncSystem sqlsyncsystem => (TrlCore_SqlTable_SyncSystem)sqltable;

    public override void OpenExisting (int intRow, int intId)
    {
      // intRow will be 0 when opened from a command

      TrlDesk_Card_SyncSystem frmedit;
      ExtCore_SqlTable sqlrootsqltable;
      DialogResult dlgrsl;

      sqlrootsqltable = sqlsyncsystem.FindRootSqlTable ();
      sqlrootsqltable.GetDataThruView (intRow);

      frmedit = new TrlDesk_Card_SyncSystem (context, sqlsyncsystem.panelformOwner)
      {
        RecordID = intId
      };
      // Caller row and table go to the card only when the sync system table is the root grid
      // itself, not when it sits under another root.
      if (sqlrootsqltable == sqlsyncsystem)
      {
        frmedit.CallerDataRow = sqlrootsqltable.drow;
        frmedit.sqltableCaller = ExtCore_SqlTable.GetReference_Static (context, sqlrootsqltable);
      }
      dlgrsl = frmedit.LaunchAsModalDialog ();
      try
      {
        if (dlgrsl != DialogResult.OK)
          return;

        // The card edits its own sqlsyncsystem, so its values reach this table only through this
        // copy, and only on OK.
        sqlsyncsystem.CopySelected (frmedit.sqlsyncsystem, true, false);
        sqlrootsqltable.SetData ();
      }
      finally
      {
        frmedit.FreeResources ();
      }
    }
  }
}
